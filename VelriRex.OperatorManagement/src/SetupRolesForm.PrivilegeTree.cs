/*
 * Builds and drives the role-privilege tree: it binds screens for one plugin assembly as root
 * nodes, loads their child objects on demand, and shows each node's access level as an image, a
 * checked option and a right-click menu. Screen and object levels are looked up in
 * tblAllScreenAndObjects by ScreenID and ScreenObjectID, where ScreenObjectID 0 marks the screen's
 * own row. Root levels use the option values 3 to 8, while child levels are the indexes 0 to 2 of
 * the child option list. The numeric node text picks which options a screen or its objects may
 * offer. The changedByUser flag is cleared while levels are set in code.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.OperatorManagement;
using VelriRex.Plugin.Interface;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Telratix.Common;
using Appearance = Infragistics.Win.Appearance;

namespace VelriRex.OperatorManagement
{
    public partial class SetupRolesForm : Form
    {
        #region *** Tree Events ***

        /// <summary>
        /// Right-click handler that selects the node under the pointer and shows either the root
        /// menu or the child menu, built from whatever options the two option lists hold at that
        /// moment.
        /// </summary>
        private void tvprivileges1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A form opened with the Disable screen level shows no menu at all.
                if (SecurityLevel.Equals((int)ScreenSecurityLevel.Disable))
                {
                    return;
                }

                // Hit-testing selects and activates the node before the menu is built, so the menu
                // handlers act on the clicked node rather than on the one selected earlier.
                UltraTreeNode selectedNode = tvprivileges1.GetNodeFromPoint(e.X, e.Y);
                if (selectedNode != null)
                {
                    selectedNode.Selected = true;
                    tvprivileges1.ActiveNode = selectedNode;
                    // The child list is refilled and filtered by screen key first, so the loop
                    // below only creates menu entries for options that survived the filter. For a
                    // child node the key is its parent's text; for a root it is its own.
                    if (opPrivilegeLevel != null && opPrivilegeLevel.Items.Count > 0)
                    {
                        cmstripChild.Items.Clear();
                        AddAllChildPrivilegeOptions();
                        ShowChildPrivilegeLevelControl(selectedNode.Parent == null ? selectedNode.Text : selectedNode.Parent.Text);

                        // Entries are matched by translated display text, so each menu item
                        // appears only if a list item with the same text exists, in list order.
                        foreach (ValueListItem lstItem in opPrivilegeLevel.Items)
                        {
                            if (lstItem.DisplayText.Equals(LanguageLoader.GetText("OperatorView_FullAccess")))
                            {
                                cmstripChild.Items.Add(LanguageLoader.GetText("OperatorView_FullAccess"),
                                    ImageLoader.GetImage("FullControl"),
                                    fullAccessMenuClick_Children);
                            }

                            if (lstItem.DisplayText.Equals(LanguageLoader.GetText("OperatorView_ReadOnly")))
                            {
                                cmstripChild.Items.Add(LanguageLoader.GetText("OperatorView_ReadOnly"),
                                    ImageLoader.GetImage("ViewOnly"),
                                    readOnlyMenuClick_Children);
                            }

                            if (lstItem.DisplayText.Equals(LanguageLoader.GetText("OperatorView_Hidden")))
                            {
                                cmstripChild.Items.Add(LanguageLoader.GetText("OperatorView_Hidden"),
                                    ImageLoader.GetImage("Hidden"),
                                    hiddenMenuClick_Children);
                            }
                        }
                    }

                    // Root nodes get the root menu and return early, so they never see the child
                    // menu built above. This list is not refilled here; it holds the options set
                    // by the last call to ShowParentPrivilegeLevelControl.
                    if (selectedNode.Parent == null)
                    {
                        if (opPrivilegeLevelControl != null && opPrivilegeLevelControl.Items.Count > 0)
                        {
                            // Cleared first so repeated right-clicks do not pile up duplicate
                            // entries.
                            cmstripParent.Items.Clear();

                                foreach (ValueListItem lstItem in opPrivilegeLevelControl.Items)
                                {
                                    if (lstItem.DisplayText.Equals(LanguageLoader.GetText("OperatorView_FullAccess")))
                                    {
                                        // The Full Access and Read Only entries carry an extra
                                        // label in brackets, and their handlers are the _Parent
                                        // variants, not the _Children ones.
                                        cmstripParent.Items.Add(
                                            LanguageLoader.GetText("OperatorView_FullAccess") + "(" +
                                            LanguageLoader.GetText("OperatorView_Apply_To_All_Children") + ")",
                                            ImageLoader.GetImage("FullControl"),
                                            fullAccessMenuClick_Parent);
                                    }

                                    if (lstItem.DisplayText.Equals(LanguageLoader.GetText("OperatorView_ReadOnly")))
                                    {
                                        cmstripParent.Items.Add(
                                            LanguageLoader.GetText("OperatorView_ReadOnly") + "(" +
                                            LanguageLoader.GetText("OperatorView_Apply_To_All_Children") + ")",
                                            ImageLoader.GetImage("ViewOnly"),
                                            readOnlyMenuClick_Parent);
                                    }

                                    if (lstItem.DisplayText.Equals(LanguageLoader.GetText("OperatorView_Create_Only")))
                                    {
                                        cmstripParent.Items.Add(
                                            LanguageLoader.GetText("OperatorView_Create_Only"),
                                            ImageLoader.GetImage("CreateOnly"),
                                            createOnlyMenuClick_Parent);
                                    }

                                    if (lstItem.DisplayText.Equals(LanguageLoader.GetText("OperatorView_Edit_Only")))
                                    {
                                        cmstripParent.Items.Add(LanguageLoader.GetText("OperatorView_Edit_Only"),
                                            ImageLoader.GetImage("EditOnly"),
                                            editOnlyMenuClick_Parent);
                                    }

                                    if (lstItem.DisplayText.Equals(
                                        LanguageLoader.GetText("OperatorView_Create_And_Edit_Only")))
                                    {
                                        cmstripParent.Items.Add(LanguageLoader.GetText("OperatorView_Create_And_Edit_Only"),
                                            ImageLoader.GetImage("CreateEditOnly"),
                                            createEditOnlyMenuClick_Parent);
                                    }

                                    if (lstItem.DisplayText.Equals(LanguageLoader.GetText("OperatorView_Disable")))
                                    {
                                        cmstripParent.Items.Add(LanguageLoader.GetText("OperatorView_Disable"),
                                            ImageLoader.GetImage("Disable"),
                                            disableMenuClick_Parent);
                                    }
                                }

                            // If no list item matched any known text, the root menu stays empty
                            // and nothing is shown, but the method still returns without falling
                            // back to the child menu.
                            if (cmstripParent.Items.Count > 0)
                            {
                                cmstripParent.Show(tvprivileges1, e.Location);
                            }

                            return;
                        }
                    }
                }

                // Also reached when no node is under the pointer or the child list is empty; in
                // that case any entries left from an earlier build are shown.
                if (cmstripChild.Items.Count > 0)
                {
                    cmstripChild.Show(tvprivileges1, e.Location);
                }

            }
        }

        #endregion

        /// <summary>
        /// Prepares the option controls and loads the stored level for the given node, telling
        /// child and root nodes apart by the runtime type name of the bound list object.
        /// </summary>
        private void LoadScreenValues(UltraTreeNode node)
        {
            Object nodeObj = node.ListObject;
            // If the node is child node
            if (nodeObj.GetType().Name == "ScreenObjectClass")
            {
                // Child node: the child list is enabled and brought in front of the root list, so
                // both lists can share one spot on the form.
                opPrivilegeLevel.Enabled = true;
                opPrivilegeLevel.BringToFront();

                AddAllChildPrivilegeOptions();
                // The parent's text is the filter key, so a child's options depend on its screen
                // and not on the object itself.
                ShowChildPrivilegeLevelControl(node.Parent.Text);

                LoadPrivilegeLevel((ScreenObjectClass)nodeObj);
            }

            // If the node is parent node
            if (nodeObj.GetType().Name == "ScreenClass")
            {
                // Both selections are cleared before reloading, so a level from the previously
                // shown node cannot stay checked if the lookup below finds nothing.
                opPrivilegeLevel.CheckedIndex = -1;
                opPrivilegeLevelControl.CheckedIndex = -1;
                opPrivilegeLevelControl.BringToFront();
                opPrivilegeLevelControl.Enabled = true;
                
                ShowParentPrivilegeLevelControl(node.Text);
                
                LoadScreenPrivilegeLevel((ScreenClass)nodeObj);
                Int32 screenID = Convert.ToInt32(((ScreenClass)nodeObj).ScreenID);
                // Screen objects are loaded only the first time a root node is opened; a node that
                // already has children keeps them and skips the database call.
                if (node.Nodes.Count == 0)
                {    
                        LoadScreenObjects(screenID, (ScreenClass)nodeObj);
                        // The loop visits the child nodes the root has once loading is done, and
                        // each gets an image from its stored level.
                        foreach (UltraTreeNode node1 in node.Nodes)
                        {
                            SetChildNodeImage(node.Text, node1);
                        }
              
                    node.ExpandAll();
                }

                node.Cells[2].Column.Visible = false;
            }
            // Column settings are applied through the first child node, and the columns they
            // change belong to the child layout. A node with no children hides only its own first
            // column.
            if (node.Nodes.Count > 0)
            {
                node.Nodes[0].Cells[0].Column.Visible = false;
                node.Nodes[0].Cells[1].Column.Visible = false;
                node.Nodes[0].Cells[2].Column.LayoutInfo.LabelPosition = NodeLayoutLabelPosition.Above;
                node.Nodes[0].Cells[2].Column.LayoutInfo.MinimumCellSize = new Size(280, 0);
                node.Nodes[0].Cells[3].Column.Visible = false;
                node.Nodes[0].Cells[4].Column.Visible = false;
                node.Nodes[0].Cells[5].Column.Visible = false;
            }
            else
            {
                node.Cells[0].Column.Visible = false;
            }
        }

        /// <summary>
        /// Sets the root option list to the screen's level: cached on the ScreenClass once read,
        /// otherwise taken from the screen's own row (ScreenObjectID 0).
        /// </summary>
        private void LoadScreenPrivilegeLevel(ScreenClass s)
        {
            // changedByUser is false only while the level is set in code here. If the lookup
            // throws, the exception is rethrown and the flag stays false.
            changedByUser = false;
            // A cached level or isScreenPrivLevelchanged skips the table lookup and selects the
            // item whose data value matches PrivilegeLevel.
            if (s.ReadFromDB || isScreenPrivLevelchanged)
                opPrivilegeLevelControl.CheckedItem = opPrivilegeLevelControl.ValueList.FindByDataValue(s.PrivilegeLevel);
            else
            {
                try
                {
                    int screenID = s.ScreenID;
                    s.NewScreenID = false;
                    DataRow[] rw = null;
                    if (tblAllScreenAndObjects != null)
                        rw = tblAllScreenAndObjects.Select("ScreenID = " + s.ScreenID + " AND ScreenObjectID = 0");
                    // The first matching row gives the level, which is cached on the ScreenClass
                    // and marked ReadFromDB, so the next visit takes the branch above.
                    if (rw != null && rw.Length > 0)
                    {
                        int securityLevel = Convert.ToInt32(rw[0]["SecurityLevel"]);
                        opPrivilegeLevelControl.CheckedItem = opPrivilegeLevelControl.ValueList.FindByDataValue(securityLevel);
                        s.PrivilegeLevel = securityLevel;
                        s.ReadFromDB = true;
                    }
                    else
                    {
                        // A screen without a stored row shows the first option and is flagged
                        // NewScreenID, keeping PrivilegeLevel as it was.
                        opPrivilegeLevelControl.CheckedIndex = 0;
                        s.NewScreenID = true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            changedByUser = true;
        }

        /// <summary>
        /// Same flow as LoadScreenPrivilegeLevel for a screen object, except the level is used as
        /// an index into the child list. For example, a stored level of 1 checks the second item,
        /// Read Only, when all three child items are present.
        /// </summary>
        private void LoadPrivilegeLevel(ScreenObjectClass s)
        {
            changedByUser = false;
            if (s.ReadFromDB || isScreenPrivLevelchanged)
            {
                opPrivilegeLevel.CheckedIndex = s.PrivilegeLevel;
            }
            else
            {
                try
                {
                    Int32 screenObjectID = s.ScreenObjectID;
                    Int32 screenID = s.ScreenID;
                    s.NewScreenObjectID = false;
                    DataRow[] rw = null;
                    // Objects are matched on both ScreenID and ScreenObjectID, so a level stored
                    // for one object never applies to another object of the same screen.
                    if (tblAllScreenAndObjects != null)
                        rw = tblAllScreenAndObjects.Select("ScreenID = " + s.ScreenID + " AND ScreenObjectID = " +
                                                           s.ScreenObjectID + "");
                    if (rw != null && rw.Length > 0)
                    {
                        int securityLevel = Convert.ToInt32(rw[0]["SecurityLevel"]);
                        opPrivilegeLevel.CheckedIndex = securityLevel;
                        s.PrivilegeLevel = securityLevel;
                        s.ReadFromDB = true;
                    }
                    else
                    {
                        // An object without a stored row is shown at index 0, Full Access, and
                        // flagged NewScreenObjectID.
                        opPrivilegeLevel.CheckedIndex = 0;
                        s.NewScreenObjectID = true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            changedByUser = true;
        }

        /// <summary>
        /// Reloads tblScreenObjects from the DataSet returned by the one-argument LoadScreenObjects
        /// and adds one ScreenObjectClass per row to the screen's _Screenobjects.
        /// </summary>
        private void LoadScreenObjects(Int32 ScreenID, ScreenClass s)
        {
            try
            {
                // Rows are cleared before the merge, so tblScreenObjects holds only the objects of
                // the screen loaded last.
                tblScreenObjects.Rows.Clear();
                DataSet ds = LoadScreenObjects(ScreenID);
                tblScreenObjects.Merge(ds.Tables[0], false);
                if (ds.Tables.Count > 0)
                {
                    // Translation fills LangObjectName; an empty translation falls back to
                    // ObjectName. Every new object starts at level 0.
                    LanguageLoader.TranslateTable(ds.Tables[0], string.Empty, "LangObjectName");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        s._Screenobjects.Add(new ScreenObjectClass(
                            Convert.ToInt32(dr["ScreenID"]),
                            Convert.ToInt32(dr["ScreenObjectID"]),
                            dr["LangObjectName"].ToString() == ""
                                ? dr["ObjectName"].ToString()
                                : dr["LangObjectName"].ToString(),
                            0));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gives a child node the image for its stored level, parsing the parent's text as the
        /// ScreenID and the child's text as the ScreenObjectID. Either text must be an integer or
        /// int.Parse throws.
        /// </summary>
        private void SetChildNodeImage(string parentNodeValue, UltraTreeNode childNode)
        {
            DataRow[] rw = null;
            if (tblAllScreenAndObjects != null)

                rw = tblAllScreenAndObjects.Select("ScreenID = " + int.Parse(parentNodeValue) + " AND ScreenObjectID = " +
                                                   int.Parse(childNode.Text) + "");
            if (rw != null && rw.Length > 0)
            {
                var j = int.Parse(rw[0]["SecurityLevel"].ToString());
                childNode.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(j);
            }
            else
            {
                // With no stored row, or no table at all, the child gets the level 0 image,
                // matching the default of Full Access used by LoadPrivilegeLevel.
                childNode.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(0);
            }
        }

        /// <summary>
        /// Maps a child level, which is the index in the child option list, to its image; any value
        /// other than 0, 1 or 2 returns null.
        /// </summary>
        private Image GetChildNodeImage(int privilegeLevel)
        {
            Image img = null;
            switch (privilegeLevel)
            {
                case 0:
                    img = ImageLoader.GetImage("FullControl");
                    break;
                case 1:
                    img = ImageLoader.GetImage("ViewOnly");
                    break;
                case 2:
                    img = ImageLoader.GetImage("Hidden");
                    break;
            }

            return img;
        }

        /// <summary>
        /// Maps a shifted root level to its image: 0 to 5 follow the root option order from Full
        /// Access to Disable, and 6 is the marker chosen by SetParentNodeProperties.
        /// </summary>
        private Image GetParentNodeImage(int privilegeLevel)
        {
            Image img = null;
            switch (privilegeLevel)
            {
                case 0:
                    img = ImageLoader.GetImage("FullControl");
                    break;
                case 1:
                    img = ImageLoader.GetImage("ViewOnly");
                    break;
                case 2:
                    img = ImageLoader.GetImage("CreateOnly");
                    break;
                case 3:
                    img = ImageLoader.GetImage("EditOnly");
                    break;
                case 4:
                    img = ImageLoader.GetImage("CreateEditOnly");
                    break;
                case 5:
                    img = ImageLoader.GetImage("Disable");
                    break;
                case 6:
                    img = ImageLoader.GetImage("FullControlWithChange");
                    break;
            }

            return img;
        }

        /// <summary>
        /// Rebinds the tree to the screens of one plugin assembly, then sets each root's image and
        /// level and selects the first node.
        /// </summary>
        private void LoadScreensToPrivilegeTreeByPluginAssembly(string pPluginAssembly)
        {
            // The tree is unbound first, so when no screen matches or dtScreens is null the tree
            // stays empty instead of showing another assembly's screens.
            tvprivileges1.DataSource = null;

            if (dtScreens != null)
            {

                // Single quotes are doubled for the DataTable filter syntax, and a null assembly
                // is matched as an empty string.
                DataRow[] drScreen = dtScreens.Select("PluginAssembly = '" + (pPluginAssembly ?? string.Empty).Replace("'", "''") + "'");
                if (drScreen.Length > 0)
                {
                    _screenviews = new ScreenViewList();
                    foreach (DataRow dr in drScreen)
                    {
                        ScreenClass v = new ScreenClass();
                        v.ScreenName = MiscUtils.CheckNull("ScreenName", dr);
                        v.ScreenID = Convert.ToInt32(dr["ScreenID"]);
                        // Every screen starts at level 0; SetParentNodeProperties overwrites this
                        // where a stored row exists.
                        v.PrivilegeLevel = 0;
                        _screenviews.Add(v);
                    }

                    // BeginUpdate and EndUpdate wrap the rebinding so the tree redraws once after
                    // the new list is bound.
                    tvprivileges1.BeginUpdate();
                    var bindingsource = new BindingSource();
                    bindingsource.DataSource = _screenviews;
                    tvprivileges1.DataSource = bindingsource;
                    tvprivileges1.EndUpdate();

                    if (tvprivileges1.Nodes.Count > 0)
                    {
                        // Root options are filled for the first node's key, matching the node that
                        // SelectDefaultPrivilegeNode activates at the end.
                        ShowParentPrivilegeLevelControl(tvprivileges1.Nodes[0].Text);
                    }

                    if (tblAllScreenAndObjects != null)
                    {
                        DataTable dtFiltered = null;
                        // Collects rows with level 1 or 2, the child Read Only and Hidden levels,
                        // so a Full Access screen with any restricted object can be marked.
                        DataRow[] fcRows = tblAllScreenAndObjects.Select(" SecurityLevel > 0 AND SecurityLevel < 3 ");
                        // CopyToDataTable throws on an empty sequence, so dtFiltered stays null
                        // when no rows match.
                        if (fcRows != null && fcRows.Length > 0)
                        {
                            dtFiltered = fcRows.CopyToDataTable();
                        }

                        foreach (UltraTreeNode node in tvprivileges1.Nodes)
                        {
                            SetParentNodeProperties(node, tblAllScreenAndObjects, dtFiltered);
                        }
                    }

                    // Column settings are applied to the root layout for every node, which makes
                    // column 1 the labelled column with a minimum width of 280.
                    foreach (var node in tvprivileges1.Nodes)
                    {
                        node.Cells[0].Column.Visible = false;
                        node.Cells[1].Column.LayoutInfo.LabelPosition = NodeLayoutLabelPosition.Above;
                        node.Cells[1].Column.LayoutInfo.MinimumCellSize = new Size(280, 0);
                        node.Cells[2].Column.Visible = false;
                        node.Cells[3].Column.Visible = false;
                        node.Cells[4].Column.Visible = false;
                    }

                    SelectDefaultPrivilegeNode();
                }
            }
        }

        /// <summary>
        /// Activates and selects the first root node after rebinding; ResetSelected runs first so
        /// the selection is set again from a clean state.
        /// </summary>
        private void SelectDefaultPrivilegeNode()
        {
            if (tvprivileges1 != null && tvprivileges1.Nodes.Count > 0)
            {
                tvprivileges1.Nodes[0].ResetSelected();
                tvprivileges1.ActiveNode = tvprivileges1.Nodes[0];
                tvprivileges1.ActiveNode.Selected = true;
            }
        }

        /// <summary>
        /// Sets a root node's cached level, image and text from the screen's own row. The stored
        /// level is shifted down by 3 for the image: 3 becomes 0 for Full Access and 8 becomes 5
        /// for Disable, while 0 stays 0.
        /// </summary>
        private void SetParentNodeProperties(UltraTreeNode node, DataTable pTblAllScreenAndObjects, DataTable pTblFieldChanged)
        {
            node.Cells[2].Column.Visible = false;
            node.Cells[3].Column.Visible = false;
            node.Cells[4].Column.Visible = false;

            if (pTblAllScreenAndObjects != null && pTblAllScreenAndObjects.Rows.Count > 0)
            {
                // Only the screen's own row (ScreenObjectID = 0) is selected, so item rows do not
                // supply the screen's level.
                DataRow[] rw = pTblAllScreenAndObjects.Select("ScreenID = " + int.Parse(node.Text) + " AND ScreenObjectID = 0");
                if (rw.Length > 0)
                {
                    var j = int.Parse(rw[0]["SecurityLevel"].ToString());
                    ScreenClass nodeItem = (ScreenClass)node.ListObject;
                    if (nodeItem != null) nodeItem.PrivilegeLevel = j;
                    
                    // The comparison below uses PrivilegeLevel, which still holds the unshifted
                    // stored value; only the image index is shifted.
                    j = j > 0 ? j - 3 : j;
                    // A Full Access screen that has any restricted object row gets image 6 and its
                    // text passed through GetFieldChangedParentNodeText with true. For example,
                    // stored level 3 plus one object row at level 1 gives image 6 instead of 0.
                    if (pTblFieldChanged != null 
                        && pTblFieldChanged.Rows.Count > 0 
                        && pTblFieldChanged.Select("ScreenID =" + int.Parse(node.Text)).Length > 0 
                        && nodeItem != null
                        && nodeItem.PrivilegeLevel == (int)ScreenSecurityLevel.FullAccess 
                        )
                    {
                        j = 6;
                        node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, true);
                    }
                    node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(j);
                }
                else
                {
                    // A screen with no stored row keeps level 0 on its ScreenClass and gets the
                    // Full Control image, with its text passed through
                    // GetFieldChangedParentNodeText with false.
                    node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, false);
                    node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(0);
                } 
            }
            else
            {
                node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, false);
                node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(0);
            }
        }

        /// <summary>
        /// DataSet variant of the method above with the same level shift and marker rule. It
        /// filters only on ScreenID, so the first row found for the screen sets the level,
        /// whichever object it belongs to.
        /// </summary>
        private void SetParentNodeProperties(UltraTreeNode node, DataSet d, DataSet dsFieldChanged)
        {
            node.Cells[2].Column.Visible = false;
            node.Cells[3].Column.Visible = false;
            node.Cells[4].Column.Visible = false;

            if (MiscUtils.GotData(d))
            {
                DataRow[] rw = d.Tables[0].Select("ScreenID = " + int.Parse(node.Text));
                if (rw.Length > 0)
                {
                    var j = int.Parse(rw[0]["SecurityLevel"].ToString());
                    ScreenClass nodeItem = (ScreenClass) node.ListObject;
                    if (nodeItem != null) nodeItem.PrivilegeLevel = j;

                    j = j > 0 ? j - 3 : j;
                    if (MiscUtils.GotData(dsFieldChanged) && dsFieldChanged.Tables[0].Select("ScreenID =" + int.Parse(node.Text)).Length > 0 && 
                        (nodeItem != null && nodeItem.PrivilegeLevel == (int)ScreenSecurityLevel.FullAccess)
                        )
                    {
                        j = 6;
                        node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, true);
                    }
                    node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(j);
                }
                else
                {
                    node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, false);
                    node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(0);
                }
            }
            else
            {
                node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, false);
                node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(0);
            }
        }

        /// <summary>
        /// Narrows the child option list for some screen keys; other keys keep all three items. It
        /// acts only when exactly three items are present, so it never removes items from a list it
        /// has already narrowed.
        /// </summary>
        private void ShowChildPrivilegeLevelControl(string key)
        {
            switch (key)
            {
                // Two removals at index 1 take out Read Only and then Hidden, which has moved into
                // index 1, leaving only Full Access.
                case "72":
                    {
                        if (opPrivilegeLevel.Items.Count.Equals(3))
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                opPrivilegeLevel.Items.RemoveAt(1);
                            }
                        }

                        break;
                    }
                // One removal at index 2 takes out Hidden, leaving Full Access and Read Only.
                case "6":
                    {
                        if (opPrivilegeLevel.Items.Count.Equals(3))
                        {
                            for (int i = 0; i < 1; i++)
                            {
                                opPrivilegeLevel.Items.RemoveAt(2);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Refills the root option list with the levels allowed for the screen key. The list is
        /// cleared first because the Add methods only append.
        /// </summary>
        private void ShowParentPrivilegeLevelControl(string key)
        {            
            opPrivilegeLevelControl.Items.Clear();
            switch (key)
            {
                case "17":
                case "24":
                    {
                        //Only Full Access
                        AddPartialParentPrivilegeOptions(true, false, false, false, false, false);
                        break;
                    }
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
                case "111":
                case "112":
                    {
                        //Only Full Access, Disable
                        AddPartialParentPrivilegeOptions(true, false, false, false, false, true);
                        break;
                    }
                case "101":
                case "105":
                    {
                        //Only Full Access, Disable
                        AddPartialParentPrivilegeOptions(true, false, false, false, false, true);
                        break;
                    }
                case "102":
                case "103":
                case "104":
                case "107":
                case "108":
                case "109":
                    {
                        //Only Full Access, Read Only, Disable
                        AddPartialParentPrivilegeOptions(true, true, false, false, false, true);
                        break;
                    }
                default:
                    {
                        //Full Access, Read Only, Create Only, Edit Only, Create And Edit Only, Disable
                        AddAllParentPrivilegeOptions();
                        break;
                    }
            }
        }

        /// <summary>
        /// Appends root options in the fixed order Full Access, Read Only, Disable, using the data
        /// values "3", "4" and "8" so they match AddAllParentPrivilegeOptions. Nothing is added
        /// while the tree has no nodes.
        /// </summary>
        private void AddPartialParentPrivilegeOptions(bool isOnlyFullAccess, bool isReadOnly, bool isCreateOnly, bool isEditOnly, bool isCreateEditOnly, bool isDisable)
        {
            if (tvprivileges1.Nodes.Count > 0)
            {                
                //Full Access
                if (isOnlyFullAccess)
                {
                    ValueListItem item = new ValueListItem();
                    Appearance app = new Appearance();
                    item.DataValue = 3.ToString();
                    item.DisplayText = LanguageLoader.GetText("OperatorView_FullAccess");
                    app.Image = ImageLoader.GetImage("FullControl");
                    item.Appearance = app;
                    opPrivilegeLevelControl.Items.Add(item);
                }

                //Read Only
                if (isReadOnly)
                {
                    ValueListItem item = new ValueListItem();
                    Appearance app = new Appearance();
                    item.DataValue = 4.ToString();
                    item.DisplayText = LanguageLoader.GetText("OperatorView_ReadOnly");
                    app.Image = ImageLoader.GetImage("ViewOnly");
                    item.Appearance = app;
                    opPrivilegeLevelControl.Items.Add(item);
                }

                //Disable
                if (isDisable)
                {
                    ValueListItem item = new ValueListItem();
                    Appearance app = new Appearance();
                    item.DataValue = 8.ToString();
                    item.DisplayText = LanguageLoader.GetText("OperatorView_Disable");
                    app.Image = ImageLoader.GetImage("Disable");
                    item.Appearance = app;
                    opPrivilegeLevelControl.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// Appends all six root options with data values "3" to "8" in order, which matches the
        /// minus 3 shift used by SetParentNodeProperties for images. Nothing is added while the
        /// tree has no nodes.
        /// </summary>
        private void AddAllParentPrivilegeOptions()
        {
            if (tvprivileges1.Nodes.Count > 0)
            {
                ValueListItem item = new ValueListItem();
                Appearance app = new Appearance();
                item.DataValue = 3.ToString();
                item.DisplayText = LanguageLoader.GetText("OperatorView_FullAccess");
                app.Image = ImageLoader.GetImage("FullControl");
                item.Appearance = app;
                opPrivilegeLevelControl.Items.Add(item);

                item = new ValueListItem();
                app = new Appearance();
                item.DataValue = 4.ToString();
                item.DisplayText = LanguageLoader.GetText("OperatorView_ReadOnly");
                app.Image = ImageLoader.GetImage("ViewOnly");
                item.Appearance = app;
                opPrivilegeLevelControl.Items.Add(item);

                item = new ValueListItem();
                app = new Appearance();
                item.DataValue = 5.ToString();
                item.DisplayText = LanguageLoader.GetText("OperatorView_Create_Only");
                app.Image = ImageLoader.GetImage("CreateOnly");
                item.Appearance = app;
                opPrivilegeLevelControl.Items.Add(item);

                item = new ValueListItem();
                app = new Appearance();
                item.DataValue = 6.ToString();
                item.DisplayText = LanguageLoader.GetText("OperatorView_Edit_Only");
                app.Image = ImageLoader.GetImage("EditOnly");
                item.Appearance = app;
                opPrivilegeLevelControl.Items.Add(item);

                item = new ValueListItem();
                app = new Appearance();
                item.DataValue = 7.ToString();
                item.DisplayText = LanguageLoader.GetText("OperatorView_Create_And_Edit_Only");
                app.Image = ImageLoader.GetImage("CreateEditOnly");
                item.Appearance = app;
                opPrivilegeLevelControl.Items.Add(item);

                item = new ValueListItem();
                app = new Appearance();
                item.DataValue = 8.ToString();
                item.DisplayText = LanguageLoader.GetText("OperatorView_Disable");
                app.Image = ImageLoader.GetImage("Disable");
                item.Appearance = app;
                opPrivilegeLevelControl.Items.Add(item);
            }
        }
        /// <summary>
        /// Rebuilds the three child options at indexes 0, 1 and 2, matching the levels that
        /// LoadPrivilegeLevel sets through CheckedIndex and that GetChildNodeImage maps to images.
        /// </summary>
        private void AddAllChildPrivilegeOptions()
        {
            opPrivilegeLevel.Items.Clear();

            Appearance app = new Appearance();
            ValueListItem item = new ValueListItem();
            item.DataValue = 0;
            item.DisplayText = LanguageLoader.GetText("OperatorView_FullAccess");
            app.Image = ImageLoader.GetImage("FullControl");
            item.Appearance = app;
            opPrivilegeLevel.Items.Insert(0, item);

            app = new Appearance();
            item = new ValueListItem();
            item.DataValue = "ValueListItem1";
            item.DisplayText = LanguageLoader.GetText("OperatorView_ReadOnly");
            app.Image = ImageLoader.GetImage("ViewOnly");
            item.Appearance = app;
            opPrivilegeLevel.Items.Insert(1, item);

            app = new Appearance();
            item = new ValueListItem();
            item.DataValue = "ValueListItem2";
            item.DisplayText = LanguageLoader.GetText("OperatorView_Hidden");
            app.Image = ImageLoader.GetImage("Hidden");
            item.Appearance = app;
            opPrivilegeLevel.Items.Insert(2, item);
        }

        /// <summary>
        /// Keeps only rows whose pluginAssembly is in the current operator's AuthorizedPlugins. The
        /// passed table is changed and returned.
        /// </summary>
        private DataTable CurrentUserPlugins(DataTable pDataTable)
        {
            foreach (DataRow dr in pDataTable.Rows)
            {
                if (
                    !ClientData.CurrentOperator.AuthorizedPlugins.Contains(
                        dr["pluginAssembly"].ToString()
                        )
                    )
                {
                    // Delete only marks an unchanged row as deleted, which lets the loop keep
                    // going over the same collection.
                    dr.Delete();
                }
            }
            // AcceptChanges removes the rows marked as deleted, so the returned table holds only
            // the authorized plugins.
            pDataTable.AcceptChanges();
            return pDataTable;
        }
    }
}
