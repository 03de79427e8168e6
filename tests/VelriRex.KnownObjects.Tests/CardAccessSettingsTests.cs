using System.IO;
using CardAccess.Settings;
using Xunit;

// One test at a time: Mono's test host ended with a native crash (SIGSEGV) about one run in ten with these classes run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.KnownObjects.Tests
{
    public class CardAccessSettingsTests
    {
        [Fact]
        public void ShippedSettingsFileLoadsWithHostsOnThisMachine()
        {
            CardAccessSettings settings = new CardAccessSettings();
            settings.LoadEsfFile();

            Assert.Equal(DatabaseTechnology.MSSQL, settings.DatabaseTechnology);
            Assert.Equal("127.0.0.1", settings.LiveConfigurationServer);
            Assert.Equal("127.0.0.1", settings.LiveEventsServer);
            Assert.Equal("127.0.0.1", settings.LiveCOMDBServer);
            Assert.Equal("127.0.0.1", settings.BusinessServerHost);
            Assert.Equal(9001, settings.BusinessServerPort);
            Assert.Equal("127.0.0.1", Assert.Single(settings.AstaServers).ServerAddress);
        }

        [Fact]
        public void SavedSettingsAreReadBackFromTheSameFile()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, CardAccessSettings.SettingsFileName), file, true);
                CardAccessSettings settings = new CardAccessSettings();
                settings.LoadEsfFileFrom(file);
                settings.BusinessServerPort = 9100;
                settings.AstaServers[1] = new CardAccessSettings.AstaServerInfo { ServerId = 1, ServerAddress = "127.0.0.1" };
                settings.SaveEsfFile();

                CardAccessSettings reread = new CardAccessSettings();
                reread.LoadEsfFileFrom(file);
                Assert.Equal(9100, reread.BusinessServerPort);
                Assert.Equal("127.0.0.1", reread.LiveConfigurationServer);
                Assert.Equal(2, reread.AstaServers.Count);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
