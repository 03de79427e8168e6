using System;
using System.Data;
using System.Linq;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.SolvetraPolling.CmdBuilder;
using Xunit;

namespace VelriRex.Zenmezo.Tests
{
    public class CommandBuilderTests
    {
        private readonly byte[] _pkt = new byte[2100];

        private static byte[] Head(byte[] pkt, int count)
        {
            return pkt.Take(count).ToArray();
        }

        private static DataRow Row(params object[] namesAndValues)
        {
            var table = new DataTable();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                table.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1].GetType());
            DataRow row = table.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row[(string)namesAndValues[i]] = namesAndValues[i + 1];
            table.Rows.Add(row);
            return row;
        }

        [Fact]
        public void ClockIsSentTwoSecondsAheadWithSundayAsSeven()
        {
            byte[] pkt = _pkt;
            var sunday = new DateTime(2024, 3, 10, 23, 59, 57);
            Assert.Equal(9, new caSuperterms(null).FormatClock(ref pkt, sunday, 0));
            Assert.Equal(new byte[] { 0x18, 3, 10, 24, 7, 23, 59, 59, 7 }, Head(pkt, 9));
        }

        [Fact]
        public void SchedulesRelaysAndFacilitiesAreFormattedFromTheirRows()
        {
            byte[] pkt = _pkt;
            var builder = new caSuperterms(null);

            // an interval ending at midnight goes out as 24:00
            Assert.Equal(8, builder.FormatSchedules(ref pkt, Row("TzNo", 2, "DayFrom", 1, "DayTo", 5, "FrHr", 8, "FrMin", 30, "ToHr", 0, "ToMin", 0)));
            Assert.Equal(new byte[] { 0x15, 2, 1, 5, 8, 30, 24, 0 }, Head(pkt, 8));

            // transaction reporting counts only on an enabled relay
            Assert.Equal(7, builder.FormatRelays(ref pkt, Row("RelNo", 3, "RelTime", 300, "TrackTz", 4, "XactRpt", true, "Enabled", false, "Dialup", true, "NormON", true)));
            Assert.Equal(new byte[] { 0x1C, 0x05, 3, 0x01, 0x2C, 4, 0x0A }, Head(pkt, 7));

            // a missing facility column gives nothing to send
            Assert.Equal(0, builder.FormatFacilityCodes(ref pkt, Row("Facil1", 1)));
        }

        [Fact]
        public void ElevatorPacketMergesTheRowsOfOneReaderAndAccessGroup()
        {
            var table = new DataTable();
            foreach (string col in new[] { "RdrRef", "AccGroup", "RelayNumber" }) table.Columns.Add(col, typeof(int));
            table.Rows.Add(2, 5, 1);
            table.Rows.Add(2, 5, 10);
            table.Rows.Add(3, 5, 2);
            table.AcceptChanges();
            byte[] pkt = _pkt;

            Assert.Equal(12, new caSuperterms(null).FormatElevators(ref pkt, table.Rows));
            Assert.Equal(new byte[] { 0x1B, 0x20, 0x05, 0x01, 0x02, 0, 0, 0, 0, 0, 0, 0 }, Head(pkt, 12));
            table.AcceptChanges();
            Assert.Single(table.Rows);
        }

        [Fact]
        public void AlarmProgramPacketClearsEveryUnusedSlotOfAReusedBuffer()
        {
            byte[] pkt = Enumerable.Repeat((byte)0xFF, 2100).ToArray();
            DataRow row = Row("ProgNo", 1, "RelNo", 2, "RdrNo", 0, "InpNo", 0, "CatNo", 0, "Control", 0);

            Assert.Equal(0x40, new caAcelSuperterm(null).FormatAlps(ref pkt, row.Table.Rows));
            Assert.Equal(new byte[] { 72, 0, 1, 1 }.Concat(new byte[63]), Head(pkt, 67));
        }

        [Fact]
        public void BadgeNumbersGoOutBinaryUpToThreeBytesElseAsBcd()
        {
            byte[] pkt = _pkt;
            var builder = new caSuperterms(null);
            try
            {
                SystemSettings.BadgeLen = 3;
                Assert.Equal(4, builder.FormatBadges(ref pkt, 2, 0x12345));
                Assert.Equal(new byte[] { 0x07, 0x21, 0x23, 0x45 }, Head(pkt, 4));
                Assert.Equal(0x12345, Utils.BcdToLong(pkt, 1));

                SystemSettings.BadgeLen = 4;
                Assert.Equal(5, builder.FormatBadges(ref pkt, 3, 1234567));
                Assert.Equal(new byte[] { 0x07, 0x31, 0x23, 0x45, 0x67 }, Head(pkt, 5));
                Assert.Equal(1234567, Utils.BcdToLong(pkt, 1));

                // the APB reset carries a zero badge, then the area
                Assert.Equal(6, builder.FormatApbReset(ref pkt, 9));
                Assert.Equal(new byte[] { 0x3C, 0, 0, 0, 0, 9 }, Head(pkt, 6));
            }
            finally
            {
                SystemSettings.BadgeLen = 3;
            }
        }
    }
}
