using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Diagnostics.CodeAnalysis;

namespace VelriRex.Reports
{
	public partial class EventParameter : Reports.BaseReportScreen
	{
		#region Designer Sequence 3

		#region Windows Form Designer generated code

		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void InitializeComponent() {
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxToolTimeFormat = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("TimeFormat");
			Infragistics.Win.ValueList valueListTimeFormat;
			Infragistics.Win.ValueListItem asLocalTimeFormatValue = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem asReportedFormatValue = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem asUTCFormatValue = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemPanel = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemTime = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemAsReceived = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemClass = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemDesc = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemLocation = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItemDate = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemName = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemBadge = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemVehicleTag = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemReader = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItemSortPersonalASC = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemSortPersonalDESC = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItemWhichIntervalCurrent = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemPrevious = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItemReportingIntervalDaily = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemReportingIntervalWeekly = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemReportingIntervalWeekdays = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemReportingIntervalWeekends = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemReportingIntervalMonthly = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItemReportTypeGeneral = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemReportTypePersonnel = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab tabGeneral = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tabPersonnel = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tabTemplate = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab tabCommon = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tabReportSetup = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tabDatabaseSetup = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.tpGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboSortOrder = new Infragistics.Win.Misc.UltraGroupBox();
			this.rgGeneralSearch = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.gboGenEventType = new Infragistics.Win.Misc.UltraGroupBox();
			this.gboPanels = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkPanelAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.clbPanelEvents = new System.Windows.Forms.CheckedListBox();
			this.gboTELRATIX = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkTelratixAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.clbTelratixEvents = new System.Windows.Forms.CheckedListBox();
			this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkScript = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkEventPhotos = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkDVRAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.gboDoors = new Infragistics.Win.Misc.UltraGroupBox();
			this.clbDoorEvents = new System.Windows.Forms.CheckedListBox();
			this.chkDoorAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.gboInputs = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkInputAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.clbInputEvents = new System.Windows.Forms.CheckedListBox();
			this.gboOutputs = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkOutputAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.clbOutputEvents = new System.Windows.Forms.CheckedListBox();
			this.tpPersonnel = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboSortOrderPersonal = new Infragistics.Win.Misc.UltraGroupBox();
			this.rgSortPersonnel = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.gboVehicleSelection = new Infragistics.Win.Misc.UltraGroupBox();
			this.cboVehicleDescription = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblVehicleDescription = new Infragistics.Win.Misc.UltraLabel();
			this.chkVehicle = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.gboBadgeSelection = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnClearAdvSrc = new Infragistics.Win.Misc.UltraButton();
			this.lblAdvancedSrc = new Infragistics.Win.Misc.UltraLabel();
			this.cboBadgeName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.spinBadgeTo = new System.Windows.Forms.NumericUpDown();
			this.spinBadgeFrom = new System.Windows.Forms.NumericUpDown();
			this.chkMatchBadgeName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.spinFacility = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.lblBadgeTo = new Infragistics.Win.Misc.UltraLabel();
			this.btnAdvancedSearch = new Infragistics.Win.Misc.UltraButton();
			this.chkFacility = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkBadgeName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkBadgeRange = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.gboEventType = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkOnlyTracked = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.gboViolations = new Infragistics.Win.Misc.UltraGroupBox();
			this.clbViolation = new System.Windows.Forms.CheckedListBox();
			this.gboAccessEvents = new Infragistics.Win.Misc.UltraGroupBox();
			this.clbAccessEvent = new System.Windows.Forms.CheckedListBox();
			this.chkAllBadge = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.tpTemplate = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboSaveTemplate = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnSaveTemplate = new Infragistics.Win.Misc.UltraButton();
			this.btnTemplateHelp = new Infragistics.Win.Misc.UltraButton();
			this.gboWhichinterval = new Infragistics.Win.Misc.UltraGroupBox();
			this.rgWhichInterval = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.gboReportingInterval = new Infragistics.Win.Misc.UltraGroupBox();
			this.rgReportingInterval = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.gboReportType = new Infragistics.Win.Misc.UltraGroupBox();
			this.rgReportType = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.tbTemplateName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblTemplateNameSave = new Infragistics.Win.Misc.UltraLabel();
			this.gboRetriveTemplate = new Infragistics.Win.Misc.UltraGroupBox();
			this.cboTemplates = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.btnRetrieveTemplate = new Infragistics.Win.Misc.UltraButton();
			this.btnDeleteTemplate = new Infragistics.Win.Misc.UltraButton();
			this.lblTemplateName = new Infragistics.Win.Misc.UltraLabel();
			this.tpCommon = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboSelectDevice = new Infragistics.Win.Misc.UltraGroupBox();
			this.rgSortDeviceList = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.LinkFilter = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.txtSearchDevice = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblSort = new Infragistics.Win.Misc.UltraLabel();
			this.lblSearchDevice = new Infragistics.Win.Misc.UltraLabel();
			this.pnlDeviceList = new System.Windows.Forms.FlowLayoutPanel();
			this.clbDevice = new System.Windows.Forms.CheckedListBox();
			this.lblName = new Infragistics.Win.Misc.UltraLabel();
			this.cboDeviceType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblDeviceType = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox10 = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkPrintToFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkShowAlertResponse = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.gboDateRange = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkContiguous = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.spinHourTo = new System.Windows.Forms.NumericUpDown();
			this.lblToHour = new Infragistics.Win.Misc.UltraLabel();
			this.spinHourFrom = new System.Windows.Forms.NumericUpDown();
			this.lblHour = new Infragistics.Win.Misc.UltraLabel();
			this.dateTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.lblToDate = new Infragistics.Win.Misc.UltraLabel();
			this.dateFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.lblDate = new Infragistics.Win.Misc.UltraLabel();
			this.tpReportSetup = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
			this.tpDatabaseSetup = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblEventsDatabaseName = new Infragistics.Win.Misc.UltraLabel();
			this.cboEventDBName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cboDatabaseName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblDatabaseName = new Infragistics.Win.Misc.UltraLabel();
			this.cboServerName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblArchiveServerName = new Infragistics.Win.Misc.UltraLabel();
			this.lblDatabaseSetup2 = new Infragistics.Win.Misc.UltraLabel();
			this.lblDatabaseSetup1 = new Infragistics.Win.Misc.UltraLabel();
			this.chkAlternateDatabase = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.tcGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.tcCommon = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
			this.gboBaseReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.tpGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboSortOrder)).BeginInit();
			this.gboSortOrder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgGeneralSearch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboGenEventType)).BeginInit();
			this.gboGenEventType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboPanels)).BeginInit();
			this.gboPanels.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkPanelAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboTELRATIX)).BeginInit();
			this.gboTELRATIX.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkTelratixAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
			this.ultraGroupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkScript)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEventPhotos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDVRAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboDoors)).BeginInit();
			this.gboDoors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkDoorAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboInputs)).BeginInit();
			this.gboInputs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkInputAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboOutputs)).BeginInit();
			this.gboOutputs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkOutputAll)).BeginInit();
			this.tpPersonnel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboSortOrderPersonal)).BeginInit();
			this.gboSortOrderPersonal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgSortPersonnel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboVehicleSelection)).BeginInit();
			this.gboVehicleSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboVehicleDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkVehicle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboBadgeSelection)).BeginInit();
			this.gboBadgeSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboBadgeName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBadgeTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBadgeFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMatchBadgeName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinFacility)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFacility)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBadgeName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBadgeRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboEventType)).BeginInit();
			this.gboEventType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkOnlyTracked)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboViolations)).BeginInit();
			this.gboViolations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboAccessEvents)).BeginInit();
			this.gboAccessEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkAllBadge)).BeginInit();
			this.tpTemplate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboSaveTemplate)).BeginInit();
			this.gboSaveTemplate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboWhichinterval)).BeginInit();
			this.gboWhichinterval.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgWhichInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboReportingInterval)).BeginInit();
			this.gboReportingInterval.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgReportingInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboReportType)).BeginInit();
			this.gboReportType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgReportType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTemplateName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboRetriveTemplate)).BeginInit();
			this.gboRetriveTemplate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboTemplates)).BeginInit();
			this.tpCommon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboSelectDevice)).BeginInit();
			this.gboSelectDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgSortDeviceList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LinkFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearchDevice)).BeginInit();
			this.pnlDeviceList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDeviceType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox10)).BeginInit();
			this.ultraGroupBox10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkPrintToFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkShowAlertResponse)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboDateRange)).BeginInit();
			this.gboDateRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkContiguous)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinHourTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinHourFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateFrom)).BeginInit();
			this.tpReportSetup.SuspendLayout();
			this.tpDatabaseSetup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboEventDBName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDatabaseName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboServerName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAlternateDatabase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tcGeneral)).BeginInit();
			this.tcGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tcCommon)).BeginInit();
			this.tcCommon.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboBaseReport
			// 
			this.gboBaseReport.ContentPadding.Bottom = 3;
			this.gboBaseReport.ContentPadding.Left = 3;
			this.gboBaseReport.ContentPadding.Right = 3;
			this.gboBaseReport.ContentPadding.Top = 8;
			this.gboBaseReport.Controls.Add(this.tcGeneral);
			this.gboBaseReport.Controls.Add(this.panel1);
			this.gboBaseReport.Size = new System.Drawing.Size(696, 719);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
			//
			// comboBoxToolTimeFormat
			//
			comboBoxToolTimeFormat.SharedProps.Caption = "Time Format";
			comboBoxToolTimeFormat.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			valueListTimeFormat = new Infragistics.Win.ValueList(0);
			asLocalTimeFormatValue.DataValue = 0M;
			asLocalTimeFormatValue.DisplayText = "As Local Time";
			asReportedFormatValue.DataValue = 1M;
			asReportedFormatValue.DisplayText = "As Reported";
			asUTCFormatValue.DataValue = 2M;
			asUTCFormatValue.DisplayText = "As UTC";
			valueListTimeFormat.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            asLocalTimeFormatValue,
            asReportedFormatValue,
            asUTCFormatValue});
			comboBoxToolTimeFormat.ValueList = valueListTimeFormat;
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxToolTimeFormat});
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.gboSortOrder);
			this.tpGeneral.Controls.Add(this.gboGenEventType);
			this.tpGeneral.Location = new System.Drawing.Point(1, 23);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Size = new System.Drawing.Size(680, 410);
			// 
			// gboSortOrder
			// 
			this.gboSortOrder.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.gboSortOrder.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboSortOrder.Controls.Add(this.rgGeneralSearch);
			this.gboSortOrder.Location = new System.Drawing.Point(4, 367);
			this.gboSortOrder.Name = "gboSortOrder";
			fieldSecurityComponent.SetSecurityKey(this.gboSortOrder, "Sort Order General");
			this.gboSortOrder.Size = new System.Drawing.Size(672, 58);
			this.gboSortOrder.TabIndex = 1;
			this.gboSortOrder.Text = "Sort Order";
			// 
			// rgGeneralSearch
			// 
			this.rgGeneralSearch.BackColor = System.Drawing.SystemColors.Control;
			this.rgGeneralSearch.BackColorInternal = System.Drawing.SystemColors.Control;
			this.rgGeneralSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.rgGeneralSearch.CheckedIndex = 0;
			valueListItemPanel.DataValue = "Default Item";
			valueListItemPanel.DisplayText = "Panel/Device";
			valueListItemTime.DataValue = "ValueListItem1";
			valueListItemTime.DisplayText = "By Time";
			valueListItemAsReceived.DataValue = "ValueListItem2";
			valueListItemAsReceived.DisplayText = "As Received";
			valueListItemClass.DataValue = "ValueListItem3";
			valueListItemClass.DisplayText = "Class";
			valueListItemDesc.DataValue = "ValueListItem4";
			valueListItemDesc.DisplayText = "Description";
			valueListItemLocation.DataValue = "ValueListItem5";
			valueListItemLocation.DisplayText = "Location";
			this.rgGeneralSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemPanel,
            valueListItemTime,
            valueListItemAsReceived,
            valueListItemClass,
            valueListItemDesc,
            valueListItemLocation});
			this.rgGeneralSearch.ItemSpacingHorizontal = 30;
			this.rgGeneralSearch.ItemSpacingVertical = 12;
			this.rgGeneralSearch.Location = new System.Drawing.Point(13, 19);
			this.rgGeneralSearch.Name = "rgGeneralSearch";
			this.rgGeneralSearch.Size = new System.Drawing.Size(650, 28);
			this.rgGeneralSearch.TabIndex = 0;
			this.rgGeneralSearch.Text = "Panel/Device";
			// 
			// gboGenEventType
			// 
			this.gboGenEventType.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.gboGenEventType.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboGenEventType.Controls.Add(this.gboPanels);
			this.gboGenEventType.Controls.Add(this.gboTELRATIX);
			this.gboGenEventType.Controls.Add(this.ultraGroupBox5);
			this.gboGenEventType.Controls.Add(this.gboDoors);
			this.gboGenEventType.Controls.Add(this.gboInputs);
			this.gboGenEventType.Controls.Add(this.gboOutputs);
			this.gboGenEventType.Location = new System.Drawing.Point(4, 6);
			this.gboGenEventType.Name = "gboGenEventType";
			this.gboGenEventType.Size = new System.Drawing.Size(672, 360);
			this.gboGenEventType.TabIndex = 0;
			this.gboGenEventType.Text = "Event Type";
			// 
			// gboPanels
			// 
			this.gboPanels.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboPanels.Controls.Add(this.chkPanelAll);
			this.gboPanels.Controls.Add(this.clbPanelEvents);
			this.gboPanels.Location = new System.Drawing.Point(6, 193);
			this.gboPanels.Name = "gboPanels";
			fieldSecurityComponent.SetSecurityKey(this.gboPanels, "Panels");
			this.gboPanels.Size = new System.Drawing.Size(657, 74);
			this.gboPanels.TabIndex = 11;
			this.gboPanels.Text = "Panels";
			// 
			// chkPanelAll
			// 
			appearance1.TextHAlignAsString = "Center";
			this.chkPanelAll.Appearance = appearance1;
			this.chkPanelAll.Location = new System.Drawing.Point(5, 18);
			this.chkPanelAll.Name = "chkPanelAll";
			this.chkPanelAll.Size = new System.Drawing.Size(35, 20);
			this.chkPanelAll.Style = Infragistics.Win.EditCheckStyle.Button;
			this.chkPanelAll.TabIndex = 3;
			this.chkPanelAll.Text = "All";
			this.chkPanelAll.CheckedChanged += new System.EventHandler(this.chkPanelAll_CheckedChanged);
			// 
			// clbPanelEvents
			// 
			this.clbPanelEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbPanelEvents.CheckOnClick = true;
			this.clbPanelEvents.ColumnWidth = 160;
			this.clbPanelEvents.FormattingEnabled = true;
			this.clbPanelEvents.Items.AddRange(new object[] {
            "Data Load",
            "COM Port",
            "Power Fail",
            "Firmware Load",
            "Trouble",
            "Manual Shunt",
            "Activity Links",
            "Category Counters",
            "Lockdown"});
			this.clbPanelEvents.Location = new System.Drawing.Point(48, 16);
			this.clbPanelEvents.MultiColumn = true;
			this.clbPanelEvents.Name = "clbPanelEvents";
			this.clbPanelEvents.Size = new System.Drawing.Size(601, 49);
			this.clbPanelEvents.TabIndex = 2;
			this.clbPanelEvents.SelectedIndexChanged += new System.EventHandler(this.clbPanelEvents_SelectedIndexChanged);
			// 
			// gboTELRATIX
			// 
			appearance2.BackColor = System.Drawing.SystemColors.Control;
			this.gboTELRATIX.Appearance = appearance2;
			this.gboTELRATIX.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboTELRATIX.Controls.Add(this.chkTelratixAll);
			this.gboTELRATIX.Controls.Add(this.clbTelratixEvents);
			this.gboTELRATIX.Location = new System.Drawing.Point(6, 273);
			this.gboTELRATIX.Name = "gboTELRATIX";
			fieldSecurityComponent.SetSecurityKey(this.gboTELRATIX, "TELRATIX");
			this.gboTELRATIX.Size = new System.Drawing.Size(657, 47);
			this.gboTELRATIX.TabIndex = 10;
			this.gboTELRATIX.Text = "TELRATIX";
			// 
			// chkTelratixAll
			// 
			appearance3.TextHAlignAsString = "Center";
			this.chkTelratixAll.Appearance = appearance3;
			this.chkTelratixAll.Location = new System.Drawing.Point(6, 22);
			this.chkTelratixAll.Name = "chkTelratixAll";
			this.chkTelratixAll.Size = new System.Drawing.Size(35, 20);
			this.chkTelratixAll.Style = Infragistics.Win.EditCheckStyle.Button;
			this.chkTelratixAll.TabIndex = 4;
			this.chkTelratixAll.Text = "All";
			this.chkTelratixAll.CheckedChanged += new System.EventHandler(this.chkTelratixAll_CheckedChanged);
			// 
			// clbTelratixEvents
			// 
			this.clbTelratixEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbTelratixEvents.CheckOnClick = true;
			this.clbTelratixEvents.ColumnWidth = 120;
			this.clbTelratixEvents.FormattingEnabled = true;
			this.clbTelratixEvents.Items.AddRange(new object[] {
            "Panel",
            "Area",
            "Zone",
            "Arm/Disarm"});
			this.clbTelratixEvents.Location = new System.Drawing.Point(48, 23);
			this.clbTelratixEvents.MultiColumn = true;
			this.clbTelratixEvents.Name = "clbTelratixEvents";
			this.clbTelratixEvents.Size = new System.Drawing.Size(601, 19);
			this.clbTelratixEvents.TabIndex = 3;
			// 
			// ultraGroupBox5
			// 
			appearance4.BackColor = System.Drawing.SystemColors.Control;
			this.ultraGroupBox5.Appearance = appearance4;
			this.ultraGroupBox5.BackColorInternal = System.Drawing.Color.Transparent;
			this.ultraGroupBox5.Controls.Add(this.chkScript);
			this.ultraGroupBox5.Controls.Add(this.chkEventPhotos);
			this.ultraGroupBox5.Controls.Add(this.chkDVRAll);
			appearance5.FontData.BoldAsString = "True";
			this.ultraGroupBox5.HeaderAppearance = appearance5;
			this.ultraGroupBox5.Location = new System.Drawing.Point(6, 324);
			this.ultraGroupBox5.Name = "ultraGroupBox5";
			this.ultraGroupBox5.Size = new System.Drawing.Size(657, 33);
			this.ultraGroupBox5.TabIndex = 9;
			// 
			// chkScript
			// 
			this.chkScript.BackColor = System.Drawing.SystemColors.Control;
			this.chkScript.BackColorInternal = System.Drawing.SystemColors.Control;
			this.chkScript.Location = new System.Drawing.Point(479, 8);
			this.chkScript.Name = "chkScript";
			fieldSecurityComponent.SetSecurityKey(this.chkScript, "All Scripting");
			this.chkScript.Size = new System.Drawing.Size(120, 20);
			this.chkScript.TabIndex = 2;
			this.chkScript.Text = "All Scripting";
			// 
			// chkEventPhotos
			// 
			this.chkEventPhotos.BackColor = System.Drawing.SystemColors.Control;
			this.chkEventPhotos.BackColorInternal = System.Drawing.SystemColors.Control;
			this.chkEventPhotos.Location = new System.Drawing.Point(273, 8);
			this.chkEventPhotos.Name = "chkEventPhotos";
			fieldSecurityComponent.SetSecurityKey(this.chkEventPhotos, "All Events Photos");
			this.chkEventPhotos.Size = new System.Drawing.Size(120, 20);
			this.chkEventPhotos.TabIndex = 1;
			this.chkEventPhotos.Text = "All Event Photos";
			// 
			// chkDVRAll
			// 
			this.chkDVRAll.BackColor = System.Drawing.SystemColors.Control;
			this.chkDVRAll.BackColorInternal = System.Drawing.SystemColors.Control;
			this.chkDVRAll.Location = new System.Drawing.Point(91, 8);
			this.chkDVRAll.Name = "chkDVRAll";
			fieldSecurityComponent.SetSecurityKey(this.chkDVRAll, "All DVR VIDEO");
			this.chkDVRAll.Size = new System.Drawing.Size(120, 20);
			this.chkDVRAll.TabIndex = 0;
			this.chkDVRAll.Text = "All DVR VIDEO";
			// 
			// gboDoors
			// 
			this.gboDoors.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboDoors.Controls.Add(this.clbDoorEvents);
			this.gboDoors.Controls.Add(this.chkDoorAll);
			this.gboDoors.Location = new System.Drawing.Point(6, 22);
			this.gboDoors.Name = "gboDoors";
			fieldSecurityComponent.SetSecurityKey(this.gboDoors, "Doors");
			this.gboDoors.Size = new System.Drawing.Size(657, 77);
			this.gboDoors.TabIndex = 8;
			this.gboDoors.Text = "Doors";
			// 
			// clbDoorEvents
			// 
			this.clbDoorEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbDoorEvents.CheckOnClick = true;
			this.clbDoorEvents.ColumnWidth = 160;
			this.clbDoorEvents.FormattingEnabled = true;
			this.clbDoorEvents.Items.AddRange(new object[] {
            "Forced",
            "Free Access",
            "Lock/Unlock",
            "By Pass",
            "Open Too Long"});
			this.clbDoorEvents.Location = new System.Drawing.Point(48, 21);
			this.clbDoorEvents.MultiColumn = true;
			this.clbDoorEvents.Name = "clbDoorEvents";
			this.clbDoorEvents.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.clbDoorEvents.Size = new System.Drawing.Size(601, 49);
			this.clbDoorEvents.TabIndex = 1;
			this.clbDoorEvents.SelectedIndexChanged += new System.EventHandler(this.clbDoorEvents_SelectedIndexChanged);
			// 
			// chkDoorAll
			// 
			appearance6.TextHAlignAsString = "Center";
			this.chkDoorAll.Appearance = appearance6;
			this.chkDoorAll.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkDoorAll.Location = new System.Drawing.Point(6, 22);
			this.chkDoorAll.Name = "chkDoorAll";
			this.chkDoorAll.Size = new System.Drawing.Size(35, 20);
			this.chkDoorAll.Style = Infragistics.Win.EditCheckStyle.Button;
			this.chkDoorAll.TabIndex = 0;
			this.chkDoorAll.Text = "All";
			this.chkDoorAll.CheckedChanged += new System.EventHandler(this.chkDoorAll_CheckedChanged);
			// 
			// gboInputs
			// 
			this.gboInputs.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboInputs.Controls.Add(this.chkInputAll);
			this.gboInputs.Controls.Add(this.clbInputEvents);
			this.gboInputs.Location = new System.Drawing.Point(6, 99);
			this.gboInputs.Name = "gboInputs";
			fieldSecurityComponent.SetSecurityKey(this.gboInputs, "Inputs");
			this.gboInputs.Size = new System.Drawing.Size(657, 47);
			this.gboInputs.TabIndex = 7;
			this.gboInputs.Text = "Inputs";
			// 
			// chkInputAll
			// 
			appearance13.TextHAlignAsString = "Center";
			this.chkInputAll.Appearance = appearance13;
			this.chkInputAll.Location = new System.Drawing.Point(6, 22);
			this.chkInputAll.Name = "chkInputAll";
			this.chkInputAll.Size = new System.Drawing.Size(35, 20);
			this.chkInputAll.Style = Infragistics.Win.EditCheckStyle.Button;
			this.chkInputAll.TabIndex = 1;
			this.chkInputAll.Text = "All";
			this.chkInputAll.CheckedChanged += new System.EventHandler(this.chkInputAll_CheckedChanged);
			// 
			// clbInputEvents
			// 
			this.clbInputEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbInputEvents.CheckOnClick = true;
			this.clbInputEvents.ColumnWidth = 160;
			this.clbInputEvents.FormattingEnabled = true;
			this.clbInputEvents.Items.AddRange(new object[] {
            "Abnormal/Normal",
            "Trouble"});
			this.clbInputEvents.Location = new System.Drawing.Point(48, 22);
			this.clbInputEvents.MultiColumn = true;
			this.clbInputEvents.Name = "clbInputEvents";
			this.clbInputEvents.Size = new System.Drawing.Size(601, 19);
			this.clbInputEvents.TabIndex = 0;
			this.clbInputEvents.SelectedIndexChanged += new System.EventHandler(this.clbInputEvents_SelectedIndexChanged);
			// 
			// gboOutputs
			// 
			this.gboOutputs.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboOutputs.Controls.Add(this.chkOutputAll);
			this.gboOutputs.Controls.Add(this.clbOutputEvents);
			this.gboOutputs.Location = new System.Drawing.Point(6, 146);
			this.gboOutputs.Name = "gboOutputs";
			fieldSecurityComponent.SetSecurityKey(this.gboOutputs, "Outputs/Links");
			this.gboOutputs.Size = new System.Drawing.Size(657, 47);
			this.gboOutputs.TabIndex = 4;
			this.gboOutputs.Text = "Outputs/Links";
			// 
			// chkOutputAll
			// 
			appearance14.TextHAlignAsString = "Center";
			this.chkOutputAll.Appearance = appearance14;
			this.chkOutputAll.Location = new System.Drawing.Point(6, 21);
			this.chkOutputAll.Name = "chkOutputAll";
			this.chkOutputAll.Size = new System.Drawing.Size(35, 20);
			this.chkOutputAll.Style = Infragistics.Win.EditCheckStyle.Button;
			this.chkOutputAll.TabIndex = 2;
			this.chkOutputAll.Text = "All";
			this.chkOutputAll.CheckedChanged += new System.EventHandler(this.chkOutputAll_CheckedChanged);
			// 
			// clbOutputEvents
			// 
			this.clbOutputEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbOutputEvents.CheckOnClick = true;
			this.clbOutputEvents.ColumnWidth = 160;
			this.clbOutputEvents.FormattingEnabled = true;
			this.clbOutputEvents.Items.AddRange(new object[] {
            "Output On/Off",
            "Link Activate/Deactivate"});
			this.clbOutputEvents.Location = new System.Drawing.Point(48, 21);
			this.clbOutputEvents.MultiColumn = true;
			this.clbOutputEvents.Name = "clbOutputEvents";
			this.clbOutputEvents.Size = new System.Drawing.Size(601, 19);
			this.clbOutputEvents.TabIndex = 1;
			this.clbOutputEvents.SelectedIndexChanged += new System.EventHandler(this.clbOutputEvents_SelectedIndexChanged);
			// 
			// tpPersonnel
			// 
			this.tpPersonnel.Controls.Add(this.gboSortOrderPersonal);
			this.tpPersonnel.Controls.Add(this.gboVehicleSelection);
			this.tpPersonnel.Controls.Add(this.gboBadgeSelection);
			this.tpPersonnel.Controls.Add(this.gboEventType);
			this.tpPersonnel.Location = new System.Drawing.Point(-10000, -10000);
			this.tpPersonnel.Name = "tpPersonnel";
			this.tpPersonnel.Size = new System.Drawing.Size(680, 410);
			// 
			// gboSortOrderPersonal
			// 
			appearance8.BackColor = System.Drawing.SystemColors.Control;
			this.gboSortOrderPersonal.Appearance = appearance8;
			this.gboSortOrderPersonal.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.gboSortOrderPersonal.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboSortOrderPersonal.Controls.Add(this.rgSortPersonnel);
			appearance9.FontData.SizeInPoints = 8F;
			this.gboSortOrderPersonal.HeaderAppearance = appearance9;
			this.gboSortOrderPersonal.Location = new System.Drawing.Point(11, 327);
			this.gboSortOrderPersonal.Name = "gboSortOrderPersonal";
			fieldSecurityComponent.SetSecurityKey(this.gboSortOrderPersonal, "Sort Order Personnel");
			this.gboSortOrderPersonal.Size = new System.Drawing.Size(656, 76);
			this.gboSortOrderPersonal.TabIndex = 3;
			this.gboSortOrderPersonal.Text = "Sort Order";
			// 
			// rgSortPersonnel
			// 
			this.rgSortPersonnel.BackColor = System.Drawing.SystemColors.Control;
			this.rgSortPersonnel.BackColorInternal = System.Drawing.SystemColors.Control;
			this.rgSortPersonnel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.rgSortPersonnel.CheckedIndex = 0;
			valueListItemDate.DataValue = "Default Item";
			valueListItemDate.DisplayText = "Date";
			valueListItemName.DataValue = "ValueListItem1";
			valueListItemName.DisplayText = "Name";
			valueListItemBadge.DataValue = "ValueListItem2";
			valueListItemBadge.DisplayText = "Badge";
			valueListItemVehicleTag.DataValue = "ValueListItem3";
			valueListItemVehicleTag.DisplayText = "Vehicle Tag";
			valueListItemReader.DataValue = "ValueListItem4";
			valueListItemReader.DisplayText = "Reader";
			this.rgSortPersonnel.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemDate,
            valueListItemName,
            valueListItemBadge,
            valueListItemVehicleTag,
            valueListItemReader});
			this.rgSortPersonnel.ItemSpacingHorizontal = 30;
			this.rgSortPersonnel.ItemSpacingVertical = 10;
			this.rgSortPersonnel.Location = new System.Drawing.Point(13, 19);
			this.rgSortPersonnel.Name = "rgSortPersonnel";
			this.rgSortPersonnel.Size = new System.Drawing.Size(632, 29);
			this.rgSortPersonnel.TabIndex = 0;
			this.rgSortPersonnel.Text = "Date";
			this.rgSortPersonnel.ValueChanged += new System.EventHandler(this.rgSortPersonnel_ValueChanged);
			// 
			// gboVehicleSelection
			// 
			appearance19.BackColor = System.Drawing.SystemColors.Control;
			this.gboVehicleSelection.Appearance = appearance19;
			this.gboVehicleSelection.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.gboVehicleSelection.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboVehicleSelection.Controls.Add(this.cboVehicleDescription);
			this.gboVehicleSelection.Controls.Add(this.lblVehicleDescription);
			this.gboVehicleSelection.Controls.Add(this.chkVehicle);
			appearance21.FontData.SizeInPoints = 8F;
			this.gboVehicleSelection.HeaderAppearance = appearance21;
			this.gboVehicleSelection.Location = new System.Drawing.Point(295, 251);
			this.gboVehicleSelection.Name = "gboVehicleSelection";
			fieldSecurityComponent.SetSecurityKey(this.gboVehicleSelection, "Vehicle Selection");
			this.gboVehicleSelection.Size = new System.Drawing.Size(374, 70);
			this.gboVehicleSelection.TabIndex = 2;
			this.gboVehicleSelection.Text = "Vehicle Selection";
			// 
			// cboVehicleDescription
			// 
			appearance24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboVehicleDescription.Appearance = appearance24;
			this.cboVehicleDescription.Location = new System.Drawing.Point(115, 40);
			this.cboVehicleDescription.Name = "cboVehicleDescription";
			this.cboVehicleDescription.Size = new System.Drawing.Size(203, 21);
			this.cboVehicleDescription.TabIndex = 2;
			// 
			// lblVehicleDescription
			// 
			appearance26.BackColor = System.Drawing.SystemColors.Control;
			this.lblVehicleDescription.Appearance = appearance26;
			this.lblVehicleDescription.BackColorInternal = System.Drawing.Color.White;
			this.lblVehicleDescription.Location = new System.Drawing.Point(10, 42);
			this.lblVehicleDescription.Name = "lblVehicleDescription";
			this.lblVehicleDescription.Size = new System.Drawing.Size(120, 19);
			this.lblVehicleDescription.TabIndex = 1;
			this.lblVehicleDescription.Text = "Vehicle Description: ";
			// 
			// chkVehicle
			// 
			appearance27.BackColor = System.Drawing.SystemColors.Control;
			this.chkVehicle.Appearance = appearance27;
			this.chkVehicle.BackColor = System.Drawing.SystemColors.Control;
			this.chkVehicle.BackColorInternal = System.Drawing.Color.White;
			this.chkVehicle.Location = new System.Drawing.Point(10, 16);
			this.chkVehicle.Name = "chkVehicle";
			this.chkVehicle.Size = new System.Drawing.Size(120, 20);
			this.chkVehicle.TabIndex = 0;
			this.chkVehicle.Text = "Vehicle tag report";
			this.chkVehicle.CheckedChanged += new System.EventHandler(this.chkVehicle_CheckedChanged);
			// 
			// gboBadgeSelection
			// 
			appearance32.BackColor = System.Drawing.SystemColors.Control;
			this.gboBadgeSelection.Appearance = appearance32;
			this.gboBadgeSelection.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.gboBadgeSelection.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboBadgeSelection.Controls.Add(this.btnClearAdvSrc);
			this.gboBadgeSelection.Controls.Add(this.lblAdvancedSrc);
			this.gboBadgeSelection.Controls.Add(this.cboBadgeName);
			this.gboBadgeSelection.Controls.Add(this.spinBadgeTo);
			this.gboBadgeSelection.Controls.Add(this.spinBadgeFrom);
			this.gboBadgeSelection.Controls.Add(this.chkMatchBadgeName);
			this.gboBadgeSelection.Controls.Add(this.spinFacility);
			this.gboBadgeSelection.Controls.Add(this.lblBadgeTo);
			this.gboBadgeSelection.Controls.Add(this.btnAdvancedSearch);
			this.gboBadgeSelection.Controls.Add(this.chkFacility);
			this.gboBadgeSelection.Controls.Add(this.chkBadgeName);
			this.gboBadgeSelection.Controls.Add(this.chkBadgeRange);
			appearance34.FontData.SizeInPoints = 8F;
			this.gboBadgeSelection.HeaderAppearance = appearance34;
			this.gboBadgeSelection.Location = new System.Drawing.Point(295, 25);
			this.gboBadgeSelection.Name = "gboBadgeSelection";
			fieldSecurityComponent.SetSecurityKey(this.gboBadgeSelection, "Badge Selection");
			this.gboBadgeSelection.Size = new System.Drawing.Size(374, 220);
			this.gboBadgeSelection.TabIndex = 1;
			this.gboBadgeSelection.Text = "Badge Selection";
			// 
			// btnClearAdvSrc
			// 
			this.btnClearAdvSrc.Location = new System.Drawing.Point(306, 176);
			this.btnClearAdvSrc.Name = "btnClearAdvSrc";
			this.btnClearAdvSrc.Size = new System.Drawing.Size(45, 23);
			this.btnClearAdvSrc.TabIndex = 19;
			this.btnClearAdvSrc.Text = "Clear";
			this.btnClearAdvSrc.Click += new System.EventHandler(this.btnClearAdvSrc_Click);
			// 
			// lblAdvancedSrc
			// 
			appearance30.BackColor = System.Drawing.SystemColors.Control;
			this.lblAdvancedSrc.Appearance = appearance30;
			this.lblAdvancedSrc.BackColorInternal = System.Drawing.Color.White;
			this.lblAdvancedSrc.Location = new System.Drawing.Point(10, 164);
			this.lblAdvancedSrc.Name = "lblAdvancedSrc";
			this.lblAdvancedSrc.Size = new System.Drawing.Size(278, 50);
			this.lblAdvancedSrc.TabIndex = 18;
			// 
			// cboBadgeName
			// 
			appearance33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboBadgeName.Appearance = appearance33;
			this.cboBadgeName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
			this.cboBadgeName.Location = new System.Drawing.Point(114, 56);
			this.cboBadgeName.Name = "cboBadgeName";
			this.cboBadgeName.Size = new System.Drawing.Size(203, 21);
			this.cboBadgeName.TabIndex = 17;
			// 
			// spinBadgeTo
			// 
			this.spinBadgeTo.Location = new System.Drawing.Point(232, 28);
			this.spinBadgeTo.Maximum = new decimal(new int[] {
            -1981284353,
            -1966660860,
            0,
            0});
			this.spinBadgeTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinBadgeTo.Name = "spinBadgeTo";
			this.spinBadgeTo.Size = new System.Drawing.Size(86, 20);
			this.spinBadgeTo.TabIndex = 16;
			this.spinBadgeTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spinBadgeTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// spinBadgeFrom
			// 
			this.spinBadgeFrom.Location = new System.Drawing.Point(115, 28);
			this.spinBadgeFrom.Maximum = new decimal(new int[] {
            -1981284353,
            -1966660860,
            0,
            0});
			this.spinBadgeFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinBadgeFrom.Name = "spinBadgeFrom";
			this.spinBadgeFrom.Size = new System.Drawing.Size(86, 20);
			this.spinBadgeFrom.TabIndex = 16;
			this.spinBadgeFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spinBadgeFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// chkMatchBadgeName
			// 
			appearance15.BackColor = System.Drawing.Color.Transparent;
			appearance15.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			this.chkMatchBadgeName.Appearance = appearance15;
			this.chkMatchBadgeName.BackColor = System.Drawing.Color.Transparent;
			this.chkMatchBadgeName.BackColorInternal = System.Drawing.Color.Transparent;
			this.chkMatchBadgeName.Location = new System.Drawing.Point(115, 82);
			this.chkMatchBadgeName.Name = "chkMatchBadgeName";
			this.chkMatchBadgeName.Size = new System.Drawing.Size(241, 20);
			this.chkMatchBadgeName.TabIndex = 15;
			this.chkMatchBadgeName.Text = "Match Name from Event Record";
			// 
			// spinFacility
			// 
			this.spinFacility.Location = new System.Drawing.Point(115, 106);
			this.spinFacility.MaxValue = ((object)(10));
			this.spinFacility.MinValue = ((object)(0));
			this.spinFacility.Name = "spinFacility";
			this.spinFacility.PromptChar = ' ';
			this.spinFacility.Size = new System.Drawing.Size(100, 21);
			this.spinFacility.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.spinFacility.TabIndex = 14;
			// 
			// lblBadgeTo
			// 
			appearance10.BackColor = System.Drawing.SystemColors.Control;
			this.lblBadgeTo.Appearance = appearance10;
			this.lblBadgeTo.BackColorInternal = System.Drawing.Color.White;
			this.lblBadgeTo.ImageTransparentColor = System.Drawing.SystemColors.Control;
			this.lblBadgeTo.Location = new System.Drawing.Point(201, 31);
			this.lblBadgeTo.Name = "lblBadgeTo";
			this.lblBadgeTo.Size = new System.Drawing.Size(29, 14);
			this.lblBadgeTo.TabIndex = 11;
			this.lblBadgeTo.Text = "To: ";
			// 
			// btnAdvancedSearch
			// 
			this.btnAdvancedSearch.Location = new System.Drawing.Point(126, 135);
			this.btnAdvancedSearch.Name = "btnAdvancedSearch";
			this.btnAdvancedSearch.Size = new System.Drawing.Size(119, 23);
			this.btnAdvancedSearch.TabIndex = 10;
			this.btnAdvancedSearch.Text = "Advanced Search";
			this.btnAdvancedSearch.Click += new System.EventHandler(this.btnAdvanceSearch_Click);
			// 
			// chkFacility
			// 
			appearance12.BackColor = System.Drawing.SystemColors.Control;
			this.chkFacility.Appearance = appearance12;
			this.chkFacility.BackColor = System.Drawing.SystemColors.Control;
			this.chkFacility.BackColorInternal = System.Drawing.Color.White;
			this.chkFacility.Location = new System.Drawing.Point(9, 106);
			this.chkFacility.Name = "chkFacility";
			this.chkFacility.Size = new System.Drawing.Size(99, 20);
			this.chkFacility.TabIndex = 6;
			this.chkFacility.Text = "Facility No: ";
			this.chkFacility.CheckedChanged += new System.EventHandler(this.chkFacility_CheckStateChanged);
			// 
			// chkBadgeName
			// 
			appearance20.BackColor = System.Drawing.SystemColors.Control;
			this.chkBadgeName.Appearance = appearance20;
			this.chkBadgeName.BackColor = System.Drawing.SystemColors.Control;
			this.chkBadgeName.BackColorInternal = System.Drawing.Color.White;
			this.chkBadgeName.Location = new System.Drawing.Point(9, 56);
			this.chkBadgeName.Name = "chkBadgeName";
			this.chkBadgeName.Size = new System.Drawing.Size(99, 20);
			this.chkBadgeName.TabIndex = 4;
			this.chkBadgeName.Text = "Name: ";
			this.chkBadgeName.CheckedChanged += new System.EventHandler(this.chkBadgeName_CheckStateChanged);
			// 
			// chkBadgeRange
			// 
			appearance23.BackColor = System.Drawing.SystemColors.Control;
			this.chkBadgeRange.Appearance = appearance23;
			this.chkBadgeRange.BackColor = System.Drawing.SystemColors.Control;
			this.chkBadgeRange.BackColorInternal = System.Drawing.Color.White;
			this.chkBadgeRange.Location = new System.Drawing.Point(9, 29);
			this.chkBadgeRange.Name = "chkBadgeRange";
			this.chkBadgeRange.Size = new System.Drawing.Size(99, 20);
			this.chkBadgeRange.TabIndex = 0;
			this.chkBadgeRange.Text = "Badge Range: ";
			this.chkBadgeRange.CheckedChanged += new System.EventHandler(this.chkBadgeRange_CheckStateChanged);
			// 
			// gboEventType
			// 
			appearance25.BackColor = System.Drawing.SystemColors.Control;
			this.gboEventType.Appearance = appearance25;
			this.gboEventType.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.gboEventType.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboEventType.Controls.Add(this.chkOnlyTracked);
			this.gboEventType.Controls.Add(this.gboViolations);
			this.gboEventType.Controls.Add(this.gboAccessEvents);
			this.gboEventType.Controls.Add(this.chkAllBadge);
			appearance28.FontData.SizeInPoints = 8F;
			this.gboEventType.HeaderAppearance = appearance28;
			this.gboEventType.Location = new System.Drawing.Point(11, 25);
			this.gboEventType.Name = "gboEventType";
			this.gboEventType.Size = new System.Drawing.Size(276, 296);
			this.gboEventType.TabIndex = 0;
			this.gboEventType.Text = "Event Type";
			// 
			// chkOnlyTracked
			// 
			appearance29.BackColor = System.Drawing.SystemColors.Control;
			this.chkOnlyTracked.Appearance = appearance29;
			this.chkOnlyTracked.BackColor = System.Drawing.SystemColors.Control;
			this.chkOnlyTracked.BackColorInternal = System.Drawing.Color.White;
			this.chkOnlyTracked.Location = new System.Drawing.Point(7, 272);
			this.chkOnlyTracked.Name = "chkOnlyTracked";
			fieldSecurityComponent.SetSecurityKey(this.chkOnlyTracked, "Show Tracked Only");
			this.chkOnlyTracked.Size = new System.Drawing.Size(186, 20);
			this.chkOnlyTracked.TabIndex = 3;
			this.chkOnlyTracked.Text = "Show tracked only";
			// 
			// gboViolations
			// 
			this.gboViolations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
			this.gboViolations.Controls.Add(this.clbViolation);
			this.gboViolations.Location = new System.Drawing.Point(7, 154);
			this.gboViolations.Name = "gboViolations";
			fieldSecurityComponent.SetSecurityKey(this.gboViolations, "Violations");
			this.gboViolations.Size = new System.Drawing.Size(264, 112);
			this.gboViolations.TabIndex = 2;
			this.gboViolations.Text = "Violations";
			// 
			// clbViolation
			// 
			this.clbViolation.BackColor = System.Drawing.SystemColors.Control;
			this.clbViolation.CheckOnClick = true;
			this.clbViolation.FormattingEnabled = true;
			this.clbViolation.Items.AddRange(new object[] {
            "Void",
            "Unauthorized",
            "Time of Day",
            "Pin Code",
            "Facility",
            "Re Issue",
            "Two Man",
            "APB",
            "Vehicle no match",
            "Category no match"});
			this.clbViolation.Location = new System.Drawing.Point(6, 22);
			this.clbViolation.MultiColumn = true;
			this.clbViolation.Name = "clbViolation";
			this.clbViolation.Size = new System.Drawing.Size(252, 79);
			this.clbViolation.TabIndex = 0;
			// 
			// gboAccessEvents
			// 
			this.gboAccessEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
			this.gboAccessEvents.Controls.Add(this.clbAccessEvent);
			this.gboAccessEvents.Location = new System.Drawing.Point(6, 53);
			this.gboAccessEvents.Name = "gboAccessEvents";
			fieldSecurityComponent.SetSecurityKey(this.gboAccessEvents, "Access Events");
			this.gboAccessEvents.Size = new System.Drawing.Size(265, 100);
			this.gboAccessEvents.TabIndex = 1;
			this.gboAccessEvents.Text = "Access Events";
			// 
			// clbAccessEvent
			// 
			this.clbAccessEvent.BackColor = System.Drawing.SystemColors.Control;
			this.clbAccessEvent.CheckOnClick = true;
			this.clbAccessEvent.FormattingEnabled = true;
			this.clbAccessEvent.Items.AddRange(new object[] {
            "Valid",
            "Clock-In/Out",
            "APB I/O",
            "Duress",
            "Override",
            "Degraded",
            "Arm/Disarm Request"});
			this.clbAccessEvent.Location = new System.Drawing.Point(6, 22);
			this.clbAccessEvent.MultiColumn = true;
			this.clbAccessEvent.Name = "clbAccessEvent";
			this.clbAccessEvent.Size = new System.Drawing.Size(253, 64);
			this.clbAccessEvent.TabIndex = 0;
			// 
			// chkAllBadge
			// 
			appearance16.TextHAlignAsString = "Center";
			this.chkAllBadge.Appearance = appearance16;
			this.chkAllBadge.Location = new System.Drawing.Point(6, 28);
			this.chkAllBadge.Name = "chkAllBadge";
			fieldSecurityComponent.SetSecurityKey(this.chkAllBadge, "All Badge Events");
			this.chkAllBadge.Size = new System.Drawing.Size(101, 20);
			this.chkAllBadge.Style = Infragistics.Win.EditCheckStyle.Button;
			this.chkAllBadge.TabIndex = 0;
			this.chkAllBadge.Text = "All Badge Events";
			this.chkAllBadge.CheckedChanged += new System.EventHandler(this.chkAllBadge_CheckedChanged);
			// 
			// tpTemplate
			// 
			this.tpTemplate.Controls.Add(this.gboSaveTemplate);
			this.tpTemplate.Controls.Add(this.gboRetriveTemplate);
			this.tpTemplate.Location = new System.Drawing.Point(-10000, -10000);
			this.tpTemplate.Name = "tpTemplate";
			this.tpTemplate.Size = new System.Drawing.Size(680, 410);
			// 
			// gboSaveTemplate
			// 
			this.gboSaveTemplate.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboSaveTemplate.Controls.Add(this.btnSaveTemplate);
			this.gboSaveTemplate.Controls.Add(this.btnTemplateHelp);
			this.gboSaveTemplate.Controls.Add(this.gboWhichinterval);
			this.gboSaveTemplate.Controls.Add(this.gboReportingInterval);
			this.gboSaveTemplate.Controls.Add(this.gboReportType);
			this.gboSaveTemplate.Controls.Add(this.tbTemplateName);
			this.gboSaveTemplate.Controls.Add(this.lblTemplateNameSave);
			appearance75.FontData.SizeInPoints = 8F;
			this.gboSaveTemplate.HeaderAppearance = appearance75;
			this.gboSaveTemplate.Location = new System.Drawing.Point(305, 13);
			this.gboSaveTemplate.Name = "gboSaveTemplate";
			fieldSecurityComponent.SetSecurityKey(this.gboSaveTemplate, "Save Template");
			this.gboSaveTemplate.Size = new System.Drawing.Size(370, 313);
			this.gboSaveTemplate.TabIndex = 1;
			this.gboSaveTemplate.Text = "Save Template";
			// 
			// btnSaveTemplate
			// 
			this.btnSaveTemplate.Location = new System.Drawing.Point(121, 62);
			this.btnSaveTemplate.Name = "btnSaveTemplate";
			this.btnSaveTemplate.Size = new System.Drawing.Size(129, 23);
			this.btnSaveTemplate.TabIndex = 7;
			this.btnSaveTemplate.Text = "Save Template";
			this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
			// 
			// btnTemplateHelp
			// 
			appearance76.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.btnTemplateHelp.Appearance = appearance76;
			this.btnTemplateHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnTemplateHelp.Location = new System.Drawing.Point(342, 33);
			this.btnTemplateHelp.Name = "btnTemplateHelp";
			this.btnTemplateHelp.Size = new System.Drawing.Size(24, 23);
			this.btnTemplateHelp.TabIndex = 6;
			this.btnTemplateHelp.Text = "?";
			this.btnTemplateHelp.Click += new System.EventHandler(this.btnTemplateHelp_Click);
			// 
			// gboWhichinterval
			// 
			appearance77.BackColor = System.Drawing.SystemColors.Control;
			this.gboWhichinterval.Appearance = appearance77;
			this.gboWhichinterval.Controls.Add(this.rgWhichInterval);
			this.gboWhichinterval.Location = new System.Drawing.Point(191, 220);
			this.gboWhichinterval.Name = "gboWhichinterval";
			this.gboWhichinterval.Size = new System.Drawing.Size(149, 71);
			this.gboWhichinterval.TabIndex = 5;
			this.gboWhichinterval.Text = "Which interval";
			// 
			// rgWhichInterval
			// 
			this.rgWhichInterval.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.rgWhichInterval.CheckedIndex = 0;
			valueListItemWhichIntervalCurrent.DataValue = 1;
			valueListItemWhichIntervalCurrent.DisplayText = "Current";
			valueListItemPrevious.DataValue = 2;
			valueListItemPrevious.DisplayText = "Previous";
			this.rgWhichInterval.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemWhichIntervalCurrent,
            valueListItemPrevious});
			this.rgWhichInterval.ItemSpacingVertical = 5;
			this.rgWhichInterval.Location = new System.Drawing.Point(5, 21);
			this.rgWhichInterval.Name = "rgWhichInterval";
			this.rgWhichInterval.Size = new System.Drawing.Size(99, 47);
			this.rgWhichInterval.TabIndex = 0;
			this.rgWhichInterval.Text = "Current";
			this.rgWhichInterval.ValueChanged += new System.EventHandler(this.interval_ValueChanged);
			// 
			// gboReportingInterval
			// 
			appearance11.BackColor = System.Drawing.SystemColors.Control;
			this.gboReportingInterval.Appearance = appearance11;
			this.gboReportingInterval.Controls.Add(this.rgReportingInterval);
			this.gboReportingInterval.Location = new System.Drawing.Point(191, 103);
			this.gboReportingInterval.Name = "gboReportingInterval";
			this.gboReportingInterval.Size = new System.Drawing.Size(149, 110);
			this.gboReportingInterval.TabIndex = 4;
			this.gboReportingInterval.Text = "Reporting Interval";
			// 
			// rgReportingInterval
			// 
			this.rgReportingInterval.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.rgReportingInterval.CheckedIndex = 0;
			valueListItemReportingIntervalDaily.DataValue = "1";
			valueListItemReportingIntervalDaily.DisplayText = "Daily";
			valueListItemReportingIntervalWeekly.DataValue = "2";
			valueListItemReportingIntervalWeekly.DisplayText = "Weekly";
			valueListItemReportingIntervalWeekdays.DataValue = "3";
			valueListItemReportingIntervalWeekdays.DisplayText = "Weekdays";
			valueListItemReportingIntervalWeekends.DataValue = "4";
			valueListItemReportingIntervalWeekends.DisplayText = "Weekends";
			valueListItemReportingIntervalMonthly.DataValue = "5";
			valueListItemReportingIntervalMonthly.DisplayText = "Monthly";
			this.rgReportingInterval.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemReportingIntervalDaily,
            valueListItemReportingIntervalWeekly,
            valueListItemReportingIntervalWeekdays,
            valueListItemReportingIntervalWeekends,
            valueListItemReportingIntervalMonthly});
			this.rgReportingInterval.ItemSpacingVertical = 2;
			this.rgReportingInterval.Location = new System.Drawing.Point(5, 21);
			this.rgReportingInterval.Name = "rgReportingInterval";
			this.rgReportingInterval.Size = new System.Drawing.Size(99, 83);
			this.rgReportingInterval.TabIndex = 0;
			this.rgReportingInterval.Text = "Daily";
			this.rgReportingInterval.ValueChanged += new System.EventHandler(this.interval_ValueChanged);
			// 
			// gboReportType
			// 
			appearance7.BackColor = System.Drawing.SystemColors.Control;
			this.gboReportType.Appearance = appearance7;
			this.gboReportType.Controls.Add(this.rgReportType);
			this.gboReportType.Location = new System.Drawing.Point(21, 103);
			this.gboReportType.Name = "gboReportType";
			this.gboReportType.Size = new System.Drawing.Size(164, 88);
			this.gboReportType.TabIndex = 3;
			this.gboReportType.Text = "Report Type";
			// 
			// rgReportType
			// 
			this.rgReportType.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItemReportTypeGeneral.DataValue = 1;
			valueListItemReportTypeGeneral.DisplayText = "General Event";
			valueListItemReportTypePersonnel.DataValue = 2;
			valueListItemReportTypePersonnel.DisplayText = "Personnel Event";
			this.rgReportType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemReportTypeGeneral,
            valueListItemReportTypePersonnel});
			this.rgReportType.ItemSpacingVertical = 5;
			this.rgReportType.Location = new System.Drawing.Point(25, 29);
			this.rgReportType.Name = "rgReportType";
			this.rgReportType.Size = new System.Drawing.Size(114, 45);
			this.rgReportType.TabIndex = 0;
			// 
			// tbTemplateName
			// 
			appearance17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.tbTemplateName.Appearance = appearance17;
			this.tbTemplateName.Location = new System.Drawing.Point(119, 34);
			this.tbTemplateName.Name = "tbTemplateName";
			this.tbTemplateName.Size = new System.Drawing.Size(221, 21);
			this.tbTemplateName.TabIndex = 2;
			// 
			// lblTemplateNameSave
			// 
			appearance18.BackColor = System.Drawing.Color.Transparent;
			this.lblTemplateNameSave.Appearance = appearance18;
			this.lblTemplateNameSave.Location = new System.Drawing.Point(21, 39);
			this.lblTemplateNameSave.Name = "lblTemplateNameSave";
			this.lblTemplateNameSave.Size = new System.Drawing.Size(91, 16);
			this.lblTemplateNameSave.TabIndex = 1;
			this.lblTemplateNameSave.Text = "Template Name:";
			// 
			// gboRetriveTemplate
			// 
			this.gboRetriveTemplate.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboRetriveTemplate.Controls.Add(this.cboTemplates);
			this.gboRetriveTemplate.Controls.Add(this.btnRetrieveTemplate);
			this.gboRetriveTemplate.Controls.Add(this.btnDeleteTemplate);
			this.gboRetriveTemplate.Controls.Add(this.lblTemplateName);
			appearance22.FontData.SizeInPoints = 8F;
			this.gboRetriveTemplate.HeaderAppearance = appearance22;
			this.gboRetriveTemplate.Location = new System.Drawing.Point(5, 13);
			this.gboRetriveTemplate.Name = "gboRetriveTemplate";
			fieldSecurityComponent.SetSecurityKey(this.gboRetriveTemplate, "Retrieve Template");
			this.gboRetriveTemplate.Size = new System.Drawing.Size(293, 112);
			this.gboRetriveTemplate.TabIndex = 0;
			this.gboRetriveTemplate.Text = "Retrieve Template";
			// 
			// cboTemplates
			// 
			this.cboTemplates.Location = new System.Drawing.Point(93, 33);
			this.cboTemplates.Name = "cboTemplates";
			this.cboTemplates.Size = new System.Drawing.Size(190, 22);
			this.cboTemplates.TabIndex = 4;
			// 
			// btnRetrieveTemplate
			// 
			this.btnRetrieveTemplate.Location = new System.Drawing.Point(15, 74);
			this.btnRetrieveTemplate.Name = "btnRetrieveTemplate";
			this.btnRetrieveTemplate.Size = new System.Drawing.Size(116, 23);
			this.btnRetrieveTemplate.TabIndex = 3;
			this.btnRetrieveTemplate.Text = "Retrieve Template";
			this.btnRetrieveTemplate.Click += new System.EventHandler(this.btnRetrieveTemplate_Click);
			// 
			// btnDeleteTemplate
			// 
			this.btnDeleteTemplate.Location = new System.Drawing.Point(146, 74);
			this.btnDeleteTemplate.Name = "btnDeleteTemplate";
			this.btnDeleteTemplate.Size = new System.Drawing.Size(116, 23);
			this.btnDeleteTemplate.TabIndex = 2;
			this.btnDeleteTemplate.Text = "Delete Template";
			this.btnDeleteTemplate.Click += new System.EventHandler(this.btnDeleteTemplate_Click);
			// 
			// lblTemplateName
			// 
			appearance44.BackColor = System.Drawing.Color.Transparent;
			this.lblTemplateName.Appearance = appearance44;
			this.lblTemplateName.Location = new System.Drawing.Point(5, 39);
			this.lblTemplateName.Name = "lblTemplateName";
			this.lblTemplateName.Size = new System.Drawing.Size(91, 16);
			this.lblTemplateName.TabIndex = 0;
			this.lblTemplateName.Text = "Template Name:";
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.gboSelectDevice);
			this.tpCommon.Controls.Add(this.ultraGroupBox10);
			this.tpCommon.Controls.Add(this.gboDateRange);
			this.tpCommon.Location = new System.Drawing.Point(1, 20);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(682, 219);
			// 
			// gboSelectDevice
			// 
			this.gboSelectDevice.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboSelectDevice.Controls.Add(this.rgSortDeviceList);
			this.gboSelectDevice.Controls.Add(this.LinkFilter);
			this.gboSelectDevice.Controls.Add(this.txtSearchDevice);
			this.gboSelectDevice.Controls.Add(this.lblSort);
			this.gboSelectDevice.Controls.Add(this.lblSearchDevice);
			this.gboSelectDevice.Controls.Add(this.pnlDeviceList);
			this.gboSelectDevice.Controls.Add(this.lblName);
			this.gboSelectDevice.Controls.Add(this.cboDeviceType);
			this.gboSelectDevice.Controls.Add(this.lblDeviceType);
			this.gboSelectDevice.Location = new System.Drawing.Point(335, 13);
			this.gboSelectDevice.Name = "gboSelectDevice";
			fieldSecurityComponent.SetSecurityKey(this.gboSelectDevice, "Select Device");
			this.gboSelectDevice.Size = new System.Drawing.Size(332, 200);
			this.gboSelectDevice.TabIndex = 2;
			this.gboSelectDevice.Text = "Select Device";
			// 
			// rgSortDeviceList
			// 
			this.rgSortDeviceList.BackColor = System.Drawing.SystemColors.Control;
			this.rgSortDeviceList.BackColorInternal = System.Drawing.SystemColors.Control;
			this.rgSortDeviceList.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.rgSortDeviceList.CheckedIndex = 0;
			valueListItemSortPersonalASC.CheckState = System.Windows.Forms.CheckState.Checked;
			valueListItemSortPersonalASC.DataValue = 0;
			valueListItemSortPersonalASC.DisplayText = "ASC";
			valueListItemSortPersonalASC.Tag = 0;
			valueListItemSortPersonalDESC.DataValue = 1;
			valueListItemSortPersonalDESC.DisplayText = "DESC";
			valueListItemSortPersonalDESC.Tag = 1;
			this.rgSortDeviceList.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemSortPersonalASC,
            valueListItemSortPersonalDESC});
			this.rgSortDeviceList.ItemSpacingHorizontal = 30;
			this.rgSortDeviceList.ItemSpacingVertical = 12;
			this.rgSortDeviceList.Location = new System.Drawing.Point(82, 72);
			this.rgSortDeviceList.Name = "rgSortDeviceList";
			this.rgSortDeviceList.Size = new System.Drawing.Size(230, 26);
			this.rgSortDeviceList.TabIndex = 9;
			this.rgSortDeviceList.Text = "ASC";
			this.rgSortDeviceList.ValueChanged += new System.EventHandler(this.rgSortDeviceList_ValueChanged);
			// 
			// LinkFilter
			// 
			appearance31.TextHAlignAsString = "Center";
			this.LinkFilter.Appearance = appearance31;
			this.LinkFilter.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.LinkFilter.Location = new System.Drawing.Point(232, 48);
			this.LinkFilter.Name = "LinkFilter";
			this.LinkFilter.Size = new System.Drawing.Size(58, 21);
			this.LinkFilter.Style = Infragistics.Win.EditCheckStyle.Button;
			this.LinkFilter.TabIndex = 8;
			this.LinkFilter.Text = "Filter";
			this.LinkFilter.CheckedChanged += new System.EventHandler(this.LinkFilter_CheckedChanged);
			// 
			// txtSearchDevice
			// 
			this.txtSearchDevice.Location = new System.Drawing.Point(82, 48);
			this.txtSearchDevice.Name = "txtSearchDevice";
			this.txtSearchDevice.Size = new System.Drawing.Size(144, 21);
			this.txtSearchDevice.TabIndex = 7;
			this.txtSearchDevice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchDevice_KeyDown);
			// 
			// lblSort
			// 
			appearance35.BackColor = System.Drawing.SystemColors.Control;
			appearance35.TextHAlignAsString = "Right";
			this.lblSort.Appearance = appearance35;
			this.lblSort.BackColorInternal = System.Drawing.Color.White;
			this.lblSort.Location = new System.Drawing.Point(5, 77);
			this.lblSort.Name = "lblSort";
			this.lblSort.Size = new System.Drawing.Size(70, 23);
			this.lblSort.TabIndex = 6;
			this.lblSort.Text = "Sort: ";
			// 
			// lblSearchDevice
			// 
			appearance36.BackColor = System.Drawing.SystemColors.Control;
			appearance36.TextHAlignAsString = "Right";
			this.lblSearchDevice.Appearance = appearance36;
			this.lblSearchDevice.BackColorInternal = System.Drawing.Color.White;
			this.lblSearchDevice.Location = new System.Drawing.Point(5, 48);
			this.lblSearchDevice.Name = "lblSearchDevice";
			this.lblSearchDevice.Size = new System.Drawing.Size(70, 23);
			this.lblSearchDevice.TabIndex = 4;
			this.lblSearchDevice.Text = "Search: ";
			// 
			// pnlDeviceList
			// 
			this.pnlDeviceList.AutoScroll = true;
			this.pnlDeviceList.BackColor = System.Drawing.SystemColors.Control;
			this.pnlDeviceList.Controls.Add(this.clbDevice);
			this.pnlDeviceList.Location = new System.Drawing.Point(79, 99);
			this.pnlDeviceList.Name = "pnlDeviceList";
			this.pnlDeviceList.Size = new System.Drawing.Size(240, 100);
			this.pnlDeviceList.TabIndex = 3;
			// 
			// clbDevice
			// 
			this.clbDevice.BackColor = System.Drawing.SystemColors.Control;
			this.clbDevice.CheckOnClick = true;
			this.clbDevice.FormattingEnabled = true;
			this.clbDevice.Location = new System.Drawing.Point(3, 3);
			this.clbDevice.Name = "clbDevice";
			this.clbDevice.Size = new System.Drawing.Size(233, 94);
			this.clbDevice.TabIndex = 0;
			// 
			// lblName
			// 
			appearance37.BackColor = System.Drawing.SystemColors.Control;
			appearance37.TextHAlignAsString = "Right";
			this.lblName.Appearance = appearance37;
			this.lblName.BackColorInternal = System.Drawing.Color.White;
			this.lblName.Location = new System.Drawing.Point(5, 99);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(70, 23);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Name: ";
			// 
			// cboDeviceType
			// 
			appearance38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboDeviceType.Appearance = appearance38;
			this.cboDeviceType.Location = new System.Drawing.Point(82, 22);
			this.cboDeviceType.Name = "cboDeviceType";
			this.cboDeviceType.Size = new System.Drawing.Size(144, 21);
			this.cboDeviceType.TabIndex = 1;
			this.cboDeviceType.SelectionChangeCommitted += new System.EventHandler(this.cboDeviceType_SelectedIndexChanged);
			// 
			// lblDeviceType
			// 
			appearance39.BackColor = System.Drawing.SystemColors.Control;
			appearance39.TextHAlignAsString = "Right";
			this.lblDeviceType.Appearance = appearance39;
			this.lblDeviceType.BackColorInternal = System.Drawing.Color.White;
			this.lblDeviceType.Location = new System.Drawing.Point(5, 21);
			this.lblDeviceType.Name = "lblDeviceType";
			this.lblDeviceType.Size = new System.Drawing.Size(70, 23);
			this.lblDeviceType.TabIndex = 0;
			this.lblDeviceType.Text = "Device Type: ";
			// 
			// ultraGroupBox10
			// 
			this.ultraGroupBox10.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.ultraGroupBox10.Controls.Add(this.chkPrintToFile);
			this.ultraGroupBox10.Controls.Add(this.chkShowAlertResponse);
			appearance40.FontData.BoldAsString = "True";
			appearance40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.ultraGroupBox10.HeaderAppearance = appearance40;
			this.ultraGroupBox10.Location = new System.Drawing.Point(10, 129);
			this.ultraGroupBox10.Name = "ultraGroupBox10";
			this.ultraGroupBox10.Size = new System.Drawing.Size(318, 84);
			this.ultraGroupBox10.TabIndex = 1;
			// 
			// chkPrintToFile
			// 
			appearance41.BackColor = System.Drawing.SystemColors.Control;
			this.chkPrintToFile.Appearance = appearance41;
			this.chkPrintToFile.BackColor = System.Drawing.SystemColors.Control;
			this.chkPrintToFile.BackColorInternal = System.Drawing.Color.White;
			this.chkPrintToFile.Location = new System.Drawing.Point(6, 33);
			this.chkPrintToFile.Name = "chkPrintToFile";
			fieldSecurityComponent.SetSecurityKey(this.chkPrintToFile, "Print to File");
			this.chkPrintToFile.Size = new System.Drawing.Size(165, 20);
			this.chkPrintToFile.TabIndex = 1;
			this.chkPrintToFile.Text = "Print To File (Question)";
			// 
			// chkShowAlertResponse
			// 
			appearance42.BackColor = System.Drawing.SystemColors.Control;
			this.chkShowAlertResponse.Appearance = appearance42;
			this.chkShowAlertResponse.BackColor = System.Drawing.SystemColors.Control;
			this.chkShowAlertResponse.BackColorInternal = System.Drawing.Color.White;
			this.chkShowAlertResponse.Location = new System.Drawing.Point(6, 7);
			this.chkShowAlertResponse.Name = "chkShowAlertResponse";
			fieldSecurityComponent.SetSecurityKey(this.chkShowAlertResponse, "Show Alert Response Messages");
			this.chkShowAlertResponse.Size = new System.Drawing.Size(231, 20);
			this.chkShowAlertResponse.TabIndex = 0;
			this.chkShowAlertResponse.Text = "Show Alert Response Messages";
			// 
			// gboDateRange
			// 
			this.gboDateRange.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboDateRange.Controls.Add(this.chkContiguous);
			this.gboDateRange.Controls.Add(this.spinHourTo);
			this.gboDateRange.Controls.Add(this.lblToHour);
			this.gboDateRange.Controls.Add(this.spinHourFrom);
			this.gboDateRange.Controls.Add(this.lblHour);
			this.gboDateRange.Controls.Add(this.dateTo);
			this.gboDateRange.Controls.Add(this.lblToDate);
			this.gboDateRange.Controls.Add(this.dateFrom);
			this.gboDateRange.Controls.Add(this.lblDate);
			this.gboDateRange.Location = new System.Drawing.Point(10, 13);
			this.gboDateRange.Name = "gboDateRange";
			fieldSecurityComponent.SetSecurityKey(this.gboDateRange, "Date Range");
			this.gboDateRange.Size = new System.Drawing.Size(318, 110);
			this.gboDateRange.TabIndex = 0;
			this.gboDateRange.Text = "Date Range";
			// 
			// chkContiguous
			// 
			appearance43.BackColor = System.Drawing.SystemColors.Control;
			this.chkContiguous.Appearance = appearance43;
			this.chkContiguous.BackColor = System.Drawing.SystemColors.Control;
			this.chkContiguous.BackColorInternal = System.Drawing.Color.White;
			this.chkContiguous.Location = new System.Drawing.Point(6, 78);
			this.chkContiguous.Name = "chkContiguous";
			this.chkContiguous.Size = new System.Drawing.Size(186, 20);
			this.chkContiguous.TabIndex = 8;
			this.chkContiguous.Text = "Contiguous Time Range";
			this.chkContiguous.CheckedChanged += new System.EventHandler(this.chkContiguous_CheckedChanged);
			// 
			// spinHourTo
			// 
			this.spinHourTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.spinHourTo.Location = new System.Drawing.Point(209, 52);
			this.spinHourTo.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.spinHourTo.Name = "spinHourTo";
			this.spinHourTo.Size = new System.Drawing.Size(54, 20);
			this.spinHourTo.TabIndex = 7;
			// 
			// lblToHour
			// 
			appearance46.BackColor = System.Drawing.SystemColors.Control;
			appearance46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.lblToHour.Appearance = appearance46;
			this.lblToHour.BackColorInternal = System.Drawing.Color.White;
			this.lblToHour.Location = new System.Drawing.Point(177, 54);
			this.lblToHour.Name = "lblToHour";
			this.lblToHour.Size = new System.Drawing.Size(25, 17);
			this.lblToHour.TabIndex = 6;
			this.lblToHour.Text = "To: ";
			// 
			// spinHourFrom
			// 
			this.spinHourFrom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.spinHourFrom.Location = new System.Drawing.Point(117, 52);
			this.spinHourFrom.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.spinHourFrom.Name = "spinHourFrom";
			this.spinHourFrom.Size = new System.Drawing.Size(54, 20);
			this.spinHourFrom.TabIndex = 5;
			// 
			// lblHour
			// 
			appearance47.BackColor = System.Drawing.SystemColors.Control;
			this.lblHour.Appearance = appearance47;
			this.lblHour.AutoSize = true;
			this.lblHour.BackColorInternal = System.Drawing.Color.White;
			this.lblHour.Location = new System.Drawing.Point(6, 52);
			this.lblHour.Name = "lblHour";
			this.lblHour.Size = new System.Drawing.Size(85, 14);
			this.lblHour.TabIndex = 4;
			this.lblHour.Text = "Between Hours: ";
			// 
			// dateTo
			// 
			appearance48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.dateTo.Appearance = appearance48;
			this.dateTo.DateTime = new System.DateTime(2006, 6, 14, 0, 0, 0, 0);
			this.dateTo.Location = new System.Drawing.Point(208, 22);
			this.dateTo.Name = "dateTo";
			this.dateTo.Size = new System.Drawing.Size(104, 21);
			this.dateTo.TabIndex = 3;
			this.dateTo.Value = new System.DateTime(2006, 6, 14, 0, 0, 0, 0);
			// 
			// lblToDate
			// 
			appearance49.BackColor = System.Drawing.SystemColors.Control;
			appearance49.BorderColor = System.Drawing.SystemColors.Control;
			this.lblToDate.Appearance = appearance49;
			this.lblToDate.BackColorInternal = System.Drawing.Color.White;
			this.lblToDate.Location = new System.Drawing.Point(177, 25);
			this.lblToDate.Name = "lblToDate";
			this.lblToDate.Size = new System.Drawing.Size(25, 18);
			this.lblToDate.TabIndex = 2;
			this.lblToDate.Text = "To: ";
			// 
			// dateFrom
			// 
			this.dateFrom.DateTime = new System.DateTime(2006, 6, 14, 0, 0, 0, 0);
			this.dateFrom.Location = new System.Drawing.Point(67, 22);
			this.dateFrom.Name = "dateFrom";
			this.dateFrom.Size = new System.Drawing.Size(104, 21);
			this.dateFrom.TabIndex = 1;
			this.dateFrom.Value = new System.DateTime(2006, 6, 14, 0, 0, 0, 0);
			// 
			// lblDate
			// 
			appearance50.BackColor = System.Drawing.SystemColors.Control;
			this.lblDate.Appearance = appearance50;
			this.lblDate.AutoSize = true;
			this.lblDate.BackColorInternal = System.Drawing.Color.White;
			this.lblDate.Location = new System.Drawing.Point(7, 25);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(31, 14);
			this.lblDate.TabIndex = 0;
			this.lblDate.Text = "Date: ";
			// 
			// tpReportSetup
			// 
			this.tpReportSetup.Controls.Add(this._ucReportStructure);
			this.tpReportSetup.Location = new System.Drawing.Point(-10000, -10000);
			this.tpReportSetup.Name = "tpReportSetup";
			this.tpReportSetup.Size = new System.Drawing.Size(682, 219);
			// 
			// _ucReportStructure
			// 
			this._ucReportStructure.Is24HourTimeFormat = true;
			this._ucReportStructure.Location = new System.Drawing.Point(123, 55);
			this._ucReportStructure.Name = "_ucReportStructure";
			this._ucReportStructure.ReportTitle = "";
			fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
			this._ucReportStructure.ShowReportStructure = true;
			this._ucReportStructure.Size = new System.Drawing.Size(404, 91);
			this._ucReportStructure.TabIndex = 1;
			// 
			// tpDatabaseSetup
			// 
			this.tpDatabaseSetup.Controls.Add(this.lblEventsDatabaseName);
			this.tpDatabaseSetup.Controls.Add(this.cboEventDBName);
			this.tpDatabaseSetup.Controls.Add(this.cboDatabaseName);
			this.tpDatabaseSetup.Controls.Add(this.lblDatabaseName);
			this.tpDatabaseSetup.Controls.Add(this.cboServerName);
			this.tpDatabaseSetup.Controls.Add(this.lblArchiveServerName);
			this.tpDatabaseSetup.Controls.Add(this.lblDatabaseSetup2);
			this.tpDatabaseSetup.Controls.Add(this.lblDatabaseSetup1);
			this.tpDatabaseSetup.Controls.Add(this.chkAlternateDatabase);
			this.tpDatabaseSetup.Location = new System.Drawing.Point(-10000, -10000);
			this.tpDatabaseSetup.Name = "tpDatabaseSetup";
			this.tpDatabaseSetup.Size = new System.Drawing.Size(682, 219);
			// 
			// lblEventsDatabaseName
			// 
			appearance51.TextHAlignAsString = "Right";
			this.lblEventsDatabaseName.Appearance = appearance51;
			this.lblEventsDatabaseName.Location = new System.Drawing.Point(309, 86);
			this.lblEventsDatabaseName.Name = "lblEventsDatabaseName";
			fieldSecurityComponent.SetSecurityKey(this.lblEventsDatabaseName, "Use Alternate Database");
			this.lblEventsDatabaseName.Size = new System.Drawing.Size(185, 23);
			this.lblEventsDatabaseName.TabIndex = 8;
			this.lblEventsDatabaseName.Text = "Events Database Name: ";
			// 
			// cboEventDBName
			// 
			appearance53.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboEventDBName.Appearance = appearance53;
			this.cboEventDBName.DropDownListWidth = -1;
			this.cboEventDBName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboEventDBName.Location = new System.Drawing.Point(500, 88);
			this.cboEventDBName.Name = "cboEventDBName";
			fieldSecurityComponent.SetSecurityKey(this.cboEventDBName, "Use Alternate Database");
			this.cboEventDBName.Size = new System.Drawing.Size(144, 21);
			this.cboEventDBName.TabIndex = 7;
			this.cboEventDBName.MouseHover += new System.EventHandler(this.cboEventDBName_MouseHover);
			// 
			// cboDatabaseName
			// 
			appearance54.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboDatabaseName.Appearance = appearance54;
			this.cboDatabaseName.DropDownListWidth = -1;
			this.cboDatabaseName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboDatabaseName.Location = new System.Drawing.Point(500, 61);
			this.cboDatabaseName.Name = "cboDatabaseName";
			fieldSecurityComponent.SetSecurityKey(this.cboDatabaseName, "Use Alternate Database");
			this.cboDatabaseName.Size = new System.Drawing.Size(144, 21);
			this.cboDatabaseName.TabIndex = 6;
			this.cboDatabaseName.MouseHover += new System.EventHandler(this.cboDatabaseName_MouseHover);
			// 
			// lblDatabaseName
			// 
			appearance60.TextHAlignAsString = "Right";
			this.lblDatabaseName.Appearance = appearance60;
			this.lblDatabaseName.Location = new System.Drawing.Point(309, 64);
			this.lblDatabaseName.Name = "lblDatabaseName";
			fieldSecurityComponent.SetSecurityKey(this.lblDatabaseName, "Use Alternate Database");
			this.lblDatabaseName.Size = new System.Drawing.Size(185, 23);
			this.lblDatabaseName.TabIndex = 5;
			this.lblDatabaseName.Text = "Configuration Database Name: ";
			// 
			// cboServerName
			// 
			appearance61.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboServerName.Appearance = appearance61;
			this.cboServerName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboServerName.Location = new System.Drawing.Point(500, 29);
			this.cboServerName.Name = "cboServerName";
			fieldSecurityComponent.SetSecurityKey(this.cboServerName, "Use Alternate Database");
			this.cboServerName.Size = new System.Drawing.Size(144, 21);
			this.cboServerName.TabIndex = 4;
			this.cboServerName.ValueChanged += new System.EventHandler(this.cboServerName_ValueChanged);
			// 
			// lblArchiveServerName
			// 
			appearance62.TextHAlignAsString = "Right";
			this.lblArchiveServerName.Appearance = appearance62;
			this.lblArchiveServerName.Location = new System.Drawing.Point(309, 32);
			this.lblArchiveServerName.Name = "lblArchiveServerName";
			fieldSecurityComponent.SetSecurityKey(this.lblArchiveServerName, "Use Alternate Database");
			this.lblArchiveServerName.Size = new System.Drawing.Size(185, 23);
			this.lblArchiveServerName.TabIndex = 3;
			this.lblArchiveServerName.Text = "Archive Server Name:";
			// 
			// lblDatabaseSetup2
			// 
			this.lblDatabaseSetup2.Location = new System.Drawing.Point(15, 150);
			this.lblDatabaseSetup2.Name = "lblDatabaseSetup2";
			fieldSecurityComponent.SetSecurityKey(this.lblDatabaseSetup2, "Use Alternate Database");
			this.lblDatabaseSetup2.Size = new System.Drawing.Size(278, 50);
			this.lblDatabaseSetup2.TabIndex = 2;
			this.lblDatabaseSetup2.Text = "and the programmed data associated with the events.";
			this.lblDatabaseSetup2.Visible = false;
			// 
			// lblDatabaseSetup1
			// 
			this.lblDatabaseSetup1.Location = new System.Drawing.Point(15, 59);
			this.lblDatabaseSetup1.Name = "lblDatabaseSetup1";
			fieldSecurityComponent.SetSecurityKey(this.lblDatabaseSetup1, "Use Alternate Database");
			this.lblDatabaseSetup1.Size = new System.Drawing.Size(251, 50);
			this.lblDatabaseSetup1.TabIndex = 1;
			this.lblDatabaseSetup1.Text = "The alternate database must contain both events and the programmed data associate" +
    "d with the events.";
			// 
			// chkAlternateDatabase
			// 
			this.chkAlternateDatabase.Location = new System.Drawing.Point(15, 32);
			this.chkAlternateDatabase.Name = "chkAlternateDatabase";
			fieldSecurityComponent.SetSecurityKey(this.chkAlternateDatabase, "Use Alternate Database");
			this.chkAlternateDatabase.Size = new System.Drawing.Size(167, 20);
			this.chkAlternateDatabase.TabIndex = 0;
			this.chkAlternateDatabase.Text = "Use Alternate Database";
			this.chkAlternateDatabase.CheckedChanged += new System.EventHandler(this.chkAlternateDatabase_CheckedChanged);
			// 
			// tcGeneral
			// 
			this.tcGeneral.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tcGeneral.Controls.Add(this.tpGeneral);
			this.tcGeneral.Controls.Add(this.tpPersonnel);
			this.tcGeneral.Controls.Add(this.tpTemplate);
			this.tcGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcGeneral.Location = new System.Drawing.Point(6, 8);
			this.tcGeneral.Name = "tcGeneral";
			this.tcGeneral.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tcGeneral.Size = new System.Drawing.Size(684, 436);
			this.tcGeneral.TabIndex = 5;
			tabGeneral.TabPage = this.tpGeneral;
			tabGeneral.Text = "General";
			tabGeneral.Key = "General";
			tabPersonnel.TabPage = this.tpPersonnel;
			tabPersonnel.Text = "Personnel";
			tabPersonnel.Key = "Personnel";
			tabTemplate.TabPage = this.tpTemplate;
			tabTemplate.Text = "Template";
			tabTemplate.Key = "Template";
			this.tcGeneral.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tabGeneral,
            tabPersonnel,
            tabTemplate});
			this.tcGeneral.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tcGeneral_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(680, 410);
			// 
			// tcCommon
			// 
			appearance85.BackColor = System.Drawing.SystemColors.Control;
			this.tcCommon.Appearance = appearance85;
			this.tcCommon.Controls.Add(this.ultraTabSharedControlsPage2);
			this.tcCommon.Controls.Add(this.tpCommon);
			this.tcCommon.Controls.Add(this.tpReportSetup);
			this.tcCommon.Controls.Add(this.tpDatabaseSetup);
			this.tcCommon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcCommon.Location = new System.Drawing.Point(0, 8);
			this.tcCommon.Name = "tcCommon";
			this.tcCommon.SharedControlsPage = this.ultraTabSharedControlsPage2;
			this.tcCommon.Size = new System.Drawing.Size(684, 240);
			this.tcCommon.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
			this.tcCommon.TabIndex = 6;
			tabCommon.TabPage = this.tpCommon;
			tabCommon.Text = "Common";
			tabReportSetup.TabPage = this.tpReportSetup;
			tabReportSetup.Text = "Report Setup";
			tabDatabaseSetup.TabPage = this.tpDatabaseSetup;
			tabDatabaseSetup.Text = "Database Setup";
			this.tcCommon.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tabCommon,
            tabReportSetup,
            tabDatabaseSetup});
			// 
			// ultraTabSharedControlsPage2
			// 
			this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
			this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(682, 219);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tcCommon);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(6, 444);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.panel1.Size = new System.Drawing.Size(684, 248);
			this.panel1.TabIndex = 7;
			// 
			// EventParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(696, 744);
			this.MaximizeBox = false;
			this.Name = "EventParameter";
			this.ShowInTaskbar = true;
			this.Load += new System.EventHandler(this.EventParameter_Load);
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
			this.gboBaseReport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.tpGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gboSortOrder)).EndInit();
			this.gboSortOrder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgGeneralSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboGenEventType)).EndInit();
			this.gboGenEventType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gboPanels)).EndInit();
			this.gboPanels.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkPanelAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboTELRATIX)).EndInit();
			this.gboTELRATIX.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkTelratixAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
			this.ultraGroupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkScript)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEventPhotos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDVRAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboDoors)).EndInit();
			this.gboDoors.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkDoorAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboInputs)).EndInit();
			this.gboInputs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkInputAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboOutputs)).EndInit();
			this.gboOutputs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkOutputAll)).EndInit();
			this.tpPersonnel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gboSortOrderPersonal)).EndInit();
			this.gboSortOrderPersonal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgSortPersonnel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboVehicleSelection)).EndInit();
			this.gboVehicleSelection.ResumeLayout(false);
			this.gboVehicleSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboVehicleDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkVehicle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboBadgeSelection)).EndInit();
			this.gboBadgeSelection.ResumeLayout(false);
			this.gboBadgeSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboBadgeName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBadgeTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBadgeFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMatchBadgeName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinFacility)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFacility)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBadgeName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBadgeRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboEventType)).EndInit();
			this.gboEventType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkOnlyTracked)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboViolations)).EndInit();
			this.gboViolations.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gboAccessEvents)).EndInit();
			this.gboAccessEvents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkAllBadge)).EndInit();
			this.tpTemplate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gboSaveTemplate)).EndInit();
			this.gboSaveTemplate.ResumeLayout(false);
			this.gboSaveTemplate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboWhichinterval)).EndInit();
			this.gboWhichinterval.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgWhichInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboReportingInterval)).EndInit();
			this.gboReportingInterval.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgReportingInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboReportType)).EndInit();
			this.gboReportType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgReportType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTemplateName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboRetriveTemplate)).EndInit();
			this.gboRetriveTemplate.ResumeLayout(false);
			this.gboRetriveTemplate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboTemplates)).EndInit();
			this.tpCommon.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gboSelectDevice)).EndInit();
			this.gboSelectDevice.ResumeLayout(false);
			this.gboSelectDevice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgSortDeviceList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LinkFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearchDevice)).EndInit();
			this.pnlDeviceList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cboDeviceType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox10)).EndInit();
			this.ultraGroupBox10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkPrintToFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkShowAlertResponse)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboDateRange)).EndInit();
			this.gboDateRange.ResumeLayout(false);
			this.gboDateRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkContiguous)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinHourTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinHourFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateFrom)).EndInit();
			this.tpReportSetup.ResumeLayout(false);
			this.tpDatabaseSetup.ResumeLayout(false);
			this.tpDatabaseSetup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboEventDBName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDatabaseName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboServerName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAlternateDatabase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tcGeneral)).EndInit();
			this.tcGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tcCommon)).EndInit();
			this.tcCommon.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
