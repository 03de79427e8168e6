using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// How a com server applies a callback to its local copy; NA asks a wireless server not to.
    /// </summary>
    public enum UpdateMethod
    {
        NA = 0
    }

    /// <summary>
    /// Extra data sent with a callback to the com servers: the changed rows (NewData, OldData,
    /// never stored with the queued command), and operation specific values (Extra, Extra2 such
    /// as ScheduleMetadata or HolidayMetadata, Extra3 such as a list of schedule ids).
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ScheduleMetadata))]
    [XmlInclude(typeof(HolidayMetadata))]
    [XmlInclude(typeof(List<int>))]
    public class CommunicationMetadata
    {
        /// <summary>
        /// Callback operation codes; the same numbers as KnownConstants.
        /// </summary>
        public static class Operations
        {
            public const int DownloadRequest = KnownConstants.DownloadRequest;
            public const int ManualDoorControl = KnownConstants.ManualDoorControl;
            public const int ManualRelayControl = KnownConstants.ManualRelayControl;
            public const int ManualLinkControl = KnownConstants.ManualLinkControl;
            public const int BadgeEdit = KnownConstants.BadgeEdit;
            public const int PanelEdit = KnownConstants.PanelEdit;
            public const int ReaderEdit = KnownConstants.ReaderEdit;
            public const int InputEdit = KnownConstants.InputEdit;
            public const int RelayEdit = KnownConstants.RelayEdit;
            public const int IOLinkEdit = KnownConstants.IOLinkEdit;
            public const int ActivityLinkEdit = KnownConstants.ActivityLinkEdit;
            public const int CategoryCountEdit = KnownConstants.CategoryCountEdit;
            public const int FacilityCodeEdit = KnownConstants.FacilityCodeEdit;
            public const int BadgeFormatEdit = KnownConstants.BadgeFormatEdit;
            public const int TimeScheduleEdit = KnownConstants.TimeScheduleEdit;
            public const int AccessGroupEdit = KnownConstants.AccessGroupEdit;
            public const int HolidayEdit = KnownConstants.HolidayEdit;
            public const int SystemSettingsEdit = KnownConstants.SystemSettingsEdit;
            public const int TelratixArmDisarm = KnownConstants.TelratixArmDisarm;
            public const int ApbBroadcast = KnownConstants.ApbBroadcast;
            public const int SetCategoryCounter = KnownConstants.SetCategoryCounter;
            public const int DeleteALPEventLink = KnownConstants.DeleteALPEventLink;
            public const int DeleteBadges = KnownConstants.DeleteBadges;
            public const int ManualAlpControl = KnownConstants.ManualALPControl;
            public const int ResetRequest = KnownConstants.RequestStatus;
            public const int Lockdown = KnownConstants.LockDown;
            public const int GlobalAlpInpControl = KnownConstants.GlobalALPInputControl;
            public const int GlobalAlpCatControl = KnownConstants.GlobalALPCategoryControl;
            public const int ScheduleChange = KnownConstants.TimeScheduleChange;
        }

        /// <summary>
        /// Values of Extra for a badge callback. Track, untrack, enable and disable are the
        /// scripting codes; enable and disable both carry the badge's Enabled value.
        /// </summary>
        public enum CommunicationMetadataTypes
        {
            BadgeUpdateTrackType = KnownConstants.SCRIPT_TRACK_BADGE,
            BadgeUpdateUnTrackType = KnownConstants.SCRIPT_UNTRACK_BADGE,
            BadgeUpdateTrackedType = KnownConstants.SCRIPT_ENABLE_BADGE,
            UHF_BadgeUpdate = KnownConstants.SCRIPT_DISABLE_BADGE,
            BadgeUpdateTrackedTypePivi = 56,
            BadgeUpdateType = KnownConstants.PhotoEdit
        }

        public enum CoreCallbackOperationTYpes
        {
            PanelModifyType = KnownConstants.PanelEdit
        }

        [XmlIgnore]
        public object NewData { get; set; }
        [XmlIgnore]
        public object OldData { get; set; }
        public object Extra { get; set; }
        public object Extra2 { get; set; }
        public object Extra3 { get; set; }
        /// <summary>
        /// Passes the callback has made; the com server updates its copy on the first.
        /// </summary>
        public int Counter { get; set; }
        public UpdateMethod UpdateType { get; set; }
        /// <summary>
        /// Whether the com server sends the command to its panels; true for a new one, so also for a command queued without
        /// metadata (012 PanelDownloadFull), which the com server reads back as a new one.
        /// </summary>
        public bool RequireDownload { get; set; } = true;
    }
}
