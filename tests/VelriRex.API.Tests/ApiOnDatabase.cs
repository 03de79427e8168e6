using System.Net;
using System.Net.Sockets;
using System.Reflection;
using VelriRex.BL.ClientDataHandler;
using VelriRex.BL.ServerDataHandler.Tests;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.API.Tests
{
    /// <summary>
    /// The databases that CardAccess.xml names, made anew (LiveDatabases), and the application server as 086 starts it, on a
    /// free loopback port; Operator is the administrator as the server's own login check returns him.
    /// </summary>
    public sealed class ApiOnDatabase : System.IDisposable
    {
        public readonly LiveDatabases Databases = new LiveDatabases();
        public readonly CurrentOperatorClass Operator;

        public ApiOnDatabase()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Databases.Settings.BusinessServerPort = ClientData.Settings.BusinessServerPort = port;
            Databases.Settings.SaveEsfFile();
            VelriRex.MblServer.Program.Start(port);
            ClientData.AccessModule = typeof(ApiOnDatabase).Assembly;
            Operator = ClientData.IsLoginValid("admin", "admin");
            Assert.NotNull(Operator);
        }

        /// <summary>
        /// The publisher stops its subscribers' threads, as 086 does when it stops, and the channels stop listening (a thread
        /// left waiting in a listener keeps the test domain from unloading).
        /// </summary>
        public void Dispose()
        {
            VelriRex.Messaging.PublisherObject.Instance.CleanUpBeforeClose();
            foreach (var channel in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels)
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
        }

        /// <summary>
        /// The API as LogIn leaves it once its licence check passes (here the licence refuses, so the tests begin behind it):
        /// the operator, and the alert subscriber that posts events.
        /// </summary>
        public void LoggedIn(ca4Knet api)
        {
            const BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
            api.APICurrentOperator = Operator;
            typeof(ca4Knet).GetProperty("Oper", own).SetValue(api, Operator);
            typeof(ca4Knet).GetMethod("StartAlertSubscriber", own).Invoke(api, null);
        }
    }

    [CollectionDefinition("Api")]
    public class ApiOnDatabaseCollection : ICollectionFixture<ApiOnDatabase> { }
}
