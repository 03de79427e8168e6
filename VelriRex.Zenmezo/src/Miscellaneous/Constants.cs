using VelriRex.KnownObjects;

namespace VelriRex.Zenmezo.Miscellaneous
{
    /// <summary>
    /// Codes shared by the polling, alert and configuration modules of the communications server
    /// (internal: other assemblies that import this namespace mean VelriRex.KnownObjects.Constants).
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The messaging command that carries an alert (ALERT), and the sender prefix of this server.
        /// </summary>
        public const int APP_SERVER_ID = 1234;
        public const string SRVR_HYDRA_PRE = "HCS";

        /// <summary>
        /// Which events of a reader or panel need an operator response.
        /// </summary>
        public enum RESPOND_BITS
        {
            RESPOND_FORCED = 0x0001,
            RESPOND_OTL = 0x0002,
            RESPOND_DURESS = 0x0004,
            RESPOND_TRACKED = 0x0008,
            RESPOND_VOID = 0x0010,
            RESPOND_APB_VIOLATE = 0x0020,
            RESPOND_OTHER_DENIED = 0x0040,
            RESPOND_BYPASS = 0x0080,
            RESPOND_FREE_ACCESS = 0x0100,
            RESPOND_MANUAL_DOOR_CTRL = 0x0200,
            RESPOND_COMMON_CODE = 0x0400,
            RESPOND_VALID_ACCESS = 0x0800,
            RESPOND_OFFON_LINE = 0x1000,
            RESPOND_DOWNLOADS = 0x2000,
            RESPOND_POWERFAIL = 0x4000,
            RESPOND_MODEMTEST = 0x8000
        }

        /// <summary>
        /// What an alert asks of the configuration manager (OnNotifyTransaction); the values are
        /// the server operations of KnownConstants.ZenmezoOperation.
        /// </summary>
        public enum XACT_OPER
        {
            XACT_FLAGS = (int)KnownConstants.ZenmezoOperation.QmtApbBcast,
            XACT_ALP_UP_STAMP = (int)KnownConstants.ZenmezoOperation.QmtAlpBcast,
            XACT_FLAG_ON_FIRST_IN = (int)KnownConstants.ZenmezoOperation.QmtFILOBcast,
            XACT_ACTLNK = (int)KnownConstants.ZenmezoOperation.QmtRemLink
        }

        public enum SHUNT_ACTIVE
        {
            ShuntNotActive = 0,
            ShuntActive = 1
        }

        public enum Priority
        {
            PRIORITY_DEFAULT = 20,
            PRIORITY_NONE = 99
        }

        /// <summary>
        /// Matches the subscriber's DataPumpType: 0 stores the event in the access database.
        /// </summary>
        public enum DataPumpType
        {
            AccessDbOnly = 0,
            NotificationOnly = 1
        }

        /// <summary>
        /// The badge type byte of a PIV card transaction.
        /// </summary>
        public enum BADGE_TYPES
        {
            BADGETYPE_PIVSTANDARD = 0,
            BADGETYPE_FEDERALAGENCY = 1,
            BADGETYPE_PIVSERIES = 2,
            BADGETYPE_PIVORGCAT = 3,
            BADGETYPE_PIVORGASSOC = 4,
            BADGETYPE_PIVPOA = 5,
            BADGETYPE_PIVPERSIDENTIFIER = 6
        }

        public enum ALERT_ARCHIVE_BITS
        {
            ALRT_ARCH_AUTO_ACK = 0x01,
            ALRT_ARCH_NO_PRINT = 0x02
        }
    }

    /// <summary>
    /// Status codes of the alerts that the server raises itself (ComInfo broadcasts).
    /// </summary>
    public enum ZENMEZO_Code_Base
    {
        DEF_RP_APB = ZenmezoConsts.SysAPBALock,
        DEF_RP_TZ_TML = ZenmezoConsts.SysThreatLevel,
        DEF_RP_AP_LCKDWN = ZenmezoConsts.SysAreaLock,
        DEF_RP_AUTO_SHUNT = ZenmezoConsts.AlarmShunt
    }

    /// <summary>
    /// Operations of the EditRec records that the configuration manager hands to the panels.
    /// </summary>
    public enum PortCmd
    {
        Commun = (int)KnownConstants.ZenmezoOperation.QmtCommun,
        Exit = (int)KnownConstants.ZenmezoOperation.QmtExit,
        Apb = (int)KnownConstants.ZenmezoOperation.QmtApbBcast,
        CblApb = (int)KnownConstants.ZenmezoOperation.QmtCblApbBcast,
        PanelEdit = (int)KnownConstants.ZenmezoOperation.QmtPanelEdit,
        SyncTimeOfDay = (int)KnownConstants.ZenmezoOperation.QmtSyncTimeOfDay,
        LockUnlockArea = 10
    }

    /// <summary>
    /// The Type column of a com port: serial lines, else TCP (10 is not polled here).
    /// </summary>
    public enum AccessCommunicationType
    {
        Serial = 1,
        SerialCard = 2,
        Tcp = 3
    }

    /// <summary>
    /// Commands the messaging server sends to its subscribers: ClearSubsPump is its disconnect,
    /// after which a subscriber fails over.
    /// </summary>
    public enum DataCommandId
    {
        ClearSubsPump = 1000000
    }
}
