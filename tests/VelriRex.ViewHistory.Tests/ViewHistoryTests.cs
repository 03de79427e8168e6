using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using VelriRex.KnownObjects;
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
    }
}
