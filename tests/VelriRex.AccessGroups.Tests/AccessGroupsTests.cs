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

        /// <summary>
        /// The screen in the shell's editor frame: renames typed one after another into the name box, each saved with the frame's Save
        /// tool, the focus staying in the box, are each stored.
        /// </summary>
        [Fact]
        public void RenamesSavedOneAfterAnotherWithTheToolbarWhileTheNameBoxKeepsTheFocusAreEachStored()
        {
            using (new LiveServer())
            using (var form = new Form())
            {
                var addIn = new AccessGroupsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (AccessGroupsView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out string category, out _, 3);
                form.Controls.Add(new Shell.EmbeddedEditorDisplay(view, category) { Dock = DockStyle.Fill });
                form.Show();
                view.LoadComplete("", null);
                var name = (UltraTextEditor)typeof(AccessGroupsView).GetField("txtDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                ToolStripItem save = form.Controls[0].Controls.OfType<Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea>()
                    .SelectMany(a => a.Controls.OfType<ToolStrip>()).SelectMany(s => s.Items.Cast<ToolStripItem>())
                    .Single(i => i.Text == Languages.LanguageLoader.GetText("String_Toolbar_SaveShortCut"));
                Func<string, object> typeAndSave = text =>
                {
                    name.Text = text;
                    save.PerformClick();
                    return LiveServer.Rows("SELECT Description FROM MAccGrp").Rows[0][0];
                };

                view.HandleButtonClick("btnNew");
                name.Focus();
                try { Assert.Equal(new object[] { "Visitors", "Visitors Day", "Visitors Night" }, new[] { "Visitors", "Visitors Day", "Visitors Night" }.Select(typeAndSave).ToArray()); }
                finally { view.HandleButtonClick("btnDelete"); }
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

        /// <summary>
        /// A schedule of the operator's partitions (the screen's schedule list) is given to a reader of a new group and saved in
        /// the group's row for the reader's panel.
        /// </summary>
        [Fact]
        public void AReaderOfANewGroupIsGivenAScheduleFromTheScreensList()
        {
            using (new LiveServer())
            using (var form = new Form())
            {
                LiveServer.Rows("INSERT INTO MTimezon (TzNum, Description, caObjectID) VALUES (23, 'Late shift', '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0076'); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0076', '" + KnownObjects.Constants.ADMIN_PARTITION_ID + "'); " +
                    "INSERT INTO Panel (PnlNo, PanelName, PanelType) VALUES (76, 'Group panel', 1); INSERT INTO Reader (PnlRef, RdrNo, ReaderName, caObjectID) VALUES (76, 2, 'Store door', '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0077'); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E0077', '" + KnownObjects.Constants.ADMIN_PARTITION_ID + "'); SELECT 1");
                var addIn = new AccessGroupsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (AccessGroupsView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                view.HandleButtonClick("btnNew");
                var name = (UltraTextEditor)typeof(AccessGroupsView).GetField("txtDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                name.Text = "Stores";
                name.DataBindings[0].WriteValue();
                var tree = (UCAccessGroupTree)typeof(AccessGroupsView).GetField("ucAccessGroupTree1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                var schedule = (UltraComboEditor)typeof(UCAccessGroupTree).GetField("cboSchedule", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);
                tree.FocusOnTreeNode("store door");
                schedule.SelectedIndex = schedule.Items.Cast<Infragistics.Win.ValueListItem>().ToList().FindIndex(i => i.DisplayText == "Late shift");
                view.HandleButtonClick("AcceptButton");
                Assert.Equal(23, Convert.ToInt32(LiveServer.Rows("SELECT a.Tz2 FROM AccGrp a INNER JOIN MAccGrp m ON m.AgrpNo = a.AgNo WHERE m.Description = 'Stores' AND a.PnlRef = 76").Rows[0][0]));
                view.HandleButtonClick("btnDelete");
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
