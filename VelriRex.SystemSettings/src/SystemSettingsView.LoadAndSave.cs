/*
 * Loads, seeds, validates and saves the settings screen's data set, which is held in the shared bc
 * field and carries WorkstationSettings, SystemSettings and OperatorSettings tables.
 * GetWorkstationSettings fetches "SystemScreen" data into bc, adds a default row to any empty
 * table, writes those defaults back and re-fetches before binding the controls. SaveChanges
 * validates the form and copies control values into the bc rows. It then calls DoSaveChanges,
 * which writes the data set and the SMTP settings. Only if that succeeds does a chain of grid
 * savers run, each one only when the one before returned an empty message. A fully successful save
 * then calls ChangeServiceState, which reloads the cached settings and switches each service to
 * match its checkbox, and finally GetData refreshes the screen.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;

using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using CardAccess.Settings;

using Telratix.Common;

namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns the error text from the first "SystemScreen" fetch, where empty means success.
        /// The mobile credential text boxes are filled whatever that result is, but seeding,
        /// binding and clearing Edit.IgnoreChanges happen only when the fetch succeeded.
        /// </summary>
        private string GetWorkstationSettings()
        {
            string errString = string.Empty;

            EnsureBCExists();

            // The same parameter list is reused for the re-fetch after defaults are written, so
            // both reads use identical keys.
            var queryparams = new QueryParamList();

            queryparams.AddParam("SysId", System.Data.DbType.Int32, 0);
            queryparams.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
            queryparams.AddParam("WorkstationName", System.Data.DbType.String, ClientData.Settings.LocalMachineUNCName);
            queryparams.AddParam("1", System.Data.DbType.Int32, 1);

            bc = ClientData.GetData("SystemScreen", queryparams, ref errString);

            string clearTextPassword = string.Empty;

            // All four mobile credential values come back through ref fields. Any error goes into
            // the pErrString field and is not checked here.
            ClientData.GetMobileCredentials(ref userFieldTabName, ref mobileCredentialemail, ref mobileCredentialMobileNumber, ref mobileCredentialsmsDomain, ref clearTextPassword, ref pErrString);

            txtEmailFieldName.Text = mobileCredentialemail;
            txtMobileNumberFieldName.Text = mobileCredentialMobileNumber;
            txtSmsDomainFieldName.Text = mobileCredentialsmsDomain;
            txtUserFieldTabName.Text = userFieldTabName;


            if (string.IsNullOrEmpty(errString))
            {
                bool isData = false;
                // A workstation with no stored row gets a default row, and isData marks that the
                // new rows must be persisted. When rows exist, finding any row whose EventPrn is
                // 'None' runs the server-side "UpdateEventPrn" result set, but bc is not
                // re-fetched afterwards, so the loaded rows keep their old values.
                if (bc.WriteData.Data.Tables["WorkstationSettings"].Rows.Count == 0) //Add new records if no data 
                {
                    AddNewWorkstationSettings();
                    isData = true;
                }
                else
                {
                    DataRow[] drs = bc.WriteData.Data.Tables["WorkstationSettings"].Select(" EventPrn = 'None' ");
                    if (drs.Length > 0)
                    {
                        ClientData.GetResultSet("UpdateEventPrn");
                    }
                }

                if (bc.WriteData.Data.Tables["SystemSettings"].Rows.Count == 0)
                {
                    AddNewSystemSettings();
                    isData = true;
                }
                if (bc.WriteData.Data.Tables["OperatorSettings"].Rows.Count == 0)
                {
                    AddNewOperatorSettings();
                    isData = true;
                }

                // Saving the seeded rows and then fetching again replaces bc with the stored rows.
                // The three Load calls then refresh ClientData's cached settings to match. The
                // second GetData call passes no error string, so a failure there is not reported
                // through errString.
                if (isData)
                {
                    ClientData.SetData(bc.WriteData);
                    bc = ClientData.GetData("SystemScreen", queryparams);
                    ClientData.LoadSystemSettings(); //Reload to update fields of database
                    ClientData.LoadWorkstationSettings();
                    ClientData.LoadOperatorSettings();
                }

                SetScriptingSetting();
                SetDataBindings();
                seAutoBadgeDeleteInDay.MaxValue = 5475;
                EnableDiablePrivacyMode();
                EnabledAutoBadgeOperation();
                Edit.IgnoreChanges = false;
                ShowLastEdit();
            }

            return errString;
        }

        /// <summary>
        /// Shows the later of the two tables' lastupdated values in status bar panel 1. A missing
        /// table or an empty table falls back to DateTime.Now for that side. For example, a system
        /// row from two hours ago and a workstation row from five minutes ago produce the
        /// workstation time.
        /// </summary>
        private void ShowLastEdit()
        {
            DateTime systemLastUpdated = DateTime.Now;
            DateTime workstationLastUpdated = DateTime.Now;

            DataTable dt = bc.WriteData.Data.Tables["WorkstationSettings"];
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                workstationLastUpdated = Convert.ToDateTime(dt.Rows[0]["lastupdated"]);
            }

            dt = bc.WriteData.Data.Tables["SystemSettings"];

            if ((dt != null) && (dt.Rows.Count > 0))
            {
                systemLastUpdated = Convert.ToDateTime(dt.Rows[0]["lastupdated"]);
            }

            DateTime lastEditedOn = systemLastUpdated > workstationLastUpdated ? systemLastUpdated : workstationLastUpdated;
            // ToLocalTime converts values whose Kind is Utc or Unspecified. The DateTime.Now
            // fallbacks already have Kind Local and stay unchanged.
            lastEditedOn = lastEditedOn.ToLocalTime();

            string whenDay = lastEditedOn.ToShortDateString();

            // The two checks below are mutually exclusive. A time from today or yesterday shows a
            // localized word, and any older time shows the short date.
            if (lastEditedOn.Date == DateTime.Today)
            {
                whenDay = LanguageLoader.GetText("String_Today");
            }

            if (lastEditedOn.Date == DateTime.Today.AddDays(-1))
            {
                whenDay = LanguageLoader.GetText("String_Yesterday");
            }

            stbar.Panels[1].Text = string.Format("{0} {1} {2}", LanguageLoader.GetText("String_LastChange_Only", true), whenDay, lastEditedOn.ToString(LanguageHelper.GLOBAL_FORMAT_HOUR_MINUTE));
        }

        /// <summary>
        /// Always returns true. Only the workstation and system rows are added, not an operator
        /// row.
        /// </summary>
        private bool AddNewSettings()
        {
            AddNewWorkstationSettings();
            AddNewSystemSettings();

            return true;
        }

        /// <summary>
        /// Appends one default WorkstationSettings row for this machine's UNC name. Rows.Add is the
        /// last step, so if any column assignment throws, the catch discards the exception and the
        /// table gets no row.
        /// </summary>
        private void AddNewWorkstationSettings()
        {
            try
            {
                EnsureBCExists();

                DataTable dt;

                dt = bc.WriteData.Data.Tables["WorkstationSettings"];
                DataRow row = dt.NewRow();

                row["WorkstationName"] = ClientData.Settings.LocalMachineUNCName;
                row["UsePrinting"] = 0;
                row["EnableVideoService"] = 0;
                row["UseBadging"] = 0;
                row["Badgingoption"] = 0;
                // EventPrn stores a printer name, while EventPrinter stores the lookup value None
                // as text. These are separate columns.
                row["EventPrn"] = "Microsoft XPS Document Writer";
                row["EventPrinter"] = VelriRex.BL.ClientDataHandler.LookUp.LookUpValue.None.ToString();
                row["LastUpdated"] = DateTime.UtcNow;
                row["UseAlertSound"] = 0;
                row["AlertSoundInterval1"] = 0;
                row["AlertSoundInterval2"] = 0;
                row["AlertSoundInterval3"] = 0;
                row["AlertSoundInterval4"] = 0;
                row["AlertSoundName1"] = string.Empty;
                row["AlertSoundName2"] = string.Empty;
                row["AlertSoundName3"] = string.Empty;
                row["AlertSoundName4"] = string.Empty;
                row["AlertSoundPriority1"] = 5;
                row["AlertSoundPriority2"] = 10;
                row["AlertSoundPriority3"] = 20;
                row["AlertSoundPriority4"] = 30;
                // The alert colours are taken from the colour combos as they stand when this runs,
                // so the default row depends on the current control state.
                row["AlertColor1"] = cboColor1.Color.ToString();
                row["AlertColor2"] = cboColor2.Color.ToString();
                row["AlertColor3"] = cboColor3.Color.ToString();
                row["AlertColor4"] = cboColor4.Color.ToString();
                row["TapiPhone1"] = LookUp.LookUpValue.None.ToString();
                row["TapiPhone2"] = LookUp.LookUpValue.None.ToString();
                row["TapiId1"] = string.Empty;
                row["TapiId2"] = string.Empty;
                row["CCTVSocket"] = 0;
                row["UseLinePrinterMode"] = 0;
                // Each seeded row gets a fresh GUID in caObjectId.
                row["caObjectId"] = Guid.NewGuid();
                row["SoftwareElevCtrl"] = 0;
                dt.Rows.Add(row);
            }
            catch (Exception err)
            {
            }
        }

        /// <summary>
        /// Appends the single default SystemSettings row with SysId 0, the same SysId used as a
        /// query parameter in GetWorkstationSettings. As with the workstation row, an exception
        /// leaves the table without a row.
        /// </summary>
        private void AddNewSystemSettings()
        {
            try
            {
                EnsureBCExists();
                
                DataTable dt;

                dt = bc.WriteData.Data.Tables["SystemSettings"];
                DataRow row = dt.NewRow();

                row["SysId"] = 0;
                row["SysBadgeLen"] = 5;
                row["UseAutoAck"] = 0;
                row["AutoAckPriority"] = 5;
                row["RespReqTz"] = 0;
                row["TagType"] = 0;
                row["AGCountPerBadge"] = 2;
                row["KeypadOption"] = 1;
                row["UseAPBAreas"] = 0;
                row["UseCatCounters"] = 0;
                row["UseFacBadge"] = 0;
                row["HidePinCode"] = 0;
                row["HideSSN"] = 0;
                row["UseHoliday"] = 0;
                row["UseWirelessLocks"] = 0;
                // APBResetTime is set from local time, while LastUpdated below uses UTC.
                row["APBResetTime"] = DateTime.Now;
                row["APBResetArea"] = 0;
                row["BadgeReIssueLevel"] = 0;
                row["UseTelratixPermissions"] = 0;
                row["ADSyncInterval"] = 0;
                row["BadgeOverwrite"] = 0;
                row["AutoBadgeOperationType"] = 0;
                row["UseAlp"] = 0;
                row["LastUpdated"] = DateTime.UtcNow;

                dt.Rows.Add(row);
            }
            catch (Exception err)
            {
            }
        }

        /// <summary>
        /// Appends a default OperatorSettings row keyed to the current operator. The view mode is
        /// ClientData.ObmelorMode converted to Int16, and the style comes from the form's
        /// UIViewStyle member.
        /// </summary>
        private void AddNewOperatorSettings() 
        {
            try
            {
                EnsureBCExists();

                DataTable dt;

                dt = bc.WriteData.Data.Tables["OperatorSettings"];
                DataRow row = dt.NewRow();

                row["OperatorID"] = VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;
                row["GUIViewMode"] = Convert.ToInt16(ClientData.ObmelorMode);
                row["UIViewStyle"] = UIViewStyle;
                row["LanguageID"] = 0;
                row["MapManualControlDblClick"] = 0;
                row["MapToolTipInterval"] = 5;
                row["MapCloseAlert"] = 1;
                row["MapTheme"] = "None";
                row["StatusUpdateInterval"] = 5;
                row["caObjectId"] = Guid.NewGuid();
                row["LastUpdated"] = DateTime.UtcNow;
                row["ShowQuickSearch"] = true;
                row["SearchOnChange"] = true;
                dt.Rows.Add(row);
            }
            catch (Exception err)
            {
            }            
        }

        /// <summary>
        /// Returns false only when a validation step stops the save. It returns true when bc is
        /// unusable, when DoSaveChanges fails, and when a later saver fails, so callers cannot use
        /// the result to detect a failed write.
        /// </summary>
        private bool SaveChanges(bool showSavemsg = true)
        {
            if ((bc != null) && (bc.BusinessLayerOk) && new PluginBase().IsValid(bc))
            {
                mainTabWorkspace.Focus();
                // Groups the custom tabs by name. Each group in the list is a tab name used more
                // than once.
                var duplicateTabNameList = customTabs.GroupBy(x => x.UserFieldTabName)
                    .Where(g => g.Count() > 1).ToList();

                if (duplicateTabNameList != null)
                {
                    if (duplicateTabNameList.Capacity > 1)
                    {
                        PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Duplicate_Tab_Names"), LanguageLoader.GetText("String_Information"));
                        return false;
                    }
                }
                // Flattens the field definitions of every tab, so the check finds duplicate field
                // names across tabs, not just within one tab.
                var customFields = customTabs.SelectMany(d => d.UserFieldDefs).ToList();
                if (customFields != null)
                {
                    var duplicateFieldNameList = customFields.GroupBy(x => x.UserFieldName)
                        .Where(g => g.Count() > 1).ToList();


                    if (duplicateFieldNameList != null)
                    {
                        if (duplicateFieldNameList.Capacity > 1)
                        {
                            PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Duplicate_Field_Names"), LanguageLoader.GetText("String_Information"));
                            return false;
                        }
                    }
                }
                // A true result from either helper aborts the save with false, before any control
                // value is copied into bc.
                if (CheckCustomFieldExists())
                {
                    return false;
                }

                if (CheckUserFieldTypeLength())
                {
                    return false;
                }

                // With panel integration enabled, at least one server row must be present in
                // grdTelratix.
                if (chkUseTelratixPanels.Checked && grdTelratix.Rows.Count < 1)
                {
                    PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Add_TELRATIX_Server"), LanguageLoader.GetText("String_Information"));
                    return false;
                }

                // An address that is blank after trimming skips the format check. A non-blank
                // address is matched untrimmed against MatchEmailPattern.
                if (!string.IsNullOrEmpty(txtEmailFromAddress.Text.Trim()))
                {
                    if (!Regex.IsMatch(txtEmailFromAddress.Text, MatchEmailPattern))
                    {
                        PluginBase.ShowWarning(LanguageLoader.GetText("SystemSettings_EmailAddressValidation"));
                        return false;
                    }
                }

                // Compares the mail boxes with the values from the last save. A difference sets
                // MailConfigChange, which is not cleared here. The snapshot is then overwritten,
                // so the next save compares against these values.
                if ((mailFrom != txtEmailFromAddress.Text) ||
                    (mailServer != txtEmailServerName.Text) ||
                    (mailPort != txtEmailServerPort.Text) ||
                    (mailPassword != txtEmailPassword.Text))
                {
                    MailConfigChange = true;
                }

                mailFrom = txtEmailFromAddress.Text;
                mailServer = txtEmailServerName.Text;
                mailPort = txtEmailServerPort.Text;
                mailPassword = txtEmailPassword.Text;
                // UTCOffset is written to row 0 of whichever table bc.WriteData.MainTable names.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;

                if (chkUseADAuthentication.Checked == false)
                {
                    // Turning off AD authentication also forces LDAP authorization off.
                    bc.WriteData.Data.Tables["SystemSettings"].Rows[0]["UseLDAPAuthorization"] = false;
                }

                // LDAPPath is copied from the editor only when that editor is disabled and holds
                // text.
                if (!teNetworkPath.Enabled && !string.IsNullOrEmpty(teNetworkPath.Text))
                {
                    bc.WriteData.Data.Tables["SystemSettings"].Rows[0]["LDAPPath"] = teNetworkPath.Text;
                }

                // Unchecking the permissions box deletes the mapping right away, before the data
                // set is written. The error text returned by the delete is not examined.
                if (!chkTELRATIXPermissions.Checked)
                {
                    string errMsg = string.Empty;
                    ClientData.DeleteTelratixContintalMapping(ref errMsg);
                }

                // A non-empty AD password is stored encrypted. Otherwise the column gets
                // DBNull.Value.ToString(), which is an empty string rather than a database null.
                bc.WriteData.Data.Tables["SystemSettings"].Rows[0]["ADUserPassword"] = !string.IsNullOrEmpty(txtADPassword.Text) ? EncryptionHelper.Encrypt(txtADPassword.Text) : DBNull.Value.ToString();
                bc.WriteData.Data.Tables["SystemSettings"].Rows[0]["EnableBadgeNotOverwrite"] = chkADBadgeOverwrite.Checked;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DeleteTransactionHistory"] = chkDeleteTransactionHistory.Checked;

                if (!chkPersonQuickSearch.Checked)
                {
                    bc.WriteData.Data.Tables["OperatorSettings"].Rows[0]["SearchOnChange"] = false;
                }

                // "WorkStationSettings" differs in case from the table name used elsewhere.
                // DataSet table lookup falls back to a case-insensitive match when only one table
                // matches.
                if (chkBadging.Checked)
                {
                    bc.WriteData.Data.Tables["WorkStationSettings"].Rows[0]["Badgingoption"] = cboBgPackage.Value;
                }

                EndEdit();

                string cticErrorMsg = string.Empty;
                // Mobile credentials are saved before the main data set. An error is shown but
                // does not stop the save.
                ClientData.SetMobileCredentials(txtUserFieldTabName.Text, txtEmailFieldName.Text, txtMobileNumberFieldName.Text, txtSmsDomainFieldName.Text, ref cticErrorMsg);
                if (!string.IsNullOrEmpty(cticErrorMsg))
                    PluginBase.ShowMessage(cticErrorMsg);

                // raiseinfo triggers a one-time notice listing the eight settings that need a data
                // download, and is then cleared.
                if (raiseinfo)
                {
                    PluginBase.ShowInformationMessage(string.Format("{0}\n1. {1}\n2. {2}\n3. {3}\n4. {4}\n5. {5}\n6. {6}\n7. {7}\n8. {8}", LanguageLoader.GetText("String_Download_Required", true), LanguageLoader.GetText("SystemSettings_EnableAPBAreas"), LanguageLoader.GetText("SystemSettings_EnableCategoryCounters"), LanguageLoader.GetText("SystemSettings_EnableHolidayCalendars"), LanguageLoader.GetText("SystemSettings_EnableActivityLinking"), LanguageLoader.GetText("PanelView_Keypad_Option"), LanguageLoader.GetText("SystemSettings_MaxBadgeDigitsatPanel"), LanguageLoader.GetText("SystemSettings_AccessGroupsPerBadge"), LanguageLoader.GetText("SystemSettings_BadgeTaggingType")), LanguageLoader.GetText("String_System_Settings"));
                    raiseinfo = false;
                }

                // Compares the row's Original and current UseHostTz values as they stand before
                // DoSaveChanges runs.
                if (IsValueChanged("UseHostTz", "SystemSettings"))
                {
                    PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Use_Host_Global_Timezone_Change_Need_Data_Download"), LanguageLoader.GetText("String_System_Settings"));
                }

                // When DoSaveChanges fails, it has already shown its error, and every later step
                // is skipped.
                bool doContinue = DoSaveChanges();

                if (doContinue)
                {
                    string sMessage = string.Empty;
                    // Each saver returns an error message, and an empty message lets the next
                    // saver run. sMessage ends up holding the first failure, or the last saver's
                    // result when all succeed.
                    sMessage = SaveTelratixWorkstations(grdTelratix.DataSource as DataTable);


                    if (string.IsNullOrEmpty(sMessage))
                    {
                        // The next workstation ID counter is reset only after the workstation grid
                        // saved without error.
                        nextTelratixWorkstationID = 0;
                        sMessage = SaveCentralStation(grdCentralStation.DataSource as DataTable);

                        if (string.IsNullOrEmpty(sMessage))
                        {
                            sMessage = SaveCustomFields();

                            if (string.IsNullOrEmpty(sMessage))
                            {
                                sMessage = SaveScriptingServers(grdSS.DataSource as DataTable);

                                if (string.IsNullOrEmpty(sMessage))
                                {
                                    sMessage = SaveSnppProviders(grdSNPP.DataSource as DataTable);

                                    if (string.IsNullOrEmpty(sMessage))
                                    {
                                        sMessage = SaveSmsProviders(grdSMS.DataSource as DataTable);

                                        if (string.IsNullOrEmpty(sMessage))
                                        {
                                            sMessage = SaveMessageTemplates(grdMT.DataSource as DataTable);

                                            if (string.IsNullOrEmpty(sMessage))
                                            {
                                                sMessage = SaveArchiveSettings();

                                                if (string.IsNullOrEmpty(sMessage))
                                                {
                                                    sMessage = SaveCustomMenus(grdCustomizeMenu.DataSource as DataTable);
                                                    // CreateDSNForEpi runs whatever SaveCustomMenus
                                                    // returned.
                                                    CreateDSNForEpi();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The notification is sent once the central station grid saved, even
                            // if a later saver in the chain failed.
                            sendNotificationToServer();
                        }

                        // The access group reset runs whenever dsAG has rows, independent of the
                        // saver chain, and uses the count chosen in cboAccGrpPerBadge.
                        if (dsAG != null && dsAG.Tables.Count > 0 && dsAG.Tables[0].Rows.Count > 0)
                        {
                            QueryParamList qpl = new QueryParamList();
                            qpl.AddParam("AGNo", DbType.Int32, Convert.ToInt32(this.cboAccGrpPerBadge.Value));
                            ClientData.GetResultSet("resetSystemAG", qpl);
                        }
                        // The GUI style value is inverted into newStyle. A style value of 0 gives
                        // 1, any non-zero value gives 0, and a null value leaves the default of 1.
                        int newStyle = 1;

                        if (cboGUIStyle.Value != null)
                        {
                            newStyle = Convert.ToInt16(cboGUIStyle.Value) != 0 ? 0 : 1;
                        }

                        // Convert.ToInt16 of a null value returns 0, so a cleared combo compares
                        // as style 0 here.
                        if (StyleChanged != Convert.ToInt16(cboGUIStyle.Value))
                        {
                            ClientData.SyncOperGUILookAndFeel("Update Operators SET UseLegacyDisplay = " + newStyle +
                                                " where OperatorID = '" + ClientData.CurrentOperator.OperatorId +
                                                "'");
                        }
                    }

                    // AD groups are saved after any successful DoSaveChanges, even when a grid
                    // saver failed.
                    SaveADGroups();

                    // A saver failure is shown and the service switch, the settings-file save and
                    // the screen refresh are all skipped.
                    if (!string.IsNullOrEmpty(sMessage))
                    {
                        PluginBase.ShowMessage(sMessage);
                    }
                    else
                    {
                        string exceptionMsg = string.Empty;
                        bool result = ChangeServiceState();
                        // An exception from writing the settings file marks the save as failed,
                        // and its text is appended to the error dialog.
                        if (cafile != null)
                        {
                            try
                            {
                                cafile.SaveEsfFile();
                            }
                            catch (Exception ex)
                            {
                                result = false;
                                exceptionMsg = ex.Message;
                            }

                        }
                        if (result == false)
                        {
                            MessageBox.Show(LanguageLoader.GetText("System_SavePriv_Message") + "\n\n" + exceptionMsg, LanguageLoader.GetText("GUI_APP_TITLE") + " - " + LanguageLoader.GetText("String_Information"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            if (showSavemsg)
                            {
                                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_ChangesSaved"), LanguageLoader.GetText("GUI_APP_TITLE") + " - " + LanguageLoader.GetText("String_Information"));
                            }
                        }
                        // Re-reads the screen data after every service and file outcome, but only
                        // when all savers succeeded.
                        GetData();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Clone copies only the schema of the list's DataTable. Only checked items are copied into
        /// it, and nothing is sent when none are checked, so in that case the stored groups are
        /// left as they were.
        /// </summary>
        private void SaveADGroups()
        {
            if (lbADGroups != null && lbADGroups.Items.Count > 0)
            {
                var adGroup = ((DataTable)lbADGroups.DataSource).Clone();
                DataRow dr = null;

                foreach (var item in lbADGroups.CheckedItems)
                {
                    var drv = item as DataRowView;

                    dr = adGroup.NewRow();
                    dr["GroupGuid"] = drv["GroupGuid"];
                    dr["GroupName"] = drv["GroupName"];

                    adGroup.Rows.Add(dr);
                }

                if (adGroup != null && adGroup.Rows.Count > 0)
                {
                    ClientData.SaveADGroups(adGroup);
                }
            }
        }

        /// <summary>
        /// Always reloads the three cached settings sets and fires the menu-enabled event. Outside
        /// administrative mode it returns true without changing any service. In administrative mode
        /// it sets each of the five services from its checkbox and mirrors that choice onto cafile
        /// when cafile exists.
        /// </summary>
        private bool ChangeServiceState()
        {
            bool status = true;
            ClientData.LoadSystemSettings();
            ClientData.LoadWorkstationSettings();
            ClientData.LoadOperatorSettings();

            FireMenuEnabledEvent();

            if (!administrativeMode)
            {
                return status;
            }

            bool installService = chkVideoService.Checked;

            // Each result is combined with AND, so any failed service change makes this method
            // return false when administrativeMode is set.
            status = ChangeServiceMode("CardAccess_DVR", installService) & status;
            if (cafile != null)
            {
                cafile.EnableVideoService = installService;
            }

            installService = chkUseWirelessLocks.Checked;

            // The non-short-circuit & makes every ChangeServiceMode call run, even after an
            // earlier one returned false.
            status = ChangeServiceMode("CardAccess_WirelessLock", installService) & status;
            if (cafile != null)
            {
                cafile.EnableWirelessLockService = installService;
            }

            // The integration service is enabled only when its checkbox is set and this machine is
            // listed as a polling workstation.
            installService = chkUseTelratixPanels.Checked && CheckTelratixServiceEnable();

            status = ChangeServiceMode("CardAccess_TelratixInt", installService) & status;
            if (cafile != null)
            {
                cafile.EnableTelratixService = installService;
            }

            installService = chkUseScripting.Checked && CheckScriptServiceEnable();
            status = ChangeServiceMode("CardAccess_Scripting", installService) & status;
            if (cafile != null)
            {
                cafile.EnableScriptingService = installService;
            }

            // The event action service is needed when a printer other than the first list entry is
            // chosen, or when software elevator control is on.
            installService = (cboEventPrinter.SelectedIndex > 0) || chkSoftwareElevCtrl.Checked;
            status = ChangeServiceMode("CardAccess_EventAction", installService) & status;
            if (cafile != null)
            {
                cafile.EnableEventActionService = installService;
            }

            return status;
        }

        /// <summary>
        /// Reports whether a column of the table's first row differs between its Original and
        /// Default versions. When the row is not being edited, Default resolves to Current. A new
        /// row has no Original version, so it reports false. Booleans are compared through
        /// CheckNullBoolean and other types as strings through CheckNull. For example, an original
        /// false and a current true gives true. A missing table, row or column throws inside the
        /// try and yields false.
        /// </summary>
        private bool IsValueChanged(string pColName, string pTableName)
        {
            bool valuechanged = false;

            try
            {
                System.Data.DataRow drd = bc.WriteData.Data.Tables[pTableName].Rows[0];
                if (drd.HasVersion(DataRowVersion.Original))
                {

                    string dataType = drd.Table.Columns[pColName].DataType.Name;
                    if (dataType == "Boolean")
                    {
                        bool oldValue = Telratix.Common.MiscUtils.CheckNullBoolean(pColName, drd, DataRowVersion.Original);
                        bool newValue = Telratix.Common.MiscUtils.CheckNullBoolean(pColName, drd, DataRowVersion.Default);

                        if (oldValue != newValue)
                        {
                            valuechanged = true;
                        }
                    }
                    else
                    {
                        string oldValue = Telratix.Common.MiscUtils.CheckNull(pColName, drd, DataRowVersion.Original);
                        string newValue = Telratix.Common.MiscUtils.CheckNull(pColName, drd, DataRowVersion.Default);

                        if (oldValue != newValue)
                        {
                            valuechanged = true;
                        }
                    }
                }
            }
            catch
            {

            }
            return valuechanged;
        }

        /// <summary>
        /// Runs only when the badging package value equals Badging.EPI, and Convert.ToInt32 of a
        /// null value gives 0. The DSN and the registry connect string are written only if no DSN
        /// with this name exists yet, so an existing DSN is left untouched. Errors are shown in a
        /// message box and are not passed to SaveChanges.
        /// </summary>
        private void CreateDSNForEpi()
        {
            try
            {
                if (Convert.ToInt32(cboBgPackage.Value) == (int)Badging.EPI)
                {
                    CardAccessSettings esfSettings = new CardAccessSettings();
                    esfSettings.LoadEsfFile();

                    string dsnName = "Badging";

                    if (!ODBCManager.DSNExists(dsnName))
                    {
                        ODBCManager.CreateDSN(dsnName, "CardAccess EPI DSN", esfSettings.LiveConfigurationServer, "SQL Server", false, esfSettings.LiveConfigurationDatabase, esfSettings.DatabaseUserName);
                        CommonSettings commonSettings = new CommonSettings();
                        commonSettings.WriteToRegistry(Microsoft.Win32.Registry.CurrentUser, @"Software\ImageWare Systems\EPIBUILDER\6\EPIDesigner\Settings\Data Source", "Connect", string.Format("ODBC;DSN={0};UID={1};PWD={2}", dsnName, esfSettings.DatabaseUserName, esfSettings.DatabasePassword));
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "System Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true on the first row whose pollingUNCName, trimmed and upper-cased, equals
        /// Constants.MachineName exactly. A null result or a result with no tables gives false.
        /// </summary>
        private bool CheckTelratixServiceEnable()
        {
            var qpl = new QueryParamList();
            DataSet ds = ClientData.GetResultSet("napcoworkstation", qpl);

            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["pollingUNCName"].ToString().Trim().ToUpper() == Constants.MachineName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same matching rule against the scripting server list.
        /// </summary>
        private bool CheckScriptServiceEnable()
        {
            var qpl = new QueryParamList();
            DataSet ds = ClientData.GetResultSet("ScriptingServersList", qpl);

            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["pollingUNCName"].ToString().Trim().ToUpper() == Constants.MachineName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the sound selections into the workstation row, creating one with only those
        /// columns if the table is empty. When privacy mode is off, it zeroes the three privacy
        /// columns, overriding the DeleteTransactionHistory value SaveChanges set from its
        /// checkbox. It then writes the data set. Only when that write succeeds does it save the
        /// SMTP settings from the snapshot fields with the password encrypted, and reload the
        /// system settings. Any error is shown here, and false is returned.
        /// </summary>
        private bool DoSaveChanges()
        {
            bool status = true;
            DataTable dt = bc.WriteData.Data.Tables["WorkstationSettings"];

            if (dt != null)
            {
                if (dt.Rows.Count < 1)
                {
                    DataRow dr = dt.NewRow();
                    dr["AlertSoundName1"] = cboSoundFile1.Text;
                    dr["AlertSoundName2"] = cboSoundFile2.Text;
                    dr["AlertSoundName3"] = cboSoundFile3.Text;
                    dr["AlertSoundName4"] = cboSoundFile4.Text;
                    dr["ResponseSoundName"] = cboResposeSound.Text;
                    dt.Rows.Add(dr);
                }
                else
                {
                    dt.Rows[0]["AlertSoundName1"] = cboSoundFile1.Text;
                    dt.Rows[0]["AlertSoundName2"] = cboSoundFile2.Text;
                    dt.Rows[0]["AlertSoundName3"] = cboSoundFile3.Text;
                    dt.Rows[0]["AlertSoundName4"] = cboSoundFile4.Text;
                    dt.Rows[0]["ResponseSoundName"] = cboResposeSound.Text;
                }
            }

            if (!chkEnablePrivacyMode.Checked)
            {
                DataTable dtSys = bc.WriteData.Data.Tables["SystemSettings"];

                if (dtSys != null && dtSys.Rows.Count > 0)
                {
                    dtSys.Rows[0]["DeleteTransactionHistory"] = 0;
                    dtSys.Rows[0]["ClearCustomFields"] = 0;
                    dtSys.Rows[0]["PrivacyRecordDeletionTimeInDays"] = 0;
                }
            }

            string errMsg = string.Empty;

            errMsg = ClientData.SetData(bc.WriteData);

            status = string.IsNullOrEmpty(errMsg);

            if (status)
            {
                string encryptedPwd = EncryptionHelper.Encrypt(mailPassword);
                ClientData.SetSMTPServerName(mailServer, mailFrom, mailPort, encryptedPwd, ref errMsg, ClientData.CompanyNumber);
                // status reflects only the SMTP call from here on, since the data set write
                // already succeeded.
                status = string.IsNullOrEmpty(errMsg);

                ClientData.LoadSystemSettings();
            }

            if (!status)
            {
                PluginBase.ShowMessage(errMsg);
            }

            return status;
        }

        /// <summary>
        /// Sends one settings-changed notification when any of the four grid tables has pending
        /// changes, the mail configuration changed, or the DataSet bound to the first colour combo
        /// has changes.
        /// </summary>
        private void sendNotificationToServer()
        {
            if ((grdSS.DataSource as DataTable).GetChanges() != null ||
                    ((grdMT.DataSource as DataTable).GetChanges() != null) ||
                    ((grdSNPP.DataSource as DataTable).GetChanges() != null) ||
                    ((grdSMS.DataSource as DataTable).GetChanges() != null) ||
                    mailConfigChange ||
                    (((cboColor1.DataBindings[0].DataSource as DataSet).GetChanges()) != null))
            {
                SendNotification("System Settings Changed",
                    (int)MessageCode.MessageTypeSystemSettings,
                    ClientData.CurrentOperator.OperatorId.ToString());
            }
        }
    }
}
