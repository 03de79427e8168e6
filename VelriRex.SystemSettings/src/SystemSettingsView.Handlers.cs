using System;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.SystemSettings
{
    /// <summary>
    /// The screen's handlers that the designer pieces attach and no other piece holds, and the
    /// two helpers that the pieces call (the directory group list and the privacy controls).
    /// </summary>
    public partial class SystemSettingsView
    {
        #region Badges and panels

        // The options that the panels hold: a change asks for a download when the screen saves.
        private void cboAccGrpPerBadge_AfterCloseUp(object sender, EventArgs e) { control_ValueChanged(sender, e); }
        private void cboAccGrpPerBadge_ValueChanged(object sender, EventArgs e) { control_ValueChanged(sender, e); }
        private void cboMaxBadgeDigits_AfterCloseUp(object sender, EventArgs e) { control_ValueChanged(sender, e); }
        private void cboBadgeTagType_AfterCloseUp(object sender, EventArgs e) { control_ValueChanged(sender, e); }
        private void cboKeypadOption_AfterCloseUp(object sender, EventArgs e) { control_ValueChanged(sender, e); }

        private void cboAPBArea_ValueChanged(object sender, EventArgs e)
        {
            btnResetAPBNow.Enabled = !(cboAPBArea.SelectedItem == null || Convert.ToInt32(cboAPBArea.SelectedItem.DataValue) < 0);
        }

        private void chkTELRATIXPermissions_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the permissions off deletes their code mapping when the screen saves.
            if (!chkTELRATIXPermissions.Checked && isLoadData && !Edit.IgnoreChanges)
                MessageBox.Show(LanguageLoader.GetText("String_Deleted_Not_Restore"));
        }

        private void btnEditTelratixServer_Click(object sender, EventArgs e)
        {
            UltraGridRow row = grdTelratix.ActiveRow;
            if (row == null)
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("SystemSettings_Script1"));
                return;
            }
            TelratixServerForm frm = new TelratixServerForm();
            frm.Text = LanguageLoader.GetText("String_Edit_TELRATIX_Server");
            frm.ServerName = Convert.ToString(row.Cells["pollingUNCName"].Value);
            frm.IPAddress = Convert.ToString(row.Cells["pollingIPAddress"].Value);
            if (frm.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(frm.ServerName.Trim()))
                return;

            // Names are kept upper-cased, as the add button stores them; another row's name is a duplicate.
            string serverName = frm.ServerName.Trim().ToUpper();
            if (serverName.Length > 255)
                serverName = serverName.Substring(0, 255);
            if (serverName != Convert.ToString(row.Cells["pollingUNCName"].Value) && DuplicateTelratixServer(serverName))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("String_DuplicateUNCName"));
                return;
            }
            row.Cells["pollingUNCName"].Value = serverName;
            row.Cells["pollingIPAddress"].Value = frm.IPAddress;
            Edit.SetChangesMade();
        }

        #endregion

        #region Workstation

        private void chkSoftwareElevCtrl_CheckedChanged(object sender, EventArgs e)
        {
            lblElvIPAddress.Visible = txtElvSecurityIPAddress.Visible = chkElvDecMode.Visible = chkSoftwareElevCtrl.Checked;
        }

        private void btnResetUserGridSettings_Click(object sender, EventArgs e)
        {
            if (PluginBase.ShowMessageYesNo(LanguageLoader.GetText("String_ResetUserGridSettingsMessage"), LanguageLoader.GetText("String_ResetUserGridSettings")) != DialogResult.Yes)
                return;
            // The grids keep each operator's column layout under the local application data (CAGrid.SaveUserPreferences).
            string grids = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VelriRex", "Grids");
            if (Directory.Exists(grids))
                Directory.Delete(grids, true);
        }

        #endregion

        #region Mobile credentials and privacy

        private void txtUserFieldTabName_TextChanged(object sender, EventArgs e) { userFieldTabName = txtUserFieldTabName.Text; }
        private void txtEmailFieldName_TextChanged(object sender, EventArgs e) { mobileCredentialemail = txtEmailFieldName.Text; }
        private void txtMobileNumberFieldName_TextChanged(object sender, EventArgs e) { mobileCredentialMobileNumber = txtMobileNumberFieldName.Text; }
        private void txtSmsDomainFieldName_TextChanged(object sender, EventArgs e) { mobileCredentialsmsDomain = txtSmsDomainFieldName.Text; }

        private void chkEnablePrivacyMode_CheckedChanged(object sender, EventArgs e)
        {
            EnableDiablePrivacyMode();
        }

        /// <summary>The record deletion options apply only in privacy mode.</summary>
        private void EnableDiablePrivacyMode()
        {
            chkDeleteTransactionHistory.Enabled = chkClearCustomFields.Enabled = seRecordDeletionTimeInDays.Enabled =
                lblRecordDeletionDays.Enabled = lblAutoRecordDeletion.Enabled = chkEnablePrivacyMode.Checked;
        }

        #endregion

        #region Directory (LDAP)

        /// <summary>
        /// Lists the directory's groups for the user integration, "all groups" first, and checks the
        /// groups saved before. A directory that can't be reached leaves "all groups" alone.
        /// </summary>
        private void GetAllADGroups(string path, string user, string password)
        {
            DataTable groups = new DataTable();
            groups.Columns.Add("GroupGuid", typeof(string));
            groups.Columns.Add("GroupName", typeof(string));
            groups.Rows.Add(Guid.Empty.ToString(), LanguageLoader.GetText("String_All"));
            bool isSecure;
            LDAPPathValidate(path, out isSecure);
            PrincipalContext context = GetPrincipalContext(path.Replace("LDAP://", "").Replace("LDAPS://", ""), user, password, isSecure);
            if (context != null)
            {
                using (PrincipalSearcher searcher = new PrincipalSearcher(new GroupPrincipal(context)))
                {
                    foreach (Principal group in searcher.FindAll())
                    {
                        DirectoryEntry entry = group.GetUnderlyingObject() as DirectoryEntry;
                        if (entry != null)
                            groups.Rows.Add(entry.Guid.ToString(), group.Name);
                    }
                }
            }
            lbADGroups.DataSource = groups;
            lbADGroups.DisplayMember = "GroupName";
            lbADGroups.ValueMember = "GroupGuid";

            DataSet saved = ClientData.GetResultSet("GetADGroups");
            if (MiscUtils.GotData(saved))
            {
                foreach (DataRow row in saved.Tables[0].Rows)
                {
                    for (int i = 0; i < groups.Rows.Count; i++)
                    {
                        if (string.Equals(Convert.ToString(groups.Rows[i]["GroupGuid"]), Convert.ToString(row["GroupGuid"]), StringComparison.OrdinalIgnoreCase))
                            lbADGroups.SetItemChecked(i, true);
                    }
                }
            }
        }

        private void btnADFieldMap_Click(object sender, EventArgs e)
        {
            using (ADFieldsMapping mapping = new ADFieldsMapping(teNetworkPath.Text, txtADUser.Text, txtADPassword.Text))
                mapping.ShowDialog(this);
        }

        private void btnADSyncNow_Click(object sender, EventArgs e)
        {
            // The data pump service runs the directory import when it hears this command.
            SendNotification("ADSyncNow", (int)MessageCode.MessageTypeSystemSettings, ClientData.CurrentOperator.OperatorId.ToString());
            PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_AD_Sync_progress"), LanguageLoader.GetText("String_Information"));
        }

        #endregion

        #region Archive

        private void btnCheckArchDBSize_Click(object sender, EventArgs e)
        {
            int size = ClientData.CheckSize(cboEventsArchiveServers.Text, cboEventsArchiveDatabases.Text, "");
            PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_DB_Size") + ": " + size + " MB", LanguageLoader.GetText("String_Information"));
        }

        private void tkbFullArchDBSize_ValueChanged(object sender, EventArgs e)
        {
            tltLimit.SetToolTip(tkbFullArchDBSize, tkbFullArchDBSize.Value.ToString());
            lbltkbFullValue.Text = tkbFullArchDBSize.Value.ToString();
        }

        private void tkbFullArchDBSize_MouseDown(object sender, MouseEventArgs e)
        {
            tltLimit.SetToolTip(tkbFullArchDBSize, tkbFullArchDBSize.Value.ToString());
        }

        private void tkbFullArchDBSize_MouseHover(object sender, EventArgs e)
        {
            tltLimit.SetToolTip(tkbFullArchDBSize, tkbFullArchDBSize.Value.ToString());
        }

        #endregion

        #region Messaging

        private void grdSMS_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Providers are typed into the grid, so its cells stay editable.
            HideAllColumn(e);
            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            e.Layout.Bands[0].Columns["smsHostName"].Hidden = false;
            e.Layout.Bands[0].Columns["smsHostName"].Width = 150;
            e.Layout.Bands[0].Columns["smsHostName"].Header.Caption = LanguageLoader.GetText("SystemSettings_ProviderName");
            e.Layout.Bands[0].Columns["smsServer"].Hidden = false;
            e.Layout.Bands[0].Columns["smsServer"].Width = 290;
            e.Layout.Bands[0].Columns["smsServer"].Header.Caption = LanguageLoader.GetText("SystemSettings_ServerURL");
        }

        private void grdSMS_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            e.Row.Cells["smsHostName"].Activate();
            grdSMS.PerformAction(UltraGridAction.EnterEditMode);
        }

        private void btnSMSAdd_Click(object sender, EventArgs e)
        {
            DataTable dt = grdSMS.DataSource as DataTable;
            if (dt == null)
                return;
            dt.Rows.Add(dt.NewRow());
            UltraGridRow row = grdSMS.Rows[grdSMS.Rows.Count - 1];
            row.Selected = true;
            grdSMS.ActiveRow = row;
            row.Cells["smsHostName"].Activate();
            grdSMS.PerformAction(UltraGridAction.EnterEditMode);
            Edit.SetChangesMade();
        }

        private void btnSMSRemove_Click(object sender, EventArgs e)
        {
            ScriptingSettingDelete(grdSMS);
            Edit.SetChangesMade();
        }

        private void grdMT_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            DataTable dt = grdMT.DataSource as DataTable;
            DataRowView view = e.Row.ListObject as DataRowView;
            if (dt == null || view == null)
                return;
            AddMessageTemplate edit = new AddMessageTemplate(false);
            edit.DoShowMessageTemplate(view.Row);
            if (edit.ShowDialog() == DialogResult.OK)
            {
                edit.DoEditMessageTemplate(ref dt, dt.Rows.IndexOf(view.Row));
                Edit.SetChangesMade();
            }
        }

        #endregion

        #region Custom menus

        private void chkUseCustomMenu_CheckedChanged(object sender, EventArgs e)
        {
            grdCustomizeMenu.Visible = btnRemoveMenu.Visible = gbAddCustomMenu.Visible = chkUseCustomMenu.Checked;
            // The shell shows or hides its custom menu when it starts.
            if (isLoadData && !Edit.IgnoreChanges)
                RequiresRestart = true;
        }

        private void btnBrowsePath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog open = new OpenFileDialog())
            {
                if (open.ShowDialog(this) == DialogResult.OK)
                    txtApplicationPath.Text = open.FileName;
            }
        }

        private void btnAddMenu_Click(object sender, EventArgs e)
        {
            DataTable dt = grdCustomizeMenu.DataSource as DataTable;
            string name = txtApplicationName.Text.Trim();
            string path = txtApplicationPath.Text.Trim();
            if (dt == null)
                return;
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(path))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText(string.IsNullOrEmpty(name) ? "String_ApplicationName" : "String_ApplicationPath") + " " + LanguageLoader.GetText("String_CannotBeBlank"));
                return;
            }
            if (DuplicateCustomMenuDisplayName(name))
            {
                PluginBase.ShowMessage(name + " " + LanguageLoader.GetText("String_already_exists_in_the_system"));
                return;
            }
            DataRow row = dt.NewRow();
            row["DisplayName"] = name;
            row["ApplicationPath"] = path;
            dt.Rows.Add(row);
            txtApplicationName.Text = txtApplicationPath.Text = string.Empty;
            btnRemoveMenu.Enabled = true;
            Edit.SetChangesMade();
        }

        private void grdCustomizeMenu_AfterRowActivate(object sender, EventArgs e)
        {
            btnRemoveMenu.Enabled = grdCustomizeMenu.ActiveRow != null;
        }

        private void btnRemoveMenu_Click(object sender, EventArgs e)
        {
            UltraGridRow row = grdCustomizeMenu.ActiveRow;
            if (row == null)
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("SystemSettings_Script1"));
                return;
            }
            if (PluginBase.ShowMessageYesNo(LanguageLoader.GetText("String_CustomMenuRemoveMsg1") + " " + row.Cells["DisplayName"].Value + " " + LanguageLoader.GetText("String_CustomMenuRemoveMsg2"),
                LanguageLoader.GetText("String_Confirmation")) != DialogResult.Yes)
                return;
            row.Delete(false);
            btnRemoveMenu.Enabled = grdCustomizeMenu.Rows.Count > 0;
            Edit.SetChangesMade();
        }

        #endregion

        #region Remote control

        private void btnSetupComPort_Click(object sender, EventArgs e)
        {
            RemoteComPort = new ComPortProperties();
            RemoteComPort.ShowDialog(this);
        }

        private void grdRemoteCtrl_AfterCellActivate(object sender, EventArgs e)
        {
            // The row that the operator clicked is the one that "Remove Entry" removes.
            if (grdRemoteCtrl.ActiveRow != null)
            {
                userClick = true;
                selectedRow = grdRemoteCtrl.ActiveRow.Index;
            }
        }

        private void grdRemoteCtrl_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            e.DisplayPromptMsg = false;
        }

        private void grdRemoteCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the last command line opens a new empty one.
            DataTable dt = grdRemoteCtrl.DataSource as DataTable;
            if (e.KeyCode == Keys.Enter && dt != null && grdRemoteCtrl.ActiveRow != null && grdRemoteCtrl.ActiveRow.Index == grdRemoteCtrl.Rows.Count - 1)
                dt.Rows.Add("", "");
        }

        private void btnRemoveEntity_Click(object sender, EventArgs e)
        {
            if (userClick && selectedRow >= 0 && selectedRow < grdRemoteCtrl.Rows.Count)
                grdRemoteCtrl.Rows[selectedRow].Delete(false);
            userClick = false;
        }

        #endregion
    }
}
