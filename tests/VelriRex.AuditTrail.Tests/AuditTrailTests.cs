using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.AuditTrail.Tests
{
    public class AuditTrailTests
    {
        [Fact]
        public void TheEventsMenuOpensTheAuditTrailScreen()
        {
            var addIn = new AuditTrailAddIn();
            string[] screens = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Where(k => k != null).ToArray();
            Assert.Equal(new[] { "Audit Trail" }, screens);
            Assert.Contains("Audit Trail", addIn.ObjectTypeEditors);
        }

        private static UltraGrid Grid(CompareAuditView view, string name)
        {
            return (UltraGrid)typeof(CompareAuditView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        [Fact]
        public void AnUpdateShowsOnlyTheChangedColumnsButNotTheOperator()
        {
            var view = new CompareAuditView();
            Assert.True(view.SetupCompareAuditData("<Reader><Name>Front</Name><Door>1</Door><LastOperator>a</LastOperator></Reader>",
                "<Reader><Name>Back</Name><Door>1</Door><LastOperator>b</LastOperator></Reader>", "Name,LastOperator", 2, "Reader"));
            foreach (UltraGrid grid in new[] { Grid(view, "grdOld"), Grid(view, "grdNew") })
            {
                ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
                Assert.False(columns["Name"].Hidden);
                Assert.True(columns["Door"].Hidden);
                Assert.True(columns["LastOperator"].Hidden);
            }
            Assert.False(view.AllColumns);

            // A payload that is no XML is refused.
            Assert.False(new CompareAuditView().SetupCompareAuditData("<Reader><Name>", "", "Name", 2, "Reader"));
        }
    }
}
