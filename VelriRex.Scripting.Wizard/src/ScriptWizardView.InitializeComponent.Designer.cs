using Infragistics.Win.UltraWinGrid;
namespace VelriRex.Scripting
{
    partial class ScriptWizardView
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptWizardView));
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook3 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook4 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance105 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance109 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance110 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance111 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance112 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance115 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook5 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance120 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance121 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(14159735);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            this.wcWizard = new VelriRex.WizardControl.Wizard();
            this.wpEvents = new VelriRex.WizardControl.WizardPage();
            this.chkSystemWideScript = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cmbScriptTypeStatus = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbScriptType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblTypeStatus = new Infragistics.Win.Misc.UltraLabel();
            this.lblScriptType = new Infragistics.Win.Misc.UltraLabel();
            this.headerEvent = new VelriRex.WizardControl.Header();
            this.wpScriptInfo = new VelriRex.WizardControl.WizardPage();
            this.txtFinalMessage = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtScriptLinkName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblScriptLinkName = new Infragistics.Win.Misc.UltraLabel();
            this.txtScriptName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.headerScriptInfo = new VelriRex.WizardControl.Header();
            this.lblScriptName = new Infragistics.Win.Misc.UltraLabel();
            this.wpScriptPrivilege = new VelriRex.WizardControl.WizardPage();
            this.cmbThreatLevel = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbLockdownArea = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbThreatLevelAction = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbLockdownAction = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkThreatLevel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblThreatLevelAction = new Infragistics.Win.Misc.UltraLabel();
            this.lblThreatLevel = new Infragistics.Win.Misc.UltraLabel();
            this.lblLocadownArea = new Infragistics.Win.Misc.UltraLabel();
            this.lblLockdownAction = new Infragistics.Win.Misc.UltraLabel();
            this.chkLockdownArea = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblInListReportWarning = new System.Windows.Forms.Label();
            this.cmbOperatorPrivilege = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblOperatorPrivilage = new Infragistics.Win.Misc.UltraLabel();
            this.chkPrintInlistReport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.headerScriptPrivilage = new VelriRex.WizardControl.Header();
            this.wpSendMessage = new VelriRex.WizardControl.WizardPage();
            this.grdOperatorList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmbMessageTemplate = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblMessageTemplates = new Infragistics.Win.Misc.UltraLabel();
            this.chkSendMessage = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.headerSendMessage = new VelriRex.WizardControl.Header();
            this.wpLinkAction = new VelriRex.WizardControl.WizardPage();
            this.grdLinkAction = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.headerLinkAction = new VelriRex.WizardControl.Header();
            this.wpDoorCommand = new VelriRex.WizardControl.WizardPage();
            this.grdDoorCommand = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.headerDoorCommand = new VelriRex.WizardControl.Header();
            this.wpRelayCommand = new VelriRex.WizardControl.WizardPage();
            this.grdRelayCommand = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.headerRelayCommand = new VelriRex.WizardControl.Header();
            this.wpAlarm = new VelriRex.WizardControl.WizardPage();
            this.grdAlarmArming = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.headerAlarm = new VelriRex.WizardControl.Header();
            this.wpBadge = new VelriRex.WizardControl.WizardPage();
            this.chkBadgeInfo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlBadge = new System.Windows.Forms.Panel();
            this.txtBadgeNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblBadgeNumber = new Infragistics.Win.Misc.UltraLabel();
            this.lblFacilityNumber = new Infragistics.Win.Misc.UltraLabel();
            this.spnFacility = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.cmbBadgeAPBSetting = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkBadgeAPBSetting = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cmbBadgeEnableStatus = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkBadgeEnableStatus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cmbBadgeTrackStatus = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkBadgeTrackStatus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.headerBadge = new VelriRex.WizardControl.Header();
            this.wpServerList = new VelriRex.WizardControl.WizardPage();
            this.headerServerList = new VelriRex.WizardControl.Header();
            this.cmbScriptServerList = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblScriptServerList = new Infragistics.Win.Misc.UltraLabel();
            this.wpDevice = new VelriRex.WizardControl.WizardPage();
            this.pnlPanel = new System.Windows.Forms.Panel();
            this.lblPanel = new Infragistics.Win.Misc.UltraLabel();
            this.cmbPanel = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.pnlDevice = new System.Windows.Forms.Panel();
            this.lblDevice = new Infragistics.Win.Misc.UltraLabel();
            this.cmbDevice = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.headerDevice = new VelriRex.WizardControl.Header();
            this.fieldSecurityComponent = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
            this.wcWizard.SuspendLayout();
            this.wpEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemWideScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptTypeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptType)).BeginInit();
            this.wpScriptInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScriptLinkName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScriptName)).BeginInit();
            this.wpScriptPrivilege.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbThreatLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLockdownArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbThreatLevelAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLockdownAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThreatLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLockdownArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperatorPrivilege)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintInlistReport)).BeginInit();
            this.wpSendMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOperatorList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMessageTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendMessage)).BeginInit();
            this.wpLinkAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLinkAction)).BeginInit();
            this.wpDoorCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDoorCommand)).BeginInit();
            this.wpRelayCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRelayCommand)).BeginInit();
            this.wpAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAlarmArming)).BeginInit();
            this.wpBadge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeInfo)).BeginInit();
            this.pnlBadge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBadgeNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFacility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeAPBSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeAPBSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeEnableStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeEnableStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeTrackStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeTrackStatus)).BeginInit();
            this.wpServerList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptServerList)).BeginInit();
            this.wpDevice.SuspendLayout();
            this.pnlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPanel)).BeginInit();
            this.pnlDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).BeginInit();
            this.SuspendLayout();
            //// 
            //// wcWizard
            //// 
            this.wcWizard.Controls.Add(this.wpScriptPrivilege);
            this.wcWizard.Controls.Add(this.wpSendMessage);
            this.wcWizard.Controls.Add(this.wpLinkAction);
            this.wcWizard.Controls.Add(this.wpDoorCommand);
            this.wcWizard.Controls.Add(this.wpRelayCommand);
            this.wcWizard.Controls.Add(this.wpAlarm);
            this.wcWizard.Controls.Add(this.wpBadge);
            this.wcWizard.Controls.Add(this.wpServerList);
            this.wcWizard.Controls.Add(this.wpDevice);
            this.wcWizard.Controls.Add(this.wpEvents);
            this.wcWizard.Controls.Add(this.wpScriptInfo);
            this.wcWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wcWizard.Location = new System.Drawing.Point(0, 0);
            this.wcWizard.Name = "wcWizard";
            this.wcWizard.Pages.AddRange(new VelriRex.WizardControl.WizardPage[] {
            this.wpEvents,
            this.wpDevice,
            this.wpServerList,
            this.wpBadge,
            this.wpAlarm,
            this.wpRelayCommand,
            this.wpDoorCommand,
            this.wpLinkAction,
            this.wpSendMessage,
            this.wpScriptPrivilege,
            this.wpScriptInfo});
            this.wcWizard.Size = new System.Drawing.Size(545, 335);
            this.wcWizard.TabIndex = 1;
            this.wcWizard.CloseFromCancel += new System.ComponentModel.CancelEventHandler(this.wcWizard_CloseFromCancel);
            //// 
            //// wpEvents
            //// 
            this.wpEvents.Controls.Add(this.chkSystemWideScript);
            this.wpEvents.Controls.Add(this.cmbScriptTypeStatus);
            this.wpEvents.Controls.Add(this.cmbScriptType);
            this.wpEvents.Controls.Add(this.lblTypeStatus);
            this.wpEvents.Controls.Add(this.lblScriptType);
            this.wpEvents.Controls.Add(this.headerEvent);
            this.wpEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpEvents.IsFinishPage = false;
            this.wpEvents.Location = new System.Drawing.Point(0, 0);
            this.wpEvents.Name = "wpEvents";
            this.wpEvents.Size = new System.Drawing.Size(545, 287);
            this.wpEvents.TabIndex = 2;
            this.wpEvents.CloseFromNext += new VelriRex.WizardControl.PageEventHandler(this.wpEvents_CloseFromNext);
            this.wpEvents.ClosingFormNext += new System.ComponentModel.CancelEventHandler(this.wpEvents_ClosingFormNext);
            //// 
            //// chkSystemWideScript
            //// 
            this.chkSystemWideScript.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.chkSystemWideScript.Location = new System.Drawing.Point(56, 234);
            this.chkSystemWideScript.Name = "chkSystemWideScript";
            this.chkSystemWideScript.Size = new System.Drawing.Size(394, 39);
            this.chkSystemWideScript.TabIndex = 5;
            this.chkSystemWideScript.Text = "This script should be system wide (applies to all events of this type)";
            this.chkSystemWideScript.CheckedChanged += new System.EventHandler(this.chkSystemWideScript_CheckedChanged);
            //// 
            //// cmbScriptTypeStatus
            //// 
            this.cmbScriptTypeStatus.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbScriptTypeStatus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbScriptTypeStatus.Location = new System.Drawing.Point(56, 187);
            this.cmbScriptTypeStatus.Name = "cmbScriptTypeStatus";
            this.cmbScriptTypeStatus.Size = new System.Drawing.Size(394, 21);
            this.cmbScriptTypeStatus.TabIndex = 4;
            this.cmbScriptTypeStatus.SelectionChanged += new System.EventHandler(this.cmbScriptTypeStatus_SelectionChanged);
            this.cmbScriptTypeStatus.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.cmbScriptTypeStatus_BeforeEnterEditMode);
            //// 
            //// cmbScriptType
            //// 
            this.cmbScriptType.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbScriptType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbScriptType.Location = new System.Drawing.Point(56, 123);
            this.cmbScriptType.Name = "cmbScriptType";
            this.cmbScriptType.Size = new System.Drawing.Size(394, 21);
            this.cmbScriptType.TabIndex = 3;
            this.cmbScriptType.SelectionChanged += new System.EventHandler(this.cmbScriptType_SelectionChanged);
            //// 
            //// lblTypeStatus
            //// 
            this.lblTypeStatus.Location = new System.Drawing.Point(56, 168);
            this.lblTypeStatus.Name = "lblTypeStatus";
            this.lblTypeStatus.Size = new System.Drawing.Size(394, 13);
            this.lblTypeStatus.TabIndex = 2;
            this.lblTypeStatus.Text = "Please select the type of event to script";
            //// 
            //// lblScriptType
            //// 
            this.lblScriptType.Location = new System.Drawing.Point(56, 104);
            this.lblScriptType.Name = "lblScriptType";
            this.lblScriptType.Size = new System.Drawing.Size(394, 13);
            this.lblScriptType.TabIndex = 1;
            this.lblScriptType.Text = "Please select the type of event to script";
            //// 
            //// headerEvent
            //// 
            this.headerEvent.Description = "Please select  type of event and subtype of event to script";
            this.headerEvent.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerEvent.Image = ((System.Drawing.Image)(resources.GetObject("headerEvent.Image")));
            this.headerEvent.Location = new System.Drawing.Point(0, 0);
            this.headerEvent.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerEvent.Name = "headerEvent";
            this.headerEvent.Size = new System.Drawing.Size(545, 59);
            this.headerEvent.TabIndex = 0;
            this.headerEvent.Title = "Welcome to script wizard";
            //// 
            //// wpScriptInfo
            //// 
            this.wpScriptInfo.Controls.Add(this.txtFinalMessage);
            this.wpScriptInfo.Controls.Add(this.txtScriptLinkName);
            this.wpScriptInfo.Controls.Add(this.lblScriptLinkName);
            this.wpScriptInfo.Controls.Add(this.txtScriptName);
            this.wpScriptInfo.Controls.Add(this.headerScriptInfo);
            this.wpScriptInfo.Controls.Add(this.lblScriptName);
            this.wpScriptInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpScriptInfo.IsFinishPage = false;
            this.wpScriptInfo.Location = new System.Drawing.Point(0, 0);
            this.wpScriptInfo.Name = "wpScriptInfo";
            this.wpScriptInfo.Size = new System.Drawing.Size(545, 287);
            this.wpScriptInfo.TabIndex = 13;
            this.wpScriptInfo.ShowFromNext += new System.EventHandler(this.wpScriptInfo_ShowFromNext);
            this.wpScriptInfo.ClosingFormNext += new System.ComponentModel.CancelEventHandler(this.wpScriptInfo_ClosingFormNext);
            //// 
            //// txtFinalMessage
            //// 
            this.txtFinalMessage.Enabled = false;
            this.txtFinalMessage.Location = new System.Drawing.Point(25, 203);
            this.txtFinalMessage.Multiline = true;
            this.txtFinalMessage.Name = "txtFinalMessage";
            this.txtFinalMessage.ReadOnly = true;
            this.txtFinalMessage.Size = new System.Drawing.Size(499, 82);
            this.txtFinalMessage.TabIndex = 5;
            this.txtFinalMessage.TabStop = false;
            this.txtFinalMessage.Text = "You may now click \"Finish\" to generate your script. \n \nThe generated script" +
                " may be edited manually using script editor. All scripts generated with this wiz" +
                "ard are written in C# v2.0";
            //// 
            //// txtScriptLinkName
            //// 
            this.txtScriptLinkName.Location = new System.Drawing.Point(25, 160);
            this.txtScriptLinkName.MaxLength = 50;
            this.txtScriptLinkName.Name = "txtScriptLinkName";
            this.txtScriptLinkName.Size = new System.Drawing.Size(499, 21);
            this.txtScriptLinkName.TabIndex = 4;
            //// 
            //// lblScriptLinkName
            //// 
            this.lblScriptLinkName.Location = new System.Drawing.Point(25, 140);
            this.lblScriptLinkName.Name = "lblScriptLinkName";
            this.lblScriptLinkName.Size = new System.Drawing.Size(499, 14);
            this.lblScriptLinkName.TabIndex = 3;
            this.lblScriptLinkName.Text = "Please enter a descriptive name for this script link";
            //// 
            //// txtScriptName
            //// 
            this.txtScriptName.Location = new System.Drawing.Point(25, 100);
            this.txtScriptName.MaxLength = 50;
            this.txtScriptName.Name = "txtScriptName";
            this.txtScriptName.Size = new System.Drawing.Size(499, 21);
            this.txtScriptName.TabIndex = 2;
            //// 
            //// headerScriptInfo
            //// 
            this.headerScriptInfo.Description = "Script Name and Description";
            this.headerScriptInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerScriptInfo.Image = ((System.Drawing.Image)(resources.GetObject("headerScriptInfo.Image")));
            this.headerScriptInfo.Location = new System.Drawing.Point(0, 0);
            this.headerScriptInfo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerScriptInfo.Name = "headerScriptInfo";
            this.headerScriptInfo.Size = new System.Drawing.Size(545, 59);
            this.headerScriptInfo.TabIndex = 1;
            this.headerScriptInfo.Title = "Finish Script Wizard";
            //// 
            //// lblScriptName
            //// 
            this.lblScriptName.Location = new System.Drawing.Point(25, 81);
            this.lblScriptName.Name = "lblScriptName";
            this.lblScriptName.Size = new System.Drawing.Size(499, 13);
            this.lblScriptName.TabIndex = 0;
            this.lblScriptName.Text = "Please enter a descriptive name for this script";
            //// 
            //// wpScriptPrivilege
            //// 
            this.wpScriptPrivilege.Controls.Add(this.cmbThreatLevel);
            this.wpScriptPrivilege.Controls.Add(this.cmbLockdownArea);
            this.wpScriptPrivilege.Controls.Add(this.cmbThreatLevelAction);
            this.wpScriptPrivilege.Controls.Add(this.cmbLockdownAction);
            this.wpScriptPrivilege.Controls.Add(this.chkThreatLevel);
            this.wpScriptPrivilege.Controls.Add(this.lblThreatLevelAction);
            this.wpScriptPrivilege.Controls.Add(this.lblThreatLevel);
            this.wpScriptPrivilege.Controls.Add(this.lblLocadownArea);
            this.wpScriptPrivilege.Controls.Add(this.lblLockdownAction);
            this.wpScriptPrivilege.Controls.Add(this.chkLockdownArea);
            this.wpScriptPrivilege.Controls.Add(this.lblInListReportWarning);
            this.wpScriptPrivilege.Controls.Add(this.cmbOperatorPrivilege);
            this.wpScriptPrivilege.Controls.Add(this.lblOperatorPrivilage);
            this.wpScriptPrivilege.Controls.Add(this.chkPrintInlistReport);
            this.wpScriptPrivilege.Controls.Add(this.headerScriptPrivilage);
            this.wpScriptPrivilege.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpScriptPrivilege.IsFinishPage = false;
            this.wpScriptPrivilege.Location = new System.Drawing.Point(0, 0);
            this.wpScriptPrivilege.Name = "wpScriptPrivilege";
            this.wpScriptPrivilege.Size = new System.Drawing.Size(545, 287);
            this.wpScriptPrivilege.TabIndex = 12;
            this.wpScriptPrivilege.CloseFromNext += new VelriRex.WizardControl.PageEventHandler(this.wpScriptPrivilege_CloseFromNext);
            this.wpScriptPrivilege.ClosingFormNext += new System.ComponentModel.CancelEventHandler(this.wpScriptPrivilege_ClosingFormNext);
            //// 
            //// cmbThreatLevel
            //// 
            this.cmbThreatLevel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbThreatLevel.Enabled = false;
            this.cmbThreatLevel.Location = new System.Drawing.Point(328, 250);
            this.cmbThreatLevel.Name = "cmbThreatLevel";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbThreatLevel, "Activate Threat Level");
            this.cmbThreatLevel.Size = new System.Drawing.Size(130, 21);
            this.cmbThreatLevel.TabIndex = 11;
            //// 
            //// cmbLockdownArea
            //// 
            this.cmbLockdownArea.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbLockdownArea.Enabled = false;
            this.cmbLockdownArea.Location = new System.Drawing.Point(328, 196);
            this.cmbLockdownArea.Name = "cmbLockdownArea";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbLockdownArea, "Activate or Deactivate a Lockdown Area");
            this.cmbLockdownArea.Size = new System.Drawing.Size(130, 21);
            this.cmbLockdownArea.TabIndex = 10;
            //// 
            //// cmbThreatLevelAction
            //// 
            this.cmbThreatLevelAction.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbThreatLevelAction.Enabled = false;
            this.cmbThreatLevelAction.Location = new System.Drawing.Point(108, 250);
            this.cmbThreatLevelAction.Name = "cmbThreatLevelAction";
            this.cmbThreatLevelAction.Size = new System.Drawing.Size(117, 21);
            this.cmbThreatLevelAction.TabIndex = 9;
            //// 
            //// cmbLockdownAction
            //// 
            this.cmbLockdownAction.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbLockdownAction.Enabled = false;
            this.cmbLockdownAction.Location = new System.Drawing.Point(108, 194);
            this.cmbLockdownAction.Name = "cmbLockdownAction";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbLockdownAction, "Activate or Deactivate a Lockdown Area");
            this.cmbLockdownAction.Size = new System.Drawing.Size(117, 21);
            this.cmbLockdownAction.TabIndex = 9;
            //// 
            //// chkThreatLevel
            //// 
            this.chkThreatLevel.Location = new System.Drawing.Point(56, 231);
            this.chkThreatLevel.Name = "chkThreatLevel";
            this.fieldSecurityComponent.SetSecurityKey(this.chkThreatLevel, "Activate Threat Level");
            this.chkThreatLevel.Size = new System.Drawing.Size(187, 20);
            this.chkThreatLevel.TabIndex = 8;
            this.chkThreatLevel.Text = "Activate Threat Level?";
            this.chkThreatLevel.CheckedChanged += new System.EventHandler(this.chkThreatLevel_CheckedChanged);            
            //// 
            //// lblThreatLevelAction
            //// 
            this.lblThreatLevelAction.Location = new System.Drawing.Point(56, 253);
            this.lblThreatLevelAction.Name = "lblThreatLevelAction";
            this.lblThreatLevelAction.Size = new System.Drawing.Size(64, 15);
            this.lblThreatLevelAction.TabIndex = 6;
            this.lblThreatLevelAction.Text = "Action:";
            //// 
            //// lblThreatLevel
            //// 
            this.lblThreatLevel.Location = new System.Drawing.Point(231, 254);
            this.lblThreatLevel.Name = "lblThreatLevel";
            this.lblThreatLevel.Size = new System.Drawing.Size(104, 15);
            this.lblThreatLevel.TabIndex = 7;
            this.lblThreatLevel.Text = "Threat Level";
            //// 
            //// lblLocadownArea
            //// 
            this.lblLocadownArea.Location = new System.Drawing.Point(231, 197);
            this.lblLocadownArea.Name = "lblLocadownArea";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLocadownArea, "Activate or Deactivate a Lockdown Area");
            this.lblLocadownArea.Size = new System.Drawing.Size(104, 15);
            this.lblLocadownArea.TabIndex = 7;
            this.lblLocadownArea.Text = "Lockdown Area:";
            //// 
            //// lblLockdownAction
            //// 
            this.lblLockdownAction.Location = new System.Drawing.Point(56, 197);
            this.lblLockdownAction.Name = "lblLockdownAction";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLockdownAction, "Activate or Deactivate a Lockdown Area");
            this.lblLockdownAction.Size = new System.Drawing.Size(64, 15);
            this.lblLockdownAction.TabIndex = 6;
            this.lblLockdownAction.Text = "Action:";
            //// 
            //// chkLockdownArea
            //// 
            this.chkLockdownArea.Location = new System.Drawing.Point(56, 173);
            this.chkLockdownArea.Name = "chkLockdownArea";
            this.fieldSecurityComponent.SetSecurityKey(this.chkLockdownArea, "Activate or Deactivate a Lockdown Area");
            this.chkLockdownArea.Size = new System.Drawing.Size(336, 20);
            this.chkLockdownArea.TabIndex = 5;
            this.chkLockdownArea.Text = "Activate or Deactivate a Lockdown Area?";
            this.chkLockdownArea.CheckedChanged += new System.EventHandler(this.chkLockdownArea_CheckedChanged);            
            //// 
            //// lblInListReportWarning
            //// 
            this.lblInListReportWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInListReportWarning.ForeColor = System.Drawing.Color.Red;
            this.lblInListReportWarning.Location = new System.Drawing.Point(56, 129);
            this.lblInListReportWarning.Name = "lblInListReportWarning";
            this.lblInListReportWarning.Size = new System.Drawing.Size(402, 47);
            this.lblInListReportWarning.TabIndex = 4;
            this.lblInListReportWarning.Text = "Make sure the \"Report Printer\" is configured on any machines that will run this s" +
                "cript.";
            this.lblInListReportWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInListReportWarning.Visible = false;
            //// 
            //// cmbOperatorPrivilege
            //// 
            this.cmbOperatorPrivilege.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbOperatorPrivilege.Enabled = false;
            this.cmbOperatorPrivilege.Location = new System.Drawing.Point(56, 106);
            this.cmbOperatorPrivilege.Name = "cmbOperatorPrivilege";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbOperatorPrivilege, "Print the current In-List Report");
            this.cmbOperatorPrivilege.Size = new System.Drawing.Size(402, 21);
            this.cmbOperatorPrivilege.TabIndex = 3;
            //// 
            //// lblOperatorPrivilage
            //// 
            this.lblOperatorPrivilage.Location = new System.Drawing.Point(56, 89);
            this.lblOperatorPrivilage.Name = "lblOperatorPrivilage";
            this.fieldSecurityComponent.SetSecurityKey(this.lblOperatorPrivilage, "Print the current In-List Report");
            this.lblOperatorPrivilage.Size = new System.Drawing.Size(402, 15);
            this.lblOperatorPrivilage.TabIndex = 2;
            this.lblOperatorPrivilage.Text = "Operator Privilege level that the In-List report should be run under";
            //// 
            //// chkPrintInlistReport
            //// 
            this.chkPrintInlistReport.Location = new System.Drawing.Point(56, 65);
            this.chkPrintInlistReport.Name = "chkPrintInlistReport";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPrintInlistReport, "Print the current In-List Report");
            this.chkPrintInlistReport.Size = new System.Drawing.Size(336, 20);
            this.chkPrintInlistReport.TabIndex = 1;
            this.chkPrintInlistReport.Text = "Print the current In-List Report";
            this.chkPrintInlistReport.CheckedChanged += new System.EventHandler(this.chkPrintInlistReport_CheckedChanged);            
            //// 
            //// headerScriptPrivilage
            //// 
            this.headerScriptPrivilage.Description = "Operator privilege under which script will be executed";
            this.headerScriptPrivilage.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerScriptPrivilage.Image = ((System.Drawing.Image)(resources.GetObject("headerScriptPrivilage.Image")));
            this.headerScriptPrivilage.Location = new System.Drawing.Point(0, 0);
            this.headerScriptPrivilage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerScriptPrivilage.Name = "headerScriptPrivilage";
            this.headerScriptPrivilage.Size = new System.Drawing.Size(545, 59);
            this.headerScriptPrivilage.TabIndex = 0;
            this.headerScriptPrivilage.Title = "Script Execution Privilege";
            //// 
            //// wpSendMessage
            //// 
            this.wpSendMessage.Controls.Add(this.grdOperatorList);
            this.wpSendMessage.Controls.Add(this.cmbMessageTemplate);
            this.wpSendMessage.Controls.Add(this.lblMessageTemplates);
            this.wpSendMessage.Controls.Add(this.chkSendMessage);
            this.wpSendMessage.Controls.Add(this.headerSendMessage);
            this.wpSendMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpSendMessage.IsFinishPage = false;
            this.wpSendMessage.Location = new System.Drawing.Point(0, 0);
            this.wpSendMessage.Name = "wpSendMessage";
            this.wpSendMessage.Size = new System.Drawing.Size(545, 287);
            this.wpSendMessage.TabIndex = 11;
            //// 
            //// grdOperatorList
            //// 
            this.grdOperatorList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdOperatorList.DisplayLayout.AddNewBox.Appearance = appearance10;
            this.grdOperatorList.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance11.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance11.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdOperatorList.DisplayLayout.AddNewBox.ButtonAppearance = appearance11;
            this.grdOperatorList.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdOperatorList.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance12.BackColor = System.Drawing.Color.White;
            this.grdOperatorList.DisplayLayout.Appearance = appearance12;
            this.grdOperatorList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdOperatorList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance13.FontData.Name = "Trebuchet MS";
            appearance13.FontData.SizeInPoints = 9F;
            appearance13.ForeColor = System.Drawing.Color.White;
            appearance13.TextHAlignAsString = "Right";
            this.grdOperatorList.DisplayLayout.CaptionAppearance = appearance13;
            this.grdOperatorList.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdOperatorList.DisplayLayout.FixedHeaderOffImage")));
            this.grdOperatorList.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdOperatorList.DisplayLayout.FixedHeaderOnImage")));
            this.grdOperatorList.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdOperatorList.DisplayLayout.FixedRowOffImage")));
            this.grdOperatorList.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdOperatorList.DisplayLayout.FixedRowOnImage")));
            appearance14.FontData.BoldAsString = "True";
            appearance14.FontData.Name = "Trebuchet MS";
            appearance14.FontData.SizeInPoints = 10F;
            appearance14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance14.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance14.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdOperatorList.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdOperatorList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.grdOperatorList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdOperatorList.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdOperatorList.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.grdOperatorList.DisplayLayout.MaxColScrollRegions = 1;
            this.grdOperatorList.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdOperatorList.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdOperatorList.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.grdOperatorList.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdOperatorList.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdOperatorList.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdOperatorList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdOperatorList.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdOperatorList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdOperatorList.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.grdOperatorList.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Transparent;
            appearance20.FontData.Name = "Verdana";
            this.grdOperatorList.DisplayLayout.Override.CellAppearance = appearance20;
            appearance21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance21.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance21.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdOperatorList.DisplayLayout.Override.CellButtonAppearance = appearance21;
            this.grdOperatorList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdOperatorList.DisplayLayout.Override.CellPadding = 0;
            appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdOperatorList.DisplayLayout.Override.FilterCellAppearance = appearance22;
            appearance23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance23.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdOperatorList.DisplayLayout.Override.FilterClearButtonAppearance = appearance23;
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance24.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdOperatorList.DisplayLayout.Override.FilterRowPromptAppearance = appearance24;
            appearance25.BackColor = System.Drawing.SystemColors.Control;
            appearance25.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance25.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance25.BorderColor = System.Drawing.SystemColors.Window;
            this.grdOperatorList.DisplayLayout.Override.GroupByRowAppearance = appearance25;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance26.FontData.BoldAsString = "True";
            appearance26.FontData.Name = "Trebuchet MS";
            appearance26.FontData.SizeInPoints = 10F;
            appearance26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance26.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance26.TextHAlignAsString = "Left";
            appearance26.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdOperatorList.DisplayLayout.Override.HeaderAppearance = appearance26;
            this.grdOperatorList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdOperatorList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance27.BorderColor = System.Drawing.Color.Transparent;
            this.grdOperatorList.DisplayLayout.Override.RowAppearance = appearance27;
            appearance28.BackColor = System.Drawing.Color.White;
            this.grdOperatorList.DisplayLayout.Override.RowSelectorAppearance = appearance28;
            this.grdOperatorList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance29.BorderColor = System.Drawing.Color.Transparent;
            appearance29.ForeColor = System.Drawing.Color.Black;
            this.grdOperatorList.DisplayLayout.Override.SelectedCellAppearance = appearance29;
            appearance30.BorderColor = System.Drawing.Color.Transparent;
            appearance30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance30.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance30.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdOperatorList.DisplayLayout.Override.SelectedRowAppearance = appearance30;
            appearance31.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdOperatorList.DisplayLayout.Override.TemplateAddRowAppearance = appearance31;
            appearance32.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance32.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.Appearance = appearance32;
            appearance33.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook1.AppearanceHorizontal = appearance33;
            appearance34.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance34.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.AppearanceVertical = appearance34;
            appearance35.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook1.TrackAppearanceHorizontal = appearance35;
            appearance36.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance36.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.TrackAppearanceVertical = appearance36;
            this.grdOperatorList.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.grdOperatorList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdOperatorList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdOperatorList.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdOperatorList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdOperatorList.Location = new System.Drawing.Point(15, 109);
            this.grdOperatorList.Name = "grdOperatorList";
            this.fieldSecurityComponent.SetSecurityKey(this.grdOperatorList, "Send a message to the following operators");
            this.grdOperatorList.Size = new System.Drawing.Size(522, 192);
            this.grdOperatorList.TabIndex = 5;
            this.grdOperatorList.Text = "Operators to send message to";
            this.grdOperatorList.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            //// 
            //// cmbMessageTemplate
            //// 
            this.cmbMessageTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMessageTemplate.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbMessageTemplate.Enabled = false;
            this.cmbMessageTemplate.Location = new System.Drawing.Point(128, 84);
            this.cmbMessageTemplate.Name = "cmbMessageTemplate";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbMessageTemplate, "Send a message to the following operators");
            this.cmbMessageTemplate.Size = new System.Drawing.Size(409, 21);
            this.cmbMessageTemplate.TabIndex = 3;
            //// 
            //// lblMessageTemplates
            //// 
            this.lblMessageTemplates.Location = new System.Drawing.Point(15, 85);
            this.lblMessageTemplates.Name = "lblMessageTemplates";
            this.lblMessageTemplates.Size = new System.Drawing.Size(118, 18);
            this.lblMessageTemplates.TabIndex = 2;
            this.lblMessageTemplates.Text = "Message Template:";
            //// 
            //// chkSendMessage
            //// 
            this.chkSendMessage.Location = new System.Drawing.Point(15, 59);
            this.chkSendMessage.Name = "chkSendMessage";
            this.fieldSecurityComponent.SetSecurityKey(this.chkSendMessage, "Send a message to the following operators");
            this.chkSendMessage.Size = new System.Drawing.Size(522, 20);
            this.chkSendMessage.TabIndex = 1;
            this.chkSendMessage.Text = "Send a message to the following operators";
            this.chkSendMessage.CheckedChanged += new System.EventHandler(this.chkSendMessage_CheckedChanged);
            
            //// 
            //// headerSendMessage
            //// 
            this.headerSendMessage.Description = "Select operators to send message on script execution";
            this.headerSendMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSendMessage.Image = ((System.Drawing.Image)(resources.GetObject("headerSendMessage.Image")));
            this.headerSendMessage.Location = new System.Drawing.Point(0, 0);
            this.headerSendMessage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerSendMessage.Name = "headerSendMessage";
            this.headerSendMessage.Size = new System.Drawing.Size(545, 59);
            this.headerSendMessage.TabIndex = 0;
            this.headerSendMessage.Title = "Send Message to Operators";
            //// 
            //// wpLinkAction
            //// 
            this.wpLinkAction.Controls.Add(this.grdLinkAction);
            this.wpLinkAction.Controls.Add(this.headerLinkAction);
            this.wpLinkAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpLinkAction.IsFinishPage = false;
            this.wpLinkAction.Location = new System.Drawing.Point(0, 0);
            this.wpLinkAction.Name = "wpLinkAction";
            this.wpLinkAction.Size = new System.Drawing.Size(545, 287);
            this.wpLinkAction.TabIndex = 10;
            //// 
            //// grdLinkAction
            //// 
            appearance37.BackColor = System.Drawing.Color.White;
            appearance37.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance37.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdLinkAction.DisplayLayout.AddNewBox.Appearance = appearance37;
            this.grdLinkAction.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance38.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance38.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance38.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdLinkAction.DisplayLayout.AddNewBox.ButtonAppearance = appearance38;
            this.grdLinkAction.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdLinkAction.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance39.BackColor = System.Drawing.Color.White;
            appearance39.FontData.Name = "Tahoma";
            this.grdLinkAction.DisplayLayout.Appearance = appearance39;
            this.grdLinkAction.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance40.FontData.Name = "Trebuchet MS";
            appearance40.FontData.SizeInPoints = 9F;
            appearance40.ForeColor = System.Drawing.Color.White;
            appearance40.TextHAlignAsString = "Right";
            this.grdLinkAction.DisplayLayout.CaptionAppearance = appearance40;
            this.grdLinkAction.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdLinkAction.DisplayLayout.FixedHeaderOffImage")));
            this.grdLinkAction.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdLinkAction.DisplayLayout.FixedHeaderOnImage")));
            this.grdLinkAction.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdLinkAction.DisplayLayout.FixedRowOffImage")));
            this.grdLinkAction.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdLinkAction.DisplayLayout.FixedRowOnImage")));
            appearance41.FontData.BoldAsString = "True";
            appearance41.FontData.Name = "Trebuchet MS";
            appearance41.FontData.SizeInPoints = 10F;
            appearance41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance41.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance41.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdLinkAction.DisplayLayout.GroupByBox.Appearance = appearance41;
            this.grdLinkAction.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdLinkAction.DisplayLayout.GroupByBox.Hidden = true;
            this.grdLinkAction.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdLinkAction.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdLinkAction.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdLinkAction.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            this.grdLinkAction.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdLinkAction.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdLinkAction.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdLinkAction.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdLinkAction.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance42.BackColor = System.Drawing.Color.Transparent;
            this.grdLinkAction.DisplayLayout.Override.CardAreaAppearance = appearance42;
            appearance43.BorderColor = System.Drawing.Color.Transparent;
            appearance43.FontData.Name = "Verdana";
            this.grdLinkAction.DisplayLayout.Override.CellAppearance = appearance43;
            appearance44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance44.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance44.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdLinkAction.DisplayLayout.Override.CellButtonAppearance = appearance44;
            this.grdLinkAction.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdLinkAction.DisplayLayout.Override.FilterCellAppearance = appearance45;
            appearance46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance46.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdLinkAction.DisplayLayout.Override.FilterClearButtonAppearance = appearance46;
            appearance47.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance47.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdLinkAction.DisplayLayout.Override.FilterRowPromptAppearance = appearance47;
            appearance48.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance48.FontData.BoldAsString = "True";
            appearance48.FontData.Name = "Trebuchet MS";
            appearance48.FontData.SizeInPoints = 10F;
            appearance48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance48.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance48.TextHAlignAsString = "Left";
            appearance48.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdLinkAction.DisplayLayout.Override.HeaderAppearance = appearance48;
            this.grdLinkAction.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdLinkAction.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance49.BorderColor = System.Drawing.Color.Transparent;
            this.grdLinkAction.DisplayLayout.Override.RowAppearance = appearance49;
            appearance50.BackColor = System.Drawing.Color.White;
            this.grdLinkAction.DisplayLayout.Override.RowSelectorAppearance = appearance50;
            this.grdLinkAction.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance51.BorderColor = System.Drawing.Color.Transparent;
            appearance51.ForeColor = System.Drawing.Color.Black;
            this.grdLinkAction.DisplayLayout.Override.SelectedCellAppearance = appearance51;
            appearance52.BorderColor = System.Drawing.Color.Transparent;
            appearance52.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance52.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance52.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdLinkAction.DisplayLayout.Override.SelectedRowAppearance = appearance52;
            this.grdLinkAction.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdLinkAction.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdLinkAction.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance53.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance53.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.Appearance = appearance53;
            appearance54.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook2.AppearanceHorizontal = appearance54;
            appearance55.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance55.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.AppearanceVertical = appearance55;
            appearance56.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook2.TrackAppearanceHorizontal = appearance56;
            appearance57.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance57.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook2.TrackAppearanceVertical = appearance57;
            this.grdLinkAction.DisplayLayout.ScrollBarLook = scrollBarLook2;
            this.grdLinkAction.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdLinkAction.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.grdLinkAction.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdLinkAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLinkAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdLinkAction.Location = new System.Drawing.Point(0, 59);
            this.grdLinkAction.Name = "grdLinkAction";
            this.fieldSecurityComponent.SetSecurityKey(this.grdLinkAction, "Link Action");
            this.grdLinkAction.Size = new System.Drawing.Size(545, 228);
            this.grdLinkAction.TabIndex = 1;
            this.grdLinkAction.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdLinkAction.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdLinkAction_CellListSelect);
            //// 
            //// headerLinkAction
            //// 
            this.headerLinkAction.Description = "";
            this.headerLinkAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLinkAction.Image = ((System.Drawing.Image)(resources.GetObject("headerLinkAction.Image")));
            this.headerLinkAction.Location = new System.Drawing.Point(0, 0);
            this.headerLinkAction.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerLinkAction.Name = "headerLinkAction";
            this.headerLinkAction.Size = new System.Drawing.Size(545, 59);
            this.headerLinkAction.TabIndex = 0;
            this.headerLinkAction.Title = "Link Action";
            //// 
            //// wpDoorCommand
            //// 
            this.wpDoorCommand.Controls.Add(this.grdDoorCommand);
            this.wpDoorCommand.Controls.Add(this.headerDoorCommand);
            this.wpDoorCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpDoorCommand.IsFinishPage = false;
            this.wpDoorCommand.Location = new System.Drawing.Point(0, 0);
            this.wpDoorCommand.Name = "wpDoorCommand";
            this.wpDoorCommand.Size = new System.Drawing.Size(545, 287);
            this.wpDoorCommand.TabIndex = 9;
            //// 
            //// grdDoorCommand
            //// 
            appearance58.BackColor = System.Drawing.Color.White;
            appearance58.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance58.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance58.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdDoorCommand.DisplayLayout.AddNewBox.Appearance = appearance58;
            this.grdDoorCommand.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance59.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance59.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance59.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance59.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdDoorCommand.DisplayLayout.AddNewBox.ButtonAppearance = appearance59;
            this.grdDoorCommand.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdDoorCommand.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance60.BackColor = System.Drawing.Color.White;
            this.grdDoorCommand.DisplayLayout.Appearance = appearance60;
            this.grdDoorCommand.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance61.FontData.Name = "Trebuchet MS";
            appearance61.FontData.SizeInPoints = 9F;
            appearance61.ForeColor = System.Drawing.Color.White;
            appearance61.TextHAlignAsString = "Right";
            this.grdDoorCommand.DisplayLayout.CaptionAppearance = appearance61;
            this.grdDoorCommand.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdDoorCommand.DisplayLayout.FixedHeaderOffImage")));
            this.grdDoorCommand.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdDoorCommand.DisplayLayout.FixedHeaderOnImage")));
            this.grdDoorCommand.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdDoorCommand.DisplayLayout.FixedRowOffImage")));
            this.grdDoorCommand.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdDoorCommand.DisplayLayout.FixedRowOnImage")));
            appearance62.FontData.BoldAsString = "True";
            appearance62.FontData.Name = "Trebuchet MS";
            appearance62.FontData.SizeInPoints = 10F;
            appearance62.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance62.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance62.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdDoorCommand.DisplayLayout.GroupByBox.Appearance = appearance62;
            this.grdDoorCommand.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDoorCommand.DisplayLayout.GroupByBox.Hidden = true;
            this.grdDoorCommand.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdDoorCommand.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdDoorCommand.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdDoorCommand.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDoorCommand.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDoorCommand.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDoorCommand.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance63.BackColor = System.Drawing.Color.Transparent;
            this.grdDoorCommand.DisplayLayout.Override.CardAreaAppearance = appearance63;
            appearance64.BorderColor = System.Drawing.Color.Transparent;
            appearance64.FontData.Name = "Verdana";
            this.grdDoorCommand.DisplayLayout.Override.CellAppearance = appearance64;
            appearance65.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance65.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance65.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdDoorCommand.DisplayLayout.Override.CellButtonAppearance = appearance65;
            appearance66.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdDoorCommand.DisplayLayout.Override.FilterCellAppearance = appearance66;
            appearance67.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance67.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdDoorCommand.DisplayLayout.Override.FilterClearButtonAppearance = appearance67;
            appearance68.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance68.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdDoorCommand.DisplayLayout.Override.FilterRowPromptAppearance = appearance68;
            appearance69.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance69.FontData.BoldAsString = "True";
            appearance69.FontData.Name = "Trebuchet MS";
            appearance69.FontData.SizeInPoints = 10F;
            appearance69.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance69.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance69.TextHAlignAsString = "Left";
            appearance69.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdDoorCommand.DisplayLayout.Override.HeaderAppearance = appearance69;
            this.grdDoorCommand.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance70.BorderColor = System.Drawing.Color.Transparent;
            this.grdDoorCommand.DisplayLayout.Override.RowAppearance = appearance70;
            appearance71.BackColor = System.Drawing.Color.White;
            this.grdDoorCommand.DisplayLayout.Override.RowSelectorAppearance = appearance71;
            this.grdDoorCommand.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance72.BorderColor = System.Drawing.Color.Transparent;
            appearance72.ForeColor = System.Drawing.Color.Black;
            this.grdDoorCommand.DisplayLayout.Override.SelectedCellAppearance = appearance72;
            appearance73.BorderColor = System.Drawing.Color.Transparent;
            appearance73.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance73.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance73.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdDoorCommand.DisplayLayout.Override.SelectedRowAppearance = appearance73;
            appearance74.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance74.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook3.Appearance = appearance74;
            appearance75.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook3.AppearanceHorizontal = appearance75;
            appearance76.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance76.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook3.AppearanceVertical = appearance76;
            appearance77.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook3.TrackAppearanceHorizontal = appearance77;
            appearance78.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance78.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook3.TrackAppearanceVertical = appearance78;
            this.grdDoorCommand.DisplayLayout.ScrollBarLook = scrollBarLook3;
            this.grdDoorCommand.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdDoorCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDoorCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdDoorCommand.Location = new System.Drawing.Point(0, 59);
            this.grdDoorCommand.Name = "grdDoorCommand";
            this.fieldSecurityComponent.SetSecurityKey(this.grdDoorCommand, "Door Command");
            this.grdDoorCommand.Size = new System.Drawing.Size(545, 228);
            this.grdDoorCommand.TabIndex = 1;
            this.grdDoorCommand.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdDoorCommand.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdDoorCommand_CellListSelect);
            //// 
            //// headerDoorCommand
            //// 
            this.headerDoorCommand.Description = "";
            this.headerDoorCommand.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerDoorCommand.Image = ((System.Drawing.Image)(resources.GetObject("headerDoorCommand.Image")));
            this.headerDoorCommand.Location = new System.Drawing.Point(0, 0);
            this.headerDoorCommand.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerDoorCommand.Name = "headerDoorCommand";
            this.headerDoorCommand.Size = new System.Drawing.Size(545, 59);
            this.headerDoorCommand.TabIndex = 0;
            this.headerDoorCommand.Title = "Door Commands";
            //// 
            //// wpRelayCommand
            //// 
            this.wpRelayCommand.Controls.Add(this.grdRelayCommand);
            this.wpRelayCommand.Controls.Add(this.headerRelayCommand);
            this.wpRelayCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpRelayCommand.IsFinishPage = false;
            this.wpRelayCommand.Location = new System.Drawing.Point(0, 0);
            this.wpRelayCommand.Name = "wpRelayCommand";
            this.wpRelayCommand.Size = new System.Drawing.Size(545, 287);
            this.wpRelayCommand.TabIndex = 8;
            //// 
            //// grdRelayCommand
            //// 
            appearance79.BackColor = System.Drawing.Color.White;
            appearance79.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance79.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance79.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdRelayCommand.DisplayLayout.AddNewBox.Appearance = appearance79;
            this.grdRelayCommand.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance80.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance80.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance80.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance80.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdRelayCommand.DisplayLayout.AddNewBox.ButtonAppearance = appearance80;
            this.grdRelayCommand.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdRelayCommand.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance81.BackColor = System.Drawing.Color.White;
            this.grdRelayCommand.DisplayLayout.Appearance = appearance81;
            this.grdRelayCommand.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance82.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance82.FontData.Name = "Trebuchet MS";
            appearance82.FontData.SizeInPoints = 9F;
            appearance82.ForeColor = System.Drawing.Color.White;
            appearance82.TextHAlignAsString = "Right";
            this.grdRelayCommand.DisplayLayout.CaptionAppearance = appearance82;
            this.grdRelayCommand.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdRelayCommand.DisplayLayout.FixedHeaderOffImage")));
            this.grdRelayCommand.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdRelayCommand.DisplayLayout.FixedHeaderOnImage")));
            this.grdRelayCommand.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdRelayCommand.DisplayLayout.FixedRowOffImage")));
            this.grdRelayCommand.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdRelayCommand.DisplayLayout.FixedRowOnImage")));
            appearance83.FontData.BoldAsString = "True";
            appearance83.FontData.Name = "Trebuchet MS";
            appearance83.FontData.SizeInPoints = 10F;
            appearance83.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance83.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance83.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdRelayCommand.DisplayLayout.GroupByBox.Appearance = appearance83;
            this.grdRelayCommand.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdRelayCommand.DisplayLayout.GroupByBox.Hidden = true;
            this.grdRelayCommand.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdRelayCommand.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdRelayCommand.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            this.grdRelayCommand.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdRelayCommand.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdRelayCommand.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdRelayCommand.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdRelayCommand.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance84.BackColor = System.Drawing.Color.Transparent;
            this.grdRelayCommand.DisplayLayout.Override.CardAreaAppearance = appearance84;
            appearance85.BorderColor = System.Drawing.Color.Transparent;
            appearance85.FontData.Name = "Verdana";
            this.grdRelayCommand.DisplayLayout.Override.CellAppearance = appearance85;
            appearance86.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance86.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance86.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdRelayCommand.DisplayLayout.Override.CellButtonAppearance = appearance86;
            this.grdRelayCommand.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance87.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdRelayCommand.DisplayLayout.Override.FilterCellAppearance = appearance87;
            appearance88.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance88.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdRelayCommand.DisplayLayout.Override.FilterClearButtonAppearance = appearance88;
            appearance89.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance89.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdRelayCommand.DisplayLayout.Override.FilterRowPromptAppearance = appearance89;
            appearance90.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance90.FontData.BoldAsString = "True";
            appearance90.FontData.Name = "Trebuchet MS";
            appearance90.FontData.SizeInPoints = 10F;
            appearance90.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance90.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance90.TextHAlignAsString = "Left";
            appearance90.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdRelayCommand.DisplayLayout.Override.HeaderAppearance = appearance90;
            this.grdRelayCommand.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdRelayCommand.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance91.BorderColor = System.Drawing.Color.Transparent;
            this.grdRelayCommand.DisplayLayout.Override.RowAppearance = appearance91;
            appearance92.BackColor = System.Drawing.Color.White;
            this.grdRelayCommand.DisplayLayout.Override.RowSelectorAppearance = appearance92;
            this.grdRelayCommand.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance93.BorderColor = System.Drawing.Color.Transparent;
            appearance93.ForeColor = System.Drawing.Color.Black;
            this.grdRelayCommand.DisplayLayout.Override.SelectedCellAppearance = appearance93;
            appearance94.BorderColor = System.Drawing.Color.Transparent;
            appearance94.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance94.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance94.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdRelayCommand.DisplayLayout.Override.SelectedRowAppearance = appearance94;
            this.grdRelayCommand.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdRelayCommand.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdRelayCommand.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance95.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance95.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook4.Appearance = appearance95;
            appearance96.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook4.AppearanceHorizontal = appearance96;
            appearance97.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance97.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook4.AppearanceVertical = appearance97;
            appearance98.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook4.TrackAppearanceHorizontal = appearance98;
            appearance99.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance99.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook4.TrackAppearanceVertical = appearance99;
            this.grdRelayCommand.DisplayLayout.ScrollBarLook = scrollBarLook4;
            this.grdRelayCommand.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdRelayCommand.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.grdRelayCommand.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdRelayCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRelayCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdRelayCommand.Location = new System.Drawing.Point(0, 59);
            this.grdRelayCommand.Name = "grdRelayCommand";
            this.fieldSecurityComponent.SetSecurityKey(this.grdRelayCommand, "Relay Command");
            this.grdRelayCommand.Size = new System.Drawing.Size(545, 228);
            this.grdRelayCommand.TabIndex = 1;
            this.grdRelayCommand.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdRelayCommand.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdRelayCommand_CellListSelect);
            //// 
            //// headerRelayCommand
            //// 
            this.headerRelayCommand.Description = "";
            this.headerRelayCommand.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerRelayCommand.Image = ((System.Drawing.Image)(resources.GetObject("headerRelayCommand.Image")));
            this.headerRelayCommand.Location = new System.Drawing.Point(0, 0);
            this.headerRelayCommand.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerRelayCommand.Name = "headerRelayCommand";
            this.headerRelayCommand.Size = new System.Drawing.Size(545, 59);
            this.headerRelayCommand.TabIndex = 0;
            this.headerRelayCommand.Title = "Relay Commands";
            //// 
            //// wpAlarm
            //// 
            this.wpAlarm.Controls.Add(this.grdAlarmArming);
            this.wpAlarm.Controls.Add(this.headerAlarm);
            this.wpAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpAlarm.IsFinishPage = false;
            this.wpAlarm.Location = new System.Drawing.Point(0, 0);
            this.wpAlarm.Name = "wpAlarm";
            this.wpAlarm.Size = new System.Drawing.Size(545, 287);
            this.wpAlarm.TabIndex = 7;
            this.wpAlarm.CloseFromBack += new VelriRex.WizardControl.PageEventHandler(this.wpAlarm_CloseFromBack);
            //// 
            //// grdAlarmArming
            //// 
            appearance100.BackColor = System.Drawing.Color.White;
            appearance100.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            appearance100.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance100.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAlarmArming.DisplayLayout.AddNewBox.Appearance = appearance100;
            this.grdAlarmArming.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance101.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance101.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
            appearance101.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance101.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAlarmArming.DisplayLayout.AddNewBox.ButtonAppearance = appearance101;
            this.grdAlarmArming.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdAlarmArming.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance102.BackColor = System.Drawing.Color.White;
            this.grdAlarmArming.DisplayLayout.Appearance = appearance102;
            this.grdAlarmArming.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.CardSettings.ShowCaption = false;
            this.grdAlarmArming.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance104.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance104.FontData.Name = "Trebuchet MS";
            appearance104.FontData.SizeInPoints = 9F;
            appearance104.ForeColor = System.Drawing.Color.White;
            appearance104.TextHAlignAsString = "Right";
            this.grdAlarmArming.DisplayLayout.CaptionAppearance = appearance104;
            this.grdAlarmArming.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdAlarmArming.DisplayLayout.FixedHeaderOffImage = ((System.Drawing.Image)(resources.GetObject("grdAlarmArming.DisplayLayout.FixedHeaderOffImage")));
            this.grdAlarmArming.DisplayLayout.FixedHeaderOnImage = ((System.Drawing.Image)(resources.GetObject("grdAlarmArming.DisplayLayout.FixedHeaderOnImage")));
            this.grdAlarmArming.DisplayLayout.FixedRowOffImage = ((System.Drawing.Image)(resources.GetObject("grdAlarmArming.DisplayLayout.FixedRowOffImage")));
            this.grdAlarmArming.DisplayLayout.FixedRowOnImage = ((System.Drawing.Image)(resources.GetObject("grdAlarmArming.DisplayLayout.FixedRowOnImage")));
            appearance105.FontData.BoldAsString = "True";
            appearance105.FontData.Name = "Trebuchet MS";
            appearance105.FontData.SizeInPoints = 10F;
            appearance105.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(127)))), ((int)(((byte)(177)))));
            appearance105.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 3);
            appearance105.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAlarmArming.DisplayLayout.GroupByBox.Appearance = appearance105;
            this.grdAlarmArming.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAlarmArming.DisplayLayout.GroupByBox.Hidden = true;
            this.grdAlarmArming.DisplayLayout.LoadStyle = Infragistics.Win.UltraWinGrid.LoadStyle.LoadOnDemand;
            this.grdAlarmArming.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAlarmArming.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAlarmArming.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.grdAlarmArming.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAlarmArming.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAlarmArming.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdAlarmArming.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance106.BackColor = System.Drawing.Color.Transparent;
            this.grdAlarmArming.DisplayLayout.Override.CardAreaAppearance = appearance106;
            appearance107.BorderColor = System.Drawing.Color.Transparent;
            appearance107.FontData.Name = "Verdana";
            this.grdAlarmArming.DisplayLayout.Override.CellAppearance = appearance107;
            appearance108.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance108.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance108.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAlarmArming.DisplayLayout.Override.CellButtonAppearance = appearance108;
            appearance109.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdAlarmArming.DisplayLayout.Override.FilterCellAppearance = appearance109;
            appearance110.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance110.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdAlarmArming.DisplayLayout.Override.FilterClearButtonAppearance = appearance110;
            appearance111.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance111.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.grdAlarmArming.DisplayLayout.Override.FilterRowPromptAppearance = appearance111;
            appearance112.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance112.FontData.BoldAsString = "True";
            appearance112.FontData.Name = "Trebuchet MS";
            appearance112.FontData.SizeInPoints = 10F;
            appearance112.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance112.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance112.TextHAlignAsString = "Left";
            appearance112.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdAlarmArming.DisplayLayout.Override.HeaderAppearance = appearance112;
            this.grdAlarmArming.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance113.BorderColor = System.Drawing.Color.Transparent;
            this.grdAlarmArming.DisplayLayout.Override.RowAppearance = appearance113;
            appearance114.BackColor = System.Drawing.Color.White;
            this.grdAlarmArming.DisplayLayout.Override.RowSelectorAppearance = appearance114;
            this.grdAlarmArming.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance115.BorderColor = System.Drawing.Color.Transparent;
            appearance115.ForeColor = System.Drawing.Color.Black;
            this.grdAlarmArming.DisplayLayout.Override.SelectedCellAppearance = appearance115;
            appearance116.BorderColor = System.Drawing.Color.Transparent;
            appearance116.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance116.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance116.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdAlarmArming.DisplayLayout.Override.SelectedRowAppearance = appearance116;
            appearance117.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance117.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook5.Appearance = appearance117;
            appearance118.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook5.AppearanceHorizontal = appearance118;
            appearance119.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance119.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook5.AppearanceVertical = appearance119;
            appearance120.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook5.TrackAppearanceHorizontal = appearance120;
            appearance121.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance121.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook5.TrackAppearanceVertical = appearance121;
            scrollBarLook5.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.grdAlarmArming.DisplayLayout.ScrollBarLook = scrollBarLook5;
            valueListItem1.DataValue = 0;
            valueListItem1.DisplayText = "No Action";
            valueListItem2.DataValue = 1;
            valueListItem2.DisplayText = "Arm";
            valueListItem3.DataValue = 2;
            valueListItem3.DisplayText = "Disarm";
            valueList1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.grdAlarmArming.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
            valueList1});
            this.grdAlarmArming.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdAlarmArming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAlarmArming.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grdAlarmArming.Location = new System.Drawing.Point(0, 59);
            this.grdAlarmArming.Name = "grdAlarmArming";
            this.fieldSecurityComponent.SetSecurityKey(this.grdAlarmArming, "Alarm Arming Disarming");
            this.grdAlarmArming.Size = new System.Drawing.Size(545, 228);
            this.grdAlarmArming.TabIndex = 1;
            this.grdAlarmArming.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.grdAlarmArming.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdAlarmArming_CellListSelect);
            //// 
            //// headerAlarm
            //// 
            this.headerAlarm.Description = "";
            this.headerAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerAlarm.Image = ((System.Drawing.Image)(resources.GetObject("headerAlarm.Image")));
            this.headerAlarm.Location = new System.Drawing.Point(0, 0);
            this.headerAlarm.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerAlarm.Name = "headerAlarm";
            this.headerAlarm.Size = new System.Drawing.Size(545, 59);
            this.headerAlarm.TabIndex = 0;
            this.headerAlarm.Title = "Select Alarm Arming/Disarming Actions";
            //// 
            //// wpBadge
            //// 
            this.wpBadge.Controls.Add(this.chkBadgeInfo);
            this.wpBadge.Controls.Add(this.pnlBadge);
            this.wpBadge.Controls.Add(this.cmbBadgeAPBSetting);
            this.wpBadge.Controls.Add(this.chkBadgeAPBSetting);
            this.wpBadge.Controls.Add(this.cmbBadgeEnableStatus);
            this.wpBadge.Controls.Add(this.chkBadgeEnableStatus);
            this.wpBadge.Controls.Add(this.cmbBadgeTrackStatus);
            this.wpBadge.Controls.Add(this.chkBadgeTrackStatus);
            this.wpBadge.Controls.Add(this.headerBadge);
            this.wpBadge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpBadge.IsFinishPage = false;
            this.wpBadge.Location = new System.Drawing.Point(0, 0);
            this.wpBadge.Name = "wpBadge";
            this.wpBadge.Size = new System.Drawing.Size(545, 287);
            this.wpBadge.TabIndex = 6;
            this.wpBadge.ClosingFormNext += new System.ComponentModel.CancelEventHandler(this.wpBadge_ClosingFormNext);
            //// 
            //// chkBadgeInfo
            //// 
            this.chkBadgeInfo.Location = new System.Drawing.Point(31, 199);
            this.chkBadgeInfo.Name = "chkBadgeInfo";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeInfo, "Would you like to set this link to run on a specific badge");
            this.chkBadgeInfo.Size = new System.Drawing.Size(322, 29);
            this.chkBadgeInfo.TabIndex = 22;
            this.chkBadgeInfo.Text = "Would you like to set this link to run on a specific badge?";
            this.chkBadgeInfo.CheckedChanged += new System.EventHandler(this.chkBadgeInfo_CheckedChanged);            
            //// 
            //// pnlBadge
            //// 
            this.pnlBadge.BackColor = System.Drawing.Color.Transparent;
            this.pnlBadge.Controls.Add(this.txtBadgeNumber);
            this.pnlBadge.Controls.Add(this.lblBadgeNumber);
            this.pnlBadge.Controls.Add(this.lblFacilityNumber);
            this.pnlBadge.Controls.Add(this.spnFacility);
            this.pnlBadge.Enabled = false;
            this.pnlBadge.Location = new System.Drawing.Point(31, 233);
            this.pnlBadge.Name = "pnlBadge";
            this.fieldSecurityComponent.SetSecurityKey(this.pnlBadge, "Would you like to set this link to run on a specific badge");
            this.pnlBadge.Size = new System.Drawing.Size(487, 52);
            this.pnlBadge.TabIndex = 7;
            //// 
            //// txtBadgeNumber
            //// 
            this.txtBadgeNumber.Location = new System.Drawing.Point(91, 21);
            this.txtBadgeNumber.Name = "txtBadgeNumber";
            this.txtBadgeNumber.Size = new System.Drawing.Size(231, 21);
            this.txtBadgeNumber.TabIndex = 20;
            this.txtBadgeNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBadgeNumber_KeyDown);
            //// 
            //// lblBadgeNumber
            //// 
            this.lblBadgeNumber.Location = new System.Drawing.Point(91, 3);
            this.lblBadgeNumber.Name = "lblBadgeNumber";
            this.lblBadgeNumber.Size = new System.Drawing.Size(231, 13);
            this.lblBadgeNumber.TabIndex = 19;
            this.lblBadgeNumber.Text = "Badge Number";
            //// 
            //// lblFacilityNumber
            //// 
            this.lblFacilityNumber.Location = new System.Drawing.Point(0, 3);
            this.lblFacilityNumber.Name = "lblFacilityNumber";
            this.lblFacilityNumber.Size = new System.Drawing.Size(85, 17);
            this.lblFacilityNumber.TabIndex = 18;
            this.lblFacilityNumber.Text = "Facility Number";
            //// 
            //// spnFacility
            //// 
            this.spnFacility.Location = new System.Drawing.Point(0, 21);
            this.spnFacility.MaxValue = 10;
            this.spnFacility.MinValue = 0;
            this.spnFacility.Name = "spnFacility";
            this.spnFacility.NullText = "0";
            this.spnFacility.PromptChar = ' ';
            this.spnFacility.Size = new System.Drawing.Size(74, 21);
            this.spnFacility.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.spnFacility.TabIndex = 17;
            //// 
            //// cmbBadgeAPBSetting
            //// 
            this.cmbBadgeAPBSetting.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbBadgeAPBSetting.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbBadgeAPBSetting.Enabled = false;
            valueListItem4.DataValue = 0;
            valueListItem4.DisplayText = "In";
            valueListItem5.DataValue = 1;
            valueListItem5.DisplayText = "Out";
            valueListItem6.DataValue = 2;
            valueListItem6.DisplayText = "Exempt from APB";
            valueListItem7.DataValue = 3;
            valueListItem7.DisplayText = "Set In/Out on Next Use";
            this.cmbBadgeAPBSetting.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
            this.cmbBadgeAPBSetting.Location = new System.Drawing.Point(359, 162);
            this.cmbBadgeAPBSetting.Name = "cmbBadgeAPBSetting";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbBadgeAPBSetting, "Would you like to change the APB setting of this badge");
            this.cmbBadgeAPBSetting.Size = new System.Drawing.Size(159, 21);
            this.cmbBadgeAPBSetting.TabIndex = 6;
            //// 
            //// chkBadgeAPBSetting
            //// 
            this.chkBadgeAPBSetting.Location = new System.Drawing.Point(31, 158);
            this.chkBadgeAPBSetting.Name = "chkBadgeAPBSetting";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeAPBSetting, "Would you like to change the APB setting of this badge");
            this.chkBadgeAPBSetting.Size = new System.Drawing.Size(322, 28);
            this.chkBadgeAPBSetting.TabIndex = 5;
            this.chkBadgeAPBSetting.Text = "Would you like to change the APB setting of this badge?";
            this.chkBadgeAPBSetting.CheckedChanged += new System.EventHandler(this.chkBadgeAPBSetting_CheckedChanged);            
            //// 
            //// cmbBadgeEnableStatus
            //// 
            this.cmbBadgeEnableStatus.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbBadgeEnableStatus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbBadgeEnableStatus.Enabled = false;
            valueListItem8.DataValue = 0;
            valueListItem8.DisplayText = "Enabled";
            valueListItem9.DataValue = 1;
            valueListItem9.DisplayText = "Disabled";
            this.cmbBadgeEnableStatus.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem8,
            valueListItem9});
            this.cmbBadgeEnableStatus.Location = new System.Drawing.Point(359, 118);
            this.cmbBadgeEnableStatus.Name = "cmbBadgeEnableStatus";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbBadgeEnableStatus, "Would you like to change the enable status of this badge");
            this.cmbBadgeEnableStatus.Size = new System.Drawing.Size(159, 21);
            this.cmbBadgeEnableStatus.TabIndex = 4;
            //// 
            //// chkBadgeEnableStatus
            //// 
            this.chkBadgeEnableStatus.Location = new System.Drawing.Point(31, 107);
            this.chkBadgeEnableStatus.Name = "chkBadgeEnableStatus";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeEnableStatus, "Would you like to change the enable status of this badge");
            this.chkBadgeEnableStatus.Size = new System.Drawing.Size(322, 35);
            this.chkBadgeEnableStatus.TabIndex = 3;
            this.chkBadgeEnableStatus.Text = "Would you like to change the enable status of this badge?";
            this.chkBadgeEnableStatus.CheckedChanged += new System.EventHandler(this.chkBadgeEnableStatus_CheckedChanged);            
            //// 
            //// cmbBadgeTrackStatus
            //// 
            this.cmbBadgeTrackStatus.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbBadgeTrackStatus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbBadgeTrackStatus.Enabled = false;
            valueListItem10.DataValue = 0;
            valueListItem10.DisplayText = "Tracked";
            valueListItem11.DataValue = 1;
            valueListItem11.DisplayText = "Not Tracked";
            this.cmbBadgeTrackStatus.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem10,
            valueListItem11});
            this.cmbBadgeTrackStatus.Location = new System.Drawing.Point(359, 77);
            this.cmbBadgeTrackStatus.Name = "cmbBadgeTrackStatus";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbBadgeTrackStatus, "Would you like to change the track status of this badge");
            this.cmbBadgeTrackStatus.Size = new System.Drawing.Size(159, 21);
            this.cmbBadgeTrackStatus.TabIndex = 2;
            //// 
            //// chkBadgeTrackStatus
            //// 
            this.chkBadgeTrackStatus.Location = new System.Drawing.Point(31, 66);
            this.chkBadgeTrackStatus.Name = "chkBadgeTrackStatus";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeTrackStatus, "Would you like to change the track status of this badge");
            this.chkBadgeTrackStatus.Size = new System.Drawing.Size(322, 35);
            this.chkBadgeTrackStatus.TabIndex = 1;
            this.chkBadgeTrackStatus.Text = "Would you like to change the track status of this badge?";
            this.chkBadgeTrackStatus.CheckedChanged += new System.EventHandler(this.chkBadgeTrackStatus_CheckedChanged);            
            //// 
            //// headerBadge
            //// 
            this.headerBadge.Description = "Select Badge Event associated with the script";
            this.headerBadge.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerBadge.Image = ((System.Drawing.Image)(resources.GetObject("headerBadge.Image")));
            this.headerBadge.Location = new System.Drawing.Point(0, 0);
            this.headerBadge.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerBadge.Name = "headerBadge";
            this.headerBadge.Size = new System.Drawing.Size(545, 59);
            this.headerBadge.TabIndex = 0;
            this.headerBadge.Title = "Badge Events";
            //// 
            //// wpServerList
            //// 
            this.wpServerList.Controls.Add(this.headerServerList);
            this.wpServerList.Controls.Add(this.cmbScriptServerList);
            this.wpServerList.Controls.Add(this.lblScriptServerList);
            this.wpServerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpServerList.IsFinishPage = false;
            this.wpServerList.Location = new System.Drawing.Point(0, 0);
            this.wpServerList.Name = "wpServerList";
            this.wpServerList.Size = new System.Drawing.Size(545, 287);
            this.wpServerList.TabIndex = 5;
            this.wpServerList.CloseFromBack += new VelriRex.WizardControl.PageEventHandler(this.wpServerList_CloseFromBack);
            this.wpServerList.CloseFromNext += new VelriRex.WizardControl.PageEventHandler(this.wpServerList_CloseFromNext);
            this.wpServerList.ClosingFormNext += new System.ComponentModel.CancelEventHandler(this.wpServerList_ClosingFormNext);
            //// 
            //// headerServerList
            //// 
            this.headerServerList.Description = "Please select the server to run the script";
            this.headerServerList.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerServerList.Image = ((System.Drawing.Image)(resources.GetObject("headerServerList.Image")));
            this.headerServerList.Location = new System.Drawing.Point(0, 0);
            this.headerServerList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerServerList.Name = "headerServerList";
            this.headerServerList.Size = new System.Drawing.Size(545, 59);
            this.headerServerList.TabIndex = 11;
            this.headerServerList.Title = "Select Script Server";
            //// 
            //// cmbScriptServerList
            //// 
            this.cmbScriptServerList.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbScriptServerList.Location = new System.Drawing.Point(56, 165);
            this.cmbScriptServerList.Name = "cmbScriptServerList";
            this.cmbScriptServerList.Size = new System.Drawing.Size(402, 21);
            this.cmbScriptServerList.TabIndex = 10;
            //// 
            //// lblScriptServerList
            //// 
            this.lblScriptServerList.Location = new System.Drawing.Point(56, 145);
            this.lblScriptServerList.Name = "lblScriptServerList";
            this.lblScriptServerList.Size = new System.Drawing.Size(402, 21);
            this.lblScriptServerList.TabIndex = 9;
            this.lblScriptServerList.Text = "Please select the server to run the script";
            //// 
            //// wpDevice
            //// 
            this.wpDevice.Controls.Add(this.pnlPanel);
            this.wpDevice.Controls.Add(this.pnlDevice);
            this.wpDevice.Controls.Add(this.headerDevice);
            this.wpDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpDevice.IsFinishPage = false;
            this.wpDevice.Location = new System.Drawing.Point(0, 0);
            this.wpDevice.Name = "wpDevice";
            this.wpDevice.Size = new System.Drawing.Size(545, 287);
            this.wpDevice.TabIndex = 4;
            this.wpDevice.ClosingFormNext += new System.ComponentModel.CancelEventHandler(this.wpDevice_ClosingFormNext);
            //// 
            //// pnlPanel
            //// 
            this.pnlPanel.BackColor = System.Drawing.Color.Transparent;
            this.pnlPanel.Controls.Add(this.lblPanel);
            this.pnlPanel.Controls.Add(this.cmbPanel);
            this.pnlPanel.Location = new System.Drawing.Point(56, 85);
            this.pnlPanel.Name = "pnlPanel";
            this.pnlPanel.Size = new System.Drawing.Size(394, 59);
            this.pnlPanel.TabIndex = 10;
            //// 
            //// lblPanel
            //// 
            this.lblPanel.Location = new System.Drawing.Point(0, 3);
            this.lblPanel.Name = "lblPanel";
            this.lblPanel.Size = new System.Drawing.Size(392, 13);
            this.lblPanel.TabIndex = 5;
            this.lblPanel.Text = "Please select the panel associated with the event:";
            //// 
            //// cmbPanel
            //// 
            this.cmbPanel.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbPanel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbPanel.Location = new System.Drawing.Point(0, 26);
            this.cmbPanel.Name = "cmbPanel";
            this.cmbPanel.Size = new System.Drawing.Size(394, 21);
            this.cmbPanel.TabIndex = 7;
            this.cmbPanel.SelectionChanged += new System.EventHandler(this.cmbPanel_SelectionChanged);            
            //// 
            //// pnlDevice
            //// 
            this.pnlDevice.BackColor = System.Drawing.Color.Transparent;
            this.pnlDevice.Controls.Add(this.lblDevice);
            this.pnlDevice.Controls.Add(this.cmbDevice);
            this.pnlDevice.Location = new System.Drawing.Point(56, 163);
            this.pnlDevice.Name = "pnlDevice";
            this.pnlDevice.Size = new System.Drawing.Size(394, 59);
            this.pnlDevice.TabIndex = 9;
            //// 
            //// lblDevice
            //// 
            this.lblDevice.Location = new System.Drawing.Point(0, 3);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(392, 19);
            this.lblDevice.TabIndex = 9;
            this.lblDevice.Text = "Please select the device associated with the script:";
            //// 
            //// cmbDevice
            //// 
            this.cmbDevice.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbDevice.Location = new System.Drawing.Point(0, 26);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.Size = new System.Drawing.Size(394, 21);
            this.cmbDevice.TabIndex = 11;
            //// 
            //// headerDevice
            //// 
            this.headerDevice.Description = "Please select panel and device associated with the event";
            this.headerDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerDevice.Image = ((System.Drawing.Image)(resources.GetObject("headerDevice.Image")));
            this.headerDevice.Location = new System.Drawing.Point(0, 0);
            this.headerDevice.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.headerDevice.Name = "headerDevice";
            this.headerDevice.Size = new System.Drawing.Size(545, 59);
            this.headerDevice.TabIndex = 0;
            this.headerDevice.Title = "Decive Selection";
            //// 
            //// fieldSecurityComponent
            //// 
            this.fieldSecurityComponent.AddingNew = false;
            this.fieldSecurityComponent.ScreenKey = "";
            //// 
            //// ScriptWizardView
            //// 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(545, 335);
            this.Controls.Add(this.wcWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScriptWizardView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ScriptWizardView_Load);
            this.wcWizard.ResumeLayout(false);
            this.wpEvents.ResumeLayout(false);
            this.wpEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemWideScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptTypeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptType)).EndInit();
            this.wpScriptInfo.ResumeLayout(false);
            this.wpScriptInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScriptLinkName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScriptName)).EndInit();
            this.wpScriptPrivilege.ResumeLayout(false);
            this.wpScriptPrivilege.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbThreatLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLockdownArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbThreatLevelAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLockdownAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThreatLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLockdownArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperatorPrivilege)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintInlistReport)).EndInit();
            this.wpSendMessage.ResumeLayout(false);
            this.wpSendMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOperatorList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMessageTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendMessage)).EndInit();
            this.wpLinkAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLinkAction)).EndInit();
            this.wpDoorCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDoorCommand)).EndInit();
            this.wpRelayCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRelayCommand)).EndInit();
            this.wpAlarm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAlarmArming)).EndInit();
            this.wpBadge.ResumeLayout(false);
            this.wpBadge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeInfo)).EndInit();
            this.pnlBadge.ResumeLayout(false);
            this.pnlBadge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBadgeNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFacility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeAPBSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeAPBSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeEnableStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeEnableStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeTrackStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeTrackStatus)).EndInit();
            this.wpServerList.ResumeLayout(false);
            this.wpServerList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptServerList)).EndInit();
            this.wpDevice.ResumeLayout(false);
            this.pnlPanel.ResumeLayout(false);
            this.pnlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPanel)).EndInit();
            this.pnlDevice.ResumeLayout(false);
            this.pnlDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
