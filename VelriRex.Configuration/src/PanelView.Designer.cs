using System.ComponentModel;
using System.Windows.Forms;

namespace VelriRex.Configuration
{
    public partial class PanelView : VelriRex.Plugin.Common.PluginGridTabBase
    {
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent() {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CommPrior");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RespOffOnLine");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DwnLoadPrior");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RespDownloads");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PwrPrior");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RespACPowerFail");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ModemPrior");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RespModemActivity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LowBatPrior", 0);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RespLowBattery", 1);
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
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            this.tpPriorities = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grdPriorities = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tpMaps = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpLocRemarks = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.txtRemarks = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtLocation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblRemarks = new Infragistics.Win.Misc.UltraLabel();
            this.lblLocation = new Infragistics.Win.Misc.UltraLabel();
            this.lblPanelZone = new Infragistics.Win.Misc.UltraLabel();
            this.chkEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboConnection = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboComPort = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblIPAddress = new Infragistics.Win.Misc.UltraLabel();
            this.lblTimeZone = new Infragistics.Win.Misc.UltraLabel();
            this.lblCOMPort = new Infragistics.Win.Misc.UltraLabel();
            this.cboStationName = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblStationName = new Infragistics.Win.Misc.UltraLabel();
            this.sePanelAddr = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblPanelAddress2 = new Infragistics.Win.Misc.UltraLabel();
            this.cboComPort2 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboDeviceHolidayCalendar = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblDeviceHolidayCalendar = new Infragistics.Win.Misc.UltraLabel();
            this.cboTelratixPanelLink = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblTELRATIXPanelLink = new Infragistics.Win.Misc.UltraLabel();
            this.cboPanelType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblPanelType = new Infragistics.Win.Misc.UltraLabel();
            this.sePanelNumber = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblPanelNo = new Infragistics.Win.Misc.UltraLabel();
            this.pnlPanel = new System.Windows.Forms.Panel();
            this.chkEnablePassword = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gbEleControlType = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboEleControlType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkUsingElevatorReaders = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkRepeatOfflineAlert = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkInteractiveBadges = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlLock = new System.Windows.Forms.Panel();
            this.lblId = new System.Windows.Forms.Label();
            this.lblBatteryLevel = new System.Windows.Forms.Label();
            this.lblExpAddr = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblLockInfo = new System.Windows.Forms.Label();
            this.gbLock = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbRealTime = new System.Windows.Forms.RadioButton();
            this.rbManual = new System.Windows.Forms.RadioButton();
            this.chkDegradeMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkOSDPReaderClock = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkRemoteClock = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkCabinetLock = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlLockPanel = new System.Windows.Forms.Panel();
            this.pnlEventRetrieval = new System.Windows.Forms.Panel();
            this.cboPowerSavehedule = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
            this.lblPowerSave = new Infragistics.Win.Misc.UltraLabel();
            this.gbXactRetrieval = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbOnDemand = new System.Windows.Forms.RadioButton();
            this.rbWeekly = new System.Windows.Forms.RadioButton();
            this.rbImmediate = new System.Windows.Forms.RadioButton();
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.gboInitializationParameters = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblActual = new Infragistics.Win.Misc.UltraLabel();
            this.lblMaxBadgeValue = new Infragistics.Win.Misc.UltraLabel();
            this.lblMaxBadges = new Infragistics.Win.Misc.UltraLabel();
            this.lblMaxActivityLinks_Actual = new Infragistics.Win.Misc.UltraLabel();
            this.lblMaxAccessGroups_Actual = new Infragistics.Win.Misc.UltraLabel();
            this.lblTransactionBufferSize_Actual = new Infragistics.Win.Misc.UltraLabel();
            this.seMaxActivityLinks = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblMaxActivityLinks = new Infragistics.Win.Misc.UltraLabel();
            this.seMaxAccessGroups = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblMaxAccessGroups = new Infragistics.Win.Misc.UltraLabel();
            this.seTimeSchedBlocks = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblTimeScheduleBlocks = new Infragistics.Win.Misc.UltraLabel();
            this.seTransBuffSize = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblTransactionBufferSize = new Infragistics.Win.Misc.UltraLabel();
            this.pnlRemote = new System.Windows.Forms.Panel();
            this.chkEnableAperio = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkFreeAccessExitByBolt = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblPanelStatus = new System.Windows.Forms.Label();
            this.panelHoliday = new System.Windows.Forms.Panel();
            this.panelTelratixLink = new System.Windows.Forms.Panel();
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
            this.tpPriorities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPriorities)).BeginInit();
            this.tpLocRemarks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboConnection)).BeginInit();
            this.gboConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboComPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePanelAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboComPort2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDeviceHolidayCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTelratixPanelLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanelType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePanelNumber)).BeginInit();
            this.pnlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbEleControlType)).BeginInit();
            this.gbEleControlType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEleControlType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUsingElevatorReaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRepeatOfflineAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInteractiveBadges)).BeginInit();
            this.pnlLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbLock)).BeginInit();
            this.gbLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDegradeMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOSDPReaderClock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoteClock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCabinetLock)).BeginInit();
            this.pnlLockPanel.SuspendLayout();
            this.pnlEventRetrieval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPowerSavehedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbXactRetrieval)).BeginInit();
            this.gbXactRetrieval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboInitializationParameters)).BeginInit();
            this.gboInitializationParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxActivityLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxAccessGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTimeSchedBlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTransBuffSize)).BeginInit();
            this.pnlRemote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableAperio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeAccessExitByBolt)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelHoliday.SuspendLayout();
            this.panelTelratixLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(829, 31);
            this.pnlTop.TabIndex = 1;
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(130, 4);
            this.fieldSecurityComponent.SetSecurityKey(this.txtDeviceName, "Device Name");
            this.txtDeviceName.TabIndex = 3;
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.Location = new System.Drawing.Point(-13, 6);
            this.fieldSecurityComponent.SetSecurityKey(this.lblDeviceName, "Device Name");
            // 
            // scMain
            // 
            this.scMain.Size = new System.Drawing.Size(829, 599);
            this.scMain.SplitterDistance = 230;
            // 
            // caGrid
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.caGrid.DisplayLayout.Appearance = appearance1;
            this.caGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.caGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.caGrid.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.caGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.caGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.caGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.caGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.Name = "Arial";
            appearance2.FontData.SizeInPoints = 9F;
            appearance2.TextHAlignAsString = "Center";
            this.caGrid.DisplayLayout.Override.HeaderAppearance = appearance2;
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
            this.caGrid.Size = new System.Drawing.Size(829, 230);
            this.caGrid.TabStop = false;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Location = new System.Drawing.Point(0, 31);
            this.pnlCenter.Size = new System.Drawing.Size(829, 334);
            // 
            // tcMain
            // 
            appearance5.BackColor = System.Drawing.SystemColors.Control;
            this.tcMain.ClientAreaAppearance = appearance5;
            this.tcMain.Controls.Add(this.tpPriorities);
            this.tcMain.Controls.Add(this.tpMaps);
            this.tcMain.Controls.Add(this.tpLocRemarks);
            this.tcMain.Size = new System.Drawing.Size(829, 334);
            this.tcMain.TabIndex = 2;
            this.tcMain.TabPageMargins.ForceSerialization = true;
            ultraTab1.TabPage = this.tpPriorities;
            ultraTab1.Text = "Priorities";
            ultraTab2.TabPage = this.tpMaps;
            ultraTab2.Text = "Maps";
            ultraTab3.TabPage = this.tpLocRemarks;
            ultraTab3.Text = "Location / Remarks";
            this.tcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.tcMain.Controls.SetChildIndex(this.tpGeneral, 0);
            this.tcMain.Controls.SetChildIndex(this.tpLocRemarks, 0);
            this.tcMain.Controls.SetChildIndex(this.tpMaps, 0);
            this.tcMain.Controls.SetChildIndex(this.tpPriorities, 0);
            this.tcMain.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(825, 308);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.panel2);
            this.tpGeneral.Controls.Add(this.pnlLockPanel);
            this.tpGeneral.Controls.Add(this.chkEnabled);
            this.tpGeneral.Controls.Add(this.cboPanelType);
            this.tpGeneral.Controls.Add(this.lblPanelType);
            this.tpGeneral.Controls.Add(this.sePanelNumber);
            this.tpGeneral.Controls.Add(this.lblPanelNo);
            this.tpGeneral.Size = new System.Drawing.Size(825, 308);
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            // 
            // tpPriorities
            // 
            this.tpPriorities.AutoScroll = true;
            this.tpPriorities.Controls.Add(this.grdPriorities);
            this.tpPriorities.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPriorities.Name = "tpPriorities";
            this.tpPriorities.Size = new System.Drawing.Size(825, 308);
            // 
            // grdPriorities
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.grdPriorities.DisplayLayout.Appearance = appearance6;
            ultraGridBand1.CardView = true;
            ultraGridColumn1.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            appearance7.TextHAlignAsString = "Center";
            appearance7.TextVAlignAsString = "Middle";
            ultraGridColumn1.CellAppearance = appearance7;
            ultraGridColumn1.Header.Caption = "Off/On Line Priority";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn2.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn2.Header.Caption = "Requires Operator Response";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn3.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            appearance8.TextHAlignAsString = "Center";
            appearance8.TextVAlignAsString = "Middle";
            ultraGridColumn3.CellAppearance = appearance8;
            ultraGridColumn3.Header.Caption = "Downloads Priority";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn4.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn4.Header.Caption = "Requires Operator Response";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn5.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            appearance9.TextHAlignAsString = "Center";
            appearance9.TextVAlignAsString = "Middle";
            ultraGridColumn5.CellAppearance = appearance9;
            ultraGridColumn5.Header.Caption = "AC Power Fail Priority";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn6.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn6.Header.Caption = "Requires Operator Response";
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn7.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            appearance10.TextHAlignAsString = "Center";
            appearance10.TextVAlignAsString = "Middle";
            ultraGridColumn7.CellAppearance = appearance10;
            ultraGridColumn7.Header.Caption = "Modem Activity Priority";
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn8.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn8.Header.Caption = "Requires Operator Response";
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn9.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            appearance11.TextHAlignAsString = "Center";
            appearance11.TextVAlignAsString = "Middle";
            ultraGridColumn9.CellAppearance = appearance11;
            ultraGridColumn9.Header.Caption = "Low Battery Priority";
            ultraGridColumn9.Header.VisiblePosition = 8;
            ultraGridColumn9.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridColumn10.Header.Caption = "Requires Operator Response";
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10});
            this.grdPriorities.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdPriorities.DisplayLayout.GroupByBox.Hidden = true;
            this.grdPriorities.DisplayLayout.MaxColScrollRegions = 1;
            this.grdPriorities.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdPriorities.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdPriorities.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdPriorities.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdPriorities.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdPriorities.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdPriorities.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grdPriorities.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdPriorities.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdPriorities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPriorities.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdPriorities.Location = new System.Drawing.Point(0, 0);
            this.grdPriorities.Name = "grdPriorities";
            this.fieldSecurityComponent.SetSecurityKey(this.grdPriorities, "Priorities");
            this.grdPriorities.Size = new System.Drawing.Size(825, 308);
            this.grdPriorities.TabIndex = 2;
            this.grdPriorities.AfterEnterEditMode += new System.EventHandler(this.ugPriorities_AfterEnterEditMode);
            this.grdPriorities.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdPriorities_KeyDown);
            // 
            // tpMaps
            // 
            this.tpMaps.AutoScroll = true;
            this.tpMaps.Location = new System.Drawing.Point(-10000, -10000);
            this.tpMaps.Name = "tpMaps";
            this.tpMaps.Size = new System.Drawing.Size(825, 308);
            // 
            // tpLocRemarks
            // 
            this.tpLocRemarks.AutoScroll = true;
            this.tpLocRemarks.Controls.Add(this.txtRemarks);
            this.tpLocRemarks.Controls.Add(this.txtLocation);
            this.tpLocRemarks.Controls.Add(this.lblRemarks);
            this.tpLocRemarks.Controls.Add(this.lblLocation);
            this.tpLocRemarks.Location = new System.Drawing.Point(-10000, -10000);
            this.tpLocRemarks.Name = "tpLocRemarks";
            this.tpLocRemarks.Size = new System.Drawing.Size(825, 308);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance12.BackColor = System.Drawing.Color.Transparent;
            this.txtRemarks.Appearance = appearance12;
            this.txtRemarks.BackColor = System.Drawing.Color.Transparent;
            this.txtRemarks.Location = new System.Drawing.Point(101, 53);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.fieldSecurityComponent.SetSecurityKey(this.txtRemarks, "Remarks");
            this.txtRemarks.Size = new System.Drawing.Size(569, 252);
            this.txtRemarks.TabIndex = 15;
            this.txtRemarks.Text = "ultraTextEditor3";
            // 
            // txtLocation
            // 
            this.txtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.txtLocation.Appearance = appearance13;
            this.txtLocation.BackColor = System.Drawing.Color.Transparent;
            this.txtLocation.Location = new System.Drawing.Point(101, 22);
            this.txtLocation.Name = "txtLocation";
            this.fieldSecurityComponent.SetSecurityKey(this.txtLocation, "Location");
            this.txtLocation.Size = new System.Drawing.Size(569, 21);
            this.txtLocation.TabIndex = 14;
            this.txtLocation.Text = "ultraTextEditor4";
            // 
            // lblRemarks
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.lblRemarks.Appearance = appearance14;
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(45, 55);
            this.lblRemarks.Name = "lblRemarks";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRemarks, "Remarks");
            this.lblRemarks.Size = new System.Drawing.Size(53, 14);
            this.lblRemarks.TabIndex = 13;
            this.lblRemarks.Text = "Remarks:";
            // 
            // lblLocation
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.lblLocation.Appearance = appearance15;
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(45, 25);
            this.lblLocation.Name = "lblLocation";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLocation, "Location");
            this.lblLocation.Size = new System.Drawing.Size(50, 14);
            this.lblLocation.TabIndex = 12;
            this.lblLocation.Text = "Location:";
            // 
            // lblPanelZone
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            this.lblPanelZone.Appearance = appearance16;
            this.lblPanelZone.AutoSize = true;
            this.lblPanelZone.Location = new System.Drawing.Point(102, 101);
            this.lblPanelZone.Name = "lblPanelZone";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanelZone, "Panel Zone");
            this.lblPanelZone.Size = new System.Drawing.Size(59, 14);
            this.lblPanelZone.TabIndex = 8;
            this.lblPanelZone.Text = "PanelZone";
            // 
            // chkEnabled
            // 
            this.chkEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnabled.Location = new System.Drawing.Point(432, 6);
            this.chkEnabled.Name = "chkEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnabled, "Enabled");
            this.chkEnabled.Size = new System.Drawing.Size(361, 20);
            this.chkEnabled.TabIndex = 17;
            this.chkEnabled.Text = "Enabled";
            // 
            // gboConnection
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            this.gboConnection.Appearance = appearance17;
            this.gboConnection.Controls.Add(this.lblPanelZone);
            this.gboConnection.Controls.Add(this.cboComPort);
            this.gboConnection.Controls.Add(this.lblIPAddress);
            this.gboConnection.Controls.Add(this.lblTimeZone);
            this.gboConnection.Controls.Add(this.lblCOMPort);
            this.gboConnection.Controls.Add(this.cboStationName);
            this.gboConnection.Controls.Add(this.lblStationName);
            this.gboConnection.Controls.Add(this.sePanelAddr);
            this.gboConnection.Controls.Add(this.lblPanelAddress2);
            this.gboConnection.Controls.Add(this.cboComPort2);
            this.gboConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboConnection.Location = new System.Drawing.Point(0, 77);
            this.gboConnection.Name = "gboConnection";
            this.fieldSecurityComponent.SetSecurityKey(this.gboConnection, "Connection");
            this.gboConnection.Size = new System.Drawing.Size(368, 150);
            this.gboConnection.TabIndex = 12;
            this.gboConnection.Text = "Connection";
            // 
            // cboComPort
            // 
            this.cboComPort.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cboComPort.Location = new System.Drawing.Point(165, 73);
            this.cboComPort.Name = "cboComPort";
            this.fieldSecurityComponent.SetSecurityKey(this.cboComPort, "COM Port");
            this.cboComPort.Size = new System.Drawing.Size(144, 22);
            this.cboComPort.TabIndex = 15;
            this.cboComPort.ValueChanged += new System.EventHandler(this.cboComPort_ValueChanged);
            // 
            // lblIPAddress
            // 
            appearance18.ForeColor = System.Drawing.Color.Green;
            this.lblIPAddress.Appearance = appearance18;
            this.lblIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIPAddress.Location = new System.Drawing.Point(102, 124);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(157, 14);
            this.lblIPAddress.TabIndex = 0;
            this.lblIPAddress.Text = "IP Address ";
            this.lblIPAddress.Visible = false;
            // 
            // lblTimeZone
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeZone.Appearance = appearance19;
            this.lblTimeZone.Location = new System.Drawing.Point(11, 101);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(154, 14);
            this.lblTimeZone.TabIndex = 0;
            this.lblTimeZone.Text = "Panel Zone";
            // 
            // lblCOMPort
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            this.lblCOMPort.Appearance = appearance20;
            this.lblCOMPort.Location = new System.Drawing.Point(11, 77);
            this.lblCOMPort.Name = "lblCOMPort";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCOMPort, "COM Port");
            this.lblCOMPort.Size = new System.Drawing.Size(190, 14);
            this.lblCOMPort.TabIndex = 0;
            this.lblCOMPort.Text = "COM Port";
            // 
            // cboStationName
            // 
            this.cboStationName.CustomPartitioning = false;
            this.cboStationName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboStationName.DtLookup = null;
            this.cboStationName.IncCount = false;
            this.cboStationName.Location = new System.Drawing.Point(165, 46);
            this.cboStationName.LookUpQuery = null;
            this.cboStationName.Name = "cboStationName";
            this.cboStationName.NoCaching = false;
            this.cboStationName.PageSize = 10;
            this.cboStationName.ParamList = null;
            this.cboStationName.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboStationName, "Station Name");
            this.cboStationName.SetInLoading = null;
            this.cboStationName.Size = new System.Drawing.Size(144, 21);
            this.cboStationName.TabIndex = 14;
            this.cboStationName.ValueChanged += new System.EventHandler(this.cboStationName_ValueChanged);
            this.cboStationName.Leave += new System.EventHandler(this.cboStationName_Leave);
            // 
            // lblStationName
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            this.lblStationName.Appearance = appearance21;
            this.lblStationName.Location = new System.Drawing.Point(11, 50);
            this.lblStationName.Name = "lblStationName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblStationName, "Station Name");
            this.lblStationName.Size = new System.Drawing.Size(190, 14);
            this.lblStationName.TabIndex = 0;
            this.lblStationName.Text = "Station Name";
            // 
            // sePanelAddr
            // 
            this.sePanelAddr.Location = new System.Drawing.Point(165, 19);
            this.sePanelAddr.MaxValue = 63;
            this.sePanelAddr.MinValue = 1;
            this.sePanelAddr.Name = "sePanelAddr";
            this.sePanelAddr.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePanelAddr, "Panel Address");
            this.sePanelAddr.Size = new System.Drawing.Size(70, 21);
            this.sePanelAddr.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.sePanelAddr.TabIndex = 13;
            // 
            // lblPanelAddress2
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.lblPanelAddress2.Appearance = appearance22;
            this.lblPanelAddress2.Location = new System.Drawing.Point(11, 23);
            this.lblPanelAddress2.Name = "lblPanelAddress2";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanelAddress2, "Panel Address");
            this.lblPanelAddress2.Size = new System.Drawing.Size(190, 14);
            this.lblPanelAddress2.TabIndex = 0;
            this.lblPanelAddress2.Text = "Panel Address";
            // 
            // cboComPort2
            // 
            this.cboComPort2.Location = new System.Drawing.Point(191, 73);
            this.cboComPort2.Name = "cboComPort2";
            this.cboComPort2.Size = new System.Drawing.Size(144, 21);
            this.cboComPort2.TabIndex = 16;
            this.cboComPort2.Visible = false;
            // 
            // cboDeviceHolidayCalendar
            // 
            this.cboDeviceHolidayCalendar.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboDeviceHolidayCalendar.Location = new System.Drawing.Point(163, 4);
            this.cboDeviceHolidayCalendar.Name = "cboDeviceHolidayCalendar";
            this.fieldSecurityComponent.SetSecurityKey(this.cboDeviceHolidayCalendar, "Device Holiday Calendar");
            this.cboDeviceHolidayCalendar.Size = new System.Drawing.Size(192, 21);
            this.cboDeviceHolidayCalendar.TabIndex = 11;
            this.cboDeviceHolidayCalendar.AfterCloseUp += new System.EventHandler(this.cboTelratixPanelLink_AfterCloseUp);
            this.cboDeviceHolidayCalendar.ValueChanged += new System.EventHandler(this.cboDeviceHolidayCalendar_ValueChanged);
            // 
            // lblDeviceHolidayCalendar
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceHolidayCalendar.Appearance = appearance23;
            this.lblDeviceHolidayCalendar.Location = new System.Drawing.Point(1, 7);
            this.lblDeviceHolidayCalendar.Name = "lblDeviceHolidayCalendar";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDeviceHolidayCalendar, "Device Holiday Calendar");
            this.lblDeviceHolidayCalendar.Size = new System.Drawing.Size(190, 14);
            this.lblDeviceHolidayCalendar.TabIndex = 0;
            this.lblDeviceHolidayCalendar.Text = "Device Holiday Calendar";
            // 
            // cboTelratixPanelLink
            // 
            this.cboTelratixPanelLink.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboTelratixPanelLink.Location = new System.Drawing.Point(163, 2);
            this.cboTelratixPanelLink.Name = "cboTelratixPanelLink";
            this.fieldSecurityComponent.SetSecurityKey(this.cboTelratixPanelLink, "TELRATIX Panel Link");
            this.cboTelratixPanelLink.Size = new System.Drawing.Size(192, 21);
            this.cboTelratixPanelLink.TabIndex = 9;
            this.cboTelratixPanelLink.SelectionChanged += new System.EventHandler(this.cboTelratixPanelLink_SelectionChanged);
            this.cboTelratixPanelLink.AfterCloseUp += new System.EventHandler(this.cboTelratixPanelLink_AfterCloseUp);
            // 
            // lblTELRATIXPanelLink
            // 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            this.lblTELRATIXPanelLink.Appearance = appearance24;
            this.lblTELRATIXPanelLink.Location = new System.Drawing.Point(2, 5);
            this.lblTELRATIXPanelLink.Name = "lblTELRATIXPanelLink";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTELRATIXPanelLink, "TELRATIX Panel Link");
            this.lblTELRATIXPanelLink.Size = new System.Drawing.Size(176, 14);
            this.lblTELRATIXPanelLink.TabIndex = 42;
            this.lblTELRATIXPanelLink.Text = "TELRATIX Panel Link";
            // 
            // cboPanelType
            // 
            this.cboPanelType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPanelType.Location = new System.Drawing.Point(177, 33);
            this.cboPanelType.Name = "cboPanelType";
            this.fieldSecurityComponent.SetSecurityKey(this.cboPanelType, "Panel Type");
            this.cboPanelType.Size = new System.Drawing.Size(192, 21);
            this.cboPanelType.TabIndex = 5;
            this.cboPanelType.SelectionChanged += new System.EventHandler(this.cboPanelType_SelectionChanged);
            // 
            // lblPanelType
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.lblPanelType.Appearance = appearance25;
            this.lblPanelType.Location = new System.Drawing.Point(14, 38);
            this.lblPanelType.Name = "lblPanelType";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanelType, "Panel Type");
            this.lblPanelType.Size = new System.Drawing.Size(190, 14);
            this.lblPanelType.TabIndex = 41;
            this.lblPanelType.Text = "Panel Type";
            // 
            // sePanelNumber
            // 
            this.sePanelNumber.Location = new System.Drawing.Point(177, 6);
            this.sePanelNumber.Name = "sePanelNumber";
            this.sePanelNumber.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePanelNumber, "Panel #");
            this.sePanelNumber.Size = new System.Drawing.Size(72, 21);
            this.sePanelNumber.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.sePanelNumber.TabIndex = 4;
            this.sePanelNumber.Leave += new System.EventHandler(this.sePanelNumber_Leave);
            // 
            // lblPanelNo
            // 
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.lblPanelNo.Appearance = appearance26;
            this.lblPanelNo.Location = new System.Drawing.Point(14, 11);
            this.lblPanelNo.Name = "lblPanelNo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanelNo, "Panel #");
            this.lblPanelNo.Size = new System.Drawing.Size(190, 14);
            this.lblPanelNo.TabIndex = 40;
            this.lblPanelNo.Text = "Panel #";
            // 
            // pnlPanel
            // 
            this.pnlPanel.AutoSize = true;
            this.pnlPanel.BackColor = System.Drawing.Color.Transparent;
            this.pnlPanel.Controls.Add(this.chkEnablePassword);
            this.pnlPanel.Controls.Add(this.gbEleControlType);
            this.pnlPanel.Controls.Add(this.chkUsingElevatorReaders);
            this.pnlPanel.Controls.Add(this.chkRepeatOfflineAlert);
            this.pnlPanel.Controls.Add(this.chkInteractiveBadges);
            this.pnlPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPanel.Location = new System.Drawing.Point(0, 0);
            this.pnlPanel.Name = "pnlPanel";
            this.pnlPanel.Size = new System.Drawing.Size(347, 123);
            this.pnlPanel.TabIndex = 46;
            // 
            // chkEnablePassword
            // 
            this.chkEnablePassword.BackColor = System.Drawing.Color.Transparent;
            this.chkEnablePassword.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnablePassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEnablePassword.Location = new System.Drawing.Point(0, 103);
            this.chkEnablePassword.Name = "chkEnablePassword";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnablePassword, "Enable Password");
            this.chkEnablePassword.Size = new System.Drawing.Size(347, 20);
            this.chkEnablePassword.TabIndex = 22;
            this.chkEnablePassword.Text = "Enable Password";
            // 
            // gbEleControlType
            // 
            this.gbEleControlType.Controls.Add(this.cboEleControlType);
            this.gbEleControlType.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbEleControlType.Location = new System.Drawing.Point(0, 60);
            this.gbEleControlType.Name = "gbEleControlType";
            this.fieldSecurityComponent.SetSecurityKey(this.gbEleControlType, "Elevator Control Type");
            this.gbEleControlType.Size = new System.Drawing.Size(347, 43);
            this.gbEleControlType.TabIndex = 26;
            this.gbEleControlType.Text = "Elevator Control Type";
            // 
            // cboEleControlType
            // 
            this.cboEleControlType.AutoSize = false;
            this.cboEleControlType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "0";
            valueListItem1.DisplayText = "Relay Control";
            valueListItem2.DataValue = "1";
            valueListItem2.DisplayText = "OTIS";
            this.cboEleControlType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.cboEleControlType.Location = new System.Drawing.Point(6, 16);
            this.cboEleControlType.Name = "cboEleControlType";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEleControlType, "Panel Type");
            this.cboEleControlType.Size = new System.Drawing.Size(208, 21);
            this.cboEleControlType.TabIndex = 24;
            // 
            // chkUsingElevatorReaders
            // 
            this.chkUsingElevatorReaders.BackColor = System.Drawing.Color.Transparent;
            this.chkUsingElevatorReaders.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUsingElevatorReaders.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkUsingElevatorReaders.Location = new System.Drawing.Point(0, 40);
            this.chkUsingElevatorReaders.Name = "chkUsingElevatorReaders";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUsingElevatorReaders, "Using Elevator Readers");
            this.chkUsingElevatorReaders.Size = new System.Drawing.Size(347, 20);
            this.chkUsingElevatorReaders.TabIndex = 21;
            this.chkUsingElevatorReaders.Text = "Using Elevator Readers";
            this.chkUsingElevatorReaders.CheckStateChanged += new System.EventHandler(this.chkUsingElevatorReaders_CheckStateChanged);
            this.chkUsingElevatorReaders.Click += new System.EventHandler(this.chkUsingElevatorReaders_Click);
            // 
            // chkRepeatOfflineAlert
            // 
            this.chkRepeatOfflineAlert.BackColor = System.Drawing.Color.Transparent;
            this.chkRepeatOfflineAlert.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRepeatOfflineAlert.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkRepeatOfflineAlert.Location = new System.Drawing.Point(0, 20);
            this.chkRepeatOfflineAlert.Name = "chkRepeatOfflineAlert";
            this.fieldSecurityComponent.SetSecurityKey(this.chkRepeatOfflineAlert, "Repeat Offline Alert");
            this.chkRepeatOfflineAlert.Size = new System.Drawing.Size(347, 20);
            this.chkRepeatOfflineAlert.TabIndex = 20;
            this.chkRepeatOfflineAlert.Text = "Repeat Off-Line Alert";
            // 
            // chkInteractiveBadges
            // 
            this.chkInteractiveBadges.BackColor = System.Drawing.Color.Transparent;
            this.chkInteractiveBadges.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkInteractiveBadges.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkInteractiveBadges.Location = new System.Drawing.Point(0, 0);
            this.chkInteractiveBadges.Name = "chkInteractiveBadges";
            this.fieldSecurityComponent.SetSecurityKey(this.chkInteractiveBadges, "Interactive Badges");
            this.chkInteractiveBadges.Size = new System.Drawing.Size(347, 20);
            this.chkInteractiveBadges.TabIndex = 19;
            this.chkInteractiveBadges.Text = "Interactive Badges";
            // 
            // pnlLock
            // 
            this.pnlLock.BackColor = System.Drawing.Color.Transparent;
            this.pnlLock.Controls.Add(this.lblId);
            this.pnlLock.Controls.Add(this.lblBatteryLevel);
            this.pnlLock.Controls.Add(this.lblExpAddr);
            this.pnlLock.Controls.Add(this.lblType);
            this.pnlLock.Controls.Add(this.lblLockInfo);
            this.pnlLock.Controls.Add(this.gbLock);
            this.pnlLock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLock.Location = new System.Drawing.Point(0, 123);
            this.pnlLock.Name = "pnlLock";
            this.pnlLock.Size = new System.Drawing.Size(347, 91);
            this.pnlLock.TabIndex = 23;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(215, 33);
            this.lblId.Name = "lblId";
            this.fieldSecurityComponent.SetSecurityKey(this.lblId, "Lock Info");
            this.lblId.Size = new System.Drawing.Size(27, 13);
            this.lblId.TabIndex = 3;
            this.lblId.Text = "S/N";
            // 
            // lblBatteryLevel
            // 
            this.lblBatteryLevel.AutoSize = true;
            this.lblBatteryLevel.Location = new System.Drawing.Point(215, 54);
            this.lblBatteryLevel.Name = "lblBatteryLevel";
            this.fieldSecurityComponent.SetSecurityKey(this.lblBatteryLevel, "Lock Info");
            this.lblBatteryLevel.Size = new System.Drawing.Size(69, 13);
            this.lblBatteryLevel.TabIndex = 2;
            this.lblBatteryLevel.Text = "Battery Level";
            // 
            // lblExpAddr
            // 
            this.lblExpAddr.AutoSize = true;
            this.lblExpAddr.Location = new System.Drawing.Point(148, 72);
            this.lblExpAddr.Name = "lblExpAddr";
            this.fieldSecurityComponent.SetSecurityKey(this.lblExpAddr, "Lock Info");
            this.lblExpAddr.Size = new System.Drawing.Size(26, 13);
            this.lblExpAddr.TabIndex = 2;
            this.lblExpAddr.Text = "GW";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(215, 12);
            this.lblType.Name = "lblType";
            this.fieldSecurityComponent.SetSecurityKey(this.lblType, "Lock Info");
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 2;
            this.lblType.Text = "Type";
            // 
            // lblLockInfo
            // 
            this.lblLockInfo.AutoSize = true;
            this.lblLockInfo.BackColor = System.Drawing.Color.DarkGray;
            this.lblLockInfo.Location = new System.Drawing.Point(148, 12);
            this.lblLockInfo.Name = "lblLockInfo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLockInfo, "Lock Info");
            this.lblLockInfo.Size = new System.Drawing.Size(52, 13);
            this.lblLockInfo.TabIndex = 1;
            this.lblLockInfo.Text = "Lock Info";
            // 
            // gbLock
            // 
            this.gbLock.Controls.Add(this.rbRealTime);
            this.gbLock.Controls.Add(this.rbManual);
            this.gbLock.Location = new System.Drawing.Point(0, 5);
            this.gbLock.Name = "gbLock";
            this.fieldSecurityComponent.SetSecurityKey(this.gbLock, "Lock Update Schedule");
            this.gbLock.Size = new System.Drawing.Size(138, 66);
            this.gbLock.TabIndex = 24;
            this.gbLock.Text = "Lock Update Schedule";
            // 
            // rbRealTime
            // 
            this.rbRealTime.AutoSize = true;
            this.rbRealTime.Location = new System.Drawing.Point(6, 42);
            this.rbRealTime.Name = "rbRealTime";
            this.rbRealTime.Size = new System.Drawing.Size(73, 17);
            this.rbRealTime.TabIndex = 26;
            this.rbRealTime.TabStop = true;
            this.rbRealTime.Text = "Real-Time";
            this.rbRealTime.UseVisualStyleBackColor = true;
            // 
            // rbManual
            // 
            this.rbManual.AutoSize = true;
            this.rbManual.Location = new System.Drawing.Point(6, 19);
            this.rbManual.Name = "rbManual";
            this.rbManual.Size = new System.Drawing.Size(67, 17);
            this.rbManual.TabIndex = 25;
            this.rbManual.TabStop = true;
            this.rbManual.Text = "Manually";
            this.rbManual.UseVisualStyleBackColor = true;
            // 
            // chkDegradeMode
            // 
            this.chkDegradeMode.BackColor = System.Drawing.Color.Transparent;
            this.chkDegradeMode.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDegradeMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDegradeMode.Location = new System.Drawing.Point(0, 20);
            this.chkDegradeMode.Name = "chkDegradeMode";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDegradeMode, "Degrade Mode");
            this.chkDegradeMode.Size = new System.Drawing.Size(347, 20);
            this.chkDegradeMode.TabIndex = 28;
            this.chkDegradeMode.Text = "Degrade Mode ON";
            // 
            // chkOSDPReaderClock
            // 
            this.chkOSDPReaderClock.BackColor = System.Drawing.Color.Transparent;
            this.chkOSDPReaderClock.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkOSDPReaderClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkOSDPReaderClock.Location = new System.Drawing.Point(0, 40);
            this.chkOSDPReaderClock.Name = "chkOSDPReaderClock";
            this.fieldSecurityComponent.SetSecurityKey(this.chkOSDPReaderClock, "OSDP Reader Clock");
            this.chkOSDPReaderClock.Size = new System.Drawing.Size(347, 20);
            this.chkOSDPReaderClock.TabIndex = 28;
            this.chkOSDPReaderClock.Text = "OSDP Reader Clock";
            this.chkOSDPReaderClock.CheckedChanged += new System.EventHandler(this.chkOSDPReaderClock_CheckedChanged);
            // 
            // chkRemoteClock
            // 
            this.chkRemoteClock.BackColor = System.Drawing.Color.Transparent;
            this.chkRemoteClock.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRemoteClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkRemoteClock.Location = new System.Drawing.Point(0, 0);
            this.chkRemoteClock.Name = "chkRemoteClock";
            this.fieldSecurityComponent.SetSecurityKey(this.chkRemoteClock, "Degrade Mode");
            this.chkRemoteClock.Size = new System.Drawing.Size(347, 20);
            this.chkRemoteClock.TabIndex = 27;
            this.chkRemoteClock.Text = "Enable Remote Clock";
            // 
            // chkCabinetLock
            // 
            this.chkCabinetLock.BackColor = System.Drawing.Color.Transparent;
            this.chkCabinetLock.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkCabinetLock.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkCabinetLock.Location = new System.Drawing.Point(0, 0);
            this.chkCabinetLock.Name = "chkCabinetLock";
            this.fieldSecurityComponent.SetSecurityKey(this.chkCabinetLock, "Supports Cabinet Locks");
            this.chkCabinetLock.Size = new System.Drawing.Size(368, 20);
            this.chkCabinetLock.TabIndex = 7;
            this.chkCabinetLock.Text = "Supports Cabinet Locks";
            this.chkCabinetLock.AfterCheckStateChanged += new Infragistics.Win.CheckEditor.AfterCheckStateChangedHandler(this.chkCabinetLock_AfterCheckStateChanged);
            // 
            // pnlLockPanel
            // 
            this.pnlLockPanel.AutoScroll = true;
            this.pnlLockPanel.Controls.Add(this.pnlEventRetrieval);
            this.pnlLockPanel.Controls.Add(this.gboInitializationParameters);
            this.pnlLockPanel.Controls.Add(this.pnlRemote);
            this.pnlLockPanel.Controls.Add(this.pnlLock);
            this.pnlLockPanel.Controls.Add(this.pnlPanel);
            this.pnlLockPanel.Location = new System.Drawing.Point(432, 25);
            this.pnlLockPanel.Name = "pnlLockPanel";
            this.pnlLockPanel.Size = new System.Drawing.Size(364, 391);
            this.pnlLockPanel.TabIndex = 18;
            this.pnlLockPanel.TabStop = true;
            // 
            // pnlEventRetrieval
            // 
            this.pnlEventRetrieval.Controls.Add(this.cboPowerSavehedule);
            this.pnlEventRetrieval.Controls.Add(this.lblPowerSave);
            this.pnlEventRetrieval.Controls.Add(this.gbXactRetrieval);
            this.pnlEventRetrieval.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventRetrieval.Location = new System.Drawing.Point(0, 406);
            this.pnlEventRetrieval.Name = "pnlEventRetrieval";
            this.pnlEventRetrieval.Size = new System.Drawing.Size(347, 84);
            this.pnlEventRetrieval.TabIndex = 34;
            // 
            // cboPowerSavehedule
            // 
            this.cboPowerSavehedule.CustomPartitioning = false;
            this.cboPowerSavehedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPowerSavehedule.DtLookup = null;
            this.cboPowerSavehedule.IncCount = false;
            this.cboPowerSavehedule.Location = new System.Drawing.Point(137, 53);
            this.cboPowerSavehedule.LookUpQuery = null;
            this.cboPowerSavehedule.Name = "cboPowerSavehedule";
            this.cboPowerSavehedule.NoCaching = false;
            this.cboPowerSavehedule.PageSize = 10;
            this.cboPowerSavehedule.ParamList = null;
            this.cboPowerSavehedule.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboPowerSavehedule, "Free Access Time Schedule");
            this.cboPowerSavehedule.SetInLoading = null;
            this.cboPowerSavehedule.Size = new System.Drawing.Size(210, 21);
            this.cboPowerSavehedule.TabIndex = 40;
            // 
            // lblPowerSave
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.lblPowerSave.Appearance = appearance27;
            this.lblPowerSave.Location = new System.Drawing.Point(6, 57);
            this.lblPowerSave.Name = "lblPowerSave";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPowerSave, "Power Save Schedule");
            this.lblPowerSave.Size = new System.Drawing.Size(123, 14);
            this.lblPowerSave.TabIndex = 0;
            this.lblPowerSave.Text = "Power Save Schedule";
            // 
            // gbXactRetrieval
            // 
            this.gbXactRetrieval.Controls.Add(this.rbOnDemand);
            this.gbXactRetrieval.Controls.Add(this.rbWeekly);
            this.gbXactRetrieval.Controls.Add(this.rbImmediate);
            this.gbXactRetrieval.Controls.Add(this.rbDaily);
            this.gbXactRetrieval.Location = new System.Drawing.Point(0, 2);
            this.gbXactRetrieval.Name = "gbXactRetrieval";
            this.fieldSecurityComponent.SetSecurityKey(this.gbXactRetrieval, "Event Retrieval Schedule");
            this.gbXactRetrieval.Size = new System.Drawing.Size(347, 45);
            this.gbXactRetrieval.TabIndex = 35;
            this.gbXactRetrieval.Text = "Event Retrieval Schedule";
            // 
            // rbOnDemand
            // 
            this.rbOnDemand.AutoSize = true;
            this.rbOnDemand.Location = new System.Drawing.Point(229, 19);
            this.rbOnDemand.Name = "rbOnDemand";
            this.rbOnDemand.Size = new System.Drawing.Size(82, 17);
            this.rbOnDemand.TabIndex = 39;
            this.rbOnDemand.TabStop = true;
            this.rbOnDemand.Text = "On Demand";
            this.rbOnDemand.UseVisualStyleBackColor = true;
            // 
            // rbWeekly
            // 
            this.rbWeekly.AutoSize = true;
            this.rbWeekly.Location = new System.Drawing.Point(157, 19);
            this.rbWeekly.Name = "rbWeekly";
            this.rbWeekly.Size = new System.Drawing.Size(61, 17);
            this.rbWeekly.TabIndex = 38;
            this.rbWeekly.TabStop = true;
            this.rbWeekly.Text = "Weekly";
            this.rbWeekly.UseVisualStyleBackColor = true;
            // 
            // rbImmediate
            // 
            this.rbImmediate.AutoSize = true;
            this.rbImmediate.Location = new System.Drawing.Point(19, 19);
            this.rbImmediate.Name = "rbImmediate";
            this.rbImmediate.Size = new System.Drawing.Size(80, 17);
            this.rbImmediate.TabIndex = 36;
            this.rbImmediate.TabStop = true;
            this.rbImmediate.Text = "Immediately";
            this.rbImmediate.UseVisualStyleBackColor = true;
            // 
            // rbDaily
            // 
            this.rbDaily.AutoSize = true;
            this.rbDaily.Location = new System.Drawing.Point(103, 19);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(48, 17);
            this.rbDaily.TabIndex = 37;
            this.rbDaily.TabStop = true;
            this.rbDaily.Text = "Daily";
            this.rbDaily.UseVisualStyleBackColor = true;
            // 
            // gboInitializationParameters
            // 
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.gboInitializationParameters.Appearance = appearance28;
            this.gboInitializationParameters.Controls.Add(this.lblActual);
            this.gboInitializationParameters.Controls.Add(this.lblMaxBadgeValue);
            this.gboInitializationParameters.Controls.Add(this.lblMaxBadges);
            this.gboInitializationParameters.Controls.Add(this.lblMaxActivityLinks_Actual);
            this.gboInitializationParameters.Controls.Add(this.lblMaxAccessGroups_Actual);
            this.gboInitializationParameters.Controls.Add(this.lblTransactionBufferSize_Actual);
            this.gboInitializationParameters.Controls.Add(this.seMaxActivityLinks);
            this.gboInitializationParameters.Controls.Add(this.lblMaxActivityLinks);
            this.gboInitializationParameters.Controls.Add(this.seMaxAccessGroups);
            this.gboInitializationParameters.Controls.Add(this.lblMaxAccessGroups);
            this.gboInitializationParameters.Controls.Add(this.seTimeSchedBlocks);
            this.gboInitializationParameters.Controls.Add(this.lblTimeScheduleBlocks);
            this.gboInitializationParameters.Controls.Add(this.seTransBuffSize);
            this.gboInitializationParameters.Controls.Add(this.lblTransactionBufferSize);
            this.gboInitializationParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboInitializationParameters.Location = new System.Drawing.Point(0, 294);
            this.gboInitializationParameters.Name = "gboInitializationParameters";
            this.fieldSecurityComponent.SetSecurityKey(this.gboInitializationParameters, "Initialization Parameters");
            this.gboInitializationParameters.Size = new System.Drawing.Size(347, 112);
            this.gboInitializationParameters.TabIndex = 29;
            this.gboInitializationParameters.Text = "Initialization Parameters";
            this.gboInitializationParameters.Click += new System.EventHandler(this.gboInitializationParameters_Click);
            // 
            // lblActual
            // 
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.lblActual.Appearance = appearance29;
            this.lblActual.AutoSize = true;
            this.lblActual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActual.Location = new System.Drawing.Point(307, 11);
            this.lblActual.Name = "lblActual";
            this.fieldSecurityComponent.SetSecurityKey(this.lblActual, "Actual");
            this.lblActual.Size = new System.Drawing.Size(36, 14);
            this.lblActual.TabIndex = 0;
            this.lblActual.Text = "Actual";
            // 
            // lblMaxBadgeValue
            // 
            appearance30.BackColor = System.Drawing.Color.Transparent;
            appearance30.TextHAlignAsString = "Right";
            appearance30.TextVAlignAsString = "Middle";
            this.lblMaxBadgeValue.Appearance = appearance30;
            this.lblMaxBadgeValue.Location = new System.Drawing.Point(202, 115);
            this.lblMaxBadgeValue.Name = "lblMaxBadgeValue";
            this.fieldSecurityComponent.SetSecurityKey(this.lblMaxBadgeValue, "Max Badges (Est):");
            this.lblMaxBadgeValue.Size = new System.Drawing.Size(100, 14);
            this.lblMaxBadgeValue.TabIndex = 22;
            this.lblMaxBadgeValue.Text = "100";
            // 
            // lblMaxBadges
            // 
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxBadges.Appearance = appearance31;
            this.lblMaxBadges.Location = new System.Drawing.Point(6, 116);
            this.lblMaxBadges.Name = "lblMaxBadges";
            this.fieldSecurityComponent.SetSecurityKey(this.lblMaxBadges, "Max Badges (Est):");
            this.lblMaxBadges.Size = new System.Drawing.Size(190, 14);
            this.lblMaxBadges.TabIndex = 21;
            this.lblMaxBadges.Text = "Max Badges (Est):";
            this.lblMaxBadges.WrapText = false;
            // 
            // lblMaxActivityLinks_Actual
            // 
            appearance32.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxActivityLinks_Actual.Appearance = appearance32;
            this.lblMaxActivityLinks_Actual.AutoSize = true;
            this.lblMaxActivityLinks_Actual.Location = new System.Drawing.Point(307, 86);
            this.lblMaxActivityLinks_Actual.Name = "lblMaxActivityLinks_Actual";
            this.fieldSecurityComponent.SetSecurityKey(this.lblMaxActivityLinks_Actual, "Max Activity Links");
            this.lblMaxActivityLinks_Actual.Size = new System.Drawing.Size(10, 14);
            this.lblMaxActivityLinks_Actual.TabIndex = 0;
            this.lblMaxActivityLinks_Actual.Text = "0";
            // 
            // lblMaxAccessGroups_Actual
            // 
            appearance33.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxAccessGroups_Actual.Appearance = appearance33;
            this.lblMaxAccessGroups_Actual.AutoSize = true;
            this.lblMaxAccessGroups_Actual.Location = new System.Drawing.Point(307, 64);
            this.lblMaxAccessGroups_Actual.Name = "lblMaxAccessGroups_Actual";
            this.fieldSecurityComponent.SetSecurityKey(this.lblMaxAccessGroups_Actual, "Max Access Groups");
            this.lblMaxAccessGroups_Actual.Size = new System.Drawing.Size(10, 14);
            this.lblMaxAccessGroups_Actual.TabIndex = 0;
            this.lblMaxAccessGroups_Actual.Text = "0";
            // 
            // lblTransactionBufferSize_Actual
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.lblTransactionBufferSize_Actual.Appearance = appearance34;
            this.lblTransactionBufferSize_Actual.AutoSize = true;
            this.lblTransactionBufferSize_Actual.Location = new System.Drawing.Point(308, 26);
            this.lblTransactionBufferSize_Actual.Name = "lblTransactionBufferSize_Actual";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTransactionBufferSize_Actual, "Transaction Buffer Size");
            this.lblTransactionBufferSize_Actual.Size = new System.Drawing.Size(10, 14);
            this.lblTransactionBufferSize_Actual.TabIndex = 0;
            this.lblTransactionBufferSize_Actual.Text = "0";
            // 
            // seMaxActivityLinks
            // 
            this.seMaxActivityLinks.Location = new System.Drawing.Point(203, 81);
            this.seMaxActivityLinks.MaxValue = 1000;
            this.seMaxActivityLinks.MinValue = 0;
            this.seMaxActivityLinks.Name = "seMaxActivityLinks";
            this.seMaxActivityLinks.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seMaxActivityLinks, "Max Activity Links");
            this.seMaxActivityLinks.Size = new System.Drawing.Size(100, 21);
            this.seMaxActivityLinks.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seMaxActivityLinks.TabIndex = 33;
            this.seMaxActivityLinks.ValueChanged += new System.EventHandler(this.seMaxActivityLinks_ValueChanged);
            // 
            // lblMaxActivityLinks
            // 
            appearance35.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxActivityLinks.Appearance = appearance35;
            this.lblMaxActivityLinks.Location = new System.Drawing.Point(6, 85);
            this.lblMaxActivityLinks.Name = "lblMaxActivityLinks";
            this.fieldSecurityComponent.SetSecurityKey(this.lblMaxActivityLinks, "Max Activity Links");
            this.lblMaxActivityLinks.Size = new System.Drawing.Size(190, 14);
            this.lblMaxActivityLinks.TabIndex = 0;
            this.lblMaxActivityLinks.Text = "Max Activity Links";
            this.lblMaxActivityLinks.WrapText = false;
            // 
            // seMaxAccessGroups
            // 
            this.seMaxAccessGroups.Location = new System.Drawing.Point(203, 59);
            this.seMaxAccessGroups.MaxValue = 30000;
            this.seMaxAccessGroups.MinValue = 0;
            this.seMaxAccessGroups.Name = "seMaxAccessGroups";
            this.seMaxAccessGroups.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seMaxAccessGroups, "Max Access Groups");
            this.seMaxAccessGroups.Size = new System.Drawing.Size(100, 21);
            this.seMaxAccessGroups.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seMaxAccessGroups.TabIndex = 32;
            this.seMaxAccessGroups.ValueChanged += new System.EventHandler(this.seMaxAccessGroups_ValueChanged);
            this.seMaxAccessGroups.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.seMaxAccessGroups_BeforeExitEditMode);
            // 
            // lblMaxAccessGroups
            // 
            appearance36.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxAccessGroups.Appearance = appearance36;
            this.lblMaxAccessGroups.Location = new System.Drawing.Point(6, 63);
            this.lblMaxAccessGroups.Name = "lblMaxAccessGroups";
            this.fieldSecurityComponent.SetSecurityKey(this.lblMaxAccessGroups, "Max Access Groups");
            this.lblMaxAccessGroups.Size = new System.Drawing.Size(190, 14);
            this.lblMaxAccessGroups.TabIndex = 0;
            this.lblMaxAccessGroups.Text = "Max Access Groups";
            this.lblMaxAccessGroups.WrapText = false;
            // 
            // seTimeSchedBlocks
            // 
            this.seTimeSchedBlocks.Location = new System.Drawing.Point(203, 37);
            this.seTimeSchedBlocks.MaxValue = 2540;
            this.seTimeSchedBlocks.MinValue = 0;
            this.seTimeSchedBlocks.Name = "seTimeSchedBlocks";
            this.seTimeSchedBlocks.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seTimeSchedBlocks, "Time Schedule Blocks");
            this.seTimeSchedBlocks.Size = new System.Drawing.Size(100, 21);
            this.seTimeSchedBlocks.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seTimeSchedBlocks.TabIndex = 31;
            this.seTimeSchedBlocks.ValueChanged += new System.EventHandler(this.seTimeSchedBlocks_ValueChanged);
            this.seTimeSchedBlocks.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.seTimeSchedBlocks_BeforeExitEditMode);
            // 
            // lblTimeScheduleBlocks
            // 
            appearance37.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeScheduleBlocks.Appearance = appearance37;
            this.lblTimeScheduleBlocks.Location = new System.Drawing.Point(6, 41);
            this.lblTimeScheduleBlocks.Name = "lblTimeScheduleBlocks";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTimeScheduleBlocks, "Time Schedule Blocks");
            this.lblTimeScheduleBlocks.Size = new System.Drawing.Size(190, 14);
            this.lblTimeScheduleBlocks.TabIndex = 0;
            this.lblTimeScheduleBlocks.Text = "Time Schedule Blocks";
            this.lblTimeScheduleBlocks.WrapText = false;
            // 
            // seTransBuffSize
            // 
            this.seTransBuffSize.Location = new System.Drawing.Point(203, 15);
            this.seTransBuffSize.MaxValue = 50000;
            this.seTransBuffSize.MinValue = 10;
            this.seTransBuffSize.Name = "seTransBuffSize";
            this.seTransBuffSize.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seTransBuffSize, "Transaction Buffer Size");
            this.seTransBuffSize.Size = new System.Drawing.Size(100, 21);
            this.seTransBuffSize.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seTransBuffSize.TabIndex = 30;
            this.seTransBuffSize.ValueChanged += new System.EventHandler(this.seTransBuffSize_ValueChanged);
            this.seTransBuffSize.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.seTransBuffSize_BeforeExitEditMode);
            // 
            // lblTransactionBufferSize
            // 
            appearance38.BackColor = System.Drawing.Color.Transparent;
            this.lblTransactionBufferSize.Appearance = appearance38;
            this.lblTransactionBufferSize.Location = new System.Drawing.Point(6, 19);
            this.lblTransactionBufferSize.Name = "lblTransactionBufferSize";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTransactionBufferSize, "Transaction Buffer Size");
            this.lblTransactionBufferSize.Size = new System.Drawing.Size(190, 14);
            this.lblTransactionBufferSize.TabIndex = 0;
            this.lblTransactionBufferSize.Text = "Transaction Buffer Size";
            this.lblTransactionBufferSize.WrapText = false;
            // 
            // pnlRemote
            // 
            this.pnlRemote.AutoSize = true;
            this.pnlRemote.Controls.Add(this.chkFreeAccessExitByBolt);
            this.pnlRemote.Controls.Add(this.chkEnableAperio);
            this.pnlRemote.Controls.Add(this.chkOSDPReaderClock);
            this.pnlRemote.Controls.Add(this.chkDegradeMode);
            this.pnlRemote.Controls.Add(this.chkRemoteClock);
            this.pnlRemote.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRemote.Location = new System.Drawing.Point(0, 214);
            this.pnlRemote.Name = "pnlRemote";
            this.pnlRemote.Size = new System.Drawing.Size(347, 80);
            this.pnlRemote.TabIndex = 48;
            // 
            // chkEnableAperio
            // 
            this.chkEnableAperio.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableAperio.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnableAperio.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEnableAperio.Location = new System.Drawing.Point(0, 60);
            this.chkEnableAperio.Name = "chkEnableAperio";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnableAperio, "Enable Aperio");
            this.chkEnableAperio.Size = new System.Drawing.Size(347, 20);
            this.chkEnableAperio.TabIndex = 29;
            this.chkEnableAperio.Text = "Enable Aperio";
            this.chkEnableAperio.CheckedChanged += new System.EventHandler(this.chkEnableAperio_CheckedChanged);
            // 
            // chkFreeAccessExitByBolt
            // 
            this.chkFreeAccessExitByBolt.BackColor = System.Drawing.Color.Transparent;
            this.chkFreeAccessExitByBolt.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkFreeAccessExitByBolt.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFreeAccessExitByBolt.Location = new System.Drawing.Point(0, 100);
            this.chkFreeAccessExitByBolt.Name = "chkFreeAccessExitByBolt";
            this.fieldSecurityComponent.SetSecurityKey(this.chkFreeAccessExitByBolt, "Free Access Exit By Bolt");
            this.chkFreeAccessExitByBolt.Size = new System.Drawing.Size(347, 20);
            this.chkFreeAccessExitByBolt.TabIndex = 201;
            this.chkFreeAccessExitByBolt.Text = "Free Access Exit By Bolt";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblPanelStatus);
            this.panel2.Controls.Add(this.gboConnection);
            this.panel2.Controls.Add(this.panelHoliday);
            this.panel2.Controls.Add(this.panelTelratixLink);
            this.panel2.Controls.Add(this.chkCabinetLock);
            this.panel2.Location = new System.Drawing.Point(14, 58);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(368, 269);
            this.panel2.TabIndex = 6;
            // 
            // lblPanelStatus
            // 
            this.lblPanelStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPanelStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblPanelStatus.Location = new System.Drawing.Point(0, 227);
            this.lblPanelStatus.Name = "lblPanelStatus";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanelStatus, "Panel Status");
            this.lblPanelStatus.Size = new System.Drawing.Size(368, 48);
            this.lblPanelStatus.TabIndex = 54;
            this.lblPanelStatus.MouseEnter += new System.EventHandler(this.lblPanelStatus_MouseEnter);
            this.lblPanelStatus.MouseLeave += new System.EventHandler(this.lblPanelStatus_MouseLeave);
            // 
            // panelHoliday
            // 
            this.panelHoliday.Controls.Add(this.cboDeviceHolidayCalendar);
            this.panelHoliday.Controls.Add(this.lblDeviceHolidayCalendar);
            this.panelHoliday.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHoliday.Location = new System.Drawing.Point(0, 46);
            this.panelHoliday.Name = "panelHoliday";
            this.fieldSecurityComponent.SetSecurityKey(this.panelHoliday, "Device Holiday Calendar");
            this.panelHoliday.Size = new System.Drawing.Size(368, 31);
            this.panelHoliday.TabIndex = 10;
            // 
            // panelTelratixLink
            // 
            this.panelTelratixLink.Controls.Add(this.cboTelratixPanelLink);
            this.panelTelratixLink.Controls.Add(this.lblTELRATIXPanelLink);
            this.panelTelratixLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTelratixLink.Location = new System.Drawing.Point(0, 20);
            this.panelTelratixLink.Name = "panelTelratixLink";
            this.fieldSecurityComponent.SetSecurityKey(this.panelTelratixLink, "TELRATIX Panel Link");
            this.panelTelratixLink.Size = new System.Drawing.Size(368, 26);
            this.panelTelratixLink.TabIndex = 8;
            // 
            // PanelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PanelView";
            this.Size = new System.Drawing.Size(829, 621);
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
            this.tpPriorities.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPriorities)).EndInit();
            this.tpLocRemarks.ResumeLayout(false);
            this.tpLocRemarks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboConnection)).EndInit();
            this.gboConnection.ResumeLayout(false);
            this.gboConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboComPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStationName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePanelAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboComPort2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDeviceHolidayCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTelratixPanelLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanelType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePanelNumber)).EndInit();
            this.pnlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbEleControlType)).EndInit();
            this.gbEleControlType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboEleControlType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUsingElevatorReaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRepeatOfflineAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInteractiveBadges)).EndInit();
            this.pnlLock.ResumeLayout(false);
            this.pnlLock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbLock)).EndInit();
            this.gbLock.ResumeLayout(false);
            this.gbLock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDegradeMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOSDPReaderClock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoteClock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCabinetLock)).EndInit();
            this.pnlLockPanel.ResumeLayout(false);
            this.pnlLockPanel.PerformLayout();
            this.pnlEventRetrieval.ResumeLayout(false);
            this.pnlEventRetrieval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPowerSavehedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbXactRetrieval)).EndInit();
            this.gbXactRetrieval.ResumeLayout(false);
            this.gbXactRetrieval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboInitializationParameters)).EndInit();
            this.gboInitializationParameters.ResumeLayout(false);
            this.gboInitializationParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxActivityLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxAccessGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTimeSchedBlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTransBuffSize)).EndInit();
            this.pnlRemote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableAperio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeAccessExitByBolt)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelHoliday.ResumeLayout(false);
            this.panelHoliday.PerformLayout();
            this.panelTelratixLink.ResumeLayout(false);
            this.panelTelratixLink.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
