/*
 * Collects fixed codes and settings used across the program: an enum of operation kinds, request
 * codes, coded message identifiers, a registry key path, ports and discovery strings, APB area
 * ranges and archive flag bits. The class holds no state, and every field is const. A const value
 * is copied into each caller when it compiles, so a change only takes effect in code rebuilt
 * against this class.
 */
namespace VelriRex.KnownObjects
{
    public class KnownConstants
    {
        /// <summary>
        /// Only QmtCommun is given a value, so the others count up from it: QmtExit is 2 and
        /// QmtSyncTimeOfDay is 9. Inserting a member in the middle shifts every later value.
        /// </summary>
        public enum ZenmezoOperation
        {
            QmtCommun = 1,
            QmtExit,
            QmtApbBcast,
            QmtCblApbBcast,
            QmtPanelEdit,
            QmtAlpBcast,
            QmtFILOBcast,
            QmtRemLink,
            QmtSyncTimeOfDay
        }

        /// <summary>
        /// These codes are not in numeric order: Modem is 20 and TelratixArmDisarm is 25, so check the
        /// whole list for a clash before adding a value.
        /// </summary>
        public const int DownloadRequest = 1;
        public const int ManualDoorControl = 2;
        public const int ManualRelayControl = 3;
        public const int ManualLinkControl = 4;
        public const int BadgeEdit = 5;
        public const int PanelEdit = 6;
        public const int ReaderEdit = 7;
        public const int InputEdit = 8;
        public const int RelayEdit = 9;
        public const int IOLinkEdit = 10;
        public const int ActivityLinkEdit = 11;
        public const int CategoryCountEdit = 12;
        public const int FacilityCodeEdit = 13;
        public const int BadgeFormatEdit = 14;
        public const int TimeScheduleEdit = 15;
        public const int AccessGroupEdit = 16;
        public const int HolidayEdit = 17;
        public const int ComPortEdit = 18;
        public const int SystemSettingsEdit = 19;
        public const int TelratixArmDisarm = 25;
        public const int ApbBroadcast = 21;
        public const int SetCategoryCounter = 22;
        public const int ResetApb = 23;
        public const int DeleteALPEventLink = 24;

        public const int Modem = 20;
        public const int DeleteBadges = 26;
        public const int ManualALPControl = 27;
        public const int RequestStatus = 28;
        public const int LockDown = 29;
        public const int GlobalALPInputControl = 30;
        public const int GlobalALPCategoryControl = 31;
        public const int SyncClock = 32;
        public const int DailyUpdate = 33;
        public const int APBUpdate = 34;
        public const int TimeScheduleChange = 35;

        public const int LocateLock = 36;
        public const int DoorUnlockByBadge = 37;
        public const int PanelBadgeEdit = 40;
        public const int APBAreaEdit = 41;

        public const int OprDelete = 50;
        public const int SCRIPT_TRACK_BADGE = 52;
        public const int SCRIPT_UNTRACK_BADGE = 53;
        public const int SCRIPT_ENABLE_BADGE = 54;
        public const int SCRIPT_DISABLE_BADGE = 55;
        public const int GenericCommQuery = 66;

        public const int WlCheckForUpdate = 69;
        public const int WLChangeByHost = 70;

        public const int RetrieveLogData = 75;
        public const int WLSSupervisoryCheck = 76;
        public const int AlarmShuntEdit = 87;
        public const int WLSvrReStart = 107;
        public const int WLSvrShutdown = 108;

        public const int DVREdit = 92;
        public const int UpdateComDb = 93;
        public const int PhotoEdit = 94;

        // max # readers per panel
        public const int cMaxReaders = 16;

        /// <summary>
        /// TimeZoneAsLocalTime, TimeZoneAsReported and TimeZoneAsUTC take the consecutive values 0,
        /// 1 and 2.
        /// </summary>
        public const int TimeZoneAsLocalTime = 0;

        public const int TimeZoneAsReported = 1;

        public const int TimeZoneAsUTC = 2;

        /// <summary>
        /// This is the only negative value in the class.
        /// </summary>
        public const int CodedMessageAlertDisabled = -6;

        /// <summary>
        /// Coded message values reuse numbers from the request codes above, such as 3 for both this
        /// constant and ManualRelayControl, or 70 for both CodedMessageReaderStatus and
        /// WLChangeByHost, so a bare number does not show which set it came from.
        /// </summary>
        public const int CodedMessageAckAll = 3;

        public const int CodedMessageAckAllToWeb = 333;

        public const int CodedMessageArchiveDone = 100;

        public const int CodeMessageOpePartition = 444;

        public const int LostConnection = 4;

        public const int cMsgTableChange = 700;

        public const int cMsgTableDelete = 702;

        public const int CodedMessageForceOperatorLogoff = 9999; // 0x0000270F

        public const int cMsgUpdateCmsStatus = 1000001; // 0x000F4241

        public const int CodedMessagePrivacyUpdate = 200001;

        // broadcast to CMS when Telratix status changed
        public const int CodeMsgTelratixChange = 30001; // 0x00007531

        // broadcast to CMS when Elev status changed
        public const int CodeMsgElevChange = 40001; // 0x00009C41

        public const int ActiveDirectorySync = 55555; // 0x0000D903.

        public const int CodeMsgScriptChange = 21111;

        public const int CodeMsgScheduleChanged = 21112;

        public const int CodeMsgScriptLinkChanged = 21114;

        public const int CodedMsgScriptDelte = 21116;

        public const int CodedMessageThreatLevelChange = 60;

        public const int CodedMessageLockdownChange = 61;

        public const int CodedMessageAPBLockChange = 62;

        /// <summary>
        /// The panel, reader, input and relay status codes step by 5, from 65 to 80.
        /// </summary>
        public const int CodedMessagePanelStatus = 65;

        public const int CodedMessageReaderStatus = 70;

        public const int CodedMessageInputStatus = 75;

        public const int CodedMessageRelayStatus = 80;

        /// <summary>
        /// The verbatim @ string keeps each backslash literal, so this is a registry-style path
        /// beneath SOFTWARE.
        /// </summary>
        public const string BaseKey = @"SOFTWARE\TelraVik\CardAccess\1.0";

        public const int cMBLPort = 8888;

        public const int cCMSPort = 8899;

        public const string cCMSBroadcastMessage = "CardAccess CMS Discovery";
        public const string cMBLBroadcastMessage = "CardAccess MBL Discovery";

        public const int cInterval = 10000;

        /// <summary>
        /// APBAreaLow to APBAreaHigh covers 239 to 254, which is 16 values. It is split without
        /// overlap into APBFAArealow to APBFAAreaHigh (239 to 246, 8 values) and APBFULLAreaLow to
        /// APBFULLAreaHigh (247 to 254, 8 values). Moving any one bound means adjusting the others
        /// so the halves still meet and fill the whole range.
        /// </summary>
        public const int APBAreaLow = 239;
        public const int APBAreaHigh = 254;
        public const int APBFAArealow = 239;
        public const int APBFAAreaHigh = 246;
        public const int APBFULLAreaLow = 247;
        public const int APBFULLAreaHigh = 254;

        /// <summary>
        /// ARCH_OPERATOR, ARCH_AUTOACK and ARCH_UNACK are single bits inside ARCH_MASK (0x0F), so
        /// masking isolates them. For example, 0x4005 &amp; 0x0F gives 0x05, which is operator plus
        /// unack. ARCH_PRINTED (0x4000) lies outside the mask, so masking drops it and it must be
        /// tested on its own.
        /// </summary>
        public const int ARCH_OPERATOR = 0x01;
        public const int ARCH_AUTOACK = 0x02;
        public const int ARCH_UNACK = 0x04;
        public const int ARCH_MASK = 0x0F;
        public const int ARCH_PRINTED = 0x4000;

        public const int OperatorInstuctionLinksChanged = 321;

        public const int LOCK_BATTERY = 301;

        // command index 0 should not be used, as that's 
        // used to indicate NO COMMAND
        public const int LOCK_CMDOFFSET = (5000);

        public const int CodedMessageStartApp = 77000;

        public const int CodedMessageStartService = 77001;

        public const int MaxLoginAllow = 4;
    }
}
