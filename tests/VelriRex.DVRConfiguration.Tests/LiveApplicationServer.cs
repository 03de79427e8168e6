using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using VelriRex.BL.ClientDataHandler;
using VelriRex.BL.ServerDataHandler.Tests;
using Xunit;

namespace VelriRex.Tests
{
    /// <summary>
    /// The application server as 086 starts it, in this process on a free port, over the databases that the settings file
    /// names (made anew by LiveDatabases); ClientData reaches it as a program does.
    /// </summary>
    public sealed class LiveApplicationServer : System.IDisposable
    {
        public LiveDatabases Databases { get; } = new LiveDatabases();

        public LiveApplicationServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Databases.Settings.BusinessServerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Databases.Settings.SaveEsfFile();
            // Started on a thread of its own: the server's start leaves an ambient transaction on its thread (seen under Mono),
            // which the test's own connections would otherwise join.
            var start = new Thread(() => MblServer.Program.Start(Databases.Settings.BusinessServerPort));
            start.Start();
            start.Join();
        }

        /// <summary>
        /// Points ClientData at this server (a fake server of another test may have taken its place) and signs in the
        /// default administrator, as a program's login does.
        /// </summary>
        public void Connect()
        {
            foreach (string name in new[] { "_mbl", "config", "systemSettings", "currentOperator" })
                typeof(ClientData).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            typeof(ClientData).GetField("bConnectionSetup", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            ClientData.AccessModule = typeof(LiveApplicationServer).Assembly;
            Assert.Equal(0, ClientData.IsLoginValid("admin", "admin").LoginAttempts);
        }

        /// <summary>Runs a statement on the configuration database, @p0, @p1 ... taking the values.</summary>
        public void Execute(string sql, params object[] values)
        {
            var s = Databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                s.LiveConfigurationServer, s.LiveConfigurationDatabase, s.DatabaseUserName, s.DatabasePassword)))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Stops the publisher's threads, as 086 does when it stops, and the channels' listeners: either left running keeps the
        /// test process from ending.
        /// </summary>
        public void Dispose()
        {
            VelriRex.Messaging.PublisherObject.Instance.CleanUpBeforeClose();
            foreach (var channel in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels)
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
        }
    }

    [CollectionDefinition("LiveServer")]
    public class LiveApplicationServerCollection : ICollectionFixture<LiveApplicationServer> { }
}
