using System;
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
                Assert.Equal(1, LiveServer.Rows("SELECT COUNT(*) FROM WorkStationSettings WHERE WorkstationName IS NOT NULL").Rows[0][0]);
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("SystemSettings_EmailAddressValidation")));
            }
        }
    }
}
