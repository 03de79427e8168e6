using System.Collections.Generic;

namespace VelriRex.Plugin.Interface
{
    /// <summary>
    /// A screen of an add-in and the privilege level an operator or role holds on it; its objects
    /// (parts of the screen with their own level) are in _Screenobjects. The privilege trees of the
    /// operator and role screens hold these as node objects.
    /// </summary>
    public class ScreenClass
    {
        private List<ScreenObjectClass> _screenobjects = new List<ScreenObjectClass>();

        public int ScreenID { get; set; }
        public string ScreenName { get; set; }
        public int PrivilegeLevel { get; set; }
        /// <summary>True once the level was read from a stored privileges row.</summary>
        public bool ReadFromDB { get; set; }
        /// <summary>True when the screen has no stored privileges row yet (saved as an insert).</summary>
        public bool NewScreenID { get; set; }

        public List<ScreenObjectClass> _Screenobjects
        {
            get { return _screenobjects; }
            set { _screenobjects = value; }
        }
    }

    /// <summary>An object of a screen with its own privilege level.</summary>
    public class ScreenObjectClass
    {
        public ScreenObjectClass(int ScrID, int ScrObjID, string Name, int Privilegelevel)
        {
            ScreenID = ScrID;
            ScreenObjectID = ScrObjID;
            ObjectName = Name;
            PrivilegeLevel = Privilegelevel;
        }

        public int ScreenObjectID { get; set; }
        public int ScreenID { get; set; }
        public string ObjectName { get; set; }
        public int PrivilegeLevel { get; set; }
        public bool ReadFromDB { get; set; }
        public bool NewScreenObjectID { get; set; }
    }

    /// <summary>The screens shown in a privilege tree.</summary>
    public class ScreenViewList : List<ScreenClass>
    {
    }
}
