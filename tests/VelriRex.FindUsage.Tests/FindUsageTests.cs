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

        /// <summary>The readers and inputs of the database that use a time schedule are listed under their device kind; no schedule, no list.</summary>
        [Fact]
        public void ScheduleUsagesAreListedUnderTheirDeviceKindAndNeedASchedule()
        {
            using (new LiveServer())
            {
                LiveServer.Rows("INSERT INTO Reader (PnlRef, RdrNo, ReaderName, DegrSchedule) VALUES (31, 2, 'Gate 7', 44); " +
                    "INSERT INTO Input (PnlRef, InpNo, InputName, InpTz) VALUES (31, 5, 'Hall 2', 44); SELECT 1");
                var view = new FindUsageView();
                view.Show();
                MethodInfo show = typeof(FindUsageView).GetMethod("btnShowScheduleUsages_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                ListView list = Field<ListView>(view, "lstListBox");

                show.Invoke(view, new object[] { null, EventArgs.Empty });
                Assert.True(Field<Control>(view, "lblNoResults").Visible);

                var schedules = Field<UltraComboEditor>(view, "cboTimeSchedules");
                schedules.Items.Add(44, "Night shift");
                schedules.SelectedIndex = schedules.Items.Count - 1;
                show.Invoke(view, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { "31-2", "31-5" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { list.Groups[0], list.Groups[1] }, list.Items.Cast<ListViewItem>().Select(i => i.Group));
                view.Close();
            }
        }
    }
}
