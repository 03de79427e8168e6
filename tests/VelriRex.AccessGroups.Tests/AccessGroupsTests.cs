using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Configuration.Tests;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.AccessGroups.Tests
{
    public class AccessGroupsTests
    {
        /// <summary>
        /// The screen as the shell opens it (its menu item's screen key, GetEditorForObject, LoadComplete) over the application server
        /// and the databases: a group is added, renamed and deleted; a blank name gets the screen's own message.
        /// </summary>
        [Fact]
        public void AGroupIsAddedRenamedAndDeletedAndABlankNameIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form())
            {
                var addIn = new AccessGroupsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (AccessGroupsView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                var name = (UltraTextEditor)typeof(AccessGroupsView).GetField("txtDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT Description FROM MAccGrp").Rows.Cast<DataRow>().Select(r => r[0]));

                view.HandleButtonClick("btnNew");
                name.Text = "Staff";
                name.DataBindings[0].WriteValue();
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("Staff", stored());
                name.Text = "Staff Day";
                name.DataBindings[0].WriteValue();
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("Staff Day", stored());
                name.Text = "";
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("Staff Day", stored());
                view.HandleButtonClick("CancelButton");
                view.HandleButtonClick("btnDelete");
                Assert.Equal("", stored());
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(Languages.LanguageLoader.GetText("AccessGroupsView_BlankName")));
            }
        }

        [Fact]
        public void AReaderFoundAndGivenAScheduleBringsItsPanelIntoTheGroupAndAPanelLeftWithoutOneLeaves()
        {
            // Leaving a panel goes to the application server (RemovePanelFromAG).
            using (new LiveServer())
            {
            DataTable details = Table(new[] { "Panel", "PnlNo", "Reader", "RdrNo", "TimeZone" },
                new object[] { "Lobby", 1, "Front Door", 1, 0 }, new object[] { "Lobby", 1, "Side Door", 2, 0 }, new object[] { "Dock", 2, "Back Door", 2, 0 });
            DataTable schedules = Table(new[] { "ValueMember", "DisplayMember" }, new object[] { 3, "Nights" }, new object[] { 4, "Always" });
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
            }
        }

        static DataTable Table(string[] columns, params object[][] rows)
        {
            var table = new DataTable("Table");
            for (int i = 0; i < columns.Length; i++)
                table.Columns.Add(columns[i], rows[0][i].GetType());
            foreach (object[] row in rows)
                table.Rows.Add(row);
            return table;
        }
    }
}
