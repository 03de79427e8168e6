namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// The system settings that the wireless lock server and the API keep at hand, copied from
    /// ClientData.SystemSettings() when they load them.
    /// </summary>
    public static class SystemSettings
    {
        public static int BadgeLen;
        public static int RespSched;
        public static int TagType;
        public static int AccGrpCount;
        public static bool UseMultiApb;
        public static bool UseAlp;
        public static bool AutoAck;
        public static int Priority;
        public static int UsePIV;
        public static int ZENMEZONo;
        public static int PrintPriority;
        public static int KeypadOption;
        public static int ShowIssue;
        public static int CatEnable;
        public static int UseHostTz;
        public static int BroadcastValue;
    }
}
