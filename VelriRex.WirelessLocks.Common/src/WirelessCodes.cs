using VelriRex.KnownObjects;

namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// Operation of a Wireless table record: the system's change codes (KnownConstants).
    /// </summary>
    public enum ChangeType
    {
        DOWNLOAD = KnownConstants.DownloadRequest, MANUALDOORCONTROL = KnownConstants.ManualDoorControl,
        MANUALRELAY = KnownConstants.ManualRelayControl, NEWCHANGEDBADGE = KnownConstants.BadgeEdit, PANELEDIT = KnownConstants.PanelEdit,
        READEREDIT = KnownConstants.ReaderEdit, RELAYEDIT = KnownConstants.RelayEdit, CATEGORY_COUNTER_CHANGE = KnownConstants.CategoryCountEdit,
        FACILITYCODEEDIT = KnownConstants.FacilityCodeEdit, BADGEFORMATEDIT = KnownConstants.BadgeFormatEdit,
        TIMESCHEDULECHANGED = KnownConstants.TimeScheduleEdit, ACCESSGROUPCHANGED = KnownConstants.AccessGroupEdit,
        HOLIDAYEDIT = KnownConstants.HolidayEdit, COMPORTSEDIT = KnownConstants.ComPortEdit, SYSTEMSETTING = KnownConstants.SystemSettingsEdit,
        SET_CATEGORY_COUNTER = KnownConstants.SetCategoryCounter, DOORCONTROL = KnownConstants.ResetApb, ARMDISARM = KnownConstants.TelratixArmDisarm,
        DELETE = KnownConstants.DeleteBadges, LOCKSTATUS = KnownConstants.RequestStatus, LOCKDOWNMENU = KnownConstants.LockDown,
        TIMSYNC = KnownConstants.SyncClock, REQDAILYUPDATE = KnownConstants.DailyUpdate, LOCKTRA = KnownConstants.APBUpdate,
        TZSCHEDULECHANGE = KnownConstants.TimeScheduleChange, LOCATE = KnownConstants.LocateLock,
        OPEN_DOOR_USING_BADGE = KnownConstants.DoorUnlockByBadge, CHANGEDBADGE = KnownConstants.PanelBadgeEdit,
        CHECK_FOR_LOCKUPDATES = KnownConstants.WlCheckForUpdate, DOWNLOADPANEL = KnownConstants.WLChangeByHost,
        GET_LOG = KnownConstants.RetrieveLogData, SUPERVISORYCHECK = KnownConstants.WLSSupervisoryCheck
    }

    /// <summary>
    /// What a DOWNLOAD record (Val1) downloads: the panel download types.
    /// </summary>
    public enum DownloadType
    {
        FIRMWARE = PanelDownloadType.Firmware, ATPBRESET = PanelDownloadType.ResetApb, BADGES = PanelDownloadType.Badges,
        READERS = PanelDownloadType.Readers, INPUTS = PanelDownloadType.Inputs, RELAYS = PanelDownloadType.Relays, LINKS = PanelDownloadType.Links,
        BADGEFORMATS = PanelDownloadType.BadgeFormats, ACCESSGROUPS = PanelDownloadType.AccessGroups, TIMESCHEDULES = PanelDownloadType.TimeSchedules,
        FACILITYCODES = PanelDownloadType.FacilityCodes, HOLIDAYS = PanelDownloadType.Holidays, CATEGORYCOUNTERS = PanelDownloadType.CategoryCounters,
        MISCELLANEOUS = PanelDownloadType.Miscellaneous, FULL = PanelDownloadType.Full, SCHEDULES = PanelDownloadType.Schedules
    }

    /// <summary>
    /// What a DELETE record (Val1) deletes.
    /// </summary>
    public enum DeleteDownloadType
    {
        BADGE = 1, PANEL, READER, TIMESCHEDULE, ACCESS_GRP, BADGEFORMAT, FACILITYCODE, HOLIDAYS
    }

    /// <summary>
    /// The low byte of a WLCommun record's command: what the lock is sent again, under the change
    /// code that LogCommun writes for it (HolidayEdit carries the download type in the high byte).
    /// </summary>
    public enum COMMUNE_CMD
    {
        REFRESHLOCK = KnownConstants.DownloadRequest, REFRESHBADGEGRP = KnownConstants.BadgeEdit, REFRESHPANEL = KnownConstants.PanelEdit,
        REFRESHREADER = KnownConstants.ReaderEdit, REFRESHCATEGORYCOUNTER = KnownConstants.CategoryCountEdit,
        REFRESHFACILITYCODES = KnownConstants.FacilityCodeEdit, REFRESHBADGEFORMATS = KnownConstants.BadgeFormatEdit,
        REFRESHSCHEDULE = KnownConstants.TimeScheduleEdit, REFRESHBADGE = KnownConstants.AccessGroupEdit, DOWNLOADPANEL = KnownConstants.HolidayEdit,
        DOORCONTROL = KnownConstants.ResetApb, WIRELESS_CMD_ARMDISARM = KnownConstants.TelratixArmDisarm, DELETECARD = KnownConstants.DeleteBadges,
        LOCKDOWN = KnownConstants.LockDown, FIRMWAREDOWNLOAD = KnownConstants.WlCheckForUpdate
    }

    /// <summary>
    /// Commune codes of the retried edits, and the alert codes (WLConst) of the gateway and
    /// expander supervision.
    /// </summary>
    public enum EventIds
    {
        EVENT_READER_DOWNLOAD = (int)COMMUNE_CMD.REFRESHREADER,
        EVENT_FACICLITY_CODE_EDIT = (int)COMMUNE_CMD.REFRESHFACILITYCODES,
        EVENT_UPDATE_CATEGORY_COUNTER = (int)COMMUNE_CMD.REFRESHCATEGORYCOUNTER,
        EVENT_SEND_LOCKDOWN = (int)COMMUNE_CMD.LOCKDOWN,
        EVENT_LOCKDOWN_APB_WITH_LASTKEEPOUT = (int)COMMUNE_CMD.LOCKDOWN,
        SUPERVISION_COMM_FAILURE_GW = WLConst.GWNotResponding,
        SUPERVISION_COMM_RESTORED_GW = WLConst.GWNowResponding,
        SUPERVISION_COMM_FAILURE_RPTR = WLConst.ExNotResponding,
        SUPERVISION_COMM_RESTORED_RPTR = WLConst.ExNowResponding
    }

    public enum LockEvents
    {
        EVENT_LOCK_UPDATES_PENDING = WLConst.LockDst
    }

    public enum LockUpdateEvents
    {
        UPDATE_OK = 0
    }

    /// <summary>
    /// Door relay (strike) kinds of a reader record.
    /// </summary>
    public enum DoorRelayType
    {
        Momentary = 0, Maintained = 1, Maglock = 2, Bypass = 3
    }

    /// <summary>
    /// Alert codes (WLConst) of the local wireless events.
    /// </summary>
    public static class WirelessEventsSingleton
    {
        public enum E
        {
            E_LOCK_SETUPCOMPLETE = WLConst.LockAdd,
            E_LOCK_UPDATE_REQUIRED = WLConst.LockFnf,
            E_LOCK_LOCALERROR = WLConst.LockDfl,
            E_SET_COMMANDFAILURE = WLConst.DorManOpFa,
            E_STARTUP_WIRELESS_SINGLE_STOPPED = WLConst.LockSrStp
        }
    }

    /// <summary>
    /// Alert codes (WLConst) of the download steps, and how long the locks stay receiving while a
    /// download goes out (seconds).
    /// </summary>
    public static class ConstantUtil
    {
        public const int WlTimerDownloadingTime = 60;
        public const int Alert_Wireless_DownloadStarted = WLConst.LockDst;
        public const int Alert_Wireless_DownloadQueued = WLConst.LockDcn;
        public const int Alert_Wireless_DownloadInProgress = WLConst.LockDcm;
        public const int Alert_Wireless_DownloadPanel = WLConst.LockAdd;
        public const int Alert_Wireless_DownloadReader = WLConst.LockDRdr;
        public const int Alert_Wireless_DownloadReaderAccess = WLConst.LockDRly;
        public const int Alert_Wireless_DownloadBadgeData = WLConst.LockDBadge;
        public const int Alert_Wireless_DownloadTimeSchedule = WLConst.LockDTSch;
        public const int Alert_Wireless_ScheduleNotSent = (int)COMMUNE_CMD.REFRESHSCHEDULE;
        public const int Alert_Wireless_DownloadTimeCategory = WLConst.LockDCatg;
        public const int Alert_Wireless_DownloadFacilityCodes = WLConst.LockDFCode;
        public const int Alert_Wireless_DownloadHolidays = WLConst.LockDHDay;
        public const int Alert_Wireless_DownloadAccessPrivDT = WLConst.LockDAg;
        public const int Alert_Wireless_UpdateFirmware = WLConst.LockFst;
        public const int Alert_Wireless_UpdateFirmwareFinished = WLConst.LockFcm;
        public const int Alert_Wireless_UpdateFirmwareFailed = WLConst.LockFfl;
        public const int Alert_Wireless_UpdateFirmwareTimedOut = WLConst.LockFNt;
    }
}
