/*
 * Carries one recorder's connection and state values as public fields; VideoClass fills them from
 * server rows and stores in Password what EncryptDVRPassword returns with encrypt set to false.
 */
using System;


namespace VelriRex.DVR.Base
{
    public class DVRInfo
    {
        public string DVRID;
        public string ServerIP;
        public string ServerName;
        public string UserID;
        public string Password;
        public int SelCameraNo;
        public string VendorCameraID;
        public DateTime FromDateTime;
        public DateTime ToDateTime;
        public bool EnableDVRNotifications;
        public bool IsDvrActive;
        public int DVRVendor = -1; //DVR Vendor Id to distinguish the DVR vendor (see DVRTYPES)
        public int Flag;

    }
}
