using System;

namespace VelriRex.Mapping.Components
{
    public class ManualControlEventArgs : EventArgs
    {
        /// <summary>
        /// The -1 defaults mark an ID the short constructor never sets; only the six-argument
        /// constructor fills the telratix panel ID.
        /// </summary>
        public int deviceID = -1;
        public int panelID = -1;
        public int telratixPanelID = -1;
        /// <summary>
        /// Door is the default device type, but both constructors overwrite it.
        /// </summary>
        public int deviceType = (int)VelriRex.KnownObjects.DeviceType.Door;
        public string description = string.Empty;   
  
        public bool doubleClick = true;

        public ManualControlEventArgs(int deviceID, int panelID, int deviceType, string description, bool doubleClick)
        {
            this.deviceID = deviceID;
            this.panelID = panelID;
            this.deviceType = deviceType;
            this.description = description;
            this.doubleClick = doubleClick;
        }

        /// <summary>
        /// Chains to the five-argument constructor first, so the only extra work here is the
        /// telratix panel ID.
        /// </summary>
        public ManualControlEventArgs(int deviceID, int panelID, int telratixPanelID, int deviceType, string description, bool doubleClick)
            : this(deviceID, panelID,deviceType,description,doubleClick)
        {
           
            this.telratixPanelID = telratixPanelID;
          
            
        }


    }
}
