using System;
using VelriRex.KnownObjects;

namespace VelriRex.Zenmezo.Miscellaneous
{
    /// <summary>
    /// The system settings that the polling and alert modules read, loaded once from the
    /// database settings (Load), plus this server's own number and debug switches.
    /// </summary>
    public static class SystemSettings
    {
        public static bool DebugMode;
        /// <summary>
        /// How debug frames are shown: 0 text, 1 raw bytes, 2 decoded bytes.
        /// </summary>
        public static int DebugStrFormat;
        public static int ZENMEZONo;
        public static Guid HCScaObjedtId = Guid.Empty;

        public static int BadgeLen = 3;
        public static int RespSched;
        public static int TagType;
        public static int AccGrpCount = 16;
        public static bool UseMultiApb;
        public static bool UseAlp;
        public static bool AutoAck;
        public static int Priority;
        public static int UsePIV;
        public static int PrintPriority;
        public static int KeypadOption;
        public static int ShowIssue;
        public static int CatEnable;
        public static int UseHostTz;
        public static int BroadcastValue;

        public static void Load(SystemSettingsClass sysSettings, int zenmezoNo)
        {
            BadgeLen = sysSettings.BadgeLen;
            RespSched = sysSettings.RespSchedule;
            TagType = sysSettings.TagType;
            AccGrpCount = sysSettings.MaxAccessGroups;
            UseMultiApb = sysSettings.UseMultiApb;
            UseAlp = sysSettings.UseAlp;
            AutoAck = sysSettings.UseAutoAck;
            Priority = sysSettings.AutoAckPriority;
            UsePIV = sysSettings.UsePIV;
            ZENMEZONo = zenmezoNo;
            PrintPriority = sysSettings.PrintPriority;
            KeypadOption = sysSettings.KeypadOption;
            ShowIssue = sysSettings.BadgeReIssueLevel;
            UseHostTz = sysSettings.UseHostTz;
            BroadcastValue = sysSettings.BroadcastValue;
        }
    }
}
