using Xunit;

namespace VelriRex.API.Tests
{
    /// <summary>
    /// A login with the administrator's password reaches the application server and its database, and ends at the
    /// licence check, which refuses here (no licence can be had).
    /// </summary>
    [Collection("Api")]
    public class LogInTests
    {
        public LogInTests(ApiOnDatabase server) { }

        [Fact]
        public void AValidLoginIsRefusedByTheLicenceCheck()
        {
            ca4Knet api = new ca4Knet();
            Assert.False(api.LogIn("admin", "admin"));
            Assert.Equal("Don't have valid API License!", api.LastErrorStr);
        }
    }
}
