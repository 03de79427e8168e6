using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
    }
}
