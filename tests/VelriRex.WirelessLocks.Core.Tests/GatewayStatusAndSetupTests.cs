using System.Linq;
using System.Text;
using VelriRex.KnownObjects;
using VelriRex.Tests;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using WirelessLockGateway;
using Xunit;

namespace VelriRex.WirelessLocks.Core.Tests
{
    // 066 GatewayClient, ProtocolHelper: what a gateway exchange reports and what it sends.
    public class GatewayRefusalAndSetupTests
    {
        [Fact]
        public void AGatewayThatRefusesTheConnectionIsReportedAsANetworkFailure()
        {
            using (var standIn = new GatewayStandIn())
            {
                ThreadSafeGateway gateway = ProtocolFramingTests.Gateway(standIn);
                standIn.Dispose(); // nothing listens on its port now: each connect is refused

                Assert.Equal(GatewayResponse.NetworkFail, gateway.RequestGatewayStatus());
            }
        }

        [Fact]
        public void ALongUserNameIsCutToItsFieldAndLeavesThePasswordAsTyped()
        {
            using (var standIn = new GatewayStandIn())
            {
                ThreadSafeGateway gateway = ProtocolFramingTests.Gateway(standIn);
                // the gateway's network settings dialog (067 GatewayNetworkSetup), DHCP checked
                var setup = new GatewayNetworkSetupModel { FiremareVersion = gateway.FirmwareVersion, DeviceIp = "127.0.0.1", DhcpOrStatic = 0,
                    SubNetMask = "255.255.255.0", DevicePort = 10001, UserName = "maintenance-operator-01", Password = "pw" };

                Assert.Equal(GatewayResponse.Success, gateway.SendNetworkSetup(setup));
                // the setup data from byte 11: the user name's 20-byte field at 67, the password's 24-byte field at 87
                byte[] data = standIn.Requests.Single(r => r[0] == 0xE1).Skip(11).ToArray();
                Assert.Equal(Encoding.ASCII.GetBytes("maintenance-operator"), data.Skip(67).Take(20));
                Assert.Equal(Encoding.ASCII.GetBytes("pw").Concat(Enumerable.Repeat((byte)0xFF, 22)), data.Skip(87).Take(24));
            }
        }
    }

    [Collection("LiveServer")]
    public class GatewayStatusPollOnDatabaseTests
    {
        private readonly LiveApplicationServer server;

        public GatewayStatusPollOnDatabaseTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
        }

        [Fact]
        public void AStatusPollRewritesTheGatewaysTableOnlyForALockThatTheDatabasePutsBehindARepeater()
        {
            server.Execute("INSERT INTO Panel (LockId, PnlNo, PanelName, LockExpAddress) VALUES ('F0F06601', 66, 'Hall lock', 0)");
            using (var standIn = new GatewayStandIn())
            {
                standIn.Firmware = new byte[] { 5, 0 }; // a gateway with repeaters, its lock linked to it directly
                standIn.Locks.Add(GatewayStandIn.LockRecord(1, 0xF0F06601, 164, 0x10, 0x90, 1));
                ThreadSafeGateway gateway = ProtocolFramingTests.Gateway(standIn);

                Assert.Equal(GatewayResponse.Data, gateway.RefreshGatewayStatus(true));
                Assert.DoesNotContain(standIn.Requests, r => r[0] == 0x13);

                server.Execute("UPDATE Panel SET LockExpAddress = 3 WHERE PnlNo = 66");
                gateway.RefreshGatewayStatus(true);
                Assert.Contains(standIn.Requests, r => r[0] == 0x13);
            }
        }
    }
}
