using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Telratix.AES;
using VelriRex.Utility.Common;
using Xunit;

namespace VelriRex.SDCFinder.Tests
{
    public class SdcFinderTests
    {
        private static readonly string DefaultKey = CryptoHelper.PopCryptoHelper().CypherKey;

        [Fact]
        public void PanelStatusIsReadOverAes128AndDecoded()
        {
            byte[] panelData = new byte[48];
            panelData[3] = 0x80;                       // model S4
            panelData[8] = 0x01;                       // 256 alerts
            panelData[16] = 0x42;                      // reader 1: free access, door open
            panelData[28] = 1; panelData[29] = 2; panelData[30] = 3;
            // The panel answers in ASCII: '0' plus each nibble, then a checksum pair and LF.
            byte[] reply = panelData.SelectMany(b => new[] { (byte)(0x30 | b >> 4), (byte)(0x30 | b & 0xF) })
                .Concat(Encoding.ASCII.GetBytes("00\n")).ToArray();

            using (var panel = new LoopbackPeer(24561, DefaultKey.Substring(0, 16), request => new[] { reply }))
            {
                var comm = new PanelComm { PanelAesType = "1- 128 bit" };
                Assert.True(comm.Connect("127.0.0.1", (short)panel.Port));
                comm.GetPanelStatus();
                Assert.True(panel.Served.Wait(10000));

                // Address 1 ("p1"), host "46", the status command 02, checksum, LF.
                Assert.Equal("p14602", Encoding.ASCII.GetString(panel.Request, 0, 6));
                Assert.Equal((byte)'\n', panel.Request.Last());
                Assert.Equal("S4 : 010203", comm.device.FirmwareVersion);
                Assert.Equal(256, comm.device.MaximumAlerts);
                Assert.Equal("Free Access, Door Open (66)", comm.device.Reader01_Status);
            }
        }

        /// <summary>
        /// The same status reply, arriving in two reads (the panel's module sends it as it comes): both parts are read as one.
        /// </summary>
        [Fact]
        public void PanelStatusArrivingInTwoPartsIsDecoded()
        {
            byte[] panelData = new byte[48];
            panelData[3] = 0x80;                       // model S4
            panelData[28] = 1; panelData[29] = 2; panelData[30] = 3;
            byte[] reply = panelData.SelectMany(b => new[] { (byte)(0x30 | b >> 4), (byte)(0x30 | b & 0xF) })
                .Concat(Encoding.ASCII.GetBytes("00\n")).ToArray();

            using (var firstRead = new ManualResetEvent(false))
            using (var panel = new LoopbackPeer(24562, DefaultKey.Substring(0, 16),
                request => new[] { reply.Take(32).ToArray(), reply.Skip(32).ToArray() }, firstRead))
            {
                var comm = new PanelComm { PanelAesType = "1- 128 bit" };
                comm.OnNotifyDebugMessage += (sender, message) => { if (message.StartsWith("Receive <<")) firstRead.Set(); };
                Assert.True(comm.Connect("127.0.0.1", (short)panel.Port));
                comm.GetPanelStatus();
                Assert.True(panel.Served.Wait(10000));

                Assert.Equal("S4 : 010203", comm.device.FirmwareVersion);
            }
        }

        [Fact]
        public void GatewayStatusIsAckedThenReturnedAsData()
        {
            byte[] securityCode = { 1, 2, 3, 4, 5, 6 };
            byte[] ack = { 0x15, 0x00, 0x05, 0x00, 0x00 };
            byte[] status = new byte[16];
            status[0] = 0x14; status[2] = 16;
            securityCode.CopyTo(status, 3);
            status[11] = 0x41;                         // LockError | GatewayBusy
            status[12] = 3; status[13] = 7;

            using (var gateway = new LoopbackPeer(0, DefaultKey, request => new[] { ack, status }))
            {
                var comm = new GatewayComm("00-20-4A-12-34-56", IPAddress.Loopback, gateway.Port, securityCode);
                GatewayResponse response = comm.GetGatewayStatus(out GatewayStatus gatewayStatus, out byte[] firmware, out bool isDefault);

                Assert.Equal(GatewayResponse.Data, response);
                Assert.Equal(13, gateway.Request.Length);
                Assert.Equal((byte)GatewayCommandID.GatewayStatus, gateway.Request[0]);
                Assert.Equal(securityCode, gateway.Request.Skip(3).Take(6).ToArray());
                Assert.Equal(GatewayStatus.LockError | GatewayStatus.GatewayBusy, gatewayStatus);
                Assert.Equal(new byte[] { 3, 7 }, firmware);
                Assert.False(isDefault);
            }
        }

        /// <summary>
        /// A gateway that answers its firmware only after the download and reboot, past ACK_TIMEOUT: its Ack is still taken.
        /// </summary>
        [Fact]
        public void GatewayFirmwareAckedAfterTheRebootIsTaken()
        {
            byte[] securityCode = { 1, 2, 3, 4, 5, 6 };
            byte[] ack = { 0x15, 0x00, 0x05, 0x00, 0x00 };
            // the gateway's download and reboot
            using (var gateway = new LoopbackPeer(0, DefaultKey, request => { Thread.Sleep(GatewayComm.ACK_TIMEOUT + System.TimeSpan.FromSeconds(2)); return new[] { ack }; }))
            {
                var comm = new GatewayComm("00-20-4A-12-34-57", IPAddress.Loopback, gateway.Port, securityCode);
                Assert.Equal(GatewayResponse.Ack, comm.SendGatewayFirmware(new byte[32]));
                Assert.Equal((byte)GatewayCommandID.SendGatewayFirmware, gateway.Request[0]);
            }
        }
    }
}
