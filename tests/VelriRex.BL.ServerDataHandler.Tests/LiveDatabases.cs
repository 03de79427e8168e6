using System.Data;
using System.Data.SqlClient;
using CardAccess.Settings;
using VelriRex.Database;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>
    /// The three databases that the settings file (CardAccess.xml) names, on the server it names, made anew for the
    /// tests as 001 makes them: DatabaseHelper from 015's scripts, the configuration and events databases with their
    /// archives, listed in DatabaseList. The tests that read them go through the settings as the programs do.
    /// </summary>
    public sealed class LiveDatabases
    {
        public CardAccessSettings Settings { get; } = new CardAccessSettings();

        public LiveDatabases()
        {
            Settings.LoadEsfFile();
            var helper = new DatabaseHelper();
            Create(helper, Settings.LiveConfigurationServer, Settings.LiveConfigurationDatabase, helper.GenerateArchiveConfigDatabaseName(),
                Settings.DatabasePassword, DatabaseTypeList.LiveConfigDB);
            Create(helper, Settings.LiveEventsServer, Settings.LiveEventsDatabase, helper.GenerateArchiveEventsDatabaseName(),
                Settings.EventDatabasePassword, DatabaseTypeList.LiveEventDB);
            Create(helper, Settings.LiveCOMDBServer, Settings.LiveCOMDBDatabase, null, Settings.ComDatabasePassword, DatabaseTypeList.ComDB);
        }

        private void Create(DatabaseHelper helper, string server, string database, string archive, string password, DatabaseTypeList type)
        {
            Assert.True(helper.TestConnection(server, Settings.DatabaseUserName, password), "no SQL Server at " + server + ": " + helper.ExceptionMessage);
            string error = null;
            Assert.True(helper.ExecuteDataNoReturn("IF DB_ID('" + database + "') IS NOT NULL DROP DATABASE [" + database + "]",
                server, "master", Settings.DatabaseUserName, password, ref error), error);
            Assert.True(helper.CreateDatabase(server, database, archive, Settings.DatabaseUserName, password, helper.GenerateDatabasePath(server), (int)type),
                type + " " + database + " was not created");
            // As 001 lists a new archive in the configuration database's DatabaseList.
            if (archive != null)
                using (var connection = new SqlConnection(helper.GetConnectionString(Settings.LiveConfigurationServer, Settings.LiveConfigurationDatabase,
                           Settings.DatabaseUserName, Settings.DatabasePassword)))
                using (var command = new SqlCommand("ca_sp_AddToDatabaseList", connection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.AddWithValue("@Server", server);
                    command.Parameters.AddWithValue("@dbname", archive);
                    command.Parameters.AddWithValue("@ZenmezoNo", -1);
                    command.Parameters.AddWithValue("@dbtype", (int)type);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
        }

        /// <summary>
        /// Runs a statement on the configuration database and returns its first value. Enlist=false: where the application
        /// server was started on the test's thread it leaves an ambient transaction there (see LiveApplicationServer).
        /// </summary>
        public object Scalar(string sql)
        {
            using (var connection = new SqlConnection(new DatabaseHelper().GetConnectionString(Settings.LiveConfigurationServer,
                       Settings.LiveConfigurationDatabase, Settings.DatabaseUserName, Settings.DatabasePassword) + ";Enlist=false"))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>A handler on the shipped query file, reading the databases as the application server does.</summary>
        public ServerDatabaseHandler NewHandler()
        {
            var handler = new ServerDatabaseHandler();
            handler.SetXmlFileName("CBLComDBSchema.xml", "CBLComDBSchema.xml");
            return handler;
        }
    }

    [CollectionDefinition("Databases")]
    public class LiveDatabasesCollection : ICollectionFixture<LiveDatabases> { }
}
