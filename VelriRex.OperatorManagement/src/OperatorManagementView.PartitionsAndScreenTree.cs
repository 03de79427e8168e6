/*
 * Binds the operator editor controls to the write dataset and fills the two partition grids and
 * the screen privilege tree that depend on the loaded operator. SetDataBindings drives a full
 * refresh: it rebuilds every binding, loads available partitions before assigned ones, builds the
 * screen tree, then refills the privilege list. Partitions move between the in-memory tables
 * tblAvailablePartitions and tblAssignedPartitions, and the row selection is moved to a nearby row
 * after each move. Screen and screen-object privilege levels are cached on ScreenClass and
 * ScreenObjectClass objects, where the ReadFromDB and New* flags decide between the cache and a
 * database read. changedByUser is cleared while a level control is set from code and set again
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win.UltraWinGrid;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using VelriRex.Plugin.ControlLibrary;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Messaging;
using VelriRex.Plugin.Common.Properties;
using Infragistics.Win.Misc;

namespace VelriRex.OperatorManagement
{
	public partial class OperatorManagementView : PluginGridNoNameTabBase
	{
        /// <summary>
        /// Rebuilds every binding against bc.WriteData.Data, then reloads the partition grids, the
        /// screen tree and the privilege list. Any exception inside is shown in a message box
        /// rather than passed to the caller. FormatDate runs whether or not the load succeeded.
        /// </summary>
        protected override void SetDataBindings()
        {
            try
            {
				// All tabs are turned back on first, because LoadScreens below can hide the
				// Privileges tab. This is the only place here that shows that tab again.
				EnableAllTabs(true);

                // Binding paths have the form "operators.Column", so this dataset must hold a
                // table named operators.
                DataSet ds = bc.WriteData.Data;
                // clear all binding previously created
                PluginBase.ClearAllBindings(this);

                txtOperatorID.DataBindings.Add("Text", ds, "operators.OperatorID");
                txtLoginName.DataBindings.Add("Text", ds, "operators.OperLoginName");
                seLogoffTime.DataBindings.Add("Value", ds, "operators.LogOffTime");
				seAutoAckTime.DataBindings.Add("Value", ds, "operators.AutoAckTime");
                // Check boxes take their data member from PluginBase.BooleanNull with the bare
                // column name, rather than from a literal "operators.X" path.
                chkEnabled.DataBindings.Add("Checked", ds, PluginBase.BooleanNull("Enabled", bc));
                chkAdmin.DataBindings.Add("Checked", ds, PluginBase.BooleanNull("IsGlobalAdministrator", bc));
                chkLegacyMode.DataBindings.Add("Checked", ds, PluginBase.BooleanNull("UseLegacyDisplay", bc));
                chkDisableLogoff.DataBindings.Add("Checked", ds, PluginBase.BooleanNull("DisableLogoff", bc));

                txtFirstName.DataBindings.Add("Text", ds, "operators.OperFName");
                txtLastName.DataBindings.Add("Text", ds, "operators.OperLName");
                txtPhoneNo.DataBindings.Add("Text", ds, "operators.PhoneNo");
                chkEnablePaging.DataBindings.Add("Checked", ds, PluginBase.BooleanNull("OperUseSNPP", bc));
                txtPager.DataBindings.Add("Text", ds, "operators.PagerID");
                chkEnableSMS.DataBindings.Add("Checked", ds, PluginBase.BooleanNull("OperUseSMS", bc));
                TxtEmailAddress.DataBindings.Add("Text", ds, "operators.EmailID");
                chkEmail.DataBindings.Add("Checked", ds, PluginBase.BooleanNull("OperUseEMail", bc));
                seEventCount.DataBindings.Add("Value", ds, "operators.EventCount");
				// When the bound RoleId matches no item in the combo, the combo shows its
				// NullText, which the next steps decide.
				cboRole.DataBindings.Add("Value", ds, "operators.RoleId");

				//Reset NullText to be blank, so when Operator has been reassigned to a
				//Role and the new Role does not exist in our combo list, we won't display
				//the previous Role, which would be confusing.
				cboRole.ResetNullText();

				/* When a user clicks an operator in the grid who has not been assigned a role
				 * or when the roleid has been set to the roleid of a rolename we do not have on the form's rolelist 
				 * we replace the default NullText setting for the combobox with the name of the
				 * role to which the operator has been assigned
				*/
				if (!AddingNew && cboRole.Items != null)
                    {   
                        // This assumes a loaded operator always has a row at index 0. A DBNull
                        // RoleId turns into an empty string, which does not parse as a Guid, so
                        // no role name is looked up and the blank NullText stays.
                        Guid selectedRoleId;
                        if (Guid.TryParse(ds.Tables["operators"].Rows[0]["RoleId"].ToString(), out selectedRoleId)
                            && cboRole.Items.ValueList.FindByDataValue(selectedRoleId) == null)
                        {
                            // Only reached when RoleId parses as a Guid and has no matching combo
                            // item. The name looked up for that id is shown as the placeholder
                            // instead of a blank.
                            cboRole.NullText = GetRoleNameByRoleId(selectedRoleId);
                        }
                    }
                // The paging and SMS provider combos store host ids from OperSNPPHostID and
                // OperSMSHostID.
                cboProvider.DataBindings.Add("Value", ds, "operators.OperSNPPHostID");
                cboSMSProvider.DataBindings.Add("Value", ds, "operators.OperSMSHostID");

                // update the binding for all controls on form
                PluginBase.UpdateAllBindings(this);

                // handle detailed description
                PluginBase.SetupControls(scMain.Panel2,
                    bc, ds.Tables[bc.WriteData.MainTable].TableName,
                    CallValidateControl);

                // Both partition loads return without changing their tables when CurrentObjectId
                // is Guid.Empty, so in that case the grids keep whatever rows they already held.
                LoadAvailablePartitions();
                LoadAssignedPartitions();

                // A new operator defaults to enabled. This is assigned after the bindings and
                // UpdateAllBindings, so the value read from the row does not replace it on screen.
                if (AddingNew)
                {
                    chkEnabled.Checked = true;
                }
                // LoadScreens reads cboRole.SelectedIndex, so it must run after the role combo has
                // been bound.
                LoadScreens();

                // The list is cleared before it is refilled, so repeated calls do not append
                // duplicate entries.
                clbPrivileges.Items.Clear();

                DataTable dt = bc.StaticData.Data.Tables["operatormanprivlist1"];


                // Translates the display column of the static table in place before its texts are
                // copied. DataRow name lookup ignores case when no other column differs only by
                // case, so "DisplayMember" below reads this same column.
                LanguageLoader.TranslateTable(dt, "List", "displayMember");

                foreach (DataRow dRow in dt.Rows)
                {
                    // Only the text is added, so list items carry no row id. Their order follows
                    // dt.Rows.
                    clbPrivileges.Items.Add(dRow["DisplayMember"].ToString());
                }
                LoadManualPrivileges();
                caGrid.SortGrid();
                // The base implementation runs last, after all the local setup is done.
                base.SetDataBindings();

            }
            catch (Exception ex)
            {
                // ServiceNotification shows the box on the active desktop without this form as its
                // owner.
                MessageBox.Show(ex.Message, "Operator Management", MessageBoxButtons.OK, MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
            //here we format the date column to make grids look standard
            caGrid.FormatDate("Last Edit");
        }

        /// <summary>
        /// The base call restores the saved grid layout first. The password and id columns are then
        /// forced hidden, so a saved layout cannot make them visible again.
        /// </summary>
        public override void LoadUserSettings()
        {
            base.LoadUserSettings();
            caGrid.DisplayLayout.Rows.Band.Columns["OperPassword"].Hidden = true;
            caGrid.DisplayLayout.Rows.Band.Columns["OperatorId"].Hidden = true;
        }

        /// <summary>
        /// Hides the id and password columns, then translates the grid headers under the
        /// "OperatorView" key.
        /// </summary>
        protected override void HideColumns()
        {
            HideColumn("OperatorID");
            HideColumn("OperPassword");
            caGrid.TranslateColumns("OperatorView");
        }

        #region Partitions
        /// <summary>
        /// checks if any partition in assigned partitions list.
        /// one partition must be assigned to each operator
        /// </summary>
        private bool PartitionListNotEmpty
        {
            // Counts the rows shown in the assigned grid, not the rows of tblAssignedPartitions.
            get { return grdAssignedPartitions.Rows.Count > 0; }
        }

        /// <summary>
        /// loads all available partitions on from depending on the security
        /// level of operator logged in
        /// </summary>
        private void LoadAvailablePartitions()
        {
            // With no operator loaded there is nothing to filter against, so the table is left as
            // it is.
            if (this.CurrentObjectId.Equals(Guid.Empty))
                return;

            try
            {
                tblAvailablePartitions.Rows.Clear();

                // Builds a Guid from the string form of CurrentObjectId.
                Guid operatorId = new Guid(this.CurrentObjectId.ToString());
                DataSet ds = LoadAvailablePartitions(operatorId);

                DataTable newTable = null;

                // Keeps only the loaded partitions that also appear in GetCurrentOprPartitions.
                // For example, if A, B and C are loaded and the current set holds B and C, A is
                // deleted. dsCurrOperPartitions keeps the fetched set in a field.
                if (MiscUtils.GotTable(ds))
                {
                    newTable = ds.Tables[0].Copy();
                    if (newTable.Rows.Count > 0)
                    {
                        dsCurrOperPartitions = GetCurrentOprPartitions();
                        foreach (DataRow dr in newTable.Rows)
                        {
                            // The PartitionID value is placed inside single quotes in the Select
                            // filter string.
                            if (
                                dsCurrOperPartitions.Tables[0].Select("PartitionID = '" + dr["PartitionID"]
                                                                       + "'").FirstOrDefault() == null)
                                dr.Delete();
                        }
                        // AcceptChanges removes the rows marked Deleted, so only the matching rows
                        // are merged.
                        newTable.AcceptChanges();
                    }
                }

                // The table was cleared above, so after this merge the grid shows only the rows
                // from this load.
                tblAvailablePartitions.Merge(newTable);

                // The grid reaches the table by name through dsOperators, so
                // tblAvailablePartitions must belong to dsOperators under the name
                // "tblAvailablePartitions".
                grdAvailablePartitions.DataSource = dsOperators;
                grdAvailablePartitions.DataMember = "tblAvailablePartitions";

                // hide id colum
                grdAvailablePartitions.DisplayLayout.Bands[0].Columns[0].Hidden = true;
                // localize Name column
                grdAvailablePartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Header.Caption = LanguageLoader.GetText("SetupPartitionForm_PartitionName");

                // Selecting the first row gives AssignPartition a selected row to remove.
                if (grdAvailablePartitions.Rows.Count > 0)
                    grdAvailablePartitions.Rows[0].Selected = true;

                // translate grid columns
                PluginBase.TranslateColumns("OperatorView", grdAvailablePartitions);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// load all assigned partitions for selected operator
        /// </summary>
        private void LoadAssignedPartitions()
        {
            if (this.CurrentObjectId.Equals(Guid.Empty))
                return;

            try
            {
                tblAssignedPartitions.Rows.Clear();

                Guid operatorId = new Guid(this.CurrentObjectId.ToString());
                DataSet ds = LoadAssignedPartitions(operatorId);

                // Unlike the available list, the assigned rows are merged as loaded, with no
                // filtering.
                tblAssignedPartitions.Merge(ds.Tables[0]);

                // hide id column
                grdAssignedPartitions.DisplayLayout.Bands[0].Columns[0].Hidden = true;
                // localize Name column
                grdAssignedPartitions.DisplayLayout.Bands[0].Columns["PartitionName"].Header.Caption = LanguageLoader.GetText("SetupPartitionForm_PartitionName");

                if (grdAssignedPartitions.Rows.Count > 0)
                    grdAssignedPartitions.Rows[0].Selected = true;

                // translate grid columns
                PluginBase.TranslateColumns("OperatorView", grdAssignedPartitions);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Check if operator has atleast one assigned partitions when trying to SAVE
        /// operator record.
        /// If no partition is assigned a message is shown
        /// </summary>
        private bool CheckForPartitions
        {
            get
            {
                // Reading this property has a side effect: each read that finds the list empty
                // shows the warning message once.
                bool notEmpty = PartitionListNotEmpty;

                if (notEmpty == false)
                {
                    PluginBase.ShowMessage(
                        LanguageLoader.GetText("OperatorView_AtLeastOnePartition"));
                }

                return notEmpty;
            }
        }

        /// <summary>
        /// assign partition, add it to list of assigned partitions
        /// and remove from available partition list
        /// </summary>
        /// <param name="PartitionID">id of partition</param>
        /// <param name="PartitionName">name of partition</param>
        private void AssignPartition(string PartitionID, string PartitionName)
        {
            try
            {

                // add partition to Assigned Partiitons table 
                DataRow row;
                // Fills the row by position, with the id at 0 and the name at 1, matching the
                // column layout that the load methods hide.
                row = tblAssignedPartitions.NewRow();
                row[0] = PartitionID;
                row[1] = PartitionName;
                tblAssignedPartitions.Rows.Add(row);

                // refresh grid to get new row in display
                grdAssignedPartitions.Rows.Refresh(RefreshRow.ReloadData, true);

                // The active index is taken before the delete so the selection can stay at the
                // same position. For example, with 5 rows and active index 2, 4 rows remain and
                // index 2 is now the row that followed the deleted one.
                int activeindex = 0;

                // If no available row is selected, the partition is still added to the assigned
                // table and nothing is removed. The code assumes the selected row is also the
                // active row.
                if (grdAvailablePartitions.Selected.Rows.Count > 0)
                {
                    activeindex = grdAvailablePartitions.ActiveRow.Index;
                    // remove that partition from Availabl Partititons list
                    grdAvailablePartitions.Selected.Rows[0].Delete(false);

                    // Selects the first assigned row, which is not necessarily the row just added.
                    grdAssignedPartitions.Rows[0].Selected = true;
                }


                // Example: 5 rows with the last one active at index 4. After the delete 4 rows
                // remain, the index equals Count, and it drops to 3.
                if (grdAvailablePartitions.Rows.Count > 0)
                {
                    // if last row is deleted, select one before last to be the new
                    // active row
                    if (activeindex == grdAvailablePartitions.Rows.Count)
                        activeindex--;

                    grdAvailablePartitions.Rows[activeindex].Selected = true;

                    // Delete(false) above removed the row without a confirmation prompt. Activate
                    // makes the newly selected row the active one as well.
                    grdAvailablePartitions.Rows[activeindex].Activate();
                }


            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// unassing partition, add it to list of available partitions
        /// and remove from assigned partition list
        /// </summary>
        /// <param name="PartitionID">id of partition</param>
        /// <param name="PartitionName">name of partition</param>
        private void UnAssignPartition(string PartitionID, string PartitionName)
        {
            try
            {
                // add partition to Available Partiitons table 
                DataRow row;
                // Mirror of AssignPartition: the id goes to column 0 and the name to column 1, now
                // in the available table.
                row = tblAvailablePartitions.NewRow();
                row[0] = PartitionID;
                row[1] = PartitionName;
                tblAvailablePartitions.Rows.Add(row);

                // refresh grid to get new row in display
                grdAvailablePartitions.Rows.Refresh(RefreshRow.ReloadData, true);

                int activeindex = 0;

                // The same rules apply here: nothing is removed when no assigned row is selected,
                // and the selected row is taken to be the active one.
                if (grdAssignedPartitions.Selected.Rows.Count > 0)
                {
                    activeindex = grdAssignedPartitions.ActiveRow.Index;
                    // remove that partition from Assigned Partititons list
                    grdAssignedPartitions.Selected.Rows[0].Delete(false);

                    grdAvailablePartitions.Rows[0].Selected = true;
                }


                if (grdAssignedPartitions.Rows.Count > 0)
                {
                    // if last row is deleted, select one before last to be the new
                    // active row
                    if (activeindex == grdAssignedPartitions.Rows.Count)
                        activeindex--;

                    grdAssignedPartitions.Rows[activeindex].Selected = true;
                    grdAssignedPartitions.Rows[activeindex].Activate();

                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// handles right click on a partition grid:
        /// remembers the grid and selects the row under the mouse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a right click is handled. It records which partition grid was clicked, so the
            // context menu can open the partition from that grid.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this._gridPartition = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;

                // Finds the row under the mouse from the UI element at that point. When the point
                // is on a header or empty space the result is null and the selection is left
                // alone.
                UltraGridRow row = _gridPartition.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y)).GetContext(typeof(UltraGridRow)) as UltraGridRow;

                if (row != null)
                {
                    _gridPartition.ActiveRow = row;
                    _gridPartition.ActiveRow.Selected = true;
                }
            }
        }

        /// <summary>
        /// on menu click open partition view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_ItemClicked(object sender,
            ToolStripItemClickedEventArgs e)
        {
            // Only mnuShowPartition is acted on. Other menu items are ignored here.
            string itemName = e.ClickedItem.Name;

            if (itemName == "mnuShowPartition")
            {
                if (this._gridPartition != null)
                    OpenPartitionSetup(this._gridPartition);
            }
        }

        /// <summary>
        /// open partition view for the current operator
        /// </summary>
        public void OpenPartitionSetup()
        {
            // Passing null opens the dialog for CurrentObjectId instead of for a row in a grid.
            OpenPartitionSetup(null);
        }

        /// <summary>
        /// With a grid, the partition id comes from the grid's selected row. With null,
        /// CurrentObjectId is used. In both cases the form is created with Guid.Empty as its last
        /// argument.
        /// </summary>
        private void OpenPartitionSetup(UltraGrid ultraGrid)
        {
            DevicePartitionsView formP = null;
            try
            {
                if (ultraGrid != null )
                {
                    if (ultraGrid.Selected.Rows.Count > 0)
                    {
                        // The first cell of the selected row is taken to be the partition ID. If
                        // nothing is selected, no dialog is opened.
                        string partitionId = ultraGrid.Selected.Rows[0].Cells.All[0].Text;
                        // new Guid(string) throws FormatException when the cell text is not in
                        // Guid format.
                        Guid id = new Guid(partitionId);

                        formP = new DevicePartitionsView(KeyFieldName, id, SecurityLevel,Guid.Empty);
                    }
                }
                else
                {
                    formP = new DevicePartitionsView(KeyFieldName, CurrentObjectId, SecurityLevel, Guid.Empty);
                }

                // show modal dialog
                if (formP != null)
                {
                    // Shown modal and on top. A form shown with ShowDialog is not disposed when it
                    // closes, hence the explicit Dispose. Only the available list is reloaded
                    // afterwards; the assigned list is not.
                    formP.TopMost = true;
                    formP.ShowDialog();
                    formP.Dispose();

                    // after Device Partition dialog return with Ok or Cancel
                    // reload availabel parition list
                    LoadAvailablePartitions();
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        private void grdAssignedPartitions_InitializeLayout(object sender,
            InitializeLayoutEventArgs e)
        {
            // Adds an unbound boolean column named "Assigned" to the first band each time the
            // layout is initialized.
            e.Layout.Bands[0].Columns.Add("Assigned").DataType = typeof(bool);
        }
        #endregion Partitions

        #region privileges

        /// <summary>
        /// Copies the screen list, hides the Privileges tab when no role is selected, and lets the
        /// tree load drop unauthorized screens. Only the remaining rows are merged into tblScreens,
        /// after which operatorRolePlugIn runs.
        /// </summary>
        private void LoadScreens()
        {
            try
            {
                tblScreens.Rows.Clear();
                DataSet ds = DoLoadScreens();

                DataTable dt = null;
                // When there is no data, tblScreens stays empty and the tree is not rebuilt.
                if (MiscUtils.GotData(ds))
                {
                    dt = ds.Tables[0].Copy();
                    if (cboRole.SelectedIndex < 0)
                    {
                        tcMain.Tabs["Privileges"].Visible = false;
                    }
                   
                    // The tree load deletes rows from dt, so tblScreens receives only the screens
                    // whose plugin assembly the current operator is authorized for.
                    LoadScreensTreeView(ref dt);
                    tblScreens.Merge(dt);
                    operatorRolePlugIn();
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        private void LoadScreensTreeView(ref DataTable dt)
        {
            try
            {
                // A new list is created on each call, replacing the data the tree was bound to
                // before.
                _screenviews = new ScreenViewList();

                foreach (DataRow dr in dt.Rows)
                {
                    if (ClientData.CurrentOperator.AuthorizedPlugins.Contains(dr["PluginAssembly"].ToString().Trim()))
                    {
                        ScreenClass screenObj = new ScreenClass();
                        screenObj.ScreenName = dr["ScreenName"].ToString();
                        screenObj.ScreenID = Convert.ToInt32(dr["ScreenID"]);
                        // Starts at 0. SetParentNodeProperties later overwrites it with the stored
                        // SecurityLevel when one exists.
                        screenObj.PrivilegeLevel = 0;

                        _screenviews.Add(screenObj);
                    }
                    else
                        dr.Delete();
                }

                // Removes the rows marked deleted above, so the caller's table keeps only
                // authorized screens.
                dt.AcceptChanges();

                // BeginUpdate and EndUpdate around the rebinding keep the tree from repainting
                // once per node.
                tvprivileges1.BeginUpdate();
                BindingSource bind = new BindingSource();
                bind.DataSource = _screenviews;
                tvprivileges1.DataSource = bind;
                tvprivileges1.EndUpdate();

                // node.Text is parsed as a screen id in SetParentNodeProperties, so the text
                // passed here is that id string.
                if (tvprivileges1.Nodes.Count > 0)
                    ShowParentPrivilegeLevelControl(tvprivileges1.Nodes[0].Text);

                // Both datasets are loaded once and shared by every top-level node below.
                DataSet ds = LoadAllOperatorPrivileges(base.CurrentObjectId);
                DataSet dsFieldChanged = LoadAllOperatorPrivilegesFieldChanged(base.CurrentObjectId);

                #region Set Parent Node Properties
                foreach (UltraTreeNode node in tvprivileges1.Nodes)
                {
                    SetParentNodeProperties(node, ds, dsFieldChanged);
                }
                #endregion Set Parent Node Properties
                tvprivileges1.CollapseAll();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Hides cells 2 to 4, then looks up the stored row for ScreenID = node.Text. The stored
        /// level goes to the ScreenClass, and a shifted level picks the image. Example: stored 4
        /// gives 1 (ViewOnly), stored 8 gives 5 (Disable), and stored 0 stays 0. Stored 1 or 2 give
        /// negative numbers, for which GetParentNodeImage returns null.
        /// </summary>
        private void SetParentNodeProperties(UltraTreeNode node, DataSet d, DataSet dsFieldChanged)
        {

            node.Cells[2].Column.Visible = false;
            node.Cells[3].Column.Visible = false;
            node.Cells[4].Column.Visible = false;

            if (MiscUtils.GotData(d))
            {
                DataRow[] drArr = d.Tables[0].Select("ScreenID = " + int.Parse(node.Text));

                if (drArr.Length > 0)
                {
                    int PrivilegeLevel = int.Parse(drArr[0]["SecurityLevel"].ToString());
                    ScreenClass s = (ScreenClass)node.ListObject;
                    if (s != null)
                        s.PrivilegeLevel = PrivilegeLevel;

                    PrivilegeLevel = PrivilegeLevel > 0 ? (PrivilegeLevel - 3) : PrivilegeLevel;
                    // A stored level of 3 would show as 0. When the screen also has a row in
                    // dsFieldChanged, it shows image 6 and the marker text is added instead.
                    if (MiscUtils.GotData(dsFieldChanged) && dsFieldChanged.Tables[0].Select("ScreenID =" + int.Parse(node.Text)).Length > 0 && s.PrivilegeLevel == 3)
                    {
                        PrivilegeLevel = 6;
                        node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, true);
                    }

                    node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(PrivilegeLevel);
                }
                else
                {
                    // With no stored row, or no data at all, the marker is stripped and the
                    // full-control image is shown.
                    node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, false);
                    node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(0);
                }
            }
            else
            {
                node.Cells["ScreenName"].Value = GetFieldChangedParentNodeText(node.Cells["ScreenName"].Text, false); ;
                node.Cells["ScreenName"].Appearance.Image = GetParentNodeImage(0);
            }
        }

        /// <summary>
        /// Find and add asterisk to  Parent Privilege level name if any child privilege level 
        /// is  changed to be less than parent privilege level
        /// </summary>
        /// <param name="pText"></param>
        /// <param name="isFieldChanged"></param>
        /// <returns></returns>
        private string GetFieldChangedParentNodeText(string pText, bool isFieldChanged)
        {
            // Without a change, returns the text before the first '*'. With a change, adds the
            // translated note only when the text has no '*' yet, so repeated calls do not add it
            // twice. Stripping it again only works if the note contains '*'.
            string[] str = pText.Split('*');
            if (!isFieldChanged)
                pText = str[0];

            if ((str.Length <= 1) & isFieldChanged)
                pText = pText.Trim() + " " + LanguageLoader.GetText("OperatorView_Some_Child_With_Reduced_Privileges");

            return pText;
        }
        /// <summary>
        /// returns correct image to display based on privilege level
        /// </summary>
        /// <param name="privilegeLevel"></param>
        /// <returns></returns>
        private Image GetChildNodeImage(int privilegeLevel)
        {
            // Child nodes use levels 0 to 2. Any other value returns null.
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

        private Image GetParentNodeImage(int privilegeLevel)
        {
            // Takes the display level from SetParentNodeProperties (the stored level minus 3, or 6
            // for a changed child). Values outside 0 to 6 return null.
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
        /// loads all screen objects for selected screen
        /// </summary>
        /// <param name="ScreenID"></param>
        /// <param name="s"></param>
        private void LoadScreenObjects(Int32 ScreenID, ScreenClass s)
        {
            try
            {
                // Clears and refills tblScreenObjects. Each row is also appended to
                // s._Screenobjects with level 0. That list is not cleared here, so each call for
                // the same screen appends again.
                tblScreenObjects.Rows.Clear();
                DataSet ds = LoadScreenObjects(ScreenID);

                tblScreenObjects.Merge(ds.Tables[0]);

                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        s._Screenobjects.Add(new ScreenObjectClass(Convert.ToInt32(dr["ScreenID"]), Convert.ToInt32(dr["ScreenObjectID"]), dr["ObjectName"].ToString(), 0));
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Load new Privilege level for Screen Object
        /// </summary>
        /// <param name="s"></param>
        private void LoadPrivilegeLevel(ScreenObjectClass s)
        {
            // Cleared while the option is set from code, and set again at the end.
            changedByUser = false;
            // Uses the cached level when a new privilege is being edited, when the level was
            // already read or set, or when the screen level changed. The cached value is used
            // directly as the option index.
            if (NewPriviledge || s.ReadFromDB || isScreenPrivLevelchanged)
            {
                opPrivilegeLevel.CheckedIndex = s.PrivilegeLevel;
            }
            else
            {
                try
                {
                    Int32 ScreenObjectID = s.ScreenObjectID;
                    Int32 ScreenID = s.ScreenID;
                    s.NewScreenObjectID = false;

                    // Takes only the first row's SecurityLevel and marks the object ReadFromDB, so
                    // later calls use the cache. With no rows it shows index 0 and flags the
                    // object as new.
                    DataSet d = LoadOperatorPrivileges(base.CurrentObjectId, ScreenID, ScreenObjectID);
                    if (MiscUtils.GotData(d))
                    {
                        foreach (DataRow dr in d.Tables[0].Rows)
                        {
                            Int32 PrivilegeLevel = Convert.ToInt32(dr["SecurityLevel"]);
                            opPrivilegeLevel.CheckedIndex = PrivilegeLevel;
                            s.PrivilegeLevel = PrivilegeLevel;
                            s.ReadFromDB = true;
                            break;
                        }
                    }
                    else
                    {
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
        /// loads new privilege level to PrivilegeLevelControlUser control based on selected screen privilege level
        /// </summary>
        /// <param name="s"></param>
        private void LoadScreenPrivilegeLevel(ScreenClass s)
        {
            changedByUser = false;
            if (NewPriviledge || s.ReadFromDB || isScreenPrivLevelchanged)
            {
                // Unlike screen objects, the screen level is matched by data value through the
                // ValueList, not used as an index.
                opPrivilegeLevelControl.CheckedItem = opPrivilegeLevelControl.ValueList.FindByDataValue(s.PrivilegeLevel);
            }
            else
            {
                try
                {
                    Int32 ScreenID = s.ScreenID;
                    s.NewScreenID = false;
                    // Passing 0 as the screen object id requests the privilege of the screen
                    // itself. With no rows, the first option is checked and the screen is flagged
                    // as new.
                    DataSet d = LoadOperatorPrivileges(base.CurrentObjectId, ScreenID, 0);
                    if (MiscUtils.GotData(d))
                    {
                        foreach (DataRow dr in d.Tables[0].Rows)
                        {
                            Int32 PrivilegeLevel = Convert.ToInt32(dr["SecurityLevel"]);
                            opPrivilegeLevelControl.CheckedItem = opPrivilegeLevelControl.ValueList.FindByDataValue(PrivilegeLevel);
                            s.PrivilegeLevel = PrivilegeLevel;
                            s.ReadFromDB = true;
                            break;
                        }
                    }
                    else
                    {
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
        /// Re-reads all stored privileges and reapplies them to every top-level screen node and its
        /// child objects. It then disables the screen level control.
        /// </summary>
        private void ReloadPrivilegeLevel()
        {
            try
            {
                DataSet d = LoadAllOperatorPrivileges(base.CurrentObjectId);
                DataSet dsFieldChanged = LoadAllOperatorPrivilegesFieldChanged(base.CurrentObjectId);

                foreach (UltraTreeNode node in tvprivileges1.Nodes)
                {
                    object inner = node.ListObject;
                    if (inner.GetType().Name == "ScreenClass")
                    {
                        ScreenClass s = (ScreenClass)inner;
                        // Called before ReadFromDB is cleared, so a screen whose level was already
                        // read or set keeps its cached value.
                        LoadScreenPrivilegeLevel(s);

                        SetParentNodeProperties(node, d, dsFieldChanged);

                        // Clearing the flag afterwards makes the next reload read the screen from
                        // the database again.
                        s.ReadFromDB = false;
                    }

                    if (node.Nodes.Count > 0)
                    {
                        foreach (UltraTreeNode cNode in node.Nodes)
                        {
                            object innerObj = cNode.ListObject;
                            if (innerObj.GetType().Name == "ScreenObjectClass")
                            {
                                ScreenObjectClass so = (ScreenObjectClass)innerObj;
                                // For child objects the flag is cleared first, so
                                // LoadPrivilegeLevel goes to the database unless NewPriviledge or
                                // isScreenPrivLevelchanged is set.
                                so.ReadFromDB = false;
                                LoadPrivilegeLevel(so);
                                SetChildNodeImage(node.Text, cNode);
                            }
                        }
                    }
                }

                opPrivilegeLevelControl.Enabled = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// add menu item to context menu.
        /// will show new Privilege Level forms
        /// </summary>
        /// <param name="cm"></param>
        /// <param name="text"></param>
        /// <param name="handler"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private MenuItem AddMenuItem(ContextMenu cm, string text, EventHandler handler, object context)
        {
            // The context object is kept in Tag so the click handler can read it back from the
            // sender.
            MenuItem mi = new MenuItem(text, handler);
            mi.Tag = context;
            cm.MenuItems.Add(mi);
            return mi;
        }

        /// <summary>
        /// On a parent node, all of its children get the level and the parent's icon is updated. On
        /// a leaf, only that node gets the level and its parent's icon is updated.
        /// </summary>
        private void SetPrivilegelevelwithImage(Int32 privLevel)
        {
            if (tvprivileges1.ActiveNode != null)
            {
                if (tvprivileges1.ActiveNode.Nodes.Count > 0)
                {
                    foreach (UltraTreeNode node in tvprivileges1.ActiveNode.Nodes)
                    {
                        DoSetPrivilegeWithImage(node, privLevel);
                    }

                    ChangeParentMenuIconOnChildChanged(tvprivileges1.ActiveNode);
                }
                else
                {
                    DoSetPrivilegeWithImage(tvprivileges1.ActiveNode, privLevel);

                    ChangeParentMenuIconOnChildChanged(tvprivileges1.ActiveNode.Parent);
                }
            }
        }

        /// <summary>
        /// calls methods to set privilege level with coresponding image
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="pLevel"></param>
        private void DoSetPrivilegeWithImage(UltraTreeNode tn, Int32 pLevel)
        {
            // Nodes whose ListObject is not a ScreenObjectClass, such as screen nodes, are
            // skipped.
            ScreenObjectClass so = tn.ListObject as ScreenObjectClass;
            if (so != null)
            {
                so.PrivilegeLevel = pLevel;

                tn.Cells["ObjectName"].Appearance.Image = GetChildNodeImage(so.PrivilegeLevel);

                // Marking the object ReadFromDB makes later loads keep this level instead of
                // reading it from the database. SetChangesMade is called once for each node that
                // changes.
                so.ReadFromDB = true;

                SetChangesMade();
            }
        }
        #endregion privileges
    }
}
