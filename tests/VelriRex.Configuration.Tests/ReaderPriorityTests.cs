using System;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using static VelriRex.Configuration.Tests.NumberBoxTests;
using static VelriRex.Configuration.Tests.ScreensTests;

namespace VelriRex.Configuration.Tests
{
    /// <summary>The reader screen after a new reader's save holds that reader's own rows.</summary>
    public class ReaderPriorityTests : IDisposable
    {
        private readonly LiveServer server = new LiveServer();

        public void Dispose() { server.Dispose(); }

        /// <summary>The Valid Access priority of each ReaderPriority row of the reader.</summary>
        private static object[] Priority(string reader)
        {
            return Rows("SELECT p.ValidPrior FROM ReaderPriority p INNER JOIN Reader r ON r.PnlRef = p.PnlRef AND r.RdrNo = p.RdrNo WHERE r.ReaderName = '" + reader + "'").Rows.Cast<System.Data.DataRow>().Select(r => r[0]).ToArray();
        }

        /// <summary>
        /// Two readers made with New, a priority typed straight after the second one's save and saved: it is stored for that
        /// reader, the first keeps its priority row, and the list refreshed shows each reader once.
        /// </summary>
        [Fact]
        public void APriorityTypedAfterANewReadersSaveIsStoredForThatReader()
        {
            Rows("DELETE FROM ReaderPriority WHERE EXISTS (SELECT 1 FROM Reader r WHERE r.PnlRef = ReaderPriority.PnlRef AND r.RdrNo = ReaderPriority.RdrNo " +
                "AND r.ReaderName LIKE 'Priority reader %'); DELETE FROM Reader WHERE ReaderName LIKE 'Priority reader %'; " +
                "INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); SELECT 1");
            var reader = Open("Reader", inShellFrame: true);
            foreach (string name in new[] { "Priority reader 1", "Priority reader 2" })
            {
                Click(reader, "btnNew");
                Enter(reader, "txtDeviceName", name);
                Click(reader, "AcceptButton");
            }
            object[] first = Priority("Priority reader 1");
            Assert.Single(first);
            Field<Infragistics.Win.UltraWinTabControl.UltraTabPageControl>(reader, "tpPriorities").Tab.Selected = true;
            TypeKeys(reader, "seValidAccessPriority", "44");
            SaveTool(reader).PerformClick();
            Assert.Equal(new object[] { 44 }, Priority("Priority reader 2"));
            Assert.Equal(first, Priority("Priority reader 1"));
            SaveTool(reader).Owner.Items.Cast<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == Languages.LanguageLoader.GetText("String_Refresh")).PerformClick();
            Assert.Equal(new[] { 1, 1 }, new[] { "Priority reader 1", "Priority reader 2" }.Select(n =>
                Field<UltraGrid>(reader, "caGrid").Rows.Count(r => Equals(r.Cells["ReaderName"].Value, n))));
        }
    }
}
