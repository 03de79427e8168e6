namespace caDBUtils30
{
    /// <summary>
    /// The database a combo or a default login is for: 0 configuration, 1 events, 2
    /// communications (SetDefaultSqlUserPwd and GetSnapShotVersion take the same numbers).
    /// </summary>
    public enum CA_DB_TYPES
    {
        CONFIG_DB = 0,
        EVENTS_DB = 1,
        COMDB = 2
    }

    /// <summary>
    /// The six database combos as ConfigDatabaseClick and ConfigDatabaseCombo number them: 0/1
    /// configuration, 2/3 events, 4/5 communications, the odd one on the update tab.
    /// </summary>
    public enum ConfigDBComboTypes
    {
        ConfigByServer = 0,
        EventsDB = 2
    }

    public static class DBHelper
    {
        /// <summary>
        /// Which combo of a database kind a loaded list goes to: the settings/create one or the
        /// update one.
        /// </summary>
        public enum DB_COMBO_TYPE
        {
            DATABASE_COMBO_CONFIG = 0,
            DATABASE_COMBO_UPDATECONFIG = 1
        }
    }

    /// <summary>
    /// Install types of the settings file (InstallTypeID) that the create step tests, numbered as
    /// ShowOrHideTabs numbers them: 0 the full installation, 2 the ZENMEZO (communications server)
    /// mode.
    /// </summary>
    public enum ServerMode
    {
        EmailMode = 0,
        Distributed = 2
    }
}
