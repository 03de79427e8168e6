/*
 * Binds the settings form's controls to the in-memory settings DataSet and fills the lists those
 * controls choose from. SetDataBindings does most of the work. It sets the IgnoreChanges flag and
 * clears old bindings, relabels and translates the static lookup tables, then binds checkboxes,
 * combos, spinners and text boxes to columns of the WorkstationSettings and SystemSettings tables.
 * After that it fills the related lists, the AD groups and the station combo. The helpers list
 * local printers and serial ports, fetch and cache the station list from a live-event query, and
 * add a default workstation row when the workstation table is empty. Order matters: several steps
 * near the end read values that the bindings have only just pushed into the controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Management;
using System.ServiceProcess;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.ControlLibrary;
using CardAccess.Settings;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win;
using VelriRex.Plugin.Common;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using System.DirectoryServices.AccountManagement;
using Telratix.Common;
using System.Security.AccessControl;
using System.Security.Principal;

namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView : Form
    {
        private void SetDataBindings()
        {
            // The IgnoreChanges flag on Edit is set before any binding is added. Adding a binding
            // pushes the stored value into the control at once, so the flag is already on when
            // those control changes happen.
            Edit.IgnoreChanges = true;
            // Runs before every DataBindings.Add below. WinForms throws if the same control
            // property is bound twice, so a repeat call of this method needs the earlier bindings
            // removed first.
            ClearSysBindings(this);
            // Only two places use mainTable: the UseTELRATIX checkbox and the stored AD password.
            // Every other binding names its table literally.
            string mainTable = bc.WriteData.MainTable;
            DataSet _writedata = bc.WriteData.Data;

            //label the 0 entry of timeschedulelookup3 (Print Schedule) as No Print
            if (bc != null && bc.StaticData != null && bc.StaticData.Data != null && bc.StaticData.Data.Tables["timeschedulelookup3"] != null)
            {
                // Select returns every row whose ValueMember is 0. Only the first match is
                // relabelled, and an empty result leaves the table as it was.
                DataRow[] drs = bc.StaticData.Data.Tables["timeschedulelookup3"].Select("ValueMember=0");
                if(drs != null && drs.Length > 0 )
                {
                    // The label is set before the TranslateTable call for timeschedulelookup3
                    // further down. That way "No Print" is translated along with the table's other
                    // DisplayMember values.
                    drs[0]["DisplayMember"] = "No Print";
                }              
            }
            // Each call passes the lookup table, the language section to look the text up in, and
            // the column to translate. Here that column is always DisplayMember.
            LanguageLoader.TranslateTable(bc.StaticData.Data.Tables["timeschedulelookup1"], "String", "DisplayMember");
            LanguageLoader.TranslateTable(bc.StaticData.Data.Tables["KeypadOptionlist1"], "List", "DisplayMember");
            LanguageLoader.TranslateTable(bc.StaticData.Data.Tables["timeschedulelookup3"], "String", "DisplayMember");
            LanguageLoader.TranslateTable(bc.StaticData.Data.Tables["maxbadgelength1"], "List", "DisplayMember");
            LanguageLoader.TranslateTable(bc.StaticData.Data.Tables["vechileTrack1"], "List", "DisplayMember");
            LanguageLoader.TranslateTable(bc.StaticData.Data.Tables["APBResetList1"], "SystemSettingsView", "DisplayMember");


            // Operator-level bindings are set up before the workstation and system bindings that
            // follow.
            SetDataBindingsOperatorSettings();

            //WorkProcessor Alert Settings
            chkBadging.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "UseBadging", bc.StaticData.GuiFieldList)));

            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboBgPackage.DataBindings.Add(new Binding("Value", _writedata, "WorkstationSettings.Badgingoption"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboBgPrinter.DataBindings.Add(new Binding("Value", _writedata, "WorkstationSettings.BadgingPrn"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboColor1.DataBindings.Add(new Binding("Value", _writedata, "WorkstationSettings.AlertColor1"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboColor2.DataBindings.Add(new Binding("Value", _writedata, "WorkstationSettings.AlertColor2"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboColor3.DataBindings.Add(new Binding("Value", _writedata, "WorkstationSettings.AlertColor3"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboColor4.DataBindings.Add(new Binding("Value", _writedata, "WorkstationSettings.AlertColor4"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboModem1.DataBindings.Add(new Binding("Text", _writedata, "WorkstationSettings.TapiId1"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboModem2.DataBindings.Add(new Binding("Text", _writedata, "WorkstationSettings.TapiId2"));
            // Checkbox bindings take their data member from CheckForBooleanNull, which is given
            // the table, the column and the static GuiFieldList. Combo and text bindings instead
            // use a literal "Table.Column" path. Either way, the Binding against the DataSet
            // follows the current row of that table.
            chkSocketAlert.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "CCTVSocket", bc.StaticData.GuiFieldList)));
            chkSoftwareElevCtrl.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "SoftwareElevCtrl", bc.StaticData.GuiFieldList)));

            // The only checkbox here bound through mainTable. It does not read the
            // WorkstationSettings or SystemSettings table by name.
            chkUseTelratixPanels.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables[mainTable], "UseTELRATIX", bc.StaticData.GuiFieldList)));
            chkPrinters.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "UsePrinting", bc.StaticData.GuiFieldList)));
            chkUseLinePrinterMode.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "UseLinePrinterMode", bc.StaticData.GuiFieldList)));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboEventPrinter.DataBindings.Add(new Binding("Value", _writedata, "WorkstationSettings.EventPrinter"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboReportPrinter.DataBindings.Add(new Binding("Value", _writedata, "WorkstationSettings.EventPrn"));
            chkSound.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "UseAlertSound", bc.StaticData.GuiFieldList)));
            chkVideoService.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "EnableVideoService", bc.StaticData.GuiFieldList)));
            chkUseWirelessLocks.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "UseWirelessLocks", bc.StaticData.GuiFieldList)));
            // Bound by a literal path with no null-check helper, so the control receives whatever
            // the column holds.
            txtElvSecurityIPAddress.DataBindings.Add(new Binding("Value", _writedata,
                "WorkstationSettings.ElvSecIpAddress"));            
            // Follows the same CheckForBooleanNull pattern as the other workstation checkboxes.
            chkElvDecMode.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["WorkstationSettings"], "ElvCtrlDecMode", bc.StaticData.GuiFieldList)));

            //ServerGui GuiFields must have PresentationTypeID
            sePlayInterval1.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["WorkstationSettings"], "AlertSoundInterval1", bc.WriteData.FieldList)));
            // The sound-interval spinners resolve their member through CheckForNull with
            // WriteData.FieldList. The checkboxes use StaticData.GuiFieldList instead.
            sePlayInterval2.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["WorkstationSettings"], "AlertSoundInterval2", bc.WriteData.FieldList)));
            sePlayInterval3.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["WorkstationSettings"], "AlertSoundInterval3", bc.WriteData.FieldList)));
            sePlayInterval4.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["WorkstationSettings"], "AlertSoundInterval4", bc.WriteData.FieldList)));
            // The response sound interval is bound the same way as the four alert intervals.
            sePlayIntervalResponse.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["WorkstationSettings"], "ResponseSoundInterval", bc.WriteData.FieldList)));

            // From here on, the checkboxes bind to the SystemSettings table rather than
            // WorkstationSettings.
            chkEnableActivityLinking.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseAlp", bc.StaticData.GuiFieldList)));
            chkTELRATIXPermissions.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseTELRATIXPermissions", bc.StaticData.GuiFieldList)));
         
            chkEnableAutoAcknowledge.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseAutoAck", bc.StaticData.GuiFieldList)));
            chkEnableHolidayCalendars.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseHoliday", bc.StaticData.GuiFieldList)));
            chkEnablePrivacyMode.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "EnablePrivacySettings", bc.StaticData.GuiFieldList)));
            // The handler is detached while the binding is added, so pushing the stored
            // DeleteTransactionHistory value into the checkbox does not run
            // chkDeleteTransactionHistory_CheckedChanged. The handler is attached again right
            // after.
            chkDeleteTransactionHistory.CheckedChanged -= new EventHandler(chkDeleteTransactionHistory_CheckedChanged);
            chkDeleteTransactionHistory.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "DeleteTransactionHistory", bc.StaticData.GuiFieldList)));
            // Reattached only after the initial value has been set. From this point on, only later
            // changes made by the user or by code reach the handler.
            chkDeleteTransactionHistory.CheckedChanged += new EventHandler(chkDeleteTransactionHistory_CheckedChanged);
            chkClearCustomFields.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "ClearCustomFields", bc.StaticData.GuiFieldList)));
            //ServerGui GuiFields must have PresentationTypeID
            seRecordDeletionTimeInDays.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["SystemSettings"], "PrivacyRecordDeletionTimeInDays", bc.WriteData.FieldList)));
            // UseHostTz drives the global time zone checkbox.
            chkGlobalTimezone.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseHostTz", bc.StaticData.GuiFieldList)));
            chkBroadcastValue.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "BroadcastValue", bc.StaticData.GuiFieldList)));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboPartitionGroups.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.APBResetPartition"));
            // These feature flags in SystemSettings all use the same boolean-null pattern.
            chkVideo.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseVideo", bc.StaticData.GuiFieldList)));
            chkEnforceGroup.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "EnforceGroups", bc.StaticData.GuiFieldList)));
            chkAutoCreateDevice.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "AutoCreateDevice", bc.StaticData.GuiFieldList)));

            //ServerGui GuiFields must have PresentationTypeID
            seSetpoint.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["SystemSettings"], "AutoAckPriority", bc.WriteData.FieldList)));

            //Strong Password
            chkUseStrongPasswords.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseStrongPasswords", bc.StaticData.GuiFieldList)));
            //ServerGui GuiFields must have PresentationTypeID
            nePasswordMinLength.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["SystemSettings"], "PasswordMinLength", bc.WriteData.FieldList)));
            //ServerGui GuiFields must have PresentationTypeID
            nePasswordMaxLength.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["SystemSettings"], "PasswordMaxLength", bc.WriteData.FieldList)));
            //ServerGui GuiFields must have PresentationTypeID
            nePasswordMinNonAlphaChars.DataBindings.Add(new Binding("Value", _writedata,
                PluginBase.CheckForNull(_writedata.Tables["SystemSettings"], "PasswordMinNonAlphaChars", bc.WriteData.FieldList)));

            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cbPasswordRegExFilter.DataBindings.Add(
                new Binding("Value", _writedata, "SystemSettings.PasswordRegEx"));

            //ServerGui GuiFields must have PresentationTypeID
            chkFacilityMaps.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseFacilityMaps", bc.StaticData.GuiFieldList)));
            //ServerGui GuiFields must have PresentationTypeID
            chkUseADAuthentication.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseLDAPAuthentication", bc.StaticData.GuiFieldList)));
            //ServerGui GuiFields must have PresentationTypeID
            chkUseADAuthorization.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseLDAPAuthorization", bc.StaticData.GuiFieldList)));
            // The LDAP path is bound by a literal path. Its Text is read again near the end of
            // this method to decide whether AD groups are loaded.
            teNetworkPath.DataBindings.Add(new Binding("Value", _writedata,
                "SystemSettings.LDAPPath"));
            // These display and badge option checkboxes continue the same SystemSettings pattern.
            chkUseCustomMenu.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseCustomMenu", bc.StaticData.GuiFieldList)));
            chkEnableAPBAreas.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseAPBAreas", bc.StaticData.GuiFieldList)));
            chkEnableCategoryCounters.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseCatCounters", bc.StaticData.GuiFieldList)));
            chkHidePersonnelPinCode.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "HidePinCode", bc.StaticData.GuiFieldList)));
            chkHidePersonnelSSN.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "HideSSN", bc.StaticData.GuiFieldList)));
            chkHideMiddleName.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "HideMiddleName", bc.StaticData.GuiFieldList)));
            chkEnableFacilityBadgeConcatenation.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "UseFacBadge", bc.StaticData.GuiFieldList)));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            dtAPBReset.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.APBResetTime"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboAPBArea.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.APBResetArea"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboMaxBadgeDigits.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.SysBadgeLen"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboAccGrpPerBadge.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.AGCountPerBadge"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboBadgeTagType.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.TagType"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            rgReIssue.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.BadgeReIssueLevel"));

            // Print schedule, print priority and keypad option are bound by literal paths with no
            // comment about the GUI field list.
            cboValidAccessSchedule.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.PrintBySchedule"));

            sePrintPriority.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.PrintPriority"));
            cboKeypadOption.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.KeypadOption"));

            // The AD integration settings begin here. The user name is bound, but the password
            // further down is not.
            chkEnableADUsersIntegration.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "EnabledADUserIntegration", bc.StaticData.GuiFieldList)));

            // The sync interval and the AD user name are bound directly by path.
            cboIntegrationInterval.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.ADSyncInterval"));
            txtADUser.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.ADUserName"));
            // These two AD checkboxes bind EnableBadgeNotOverwrite and SyncExlcADUser.
            chkADBadgeOverwrite.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "EnableBadgeNotOverwrite", bc.StaticData.GuiFieldList)));
            chkIsSyncThisUser.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "SyncExlcADUser", bc.StaticData.GuiFieldList)));
            // Reads the stored password from row 0 of mainTable, so that table must hold at least
            // one row or indexing throws. A DBNull column becomes an empty string before it
            // reaches Decrypt.
            string decrpytedPswd = Telratix.Common.EncryptionHelper.Decrypt(_writedata.Tables[mainTable].Rows[0]["ADUserPassword"].ToString());
            // The password is assigned to Text directly instead of being bound. Edits in this box
            // therefore do not flow back into the DataSet through binding. It has to be set before
            // the AD group lookup below, which reads it.
            txtADPassword.Text = decrpytedPswd;

            // Auto badge delete: the flag, the operation type and the day count.
            chkAutoBadgeDelete.DataBindings.Add(new Binding("Checked", _writedata,
                PluginBase.CheckForBooleanNull(_writedata.Tables["SystemSettings"], "EnableAutoBadgeDelete", bc.StaticData.GuiFieldList)));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboAutoBadgeOperationType.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.AutoBadgeOperationType"));
            //ServerGui GuiFields must have PresentationTypeID
            seAutoBadgeDeleteInDay.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.AutoBadgeDeletionTime"));
            //use a server-side this.GuiFieldList or GuiFields.txt as needed
            cboResReqSch.DataBindings.Add(new Binding("Value", _writedata, "SystemSettings.RespReqTz"));
            // The Value binding is added first, then the list source. DataSource is the whole
            // StaticData DataSet, so DisplayMember and ValueMember carry the table name as a
            // prefix.
            cboResReqSch.DataSource = bc.StaticData.Data;
            cboResReqSch.DisplayMember = "timeschedulelookup1.DisplayMember";
            cboResReqSch.ValueMember = "timeschedulelookup1.ValueMember";
            // Index -1 leaves no list item selected after the list is attached.
            cboResReqSch.SelectedIndex = -1;

            // Each group box is set up against the SystemSettings table once its bindings are in
            // place.
            PluginBase.SetupControls(this.gbAlertProcessing, bc, "SystemSettings");
            PluginBase.SetupControls(this.gboBadges, bc, "SystemSettings");
            PluginBase.SetupControls(this.gbAPBControl, bc, "SystemSettings");
            PluginBase.SetupControls(this.gbPrivacySettings, bc, "SystemSettings");
            PluginBase.SetupControls(this.gbAutoBadgeOperation, bc, "SystemSettings");

            // Both modem combos are enabled with no condition attached.
            cboModem1.Enabled = true;
            cboModem2.Enabled = true;
            // Scripting bindings come after the main bindings and before the lists are filled.
            SetScriptingDatabinding();
            // The AD groups are only queried when a path is present. The path and user come from
            // the bindings just added, and the password from the decrypted value set above.
            if (!string.IsNullOrEmpty(teNetworkPath.Text))
            {
                GetAllADGroups(teNetworkPath.Text, txtADUser.Text, txtADPassword.Text);
            }
            // Each setup call receives one static lookup table, looked up by name from StaticData.
            SetupTelratixWorkstations(bc.StaticData.Data.Tables["napcoworkstation1"]);
            SetupScriptingServers(bc.StaticData.Data.Tables["ScriptingServersList2"]);
            SetupCentralStation(bc.StaticData.Data.Tables["centralstationserver1"]);
            SetupSnppProviders(bc.StaticData.Data.Tables["snppProvidersList1"]);
            SetupSmsProviders(bc.StaticData.Data.Tables["smsProvidersList1"]);

            // The message template table is kept in _dtMt as well as passed to
            // SetupMessageTemplates.
            _dtMt = bc.StaticData.Data.Tables["MessageTemplatesList1"];
            SetupMessageTemplates(_dtMt);
            SetupCustomizeMenus(bc.StaticData.Data.Tables["CustomMenuSettings1"]);

            // Two result sets are fetched by query name. Only the first table of each is used, so
            // each set must contain at least one table.
            DataSet rsetBasicTabVerbiage = ClientData.GetResultSet("uidtabsqry");
            DataSet rsetBasicDefSQL = ClientData.GetResultSet("uiddefsqry");

            SetupCustomFields(rsetBasicTabVerbiage.Tables[0], rsetBasicDefSQL.Tables[0]);
            // The setpoint spinner's enabled state follows the checkbox value that the UseAutoAck
            // binding has just pushed. It is set once here.
            seSetpoint.Enabled = chkEnableAutoAcknowledge.Checked;
            // Reset is enabled only when an APB area is selected and its DataValue is zero or
            // more. For example, -1 disables it and 3 enables it. A null SelectedItem
            // short-circuits before Convert.ToInt32 runs.
            btnResetAPBNow.Enabled = !(cboAPBArea.SelectedItem == null || Convert.ToInt32(cboAPBArea.SelectedItem.DataValue) < 0);

            // Removing the handler before adding it keeps at most one subscription when this
            // method runs again. Removing a handler that was never attached does nothing.
            cboStationName.SelectionChanged -= new System.EventHandler(cboStationName_SelectionChanged);
            cboStationName.SelectionChanged += new System.EventHandler(cboStationName_SelectionChanged);
            // Attaching the station list may change the selection, which now reaches
            // cboStationName_SelectionChanged.
            LoadStations();

            // Reads UseFacBadge once from SystemSettings row 0 into isFacBadgeConcat. Nothing in
            // this method updates it when the checkbox changes later.
            isFacBadgeConcat = MiscUtils.CheckBooleanNull("UseFacBadge", _writedata.Tables["SystemSettings"].Rows[0]);
        }

        private void ultraChkEdtPrinters_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the report, badging and event printer combos from the printers installed on this
        /// machine.
        /// </summary>
        private void GetLocalPrinters()
        {
            var installedPrinters = PrinterSettings.InstalledPrinters;

            // All three lists are cleared first, so calling this again does not duplicate entries.
            cboReportPrinter.Items.Clear();
            cboBgPrinter.Items.Clear();
            cboEventPrinter.Items.Clear();
            // Only the event and badging lists get a localized None entry at the top. The report
            // list holds installed printers only.
            cboEventPrinter.Items.Add(LanguageLoader.PrefixOrString("String", "None"));
            cboBgPrinter.Items.Add(LanguageLoader.PrefixOrString("String", "None"));

            // Each item is the printer name string, and it is added to all three combos in the
            // same order.
            for (int i = 0; i < installedPrinters.Count; ++i)
            {
                cboReportPrinter.Items.Add(installedPrinters[i]);
                cboBgPrinter.Items.Add(installedPrinters[i]);
                cboEventPrinter.Items.Add(installedPrinters[i]);
            }
        }

        /// <summary>
        /// Fills both modem combos with a localized None entry followed by the serial port names of
        /// this machine.
        /// </summary>
        private void LoadModem()
        {
            cboModem1.Items.Clear();
            cboModem2.Items.Clear();

            cboModem1.Items.Add(LanguageLoader.PrefixOrString("String", "None"));
            cboModem2.Items.Add(LanguageLoader.PrefixOrString("String", "None"));

            // Port names are added in the order GetPortNames returns them, with no sorting.
            foreach (string s in SerialPort.GetPortNames())
            {
                cboModem1.Items.Add(s);
                cboModem2.Items.Add(s);
            }
        }

        /// <summary>
        /// Caches the station list in _getStations. Only the first read runs the query. Every later
        /// read, including one after an empty result, returns the same DataSet.
        /// </summary>
        private DataSet GetStations
        {
            get
            {
                if (_getStations == null)
                {
                    _getStations = GetStationsWithoutIP();
                }
                return _getStations;
            }
        }

        /// <summary>
        /// Gets the stations (or workstations only, for access-control-only installs)
        /// from the live event data; returns an empty set on failure
        /// </summary>
        /// <returns></returns>
        private DataSet GetStationsWithoutIP()
        {
            // Starts with an empty DataSet, so a failing query still returns a usable, empty set.
            var ds = new DataSet();
            try
            {
                // The query is sent with an empty parameter list.
                QueryParamList p = new QueryParamList();

                // The query name depends on the install type. LoadStations uses the same names as
                // DataMember, so the two must be kept in step.
                ds = ClientData.GetLiveEventResultSet(ClientData.Settings.InstallTypeID != (int)InstallType.AccessControlOnly ? "GetStationsWithoutIP" : "GetWorkStationsWithoutIP"
                    , p);
            }
            catch (Exception)
            {

            }
            // Returns either the query result or the empty set created above.
            return ds;
        }

        private void LoadStations()
        {
            // Goes through the cached GetStations property, so reloading the form does not query
            // again.
            cboStationName.DataSource = GetStations;

            // The same install-type check as in GetStationsWithoutIP picks the table name inside
            // the returned DataSet.
            cboStationName.DataMember = ClientData.Settings.InstallTypeID != (int)InstallType.AccessControlOnly ? "GetStationsWithoutIP" : "GetWorkStationsWithoutIP";
            // Items show the DisplayMember column and carry NetStationId as their value.
            cboStationName.DisplayMember = "DisplayMember";
            cboStationName.ValueMember = "NetStationId";

            // Selects the current operator's station when its NetStationId is in the list.
            // Otherwise the selection is left as it was.
            if (cboStationName.ValueList.FindByDataValue(ClientData.CurrentOperator.NetStationId) != null)
            {
                cboStationName.SelectedIndex = cboStationName.ValueList.FindByDataValue(ClientData.CurrentOperator.NetStationId).ListIndex;
            }
            // The box is checked every time, whether or not a matching station was found.
            chkAssignAsThisPC.Checked = true;
        }

        /// <summary>
        /// Adds a default row for the local machine when no workstation settings exist
        /// </summary>
        void AddDumyWorkstation(DataSet dsWorkStations)
        {
            // Acts only when the set has tables and the WorkstationSettings table has no rows. If
            // a row already exists, nothing is added.
            if (dsWorkStations != null && dsWorkStations.Tables.Count > 0 && dsWorkStations.Tables["WorkstationSettings"].Rows.Count == 0)
            {
                // The new row is built against this table's schema, so every column name below
                // must exist in it.
                DataTable dtWorkStations = dsWorkStations.Tables["WorkstationSettings"];
                DataRow drWorkStation = dtWorkStations.NewRow();

                // Names the row after the local machine's UNC name.
                drWorkStation["WorkstationName"] = ClientData.Settings.LocalMachineUNCName;
                // Printing and badging start off, and the badging option starts at 0.
                drWorkStation["UsePrinting"] = 0;
                drWorkStation["UseBadging"] = 0;
                drWorkStation["Badgingoption"] = 0;
                // The event printer columns get fixed strings. EventPrinter gets the plain text
                // None, not a translated one.
                drWorkStation["EventPrn"] = "Microsoft XPS Document Writer";
                drWorkStation["EventPrinter"] = "None";
                // Stored in UTC.
                drWorkStation["LastUpdated"] = DateTime.UtcNow;

                //Alert and Response Sound settings
                drWorkStation["UseAlertSound"] = 0;
                // All four alert sound intervals start at 0 and all four sound names start empty.
                drWorkStation["AlertSoundInterval1"] = 0;
                drWorkStation["AlertSoundInterval2"] = 0;
                drWorkStation["AlertSoundInterval3"] = 0;
                drWorkStation["AlertSoundInterval4"] = 0;
                drWorkStation["AlertSoundName1"] = "";
                drWorkStation["AlertSoundName2"] = "";
                drWorkStation["AlertSoundName3"] = "";
                drWorkStation["AlertSoundName4"] = "";
                // Alert priorities default to 5, 10, 20 and 30 for levels one to four.
                drWorkStation["AlertSoundPriority1"] = 5;
                drWorkStation["AlertSoundPriority2"] = 10;
                drWorkStation["AlertSoundPriority3"] = 20;
                drWorkStation["AlertSoundPriority4"] = 30;

                // Colors in strings
                drWorkStation["AlertColor1"] = cboColor1.Color.ToString();
                // Takes each combo's current colour and stores Color.ToString, for example "Color
                // [Red]" for a named colour.
                drWorkStation["AlertColor2"] = cboColor2.Color.ToString();
                drWorkStation["AlertColor3"] = cboColor3.Color.ToString();
                drWorkStation["AlertColor4"] = cboColor4.Color.ToString();

                // Modem
                drWorkStation["TapiPhone1"] = "None";
                // TapiPhone columns get None and TapiId columns get an empty string. TapiId1 and
                // TapiId2 are the columns the modem combos bind their Text to.
                drWorkStation["TapiPhone2"] = "None";
                drWorkStation["TapiId1"] = string.Empty;
                drWorkStation["TapiId2"] = string.Empty;

                // CCTV
                drWorkStation["CCTVSocket"] = 0;

                // Printer
                drWorkStation["UseLinePrinterMode"] = 0;
                // Each default row gets a fresh GUID as its object id.
                drWorkStation["caObjectId"] = Guid.NewGuid();

                // The row joins the table in the Added state and stays there until the DataSet is
                // saved or its changes are accepted.
                dtWorkStations.Rows.Add(drWorkStation);
            }
        }
    }
}
