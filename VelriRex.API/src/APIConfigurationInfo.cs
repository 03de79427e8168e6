namespace VelriRex.API
{
    /// <summary>
    /// General settings of a reader (door): name, type and its option flags.
    /// </summary>
    public class APIReaderGeneralInfo
    {
        public string ReaderName { get; set; }

        public int ReaderType { get; set; }

        public bool Enabled { get; set; }

        public bool ReportBypass { get; set; }

        public bool BypassUnlock { get; set; }

        public bool NoTransForValid { get; set; }

        public bool TimeShcedViolateOver { get; set; }

        public bool ReportAccessAfterOpe { get; set; }

        public bool BadgeUseRegister { get; set; }

        public bool EscortEnabled { get; set; }

        public bool NoSound { get; set; }

        public bool DoubleReadUnlocked { get; set; }

        public bool AlarmShuntReader { get; set; }

        public int MaxShuntTime { get; set; }
    }

    /// <summary>
    /// Door control of a reader: schedules, sensor and bypass inputs, strike relay, keypad and common code.
    /// </summary>
    public class APIReaderDoorControlInfo
    {
        public int CardOnlyTimeSchedule { get; set; }

        public int FreeAccessTimeSchedule { get; set; }

        public int DegradeModeTimeSchedule { get; set; }

        public int SensorInput { get; set; }

        public int BypassInput { get; set; }

        public int StrikeRelay { get; set; }

        public bool KeypadEnabled { get; set; }

        public bool DisableDuress { get; set; }

        public int CommonCode { get; set; }

        public int CardPinSchedule { get; set; }

        public int CommonCodeSchedule { get; set; }
    }

    /// <summary>
    /// Reader options: strike timing, lock control, anti-passback areas and open-too-long settings.
    /// </summary>
    public class APIReaderOptionsInfo
    {
        public int ShuntRelay { get; set; }

        public int DoorStrikeTime { get; set; }

        public int DoorStrikeTimeType { get; set; }

        public int LockControl { get; set; }

        public int TimeAttendanceType { get; set; }

        public int TwoPersonReaderType { get; set; }

        public int MultiBadgeReadTime { get; set; }

        public int IntrusionDelay { get; set; }

        public int StdAPBType { get; set; }

        public int APBExitFromArea { get; set; }

        public int APBEntryToArea { get; set; }

        public bool APBViolateOverride { get; set; }

        public int DurationUseTime { get; set; }

        public int OTLControlType { get; set; }

        public int StillOpenDelay { get; set; }

        public int RepeatStillOpenAlert { get; set; }

        public int OTLEnableSchedule { get; set; }
    }

    /// <summary>
    /// Alarm priority of each reader event, with its response flag and its console relay or acknowledge flag.
    /// </summary>
    public class APIReaderPriorityInfo
    {
        public int ForceDoorPrior { get; set; }

        public bool ForcedDoorResp { get; set; }

        public bool ForcedConsoleRelay { get; set; }

        public int OpenTooLongPrior { get; set; }

        public bool OpenTooLongResp { get; set; }

        public bool OpenTooLongConsoleRelay { get; set; }

        public int DuressPrior { get; set; }

        public bool DuressResp { get; set; }

        public bool DuressConsoleRelay { get; set; }

        public int TrackedBadgePrior { get; set; }

        public bool TrackedBadgeResp { get; set; }

        public bool TrackedBadgeConsoleRelay { get; set; }

        public int VoidBadgePrior { get; set; }

        public bool VoidBadgeResp { get; set; }

        public bool VoidBadgeConsoleRelay { get; set; }

        public int ApbViolatePrior { get; set; }

        public bool ApbViolateResp { get; set; }

        public bool ApbViolateConsoleRelay { get; set; }

        public int OtherDeniedPrior { get; set; }

        public bool OtherDeniedResp { get; set; }

        public bool OtherDeniedConsoleRelay { get; set; }

        public int BypassPrior { get; set; }

        public bool BypassResp { get; set; }

        public bool BypassEnableAck { get; set; }

        public int FreeAccessPrior { get; set; }

        public bool FreeAccessResp { get; set; }

        public bool FreeAccessEnableAck { get; set; }

        public int ManualDoorPrior { get; set; }

        public bool ManualDoorResp { get; set; }

        public bool ManualDoorEnableAck { get; set; }

        public int CommonCodePrior { get; set; }

        public bool CommonCodeResp { get; set; }

        public bool CommonCodeEnableAck { get; set; }

        public int ValidAccessPrior { get; set; }

        public bool ValidAccessResp { get; set; }

        public bool ValidAccessEnableAck { get; set; }
    }

    /// <summary>
    /// General settings of a link: name, schedule, alert priority, manual privilege and remote program.
    /// </summary>
    public class APILinkGenrealInfo
    {
        public string LinkName { get; set; }

        public int EnabledSchedule { get; set; }

        public int AlertPriority { get; set; }

        public int ManualPrigilege { get; set; }

        public string RemoteLinkProgram { get; set; }

        public bool Enabled { get; set; }

        public bool ReportActivity { get; set; }

        public bool AlertResponseRequire { get; set; }

        public bool DailupActivation { get; set; }
    }

    /// <summary>
    /// A device (input or relay) named by its panel number and its device number on that panel.
    /// </summary>
    public class APIPanelDevicePair
    {
        public int PanelNo { get; set; }

        public int DeviceNo { get; set; }
    }
}
