/*
 * Saves, cancels and loads an operator record, along with its partition assignments and manual
 * privileges. SaveChanges runs a fixed chain of checks: password, role partitions, password
 * policy, confirmation, email and duplicate login. The first check that fails shows a message and
 * returns false. Only after all checks pass does it hash the password, write the row, call the
 * base save and sync partitions by role. The two string lists partitionList and
 * partitionListRemove are kept disjoint by the add and remove handlers and are read by
 * SaveDevicePartitions. LoadObjectFromId and CancelChanges refresh controls and reset
 * PasswordIsChanged and isPswInvalidate, and LoadObjectFromId records the admin and enabled flags
 * that OkToSave compares against.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;

namespace VelriRex.OperatorManagement
{
    public partial class OperatorManagementView : PluginGridNoNameTabBase
    {
        /// <summary>
        /// Returns true only when every check passes, the base save succeeds and the partition sync
        /// returns an empty error message. All checks on the plain password text must run before
        /// EncryptPass, because EncryptPass overwrites OperPassword in the row with a hash.
        /// </summary>
        protected override bool SaveChanges()
        {
            // An empty password is refused even when it was not changed. For an existing record
            // the box holds the stored value copied in by LoadObjectFromId, so this mainly stops
            // new operators from saving without one.
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                ShowMessage(LanguageLoader.GetText("Mapping_PassswordNewEmpty"));
                return false;
            }

            // Strength is tested only when PasswordIsChanged, so a loaded password that is left
            // alone is not re-tested.
            if (PasswordIsChanged && !(PasswordAdvisor.IsStrengthPassword(txtPassword.Text)))
            {
                ShowMessage(LanguageLoader.GetText("String_PasswordStrength"));
                return false;
            }

            // The role comes from the first row of the main write table. An empty value becomes
            // Guid.Empty, which is the "no role" marker for the rest of this method and skips both
            // the partition lookup and the later hierarchy call.
            string roleID = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RoleId"].ToString();
            if (string.IsNullOrEmpty(roleID))
            {
                roleID = Guid.Empty.ToString();
            }
            List<RolePartition> roleParitionList;
            roleParitionList = new List<RolePartition>();
            // A role that has no assigned partitions blocks the save. The user is sent to the
            // first tab with the role dropdown open so another role can be picked.
            if (roleID != Guid.Empty.ToString())
            {
                QueryParamList Private_paramList1 = new QueryParamList();
                Private_paramList1.AddParam("RoleID", DbType.Guid, Guid.Parse(roleID));
                DataSet partitionRole = ClientData.GetResultSet("getassignedpartitionsbyroleid", Private_paramList1);
                if (MiscUtils.GotData(partitionRole))
                {
                    RolePartition RolesPartition = null;
                    foreach (DataRow dr in partitionRole.Tables[0].Rows)
                    {
                        // Guid.Parse throws a FormatException if PartitionID is not GUID text, and
                        // that exception escapes SaveChanges.
                        RolesPartition = new RolePartition()
                        {
                            PartitionId = Guid.Parse(MiscUtils.CheckNull("PartitionID", dr)),
                            Restriction = MiscUtils.CheckIntNull("Restriction", dr),
                        };
                        roleParitionList.Add(RolesPartition);
                    }
                }
                else
                {
                    ShowMessage(LanguageLoader.GetText("PersonnelView_NoPartitionRole"));
                    tcMain.SelectedTab = tcMain.Tabs[0];
                    cboRole.DropDown();
                    return false;
                }
            }
            // When a regex is configured it replaces the length and non-alphanumeric rules;
            // otherwise those two rules apply.
            if (ClientData.UseStrongPasswords())
            {
                if (string.IsNullOrEmpty(ClientData.PasswordRegEx()))
                {
                    //Checking Password Length
                    if (txtPassword.TextLength < ClientData.PasswordMinLength() || txtConfirmPwd.TextLength < ClientData.PasswordMinLength())
                    {
                        ShowMessage(LanguageLoader.GetText("String_MinimumPassLength") + " " + ClientData.PasswordMinLength());
                        return false;
                    }

                    //Checking for non alpha-numeric chars if the password was changed
                    DataRow dr = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                    if (dr != null)
                    {
                        string origPassword = dr["OperPassword"].ToString();
                        if (!string.Equals(txtPassword.Text, origPassword))
                        {
                            // The pattern matches any non-word character or an underscore. The
                            // count is the length minus the length after removing them: "Ab_c!1"
                            // has length 6 and "Abc1" has length 4, giving 2, so a minimum of 3
                            // rejects it.
                            if (Regex.IsMatch(txtPassword.Text, @"\W|_"))
                            {
                                if (txtPassword.TextLength - Regex.Replace(txtPassword.Text, @"\W|_", "").Length < ClientData.PasswordMinNonAlphaChars())
                                {
                                    ShowMessage(LanguageLoader.GetText("String_PasswordMinNonAlphaChars") + " " + ClientData.PasswordMinNonAlphaChars());
                                    return false;
                                }
                            }
                            else if (ClientData.PasswordMinNonAlphaChars() != 0)
                            {
                                ShowMessage(LanguageLoader.GetText("String_PasswordMinNonAlphaChars") + " " + ClientData.PasswordMinNonAlphaChars());
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    //Checking the against a Regular Expression
                    if (PasswordIsChanged && !(Regex.IsMatch(txtPassword.Text, ClientData.PasswordRegEx()) && Regex.IsMatch(txtConfirmPwd.Text, ClientData.PasswordRegEx())))
                    {
                        ShowMessage(LanguageLoader.GetText("String_PassRex"));
                        return false;
                    }
                }
            }
            // Confirmation is enforced only for a changed password; see IsChangedPasswordOk.
            if (!IsChangedPasswordOk())
            {
                ShowMessage(LanguageLoader.GetText("Mapping_PasswordConfirmed"));
                return false;
            }
            // A blank email is allowed; otherwise it must match MatchEmailPattern. This check
            // reports through ShowWarning rather than ShowMessage.
            if(!string.IsNullOrEmpty(TxtEmailAddress.Text.Trim()) && !Regex.IsMatch(TxtEmailAddress.Text, MatchEmailPattern))
            {
                ShowWarning(LanguageLoader.GetText("SystemSettings_EmailAddressValidation"));
                return false;
            }
            bool returnValue = false;
            // If bc is null or BusinessLayerOk is false, the method returns false without showing
            // any message.
            if (bc != null && bc.BusinessLayerOk)
            {
                // The trimmed login name is checked together with CurrentObjectId before anything
                // is written to the row.
                if (ClientData.OperatorExists(txtLoginName.Text.Trim(), CurrentObjectId))
                {
                    ShowMessage(LanguageLoader.GetText("PersonnelView_OperatorExists"));
                    return returnValue;
                }

                // EncryptPass fails silently. A mismatch has already been reported by the
                // confirmation check above.
                if (!EncryptPass())
                {

                    return false;
                }

                // When validation fails, SetFocusControls moves the user to the first field that
                // is missing.
                if (IsValid(bc))
                {
                    // This is only a notice about restarting; the save carries on either way.
                    if (IsValueChanged("LogoffTime", "Operators") || IsValueChanged("DisableLogoff", "Operators"))
                    {
                        ShowInformationMessage(LanguageLoader.GetText("String_Logoff_Time_Changes_Require_Restart"), LanguageLoader.GetText("String_Information"));
                    }
                    // The UTC offset of this client is written into the row on every save.
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    // Manual privilege rows are changed in their own table before the base save
                    // runs.
                    SaveManualPrivileges();
                    // isPswInvalidate is cleared inside PasswordInvalidate, so the invalidation
                    // request fires once. It runs before the base save and is not undone if that
                    // save fails.
                    if (isPswInvalidate)
                    {
                        PasswordInvalidate();
                    }
                    EndEdit();
                    if (base.SaveChanges())
                    {
                        // This step and everything below it run only after the base save
                        // succeeded. When there is no role, roleParitionList is empty and is still
                        // passed to the sync.
                        ClientData.SyncOperGUILookAndFeel("Update OperatorSettings SET GUIViewMode = 0 Where OperatorID = '" + CurrentObjectId + "'");
                        string errormsg = ClientData.AddRemoveOperatorToFromPartitionsByRole(roleParitionList, CurrentObjectId);
                        if (roleID != Guid.Empty.ToString())
                        {
                            // This call receives the logged-in operator's ID, not the edited one,
                            // and runs even if the sync returned an error message.
                            ClientData.AddPartitionToAllHierarchyOperator(ClientData.CurrentOperator.OperatorId, Guid.Parse(roleID));
                        }
                        returnValue = string.IsNullOrEmpty(errormsg);
                        if (!returnValue)
                        {
                            ShowMessage(errormsg);
                        }
                        else
                        {
                            // Operator privileges are saved, and the privilege flags reset, only
                            // when the partition sync reported no error.
                            SaveOperatorPrivileges();

                            NewPriviledge = false;
                            isScreenPrivLevelchanged = false;
                            returnValue = true;
                        }
                    }
                    // An operator that is saved as disabled is forced to log off, looked up by
                    // OperatorLoginName.
                    if (returnValue && !IsOperatorEnabled)
                    {
                        ForceLogoffOfOperator(OperatorLoginName);
                    }
                }
                else
                {
                    SetFocusControls();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Compares the Original and Default versions of one column in the table's first row, as
        /// strings produced by CheckNull. A row without an Original version always gives false, so
        /// newly added operators never trigger the restart notice.
        /// </summary>
        private bool IsValueChanged(string pColName, string pTableName)
        {
            bool isChanged = false;
            if (bc.WriteData.Data.Tables[pTableName].Rows[0].HasVersion(DataRowVersion.Original))
            {
                string originValue = MiscUtils.CheckNull(pColName, bc.WriteData.Data.Tables[pTableName].Rows[0], DataRowVersion.Original);
                string defaultValue = MiscUtils.CheckNull(pColName, bc.WriteData.Data.Tables[pTableName].Rows[0], DataRowVersion.Default);
                if (originValue != defaultValue)
                {
                    isChanged = true;
                }
            }
            return isChanged;
        }

        /// <summary>
        /// The checks run in a fixed order, names then role then partitions, and the first one that
        /// hits sets the tab and stops.
        /// </summary>
        private void SetFocusControls()
        {
            if (string.IsNullOrEmpty(txtFirstName.Text) || string.IsNullOrEmpty(txtLastName.Text))
            {
                tcMain.SelectedTab = tcMain.Tabs["Personal"];
                txtFirstName.SelectAll();
                return;
            }
            if (cboRole.SelectedIndex == -1)
            {
                tcMain.SelectedTab = tcMain.Tabs[0];
                cboRole.DropDown();
                return;
            }
            if (!PartitionListNotEmpty)
            {
                tcMain.SelectedTab = tcMain.Tabs["Partitions"];
            }
        }

        private void PasswordInvalidate()
        {
            ClientData.InvalidateOperatorPassword(CurrentObjectId);
            isPswInvalidate = false;
        }

        /// <summary>
        /// The checklist has 8 items, and item i maps to ManualPrivilege value i+1. For example,
        /// checking index 2 with no row where ManualPrivilege=3 adds a row for CurrentObjectId.
        /// Unchecking an item deletes only the first matching row, so duplicate rows would stay.
        /// </summary>
        private void SaveManualPrivileges()
        {
            DataTable dtManualPrv = bc.WriteData.Data.Tables["ManualPrivilege"];
            for (int i = 0; i < 8; i++)
            {
                DataRow[] drManualPrivileges = dtManualPrv.Select("ManualPrivilege =" + (i + 1).ToString());
                if (clbPrivileges.GetItemChecked(i))
                {
                    if (drManualPrivileges.Length.Equals(0))
                    {
                        DataRow dr = dtManualPrv.NewRow();
                        dr["OperatorId"] = CurrentObjectId;
                        dr["ManualPrivilege"] = i + 1;
                        dtManualPrv.Rows.Add(dr);
                    }
                }
                else
                {
                    if (!drManualPrivileges.Length.Equals(0))
                        drManualPrivileges[0].Delete();
                }
            }
        }

        /// <summary>
        /// The base cancel runs first so that the partition lists and privileges are rebuilt from
        /// the reverted data. Password boxes are disabled and any invalidation request is dropped
        /// whatever the base result.
        /// </summary>
        protected override bool CancelChanges()
        {
            bool returnValue = false;
            returnValue = base.CancelChanges();
            ClearPartitionLists();
            LoadAvailablePartitions();
            LoadAssignedPartitions();
            LoadManualPrivileges();

            isScreenPrivLevelchanged = false;
            ReloadPrivilegeLevel();

            // The delayed role lookup is reattached only outside loading and only when the base
            // cancel succeeded.
            if (!InLoadingData && returnValue)
            {
                if (DelayedLookups)
                {
                    SetDelayedLookup(tcMain, "Operators", GetOperatorJoins, bc);
                }

            }

            // Tabs are enabled only while the grid has rows.
            EnableAllTabs(caGrid.Rows.Count > 0);

            this.txtPassword.Enabled = false;
            this.txtConfirmPwd.Enabled = false;
            isPswInvalidate = false;
            return returnValue;
        }

        /// <summary>
        /// Supplies the rolelookup1 static table to SetDelayedLookup.
        /// </summary>
        private DataTable GetOperatorJoins
        {
            get
            {
                return bc.StaticData.Data.Tables["rolelookup1"];
            }
        }

        /// <summary>
        /// After a successful base load, sets which controls can be edited from whether the
        /// selected operator is the super admin and whether the current operator is an admin.
        /// Password boxes are editable only when adding a new operator.
        /// </summary>
        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                txtLoginName.Enabled = !SelectedIsSuperAdmin;

                if (tcMain.Tabs["Privileges"].Visible)
                {
                    tcMain.Tabs["Privileges"].Enabled = true;
                    tvprivileges1.Enabled = true;
                }

                // These groups are editable when the target is not an admin, or when an admin
                // edits a target that is not the super admin.
                gbPersonal.Enabled = gboEventViewing.Enabled = (!SelectedIsSuperAdmin && ClientData.CurrentOperator.IsAdmin) || (!IsOperatorAdmin);
                gboLoginInfo.Enabled = (!SelectedIsSuperAdmin && ClientData.CurrentOperator.IsAdmin) || (!IsOperatorAdmin);
                chkAdmin.Enabled = !SelectedIsSuperAdmin && ClientData.CurrentOperator.IsAdmin;
                lblRole.Enabled = cboRole.Enabled = !SelectedIsSuperAdmin;
                txtConfirmPwd.Enabled = AddingNew;
                txtPassword.Enabled = AddingNew;
                btnInvalidatePassword.Enabled = (!AddingNew && ClientData.CurrentOperator.IsAdmin);

                //Update Controls with Data from Recordset

                DataTable dtOperators = bc.WriteData.Data.Tables[bc.WriteData.MainTable];

                if (dtOperators != null)
                {
                    if (dtOperators.Rows.Count > 0)
                    {
                        // Both boxes receive the stored OperPassword, so an untouched record
                        // passes the non-empty, confirmation and change-detection checks in
                        // SaveChanges.
                        txtPassword.Text = dtOperators.Rows[0]["OperPassword"].ToString();
                        txtConfirmPwd.Text = dtOperators.Rows[0]["OperPassword"].ToString();
                        // A null lastUpdated is shown as the current UTC time.
                        if (dtOperators.Rows[0]["lastUpdated"] != DBNull.Value)
                        {
                            object val = dtOperators.Rows[0]["lastUpdated"];
                            SetLastChange((DateTime)val);
                        }
                        else
                        {
                            SetLastChange(DateTime.UtcNow);
                        }
                    }
                    // These snapshots are what OkToSave compares against to detect a demotion or a
                    // disable.
                    _wasOperAdmin = IsOperatorAdmin;
                    _wasOperEnabled = IsOperatorEnabled;
                }
                // This is reset after the boxes are filled, so a freshly loaded record starts with
                // its password marked unchanged.
                PasswordIsChanged = false;

                OverrideControlsSecurityPriv();

                // Operators cannot disable their own record.
                if(ClientData.CurrentOperator.OperatorId.Equals(pObjectId))
                {
                    chkEnabled.Enabled = false;
                }
                return true;
            }
            return false;
        }

        private void btnRoles_Click(object sender, EventArgs e)
        {
            DoRolesSetup();
        }

        private void DoRolesSetup()
        {
            // Returns silently when no one is logged in or the current operator is not an admin.
            if ((ClientData.CurrentOperator == null) || (!ClientData.CurrentOperator.IsAdmin))
            {
                return;
            }
            try
            {
                int currentSelection = cboRole.SelectedIndex;
                object currentValue = cboRole.Value;
                SetupRolesForm setupRolesForm = new SetupRolesForm(SecurityLevel);
                if (setupRolesForm.ShowDialog() == DialogResult.OK)
                {
                    // Clearing DataSource and DataMember forces the combo to rebind to the
                    // refreshed role lookup. The previous role is then restored by its value.
                    cboRole.DataSource = null;
                    cboRole.DataMember = null;
                    cboRole.DataSource = RolesLookup;
                    cboRole.DataMember = (cboRole.DataSource as DataSet).Tables[0].TableName;
                    cboRole.DisplayMember = "DisplayMember";
                    cboRole.ValueMember = "ValueMember";
                    cboRole.Value = currentValue;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void cboRole_SelectionChanged(object sender, EventArgs e)
        {
            operatorRolePlugIn();
        }

        private void operatorRolePlugIn()
        {
            // This runs only while the Privileges tab is visible and a role is selected. The role
            // ID is sent as a string parameter.
            if (tcMain.Tabs["Privileges"].Visible && cboRole.SelectedIndex > -1)
            {
                string selRoleid = (cboRole.SelectedItem.DataValue).ToString();
                QueryParamList Private_paramList1 = new QueryParamList();
                Private_paramList1.AddParam("RoleID", DbType.String, selRoleid);
                DataSet rolePlugIn = ClientData.GetResultSet("GetRolePlugIn", Private_paramList1);
                if (MiscUtils.GotData(rolePlugIn))
                {
                    DataTable dt = rolePlugIn.Tables[0];
                    dt.DefaultView.Sort = "ScreenName ASC";
                    // DefaultView.ToTable builds a new table in the ScreenName sort order, and
                    // that copy is what LoadScreensTreeView receives.
                    dt = dt.DefaultView.ToTable();
                    LoadScreensTreeView(ref dt);
                }
                else
                {
                    // A role with no plug-in rows clears the tree.
                    tvprivileges1.DataSource = null;
                }
            }
        }

        private void chkEnablePaging_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Paging settings are editable only while paging is checked.
                if (chkEnablePaging.Checked)
                {
                    gboSNPP.Enabled = true;
                }
                else
                {
                    gboSNPP.Enabled = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Email settings are editable only while email is checked.
            if (chkEmail.Checked)
            {
                gboEmail.Enabled = true;
            }
            else
            {
                gboEmail.Enabled = false;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used, with cell 0 as the partition ID and cell 1 as
            // its name.
            if (grdAvailablePartitions.Selected.Rows.Count > 0)
            {
                String PartitionID = grdAvailablePartitions.Selected.Rows[0].Cells[0].Text;
                String PartitionName = grdAvailablePartitions.Selected.Rows[0].Cells[1].Text;
                // PartitionListAdd returns false for a partition already pending add, so it is not
                // assigned a second time.
                if (PartitionListAdd(PartitionID))
                {
                    AssignPartition(PartitionID, PartitionName);
                    SetChangesMade();
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (grdAssignedPartitions.Selected.Rows.Count > 0)
            {
                String PartitionID = grdAssignedPartitions.Selected.Rows[0].Cells[0].Text;
                String PartitionName = grdAssignedPartitions.Selected.Rows[0].Cells[1].Text;
                // The super admin keeps the partition named "Admin Partition"; the name is
                // compared ignoring case.
                if(SelectedIsSuperAdmin)
                {
                    if (string.Compare("Admin Partition", PartitionName, true).Equals(0))
                    {
                        ShowMessage(LanguageLoader.GetText("OperatorView_AdminCannotBeRemoved"), LanguageLoader.GetText("String_Warning"));
                        return;
                    }
                }
                UnAssignPartition(PartitionID, PartitionName);
                PartitionListRemove(PartitionID);
                SetChangesMade();
            }
        }

        private void btnNewPartition_Click(object sender, EventArgs e)
        {
            // The new partition dialog receives new Guid(), which equals Guid.Empty. Both grids
            // are reloaded however the dialog closes.
            DevicePartitionsView DPV = new DevicePartitionsView(KeyFieldName, CurrentObjectId, SecurityLevel, new Guid());
            DPV.ShowDialog();
            LoadAvailablePartitions();
            LoadAssignedPartitions();
        }

        /// <summary>
        /// Clears all 8 items, then checks item ManualPrivilege-1 for each row. A stored value
        /// outside 1 to 8 gives an index that CheckedListBox.SetItemChecked rejects with
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void LoadManualPrivileges()
        {
            DataTable dtManualPrv = bc.WriteData.Data.Tables["ManualPrivilege"];
            for (int i = 0; i < 8; i++)
            {
                clbPrivileges.SetItemChecked(i, false);
            }

            foreach (DataRow drManualPrivileges in dtManualPrv.Rows)
            {
                int index = MiscUtils.CheckIntNull("ManualPrivilege", drManualPrivileges);
                clbPrivileges.SetItemChecked(index - 1, true);
            }
        }

        /// <summary>
        /// A change of operator ID reloads partitions, screens and manual privileges for the new
        /// record.
        /// </summary>
        private void txtOperatorID_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                LoadAvailablePartitions();
                LoadAssignedPartitions();
                LoadScreens();
                LoadManualPrivileges();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refuses three cases, each with its own message: deleting yourself, deleting the super
        /// admin, and a non-admin deleting an admin.
        /// </summary>
        protected override bool OkToDelete
        {
            get
            {
                bool isOK = true;
                if(ClientData.CurrentOperator.OperatorId.Equals(CurrentObjectId))
                {

                    ShowInformationMessage(LanguageLoader.GetText("OperatorView_DeleteCurrentOperator"), LanguageLoader.GetText("String_Information"));
                    return false;
                }
                if (SelectedIsSuperAdmin)
                {
                    ShowInformationMessage(LanguageLoader.GetText("OperatorView_DeleteAdmin"), LanguageLoader.GetText("String_Information"));
                    isOK = false;
                }
                else if((!ClientData.CurrentOperator.IsAdmin)&&(IsOperatorAdmin))
                {
                        ShowInformationMessage(LanguageLoader.GetText("String_Unauthorized_to_Delete"), LanguageLoader.GetText("String_Information"));
                        isOK = false;
                }
                return isOK;
            }
        }

        /// <summary>
        /// When the base allows the save, demoting an admin or disabling an operator also needs
        /// CanDeleteAdminOperator. For example, _wasOperAdmin true with IsOperatorAdmin now false
        /// triggers the check, while promoting or enabling an operator skips it.
        /// </summary>
        protected override bool OkToSave
        {
            get
            {
                if (base.OkToSave)
                {
                    if((_wasOperAdmin != IsOperatorAdmin && !IsOperatorAdmin) || (_wasOperEnabled != IsOperatorEnabled && !IsOperatorEnabled))
                    {
                        if (!ClientData.CanDeleteAdminOperator(CurrentObjectId))
                        {
                            ShowMessage(LanguageLoader.GetText("OperatorView_ChageAdminOperator"), LanguageLoader.GetText("String_Warning"));
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Only first name, last name and phone are copied from the import dialog.
            ImportPersonForm impPersonForm = new ImportPersonForm();
            if (impPersonForm.ShowDialog() == DialogResult.OK)
            {
                txtFirstName.Text = impPersonForm.txtFirstName.Text;
                txtLastName.Text = impPersonForm.txtLastName.Text;
                txtPhoneNo.Text = impPersonForm.phoneno;
            }
        }


        /// <summary>
        /// The getter always returns seAutoAckTime, whatever was passed to the setter, which stores
        /// into the base.
        /// </summary>
        protected override System.Windows.Forms.Control ControlToFocus
        {
            get
            {
                return seAutoAckTime;
            }

            set
            {
                base.ControlToFocus = value;
            }
        }

        protected override System.Windows.Forms.Control FirstControlToFocus
        {
            get
            {
                return this.txtLoginName;
            }

            set
            {
                base.FirstControlToFocus = value;
            }
        }


        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Operator_Management"); } }

        protected override string GetDataItemName { get { return "operatorgrid"; } }

        protected override string KeyFieldName { get { return "operatorId"; } }

        protected override ArrayList HideColumnsArray()
        {
            // The grid hides the ID and password columns.
            return new ArrayList { "OperatorID", "OperPassword" };
        }

        private void ClearPartitionLists()
        {
            partitionList.Clear();
            partitionListRemove.Clear();
        }



        /// <summary>
        /// Keeps the two lists disjoint and returns true only for a new addition. For example, if
        /// "A" is pending removal it leaves partitionListRemove and joins partitionList with true;
        /// calling again returns false.
        /// </summary>
        private bool PartitionListAdd(string s)
        {
            bool isAdded = false;
            int index = partitionListRemove.IndexOf(s);
            if (index > -1)
            {
                partitionListRemove.RemoveAt(index);
            }
            if (partitionList.IndexOf(s) < 0)
            {
                partitionList.Add(s);
                isAdded = true;
            }
            return isAdded;
        }

        /// <summary>
        /// This mirrors PartitionListAdd: the ID leaves the add list and joins the remove list at
        /// most once.
        /// </summary>
        private void PartitionListRemove(string s)
        {
            int index = partitionList.IndexOf(s);
            if (index > -1)
            {
                partitionList.RemoveAt(index);
            }
            if (partitionListRemove.IndexOf(s) < 0)
            {
                partitionListRemove.Add(s);
            }
        }



        protected override string ScreenName { get { return "Operators"; } }

        /// <summary>
        /// Sends every removed ID as a repeated caObjectID parameter to DeletePartition, even when
        /// the list is empty, and then adds every listed ID to partitionid under a new Guid. It
        /// returns the result of AddToPartition. new Guid throws a FormatException for text that is
        /// not a GUID.
        /// </summary>
        private string SaveDevicePartitions(Guid partitionid)
        {
            DataSet ds = new DataSet();
            QueryParamList paramList = new QueryParamList();
            QueryParamList paramList2 = new QueryParamList();
            Guid objectID;
            for (int i = 0; i < partitionListRemove.Count; i++)
            {
                objectID = new Guid(partitionListRemove[i].ToString());
                paramList2.AddParam("caObjectID", DbType.Guid, objectID);
            }
            ClientData.DeletePartition(paramList2, false);
            for (int i = 0; i < partitionList.Count; i++)
            {
                objectID = new Guid(partitionList[i].ToString());
                paramList.AddParam("caObjectID", DbType.Guid, objectID);
            }
            return ClientData.AddToPartition(partitionid, paramList, Guid.NewGuid());
        }

        /// <summary>
        /// The base load uses a single OperatorID parameter.
        /// </summary>
        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            //Setup the parameter list
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("OperatorID", DbType.Guid, pObjectId);
            return paramList;
        }
        /// <summary>
        /// An unchanged password always passes. A changed one must equal the confirmation by
        /// ordinal string equality.
        /// </summary>
        private bool IsChangedPasswordOk()
        {
            if (!PasswordIsChanged)
            {
                return true;
            }
            else
            {
                return (txtPassword.Text == txtConfirmPwd.Text);
            }
        }

        /// <summary>
        /// Hashes a changed password with GenerateHashedPassword only when both boxes match under
        /// invariant-culture comparison, and returns false for a mismatch. An unchanged password
        /// returns true and leaves the row untouched.
        /// </summary>
        private bool EncryptPass()
        {
            DataRow dr = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];

            if (dr != null)
            {
                if (PasswordIsChanged)
                {
                    if (string.Equals(txtConfirmPwd.Text, txtPassword.Text, StringComparison.InvariantCulture))
                    {
                        dr["OperPassword"] = VelriRex.KnownObjects.CurrentOperatorClass.GenerateHashedPassword(txtPassword.Text);
                        return true;
                    }
                    else
                    {
                        // Different Passwords
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }


        //methods
        private DataSet LoadAvailablePartitions(Guid OperatorID)
        {
            DataSet ds = new DataSet();
            QueryParamList paramList = new QueryParamList();
            // The getallpartitions and getassignedpartitions result sets are each fetched for one
            // operator ID.
            paramList.AddParam("OperatorID", DbType.Guid, OperatorID);
            ds = ClientData.GetResultSet("getallpartitions", paramList);
            return ds;
        }

        private DataSet LoadAssignedPartitions(Guid OperatorID)
        {
            DataSet ds = new DataSet();
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("OperatorID", DbType.Guid, OperatorID);
            ds = ClientData.GetResultSet("getassignedpartitions", paramList);
            return ds;
        }

        private DataSet LoadPartitionGroups()
        {
            DataSet ds = new DataSet();
            // Partition groups are listed ordered by DeviceType.
            ds = ClientData.SqlQuery("Select [PartGroupID],[DeviceType],PartGroupName from PartitionGroup Order By DeviceType");
            return ds;
        }

        private DataSet LoadPartitionData(Guid PartitionID)
        {
            DataSet ds = new DataSet();
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PartitionID", DbType.Guid, PartitionID);
            // Fetches the getonepartition result set for a single partition ID.
            ds = ClientData.GetResultSet("getonepartition", paramList);
            return ds;
        }

        private DataSet LoadAvailableObjects(int key, Guid OperatorID, Guid PartitionID)
        {
            DataSet ds = new DataSet();
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ID", DbType.Int32, key);
            // Both object loaders call getallobjects; Type 0 here means available, and
            // LoadAssignedObjects sends 1.
            paramList.AddParam("Type", DbType.Int32, 0);
            paramList.AddParam("OperatorID", DbType.Guid, OperatorID);
            paramList.AddParam("PartitionID", DbType.Guid, PartitionID);
            ds = ClientData.GetResultSet("getallobjects", paramList);
            return ds;
        }

        private DataSet LoadAssignedObjects(int key, Guid OperatorID, Guid PartitionID)
        {
            DataSet ds = new DataSet();
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ID", DbType.Int32, key);
            // Same parameters as LoadAvailableObjects except that Type is 1.
            paramList.AddParam("Type", DbType.Int32, 1);
            paramList.AddParam("OperatorID", DbType.Guid, OperatorID);
            paramList.AddParam("PartitionID", DbType.Guid, PartitionID);
            ds = ClientData.GetResultSet("getallobjects", paramList);
            return ds;
        }

    }
}
