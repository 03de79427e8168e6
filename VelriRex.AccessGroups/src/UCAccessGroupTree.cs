using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>
    /// The readers of an access group: a tree of the panels and their readers (rows of the details
    /// table: Panel, PnlNo, Reader, RdrNo, TimeZone) and the time schedule of the selected reader, or
    /// of every reader of the selected panel. The group's rows (AccGrp: PnlRef, Tz1..Tz16, the
    /// schedule of reader N in TzN) are read by LoadTree and written by SaveTree.
    /// </summary>
    public class UCAccessGroupTree : UserControl
    {
        public delegate void SetChangesMadeType();

        private const int ReadersPerPanel = 16;
        private readonly UltraTree tree = new UltraTree { Dock = DockStyle.Fill, HideSelection = false };
        private readonly UltraLabel lblPanelReader = new UltraLabel { Dock = DockStyle.Top, Height = 18 };
        private readonly Panel pnlSchedule = new Panel { Dock = DockStyle.Top, Height = 27 };
        private readonly UltraLabel lblSchedule = new UltraLabel { Location = new Point(0, 5), AutoSize = true };
        private readonly UltraComboEditor cboSchedule = new UltraComboEditor { Location = new Point(120, 2), Width = 220 };
        private DataTable details;
        private bool loading;

        /// <summary>Called when the operator changes a reader's schedule.</summary>
        public SetChangesMadeType SetChangesMade;
        public event MouseEventHandler OnTreeViewMouseDown;

        public UCAccessGroupTree()
        {
            pnlSchedule.Controls.AddRange(new Control[] { lblSchedule, cboSchedule });
            Controls.AddRange(new Control[] { tree, lblPanelReader, pnlSchedule });
            tree.AfterSelect += (s, e) => ShowSelectedSchedule();
            tree.MouseDown += (s, e) => { if (OnTreeViewMouseDown != null) OnTreeViewMouseDown(tree, e); };
            cboSchedule.ValueChanged += (s, e) => SetSelectedSchedule();
        }

        public int SecurityLevel { get; set; }
        public bool ChangesMade { get; set; }
        public int TotalReaders { get; set; }
        public int UsedReaders { get; set; }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            tree.ContextMenuStrip = ContextMenuStrip;
        }

        #region loading and saving

        /// <summary>
        /// Shows the readers of agData with the schedules that the group rows (or a template of the
        /// same form) give them; tzData lists the schedules (ValueMember, DisplayMember).
        /// </summary>
        public void LoadTree(DataTable agData, DataTable tzData, DataTable accessGroups, string panelReaderCaption, string timeScheduleCaption)
        {
            loading = true;
            details = agData;
            lblPanelReader.Text = panelReaderCaption;
            lblSchedule.Text = timeScheduleCaption;
            cboSchedule.Items.Clear();
            if (tzData != null)
                foreach (DataRow row in tzData.Rows)
                    cboSchedule.Items.Add(MiscUtils.CheckIntNull("ValueMember", row), MiscUtils.CheckNull("DisplayMember", row));
            if (cboSchedule.ValueList.FindByDataValue(0) == null)
                cboSchedule.Items.Insert(0, new Infragistics.Win.ValueListItem(0, string.Empty));
            tree.BeginUpdate();
            tree.Nodes.Clear();
            if (details != null)
            {
                foreach (DataRow row in details.Rows)
                    row["TimeZone"] = 0;
                if (accessGroups != null)
                    foreach (DataRow group in accessGroups.Rows)
                        if (group.RowState != DataRowState.Deleted)
                            for (int reader = 1; reader <= ReadersPerPanel; reader++)
                            {
                                int schedule = MiscUtils.CheckIntNull("Tz" + reader, group);
                                DataRow detail = schedule == 0 ? null : details.Select("PnlNo=" + MiscUtils.CheckIntNull("PnlRef", group) + " and RdrNo=" + reader).FirstOrDefault();
                                if (detail != null)
                                    detail["TimeZone"] = schedule;
                            }
                foreach (DataRow row in details.Rows)
                {
                    int panel = MiscUtils.CheckIntNull("PnlNo", row);
                    UltraTreeNode panelNode = tree.GetNodeByKey("P" + panel) ?? tree.Nodes.Add("P" + panel, MiscUtils.CheckNull("Panel", row));
                    panelNode.Nodes.Add(new UltraTreeNode("P" + panel + "R" + MiscUtils.CheckIntNull("RdrNo", row), string.Empty) { Tag = row });
                }
            }
            tree.EndUpdate();
            UpdateNodes();
            ChangesMade = false;
            loading = false;
            ShowSelectedSchedule();
        }

        /// <summary>Writes the readers' schedules into the group rows: a new row for a panel that gets its first reader.</summary>
        public void SaveTree(DataTable accessGroups, int accessGroupNo, ref bool downloadRequired)
        {
            if (details == null || accessGroups == null)
                return;
            foreach (DataRow row in details.Rows)
            {
                int panel = MiscUtils.CheckIntNull("PnlNo", row), schedule = MiscUtils.CheckIntNull("TimeZone", row);
                string column = "Tz" + MiscUtils.CheckIntNull("RdrNo", row);
                DataRow group = accessGroups.Select("PnlRef=" + panel).FirstOrDefault();
                if (group != null)
                {
                    if (MiscUtils.CheckIntNull(column, group) != schedule)
                    {
                        group[column] = schedule;
                        downloadRequired = true;
                    }
                }
                else if (schedule > 0)
                {
                    group = accessGroups.NewRow();
                    group["PnlRef"] = panel;
                    group["AgNo"] = accessGroupNo;
                    group["caObjectId"] = Guid.NewGuid();
                    for (int reader = 1; reader <= ReadersPerPanel; reader++)
                        group["Tz" + reader] = 0;
                    group[column] = schedule;
                    accessGroups.Rows.Add(group);
                    downloadRequired = true;
                }
            }
        }

        /// <summary>A panel whose readers all lost their schedule leaves the group (its row and, on the server, its access).</summary>
        public void RemovePanelFromAG(DataTable accessGroups, int accessGroupNo, ref bool downloadRequired)
        {
            if (accessGroups == null)
                return;
            foreach (DataRow group in accessGroups.Select())
            {
                if (Enumerable.Range(1, ReadersPerPanel).Any(reader => MiscUtils.CheckIntNull("Tz" + reader, group) != 0))
                    continue;
                downloadRequired = true;
                int panel = MiscUtils.CheckIntNull("PnlRef", group);
                accessGroups.Rows.Remove(group);
                ClientData.RemovePanelFromAG(accessGroupNo, panel);
            }
        }

        #endregion

        #region the selected reader

        private DataRow[] SelectedReaders()
        {
            UltraTreeNode node = tree.ActiveNode;
            if (node == null)
                return new DataRow[0];
            if (node.Tag is DataRow)
                return new[] { (DataRow)node.Tag };
            return node.Nodes.Cast<UltraTreeNode>().Select(n => (DataRow)n.Tag).ToArray();
        }

        private void ShowSelectedSchedule()
        {
            DataRow[] readers = SelectedReaders();
            bool old = loading;
            loading = true;
            cboSchedule.Value = readers.Length > 0 && readers.All(r => MiscUtils.CheckIntNull("TimeZone", r) == MiscUtils.CheckIntNull("TimeZone", readers[0]))
                ? (object)MiscUtils.CheckIntNull("TimeZone", readers[0]) : null;
            loading = old;
            SetAGTreePriv();
        }

        private void SetSelectedSchedule()
        {
            if (loading || cboSchedule.Value == null)
                return;
            int schedule = Convert.ToInt32(cboSchedule.Value);
            bool changed = false;
            foreach (DataRow reader in SelectedReaders())
                if (MiscUtils.CheckIntNull("TimeZone", reader) != schedule)
                {
                    reader["TimeZone"] = schedule;
                    changed = true;
                }
            if (!changed)
                return;
            UpdateNodes();
            ChangesMade = true;
            if (SetChangesMade != null)
                SetChangesMade();
        }

        /// <summary>The readers' texts (with their schedule) and the counts of readers and of readers in use.</summary>
        private void UpdateNodes()
        {
            TotalReaders = UsedReaders = 0;
            foreach (UltraTreeNode panelNode in tree.Nodes)
                foreach (UltraTreeNode node in panelNode.Nodes)
                {
                    DataRow row = (DataRow)node.Tag;
                    int schedule = MiscUtils.CheckIntNull("TimeZone", row);
                    Infragistics.Win.ValueListItem item = schedule > 0 ? cboSchedule.ValueList.FindByDataValue(schedule) : null;
                    node.Text = MiscUtils.CheckNull("Reader", row) + (schedule > 0 ? " - " + (item != null ? item.DisplayText : schedule.ToString()) : string.Empty);
                    TotalReaders++;
                    if (schedule > 0)
                        UsedReaders++;
                }
        }

        public int GetTimeZoneNumber()
        {
            DataRow reader = tree.ActiveNode == null ? null : tree.ActiveNode.Tag as DataRow;
            return reader == null ? 0 : MiscUtils.CheckIntNull("TimeZone", reader);
        }

        public void GetPanelReaderNumber(ref int pnlNo, ref int rdrNo)
        {
            DataRow reader = tree.ActiveNode == null ? null : tree.ActiveNode.Tag as DataRow;
            if (reader == null)
                return;
            pnlNo = MiscUtils.CheckIntNull("PnlNo", reader);
            rdrNo = MiscUtils.CheckIntNull("RdrNo", reader);
        }

        public string GetReaderName()
        {
            DataRow reader = tree.ActiveNode == null ? null : tree.ActiveNode.Tag as DataRow;
            return reader == null ? null : MiscUtils.CheckNull("Reader", reader);
        }

        /// <summary>Selects the next panel or reader (after the selected one, from the top again) whose text holds the search text.</summary>
        public void FocusOnTreeNode(string text)
        {
            UltraTreeNode[] nodes = tree.Nodes.Cast<UltraTreeNode>().SelectMany(p => new[] { p }.Concat(p.Nodes.Cast<UltraTreeNode>())).ToArray();
            int start = Array.IndexOf(nodes, tree.ActiveNode) + 1;
            UltraTreeNode found = nodes.Skip(start).Concat(nodes.Take(start)).FirstOrDefault(n => n.Text.ToLower().Contains(text.ToLower()));
            if (found == null)
                return;
            found.EnsureVisible();
            tree.ActiveNode = found;
            tree.Focus();
        }

        /// <summary>A right click selects the node under the mouse (or none).</summary>
        public void ClearSelectedNodes(MouseEventArgs e)
        {
            tree.ActiveNode = tree.GetNodeFromPoint(e.Location);
        }

        public void SetCellTextSelectAllOnFocus()
        {
            cboSchedule.SelectAll();
        }

        /// <summary>The menu of the Panel/Reader header: expand or collapse every panel.</summary>
        public void ShowPanelViewToolMenu(Control control, Point location)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(LanguageLoader.GetText("String_Expand_All", "Expand All"), null, (s, e) => tree.ExpandAll());
            menu.Items.Add(LanguageLoader.GetText("String_Collapse_All", "Collapse All"), null, (s, e) => tree.CollapseAll());
            menu.Show(control, location);
        }

        /// <summary>The operator's level for the tree: full access (screen or field level) edits the schedules; hidden hides them.</summary>
        public void SetAGTreePriv()
        {
            cboSchedule.Enabled = tree.ActiveNode != null && (SecurityLevel == (int)ScreenSecurityLevel.FullAccess || SecurityLevel == (int)FieldSecurityLevel.FullAccess);
            pnlSchedule.Visible = SecurityLevel != (int)FieldSecurityLevel.Hidden;
        }

        #endregion
    }
}
