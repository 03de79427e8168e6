using System.Windows.Forms;

namespace VelriRex.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using VelriRex.Plugin.Common;
    using VelriRex.Plugin.ControlLibrary;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinTabControl;

    public partial class InputView : PluginGridTabBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            this.tpCategoryCounters = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cboCategoryReader = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.popTimezone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuShowTimeSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.InvisibleCategoryHolder = new System.Windows.Forms.NumericUpDown();
            this.cboCategorySchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblEnableFilterBySchedule = new Infragistics.Win.Misc.UltraLabel();
            this.rbDecrementCategoryCounter = new System.Windows.Forms.RadioButton();
            this.rbIncrementCategoryCounter = new System.Windows.Forms.RadioButton();
            this.rbIncrementDenyCategoryCounter = new System.Windows.Forms.RadioButton();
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
            this.chkCategory1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblReader = new Infragistics.Win.Misc.UltraLabel();
            this.rbNotUsed = new System.Windows.Forms.RadioButton();
            this.tpCCTV = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboReturnToNormalCondition = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboCCTVCommandNameNorm = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.lblCCTVCommandNameNorm = new Infragistics.Win.Misc.UltraLabel();
            this.seDelayNorm = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblDelayNorm = new Infragistics.Win.Misc.UltraLabel();
            this.chkTakeCCTVSnapshotNorm = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboAbnormalCondition = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboCCTVCommandNameAbn = new VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor();
            this.lblCCTVCommandNameAbn = new Infragistics.Win.Misc.UltraLabel();
            this.seDelayAbn = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblDelayAbn = new Infragistics.Win.Misc.UltraLabel();
            this.chkTakeCCTVSnapshot = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblPleaseNote = new Infragistics.Win.Misc.UltraLabel();
            this.btnAssignasthisPC = new Infragistics.Win.Misc.UltraButton();
            this.lblSmartViewWorkStation = new Infragistics.Win.Misc.UltraLabel();
            this.txtSmartViewWorkStation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.chkEnabledCCTV = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tpRemoteControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboReturntoNormalConditionRC = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboCommandNameNorm = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblCommandNameNorm = new Infragistics.Win.Misc.UltraLabel();
            this.gboAbnormalConditionRC = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboCommandNameAbn = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblCommandNameAbn = new Infragistics.Win.Misc.UltraLabel();
            this.chkEnabledRC = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tpDVR = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbDVRForcedRecording = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboTimeSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblTimeSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.lblSeconds = new Infragistics.Win.Misc.UltraLabel();
            this.seRecordTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblRecordTime = new Infragistics.Win.Misc.UltraLabel();
            this.chkEnableDVRRecording = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboEventType = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblEventType = new Infragistics.Win.Misc.UltraLabel();
            this.lblSetVideo2 = new Infragistics.Win.Misc.UltraLabel();
            this.lblPreEventandPost = new Infragistics.Win.Misc.UltraLabel();
            this.sePostEventTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblPostEventTime = new Infragistics.Win.Misc.UltraLabel();
            this.sePreEventTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblSetVideo = new Infragistics.Win.Misc.UltraLabel();
            this.lblPreEventTime = new Infragistics.Win.Misc.UltraLabel();
            this.gbDVRPTZPreset = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboPresetNumber = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblPresetNumber = new Infragistics.Win.Misc.UltraLabel();
            this.chkPTZPresets = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboDVRServerName = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblDVRServerName = new Infragistics.Win.Misc.UltraLabel();
            this.cboCamera = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblCamera = new Infragistics.Win.Misc.UltraLabel();
            this.tpMap = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpMaps = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpLocation = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.txtRemarks = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtLocation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblRemarks = new Infragistics.Win.Misc.UltraLabel();
            this.lblLocation = new Infragistics.Win.Misc.UltraLabel();
            this.seInputNumber = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblInputNo = new Infragistics.Win.Misc.UltraLabel();
            this.cboPanel = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblPanel = new Infragistics.Win.Misc.UltraLabel();
            this.cboEnableSchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblEnableSchedule = new Infragistics.Win.Misc.UltraLabel();
            this.gboAlerts = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboMinSec = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblAlarmResetMinutes = new Infragistics.Win.Misc.UltraLabel();
            this.lblMinutes = new Infragistics.Win.Misc.UltraLabel();
            this.cboLimitBySchedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblLimitBySchedule = new Infragistics.Win.Misc.UltraLabel();
            this.seRepeatIntervalLimit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblRepeatIntervalLimit = new Infragistics.Win.Misc.UltraLabel();
            this.seAlertPriority = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblAlertPriority = new Infragistics.Win.Misc.UltraLabel();
            this.seAlertResetTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblAlertResetTime = new Infragistics.Win.Misc.UltraLabel();
            this.seAlertDelayTime = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblAlertDelayTime = new Infragistics.Win.Misc.UltraLabel();
            this.chkResponseRequired = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkNoAlertReporting = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDialuponNormal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDialuponAbnormal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkActivateConsole = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkSupervised = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkNormalOpen = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkFireCutout = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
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
            this.tpCategoryCounters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategoryReader)).BeginInit();
            this.popTimezone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InvisibleCategoryHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategorySchedule)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory1)).BeginInit();
            this.tpCCTV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboReturnToNormalCondition)).BeginInit();
            this.gboReturnToNormalCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCCTVCommandNameNorm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDelayNorm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTakeCCTVSnapshotNorm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboAbnormalCondition)).BeginInit();
            this.gboAbnormalCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCCTVCommandNameAbn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDelayAbn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTakeCCTVSnapshot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmartViewWorkStation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabledCCTV)).BeginInit();
            this.tpRemoteControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboReturntoNormalConditionRC)).BeginInit();
            this.gboReturntoNormalConditionRC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCommandNameNorm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboAbnormalConditionRC)).BeginInit();
            this.gboAbnormalConditionRC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCommandNameAbn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabledRC)).BeginInit();
            this.tpDVR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDVRForcedRecording)).BeginInit();
            this.gbDVRForcedRecording.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableDVRRecording)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePostEventTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePreEventTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDVRPTZPreset)).BeginInit();
            this.gbDVRPTZPreset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPresetNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPTZPresets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDVRServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCamera)).BeginInit();
            this.tpLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seInputNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEnableSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboAlerts)).BeginInit();
            this.gboAlerts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboMinSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLimitBySchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRepeatIntervalLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAlertPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAlertResetTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAlertDelayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResponseRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoAlertReporting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDialuponNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDialuponAbnormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkActivateConsole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSupervised)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNormalOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFireCutout)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(849, 28);
            this.pnlTop.TabIndex = 1;
            // 
            // txtDeviceName
            // 
            this.fieldSecurityComponent.SetSecurityKey(this.txtDeviceName, "Device Name");
            this.txtDeviceName.TabIndex = 3;
            // 
            // lblDeviceName
            // 
            this.fieldSecurityComponent.SetSecurityKey(this.lblDeviceName, "Device Name");
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(849, 591);
            this.scMain.SplitterDistance = 227;
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance2;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance5.FontData.BoldAsString = "True";
            appearance5.FontData.Name = "Arial";
            appearance5.FontData.SizeInPoints = 9F;
            appearance5.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance5;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance3.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance3;
            appearance4.FontData.SizeInPoints = 9F;
            appearance4.ForeColorDisabled = System.Drawing.Color.Black;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance4;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Size = new System.Drawing.Size(849, 227);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Location = new System.Drawing.Point(0, 28);
            this.pnlCenter.Size = new System.Drawing.Size(849, 332);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpCCTV);
            this.tcMain.Controls.Add(this.tpRemoteControl);
            this.tcMain.Controls.Add(this.tpMap);
            this.tcMain.Controls.Add(this.tpLocation);
            this.tcMain.Controls.Add(this.tpDVR);
            this.tcMain.Controls.Add(this.tpCategoryCounters);
            this.tcMain.Controls.Add(this.tpMaps);
            this.tcMain.Size = new System.Drawing.Size(849, 332);
            this.tcMain.TabIndex = 2;
            this.tcMain.TabPageMargins.ForceSerialization = true;
            ultraTab1.TabPage = this.tpCategoryCounters;
            ultraTab1.Text = "Category Count Control";
            ultraTab2.TabPage = this.tpCCTV;
            ultraTab2.Text = "CCTV";
            ultraTab3.TabPage = this.tpRemoteControl;
            ultraTab3.Text = "Remote Control";
            ultraTab4.TabPage = this.tpDVR;
            ultraTab4.Text = "DVR";
            ultraTab5.TabPage = this.tpMap;
            ultraTab5.Text = "Map";
            ultraTab6.TabPage = this.tpMaps;
            ultraTab6.Text = "Maps";
            ultraTab7.TabPage = this.tpLocation;
            ultraTab7.Text = "Location / Remarks";
            this.tcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7});
            this.tcMain.Controls.SetChildIndex(this.tpMaps, 0);
            this.tcMain.Controls.SetChildIndex(this.tpCategoryCounters, 0);
            this.tcMain.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            this.tcMain.Controls.SetChildIndex(this.tpDVR, 0);
            this.tcMain.Controls.SetChildIndex(this.tpLocation, 0);
            this.tcMain.Controls.SetChildIndex(this.tpMap, 0);
            this.tcMain.Controls.SetChildIndex(this.tpRemoteControl, 0);
            this.tcMain.Controls.SetChildIndex(this.tpCCTV, 0);
            this.tcMain.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(845, 306);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkFireCutout);
            this.tpGeneral.Controls.Add(this.chkDialuponNormal);
            this.tpGeneral.Controls.Add(this.chkDialuponAbnormal);
            this.tpGeneral.Controls.Add(this.chkActivateConsole);
            this.tpGeneral.Controls.Add(this.chkSupervised);
            this.tpGeneral.Controls.Add(this.chkNormalOpen);
            this.tpGeneral.Controls.Add(this.gboAlerts);
            this.tpGeneral.Controls.Add(this.cboEnableSchedule);
            this.tpGeneral.Controls.Add(this.lblEnableSchedule);
            this.tpGeneral.Controls.Add(this.seInputNumber);
            this.tpGeneral.Controls.Add(this.chkEnabled);
            this.tpGeneral.Controls.Add(this.lblInputNo);
            this.tpGeneral.Controls.Add(this.cboPanel);
            this.tpGeneral.Controls.Add(this.lblPanel);
            this.tpGeneral.Size = new System.Drawing.Size(845, 306);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            // 
            // tpCategoryCounters
            // 
            this.tpCategoryCounters.Controls.Add(this.cboCategoryReader);
            this.tpCategoryCounters.Controls.Add(this.InvisibleCategoryHolder);
            this.tpCategoryCounters.Controls.Add(this.cboCategorySchedule);
            this.tpCategoryCounters.Controls.Add(this.lblEnableFilterBySchedule);
            this.tpCategoryCounters.Controls.Add(this.rbDecrementCategoryCounter);
            this.tpCategoryCounters.Controls.Add(this.rbIncrementCategoryCounter);
            this.tpCategoryCounters.Controls.Add(this.rbIncrementDenyCategoryCounter);
            this.tpCategoryCounters.Controls.Add(this.chkCategory16);
            this.tpCategoryCounters.Controls.Add(this.chkCategory15);
            this.tpCategoryCounters.Controls.Add(this.chkCategory14);
            this.tpCategoryCounters.Controls.Add(this.chkCategory13);
            this.tpCategoryCounters.Controls.Add(this.chkCategory12);
            this.tpCategoryCounters.Controls.Add(this.chkCategory11);
            this.tpCategoryCounters.Controls.Add(this.chkCategory10);
            this.tpCategoryCounters.Controls.Add(this.chkCategory9);
            this.tpCategoryCounters.Controls.Add(this.chkCategory8);
            this.tpCategoryCounters.Controls.Add(this.chkCategory7);
            this.tpCategoryCounters.Controls.Add(this.chkCategory6);
            this.tpCategoryCounters.Controls.Add(this.chkCategory5);
            this.tpCategoryCounters.Controls.Add(this.chkCategory4);
            this.tpCategoryCounters.Controls.Add(this.chkCategory3);
            this.tpCategoryCounters.Controls.Add(this.chkCategory2);
            this.tpCategoryCounters.Controls.Add(this.chkCategory1);
            this.tpCategoryCounters.Controls.Add(this.lblReader);
            this.tpCategoryCounters.Controls.Add(this.rbNotUsed);
            this.tpCategoryCounters.Location = new System.Drawing.Point(-10000, -10000);
            this.tpCategoryCounters.Name = "tpCategoryCounters";
            this.tpCategoryCounters.Size = new System.Drawing.Size(845, 306);
            // 
            // cboCategoryReader
            // 
            this.cboCategoryReader.ContextMenuStrip = this.popTimezone;
            this.cboCategoryReader.CustomPartitioning = false;
            this.cboCategoryReader.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCategoryReader.DtLookup = null;
            this.cboCategoryReader.IncCount = false;
            this.cboCategoryReader.Location = new System.Drawing.Point(448, 25);
            this.cboCategoryReader.LookUpQuery = null;
            this.cboCategoryReader.Name = "cboCategoryReader";
            this.cboCategoryReader.NoCaching = false;
            this.cboCategoryReader.PageSize = 10;
            this.cboCategoryReader.ParamList = null;
            this.cboCategoryReader.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboCategoryReader, "Category Reader");
            this.cboCategoryReader.SetInLoading = null;
            this.cboCategoryReader.Size = new System.Drawing.Size(284, 21);
            this.cboCategoryReader.TabIndex = 72;
            this.cboCategoryReader.ValueChanged += new System.EventHandler(this.cboCategoryReader_ValueChanged);
            // 
            // popTimezone
            // 
            this.popTimezone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowTimeSchedule});
            this.popTimezone.Name = "contextMenuStrip1";
            this.popTimezone.Size = new System.Drawing.Size(185, 26);
            // 
            // mnuShowTimeSchedule
            // 
            this.mnuShowTimeSchedule.Name = "mnuShowTimeSchedule";
            this.mnuShowTimeSchedule.Size = new System.Drawing.Size(184, 22);
            this.mnuShowTimeSchedule.Text = "Show Time Schedule";
            this.mnuShowTimeSchedule.Click += new System.EventHandler(this.mnuShowTimeSchedule_Click);
            // 
            // InvisibleCategoryHolder
            // 
            this.InvisibleCategoryHolder.Location = new System.Drawing.Point(580, 256);
            this.InvisibleCategoryHolder.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.InvisibleCategoryHolder.Name = "InvisibleCategoryHolder";
            this.InvisibleCategoryHolder.Size = new System.Drawing.Size(120, 20);
            this.InvisibleCategoryHolder.TabIndex = 27;
            this.InvisibleCategoryHolder.Visible = false;
            // 
            // cboCategorySchedule
            // 
            this.cboCategorySchedule.ContextMenuStrip = this.popTimezone;
            this.cboCategorySchedule.CustomPartitioning = false;
            this.cboCategorySchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCategorySchedule.DtLookup = null;
            this.cboCategorySchedule.IncCount = false;
            this.cboCategorySchedule.Location = new System.Drawing.Point(448, 60);
            this.cboCategorySchedule.LookUpQuery = null;
            this.cboCategorySchedule.Name = "cboCategorySchedule";
            this.cboCategorySchedule.NoCaching = false;
            this.cboCategorySchedule.PageSize = 10;
            this.cboCategorySchedule.ParamList = null;
            this.cboCategorySchedule.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboCategorySchedule, "Enable by Schedule");
            this.cboCategorySchedule.SetInLoading = null;
            this.cboCategorySchedule.Size = new System.Drawing.Size(284, 21);
            this.cboCategorySchedule.TabIndex = 9;
            // 
            // lblEnableFilterBySchedule
            // 
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.lblEnableFilterBySchedule.Appearance = appearance26;
            this.lblEnableFilterBySchedule.Location = new System.Drawing.Point(294, 63);
            this.lblEnableFilterBySchedule.Name = "lblEnableFilterBySchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEnableFilterBySchedule, "Enable by Schedule");
            this.lblEnableFilterBySchedule.Size = new System.Drawing.Size(151, 14);
            this.lblEnableFilterBySchedule.TabIndex = 71;
            this.lblEnableFilterBySchedule.Text = "Enable By Time Schedule";
            // 
            // rbDecrementCategoryCounter
            // 
            this.rbDecrementCategoryCounter.BackColor = System.Drawing.Color.Transparent;
            this.rbDecrementCategoryCounter.Location = new System.Drawing.Point(35, 72);
            this.rbDecrementCategoryCounter.Name = "rbDecrementCategoryCounter";
            this.fieldSecurityComponent.SetSecurityKey(this.rbDecrementCategoryCounter, "Decrement Category Counter");
            this.rbDecrementCategoryCounter.Size = new System.Drawing.Size(201, 17);
            this.rbDecrementCategoryCounter.TabIndex = 6;
            this.rbDecrementCategoryCounter.Text = "Decrement Category Counter";
            this.rbDecrementCategoryCounter.UseVisualStyleBackColor = false;
            // 
            // rbIncrementCategoryCounter
            // 
            this.rbIncrementCategoryCounter.BackColor = System.Drawing.Color.Transparent;
            this.rbIncrementCategoryCounter.Location = new System.Drawing.Point(35, 49);
            this.rbIncrementCategoryCounter.Name = "rbIncrementCategoryCounter";
            this.fieldSecurityComponent.SetSecurityKey(this.rbIncrementCategoryCounter, "Increment Category Counter");
            this.rbIncrementCategoryCounter.Size = new System.Drawing.Size(201, 17);
            this.rbIncrementCategoryCounter.TabIndex = 5;
            this.rbIncrementCategoryCounter.Text = "Increment Category Counter";
            this.rbIncrementCategoryCounter.UseVisualStyleBackColor = false;
            // 
            // rbIncrementDenyCategoryCounter
            // 
            this.rbIncrementDenyCategoryCounter.BackColor = System.Drawing.Color.Transparent;
            this.rbIncrementDenyCategoryCounter.Location = new System.Drawing.Point(35, 96);
            this.rbIncrementDenyCategoryCounter.Name = "rbIncrementDenyCategoryCounter";
            this.rbIncrementDenyCategoryCounter.Size = new System.Drawing.Size(201, 17);
            this.rbIncrementDenyCategoryCounter.TabIndex = 7;
            this.rbIncrementDenyCategoryCounter.Text = "Increment && Deny After High Setpoint";
            this.rbIncrementDenyCategoryCounter.UseVisualStyleBackColor = false;
            this.rbIncrementDenyCategoryCounter.Visible = false;
            // 
            // chkCategory16
            // 
            this.chkCategory16.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory16.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory16.Location = new System.Drawing.Point(622, 221);
            this.chkCategory16.Name = "chkCategory16";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory16, "Category 16");
            this.chkCategory16.Size = new System.Drawing.Size(190, 20);
            this.chkCategory16.TabIndex = 26;
            this.chkCategory16.Text = "Category 16 2-Man";
            // 
            // chkCategory15
            // 
            this.chkCategory15.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory15.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory15.Location = new System.Drawing.Point(622, 195);
            this.chkCategory15.Name = "chkCategory15";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory15, "Category 15");
            this.chkCategory15.Size = new System.Drawing.Size(190, 20);
            this.chkCategory15.TabIndex = 25;
            this.chkCategory15.Text = "Category 15";
            // 
            // chkCategory14
            // 
            this.chkCategory14.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory14.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory14.Location = new System.Drawing.Point(622, 169);
            this.chkCategory14.Name = "chkCategory14";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory14, "Category 14");
            this.chkCategory14.Size = new System.Drawing.Size(190, 20);
            this.chkCategory14.TabIndex = 24;
            this.chkCategory14.Text = "Category 14";
            // 
            // chkCategory13
            // 
            this.chkCategory13.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory13.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory13.Location = new System.Drawing.Point(622, 143);
            this.chkCategory13.Name = "chkCategory13";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory13, "Category 13");
            this.chkCategory13.Size = new System.Drawing.Size(190, 20);
            this.chkCategory13.TabIndex = 23;
            this.chkCategory13.Text = "Category 13";
            // 
            // chkCategory12
            // 
            this.chkCategory12.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory12.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory12.Location = new System.Drawing.Point(426, 221);
            this.chkCategory12.Name = "chkCategory12";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory12, "Category 12");
            this.chkCategory12.Size = new System.Drawing.Size(190, 20);
            this.chkCategory12.TabIndex = 22;
            this.chkCategory12.Text = "Category 12";
            // 
            // chkCategory11
            // 
            this.chkCategory11.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory11.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory11.Location = new System.Drawing.Point(426, 195);
            this.chkCategory11.Name = "chkCategory11";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory11, "Category 11");
            this.chkCategory11.Size = new System.Drawing.Size(190, 20);
            this.chkCategory11.TabIndex = 21;
            this.chkCategory11.Text = "Category 11";
            // 
            // chkCategory10
            // 
            this.chkCategory10.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory10.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory10.Location = new System.Drawing.Point(426, 169);
            this.chkCategory10.Name = "chkCategory10";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory10, "Category 10");
            this.chkCategory10.Size = new System.Drawing.Size(190, 20);
            this.chkCategory10.TabIndex = 20;
            this.chkCategory10.Text = "Category 10";
            // 
            // chkCategory9
            // 
            this.chkCategory9.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory9.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory9.Location = new System.Drawing.Point(426, 143);
            this.chkCategory9.Name = "chkCategory9";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory9, "Category 9");
            this.chkCategory9.Size = new System.Drawing.Size(190, 20);
            this.chkCategory9.TabIndex = 19;
            this.chkCategory9.Text = "Category 9";
            // 
            // chkCategory8
            // 
            this.chkCategory8.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory8.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory8.Location = new System.Drawing.Point(230, 221);
            this.chkCategory8.Name = "chkCategory8";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory8, "Category 8");
            this.chkCategory8.Size = new System.Drawing.Size(190, 20);
            this.chkCategory8.TabIndex = 17;
            this.chkCategory8.Text = "Category 8";
            // 
            // chkCategory7
            // 
            this.chkCategory7.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory7.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory7.Location = new System.Drawing.Point(230, 195);
            this.chkCategory7.Name = "chkCategory7";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory7, "Category 7");
            this.chkCategory7.Size = new System.Drawing.Size(190, 20);
            this.chkCategory7.TabIndex = 16;
            this.chkCategory7.Text = "Category 7";
            // 
            // chkCategory6
            // 
            this.chkCategory6.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory6.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory6.Location = new System.Drawing.Point(230, 169);
            this.chkCategory6.Name = "chkCategory6";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory6, "Category 6");
            this.chkCategory6.Size = new System.Drawing.Size(190, 20);
            this.chkCategory6.TabIndex = 15;
            this.chkCategory6.Text = "Category 6";
            // 
            // chkCategory5
            // 
            this.chkCategory5.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory5.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory5.Location = new System.Drawing.Point(230, 143);
            this.chkCategory5.Name = "chkCategory5";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory5, "Category 5");
            this.chkCategory5.Size = new System.Drawing.Size(190, 20);
            this.chkCategory5.TabIndex = 14;
            this.chkCategory5.Text = "Category 5";
            // 
            // chkCategory4
            // 
            this.chkCategory4.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory4.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory4.Location = new System.Drawing.Point(32, 221);
            this.chkCategory4.Name = "chkCategory4";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory4, "Category 4");
            this.chkCategory4.Size = new System.Drawing.Size(190, 20);
            this.chkCategory4.TabIndex = 13;
            this.chkCategory4.Text = "Category 4";
            // 
            // chkCategory3
            // 
            this.chkCategory3.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory3.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory3.Location = new System.Drawing.Point(32, 195);
            this.chkCategory3.Name = "chkCategory3";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory3, "Category 3");
            this.chkCategory3.Size = new System.Drawing.Size(190, 20);
            this.chkCategory3.TabIndex = 12;
            this.chkCategory3.Text = "Category 3";
            // 
            // chkCategory2
            // 
            this.chkCategory2.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory2.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory2.Location = new System.Drawing.Point(32, 169);
            this.chkCategory2.Name = "chkCategory2";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory2, "Category 2");
            this.chkCategory2.Size = new System.Drawing.Size(190, 20);
            this.chkCategory2.TabIndex = 11;
            this.chkCategory2.Text = "Category 2";
            // 
            // chkCategory1
            // 
            this.chkCategory1.BackColor = System.Drawing.Color.Transparent;
            this.chkCategory1.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCategory1.Location = new System.Drawing.Point(32, 143);
            this.chkCategory1.Name = "chkCategory1";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCategory1, "Category 1");
            this.chkCategory1.Size = new System.Drawing.Size(190, 20);
            this.chkCategory1.TabIndex = 10;
            this.chkCategory1.Text = "Category 1";
            // 
            // lblReader
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.lblReader.Appearance = appearance27;
            this.lblReader.Location = new System.Drawing.Point(294, 29);
            this.lblReader.Name = "lblReader";
            this.fieldSecurityComponent.SetSecurityKey(this.lblReader, "Category Reader");
            this.lblReader.Size = new System.Drawing.Size(150, 15);
            this.lblReader.TabIndex = 50;
            this.lblReader.Text = "Reader";
            // 
            // rbNotUsed
            // 
            this.rbNotUsed.AutoSize = true;
            this.rbNotUsed.Location = new System.Drawing.Point(35, 28);
            this.rbNotUsed.Name = "rbNotUsed";
            this.fieldSecurityComponent.SetSecurityKey(this.rbNotUsed, "Not Used");
            this.rbNotUsed.Size = new System.Drawing.Size(70, 17);
            this.rbNotUsed.TabIndex = 4;
            this.rbNotUsed.TabStop = true;
            this.rbNotUsed.Text = "Not Used";
            this.rbNotUsed.UseVisualStyleBackColor = true;
            // 
            // tpCCTV
            // 
            this.tpCCTV.AutoScroll = true;
            this.tpCCTV.Controls.Add(this.gboReturnToNormalCondition);
            this.tpCCTV.Controls.Add(this.gboAbnormalCondition);
            this.tpCCTV.Controls.Add(this.lblPleaseNote);
            this.tpCCTV.Controls.Add(this.btnAssignasthisPC);
            this.tpCCTV.Controls.Add(this.lblSmartViewWorkStation);
            this.tpCCTV.Controls.Add(this.txtSmartViewWorkStation);
            this.tpCCTV.Controls.Add(this.chkEnabledCCTV);
            this.tpCCTV.Location = new System.Drawing.Point(-10000, -10000);
            this.tpCCTV.Name = "tpCCTV";
            this.tpCCTV.Size = new System.Drawing.Size(845, 306);
            // 
            // gboReturnToNormalCondition
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.gboReturnToNormalCondition.Appearance = appearance34;
            this.gboReturnToNormalCondition.Controls.Add(this.cboCCTVCommandNameNorm);
            this.gboReturnToNormalCondition.Controls.Add(this.lblCCTVCommandNameNorm);
            this.gboReturnToNormalCondition.Controls.Add(this.seDelayNorm);
            this.gboReturnToNormalCondition.Controls.Add(this.lblDelayNorm);
            this.gboReturnToNormalCondition.Controls.Add(this.chkTakeCCTVSnapshotNorm);
            this.gboReturnToNormalCondition.Location = new System.Drawing.Point(3, 153);
            this.gboReturnToNormalCondition.Name = "gboReturnToNormalCondition";
            this.fieldSecurityComponent.SetSecurityKey(this.gboReturnToNormalCondition, "Return To Normal Condition");
            this.gboReturnToNormalCondition.Size = new System.Drawing.Size(592, 66);
            this.gboReturnToNormalCondition.TabIndex = 11;
            this.gboReturnToNormalCondition.Text = "Return To Normal Condition";
            // 
            // cboCCTVCommandNameNorm
            // 
            this.cboCCTVCommandNameNorm.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCCTVCommandNameNorm.Location = new System.Drawing.Point(133, 28);
            this.cboCCTVCommandNameNorm.LookUpQuery = null;
            this.cboCCTVCommandNameNorm.MaxLimit = 0;
            this.cboCCTVCommandNameNorm.Name = "cboCCTVCommandNameNorm";
            this.fieldSecurityComponent.SetSecurityKey(this.cboCCTVCommandNameNorm, "CCTV Command Name Return to Normal");
            this.cboCCTVCommandNameNorm.SetInLoading = null;
            this.cboCCTVCommandNameNorm.Size = new System.Drawing.Size(177, 21);
            this.cboCCTVCommandNameNorm.TabIndex = 12;
            // 
            // lblCCTVCommandNameNorm
            // 
            this.lblCCTVCommandNameNorm.AutoSize = true;
            this.lblCCTVCommandNameNorm.Location = new System.Drawing.Point(4, 31);
            this.lblCCTVCommandNameNorm.Name = "lblCCTVCommandNameNorm";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCCTVCommandNameNorm, "CCTV Command Name Return to Normal");
            this.lblCCTVCommandNameNorm.Size = new System.Drawing.Size(123, 14);
            this.lblCCTVCommandNameNorm.TabIndex = 80;
            this.lblCCTVCommandNameNorm.Text = "CCTV Command Name";
            // 
            // seDelayNorm
            // 
            this.seDelayNorm.Location = new System.Drawing.Point(521, 28);
            this.seDelayNorm.Name = "seDelayNorm";
            this.seDelayNorm.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seDelayNorm, "Delay (ms) Return to Normal");
            this.seDelayNorm.Size = new System.Drawing.Size(65, 21);
            this.seDelayNorm.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seDelayNorm.TabIndex = 14;
            // 
            // lblDelayNorm
            // 
            this.lblDelayNorm.AutoSize = true;
            this.lblDelayNorm.Location = new System.Drawing.Point(456, 32);
            this.lblDelayNorm.Name = "lblDelayNorm";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDelayNorm, "Delay (ms) Return to Normal");
            this.lblDelayNorm.Size = new System.Drawing.Size(59, 14);
            this.lblDelayNorm.TabIndex = 76;
            this.lblDelayNorm.Text = "Delay (ms)";
            // 
            // chkTakeCCTVSnapshotNorm
            // 
            this.chkTakeCCTVSnapshotNorm.BackColor = System.Drawing.Color.Transparent;
            this.chkTakeCCTVSnapshotNorm.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTakeCCTVSnapshotNorm.Location = new System.Drawing.Point(316, 29);
            this.chkTakeCCTVSnapshotNorm.Name = "chkTakeCCTVSnapshotNorm";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTakeCCTVSnapshotNorm, "Take CCTV Snapshot Return to Normal");
            this.chkTakeCCTVSnapshotNorm.Size = new System.Drawing.Size(134, 20);
            this.chkTakeCCTVSnapshotNorm.TabIndex = 13;
            this.chkTakeCCTVSnapshotNorm.Text = "Take CCTV Snapshot";
            // 
            // gboAbnormalCondition
            // 
            appearance35.BackColor = System.Drawing.Color.Transparent;
            this.gboAbnormalCondition.Appearance = appearance35;
            this.gboAbnormalCondition.Controls.Add(this.cboCCTVCommandNameAbn);
            this.gboAbnormalCondition.Controls.Add(this.lblCCTVCommandNameAbn);
            this.gboAbnormalCondition.Controls.Add(this.seDelayAbn);
            this.gboAbnormalCondition.Controls.Add(this.lblDelayAbn);
            this.gboAbnormalCondition.Controls.Add(this.chkTakeCCTVSnapshot);
            this.gboAbnormalCondition.Location = new System.Drawing.Point(2, 63);
            this.gboAbnormalCondition.Name = "gboAbnormalCondition";
            this.fieldSecurityComponent.SetSecurityKey(this.gboAbnormalCondition, "Abnormal Condition");
            this.gboAbnormalCondition.Size = new System.Drawing.Size(593, 66);
            this.gboAbnormalCondition.TabIndex = 7;
            this.gboAbnormalCondition.Text = "Abnormal Condition";
            // 
            // cboCCTVCommandNameAbn
            // 
            this.cboCCTVCommandNameAbn.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCCTVCommandNameAbn.Location = new System.Drawing.Point(134, 29);
            this.cboCCTVCommandNameAbn.LookUpQuery = null;
            this.cboCCTVCommandNameAbn.MaxLimit = 0;
            this.cboCCTVCommandNameAbn.Name = "cboCCTVCommandNameAbn";
            this.fieldSecurityComponent.SetSecurityKey(this.cboCCTVCommandNameAbn, "CCTV Command Name Abnormal");
            this.cboCCTVCommandNameAbn.SetInLoading = null;
            this.cboCCTVCommandNameAbn.Size = new System.Drawing.Size(177, 21);
            this.cboCCTVCommandNameAbn.TabIndex = 8;
            // 
            // lblCCTVCommandNameAbn
            // 
            this.lblCCTVCommandNameAbn.AutoSize = true;
            this.lblCCTVCommandNameAbn.Location = new System.Drawing.Point(5, 32);
            this.lblCCTVCommandNameAbn.Name = "lblCCTVCommandNameAbn";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCCTVCommandNameAbn, "CCTV Command Name Abnormal");
            this.lblCCTVCommandNameAbn.Size = new System.Drawing.Size(123, 14);
            this.lblCCTVCommandNameAbn.TabIndex = 78;
            this.lblCCTVCommandNameAbn.Text = "CCTV Command Name";
            // 
            // seDelayAbn
            // 
            this.seDelayAbn.Location = new System.Drawing.Point(522, 28);
            this.seDelayAbn.Name = "seDelayAbn";
            this.seDelayAbn.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seDelayAbn, "Delay (ms) Abnormal");
            this.seDelayAbn.Size = new System.Drawing.Size(65, 21);
            this.seDelayAbn.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seDelayAbn.TabIndex = 10;
            // 
            // lblDelayAbn
            // 
            this.lblDelayAbn.AutoSize = true;
            this.lblDelayAbn.Location = new System.Drawing.Point(457, 32);
            this.lblDelayAbn.Name = "lblDelayAbn";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDelayAbn, "Delay (ms) Abnormal");
            this.lblDelayAbn.Size = new System.Drawing.Size(59, 14);
            this.lblDelayAbn.TabIndex = 76;
            this.lblDelayAbn.Text = "Delay (ms)";
            // 
            // chkTakeCCTVSnapshot
            // 
            this.chkTakeCCTVSnapshot.BackColor = System.Drawing.Color.Transparent;
            this.chkTakeCCTVSnapshot.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTakeCCTVSnapshot.Location = new System.Drawing.Point(317, 29);
            this.chkTakeCCTVSnapshot.Name = "chkTakeCCTVSnapshot";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTakeCCTVSnapshot, "Take CCTV Snapshot Abnormal");
            this.chkTakeCCTVSnapshot.Size = new System.Drawing.Size(134, 20);
            this.chkTakeCCTVSnapshot.TabIndex = 9;
            this.chkTakeCCTVSnapshot.Text = "Take CCTV Snapshot";
            // 
            // lblPleaseNote
            // 
            appearance36.ForeColor = System.Drawing.Color.Red;
            this.lblPleaseNote.Appearance = appearance36;
            this.lblPleaseNote.AutoSize = true;
            this.lblPleaseNote.Location = new System.Drawing.Point(199, 274);
            this.lblPleaseNote.Name = "lblPleaseNote";
            this.lblPleaseNote.Size = new System.Drawing.Size(152, 14);
            this.lblPleaseNote.TabIndex = 75;
            this.lblPleaseNote.Text = "Please Note 1000 = 1 second";
            // 
            // btnAssignasthisPC
            // 
            this.btnAssignasthisPC.Location = new System.Drawing.Point(390, 17);
            this.btnAssignasthisPC.Name = "btnAssignasthisPC";
            this.fieldSecurityComponent.SetSecurityKey(this.btnAssignasthisPC, "Assign as this PC");
            this.btnAssignasthisPC.Size = new System.Drawing.Size(128, 23);
            this.btnAssignasthisPC.TabIndex = 6;
            this.btnAssignasthisPC.Text = "Assign as this PC";
            this.btnAssignasthisPC.Click += new System.EventHandler(this.btnAssignasthisPC_Click);
            // 
            // lblSmartViewWorkStation
            // 
            this.lblSmartViewWorkStation.AutoSize = true;
            this.lblSmartViewWorkStation.Location = new System.Drawing.Point(87, 21);
            this.lblSmartViewWorkStation.Name = "lblSmartViewWorkStation";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSmartViewWorkStation, "SmartView WorkStation");
            this.lblSmartViewWorkStation.Size = new System.Drawing.Size(124, 14);
            this.lblSmartViewWorkStation.TabIndex = 73;
            this.lblSmartViewWorkStation.Text = "SmartView WorkStation";
            // 
            // txtSmartViewWorkStation
            // 
            this.txtSmartViewWorkStation.Location = new System.Drawing.Point(217, 18);
            this.txtSmartViewWorkStation.Name = "txtSmartViewWorkStation";
            this.fieldSecurityComponent.SetSecurityKey(this.txtSmartViewWorkStation, "SmartView WorkStation");
            this.txtSmartViewWorkStation.Size = new System.Drawing.Size(165, 21);
            this.txtSmartViewWorkStation.TabIndex = 5;
            this.txtSmartViewWorkStation.Text = "ultraTextEditor1";
            // 
            // chkEnabledCCTV
            // 
            this.chkEnabledCCTV.BackColor = System.Drawing.Color.Transparent;
            this.chkEnabledCCTV.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnabledCCTV.Location = new System.Drawing.Point(8, 18);
            this.chkEnabledCCTV.Name = "chkEnabledCCTV";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnabledCCTV, "Enabled CCTV");
            this.chkEnabledCCTV.Size = new System.Drawing.Size(73, 20);
            this.chkEnabledCCTV.TabIndex = 4;
            this.chkEnabledCCTV.Text = "Enabled";
            // 
            // tpRemoteControl
            // 
            this.tpRemoteControl.AutoScroll = true;
            this.tpRemoteControl.Controls.Add(this.gboReturntoNormalConditionRC);
            this.tpRemoteControl.Controls.Add(this.gboAbnormalConditionRC);
            this.tpRemoteControl.Controls.Add(this.chkEnabledRC);
            this.tpRemoteControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tpRemoteControl.Name = "tpRemoteControl";
            this.tpRemoteControl.Size = new System.Drawing.Size(845, 306);
            // 
            // gboReturntoNormalConditionRC
            // 
            appearance37.BackColor = System.Drawing.Color.Transparent;
            this.gboReturntoNormalConditionRC.Appearance = appearance37;
            this.gboReturntoNormalConditionRC.Controls.Add(this.cboCommandNameNorm);
            this.gboReturntoNormalConditionRC.Controls.Add(this.lblCommandNameNorm);
            this.gboReturntoNormalConditionRC.Location = new System.Drawing.Point(8, 142);
            this.gboReturntoNormalConditionRC.Name = "gboReturntoNormalConditionRC";
            this.fieldSecurityComponent.SetSecurityKey(this.gboReturntoNormalConditionRC, "Return to Normal Condition Remote Control");
            this.gboReturntoNormalConditionRC.Size = new System.Drawing.Size(485, 66);
            this.gboReturntoNormalConditionRC.TabIndex = 7;
            this.gboReturntoNormalConditionRC.Text = "Return to Normal Condition";
            // 
            // cboCommandNameNorm
            // 
            this.cboCommandNameNorm.CustomPartitioning = false;
            this.cboCommandNameNorm.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCommandNameNorm.DtLookup = null;
            this.cboCommandNameNorm.IncCount = false;
            this.cboCommandNameNorm.Location = new System.Drawing.Point(202, 22);
            this.cboCommandNameNorm.LookUpQuery = null;
            this.cboCommandNameNorm.Name = "cboCommandNameNorm";
            this.cboCommandNameNorm.NoCaching = false;
            this.cboCommandNameNorm.PageSize = 10;
            this.cboCommandNameNorm.ParamList = null;
            this.cboCommandNameNorm.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboCommandNameNorm, "CCTV Command Return to Normal Remote Control");
            this.cboCommandNameNorm.SetInLoading = null;
            this.cboCommandNameNorm.Size = new System.Drawing.Size(277, 21);
            this.cboCommandNameNorm.TabIndex = 8;
            // 
            // lblCommandNameNorm
            // 
            this.lblCommandNameNorm.Location = new System.Drawing.Point(6, 26);
            this.lblCommandNameNorm.Name = "lblCommandNameNorm";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCommandNameNorm, "CCTV Command Return to Normal Remote Control");
            this.lblCommandNameNorm.Size = new System.Drawing.Size(190, 20);
            this.lblCommandNameNorm.TabIndex = 45;
            this.lblCommandNameNorm.Text = "CCTV Command Name";
            // 
            // gboAbnormalConditionRC
            // 
            appearance38.BackColor = System.Drawing.Color.Transparent;
            this.gboAbnormalConditionRC.Appearance = appearance38;
            this.gboAbnormalConditionRC.Controls.Add(this.cboCommandNameAbn);
            this.gboAbnormalConditionRC.Controls.Add(this.lblCommandNameAbn);
            this.gboAbnormalConditionRC.Location = new System.Drawing.Point(8, 59);
            this.gboAbnormalConditionRC.Name = "gboAbnormalConditionRC";
            this.fieldSecurityComponent.SetSecurityKey(this.gboAbnormalConditionRC, "Abnormal Condition Remote Control");
            this.gboAbnormalConditionRC.Size = new System.Drawing.Size(485, 66);
            this.gboAbnormalConditionRC.TabIndex = 5;
            this.gboAbnormalConditionRC.Text = "Abnormal Condition";
            // 
            // cboCommandNameAbn
            // 
            this.cboCommandNameAbn.CustomPartitioning = false;
            this.cboCommandNameAbn.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCommandNameAbn.DtLookup = null;
            this.cboCommandNameAbn.IncCount = false;
            this.cboCommandNameAbn.Location = new System.Drawing.Point(202, 22);
            this.cboCommandNameAbn.LookUpQuery = null;
            this.cboCommandNameAbn.Name = "cboCommandNameAbn";
            this.cboCommandNameAbn.NoCaching = false;
            this.cboCommandNameAbn.PageSize = 10;
            this.cboCommandNameAbn.ParamList = null;
            this.cboCommandNameAbn.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboCommandNameAbn, "CCTV Command Name Abnormal Remote Control");
            this.cboCommandNameAbn.SetInLoading = null;
            this.cboCommandNameAbn.Size = new System.Drawing.Size(277, 21);
            this.cboCommandNameAbn.TabIndex = 6;
            // 
            // lblCommandNameAbn
            // 
            this.lblCommandNameAbn.Location = new System.Drawing.Point(6, 26);
            this.lblCommandNameAbn.Name = "lblCommandNameAbn";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCommandNameAbn, "CCTV Command Name Abnormal Remote Control");
            this.lblCommandNameAbn.Size = new System.Drawing.Size(190, 20);
            this.lblCommandNameAbn.TabIndex = 45;
            this.lblCommandNameAbn.Text = "CCTV Command Name";
            // 
            // chkEnabledRC
            // 
            this.chkEnabledRC.BackColor = System.Drawing.Color.Transparent;
            this.chkEnabledRC.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnabledRC.Location = new System.Drawing.Point(14, 14);
            this.chkEnabledRC.Name = "chkEnabledRC";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnabledRC, "Enabled Remote Control");
            this.chkEnabledRC.Size = new System.Drawing.Size(73, 20);
            this.chkEnabledRC.TabIndex = 4;
            this.chkEnabledRC.Text = "Enabled";
            // 
            // tpDVR
            // 
            this.tpDVR.AutoScroll = true;
            this.tpDVR.Controls.Add(this.gbDVRForcedRecording);
            this.tpDVR.Controls.Add(this.ultraGroupBox2);
            this.tpDVR.Controls.Add(this.gbDVRPTZPreset);
            this.tpDVR.Controls.Add(this.ultraGroupBox1);
            this.tpDVR.Location = new System.Drawing.Point(-10000, -10000);
            this.tpDVR.Name = "tpDVR";
            this.tpDVR.Size = new System.Drawing.Size(845, 306);
            // 
            // gbDVRForcedRecording
            // 
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.gbDVRForcedRecording.Appearance = appearance28;
            this.gbDVRForcedRecording.Controls.Add(this.cboTimeSchedule);
            this.gbDVRForcedRecording.Controls.Add(this.lblTimeSchedule);
            this.gbDVRForcedRecording.Controls.Add(this.lblSeconds);
            this.gbDVRForcedRecording.Controls.Add(this.seRecordTime);
            this.gbDVRForcedRecording.Controls.Add(this.lblRecordTime);
            this.gbDVRForcedRecording.Controls.Add(this.chkEnableDVRRecording);
            this.gbDVRForcedRecording.Location = new System.Drawing.Point(3, 171);
            this.gbDVRForcedRecording.Name = "gbDVRForcedRecording";
            this.gbDVRForcedRecording.Size = new System.Drawing.Size(477, 81);
            this.gbDVRForcedRecording.TabIndex = 11;
            // 
            // cboTimeSchedule
            // 
            this.cboTimeSchedule.ContextMenuStrip = this.popTimezone;
            this.cboTimeSchedule.CustomPartitioning = false;
            this.cboTimeSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboTimeSchedule.DtLookup = null;
            this.cboTimeSchedule.IncCount = false;
            this.cboTimeSchedule.Location = new System.Drawing.Point(209, 48);
            this.cboTimeSchedule.LookUpQuery = null;
            this.cboTimeSchedule.Name = "cboTimeSchedule";
            this.cboTimeSchedule.NoCaching = false;
            this.cboTimeSchedule.PageSize = 10;
            this.cboTimeSchedule.ParamList = null;
            this.cboTimeSchedule.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboTimeSchedule, "Limit by Schedule");
            this.cboTimeSchedule.SetInLoading = null;
            this.cboTimeSchedule.Size = new System.Drawing.Size(191, 21);
            this.cboTimeSchedule.TabIndex = 14;
            // 
            // lblTimeSchedule
            // 
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeSchedule.Appearance = appearance29;
            this.lblTimeSchedule.Location = new System.Drawing.Point(13, 51);
            this.lblTimeSchedule.Name = "lblTimeSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTimeSchedule, "Limit by Schedule");
            this.lblTimeSchedule.Size = new System.Drawing.Size(190, 20);
            this.lblTimeSchedule.TabIndex = 67;
            this.lblTimeSchedule.Text = "Time Schedule";
            // 
            // lblSeconds
            // 
            appearance30.BackColor = System.Drawing.Color.Transparent;
            this.lblSeconds.Appearance = appearance30;
            this.lblSeconds.Location = new System.Drawing.Point(409, 25);
            this.lblSeconds.Name = "lblSeconds";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSeconds, "Record Time");
            this.lblSeconds.Size = new System.Drawing.Size(68, 14);
            this.lblSeconds.TabIndex = 65;
            this.lblSeconds.Text = "Seconds";
            // 
            // seRecordTime
            // 
            this.seRecordTime.Location = new System.Drawing.Point(335, 21);
            this.seRecordTime.MaxValue = 99;
            this.seRecordTime.MinValue = 0;
            this.seRecordTime.Name = "seRecordTime";
            this.seRecordTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seRecordTime, "Record Time");
            this.seRecordTime.Size = new System.Drawing.Size(65, 21);
            this.seRecordTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seRecordTime.TabIndex = 13;
            // 
            // lblRecordTime
            // 
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.lblRecordTime.Appearance = appearance31;
            this.lblRecordTime.Location = new System.Drawing.Point(209, 25);
            this.lblRecordTime.Name = "lblRecordTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRecordTime, "Record Time");
            this.lblRecordTime.Size = new System.Drawing.Size(120, 20);
            this.lblRecordTime.TabIndex = 59;
            this.lblRecordTime.Text = "Record Time";
            // 
            // chkEnableDVRRecording
            // 
            this.chkEnableDVRRecording.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableDVRRecording.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnableDVRRecording.Location = new System.Drawing.Point(13, 22);
            this.chkEnableDVRRecording.Name = "chkEnableDVRRecording";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnableDVRRecording, "Enable DVR Recording");
            this.chkEnableDVRRecording.Size = new System.Drawing.Size(190, 20);
            this.chkEnableDVRRecording.TabIndex = 12;
            this.chkEnableDVRRecording.Text = "Enable DVR Recording";
            this.chkEnableDVRRecording.CheckedChanged += new System.EventHandler(this.chkEnableDVRRecording_CheckedChanged);
            // 
            // ultraGroupBox2
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox2.Appearance = appearance6;
            this.ultraGroupBox2.Controls.Add(this.cboEventType);
            this.ultraGroupBox2.Controls.Add(this.lblEventType);
            this.ultraGroupBox2.Controls.Add(this.lblSetVideo2);
            this.ultraGroupBox2.Controls.Add(this.lblPreEventandPost);
            this.ultraGroupBox2.Controls.Add(this.sePostEventTime);
            this.ultraGroupBox2.Controls.Add(this.lblPostEventTime);
            this.ultraGroupBox2.Controls.Add(this.sePreEventTime);
            this.ultraGroupBox2.Controls.Add(this.lblSetVideo);
            this.ultraGroupBox2.Controls.Add(this.lblPreEventTime);
            this.ultraGroupBox2.Location = new System.Drawing.Point(3, 79);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(836, 89);
            this.ultraGroupBox2.TabIndex = 7;
            // 
            // cboEventType
            // 
            this.cboEventType.CustomPartitioning = false;
            this.cboEventType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboEventType.DtLookup = null;
            this.cboEventType.IncCount = false;
            this.cboEventType.Location = new System.Drawing.Point(105, 36);
            this.cboEventType.LookUpQuery = null;
            this.cboEventType.Name = "cboEventType";
            this.cboEventType.NoCaching = false;
            this.cboEventType.PageSize = 10;
            this.cboEventType.ParamList = null;
            this.cboEventType.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventType, "Event Type");
            this.cboEventType.SetInLoading = null;
            this.cboEventType.Size = new System.Drawing.Size(275, 21);
            this.cboEventType.TabIndex = 8;
            // 
            // lblEventType
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.lblEventType.Appearance = appearance7;
            this.lblEventType.Location = new System.Drawing.Point(6, 40);
            this.lblEventType.Name = "lblEventType";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEventType, "Event Type");
            this.lblEventType.Size = new System.Drawing.Size(120, 20);
            this.lblEventType.TabIndex = 67;
            this.lblEventType.Text = "Event Type";
            // 
            // lblSetVideo2
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.ForeColor = System.Drawing.Color.Blue;
            this.lblSetVideo2.Appearance = appearance8;
            this.lblSetVideo2.AutoSize = true;
            this.lblSetVideo2.Location = new System.Drawing.Point(105, 69);
            this.lblSetVideo2.Name = "lblSetVideo2";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSetVideo2, "Event Type");
            this.lblSetVideo2.Size = new System.Drawing.Size(279, 14);
            this.lblSetVideo2.TabIndex = 65;
            this.lblSetVideo2.Text = "Set recorded video view Time Period for an Alert/Event ";
            // 
            // lblPreEventandPost
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.ForeColor = System.Drawing.Color.Blue;
            this.lblPreEventandPost.Appearance = appearance9;
            this.lblPreEventandPost.AutoSize = true;
            this.lblPreEventandPost.Location = new System.Drawing.Point(439, 16);
            this.lblPreEventandPost.Name = "lblPreEventandPost";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPreEventandPost, "Pre Event Time");
            this.lblPreEventandPost.Size = new System.Drawing.Size(242, 14);
            this.lblPreEventandPost.TabIndex = 64;
            this.lblPreEventandPost.Text = "Pre Event and Post Event times are in Seconds";
            // 
            // sePostEventTime
            // 
            this.sePostEventTime.Location = new System.Drawing.Point(737, 35);
            this.sePostEventTime.MaxValue = 99;
            this.sePostEventTime.MinValue = 0;
            this.sePostEventTime.Name = "sePostEventTime";
            this.sePostEventTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePostEventTime, "Post Event Time");
            this.sePostEventTime.Size = new System.Drawing.Size(65, 21);
            this.sePostEventTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePostEventTime.TabIndex = 10;
            // 
            // lblPostEventTime
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this.lblPostEventTime.Appearance = appearance10;
            this.lblPostEventTime.Location = new System.Drawing.Point(639, 39);
            this.lblPostEventTime.Name = "lblPostEventTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPostEventTime, "Post Event Time");
            this.lblPostEventTime.Size = new System.Drawing.Size(92, 20);
            this.lblPostEventTime.TabIndex = 62;
            this.lblPostEventTime.Text = "Post Event Time";
            // 
            // sePreEventTime
            // 
            this.sePreEventTime.Location = new System.Drawing.Point(539, 35);
            this.sePreEventTime.MaxValue = 99;
            this.sePreEventTime.MinValue = 0;
            this.sePreEventTime.Name = "sePreEventTime";
            this.sePreEventTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePreEventTime, "Pre Event Time");
            this.sePreEventTime.Size = new System.Drawing.Size(65, 21);
            this.sePreEventTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePreEventTime.TabIndex = 9;
            // 
            // lblSetVideo
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.ForeColor = System.Drawing.Color.Blue;
            this.lblSetVideo.Appearance = appearance11;
            this.lblSetVideo.AutoSize = true;
            this.lblSetVideo.Location = new System.Drawing.Point(105, 16);
            this.lblSetVideo.Name = "lblSetVideo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSetVideo, "Event Type");
            this.lblSetVideo.Size = new System.Drawing.Size(224, 14);
            this.lblSetVideo.TabIndex = 60;
            this.lblSetVideo.Text = "Set video view Event type for an Alert/Event ";
            // 
            // lblPreEventTime
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            this.lblPreEventTime.Appearance = appearance12;
            this.lblPreEventTime.Location = new System.Drawing.Point(439, 40);
            this.lblPreEventTime.Name = "lblPreEventTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPreEventTime, "Pre Event Time");
            this.lblPreEventTime.Size = new System.Drawing.Size(94, 20);
            this.lblPreEventTime.TabIndex = 59;
            this.lblPreEventTime.Text = "Pre Event Time";
            // 
            // gbDVRPTZPreset
            // 
            appearance32.BackColor = System.Drawing.Color.Transparent;
            this.gbDVRPTZPreset.Appearance = appearance32;
            this.gbDVRPTZPreset.Controls.Add(this.cboPresetNumber);
            this.gbDVRPTZPreset.Controls.Add(this.lblPresetNumber);
            this.gbDVRPTZPreset.Controls.Add(this.chkPTZPresets);
            this.gbDVRPTZPreset.Location = new System.Drawing.Point(486, 174);
            this.gbDVRPTZPreset.Name = "gbDVRPTZPreset";
            this.gbDVRPTZPreset.Size = new System.Drawing.Size(340, 78);
            this.gbDVRPTZPreset.TabIndex = 15;
            // 
            // cboPresetNumber
            // 
            this.cboPresetNumber.CustomPartitioning = false;
            this.cboPresetNumber.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPresetNumber.DtLookup = null;
            this.cboPresetNumber.IncCount = false;
            this.cboPresetNumber.Location = new System.Drawing.Point(128, 45);
            this.cboPresetNumber.LookUpQuery = null;
            this.cboPresetNumber.Name = "cboPresetNumber";
            this.cboPresetNumber.NoCaching = false;
            this.cboPresetNumber.PageSize = 10;
            this.cboPresetNumber.ParamList = null;
            this.cboPresetNumber.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboPresetNumber, "Preset Number");
            this.cboPresetNumber.SetInLoading = null;
            this.cboPresetNumber.Size = new System.Drawing.Size(95, 21);
            this.cboPresetNumber.TabIndex = 17;
            // 
            // lblPresetNumber
            // 
            appearance33.BackColor = System.Drawing.Color.Transparent;
            this.lblPresetNumber.Appearance = appearance33;
            this.lblPresetNumber.Location = new System.Drawing.Point(41, 48);
            this.lblPresetNumber.Name = "lblPresetNumber";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPresetNumber, "Preset Number");
            this.lblPresetNumber.Size = new System.Drawing.Size(120, 20);
            this.lblPresetNumber.TabIndex = 59;
            this.lblPresetNumber.Text = "Preset Number";
            // 
            // chkPTZPresets
            // 
            this.chkPTZPresets.BackColor = System.Drawing.Color.Transparent;
            this.chkPTZPresets.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkPTZPresets.Location = new System.Drawing.Point(13, 16);
            this.chkPTZPresets.Name = "chkPTZPresets";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPTZPresets, "PTZ Presets");
            this.chkPTZPresets.Size = new System.Drawing.Size(239, 20);
            this.chkPTZPresets.TabIndex = 16;
            this.chkPTZPresets.Text = "PTZ Presets";
            this.chkPTZPresets.CheckedChanged += new System.EventHandler(this.chkPTZPresets_CheckedChanged);
            // 
            // ultraGroupBox1
            // 
            appearance39.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox1.Appearance = appearance39;
            this.ultraGroupBox1.Controls.Add(this.cboDVRServerName);
            this.ultraGroupBox1.Controls.Add(this.lblDVRServerName);
            this.ultraGroupBox1.Controls.Add(this.cboCamera);
            this.ultraGroupBox1.Controls.Add(this.lblCamera);
            this.ultraGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(836, 73);
            this.ultraGroupBox1.TabIndex = 4;
            // 
            // cboDVRServerName
            // 
            this.cboDVRServerName.CustomPartitioning = true;
            this.cboDVRServerName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboDVRServerName.DtLookup = null;
            this.cboDVRServerName.IncCount = false;
            this.cboDVRServerName.Location = new System.Drawing.Point(202, 15);
            this.cboDVRServerName.LookUpQuery = null;
            this.cboDVRServerName.Name = "cboDVRServerName";
            this.cboDVRServerName.NoCaching = false;
            this.cboDVRServerName.PageSize = 10;
            this.cboDVRServerName.ParamList = null;
            this.cboDVRServerName.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboDVRServerName, "DVR Server Name");
            this.cboDVRServerName.SetInLoading = null;
            this.cboDVRServerName.Size = new System.Drawing.Size(275, 21);
            this.cboDVRServerName.TabIndex = 5;
            this.cboDVRServerName.SelectionChanged += new System.EventHandler(this.cboDVRServerName_Leave);
            // 
            // lblDVRServerName
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.lblDVRServerName.Appearance = appearance13;
            this.lblDVRServerName.Location = new System.Drawing.Point(6, 20);
            this.lblDVRServerName.Name = "lblDVRServerName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDVRServerName, "DVR Server Name");
            this.lblDVRServerName.Size = new System.Drawing.Size(190, 20);
            this.lblDVRServerName.TabIndex = 61;
            this.lblDVRServerName.Text = "DVR Server Name";
            // 
            // cboCamera
            // 
            this.cboCamera.CustomPartitioning = false;
            this.cboCamera.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCamera.DtLookup = null;
            this.cboCamera.IncCount = false;
            this.cboCamera.Location = new System.Drawing.Point(202, 42);
            this.cboCamera.LookUpQuery = null;
            this.cboCamera.Name = "cboCamera";
            this.cboCamera.NoCaching = false;
            this.cboCamera.PageSize = 10;
            this.cboCamera.ParamList = null;
            this.cboCamera.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboCamera, "Camera");
            this.cboCamera.SetInLoading = null;
            this.cboCamera.Size = new System.Drawing.Size(275, 21);
            this.cboCamera.TabIndex = 6;
            this.cboCamera.Click += new System.EventHandler(this.cboCamera_Click);
            // 
            // lblCamera
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.lblCamera.Appearance = appearance14;
            this.lblCamera.Location = new System.Drawing.Point(6, 46);
            this.lblCamera.Name = "lblCamera";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCamera, "Camera");
            this.lblCamera.Size = new System.Drawing.Size(190, 20);
            this.lblCamera.TabIndex = 59;
            this.lblCamera.Text = "Camera";
            // 
            // tpMap
            // 
            this.tpMap.AutoScroll = true;
            this.tpMap.Location = new System.Drawing.Point(-10000, -10000);
            this.tpMap.Name = "tpMap";
            this.tpMap.Size = new System.Drawing.Size(845, 306);
            // 
            // tpMaps
            // 
            this.tpMaps.AutoScroll = true;
            this.tpMaps.Location = new System.Drawing.Point(-10000, -10000);
            this.tpMaps.Name = "tpMaps";
            this.tpMaps.Size = new System.Drawing.Size(845, 306);
            // 
            // tpLocation
            // 
            this.tpLocation.AutoScroll = true;
            this.tpLocation.Controls.Add(this.txtRemarks);
            this.tpLocation.Controls.Add(this.txtLocation);
            this.tpLocation.Controls.Add(this.lblRemarks);
            this.tpLocation.Controls.Add(this.lblLocation);
            this.tpLocation.Location = new System.Drawing.Point(-10000, -10000);
            this.tpLocation.Name = "tpLocation";
            this.tpLocation.Size = new System.Drawing.Size(845, 306);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemarks.Location = new System.Drawing.Point(76, 43);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.fieldSecurityComponent.SetSecurityKey(this.txtRemarks, "Remarks");
            this.txtRemarks.Size = new System.Drawing.Size(743, 228);
            this.txtRemarks.TabIndex = 19;
            this.txtRemarks.Text = "ultraTextEditor3";
            // 
            // txtLocation
            // 
            this.txtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocation.Location = new System.Drawing.Point(76, 12);
            this.txtLocation.Name = "txtLocation";
            this.fieldSecurityComponent.SetSecurityKey(this.txtLocation, "Location");
            this.txtLocation.Size = new System.Drawing.Size(746, 21);
            this.txtLocation.TabIndex = 18;
            this.txtLocation.Text = "ultraTextEditor4";
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 45);
            this.lblRemarks.Name = "lblRemarks";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRemarks, "Remarks");
            this.lblRemarks.Size = new System.Drawing.Size(53, 14);
            this.lblRemarks.TabIndex = 21;
            this.lblRemarks.Text = "Remarks:";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(6, 15);
            this.lblLocation.Name = "lblLocation";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLocation, "Location");
            this.lblLocation.Size = new System.Drawing.Size(50, 14);
            this.lblLocation.TabIndex = 20;
            this.lblLocation.Text = "Location:";
            // 
            // seInputNumber
            // 
            this.seInputNumber.Location = new System.Drawing.Point(420, 14);
            this.seInputNumber.Name = "seInputNumber";
            this.seInputNumber.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seInputNumber, "Input #");
            this.seInputNumber.Size = new System.Drawing.Size(65, 21);
            this.seInputNumber.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seInputNumber.TabIndex = 6;
            this.seInputNumber.Validating += new System.ComponentModel.CancelEventHandler(this.seInputNumber_Validating);
            // 
            // chkEnabled
            // 
            this.chkEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnabled.Location = new System.Drawing.Point(617, 15);
            this.chkEnabled.Name = "chkEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnabled, "Enabled");
            this.chkEnabled.Size = new System.Drawing.Size(190, 20);
            this.chkEnabled.TabIndex = 16;
            this.chkEnabled.Text = "Enabled";
            // 
            // lblInputNo
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.lblInputNo.Appearance = appearance15;
            this.lblInputNo.Location = new System.Drawing.Point(294, 20);
            this.lblInputNo.Name = "lblInputNo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblInputNo, "Input #");
            this.lblInputNo.Size = new System.Drawing.Size(120, 20);
            this.lblInputNo.TabIndex = 40;
            this.lblInputNo.Text = "Input #";
            // 
            // cboPanel
            // 
            this.cboPanel.CustomPartitioning = false;
            this.cboPanel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPanel.DtLookup = null;
            this.cboPanel.IncCount = false;
            this.cboPanel.Location = new System.Drawing.Point(138, 17);
            this.cboPanel.LookUpQuery = null;
            this.cboPanel.Name = "cboPanel";
            this.cboPanel.NoCaching = false;
            this.cboPanel.PageSize = 10;
            this.cboPanel.ParamList = null;
            this.cboPanel.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboPanel, "Panel");
            this.cboPanel.SetInLoading = null;
            this.cboPanel.Size = new System.Drawing.Size(144, 21);
            this.cboPanel.TabIndex = 4;
            this.cboPanel.SelectionChangeCommitted += new System.EventHandler(this.cboPanel_SelectionChangeCommitted);
            this.cboPanel.SelectionChanged += new System.EventHandler(this.cboPanel_SelectionChanged);
            this.cboPanel.ValueChanged += new System.EventHandler(this.cboPanel_ValueChanged);
            this.cboPanel.Leave += new System.EventHandler(this.cboPanel_Leave);
            // 
            // lblPanel
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            this.lblPanel.Appearance = appearance16;
            this.lblPanel.Location = new System.Drawing.Point(12, 21);
            this.lblPanel.Name = "lblPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanel, "Panel");
            this.lblPanel.Size = new System.Drawing.Size(120, 20);
            this.lblPanel.TabIndex = 39;
            this.lblPanel.Text = "Panel";
            // 
            // cboEnableSchedule
            // 
            this.cboEnableSchedule.ContextMenuStrip = this.popTimezone;
            this.cboEnableSchedule.CustomPartitioning = false;
            this.cboEnableSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboEnableSchedule.DtLookup = null;
            this.cboEnableSchedule.IncCount = false;
            this.cboEnableSchedule.Location = new System.Drawing.Point(138, 44);
            this.cboEnableSchedule.LookUpQuery = null;
            this.cboEnableSchedule.Name = "cboEnableSchedule";
            this.cboEnableSchedule.NoCaching = false;
            this.cboEnableSchedule.PageSize = 10;
            this.cboEnableSchedule.ParamList = null;
            this.cboEnableSchedule.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboEnableSchedule, "Enable Schedule");
            this.cboEnableSchedule.SetInLoading = null;
            this.cboEnableSchedule.Size = new System.Drawing.Size(144, 21);
            this.cboEnableSchedule.TabIndex = 5;
            // 
            // lblEnableSchedule
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            this.lblEnableSchedule.Appearance = appearance17;
            this.lblEnableSchedule.Location = new System.Drawing.Point(12, 48);
            this.lblEnableSchedule.Name = "lblEnableSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEnableSchedule, "Enable Schedule");
            this.lblEnableSchedule.Size = new System.Drawing.Size(120, 20);
            this.lblEnableSchedule.TabIndex = 43;
            this.lblEnableSchedule.Text = "Enable Schedule";
            // 
            // gboAlerts
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            this.gboAlerts.Appearance = appearance18;
            this.gboAlerts.Controls.Add(this.cboMinSec);
            this.gboAlerts.Controls.Add(this.lblAlarmResetMinutes);
            this.gboAlerts.Controls.Add(this.lblMinutes);
            this.gboAlerts.Controls.Add(this.cboLimitBySchedule);
            this.gboAlerts.Controls.Add(this.lblLimitBySchedule);
            this.gboAlerts.Controls.Add(this.seRepeatIntervalLimit);
            this.gboAlerts.Controls.Add(this.lblRepeatIntervalLimit);
            this.gboAlerts.Controls.Add(this.seAlertPriority);
            this.gboAlerts.Controls.Add(this.lblAlertPriority);
            this.gboAlerts.Controls.Add(this.seAlertResetTime);
            this.gboAlerts.Controls.Add(this.lblAlertResetTime);
            this.gboAlerts.Controls.Add(this.seAlertDelayTime);
            this.gboAlerts.Controls.Add(this.lblAlertDelayTime);
            this.gboAlerts.Controls.Add(this.chkResponseRequired);
            this.gboAlerts.Controls.Add(this.chkNoAlertReporting);
            this.gboAlerts.Location = new System.Drawing.Point(12, 66);
            this.gboAlerts.Name = "gboAlerts";
            this.fieldSecurityComponent.SetSecurityKey(this.gboAlerts, "Alerts");
            this.gboAlerts.Size = new System.Drawing.Size(599, 150);
            this.gboAlerts.TabIndex = 7;
            this.gboAlerts.Text = "Alerts";
            // 
            // cboMinSec
            // 
            appearance23.BackColor = System.Drawing.SystemColors.Control;
            this.cboMinSec.Appearance = appearance23;
            this.cboMinSec.BackColor = System.Drawing.SystemColors.Control;
            this.cboMinSec.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = "Seconds";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "Minutes";
            this.cboMinSec.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.cboMinSec.Location = new System.Drawing.Point(512, 15);
            this.cboMinSec.Name = "cboMinSec";
            this.fieldSecurityComponent.SetSecurityKey(this.cboMinSec, "Alert Delay Time");
            this.cboMinSec.Size = new System.Drawing.Size(70, 21);
            this.cboMinSec.TabIndex = 14;
            this.cboMinSec.Text = "Seconds";
            this.cboMinSec.ValueChanged += new System.EventHandler(this.cboMinSec_ValueChanged);
            // 
            // lblAlarmResetMinutes
            // 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            this.lblAlarmResetMinutes.Appearance = appearance24;
            this.lblAlarmResetMinutes.Location = new System.Drawing.Point(512, 45);
            this.lblAlarmResetMinutes.Name = "lblAlarmResetMinutes";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAlarmResetMinutes, "Alert Reset Time");
            this.lblAlarmResetMinutes.Size = new System.Drawing.Size(70, 14);
            this.lblAlarmResetMinutes.TabIndex = 56;
            this.lblAlarmResetMinutes.Text = "Minutes";
            // 
            // lblMinutes
            // 
            appearance40.BackColor = System.Drawing.Color.Transparent;
            this.lblMinutes.Appearance = appearance40;
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(203, 79);
            this.lblMinutes.Name = "lblMinutes";
            this.fieldSecurityComponent.SetSecurityKey(this.lblMinutes, "Repeat Interval Limit");
            this.lblMinutes.Size = new System.Drawing.Size(44, 14);
            this.lblMinutes.TabIndex = 55;
            this.lblMinutes.Text = "Minutes";
            // 
            // cboLimitBySchedule
            // 
            this.cboLimitBySchedule.ContextMenuStrip = this.popTimezone;
            this.cboLimitBySchedule.CustomPartitioning = false;
            this.cboLimitBySchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboLimitBySchedule.DtLookup = null;
            this.cboLimitBySchedule.IncCount = false;
            this.cboLimitBySchedule.Location = new System.Drawing.Point(126, 105);
            this.cboLimitBySchedule.LookUpQuery = null;
            this.cboLimitBySchedule.Name = "cboLimitBySchedule";
            this.cboLimitBySchedule.NoCaching = false;
            this.cboLimitBySchedule.PageSize = 10;
            this.cboLimitBySchedule.ParamList = null;
            this.cboLimitBySchedule.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboLimitBySchedule, "Limit by Schedule");
            this.cboLimitBySchedule.SetInLoading = null;
            this.cboLimitBySchedule.Size = new System.Drawing.Size(179, 21);
            this.cboLimitBySchedule.TabIndex = 12;
            // 
            // lblLimitBySchedule
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.lblLimitBySchedule.Appearance = appearance25;
            this.lblLimitBySchedule.AutoSize = true;
            this.lblLimitBySchedule.Location = new System.Drawing.Point(6, 105);
            this.lblLimitBySchedule.Name = "lblLimitBySchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLimitBySchedule, "Limit by Schedule");
            this.lblLimitBySchedule.Size = new System.Drawing.Size(94, 14);
            this.lblLimitBySchedule.TabIndex = 54;
            this.lblLimitBySchedule.Text = "Limit by Schedule";
            // 
            // seRepeatIntervalLimit
            // 
            this.seRepeatIntervalLimit.Location = new System.Drawing.Point(127, 75);
            this.seRepeatIntervalLimit.Name = "seRepeatIntervalLimit";
            this.seRepeatIntervalLimit.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seRepeatIntervalLimit, "Repeat Interval Limit");
            this.seRepeatIntervalLimit.Size = new System.Drawing.Size(70, 21);
            this.seRepeatIntervalLimit.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seRepeatIntervalLimit.TabIndex = 11;
            // 
            // lblRepeatIntervalLimit
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.lblRepeatIntervalLimit.Appearance = appearance19;
            this.lblRepeatIntervalLimit.AutoSize = true;
            this.lblRepeatIntervalLimit.Location = new System.Drawing.Point(6, 79);
            this.lblRepeatIntervalLimit.Name = "lblRepeatIntervalLimit";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRepeatIntervalLimit, "Repeat Interval Limit");
            this.lblRepeatIntervalLimit.Size = new System.Drawing.Size(108, 14);
            this.lblRepeatIntervalLimit.TabIndex = 50;
            this.lblRepeatIntervalLimit.Text = "Repeat Interval Limit";
            // 
            // seAlertPriority
            // 
            this.seAlertPriority.Location = new System.Drawing.Point(441, 68);
            this.seAlertPriority.Name = "seAlertPriority";
            this.seAlertPriority.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seAlertPriority, "Alert Priority");
            this.seAlertPriority.Size = new System.Drawing.Size(70, 21);
            this.seAlertPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seAlertPriority.TabIndex = 10;
            // 
            // lblAlertPriority
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            this.lblAlertPriority.Appearance = appearance20;
            this.lblAlertPriority.AutoSize = true;
            this.lblAlertPriority.Location = new System.Drawing.Point(330, 72);
            this.lblAlertPriority.Name = "lblAlertPriority";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAlertPriority, "Alert Priority");
            this.lblAlertPriority.Size = new System.Drawing.Size(66, 14);
            this.lblAlertPriority.TabIndex = 48;
            this.lblAlertPriority.Text = "Alert Priority";
            // 
            // seAlertResetTime
            // 
            this.seAlertResetTime.Location = new System.Drawing.Point(441, 41);
            this.seAlertResetTime.Name = "seAlertResetTime";
            this.seAlertResetTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seAlertResetTime, "Alert Reset Time");
            this.seAlertResetTime.Size = new System.Drawing.Size(70, 21);
            this.seAlertResetTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seAlertResetTime.TabIndex = 15;
            this.seAlertResetTime.ValueChanged += new System.EventHandler(this.seAlertResetTime_ValueChanged);
            // 
            // lblAlertResetTime
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            this.lblAlertResetTime.Appearance = appearance21;
            this.lblAlertResetTime.Location = new System.Drawing.Point(330, 44);
            this.lblAlertResetTime.Name = "lblAlertResetTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAlertResetTime, "Alert Reset Time");
            this.lblAlertResetTime.Size = new System.Drawing.Size(109, 20);
            this.lblAlertResetTime.TabIndex = 44;
            this.lblAlertResetTime.Text = "Alert Reset Time";
            // 
            // seAlertDelayTime
            // 
            this.seAlertDelayTime.Location = new System.Drawing.Point(441, 15);
            this.seAlertDelayTime.MaxValue = 15300;
            this.seAlertDelayTime.MinValue = 0;
            this.seAlertDelayTime.Name = "seAlertDelayTime";
            this.seAlertDelayTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seAlertDelayTime, "Alert Delay Time");
            this.seAlertDelayTime.Size = new System.Drawing.Size(70, 21);
            this.seAlertDelayTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seAlertDelayTime.TabIndex = 13;
            this.seAlertDelayTime.ValueChanged += new System.EventHandler(this.seAlertDelayTime_ValueChanged);
            // 
            // lblAlertDelayTime
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.lblAlertDelayTime.Appearance = appearance22;
            this.lblAlertDelayTime.Location = new System.Drawing.Point(330, 18);
            this.lblAlertDelayTime.Name = "lblAlertDelayTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAlertDelayTime, "Alert Delay Time");
            this.lblAlertDelayTime.Size = new System.Drawing.Size(109, 20);
            this.lblAlertDelayTime.TabIndex = 42;
            this.lblAlertDelayTime.Text = "Alert Delay Time";
            // 
            // chkResponseRequired
            // 
            this.chkResponseRequired.Location = new System.Drawing.Point(6, 44);
            this.chkResponseRequired.Name = "chkResponseRequired";
            this.fieldSecurityComponent.SetSecurityKey(this.chkResponseRequired, "Response Required");
            this.chkResponseRequired.Size = new System.Drawing.Size(190, 20);
            this.chkResponseRequired.TabIndex = 9;
            this.chkResponseRequired.Text = "Response Required";
            // 
            // chkNoAlertReporting
            // 
            this.chkNoAlertReporting.Location = new System.Drawing.Point(6, 18);
            this.chkNoAlertReporting.Name = "chkNoAlertReporting";
            this.fieldSecurityComponent.SetSecurityKey(this.chkNoAlertReporting, "No Alert Reporting");
            this.chkNoAlertReporting.Size = new System.Drawing.Size(190, 20);
            this.chkNoAlertReporting.TabIndex = 8;
            this.chkNoAlertReporting.Text = "No Alert Reporting";
            // 
            // chkDialuponNormal
            // 
            this.chkDialuponNormal.BackColor = System.Drawing.Color.Transparent;
            this.chkDialuponNormal.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDialuponNormal.Location = new System.Drawing.Point(617, 139);
            this.chkDialuponNormal.Name = "chkDialuponNormal";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDialuponNormal, "Dialup on Normal");
            this.chkDialuponNormal.Size = new System.Drawing.Size(190, 20);
            this.chkDialuponNormal.TabIndex = 21;
            this.chkDialuponNormal.Text = "Dialup on Normal";
            // 
            // chkDialuponAbnormal
            // 
            this.chkDialuponAbnormal.BackColor = System.Drawing.Color.Transparent;
            this.chkDialuponAbnormal.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDialuponAbnormal.Location = new System.Drawing.Point(617, 113);
            this.chkDialuponAbnormal.Name = "chkDialuponAbnormal";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDialuponAbnormal, "Dialup on Abnormal");
            this.chkDialuponAbnormal.Size = new System.Drawing.Size(190, 20);
            this.chkDialuponAbnormal.TabIndex = 20;
            this.chkDialuponAbnormal.Text = "Dialup on Abnormal";
            // 
            // chkActivateConsole
            // 
            this.chkActivateConsole.BackColor = System.Drawing.Color.Transparent;
            this.chkActivateConsole.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkActivateConsole.Location = new System.Drawing.Point(617, 88);
            this.chkActivateConsole.Name = "chkActivateConsole";
            this.fieldSecurityComponent.SetSecurityKey(this.chkActivateConsole, "Activate Console Relay");
            this.chkActivateConsole.Size = new System.Drawing.Size(190, 20);
            this.chkActivateConsole.TabIndex = 19;
            this.chkActivateConsole.Text = "Activate Console Relay";
            // 
            // chkSupervised
            // 
            this.chkSupervised.BackColor = System.Drawing.Color.Transparent;
            this.chkSupervised.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSupervised.Location = new System.Drawing.Point(617, 64);
            this.chkSupervised.Name = "chkSupervised";
            this.fieldSecurityComponent.SetSecurityKey(this.chkSupervised, "Supervised");
            this.chkSupervised.Size = new System.Drawing.Size(190, 20);
            this.chkSupervised.TabIndex = 18;
            this.chkSupervised.Text = "Supervised";
            // 
            // chkNormalOpen
            // 
            this.chkNormalOpen.BackColor = System.Drawing.Color.Transparent;
            this.chkNormalOpen.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkNormalOpen.Location = new System.Drawing.Point(617, 39);
            this.chkNormalOpen.Name = "chkNormalOpen";
            this.fieldSecurityComponent.SetSecurityKey(this.chkNormalOpen, "Normal Open");
            this.chkNormalOpen.Size = new System.Drawing.Size(190, 20);
            this.chkNormalOpen.TabIndex = 17;
            this.chkNormalOpen.Text = "Normal Open";
            // 
            // chkFireCutout
            // 
            this.chkFireCutout.BackColor = System.Drawing.Color.Transparent;
            this.chkFireCutout.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkFireCutout.Location = new System.Drawing.Point(617, 165);
            this.chkFireCutout.Name = "chkFireCutout";
            this.fieldSecurityComponent.SetSecurityKey(this.chkFireCutout, "Fire Cutout");
            this.chkFireCutout.Size = new System.Drawing.Size(190, 20);
            this.chkFireCutout.TabIndex = 44;
            this.chkFireCutout.Text = "Fire Cutout";
            // 
            // InputView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InputView";
            this.Size = new System.Drawing.Size(849, 613);
            this.Controls.SetChildIndex(this.scMain, 0);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceName)).EndInit();
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).EndInit();
            this.tpCategoryCounters.ResumeLayout(false);
            this.tpCategoryCounters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategoryReader)).EndInit();
            this.popTimezone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InvisibleCategoryHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategorySchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory1)).EndInit();
            this.tpCCTV.ResumeLayout(false);
            this.tpCCTV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboReturnToNormalCondition)).EndInit();
            this.gboReturnToNormalCondition.ResumeLayout(false);
            this.gboReturnToNormalCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCCTVCommandNameNorm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDelayNorm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTakeCCTVSnapshotNorm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboAbnormalCondition)).EndInit();
            this.gboAbnormalCondition.ResumeLayout(false);
            this.gboAbnormalCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCCTVCommandNameAbn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDelayAbn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTakeCCTVSnapshot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmartViewWorkStation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabledCCTV)).EndInit();
            this.tpRemoteControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboReturntoNormalConditionRC)).EndInit();
            this.gboReturntoNormalConditionRC.ResumeLayout(false);
            this.gboReturntoNormalConditionRC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCommandNameNorm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboAbnormalConditionRC)).EndInit();
            this.gboAbnormalConditionRC.ResumeLayout(false);
            this.gboAbnormalConditionRC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCommandNameAbn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabledRC)).EndInit();
            this.tpDVR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDVRForcedRecording)).EndInit();
            this.gbDVRForcedRecording.ResumeLayout(false);
            this.gbDVRForcedRecording.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableDVRRecording)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePostEventTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePreEventTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDVRPTZPreset)).EndInit();
            this.gbDVRPTZPreset.ResumeLayout(false);
            this.gbDVRPTZPreset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPresetNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPTZPresets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDVRServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCamera)).EndInit();
            this.tpLocation.ResumeLayout(false);
            this.tpLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seInputNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEnableSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboAlerts)).EndInit();
            this.gboAlerts.ResumeLayout(false);
            this.gboAlerts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboMinSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLimitBySchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRepeatIntervalLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAlertPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAlertResetTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAlertDelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResponseRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoAlertReporting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDialuponNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDialuponAbnormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkActivateConsole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSupervised)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNormalOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFireCutout)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
