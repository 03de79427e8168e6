using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using CardAccess.Settings;
using VelriRex.BL.ClientDataHandler;
using VelriRex.BL.ServerDataHandler;
using VelriRex.BL.ServerDataHandler.Tests;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.MblServer.Tests
{
    /// <summary>
    /// The application server as 086 starts it, on a free loopback port, with every database on the
    /// loopback SQL stand-in; the client is 010's ClientData, reading the same settings.
    /// </summary>
    public sealed class ApplicationServer : IDisposable
    {
        internal readonly LoopbackSqlServer Sql = new LoopbackSqlServer();

        public ApplicationServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var settings = new CardAccessSettings();
            settings.LoadEsfFile();
            settings.BusinessServerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            settings.LiveConfigurationServer = settings.LiveEventsServer = settings.LiveCOMDBServer = "127.0.0.1," + Sql.Port;
            settings.DatabasePassword = settings.EventDatabasePassword = "loopback";
            settings.SaveEsfFile();
            Program.Start(settings.BusinessServerPort);
            ClientData.AccessModule = typeof(ApplicationServer).Assembly;
        }

        public void Dispose() => Sql.Dispose();
    }

    public class ApplicationServerTests : IClassFixture<ApplicationServer>
    {
        private readonly ApplicationServer server;

        public ApplicationServerTests(ApplicationServer server) => this.server = server;

        [Fact]
        public void AClientGetsAnswersFromTheServersOwnCode()
        {
            Assert.Equal(typeof(ServerDatabaseHandler).Assembly.GetName().Version, ClientData.GetMblVersion());
            Assert.True(ClientData.KeepAliveCheckIn(ClientAppType.WorkstationApplication, "WS-7"));
        }

        [Fact]
        public void AQueryReachesTheSettingsDatabaseAndComesBackWithItsError()
        {
            string error = null;
            DataSet result = ClientData.SqlQuery("SELECT OperLoginName FROM Operators", ref error);

            Assert.Equal(0, result.Tables.Count);
            Assert.Contains(LoopbackSqlServer.ErrorText, error);
            Assert.Contains(server.Sql.Requests, r => r.Contains("SELECT OperLoginName FROM Operators"));
        }
    }
}
