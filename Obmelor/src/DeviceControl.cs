/*
 * Describes one device by panel number, device number, name, object Guid and integer type. The
 * constructor fills every value, and each property reads or writes its backing field or
 * auto-property directly, with no validation.
 */
using System;

public class DeviceControl
{
	
    #region field
        private string _name;
        private Guid _objectId;
        private int _pnlNo;
        private int _deviceNo;
        #endregion //field


    #region .ctor

        /// <summary>
        /// No argument is checked, so a null name or Guid.Empty is stored exactly as given.
        /// </summary>
        public DeviceControl(int pnlNo, int deviceNo, string deviceName, Guid objectId, int deviceType)
        {
            _pnlNo = pnlNo;
            _deviceNo = deviceNo;
            _name = deviceName;
            _objectId = objectId;
            DeviceType = deviceType;
        }
        #endregion  //.ctor

    #region properties
        public int PnlNo
        {
            get { return _pnlNo; }
            set { _pnlNo = value; }
        }

        public int DeviceNo
        {
            get { return _deviceNo; }
            set { _deviceNo = value; }
        }
        
        public Guid ObjectId
        {
            get
            { return _objectId; }
            set
            { _objectId = value; }
        }

        public string DeviceName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Unlike the other properties, this is an auto-property with no named field, and the
        /// constructor sets it through its setter.
        /// </summary>
        public int DeviceType
        { get; set; }

        #endregion // properties

}
