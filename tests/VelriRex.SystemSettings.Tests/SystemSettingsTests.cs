using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using Xunit;

namespace VelriRex.SystemSettings.Tests
{
    public class SystemSettingsTests
    {
        /// <summary>
        /// The window as the shell opens it (ShowSystemSettings) over the application server and the databases: the settings are
        /// read, one is changed and saved; a sender address that is no e-mail address gets the window's own message and nothing is saved.
        /// </summary>
        [Fact]
        public void TheSettingsAreReadAndAChangeIsSavedButNotWithASenderThatIsNoAddress()
        {
            using (var live = new LiveServer())
            using (var view = new SystemSettingsView(2))
            {
                view.Show();
                Application.DoEvents();
                Func<string, object> field = name => typeof(SystemSettingsView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                foreach (string page in new[] { "tpSystemWideSettings", "tpSystemGeneral" })
                    ((UltraTabPageControl)field(page)).Tab.Selected = true;
                var priority = (UltraNumericEditor)field("sePrintPriority");
                Assert.Equal(LiveServer.Rows("SELECT PrintPriority FROM SystemSettings").Rows[0][0], priority.Value);
                Action save = () => typeof(SystemSettingsView).GetMethod("tlbMgr_ToolClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { null, new ToolClickEventArgs(((UltraToolbarsManager)field("tlbMgr")).Tools["Save"]) });
                priority.Value = 7;
                priority.DataBindings[0].WriteValue();
                var sender = (Control)field("txtEmailFromAddress");
                sender.Text = "alarms at site";
                save();
                Assert.Equal(0, LiveServer.Rows("SELECT PrintPriority FROM SystemSettings").Rows[0][0]);
                sender.Text = "alarms@example.org";
                save();
                Assert.Equal(7, LiveServer.Rows("SELECT PrintPriority FROM SystemSettings").Rows[0][0]);
                Assert.Equal("alarms@example.org", LiveServer.Rows("SELECT variableValue FROM GlobalVariables WHERE variableName = 'Script_Email_From'").Rows[0][0]);
                Assert.Equal(1, LiveServer.Rows("SELECT COUNT(*) FROM WorkStationSettings WHERE WorkstationName IS NOT NULL").Rows[0][0]);
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("SystemSettings_EmailAddressValidation")));
            }
        }

        /// <summary>
        /// The window's toolbar shows its tools' captions (they have no pictures here), and after a change is cancelled Close
        /// closes the window, though closing validates the empty directory path (whose check writes its default into it).
        /// </summary>
        [Fact]
        public void ACancelledChangeLetsTheWindowCloseFromItsToolbar()
        {
            using (var live = new LiveServer())
            {
                var view = new SystemSettingsView(2);
                view.Show();
                Application.DoEvents();
                Func<string, object> field = name => typeof(SystemSettingsView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                var tools = (UltraToolbarsManager)field("tlbMgr");
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                ToolStripItem save = all(view).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == tools.Tools["Save"].SharedProps.Caption);
                Assert.Equal(ToolStripItemDisplayStyle.Text, save.DisplayStyle);
                Action<string> click = key => typeof(SystemSettingsView).GetMethod("tlbMgr_ToolClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { null, new ToolClickEventArgs(tools.Tools[key]) });
                ((UltraNumericEditor)field("sePrintPriority")).Value = 7;
                click("Cancel");
                click("Close");
                Application.DoEvents();
                Assert.True(view.IsDisposed);
                Assert.DoesNotContain(live.Boxes, b => b.Contains(LanguageLoader.GetText("Warning_PleaseSaveOrCancelChangesBeforeClosing")));
            }
        }

        /// <summary>
        /// While an alarm is pending, switching auto-acknowledge is refused: the window says so once and puts the box back.
        /// </summary>
        [Fact]
        public void AutoAcknowledgeIsPutBackWithOneMessageWhileAnAlarmIsPending()
        {
            string refused = LanguageLoader.GetText("String_ChangedNotAllowedWithPending");
            int pending = BL.ClientDataHandler.ClientData.PendingAlertCount;
            using (var live = new LiveServer())
            using (var view = new SystemSettingsView(2))
            using (var cleared = new Timer { Interval = 100 })
            {
                view.Show();
                Application.DoEvents();
                var autoAcknowledge = (CheckBox)typeof(SystemSettingsView).GetField("chkEnableAutoAcknowledge", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                bool was = autoAcknowledge.Checked;
                // Should the put-back ask again, the alarm is gone by the second message, so the switching ends.
                cleared.Tick += (s, e) => { if (live.Boxes.Count(b => b.Contains(refused)) > 1) BL.ClientDataHandler.ClientData.PendingAlertCount = 0; };
                cleared.Start();
                BL.ClientDataHandler.ClientData.PendingAlertCount = 1;
                try
                {
                    autoAcknowledge.Checked = !was;
                }
                finally
                {
                    BL.ClientDataHandler.ClientData.PendingAlertCount = pending;
                }
                Assert.Equal(was, autoAcknowledge.Checked);
                Assert.Single(live.Boxes, b => b.Contains(refused));
            }
        }

        /// <summary>
        /// A saved custom field tab is deleted and a new one added before the save: the new tab is saved under an ID of its own,
        /// and only the deleted one is gone.
        /// </summary>
        [Fact]
        public void ATabAddedAfterASavedOneIsDeletedIsSaved()
        {
            using (new LiveServer())
            using (var view = new SystemSettingsView(2))
            {
                view.Show();
                Application.DoEvents();
                Func<string, object> field = name => typeof(SystemSettingsView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Action<string> click = name => typeof(SystemSettingsView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { null, EventArgs.Empty });
                Action save = () => typeof(SystemSettingsView).GetMethod("tlbMgr_ToolClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { null, new ToolClickEventArgs(((UltraToolbarsManager)field("tlbMgr")).Tools["Save"]) });
                Func<string> added = () => { click("tsAddTab_Click"); return ((UserCustomList)field("customTabs")).Last().UserFieldTabName; };
                Func<string, int> saved = name => LiveServer.Rows("SELECT UserFieldTabId FROM TabCount WHERE UserFieldTabName = '" + name + "'").Rows.Count;

                string deleted = added();
                save();
                Assert.Equal(1, saved(deleted));
                var tree = (Infragistics.Win.UltraWinTree.UltraTree)field("treeCustomField");
                tree.ActiveNode = tree.Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>().Single(n => ((UserTabDefs)n.ListObject).UserFieldTabName == deleted);
                click("tsDeleteTab_Click");
                string kept = added();
                save();
                Assert.Equal(0, saved(deleted));
                Assert.Equal(1, saved(kept));
            }
        }

        /// <summary>
        /// A scripting server as the scripting tab adds it (the add dialog's own row, this machine; the licensed count before it
        /// refuses here) is saved with the operator who saved it, and removed again.
        /// </summary>
        [Fact]
        public void AScriptingServerIsSavedWithItsOperatorAndRemoved()
        {
            using (new LiveServer())
            using (var view = new SystemSettingsView(2))
            {
                view.Show();
                Application.DoEvents();
                Func<string, object> field = name => typeof(SystemSettingsView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Action save = () => typeof(SystemSettingsView).GetMethod("tlbMgr_ToolClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { null, new ToolClickEventArgs(((UltraToolbarsManager)field("tlbMgr")).Tools["Save"]) });
                var servers = (DataTable)((Infragistics.Win.UltraWinGrid.UltraGrid)field("grdSS")).DataSource;
                new AddScriptingServer().DoAddScriptingServer(servers);
                save();
                string saved = "SELECT LastOperator FROM scriptingServers WHERE pollingUNCname = '" + KnownObjects.Constants.MachineName + "'";
                Assert.Equal(BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId, LiveServer.Rows(saved).Rows[0][0]);

                servers = (DataTable)((Infragistics.Win.UltraWinGrid.UltraGrid)field("grdSS")).DataSource;
                servers.Select("pollingUNCname = '" + KnownObjects.Constants.MachineName + "'")[0].Delete();
                save();
                Assert.Empty(LiveServer.Rows(saved).Rows);
            }
        }

        /// <summary>
        /// A changed directory field mapping whose save the server refuses (a directory field name longer than its column) shows
        /// the server's message and stays to be saved, its field name shown translated.
        /// </summary>
        [Fact]
        public void AMappingSaveTheServerRefusesIsShownAndStaysToBeSaved()
        {
            using (var live = new LiveServer())
            using (var mapping = new ADFieldsMapping("LDAP://", "", ""))
            {
                mapping.Show();
                Application.DoEvents();
                Func<string, object> field = name => typeof(ADFieldsMapping).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mapping);
                Action<string, object> call = (name, arg) => typeof(ADFieldsMapping).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mapping, arg == null ? new object[] { null, EventArgs.Empty } : new[] { arg });
                var table = (DataTable)((DataGridView)field("gvFieldsMapping")).DataSource;
                DataRow row = table.NewRow();
                row["FieldID"] = 1;
                row["CA4KFieldName"] = LanguageLoader.GetText("String_Badge");
                row["ADFieldName"] = new string('m', 300);
                row["MappingIndex"] = 0;
                row["UserFieldID"] = 0;
                table.Rows.Add(row);
                call("EnabledControl", true);
                call("btnSave_Click", null);
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains("AD Field Mapping"));
                Assert.True(((Button)field("btnSave")).Enabled);
                Assert.Equal(LanguageLoader.GetText("String_Badge"), row["CA4KFieldName"]);
            }
        }
    }
}
