using System.Windows.Forms;

namespace VelriRex.Reports
{
	partial class TimeAndAttendanceParameter
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Time Format");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("TimeFormat");
			Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeAndAttendanceParameter));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			this.tcGeneralSetup = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.tpReportSetup = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.chkIncludeReaderDescInReport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.oucReportStructure = new VelriRex.Reports.ucReportStructure();
			this.tpDatabaseSetup = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboAlternet = new Infragistics.Win.Misc.UltraGroupBox();
			this.cboEventDB = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblEventDatabase = new Infragistics.Win.Misc.UltraLabel();
			this.cboConfigDB = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cboAlternetServer = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.picConnectedToEvent = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.lblConnectedToEvent = new Infragistics.Win.Misc.UltraLabel();
			this.lblDatabase = new Infragistics.Win.Misc.UltraLabel();
			this.lblServer = new Infragistics.Win.Misc.UltraLabel();
			this.lblTwo = new Infragistics.Win.Misc.UltraLabel();
			this.lblOne = new Infragistics.Win.Misc.UltraLabel();
			this.chkUserAlternetDatabase = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.gboReportSortOrder = new Infragistics.Win.Misc.UltraGroupBox();
			this.rgrpReportSortOrder = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.gboTimeSpan = new Infragistics.Win.Misc.UltraGroupBox();
			this.gboPeriod = new Infragistics.Win.Misc.UltraGroupBox();
			this.rgrpPeriod = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.gboDateRange = new Infragistics.Win.Misc.UltraGroupBox();
			this.dtpDateTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.dtpDateFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.lblTo = new Infragistics.Win.Misc.UltraLabel();
			this.lblFrom = new Infragistics.Win.Misc.UltraLabel();
			this.cboStartOfWeek = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblStartOfWeek = new Infragistics.Win.Misc.UltraLabel();
			this.gboSelectionCriteria = new Infragistics.Win.Misc.UltraGroupBox();
			this.cboField = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblFieldValue = new Infragistics.Win.Misc.UltraLabel();
			this.txtFieldValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblFields = new Infragistics.Win.Misc.UltraLabel();
			this.cboFieldValue = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lstReaders = new System.Windows.Forms.CheckedListBox();
			this.lblSelectTAndAReaders = new Infragistics.Win.Misc.UltraLabel();
			this.chkIncludeAPBReaders = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.gboTemplate = new Infragistics.Win.Misc.UltraGroupBox();
			this.cboRetriveTemplate = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.btnSaveTemplate = new Infragistics.Win.Misc.UltraButton();
			this.btnDeleteTemplate = new Infragistics.Win.Misc.UltraButton();
			this.btnHelp = new Infragistics.Win.Misc.UltraButton();
			this.txtNewTemplateName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblNewTemplate = new Infragistics.Win.Misc.UltraLabel();
			this.lblRetriveTemplate1 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
			this.gboBaseReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.tpReportSetup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeReaderDescInReport)).BeginInit();
			this.tpDatabaseSetup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboAlternet)).BeginInit();
			this.gboAlternet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboEventDB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboConfigDB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboAlternetServer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUserAlternetDatabase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboReportSortOrder)).BeginInit();
			this.gboReportSortOrder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgrpReportSortOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboTimeSpan)).BeginInit();
			this.gboTimeSpan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboPeriod)).BeginInit();
			this.gboPeriod.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgrpPeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboDateRange)).BeginInit();
			this.gboDateRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtpDateTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpDateFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboStartOfWeek)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboSelectionCriteria)).BeginInit();
			this.gboSelectionCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboField)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFieldValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboFieldValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeAPBReaders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gboTemplate)).BeginInit();
			this.gboTemplate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboRetriveTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNewTemplateName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tcGeneralSetup)).BeginInit();
			this.tcGeneralSetup.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboBaseReport.ContentPadding
			// 
			this.gboBaseReport.ContentPadding.Bottom = 3;
			this.gboBaseReport.ContentPadding.Left = 3;
			this.gboBaseReport.ContentPadding.Right = 3;
			this.gboBaseReport.ContentPadding.Top = 6;
			this.gboBaseReport.Controls.Add(this.tcGeneralSetup);
			this.gboBaseReport.Controls.Add(this.gboReportSortOrder);
			this.gboBaseReport.Controls.Add(this.gboTimeSpan);
			this.gboBaseReport.Controls.Add(this.gboSelectionCriteria);
			this.gboBaseReport.Controls.Add(this.lstReaders);
			this.gboBaseReport.Controls.Add(this.lblSelectTAndAReaders);
			this.gboBaseReport.Controls.Add(this.chkIncludeAPBReaders);
			this.gboBaseReport.Controls.Add(this.gboTemplate);
			this.gboBaseReport.Size = new System.Drawing.Size(610, 528);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
			this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
			// 
			// 'Time Format' 
			// 
			labelTool1.SharedPropsInternal.Caption = "Time Format";
			comboBoxTool2.SharedPropsInternal.Caption = "Time Format";
			comboBoxTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			valueListItem1.DataValue = 0;
			valueListItem1.DisplayText = "as Report Time";
			valueListItem2.DataValue = 1;
			valueListItem2.DisplayText = "as Local";
			valueListItem3.DataValue = 2;
			valueListItem3.DisplayText = "as UTC";
			valueList1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
			comboBoxTool2.ValueList = valueList1;
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool1,
            comboBoxTool2});
			// 
			// tpReportSetup
			// 
			this.tpReportSetup.Controls.Add(this.chkIncludeReaderDescInReport);
			this.tpReportSetup.Controls.Add(this.oucReportStructure);
			this.tpReportSetup.Location = new System.Drawing.Point(1, 23);
			this.tpReportSetup.Name = "tpReportSetup";
			this.tpReportSetup.Size = new System.Drawing.Size(577, 140);
			// 
			// chkIncludeReaderDescInReport
			// 
			this.chkIncludeReaderDescInReport.BackColor = System.Drawing.Color.Transparent;
			this.chkIncludeReaderDescInReport.BackColorInternal = System.Drawing.Color.Transparent;
			this.chkIncludeReaderDescInReport.Location = new System.Drawing.Point(315, 51);
			this.chkIncludeReaderDescInReport.Name = "chkIncludeReaderDescInReport";
			fieldSecurityComponent.SetSecurityKey(this.chkIncludeReaderDescInReport, "Include Reader Description");
			this.chkIncludeReaderDescInReport.Size = new System.Drawing.Size(162, 20);
			this.chkIncludeReaderDescInReport.TabIndex = 28;
			this.chkIncludeReaderDescInReport.Text = "Include Reader Description";
			this.chkIncludeReaderDescInReport.CheckedChanged += new System.EventHandler(this.chkIncludeReaderDescInReport_CheckedChanged);
			// 
			// oucReportStructure
			// 
			this.oucReportStructure.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oucReportStructure.Is24HourTimeFormat = true;
			this.oucReportStructure.Location = new System.Drawing.Point(0, 0);
			this.oucReportStructure.Name = "oucReportStructure";
			this.oucReportStructure.ReportTitle = "";
			this.oucReportStructure.ShowReportStructure = true;
			this.oucReportStructure.Size = new System.Drawing.Size(577, 140);
			this.oucReportStructure.TabIndex = 27;
			fieldSecurityComponent.SetSecurityKey(this.oucReportStructure, "Report Criteria");
			// 
			// tpDatabaseSetup
			// 
			this.tpDatabaseSetup.Controls.Add(this.gboAlternet);
			this.tpDatabaseSetup.Controls.Add(this.lblTwo);
			this.tpDatabaseSetup.Controls.Add(this.lblOne);
			this.tpDatabaseSetup.Controls.Add(this.chkUserAlternetDatabase);
			this.tpDatabaseSetup.Location = new System.Drawing.Point(-10000, -10000);
			this.tpDatabaseSetup.Name = "tpDatabaseSetup";
			this.tpDatabaseSetup.Size = new System.Drawing.Size(577, 140);
			// 
			// gboAlternet
			// 
			this.gboAlternet.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboAlternet.Controls.Add(this.cboEventDB);
			this.gboAlternet.Controls.Add(this.lblEventDatabase);
			this.gboAlternet.Controls.Add(this.cboConfigDB);
			this.gboAlternet.Controls.Add(this.cboAlternetServer);
			this.gboAlternet.Controls.Add(this.picConnectedToEvent);
			this.gboAlternet.Controls.Add(this.lblConnectedToEvent);
			this.gboAlternet.Controls.Add(this.lblDatabase);
			this.gboAlternet.Controls.Add(this.lblServer);
			this.gboAlternet.Location = new System.Drawing.Point(299, 1);
            this.gboAlternet.Name = "gboAlternet";
			fieldSecurityComponent.SetSecurityKey(this.gboAlternet, "Alternate Data Source");
            this.gboAlternet.Size = new System.Drawing.Size(274, 126);
			this.gboAlternet.TabIndex = 25;
			this.gboAlternet.Text = "Alternet Data Source:";
			this.gboAlternet.Visible = false;
			// 
			// cboEventDB
			// 
			this.cboEventDB.DropDownListWidth = 250;
			this.cboEventDB.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboEventDB.Location = new System.Drawing.Point(109, 71);
			this.cboEventDB.Name = "cboEventDB";
			this.cboEventDB.Size = new System.Drawing.Size(156, 21);
			this.cboEventDB.TabIndex = 32;
			// 
			// lblEventDatabase
			// 
			this.lblEventDatabase.Location = new System.Drawing.Point(7, 71);
			this.lblEventDatabase.Name = "lblEventDatabase";
			this.lblEventDatabase.Size = new System.Drawing.Size(95, 21);
			this.lblEventDatabase.TabIndex = 31;
			this.lblEventDatabase.Text = "Event Database:";
			// 
			// cboConfigDB
			// 
			this.cboConfigDB.DropDownListWidth = 250;
			this.cboConfigDB.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboConfigDB.Location = new System.Drawing.Point(109, 44);
			this.cboConfigDB.Name = "cboConfigDB";
			fieldSecurityComponent.SetSecurityKey(this.cboConfigDB, "Database");
			this.cboConfigDB.Size = new System.Drawing.Size(156, 21);
			this.cboConfigDB.TabIndex = 30;
			// 
			// cboAlternetServer
			// 
			this.cboAlternetServer.DropDownListWidth = 250;
			this.cboAlternetServer.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboAlternetServer.Location = new System.Drawing.Point(109, 18);
			this.cboAlternetServer.Name = "cboAlternetServer";
			fieldSecurityComponent.SetSecurityKey(this.cboAlternetServer, "Server");
			this.cboAlternetServer.Size = new System.Drawing.Size(156, 21);
			this.cboAlternetServer.TabIndex = 30;
			this.cboAlternetServer.TextChanged += new System.EventHandler(this.cboAlternetServer_TextChanged);
			// 
			// picConnectedToEvent
			// 
			this.picConnectedToEvent.BorderShadowColor = System.Drawing.Color.Empty;
			this.picConnectedToEvent.Image = ((object)(resources.GetObject("picConnectedToEvent.Image")));
			this.picConnectedToEvent.Location = new System.Drawing.Point(106, 98);
			this.picConnectedToEvent.Name = "picConnectedToEvent";
			fieldSecurityComponent.SetSecurityKey(this.picConnectedToEvent, "Connected To Event");
			this.picConnectedToEvent.Size = new System.Drawing.Size(21, 12);
			this.picConnectedToEvent.TabIndex = 28;
			// 
			// lblConnectedToEvent
			// 
			this.lblConnectedToEvent.Location = new System.Drawing.Point(128, 97);
			this.lblConnectedToEvent.Name = "lblConnectedToEvent";
			fieldSecurityComponent.SetSecurityKey(this.lblConnectedToEvent, "Connected To Event");
			this.lblConnectedToEvent.Size = new System.Drawing.Size(107, 14);
			this.lblConnectedToEvent.TabIndex = 27;
			this.lblConnectedToEvent.Text = "Connected To Event";
			// 
			// lblDatabase
			// 
			this.lblDatabase.Location = new System.Drawing.Point(7, 44);
			this.lblDatabase.Name = "lblDatabase";
			fieldSecurityComponent.SetSecurityKey(this.lblDatabase, "Database");
			this.lblDatabase.Size = new System.Drawing.Size(95, 20);
			this.lblDatabase.TabIndex = 24;
			this.lblDatabase.Text = "Config Database:";
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(7, 20);
			this.lblServer.Name = "lblServer";
			fieldSecurityComponent.SetSecurityKey(this.lblServer, "Server");
			this.lblServer.Size = new System.Drawing.Size(41, 14);
			this.lblServer.TabIndex = 23;
			this.lblServer.Text = "Server:";
			// 
			// lblTwo
			// 
			appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.lblTwo.Appearance = appearance1;
			this.lblTwo.BackColorInternal = System.Drawing.Color.Transparent;
			this.lblTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTwo.Location = new System.Drawing.Point(17, 52);
			this.lblTwo.Name = "lblTwo";
			fieldSecurityComponent.SetSecurityKey(this.lblTwo, "Alternate Data Source");
			this.lblTwo.Size = new System.Drawing.Size(277, 14);
			this.lblTwo.TabIndex = 24;
			this.lblTwo.Text = "and programed Data associated with events.";
			// 
			// lblOne
			// 
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.lblOne.Appearance = appearance3;
			this.lblOne.BackColorInternal = System.Drawing.Color.Transparent;
			this.lblOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOne.Location = new System.Drawing.Point(17, 34);
			this.lblOne.Name = "lblOne";
			fieldSecurityComponent.SetSecurityKey(this.lblOne, "Alternate Data Source");
			this.lblOne.Size = new System.Drawing.Size(277, 14);
			this.lblOne.TabIndex = 23;
			this.lblOne.Text = "Alternet Database Must contain events ";
			// 
			// chkUserAlternetDatabase
			// 
			this.chkUserAlternetDatabase.BackColor = System.Drawing.Color.Transparent;
			this.chkUserAlternetDatabase.BackColorInternal = System.Drawing.Color.Transparent;
			this.chkUserAlternetDatabase.Location = new System.Drawing.Point(17, 10);
			this.chkUserAlternetDatabase.Name = "chkUserAlternetDatabase";
			fieldSecurityComponent.SetSecurityKey(this.chkUserAlternetDatabase, "Use Alternate Database");
			this.chkUserAlternetDatabase.Size = new System.Drawing.Size(142, 20);
			this.chkUserAlternetDatabase.TabIndex = 22;
			this.chkUserAlternetDatabase.Text = "Use Alternet Database";
			this.chkUserAlternetDatabase.CheckedChanged += new System.EventHandler(this.chkUserAlternetDatabase_CheckedChanged);
			// 
			// gboReportSortOrder
			// 
			this.gboReportSortOrder.Controls.Add(this.rgrpReportSortOrder);
			this.gboReportSortOrder.Location = new System.Drawing.Point(19, 297);
            this.gboReportSortOrder.Name = "gboReportSortOrder";
			fieldSecurityComponent.SetSecurityKey(this.gboReportSortOrder, "Report Sort Order");
            this.gboReportSortOrder.Size = new System.Drawing.Size(280, 51);
			this.gboReportSortOrder.TabIndex = 32;
			this.gboReportSortOrder.Text = "Report Sort Order:";
			// 
			// rgrpReportSortOrder
			// 
			this.rgrpReportSortOrder.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem4.DataValue = 0;
			valueListItem4.DisplayText = "BadgeNo";
			valueListItem5.DataValue = 1;
			valueListItem5.DisplayText = "Name";
			this.rgrpReportSortOrder.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
			this.rgrpReportSortOrder.ItemSpacingHorizontal = 20;
			this.rgrpReportSortOrder.Location = new System.Drawing.Point(11, 23);
			this.rgrpReportSortOrder.Name = "rgrpReportSortOrder";
			fieldSecurityComponent.SetSecurityKey(this.rgrpReportSortOrder, "Badge No");
			this.rgrpReportSortOrder.Size = new System.Drawing.Size(263, 17);
			this.rgrpReportSortOrder.TabIndex = 0;
			// 
			// gboTimeSpan
			// 
			this.gboTimeSpan.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSoftened;
			this.gboTimeSpan.Controls.Add(this.gboPeriod);
			this.gboTimeSpan.Controls.Add(this.gboDateRange);
			this.gboTimeSpan.Controls.Add(this.cboStartOfWeek);
			this.gboTimeSpan.Controls.Add(this.lblStartOfWeek);
			this.gboTimeSpan.Location = new System.Drawing.Point(315, 205);
            this.gboTimeSpan.Name = "gboTimeSpan";
			fieldSecurityComponent.SetSecurityKey(this.gboTimeSpan, "Time Span");
            this.gboTimeSpan.Size = new System.Drawing.Size(280, 143);
			this.gboTimeSpan.TabIndex = 31;
			this.gboTimeSpan.Text = "Time Span:";
			// 
			// gboPeriod
			// 
			this.gboPeriod.Controls.Add(this.rgrpPeriod);
			this.gboPeriod.Location = new System.Drawing.Point(9, 44);
			this.gboPeriod.Name = "gboPeriod";
			fieldSecurityComponent.SetSecurityKey(this.gboPeriod, "Period");
			this.gboPeriod.Size = new System.Drawing.Size(99, 80);
			this.gboPeriod.TabIndex = 24;
			this.gboPeriod.Text = "Period";
			// 
			// rgrpPeriod
			// 
			this.rgrpPeriod.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			appearance5.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			this.rgrpPeriod.ItemAppearance = appearance5;
			valueListItem6.DataValue = 0;
			valueListItem6.DisplayText = "Current Week";
			valueListItem7.DataValue = 1;
			valueListItem7.DisplayText = "LastWeek";
			valueListItem8.DataValue = 2;
			valueListItem8.DisplayText = "Other";
			this.rgrpPeriod.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem6,
            valueListItem7,
            valueListItem8});
			this.rgrpPeriod.ItemSpacingVertical = 3;
			this.rgrpPeriod.Location = new System.Drawing.Point(5, 21);
			this.rgrpPeriod.Name = "rgrpPeriod";
			fieldSecurityComponent.SetSecurityKey(this.rgrpPeriod, "Last Week");
			this.rgrpPeriod.Size = new System.Drawing.Size(89, 53);
			this.rgrpPeriod.TabIndex = 23;
			this.rgrpPeriod.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.rgrpPeriod.ValueChanged += new System.EventHandler(this.rgrpPeriod_ValueChanged);
			// 
			// gboDateRange
			// 
			this.gboDateRange.Controls.Add(this.dtpDateTo);
			this.gboDateRange.Controls.Add(this.dtpDateFrom);
			this.gboDateRange.Controls.Add(this.lblTo);
			this.gboDateRange.Controls.Add(this.lblFrom);
			this.gboDateRange.Location = new System.Drawing.Point(113, 44);
			this.gboDateRange.Name = "gboDateRange";
			fieldSecurityComponent.SetSecurityKey(this.gboDateRange, "Date Range");
			this.gboDateRange.Size = new System.Drawing.Size(158, 80);
			this.gboDateRange.TabIndex = 23;
			this.gboDateRange.Text = "Date Range:";
			// 
			// dtpDateTo
			// 
			this.dtpDateTo.Location = new System.Drawing.Point(46, 46);
			this.dtpDateTo.Name = "dtpDateTo";
			fieldSecurityComponent.SetSecurityKey(this.dtpDateTo, "To:");
			this.dtpDateTo.Size = new System.Drawing.Size(101, 21);
			this.dtpDateTo.TabIndex = 21;
			// 
			// dtpDateFrom
			// 
			this.dtpDateFrom.Location = new System.Drawing.Point(46, 20);
			this.dtpDateFrom.Name = "dtpDateFrom";
			fieldSecurityComponent.SetSecurityKey(this.dtpDateFrom, "From");
			this.dtpDateFrom.Size = new System.Drawing.Size(101, 21);
			this.dtpDateFrom.TabIndex = 21;
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(5, 46);
			this.lblTo.Name = "lblTo";
			fieldSecurityComponent.SetSecurityKey(this.lblTo, "To:");
			this.lblTo.Size = new System.Drawing.Size(26, 21);
			this.lblTo.TabIndex = 20;
			this.lblTo.Text = "To:";
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(5, 19);
			this.lblFrom.Name = "lblFrom";
			fieldSecurityComponent.SetSecurityKey(this.lblFrom, "From");
			this.lblFrom.Size = new System.Drawing.Size(34, 21);
			this.lblFrom.TabIndex = 20;
			this.lblFrom.Text = "From:";
			// 
			// cboStartOfWeek
			// 
			this.cboStartOfWeek.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboStartOfWeek.Location = new System.Drawing.Point(95, 17);
			this.cboStartOfWeek.Name = "cboStartOfWeek";
			fieldSecurityComponent.SetSecurityKey(this.cboStartOfWeek, "Start of Week");
			this.cboStartOfWeek.Size = new System.Drawing.Size(176, 21);
			this.cboStartOfWeek.TabIndex = 21;
			// 
			// lblStartOfWeek
			// 
			this.lblStartOfWeek.Location = new System.Drawing.Point(6, 20);
			this.lblStartOfWeek.Name = "lblStartOfWeek";
			fieldSecurityComponent.SetSecurityKey(this.lblStartOfWeek, "Start of Week");
			this.lblStartOfWeek.Size = new System.Drawing.Size(78, 21);
			this.lblStartOfWeek.TabIndex = 20;
			this.lblStartOfWeek.Text = "Start of Week:";
			// 
			// gboSelectionCriteria
			// 
			this.gboSelectionCriteria.Controls.Add(this.cboField);
			this.gboSelectionCriteria.Controls.Add(this.lblFieldValue);
			this.gboSelectionCriteria.Controls.Add(this.txtFieldValue);
			this.gboSelectionCriteria.Controls.Add(this.lblFields);
			this.gboSelectionCriteria.Controls.Add(this.cboFieldValue);
			this.gboSelectionCriteria.Location = new System.Drawing.Point(316, 110);
            this.gboSelectionCriteria.Name = "gboSelectionCriteria";
			fieldSecurityComponent.SetSecurityKey(this.gboSelectionCriteria, "Selection Criteria");
            this.gboSelectionCriteria.Size = new System.Drawing.Size(280, 78);
			this.gboSelectionCriteria.TabIndex = 30;
			this.gboSelectionCriteria.Text = "Selection Criteria:";
			// 
			// cboField
			// 
			this.cboField.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboField.Location = new System.Drawing.Point(94, 19);
			this.cboField.Name = "cboField";
			fieldSecurityComponent.SetSecurityKey(this.cboField, "Field");
			this.cboField.Size = new System.Drawing.Size(176, 21);
			this.cboField.TabIndex = 29;
			this.cboField.ValueChanged += new System.EventHandler(this.cboField_ValueChanged);
			// 
			// lblFieldValue
			// 
			this.lblFieldValue.Location = new System.Drawing.Point(10, 47);
			this.lblFieldValue.Name = "lblFieldValue";
			fieldSecurityComponent.SetSecurityKey(this.lblFieldValue, "Field Value");
			this.lblFieldValue.Size = new System.Drawing.Size(75, 23);
			this.lblFieldValue.TabIndex = 23;
			this.lblFieldValue.Text = "Field Value:";
			// 
			// txtFieldValue
			// 
			this.txtFieldValue.Location = new System.Drawing.Point(95, 45);
			this.txtFieldValue.Name = "txtFieldValue";
			fieldSecurityComponent.SetSecurityKey(this.txtFieldValue, "Field Value");
			this.txtFieldValue.Size = new System.Drawing.Size(176, 21);
			this.txtFieldValue.TabIndex = 22;
			// 
			// lblFields
			// 
			this.lblFields.Location = new System.Drawing.Point(9, 22);
			this.lblFields.Name = "lblFields";
			fieldSecurityComponent.SetSecurityKey(this.lblFields, "Field");
			this.lblFields.Size = new System.Drawing.Size(48, 23);
			this.lblFields.TabIndex = 19;
			this.lblFields.Text = "Field:";
			// 
			// cboFieldValue
			// 
			this.cboFieldValue.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
			this.cboFieldValue.Location = new System.Drawing.Point(95, 45);
			this.cboFieldValue.Name = "cboFieldValue";
			this.cboFieldValue.Size = new System.Drawing.Size(176, 21);
			this.cboFieldValue.TabIndex = 29;
			// 
			// lstReaders
			// 
			this.lstReaders.CheckOnClick = true;
			this.lstReaders.FormattingEnabled = true;
			this.lstReaders.Location = new System.Drawing.Point(16, 137);
			this.lstReaders.Name = "lstReaders";
			fieldSecurityComponent.SetSecurityKey(this.lstReaders, "Select TA Reader");
			this.lstReaders.Size = new System.Drawing.Size(280, 154);
			this.lstReaders.Sorted = true;
			this.lstReaders.TabIndex = 29;
			// 
			// lblSelectTAndAReaders
			// 
			this.lblSelectTAndAReaders.Location = new System.Drawing.Point(20, 99);
			this.lblSelectTAndAReaders.Name = "lblSelectTAndAReaders";
			fieldSecurityComponent.SetSecurityKey(this.lblSelectTAndAReaders, "Select TA Reader");
			this.lblSelectTAndAReaders.Size = new System.Drawing.Size(100, 15);
			this.lblSelectTAndAReaders.TabIndex = 28;
			this.lblSelectTAndAReaders.Text = "Select T&A Readers:";
			// 
			// chkIncludeAPBReaders
			// 
			this.chkIncludeAPBReaders.Location = new System.Drawing.Point(19, 115);
			this.chkIncludeAPBReaders.Name = "chkIncludeAPBReaders";
			fieldSecurityComponent.SetSecurityKey(this.chkIncludeAPBReaders, "Include APB Readers");
			this.chkIncludeAPBReaders.Size = new System.Drawing.Size(133, 20);
			this.chkIncludeAPBReaders.TabIndex = 27;
			this.chkIncludeAPBReaders.Text = "Include APB Readers";
			this.chkIncludeAPBReaders.CheckedChanged += new System.EventHandler(this.chkIncludeAPBReaders_CheckedChanged);
			// 
			// gboTemplate
			// 
			this.gboTemplate.Controls.Add(this.cboRetriveTemplate);
			this.gboTemplate.Controls.Add(this.btnSaveTemplate);
			this.gboTemplate.Controls.Add(this.btnDeleteTemplate);
			this.gboTemplate.Controls.Add(this.btnHelp);
			this.gboTemplate.Controls.Add(this.txtNewTemplateName);
			this.gboTemplate.Controls.Add(this.lblNewTemplate);
			this.gboTemplate.Controls.Add(this.lblRetriveTemplate1);
			this.gboTemplate.Location = new System.Drawing.Point(14, 13);
            this.gboTemplate.Name = "gboTemplate";
			fieldSecurityComponent.SetSecurityKey(this.gboTemplate, "Template");
            this.gboTemplate.Size = new System.Drawing.Size(578, 79);
			this.gboTemplate.TabIndex = 26;
			this.gboTemplate.Text = "Template";
			// 
			// cboRetriveTemplate
			// 
			this.cboRetriveTemplate.Location = new System.Drawing.Point(98, 16);
			this.cboRetriveTemplate.Name = "cboRetriveTemplate";
			fieldSecurityComponent.SetSecurityKey(this.cboRetriveTemplate, "Retrieve Template");
			this.cboRetriveTemplate.Size = new System.Drawing.Size(154, 22);
			this.cboRetriveTemplate.TabIndex = 33;
			this.cboRetriveTemplate.ValueChanged += new System.EventHandler(this.cboRetriveTemplate_ValueChanged);
			// 
			// btnSaveTemplate
			// 
			this.btnSaveTemplate.Location = new System.Drawing.Point(370, 44);
			this.btnSaveTemplate.Name = "btnSaveTemplate";
			fieldSecurityComponent.SetSecurityKey(this.btnSaveTemplate, "Save Template");
			this.btnSaveTemplate.Size = new System.Drawing.Size(129, 23);
			this.btnSaveTemplate.TabIndex = 32;
			this.btnSaveTemplate.Text = "Save Template";
			this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
			// 
			// btnDeleteTemplate
			// 
			this.btnDeleteTemplate.Location = new System.Drawing.Point(98, 44);
			this.btnDeleteTemplate.Name = "btnDeleteTemplate";
			fieldSecurityComponent.SetSecurityKey(this.btnDeleteTemplate, "Delete Template");
			this.btnDeleteTemplate.Size = new System.Drawing.Size(116, 23);
			this.btnDeleteTemplate.TabIndex = 31;
			this.btnDeleteTemplate.Text = "Delete Template";
			this.btnDeleteTemplate.Click += new System.EventHandler(this.btnDeleteTemplate_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.btnHelp.Location = new System.Drawing.Point(540, 14);
			this.btnHelp.Name = "btnHelp";
			fieldSecurityComponent.SetSecurityKey(this.btnHelp, "Help");
			this.btnHelp.Size = new System.Drawing.Size(21, 23);
			this.btnHelp.TabIndex = 3;
			this.btnHelp.Text = "?";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// txtNewTemplateName
			// 
			this.txtNewTemplateName.Location = new System.Drawing.Point(370, 15);
			this.txtNewTemplateName.Name = "txtNewTemplateName";
			fieldSecurityComponent.SetSecurityKey(this.txtNewTemplateName, "New Template Name");
			this.txtNewTemplateName.Size = new System.Drawing.Size(164, 21);
			this.txtNewTemplateName.TabIndex = 2;
			// 
			// lblNewTemplate
			// 
			this.lblNewTemplate.AutoSize = true;
			this.lblNewTemplate.Location = new System.Drawing.Point(263, 19);
			this.lblNewTemplate.Name = "lblNewTemplate";
			fieldSecurityComponent.SetSecurityKey(this.lblNewTemplate, "New Template Name");
			this.lblNewTemplate.Size = new System.Drawing.Size(114, 14);
			this.lblNewTemplate.TabIndex = 0;
			this.lblNewTemplate.Text = "New Template Name:";
			// 
			// lblRetriveTemplate1
			// 
			this.lblRetriveTemplate1.Location = new System.Drawing.Point(6, 18);
			this.lblRetriveTemplate1.Name = "lblRetriveTemplate1";
			fieldSecurityComponent.SetSecurityKey(this.lblRetriveTemplate1, "Retrieve Template");
			this.lblRetriveTemplate1.Size = new System.Drawing.Size(98, 18);
			this.lblRetriveTemplate1.TabIndex = 0;
			this.lblRetriveTemplate1.Text = "Retrive Template:";
			// 
			// tcGeneralSetup
			// 
			this.tcGeneralSetup.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tcGeneralSetup.Controls.Add(this.tpReportSetup);
			this.tcGeneralSetup.Controls.Add(this.tpDatabaseSetup);
			this.tcGeneralSetup.Location = new System.Drawing.Point(15, 356);
			this.tcGeneralSetup.Name = "tcGeneralSetup";
			this.tcGeneralSetup.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tcGeneralSetup.Size = new System.Drawing.Size(581, 166);
			this.tcGeneralSetup.TabIndex = 33;
			ultraTab1.TabPage = this.tpReportSetup;
			ultraTab1.Text = "Report Setup";
			ultraTab2.TabPage = this.tpDatabaseSetup;
			ultraTab2.Text = "Database Setup";
			this.tcGeneralSetup.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(577, 140);
			// 
			// TimeAndAttendanceParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(610, 574);
			this.MinimumSize = new System.Drawing.Size(616, 562);
			this.Name = "TimeAndAttendanceParameter";
			this.ShowInTaskbar = true;
			this.MaximizeBox = false;
			this.Load += new System.EventHandler(this.TimeAndAttendanceParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
			this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.tpReportSetup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeReaderDescInReport)).EndInit();
			this.tpDatabaseSetup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gboAlternet)).EndInit();
			this.gboAlternet.ResumeLayout(false);
			this.gboAlternet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboEventDB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboConfigDB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboAlternetServer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUserAlternetDatabase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboReportSortOrder)).EndInit();
			this.gboReportSortOrder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgrpReportSortOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboTimeSpan)).EndInit();
			this.gboTimeSpan.ResumeLayout(false);
			this.gboTimeSpan.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboPeriod)).EndInit();
			this.gboPeriod.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgrpPeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboDateRange)).EndInit();
			this.gboDateRange.ResumeLayout(false);
			this.gboDateRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtpDateTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpDateFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboStartOfWeek)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboSelectionCriteria)).EndInit();
			this.gboSelectionCriteria.ResumeLayout(false);
			this.gboSelectionCriteria.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboField)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFieldValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboFieldValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeAPBReaders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gboTemplate)).EndInit();
			this.gboTemplate.ResumeLayout(false);
			this.gboTemplate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboRetriveTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNewTemplateName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tcGeneralSetup)).EndInit();
			this.tcGeneralSetup.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Infragistics.Win.UltraWinTabControl.UltraTabControl tcGeneralSetup;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpReportSetup;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpDatabaseSetup;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.Misc.UltraGroupBox gboAlternet;
		private Infragistics.Win.Misc.UltraLabel lblDatabase;
		private Infragistics.Win.Misc.UltraLabel lblServer;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboConfigDB;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboAlternetServer;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox picConnectedToEvent;
		private Infragistics.Win.Misc.UltraLabel lblConnectedToEvent;
		private Infragistics.Win.Misc.UltraLabel lblTwo;
		private Infragistics.Win.Misc.UltraLabel lblOne;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkUserAlternetDatabase;
		private Infragistics.Win.Misc.UltraGroupBox gboReportSortOrder;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet rgrpReportSortOrder;
		private Infragistics.Win.Misc.UltraGroupBox gboTimeSpan;
		private Infragistics.Win.Misc.UltraGroupBox gboPeriod;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet rgrpPeriod;
		private Infragistics.Win.Misc.UltraGroupBox gboDateRange;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpDateTo;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpDateFrom;
		private Infragistics.Win.Misc.UltraLabel lblTo;
		private Infragistics.Win.Misc.UltraLabel lblFrom;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboStartOfWeek;
		private Infragistics.Win.Misc.UltraLabel lblStartOfWeek;
		private Infragistics.Win.Misc.UltraGroupBox gboSelectionCriteria;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboField;
		private Infragistics.Win.Misc.UltraLabel lblFieldValue;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFieldValue;
		private Infragistics.Win.Misc.UltraLabel lblFields;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboFieldValue;
		private System.Windows.Forms.CheckedListBox lstReaders;
		private Infragistics.Win.Misc.UltraLabel lblSelectTAndAReaders;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIncludeAPBReaders;
		private Infragistics.Win.Misc.UltraGroupBox gboTemplate;
		private Infragistics.Win.Misc.UltraButton btnHelp;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtNewTemplateName;
		private Infragistics.Win.Misc.UltraLabel lblNewTemplate;
		private Infragistics.Win.Misc.UltraLabel lblRetriveTemplate1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIncludeReaderDescInReport;
		private ucReportStructure oucReportStructure;
		private Infragistics.Win.Misc.UltraButton btnDeleteTemplate;
		private Infragistics.Win.Misc.UltraButton btnSaveTemplate;
		private Infragistics.Win.UltraWinGrid.UltraCombo cboRetriveTemplate;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboEventDB;
        private Infragistics.Win.Misc.UltraLabel lblEventDatabase;
    }
}
