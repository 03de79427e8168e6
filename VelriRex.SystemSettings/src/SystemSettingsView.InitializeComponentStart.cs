/*
 * Creates the form's controls, suspends their layout, configures the first ones and passes the
 * remaining setup to InitializeComponentPart2 through Part7, in order.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using VelriRex.Plugin.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace VelriRex.SystemSettings
{
    #region Class

    public partial class SystemSettingsView : Form
    {

        #region InitializeComponent

        /// <summary>
        /// Every control that the Part2 to Part7 methods configure is created above, before those
        /// methods are called.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance169 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance155 = new Infragistics.Win.Appearance();
            tpScriptservers = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            grdSS = new Infragistics.Win.UltraWinGrid.UltraGrid();
            btnSSRemove = new Infragistics.Win.Misc.UltraButton();
            btnSSAdd = new Infragistics.Win.Misc.UltraButton();
            tpMessaging = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            gbSMSProviderSettings = new Infragistics.Win.Misc.UltraGroupBox();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            grdSMS = new Infragistics.Win.UltraWinGrid.UltraGrid();
            btnSMSRemove = new Infragistics.Win.Misc.UltraButton();
            btnSMSAdd = new Infragistics.Win.Misc.UltraButton();
            gbEmailSettings = new Infragistics.Win.Misc.UltraGroupBox();
            txtEmailPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            txtEmailServerPort = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblEmailServerPort = new Infragistics.Win.Misc.UltraLabel();
            lblEmailPassword = new Infragistics.Win.Misc.UltraLabel();
            txtEmailFromAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            txtEmailServerName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblEmailServerName = new Infragistics.Win.Misc.UltraLabel();
            lblEmailFromAddress = new Infragistics.Win.Misc.UltraLabel();
            gbSNPPProviderSettings = new Infragistics.Win.Misc.UltraGroupBox();
            tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            grdSNPP = new Infragistics.Win.UltraWinGrid.UltraGrid();
            btnSNPPRemove = new Infragistics.Win.Misc.UltraButton();
            btnSNPPAdd = new Infragistics.Win.Misc.UltraButton();
            tpMessageTemplates = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            grdMT = new Infragistics.Win.UltraWinGrid.UltraGrid();
            btnMTRemove = new Infragistics.Win.Misc.UltraButton();
            btnMTAdd = new Infragistics.Win.Misc.UltraButton();
            tpGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gbSocketAlert = new Infragistics.Win.Misc.UltraGroupBox();
            chkUseWirelessLocks = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkVideoService = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkSocketAlert = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            gbModems = new Infragistics.Win.Misc.UltraGroupBox();
            gbLine2 = new Infragistics.Win.Misc.UltraGroupBox();
            lblModemName2 = new Infragistics.Win.Misc.UltraLabel();
            cboModem2 = new System.Windows.Forms.ComboBox();
            gbLine1 = new Infragistics.Win.Misc.UltraGroupBox();
            lblModemName1 = new Infragistics.Win.Misc.UltraLabel();
            cboModem1 = new System.Windows.Forms.ComboBox();
            gbalertnotification = new Infragistics.Win.Misc.UltraGroupBox();
            lblPriority4 = new Infragistics.Win.Misc.UltraLabel();
            lblPriority3 = new Infragistics.Win.Misc.UltraLabel();
            lblPriority2 = new Infragistics.Win.Misc.UltraLabel();
            lblPriority1 = new Infragistics.Win.Misc.UltraLabel();
            BtnPlay5 = new Infragistics.Win.Misc.UltraButton();
            lblResponseEvents = new Infragistics.Win.Misc.UltraLabel();
            cboResposeSound = new System.Windows.Forms.ComboBox();
            sePlayIntervalResponse = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            cboSoundFile4 = new System.Windows.Forms.ComboBox();
            cboSoundFile3 = new System.Windows.Forms.ComboBox();
            cboSoundFile2 = new System.Windows.Forms.ComboBox();
            cboSoundFile1 = new System.Windows.Forms.ComboBox();
            lblPriority = new Infragistics.Win.Misc.UltraLabel();
            lblLow = new Infragistics.Win.Misc.UltraLabel();
            lblHigh = new Infragistics.Win.Misc.UltraLabel();
            cboColor4 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            cboColor3 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            cboColor2 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            cboColor1 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            lblPriorityColors = new Infragistics.Win.Misc.UltraLabel();
            btnRemove = new Infragistics.Win.Misc.UltraButton();
            btnAdd = new Infragistics.Win.Misc.UltraButton();
            BtnPlay4 = new Infragistics.Win.Misc.UltraButton();
            BtnPlay3 = new Infragistics.Win.Misc.UltraButton();
            BtnPlay2 = new Infragistics.Win.Misc.UltraButton();
            BtnPlay1 = new Infragistics.Win.Misc.UltraButton();
            sePlayInterval4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            sePlayInterval3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            sePlayInterval2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblPrioritySpan = new Infragistics.Win.Misc.UltraLabel();
            lblSoundFile = new Infragistics.Win.Misc.UltraLabel();
            sePlayInterval1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblPlayInterval = new Infragistics.Win.Misc.UltraLabel();
            chkSound = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            gbprinting = new Infragistics.Win.Misc.UltraGroupBox();
            cboReportPrinter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            chkPrinters = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkBadging = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            cboBgPackage = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblBadgingPrinter = new Infragistics.Win.Misc.UltraLabel();
            cboBgPrinter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            gbEventPrinterSettings = new Infragistics.Win.Misc.UltraGroupBox();
            chkUseLinePrinterMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            cboEventPrinter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            gbWorkstationSettings = new Infragistics.Win.Misc.UltraGroupBox();
            ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            cboStationName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            chkAssignAsThisPC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            tpUserInterface = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tpMisc = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tpWSElevatorSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            txtElvSecurityIPAddress = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            chkElvDecMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            lblElvIPAddress = new Infragistics.Win.Misc.UltraLabel();
            chkSoftwareElevCtrl = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            tpSystemGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gbAutoBadgeOperation = new Infragistics.Win.Misc.UltraGroupBox();
            lblAutoBadgeDeleteOperationType = new Infragistics.Win.Misc.UltraLabel();
            cboAutoBadgeOperationType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblAutoDay = new Infragistics.Win.Misc.UltraLabel();
            seAutoBadgeDeleteInDay = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblAutoExecutionDay = new Infragistics.Win.Misc.UltraLabel();
            chkAutoBadgeDelete = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            gbMobileCredentialSettings = new Infragistics.Win.Misc.UltraGroupBox();
            txtUserFieldTabName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblUserFieldTabName = new Infragistics.Win.Misc.UltraLabel();
            lblEmailFieldName = new Infragistics.Win.Misc.UltraLabel();
            txtEmailFieldName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblMobileNumberFieldName = new Infragistics.Win.Misc.UltraLabel();
            txtMobileNumberFieldName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblSmsDomainFieldName = new Infragistics.Win.Misc.UltraLabel();
            txtSmsDomainFieldName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            gbPrivacySettings = new Infragistics.Win.Misc.UltraGroupBox();
            chkClearCustomFields = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkDeleteTransactionHistory = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            lblRecordDeletionDays = new Infragistics.Win.Misc.UltraLabel();
            seRecordDeletionTimeInDays = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblAutoRecordDeletion = new Infragistics.Win.Misc.UltraLabel();
            chkEnablePrivacyMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            gbAlertProcessing = new Infragistics.Win.Misc.UltraGroupBox();
            lblIncluesValidBadgeEvent = new Infragistics.Win.Misc.UltraLabel();
            lblPrintPriority = new Infragistics.Win.Misc.UltraLabel();
            sePrintPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            cboValidAccessSchedule = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblValidAccessSchedule = new Infragistics.Win.Misc.UltraLabel();
            seSetpoint = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            cboResReqSch = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblResponseRequiredSchedule = new Infragistics.Win.Misc.UltraLabel();
            lblAutoAcknowledgeSetPoint = new Infragistics.Win.Misc.UltraLabel();
            chkEnableAutoAcknowledge = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            gbGeneral = new Infragistics.Win.Misc.UltraGroupBox();
            chkBroadcastValue = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkEnforceGroup = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkVideo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkFacilityMaps = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkAutoCreateDevice = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkGlobalTimezone = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkEnableActivityLinking = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkEnableHolidayCalendars = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            tpSystemBadge = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gbShowBadgeReIssueInAlert = new Infragistics.Win.Misc.UltraGroupBox();
            rgReIssue = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            gboBadges = new Infragistics.Win.Misc.UltraGroupBox();
            cboKeypadOption = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblKeypadOption = new Infragistics.Win.Misc.UltraLabel();
            lblAccessGroupInfo = new Infragistics.Win.Misc.UltraLabel();
            cboBadgeTagType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblBadgeTaggingType = new Infragistics.Win.Misc.UltraLabel();
            lblChangingthesevaluesappliestoALLPanels = new Infragistics.Win.Misc.UltraLabel();
            cboMaxBadgeDigits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            cboAccGrpPerBadge = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblAccessGroupsPerBadge = new Infragistics.Win.Misc.UltraLabel();
            lblMaxBadgeDigitsatPanel = new Infragistics.Win.Misc.UltraLabel();
            gbBadgeSettings = new Infragistics.Win.Misc.UltraGroupBox();
            chkHideMiddleName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkHidePersonnelSSN = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkEnableFacilityBadgeConcatenation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            gbAPBControl = new Infragistics.Win.Misc.UltraGroupBox();
            cboPartitionGroups = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            lblPartition = new Infragistics.Win.Misc.UltraLabel();
            dtAPBReset = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            lbl000willdisableresetactivity = new Infragistics.Win.Misc.UltraLabel();
            lblHour = new Infragistics.Win.Misc.UltraLabel();
            btnResetAPBNow = new Infragistics.Win.Misc.UltraButton();
            cboAPBArea = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblSetToAPBArea = new Infragistics.Win.Misc.UltraLabel();
            lblAPBResetTime = new Infragistics.Win.Misc.UltraLabel();
            chkHidePersonnelPinCode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkEnableCategoryCounters = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkEnableAPBAreas = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            tpSystemCustomFields = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gbCustomField = new Infragistics.Win.Misc.UltraGroupBox();
            btnDeleteField = new Infragistics.Win.Misc.UltraButton();
            btnAddField = new Infragistics.Win.Misc.UltraButton();
            btnDeleteTab = new Infragistics.Win.Misc.UltraButton();
            btnAddTab = new Infragistics.Win.Misc.UltraButton();
            rtbMemo = new System.Windows.Forms.RichTextBox();
            lblCustomFields = new Infragistics.Win.Misc.UltraLabel();
            lblFieldTabs = new Infragistics.Win.Misc.UltraLabel();
            lblPersonnelFields = new Infragistics.Win.Misc.UltraLabel();
            teFieldName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            spnFieldLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            cboFieldType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            treeCustomField = new Infragistics.Win.UltraWinTree.UltraTree();
            popupmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            tsAddTab = new System.Windows.Forms.ToolStripMenuItem();
            tsDeleteTab = new System.Windows.Forms.ToolStripMenuItem();
            tsAddField = new System.Windows.Forms.ToolStripMenuItem();
            tsDeleteField = new System.Windows.Forms.ToolStripMenuItem();
            tpSystemAlarmPanel = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gbTelratix = new Infragistics.Win.Misc.UltraGroupBox();
            btnEditTelratixServer = new Infragistics.Win.Misc.UltraButton();
            btnEditCentralStation = new Infragistics.Win.Misc.UltraButton();
            btnRemoveCentralStation = new Infragistics.Win.Misc.UltraButton();
            btnAddCentralStation = new Infragistics.Win.Misc.UltraButton();
            grdCentralStation = new Infragistics.Win.UltraWinGrid.UltraGrid();
            btnRemoveTelratixServer = new Infragistics.Win.Misc.UltraButton();
            btnAddTelratixServer = new Infragistics.Win.Misc.UltraButton();
            grdTelratix = new Infragistics.Win.UltraWinGrid.UltraGrid();
            chkTELRATIXPermissions = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkUseTelratixPanels = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            tpSystemScriptServer = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tcScriptSetting = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            chkUseScripting = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            tpSecurity = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gbOperatorPasswords = new Infragistics.Win.Misc.UltraGroupBox();
            lblOR = new Infragistics.Win.Misc.UltraLabel();
            ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            lblPasswordRegEx = new Infragistics.Win.Misc.UltraLabel();
            cbPasswordRegExFilter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            nePasswordMinNonAlphaChars = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblPasswordMinNonAlphaChars = new Infragistics.Win.Misc.UltraLabel();
            nePasswordMaxLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblPasswordMaxLength = new Infragistics.Win.Misc.UltraLabel();
            nePasswordMinLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblPasswordMinLength = new Infragistics.Win.Misc.UltraLabel();
            chkUseStrongPasswords = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gbActiveDirectory = new Infragistics.Win.Misc.UltraGroupBox();
            gbADConfiguration = new Infragistics.Win.Misc.UltraGroupBox();
            btnVerifyPath = new Infragistics.Win.Misc.UltraButton();
            txtADPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblADPassword = new Infragistics.Win.Misc.UltraLabel();
            teNetworkPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            txtADUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblExpAD = new Infragistics.Win.Misc.UltraLabel();
            lblADUserName = new Infragistics.Win.Misc.UltraLabel();
            lblNetworkPath = new Infragistics.Win.Misc.UltraLabel();
            gbADIntegration = new Infragistics.Win.Misc.UltraGroupBox();
            chkIsSyncThisUser = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkADBadgeOverwrite = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            gbADGroupList = new System.Windows.Forms.GroupBox();
            btnGroupList = new System.Windows.Forms.Button();
            lbADGroups = new System.Windows.Forms.CheckedListBox();
            btnADFieldMap = new Infragistics.Win.Misc.UltraButton();
            chkEnableADUsersIntegration = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            btnADSyncNow = new Infragistics.Win.Misc.UltraButton();
            cboIntegrationInterval = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblADIntegrationInterval = new Infragistics.Win.Misc.UltraLabel();
            chkUseADAuthorization = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkUseADAuthentication = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            gbActiveArchiveDatabaseList = new Infragistics.Win.Misc.UltraGroupBox();
            grdActiveArchiveDatabaseList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            btnRemoveArchivedatabase = new System.Windows.Forms.ToolStripButton();
            btnAddArchiveDatabases = new System.Windows.Forms.ToolStripButton();
            gbArchiveSettings = new Infragistics.Win.Misc.UltraGroupBox();
            label4 = new System.Windows.Forms.Label();
            btnCheckArchDBSize = new Infragistics.Win.Misc.UltraButton();
            lblEventsDatabase = new Infragistics.Win.Misc.UltraLabel();
            lblEventsServer = new Infragistics.Win.Misc.UltraLabel();
            cboEventsArchiveDatabases = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            cboEventsArchiveServers = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblDatabase = new Infragistics.Win.Misc.UltraLabel();
            lblServer = new Infragistics.Win.Misc.UltraLabel();
            cboConfigArchiveDatabases = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            cboConfigArchiveServers = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            lbltkbValue = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            tkbEventRange = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label3 = new System.Windows.Forms.Label();
            lbltkbFullValue = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            tkbFullArchDBSize = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            label1 = new System.Windows.Forms.Label();
            ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gbCustomizeMenu = new Infragistics.Win.Misc.UltraGroupBox();
            gbAddCustomMenu = new Infragistics.Win.Misc.UltraGroupBox();
            btnBrowsePath = new Infragistics.Win.Misc.UltraButton();
            lblApplicationPath = new Infragistics.Win.Misc.UltraLabel();
            txtApplicationPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblApplicationName = new Infragistics.Win.Misc.UltraLabel();
            txtApplicationName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            btnAddMenu = new Infragistics.Win.Misc.UltraButton();
            chkUseCustomMenu = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            grdCustomizeMenu = new Infragistics.Win.UltraWinGrid.UltraGrid();
            btnRemoveMenu = new Infragistics.Win.Misc.UltraButton();
            tpLocal = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tcLocal = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ulLocal = new Infragistics.Win.Misc.UltraLabel();
            tpSystemWideSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            tcSystemSettings = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            tpOperatorSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gboPersonSearchOption = new Infragistics.Win.Misc.UltraGroupBox();
            chkSearchOnChange = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            chkPersonQuickSearch = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            gbResetUserGridSettings = new Infragistics.Win.Misc.UltraGroupBox();
            btnResetUserGridSettings = new Infragistics.Win.Misc.UltraButton();
            gbRemoteControl = new Infragistics.Win.Misc.UltraGroupBox();
            chkUseRemoteCtrl = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            lblNote = new Infragistics.Win.Misc.UltraLabel();
            btnSetupComPort = new Infragistics.Win.Misc.UltraButton();
            btnRemoveEntity = new Infragistics.Win.Misc.UltraButton();
            lblCode = new Infragistics.Win.Misc.UltraLabel();
            lblControlCode = new Infragistics.Win.Misc.UltraLabel();
            grdRemoteCtrl = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            cboRmtCtrl = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            gbViewStyle = new Infragistics.Win.Misc.UltraGroupBox();
            lblColorScheme = new Infragistics.Win.Misc.UltraLabel();
            cboColorScheme = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblRequiresRestart = new Infragistics.Win.Misc.UltraLabel();
            lblViewStyle = new Infragistics.Win.Misc.UltraLabel();
            cboViewStyle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblGUILookandFeel = new Infragistics.Win.Misc.UltraLabel();
            cboGUIStyle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            txtModemLine2 = new Infragistics.Win.Misc.UltraLabel();
            txtModemLine1 = new Infragistics.Win.Misc.UltraLabel();
            ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            mainTabWorkspace = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            _BasePluginScreen_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            tlbMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            _BasePluginScreen_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            _BasePluginScreen_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            _BasePluginScreen_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            stbar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            tltLimit = new System.Windows.Forms.ToolTip(this.components);
            tpFullServer = new System.Windows.Forms.ToolTip(this.components);
            fieldSecurityComponent = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
            this.tpScriptservers.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSS)).BeginInit();
            this.tpMessaging.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSMSProviderSettings)).BeginInit();
            this.gbSMSProviderSettings.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbEmailSettings)).BeginInit();
            this.gbEmailSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSNPPProviderSettings)).BeginInit();
            this.gbSNPPProviderSettings.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSNPP)).BeginInit();
            this.tpMessageTemplates.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMT)).BeginInit();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSocketAlert)).BeginInit();
            this.gbSocketAlert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseWirelessLocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVideoService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSocketAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbModems)).BeginInit();
            this.gbModems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbLine2)).BeginInit();
            this.gbLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbLine1)).BeginInit();
            this.gbLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbalertnotification)).BeginInit();
            this.gbalertnotification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sePlayIntervalResponse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePlayInterval4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePlayInterval3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePlayInterval2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePlayInterval1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbprinting)).BeginInit();
            this.gbprinting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboReportPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrinters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBgPackage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBgPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbEventPrinterSettings)).BeginInit();
            this.gbEventPrinterSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseLinePrinterMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbWorkstationSettings)).BeginInit();
            this.gbWorkstationSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboStationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAssignAsThisPC)).BeginInit();
            this.tpUserInterface.SuspendLayout();
            this.tpMisc.SuspendLayout();
            this.tpWSElevatorSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkElvDecMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSoftwareElevCtrl)).BeginInit();
            this.tpSystemGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAutoBadgeOperation)).BeginInit();
            this.gbAutoBadgeOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAutoBadgeOperationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAutoBadgeDeleteInDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoBadgeDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMobileCredentialSettings)).BeginInit();
            this.gbMobileCredentialSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserFieldTabName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailFieldName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobileNumberFieldName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmsDomainFieldName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPrivacySettings)).BeginInit();
            this.gbPrivacySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClearCustomFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteTransactionHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordDeletionTimeInDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePrivacyMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAlertProcessing)).BeginInit();
            this.gbAlertProcessing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sePrintPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboValidAccessSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResReqSch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableAutoAcknowledge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneral)).BeginInit();
            this.gbGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkBroadcastValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnforceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFacilityMaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoCreateDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGlobalTimezone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableActivityLinking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableHolidayCalendars)).BeginInit();
            this.tpSystemBadge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbShowBadgeReIssueInAlert)).BeginInit();
            this.gbShowBadgeReIssueInAlert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgReIssue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboBadges)).BeginInit();
            this.gboBadges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboKeypadOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBadgeTagType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMaxBadgeDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccGrpPerBadge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBadgeSettings)).BeginInit();
            this.gbBadgeSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHideMiddleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHidePersonnelSSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableFacilityBadgeConcatenation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAPBControl)).BeginInit();
            this.gbAPBControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAPBReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAPBArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHidePersonnelPinCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableCategoryCounters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableAPBAreas)).BeginInit();
            this.tpSystemCustomFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCustomField)).BeginInit();
            this.gbCustomField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teFieldName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFieldLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFieldType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeCustomField)).BeginInit();
            this.popupmenu.SuspendLayout();
            this.tpSystemAlarmPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbTelratix)).BeginInit();
            this.gbTelratix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCentralStation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTelratix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTELRATIXPermissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseTelratixPanels)).BeginInit();
            this.tpSystemScriptServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcScriptSetting)).BeginInit();
            this.tcScriptSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseScripting)).BeginInit();
            this.tpSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOperatorPasswords)).BeginInit();
            this.gbOperatorPasswords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPasswordRegExFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nePasswordMinNonAlphaChars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nePasswordMaxLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nePasswordMinLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseStrongPasswords)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbActiveDirectory)).BeginInit();
            this.gbActiveDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbADConfiguration)).BeginInit();
            this.gbADConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtADPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNetworkPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtADUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbADIntegration)).BeginInit();
            this.gbADIntegration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsSyncThisUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkADBadgeOverwrite)).BeginInit();
            this.gbADGroupList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableADUsersIntegration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboIntegrationInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseADAuthorization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseADAuthentication)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbActiveArchiveDatabaseList)).BeginInit();
            this.gbActiveArchiveDatabaseList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdActiveArchiveDatabaseList)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbArchiveSettings)).BeginInit();
            this.gbArchiveSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventsArchiveDatabases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventsArchiveServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboConfigArchiveDatabases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboConfigArchiveServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEventRange)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbFullArchDBSize)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCustomizeMenu)).BeginInit();
            this.gbCustomizeMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAddCustomMenu)).BeginInit();
            this.gbAddCustomMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtApplicationPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApplicationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseCustomMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomizeMenu)).BeginInit();
            this.tpLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcLocal)).BeginInit();
            this.tcLocal.SuspendLayout();
            this.tpSystemWideSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcSystemSettings)).BeginInit();
            this.tcSystemSettings.SuspendLayout();
            this.tpOperatorSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboPersonSearchOption)).BeginInit();
            this.gboPersonSearchOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSearchOnChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPersonQuickSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbResetUserGridSettings)).BeginInit();
            this.gbResetUserGridSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbRemoteControl)).BeginInit();
            this.gbRemoteControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseRemoteCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRemoteCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRmtCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbViewStyle)).BeginInit();
            this.gbViewStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboColorScheme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboViewStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboGUIStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabWorkspace)).BeginInit();
            this.mainTabWorkspace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlbMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stbar)).BeginInit();
            this.SuspendLayout();
            // 
            // tpScriptservers
            // 
            this.tpScriptservers.Controls.Add(this.tableLayoutPanel7);
            this.tpScriptservers.Location = new System.Drawing.Point(1, 23);
            this.tpScriptservers.Name = "tpScriptservers";
            this.tpScriptservers.Size = new System.Drawing.Size(691, 525);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel7.Controls.Add(this.grdSS, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnSSRemove, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.btnSSAdd, 0, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(691, 525);
            this.tableLayoutPanel7.TabIndex = 70;
            // 
            // grdSS
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.grdSS, 2);
            this.grdSS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSS.Location = new System.Drawing.Point(3, 3);
            this.grdSS.Name = "grdSS";
            this.fieldSecurityComponent.SetSecurityKey(this.grdSS, "Script Server List");
            this.grdSS.Size = new System.Drawing.Size(685, 486);
            this.grdSS.TabIndex = 1;
            this.grdSS.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdSS_InitializeLayout);
            // 
            // btnSSRemove
            // 
            this.btnSSRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSSRemove.Location = new System.Drawing.Point(579, 495);
            this.btnSSRemove.Name = "btnSSRemove";
            this.fieldSecurityComponent.SetSecurityKey(this.btnSSRemove, "Remove Script Server");
            this.btnSSRemove.Size = new System.Drawing.Size(109, 23);
            this.btnSSRemove.TabIndex = 3;
            this.btnSSRemove.Text = "Remove";
            this.btnSSRemove.Click += new System.EventHandler(this.btnSSRemove_Click);
            // 
            // btnSSAdd
            // 
            this.btnSSAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSSAdd.Location = new System.Drawing.Point(461, 495);
            this.btnSSAdd.Name = "btnSSAdd";
            this.fieldSecurityComponent.SetSecurityKey(this.btnSSAdd, "Add Script Server");
            this.btnSSAdd.Size = new System.Drawing.Size(112, 23);
            this.btnSSAdd.TabIndex = 2;
            this.btnSSAdd.Text = "Add";
            this.btnSSAdd.Click += new System.EventHandler(this.btnSSAdd_Click);
            // 
            // tpMessaging
            // 
            this.tpMessaging.Controls.Add(this.tableLayoutPanel8);
            this.tpMessaging.Location = new System.Drawing.Point(-10000, -10000);
            this.tpMessaging.Name = "tpMessaging";
            this.tpMessaging.Size = new System.Drawing.Size(691, 525);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.gbSMSProviderSettings, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.gbEmailSettings, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.gbSNPPProviderSettings, 0, 1);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 3;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 205F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(691, 522);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // gbSMSProviderSettings
            // 
            this.gbSMSProviderSettings.Controls.Add(this.tableLayoutPanel3);
            this.gbSMSProviderSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSMSProviderSettings.Location = new System.Drawing.Point(3, 320);
            this.gbSMSProviderSettings.Name = "gbSMSProviderSettings";
            this.fieldSecurityComponent.SetSecurityKey(this.gbSMSProviderSettings, "SMS Provider Settings");
            this.gbSMSProviderSettings.Size = new System.Drawing.Size(685, 198);
            this.gbSMSProviderSettings.TabIndex = 2;
            this.gbSMSProviderSettings.Text = "SMS Provider Setting";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tableLayoutPanel3.Controls.Add(this.grdSMS, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnSMSRemove, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnSMSAdd, 0, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(679, 181);
            this.tableLayoutPanel3.TabIndex = 69;
            // 
            // grdSMS
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.grdSMS, 2);
            this.grdSMS.Location = new System.Drawing.Point(3, 3);
            this.grdSMS.Name = "grdSMS";
            this.fieldSecurityComponent.SetSecurityKey(this.grdSMS, "SMS Provider Settings List");
            this.grdSMS.Size = new System.Drawing.Size(673, 141);
            this.grdSMS.TabIndex = 3;
            this.grdSMS.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdSMS_InitializeLayout);
            this.grdSMS.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdSMS_DoubleClickRow);
            // 
            // btnSMSRemove
            // 
            this.btnSMSRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSMSRemove.Location = new System.Drawing.Point(585, 151);
            this.btnSMSRemove.Name = "btnSMSRemove";
            this.fieldSecurityComponent.SetSecurityKey(this.btnSMSRemove, "Remove SMS Server");
            this.btnSMSRemove.Size = new System.Drawing.Size(91, 23);
            this.btnSMSRemove.TabIndex = 5;
            this.btnSMSRemove.Text = "Remove";
            this.btnSMSRemove.Click += new System.EventHandler(this.btnSMSRemove_Click);
            // 
            // btnSMSAdd
            // 
            this.btnSMSAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSMSAdd.Location = new System.Drawing.Point(506, 150);
            this.btnSMSAdd.Margin = new System.Windows.Forms.Padding(2);
            this.btnSMSAdd.Name = "btnSMSAdd";
            this.fieldSecurityComponent.SetSecurityKey(this.btnSMSAdd, "Add SMS Server");
            this.btnSMSAdd.Size = new System.Drawing.Size(74, 19);
            this.btnSMSAdd.TabIndex = 4;
            this.btnSMSAdd.Text = "Add";
            this.btnSMSAdd.Click += new System.EventHandler(this.btnSMSAdd_Click);
            // 
            // gbEmailSettings
            // 
            this.gbEmailSettings.Controls.Add(this.txtEmailPassword);
            this.gbEmailSettings.Controls.Add(this.txtEmailServerPort);
            this.gbEmailSettings.Controls.Add(this.lblEmailServerPort);
            this.gbEmailSettings.Controls.Add(this.lblEmailPassword);
            this.gbEmailSettings.Controls.Add(this.txtEmailFromAddress);
            this.gbEmailSettings.Controls.Add(this.txtEmailServerName);
            this.gbEmailSettings.Controls.Add(this.lblEmailServerName);
            this.gbEmailSettings.Controls.Add(this.lblEmailFromAddress);
            this.gbEmailSettings.Location = new System.Drawing.Point(3, 3);
            this.gbEmailSettings.Name = "gbEmailSettings";
            this.fieldSecurityComponent.SetSecurityKey(this.gbEmailSettings, "Email Settings");
            this.gbEmailSettings.Size = new System.Drawing.Size(685, 116);
            this.gbEmailSettings.TabIndex = 0;
            this.gbEmailSettings.Text = "Email Setting";
            // 
            // txtEmailPassword
            // 
            this.txtEmailPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailPassword.Location = new System.Drawing.Point(431, 82);
            this.txtEmailPassword.MaxLength = 255;
            this.txtEmailPassword.Name = "txtEmailPassword";
            this.txtEmailPassword.PasswordChar = '*';
            this.fieldSecurityComponent.SetSecurityKey(this.txtEmailPassword, "Email Password");
            this.txtEmailPassword.Size = new System.Drawing.Size(248, 21);
            this.txtEmailPassword.TabIndex = 44;
            // 
            // txtEmailServerPort
            // 
            this.txtEmailServerPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailServerPort.Location = new System.Drawing.Point(431, 40);
            this.txtEmailServerPort.MaxLength = 255;
            this.txtEmailServerPort.Name = "txtEmailServerPort";
            this.fieldSecurityComponent.SetSecurityKey(this.txtEmailServerPort, "Email Server Port");
            this.txtEmailServerPort.Size = new System.Drawing.Size(248, 21);
            this.txtEmailServerPort.TabIndex = 43;
            // 
            // lblEmailServerPort
            // 
            this.lblEmailServerPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance169.BackColor = System.Drawing.Color.Transparent;
            appearance169.TextVAlignAsString = "Middle";
            this.lblEmailServerPort.Appearance = appearance169;
            this.lblEmailServerPort.Location = new System.Drawing.Point(431, 19);
            this.lblEmailServerPort.Name = "lblEmailServerPort";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEmailServerPort, "Email Server Port");
            this.lblEmailServerPort.Size = new System.Drawing.Size(248, 21);
            this.lblEmailServerPort.TabIndex = 45;
            this.lblEmailServerPort.Text = "Email Server Port";
            // 
            // lblEmailPassword
            // 
            this.lblEmailPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance155.BackColor = System.Drawing.Color.Transparent;
            appearance155.TextVAlignAsString = "Middle";
            this.lblEmailPassword.Appearance = appearance155;
            this.lblEmailPassword.Location = new System.Drawing.Point(431, 61);
            this.lblEmailPassword.Name = "lblEmailPassword";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEmailPassword, "Email Password");
            this.lblEmailPassword.Size = new System.Drawing.Size(248, 21);
            this.lblEmailPassword.TabIndex = 46;
            this.lblEmailPassword.Text = "Email Password";
            // 
            // txtEmailFromAddress
            // 
            this.txtEmailFromAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailFromAddress.Location = new System.Drawing.Point(6, 82);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
        }

        #endregion
    }

    #endregion

}
