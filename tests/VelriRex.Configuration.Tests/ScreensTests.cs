using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.Configuration.Tests
{
    /// <summary>The screens the add-in opens by key (GetEditorForObject), as the shell opens them, over the application server on the database.</summary>
    public class ScreensTests : IDisposable
    {
        private readonly LiveServer server = new LiveServer();

        public void Dispose() { server.Dispose(); }

        /// <summary>The screen on a form of its own, or in the shell's editor frame (with its toolbar) when inShellFrame.</summary>
        internal static PluginBase Open(string key, string objectKey = null, bool inShellFrame = false)
        {
            ControlFrameworkType framework;
            string category, title;
            var view = (PluginBase)new ConfigurationAddIn().GetEditorForObject(key, objectKey, ControlDisplayType.Embedded, out framework, out category, out title, 0);
            var form = new Form { Width = 1000, Height = 700 };
            Control shown = inShellFrame ? new Shell.EmbeddedEditorDisplay(view, category) : (Control)view;
            shown.Dock = DockStyle.Fill;
            form.Controls.Add(shown);
            form.Show();
            view.LoadComplete("", null);
            Application.DoEvents();
            return view;
        }

        internal static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Types the text or picks the value as the operator does: leaving the control writes it into the record.</summary>
        internal static void Enter(object view, string control, object value)
        {
            Control c = Field<Control>(view, control);
            var combo = c as Infragistics.Win.UltraWinEditors.UltraComboEditor;
            if (combo != null) combo.Value = value; else if (value is string) c.Text = (string)value; else c.GetType().GetProperty("Value", typeof(object)).SetValue(c, value);
            c.DataBindings[0].WriteValue();
        }

        /// <summary>Enter, in a box that the operator can reach: it takes the focus first.</summary>
        internal static void EnterInBox(object view, string control, object value)
        {
            Control c = Field<Control>(view, control);
            Assert.True(c.CanFocus, control + " takes no focus");
            c.Focus();
            Enter(view, control, value);
        }

        /// <summary>The Save tool of the shell's editor frame that holds the screen.</summary>
        internal static ToolStripItem SaveTool(PluginBase view)
        {
            return view.FindForm().Controls[0].Controls.OfType<Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea>().SelectMany(a => a.Controls.OfType<ToolStrip>())
                .SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == LanguageLoader.GetText("String_Toolbar_SaveShortCut"));
        }

        internal static void Click(PluginBase view, string button)
        {
            view.HandleButtonClick(button);
            Application.DoEvents();
        }

        internal static DataTable Rows(string sql) { return LiveServer.Rows(sql); }

        private bool Told(string key) { return server.Boxes.Any(b => b.Contains(LanguageLoader.GetText(key))); }

        [Fact]
        public void AModemIsSavedOnlyWithItsDialLines()
        {
            var view = Open("Modems");
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "Lobby modem");
            Click(view, "AcceptButton");
            Assert.True(Told("NodesView_NoModemLinesSelected"));
            DataRow modem = Field<VelriRex.KnownObjects.BusinessLayerClass>(view, "bc").WriteData.Data.Tables[0].Rows[0];
            modem["DevIdOut"] = 1;
            modem["DevIdIn"] = 2;
            Click(view, "AcceptButton");
            Assert.Equal(new object[] { 1, 2 }, Rows("SELECT DevIdOut, DevIdIn FROM Nodes WHERE NodeName = 'Lobby modem'").Rows[0].ItemArray);
        }

        [Fact]
        public void APanelsSixteenCategoryCountersAreSavedOnlyWithinTheirRanges()
        {
            var view = Open("CategoryCounter");
            Click(view, "btnNew");
            DataTable counters = ((DataView)Field<UltraGrid>(view, "grdCounters").DataSource).Table;
            int panel = (int)counters.Rows[0]["PnlNo"];
            counters.Rows[3]["Priority"] = 100;
            Click(view, "AcceptButton");
            Assert.True(Told("CategoryCounterView_PriorityValueBetween0and99"));
            counters.Rows[3]["Priority"] = 99;
            Click(view, "AcceptButton");
            Assert.Equal(99, Rows("SELECT Priority FROM categorycounters WHERE CatNo = 4 AND PnlNo = " + panel).Rows[0][0]);
            Assert.Equal(16, Rows("SELECT CatNo FROM categorycounters WHERE PnlNo = " + panel).Rows.Count);
        }

        [Fact]
        public void ACommunicationChannelIsSavedWithItsPorts()
        {
            var view = Open("ComPort");
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "Annex station");
            Field<Button>(view, "btnNewPort").PerformClick();
            Click(view, "AcceptButton");
            DataTable channel = Rows("SELECT ZENMEZONo FROM MCom WHERE Description = 'Annex station'");
            Assert.Single(channel.Rows);
            Assert.Single(Rows("SELECT ComPort FROM Com WHERE ZENMEZONo = " + channel.Rows[0][0]).Rows);
        }

        [Fact]
        public void AShuntGroupIsSavedAndDeleted()
        {
            var view = Open("ShuntGroups");
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "Night shunt");
            Click(view, "AcceptButton");
            Assert.Single(Rows("SELECT ShuntId FROM MShunt WHERE ShuntName = 'Night shunt'").Rows);
            Click(view, "btnDelete");
            Assert.Empty(Rows("SELECT ShuntId FROM MShunt WHERE ShuntName = 'Night shunt'").Rows);
        }

        [Fact]
        public void ACentralStationNeedsAName()
        {
            var view = Open("CentralStationReporting");
            Click(view, "btnNew");
            Click(view, "AcceptButton");
            Assert.True(Told("String_CentralStationServerName"));
            Enter(view, "txtDeviceName", "Monitoring centre");
            Click(view, "AcceptButton");
            Assert.Single(Rows("SELECT CentralStationId FROM CentralStationServer WHERE centralStationName = 'Monitoring centre'").Rows);
        }

        /// <summary>A facility, a server in it and a floor of it, each refused without its name first.</summary>
        [Fact]
        public void AnElevatorFacilityItsServerAndItsFloorEachNeedTheirName()
        {
            LiveServer.Rows("INSERT INTO WorkStationSettings (UNCName, SoftwareElevCtrl) SELECT 'ELEVWS', 1 WHERE NOT EXISTS (SELECT 1 FROM WorkStationSettings WHERE UNCName = 'ELEVWS'); SELECT 1");
            var facility = Open("ElevatorFacility");
            Click(facility, "btnNew");
            Click(facility, "AcceptButton");
            Assert.True(Told("ElevatorFacilityView_ServerNameCanNoBlank"));
            Enter(facility, "txtDeviceName", "Tower A");
            Click(facility, "AcceptButton");
            int id = (int)Rows("SELECT ElevFacilityId FROM ElevFacilities WHERE ElevFacilityName = 'Tower A'").Rows[0][0];

            var server = Open("ElevatorServer");
            Click(server, "btnNew");
            Click(server, "AcceptButton");
            Assert.True(Told("ElevatorServerView_ServerNameCanNoBlank"));
            Enter(server, "txtDeviceName", "OTIS A");
            Enter(server, "cboWorkstation", "ELEVWS");
            Enter(server, "cboFacility", id);
            Click(server, "AcceptButton");
            Assert.Equal(id, Rows("SELECT ElevFacilityId FROM ElevServers WHERE ServerName = 'OTIS A'").Rows[0][0]);

            var floor = Open("ElevatorFloor");
            Click(floor, "btnNew");
            Enter(floor, "cboFacility", id);
            Click(floor, "AcceptButton");
            Assert.True(Told("ElevatorFloorView_FloorNameCanNoBlank"));
            Enter(floor, "txtDeviceName", "Lobby floor");
            Click(floor, "AcceptButton");
            Assert.Equal(id, Rows("SELECT ElevFacilityId FROM ElevFloors WHERE FloorName = 'Lobby floor'").Rows[0][0]);
        }

        [Fact]
        public void AnAlarmPanelNeedsItsProgramCodeAndAValidAddress()
        {
            var view = Open("TelratixPanel");
            Click(view, "btnNew");
            Enter(view, "txtDeviceName", "Alarm panel A");
            Click(view, "AcceptButton");
            Assert.True(Told("telratixPanels_MasterProgramCode"));
            Enter(view, "txtMasterProgramCode", "1234");
            Enter(view, "txtSocketAddress", "10.0.0.300");
            Click(view, "AcceptButton");
            Assert.True(Told("String_NetworkAddressValidation"));
            Enter(view, "txtSocketAddress", "10.0.0.30");
            Click(view, "AcceptButton");
            Assert.Equal("10.0.0.30", Rows("SELECT SocketAddress FROM telratixPanels WHERE PanelName = 'Alarm panel A'").Rows[0][0]);
        }

        /// <summary>An alarm panel's areas, zones and relays are each saved only with a name.</summary>
        [Theory]
        [InlineData("TelratixPanelAreas", "telratixPanelAreas", "AreaName")]
        [InlineData("TelratixPanelZones", "telratixPanelZones", "ZoneName")]
        [InlineData("TelratixRelay", "telratixPanelRelays", "RelayName")]
        public void AnAlarmPanelsDeviceIsSavedOnlyWithAName(string key, string table, string nameColumn)
        {
            LiveServer.Rows("INSERT INTO telratixPanels (AlarmPanelID, PanelName, PanelType, Enabled) SELECT 9, 'Alarm panel 9', 0, 1 WHERE NOT EXISTS (SELECT 1 FROM telratixPanels WHERE AlarmPanelID = 9); SELECT 1");
            var view = Open(key, "9");
            Click(view, "btnNew");
            Click(view, "AcceptButton");
            Assert.True(Told("String_IsRequired"));
            Enter(view, "txtDeviceName", "Device of " + key);
            Click(view, "AcceptButton");
            Assert.Single(Rows("SELECT AlarmPanelID FROM " + table + " WHERE " + nameColumn + " = 'Device of " + key + "'").Rows);
        }

        [Fact]
        public void APermissionNeedsAName()
        {
            var view = Open("TelratixPermissions");
            Click(view, "btnNew");
            Click(view, "AcceptButton");
            Assert.True(Told("String_IsRequired"));
            Enter(view, "txtDeviceName", "Guards");
            Click(view, "AcceptButton");
            Assert.Single(Rows("SELECT PermissionID FROM telratixMPermissions WHERE PermissionName = 'Guards'").Rows);
        }

        [Fact]
        public void AScriptLinkNeedsItsNameAndScriptAndKeepsTheEventCategoryChosen()
        {
            LiveServer.Rows("INSERT INTO AlarmLink_Scripts (scriptID, scriptName, scriptText) SELECT 7, 'Notify desk', 'return true;' WHERE NOT EXISTS (SELECT 1 FROM AlarmLink_Scripts WHERE scriptID = 7); SELECT 1");
            var view = Open("ScriptLink");
            Click(view, "btnNew");
            Click(view, "AcceptButton");
            Assert.True(Told("ScriptLinkView_lblScriptLinkName"));
            Enter(view, "txtDeviceName", "On door alarm");
            Enter(view, "cboScript", 7);
            // The event categories come from the events database.
            Enter(view, "cboCategory", Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboCategory").Items.Single(i => i.DisplayText == "Door Events").DataValue);
            Click(view, "AcceptButton");
            Assert.Equal(new object[] { 7, 5 }, Rows("SELECT scriptID, cat FROM AlarmLink_ScriptLinks WHERE scriptLinkName = 'On door alarm'").Rows[0].ItemArray);
        }

        [Fact]
        public void ThePanelsDownloadSendsThePartChosenAndItsTypeDialogListsTheTypesAndKeepsTheChoice()
        {
            LiveServer.Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort) SELECT 8, 'Dialog panel', 1, 1, 1 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 8); SELECT 1");
            using (var download = new PanelDownloadView(8, "Dialog panel", 1))
            {
                download.SetupPanelDownload();
                download.Show();
                Field<CheckedListBox>(download, "clbParts").SetItemChecked(2, true);
                Field<Button>(download, "btnStart").PerformClick();
                Assert.EndsWith(": Dialog panel", Field<Control>(download, "lblStatus").Text);
            }
            using (var types = new PanelTypeLookup())
            {
                Assert.Equal("Smarterm", Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(types, "cboPanelType").Items.Cast<Infragistics.Win.ValueListItem>().Single(i => Equals(i.DataValue, 4)).DisplayText);
                types.SelectedPanelType = 1;
                Assert.Equal(1, types.SelectedPanelType);
            }
        }
    }
}
