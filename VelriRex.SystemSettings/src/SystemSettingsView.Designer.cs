using System.Data;
using System.Linq;

namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView : System.Windows.Forms.Form
    {

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region User Fields


        #endregion User Fields

        #region EventHandler

        private void chkEnableADUsersIntegration_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btnADSyncNow.Enabled = (this.chkEnableADUsersIntegration.Checked);
            this.btnADFieldMap.Enabled = (this.chkEnableADUsersIntegration.Checked);
            this.cboIntegrationInterval.Enabled = (this.chkEnableADUsersIntegration.Checked);
            this.gbADGroupList.Enabled = (this.chkEnableADUsersIntegration.Checked);
            this.chkIsSyncThisUser.Enabled = (this.chkEnableADUsersIntegration.Checked);

            this.chkADBadgeOverwrite.Enabled = (this.chkEnableADUsersIntegration.Checked);
            this.lblADIntegrationInterval.Enabled = (this.chkEnableADUsersIntegration.Checked);
            if (this.cboIntegrationInterval.SelectedItem == null)
            {
                this.cboIntegrationInterval.SelectedIndex = 0;
            }

            if (!(this.chkEnableADUsersIntegration.Checked) && !(this.chkUseADAuthentication.Checked))
            {
                this.gbADConfiguration.Enabled = false;
            }
            else
            {
                this.gbADConfiguration.Enabled = true;
            }
        }

        private void chkDeleteTransactionHistory_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkDeleteTransactionHistory.Checked && isLoadData)
            {
                System.Windows.Forms.MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_Deleted_Not_Restore"));
            }
        }

        private void chkAutoBadgeDelete_CheckedChanged(object sender, System.EventArgs e)
        {
            EnabledAutoBadgeOperation();
        }

        private void EnabledAutoBadgeOperation()
        {
            this.cboAutoBadgeOperationType.Enabled = this.chkAutoBadgeDelete.Checked;
            if (this.cboAutoBadgeOperationType.Enabled && this.cboAutoBadgeOperationType.Value == null)
            {
                this.cboAutoBadgeOperationType.SelectedIndex = 0;
            }
            this.seAutoBadgeDeleteInDay.Enabled = this.chkAutoBadgeDelete.Checked;
        }

        private void txtADNetworkPath_ValueChanged(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.teNetworkPath.Text))
            {
                this.teNetworkPath.Text = this.teNetworkPath.Text;
            }
        }

        private void btnAdVerifyPath_Click(object sender, System.EventArgs e)
        {
            this.btnVerifyPath_Click(null, null);
        }

        private void txtADNetworkPath_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isSecure;
            this.teNetworkPath.Text = LDAPPathValidate(this.teNetworkPath.Text, out isSecure);
        }

        private string LDAPPathValidate(string inputText, out bool isSecure)
        {
            isSecure = false;
            string defaultText = string.Empty;
            string strDefault = @"LDAP://";
            if (inputText.Length > 0)
            {
                var ll = System.Text.RegularExpressions.Regex.Split(inputText, @"://");
                if (ll.Length > 0)
                {
                    if (ll[0] == "LDAPS")
                    {
                        isSecure = true;
                    }
                    if (ll[0] == "LDAPS" || ll[0] == "LDAP")
                    {
                        defaultText = inputText;
                    }
                    else
                    {
                        defaultText = strDefault + (ll.Length > 1 ? ll[1] : ll[0]);
                    }
                }
            }
            else
            {
                defaultText = strDefault;
            }
            return defaultText;
        }

        private void btnGroupList_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.teNetworkPath.Text) || (string.IsNullOrEmpty(this.txtADUser.Text) && string.IsNullOrEmpty(this.txtADPassword.Text)))
            {
                if (sender != null)
                {
                    System.Windows.Forms.MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_Please_configure_Network_Path"), VelriRex.Languages.LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

                return;
            }
            GetAllADGroups(this.teNetworkPath.Text, this.txtADUser.Text, this.txtADPassword.Text);
        }

        private void lbADGroups_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            //First item is selecteded (ALL Groups) so set other istem to un-select
            if (e.Index > 0)
            {
                if (e.NewValue == System.Windows.Forms.CheckState.Checked && !lbADGroups.SelectedValue.Equals("00000000-0000-0000-0000-000000000000") && lbADGroups.GetItemCheckState(0) == System.Windows.Forms.CheckState.Checked)
                {
                    e.NewValue = System.Windows.Forms.CheckState.Unchecked;
                }
            }
            else
            {
                //Uncheck all other items
                if (e.NewValue == System.Windows.Forms.CheckState.Checked)
                {
                    for (int i = 1; i < lbADGroups.Items.Count; i++)
                    {
                        lbADGroups.SetItemChecked(i, false);
                    }
                }
            }
            this.btnADFieldMap.Enabled = false;
            this.btnADSyncNow.Enabled = false;
        }

        private void tcSystemSettings_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Text.Contains("LDAP"))
            {
                this.btnGroupList_Click(null, null);
            }
        }

        private void chkPersonQuickSearch_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!(this.chkPersonQuickSearch.Checked))
            {
                this.chkSearchOnChange.Checked = this.chkSearchOnChange.Enabled = false;
            }
            else
            {
                this.chkSearchOnChange.Enabled = true;
            }
        }

        private void treeCustomField_CellValueChanged(object sender, Infragistics.Win.UltraWinTree.CellValueChangedEventArgs e)
        {
            HandleUserFieldTypeChange(sender, e);
        }

        private void HandleUserFieldTypeChange(object sender, Infragistics.Win.UltraWinTree.CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.Key.Contains("UserFieldType"))
                {
                    if(sender is Infragistics.Win.UltraWinTree.UltraTree custom_field_tree)
                    {
                        if (custom_field_tree.ActiveCell.EditorResolved.CurrentEditText.ToLower().Contains("numeric"))
                        {
                            Infragistics.Win.UltraWinTree.UltraTreeNode activeNode = custom_field_tree.ActiveNode;
                            if (activeNode != null)
                            {
                                string userFieldName = activeNode.Text;
                                var fullPath = activeNode.FullPath.Split('\\');
                                string userFieldTabName = fullPath[0];
                                var dt = custom_field_tree.DataSource as System.Collections.ObjectModel.Collection<UserTabDefs>;
                                if (dt.Count > 0)
                                {
                                    var userFieldID = dt.Where(item => item.UserFieldTabName == userFieldTabName).ToList()[0].UserFieldDefs.Where(item => item.UserFieldName == userFieldName).FirstOrDefault().UserFieldID;
                                    var ds = VelriRex.BL.ClientDataHandler.ClientData.SqlQuery(string.Format("select * from UserFields where UserFieldID ={0}", userFieldID));
                                    if (Telratix.Common.MiscUtils.GotData(ds))
                                    {
                                        System.Text.StringBuilder builder = new System.Text.StringBuilder();
                                        string msgBuilder = @"Following Badge(s) already has Custom Field String Value assigned to it, Change type to Numeric may cause error.";
                                        string details = string.Empty;
                                        builder.Append(msgBuilder ?? "").AppendLine().AppendLine().AppendLine();
                                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                                        {
                                            details = string.Format("Badge: {0} \t Value: {1}", row["badge"].ToString(), row["UserFieldValue"].ToString());
                                            builder.AppendLine(details);
                                        }
                                        System.Windows.Forms.MessageBox.Show(builder.ToString(), @"Change UserFieldType", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                        try
                                        {
                                            System.Windows.Forms.SendKeys.Send("{ESC}");
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }                    
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }


        #endregion EventHandler

        private System.DirectoryServices.AccountManagement.PrincipalContext GetPrincipalContext(string Domain, string UserName, string Password, bool isSecure = true)
        {
            System.DirectoryServices.AccountManagement.PrincipalContext context = null;
            try
            {
                if (isSecure)
                {
                    if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
                    {
                        context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain, Domain,
                            null, System.DirectoryServices.AccountManagement.ContextOptions.Negotiate | System.DirectoryServices.AccountManagement.ContextOptions.SecureSocketLayer);
                    }
                    else
                    {
                        context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain, Domain,
                            null, System.DirectoryServices.AccountManagement.ContextOptions.Negotiate | System.DirectoryServices.AccountManagement.ContextOptions.SecureSocketLayer, UserName, Password);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
                    {
                        context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain, Domain);
                    }
                    else
                    {
                        context = new System.DirectoryServices.AccountManagement.PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain, Domain, UserName, Password);
                    }
                }
            }
            catch (System.Exception)
            {
                if (isSecure)
                {
                    context = GetPrincipalContext(Domain, UserName, Password, !isSecure);
                }
            }
            return context;
        }

        private void tcScriptSetting_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if(e.Tab.Text=="Message Templates")
            {
                var groups = _dtMt.AsEnumerable()
                  .GroupBy(r => r[0])
                  .Where(gr => gr.Count() > 1)
                  .ToList();
                if (groups.Count > 0)
                {
                    System.Windows.Forms.MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_Duplicate_MessageTemplateID_Found"), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
           
        }
    }
}
