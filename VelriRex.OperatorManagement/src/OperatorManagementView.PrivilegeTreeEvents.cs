/*
 * Drives the privilege tree of the operator screen, where top-level nodes are bound to ScreenClass
 * rows and their children to ScreenObjectClass rows. Selecting, expanding or collapsing a node
 * goes through LoadScreenValues, which fills one of two dropdowns: opPrivilegeLevelControl for a
 * screen node and opPrivilegeLevel for an object node. Both are filled with an option set chosen
 * by the screen node's text, and child rows are loaded from the database on first visit. A
 * right-click builds context menus from whatever those dropdowns hold at that moment.
 * SaveOperatorPrivileges later writes the levels held in _screenviews back through its
 * three-argument overload.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CardAccess;
using VelriRex.Messaging;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;

namespace VelriRex.OperatorManagement
{
	public partial class OperatorManagementView : Plugin.Common.PluginGridNoNameTabBase
    {
        #region Methods

        /// <summary>
        /// Changes the image of parent node. To reflect that the child node PriviledgeGrid level has been changed on the operator privilege screen.
        /// </summary>
        /// <param name="pParentNode">The p parent node.</param>
        private void ChangeParentMenuIconOnChildChanged(UltraTreeNode pParentNode)
        {
            // A null parent is the case for a node that has no parent, so there is nothing to
            // mark.
            if (pParentNode == null)
            {
                return;
            }

            // The marker is only managed when the parent is at full access; at any other level the
            // parent's text and image are left as they are.
            if ((((ScreenClass)pParentNode.ListObject).PrivilegeLevel) == (int)ScreenSecurityLevel.FullAccess)
            {
                // The text and image are first reset to the unmarked state (false, image 0), so
                // that a parent whose children have all gone back to level 0 loses an earlier
                // marker.
                pParentNode.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(pParentNode.Cells["ScreenName"].Text, false);
                pParentNode.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(0);

                // The first child with a level above 0 marks the parent and ends the loop. For
                // example, children at 0, 0 and 1 mark the parent, and children all at 0 leave it
                // reset.
                foreach (UltraTreeNode subnode in pParentNode.Nodes)
                {
                    if (((ScreenObjectClass)subnode.ListObject).PrivilegeLevel > 0)
                    {
                        pParentNode.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(pParentNode.Cells["ScreenName"].Text, true);
                        pParentNode.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(6);
                        break;
                    }
                }
            }
        }

        #endregion Methods

        #region Events

        #region ContextMenuStrip Objects Events

        private void fullAccessMenuClick_Parent(object sender, EventArgs e)
        {
            // Asks for confirmation first. If the dropdown already holds full access, assigning
            // the same value would not register as a change, so the ValueChanged handler is called
            // directly with null arguments to apply the level to the children anyway.
            if (System.Windows.Forms.MessageBox.Show(LanguageLoader.GetText(LanguageConstants.OperatorViewPrivilegeApplyToChilderen), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                if (opPrivilegeLevelControl.Value.NullableIntToInt() == (int)ScreenSecurityLevel.FullAccess)
                    opPrivilegeLevelControl_ValueChanged(null, null);
                else
                    opPrivilegeLevelControl.Value = (int)ScreenSecurityLevel.FullAccess;
        }

        private void readOnlyMenuClick_Parent(object sender, EventArgs e)
        {
            // Same pattern as full access: confirm, then either call the handler directly when the
            // value is unchanged or assign the new value.
            if (System.Windows.Forms.MessageBox.Show(LanguageLoader.GetText(LanguageConstants.OperatorViewPrivilegeApplyToChilderen), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                if (opPrivilegeLevelControl.Value.NullableIntToInt() == (int)ScreenSecurityLevel.ReadOnly)
                    opPrivilegeLevelControl_ValueChanged(null, null);
                else
                    opPrivilegeLevelControl.Value = (int)ScreenSecurityLevel.ReadOnly;
        }

        private void createOnlyMenuClick_Parent(object sender, EventArgs e)
        {
            // Unlike full access and read-only, these parent options ask for no confirmation and
            // only assign the value, so any follow-up work depends on the dropdown's ValueChanged
            // handler.
            opPrivilegeLevelControl.Value = (int)ScreenSecurityLevel.CreateOnly;
        }

        private void editOnlyMenuClick_Parent(object sender, EventArgs e)
        {
            opPrivilegeLevelControl.Value = (int)ScreenSecurityLevel.EditOnly;
        }

        private void createEditOnlyMenuClick_Parent(object sender, EventArgs e)
        {
            opPrivilegeLevelControl.Value = (int)ScreenSecurityLevel.CreateAndEditOnly;
        }

        private void disableMenuClick_Parent(object sender, EventArgs e)
        {
            opPrivilegeLevelControl.Value = (int)ScreenSecurityLevel.Disable;
        }

        private void fullAccessMenuClick_Children(object sender, EventArgs e)
        {
            // The numbers passed here follow the order in which AddAllChildPrivilegeOptions
            // inserts the child options: full access at 0, read-only at 1, hidden at 2.
            SetPrivilegelevelwithImage(0);
        }

        private void readOnlyMenuClick_Children(object sender, EventArgs e)
        {
            SetPrivilegelevelwithImage(1);
        }

        private void hiddenMenuClick_Children(object sender, EventArgs e)
        {
            SetPrivilegelevelwithImage(2);
        }

        #endregion ContextMenuStrip Objects Events

        private void tvprivileges1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-click builds a menu. Nothing is offered when the view as a whole or the
            // tree's field security is read-only.
            if (e.Button == MouseButtons.Right)
            {
                fieldSecurityComponent.GetFieldSecurityLevelForControl(tvprivileges1);

                if (base.SecurityLevel.Equals((int)ScreenSecurityLevel.ReadOnly) || fieldSecurityComponent.GetFieldSecurityLevelForControl(tvprivileges1) == FieldSecurityLevel.ReadOnly)
                    return;
                // The node under the pointer is selected and made active before the menu opens, so
                // the menu handlers act on that node.
                UltraTreeNode nodeClicked = this.tvprivileges1.GetNodeFromPoint(e.X, e.Y);
                if (nodeClicked != null)
                {
                    nodeClicked.Selected = true;
                    this.tvprivileges1.ActiveNode = nodeClicked;
                    // The child menu mirrors the child dropdown. The dropdown is refilled with all
                    // three options and then trimmed by the screen's key, which is the node's own
                    // text for a screen node or its parent's text for an object node.
                    if (opPrivilegeLevel != null && opPrivilegeLevel.Items.Count > 0)
                    {
                        cmstripChild.Items.Clear();
                        AddAllChildPrivilegeOptions();
                        ShowChildPrivilegeLevelControl(nodeClicked.Parent == null ? nodeClicked.Text : nodeClicked.Parent.Text);
                        // Menu items are matched to dropdown items by localized display text. An
                        // option only appears here if its text equals one of the three strings
                        // checked below.
                        foreach (Infragistics.Win.ValueListItem item in opPrivilegeLevel.Items)
                        {
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewFullAccess)))
                                cmstripChild.Items.Add(LanguageLoader.GetText(LanguageConstants.OperatorViewFullAccess), ImageLoader.GetImage(StatusImages.FullControl), new EventHandler(fullAccessMenuClick_Children));
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewReadOnly)))
                                cmstripChild.Items.Add(LanguageLoader.GetText(LanguageConstants.OperatorViewReadOnly), ImageLoader.GetImage(StatusImages.ViewOnly), new EventHandler(readOnlyMenuClick_Children));
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewHidden)))
                                cmstripChild.Items.Add(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewHidden), ImageLoader.GetImage(StatusImages.Hidden), new EventHandler(hiddenMenuClick_Children));
                        }
                    }
                    // A screen node gets the parent menu instead, built from the options last put
                    // into opPrivilegeLevelControl by ShowParentPrivilegeLevelControl. Only full
                    // access and read-only carry the "apply to all children" suffix, matching the
                    // handlers that ask for confirmation.
                    if (nodeClicked.Parent == null && opPrivilegeLevelControl != null && opPrivilegeLevelControl.Items.Count > 0)
                    {
                        cmstripParent.Items.Clear();
                        foreach (Infragistics.Win.ValueListItem item in opPrivilegeLevelControl.Items)
                        {
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewFullAccess)))
                                cmstripParent.Items.Add(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewFullAccess) + "(" + LanguageLoader.GetText(LanguageConstants.OperatorViewApplyToAllChildren) + ")", ImageLoader.GetImage(StatusImages.FullControl), new EventHandler(fullAccessMenuClick_Parent));
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewReadOnly)))
                                cmstripParent.Items.Add(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewReadOnly) + "(" + LanguageLoader.GetText(LanguageConstants.OperatorViewApplyToAllChildren) + ")", ImageLoader.GetImage(StatusImages.ViewOnly), new EventHandler(readOnlyMenuClick_Parent));
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewCreateOnly)))
                                cmstripParent.Items.Add(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewCreateOnly), ImageLoader.GetImage(StatusImages.CreateOnly), new EventHandler(createOnlyMenuClick_Parent));
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewEditOnly)))
                                cmstripParent.Items.Add(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewEditOnly), ImageLoader.GetImage(StatusImages.EditOnly), new EventHandler(editOnlyMenuClick_Parent));
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewCreateAndEditOnly)))
                                cmstripParent.Items.Add(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewCreateAndEditOnly), ImageLoader.GetImage(StatusImages.CreateEditOnly), new EventHandler(createEditOnlyMenuClick_Parent));
                            if (item.DisplayText.Equals(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewDisable)))
                                cmstripParent.Items.Add(VelriRex.Languages.LanguageLoader.GetText(LanguageConstants.OperatorViewDisable), ImageLoader.GetImage(StatusImages.Disable), new EventHandler(disableMenuClick_Parent));
                        }
                        if (cmstripParent.Items.Count > 0)
                            cmstripParent.Show(tvprivileges1, e.Location);
                        // Returning here keeps the child menu from also opening for a screen node.
                        return;
                    }
                }
                // Also reached when no node is under the pointer. In that case the child menu
                // keeps whatever items it was given on the previous right-click.
                if (cmstripChild.Items.Count > 0)
                    cmstripChild.Show(tvprivileges1, e.Location);
            }
        }

        private void tvprivileges1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            try
            {
                // LoadScreenValues fills the dropdowns and may load child rows. The change flag is
                // captured first and cleared afterwards if it was clear before, so merely moving
                // the selection does not leave the view marked as changed.
                Boolean isChanged = base.ChangesMade;
                foreach (UltraTreeNode node in e.NewSelections)
                {
                    LoadScreenValues(node);
                }
                if (!isChanged)
                    base.ResetChangesMade();
            }
            catch (Exception) { throw; }
        }

        private void tvprivileges1_BeforeExpand(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
        {
            try
            {
                // Loading on expand makes sure a screen's object rows exist before the node opens,
                // because they are only fetched when the node has no children yet.
                LoadScreenValues(e.TreeNode);
            }
            catch (Exception) { throw; }
        }

        private void tvprivileges1_ColumnSetGenerated(object sender, Infragistics.Win.UltraWinTree.ColumnSetGeneratedEventArgs e)
        {
            // Column 0 is hidden and column 1 is shown without a label and at least 450 wide.
            if (e.ColumnSet.Columns.Count > 0)
            {
                e.ColumnSet.Columns[0].Visible = false;
                e.ColumnSet.Columns[1].LayoutInfo.LabelPosition = NodeLayoutLabelPosition.None;
                e.ColumnSet.Columns[1].LayoutInfo.MinimumCellSize = new Size(450, 0);
            }
            e.ColumnSet.ColumnHeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            e.ColumnSet.ColumnHeaderAppearance.FontData.Name = "Arial";
            e.ColumnSet.ColumnHeaderAppearance.FontData.SizeInPoints = 9;
            e.ColumnSet.ColumnHeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            e.ColumnSet.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsVista;
            tvprivileges1.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
            e.ColumnSet.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            // Column captions are set by key from the language loader, so they follow the current
            // language; a column with any other key keeps its generated caption.
            string colKey = "";
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNodeColumn col in e.ColumnSet.Columns)
            {
                colKey = col.Key;
                if (colKey == ScreenPrivilegeColumns.ScreenName)
                    col.Text = LanguageLoader.GetText(LanguageConstants.StringScreenName);
                else if (colKey == ScreenPrivilegeColumns.PrivilegeLevel)
                    col.Text = LanguageLoader.GetText(LanguageConstants.StringPrivilege);
                else if (colKey == ScreenPrivilegeColumns.ObjectName)
                    col.Text = LanguageLoader.GetText(LanguageConstants.OperatorViewObjectName);
            }
        }

        private void tvprivileges1_AfterCollapse(object sender, NodeEventArgs e)
        {
            // The check compares only the simple type name, so object nodes are ignored and a
            // collapsed screen node is reselected and reloaded with both dropdowns cleared.
            if (((e.TreeNode.ListObject).GetType().Name) == "ScreenClass")
            {
                e.TreeNode.Selected = true;
                opPrivilegeLevel.CheckedIndex = -1;
                opPrivilegeLevelControl.CheckedIndex = -1;
                this.opPrivilegeLevelControl.BringToFront();
                LoadScreenValues(e.TreeNode);
            }
        }

        private void LoadScreenValues(UltraTreeNode node)
        {
            Object obj = node.ListObject;
            // An object node enables and shows the child dropdown, trims it by its parent's text
            // and loads the object's level. This requires every object node to have a parent node.
            if (obj.GetType().Name == typeof(ScreenObjectClass).Name)
            {
                this.opPrivilegeLevel.Enabled = true;
                this.opPrivilegeLevel.BringToFront();
                AddAllChildPrivilegeOptions();
                ShowChildPrivilegeLevelControl(node.Parent.Text);
                LoadPrivilegeLevel(((ScreenObjectClass)obj));
            }
            // A screen node clears both dropdown selections, shows the parent dropdown with the
            // option set for its text and loads the screen's own level.
            if ((obj.GetType().Name == typeof(ScreenClass).Name))
            {
                node.Selected = true;
                opPrivilegeLevel.CheckedIndex = -1;
                opPrivilegeLevelControl.CheckedIndex = -1;
                this.opPrivilegeLevelControl.BringToFront();
                this.opPrivilegeLevelControl.Enabled = true;
                ShowParentPrivilegeLevelControl(node.Text);
                LoadScreenPrivilegeLevel(((ScreenClass)obj));
                // Child rows are fetched only when the node has none yet. Each new child then gets
                // its image from the stored privilege, and the node is expanded so the children
                // are visible.
                Int32 screenID = Convert.ToInt32(((ScreenClass)obj).ScreenID);
                if (node.Nodes.Count == 0)
                {
                    LoadScreenObjects(screenID, (ScreenClass)obj);
                    foreach (UltraTreeNode subnode in node.Nodes)
                    {
                        SetChildNodeImage(node.Text, subnode);
                    }
                    node.ExpandAll();                   
                }
                // Hides the column behind cell 2 in the screen node's column set.
                node.Cells[2].Column.Visible = false;
            }
            // The layout of the first child's column set hides every column but cell 2, which is
            // shown without a label and at least 280 wide. A node without children hides its own
            // column 0 instead.
            if (node.Nodes.Count > 0)
            {
                node.Nodes[0].Cells[0].Column.Visible = false;
                node.Nodes[0].Cells[1].Column.Visible = false;
                node.Nodes[0].Cells[2].Column.LayoutInfo.LabelPosition = NodeLayoutLabelPosition.None;
                node.Nodes[0].Cells[2].Column.LayoutInfo.MinimumCellSize = new Size(280, 0);
                node.Nodes[0].Cells[3].Column.Visible = false;
                node.Nodes[0].Cells[4].Column.Visible = false;
                node.Nodes[0].Cells[5].Column.Visible = false;
            }
            else
                node.Cells[0].Column.Visible = false;
        }

        private void SetChildNodeImage(string parentNodeValue, UltraTreeNode childNode)
        {
            // Both node texts are parsed as integers, so the parent and child node text must be
            // numeric IDs; non-numeric text makes Int32.Parse throw.
            DataSet dsAdmin = LoadOperatorPrivileges(base.CurrentObjectId, Int32.Parse(parentNodeValue), Int32.Parse(childNode.Text));
            // The level comes from the SecurityLevel column of the first row of the first table.
            // With no row, the image for level 0 is used.
            if (dsAdmin != null && dsAdmin.Tables[0] != null && dsAdmin.Tables[0].Rows.Count > 0)
            {
                Int32 privilegeLevel = Int32.Parse(dsAdmin.Tables[0].Rows[0]["SecurityLevel"].ToString());
                childNode.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(privilegeLevel);
            }
            else
                childNode.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(0);
        }

        /// <summary>
        /// Adds all privilege level options to parent privilege level dropdown
        /// </summary>
        private void AddAllParentPrivilegeOptions()
        {
            // Appends all six parent options in a fixed order, each with the enum value as a
            // string for DataValue and a matching image. The list is not cleared here;
            // ShowParentPrivilegeLevelControl clears it before calling.
            Infragistics.Win.ValueListItem item = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            item.DataValue = ((int)ScreenSecurityLevel.FullAccess).ToString();
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewFullAccess);
            appearance.Image = ImageLoader.GetImage(StatusImages.FullControl);
            item.Appearance = appearance;
            opPrivilegeLevelControl.Items.Add(item);
            item = new Infragistics.Win.ValueListItem();
            appearance = new Infragistics.Win.Appearance();
            item.DataValue = ((int)ScreenSecurityLevel.ReadOnly).ToString();
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewReadOnly);
            appearance.Image = ImageLoader.GetImage(StatusImages.ViewOnly);
            item.Appearance = appearance;
            opPrivilegeLevelControl.Items.Add(item);
            item = new Infragistics.Win.ValueListItem();
            appearance = new Infragistics.Win.Appearance();
            item.DataValue = ((int)ScreenSecurityLevel.CreateOnly).ToString();
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewCreateOnly);
            appearance.Image = ImageLoader.GetImage(StatusImages.CreateOnly);
            item.Appearance = appearance;
            opPrivilegeLevelControl.Items.Add(item);
            item = new Infragistics.Win.ValueListItem();
            appearance = new Infragistics.Win.Appearance();
            item.DataValue = ((int)ScreenSecurityLevel.EditOnly).ToString();
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewEditOnly);
            appearance.Image = ImageLoader.GetImage(StatusImages.EditOnly);
            item.Appearance = appearance;
            opPrivilegeLevelControl.Items.Add(item);
            item = new Infragistics.Win.ValueListItem();
            appearance = new Infragistics.Win.Appearance();
            item.DataValue = ((int)ScreenSecurityLevel.CreateAndEditOnly).ToString();
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewCreateAndEditOnly);
            appearance.Image = ImageLoader.GetImage(StatusImages.CreateEditOnly);
            item.Appearance = appearance;
            opPrivilegeLevelControl.Items.Add(item);
            item = new Infragistics.Win.ValueListItem();
            appearance = new Infragistics.Win.Appearance();
            item.DataValue = ((int)ScreenSecurityLevel.Disable).ToString();
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewDisable);
            appearance.Image = ImageLoader.GetImage(StatusImages.Disable);
            item.Appearance = appearance;
            opPrivilegeLevelControl.Items.Add(item);
        }

        /// <summary>
        /// Adds part of privilege level options to parent privilege level dropdown
        /// </summary>
        private void AddPartialParentPrivilegeOptions(bool isOnlyFullAccess, bool isReadOnly, bool isCreateOnly, bool isEditOnly, bool isCreateEditOnly, bool isDisable)
        {
            // Options are appended in the order full access, read-only, disable, each only when
            // its flag is set. For example, flags (true, true, false, false, false, true) give
            // three items.
            Infragistics.Win.ValueListItem item = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            if (isOnlyFullAccess)
            {
                item.DataValue = ((int)ScreenSecurityLevel.FullAccess).ToString();
                item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewFullAccess);
                appearance.Image = ImageLoader.GetImage(StatusImages.FullControl);
                item.Appearance = appearance;
                opPrivilegeLevelControl.Items.Add(item);
            }
            if (isReadOnly)
            {
                item = new Infragistics.Win.ValueListItem();
                appearance = new Infragistics.Win.Appearance();
                item.DataValue = ((int)ScreenSecurityLevel.ReadOnly).ToString();
                item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewReadOnly);
                appearance.Image = ImageLoader.GetImage(StatusImages.ViewOnly);
                item.Appearance = appearance;
                opPrivilegeLevelControl.Items.Add(item);
            }
            if (isDisable)
            {
                item = new Infragistics.Win.ValueListItem();
                appearance = new Infragistics.Win.Appearance();
                item.DataValue = ((int)ScreenSecurityLevel.Disable).ToString();
                item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewDisable);
                appearance.Image = ImageLoader.GetImage(StatusImages.Disable);
                item.Appearance = appearance;
                opPrivilegeLevelControl.Items.Add(item);
            }
        }

        /// <summary>
        /// Adds all child privilege level options to child privilege level dropdown
        /// </summary>
        private void AddAllChildPrivilegeOptions()
        {
            // The list is cleared and the three child options are inserted at positions 0, 1 and
            // 2. ShowChildPrivilegeLevelControl and the child menu handlers rely on this order.
            opPrivilegeLevel.Items.Clear();
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem item = new Infragistics.Win.ValueListItem();
            item.DataValue = 0;
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewFullAccess);
            appearance.Image = ImageLoader.GetImage(StatusImages.FullControl);
            item.Appearance = appearance;
            opPrivilegeLevel.Items.Insert(0, item);
            appearance = new Infragistics.Win.Appearance();
            item = new Infragistics.Win.ValueListItem();
            item.DataValue = "ValueListItem1";
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewReadOnly);
            appearance.Image = ImageLoader.GetImage(StatusImages.ViewOnly);
            item.Appearance = appearance;
            opPrivilegeLevel.Items.Insert(1, item);
            appearance = new Infragistics.Win.Appearance();
            item = new Infragistics.Win.ValueListItem();
            item.DataValue = "ValueListItem2";
            item.DisplayText = LanguageLoader.GetText(LanguageConstants.OperatorViewHidden);
            appearance.Image = ImageLoader.GetImage(StatusImages.Hidden);
            item.Appearance = appearance;
            opPrivilegeLevel.Items.Insert(2, item);
        }

        /// <summary>
        /// Shows child privilege level options in child privilege level dropdown
        /// </summary>
        private void ShowChildPrivilegeLevelControl(string key)
        {
            // Trimming is applied only while the list still has all three items, so calling this
            // twice does not remove more. Any key not listed leaves all three options.
            switch (key)
            {
                //No hidden privilege for Screen Objects
                case "72":
                    {
                        // Removing index 1 twice drops read-only and then hidden, leaving only
                        // full access.
                        if (opPrivilegeLevel.Items.Count.Equals(3))
                        {
                            for (int i = 0; i < 2; i++)
                                opPrivilegeLevel.Items.RemoveAt(1);
                        }
                        break;
                    }
                case "6":
                    {
                        // Removing index 2 once drops hidden, leaving full access and read-only.
                        if (opPrivilegeLevel.Items.Count.Equals(3))
                        {
                            for (int i = 0; i < 1; i++)
                                opPrivilegeLevel.Items.RemoveAt(2);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows parent privilege level options in parent privilege level dropdown
        /// </summary>
        private void ShowParentPrivilegeLevelControl(string key)
        {
            //No Hidden privilege for any Screen
            opPrivilegeLevelControl.Items.Clear();
            // The key is the screen node's text. For example, "24" gives full access only, "40"
            // gives full access and disable, "102" gives full access, read-only and disable, and
            // any unlisted key gets all six options.
            switch (key)
            {
                case "17":
                case "24":
                    AddPartialParentPrivilegeOptions(true, false, false, false, false, false);
                    break;
                case "6":
                case "13":
                case "22":
                case "26":
                case "27":
                case "34":
                case "35":
                case "36":
                case "40":
                case "41":
                case "42":
                case "43":
                case "45":
                case "46":
                case "47":
                case "48":
                case "51":
                case "52":
                case "62":
                case "63":
                case "64":
                case "65":
                case "66":
                case "67":
                case "68":
                case "69":
                case "71":
                case "72":
                case "75":
                case "76":
                case "77":
                case "78":
                case "80":
                case "81":
                case "82":
                case "83":
                case "84":
                case "85":
                case "106":
                case "110":
                    AddPartialParentPrivilegeOptions(true, false, false, false, false, true);
                    break;
                case "101":
                case "105":
                    AddPartialParentPrivilegeOptions(true, false, false, false, false, true);
                    break;
                case "102":
                case "103":
                case "104":
                case "107":
                case "108":
                case "109":
                    {
                        AddPartialParentPrivilegeOptions(true, true, false, false, false, true);
                        break;
                    }
                default: AddAllParentPrivilegeOptions(); break;
            }
        }

        /// <summary>
        /// Inserts Operator's Privileges into the database
        /// </summary>
        private void SaveOperatorPrivileges()
        {
            //Always ensure new and changed privilege is getting saved.
            Int32 sscreenId = 0;
            // Screens and their objects are walked in list order. Each object is written before
            // its screen, and the screen row itself is written with object ID 0.
            Int32 screenObjectId = 0;
            Int32 privilegeLevel = 0;
            try
            {
                if (_screenviews != null && _screenviews.Count > 0)
                {
                    for (Int32 index = 0; index < _screenviews.Count; index++)
                    {
                        if (_screenviews[index]._Screenobjects.Count > 0)
                        {
                            for (Int32 indexobjects = 0; indexobjects < _screenviews[index]._Screenobjects.Count; indexobjects++)
                            {
                                // An object is written when the whole view is new or a screen
                                // level changed, or when the object was read from the database or
                                // has a new ID.
                                if ((NewPriviledge || _screenviews[index]._Screenobjects[indexobjects].ReadFromDB || _screenviews[index]._Screenobjects[indexobjects].NewScreenObjectID || isScreenPrivLevelchanged))
                                {
                                    sscreenId = _screenviews[index]._Screenobjects[indexobjects].ScreenID;
                                    screenObjectId = _screenviews[index]._Screenobjects[indexobjects].ScreenObjectID;
                                    if (screenObjectId <= 0)
                                    {
                                        // An object ID of zero or below is saved with its level plus three;
                                        // for example a level of 0 is saved as level 3.
                                        privilegeLevel = _screenviews[index]._Screenobjects[indexobjects].PrivilegeLevel + 3;
                                    }
                                    else
                                    {
                                        privilegeLevel = _screenviews[index]._Screenobjects[indexobjects].PrivilegeLevel;
                                    }
                                    SaveOperatorPrivileges(sscreenId, screenObjectId, privilegeLevel);
                                    //Save each single  screenobject privilege                                    
                                }

                            }
                        }
                        // The screen row uses the same rule as its objects, with the screen's own
                        // flags.
                        if ((NewPriviledge || _screenviews[index].ReadFromDB || _screenviews[index].NewScreenID || isScreenPrivLevelchanged))
                        {
                            sscreenId = _screenviews[index].ScreenID;
                            // A level above 0 is written as it is, while 0 or below gets three
                            // added. For example, level 1 is written as 1 and level 0 is written
                            // as 3.
                            privilegeLevel = _screenviews[index].PrivilegeLevel > 0 ? _screenviews[index].PrivilegeLevel : _screenviews[index].PrivilegeLevel + 3;
                            SaveOperatorPrivileges(sscreenId, 0, privilegeLevel);
                        }
                    }
                }
                // After saving, both dropdowns lose their selection and the parent dropdown is
                // left in front but disabled until a node is loaded again.
                opPrivilegeLevel.CheckedIndex = -1;
                opPrivilegeLevelControl.CheckedIndex = -1;
                this.opPrivilegeLevelControl.BringToFront();
                this.opPrivilegeLevelControl.Enabled = false;
            }
            catch (Exception) { throw; }
        }

        #endregion Events
    }
}
