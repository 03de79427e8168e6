using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Infragistics.Win.UltraWinEditors;
using VelriRex.AddIns.Tests;
using VelriRex.Plugin.ControlLibrary;
using Xunit;

namespace VelriRex.AccessGroups.Tests
{
    public class AccessGroupsTests
    {
        [Fact]
        public void TheAdministrationMenuOpensTheAccessGroupsScreen()
        {
            var addIn = new AccessGroupsAddIn();
            Assert.Equal(new[] { "Access Groups" }, XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Where(k => k != null));
            Assert.IsType<AccessGroupsView>(addIn.GetEditorForObject("Access Groups", "", Plugin.Interface.ControlDisplayType.Embedded, out _, out _, out _, 0));
        }

        [Fact]
        public void AReaderFoundAndGivenAScheduleBringsItsPanelIntoTheGroupAndAPanelLeftWithoutOneLeaves()
        {
            var server = new FakeApplicationServer();
            DataTable details = FakeApplicationServer.Table(new[] { "Panel", "PnlNo", "Reader", "RdrNo", "TimeZone" },
                new object[] { "Lobby", 1, "Front Door", 1, 0 }, new object[] { "Lobby", 1, "Side Door", 2, 0 }, new object[] { "Dock", 2, "Back Door", 2, 0 });
            DataTable schedules = FakeApplicationServer.Table(new[] { "ValueMember", "DisplayMember" }, new object[] { 3, "Nights" }, new object[] { 4, "Always" });
            DataTable group = new DataTable("AccGrp");
            group.Columns.Add("PnlRef", typeof(int));
            group.Columns.Add("AgNo", typeof(int));
            group.Columns.Add("caObjectId", typeof(Guid));
            for (int i = 1; i <= 16; i++)
                group.Columns.Add("Tz" + i, typeof(int));
            group.Rows.Add(new object[] { 1, 7, Guid.NewGuid(), 0, 4 }.Concat(Enumerable.Repeat((object)0, 14)).ToArray());
            group.AcceptChanges();

            var tree = new UCAccessGroupTree();
            tree.LoadTree(details, schedules, group, "Panel/Reader", "Time Schedule");
            Assert.Equal(new object[] { 0, 4, 0 }, details.Rows.Cast<DataRow>().Select(r => r["TimeZone"]));
            Assert.Equal(1, tree.UsedReaders);
            var schedule = (UltraComboEditor)typeof(UCAccessGroupTree).GetField("cboSchedule", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);

            tree.FocusOnTreeNode("back");
            Assert.Equal("Back Door", tree.GetReaderName());
            schedule.Value = 3;
            tree.FocusOnTreeNode("side door");
            schedule.Value = 0;
            Assert.True(tree.ChangesMade);

            bool download = false;
            tree.SaveTree(group, 7, ref download);
            tree.RemovePanelFromAG(group, 7, ref download);

            DataRow dock = group.Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 2, 7, 0, 3 }, new[] { dock["PnlRef"], dock["AgNo"], dock["Tz1"], dock["Tz2"] });
            Assert.True(download);
            Assert.Equal(new object[] { 7, 1 }, server.Calls.Single(c => c.Key == "RemovePanelFromAG").Value);
        }
    }
}
