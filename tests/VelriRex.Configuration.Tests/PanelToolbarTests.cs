using System;
using System.Linq;
using System.Windows.Forms;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Xunit;

namespace VelriRex.Configuration.Tests
{
    public class PanelToolbarTests : IDisposable
    {
        private readonly LiveServer server = new LiveServer();

        public void Dispose() { server.Dispose(); }

        /// <summary>
        /// The panel screen in the shell's editor frame: its toolbar's Download opens the panel download form, whose Full download
        /// is handed to the panel's communications server (queued for its station while none is attached); Retrieve Log asks, then
        /// hands on its command.
        /// </summary>
        [Fact]
        public void ThePanelToolbarsDownloadAndRetrieveLogReachThePanelsStation()
        {
            Guid id = Guid.NewGuid();
            LiveServer.Rows("INSERT INTO MCom (ZENMEZONo, UNCName, Description) VALUES (31, 'DOWNLOADHOST', 'Download station'); " +
                "INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort, Address, caObjectID) VALUES (31, 'Download panel', 12, 31, 1, 31, '" + id + "'); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('" + id + "', '" + Constants.ADMIN_PARTITION_ID + "'); SELECT 1");
            var view = ScreensTests.Open("Panel", id.ToString(), inShellFrame: true);
            ScreensTests.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(view, "caGrid").Rows
                .First(r => r.Cells.Cast<Infragistics.Win.UltraWinGrid.UltraGridCell>().Any(c => Equals(c.Value, "Download panel"))).Activate();
            var tools = view.FindForm().Controls[0].Controls.OfType<Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea>()
                .SelectMany(a => a.Controls.OfType<ToolStrip>()).SelectMany(s => s.Items.Cast<ToolStripItem>()).ToList();
            using (var timer = new Timer { Interval = 100 })
            {
                // the download form: Full download chosen and started, as the operator does
                timer.Tick += (s, e) =>
                {
                    foreach (PanelDownloadView form in Application.OpenForms.OfType<PanelDownloadView>().ToList())
                    {
                        ScreensTests.Field<CheckedListBox>(form, "clbParts").SetItemChecked(0, true);
                        ScreensTests.Field<Button>(form, "btnStart").PerformClick();
                        form.Close();
                    }
                };
                timer.Start();
                tools.Single(t => t.Text == LanguageLoader.GetText("PanelView_Download")).PerformClick();
            }
            tools.Single(t => t.Text == LanguageLoader.GetText("PanelView_RetrieveLog")).PerformClick();
            Application.DoEvents();

            Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("String_RetriveLogConfirmMessage")));
            Assert.Equal(new object[] { "DOWNLOADHOST", (int)PanelDownloadType.Full, "DOWNLOADHOST" },
                ScreensTests.Rows("SELECT UNCName, Key1 FROM CommunCache WHERE PnlNo = 31 AND Operation = " + KnownConstants.DownloadRequest).Rows[0].ItemArray
                .Concat(ScreensTests.Rows("SELECT UNCName FROM CommunCache WHERE PnlNo = 31 AND Operation = " + KnownConstants.RetrieveLogData).Rows[0].ItemArray).ToArray());
        }
    }
}
