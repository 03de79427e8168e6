/*
 * Replaces the captions and texts of the system settings form's toolbar tools, tab pages, group
 * boxes, labels, check boxes and buttons with strings looked up by key through
 * LanguageLoader.GetText, one assignment per control. Two choice lists are also filled here:
 * rgReIssue is cleared and rebuilt with three entries whose DataValue is 0, 1 or 2, and
 * cboGUIStyle gets two entries with DataValue 0 and 1. Every line reads a form field or a tool
 * looked up by key, so SetLanguageResource can only run once those controls have been created.
 * Some captions are built in code by joining several looked-up words or by appending a colon, so
 * punctuation and word order are the same in every language.
 */
namespace VelriRex.SystemSettings
{
    using System.Windows.Forms;

    using VelriRex.Languages;

    /// <summary>
    /// SystemSettingsView Class.
    /// </summary>
    public partial class SystemSettingsView : Form
    {
     

        #region "SetLanguageResource"
        /// <summary>
        /// Set Language Resource
        /// </summary>
        private void SetLanguageResource()
        {
            // Tools are found by the string keys "Save", "Cancel" and "Close", which have to match
            // the keys the tools carry in tlbMgr; SharedProps holds the properties shared by a
            // tool's instances, so the caption applies wherever that tool appears.
            this.tlbMgr.Tools["Save"].SharedProps.Caption = LanguageLoader.GetText("String_Toolbar_SaveShortCut");
            this.tlbMgr.Tools["Cancel"].SharedProps.Caption = LanguageLoader.GetText("String_Toolbar_CancelShortCut");
            // Unlike Save and Cancel, the Close caption comes from String_CloseShortCut, not from
            // a String_Toolbar_ key.
            this.tlbMgr.Tools["Close"].SharedProps.Caption = LanguageLoader.GetText("String_CloseShortCut");

            //General Tab
            this.tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            // Only the displayed caption of each check box and label is assigned; no setting value
            // is read or written anywhere in this method.
            this.chkGlobalTimezone.Text = LanguageLoader.GetText("SystemSettings_UseGlobalTimezone");
            this.chkBroadcastValue.Text = LanguageLoader.GetText("SystemSettings_BroadcastValue");
            this.chkUseWirelessLocks.Text = LanguageLoader.GetText("SystemSettings_UseWirelessLocks");
            this.chkAutoCreateDevice.Text = LanguageLoader.GetText("SystemSettings_PromptToAutoCreatePanelDevices");
            this.gbprinting.Text = LanguageLoader.GetText("SystemSettings_CardAccessPrinters");
            this.chkPrinters.Text = LanguageLoader.GetText("SystemSettings_EnablePrinting");
            this.chkUseLinePrinterMode.Text = LanguageLoader.GetText("SystemSettings_PrintLinePrinterMode");
            // The generically named ultraLabel4 and ultraLabel5 are identified only by the keys
            // assigned here: they show the station name and event printer captions.
            this.ultraLabel4.Text = LanguageLoader.GetText("SystemSettings_StationName");
            this.ultraLabel5.Text = LanguageLoader.GetText("SystemSettings_EventPrinter");
            this.gbEventPrinterSettings.Text = LanguageLoader.GetText("String_Events");
            this.chkBadging.Text = LanguageLoader.GetText("SystemSettings_EnableBadgingSystem");
            this.chkVideo.Text = LanguageLoader.GetText("SystemSettings_EnableVideoSystem");
            this.chkEnforceGroup.Text = LanguageLoader.GetText("SystemSettings_EnableEnforceGroups");
            this.chkSocketAlert.Text = LanguageLoader.GetText("String_Socket_Alert");
            this.chkSoftwareElevCtrl.Text = LanguageLoader.GetText("String_SoftwareElevCtrl");
            this.lblElvIPAddress.Text = LanguageLoader.GetText("String_Elevator_Security_IP_Add");
            this.chkElvDecMode.Text = LanguageLoader.GetText("String_Elev_ctrl_Dec_Mode");
            this.lblBadgingPrinter.Text = LanguageLoader.GetText("SystemSettings_BadgingPrinter");
            this.lblPartition.Text = LanguageLoader.GetText("String_Partition_Group");

            this.gbalertnotification.Text = LanguageLoader.GetText("SystemSettings_AlertNotification");
            this.chkSound.Text = LanguageLoader.GetText("SystemSettings_EnableSound");
            this.lblPlayInterval.Text = LanguageLoader.GetText("SystemSettings_PlayInterval");
            this.lblSoundFile.Text = LanguageLoader.GetText("SystemSettings_SoundFile");

            // btnAdd and btnRemove reuse the generic String_Add and String_Remove keys, which the
            // custom menu, archive database, script server and messaging buttons further down also
            // use.
            this.lblPrioritySpan.Text = LanguageLoader.GetText("String_PrioritySpan");
            this.lblPriorityColors.Text = LanguageLoader.GetText("String_PriorityColors");
            // All five play buttons use the same SystemSettings_Play key, so they always show
            // identical text and the caption gives no hint which of the five is clicked.
            this.BtnPlay1.Text = LanguageLoader.GetText("SystemSettings_Play");
            this.BtnPlay2.Text = LanguageLoader.GetText("SystemSettings_Play");
            this.BtnPlay3.Text = LanguageLoader.GetText("SystemSettings_Play");
            this.BtnPlay4.Text = LanguageLoader.GetText("SystemSettings_Play");
            this.BtnPlay5.Text = LanguageLoader.GetText("SystemSettings_Play");
            this.btnAdd.Text = LanguageLoader.GetText("String_Add");
            this.btnRemove.Text = LanguageLoader.GetText("String_Remove");
            this.lblPriority.Text = LanguageLoader.GetText("String_Priority");
            this.lblHigh.Text = LanguageLoader.GetText("SystemSettings_High");
            this.lblLow.Text = LanguageLoader.GetText("SystemSettings_Low");


            // String_ViewStyle is assigned to both gbViewStyle and lblViewStyle, so the group
            // title and the label show the same text.
            this.gbViewStyle.Text = LanguageLoader.GetText("String_ViewStyle");
            this.gbResetUserGridSettings.Text = LanguageLoader.GetText("String_ResetUserGridSettings");
            this.lblGUILookandFeel.Text = LanguageLoader.GetText("SystemSettings_GUILookandFeel");
            this.lblViewStyle.Text = LanguageLoader.GetText("String_ViewStyle");
            this.lblColorScheme.Text = LanguageLoader.GetText("SystemSettings_ColorScheme");
            // Only the notice text is set; nothing here restarts the application or checks whether
            // a restart is needed.
            this.lblRequiresRestart.Text = LanguageLoader.GetText("SystemSettings_RequiresRestart");

            //System-wide Settings
            this.tpSystemWideSettings.Tab.Text = LanguageLoader.GetText("SystemSettings_SystemWideSettings");

            //General Tab
            this.tpSystemGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            //Archive Settings Tab
            this.ultraTabPageControl2.Tab.Text = LanguageLoader.GetText("SystemSettings_ArchiveSettings");
            //Custom Menus Tab
            this.ultraTabPageControl3.Tab.Text = LanguageLoader.GetText("SystemSettings_CustomMenus");

            //Alert Processing Section
            this.gbAlertProcessing.Text = LanguageLoader.GetText("SystemSettings_AlertProcessing");
            this.chkEnableAutoAcknowledge.Text = LanguageLoader.GetText("SystemSettings_EnableAutoAcknowledge");
            // The response required schedule is labelled here, while lblResponseEvents for
            // response required events is captioned much further down.
            this.lblAutoAcknowledgeSetPoint.Text = LanguageLoader.GetText("SystemSettings_AutoAcknowledgeSetPoint");
            this.lblResponseRequiredSchedule.Text = LanguageLoader.GetText("SystemSettings_ResponseRequiredSchedule");
            this.chkEnableActivityLinking.Text = LanguageLoader.GetText("SystemSettings_EnableActivityLinking");

            //General Tab
            this.lblServer.Text = LanguageLoader.GetText("String_ConfigurationServer");
            //Archive Settings Section
            this.gbArchiveSettings.Text = LanguageLoader.GetText("SystemSettings_ArchiveSettings");
            //Custom Menus Section
            this.gbCustomizeMenu.Text = LanguageLoader.GetText("SystemSettings_CustomizeMenus");
            this.chkUseCustomMenu.Text = LanguageLoader.GetText("SystemSettings_UseCustomMenu");
            this.btnRemoveMenu.Text = LanguageLoader.GetText("String_Remove");
            this.btnAddMenu.Text = LanguageLoader.GetText("String_Add");
            this.btnBrowsePath.Text = LanguageLoader.GetText("String_BrowsePath");
            // A colon and a space are appended in code to these three labels, so the translated
            // strings are expected without trailing punctuation; a translation that already ends
            // in a colon would show "Name:: ".
            this.lblApplicationName.Text = LanguageLoader.GetText("String_ApplicationName") + ": ";
            this.lblApplicationPath.Text = LanguageLoader.GetText("String_ApplicationPath") + ": ";
            this.ultraLabel1.Text = LanguageLoader.GetText("String_Events_Live_Event_DB") + ": ";
            //Archive Database File Size
            this.groupBox1.Text = LanguageLoader.GetText("SystemSettings_ArchiveDBFileSize");
            // Here only a colon is appended, with no space, unlike the ": " used for the
            // application name, path and live event DB labels; groupBox1 above gets the same key
            // with no suffix.
            this.label1.Text = LanguageLoader.GetText("SystemSettings_ArchiveDBFileSize") + ":";
            this.ultraGroupBox3.Text = LanguageLoader.GetText("SystemSettings_EventsLiveDB");
            this.label4.Text = LanguageLoader.GetText("SystemSettings_InOrderFor");
            this.label3.Text = LanguageLoader.GetText("SystemSettings_SettingsDBFileSize");
            this.ultraLabel6.Text = LanguageLoader.GetText("SystemSettings_ForOptimalSystemPerformance");
            this.btnCheckArchDBSize.Text = LanguageLoader.GetText("SystemSettings_CheckArchDBSize");
            this.lblDatabase.Text = LanguageLoader.GetText("String_ConfigurationDatabase");
            this.gbActiveArchiveDatabaseList.Text = LanguageLoader.GetText("String_ActiveArchiveDatabaseList");
            // The grid is given the same text as gbActiveArchiveDatabaseList, so both change
            // together when that one key is translated.
            this.grdActiveArchiveDatabaseList.Text = LanguageLoader.GetText("String_ActiveArchiveDatabaseList");
            // These two buttons are assigned without the this. prefix used above; the meaning is
            // the same, as they are fields of the same form.
            btnAddArchiveDatabases.Text = LanguageLoader.GetText("String_Add");
            btnRemoveArchivedatabase.Text = LanguageLoader.GetText("String_Remove");

            this.lblPrintPriority.Text = LanguageLoader.GetText("SystemSettings_PrintAbovePriority");
            this.lblIncluesValidBadgeEvent.Text = LanguageLoader.GetText("String_IncludesValidBadgeEventPriorities");
            this.lblValidAccessSchedule.Text = LanguageLoader.GetText("SystemSettings_PrintBySchedule");

            //Badges Tab
            this.tpSystemBadge.Tab.Text = LanguageLoader.GetText("String_Badges");
            //Badge Settings Section
            this.gbBadgeSettings.Text = LanguageLoader.GetText("SystemSettings_BadgeSettings");
            this.chkEnableAPBAreas.Text = LanguageLoader.GetText("SystemSettings_EnableAPBAreas");
            this.chkEnableCategoryCounters.Text = LanguageLoader.GetText("SystemSettings_EnableCategoryCounters");
            this.chkEnableHolidayCalendars.Text = LanguageLoader.GetText("SystemSettings_EnableHolidayCalendars");
            this.chkHidePersonnelPinCode.Text = LanguageLoader.GetText("SystemSettings_HidePersonnelPinCode");
            this.chkHidePersonnelSSN.Text = LanguageLoader.GetText("SystemSettings_HideSSN");
            this.chkHideMiddleName.Text = LanguageLoader.GetText("SystemSettings_Hide_Middle_Name");
            this.chkEnableFacilityBadgeConcatenation.Text = LanguageLoader.GetText("SystemSettings_EnableFacilityBadgeConcatenation");
            this.gbAPBControl.Text = LanguageLoader.GetText("String_APBControl");
            this.lblAPBResetTime.Text = LanguageLoader.GetText("SystemSettings_APBResetTime");
            this.lblHour.Text = LanguageLoader.GetText("SystemSettings_Hour");
            // Only the caption telling the user that 000 disables the reset is set here; this
            // method does not act on the APB reset time value.
            this.lbl000willdisableresetactivity.Text = LanguageLoader.GetText("SystemSettings_000willdisableresetactivity");
            this.lblSetToAPBArea.Text = LanguageLoader.GetText("SystemSettings_SetToAPBArea");
            this.btnResetAPBNow.Text = LanguageLoader.GetText("SystemSettings_ResetAPBNow");
            this.lblChangingthesevaluesappliestoALLPanels.Text = LanguageLoader.GetText("SystemSettings_ChangingthesevaluesappliestoALLPanels");
            this.lblMaxBadgeDigitsatPanel.Text = LanguageLoader.GetText("SystemSettings_MaxBadgeDigitsatPanel");
            this.lblAccessGroupsPerBadge.Text = LanguageLoader.GetText("SystemSettings_AccessGroupsPerBadge");
            this.lblBadgeTaggingType.Text = LanguageLoader.GetText("SystemSettings_BadgeTaggingType");
            // This is the only lookup that passes a second argument and the only key with the
            // PanelView_ prefix; the effect of the true flag is decided inside
            // LanguageLoader.GetText.
            this.lblKeypadOption.Text = LanguageLoader.GetText("PanelView_Keypad_Option", true);
            this.gbShowBadgeReIssueInAlert.Text = LanguageLoader.GetText("SystemSettings_ShowBadgeReIssueInAlert");
            // Clearing first makes the list rebuildable: calling SetLanguageResource again leaves
            // three entries in the current language instead of six.
            this.rgReIssue.Items.Clear();
            this.rgReIssue.Items.Add(LanguageLoader.GetText("SystemSettings_DoNotShow"));
            this.rgReIssue.Items.Add(LanguageLoader.GetText("SystemSettings_ShowReIssueonDenied"));
            this.rgReIssue.Items.Add(LanguageLoader.GetText("SystemSettings_AlwaysShowReIssue"));
            // DataValue is set by index right after the three Add calls, so index 0 is DoNotShow
            // with value 0, index 1 ShowReIssueonDenied with 1, and index 2 AlwaysShowReIssue with
            // 2; reordering the Add calls would change which text maps to which stored number.
            this.rgReIssue.Items[0].DataValue = 0;
            this.rgReIssue.Items[1].DataValue = 1;
            this.rgReIssue.Items[2].DataValue = 2;

            //Security
            this.tpSecurity.Tab.Text = LanguageLoader.GetText("SystemSettings_Security");


            //Custom Fields
            this.tpSystemCustomFields.Tab.Text = LanguageLoader.GetText("SystemSettings_CustomFields");

            //TELRATIX Integration
            this.tpSystemAlarmPanel.Tab.Text = LanguageLoader.GetText("SystemSettings_AlarmPanelIntegration");
            // The add and remove TELRATIX server buttons are captioned here, while
            // btnEditTelratixServer gets its text much further down.
            this.chkUseTelratixPanels.Text = LanguageLoader.GetText("SystemSettings_UseTelratixPanels");
            this.chkTELRATIXPermissions.Text = LanguageLoader.GetText("SystemSettings_EnforceTELRATIXPermissionsSettings");
            this.btnAddTelratixServer.Text = LanguageLoader.GetText("String_AddTelratixServer");
            this.btnRemoveTelratixServer.Text = LanguageLoader.GetText("SystemSettings_RemoveTelratixServer");

            //Script Server 
            this.tpSystemScriptServer.Tab.Text = LanguageLoader.GetText("SystemSettings_ScriptServersTab");

            //Local Settings Section
            this.tpLocal.Tab.Text = LanguageLoader.GetText("String_Workstation") + " " + LanguageLoader.GetText("String_Settings");
            this.chkUseScripting.Text = LanguageLoader.GetText("SystemSettings_UseScripting");
            // tpScriptservers uses SystemSettings_ScriptserversSubTab, a different key from the
            // tpSystemScriptServer tab above, so the two tab titles can be translated
            // independently.
            this.tpScriptservers.Tab.Text = LanguageLoader.GetText("SystemSettings_ScriptserversSubTab");
            this.btnSSAdd.Text = LanguageLoader.GetText("String_Add");
            // btnSMSAdd is captioned here among the script server buttons, while btnSMSRemove is
            // set later in the messaging block.
            this.btnSMSAdd.Text = LanguageLoader.GetText("String_Add");
            this.btnSSRemove.Text = LanguageLoader.GetText("String_Remove");

            //Messaging Tab
            this.tpMessaging.Tab.Text = LanguageLoader.GetText("String_Messaging");

            this.gbEmailSettings.Text = LanguageLoader.GetText("SystemSettings_EmailSettings");
            this.lblEmailServerName.Text = LanguageLoader.GetText("SystemSettings_EmailServerName");
            this.lblEmailFromAddress.Text = LanguageLoader.GetText("SystemSettings_EmailFromAddress");
            this.lblEmailServerPort.Text = LanguageLoader.GetText("SystemSettings_EmailServerPort");
            // Only the label for the email password is set; no password value is touched here.
            this.lblEmailPassword.Text = LanguageLoader.GetText("SystemSettings_EmailPassword");

            this.gbSNPPProviderSettings.Text = LanguageLoader.GetText("SystemSettings_SNPPProviderSettings");
            this.btnSNPPAdd.Text = LanguageLoader.GetText("String_Add");
            this.btnSNPPRemove.Text = LanguageLoader.GetText("String_Remove");

            this.btnSMSRemove.Text = LanguageLoader.GetText("String_Remove");
            this.tpMessageTemplates.Tab.Text = LanguageLoader.GetText("SystemSettings_MessageTemplates");
            this.btnMTAdd.Text = LanguageLoader.GetText("String_Add");
            this.btnMTRemove.Text = LanguageLoader.GetText("String_Remove");
            this.btnAddCentralStation.Text = LanguageLoader.GetText("String_AddCentralStation");
            this.btnEditCentralStation.Text = LanguageLoader.GetText("String_EditCentralStation");
            this.btnRemoveCentralStation.Text = LanguageLoader.GetText("String_RemoveCentralStation");

            // rtbMemo is given its text from SystemSettings_Memo like the labels, so anything the
            // control held before this call is replaced by that text.
            this.rtbMemo.Text = LanguageLoader.GetText("SystemSettings_Memo");

            this.lblFieldTabs.Text = LanguageLoader.GetText("SystemSettings_Fieldtabs");
            this.lblCustomFields.Text = LanguageLoader.GetText("SystemSettings_Fields");
            this.lblPersonnelFields.Text = LanguageLoader.GetText("SystemSettings_PersonnelFields");

            this.lblEventsServer.Text = LanguageLoader.GetText("String_EventsServer");
            this.lblEventsDatabase.Text = LanguageLoader.GetText("String_EventsDatabase");


            // This is the third use of String_General in the method, after tpGeneral and
            // tpSystemGeneral, here for the gbGeneral group box.
            this.gbGeneral.Text = LanguageLoader.GetText("String_General");
            this.gbModems.Text = LanguageLoader.GetText("String_Modems");
            // txtModemLine1 and txtModemLine2 receive String_Line1 and String_Line2 through Text,
            // so their current contents are overwritten each time this method runs; both modem
            // name labels share one key.
            this.txtModemLine1.Text = LanguageLoader.GetText("String_Line1");
            this.txtModemLine2.Text = LanguageLoader.GetText("String_Line2");
            this.lblModemName1.Text = LanguageLoader.GetText("String_ModemName");
            this.lblModemName2.Text = LanguageLoader.GetText("String_ModemName");
            // The video service and facility maps captions are each built from three words joined
            // by spaces, for example String_Enable, String_Video and String_Service, so each word
            // is translated alone and the order stays Enable, Video, Service.
            this.chkVideoService.Text = LanguageLoader.GetText("String_Enable") + " " + LanguageLoader.GetText("String_Video") + " " + LanguageLoader.GetText("String_Service");
            this.lblAccessGroupInfo.Text = LanguageLoader.GetText("System_String_AGInfo");
            // These captions only label the strong password option and the length and pattern
            // fields; no limits or pattern are applied here.
            this.chkUseStrongPasswords.Text = LanguageLoader.GetText("String_StrongPassword");
            this.lblPasswordMinLength.Text = LanguageLoader.GetText("String_MinimumPassLength");
            this.lblPasswordMaxLength.Text = LanguageLoader.GetText("String_MaximumPassLength");
            this.lblPasswordMinNonAlphaChars.Text = LanguageLoader.GetText("String_PasswordMinNonAlphaChars");
            this.lblPasswordRegEx.Text = LanguageLoader.GetText("String_PasswordRegEx");

            // Items[0] and Items[1] are taken to be the two entries added here, which holds only
            // while the list is empty on entry. Legacy mode stores 0 and Obmelor mode stores 1.
            this.cboGUIStyle.Items.Add(LanguageLoader.GetText("SystemSettings_LegacyMode"));
            this.cboGUIStyle.Items[0].DataValue = 0;
            this.cboGUIStyle.Items.Add(LanguageLoader.GetText("SystemSettings_ObmelorMode"));
            this.cboGUIStyle.Items[1].DataValue = 1;
            this.chkFacilityMaps.Text = LanguageLoader.GetText("String_Enable") + " " + LanguageLoader.GetText("String_Facility") + " " +
        LanguageLoader.GetText("String_Maps");

            this.gbOperatorPasswords.Text = LanguageLoader.GetText("SystemSettings_OperatorPasswords");

            this.gbActiveDirectory.Text = LanguageLoader.GetText("SystemSettings_ActiveDirectory");
            this.chkUseADAuthorization.Text = LanguageLoader.GetText("SystemSettings_UseADAuthorization");
            this.chkUseADAuthentication.Text = LanguageLoader.GetText("SystemSettings_UseADAuthentication");


            lblResponseEvents.Text = LanguageLoader.GetText("String_Response_Required_Events");
            btnResetUserGridSettings.Text = LanguageLoader.GetText("String_Reset_User_Grid");
            lblOR.Text = LanguageLoader.GetText("String_OR");
            btnEditTelratixServer.Text = LanguageLoader.GetText("String_Edit_TELRATIX_Server");

            // The key is looked up exactly as written, String_in_thousends, so changing its
            // spelling here alone would stop it matching the text it is meant to find.
            ultraLabel2.Text = LanguageLoader.GetText("String_in_thousends");

            // The same four keys are used twice, once for the ts items and once for the matching
            // buttons, so both controls for each action read the same in any language.
            tsAddTab.Text = LanguageLoader.GetText("String_Add_Tab");
            tsDeleteTab.Text = LanguageLoader.GetText("String_Delete_Tab");
            tsAddField.Text = LanguageLoader.GetText("String_Add_Field");
            tsDeleteField.Text = LanguageLoader.GetText("String_Delete_Field");
            btnAddTab.Text = LanguageLoader.GetText("String_Add_Tab");
            btnDeleteTab.Text = LanguageLoader.GetText("String_Delete_Tab");
            btnAddField.Text = LanguageLoader.GetText("String_Add_Field");
            btnDeleteField.Text = LanguageLoader.GetText("String_Delete_Field");

            gbSMSProviderSettings.Text = LanguageLoader.GetText("String_SMS_Provider_Setting");

            gbPrivacySettings.Text = LanguageLoader.GetText("String_PrivacySettings");
            chkEnablePrivacyMode.Text = LanguageLoader.GetText("String_EnablePrivacyMode");
            chkDeleteTransactionHistory.Text = LanguageLoader.GetText("String_DeleteTransactionHistory");
            // lblAutoRecordDeletion takes String_RecordDeletionTimeInDays while
            // lblRecordDeletionDays takes String_AutoRecordDeletionDays, and
            // String_AutoRecordDeletionDays is used again for lblAutoDay further down.
            lblAutoRecordDeletion.Text = LanguageLoader.GetText("String_RecordDeletionTimeInDays");
            lblRecordDeletionDays.Text = LanguageLoader.GetText("String_AutoRecordDeletionDays");

            gbADIntegration.Text = LanguageLoader.GetText("String_Active_Directory_Integration");
            chkEnableADUsersIntegration.Text = LanguageLoader.GetText("String_Enable_AD_Users_Integration");
            lblADIntegrationInterval.Text = LanguageLoader.GetText("String_Integration_Interval");
            lblADUserName.Text = LanguageLoader.GetText("String_AD_User_Name");
            lblADPassword.Text = LanguageLoader.GetText("String_AD_Password");
            // Assigning the caption does not run a sync; btnADSyncNow only gets its text here.
            btnADSyncNow.Text = LanguageLoader.GetText("String_Sync_AD_Now");
            btnADFieldMap.Text = LanguageLoader.GetText("String_AD_Fields_Map");
            btnGroupList.Text = LanguageLoader.GetText("String_Load_AD_Group");
            chkADBadgeOverwrite.Text = LanguageLoader.GetText("String_Badge_Overwrite");
            chkIsSyncThisUser.Text = LanguageLoader.GetText("String_Sync_exclude_AD_read_user");
           

            gbMobileCredentialSettings.Text = LanguageLoader.GetText("String_MobileCredentialSettings");
            lblSmsDomainFieldName.Text = LanguageLoader.GetText("String_SmsDomainFieldName");
            lblMobileNumberFieldName.Text = LanguageLoader.GetText("String_MobileNumberFieldName");
            lblEmailFieldName.Text = LanguageLoader.GetText("String_EmailFieldName");
            chkClearCustomFields.Text = LanguageLoader.GetText("String_ClearCustomFields");

            gbAutoBadgeOperation.Text = LanguageLoader.GetText("String_UnUsed_Badge_Delete_Setting");
            chkAutoBadgeDelete.Text = LanguageLoader.GetText("String_Enable_UnUsed_Badge_Delete_Mode");
            lblAutoBadgeDeleteOperationType.Text = LanguageLoader.GetText("String_Auto_Badge_Operation_Type");
            lblAutoExecutionDay.Text = LanguageLoader.GetText("String_Auto_Execution");
            // lblAutoDay reuses String_AutoRecordDeletionDays from the privacy group, so both
            // labels change together when that key is translated.
            lblAutoDay.Text = LanguageLoader.GetText("String_AutoRecordDeletionDays");
            // The elevator settings tab title is set here, apart from the elevator captions
            // assigned in the General tab block near the top.
            this.tpWSElevatorSettings.Tab.Text = LanguageLoader.GetText("SystemSettings_Elevator_Settings");

            lblUserFieldTabName.Text = LanguageLoader.GetText("String_PhoneCredentialUserFieldTabName");
            lblNetworkPath.Text = LanguageLoader.GetText("SystemSettings_NetworkPath");
            // The verify button only receives its caption; no path check runs while the language
            // texts are applied.
            btnVerifyPath.Text  = LanguageLoader.GetText("SystemSettings_VerifyPath");
            gboPersonSearchOption.Text = LanguageLoader.GetText("String_PersonSearchOption");
            // As with every check box here, only the caption is assigned and this method never
            // sets the checked state.
            chkPersonQuickSearch.Text = LanguageLoader.GetText("String_ShowPersonQuickSearch");
            chkSearchOnChange.Text = LanguageLoader.GetText("String_SearchOnChange");
        }
        #endregion
    }
}
