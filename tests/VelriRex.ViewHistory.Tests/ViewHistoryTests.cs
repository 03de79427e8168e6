using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.ViewHistory.Tests
{
    public class ViewHistoryTests
    {
        [Fact]
        public void TheEventsMenuOpensTheEventHistory()
        {
            var addIn = new ViewHistoryAddIn();
            string[] screens = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Where(k => k != null).ToArray();
            Assert.Equal(new[] { "View History" }, screens);
            Assert.Contains("View History", addIn.ObjectTypeEditors);
        }

        [Fact]
        public void TheEventTypeChosenInTheTreeFiltersOnDeviceCodeAndStatus()
        {
            // The view reads the event classes and operators from the server when it is made; the
            // filter rule alone needs only its filter and its grid.
            var view = (EventsGridView)FormatterServices.GetUninitializedObject(typeof(EventsGridView));
            var filter = new BadgeFilterClass();
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(EventsGridView).GetField("filter", flags).SetValue(view, filter);
            var grid = new UltraGrid();
            typeof(EventsGridView).BaseType.GetField("grdDeviceView", flags).SetValue(view, grid);
            MethodInfo change = typeof(EventsGridView).GetMethod("FilterSelectionChange", flags);

            change.Invoke(view, new object[] { 5, 4, "Door Forced" });
            Assert.Equal("4", filter.Cat);
            Assert.Equal("5", filter.Status);
            Assert.EndsWith("Door Forced", grid.Text);

            // A category: any status of its device code.
            change.Invoke(view, new object[] { -1, 4, "Doors" });
            Assert.Equal("4", filter.Cat);
            Assert.Equal(string.Empty, filter.Status);

            // All events.
            change.Invoke(view, new object[] { 0, 0, "All Events" });
            Assert.Equal(string.Empty, filter.Cat);
            Assert.Equal(string.Empty, filter.Status);
        }

        /// <summary>
        /// The screen as the shell opens it, on the events database: each category of the filter tree once; All Events lists every
        /// event (a door's badge event, Cat 5, and the elevator server's, Cat 12), Badge Events and its class the badge event only.
        /// </summary>
        [Fact]
        public void EachCategoryIsListedOnceAndFiltersItsOwnEvents()
        {
            using (new LiveServer())
            using (var form = new Form())
            {
                LiveServer.Rows("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Cat, Status, EDate, Class) VALUES (NEWID(), 5, 1001, GETDATE(), 'First In'), "
                    + "(NEWID(), 12, 4, GETDATE(), 'Command Failed'); SELECT 1");
                var view = (EventsGridView)new ViewHistoryAddIn().GetEditorForObject("View History", "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                var tree = (UltraTree)typeof(EventsGridView).BaseType.GetField("treeViewFilter", flags).GetValue(view);
                var grid = (UltraGrid)typeof(EventsGridView).BaseType.GetField("grdDeviceView", flags).GetValue(view);
                var categories = tree.Nodes.Select(n => ((EventsGridView.EventClassCategoryDefs)n.ListObject).EventClassCatID).ToList();
                Assert.Equal(categories.Distinct().Count(), categories.Count);
                System.Func<int, int[]> shown = cat =>
                {
                    tree.Nodes.Single(n => ((EventsGridView.EventClassCategoryDefs)n.ListObject).EventClassCatID == cat).Selected = true;
                    return grid.Rows.Cast<UltraGridRow>().Select(r => System.Convert.ToInt32(r.Cells["Cat"].Value)).OrderBy(c => c).ToArray();
                };
                Assert.Equal(new[] { 5, 12 }, shown((int)EventClassCategoryDefs.AllEvents));
                Assert.Equal(new[] { 5 }, shown((int)EventClassCategoryDefs.BadgeEvents));
                tree.Nodes.Single(n => ((EventsGridView.EventClassCategoryDefs)n.ListObject).EventClassCatID == (int)EventClassCategoryDefs.BadgeEvents)
                    .Nodes.Single(n => ((EventsGridView.EventClassDefs)n.ListObject).EventClassID == 1001).Selected = true;
                Assert.Equal(new[] { 5 }, grid.Rows.Cast<UltraGridRow>().Select(r => System.Convert.ToInt32(r.Cells["Cat"].Value)).ToArray());
            }
        }
    }
}
