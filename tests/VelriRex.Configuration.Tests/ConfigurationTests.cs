using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using Xunit;
using static VelriRex.Configuration.Tests.ScreensTests;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.Configuration.Tests
{
    /// <summary>The configuration jobs as the shell's menu opens them, over the application server on the database.</summary>
    public class ConfigurationTests : IDisposable
    {
        private readonly LiveServer server = new LiveServer();

        public void Dispose() { server.Dispose(); }

        private bool Told(string key) { return server.Boxes.Any(b => b.Contains(LanguageLoader.GetText(key))); }

        /// <summary>A panel address that no panel or lock of the shared database holds, entered in the address box, so that the address check lets a new panel by.</summary>
        private static void EnterFreeAddress(PluginBase view)
        {
            var used = Rows("SELECT Address FROM Panel UNION SELECT Address FROM Locks").Rows.Cast<DataRow>().Where(r => r[0] != DBNull.Value).Select(r => Convert.ToInt32(r[0]));
            EnterInBox(view, "sePanelAddr", Enumerable.Range(1, 63).First(a => !used.Contains(a)));
        }

        [Fact]
        public void APanelIsAddedRefusedUnderATakenNumberRenamedAndDeleted()
        {
            var view = Open("Panel");
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "Lobby panel");
            EnterFreeAddress(view);
            Click(view, "AcceptButton");
            int number = (int)Rows("SELECT PnlNo FROM Panel WHERE PanelName = 'Lobby panel'").Rows[0][0];

            Click(view, "btnNew");
            var panelNumber = Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(view, "sePanelNumber");
            panelNumber.Value = number;
            panelNumber.DataBindings[0].WriteValue();
            EnterFreeAddress(view);
            Click(view, "AcceptButton");
            Assert.True(Told("PanelView_PanelExists"), string.Join(" / ", server.Boxes));
            Click(view, "CancelButton");

            Enter(view, "txtDeviceName", "Lobby panel east");
            Click(view, "AcceptButton");
            Assert.Single(Rows("SELECT PnlNo FROM Panel WHERE PanelName = 'Lobby panel east' AND PnlNo = " + number).Rows);
            Click(view, "btnDelete");
            Assert.Empty(Rows("SELECT PnlNo FROM Panel WHERE PnlNo = " + number).Rows);
        }

        /// <summary>
        /// The panel type list offers the panel models (a list of the query file); the type, station and port chosen in their boxes
        /// are saved.
        /// </summary>
        [Fact]
        public void ANewPanelIsSavedWithTheTypeStationAndPortChosenInItsBoxes()
        {
            Rows("INSERT INTO MCom (ZENMEZONo, Description) SELECT 2, 'Panel station' WHERE NOT EXISTS (SELECT 1 FROM MCom WHERE ZENMEZONo = 2); " +
                "INSERT INTO Com (ZENMEZONo, ComPort) SELECT 2, 2 WHERE NOT EXISTS (SELECT 1 FROM Com WHERE ZENMEZONo = 2 AND ComPort = 2); SELECT 1");
            var view = Open("Panel");
            Click(view, "btnNew");
            var types = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboPanelType");
            EnterInBox(view, "cboPanelType", types.Items.Cast<Infragistics.Win.ValueListItem>().Single(i => i.DisplayText == "Smarterm").DataValue);
            EnterInBox(view, "cboStationName", 2);
            EnterInBox(view, "cboComPort", 2);
            Enter(view, "txtDeviceName", "Typed panel");
            EnterFreeAddress(view);
            Click(view, "AcceptButton");
            Assert.Equal(new object[] { 4, 2, 2 }, Rows("SELECT PanelType, ZENMEZONo, ComPort FROM Panel WHERE PanelName = 'Typed panel'").Rows[0].ItemArray);
        }

        /// <summary>
        /// The screen in the shell's editor frame: a new panel's number typed into its box and saved with the frame's Save tool, the
        /// focus staying in the box, is the number the panel is saved under.
        /// </summary>
        [Fact]
        public void ANewPanelsNumberTypedAndSavedWithTheToolbarWhileItsBoxKeepsTheFocusIsKept()
        {
            var view = Open("Panel", inShellFrame: true);
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "Panel twenty");
            EnterFreeAddress(view);
            var number = Field<Control>(view, "sePanelNumber");
            number.Focus();
            number.Text = "20";
            SaveTool(view).PerformClick();
            Assert.Single(Rows("SELECT PnlNo FROM Panel WHERE PanelName = 'Panel twenty' AND PnlNo = 20").Rows);
            Click(view, "btnDelete");
        }

        /// <summary>
        /// A new activity link on its panel (the panel list and the link's panel grid are its lookups), for a reader event at a
        /// reader of that panel; two are saved and each is opened again from the list.
        /// </summary>
        [Fact]
        public void ActivityLinksAreSavedOnTheirPanelAndOpenedAgain()
        {
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); SELECT 1");
            Rows("INSERT INTO Reader (PnlRef, RdrNo, ReaderName) SELECT 8, 1, 'Front door' WHERE NOT EXISTS (SELECT 1 FROM Reader WHERE PnlRef = 8 AND RdrNo = 1); SELECT 1");
            var view = Open("ActivityLink");
            foreach (string name in new[] { "Door alarm link", "Door trouble link" })
            {
                Click(view, "btnNew");
                Enter(view, "cboPanel", 8);
                Enter(view, "txtDeviceName", name);
                var events = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboEventName");
                Enter(view, "cboEventName", ((DataTable)events.DataSource).Select("EventCat = 5")[0]["ValueMember"]);
                Enter(view, "cboDevice", 1);
                Click(view, "AcceptButton");
                Assert.Equal(8, Rows("SELECT PnlRef FROM MActiveLinks WHERE Description = '" + name + "'").Rows[0][0]);
            }
            var grid = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(view, "caGrid");
            foreach (var row in grid.Rows.ToList())
            {
                grid.ActiveRow = row;
                row.Selected = true;
                Application.DoEvents();
                Assert.Equal(row.Cells["Device Name"].Value, Field<Control>(view, "txtDeviceName").Text);
            }
        }

        /// <summary>
        /// The reader that an activity link is enforced at is saved with the link's devices, shown when the link is opened again
        /// from the list, and changed there (the panel combo keeps the link's panel, read before its lookup is filled).
        /// </summary>
        [Fact]
        public void AnActivityLinksEnforcedReaderIsSavedShownAgainAndChanged()
        {
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); SELECT 1");
            foreach (int reader in new[] { 2, 3 })
                Rows("INSERT INTO Reader (PnlRef, RdrNo, ReaderName) SELECT 8, " + reader + ", 'Door " + reader + "' WHERE NOT EXISTS (SELECT 1 FROM Reader WHERE PnlRef = 8 AND RdrNo = " + reader + "); SELECT 1");
            Func<object> stored = () => Rows("SELECT MAX(a.catReader) FROM ActiveLinks a INNER JOIN MActiveLinks m ON m.PnlRef = a.PnlRef AND m.ProgNo = a.ProgNo WHERE m.Description = 'Enforced link'").Rows[0][0];
            var view = Open("ActivityLink");
            Click(view, "btnNew");
            Enter(view, "cboPanel", 8);
            Enter(view, "txtDeviceName", "Enforced link");
            var events = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboEventName");
            Enter(view, "cboEventName", ((DataTable)events.DataSource).Select("EventCat = 5").Last()["ValueMember"]);
            Enter(view, "cboDevice", 2);
            Field<DataTable>(view, "ReaderGridData").Select("PnlNo = 8 AND RdrNo = 2")[0]["Control"] = 1;
            Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboEnforcedAtReader").Value = 2;
            Click(view, "AcceptButton");
            Assert.Equal(2, stored());

            var again = Open("ActivityLink");
            var grid = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(again, "caGrid");
            var row = grid.Rows.First(r => Equals(r.Cells["Device Name"].Value, "Enforced link"));
            grid.ActiveRow = row;
            row.Selected = true;
            Application.DoEvents();
            var enforced = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(again, "cboEnforcedAtReader");
            Assert.Equal(2, enforced.Value);
            enforced.Value = 3;
            Click(again, "AcceptButton");
            Assert.Equal(3, stored());
            Click(again, "btnDelete");
        }

        [Fact]
        public void AReaderIsNotSavedWithACommonCodeOrBluetoothMacOutsideTheirForms()
        {
            var view = Open("Reader");
            var code = Field<Control>(view, "commonCode");
            var mac = Field<Control>(view, "txtBluetoothMac");
            foreach (string[] wrong in new[] { new[] { "FFFF", "" }, new[] { "1A2B", "12345G78" } })
            {
                server.Boxes.Clear();
                code.Text = wrong[0];
                mac.Text = wrong[1];
                Click(view, "AcceptButton");
                Assert.True(Told(wrong[1] == "" ? "String_Enter_Valid_Common_Code" : "String_Enter_Valid_MAC_Code"));
            }
        }

        /// <summary>The reader's degrade-mode schedule box lists the time schedules; the one chosen is saved with the reader.</summary>
        [Fact]
        public void AReadersDegradeModeScheduleIsChosenFromItsListAndSaved()
        {
            Rows("INSERT INTO MTimezon (TzNum, Description) VALUES (13, 'Degraded nights'); " +
                "INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); SELECT 1");
            var view = Open("Reader");
            Click(view, "btnNew");
            var degrade = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboDegradeModeTimeSchedule");
            Field<Infragistics.Win.UltraWinTabControl.UltraTabPageControl>(view, "tpDoorControl").Tab.Selected = true;
            degrade.SelectedIndex = degrade.Items.Cast<Infragistics.Win.ValueListItem>().ToList().FindIndex(i => i.DisplayText == "Degraded nights");
            degrade.DataBindings[0].WriteValue();
            Enter(view, "txtDeviceName", "Degraded reader");
            Click(view, "AcceptButton");
            Assert.Equal(13, Rows("SELECT DegrSchedule FROM Reader WHERE ReaderName = 'Degraded reader'").Rows[0][0]);
        }

        /// <summary>A new reader and a new input go on the first panel under its next number and are listed (the reader list is paged).</summary>
        [Theory]
        [InlineData("Reader", "Reader", "RdrNo", "ReaderName")]
        [InlineData("Input", "Input", "InpNo", "InputName")]
        public void ANewDeviceTakesTheFirstPanelAndIsListed(string key, string table, string number, string name)
        {
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); SELECT 1");
            int panel = (int)Rows("SELECT MIN(PnlNo) FROM Panel WHERE PanelType < 100").Rows[0][0];
            var view = Open(key);
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "Listed " + key);
            Click(view, "AcceptButton");
            DataRow saved = Rows("SELECT PnlRef, " + number + " FROM " + table + " WHERE " + name + " = 'Listed " + key + "'").Rows[0];
            Assert.Equal(panel, saved[0]);
            Assert.Equal(Rows("SELECT MAX(" + number + ") FROM " + table + " WHERE PnlRef = " + panel).Rows[0][0], saved[1]);
            var list = Open(key);
            Assert.Contains(Field<Infragistics.Win.UltraWinGrid.UltraGrid>(list, "caGrid").Rows, r => r.Cells.Cast<Infragistics.Win.UltraWinGrid.UltraGridCell>().Any(c => Equals(c.Value, "Listed " + key)));
        }

        /// <summary>A new input goes on the panel chosen from the list (not the first one) under that panel's next number.</summary>
        [Fact]
        public void ANewInputIsSavedOnThePanelChosen()
        {
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); " +
                "INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 9, 'Second panel', 1, 1, 2 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 9); SELECT 1");
            int next = Convert.ToInt32(Rows("SELECT ISNULL(MAX(InpNo), 0) + 1 FROM Input WHERE PnlRef = 9").Rows[0][0]);
            var view = Open("Input");
            Click(view, "btnNew");
            Enter(view, "cboPanel", 9);
            Enter(view, "txtDeviceName", "Second panel input");
            Click(view, "AcceptButton");
            Assert.Equal(new object[] { 9, next }, Rows("SELECT PnlRef, InpNo FROM Input WHERE InputName = 'Second panel input'").Rows[0].ItemArray);
        }

        /// <summary>Cancel on a stored input that was edited shows it as stored again, its delay time included.</summary>
        [Fact]
        public void AnEditedInputIsCancelled()
        {
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); SELECT 1");
            var view = Open("Input");
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "Stored input");
            Click(view, "AcceptButton");
            var delay = Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(view, "seAlertDelayTime");
            delay.Value = 7;
            delay.DataBindings[0].WriteValue();
            Enter(view, "txtDeviceName", "Renamed input");
            Click(view, "CancelButton");
            Assert.Equal("Stored input", Field<Control>(view, "txtDeviceName").Text);
            Assert.Equal(Rows("SELECT InpDelay FROM Input WHERE InputName = 'Stored input'").Rows[0][0], delay.Value);
        }

        /// <summary>A new activity link cancelled where no link was shown before leaves the screen without a record.</summary>
        [Fact]
        public void ANewActivityLinkIsCancelledOnAScreenWithoutLinks()
        {
            Rows("DELETE FROM ActiveLinks; DELETE FROM MActiveLinks; SELECT 1");
            var view = Open("ActivityLink");
            Click(view, "btnNew");
            Click(view, "CancelButton");
            Assert.Null(Field<VelriRex.KnownObjects.BusinessLayerClass>(view, "bc"));
            Assert.Equal(VelriRex.Plugin.Interface.MenuItemDisplayState.Disabled, view.CancelButtonState);
        }

        /// <summary>
        /// Auto-create makes a panel's missing readers, as many as a panel takes, without the server's refusal, and its inputs in
        /// the operator's partitions: the input list (partitioned) shows them.
        /// </summary>
        [Fact]
        public void AutoCreateMakesThePanelsReaders()
        {
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 9, 'Auto panel', 1, 1, 2 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 9); SELECT 1");
            using (var form = new AutoCreateForm(9, "Auto panel"))
            {
                form.Show();
                Field<CheckBox>(form, "chkRelays").Checked = false;
                form.Controls.OfType<Infragistics.Win.Misc.UltraButton>().First(b => b.Name == "btnCreate").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(16, Rows("SELECT COUNT(*) FROM Reader WHERE PnlRef = 9").Rows[0][0]);
            var list = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(Open("Input"), "caGrid");
            Assert.Contains(list.Rows, r => r.Cells.Cast<Infragistics.Win.UltraWinGrid.UltraGridCell>().Any(c => Equals(c.Value, LanguageLoader.GetText("String_Input") + " 82")));
            Rows("DELETE FROM Reader WHERE PnlRef = 9; DELETE FROM Input WHERE PnlRef = 9; SELECT 1");
        }

        /// <summary>A single-door panel gets its type's limits, not every type's: auto-create offers it one reader.</summary>
        [Fact]
        public void ASingleDoorPanelIsOfferedOneReader()
        {
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 19, 'Side door', 17, 1, 3 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 19); SELECT 1");
            using (var form = new AutoCreateForm(19, "Side door"))
                Assert.Equal(1, Field<CheckBox>(form, "chkReaders").Tag);
        }

        /// <summary>A reader, an input and a relay that auto-create made on a panel are each opened from their screen's list, renamed and saved.</summary>
        [Fact]
        public void AutoCreatedDevicesOpenAndSaveInTheirScreens()
        {
            // The panel in the operator's partitions, as the Panel screen saves it: the devices' screens list it.
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort, caObjectID) VALUES (10, 'Made panel', 1, 1, 3, '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0010'); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0010', '" + KnownObjects.Constants.ADMIN_PARTITION_ID + "'); SELECT 1");
            using (var form = new AutoCreateForm(10, "Made panel"))
            {
                form.Show();
                form.Controls.OfType<Infragistics.Win.Misc.UltraButton>().First(b => b.Name == "btnCreate").PerformClick();
            }
            foreach (string kind in new[] { "Reader", "Input", "Relay" })
            {
                var view = Open(kind);
                string made = LanguageLoader.GetText("String_" + kind) + " 2";
                Field<Infragistics.Win.UltraWinGrid.UltraGrid>(view, "caGrid").Rows.First(r => r.Cells.Cast<Infragistics.Win.UltraWinGrid.UltraGridCell>().Any(c => Equals(c.Value, made))).Activate();
                Enter(view, "txtDeviceName", "Made " + kind);
                Click(view, "AcceptButton");
                Assert.Single(Rows("SELECT caObjectID FROM " + kind + " WHERE PnlRef = 10 AND " + kind + "Name = 'Made " + kind + "'").Rows);
            }
        }

        /// <summary>An activity link's personnel grid shows each category counter's number, not a control choice.</summary>
        [Fact]
        public void AnActivityLinksPersonnelGridShowsTheCategoryNumbers()
        {
            Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); " +
                "INSERT INTO categorycounters (PnlNo, CatNo, Description) SELECT 8, 1, 'Night staff' WHERE NOT EXISTS (SELECT 1 FROM categorycounters WHERE PnlNo = 8 AND CatNo = 1); SELECT 1");
            var view = Open("ActivityLink");
            Click(view, "btnNew");
            Enter(view, "cboPanel", 8);
            var grid = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(view, "grdPersonnel");
            Assert.Equal("1", grid.Rows.First(r => Convert.ToInt32(r.Cells["CatNo"].Value) == 1).Cells["CatNo"].Text);
        }

        /// <summary>A relay and a link: a new one takes its panel's next number; a number its panel holds is refused.</summary>
        [Theory]
        [InlineData("Relay", "Relay", "RelNo", "RelayName", "RelayView_RelayExists")]
        [InlineData("Link", "Link", "ProgNo", "LinkName", "LinkView_LinkExists")]
        public void ADeviceIsSavedUnderItsPanelsNextNumberAndRefusedUnderATakenOne(string key, string table, string number, string name, string refusal)
        {
            var view = Open(key);
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "First " + key);
            Click(view, "AcceptButton");
            var first = Rows("SELECT PnlRef, " + number + " FROM " + table + " WHERE " + name + " = 'First " + key + "'").Rows[0];

            Click(view, "btnNew");
            var record = Field<VelriRex.KnownObjects.BusinessLayerClass>(view, "bc");
            record.WriteData.Data.Tables[table].Rows[0][number] = first[1];
            Click(view, "AcceptButton");
            Assert.True(Told(refusal));
            Click(view, "CancelButton");

            Click(view, "btnDelete");
            Assert.Empty(Rows("SELECT PnlRef FROM " + table + " WHERE " + name + " = 'First " + key + "'").Rows);
        }
    }
}
