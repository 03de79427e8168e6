using System.Diagnostics;
using System.Linq;
using System.Threading;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.SolvetraPolling.DeviceConnection;
using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;
using Xunit;
using ZenmezoPanel;

namespace VelriRex.Zenmezo.Tests
{
    /// <summary>
    /// Replies read back through caComPortBase over a loopback connection to the stand-in panel.
    /// </summary>
    [Collection("Status thread")]
    public class ReplyParsingTests
    {
        private const int Address = 5;

        static ReplyParsingTests()
        {
            PollTests.WithoutApplicationServer();
        }

        private static caComPolling Connect(StandInPanel panel, bool binary)
        {
            var com = new caComPolling(new TcpClientDeviceConnection { IpAddress = panel.Host, Port = panel.Port }, binary);
            com.OpenConnection();
            com.locTgtPanel = new caPanel(0) { PanelNumber = 1, ComDevice = com };
            return com;
        }

        private static PanelResponse Exchange(caComPolling com, params byte[] data)
        {
            com.SendMessage(Address, data, data.Length, 2000, 1, "test");
            PanelResponse response;
            var watch = Stopwatch.StartNew();
            while ((response = com.GetPanelResponse()) == PanelResponse.More && watch.ElapsedMilliseconds < 5000)
                Thread.Sleep(10);
            return response;
        }

        [Fact]
        public void AcknowledgementsEndTheExchange()
        {
            using (var panel = new StandInPanel(Address))
            {
                caComPolling com = Connect(panel, false);
                Assert.Equal(PanelResponse.Done, Exchange(com, 0x19, 1));
                // a poll that finds no transactions (status 05) is done as well
                Assert.Equal(PanelResponse.Done, Exchange(com, ZenmezoConsts.GetXac));
                Assert.Equal(new byte[] { 0x19, 1 }, panel.Received[0]);

                panel.Raw = chars => StandInPanel.Encode(new byte[] { 0x46, Address, 0x02, 0x19, 0x03 });
                Assert.Equal(PanelResponse.Error, Exchange(com, 0x19, 1));
                // a frame whose checksum does not hold is an error
                panel.Raw = chars => StandInPanel.Encode(new byte[] { 0x46, Address, 0x1E, 0x21 }).Select((c, i) => i == 4 ? (byte)(c ^ 1) : c).ToArray();
                Assert.Equal(PanelResponse.Error, Exchange(com, ZenmezoConsts.GetXac));
                com.CloseConnection();
            }
        }

        [Fact]
        public void AnAcknowledgeWhoseChecksumDoesNotHoldIsAnError()
        {
            using (var panel = new StandInPanel(Address))
            {
                panel.Raw = chars => StandInPanel.Encode(new byte[] { 0x46, Address, 0x02, 0x19, 0x01 }).Select((c, i) => i == 11 ? (byte)(c ^ 1) : c).ToArray();
                caComPolling com = Connect(panel, false);
                Assert.Equal(PanelResponse.Error, Exchange(com, 0x19, 1));
                com.CloseConnection();
            }
        }

        [Fact]
        public void TransactionAndStatusRecordsAreReadFromTheirFrames()
        {
            using (var panel = new StandInPanel(Address))
            {
                // a card transaction: type, command, status, reader 3, time, date, facility 2 badge 12345h
                panel.Transactions.Enqueue(new byte[] { 0x1E, ZenmezoConsts.AlrCrd, 0x02, 0x03, 0x12, 0x34, 0x56, 0x78, 0x21, 0x23, 0x45 });
                panel.StatusRecord[3] = 0x80; panel.StatusRecord[4] = 0x01;   // version code, 256 more cards
                panel.StatusRecord[5] = 0x10; panel.StatusRecord[6] = 0x02; panel.StatusRecord[7] = 0x07;
                panel.StatusRecord[8] = 0x01; panel.StatusRecord[24] = 1;
                panel.StatusRecord[28] = 1; panel.StatusRecord[29] = 2; panel.StatusRecord[30] = 3;
                panel.StatusRecord[34] = 9; panel.StatusRecord[36] = 0x20;
                caComPolling com = Connect(panel, false);

                Assert.Equal(PanelResponse.Data, Exchange(com, ZenmezoConsts.GetXac));
                XactRec xact = com.PanelData;
                Assert.Equal(new[] { 0x1E, ZenmezoConsts.AlrCrd, 2, 3, 0x1234, 0x5678 }, new[] { xact.Type, xact.Cmd, xact.Status, xact.Device, xact.Time, xact.Date });
                Assert.Equal(2, xact.GetData(0) >> 4);
                Assert.Equal(0x12345, Utils.BcdToLong(xact.Data, 0));

                Assert.Equal(PanelResponse.Data, Exchange(com, ZenmezoConsts.GetSta));
                var status = (StaRec)com.PanelData;
                Assert.Equal(ZenmezoConsts.DtaSta, com.PanelData.Type);
                Assert.Equal((uint)(0x10000 + 0x100 + 0x10), status.MaxCards);
                Assert.Equal((uint)(0x200 + 7), status.UsedCards);
                Assert.Equal(0x100, status.MaxXact);
                Assert.Equal("010203", status.Version);
                Assert.Equal(new[] { 9, 0x20 }, new[] { status.AccessGroups, status.MaxAccessGroups });
                com.CloseConnection();
            }
        }

        [Fact]
        public void BinaryFramesCarryTheirLengthAndASumChecksum()
        {
            using (var panel = new StandInPanel(Address))
            {
                panel.Raw = request =>
                {
                    byte[] frame = { 0x46, Address, 5, 0x02, request[3], 0x01, 0, (byte)'\n' };
                    frame[6] = (byte)frame.Take(6).Sum(b => b);
                    return frame;
                };
                caComPolling com = Connect(panel, true);
                Assert.Equal(PanelResponse.Done, Exchange(com, 0x19, 1));
                com.CloseConnection();
            }
        }
    }
}
