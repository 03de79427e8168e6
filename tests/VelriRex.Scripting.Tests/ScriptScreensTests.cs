using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Xunit;
using VelriRex.Configuration.Tests;

namespace VelriRex.Scripting.Tests
{
    public class ScriptScreensTests
    {
        internal static T Field<T>(object view, string name)
        {
            Type type = view.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        private static object Call(object view, string name)
        {
            return view.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void TheEditorCompilesItsDefaultScriptAndListsTheErrorsOfABrokenOne()
        {
            using (new LiveServer())
            {
                var view = new ScriptEditorView();
                // A change of language loads that language's default script (the editor's App.config).
                view.ScriptLanguage = ScriptLanguage.vb;
                view.ScriptLanguage = ScriptLanguage.cs;
                var document = Field<Puzzle.SourceCode.SyntaxDocument>(view, "sdSyntaxDocument");
                document.Text = view.ScriptText;
                Call(view, "btnCompile_Click");
                Assert.Empty(Field<ListBox>(view, "lbErrors").Items);
                Assert.Equal(System.Drawing.Color.Green, Field<Control>(view, "lblCompileStatus").ForeColor);

                document.Text = view.ScriptText.Replace("alertData = eventRec;", "alertData = eventRec");
                Call(view, "btnCompile_Click");
                Assert.Single(Field<ListBox>(view, "lbErrors").Items);
                Assert.Equal("Errors :[1]", Field<Infragistics.Win.UltraWinTabControl.UltraTabPageControl>(view, "tpErrors").Tab.Text);
                Assert.Equal(System.Drawing.Color.Red, Field<Control>(view, "lblCompileStatus").ForeColor);
            }
        }

        [Fact]
        public void TheWizardWritesOneRelayCommandPerChangedRowAndTheEngineCompilesIt()
        {
            var ds = new DataSet();
            ds.Tables.Add("Panel");
            DataTable relays = ds.Tables.Add("Relay");
            relays.Columns.Add("pnlRef", typeof(int));
            relays.Columns.Add("RelNo", typeof(int));
            relays.Columns.Add("Action", typeof(int));
            relays.Rows.Add(3, 2, 0);
            relays.Rows.Add(3, 4, 0);
            relays.Rows.Add(5, 1, 0);
            ds.AcceptChanges();
            relays.Rows[0]["Action"] = (int)RelayAction.MomentaryOn;
            relays.Rows[2]["pnlRef"] = 6; // changed, but no action chosen

            string lines = (string)typeof(ScriptWizardView).GetMethod("GetRelayCommandScriptString", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { ds });
            Assert.Equal("performRelayCommand(3, 2, RelayAction.MomentaryOn);", lines.Trim().Split(new[] { "  //" }, StringSplitOptions.None)[0]);

            string script = "using VelriRex.Scripting;\npublic class S : Script { public override void ProcessEvent(VelriRex.Messaging.caAlertData e) { }\n" +
                "public override void GeneratedScript() {" + lines + "\n} }";
            var compiler = new ScriptCompiler(System.IO.Path.GetTempPath());
            Assert.True(compiler.CompileScriptForEditor(script, ScriptLanguage.cs), compiler.errors?.Cast<object>().FirstOrDefault()?.ToString());
        }

        internal static void Pick(object view, string combo, string text)
        {
            var c = Field<UltraComboEditor>(view, combo);
            c.SelectedIndex = c.Items.Cast<Infragistics.Win.ValueListItem>().ToList().FindIndex(i => i.DisplayText == text);
            // Leaving the combo writes the choice into the record, as for the operator.
            foreach (Binding b in c.DataBindings)
                b.WriteValue();
        }

        /// <summary>
        /// The script schedule as the configuration add-in opens it: a weekly schedule of a script and a script server chosen
        /// from their lists (the screen's lookups) is saved with its weekday (the screen's child table) and opened again.
        /// </summary>
        [Fact]
        public void AWeeklyScheduleIsSavedForAScriptAndServerFromTheirListsAndOpenedAgain()
        {
            var view = new ScriptScheduleView { Dock = DockStyle.Fill };
            using (new LiveServer())
            using (var form = new Form { Controls = { view } })
            {
                LiveServer.Rows("INSERT INTO AlarmLink_Scripts (scriptID, scriptName, scriptText) VALUES (74, 'Night report', 'return;'); " +
                    "INSERT INTO scriptingServers (workstationID, pollingUNCname) VALUES (74, 'SCRIPTHOST'); SELECT 1");
                form.Show();
                view.LoadComplete("", null);
                view.HandleButtonClick("btnNew");
                Field<UltraTextEditor>(view, "txtDeviceName").Text = "Monday report";
                Pick(view, "cmbScriptID", "Night report");
                Pick(view, "cmbWorkstation", "SCRIPTHOST");
                Field<UltraComboEditor>(view, "cmbScheduleType").SelectedIndex = 1; // Weekly
                Field<UltraCheckEditor>(view, "chkMonday").Checked = true;
                view.HandleButtonClick("AcceptButton");
                DataRow saved = LiveServer.Rows("SELECT ScheduleID, scriptID, workstationID FROM AlarmLink_Schedule WHERE ScheduleName = 'Monday report'").Rows[0];
                Assert.Equal(new object[] { 74, 74 }, new[] { saved[1], saved[2] });
                Assert.Equal(1, LiveServer.Rows("SELECT ScheduleExtraData FROM AlarmLink_ScheduleDetail WHERE ScheduleID = " + saved[0]).Rows[0][0]);

                var grid = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(view, "caGrid");
                grid.Rows.First(r => Equals(r.Cells["Schedule Name"].Value, "Monday report")).Selected = true;
                Application.DoEvents();
                Assert.True(Field<UltraCheckEditor>(view, "chkMonday").Checked);
            }
        }

        /// <summary>
        /// The script wizard as the configuration add-in opens it: its lists come with the screen; a script that pulses a relay
        /// chosen in its relay list, for an event of its event list, on a scripting server of System Settings (its list), is saved with its link.
        /// </summary>
        [Fact]
        public void TheWizardSavesAScriptThatPulsesARelayOfItsList()
        {
            using (new LiveServer())
            {
                LiveServer.Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType) VALUES (57, 'Wizard panel', 1); INSERT INTO Relay (PnlRef, RelNo, RelayName) VALUES (57, 3, 'Yard gate'); " +
                    "INSERT INTO scriptingServers (workstationID, pollingUNCname) VALUES (57, 'WIZARDHOST'); SELECT 1");
                var wizard = new ScriptWizardView();
                var events = Field<UltraComboEditor>(wizard, "cmbScriptType");
                var statuses = Field<UltraComboEditor>(wizard, "cmbScriptTypeStatus");
                for (int i = 0; statuses.Items.Count == 0; i++)
                    events.SelectedIndex = i;
                statuses.SelectedIndex = 0;
                DataTable relays = ((DataSet)Field<Infragistics.Win.UltraWinGrid.UltraGrid>(wizard, "grdRelayCommand").DataSource).Tables["Relay"];
                relays.Select("PnlRef = 57 AND RelNo = 3")[0]["Action"] = RelayAction.MomentaryOn;
                Pick(wizard, "cmbScriptServerList", "WIZARDHOST");
                Field<UltraTextEditor>(wizard, "txtScriptName").Text = "Yard gate pulse";
                foreach (string page in new[] { "wpScriptPrivilege_ClosingFormNext", "wpScriptInfo_ClosingFormNext" })
                {
                    var next = new System.ComponentModel.CancelEventArgs();
                    wizard.GetType().GetMethod(page, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { null, next });
                    Assert.False(next.Cancel, page);
                }
                Assert.Contains("performRelayCommand(57, 3, RelayAction.MomentaryOn);",
                    (string)LiveServer.Rows("SELECT scriptText FROM AlarmLink_Scripts WHERE scriptName = 'Yard gate pulse'").Rows[0][0]);
                Assert.Equal(57, LiveServer.Rows("SELECT l.workstationID FROM AlarmLink_ScriptLinks l JOIN AlarmLink_Scripts s ON s.scriptID = l.scriptID WHERE s.scriptName = 'Yard gate pulse'").Rows[0][0]);
            }
        }

        [Fact]
        public void TheWizardWritesATrackCallWhenTrackedIsChosen()
        {
            using (new LiveServer())
            {
                var wizard = new ScriptWizardView();
                Field<UltraCheckEditor>(wizard, "chkBadgeTrackStatus").Checked = true;
                Field<UltraComboEditor>(wizard, "cmbBadgeTrackStatus").SelectedIndex = 0; // Tracked
                string text = (string)wizard.GetType().GetMethod("GenerateScriptText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, null);
                Assert.Contains("\ttrackBadge(alertData.aFacNo", text);
                Assert.DoesNotContain("untrackBadge", text);
            }
        }

        /// <summary>An event class status picked, then, back on the first page, a reader status of the same type: the device page offers the reader.</summary>
        [Fact]
        public void TheDevicePageShowsTheDeviceForAReaderStatusPickedAfterAnEventClassStatus()
        {
            using (new LiveServer())
            {
                LiveServer.Rows("DELETE FROM CardAccessEvents.dbo.EventClassDefs WHERE EventClassID IN (90501, 90502); " +
                    "INSERT INTO CardAccessEvents.dbo.EventClassDefs (EventClassID, DeviceCode, Status, EventClassName, LangEventDescription, EventClassCategoryID) " +
                    "VALUES (90501, 104, 90501, 'Any door event', 'Any door event', 5), (90502, 5, 90502, 'Door opened', 'Door opened', 5); SELECT 1");
                var wizard = new ScriptWizardView();
                wizard.Show();
                var pages = Field<WizardControl.Wizard>(wizard, "wcWizard");
                Func<string, int, int> index = (combo, value) => Field<UltraComboEditor>(wizard, combo).Items.Cast<Infragistics.Win.ValueListItem>().ToList().FindIndex(i => Convert.ToInt32(i.DataValue) == value);
                Field<UltraComboEditor>(wizard, "cmbScriptType").SelectedIndex = index("cmbScriptType", 5);
                foreach (int status in new[] { 90501, 90502 })
                {
                    Field<UltraComboEditor>(wizard, "cmbScriptTypeStatus").SelectedIndex = index("cmbScriptTypeStatus", status);
                    pages.Next();
                    Assert.Equal(status == 90502, Field<Panel>(wizard, "pnlDevice").Visible);
                    pages.Back();
                }
                wizard.Close();
            }
        }

        /// <summary>The wizard opens, without event categories, when the events database does not answer their query.</summary>
        [Fact]
        public void TheWizardOpensWhenTheEventCategoriesCannotBeRead()
        {
            using (new LiveServer())
            {
                FieldInfo mbl = typeof(BL.ClientDataHandler.ClientData).GetField("_mbl", BindingFlags.Static | BindingFlags.NonPublic);
                object live = mbl.GetValue(null);
                mbl.SetValue(null, new WithoutCategories(live).GetTransparentProxy());
                try
                {
                    Assert.Equal(0, Field<UltraComboEditor>(new ScriptWizardView(), "cmbScriptType").Items.Count);
                }
                finally { mbl.SetValue(null, live); }
            }
        }

        /// <summary>The application server, save that the event categories' query answers a data set without tables (as after a database error).</summary>
        private class WithoutCategories : System.Runtime.Remoting.Proxies.RealProxy
        {
            private readonly object live;
            public WithoutCategories(object live) : base(typeof(KnownObjects.IMainBusinessLayer)) { this.live = live; }
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                object[] args = call.Args;
                object result = Equals(args.FirstOrDefault(), "eventclasscategorydefsForScript") ? new DataSet() : call.MethodBase.Invoke(live, args);
                return new System.Runtime.Remoting.Messaging.ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// With 5-digit badges, a digit typed after a space in the badge box of the schedule and of the wizard is handled by their
        /// key filters (the space passes them) without a throw.
        /// </summary>
        [Fact]
        public void ADigitAfterASpaceInTheBadgeBoxIsHandledByBothScreens()
        {
            using (new LiveServer())
            {
                var settings = BL.ClientDataHandler.ClientData.SystemSettings();
                int length = settings.BadgeLen;
                settings.BadgeLen = 5;
                try
                {
                    foreach (Control view in new Control[] { new ScriptScheduleView(), new ScriptWizardView() })
                    {
                        Field<UltraTextEditor>(view, "txtBadgeNumber").Text = "12 3";
                        var key = new KeyEventArgs(Keys.D4);
                        view.GetType().GetMethod("txtBadgeNumber_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, key });
                        Assert.False(key.SuppressKeyPress, view.GetType().Name);
                    }
                }
                finally { settings.BadgeLen = length; }
            }
        }

        [Fact]
        public void AWeeklyScheduleWithoutADayOrAMonthlyRangeBackwardsIsRefused()
        {
            using (var server = new LiveServer())
            {
                var view = new ScriptScheduleView();
                Field<UltraTextEditor>(view, "txtDeviceName").Text = "Nightly";
                var scripts = Field<UltraComboEditor>(view, "cmbScriptID");
                scripts.Items.Add(1, "Door report");
                scripts.SelectedIndex = 0;
                var type = Field<UltraComboEditor>(view, "cmbScheduleType");
                Func<bool> valid = () => (bool)view.GetType().GetMethod("ValidData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);

                type.SelectedIndex = 1; // Weekly
                Assert.False(valid());
                Assert.Contains(Languages.LanguageLoader.GetText("ScriptSchedule_Msg_DaysOfWeek"), server.Boxes.Last());
                Field<UltraCheckEditor>(view, "chkMonday").Checked = true;
                Assert.True(valid());

                type.SelectedIndex = 2; // Monthly, days 10 to 5
                Field<UltraOptionSet>(view, "rdoScheduleMonthly").CheckedIndex = 1;
                Field<UltraNumericEditor>(view, "spnScheduleMonthlyFrom").Value = 10;
                Field<UltraNumericEditor>(view, "spnScheduleMonthlyTo").Value = 5;
                Assert.False(valid());
                Assert.Contains(Languages.LanguageLoader.GetText("ScriptSchedule_Msg_ValueCompare"), server.Boxes.Last());
            }
        }
    }
}
