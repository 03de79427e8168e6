using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Configuration;
using VelriRex.Configuration.Tests;
using VelriRex.Plugin.Common;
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

        /// <summary>
        /// A shunt group added and then renamed on its screen (013): the audit trail lists an insert and an update, each with the
        /// operator and the workstation that saved it.
        /// </summary>
        [Fact]
        public void AnInsertAndAnEditAreListedWithTheirOperatorAndWorkstation()
        {
            using (new LiveServer())
            using (var form = new Form())
            {
                Func<DorteLorPlugin, string, PluginBase> open = (addIn, key) =>
                {
                    var view = (PluginBase)addIn.GetEditorForObject(key, null, ControlDisplayType.Embedded, out _, out _, out _, 0);
                    form.Controls.Clear();
                    form.Controls.Add(view);
                    form.Show();
                    view.LoadComplete("", null);
                    return view;
                };
                PluginBase shunts = open(new ConfigurationAddIn(), "ShuntGroups");
                Control name = null;
                for (Type t = shunts.GetType(); name == null; t = t.BaseType)
                    name = (Control)t.GetField("txtDeviceName", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(shunts);
                shunts.HandleButtonClick("btnNew");
                foreach (string text in new[] { "Night shunt", "Day shunt" })
                {
                    name.Text = text;
                    name.DataBindings[0].WriteValue();
                    shunts.HandleButtonClick("AcceptButton");
                }

                // The screen lists up to the second it was opened in.
                System.Threading.Thread.Sleep(1000);
                var audit = open(new AuditTrailAddIn(), "Audit Trail");
                var grid = (UltraGrid)typeof(BaseDataViewScreen).GetField("grdDeviceView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(audit);
                string[] lines = grid.Rows.Cast<UltraGridRow>().Where(r => (string)r.Cells["TableName"].Value == "MShunt")
                    .Select(r => r.Cells["Action"].Value + " " + r.Cells["OperatorName"].Value + " " + r.Cells["StationName"].Value).OrderBy(l => l).ToArray();
                Assert.Equal(new[] { "I admin " + Environment.MachineName, "U admin " + Environment.MachineName }, lines, StringComparer.OrdinalIgnoreCase);
            }
        }
    }
}
