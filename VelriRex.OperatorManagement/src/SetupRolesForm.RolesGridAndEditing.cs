/*
 * Builds and drives the role setup screen. It loads the assigned and unassigned plugin tables for
 * the current role into two grids and binds the role name to the write data set. It also switches
 * buttons, grids, the privilege tree and partitions between browse and edit modes. SetupEditMode
 * is the central switch: it sets the base button state, then applies the screen security level,
 * then locks currOperatorRoleId and ObmelorAdminRole, and finally applies the field restriction.
 * The cancel, delete and selection-change handlers reload the role and its partitions before
 * calling SetupEditMode, so its rules always apply to the loaded role.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.Messaging.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace VelriRex.OperatorManagement
{
    public partial class SetupRolesForm : Form
    {
                #region Methods
        /// <summary>
        /// Fills the assigned-plugins grid from a copy of the cached "getassignedroles1" table,
        /// narrowed by CurrentUserPlugins, so the grid never works on the cached table itself. With
        /// no rows it also clears the privilege tree and both privilege-level lists, since no
        /// assigned plugin is selected whose privileges they could show.
        /// </summary>
        private void SetupAssignedGrid()
        {
            DataTable dtAssignedCopy = bc.StaticData.Data.Tables["getassignedroles1"].Copy();
            if (dtAssignedCopy != null)
            {
                DataTable pData = this.CurrentUserPlugins(dtAssignedCopy);
                grdAssignedPlugins.DataSource = pData;
                if (grdAssignedPlugins.Rows.Count > 0)
                {
                    grdAssignedPlugins.ActiveRow = grdAssignedPlugins.Rows[0];
                    grdAssignedPlugins.Rows[0].Selected = true;
                }
                else
                {
                    tvprivileges1.DataSource = null;
                    opPrivilegeLevelControl.Items.Clear();
                    opPrivilegeLevel.Items.Clear();
                }


                // The DisplayName column is translated in place on the table already bound to the
                // grid, so the grid shows the translated text.
                VelriRex.Languages.LanguageLoader.TranslateTable(pData, "String", "DisplayName");
            }
            // Every column is hidden first and only DisplayName is shown again, so any extra
            // columns the query returns stay invisible.
            foreach (var col in grdAssignedPlugins.DisplayLayout.Rows.Band.Columns)
            {
                col.Hidden = true;
            }
            if (grdAssignedPlugins.DisplayLayout.Bands[0].Columns.Exists("DisplayName"))
            {
                grdAssignedPlugins.DisplayLayout.Bands[0].Columns["DisplayName"].Hidden = false;
                grdAssignedPlugins.DisplayLayout.Bands[0].Columns["DisplayName"].Header.Caption = LanguageLoader.GetText("SetupRoleForm_AssignedPlugins");
            }
        }

        /// <summary>
        /// Follows the same steps as SetupAssignedGrid for the "getunassignedroles1" table. Here an
        /// empty result leaves the privilege controls unchanged. The DisplayName column is accessed
        /// without an existence check, so the source table must contain it.
        /// </summary>
        private void SetupUnassignedGrid()
        {
            DataTable dt_UnAssignedCopy = bc.StaticData.Data.Tables["getunassignedroles1"].Copy();
            if (dt_UnAssignedCopy != null) 
            {
                DataTable pData = this.CurrentUserPlugins(dt_UnAssignedCopy);
                grdAvailablePlugins.DataSource = pData;
                if (grdAvailablePlugins.Rows.Count > 0)
                {
                    grdAvailablePlugins.ActiveRow = grdAvailablePlugins.Rows[0];
                    grdAvailablePlugins.Rows[0].Selected = true;
                }
                VelriRex.Languages.LanguageLoader.TranslateTable(pData, "String", "DisplayName");
            }
            foreach (var coln in grdAvailablePlugins.DisplayLayout.Rows.Band.Columns)
            {
                coln.Hidden = true;
            }
            grdAvailablePlugins.DisplayLayout.Bands[0].Columns["DisplayName"].Hidden = false;
            grdAvailablePlugins.DisplayLayout.Bands[0].Columns["DisplayName"].Header.Caption = LanguageLoader.GetText("SetupRoleForm_UnassignedPlugins");
        }

        /// <summary>
        /// Selects the role whose key equals pCurrentObjectId, or the first row when the id is
        /// empty or not found. The position of the matching row in ds.Tables[0] is used as the
        /// grid's list index, so the grid must be bound to that table in the same order. Example: a
        /// match in the third data row gives index 2 and GetRowWithListIndex(2).
        /// </summary>
        private void FocusCurrentItem(DataSet ds, Guid pCurrentObjectId)
        {
            if (pCurrentObjectId.Equals(Guid.Empty))
            {
                if (grdRoles.Rows.Count > 0)
                {
                    grdRoles.ActiveRow = grdRoles.Rows[0];
                    grdRoles.Rows[0].Selected = true;
                }
            }
            else
            {
                bool blnRefresh = false;
                int index = -1;
                UltraGridRow ugridRow = null;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    index = index + 1;
                    // Keys are compared as text, so the key column value must format exactly like
                    // Guid.ToString() to match.
                    if (dr[KeyFieldName].ToString().Equals(pCurrentObjectId.ToString()))
                    {
                        ugridRow = grdRoles.Rows.GetRowWithListIndex(index);
                        blnRefresh = true;
                        break;
                    }
                }
                if (blnRefresh == false && grdRoles.Rows.Count > 0)
                {
                    grdRoles.ActiveRow = grdRoles.Rows[0];
                    grdRoles.Rows[0].Selected = true;
                }
                // The found row replaces the whole selection and is scrolled into view in the
                // first scroll region, so it is visible even when it is far down the list.
                if (ugridRow != null)
                {
                    grdRoles.Selected.Rows.Clear();                    
                    grdRoles.ActiveRow = ugridRow;
                    grdRoles.Selected.Rows.Add(ugridRow);
                    grdRoles.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(ugridRow);
                }
            }
        }

        /// <summary>
        /// The operator privileges label is built from two translated texts joined by a space; all
        /// other captions are single lookups.
        /// </summary>
        private void SetLanguageResource()
        {            lblOprPrivileges.Text = LanguageLoader.GetText("String_Operator") + " " + LanguageLoader.GetText("OperatorView_Privileges");
            this.Text = LanguageLoader.GetText("SetupRoleForm_SetupRole");
            btnNew.Text = LanguageLoader.GetText("String_Toolbar_NewShortCut");
            btnDelete.Text = LanguageLoader.GetText("String_Toolbar_DeleteShortCut");
            btnSave.Text = LanguageLoader.GetText("String_Toolbar_SaveShortCut");
            btnCancel.Text = LanguageLoader.GetText("String_Toolbar_CancelShortCut");
            btnClose.Text = LanguageLoader.GetText("String_CloseShortCut");
            grpbxPrivileges.Text = LanguageLoader.GetText("String_Privilege");
            tbCtrlRoles.Tabs[0].Text = LanguageLoader.GetText("String_General");            
            tbCtrlRoles.Tabs[1].Text = LanguageLoader.GetText("String_Partition");
            grdAvailablePartitions.Text=LanguageLoader.GetText("OperatorView_AvailablePartitions");
            grdAssignedPartitions.Text = LanguageLoader.GetText("OperatorView_AssignedPartitions");
           
        }

        /// <summary>
        /// Closing always reports OK to the caller, whatever the user did on the screen.
        /// </summary>
        private void SetupRoleForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Switches between edit mode (pEditMode true: only Save and Cancel usable, role list
        /// locked) and browse mode. The steps run in a fixed order: base state, security level
        /// switch, lock for the operator's own role and the admin role, then
        /// ApplySubLevelPrivilege. Each step overrides the ones before it, so the field restriction
        /// must stay last.
        /// </summary>
        private void SetupEditMode(bool pEditMode)
        {
            btnCancel.Enabled = pEditMode;
            btnSave.Enabled = pEditMode;
            btnClose.Enabled = !pEditMode;
            btnDelete.Enabled = (!pEditMode && grdRoles.Rows.Count > 0);
            btnNew.Enabled = !pEditMode;
            grdRoles.Enabled = !pEditMode;
            // The partition container is re-enabled on every call; SetReadOnly further down turns
            // it off again for locked roles.
            scPartitions.Enabled = true;
            // Leaving edit mode turns all editing controls back on, except at CreateOnly level,
            // where existing roles can't be edited.
            if (pEditMode == false)
                SetEnableControls((this.SecurityLevel != (int)ScreenSecurityLevel.CreateOnly));

            //Apply Role security level to controls
            switch (SecurityLevel)
            {
                case (int)ScreenSecurityLevel.ReadOnly:
                    txtRoleName.Enabled = false;
                    btnNew.Enabled = btnDelete.Enabled = false;
                    grdRoles.Enabled = grdAvailablePlugins.Enabled = grdAssignedPlugins.Enabled = true;
                    btnAdd.Enabled = btnAddAll.Enabled = btnRemove.Enabled = btnRemoveAll.Enabled = false;
                    // At ReadOnly level, double-click is disabled on both plugin grids; removing a
                    // handler that is not attached has no effect.
                    this.grdAssignedPlugins.DoubleClickRow -= new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdAssignedPlugins_DoubleClickRow);
                    this.grdAvailablePlugins.DoubleClickRow -= new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdAvailablePlugins_DoubleClickRow);
                    break;
                case (int)ScreenSecurityLevel.CreateOnly:
                    btnDelete.Enabled = false;
                    btnNew.Enabled = !pEditMode;
                    grdRoles.Enabled = false;
                    // At CreateOnly level, the plugin grids and move buttons are usable only while
                    // a new role is being edited, and the role list stays disabled in both modes.
                    grdAvailablePlugins.Enabled = grdAssignedPlugins.Enabled = pEditMode;
                    btnAdd.Enabled = btnAddAll.Enabled = btnRemove.Enabled = btnRemoveAll.Enabled = pEditMode;
                    if (pEditMode)
                    {
                        this.grdAssignedPlugins.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdAssignedPlugins_DoubleClickRow);
                        this.grdAvailablePlugins.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdAvailablePlugins_DoubleClickRow);
                    }
                    else
                    {
                        this.grdAssignedPlugins.DoubleClickRow -= new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdAssignedPlugins_DoubleClickRow);
                        this.grdAvailablePlugins.DoubleClickRow -= new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdAvailablePlugins_DoubleClickRow);
                    }
                    break;
                case (int)ScreenSecurityLevel.EditOnly:
                    btnNew.Enabled = btnDelete.Enabled = false;
                    break;
                case (int)ScreenSecurityLevel.CreateAndEditOnly:
                    btnDelete.Enabled = false;
                    break;
            }

            // The role equal to currOperatorRoleId can never be deleted here, and both it and
            // ObmelorAdminRole are made read-only whatever the security level.
            if (currOperatorRoleId == this.CurrentObjectId)
            {
                btnDelete.Enabled = false;
            }

            if (this.CurrentObjectId == ObmelorAdminRole || this.CurrentObjectId == currOperatorRoleId)
            {
                SetReadOnly();
            }
            ApplySubLevelPrivilege();
        }

        /// <summary>
        /// Locks the role name, the plugin move buttons, the privilege tree and lists, and the
        /// partitions. The role list and both plugin grids stay enabled, so they can still be
        /// browsed and selected.
        /// </summary>
        private void SetReadOnly()
        {
            txtRoleName.Enabled = false;
            btnDelete.Enabled = false;
            grdRoles.Enabled = grdAvailablePlugins.Enabled = grdAssignedPlugins.Enabled = true;
            btnAdd.Enabled = btnAddAll.Enabled = btnRemove.Enabled = btnRemoveAll.Enabled = false;
            tvprivileges1.Enabled = false;
            opPrivilegeLevelControl.Enabled = false;
            opPrivilegeLevel.Enabled = false;
            scPartitions.Enabled = false;
        }

        /// <summary>
        /// Applies the restriction in subSecurityLevel. ReadOnly keeps the controls visible but
        /// calls SetReadOnly. Hidden hides the name box and the tab control and blocks delete. Any
        /// other value changes nothing.
        /// </summary>
        private void ApplySubLevelPrivilege()
        {
            switch (subSecurityLevel)
            {
                case (int)FieldSecurityLevel.FullAccess:
                    {
                        txtRoleName.Visible = true;
                        tbCtrlRoles.Visible = true;
                        break;
                    }
                case (int)FieldSecurityLevel.ReadOnly:
                    {
                        txtRoleName.Visible = true;
                        tbCtrlRoles.Visible = true;                        
                        SetReadOnly();
                        break;
                    }
                case (int)FieldSecurityLevel.Hidden:
                    {
                        txtRoleName.Visible =false;
                        btnDelete.Enabled = false;
                        tbCtrlRoles.Visible = false ;
                        
                        break;
                    }
                
            }
        }
        /// <summary>
        /// Enables or disables the role list, the name box, both plugin grids, the move buttons,
        /// the privilege tree and both privilege-level lists together. The New, Save, Cancel and
        /// Delete buttons are left to SetupEditMode.
        /// </summary>
        private void SetEnableControls(bool b)
        {
            grdRoles.Enabled = txtRoleName.Enabled = grdAvailablePlugins.Enabled = grdAssignedPlugins.Enabled = b;
            btnAdd.Enabled = btnAddAll.Enabled = btnRemove.Enabled = btnRemoveAll.Enabled = tvprivileges1.Enabled = opPrivilegeLevelControl.Enabled = opPrivilegeLevel.Enabled=b;
        }

        /// <summary>
        /// Gets a new role data set from ClientData.AddNewRole, where an empty result string means
        /// success. The new Guid is written into both the key column and caObjectID of the first
        /// main-table row, so the screen and the written data share one id. On failure the message
        /// is shown and Guid.Empty is returned, which btnNew_Click treats as nothing created.
        /// </summary>
        public Guid CreateNewDevice()
        {
            string result = null;
            bc = ClientData.AddNewRole(ref result, DelayedLookups);
            Guid newObjectId;
            if (string.IsNullOrEmpty(result))
            {
                AddingNew = true;
                newObjectId = Guid.NewGuid();
                // AddNewRole must supply at least one row in the main table, or this indexing
                // throws.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][keyFieldName] = newObjectId;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = newObjectId;
                CurrentObjectId = newObjectId;
                ResetScreenObjects(CurrentObjectId);
                tvprivileges1.DataSource = null;
            }
            else
            {
                newObjectId = Guid.Empty;
                PluginBase.ShowMessage(result);
            }
            return newObjectId;
        }

        /// <summary>
        /// subSecurityLevel is forced to FullAccess so the restriction of the previously selected
        /// role does not hide or lock the new one. SetupEditMode(true) runs after
        /// SetEnableControls(true), so its security rules win.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            subSecurityLevel = (int)FieldSecurityLevel.FullAccess ;
            grdAssignedPartitions.DataSource = null;
            isScreenPrivLevelchanged = false;
            if (CreateNewDevice().Equals(Guid.Empty))
                return;
            SetDataBindings();
            txtRoleName.Focus();
            tbCtrlRoles.SelectedTab = tbCtrlRoles.Tabs["General"];
            SetEnableControls(true);
            SetupEditMode(true);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DoSave();
        }

        /// <summary>
        /// Discards edits by reloading CurrentItem, leaves edit mode and reloads both partition
        /// lists; with no roles left, all editing controls stay disabled.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            isScreenPrivLevelchanged = false;
            LoadObjectFromId(CurrentItem);
            SetupEditMode(false);
            AddingNew = false;            
            if (grdRoles.Rows.Count == 0) SetEnableControls(false);
            LoadAvailablePartitions();
            LoadAssignedPartitions();
        }

        /// <summary>
        /// Each new selection re-enables the controls and reloads the role and its partition data.
        /// It then reapplies SetupEditMode with the current editMode, so the security rules match
        /// the newly loaded role.
        /// </summary>
        private void grdRoles_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            SetEnableControls(true);
            LoadObjectFromId(CurrentItem);
            SetupEditMode(editMode);
            GetAvailPartGroups();
            LoadAvailablePartitions();
            LoadAssignedPartitions();
        }

        /// <summary>
        /// Runs GetRolesWithRestriction for the current role, currOperatorRoleId and the current
        /// operator. It returns 0 when any row has Restriction 0, when no data comes back, or when
        /// anything throws; otherwise it returns the largest Restriction. Example: restrictions {2,
        /// 3} give 3, and {0, 3} give 0.
        /// </summary>
        private int GetSubLevelSecurity()
        {
            int returnValue = 0;
            try
            {               
                 QueryParamList parameters = new QueryParamList();
                 parameters.AddParam("RoleID", DbType.Guid, CurrentItem);
                 parameters.AddParam("OperRoleID", DbType.Guid, currOperatorRoleId);
                 parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                 DataSet dsPriv = ClientData.GetResultSet("GetRolesWithRestriction", parameters);
                 
                if (MiscUtils.GotData(dsPriv))
                 {
                    
                     if (dsPriv.Tables[0].AsEnumerable().ToList().Where(r => MiscUtils.NullableIntToInt(r["Restriction"]).Equals(0)).Count() <= 0)
                     {
                         returnValue = dsPriv.Tables[0].AsEnumerable().ToList().Max(r => MiscUtils.NullableIntToInt(r["Restriction"]));
                     }
                 }
                
            }
            catch
            {
                
            }
            return returnValue ;
        }
        /// <summary>
        /// roleID must be a valid Guid string, because new Guid throws otherwise. A type of 1 opens
        /// the Partitions tab after the grid has loaded on that role.
        /// </summary>
        public void ShowRoles(string roleID, int type)
        {
            SetupGrid(new Guid(roleID));
            if (type == 1)
            {
                tbCtrlRoles.SelectedTab = tbCtrlRoles.Tabs["Partitions"];
            }
        }
        public string DeleteItem(Guid pObjectId)
        {
            // Privileges and partitions are removed only after the main delete reports no error.
            // The privilege delete result is returned when it failed, otherwise the partition
            // result is returned.
            string result = ClientData.DeleteData(this.screenName, GetParameters(pObjectId));
            if (string.IsNullOrEmpty(result))
            {
                QueryParamList param = new QueryParamList();
                param.AddParam("RoleID", DbType.Guid, pObjectId);
                // The role's privileges are removed by role id with a separate command after the
                // main delete.
                result = ClientData.DBExecCommand("deleteroleprivilegesbyroleid", param);
                //To delete partition group
                string partitionResult = ClientData.DeletePartition(GetParameters(pObjectId), false);
                if (string.IsNullOrEmpty(result))
                    result = partitionResult;
            }
            return result;
        }
        
        /// <summary>
        /// Deletion goes ahead only after Yes, with no assigned plugins, CheckRoleForDelete
        /// returning true and errMsg empty. Any errMsg set by CheckRoleForDelete is shown at the
        /// end, whichever branch ran.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(LanguageLoader.GetText("String_DeletePrompt"),
                                LanguageLoader.GetText("String_Confirmation"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1).Equals(DialogResult.Yes))
            {
                if (grdAssignedPlugins.Rows.Count > 0)
                {
                    MessageBox.Show(LanguageLoader.GetText("SetupRoleForm_Plugins_Assigned"), LanguageLoader.GetText("String_Information"));
                    return;
                }
               
                
                Guid obj = CurrentItem;
                string errMsg = null;
                if (CheckRoleForDelete(obj, ref errMsg))
                {
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        if (string.IsNullOrEmpty(DeleteItem(obj)))
                        {
                            // GetPrevItem reads the grid before SetupGrid reloads it, so it still
                            // sees the neighbours of the deleted row.
                            SetupGrid(GetPrevItem(keyFieldName));
                            isScreenPrivLevelchanged = false;
                        }
                        else
                        {
                            MessageBox.Show(LanguageLoader.GetText("String_Role_Delete_With_Less_Plugin")+" "+txtRoleName.Text, LanguageLoader.GetText("String_Information"));

                        }
                        SetupEditMode(false);                        
                        if (grdRoles.Rows.Count == 0) SetEnableControls(false);
                    }
                }
                else
                {
                    MessageBox.Show(LanguageLoader.GetText("SetupRoleForm_RoleIsAssigned"), LanguageLoader.GetText("String_Warning"));


                }
                if (!string.IsNullOrEmpty(errMsg))
                    MessageBox.Show(errMsg, LanguageLoader.GetText("String_Error"));
            }
        }

        /// <summary>
        /// Picks the id to show after removing the active row, or the first selected row when none
        /// is active. It takes the row above, or the row below when the row is first. Example:
        /// index 3 gives row 2; index 0 of 3 rows gives row 1; index 0 of a single row returns that
        /// row's own id. It returns Guid.Empty when no row is active or selected.
        /// </summary>
        public Guid GetPrevItem(string pKeyFieldName)
        {
            Guid objectId = Guid.Empty;
            if (grdRoles.ActiveRow != null && grdRoles.ActiveRow.Index > -1)
            {
                int i = grdRoles.ActiveRow.Index;

                if (i.Equals(0))
                {
                    if (i.Equals(0) && grdRoles.Rows.Count > 1)
                        i = i + 1;
                }
                else
                    i--;
                objectId = new Guid(grdRoles.Rows[i].Cells[pKeyFieldName].Value.ToString());
            }
            else if (grdRoles.Selected.Rows.Count > 0)
            {
                int i = grdRoles.Selected.Rows[0].Index;

                if (i.Equals(0))
                {
                    if (i.Equals(0) && grdRoles.Rows.Count > 1)
                        i = i + 1;
                }
                else
                    i--;
                objectId = new Guid(grdRoles.Rows[i].Cells[pKeyFieldName].Value.ToString());
            }
            else
                objectId = Guid.Empty;

            return objectId;
        }
        
        /// <summary>
        /// Outside edit mode, a change in the name box starts edit mode only if the text differs
        /// from the stored RoleName ignoring case. Changing "Admin" to "admin" does not count.
        /// </summary>
        private void txtRoleName_ValueChanged(object sender, EventArgs e)
        {
            if (editMode == false && MiscUtils.GotData(bc.WriteData.Data, bc.WriteData.MainTable))
            {
                if (string.Compare(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RoleName"].ToString(), txtRoleName.Text, true).Equals(0) == false)
                    SetupEditMode(true);
            }
        }

        /// <summary>
        /// The form can't close while editMode is true; the user has to save or cancel first.
        /// </summary>
        private void SetupRoleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = editMode;
        }

        /// <summary>
        /// Old bindings are cleared first because adding a second Text binding to the same control
        /// throws. The name box is then bound to Roles.RoleName in the write data set, and both
        /// plugin grids are rebuilt.
        /// </summary>
        private void SetDataBindings()
        {
            if (bc != null)
            {
                DataSet ds = bc.WriteData.Data;                                
                txtRoleName.DataBindings.Clear();
                txtRoleName.DataBindings.Add(new Binding("Text", ds, "Roles.RoleName"));
                txtRoleName.MaxLength = 200;
                txtRoleName.Enabled = true;
                SetupUnassignedGrid();
                SetupAssignedGrid();
            }
        }

        /// <summary>
        /// Appends one plugin row; pData must have displayname, pluginAssembly, PluginId and
        /// availPartGroups columns. pAvailPartGroups is a comma-separated list of integer ids, as
        /// parsed in CheckPartitioConfigured.
        /// </summary>
        private void AddRow(DataTable pData, string pDisplayname, string pPluginAssembly, Guid pPluginId,string pAvailPartGroups)
        {
            DataRow dRow = pData.NewRow();
            dRow["displayname"] = pDisplayname;
            dRow["pluginAssembly"] = pPluginAssembly;
            dRow["PluginId"] = pPluginId;            
            dRow["availPartGroups"] = pAvailPartGroups;            
            pData.Rows.Add(dRow);
        }

        private void FocusFirstRow(UltraGrid pGrid)
        {
            if (pGrid.Rows.Count > 0)
            {
                pGrid.ActiveRow = pGrid.Rows[0];
                pGrid.Rows[0].Selected = true;
            }
        }
        #endregion
        /// <summary>
        /// check whether assigned  and unassigned plugins has any common part group 
        /// </summary>
        /// <param name="pAssignedGrid"></param>
        /// <param name="pAvailableGrid"></param>
        /// <returns></returns>
        private string CheckPartitioConfigured(UltraGrid pAssignedGrid, UltraGrid pAvailableGrid)
        {
            string errorMsg = string.Empty;
            List<int> assignedavailablePartition = new List<int>();
            List<int> assignedSelectedPartition = new List<int>();
            List<int> unAssignedPartition = new List<int>();
            string str = string.Empty;
            // Each availPartGroups value is split on commas, and int.Parse throws on any
            // non-numeric entry. Groups of unselected rows go into unAssignedPartition and groups
            // of every row into assignedavailablePartition; Union keeps each id only once.
            foreach (UltraGridRow row in pAssignedGrid.Rows)
            {
                str = row.Cells["availPartGroups"].Value.ToString();
                if (!string.IsNullOrEmpty(str))
                {
                    if (row.Selected == false)
                    {
                        unAssignedPartition = unAssignedPartition.Union(Array.ConvertAll(str.Split(','), int.Parse).ToList()).ToList();                        
                    }
                    assignedavailablePartition = assignedavailablePartition.Union(Array.ConvertAll(str.Split(','), int.Parse).ToList()).ToList();
                }
            }
            // Collects the partition groups of the selected rows in the assigned grid.
            foreach (UltraGridRow row in pAssignedGrid.Selected.Rows)
            {
                str = row.Cells["availPartGroups"].Value.ToString();
                if (!string.IsNullOrEmpty(row.Cells["availPartGroups"].Value.ToString()))
                {
                    assignedSelectedPartition = assignedSelectedPartition.Union(Array.ConvertAll(str.Split(','), int.Parse).ToList()).ToList();

                }
            }
            // Keeps the groups used only by selected rows. Example: selected "1,2" and unselected
            // "2,3" give [1].
            List<int> validParition = assignedSelectedPartition.Except(unAssignedPartition).ToList();
            // When at least one such group exists and PartitionGroups has entries, the result
            // joins every value in PartitionGroups with ", ", for example "North, South".
            // Otherwise it stays empty.
            if (validParition.Count > 0 && PartitionGroups != null && PartitionGroups.Count>0 )   
            {
                foreach (KeyValuePair<int, string> kv in PartitionGroups)
                {
                    if(string.IsNullOrEmpty(errorMsg))
                        errorMsg=kv.Value.ToString();
                    else
                        errorMsg=errorMsg+", "+ kv.Value.ToString();
                }
            }
            
            return errorMsg;
            

        }
    }
}
