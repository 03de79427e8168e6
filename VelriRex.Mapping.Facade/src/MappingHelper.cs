/*
 * Caches the server and database names for the live configuration and live event databases. They
 * are read once from ClientData when the static class is first used, then exposed as read-only
 * properties. Because the values are captured in the static constructor, later changes to
 * ClientData settings are not picked up. Any exception from those calls surfaces as a
 * TypeInitializationException on first access.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Facade
{
    public static class MappingHelper
    {
        #region Constructors

        static MappingHelper()
        {
            string serverName = string.Empty;
            string databaseName = string.Empty;
            VelriRex.BL.ClientDataHandler.ClientData.GetLiveConfigDBSettings(ref serverName, ref databaseName);
            _liveConfigServerName = serverName;
            _liveConfigdatabaseName = databaseName;
            // Both locals are reset so the event names never carry over the config values if the
            // second call leaves a ref argument unassigned.
            serverName = string.Empty;
            databaseName = string.Empty;
            VelriRex.BL.ClientDataHandler.ClientData.GetLiveEventDBSettings(ref serverName, ref databaseName);
            _liveEventServerName = serverName;
            _liveEventdatabaseName = databaseName;
        }

        #endregion

        #region Public Properties
       
        private static string _liveConfigServerName;
        /// <summary>
        /// Default live config server name
        /// </summary>
        public static string LiveConfigServerName
        {
            get
            {
                return _liveConfigServerName;
            }
        }

        private static string _liveConfigdatabaseName;
        /// <summary>
        /// Default live config database name
        /// </summary>
        public static string LiveConfigDatabaseName
        {
            get
            {
                return _liveConfigdatabaseName;
            }
        }

        #region Live event settings
        private static string _liveEventServerName;
        /// <summary>
        /// Default live event server name
        /// </summary>
        public static string LiveEventServerName
        {
            get { return _liveEventServerName; }
        }

        private static string _liveEventdatabaseName;
        /// <summary>
        /// Default live event database name
        /// </summary>
        public static string LiveEventDatabaseName
        {
            get { return _liveEventdatabaseName; }
        }
        #endregion
        #endregion
    }
}
