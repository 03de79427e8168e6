using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using VelriRex.KnownObjects;

namespace CardAccess.Settings
{
    public enum DatabaseTechnology
    {
        MSSQL = 0,
        SQLServer = MSSQL,
        ORACLE = 1
    }

    /// <summary>
    /// The installation settings: databases, the business server and the services of this
    /// machine. They are kept in the settings file CardAccess.xml, one element a setting.
    /// </summary>
    [Serializable]
    [XmlRoot("CardAccessSettings")]
    public class CardAccessSettings
    {
        public const string SettingsFileName = "CardAccess.xml";

        /// <summary>
        /// A message server of the messaging service.
        /// </summary>
        [Serializable]
        public class AstaServerInfo
        {
            public int ServerId { get; set; }
            public string ServerAddress { get; set; }
            public string ProtocolType { get; set; }
            public string AuthenticationType { get; set; }
            public bool IsObmelorConnection { get; set; }
        }

        /// <summary>
        /// Setting the item just past the end adds it.
        /// </summary>
        [Serializable]
        public class AstaServerCollection : Collection<AstaServerInfo>
        {
            public new AstaServerInfo this[int index]
            {
                get { return base[index]; }
                set
                {
                    if (index == Count)
                        Add(value);
                    else
                        base[index] = value;
                }
            }
        }

        private string settingsFilePath;

        public DatabaseTechnology DatabaseTechnology { get; set; }
        public string LiveConfigurationServer { get; set; }
        public string LiveConfigurationDatabase { get; set; }
        public string LiveEventsServer { get; set; }
        public string LiveEventsDatabase { get; set; }
        public string LiveCOMDBServer { get; set; }
        public string LiveCOMDBDatabase { get; set; }
        public string DatabaseUserName { get; set; }
        public string DatabasePassword { get; set; }
        public string EventDatabasePassword { get; set; }
        public string ComDatabasePassword { get; set; }
        public bool UseIntegratedSQLSecurity { get; set; }
        public bool UseIntegratedSQLSecurityForEvents { get; set; }
        public bool UseIntegratedSQLSecurityForCom { get; set; }
        public int SqlCmdTimeout { get; set; }
        public int AstaADOCommandTimeout { get; set; }
        public bool Compression { get; set; }
        public CompanyCollection CompanyList { get; set; } = new CompanyCollection();

        public string BusinessServerHost { get; set; }
        public int BusinessServerPort { get; set; }
        public string IPAddress { get; set; }
        public int MaxConnectionRetries { get; set; }
        public int RunCode { get; set; }
        public int InstallTypeID { get; set; }
        public string WorkstationName { get; set; }

        /// <summary>
        /// The name of this machine, as the business layer records it.
        /// </summary>
        [XmlIgnore]
        public string LocalMachineUNCName
        {
            get { return Constants.MachineName; }
        }

        public AstaServerCollection AstaServers { get; set; } = new AstaServerCollection();
        public int DataPumpType { get; set; }
        public bool EngineerDebugging { get; set; }
        public int MessagingTCPPort { get; set; }
        public int MessagingNETPIPEPort { get; set; }
        public string AuthenticationTypeTCP { get; set; }
        public string AuthenticationTypeHTTP { get; set; }
        public string AuthenticationTypeNETPIPE { get; set; }

        public bool EnableTelratixService { get; set; }
        public bool EnableScriptingService { get; set; }
        public bool EnableVideoService { get; set; }
        public bool EnableEventActionService { get; set; }
        public bool EnableWirelessLockService { get; set; }

        public string DbBkDirectory { get; set; }
        public string DbBkHour { get; set; }
        public string DbBkDateTime { get; set; }
        public int DbBkDaysInterval { get; set; }
        public bool DbBkToNew { get; set; }
        public int ArchiveLoopRowSize { get; set; }
        public int ArchiveEventChunk { get; set; }
        public int ArchiveSleepTime { get; set; }
        public int ArchiveTimeLimit { get; set; }

        public int APBBroadcastWaitTime { get; set; }
        public int DBServiceInterval { get; set; }
        public int LANTimeout { get; set; }
        public int QueryInterval { get; set; }
        public int TELRATIXCommandDelay { get; set; }
        public bool USESplashScreen { get; set; }
        public string OdbcConnetionName { get; set; }
        public string EpiLicenseFile { get; set; }
        public string EpiDesignerPath { get; set; }
        public int SmtpCode { get; set; }
        public int SchedulerExecuteInterval { get; set; }
        public int DisableOrDeleteBadgeCount { get; set; }
        public int DisableOrDeleteBadgeDelaySec { get; set; }

        /// <summary>
        /// Reads the installation's settings file.
        /// </summary>
        public void LoadEsfFile()
        {
            LoadEsfFileFrom(SettingsFileName);
        }

        /// <summary>
        /// Reads the settings from a file. A name without a folder is looked for in the common
        /// application data folder (…\CardAccess), then beside the program.
        /// </summary>
        public void LoadEsfFileFrom(string pFileName)
        {
            string path = FindSettingsFile(pFileName);
            CardAccessSettings loaded;
            using (StreamReader reader = new StreamReader(path))
            {
                loaded = (CardAccessSettings)new XmlSerializer(typeof(CardAccessSettings)).Deserialize(reader);
            }

            foreach (PropertyInfo property in typeof(CardAccessSettings).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                    property.SetValue(this, property.GetValue(loaded, null), null);
            }
            settingsFilePath = path;
        }

        /// <summary>
        /// Writes the settings back to the file they came from.
        /// </summary>
        public void SaveEsfFile()
        {
            string path = settingsFilePath ?? FindSettingsFile(SettingsFileName);
            using (StreamWriter writer = new StreamWriter(path))
            {
                new XmlSerializer(typeof(CardAccessSettings)).Serialize(writer, this);
            }
        }

        private static string FindSettingsFile(string pFileName)
        {
            if (Path.IsPathRooted(pFileName))
                return pFileName;

            string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CardAccess"), pFileName);
            if (File.Exists(path))
                return path;

            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pFileName);
        }
    }
}
