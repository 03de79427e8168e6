using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.ManualControls.Tests
{
    public class ManualControlsTests
    {
        static T F<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }
        static void Call(object o, string name) { o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, EventArgs.Empty }); }

        /// <summary>The server's answer to a device lookup: one row per device (panel, device, name, panel type).</summary>
        static FakeServer Server(string lookup, string panelTypeColumn, params object[][] rows)
        {
            var server = new FakeServer();
            var devices = new DataTable();
            devices.Columns.Add("pnlref", typeof(int)); devices.Columns.Add("deviceno", typeof(int));
            devices.Columns.Add("Description"); devices.Columns.Add(panelTypeColumn, typeof(int));
            foreach (var r in rows) devices.Rows.Add(r);
            var partitions = new DataTable();
            partitions.Columns.Add("PartitionID", typeof(Guid)); partitions.Columns.Add("PartitionName");
            partitions.Rows.Add(Guid.Empty, "All");
            server.Answers["GetResultSet"] = a => new DataSet { Tables = { ((string)a[0] == "OperatorAssignPartition" ? partitions : (string)a[0] == lookup ? devices : new DataTable()).Copy() } };
            return server;
        }

        static void Check(CheckedListBox list, int index) { list.SetItemChecked(index, true); list.SelectedIndex = -1; list.SelectedIndex = index; }

        [Fact]
        public void TheEventsMenuOpensEachDialogAndADeviceKeyOpensItForThatDevice()
        {
            using (var server = Server("none", "paneltype"))
            {
                var addIn = new ManualControlsAddIn();
                var keys = XDocument.Parse(addIn.MenuXML).Descendants().Where(e => e.Attribute("ScreenKey") != null).ToDictionary(e => (string)e.Attribute("Key"), e => (string)e.Attribute("ScreenKey"));
                Assert.Equal("Manual Door Control", keys["ManualDoorMenu"]);
                Assert.Equal("Manual Relay Control", keys["ManualRelayMenu"]);
                var opened = new System.Collections.Generic.List<string>();
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name != "MessageBoxForm").ToList()) { opened.Add(f.GetType().Name); f.Close(); } };
                timer.Start();
                foreach (string key in keys.Values)
                    Assert.Null(addIn.GetEditorForObject(key, "", ControlDisplayType.Popup, out _, out _, out _, 0));
                // The shell's ManualControlNeeded asks for one door as "panel,device".
                addIn.GetEditorForObject("Manual Door Control", "1,2", ControlDisplayType.Popup, out _, out _, out _, 0);
                timer.Dispose();
                Assert.Equal(new[] { "ManualDoorControlView", "ManualRelayControl", "TELRATIXArmDisarmView", "ManualDoorControlView" }, opened);
                var single = (QueryParamList)server.CallsTo("GetResultSet").Last(a => (string)a[0] == "singlereaderenabledlookup")[1];
                Assert.Equal(new object[] { 1, 2 }, new[] { single.Item("PnlRef").ParamValue, single.Item("RdrNo").ParamValue });
            }
        }

        [Fact]
        public void EachDoorChoiceSendsItsCommandAndTheExecuteButtonNeedsADoorAndAnAction()
        {
            using (var server = Server("readerprivenabledlookup", "paneltype", new object[] { 1, 2, "Front", 3 }))
            using (var view = new ManualDoorControlView())
            {
                view.SetupManualControl();
                view.Show();
                var doors = F<CheckedListBox>(view, "clbDoor");
                var execute = F<Control>(view, "btnExecuteDoorAction");
                Assert.False(execute.Enabled);
                Func<string, object[]> run = radio =>
                {
                    F<RadioButton>(view, radio).Checked = true;
                    Check(doors, 0);
                    Assert.True(execute.Enabled);
                    Call(view, "btnExecuteDoorAction_Click");
                    return server.CallsTo("ManualDoorControl").Last();
                };
                // ManualDoorControl(panel, reader, command, company, energize time)
                Assert.Equal(new object[] { 1, 2, 3, 0 }, run("rbLock").Where((x, i) => i != 3));
                Assert.Contains(LanguageLoader("String_Lock"), (string)server.CallsTo("LogAudit").Last()[1]);
                Assert.Equal(9, run("rbUnLockHold")[2]);
                F<CheckBox>(view, "chkReaderAction").Checked = true;
                F<RadioButton>(view, "rbDisable").Checked = true;
                Assert.Equal(6 + 2, run("rbUnLock")[2]);
                // An unlock with a strike time sets the 0x80 flag and sends the time in seconds: slider 75 is 16 minutes.
                F<CheckBox>(view, "chkReaderAction").Checked = false;
                F<TrackBar>(view, "trbEnergize").Value = 75;
                Call(view, "trbEnergize_Scroll");
                Assert.Equal(new object[] { 6 | 0x80, 960 }, run("rbUnLock").Where((x, i) => i == 2 || i == 4));

                Check(doors, 0);
                F<CheckBox>(view, "chkDoorAction").Checked = false;
                Assert.False(execute.Enabled);
                F<CheckBox>(view, "chkReaderKeyPad").Checked = true;
                Call(view, "chkDoorAction_CheckedChanged");
                Assert.True(execute.Enabled);
            }
        }

        static string LanguageLoader(string key) { return VelriRex.Languages.LanguageLoader.GetText(key); }

        [Fact]
        public void ARelayPulseWithATimeOverridesTheEnergizeTimeOnlyOnPanelsThatTakeIt()
        {
            using (var server = Server("relayprivenabledlookup", "PanelType", new object[] { 4, 1, "Gate", 3 }, new object[] { 4, 2, "Horn", 1 }))
            using (var view = new ManualRelayControl())
            {
                view.SetupManualControl();
                view.Show();
                var relays = F<CheckedListBox>(view, "clbRelay");
                var slider = F<TrackBar>(view, "trbEnergize");
                var execute = F<Control>(view, "btnExecuteRelayAction");
                Assert.False(execute.Enabled);
                Check(relays, 1);
                Assert.False(slider.Visible);
                Check(relays, 0);
                Assert.True(execute.Enabled);
                Assert.True(slider.Visible);
                Assert.Equal(LanguageLoader("ManualRelayView_StrikeWarn"), F<Control>(view, "lblWarn").Text);
                F<RadioButton>(view, "rbHoldEnergized").Checked = true;
                Assert.False(slider.Visible);

                Call(view, "btnExecuteRelayAction_Click");
                // ManualRelayControl(panel, relay, action, company, energize time), each checked relay
                Assert.Equal(new[] { 1, 2 }, server.CallsTo("ManualRelayControl").Select(a => (int)a[1]).OrderBy(n => n));
                Assert.Equal(ManualRelayControlType.HoldEnergized, server.CallsTo("ManualRelayControl").Last()[2]);
                Assert.False(execute.Enabled);

                F<RadioButton>(view, "rbMomentaryON").Checked = true;
                Check(relays, 0);
                Call(view, "btnExecuteRelayAction_Click");
                Assert.Equal(new object[] { ManualRelayControlType.MomentaryOn, 0 }, server.CallsTo("ManualRelayControl").Last().Where((x, i) => i == 2 || i == 4));
                Check(relays, 0);
                slider.Value = 30;
                Call(view, "trbEnergize_Scroll");
                Call(view, "btnExecuteRelayAction_Click");
                Assert.Equal(new object[] { ManualRelayControlType.EnergizeTimeOverride, 30 }, server.CallsTo("ManualRelayControl").Last().Where((x, i) => i == 2 || i == 4));
            }
        }

        [Fact]
        public void ArmingSendsOneAreaMaskPerPanelAndStopsAtTheFirstPanelThatFails()
        {
            var areas = new DataTable();
            areas.Columns.Add("AlarmPanelId", typeof(int)); areas.Columns.Add("AreaNumber", typeof(int)); areas.Columns.Add("AreaName");
            areas.Rows.Add(5, 1, "Lobby"); areas.Rows.Add(5, 3, "Vault"); areas.Rows.Add(7, 2, "Dock");
            using (var server = new FakeServer())
            {
                server.Answers["GetResultSet"] = a => new DataSet { Tables = { ((string)a[0] == "napcoareasprivactivepanelslookup" ? areas : new DataTable()).Copy() } };
                server.Answers["TelratixArmDisArm"] = a => "panel offline";
                using (var view = new TELRATIXArmDisarmView())
                {
                    view.Show();
                    var list = F<CheckedListBox>(view, "clbControl");
                    Assert.False(F<Control>(view, "btnExecuteTELRATIXAlarmAction").Enabled);
                    Check(list, 0); Check(list, 1); Check(list, 2);
                    Assert.True(F<Control>(view, "btnExecuteTELRATIXAlarmAction").Enabled);
                    Call(view, "btnExecuteControlAction_Click");
                    // TelratixArmDisArm(company, panel, area mask, arm): areas 1 and 3 of panel 5 are 1 + 4; panel 7 is not sent.
                    Assert.Equal(new object[] { 5, 5, true }, server.CallsTo("TelratixArmDisArm").Single().Skip(1));
                    Assert.Contains(server.Boxes, b => b.Contains("panel offline"));

                    F<RadioButton>(view, "rbDisarm").Checked = true;
                    Check(list, 2);
                    Call(view, "btnExecuteControlAction_Click");
                    Assert.Equal(new object[] { 7, 2, false }, server.CallsTo("TelratixArmDisArm").Last().Skip(1));
                }
            }
        }
    }
}
