using System.Data.SqlClient;
using VelriRex.Database;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>The lookups (GetUNCName, GetTimeZoneId, GetDBQueryParamNames) on the configuration database as 001 creates it.</summary>
    [Collection("Databases")]
    public class LookupTests
    {
        private readonly LiveDatabases databases;

        public LookupTests(LiveDatabases databases)
        {
            this.databases = databases;
        }

        private void Execute(string sql)
        {
            var s = databases.Settings;
            using (var connection = new SqlConnection(new DatabaseHelper().GetConnectionString(s.LiveConfigurationServer, s.LiveConfigurationDatabase,
                       s.DatabaseUserName, s.DatabasePassword)))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ACommunicationsServersUncNameIsFoundByItsNumber()
        {
            Execute("INSERT INTO MCom (Description, UNCName, ZENMEZONo) VALUES ('Comm 7', 'COMMHOST7', 7)");

            Assert.Equal("COMMHOST7", databases.NewHandler().GetUNCName(7, 0));
        }

        [Fact]
        public void ATimeZoneNameWithNoZoneGivesMinusOne()
        {
            Assert.Equal(-1, databases.NewHandler().GetTimeZoneId(0, "No Such Standard Time"));
        }

        [Fact]
        public void AStoredProceduresParameterNamesAreRead()
        {
            Assert.Contains("@Actions", databases.NewHandler().GetDBQueryParamNames("ca_sp_UpdateDBAudit", 0));
        }
    }
}
