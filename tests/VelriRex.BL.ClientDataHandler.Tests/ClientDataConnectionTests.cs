using System.Net;
using System.Net.Sockets;
using CardAccess.Settings;
using Xunit;

namespace VelriRex.BL.ClientDataHandler.Tests
{
    public class ClientDataConnectionTests
    {
        [Fact]
        public void WithNoApplicationServerClientDataFailsWithItsConnectionMessage()
        {
            // The shipped settings, pointed at a port of this machine where no application server listens.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            CardAccessSettings settings = new CardAccessSettings();
            settings.LoadEsfFile();
            settings.BusinessServerPort = port;
            settings.SaveEsfFile();

            // A module that is not the product's own never gets as far as the server.
            ClientData.AccessModule = new[] { "Other.Module", "", "", "", "" };
            Assert.False(ClientData.EnsureConnectionSetup());
            Assert.Equal(0, ClientData.LastErrorCode);

            ClientData.AccessModule = typeof(ClientDataConnectionTests).Assembly;
            Assert.False(ClientData.EnsureConnectionSetup());
            Assert.Equal(101, ClientData.LastErrorCode);
            ClientData.MBLConnectionException error = Assert.Throws<ClientData.MBLConnectionException>(() => ClientData.GetRegCultureValue());
            Assert.EndsWith(":" + port, error.Message);
        }
    }
}
