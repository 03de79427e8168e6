using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using caDBUtils30;
using CardAccess.Settings;
using VelriRex.Database;
using Xunit;

namespace caDBUtils30.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ArchiveLinkQuotesServerAndDatabaseNames()
        {
            // SaveDatabaseList puts the archive server and database into ca_sp_AddToDatabaseList through this.
            MethodInfo quote = typeof(MainForm).GetMethod("QuoteSqlString", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal("'Bob''s DB'", quote.Invoke(null, new object[] { "Bob's DB" }));
            Assert.Equal("''", quote.Invoke(null, new object[] { null }));
        }

        [Fact]
        public void WorkstationResetButtonRunsWorkstationReset()
        {
            // The Reset button of the Workstation Login group must not run the Active Directory reset.
            using (var form = new MainForm())
            {
                var button = (Control)typeof(MainForm).GetField("buttonResetWs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(button, null);
                FieldInfo key = typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static)
                                ?? typeof(Control).GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal("buttonResetWs_Click", events[key.GetValue(null)].Method.Name);
            }
        }

        [Fact]
        public void ScriptServerRenameLogsInWithTheConfigurationPassword()
        {
            // A configuration database whose password differs from the events database's.
            var settings = new CardAccessSettings();
            settings.LoadEsfFile();
            settings.LiveConfigurationDatabase = "caDBUtilsRename";
            settings.EventDatabasePassword = settings.DatabasePassword + "-events";
            var helper = new DatabaseHelper();
            string error = null;
            helper.ExecuteDataNoReturn("IF DB_ID('caDBUtilsRename') IS NOT NULL DROP DATABASE caDBUtilsRename", settings.LiveConfigurationServer, "master", settings.DatabaseUserName, settings.DatabasePassword, ref error);
            Assert.True(helper.ExecuteDataNoReturn("CREATE DATABASE caDBUtilsRename", settings.LiveConfigurationServer, "master", settings.DatabaseUserName, settings.DatabasePassword, ref error), error);
            Assert.True(helper.ExecuteDataNoReturn("CREATE TABLE scriptingServers (workstationID int, pollingUNCName nvarchar(255)); INSERT INTO scriptingServers VALUES (1, 'OLDPC')",
                settings.LiveConfigurationServer, settings.LiveConfigurationDatabase, settings.DatabaseUserName, settings.DatabasePassword, ref error), error);

            using (var answerer = new Timer { Interval = 100 })
            using (var form = new MainForm())
            {
                answerer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        box.DialogResult = DialogResult.Yes;
                        box.Close();
                    }
                };
                answerer.Start();
                const BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
                typeof(MainForm).GetField("settingsfile", own).SetValue(form, settings);
                typeof(MainForm).GetField("dbhelper", own).SetValue(form, helper);
                ((RadioButton)typeof(MainForm).GetField("rdoScript", own).GetValue(form)).Checked = true;
                ((TextBox)typeof(MainForm).GetField("txtNewScriptSvrName", own).GetValue(form)).Text = "NEWPC";
                // The list loads as the combo drops down; then the rename, each question answered Yes.
                typeof(MainForm).GetMethod("cboOrgScriptServerName_DropDown", own).Invoke(form, new object[] { null, null });
                typeof(MainForm).GetMethod("buttonChangeScriptServer_Click", own).Invoke(form, new object[] { null, null });
            }

            Assert.Equal("NEWPC", helper.ExecuteData("SELECT pollingUNCName FROM scriptingServers", settings.LiveConfigurationServer, settings.LiveConfigurationDatabase,
                settings.DatabaseUserName, settings.DatabasePassword).Rows[0][0]);
        }
    }
}
