using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinEditors;
using Xunit;
using VelriRex.Configuration.Tests;

namespace VelriRex.FindUsage.Tests
{
    public class FindUsageTests
    {
        [Fact]
        public void TheAdministrationMenuOpensTheFindUsageScreen()
        {
            var addIn = new FindUsageAddIn();
            XElement tool = XDocument.Parse(addIn.MenuXML).Descendants("Tool").Single(e => e.Attribute("ScreenKey") != null);
            Assert.Equal("AdministrationMenu", (string)tool.Parent.Attribute("Key"));
            Assert.Contains((string)tool.Attribute("ScreenKey"), addIn.ObjectTypeEditors);
        }

        private static T Field<T>(object view, string name)
        {
            return (T)typeof(FindUsageView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        [Fact]
        public void ScheduleUsagesAreListedUnderTheirDeviceKindAndNeedASchedule()
        {
            using (var server = new FakeServer())
            {
                var usages = new DataTable();
                usages.Columns.Add("ValueMember", typeof(int));
                usages.Columns.Add("DisplayMember");
                usages.Rows.Add(0, "Gate 7");
                usages.Rows.Add(1, "Hall 2");
                server.Answers["ScheduleUsages"] = args => usages;
                var view = new FindUsageView();
                view.Show();
                MethodInfo show = typeof(FindUsageView).GetMethod("btnShowScheduleUsages_Click", BindingFlags.NonPublic | BindingFlags.Instance);

                // No schedule chosen: nothing is asked and only the no-results label shows.
                show.Invoke(view, new object[] { null, EventArgs.Empty });
                Assert.Empty(server.CallsTo("ScheduleUsages"));
                Assert.True(Field<Control>(view, "lblNoResults").Visible);

                var schedules = Field<UltraComboEditor>(view, "cboTimeSchedules");
                schedules.Items.Add(4, "Night shift");
                schedules.SelectedIndex = 0;
                show.Invoke(view, new object[] { null, EventArgs.Empty });
                Assert.Equal(4, server.CallsTo("ScheduleUsages").Single()[0]);
                ListView list = Field<ListView>(view, "lstListBox");
                Assert.Equal(new[] { "Gate 7", "Hall 2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { list.Groups[0], list.Groups[1] }, list.Items.Cast<ListViewItem>().Select(i => i.Group));
                Assert.True(list.Visible);
                view.Close();
            }
        }
    }
}
