namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Panel download type
    /// </summary>
    public enum PanelDownloadType
    {
        /// <summary>
        /// Leading commas allow doc comments between members. Abort is 0, so it is also the default
        /// value.
        /// </summary>
        Abort = 0
        , Firmware = 1
        , ResetApb = 2
        , Badges = 3
        , Readers = 4
        , Inputs = 5
        , Relays = 6
        , Links = 7
        , BadgeFormats = 8
        , AccessGroups = 9
        , TimeSchedules = 10
        , FacilityCodes = 11
        , Holidays = 12
        , CategoryCounters = 13
        , Miscellaneous = 14
        , Full = 15
        /// <summary>
        /// None
        /// </summary>
        , None = 16
        , InitializePanel = 17
        , Schedules = 18
        , DownloadComplete = 19
        , CalibrationVersion = 20
        , SpecialDay = 21
        , Operator = 22
        , OperatorResponse = 23
        , OperatorInstruction = 24
        , DevicePulseLimits = 25
        , ReadOnly = 26
        , GlobalAccessLevels = 27
        , GlobalInputPolarity = 28
        , LockdownInputs = 29
        , AlarmGroups = 30
        , Faults = 31
        , RequestStatus = 32
        // The wireless lock server's names of the downloads it queues for a lock.
        , NotSet = Abort, UpdateFirmware = Firmware, BadgeDownload = Badges, ReaderDownload = Readers, BadgeFormat = 9
        , AccessPrivileges = AccessGroups, Category = CategoryCounters, FullDownload = Full
        , PanelConfig = 40, AccessPrivilegesDT = 41, BadgeOnly = 42, Force = 43
        // The Aperio lock assignment of a panel (its linked panel changed).
        , AperioLOCK = 44
    }
}
