using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Xunit;

namespace VelriRex.ManualArchive.Tests
{
    public class ManualArchiveTests
    {
        [Fact]
        public void TheSystemMenuOpensTheManualArchiveScreen()
        {
            var addIn = new ManualArchiveAddIn();
            XElement tool = XDocument.Parse(addIn.MenuXML).Descendants("Tool").Single(e => e.Attribute("ScreenKey") != null);
            Assert.Equal("SystemMenu", (string)tool.Parent.Attribute("Key"));
            Assert.Contains((string)tool.Attribute("ScreenKey"), addIn.ObjectTypeEditors);
        }

        private static T Field<T>(object view, string name)
        {
            return (T)typeof(ManualArchiveView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        private static object Call(ManualArchiveView view, string name)
        {
            return typeof(ManualArchiveView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
        }

        private static void Choose(ManualArchiveView view, string combo, string value)
        {
            var cbo = Field<UltraComboEditor>(view, combo);
            cbo.Items.Add(value, value);
            cbo.SelectedIndex = cbo.Items.Count - 1;
        }

        /// <summary>Opens the screen as the menu does and starts a run as a confirmed Archive/Restore Data click does.</summary>
        private static bool Run(ManualArchiveView view)
        {
            Call(view, "ShowMemoInfo");
            return (bool)Call(view, "ManualArchive");
        }

        [Fact]
        public void ArchiveNeedsADestinationThenSendsEachCheckedPartUntilOneFails()
        {
            using (var server = new FakeServer())
            {
                var view = new ManualArchiveView();
                view.Show();
                Call(view, "DoArchive");
                Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("String_Server_or_Database")));
                Assert.Empty(server.CallsTo("ManualArchive"));

                Choose(view, "cboServer", "ARCH");
                Choose(view, "cboDatabase", "Arch1");
                // Configuration databases are listed for the chosen server (type 0).
                var ask = (QueryParamList)server.CallsTo("GetResultSet").Last(a => (string)a[0] == "databasename")[1];
                Assert.Equal(new object[] { "ARCH", 0 }, ask.Select(p => p.ParamValue));
                // Hardware needs its partitions: Partitions is checked and locked.
                Field<UltraCheckEditor>(view, "chkHardware").Checked = true;
                Assert.True(Field<UltraCheckEditor>(view, "chkPartitions").Checked);
                Assert.False(Field<UltraCheckEditor>(view, "chkPartitions").Enabled);

                Assert.True(Run(view));
                Assert.Equal(new[] { "ARCH Arch1 Hardware", "ARCH Arch1 Partitions" }, server.CallsTo("ManualArchive").Select(a => string.Join(" ", a)));
                Assert.Single(server.CallsTo("LogAudit"));

                server.Calls.Clear();
                server.Answers["ManualArchive"] = a => "Error archiving " + a[2];
                Assert.False(Run(view));
                Assert.Single(server.CallsTo("ManualArchive"));
                Assert.Contains(server.Boxes, b => b.Contains("Error archiving Hardware"));
                view.Close();
            }
        }

        [Fact]
        public void RestoreBringsEveryPartBackFromTheChosenSourceAndRunsThePostRestoreList()
        {
            using (var server = new FakeServer())
            {
                var view = new ManualArchiveView();
                view.Show();
                view.ChangeState("RestoreState");
                Assert.False(Field<UltraTabPageControl>(view, "tpEvents").Tab.Visible);
                Choose(view, "cboServer", "ARCH");
                Choose(view, "cboDatabase", "Arch1");
                Field<UltraCheckEditor>(view, "chkAll").Checked = true;

                Assert.True(Run(view));
                var restored = server.CallsTo("ManualRestore").ToList();
                Assert.Equal(14, restored.Count);
                Assert.All(restored, a => Assert.Equal("ARCH Arch1", a[0] + " " + a[1]));
                Assert.Equal(ArchiveType.Partitions, restored.Last()[2]);
                Assert.Empty(server.CallsTo("ManualArchive"));

                // The shipped post-restore list loads and holds no statement.
                new PostRestoreExecuter().ExecuteQuery();
                Assert.Empty(server.CallsTo("DBExecRawQueryCommand"));
                view.Close();
            }
        }

        [Fact]
        public void EventsArchiveSendsAllEventsOfNoPartitionToTheEventDatabase()
        {
            using (var server = new FakeServer())
            {
                var view = new ManualArchiveView();
                view.Show();
                var tabs = Field<UltraTabControl>(view, "tcMain");
                tabs.SelectedTab = tabs.Tabs[1];
                Choose(view, "cboEventServer", "EVT");
                var ask = (QueryParamList)server.CallsTo("GetResultSet").Last(a => (string)a[0] == "databasename")[1];
                Assert.Equal(new object[] { "EVT", 1 }, ask.Select(p => p.ParamValue));
                Choose(view, "cboEventDatabase", "Events1");
                Field<System.Windows.Forms.RadioButton>(view, "rbAllEvents").Checked = true;

                Assert.True(Run(view));
                object[] sent = server.CallsTo("ManualArchiveEvents").Single();
                Assert.Equal(new object[] { "EVT", "Events1", true, DateTime.MaxValue, 0, Guid.Empty.ToString() },
                    new[] { sent[0], sent[1], sent[2], sent[3], sent[4], sent[6] });
                view.Close();
            }
        }
    }
}
