/*
 * Builds the reader screen's tab pages and controls, pausing each control's layout before setting
 * properties, then hands the remaining setup to five follow-on methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using CardAccess.Settings;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace VelriRex.Configuration
{
    public partial class ReaderView : PluginGridTabBase
    {
        /// <summary>
        /// Order matters here: every control is created and paused before any property is set, and
        /// the Part2 to Part6 calls must run last.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab16 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab17 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab18 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab19 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab20 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab21 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab22 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab23 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab24 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            this.tpDoorControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboKeypadSettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.commonCode = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.seCommonCode = new System.Windows.Forms.NumericUpDown();
            this.lblCommonCodeSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.chkDisableDuress = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkKeypadEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cboCommonCodeSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.popTimezone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuShowTimeSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCardPinSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.cboCardPinSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblCommonCodeKS = new Infragistics.Win.Misc.UltraLabel();
            this.gboDoorControls = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkInsideDoorHandleWired = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkRemoteBypassLocksDoor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlWirelessControl = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbWirelessLocalLockdown = new System.Windows.Forms.RadioButton();
            this.rbWirelessContact = new System.Windows.Forms.RadioButton();
            this.rbWirelessNone = new System.Windows.Forms.RadioButton();
            this.rbWirelessBypass = new System.Windows.Forms.RadioButton();
            this.gbStandardControl = new System.Windows.Forms.Panel();
            this.lblDoorSensorInput = new Infragistics.Win.Misc.UltraLabel();
            this.lblBypassInput = new Infragistics.Win.Misc.UltraLabel();
            this.seDoorSensorInput = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.seBypassInput = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.seDoorStrikeRelay = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblDoorStrikeRelay = new Infragistics.Win.Misc.UltraLabel();
            this.cboDegradeModeTimeSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblDegradeModeTimeSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.cboFreeAccessTimeSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblFreeAccessTimeSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.cboCardOnlyTimeSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblCardOnlyTimeSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.tpOptions = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chkUseEmergencyAuxLEDBar = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlVehicleTag = new System.Windows.Forms.Panel();
            this.lblVehicleTag = new Infragistics.Win.Misc.UltraLabel();
            this.cboVehicleTag = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.gbOTL = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbOTLEnable = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbNever = new System.Windows.Forms.RadioButton();
            this.rbOneTime = new System.Windows.Forms.RadioButton();
            this.rbAlways = new System.Windows.Forms.RadioButton();
            this.cboOTLEnableSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblOTLEnableSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.lblMinutesRSOA = new Infragistics.Win.Misc.UltraLabel();
            this.seRepeatStillOpenAlert = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblRepeatStillOpenAlert = new Infragistics.Win.Misc.UltraLabel();
            this.lblsecondsSOD = new Infragistics.Win.Misc.UltraLabel();
            this.seStillOpenDelay = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblStillOpenDelay = new Infragistics.Win.Misc.UltraLabel();
            this.gboAPBControl = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlDurationUse = new System.Windows.Forms.Panel();
            this.lblMinutesDUT = new Infragistics.Win.Misc.UltraLabel();
            this.seDurationUseTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblDurationUseTime = new Infragistics.Win.Misc.UltraLabel();
            this.lblAPBExitArea = new Infragistics.Win.Misc.UltraLabel();
            this.cboAPBExitArea = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblAPBEntryArea = new Infragistics.Win.Misc.UltraLabel();
            this.cboAPBEntryArea = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.chkAPBViolateOverride = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblAPBType = new Infragistics.Win.Misc.UltraLabel();
            this.cboAPBType = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.gboDoors = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlIntrusionDelay = new System.Windows.Forms.Panel();
            this.lblsecondsID = new Infragistics.Win.Misc.UltraLabel();
            this.seIntrusionDelay = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblIntrusionDelay = new Infragistics.Win.Misc.UltraLabel();
            this.cboMinSec = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboTwoPersonReaderType = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.lblTwoPersonReaderType = new Infragistics.Win.Misc.UltraLabel();
            this.cboTimeAttendanceType = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.lblTimeAttendanceType = new Infragistics.Win.Misc.UltraLabel();
            this.cboLockControl = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.lblLockControl = new Infragistics.Win.Misc.UltraLabel();
            this.lblsecondsMBRT = new Infragistics.Win.Misc.UltraLabel();
            this.seMultiBadgeReadTimeout = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblMultiBadgeReadTimeout = new Infragistics.Win.Misc.UltraLabel();
            this.seDoorStrikeTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblDoorStrikeTime = new Infragistics.Win.Misc.UltraLabel();
            this.seShuntRelay = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblShuntRelay = new Infragistics.Win.Misc.UltraLabel();
            this.tpCategoryCounters = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chkCategory16 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory15 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory14 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory13 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory12 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory11 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory10 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory9 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory8 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory7 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory6 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory5 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory4 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory3 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCategory2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboCategoryFilter = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbBadgeMatchonAllCategories = new System.Windows.Forms.RadioButton();
            this.cboCategorySchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblEnableFilterBySchedule = new Infragistics.Win.Misc.UltraLabel();
            this.rbBadgeMatchonAnyCategories = new System.Windows.Forms.RadioButton();
            this.rbBadgeNoMatchonCategory = new System.Windows.Forms.RadioButton();
            this.chkCategory1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboCategoryCountControl = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbIncrementDenyCategoryCounter = new System.Windows.Forms.RadioButton();
            this.rbDecrementCategoryCounter = new System.Windows.Forms.RadioButton();
            this.rbIncrementCategoryCounter = new System.Windows.Forms.RadioButton();
            this.rbDoNotModifyCategoryCounter = new System.Windows.Forms.RadioButton();
            this.tpPriorities = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cboManualControlPrivilege = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.lblManualControlPrivilege = new Infragistics.Win.Misc.UltraLabel();
            this.gboMiscPriorities = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblValidAccess = new Infragistics.Win.Misc.UltraLabel();
            this.chkValidAccessReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.seValidAccessPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkValidAccessAck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblCommonCode = new Infragistics.Win.Misc.UltraLabel();
            this.chkCommonCodeReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.seCommonCodePriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkCommonCodeAck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblManualDoorControl = new Infragistics.Win.Misc.UltraLabel();
            this.chkManualDoorControlReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.seManualDoorControlPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkManualDoorControlAck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblFreeAccess = new Infragistics.Win.Misc.UltraLabel();
            this.chkFreeAccessReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.seFreeAccessPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkFreeAccessAck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblBypass = new Infragistics.Win.Misc.UltraLabel();
            this.chkBypassReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.seBypassPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkBypassAck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblEnableOperatorAcknowledge = new Infragistics.Win.Misc.UltraLabel();
            this.lblRequiresAlertResponseM = new Infragistics.Win.Misc.UltraLabel();
            this.lblPriorityM = new Infragistics.Win.Misc.UltraLabel();
            this.gboPrioritySettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlConsoleRelay = new System.Windows.Forms.Panel();
            this.lblActivateConsoleRelay = new Infragistics.Win.Misc.UltraLabel();
            this.chkOpenTooLongAct = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkForcedDoorAct = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkOtherDeniedAct = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAPBViolateAct = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkVoidBadgeAct = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTrackedBadgeAct = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDuressAct = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.seOtherDeniedPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkOtherDeniedReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblOtherDenied = new Infragistics.Win.Misc.UltraLabel();
            this.seAPBViolatePriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkAPBViolateReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblAPBViolate = new Infragistics.Win.Misc.UltraLabel();
            this.seVoidBadge = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkVoidBadgeReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblVoidBadge = new Infragistics.Win.Misc.UltraLabel();
            this.seTrackedBadge = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkTrackedBadgeReg = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblTrackedBadge = new Infragistics.Win.Misc.UltraLabel();
            this.seDuressPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkDuressReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblDuress = new Infragistics.Win.Misc.UltraLabel();
            this.seOpenTooLongPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkOpenTooLongReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblOpenTooLong = new Infragistics.Win.Misc.UltraLabel();
            this.lblRequiresAlertResponse = new Infragistics.Win.Misc.UltraLabel();
            this.lblPriority = new Infragistics.Win.Misc.UltraLabel();
            this.seForcedDoorPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkForcedDoorReq = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblForcedDoor = new Infragistics.Win.Misc.UltraLabel();
            this.tpElevatorAccess = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tcElevatorControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpRelayCallButtons = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboRelayCallButtons = new Infragistics.Win.Misc.UltraGroupBox();
            this.clbElevators = new System.Windows.Forms.CheckedListBox();
            this.grdAccessGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tpFloorAccess = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboFloors = new Infragistics.Win.Misc.UltraGroupBox();
            this.utElevators = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkDECReader = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkGenerateAlert = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cboElevServer = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.lblElevServer = new Infragistics.Win.Misc.UltraLabel();
            this.grdFloorAccessGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tpRemoteControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbTelratixAlarmPanelAreas = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkTelratix8 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTelratix4 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTelratix7 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTelratix6 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTelratix5 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTelratix3 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTelratix2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTelratix1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboCCTVActivationConditionRC = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboCCTVCommandName = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblCCTVCommandName = new Infragistics.Win.Misc.UltraLabel();
            this.chkBypassRC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkValidBadgeRC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkVoidBadgeRC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTrackedBadgeRC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblYesTrackedBadgeRC = new Infragistics.Win.Misc.UltraLabel();
            this.chkDuressRC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblYesDuressRC = new Infragistics.Win.Misc.UltraLabel();
            this.chkForcedDoorRC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblYesForcedDoorRC = new Infragistics.Win.Misc.UltraLabel();
            this.tpDVR = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboForceRecording = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboTimeSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblTimeSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.lblSeconds = new Infragistics.Win.Misc.UltraLabel();
            this.seRecordTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblRecordTime = new Infragistics.Win.Misc.UltraLabel();
            this.chkEnableDVRRecording = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.sePriorityTo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblPriorityTo = new Infragistics.Win.Misc.UltraLabel();
            this.sePriorityFrom = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblSetrec2 = new Infragistics.Win.Misc.UltraLabel();
            this.lblPriorityFrom = new Infragistics.Win.Misc.UltraLabel();
            this.lblPreEventandPost = new Infragistics.Win.Misc.UltraLabel();
            this.sePostEventTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblPostEventTime = new Infragistics.Win.Misc.UltraLabel();
            this.sePreEventTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblSetrec = new Infragistics.Win.Misc.UltraLabel();
            this.lblPreEventTime = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboDVRServerName = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblDVRServerName = new Infragistics.Win.Misc.UltraLabel();
            this.cboCamera = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblCamera = new Infragistics.Win.Misc.UltraLabel();
            this.gboPTZPresets = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboPresetNumber = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblPresetNumber = new Infragistics.Win.Misc.UltraLabel();
            this.chkPTZPresets = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tpMaps = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpLocation = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.txtRemarks = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtLocation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblRemarks = new Infragistics.Win.Misc.UltraLabel();
            this.lblLocation = new Infragistics.Win.Misc.UltraLabel();
            this.cboPanel = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblPanel = new Infragistics.Win.Misc.UltraLabel();
            this.lblReaderNo = new Infragistics.Win.Misc.UltraLabel();
            this.gboReaderType = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbWireless = new System.Windows.Forms.RadioButton();
            this.rbBadgeValidator = new System.Windows.Forms.RadioButton();
            this.rbElevator = new System.Windows.Forms.RadioButton();
            this.rbDoor = new System.Windows.Forms.RadioButton();
            this.cboAssigntoAccess = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblAssigntoAccessGrp = new Infragistics.Win.Misc.UltraLabel();
            this.chkNoTransactionforValid = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkReportAccessAfterOpen = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBypassUnlocks = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkReportBypass = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTimeScheduleViolateOverride = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.seReaderNumber = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.pnlAperio = new System.Windows.Forms.Panel();
            this.seLockAddress = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblLockAddr = new Infragistics.Win.Misc.UltraLabel();
            this.pnlGen1 = new System.Windows.Forms.Panel();
            this.chkEscortEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDisableArchitectBtn = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBadgeUseController = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlGen2 = new System.Windows.Forms.Panel();
            this.pnlDoubleTap = new System.Windows.Forms.Panel();
            this.chkDoubleTapMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDoubleReadUnlock = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlSound = new System.Windows.Forms.Panel();
            this.chkNoSound = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkLockSoundClickEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlPrivacyTimeout = new System.Windows.Forms.Panel();
            this.lblPrivacyTimeoutMinutes = new Infragistics.Win.Misc.UltraLabel();
            this.sePrivacyTimeout = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblPrivacyMaxTimeout = new Infragistics.Win.Misc.UltraLabel();
            this.chkPrivacyMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkToggleMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlShunt = new System.Windows.Forms.Panel();
            this.lblMaxShuntTimeSeconds = new Infragistics.Win.Misc.UltraLabel();
            this.seMaxShuntTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblMaxShuntTime = new Infragistics.Win.Misc.UltraLabel();
            this.chkAlarmShuntReader = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblBluetoothMac = new Infragistics.Win.Misc.UltraLabel();
            this.txtBluetoothMac = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).BeginInit();
            this.tpDoorControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboKeypadSettings)).BeginInit();
            this.gboKeypadSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCommonCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableDuress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeypadEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCommonCodeSchedule)).BeginInit();
            this.popTimezone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCardPinSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboDoorControls)).BeginInit();
            this.gboDoorControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsideDoorHandleWired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoteBypassLocksDoor)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWirelessControl)).BeginInit();
            this.pnlWirelessControl.SuspendLayout();
            this.gbStandardControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seDoorSensorInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBypassInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDoorStrikeRelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDegradeModeTimeSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFreeAccessTimeSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCardOnlyTimeSchedule)).BeginInit();
            this.tpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseEmergencyAuxLEDBar)).BeginInit();
            this.pnlVehicleTag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboVehicleTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOTL)).BeginInit();
            this.gbOTL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOTLEnable)).BeginInit();
            this.gbOTLEnable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOTLEnableSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRepeatStillOpenAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seStillOpenDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboAPBControl)).BeginInit();
            this.gboAPBControl.SuspendLayout();
            this.pnlDurationUse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seDurationUseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAPBExitArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAPBEntryArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAPBViolateOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAPBType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboDoors)).BeginInit();
            this.gboDoors.SuspendLayout();
            this.pnlIntrusionDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seIntrusionDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMinSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTwoPersonReaderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeAttendanceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLockControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMultiBadgeReadTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDoorStrikeTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seShuntRelay)).BeginInit();
            this.tpCategoryCounters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboCategoryFilter)).BeginInit();
            this.gboCategoryFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategorySchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboCategoryCountControl)).BeginInit();
            this.gboCategoryCountControl.SuspendLayout();
            this.tpPriorities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboManualControlPrivilege)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboMiscPriorities)).BeginInit();
            this.gboMiscPriorities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkValidAccessReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seValidAccessPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkValidAccessAck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCommonCodeReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCommonCodePriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCommonCodeAck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManualDoorControlReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seManualDoorControlPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManualDoorControlAck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeAccessReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFreeAccessPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeAccessAck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBypassReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBypassPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBypassAck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboPrioritySettings)).BeginInit();
            this.gboPrioritySettings.SuspendLayout();
            this.pnlConsoleRelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenTooLongAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForcedDoorAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherDeniedAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAPBViolateAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoidBadgeAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTrackedBadgeAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDuressAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seOtherDeniedPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherDeniedReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAPBViolatePriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAPBViolateReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seVoidBadge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoidBadgeReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTrackedBadge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTrackedBadgeReg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDuressPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDuressReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seOpenTooLongPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenTooLongReq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seForcedDoorPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForcedDoorReq)).BeginInit();
            this.tpElevatorAccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcElevatorControl)).BeginInit();
            this.tcElevatorControl.SuspendLayout();
            this.tpRelayCallButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboRelayCallButtons)).BeginInit();
            this.gboRelayCallButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccessGroups)).BeginInit();
            this.tpFloorAccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboFloors)).BeginInit();
            this.gboFloors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utElevators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDECReader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGenerateAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboElevServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFloorAccessGroups)).BeginInit();
            this.tpRemoteControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbTelratixAlarmPanelAreas)).BeginInit();
            this.gbTelratixAlarmPanelAreas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboCCTVActivationConditionRC)).BeginInit();
            this.gboCCTVActivationConditionRC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCCTVCommandName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBypassRC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkValidBadgeRC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoidBadgeRC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTrackedBadgeRC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDuressRC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForcedDoorRC)).BeginInit();
            this.tpDVR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboForceRecording)).BeginInit();
            this.gboForceRecording.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableDVRRecording)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sePriorityTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePriorityFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePostEventTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePreEventTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDVRServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboPTZPresets)).BeginInit();
            this.gboPTZPresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPresetNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPTZPresets)).BeginInit();
            this.tpLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboReaderType)).BeginInit();
            this.gboReaderType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAssigntoAccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoTransactionforValid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReportAccessAfterOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBypassUnlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReportBypass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeScheduleViolateOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seReaderNumber)).BeginInit();
            this.pnlAperio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seLockAddress)).BeginInit();
            this.pnlGen1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEscortEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableArchitectBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeUseController)).BeginInit();
            this.pnlGen2.SuspendLayout();
            this.pnlDoubleTap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDoubleTapMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDoubleReadUnlock)).BeginInit();
            this.pnlSound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLockSoundClickEnabled)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlPrivacyTimeout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sePrivacyTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrivacyMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkToggleMode)).BeginInit();
            this.pnlShunt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxShuntTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlarmShuntReader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBluetoothMac)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Margin = new System.Windows.Forms.Padding(4);
            this.pnlTop.Size = new System.Drawing.Size(865, 28);
            this.pnlTop.TabIndex = 1;
            // 
            // txtDeviceName
            // 
            ((Infragistics.Win.UltraWinEditors.TextEditorControlBase)(this.txtDeviceName)).Margin = new System.Windows.Forms.Padding(4);
            this.fieldSecurityComponent.SetSecurityKey(this.txtDeviceName, "Device Name");
            this.txtDeviceName.TabIndex = 3;
            // 
            // fieldSecurityComponent
            // 
            this.fieldSecurityComponent.SetSecurityKey(this.lblDeviceName, "Device Name");
            // 
            // scMain
            // 
            this.scMain.Margin = new System.Windows.Forms.Padding(2);
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.checkBox1);
            this.scMain.Size = new System.Drawing.Size(865, 652);
            this.scMain.SplitterDistance = 235;
            this.scMain.SplitterWidth = 3;
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance6.BackColor = System.Drawing.Color.White;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance6;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance7.FontData.Name = "Arial";
            appearance7.FontData.SizeInPoints = 9F;
            appearance7.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance8.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance8;
            appearance9.FontData.SizeInPoints = 9F;
            appearance9.ForeColorDisabled = System.Drawing.Color.Black;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance9;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Margin = new System.Windows.Forms.Padding(2);
            this.caGrid.Size = new System.Drawing.Size(865, 235);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Location = new System.Drawing.Point(0, 28);
            this.pnlCenter.Margin = new System.Windows.Forms.Padding(5);
            this.pnlCenter.Size = new System.Drawing.Size(865, 386);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpPriorities);
            this.tcMain.Controls.Add(this.tpDoorControl);
            this.tcMain.Controls.Add(this.tpOptions);
            this.tcMain.Controls.Add(this.tpCategoryCounters);
            this.tcMain.Controls.Add(this.tpRemoteControl);
            this.tcMain.Controls.Add(this.tpElevatorAccess);
            this.tcMain.Controls.Add(this.tpLocation);
            this.tcMain.Controls.Add(this.tpDVR);
            this.tcMain.Controls.Add(this.tpMaps);
            this.tcMain.Margin = new System.Windows.Forms.Padding(5);
            this.tcMain.Size = new System.Drawing.Size(865, 386);
            this.tcMain.TabIndex = 2;
            this.tcMain.TabPageMargins.ForceSerialization = true;
            ultraTab16.TabPage = this.tpDoorControl;
            ultraTab16.Text = "Door Control";
            ultraTab17.TabPage = this.tpOptions;
            ultraTab17.Text = "Options";
            ultraTab18.TabPage = this.tpCategoryCounters;
            ultraTab18.Text = "Category Counters";
            ultraTab19.TabPage = this.tpPriorities;
            ultraTab19.Text = "Priorities";
            ultraTab20.TabPage = this.tpElevatorAccess;
            ultraTab20.Text = "Elevator Access";
            ultraTab21.TabPage = this.tpRemoteControl;
            ultraTab21.Text = "Remote Control";
            ultraTab21.Visible = false;
            ultraTab22.TabPage = this.tpDVR;
            ultraTab22.Text = "DVR";
            ultraTab22.Visible = false;
            ultraTab23.TabPage = this.tpMaps;
            ultraTab23.Text = "Maps";
            ultraTab24.TabPage = this.tpLocation;
            ultraTab24.Text = "Location / Remarks";
            this.tcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab16,
            ultraTab17,
            ultraTab18,
            ultraTab19,
            ultraTab20,
            ultraTab21,
            ultraTab22,
            ultraTab23,
            ultraTab24});
            this.tcMain.Controls.SetChildIndex(this.tpMaps, 0);
            this.tcMain.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            this.tcMain.Controls.SetChildIndex(this.tpDVR, 0);
            this.tcMain.Controls.SetChildIndex(this.tpLocation, 0);
            this.tcMain.Controls.SetChildIndex(this.tpElevatorAccess, 0);
            this.tcMain.Controls.SetChildIndex(this.tpRemoteControl, 0);
            this.tcMain.Controls.SetChildIndex(this.tpCategoryCounters, 0);
            this.tcMain.Controls.SetChildIndex(this.tpOptions, 0);
            this.tcMain.Controls.SetChildIndex(this.tpDoorControl, 0);
            this.tcMain.Controls.SetChildIndex(this.tpPriorities, 0);
            this.tcMain.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(5);
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(861, 360);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtBluetoothMac);
            this.tpGeneral.Controls.Add(this.lblBluetoothMac);
            this.tpGeneral.Controls.Add(this.chkBadgeUseController);
            this.tpGeneral.Controls.Add(this.panel2);
            this.tpGeneral.Controls.Add(this.pnlAperio);
            this.tpGeneral.Controls.Add(this.seReaderNumber);
            this.tpGeneral.Controls.Add(this.chkTimeScheduleViolateOverride);
            this.tpGeneral.Controls.Add(this.chkNoTransactionforValid);
            this.tpGeneral.Controls.Add(this.chkReportAccessAfterOpen);
            this.tpGeneral.Controls.Add(this.chkBypassUnlocks);
            this.tpGeneral.Controls.Add(this.chkReportBypass);
            this.tpGeneral.Controls.Add(this.chkEnabled);
            this.tpGeneral.Controls.Add(this.cboAssigntoAccess);
            this.tpGeneral.Controls.Add(this.lblAssigntoAccessGrp);
            this.tpGeneral.Controls.Add(this.gboReaderType);
            this.tpGeneral.Controls.Add(this.lblReaderNo);
            this.tpGeneral.Controls.Add(this.cboPanel);
            this.tpGeneral.Controls.Add(this.lblPanel);
            this.tpGeneral.Margin = new System.Windows.Forms.Padding(5);
            this.tpGeneral.Size = new System.Drawing.Size(861, 360);
            // 
            // lblLastUpdate
            // 
            this.lblLastUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.lblLastUpdate.Size = new System.Drawing.Size(144, 17);
            // 
            // lblCount
            // 
            this.lblCount.Margin = new System.Windows.Forms.Padding(2);
            // 
            // lblUserScrn
            // 
            this.lblUserScrn.Margin = new System.Windows.Forms.Padding(4);
            this.lblUserScrn.Size = new System.Drawing.Size(5, 17);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            // 
            // tpDoorControl
            // 
            this.tpDoorControl.AutoScroll = true;
            this.tpDoorControl.Controls.Add(this.gboKeypadSettings);
            this.tpDoorControl.Controls.Add(this.gboDoorControls);
            this.tpDoorControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tpDoorControl.Name = "tpDoorControl";
            this.tpDoorControl.Size = new System.Drawing.Size(861, 360);
            // 
            // gboKeypadSettings
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            this.gboKeypadSettings.Appearance = appearance18;
            this.gboKeypadSettings.Controls.Add(this.commonCode);
            this.gboKeypadSettings.Controls.Add(this.seCommonCode);
            this.gboKeypadSettings.Controls.Add(this.lblCommonCodeSchedule);
            this.gboKeypadSettings.Controls.Add(this.chkDisableDuress);
            this.gboKeypadSettings.Controls.Add(this.chkKeypadEnabled);
            this.gboKeypadSettings.Controls.Add(this.cboCommonCodeSchedule);
            this.gboKeypadSettings.Controls.Add(this.lblCardPinSchedule);
            this.gboKeypadSettings.Controls.Add(this.cboCardPinSchedule);
            this.gboKeypadSettings.Controls.Add(this.lblCommonCodeKS);
            this.gboKeypadSettings.Location = new System.Drawing.Point(288, 3);
            this.gboKeypadSettings.Name = "gboKeypadSettings";
            this.fieldSecurityComponent.SetSecurityKey(this.gboKeypadSettings, "Keypad Settings");
            this.gboKeypadSettings.Size = new System.Drawing.Size(395, 161);
            this.gboKeypadSettings.TabIndex = 226;
            this.gboKeypadSettings.Text = "Keypad Settings";
            // 
            // commonCode
            // 
            this.commonCode.Location = new System.Drawing.Point(185, 69);
            this.commonCode.MaxLength = 4;
            this.commonCode.Name = "commonCode";
            this.commonCode.NullText = "0";
            this.fieldSecurityComponent.SetSecurityKey(this.commonCode, "Common Code");
            this.commonCode.Size = new System.Drawing.Size(83, 21);
            this.commonCode.TabIndex = 25;
            this.commonCode.Text = "0";
            this.commonCode.ValueChanged += new System.EventHandler(this.commonCode_ValueChanged);
            this.commonCode.TextChanged += new System.EventHandler(this.commonCode_TextChanged);
            this.commonCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.commonCode_KeyDown);
            this.commonCode.Leave += new System.EventHandler(this.commonCode_Leave);
            // 
            // seCommonCode
            // 
            this.seCommonCode.Hexadecimal = true;
            this.seCommonCode.Location = new System.Drawing.Point(274, 69);
            this.seCommonCode.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.seCommonCode.Name = "seCommonCode";
            this.seCommonCode.Size = new System.Drawing.Size(74, 20);
            this.seCommonCode.TabIndex = 26;
            this.seCommonCode.Visible = false;
            this.seCommonCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.seCommonCode_KeyDown);
            // 
            // lblCommonCodeSchedule
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.lblCommonCodeSchedule.Appearance = appearance19;
            this.lblCommonCodeSchedule.Location = new System.Drawing.Point(10, 124);
            this.lblCommonCodeSchedule.Name = "lblCommonCodeSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCommonCodeSchedule, "Common Code Schedule");
            this.lblCommonCodeSchedule.Size = new System.Drawing.Size(169, 20);
            this.lblCommonCodeSchedule.TabIndex = 0;
            this.lblCommonCodeSchedule.Text = "Common Code Schedule";
            // 
            // chkDisableDuress
            // 
            this.chkDisableDuress.BackColor = System.Drawing.Color.Transparent;
            this.chkDisableDuress.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDisableDuress.Location = new System.Drawing.Point(6, 45);
            this.chkDisableDuress.Name = "chkDisableDuress";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDisableDuress, "Disable Duress");
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}
