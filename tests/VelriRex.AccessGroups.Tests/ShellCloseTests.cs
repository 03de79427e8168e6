using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using VelriRex.Shell;
using Xunit;

namespace VelriRex.AccessGroups.Tests
{
    public class ShellCloseTests
    {
        /// <summary>
        /// Access Groups opened from the shell's menu, a name typed, the frame's Close tool: the tab closes and no question is asked
        /// (the close acts on no answer).
        /// </summary>
        [Fact]
        public void CloseWithAnEditClosesTheTabAndAsksNothing()
        {
            Type controller = typeof(ShellForm).Assembly.GetType("VelriRex.Shell.ShellController");
            Action<string, object[]> call = (name, args) => controller.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, args);
            using (var live = new LiveServer())
            using (var shell = new ShellForm())
            {
                var addIn = new AccessGroupsAddIn();
                call("ConfigureShell", new object[] { shell });
                call("SetupShellForAddIn", new object[] { addIn });
                shell.Show();
                call("HandleMenuItemClick", new object[] { XDocument.Parse(addIn.MenuXML).Descendants().First(e => e.Attribute("ScreenKey") != null).Attribute("Key").Value, 3 });
                TabControl tabs = shell.Controls.OfType<TabControl>().Single();
                var display = (EmbeddedEditorDisplay)tabs.TabPages[0].Controls[0];
                var view = (AccessGroupsView)display.PluginEditor;
                view.HandleButtonClick("btnNew");
                ((UltraTextEditor)typeof(AccessGroupsView).GetField("txtDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).Text = "Unsaved";
                display.Controls.OfType<Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea>().SelectMany(a => a.Controls.OfType<ToolStrip>())
                    .SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == LanguageLoader.GetText("String_CloseShortCut")).PerformClick();
                Application.DoEvents();
                Assert.Empty(live.Boxes);
                Assert.Empty(tabs.TabPages);
            }
        }
    }
}
