using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using VelriRex.Shell;
using Xunit;

namespace VelriRex.Shell.Tests
{
    public class DoorsView : PluginBase
    {
        public override string SecurityScreenName { get { return null; } }
    }

    public class DoorsAddIn : CaPlugInBase
    {
        protected override void LoadEditorReferences()
        {
            AddEditorReference("Doors", "Configuration", typeof(DoorsView), ControlFrameworkType.WindowsForms, "String_Doors", false, false);
        }
    }

    public class ShellTests
    {
        private static readonly Type Controller = typeof(LoginForm).Assembly.GetType("VelriRex.Shell.ShellController");

        private static object Call(string name, params object[] args)
        {
            return Controller.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(null, args);
        }

        private static T Field<T>(string name)
        {
            return (T)Controller.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        private static void Set(string name, object value)
        {
            Controller.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
        }

        [Fact]
        public void LoginWithAnEmptyUserNameStopsAtTheRequiredFieldMessage()
        {
            var login = new LoginForm();
            login.Controls.Find("teUserName", true)[0].Text = string.Empty;
            string shown = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != login);
                if (box == null) return;
                shown = box.Text;
                box.Close();
                timer.Stop();
            };
            timer.Start();

            typeof(LoginForm).GetMethod("PerformLogin", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, null);

            Assert.Equal(LanguageLoader.GetText("Error_Required_Field_Missing"), shown);
            Assert.NotEqual(DialogResult.OK, login.DialogResult);
            Assert.Null(login.Oper);
        }

        [Fact]
        public void AnAuthorizedAddInInThePluginsFolderIsLoadedAndItsMenuOpensItsScreen()
        {
            string plugins = Path.Combine(Path.GetTempPath(), "shell-plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(plugins);
            File.Copy(typeof(DoorsAddIn).Assembly.Location, Path.Combine(plugins, "CardAccess.Formats.dll"));
            File.WriteAllText(Path.Combine(plugins, "CardAccess.Status.dll"), "not an assembly");
            Controller.GetField("PluginPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, plugins);
            Controller.GetField("_currentOper", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "A", "B", "ab", new Collection<string> { "cardaccess.formats.dll", "CardAccess.Status.dll" },
                    new Collection<string>(), ThreatLevel.Low, false, "", false, false, default(ClientAppDisplayType), 0, 0, 0, false, false, 10, 0, DateTime.MinValue));

            var shell = new ShellForm();
            Call("ConfigureShell", shell);
            Call("LoadRegisteredPlugins");

            var loaded = Field<System.Collections.Generic.List<DorteLorPlugin>>("_plugins");
            Assert.Single(loaded);
            Assert.Equal("DoorsAddIn", loaded[0].GetType().Name);
            Assert.True(shell.ToolbarManager.Tools.Exists("SystemMenu"));
            Assert.True(shell.ToolbarManager.Tools.Exists("DoorsMenu"));

            Call("HandleMenuItemClick", "DoorsMenu", (object)0);

            TabControl tabs = shell.Controls.OfType<TabControl>().Single();
            Assert.Single(tabs.TabPages);
            Assert.IsType<EmbeddedEditorDisplay>(tabs.TabPages[0].Controls[0]);
            Assert.Equal("DoorsView", ((EmbeddedEditorDisplay)tabs.TabPages[0].Controls[0]).PluginEditor.GetType().Name);
        }
        /// <summary>An administrator saved to the login cache and read back from it keeps its rights and its known add-ins.</summary>
        [Fact]
        public void AnAdministratorReadFromTheLoginCacheKeepsItsRights()
        {
            const string login = "cachedadmin";
            LoginCache.SaveOperatorToCache(new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "A", "B", login, new Collection<string>(),
                new Collection<string> { "CardAccess.Status.dll" }, ThreatLevel.Low, false, "secret", false, false, default(ClientAppDisplayType), 0, 0, 0,
                true, true, 10, 0, DateTime.MinValue, true));

            CurrentOperatorClass cached = LoginCache.GetOperatorFromCache(login, "secret");

            Assert.True(cached.IsAdmin);
            Assert.True(cached.DisableLogoff);
            Assert.True(cached.AdminPartition);
            Assert.Equal(new[] { "CardAccess.Status.dll" }, cached.AllPlugins);
        }

        [Fact]
        public void ExitWithAShutdownPasswordRefusesAWrongPassword()
        {
            using (var server = new FakeServer())
            {
                var login = new LoginForm(CurrentOperatorClass.GenerateHashedPassword("secret"));
                login.Controls.Find("tePassword", true)[0].Text = "wrong";

                typeof(LoginForm).GetMethod("btnShutdown_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { null, EventArgs.Empty });

                Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("LoginView_LogoutIncorrect")));
            }
        }

        [Fact]
        public void DirectoryLoginWithNoDirectoryReachedSaysNotAuthorized()
        {
            using (var server = new FakeServer())
            {
                SystemSettingsClass settings = ClientData.SystemSettings();
                settings.UseLDAPAuthentication = true;
                settings.LDAPPath = "LDAP://127.0.0.1";
                settings.ADUserName = "reader";
                settings.ADUserPassword = Telratix.Common.EncryptionHelper.Encrypt("reader");
                Set("_currentOper", null);

                Assert.False((bool)Call("HandleLogin"));
                Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("String_Not_Authorized")));
            }
        }

        [Fact]
        public void ManualControlWithoutItsScreenSaysNoPermission()
        {
            using (var server = new FakeServer())
            {
                Call("editor_ManualControlNeeded", new object(), new ManualControlEventArgs(2, 1, 1));

                Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("String_NoPermission")));
            }
        }

        [Fact]
        public void AForcedShutdownClosesEveryOtherWindow()
        {
            var first = new Form();
            var second = new Form();
            first.Show();
            second.Show();
            Set("_shell", new ShellForm());
            Set("_currentOper", null);
            Set("isLDAPAuthentication", false);
            Set("isLDAPAuthorization", false);

            Call("DoShutdownRestartCommonCode", true, false);
            // Application.Exit leaves a quit message, which would end the next test's dialog.
            Application.DoEvents();

            Assert.True(first.IsDisposed);
            Assert.True(second.IsDisposed);
        }

        [Fact]
        public void AnUnacknowledgedEventIsShownInTheChosenTimeFormat()
        {
            using (var server = new FakeServer())
            {
                var events = new DataTable();
                foreach (string column in new[] { "Cat", "Status", "Class", "Description", "Name", "OperText", "Actions" })
                    events.Columns.Add(column);
                events.Columns.Add("EDate", typeof(DateTime));
                events.Columns.Add("AckTStamp", typeof(DateTime));
                events.Columns.Add("AckOpr", typeof(Guid));
                events.Columns.Add("arch", typeof(int));
                events.Columns.Add("UTCOffSet", typeof(int));
                events.Rows.Add("5", "1", "Access", "Granted", "Door 1", "", "", new DateTime(2024, 5, 1, 14, 0, 0), DBNull.Value, DBNull.Value, 0, -300);
                server.Answers["ShowEvents"] = args => events.Copy();
                var form = new ShowUsageForm();
                form.SetupShowEvents("Reader", 0, 0, 1, 1);

                ((Infragistics.Win.UltraWinEditors.UltraComboEditor)form.Controls.Find("cboTimeFormat", true)[0]).SelectedIndex = 1;

                var shown = (DataTable)typeof(ShowUsageForm).GetField("dtShowEvents", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(new DateTime(2024, 5, 1, 9, 0, 0), shown.Rows[0]["EDate"]);
            }
        }
    }
}
