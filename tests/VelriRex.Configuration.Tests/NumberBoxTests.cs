using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using Xunit;
using static VelriRex.Configuration.Tests.ScreensTests;

namespace VelriRex.Configuration.Tests
{
    /// <summary>Numbers typed key by key into the screens' number boxes, as an operator types them.</summary>
    public class NumberBoxTests : IDisposable
    {
        private readonly LiveServer server = new LiveServer();

        public void Dispose() { server.Dispose(); }

        /// <summary>The box takes the focus and each key changes the text of its text box; the focus stays.</summary>
        internal static void TypeKeys(object view, string box, string text)
        {
            Control c = Field<Control>(view, box);
            c.Focus();
            TextBox keys = c.Controls.OfType<TextBox>().Single();
            keys.SelectAll();
            for (int i = 1; i <= text.Length; i++) keys.Text = text.Substring(0, i);
        }

        /// <summary>
        /// A one-digit panel address typed after the panel was saved (Tab, then the name changed) is stored; a reader's priority
        /// typed alone enables Save; it and a relay's energize time, each saved with the toolbar while its box keeps the focus, are
        /// stored.
        /// </summary>
        [Fact]
        public void EveryNumberTypedIntoANumberBoxIsAnEditAndIsStored()
        {
            Rows("DELETE FROM Panel WHERE PanelName LIKE 'Typed %'; DELETE FROM Reader WHERE ReaderName = 'Typed reader'; DELETE FROM Relay WHERE RelayName = 'Typed relay'; " +
                "IF NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 32) BEGIN INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort, Address, caObjectID) " +
                "VALUES (32, 'Typing panel', 12, 1, 1, 32, '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0032'); INSERT INTO devicepartitions (caObjectID, PartitionId) " +
                "VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0032', '" + KnownObjects.Constants.ADMIN_PARTITION_ID + "') END; SELECT 1");
            var used = Rows("SELECT Address FROM Panel UNION SELECT Address FROM Locks").Rows.Cast<DataRow>().Where(r => r[0] != DBNull.Value).Select(r => Convert.ToInt32(r[0])).ToList();
            int[] free = Enumerable.Range(1, 9).Where(a => !used.Contains(a)).Take(2).ToArray();
            var panel = Open("Panel");
            Click(panel, "btnNew");
            Enter(panel, "txtDeviceName", "Typed panel");
            EnterInBox(panel, "sePanelAddr", free[0]);
            Click(panel, "AcceptButton");
            TypeKeys(panel, "sePanelAddr", free[1].ToString());
            Field<Control>(panel, "txtDeviceName").Focus();
            Assert.Equal(MenuItemDisplayState.Enabled, panel.SaveButtonState);
            Enter(panel, "txtDeviceName", "Typed panel renamed");
            Click(panel, "AcceptButton");
            Assert.Equal(free[1], Rows("SELECT Address FROM Panel WHERE PanelName = 'Typed panel renamed'").Rows[0][0]);

            var made = Open("Reader");
            Click(made, "btnNew");
            Enter(made, "txtDeviceName", "Typed reader");
            Click(made, "AcceptButton");
            var reader = Open("Reader", inShellFrame: true);
            Field<Infragistics.Win.UltraWinGrid.UltraGrid>(reader, "caGrid").Rows.First(r => r.Cells.Cast<Infragistics.Win.UltraWinGrid.UltraGridCell>().Any(c => Equals(c.Value, "Typed reader"))).Activate();
            Field<Infragistics.Win.UltraWinTabControl.UltraTabPageControl>(reader, "tpPriorities").Tab.Selected = true;
            TypeKeys(reader, "seValidAccessPriority", "33");
            Assert.Equal(MenuItemDisplayState.Enabled, reader.SaveButtonState);
            Field<Control>(reader, "seCommonCodePriority").Focus();
            SaveTool(reader).PerformClick();
            Assert.Equal(33, Rows("SELECT MAX(p.ValidPrior) FROM ReaderPriority p INNER JOIN Reader r ON r.PnlRef = p.PnlRef AND r.RdrNo = p.RdrNo WHERE r.ReaderName = 'Typed reader'").Rows[0][0]);

            var relay = Open("Relay", inShellFrame: true);
            Click(relay, "btnNew");
            Enter(relay, "txtDeviceName", "Typed relay");
            Click(relay, "AcceptButton");
            TypeKeys(relay, "seEnergizeTime", "5");
            SaveTool(relay).PerformClick();
            Assert.Equal(5, Rows("SELECT RelTime FROM Relay WHERE RelayName = 'Typed relay'").Rows[0][0]);
        }
    }
}
