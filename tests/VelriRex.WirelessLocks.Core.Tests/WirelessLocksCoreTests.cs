using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Telratix.NetworkUtils;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using WirelessLockGateway;
using Xunit;

namespace VelriRex.WirelessLocks.Core.Tests
{
    public class ProtocolFramingTests
    {
        [Fact]
        public void CommandPacketCarriesTypeLengthSecurityCodeFieldsAndSum()
        {
            byte[] code = { 1, 2, 3, 4, 5, 6 };
            byte[] pkt = ProtocolHelper.MakeLocateCommand(7, new byte[] { 0xA1, 0xB2, 0xC3, 0xD4 }, 9, code);

            Assert.Equal(19, pkt.Length);
            Assert.Equal(new byte[] { 0x1C, 0, 19 }, pkt.Take(3));
            Assert.Equal(code, pkt.Skip(3).Take(6));
            Assert.Equal(new byte[] { 7, 0xA1, 0xB2, 0xC3, 0xD4, 9 }, pkt.Skip(11).Take(6));
            int sum = pkt.Take(17).Sum(b => b);
            Assert.Equal(new[] { (byte)(sum >> 8), (byte)sum }, pkt.Skip(17));
        }

        [Fact]
        public void AntiPassBackCommandIsAWholeSummedPacket()
        {
            byte[] code = { 1, 2, 3, 4, 5, 6 };
            byte[] pkt = ProtocolHelper.MakeAntiPassBackCommand(code);

            Assert.Equal(new byte[] { 0x26, 0, 13 }, pkt.Take(3));
            Assert.Equal(code, pkt.Skip(3).Take(6));
            int sum = pkt.Take(11).Sum(b => b);
            Assert.Equal(new[] { (byte)(sum >> 8), (byte)sum }, pkt.Skip(11));
        }

        [Fact]
        public void BinaryDigitsBecomeHexWithNoExtraLeadingZero()
        {
            Assert.Equal("F", "1111".B2H());
            Assert.Equal("5A", "1011010".B2H());
        }

        [Fact]
        public void GatewayPacketIsCheckedForLengthSumAndType()
        {
            // An event packet of the gateway: its length low byte first, a 16-bit sum at the end.
            byte[] pkt = new byte[300];
            pkt[0] = 25;
            pkt[1] = 300 & 0xFF;
            pkt[2] = 300 >> 8;
            for (int i = 3; i < 298; i++)
                pkt[i] = (byte)i;
            ProtocolHelper.AppendChecksum(ref pkt);

            Assert.True(ProtocolHelper.IsPacketGood(pkt, 25));
            Assert.True(ProtocolHelper.IsPacketGood(pkt));
            Assert.False(ProtocolHelper.IsPacketGood(pkt, 26));
            Assert.False(ProtocolHelper.IsPacketGood(pkt, 25, 301));
            pkt[100]++;
            Assert.False(ProtocolHelper.IsPacketGood(pkt, 25));
            Assert.False(ProtocolHelper.IsPacketGood(new byte[] { 25, 4, 0, 0 }));
        }

        [Fact]
        public void LockPayloadsGoOutIn56ByteChunksEachEndedAndSummed()
        {
            using (var gateway = new GatewayStandIn())
            {
                byte[] first = Enumerable.Range(1, 60).Select(i => (byte)i).ToArray();
                byte[] second = { 0x55, 0x66 };
                ThreadSafeGateway g = Gateway(gateway);
                var client = new GatewayClient(g, IPAddress.Loopback, gateway.Port, g.SecurityCode);

                Assert.Equal(GatewayResponse.Ack, client.SendDataToLock(3, new byte[] { 0, 0, 0, 9 }, new[] { first, second }));

                byte[] request = gateway.Requests.Single();
                Assert.Equal(0x19, request[0]);
                Assert.Equal(3, request[11]);
                byte[] data = request.Skip(17).Take(3 * 56).ToArray();
                Assert.Equal(first.Take(54), data.Take(54));
                Assert.Equal(first.Skip(54), data.Skip(56).Take(6));
                Assert.Equal(second, data.Skip(112).Take(2));
                for (int chunk = 0; chunk < 3; chunk++)
                {
                    Assert.Equal(0xFF, data[chunk * 56 + 54]);
                    Assert.Equal((byte)data.Skip(chunk * 56).Take(55).Sum(b => b), data[chunk * 56 + 55]);
                }
            }
        }

        [Fact]
        public void AsyncClientSendsItsIvThenThePacketCiphered()
        {
            using (var gateway = new GatewayStandIn())
            using (var got = new ManualResetEventSlim())
            {
                gateway.OnRequest = r => got.Set();
                byte[] pkt = ProtocolHelper.MakeLocateCommand(7, new byte[] { 0xA1, 0xB2, 0xC3, 0xD4 }, 9, gateway.SecurityCode);
                Task.Run(() => new GatewayAsyncClient().StartClient("127.0.0.1", pkt, gateway.Port));

                Assert.True(got.Wait(5000));
                Assert.Equal(pkt, gateway.Requests.Single());
            }
        }

        [Fact]
        public void SocketServerAnswersAGatewayEventPacketWithEventsReceived()
        {
            var server = new SocketServer(0, 4, 4096, 4);
            server.Start();
            try
            {
                using (var gateway = new System.Net.Sockets.TcpClient())
                {
                    gateway.Connect(IPAddress.Loopback, server.Port);
                    var crypto = VelriRex.Utility.Common.CryptoHelper.PopCryptoHelper();
                    byte[] events = new byte[30];
                    events[0] = 25;
                    events[1] = 30;                                      // length, low byte first
                    ProtocolHelper.AppendChecksum(ref events);
                    var stream = gateway.GetStream();
                    stream.ReadTimeout = 10000;
                    stream.Write(crypto.RandomNumber, 0, 16);
                    byte[] sent = crypto.EncryptData(events);
                    stream.Write(sent, 0, 10);                           // a packet may come in pieces
                    stream.Write(sent, 10, 20);

                    byte[] reply = new byte[5];
                    for (int read = 0; read < 5; )
                        read += stream.Read(reply, read, 5 - read);
                    Assert.Equal(new byte[] { 37, 0, 5, 0, 42 }, crypto.DecryptData(reply));
                }
            }
            finally
            {
                server.Stop();
            }
        }

        internal static ThreadSafeGateway Gateway(GatewayStandIn standIn, string password = "AB12CD")
        {
            byte[] init = new byte[30];
            init[3] = 0xf7;
            GatewayStandIn.Mac.CopyTo(init, 24);
            var g = new ThreadSafeGateway(new BaseLormerioDevice(IPAddress.Loopback, init));
            g.GatewayPort = standIn.Port;
            g.Password = EncryptionHelper.EncryptDecryptData(password, true);
            standIn.SecurityCode = password.Select(c => (byte)c).ToArray();
            return g;
        }
    }

    public class LockConfigTests
    {
        [Fact]
        public void TableRecordsAreReadFieldByFieldAndWrittenBackAlike()
        {
            byte[] reply = new byte[12 + 1024 + 84 + 2];
            reply[11] = 63;
            reply[12 + 6] = 21;                                          // RF channel
            GatewayStandIn.LockRecord(1, 0x1234ABCD, 164, 0x10, 0x90, 0x80).CopyTo(reply, 12 + 16);
            GatewayStandIn.LockRecord(2, 0x00000042, 86, 0, 0, 1).CopyTo(reply, 12 + 32);
            reply[12 + 32 + 10] = 3;                                     // behind repeater 3
            new byte[] { 3, 0xDE, 0xAD, 0xBE, 0xEF, 1, 2, 0, 0x70, 0, 5, 1 }.CopyTo(reply, 12 + 1024);

            var config = new GatewayConfig(reply, 12, reply[11]);

            Assert.Equal(63, config.LockConfig.Length);
            Assert.Equal(21, config.RFChannel);
            LockConfig first = config.LockConfig[0], second = config.LockConfig[1];
            Assert.Equal("1234ABCD", ProtocolHelper.BytesToHexStr(first.LockId));
            Assert.Equal(new byte[] { 1, 164, 0x10, 0x90, 0x90, 2, 5, 0, 0x80 }, new[] { first.LockAddress, first.LockType, first.LockStatus, first.RawRSSI, first.RawReceivedRSSI, first.FirmwareMajor, first.FirmwareMinor, first.RepeaterAddress, first.LockAssigned });
            // No signal either way: the firmware bytes are not taken.
            Assert.Equal(new byte[] { 0, 0, 3, 1 }, new[] { second.FirmwareMajor, second.FirmwareMinor, second.RepeaterAddress, second.LockAssigned });
            RepeaterConfig repeater = config.RepeaterConfig[0];
            Assert.Equal("DEADBEEF", repeater.Id);
            Assert.Equal(new byte[] { 3, 2, 1, 0x70 }, new[] { repeater.rfAddress, repeater.RouteOut, repeater.RouteIn, repeater.RSSI });

            byte[] table = reply.Skip(12).Take(1024).ToArray();
            table[16 + 16 + 8] = table[16 + 16 + 9] = 0;                // as read
            Assert.Equal(table, config.GetGatewayConfigPayload());
            Assert.Equal(reply.Skip(12 + 1024).Take(12), config.GetRepeaterConfigPayload().Take(12));
        }

        [Fact]
        public void ShortRecordsAreRefused()
        {
            Assert.Throws<System.ArgumentOutOfRangeException>(() => new LockConfig(new byte[20], 5));
            Assert.Throws<System.ArgumentOutOfRangeException>(() => new RepeaterConfig(new byte[20], 9));
            Assert.Throws<System.ArgumentNullException>(() => new LockConfig(null, 0));
        }
    }

    public class GatewayExchangeTests
    {
        [Fact]
        public void GatewayAnswersStatusAndListsItsLocks()
        {
            using (var standIn = new GatewayStandIn())
            {
                standIn.Locks.Add(GatewayStandIn.LockRecord(1, 0x1234ABCD, 164, 0x10, 0x90, 1));
                standIn.Locks.Add(GatewayStandIn.LockRecord(2, 0x00C0FFEE, 86, 0, 0x88, 1));
                ThreadSafeGateway gateway = ProtocolFramingTests.Gateway(standIn);

                Assert.Equal("00-20-4A-0A-0B-0C", gateway.MACAddress);
                Assert.Equal(GatewayResponse.Success, gateway.CheckGatewayConnection());
                Assert.Equal(GatewayResponse.Data, gateway.RequestGatewayStatus());
                Assert.Equal("4.7", gateway.FirmwareVersion);
                Assert.True(gateway.IsOnline);

                GatewayConfig config;
                Assert.Equal(GatewayResponse.Success, gateway.GetConfigFromGateway(out config));
                Assert.Equal(new[] { "1234ABCD", "00C0FFEE" }, config.LockConfig.Where(l => l.LockAssigned != 0).Select(l => ProtocolHelper.BytesToHexStr(l.LockId)));

                var found = new ThreadSafeLocks();
                Assert.Equal(GatewayResponse.Success, gateway.DiscoverLocks(5, found));
                Assert.Equal(new[] { "1234ABCD", "00C0FFEE" }, found.Select(l => l.LockId));
                Assert.Equal(new[] { 1, 2 }, found.Select(l => l.LockAddress));
                Assert.Equal(5, standIn.Requests.Single(r => r[0] == 0x11)[11]);
            }
        }

        [Fact]
        public void GatewayWithAnotherSecurityCodeIsReportedAsSuch()
        {
            using (var standIn = new GatewayStandIn())
            {
                ThreadSafeGateway gateway = ProtocolFramingTests.Gateway(standIn);
                standIn.SecurityCode = new byte[6];

                Assert.Equal(GatewayResponse.IDsDontMatch, gateway.CheckGatewayAvailability());
                Assert.False(gateway.IsOnline);
            }
        }
    }
}
