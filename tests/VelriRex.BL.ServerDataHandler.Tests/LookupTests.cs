using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>The lookups (GetUNCName, GetTimeZoneId, GetDBQueryParamNames, GetCultureNumberForSQLServer) on the configuration database as 001 creates it.</summary>
    [Collection("Databases")]
    public class LookupTests
    {
        private readonly LiveDatabases databases;

        public LookupTests(LiveDatabases databases)
        {
            this.databases = databases;
        }

        [Fact]
        public void ACommunicationsServersUncNameIsFoundByItsNumber()
        {
            databases.Scalar("INSERT INTO MCom (Description, UNCName, ZENMEZONo) VALUES ('Comm 7', 'COMMHOST7', 7)");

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

        [Fact]
        public void AFrenchOperatorsReportsGetTheFrenchDateStyle()
        {
            var oper = System.Guid.NewGuid();
            databases.Scalar($"INSERT INTO Operators (OperatorID, LanguageId) VALUES ('{oper}', 1036)");

            Assert.Equal(103, databases.NewHandler().GetCultureNumberForSQLServer(oper));
        }
    }
}
