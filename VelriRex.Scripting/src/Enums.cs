/*
 * Defines the fixed numeric codes the scripting engine shares with the rest of the system: device
 * kinds, per-device command choices, badge states, panel groupings, script languages and the ids
 * of the messages the engine answers. Every member has an explicit value, so each name stays tied
 * to its stored or sent number whatever order the members are listed in.
 */
namespace VelriRex.Scripting
{
    /// <summary>
    /// Values are sparse and not in ascending order; Reader comes after Link yet keeps 5. A new
    /// member needs an unused number, because a repeated value makes two names equal and
    /// Enum.ToString returns only one of them.
    /// </summary>
    public enum DeviceType
    {
        Card = 02,
        Badge_Tag = 3,
        Input = 6,
        Relay = 7,
        Link = 8,
        Reader = 5,
        AreaLockEvents = 13,
        APBAreaEvents = 14,
        ThreatLevelEvents = 15,
        TelratixPanel = 30,
        TelratixArea = 31,
        TelratixZone = 32,
        TelratixRelay = 33,
        AlarmShunt = 34,
        WLServer = 45,
        Lock = 47,
        FacilityMap = 50,
        Camera = 51,
        // The script types of the wizard (057); no file gives their numbers, so they take the next
        // ones after Camera.
        LockDownSpecificDoors = 52,
        LockDownAllArea = 53,
        LockDownSpecificDoorGroup = 54,
        LockDownSpecificFloors = 55,
        ReaderReport = 56,
        ReaderStatus = 57,
        InputReport = 58,
        InputStatus = 59,
        DualReader = 60,
        Macro = 61
    }

    public enum TelratixCommand
    {
        None = 0,
        Arm = 1,
        Disarm = 2
    }
    
    public enum RelayAction
    {
        None = 0,
        MomentaryOn = 1,
        HoldEnergized = 2,
        Deenergized = 3
    }

    public enum LinkAction
    {
        None = 0,
        Activate =1,
        Deactivate = 2,
        SetToNormal =3
    }

    public enum ReaderAction
    {
        None = 0,
        Enable =1,
        Disable =2
    }

    public enum TelratixCommandType
    {
        None = 0,
        ArmArea = 1,
        DisarmArea = 2,
        ToggleBurgOutput = 3,
        TurnAuxOutputOn = 4,
        TurnAuxOutputOff = 5,
        TurnBurgOutputOn = 6,
        TurnBurgOutputOff = 7,
        TurnFireOutputOn = 8,
        TurnFireOutputOff = 9,
        TurnRelayOutputOn = 10,
        TurnRelayOutputOff = 11,
        TurnResetOutputOn = 12,
        TurnResetOutputOff = 13
    }

    /// <summary>
    /// Tracked is 0, so a field of this type left unset reads as Tracked. The same holds for
    /// Enabled in BadgeEnabledStatusEnum and In in BadgeAPBSetting.
    /// </summary>
    public enum BadgeTrackStatusEnum
    {
        Tracked = 0,
        NotTracked = 1
    }

    public enum BadgeEnabledStatusEnum
    {
        Enabled = 0,
        Disabled = 1
    }

    public enum BadgeAPBSetting
    {
        In = 0,
        Out = 1,
        ExemptfromAPB = 2,
        SetInOutOnNextUse = 3
    }

    public enum PanelTypes
    {
        AllPanels = 88,
        TallatraPanels = 89,
        TelratixPanels = 99,
        LocksPanels = 100
    }

    /// <summary>
    /// Lock, Unlock and UnlockHold are 3, 6 and 9 rather than consecutive numbers, so a running
    /// index cast to this type does not land on them.
    /// </summary>
    public enum DoorAction
    {
        None = 0,
        Lock = 3,
        Unlock =6,
        UnlockHold = 9
    }

    public enum DoorEnableAction
    {
        None = 0,
        Enable =1,
        Disable = 2
    }

    public enum ScriptLanguage
    {
        cs = 0,
        vb = 1,
        js = 2,
        cpp = 3
    }

    /// <summary>
    /// The coded messages the engine answers, under their ids in VelriRex.Messaging.MessageIds.
    /// RUN_SCHEDULE has no sender and no id there; its cases do nothing.
    /// </summary>
    public enum Messages
    {
        /// <summary>
        /// Enum members need compile-time constants, so each MessageIds field used here must be an
        /// integral const. Changing an id there changes the number this member matches.
        /// </summary>
        RELOAD_SCRIPT = VelriRex.Messaging.MessageIds.ScriptChanged,
        RELOAD_SCHEDULE = VelriRex.Messaging.MessageIds.ScheduleChanged,
        RUN_SCRIPT = VelriRex.Messaging.MessageIds.ExecuteScript,
        RELOAD_EVENT_LINKS = VelriRex.Messaging.MessageIds.ScriptLinkChanged,
        CADB = VelriRex.Messaging.MessageIds.ScriptSettingChanged,
        REMOVE_SCRIPT = VelriRex.Messaging.MessageIds.ScriptDelete,
        RUN_SCHEDULE = 21117
    }
}
