/*
 * Builds part of the main form's layout: creates the controls, pauses layout on containers, then
 * fills the tab control and its first tab pages.
 */
using VelriRex.API;
using VelriRex.Messaging.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VelriRex.APITest
{
    /// <summary>
    /// Summary description for FormMain.
    /// </summary>
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region Private Data

        /// <summary>
        /// Layout is suspended and BeginInit called before any property is set, so controls are not
        /// re-laid out after every change.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.linkAlertPriority = new System.Windows.Forms.Label();
            this.cboLinkEnabledSchedule = new System.Windows.Forms.ComboBox();
            this.lblLinkEnabledSchedule = new System.Windows.Forms.Label();
            this.numLinkNo = new System.Windows.Forms.NumericUpDown();
            this.lblLinkNo = new System.Windows.Forms.Label();
            this.cboLinkPanelNo = new System.Windows.Forms.ComboBox();
            this.lblLinkPanelNo = new System.Windows.Forms.Label();
            this.txtLinkName = new System.Windows.Forms.TextBox();
            this.lblLinkName = new System.Windows.Forms.Label();
            this.cboAvailableLink = new System.Windows.Forms.ComboBox();
            this.lblAvailableLink = new System.Windows.Forms.Label();
            this.tpLinkInput = new System.Windows.Forms.TabPage();
            this.lblLinkTrackSchedule = new System.Windows.Forms.Label();
            this.cboLinkTrackSchedule = new System.Windows.Forms.ComboBox();
            this.grpInput = new System.Windows.Forms.GroupBox();
            this.cboLinkInput5 = new System.Windows.Forms.ComboBox();
            this.cboLinkInput4 = new System.Windows.Forms.ComboBox();
            this.cboLinkInput3 = new System.Windows.Forms.ComboBox();
            this.cboLinkInput2 = new System.Windows.Forms.ComboBox();
            this.cboLinkInput1 = new System.Windows.Forms.ComboBox();
            this.tpLinkOutput = new System.Windows.Forms.TabPage();
            this.grpLinkOutputtrack = new System.Windows.Forms.GroupBox();
            this.cboLinkOutputTrack5 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputTrack4 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputTrack3 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputTrack2 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputTrack1 = new System.Windows.Forms.ComboBox();
            this.grpLinkOutputOff = new System.Windows.Forms.GroupBox();
            this.cboLinkOutputOff5 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputOff4 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputOff3 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputOff2 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputOff1 = new System.Windows.Forms.ComboBox();
            this.grpLinkOutputOn = new System.Windows.Forms.GroupBox();
            this.cboLinkOutputOn5 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputOn4 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputOn3 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputOn2 = new System.Windows.Forms.ComboBox();
            this.cboLinkOutputOn1 = new System.Windows.Forms.ComboBox();
            this.tpLinkLocation = new System.Windows.Forms.TabPage();
            this.txtLinkRemarks = new System.Windows.Forms.TextBox();
            this.lblLinkRemarks = new System.Windows.Forms.Label();
            this.txtLinkLocation = new System.Windows.Forms.TextBox();
            this.lblLinkLocation = new System.Windows.Forms.Label();
            this.lblLinkOperation = new System.Windows.Forms.Label();
            this.cboLinkOpr = new System.Windows.Forms.ComboBox();
            this.tpActivityLinkConfiguration = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.tabControl4 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cboALPUndoALP = new System.Windows.Forms.ComboBox();
            this.lblALPUndoALP = new System.Windows.Forms.Label();
            this.numALPDeviceNo = new System.Windows.Forms.NumericUpDown();
            this.cboALPCtrlBySchedule = new System.Windows.Forms.ComboBox();
            this.lblALPCtrlBySchedule = new System.Windows.Forms.Label();
            this.lblALPEventDevice = new System.Windows.Forms.Label();
            this.cboALPEventName = new System.Windows.Forms.ComboBox();
            this.lblALPEventName = new System.Windows.Forms.Label();
            this.chkALPAlertResponse = new System.Windows.Forms.CheckBox();
            this.chkALPUnDo = new System.Windows.Forms.CheckBox();
            this.chkALPEnabled = new System.Windows.Forms.CheckBox();
            this.cboALPManualPrivilege = new System.Windows.Forms.ComboBox();
            this.lblALPManualPriv = new System.Windows.Forms.Label();
            this.numALPAlertPriority = new System.Windows.Forms.NumericUpDown();
            this.lblALPAlertPriority = new System.Windows.Forms.Label();
            this.cboALPPanelNo = new System.Windows.Forms.ComboBox();
            this.lblActivityLinkpanel = new System.Windows.Forms.Label();
            this.numALPNo = new System.Windows.Forms.NumericUpDown();
            this.lblActivityLinkNo = new System.Windows.Forms.Label();
            this.txtAcitvityLinkName = new System.Windows.Forms.TextBox();
            this.lblActivityLinkName = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cboALPEnforcedRdr = new System.Windows.Forms.ComboBox();
            this.lblALPEnforcedReader = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cboALPPersonnelCtrl = new System.Windows.Forms.ComboBox();
            this.lblALPCatControl = new System.Windows.Forms.Label();
            this.cboALPPersonnel = new System.Windows.Forms.ComboBox();
            this.lblALPCatName = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cboALPInputCtrl = new System.Windows.Forms.ComboBox();
            this.lblALPInputControl = new System.Windows.Forms.Label();
            this.cboALPInput = new System.Windows.Forms.ComboBox();
            this.lblALPInputName = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cboALPReaderCtrl = new System.Windows.Forms.ComboBox();
            this.lblALPRdrControl = new System.Windows.Forms.Label();
            this.cboALPReader = new System.Windows.Forms.ComboBox();
            this.lblALPRdrName = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboALPRelayCtrl = new System.Windows.Forms.ComboBox();
            this.lblALPRelayCtrl = new System.Windows.Forms.Label();
            this.cboALPRelay = new System.Windows.Forms.ComboBox();
            this.lblALPRelayName = new System.Windows.Forms.Label();
            this.cboALPGlobalPanel = new System.Windows.Forms.ComboBox();
            this.lblALPGlobalPanel = new System.Windows.Forms.Label();
            this.label203 = new System.Windows.Forms.Label();
            this.cboALPOperation = new System.Windows.Forms.ComboBox();
            this.tpOperatorConfiguration = new System.Windows.Forms.TabPage();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.tabControl5 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.numOperatorRetainEvents = new System.Windows.Forms.NumericUpDown();
            this.lblOperatorRetainEvents = new System.Windows.Forms.Label();
            this.lblOperatorManualCtrlPriv = new System.Windows.Forms.Label();
            this.chkListOpertorManualPriv = new System.Windows.Forms.CheckedListBox();
            this.chkOperatorDisableAutoLogoff = new System.Windows.Forms.CheckBox();
            this.chkOperatorAdministrator = new System.Windows.Forms.CheckBox();
            this.chkOperatorEnabled = new System.Windows.Forms.CheckBox();
            this.cboOperatorPrivRole = new System.Windows.Forms.ComboBox();
            this.lblOperatorPrivilegeRole = new System.Windows.Forms.Label();
            this.numOperatorAutoActTime = new System.Windows.Forms.NumericUpDown();
            this.lblOperatorAutoActTime = new System.Windows.Forms.Label();
            this.numOperatorLogoffTime = new System.Windows.Forms.NumericUpDown();
            this.lblOperatorLogoffTime = new System.Windows.Forms.Label();
            this.txtOperatorConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblOperatorConfirmPassword = new System.Windows.Forms.Label();
            this.txtOperatorPassword = new System.Windows.Forms.TextBox();
            this.lblOperatorPassword = new System.Windows.Forms.Label();
            this.txtOperatorName = new System.Windows.Forms.TextBox();
            this.lblOperatorLoginName = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.lblOperatorEmail = new System.Windows.Forms.Label();
            this.lblOperatorPagerProvider = new System.Windows.Forms.Label();
            this.lblOperatorPagerNo = new System.Windows.Forms.Label();
            this.txtOperatorEmail = new System.Windows.Forms.TextBox();
            this.chkOperatorEnableEmail = new System.Windows.Forms.CheckBox();
            this.cboOperatorPagerProvider = new System.Windows.Forms.ComboBox();
            this.txtOperatorPagerNo = new System.Windows.Forms.TextBox();
            this.chkOperatorEnablePaging = new System.Windows.Forms.CheckBox();
            this.chkOperatorEnableSMS = new System.Windows.Forms.CheckBox();
            this.cboOperatorSMSProvider = new System.Windows.Forms.ComboBox();
            this.lblOperatorSMSProvider = new System.Windows.Forms.Label();
            this.txtOperatorPhoneNo = new System.Windows.Forms.TextBox();
            this.lblOperatorPhoneNumber = new System.Windows.Forms.Label();
            this.txtOperatorLastName = new System.Windows.Forms.TextBox();
            this.lblOperatorLastName = new System.Windows.Forms.Label();
            this.txtoperatorFirstName = new System.Windows.Forms.TextBox();
            this.lblOperatorFirstName = new System.Windows.Forms.Label();
            this.label204 = new System.Windows.Forms.Label();
            this.comboBox9 = new System.Windows.Forms.ComboBox();
            this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.executeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.customBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.cmbFindUsagePanel = new System.Windows.Forms.ComboBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.lblRdrOpPanel = new System.Windows.Forms.Label();
            this.lblRdrOpReaderNo = new System.Windows.Forms.Label();
            this.label153 = new System.Windows.Forms.Label();
            this.lblRdrOpRdrName = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpBadge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.tpDoor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            this.tpRelays.SuspendLayout();
            this.tpReader.SuspendLayout();
            this.tpPanel.SuspendLayout();
            this.tpInlist.SuspendLayout();
            this.tpLockdown.SuspendLayout();
            this.tpTL.SuspendLayout();
            this.tpLink.SuspendLayout();
            this.tpActivityLink.SuspendLayout();
            this.tpTelratixArea.SuspendLayout();
            this.tpAPBAreas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAPBAreas)).BeginInit();
            this.tpScripts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdScripts)).BeginInit();
            this.tpShuntGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdShuntGroups)).BeginInit();
            this.tpLockdownAPBArea.SuspendLayout();
            this.tpResetBadgeAPBStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFacilityAPBStatus)).BeginInit();
            this.tpResetGlobalAPBStatus.SuspendLayout();
            this.tpExecuteScript.SuspendLayout();
            this.tpShuntGroupsOperation.SuspendLayout();
            this.tpCancelActiveScheduleChanges.SuspendLayout();
            this.tpEvents.SuspendLayout();
            this.gbPendingEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdPending)).BeginInit();
            this.gbEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdEvents)).BeginInit();
            this.tpAuditLog.SuspendLayout();
            this.gbAudit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdAuditLog)).BeginInit();
            this.tpFindUsage.SuspendLayout();
            this.gbAccessGroupUsage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdAGUsage)).BeginInit();
            this.gbTimeScheduleUsage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdTimeScheduleUsage)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdFindUsageCount)).BeginInit();
            this.tpLockDownStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdLockdownStatus)).BeginInit();
            this.tpPanelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdPanelStatus)).BeginInit();
            this.tpGatewaysStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdGatewaysStatus)).BeginInit();
            this.tpLocksStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdLocksStatus)).BeginInit();
            this.tpDeviceStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDeviceStatus)).BeginInit();
            this.tpTelratixStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTelratixStatus)).BeginInit();
            this.tpFacilityMaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFacilityMaps)).BeginInit();
            this.tpPivBadge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPivSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPivIssue)).BeginInit();
            this.tpPiviBadge.SuspendLayout();
            this.tpAccessGroupEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAgEditFacility)).BeginInit();
            this.tpPhotoEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPhotoEditFacility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPhotoEditPhoto)).BeginInit();
            this.tpTimeSchedulesOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numScheduleNo)).BeginInit();
            this.tpTimeScheduleBlockOperation.SuspendLayout();
            this.tpComServerOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZENMEZONo)).BeginInit();
            this.tpComPortOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numComPort)).BeginInit();
            this.tpAccessGroupOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAccesGroupNo)).BeginInit();
            this.tpAccessGroupScheduleOperation.SuspendLayout();
            this.tpHolidaysOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHolidayCalendarNo)).BeginInit();
            this.tpHolidaysTimeBlockOperation.SuspendLayout();
            this.tpPanelOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPanelPanelAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPanelPnlNo)).BeginInit();
            this.tpReaderOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tpReaderConfigGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigMaxShuntTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigReaderNo)).BeginInit();
            this.tpReaderConfigDoorControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigCommonCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigDoorStrikeRelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigBypassInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrDoorSensorInput)).BeginInit();
            this.tpReaderConfigOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigRepeatStillOpenAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigStillOpenDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigDurationUseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigIntrusionDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigMultiBadgeReadTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigDoorStrikeTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigShuntRelay)).BeginInit();
            this.tpReaderConfigPriorities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriValidAccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriCommonCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriManualDoorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriFreeAccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriBypass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriOtherDenied)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriAPBViolate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriValidBadge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriTrackBadge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriDuress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriOpenTooLong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRdrConfigPriForcedDoor)).BeginInit();
            this.tpLockdownAreasOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLockdownAreasNo)).BeginInit();
            this.tpThreatLevelOperation.SuspendLayout();
            this.gbTypeOfControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numThreatLevelNo)).BeginInit();
            this.tpInputOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInputOprNo)).BeginInit();
            this.tpRelayOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRelayOprEnergTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRelayOprNo)).BeginInit();
            this.tpTELRATIXPanelOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTelratixPanelNo)).BeginInit();
            this.tpAPBAreasConfiguration.SuspendLayout();
            this.gbLinkOnCountDecrease.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOfOccupantsDecrease)).BeginInit();
            this.gbLinkOnCountIncrease.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOfOccupantsIncrease)).BeginInit();
            this.gbActiveIOLinkProgram.SuspendLayout();
            this.gbApbFirstIn.SuspendLayout();
            this.gbFirstInControlType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAPBAreaNo)).BeginInit();
            this.tpSetLanguage.SuspendLayout();
            this.tpOperatorInstructions.SuspendLayout();
            this.tpOperatorInstructionLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInstructionLinkInterval)).BeginInit();
            this.tpOperatorResponse.SuspendLayout();
            this.tpTELRATIXAreaEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaRelayNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaRelayPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTelratixAreaNo)).BeginInit();
            this.tpTELRATIXZoneEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZoneAreano)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTelratixZoneNo)).BeginInit();
            this.tpTELRATIXRelayEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTelratixRealyNo)).BeginInit();
            this.tpScheduleChangesConfig.SuspendLayout();
            this.tpFacilityMapPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityDeviceNo)).BeginInit();
            this.tpShuntGroupConfig.SuspendLayout();
            this.tpElevatorFacilityConfig.SuspendLayout();
            this.tpElevatorServerConfig.SuspendLayout();
            this.tpElevatorFloorConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numElevatorFloorNo)).BeginInit();
            this.tpFacilityCodeConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFacilityCode1)).BeginInit();
            this.tpDVRServerOperation.SuspendLayout();
            this.tpDVRCameraOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDVRCameraID)).BeginInit();
            this.tpGatewayDiscover.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGatewayComport)).BeginInit();
            this.tpWirelessLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLockSearch)).BeginInit();
            this.tpLinkConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tpLinkGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLinkAlertPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLinkNo)).BeginInit();
            this.tpLinkInput.SuspendLayout();
            this.grpInput.SuspendLayout();
            this.tpLinkOutput.SuspendLayout();
            this.grpLinkOutputtrack.SuspendLayout();
            this.grpLinkOutputOff.SuspendLayout();
            this.grpLinkOutputOn.SuspendLayout();
            this.tpLinkLocation.SuspendLayout();
            this.tpActivityLinkConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tabControl4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numALPDeviceNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numALPAlertPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numALPNo)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tpOperatorConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.tabControl5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOperatorRetainEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOperatorAutoActTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOperatorLogoffTime)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpGeneral);
            this.tabControl1.Controls.Add(this.tpBadge);
            this.tabControl1.Controls.Add(this.tpDoor);
            this.tabControl1.Controls.Add(this.tpRelays);
            this.tabControl1.Controls.Add(this.tpReader);
            this.tabControl1.Controls.Add(this.tpPanel);
            this.tabControl1.Controls.Add(this.tpInlist);
            this.tabControl1.Controls.Add(this.tpLockdown);
            this.tabControl1.Controls.Add(this.tpTL);
            this.tabControl1.Controls.Add(this.tpLink);
            this.tabControl1.Controls.Add(this.tpActivityLink);
            this.tabControl1.Controls.Add(this.tpTelratixArea);
            this.tabControl1.Controls.Add(this.tpAPBAreas);
            this.tabControl1.Controls.Add(this.tpScripts);
            this.tabControl1.Controls.Add(this.tpShuntGroups);
            this.tabControl1.Controls.Add(this.tpLockdownAPBArea);
            this.tabControl1.Controls.Add(this.tpResetBadgeAPBStatus);
            this.tabControl1.Controls.Add(this.tpResetGlobalAPBStatus);
            this.tabControl1.Controls.Add(this.tpExecuteScript);
            this.tabControl1.Controls.Add(this.tpShuntGroupsOperation);
            this.tabControl1.Controls.Add(this.tpCancelActiveScheduleChanges);
            this.tabControl1.Controls.Add(this.tpEvents);
            this.tabControl1.Controls.Add(this.tpAuditLog);
            this.tabControl1.Controls.Add(this.tpFindUsage);
            this.tabControl1.Controls.Add(this.tpLockDownStatus);
            this.tabControl1.Controls.Add(this.tpPanelStatus);
            this.tabControl1.Controls.Add(this.tpGatewaysStatus);
            this.tabControl1.Controls.Add(this.tpLocksStatus);
            this.tabControl1.Controls.Add(this.tpDeviceStatus);
            this.tabControl1.Controls.Add(this.tpTelratixStatus);
            this.tabControl1.Controls.Add(this.tpFacilityMaps);
            this.tabControl1.Controls.Add(this.tpPivBadge);
            this.tabControl1.Controls.Add(this.tpPiviBadge);
            this.tabControl1.Controls.Add(this.tpAccessGroupEdit);
            this.tabControl1.Controls.Add(this.tpPhotoEdit);
            this.tabControl1.Controls.Add(this.tpTimeSchedulesOperation);
            this.tabControl1.Controls.Add(this.tpTimeScheduleBlockOperation);
            this.tabControl1.Controls.Add(this.tpComServerOperation);
            this.tabControl1.Controls.Add(this.tpComPortOperation);
            this.tabControl1.Controls.Add(this.tpAccessGroupOperation);
            this.tabControl1.Controls.Add(this.tpAccessGroupScheduleOperation);
            this.tabControl1.Controls.Add(this.tpHolidaysOperation);
            this.tabControl1.Controls.Add(this.tpHolidaysTimeBlockOperation);
            this.tabControl1.Controls.Add(this.tpPanelOperation);
            this.tabControl1.Controls.Add(this.tpReaderOperation);
            this.tabControl1.Controls.Add(this.tpLockdownAreasOperation);
            this.tabControl1.Controls.Add(this.tpThreatLevelOperation);
            this.tabControl1.Controls.Add(this.tpInputOperation);
            this.tabControl1.Controls.Add(this.tpRelayOperation);
            this.tabControl1.Controls.Add(this.tpTELRATIXPanelOperation);
            this.tabControl1.Controls.Add(this.tpAPBAreasConfiguration);
            this.tabControl1.Controls.Add(this.tpSetLanguage);
            this.tabControl1.Controls.Add(this.tpOperatorInstructions);
            this.tabControl1.Controls.Add(this.tpOperatorInstructionLinks);
            this.tabControl1.Controls.Add(this.tpOperatorResponse);
            this.tabControl1.Controls.Add(this.tpTELRATIXAreaEdit);
            this.tabControl1.Controls.Add(this.tpTELRATIXZoneEdit);
            this.tabControl1.Controls.Add(this.tpTELRATIXRelayEdit);
            this.tabControl1.Controls.Add(this.tpScheduleChangesConfig);
            this.tabControl1.Controls.Add(this.tpFacilityMapPoint);
            this.tabControl1.Controls.Add(this.tpShuntGroupConfig);
            this.tabControl1.Controls.Add(this.tpElevatorFacilityConfig);
            this.tabControl1.Controls.Add(this.tpElevatorServerConfig);
            this.tabControl1.Controls.Add(this.tpElevatorFloorConfig);
            this.tabControl1.Controls.Add(this.tpFacilityCodeConfig);
            this.tabControl1.Controls.Add(this.tpDVRServerOperation);
            this.tabControl1.Controls.Add(this.tpDVRCameraOperation);
            this.tabControl1.Controls.Add(this.tpGatewayDiscover);
            this.tabControl1.Controls.Add(this.tpWirelessLock);
            this.tabControl1.Controls.Add(this.tpLinkConfiguration);
            this.tabControl1.Controls.Add(this.tpActivityLinkConfiguration);
            this.tabControl1.Controls.Add(this.tpOperatorConfiguration);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(743, 388);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.groupBox1);
            this.tpGeneral.Controls.Add(this.label40);
            this.tpGeneral.Controls.Add(this.listBoxEvents);
            this.tpGeneral.Controls.Add(this.richTextBox1);
            this.tpGeneral.Controls.Add(this.labelInfo);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(735, 362);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Events";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxEvtClass);
            this.groupBox1.Controls.Add(this.buttonPostEvnet);
            this.groupBox1.Controls.Add(this.checkBoxResp);
            this.groupBox1.Controls.Add(this.checkBoxPending);
            this.groupBox1.Controls.Add(this.textBoxLoc);
            this.groupBox1.Controls.Add(this.textBoxDesc);
            this.groupBox1.Controls.Add(this.label42);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.label43);
            this.groupBox1.Location = new System.Drawing.Point(12, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(662, 91);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Post Event";
            // 
            // comboBoxEvtClass
            // 
            this.comboBoxEvtClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEvtClass.FormattingEnabled = true;
            this.comboBoxEvtClass.Items.AddRange(new object[] {
            "SYSTEM"});
            this.comboBoxEvtClass.Location = new System.Drawing.Point(75, 20);
            this.comboBoxEvtClass.Name = "comboBoxEvtClass";
            this.comboBoxEvtClass.Size = new System.Drawing.Size(174, 21);
            this.comboBoxEvtClass.TabIndex = 8;
            // 
            // buttonPostEvnet
            // 
            this.buttonPostEvnet.Location = new System.Drawing.Point(555, 46);
            this.buttonPostEvnet.Name = "buttonPostEvnet";
            this.buttonPostEvnet.Size = new System.Drawing.Size(85, 23);
            this.buttonPostEvnet.TabIndex = 5;
            this.buttonPostEvnet.Text = "Post Event";
            this.buttonPostEvnet.UseVisualStyleBackColor = true;
            this.buttonPostEvnet.Click += new System.EventHandler(this.buttonPostEvnet_Click);
            // 
            // checkBoxResp
            // 
            this.checkBoxResp.AutoSize = true;
            this.checkBoxResp.Location = new System.Drawing.Point(429, 21);
            this.checkBoxResp.Name = "checkBoxResp";
            this.checkBoxResp.Size = new System.Drawing.Size(120, 17);
            this.checkBoxResp.TabIndex = 7;
            this.checkBoxResp.Text = "Response Required";
            this.checkBoxResp.UseVisualStyleBackColor = true;
            // 
            // checkBoxPending
            // 
            this.checkBoxPending.AutoSize = true;
            this.checkBoxPending.Checked = true;
            this.checkBoxPending.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPending.Location = new System.Drawing.Point(325, 20);
            this.checkBoxPending.Name = "checkBoxPending";
            this.checkBoxPending.Size = new System.Drawing.Size(65, 17);
            this.checkBoxPending.TabIndex = 7;
            this.checkBoxPending.Text = "Pending";
            this.checkBoxPending.UseVisualStyleBackColor = true;
            // 
            // textBoxLoc
            // 
            this.textBoxLoc.Location = new System.Drawing.Point(325, 46);
            this.textBoxLoc.Name = "textBoxLoc";
            this.textBoxLoc.Size = new System.Drawing.Size(215, 20);
            this.textBoxLoc.TabIndex = 6;
            this.textBoxLoc.Text = "Test Location";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Location = new System.Drawing.Point(75, 49);
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.Size = new System.Drawing.Size(174, 20);
            this.textBoxDesc.TabIndex = 6;
            this.textBoxDesc.Text = "Sample Event from API";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(9, 21);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(63, 13);
            this.label42.TabIndex = 4;
            this.label42.Text = "Event Class";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(271, 49);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(48, 13);
            this.label44.TabIndex = 4;
            this.label44.Text = "Location";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(9, 52);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(60, 13);
            this.label43.TabIndex = 4;
            this.label43.Text = "Description";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(9, 169);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(89, 13);
            this.label40.TabIndex = 4;
            this.label40.Text = "Received Events";
            // 
            // listBoxEvents
            // 
            this.listBoxEvents.FormattingEnabled = true;
            this.listBoxEvents.HorizontalScrollbar = true;
            this.listBoxEvents.Location = new System.Drawing.Point(12, 190);
            this.listBoxEvents.Name = "listBoxEvents";
            this.listBoxEvents.Size = new System.Drawing.Size(662, 160);
            this.listBoxEvents.TabIndex = 3;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(12, 33);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(662, 31);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(109, 7);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(47, 13);
            this.labelInfo.TabIndex = 1;
            this.labelInfo.Text = "labelInfo";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Connection :";
            // 
            // tpBadge
            // 
            this.tpBadge.Controls.Add(this.cboAG16);
            this.tpBadge.Controls.Add(this.cboAG15);
            this.tpBadge.Controls.Add(this.cboAG14);
            this.tpBadge.Controls.Add(this.cboAG13);
            this.tpBadge.Controls.Add(this.cboAG12);
            this.tpBadge.Controls.Add(this.cboAG11);
            this.tpBadge.Controls.Add(this.cboAG10);
            this.tpBadge.Controls.Add(this.cboAG9);
            this.tpBadge.Controls.Add(this.cboAG8);
            this.tpBadge.Controls.Add(this.cboAG7);
            this.tpBadge.Controls.Add(this.label39);
            this.tpBadge.Controls.Add(this.label30);
            this.tpBadge.Controls.Add(this.label38);
            this.tpBadge.Controls.Add(this.label31);
            this.tpBadge.Controls.Add(this.label37);
            this.tpBadge.Controls.Add(this.label32);
            this.tpBadge.Controls.Add(this.label36);
            this.tpBadge.Controls.Add(this.label33);
            this.tpBadge.Controls.Add(this.label34);
            this.tpBadge.Controls.Add(this.label35);
            this.tpBadge.Controls.Add(this.txtBxBadge);
            this.tpBadge.Controls.Add(this.label14);
            this.tpBadge.Controls.Add(this.cboBadgeOpr);
            this.tpBadge.Controls.Add(this.label13);
            this.tpBadge.Controls.Add(this.label12);
            this.tpBadge.Controls.Add(this.label11);
            this.tpBadge.Controls.Add(this.cboAG6);
            this.tpBadge.Controls.Add(this.cboAG5);
            this.tpBadge.Controls.Add(this.cboAG4);
            this.tpBadge.Controls.Add(this.label8);
            this.tpBadge.Controls.Add(this.cboAG3);
            this.tpBadge.Controls.Add(this.label10);
            this.tpBadge.Controls.Add(this.cboAG2);
            this.tpBadge.Controls.Add(this.label9);
            this.tpBadge.Controls.Add(this.cboAG1);
            this.tpBadge.Controls.Add(this.label7);
            this.tpBadge.Controls.Add(this.tbMI);
            this.tpBadge.Controls.Add(this.label6);
            this.tpBadge.Controls.Add(this.numericUpDown1);
            this.tpBadge.Controls.Add(this.label5);
            this.tpBadge.Controls.Add(this.tbLastName);
            this.tpBadge.Controls.Add(this.label4);
            this.tpBadge.Controls.Add(this.label3);
            this.tpBadge.Controls.Add(this.tbFirstName);
            this.tpBadge.Location = new System.Drawing.Point(4, 22);
            this.tpBadge.Name = "tpBadge";
            this.tpBadge.Padding = new System.Windows.Forms.Padding(3);
            this.tpBadge.Size = new System.Drawing.Size(735, 362);
            this.tpBadge.TabIndex = 1;
            this.tpBadge.Text = "Badge Operations";
            this.tpBadge.UseVisualStyleBackColor = true;
            // 
            // cboAG16
            // 
            this.cboAG16.FormattingEnabled = true;
            this.cboAG16.Location = new System.Drawing.Point(443, 310);
            this.cboAG16.Name = "cboAG16";
            this.cboAG16.Size = new System.Drawing.Size(231, 21);
            this.cboAG16.TabIndex = 54;
            // 
            // cboAG15
            // 
            this.cboAG15.FormattingEnabled = true;
            this.cboAG15.Location = new System.Drawing.Point(443, 278);
            this.cboAG15.Name = "cboAG15";
            this.cboAG15.Size = new System.Drawing.Size(231, 21);
            this.cboAG15.TabIndex = 53;
            // 
            // cboAG14
            // 
            this.cboAG14.FormattingEnabled = true;
            this.cboAG14.Location = new System.Drawing.Point(443, 251);
            this.cboAG14.Name = "cboAG14";
            this.cboAG14.Size = new System.Drawing.Size(231, 21);
            this.cboAG14.TabIndex = 52;
            // 
            // cboAG13
            // 
            this.cboAG13.FormattingEnabled = true;
            this.cboAG13.Location = new System.Drawing.Point(443, 225);
            this.cboAG13.Name = "cboAG13";
            this.cboAG13.Size = new System.Drawing.Size(231, 21);
            this.cboAG13.TabIndex = 51;
            // 
            // cboAG12
            // 
            this.cboAG12.FormattingEnabled = true;
            this.cboAG12.Location = new System.Drawing.Point(443, 198);
            this.cboAG12.Name = "cboAG12";
            this.cboAG12.Size = new System.Drawing.Size(231, 21);
            this.cboAG12.TabIndex = 50;
            // 
            // cboAG11
            // 
            this.cboAG11.FormattingEnabled = true;
            this.cboAG11.Location = new System.Drawing.Point(443, 171);
            this.cboAG11.Name = "cboAG11";
            this.cboAG11.Size = new System.Drawing.Size(231, 21);
            this.cboAG11.TabIndex = 49;
            // 
            // cboAG10
            // 
            this.cboAG10.FormattingEnabled = true;
            this.cboAG10.Location = new System.Drawing.Point(443, 144);
            this.cboAG10.Name = "cboAG10";
            this.cboAG10.Size = new System.Drawing.Size(231, 21);
            this.cboAG10.TabIndex = 48;
            // 
            // cboAG9
            // 
            this.cboAG9.FormattingEnabled = true;
            this.cboAG9.Location = new System.Drawing.Point(443, 117);
            this.cboAG9.Name = "cboAG9";
            this.cboAG9.Size = new System.Drawing.Size(231, 21);
            this.cboAG9.TabIndex = 47;
            // 
            // cboAG8
            // 
            this.cboAG8.FormattingEnabled = true;
            this.cboAG8.Location = new System.Drawing.Point(443, 87);
            this.cboAG8.Name = "cboAG8";
            this.cboAG8.Size = new System.Drawing.Size(231, 21);
            this.cboAG8.TabIndex = 46;
            // 
            // cboAG7
            // 
            this.cboAG7.FormattingEnabled = true;
            this.cboAG7.Location = new System.Drawing.Point(443, 58);
            this.cboAG7.Name = "cboAG7";
            this.cboAG7.Size = new System.Drawing.Size(231, 21);
            this.cboAG7.TabIndex = 45;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(394, 314);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(49, 13);
            this.label39.TabIndex = 44;
            this.label39.Text = "AgNo16:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(394, 205);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(49, 13);
            this.label30.TabIndex = 44;
            this.label30.Text = "AgNo12:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(394, 286);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(49, 13);
            this.label38.TabIndex = 43;
            this.label38.Text = "AgNo15:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(394, 177);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(49, 13);
            this.label31.TabIndex = 43;
            this.label31.Text = "AgNo11:";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(394, 259);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(49, 13);
            this.label37.TabIndex = 42;
            this.label37.Text = "AgNo14:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(394, 150);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(49, 13);
            this.label32.TabIndex = 42;
            this.label32.Text = "AgNo10:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(394, 232);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(49, 13);
            this.label36.TabIndex = 41;
            this.label36.Text = "AgNo13:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(394, 123);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(43, 13);
            this.label33.TabIndex = 41;
            this.label33.Text = "AgNo9:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(394, 95);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(43, 13);
            this.label34.TabIndex = 40;
            this.label34.Text = "AgNo8:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(394, 66);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(43, 13);
            this.label35.TabIndex = 39;
            this.label35.Text = "AgNo7:";
            // 
            // txtBxBadge
            // 
            this.txtBxBadge.Location = new System.Drawing.Point(82, 6);
            this.txtBxBadge.Name = "txtBxBadge";
            this.txtBxBadge.Size = new System.Drawing.Size(294, 20);
            this.txtBxBadge.TabIndex = 32;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 314);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 13);
            this.label14.TabIndex = 31;
            this.label14.Text = "Operation:";
            // 
            // cboBadgeOpr
            // 
            this.cboBadgeOpr.FormattingEnabled = true;
            this.cboBadgeOpr.Items.AddRange(new object[] {
            "Insert Badge",
            "Delete Badge",
            "Update Badge",
            "Enable badge",
            "Disable Badge"});
            this.cboBadgeOpr.Location = new System.Drawing.Point(82, 310);
            this.cboBadgeOpr.Name = "cboBadgeOpr";
            this.cboBadgeOpr.Size = new System.Drawing.Size(294, 21);
            this.cboBadgeOpr.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 291);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(43, 13);
            this.label13.TabIndex = 29;
            this.label13.Text = "AgNo6:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 263);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(43, 13);
            this.label12.TabIndex = 28;
            this.label12.Text = "AgNo5:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 236);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 27;
            this.label11.Text = "AgNo4:";
            // 
            // cboAG6
            // 
            this.cboAG6.FormattingEnabled = true;
            this.cboAG6.Location = new System.Drawing.Point(82, 283);
            this.cboAG6.Name = "cboAG6";
            this.cboAG6.Size = new System.Drawing.Size(294, 21);
            this.cboAG6.TabIndex = 11;
            // 
            // cboAG5
            // 
            this.cboAG5.FormattingEnabled = true;
            this.cboAG5.Location = new System.Drawing.Point(82, 255);
            this.cboAG5.Name = "cboAG5";
            this.cboAG5.Size = new System.Drawing.Size(294, 21);
            this.cboAG5.TabIndex = 10;
            // 
            // cboAG4
            // 
            this.cboAG4.FormattingEnabled = true;
            this.cboAG4.Location = new System.Drawing.Point(82, 228);
            this.cboAG4.Name = "cboAG4";
            this.cboAG4.Size = new System.Drawing.Size(294, 21);
            this.cboAG4.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 209);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 23;
            this.label8.Text = "AgNo3:";
            // 
            // cboAG3
            // 
            this.cboAG3.FormattingEnabled = true;
            this.cboAG3.Location = new System.Drawing.Point(82, 201);
            this.cboAG3.Name = "cboAG3";
            this.cboAG3.Size = new System.Drawing.Size(294, 21);
            this.cboAG3.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 181);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "AgNo2:";
            // 
            // cboAG2
            // 
            this.cboAG2.FormattingEnabled = true;
            this.cboAG2.Location = new System.Drawing.Point(82, 173);
            this.cboAG2.Name = "cboAG2";
            this.cboAG2.Size = new System.Drawing.Size(294, 21);
            this.cboAG2.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 152);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "AgNo1:";
            // 
            // cboAG1
            // 
            this.cboAG1.FormattingEnabled = true;
            this.cboAG1.Location = new System.Drawing.Point(82, 145);
            this.cboAG1.Name = "cboAG1";
            this.cboAG1.Size = new System.Drawing.Size(294, 21);
            this.cboAG1.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 121);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Middle Name:";
            // 
            // tbMI
            // 
            this.tbMI.Location = new System.Drawing.Point(82, 118);
            this.tbMI.MaxLength = 30;
            this.tbMI.Name = "tbMI";
            this.tbMI.Size = new System.Drawing.Size(294, 20);
            this.tbMI.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Badge:";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(82, 32);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(62, 20);
            this.numericUpDown1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Facility:";
            // 
            // tbLastName
            // 
            this.tbLastName.Location = new System.Drawing.Point(82, 91);
            this.tbLastName.MaxLength = 30;
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.Size = new System.Drawing.Size(294, 20);
            this.tbLastName.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Last Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "First Name:";
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(82, 65);
            this.tbFirstName.MaxLength = 30;
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(294, 20);
            this.tbFirstName.TabIndex = 3;
            // 
            // tpDoor
            // 
            this.tpDoor.Controls.Add(this.label18);
            this.tpDoor.Controls.Add(this.cboDoorOpr);
            this.tpDoor.Controls.Add(this.label17);
            this.tpDoor.Controls.Add(this.numericUpDown3);
            this.tpDoor.Controls.Add(this.label16);
            this.tpDoor.Controls.Add(this.cboDoorNo);
            this.tpDoor.Controls.Add(this.cboDoorPanel);
            this.tpDoor.Controls.Add(this.label15);
            this.tpDoor.Location = new System.Drawing.Point(4, 22);
            this.tpDoor.Name = "tpDoor";
            this.tpDoor.Padding = new System.Windows.Forms.Padding(3);
            this.tpDoor.Size = new System.Drawing.Size(735, 362);
            this.tpDoor.TabIndex = 2;
            this.tpDoor.Text = "Door Operation";
            this.tpDoor.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 103);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 13);
            this.label18.TabIndex = 7;
            this.label18.Text = "Operation:";
            // 
            // cboDoorOpr
            // 
            this.cboDoorOpr.FormattingEnabled = true;
            this.cboDoorOpr.Items.AddRange(new object[] {
            "No Change",
            "Lock Door",
            "Pulsed Unlock",
            "Hold Unlock"});
            this.cboDoorOpr.Location = new System.Drawing.Point(82, 95);
            this.cboDoorOpr.Name = "cboDoorOpr";
            this.cboDoorOpr.Size = new System.Drawing.Size(121, 21);
            this.cboDoorOpr.TabIndex = 6;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 75);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(33, 13);
            this.label17.TabIndex = 5;
            this.label17.Text = "Time:";
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.Location = new System.Drawing.Point(82, 68);
            this.numericUpDown3.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(75, 20);
            this.numericUpDown3.TabIndex = 4;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(43, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "Door #:";
            // 
            // cboDoorNo
            // 
            this.cboDoorNo.FormattingEnabled = true;
            this.cboDoorNo.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.cboDoorNo.Location = new System.Drawing.Point(82, 40);
            this.cboDoorNo.Name = "cboDoorNo";
            this.cboDoorNo.Size = new System.Drawing.Size(75, 21);
            this.cboDoorNo.TabIndex = 2;
            // 
            // cboDoorPanel
            // 
            this.cboDoorPanel.FormattingEnabled = true;
            this.cboDoorPanel.Location = new System.Drawing.Point(82, 12);
            this.cboDoorPanel.Name = "cboDoorPanel";
            this.cboDoorPanel.Size = new System.Drawing.Size(216, 21);
            this.cboDoorPanel.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(47, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Panel #:";
            // 
            // tpRelays
            // 
            this.tpRelays.Controls.Add(this.label21);
            this.tpRelays.Controls.Add(this.cboRelayOpr);
            this.tpRelays.Controls.Add(this.label20);
            this.tpRelays.Controls.Add(this.checkedListBoxRelay);
            this.tpRelays.Controls.Add(this.cboRelayPanel);
            this.tpRelays.Controls.Add(this.label19);
            this.tpRelays.Location = new System.Drawing.Point(4, 22);
            this.tpRelays.Name = "tpRelays";
            this.tpRelays.Padding = new System.Windows.Forms.Padding(3);
            this.tpRelays.Size = new System.Drawing.Size(735, 362);
            this.tpRelays.TabIndex = 3;
            this.tpRelays.Text = "Relay Operation";
            this.tpRelays.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 312);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(56, 13);
            this.label21.TabIndex = 7;
            this.label21.Text = "Operation:";
            // 
            // cboRelayOpr
            // 
            this.cboRelayOpr.FormattingEnabled = true;
            this.cboRelayOpr.Items.AddRange(new object[] {
            "Pulse On",
            "Hold On",
            "Turn Off"});
            this.cboRelayOpr.Location = new System.Drawing.Point(82, 304);
            this.cboRelayOpr.Name = "cboRelayOpr";
            this.cboRelayOpr.Size = new System.Drawing.Size(121, 21);
            this.cboRelayOpr.TabIndex = 6;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 49);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(42, 13);
            this.label20.TabIndex = 5;
            this.label20.Text = "Relays:";
            // 
            // checkedListBoxRelay
            // 
            this.checkedListBoxRelay.FormattingEnabled = true;
            this.checkedListBoxRelay.Location = new System.Drawing.Point(82, 39);
            this.checkedListBoxRelay.MultiColumn = true;
            this.checkedListBoxRelay.Name = "checkedListBoxRelay";
            this.checkedListBoxRelay.Size = new System.Drawing.Size(592, 259);
            this.checkedListBoxRelay.TabIndex = 4;
            // 
            // cboRelayPanel
            // 
            this.cboRelayPanel.FormattingEnabled = true;
            this.cboRelayPanel.Location = new System.Drawing.Point(82, 12);
            this.cboRelayPanel.Name = "cboRelayPanel";
            this.cboRelayPanel.Size = new System.Drawing.Size(216, 21);
            this.cboRelayPanel.TabIndex = 3;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 20);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(47, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Panel #:";
            // 
            // tpReader
            // 
            this.tpReader.Controls.Add(this.label25);
            this.tpReader.Controls.Add(this.checkBox2);
            this.tpReader.Controls.Add(this.label24);
            this.tpReader.Controls.Add(this.checkBox1);
            this.tpReader.Controls.Add(this.label23);
            this.tpReader.Controls.Add(this.cboReaderReader);
            this.tpReader.Controls.Add(this.cboReaderPanel);
            this.tpReader.Controls.Add(this.label22);
            this.tpReader.Location = new System.Drawing.Point(4, 22);
            this.tpReader.Name = "tpReader";
            this.tpReader.Padding = new System.Windows.Forms.Padding(3);
            this.tpReader.Size = new System.Drawing.Size(735, 362);
            this.tpReader.TabIndex = 4;
            this.tpReader.Text = "Reader Operation";
            this.tpReader.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(330, 48);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(46, 13);
            this.label25.TabIndex = 11;
            this.label25.Text = "Enabled";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(404, 47);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(15, 14);
            this.checkBox2.TabIndex = 10;
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(330, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(46, 13);
            this.label24.TabIndex = 9;
            this.label24.Text = "Enabled";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(404, 19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 48);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(45, 13);
            this.label23.TabIndex = 7;
            this.label23.Text = "Reader:";
            // 
            // cboReaderReader
            // 
            this.cboReaderReader.FormattingEnabled = true;
            this.cboReaderReader.Location = new System.Drawing.Point(82, 40);
            this.cboReaderReader.Name = "cboReaderReader";
            this.cboReaderReader.Size = new System.Drawing.Size(216, 21);
            this.cboReaderReader.TabIndex = 6;
            // 
            // cboReaderPanel
            // 
            this.cboReaderPanel.FormattingEnabled = true;
            this.cboReaderPanel.Location = new System.Drawing.Point(82, 12);
            this.cboReaderPanel.Name = "cboReaderPanel";
            this.cboReaderPanel.Size = new System.Drawing.Size(216, 21);
            this.cboReaderPanel.TabIndex = 5;
            this.cboReaderPanel.SelectedIndexChanged += new System.EventHandler(this.comboBox13_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 20);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(47, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Panel #:";
            // 
            // tpPanel
            // 
            this.tpPanel.Controls.Add(this.label27);
            this.tpPanel.Controls.Add(this.label26);
            this.tpPanel.Controls.Add(this.checkBox3);
            this.tpPanel.Controls.Add(this.cboPanelPanel);
            this.tpPanel.Location = new System.Drawing.Point(4, 22);
            this.tpPanel.Name = "tpPanel";
        }

        #endregion
    }
}
