using System.Net;
using System.Net.Sockets;
using Microsoft.Owin.Hosting;
using Xunit;

namespace VelvoNor.Tests
{
    /// <summary>
    /// The REST client against the REST service on a free loopback port.
    /// </summary>
    public class CA4KAPITests
    {
        [Fact]
        public void RefusedCredentialsGiveNoTokenAndDataCallsThenAnswerEmpty()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (WebApp.Start<VelriRex.API.RESTful.Startup>("http://127.0.0.1:" + port + "/"))
            {
                var client = new CA4KAPI("127.0.0.1", port, "admin", "");
                Assert.False(client.CheckCredentials("127.0.0.1", port, "admin", ""));
                Assert.Equal("", client.GetPanels("127.0.0.1", port));
                Assert.Equal(0, client.PostDoorOperation("127.0.0.1", port, 1, 1, 0, 2, false));
            }
        }

        [Fact]
        public void AConnectToAHubThatIsNotThereFails()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var client = new CA4KAPI("127.0.0.1", port, "admin", "");
            Assert.ThrowsAny<System.Exception>(() => client.connectAsync("127.0.0.1", port).Wait());
        }
    }
}
