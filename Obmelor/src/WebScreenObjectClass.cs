/// <summary>
/// One object on a screen, keyed by screen id and object id, with a name and privilege level set by
/// the constructor. ReadFromDB, NewScreenObjectID and caObjectId start as false, false and null
/// until assigned. Each constructor argument maps to one field, and the properties read and write
/// those fields without checks.
/// </summary>
public class WebScreenObjectClass
{
    #region field
        private string _name;
        private int _scrID;
        private int _objID;
        private int _privilege;
        #endregion //field


    #region .ctor

        public WebScreenObjectClass(int ScrID, int ScrObjID, string Name, int Privilegelevel)
        {
            _name = Name;
            _objID= ScrObjID;
            _scrID = ScrID;
            _privilege = Privilegelevel;
        }
        #endregion  //.ctor

    #region properties
        public int ScreenObjectID
        {
            get
            { return _objID; }
            set
            { _objID = value; }
        }

        public int ScreenID
        {
            get
            { return _scrID; }
            set
            { _scrID = value; }
        }
        
        public string ObjectName
        {
            get { return _name; }
            set { _name = value; }
        }
        
        public int PrivilegeLevel
        {
            get { return _privilege; }
            set { _privilege = value; }
        }

        public bool ReadFromDB
        {
            get;
            set;
        }

        public bool NewScreenObjectID
        {
            get;
            set;
        }

        public string caObjectId
        {
            get;
            set;
        }

        #endregion // properties

}
