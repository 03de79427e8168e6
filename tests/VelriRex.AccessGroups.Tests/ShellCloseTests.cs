using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;
using VelriRex.Shell;
using Xunit;

namespace VelriRex.AccessGroups.Tests
{
    public class ShellCloseTests
    {
        /// <summary>
        /// Access Groups shown in a tab of the shell, a name typed, the frame's Close tool: the tab closes and no question is asked
        /// (the close acts on no answer).
        /// </summary>
        [Fact]
        public void CloseWithAnEditClosesTheTabAndAsksNothing()
        {
            Type controller = typeof(ShellForm).Assembly.GetType("VelriRex.Shell.ShellController");
            using (var live = new LiveServer())
            using (var shell = new ShellForm())
            {
                var addIn = new AccessGroupsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (AccessGroupsView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out string category, out string title, 3);
                controller.GetMethod("ConfigureShell").Invoke(null, new object[] { shell });
                shell.Show();
                // As the shell's DisplayScreen shows a screen of its menu.
                var display = new EmbeddedEditorDisplay(view, category);
                shell.DisplayScreenControl(display, category, title, PopupDisplayType.FullScreen);
                view.LoadComplete("", null);
                TabControl tabs = shell.Controls.OfType<TabControl>().Single();
                view.HandleButtonClick("btnNew");
                ((UltraTextEditor)typeof(AccessGroupsView).GetField("txtDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).Text = "Unsaved";
                display.Controls.OfType<Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea>().SelectMany(a => a.Controls.OfType<ToolStrip>())
                    .SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == LanguageLoader.GetText("String_CloseShortCut")).PerformClick();
                Application.DoEvents();
                Assert.DoesNotContain(live.Boxes, b => b.Contains("Discard the changes?"));
                Assert.Empty(tabs.TabPages);
            }
        }
    }
}
