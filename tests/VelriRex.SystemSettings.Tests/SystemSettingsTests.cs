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
    }
}
