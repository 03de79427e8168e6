using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Languages;
using VelriRex.KnownObjects;


using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace VelriRex.Scripting
{
    partial class ScriptScheduleView
    {
        #region Form Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tabItem = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            this.tpEvent = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlHardwareInfo = new System.Windows.Forms.Panel();
            this.pnlPanel = new System.Windows.Forms.Panel();
            this.cmbPanel = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblPanel = new Infragistics.Win.Misc.UltraLabel();
            this.pnlDevice = new System.Windows.Forms.Panel();
            this.cmbDevice = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblDevice = new Infragistics.Win.Misc.UltraLabel();
            this.pnlBadge = new System.Windows.Forms.Panel();
            this.txtBadgeNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblBadgeNumber = new Infragistics.Win.Misc.UltraLabel();
            this.lblFacilityNumber = new Infragistics.Win.Misc.UltraLabel();
            this.spnFacility = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkBadgeInfo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkSystemWideScript = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cmbScriptTypeStatus = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbScriptType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblTypeStatus = new Infragistics.Win.Misc.UltraLabel();
            this.lblScriptType = new Infragistics.Win.Misc.UltraLabel();
            this.grpScriptInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.grpScheduleYearly = new Infragistics.Win.Misc.UltraGroupBox();
            this.spnScheduleYearly = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblYear = new Infragistics.Win.Misc.UltraLabel();
            this.grpScheduleRunOnce = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbSchedulerRunOnce = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblRunOn = new Infragistics.Win.Misc.UltraLabel();
            this.grpScheduleWeekly = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkSunday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkSaturday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkFriday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkThursday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkWednesday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkTuesday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkMonday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblWeeklySchedule = new Infragistics.Win.Misc.UltraLabel();
            this.grpScheduleMonthly = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.spnScheduleMonthlyTo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.spnScheduleMonthlyFrom = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.rdoScheduleMonthly = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.lblDaysOfMonth = new Infragistics.Win.Misc.UltraLabel();
            this.lblDayOfMonth = new Infragistics.Win.Misc.UltraLabel();
            this.spnDayOfMonth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.spnScheduleStartTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.cmbScheduleType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblStartTime = new Infragistics.Win.Misc.UltraLabel();
            this.lblScheduleTask = new Infragistics.Win.Misc.UltraLabel();
            this.cmbScriptID = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblScript = new Infragistics.Win.Misc.UltraLabel();
            this.chkIsScheduleEventDependant = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkScheduleStatus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkRunIfOperatorLoggedOn = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cmbWorkstation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblServerName = new Infragistics.Win.Misc.UltraLabel();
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
            this.tpEvent.SuspendLayout();
            this.pnlHardwareInfo.SuspendLayout();
            this.pnlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPanel)).BeginInit();
            this.pnlDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).BeginInit();
            this.pnlBadge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBadgeNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFacility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemWideScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptTypeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScriptInfo)).BeginInit();
            this.grpScriptInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleYearly)).BeginInit();
            this.grpScheduleYearly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleYearly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleRunOnce)).BeginInit();
            this.grpScheduleRunOnce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchedulerRunOnce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleWeekly)).BeginInit();
            this.grpScheduleWeekly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSunday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaturday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFriday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThursday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWednesday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTuesday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleMonthly)).BeginInit();
            this.grpScheduleMonthly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleMonthlyTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleMonthlyFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoScheduleMonthly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnDayOfMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScheduleType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsScheduleEventDependant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScheduleStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRunIfOperatorLoggedOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWorkstation)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(592, 31);
            // 
            // fieldSecurityComponent
            // 
            this.fieldSecurityComponent.SetSecurityKey(this.txtDeviceName, "Schedule Name");
            this.fieldSecurityComponent.SetSecurityKey(this.lblDeviceName, "Schedule Name");
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(592, 493);
            this.scMain.SplitterDistance = 189;
            // 
            // caGrid
            // 
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance26.BackColor = System.Drawing.Color.White;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance26;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance29.FontData.BoldAsString = "True";
            appearance29.FontData.Name = "Arial";
            appearance29.FontData.SizeInPoints = 9F;
            appearance29.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance29;
            this.caGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.caGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance82.BackColor = System.Drawing.Color.Beige;
            this.caGrid.DisplayLayout.Override.RowAlternateAppearance = appearance82;
            appearance95.FontData.SizeInPoints = 9F;
            this.caGrid.DisplayLayout.Override.RowAppearance = appearance95;
            this.caGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.caGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.caGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.caGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.caGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.caGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            this.caGrid.Size = new System.Drawing.Size(592, 189);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Location = new System.Drawing.Point(0, 31);
            this.pnlCenter.Size = new System.Drawing.Size(592, 269);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpEvent);
            this.tcMain.Size = new System.Drawing.Size(592, 269);
            this.tcMain.TabPageMargins.ForceSerialization = true;
            tabItem.Key = "tpEvent";
            tabItem.TabPage = this.tpEvent;
            tabItem.Text = "Event Link up";
            tabItem.Visible = false;
            this.tcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tabItem});
            this.tcMain.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            this.tcMain.Controls.SetChildIndex(this.tpEvent, 0);
            this.tcMain.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(588, 243);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cmbWorkstation);
            this.tpGeneral.Controls.Add(this.lblServerName);
            this.tpGeneral.Controls.Add(this.chkIsScheduleEventDependant);
            this.tpGeneral.Controls.Add(this.chkScheduleStatus);
            this.tpGeneral.Controls.Add(this.chkRunIfOperatorLoggedOn);
            this.tpGeneral.Controls.Add(this.cmbScriptID);
            this.tpGeneral.Controls.Add(this.lblScript);
            this.tpGeneral.Controls.Add(this.grpScriptInfo);
            this.tpGeneral.Size = new System.Drawing.Size(588, 243);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            // 
            // tpEvent
            // 
            this.tpEvent.Controls.Add(this.pnlHardwareInfo);
            this.tpEvent.Controls.Add(this.pnlBadge);
            this.tpEvent.Controls.Add(this.chkBadgeInfo);
            this.tpEvent.Controls.Add(this.chkSystemWideScript);
            this.tpEvent.Controls.Add(this.cmbScriptTypeStatus);
            this.tpEvent.Controls.Add(this.cmbScriptType);
            this.tpEvent.Controls.Add(this.lblTypeStatus);
            this.tpEvent.Controls.Add(this.lblScriptType);
            this.tpEvent.Location = new System.Drawing.Point(-10000, -10000);
            this.tpEvent.Name = "tpEvent";
            this.tpEvent.Size = new System.Drawing.Size(588, 243);
            // 
            // pnlHardwareInfo
            // 
            this.pnlHardwareInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlHardwareInfo.Controls.Add(this.pnlPanel);
            this.pnlHardwareInfo.Controls.Add(this.pnlDevice);
            this.pnlHardwareInfo.Location = new System.Drawing.Point(28, 203);
            this.pnlHardwareInfo.Name = "pnlHardwareInfo";
            this.pnlHardwareInfo.Size = new System.Drawing.Size(366, 106);
            this.pnlHardwareInfo.TabIndex = 13;
            // 
            // pnlPanel
            // 
            this.pnlPanel.BackColor = System.Drawing.Color.Transparent;
            this.pnlPanel.Controls.Add(this.cmbPanel);
            this.pnlPanel.Controls.Add(this.lblPanel);
            this.pnlPanel.Location = new System.Drawing.Point(3, 0);
            this.pnlPanel.Name = "pnlPanel";
            this.pnlPanel.Size = new System.Drawing.Size(360, 53);
            this.pnlPanel.TabIndex = 16;
            // 
            // cmbPanel
            // 
            this.cmbPanel.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbPanel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbPanel.Location = new System.Drawing.Point(6, 27);
            this.cmbPanel.Name = "cmbPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbPanel, "Panel associated with the event");
            this.cmbPanel.Size = new System.Drawing.Size(330, 21);
            this.cmbPanel.TabIndex = 15;
            this.cmbPanel.SelectionChanged += new System.EventHandler(this.cmbPanel_SelectionChanged);
            // 
            // lblPanel
            // 
            this.lblPanel.Location = new System.Drawing.Point(4, 7);
            this.lblPanel.Name = "lblPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanel, "Panel associated with the event");
            this.lblPanel.Size = new System.Drawing.Size(331, 23);
            this.lblPanel.TabIndex = 14;
            this.lblPanel.Text = "Please select the panel associated with the event";
            // 
            // pnlDevice
            // 
            this.pnlDevice.BackColor = System.Drawing.Color.Transparent;
            this.pnlDevice.Controls.Add(this.cmbDevice);
            this.pnlDevice.Controls.Add(this.lblDevice);
            this.pnlDevice.Location = new System.Drawing.Point(3, 52);
            this.pnlDevice.Name = "pnlDevice";
            this.pnlDevice.Size = new System.Drawing.Size(360, 51);
            this.pnlDevice.TabIndex = 13;
            // 
            // cmbDevice
            // 
            this.cmbDevice.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.cmbDevice.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbDevice.Location = new System.Drawing.Point(6, 27);
            this.cmbDevice.Name = "cmbDevice";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbDevice, "Device associated with the script");
            this.cmbDevice.Size = new System.Drawing.Size(330, 21);
            this.cmbDevice.TabIndex = 10;
            this.cmbDevice.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.cmbDevice_BeforeEnterEditMode);
            // 
            // lblDevice
            // 
            this.lblDevice.Location = new System.Drawing.Point(5, 7);
            this.lblDevice.Name = "lblDevice";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDevice, "Device associated with the script");
            this.lblDevice.Size = new System.Drawing.Size(331, 23);
            this.lblDevice.TabIndex = 9;
            this.lblDevice.Text = "Please select the device associated with the script";
            // 
            // pnlBadge
            // 
            this.pnlBadge.BackColor = System.Drawing.Color.Transparent;
            this.pnlBadge.Controls.Add(this.txtBadgeNumber);
            this.pnlBadge.Controls.Add(this.lblBadgeNumber);
            this.pnlBadge.Controls.Add(this.lblFacilityNumber);
            this.pnlBadge.Controls.Add(this.spnFacility);
            this.pnlBadge.Enabled = false;
            this.pnlBadge.Location = new System.Drawing.Point(37, 34);
            this.pnlBadge.Name = "pnlBadge";
            this.pnlBadge.Size = new System.Drawing.Size(339, 45);
            this.pnlBadge.TabIndex = 24;
            // 
            // txtBadgeNumber
            // 
            this.txtBadgeNumber.Location = new System.Drawing.Point(103, 21);
            this.txtBadgeNumber.Name = "txtBadgeNumber";
            this.fieldSecurityComponent.SetSecurityKey(this.txtBadgeNumber, "Badge Number");
            this.txtBadgeNumber.Size = new System.Drawing.Size(226, 21);
            this.txtBadgeNumber.TabIndex = 20;
            this.txtBadgeNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBadgeNumber_KeyDown);
            // 
            // lblBadgeNumber
            // 
            this.lblBadgeNumber.Location = new System.Drawing.Point(103, 3);
            this.lblBadgeNumber.Name = "lblBadgeNumber";
            this.fieldSecurityComponent.SetSecurityKey(this.lblBadgeNumber, "Badge Number");
            this.lblBadgeNumber.Size = new System.Drawing.Size(231, 13);
            this.lblBadgeNumber.TabIndex = 19;
            this.lblBadgeNumber.Text = "Badge Number";
            // 
            // lblFacilityNumber
            // 
            this.lblFacilityNumber.Location = new System.Drawing.Point(2, 4);
            this.lblFacilityNumber.Name = "lblFacilityNumber";
            this.fieldSecurityComponent.SetSecurityKey(this.lblFacilityNumber, "Facility");
            this.lblFacilityNumber.Size = new System.Drawing.Size(85, 12);
            this.lblFacilityNumber.TabIndex = 18;
            this.lblFacilityNumber.Text = "Facility Code";
            // 
            // spnFacility
            // 
            this.spnFacility.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.spnFacility.Location = new System.Drawing.Point(1, 22);
            this.spnFacility.MaxValue = 10;
            this.spnFacility.MinValue = 0;
            this.spnFacility.Name = "spnFacility";
            this.spnFacility.NullText = "0";
            this.spnFacility.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.spnFacility, "Facility");
            this.spnFacility.Size = new System.Drawing.Size(85, 21);
            this.spnFacility.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.spnFacility.TabIndex = 17;
            // 
            // chkBadgeInfo
            // 
            this.chkBadgeInfo.Location = new System.Drawing.Point(19, 8);
            this.chkBadgeInfo.Name = "chkBadgeInfo";
            this.chkBadgeInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeInfo, "Set this link to run on a specific badge");
            this.chkBadgeInfo.Size = new System.Drawing.Size(357, 20);
            this.chkBadgeInfo.TabIndex = 23;
            this.chkBadgeInfo.Text = "Would you like to set this link to run on a specific badge?";
            this.chkBadgeInfo.CheckedChanged += new System.EventHandler(this.chkBadgeInfo_CheckedChanged);
            // 
            // chkSystemWideScript
            // 
            this.chkSystemWideScript.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.chkSystemWideScript.Location = new System.Drawing.Point(19, 177);
            this.chkSystemWideScript.Name = "chkSystemWideScript";
            this.fieldSecurityComponent.SetSecurityKey(this.chkSystemWideScript, "System Wide Script");
            this.chkSystemWideScript.Size = new System.Drawing.Size(431, 22);
            this.chkSystemWideScript.TabIndex = 9;
            this.chkSystemWideScript.Text = "This script should be system wide (applies to all events of this type)";
            this.chkSystemWideScript.CheckedChanged += new System.EventHandler(this.chkSystemWideScript_CheckedChanged);
            // 
            // cmbScriptTypeStatus
            // 
            this.cmbScriptTypeStatus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbScriptTypeStatus.Location = new System.Drawing.Point(19, 150);
            this.cmbScriptTypeStatus.Name = "cmbScriptTypeStatus";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbScriptTypeStatus, "Subtype of event to script");
            this.cmbScriptTypeStatus.Size = new System.Drawing.Size(348, 21);
            this.cmbScriptTypeStatus.TabIndex = 8;
            this.cmbScriptTypeStatus.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.cmbScriptTypeStatus_BeforeEnterEditMode);
            // 
            // cmbScriptType
            // 
            this.cmbScriptType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbScriptType.Location = new System.Drawing.Point(19, 105);
            this.cmbScriptType.Name = "cmbScriptType";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbScriptType, "Type of event to script");
            this.cmbScriptType.Size = new System.Drawing.Size(348, 21);
            this.cmbScriptType.TabIndex = 7;
            this.cmbScriptType.SelectionChanged += new System.EventHandler(this.cmbScriptType_SelectionChanged);
            // 
            // lblTypeStatus
            // 
            this.lblTypeStatus.Location = new System.Drawing.Point(19, 132);
            this.lblTypeStatus.Name = "lblTypeStatus";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTypeStatus, "Subtype of event to script");
            this.lblTypeStatus.Size = new System.Drawing.Size(348, 17);
            this.lblTypeStatus.TabIndex = 6;
            this.lblTypeStatus.Text = "Please select the subtype of event to script";
            // 
            // lblScriptType
            // 
            this.lblScriptType.Location = new System.Drawing.Point(19, 85);
            this.lblScriptType.Name = "lblScriptType";
            this.fieldSecurityComponent.SetSecurityKey(this.lblScriptType, "Type of event to script");
            this.lblScriptType.Size = new System.Drawing.Size(348, 24);
            this.lblScriptType.TabIndex = 5;
            this.lblScriptType.Text = "Please select the type of event to script";
            // 
            // grpScriptInfo
            // 
            this.grpScriptInfo.Controls.Add(this.grpScheduleYearly);
            this.grpScriptInfo.Controls.Add(this.grpScheduleRunOnce);
            this.grpScriptInfo.Controls.Add(this.grpScheduleWeekly);
            this.grpScriptInfo.Controls.Add(this.grpScheduleMonthly);
            this.grpScriptInfo.Controls.Add(this.spnScheduleStartTime);
            this.grpScriptInfo.Controls.Add(this.cmbScheduleType);
            this.grpScriptInfo.Controls.Add(this.lblStartTime);
            this.grpScriptInfo.Controls.Add(this.lblScheduleTask);
            this.grpScriptInfo.Location = new System.Drawing.Point(17, 98);
            this.grpScriptInfo.Name = "grpScriptInfo";
            this.fieldSecurityComponent.SetSecurityKey(this.grpScriptInfo, "Schedule Settings");
            this.grpScriptInfo.Size = new System.Drawing.Size(506, 162);
            this.grpScriptInfo.TabIndex = 0;
            this.grpScriptInfo.Text = "Schedule Settings";
            // 
            // grpScheduleYearly
            // 
            this.grpScheduleYearly.Controls.Add(this.spnScheduleYearly);
            this.grpScheduleYearly.Controls.Add(this.lblYear);
            this.grpScheduleYearly.Location = new System.Drawing.Point(287, 25);
            this.grpScheduleYearly.Name = "grpScheduleYearly";
            this.fieldSecurityComponent.SetSecurityKey(this.grpScheduleYearly, "Schedule Task Yearly");
            this.grpScheduleYearly.Size = new System.Drawing.Size(262, 61);
            this.grpScheduleYearly.TabIndex = 23;
            this.grpScheduleYearly.Text = "Schedule Task Yearly";
            this.grpScheduleYearly.Visible = false;
            // 
            // spnScheduleYearly
            // 
            this.spnScheduleYearly.Location = new System.Drawing.Point(38, 29);
            this.spnScheduleYearly.MaskInput = "nnnn";
            this.spnScheduleYearly.MaxValue = 9999;
            this.spnScheduleYearly.MinValue = 2007;
            this.spnScheduleYearly.Name = "spnScheduleYearly";
            this.spnScheduleYearly.PromptChar = ' ';
            this.spnScheduleYearly.Size = new System.Drawing.Size(88, 21);
            this.spnScheduleYearly.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.spnScheduleYearly.TabIndex = 23;
            // 
            // lblYear
            // 
            appearance30.BackColor = System.Drawing.Color.Transparent;
            this.lblYear.Appearance = appearance30;
            this.lblYear.Location = new System.Drawing.Point(6, 31);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(44, 19);
            this.lblYear.TabIndex = 0;
            this.lblYear.Text = "Year";
            // 
            // grpScheduleRunOnce
            // 
            this.grpScheduleRunOnce.Controls.Add(this.cmbSchedulerRunOnce);
            this.grpScheduleRunOnce.Controls.Add(this.lblRunOn);
            this.grpScheduleRunOnce.Location = new System.Drawing.Point(138, 25);
            this.grpScheduleRunOnce.Name = "grpScheduleRunOnce";
            this.fieldSecurityComponent.SetSecurityKey(this.grpScheduleRunOnce, "Schedule Task Once");
            this.grpScheduleRunOnce.Size = new System.Drawing.Size(264, 61);
            this.grpScheduleRunOnce.TabIndex = 21;
            this.grpScheduleRunOnce.Text = "Schedule Task Once";
            this.grpScheduleRunOnce.Visible = false;
            // 
            // cmbSchedulerRunOnce
            // 
            this.cmbSchedulerRunOnce.Location = new System.Drawing.Point(90, 27);
            this.cmbSchedulerRunOnce.MaskInput = "{LOC}dd/mm/yyyy";
            this.cmbSchedulerRunOnce.Name = "cmbSchedulerRunOnce";
            this.cmbSchedulerRunOnce.PromptChar = ' ';
            this.cmbSchedulerRunOnce.Size = new System.Drawing.Size(100, 21);
            this.cmbSchedulerRunOnce.TabIndex = 10;
            // 
            // lblRunOn
            // 
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.lblRunOn.Appearance = appearance31;
            this.lblRunOn.AutoSize = true;
            this.lblRunOn.Location = new System.Drawing.Point(6, 31);
            this.lblRunOn.Name = "lblRunOn";
            this.lblRunOn.Size = new System.Drawing.Size(44, 19);
            this.lblRunOn.TabIndex = 0;
            this.lblRunOn.Text = "Run on:";
            // 
            // grpScheduleWeekly
            // 
            this.grpScheduleWeekly.Controls.Add(this.chkSunday);
            this.grpScheduleWeekly.Controls.Add(this.chkSaturday);
            this.grpScheduleWeekly.Controls.Add(this.chkFriday);
            this.grpScheduleWeekly.Controls.Add(this.chkThursday);
            this.grpScheduleWeekly.Controls.Add(this.chkWednesday);
            this.grpScheduleWeekly.Controls.Add(this.chkTuesday);
            this.grpScheduleWeekly.Controls.Add(this.chkMonday);
            this.grpScheduleWeekly.Controls.Add(this.lblWeeklySchedule);
            this.grpScheduleWeekly.Location = new System.Drawing.Point(312, 39);
            this.grpScheduleWeekly.Name = "grpScheduleWeekly";
            this.fieldSecurityComponent.SetSecurityKey(this.grpScheduleWeekly, "Schedule Task Weekly");
            this.grpScheduleWeekly.Size = new System.Drawing.Size(318, 92);
            this.grpScheduleWeekly.TabIndex = 20;
            this.grpScheduleWeekly.Text = "Schedule Task Weekly";
            this.grpScheduleWeekly.Visible = false;
            // 
            // chkSunday
            // 
            this.chkSunday.BackColor = System.Drawing.Color.Transparent;
            this.chkSunday.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSunday.Location = new System.Drawing.Point(200, 60);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(49, 20);
            this.chkSunday.TabIndex = 17;
            this.chkSunday.Text = "Sun";
            this.chkSunday.AutoSize = true;
            // 
            // chkSaturday
            // 
            this.chkSaturday.BackColor = System.Drawing.Color.Transparent;
            this.chkSaturday.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSaturday.Location = new System.Drawing.Point(200, 43);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(49, 20);
            this.chkSaturday.TabIndex = 16;
            this.chkSaturday.Text = "Sat";
            this.chkSaturday.AutoSize = true;
            // 
            // chkFriday
            // 
            this.chkFriday.BackColor = System.Drawing.Color.Transparent;
            this.chkFriday.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkFriday.Location = new System.Drawing.Point(200, 20);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(49, 20);
            this.chkFriday.TabIndex = 15;
            this.chkFriday.Text = "Fri";
            this.chkFriday.AutoSize = true;
            // 
            // chkThursday
            // 
            this.chkThursday.BackColor = System.Drawing.Color.Transparent;
            this.chkThursday.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkThursday.Location = new System.Drawing.Point(114, 70);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(49, 20);
            this.chkThursday.TabIndex = 14;
            this.chkThursday.Text = "Thr";
            this.chkThursday.AutoSize = true;
            // 
            // chkWednesday
            // 
            this.chkWednesday.BackColor = System.Drawing.Color.Transparent;
            this.chkWednesday.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkWednesday.Location = new System.Drawing.Point(114, 53);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(49, 20);
            this.chkWednesday.TabIndex = 13;
            this.chkWednesday.Text = "Wed";
            this.chkWednesday.AutoSize = true;
            // 
            // chkTuesday
            // 
            this.chkTuesday.BackColor = System.Drawing.Color.Transparent;
            this.chkTuesday.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTuesday.Location = new System.Drawing.Point(114, 37);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(49, 14);
            this.chkTuesday.TabIndex = 12;
            this.chkTuesday.Text = "Tue";
            this.chkTuesday.AutoSize = true;
            // 
            // chkMonday
            // 
            this.chkMonday.BackColor = System.Drawing.Color.Transparent;
            this.chkMonday.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkMonday.Location = new System.Drawing.Point(114, 20);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(49, 17);
            this.chkMonday.TabIndex = 11;
            this.chkMonday.Text = "Mon";
            this.chkMonday.AutoSize = true;
            // 
            // lblWeeklySchedule
            // 
            appearance33.BackColor = System.Drawing.Color.Transparent;
            this.lblWeeklySchedule.Appearance = appearance33;
            this.lblWeeklySchedule.Location = new System.Drawing.Point(6, 18);
            this.lblWeeklySchedule.Name = "lblWeeklySchedule";
            this.lblWeeklySchedule.Size = new System.Drawing.Size(102, 36);
            this.lblWeeklySchedule.TabIndex = 0;
            this.lblWeeklySchedule.Text = "Weekdays to execute Schedule";
            // 
            // grpScheduleMonthly
            // 
            this.grpScheduleMonthly.Controls.Add(this.ultraLabel5);
            this.grpScheduleMonthly.Controls.Add(this.spnScheduleMonthlyTo);
            this.grpScheduleMonthly.Controls.Add(this.spnScheduleMonthlyFrom);
            this.grpScheduleMonthly.Controls.Add(this.rdoScheduleMonthly);
            this.grpScheduleMonthly.Controls.Add(this.lblDaysOfMonth);
            this.grpScheduleMonthly.Controls.Add(this.lblDayOfMonth);
            this.grpScheduleMonthly.Controls.Add(this.spnDayOfMonth);
            this.grpScheduleMonthly.Location = new System.Drawing.Point(6, 66);
            this.grpScheduleMonthly.Name = "grpScheduleMonthly";
            this.fieldSecurityComponent.SetSecurityKey(this.grpScheduleMonthly, "Schedule Task Monthly");
            this.grpScheduleMonthly.Size = new System.Drawing.Size(300, 93);
            this.grpScheduleMonthly.TabIndex = 19;
            this.grpScheduleMonthly.Text = "Schedule Task Monthly";
            this.grpScheduleMonthly.Visible = false;
            // 
            // ultraLabel5
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel5.Appearance = appearance34;
            this.ultraLabel5.Location = new System.Drawing.Point(116, 50);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(22, 19);
            this.ultraLabel5.TabIndex = 17;
            this.ultraLabel5.Text = "To";
            // 
            // spnScheduleMonthlyTo
            // 
            this.spnScheduleMonthlyTo.Location = new System.Drawing.Point(138, 46);
            this.spnScheduleMonthlyTo.MaskInput = "nn";
            this.spnScheduleMonthlyTo.MaxValue = 31;
            this.spnScheduleMonthlyTo.MinValue = 1;
            this.spnScheduleMonthlyTo.Name = "spnScheduleMonthlyTo";
            this.spnScheduleMonthlyTo.PromptChar = ' ';
            this.spnScheduleMonthlyTo.Size = new System.Drawing.Size(44, 21);
            this.spnScheduleMonthlyTo.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.spnScheduleMonthlyTo.TabIndex = 21;
            this.spnScheduleMonthlyTo.Leave += new System.EventHandler(this.spnScheduleMonthlyTo_Leave);
            // 
            // spnScheduleMonthlyFrom
            // 
            this.spnScheduleMonthlyFrom.Location = new System.Drawing.Point(65, 46);
            this.spnScheduleMonthlyFrom.MaskInput = "nn";
            this.spnScheduleMonthlyFrom.MaxValue = 31;
            this.spnScheduleMonthlyFrom.MinValue = 1;
            this.spnScheduleMonthlyFrom.Name = "spnScheduleMonthlyFrom";
            this.spnScheduleMonthlyFrom.PromptChar = ' ';
            this.spnScheduleMonthlyFrom.Size = new System.Drawing.Size(44, 21);
            this.spnScheduleMonthlyFrom.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.spnScheduleMonthlyFrom.TabIndex = 20;
            this.spnScheduleMonthlyFrom.Leave += new System.EventHandler(this.spnScheduleMonthlyFrom_Leave);
            // 
            // rdoScheduleMonthly
            // 
            this.rdoScheduleMonthly.BackColor = System.Drawing.Color.Transparent;
            this.rdoScheduleMonthly.BackColorInternal = System.Drawing.Color.Transparent;
            this.rdoScheduleMonthly.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.rdoScheduleMonthly.CheckedIndex = 0;
            valueListItem1.DataValue = 0;
            valueListItem1.DisplayText = "Day";
            valueListItem2.DataValue = 1;
            valueListItem2.DisplayText = "The";
            this.rdoScheduleMonthly.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.rdoScheduleMonthly.ItemSpacingVertical = 10;
            this.rdoScheduleMonthly.Location = new System.Drawing.Point(16, 20);
            this.rdoScheduleMonthly.Name = "rdoScheduleMonthly";
            this.rdoScheduleMonthly.Size = new System.Drawing.Size(44, 45);
            this.rdoScheduleMonthly.TabIndex = 18;
            this.rdoScheduleMonthly.Text = "Day";
            this.rdoScheduleMonthly.ValueChanged += new System.EventHandler(this.rdoScheduleMonthly_ValueChanged);
            // 
            // lblDaysOfMonth
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.lblDaysOfMonth.Appearance = appearance27;
            this.lblDaysOfMonth.AutoSize = true;
            this.lblDaysOfMonth.Location = new System.Drawing.Point(188, 50);
            this.lblDaysOfMonth.Name = "lblDaysOfMonth";
            this.lblDaysOfMonth.Size = new System.Drawing.Size(94, 19);
            this.lblDaysOfMonth.TabIndex = 7;
            this.lblDaysOfMonth.Text = "day of the month";
            // 
            // lblDayOfMonth
            // 
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.lblDayOfMonth.Appearance = appearance28;
            this.lblDayOfMonth.AutoSize = true;
            this.lblDayOfMonth.Location = new System.Drawing.Point(138, 25);
            this.lblDayOfMonth.Name = "lblDayOfMonth";
            this.lblDayOfMonth.Size = new System.Drawing.Size(94, 19);
            this.lblDayOfMonth.TabIndex = 2;
            this.lblDayOfMonth.Text = "of the month(s)";
            // 
            // spnDayOfMonth
            // 
            this.spnDayOfMonth.Location = new System.Drawing.Point(65, 22);
            this.spnDayOfMonth.MaskInput = "nn";
            this.spnDayOfMonth.MaxValue = 31;
            this.spnDayOfMonth.MinValue = 1;
            this.spnDayOfMonth.Name = "spnDayOfMonth";
            this.spnDayOfMonth.PromptChar = ' ';
            this.spnDayOfMonth.Size = new System.Drawing.Size(66, 21);
            this.spnDayOfMonth.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.spnDayOfMonth.TabIndex = 19;
            this.spnDayOfMonth.Leave += new System.EventHandler(this.spnDayOfMonth_Leave);
            // 
            // spnScheduleStartTime
            // 
            this.spnScheduleStartTime.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.spnScheduleStartTime.Location = new System.Drawing.Point(146, 39);
            this.spnScheduleStartTime.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiteralsWithPadding;
            this.spnScheduleStartTime.MaskInput = "{LOC}hh:mm:ss tt";
            this.spnScheduleStartTime.Name = "spnScheduleStartTime";
            this.spnScheduleStartTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.spnScheduleStartTime, "Start Time");
            this.spnScheduleStartTime.Size = new System.Drawing.Size(100, 21);
            this.spnScheduleStartTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.spnScheduleStartTime.TabIndex = 13;
            // 
            // cmbScheduleType
            // 
            this.cmbScheduleType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem25.DataValue = 1;
            valueListItem25.DisplayText = "Daily";
            valueListItem26.DataValue = 2;
            valueListItem26.DisplayText = "Weekly";
            valueListItem27.DataValue = 3;
            valueListItem27.DisplayText = "Monthly";
            valueListItem28.DataValue = 4;
            valueListItem28.DisplayText = "Yearly";
            valueListItem29.DataValue = 5;
            valueListItem29.DisplayText = "RunOnce";
            valueListItem30.DataValue = 6;
            valueListItem30.DisplayText = "RunNow";
            valueListItem31.DataValue = 7;
            valueListItem31.DisplayText = "Undefined";
            this.cmbScheduleType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem25,
            valueListItem26,
            valueListItem27,
            valueListItem28,
            valueListItem29,
            valueListItem30,
            valueListItem31});
            this.cmbScheduleType.Location = new System.Drawing.Point(5, 39);
            this.cmbScheduleType.Name = "cmbScheduleType";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbScheduleType, "Schedule Task");
            this.cmbScheduleType.Size = new System.Drawing.Size(123, 21);
            this.cmbScheduleType.TabIndex = 12;
            this.cmbScheduleType.ValueChanged += new System.EventHandler(this.cmbScheduleType_ValueChanged);
            // 
            // lblStartTime
            // 
            appearance80.BackColor = System.Drawing.Color.Transparent;
            this.lblStartTime.Appearance = appearance80;
            this.lblStartTime.Location = new System.Drawing.Point(147, 19);
            this.lblStartTime.Name = "lblStartTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblStartTime, "Start Time");
            this.lblStartTime.Size = new System.Drawing.Size(100, 14);
            this.lblStartTime.TabIndex = 11;
            this.lblStartTime.Text = "Start Time";
            // 
            // lblScheduleTask
            // 
            appearance81.BackColor = System.Drawing.Color.Transparent;
            this.lblScheduleTask.Appearance = appearance81;
            this.lblScheduleTask.Location = new System.Drawing.Point(6, 19);
            this.lblScheduleTask.Name = "lblScheduleTask";
            this.fieldSecurityComponent.SetSecurityKey(this.lblScheduleTask, "Schedule Task");
            this.lblScheduleTask.Size = new System.Drawing.Size(100, 14);
            this.lblScheduleTask.TabIndex = 10;
            this.lblScheduleTask.Text = "Schedule Task";
            // 
            // cmbScriptID
            // 
            this.cmbScriptID.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbScriptID.Location = new System.Drawing.Point(158, 28);
            this.cmbScriptID.Name = "cmbScriptID";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbScriptID, "Script");
            this.cmbScriptID.Size = new System.Drawing.Size(364, 21);
            this.cmbScriptID.TabIndex = 23;
            // 
            // lblScript
            // 
            appearance96.BackColor = System.Drawing.Color.Transparent;
            this.lblScript.Appearance = appearance96;
            this.lblScript.Location = new System.Drawing.Point(17, 28);
            this.lblScript.Name = "lblScript";
            this.fieldSecurityComponent.SetSecurityKey(this.lblScript, "Script");
            this.lblScript.Size = new System.Drawing.Size(47, 21);
            this.lblScript.TabIndex = 21;
            this.lblScript.Text = "Script";
            // 
            // chkIsScheduleEventDependant
            // 
            this.chkIsScheduleEventDependant.BackColor = System.Drawing.Color.Transparent;
            this.chkIsScheduleEventDependant.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkIsScheduleEventDependant.Location = new System.Drawing.Point(17, 263);
            this.chkIsScheduleEventDependant.Name = "chkIsScheduleEventDependant";
            this.fieldSecurityComponent.SetSecurityKey(this.chkIsScheduleEventDependant, "Execute the Schedule when an Event Occurs");
            this.chkIsScheduleEventDependant.Size = new System.Drawing.Size(394, 20);
            this.chkIsScheduleEventDependant.TabIndex = 31;
            this.chkIsScheduleEventDependant.Text = "Execute the Schedule when an Event Occurs";
            this.chkIsScheduleEventDependant.CheckedChanged += new System.EventHandler(this.chkIsScheduleEventDependant_CheckedChanged);
            // 
            // chkScheduleStatus
            // 
            this.chkScheduleStatus.BackColor = System.Drawing.Color.Transparent;
            this.chkScheduleStatus.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkScheduleStatus.Location = new System.Drawing.Point(17, 289);
            this.chkScheduleStatus.Name = "chkScheduleStatus";
            this.fieldSecurityComponent.SetSecurityKey(this.chkScheduleStatus, "Enabled");
            this.chkScheduleStatus.Size = new System.Drawing.Size(106, 20);
            this.chkScheduleStatus.TabIndex = 33;
            this.chkScheduleStatus.Text = "Enabled";
            // 
            // chkRunIfOperatorLoggedOn
            // 
            this.chkRunIfOperatorLoggedOn.BackColor = System.Drawing.Color.Transparent;
            this.chkRunIfOperatorLoggedOn.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRunIfOperatorLoggedOn.Location = new System.Drawing.Point(17, 315);
            this.chkRunIfOperatorLoggedOn.Name = "chkRunIfOperatorLoggedOn";
            this.fieldSecurityComponent.SetSecurityKey(this.chkRunIfOperatorLoggedOn, "Runs only if An Operator is Logged On");
            this.chkRunIfOperatorLoggedOn.Size = new System.Drawing.Size(280, 20);
            this.chkRunIfOperatorLoggedOn.TabIndex = 32;
            this.chkRunIfOperatorLoggedOn.Text = "Runs only if An Operator is Logged On";
            this.chkRunIfOperatorLoggedOn.Visible = false;
            // 
            // cmbWorkstation
            // 
            this.cmbWorkstation.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbWorkstation.Location = new System.Drawing.Point(158, 55);
            this.cmbWorkstation.Name = "cmbWorkstation";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbWorkstation, "Server to run the script");
            this.cmbWorkstation.Size = new System.Drawing.Size(364, 21);
            this.cmbWorkstation.TabIndex = 37;
            // 
            // lblServerName
            // 
            this.lblServerName.Location = new System.Drawing.Point(17, 55);
            this.lblServerName.Name = "lblServerName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblServerName, "Server to run the script");
            this.lblServerName.Size = new System.Drawing.Size(144, 21);
            this.lblServerName.TabIndex = 36;
            this.lblServerName.Text = "Server to run the script";
            // 
            // ScriptScheduleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScriptScheduleView";
            this.Size = new System.Drawing.Size(592, 515);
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
            this.tpEvent.ResumeLayout(false);
            this.tpEvent.PerformLayout();
            this.pnlHardwareInfo.ResumeLayout(false);
            this.pnlPanel.ResumeLayout(false);
            this.pnlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPanel)).EndInit();
            this.pnlDevice.ResumeLayout(false);
            this.pnlDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDevice)).EndInit();
            this.pnlBadge.ResumeLayout(false);
            this.pnlBadge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBadgeNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFacility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemWideScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptTypeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScriptInfo)).EndInit();
            this.grpScriptInfo.ResumeLayout(false);
            this.grpScriptInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleYearly)).EndInit();
            this.grpScheduleYearly.ResumeLayout(false);
            this.grpScheduleYearly.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleYearly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleRunOnce)).EndInit();
            this.grpScheduleRunOnce.ResumeLayout(false);
            this.grpScheduleRunOnce.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSchedulerRunOnce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleWeekly)).EndInit();
            this.grpScheduleWeekly.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSunday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaturday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFriday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThursday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWednesday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTuesday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScheduleMonthly)).EndInit();
            this.grpScheduleMonthly.ResumeLayout(false);
            this.grpScheduleMonthly.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleMonthlyTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleMonthlyFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoScheduleMonthly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnDayOfMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScheduleType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScriptID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsScheduleEventDependant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScheduleStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRunIfOperatorLoggedOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWorkstation)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpEvent;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbScriptTypeStatus;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbScriptType;
        private Infragistics.Win.Misc.UltraLabel lblTypeStatus;
        private Infragistics.Win.Misc.UltraLabel lblScriptType;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSystemWideScript;
        private System.Windows.Forms.Panel pnlHardwareInfo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbPanel;
        private Infragistics.Win.Misc.UltraLabel lblPanel;
        private System.Windows.Forms.Panel pnlDevice;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbDevice;
        private Infragistics.Win.Misc.UltraLabel lblDevice;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadgeInfo;
        private System.Windows.Forms.Panel pnlBadge;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBadgeNumber;
        private Infragistics.Win.Misc.UltraLabel lblBadgeNumber;
        private Infragistics.Win.Misc.UltraLabel lblFacilityNumber;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnFacility;
        private Infragistics.Win.Misc.UltraGroupBox grpScriptInfo;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbScriptID;
        private Infragistics.Win.Misc.UltraLabel lblScript;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIsScheduleEventDependant;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkScheduleStatus;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkRunIfOperatorLoggedOn;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor spnScheduleStartTime;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbScheduleType;
        private Infragistics.Win.Misc.UltraLabel lblStartTime;
        private Infragistics.Win.Misc.UltraLabel lblScheduleTask;
        private Infragistics.Win.Misc.UltraGroupBox grpScheduleMonthly;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnScheduleMonthlyTo;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnScheduleMonthlyFrom;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet rdoScheduleMonthly;
        private Infragistics.Win.Misc.UltraLabel lblDaysOfMonth;
        private Infragistics.Win.Misc.UltraLabel lblDayOfMonth;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnDayOfMonth;
        private Infragistics.Win.Misc.UltraGroupBox grpScheduleWeekly;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSunday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSaturday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFriday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkThursday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkWednesday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkTuesday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMonday;
        private Infragistics.Win.Misc.UltraLabel lblWeeklySchedule;
        private Infragistics.Win.Misc.UltraGroupBox grpScheduleYearly;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnScheduleYearly;
        private Infragistics.Win.Misc.UltraLabel lblYear;
        private Infragistics.Win.Misc.UltraGroupBox grpScheduleRunOnce;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor cmbSchedulerRunOnce;
        private Infragistics.Win.Misc.UltraLabel lblRunOn;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbWorkstation;
        private Infragistics.Win.Misc.UltraLabel lblServerName;
        private System.Windows.Forms.Panel pnlPanel;
    }
}
