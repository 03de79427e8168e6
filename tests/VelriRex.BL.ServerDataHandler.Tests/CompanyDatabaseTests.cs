using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    public class CompanyDatabaseTests : HandlerOnLoopback
    {
        [Fact]
        public void ACompanyWithNoDatabaseSettingsIsNotServedFromTheDefaultDatabase()
        {
            using (var server = new LoopbackSqlServer())
            {
                Assert.Equal(-1, HandlerOn(server).GetTimeZoneId(7, "Eastern Standard Time"));
                Assert.Empty(server.Requests);
            }
        }
    }
}
