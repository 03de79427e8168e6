namespace VelriRex.Reports
{
    partial class BadgeParameter
    {
		private void InitializeComponent()
        {
            Infragistics.Win.Appearance _groupOutputCond_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem _rgReportContent_Item1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _rgReportContent_Item2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _rgReportContent_Item3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _rgReportContent_Item4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _rgReportContent_Item5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance _groupDateRanges_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _groupBadgeCriteria_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _chkTo_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _chkFrom_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem _rgAccesList_item1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _rgAccesList_item2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _rgAccesList_item3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance lblBadgeHolderName_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance lblAccessGroup_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance lblReaderDescription_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ultraGroupBox1_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance lblIncludeDatabase_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ultraLabel5_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ultraLabel4_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ultraLabel1_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ultraLabel2_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance ultraLabel3_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab _tabPersonnel = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab _tabAccesList = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpPersonnel = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboOutputConditions = new Infragistics.Win.Misc.UltraGroupBox();
            this.gboSortCriteria = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnOtherSearch = new Infragistics.Win.Misc.UltraButton();
            this.btnSortOption = new Infragistics.Win.Misc.UltraButton();
            this.tbSortOption = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.gboReportCriteria = new Infragistics.Win.Misc.UltraGroupBox();
            this.rgReportContent = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.gboDateRanges = new Infragistics.Win.Misc.UltraGroupBox();
            this.dateUnused = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dateLastEdit = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.chkDateUnused = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDateLastEdit = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.dateHire = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dateDeactivation = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dateActivation = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.chkDateHire = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDateDeactivation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDateActivation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboBadgeCriteria = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboAlartShuntGroup = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkAlarmShuntGroup = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.spinBadgeTo = new System.Windows.Forms.NumericUpDown();
            this.spinBadgeFrom = new System.Windows.Forms.NumericUpDown();
            this.clbAditionalCriteria = new System.Windows.Forms.CheckedListBox();
            this.cboLocation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboDepartment = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboAccessGroup = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblTo = new Infragistics.Win.Misc.UltraLabel();
            this.lblFrom = new Infragistics.Win.Misc.UltraLabel();
            this.chkLocation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkDepartment = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAccessGroup = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBadges = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tpAccessList = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboSelectreporttype = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkAGInDisabledBadge = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblInclude = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkRAInDisabledBadge = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAGInBadgeNo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkRAInBadgeNo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cboBadgeHolderName = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.cboAccessGroupList = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblBadgeHolderName = new Infragistics.Win.Misc.UltraLabel();
            this.lblAccessGroup = new Infragistics.Win.Misc.UltraLabel();
            this.lblReaderDescription = new Infragistics.Win.Misc.UltraLabel();
            this.cboReaderDescription = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.rgAccessList = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblIncludeDatabase = new Infragistics.Win.Misc.UltraLabel();
            this.cmbPropertyValue = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.dateTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dateFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.chkListFirstIn = new System.Windows.Forms.CheckedListBox();
            this.cmbInDatabase = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbInReport = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbBadgeProperty = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkInReport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBadgeFilter = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tcBadge = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.ultraDateTimeEditor1 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.fromdat3 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraDateTimeEditor2 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.fromdate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.toDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraComboEditor4 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraComboEditor3 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraComboEditor2 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraCheckEditor4 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditor3 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditor2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.tpPersonnel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboOutputConditions)).BeginInit();
            this.gboOutputConditions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboSortCriteria)).BeginInit();
            this.gboSortCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSortOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboReportCriteria)).BeginInit();
            this.gboReportCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgReportContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboDateRanges)).BeginInit();
            this.gboDateRanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateUnused)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateUnused)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateLastEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateHire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDeactivation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateActivation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateHire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateDeactivation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateActivation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboBadgeCriteria)).BeginInit();
            this.gboBadgeCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAlartShuntGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlarmShuntGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBadgeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBadgeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDepartment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDepartment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAccessGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadges)).BeginInit();
            this.tpAccessList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboSelectreporttype)).BeginInit();
            this.gboSelectreporttype.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAGInDisabledBadge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRAInDisabledBadge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAGInBadgeNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRAInBadgeNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBadgeHolderName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroupList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReaderDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAccessList)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPropertyValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcBadge)).BeginInit();
            this.tcBadge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromdat3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor2)).BeginInit();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this._ucReportStructure);
            this.gboBaseReport.Controls.Add(this.tcBadge);
            this.gboBaseReport.Size = new System.Drawing.Size(661, 555);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // tpPersonnel
            // 
            this.tpPersonnel.Controls.Add(this.gboOutputConditions);
            this.tpPersonnel.Controls.Add(this.gboDateRanges);
            this.tpPersonnel.Controls.Add(this.gboBadgeCriteria);
            this.tpPersonnel.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPersonnel.Name = "tpPersonnel";
            this.tpPersonnel.Size = new System.Drawing.Size(645, 404);
            // 
            // gboOutputConditions
            // 
            _groupOutputCond_Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.gboOutputConditions.Appearance = _groupOutputCond_Appearance;
            this.gboOutputConditions.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.gboOutputConditions.Controls.Add(this.gboSortCriteria);
            this.gboOutputConditions.Controls.Add(this.gboReportCriteria);
            this.gboOutputConditions.Location = new System.Drawing.Point(6, 291);
            this.gboOutputConditions.Name = "gboOutputConditions";
            this.fieldSecurityComponent.SetSecurityKey(this.gboOutputConditions, "Ouput Conditions");
            this.gboOutputConditions.Size = new System.Drawing.Size(635, 109);
            this.gboOutputConditions.TabIndex = 2;
            this.gboOutputConditions.Text = "Ouput Conditions";
            // 
            // gboSortCriteria
            // 
            this.gboSortCriteria.Controls.Add(this.btnOtherSearch);
            this.gboSortCriteria.Controls.Add(this.btnSortOption);
            this.gboSortCriteria.Controls.Add(this.tbSortOption);
            this.gboSortCriteria.Location = new System.Drawing.Point(6, 22);
            this.gboSortCriteria.Name = "gboSortCriteria";
            this.fieldSecurityComponent.SetSecurityKey(this.gboSortCriteria, "Sort Criteria");
            this.gboSortCriteria.Size = new System.Drawing.Size(319, 83);
            this.gboSortCriteria.TabIndex = 1;
            this.gboSortCriteria.Text = "Sort Criteria";
            // 
            // btnOtherSearch
            // 
            this.btnOtherSearch.Location = new System.Drawing.Point(157, 47);
            this.btnOtherSearch.Name = "btnOtherSearch";
            this.fieldSecurityComponent.SetSecurityKey(this.btnOtherSearch, "Other Search Criteria");
            this.btnOtherSearch.Size = new System.Drawing.Size(145, 23);
            this.btnOtherSearch.TabIndex = 2;
            this.btnOtherSearch.Text = "Other Search Criteria";
            this.btnOtherSearch.Click += new System.EventHandler(this.btnOtherSearch_Click);
            // 
            // btnSortOption
            // 
            this.btnSortOption.Location = new System.Drawing.Point(6, 47);
            this.btnSortOption.Name = "btnSortOption";
            this.fieldSecurityComponent.SetSecurityKey(this.btnSortOption, "Change Sort Criteria");
            this.btnSortOption.Size = new System.Drawing.Size(145, 23);
            this.btnSortOption.TabIndex = 1;
            this.btnSortOption.Text = "Change Sort Criteria";
            this.btnSortOption.Click += new System.EventHandler(this.btnSortOption_Click);
            // 
            // tbSortOption
            // 
            this.tbSortOption.Location = new System.Drawing.Point(6, 22);
            this.tbSortOption.Name = "tbSortOption";
            this.tbSortOption.ReadOnly = true;
            this.tbSortOption.Size = new System.Drawing.Size(296, 21);
            this.tbSortOption.TabIndex = 0;
            // 
            // gboReportCriteria
            // 
            this.gboReportCriteria.Controls.Add(this.rgReportContent);
            this.gboReportCriteria.Location = new System.Drawing.Point(331, 22);
            this.gboReportCriteria.Name = "gboReportCriteria";
            this.fieldSecurityComponent.SetSecurityKey(this.gboReportCriteria, "Report Criteria");
            this.gboReportCriteria.Size = new System.Drawing.Size(296, 83);
            this.gboReportCriteria.TabIndex = 0;
            this.gboReportCriteria.Text = "Report Criteria";
            // 
            // rgReportContent
            // 
            this.rgReportContent.BackColor = System.Drawing.Color.Transparent;
            this.rgReportContent.BackColorInternal = System.Drawing.Color.Transparent;
            this.rgReportContent.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.rgReportContent.CheckedIndex = 0;
            _rgReportContent_Item1.DataValue = 1;
            _rgReportContent_Item1.DisplayText = "Minimum";
            _rgReportContent_Item2.DataValue = 2;
            _rgReportContent_Item2.DisplayText = "With Personnel Data";
            _rgReportContent_Item3.DataValue = 3;
            _rgReportContent_Item3.DisplayText = "All Data";
            _rgReportContent_Item4.DataValue = 4;
            _rgReportContent_Item4.DisplayText = "User Fields";
            _rgReportContent_Item5.DataValue = ((decimal)(5));
            _rgReportContent_Item5.DisplayText = "Compressed";
            this.rgReportContent.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            _rgReportContent_Item1,
            _rgReportContent_Item2,
            _rgReportContent_Item3,
            _rgReportContent_Item4,
            _rgReportContent_Item5});
            this.rgReportContent.ItemSpacingHorizontal = 2;
            this.rgReportContent.ItemSpacingVertical = 4;
            this.rgReportContent.Location = new System.Drawing.Point(6, 21);
            this.rgReportContent.Name = "rgReportContent";
            this.rgReportContent.Size = new System.Drawing.Size(284, 59);
            this.rgReportContent.TabIndex = 0;
            this.rgReportContent.Text = "Minimum";
            // 
            // gboDateRanges
            // 
            _groupDateRanges_Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.gboDateRanges.Appearance = _groupDateRanges_Appearance;
            this.gboDateRanges.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.gboDateRanges.Controls.Add(this.dateUnused);
            this.gboDateRanges.Controls.Add(this.dateLastEdit);
            this.gboDateRanges.Controls.Add(this.chkDateUnused);
            this.gboDateRanges.Controls.Add(this.chkDateLastEdit);
            this.gboDateRanges.Controls.Add(this.dateHire);
            this.gboDateRanges.Controls.Add(this.dateDeactivation);
            this.gboDateRanges.Controls.Add(this.dateActivation);
            this.gboDateRanges.Controls.Add(this.chkDateHire);
            this.gboDateRanges.Controls.Add(this.chkDateDeactivation);
            this.gboDateRanges.Controls.Add(this.chkDateActivation);
            this.gboDateRanges.Location = new System.Drawing.Point(6, 180);
            this.gboDateRanges.Name = "gboDateRanges";
            this.fieldSecurityComponent.SetSecurityKey(this.gboDateRanges, "Date Ranges");
            this.gboDateRanges.Size = new System.Drawing.Size(635, 110);
            this.gboDateRanges.TabIndex = 1;
            this.gboDateRanges.Text = "Date Ranges";
            // 
            // dateUnused
            // 
            this.dateUnused.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.dateUnused.Location = new System.Drawing.Point(431, 51);
            this.dateUnused.Name = "dateUnused";
            this.dateUnused.Size = new System.Drawing.Size(152, 19);
            this.dateUnused.TabIndex = 9;
            // 
            // dateLastEdit
            // 
            this.dateLastEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.dateLastEdit.Location = new System.Drawing.Point(431, 25);
            this.dateLastEdit.Name = "dateLastEdit";
            this.dateLastEdit.Size = new System.Drawing.Size(152, 19);
            this.dateLastEdit.TabIndex = 8;
            // 
            // chkDateUnused
            // 
            this.chkDateUnused.BackColor = System.Drawing.Color.Transparent;
            this.chkDateUnused.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDateUnused.Location = new System.Drawing.Point(293, 51);
            this.chkDateUnused.Name = "chkDateUnused";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDateUnused, "Unused Badges Since");
            this.chkDateUnused.Size = new System.Drawing.Size(133, 20);
            this.chkDateUnused.TabIndex = 7;
            this.chkDateUnused.Text = "Unused Badges Since";
            this.chkDateUnused.CheckedChanged += new System.EventHandler(this.chkDateUnused_CheckedChanged);
            // 
            // chkDateLastEdit
            // 
            this.chkDateLastEdit.BackColor = System.Drawing.Color.Transparent;
            this.chkDateLastEdit.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDateLastEdit.Location = new System.Drawing.Point(292, 26);
            this.chkDateLastEdit.Name = "chkDateLastEdit";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDateLastEdit, "Last Edit");
            this.chkDateLastEdit.Size = new System.Drawing.Size(133, 20);
            this.chkDateLastEdit.TabIndex = 6;
            this.chkDateLastEdit.Text = "Last Edit";
            this.chkDateLastEdit.CheckedChanged += new System.EventHandler(this.chkDateLastEdit_CheckedChanged);
            // 
            // dateHire
            // 
            this.dateHire.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.dateHire.Location = new System.Drawing.Point(133, 78);
            this.dateHire.Name = "dateHire";
            this.dateHire.Size = new System.Drawing.Size(152, 19);
            this.dateHire.TabIndex = 5;
            // 
            // dateDeactivation
            // 
            this.dateDeactivation.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.dateDeactivation.Location = new System.Drawing.Point(133, 51);
            this.dateDeactivation.Name = "dateDeactivation";
            this.dateDeactivation.Size = new System.Drawing.Size(152, 19);
            this.dateDeactivation.TabIndex = 4;
            // 
            // dateActivation
            // 
            this.dateActivation.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.dateActivation.Location = new System.Drawing.Point(133, 25);
            this.dateActivation.Name = "dateActivation";
            this.dateActivation.Size = new System.Drawing.Size(152, 19);
            this.dateActivation.TabIndex = 3;
            // 
            // chkDateHire
            // 
            this.chkDateHire.BackColor = System.Drawing.Color.Transparent;
            this.chkDateHire.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDateHire.Location = new System.Drawing.Point(6, 78);
            this.chkDateHire.Name = "chkDateHire";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDateHire, "Date Hired");
            this.chkDateHire.Size = new System.Drawing.Size(120, 20);
            this.chkDateHire.TabIndex = 2;
            this.chkDateHire.Text = "Date Hired";
            this.chkDateHire.CheckedChanged += new System.EventHandler(this.chkDateHire_CheckedChanged);
            // 
            // chkDateDeactivation
            // 
            this.chkDateDeactivation.BackColor = System.Drawing.Color.Transparent;
            this.chkDateDeactivation.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDateDeactivation.Location = new System.Drawing.Point(6, 51);
            this.chkDateDeactivation.Name = "chkDateDeactivation";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDateDeactivation, "Deactivation");
            this.chkDateDeactivation.Size = new System.Drawing.Size(120, 20);
            this.chkDateDeactivation.TabIndex = 1;
            this.chkDateDeactivation.Text = "Deactivation";
            this.chkDateDeactivation.CheckedChanged += new System.EventHandler(this.chkDateDeactivation_CheckedChanged);
            // 
            // chkDateActivation
            // 
            this.chkDateActivation.BackColor = System.Drawing.Color.Transparent;
            this.chkDateActivation.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDateActivation.Location = new System.Drawing.Point(6, 25);
            this.chkDateActivation.Name = "chkDateActivation";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDateActivation, "Activation");
            this.chkDateActivation.Size = new System.Drawing.Size(120, 20);
            this.chkDateActivation.TabIndex = 0;
            this.chkDateActivation.Text = "Activation";
            this.chkDateActivation.CheckedChanged += new System.EventHandler(this.chkDateActivation_CheckedChanged);
            // 
            // gboBadgeCriteria
            // 
            _groupBadgeCriteria_Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.gboBadgeCriteria.Appearance = _groupBadgeCriteria_Appearance;
            this.gboBadgeCriteria.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.gboBadgeCriteria.Controls.Add(this.cboAlartShuntGroup);
            this.gboBadgeCriteria.Controls.Add(this.chkAlarmShuntGroup);
            this.gboBadgeCriteria.Controls.Add(this.spinBadgeTo);
            this.gboBadgeCriteria.Controls.Add(this.spinBadgeFrom);
            this.gboBadgeCriteria.Controls.Add(this.clbAditionalCriteria);
            this.gboBadgeCriteria.Controls.Add(this.cboLocation);
            this.gboBadgeCriteria.Controls.Add(this.cboDepartment);
            this.gboBadgeCriteria.Controls.Add(this.cboAccessGroup);
            this.gboBadgeCriteria.Controls.Add(this.lblTo);
            this.gboBadgeCriteria.Controls.Add(this.lblFrom);
            this.gboBadgeCriteria.Controls.Add(this.chkLocation);
            this.gboBadgeCriteria.Controls.Add(this.chkDepartment);
            this.gboBadgeCriteria.Controls.Add(this.chkAccessGroup);
            this.gboBadgeCriteria.Controls.Add(this.chkBadges);
            this.gboBadgeCriteria.Location = new System.Drawing.Point(6, 4);
            this.gboBadgeCriteria.Name = "gboBadgeCriteria";
            this.fieldSecurityComponent.SetSecurityKey(this.gboBadgeCriteria, "Badge Criteria");
            this.gboBadgeCriteria.Size = new System.Drawing.Size(635, 175);
            this.gboBadgeCriteria.TabIndex = 0;
            this.gboBadgeCriteria.Text = "Badge Criteria";
            // 
            // cboAlartShuntGroup
            // 
            this.cboAlartShuntGroup.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboAlartShuntGroup.HideSelection = false;
            this.cboAlartShuntGroup.Location = new System.Drawing.Point(148, 137);
            this.cboAlartShuntGroup.Name = "cboAlartShuntGroup";
            this.cboAlartShuntGroup.Size = new System.Drawing.Size(250, 21);
            this.cboAlartShuntGroup.TabIndex = 18;
            // 
            // chkAlarmShuntGroup
            // 
            this.chkAlarmShuntGroup.BackColor = System.Drawing.Color.Transparent;
            this.chkAlarmShuntGroup.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAlarmShuntGroup.Location = new System.Drawing.Point(6, 137);
            this.chkAlarmShuntGroup.Name = "chkAlarmShuntGroup";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAlarmShuntGroup, "Alarm Shunt Group");
            this.chkAlarmShuntGroup.Size = new System.Drawing.Size(118, 20);
            this.chkAlarmShuntGroup.TabIndex = 17;
            this.chkAlarmShuntGroup.Text = "Alart Shunt Group";
            this.chkAlarmShuntGroup.CheckedChanged += new System.EventHandler(this.chkAlartShuntGroup_CheckedChanged);
            // 
            // spinBadgeTo
            // 
            this.spinBadgeTo.Location = new System.Drawing.Point(289, 25);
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
            this.spinBadgeTo.Size = new System.Drawing.Size(109, 20);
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
            this.spinBadgeFrom.Location = new System.Drawing.Point(149, 25);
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
            this.spinBadgeFrom.Size = new System.Drawing.Size(105, 20);
            this.spinBadgeFrom.TabIndex = 16;
            this.spinBadgeFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spinBadgeFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // clbAditionalCriteria
            // 
            this.clbAditionalCriteria.CheckOnClick = true;
            this.clbAditionalCriteria.FormattingEnabled = true;
            this.clbAditionalCriteria.Location = new System.Drawing.Point(426, 28);
            this.clbAditionalCriteria.Name = "clbAditionalCriteria";
            this.fieldSecurityComponent.SetSecurityKey(this.clbAditionalCriteria, "Aditional Criteria List");
            this.clbAditionalCriteria.Size = new System.Drawing.Size(188, 124);
            this.clbAditionalCriteria.TabIndex = 15;
            // 
            // cboLocation
            // 
            this.cboLocation.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboLocation.HideSelection = false;
            this.cboLocation.Location = new System.Drawing.Point(148, 110);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(250, 21);
            this.cboLocation.TabIndex = 14;
            // 
            // cboDepartment
            // 
            this.cboDepartment.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboDepartment.HideSelection = false;
            this.cboDepartment.Location = new System.Drawing.Point(148, 83);
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.Size = new System.Drawing.Size(250, 21);
            this.cboDepartment.TabIndex = 13;
            // 
            // cboAccessGroup
            // 
            this.cboAccessGroup.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboAccessGroup.HideSelection = false;
            this.cboAccessGroup.Location = new System.Drawing.Point(149, 52);
            this.cboAccessGroup.Name = "cboAccessGroup";
            this.cboAccessGroup.Size = new System.Drawing.Size(249, 21);
            this.cboAccessGroup.TabIndex = 10;
            // 
            // lblTo
            // 
            _chkTo_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblTo.Appearance = _chkTo_Appearance;
            this.lblTo.Location = new System.Drawing.Point(260, 28);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(21, 17);
            this.lblTo.TabIndex = 8;
            this.lblTo.Text = "To:";
            // 
            // lblFrom
            // 
            _chkFrom_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom.Appearance = _chkFrom_Appearance;
            this.lblFrom.Location = new System.Drawing.Point(105, 28);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(35, 17);
            this.lblFrom.TabIndex = 6;
            this.lblFrom.Text = "From:";
            // 
            // chkLocation
            // 
            this.chkLocation.BackColor = System.Drawing.Color.Transparent;
            this.chkLocation.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkLocation.Location = new System.Drawing.Point(6, 110);
            this.chkLocation.Name = "chkLocation";
            this.fieldSecurityComponent.SetSecurityKey(this.chkLocation, "Location");
            this.chkLocation.Size = new System.Drawing.Size(118, 20);
            this.chkLocation.TabIndex = 5;
            this.chkLocation.Text = "Location";
            this.chkLocation.CheckedChanged += new System.EventHandler(this.chkLocation_CheckedChanged);
            // 
            // chkDepartment
            // 
            this.chkDepartment.BackColor = System.Drawing.Color.Transparent;
            this.chkDepartment.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDepartment.Location = new System.Drawing.Point(6, 83);
            this.chkDepartment.Name = "chkDepartment";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDepartment, "Department");
            this.chkDepartment.Size = new System.Drawing.Size(118, 20);
            this.chkDepartment.TabIndex = 4;
            this.chkDepartment.Text = "Department";
            this.chkDepartment.CheckedChanged += new System.EventHandler(this.chkDepartment_CheckedChanged);
            // 
            // chkAccessGroup
            // 
            this.chkAccessGroup.BackColor = System.Drawing.Color.Transparent;
            this.chkAccessGroup.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAccessGroup.Location = new System.Drawing.Point(6, 52);
            this.chkAccessGroup.Name = "chkAccessGroup";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAccessGroup, "Access Group");
            this.chkAccessGroup.Size = new System.Drawing.Size(118, 20);
            this.chkAccessGroup.TabIndex = 1;
            this.chkAccessGroup.Text = "Access Group";
            this.chkAccessGroup.CheckedChanged += new System.EventHandler(this.chkAccessGroup_CheckedChanged);
            // 
            // chkBadges
            // 
            this.chkBadges.BackColor = System.Drawing.Color.Transparent;
            this.chkBadges.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkBadges.Location = new System.Drawing.Point(6, 25);
            this.chkBadges.Name = "chkBadges";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadges, "Badges");
            this.chkBadges.Size = new System.Drawing.Size(118, 20);
            this.chkBadges.TabIndex = 0;
            this.chkBadges.Text = "Badges";
            this.chkBadges.CheckedChanged += new System.EventHandler(this.chkBadges_CheckedChanged);
            // 
            // tpAccessList
            // 
            this.tpAccessList.Controls.Add(this.gboSelectreporttype);
            this.tpAccessList.Location = new System.Drawing.Point(1, 23);
            this.tpAccessList.Name = "tpAccessList";
            this.tpAccessList.Size = new System.Drawing.Size(645, 404);
            // 
            // gboSelectreporttype
            // 
            this.gboSelectreporttype.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.gboSelectreporttype.Controls.Add(this.chkAGInDisabledBadge);
            this.gboSelectreporttype.Controls.Add(this.lblInclude);
            this.gboSelectreporttype.Controls.Add(this.label1);
            this.gboSelectreporttype.Controls.Add(this.chkRAInDisabledBadge);
            this.gboSelectreporttype.Controls.Add(this.chkAGInBadgeNo);
            this.gboSelectreporttype.Controls.Add(this.chkRAInBadgeNo);
            this.gboSelectreporttype.Controls.Add(this.cboBadgeHolderName);
            this.gboSelectreporttype.Controls.Add(this.cboAccessGroupList);
            this.gboSelectreporttype.Controls.Add(this.lblBadgeHolderName);
            this.gboSelectreporttype.Controls.Add(this.lblAccessGroup);
            this.gboSelectreporttype.Controls.Add(this.lblReaderDescription);
            this.gboSelectreporttype.Controls.Add(this.cboReaderDescription);
            this.gboSelectreporttype.Controls.Add(this.rgAccessList);
            this.gboSelectreporttype.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboSelectreporttype.Location = new System.Drawing.Point(0, 0);
            this.gboSelectreporttype.Name = "gboSelectreporttype";
            this.fieldSecurityComponent.SetSecurityKey(this.gboSelectreporttype, "Select a report type");
            this.gboSelectreporttype.Size = new System.Drawing.Size(645, 141);
            this.gboSelectreporttype.TabIndex = 0;
            this.gboSelectreporttype.Text = "Select a report type";
            // 
            // chkAGInDisabledBadge
            // 
            this.chkAGInDisabledBadge.AutoSize = true;
            this.chkAGInDisabledBadge.BackColor = System.Drawing.Color.Transparent;
            this.chkAGInDisabledBadge.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAGInDisabledBadge.Location = new System.Drawing.Point(535, 79);
            this.chkAGInDisabledBadge.Name = "chkAGInDisabledBadge";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAGInDisabledBadge, "Access Group");
            this.chkAGInDisabledBadge.Size = new System.Drawing.Size(101, 17);
            this.chkAGInDisabledBadge.TabIndex = 12;
            this.chkAGInDisabledBadge.Text = "Disabled Badge";
            // 
            // lblInclude
            // 
            this.lblInclude.AutoSize = true;
            this.lblInclude.Location = new System.Drawing.Point(498, 25);
            this.lblInclude.Name = "lblInclude";
            this.lblInclude.Size = new System.Drawing.Size(42, 13);
            this.lblInclude.TabIndex = 11;
            this.lblInclude.Text = "Include";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(427, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(211, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "__________________________________";
            // 
            // chkRAInDisabledBadge
            // 
            this.chkRAInDisabledBadge.AutoSize = true;
            this.chkRAInDisabledBadge.BackColor = System.Drawing.Color.Transparent;
            this.chkRAInDisabledBadge.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRAInDisabledBadge.Location = new System.Drawing.Point(535, 51);
            this.chkRAInDisabledBadge.Name = "chkRAInDisabledBadge";
            this.fieldSecurityComponent.SetSecurityKey(this.chkRAInDisabledBadge, "Access Group");
            this.chkRAInDisabledBadge.Size = new System.Drawing.Size(101, 17);
            this.chkRAInDisabledBadge.TabIndex = 9;
            this.chkRAInDisabledBadge.Text = "Disabled Badge";
            // 
            // chkAGInBadgeNo
            // 
            this.chkAGInBadgeNo.AutoSize = true;
            this.chkAGInBadgeNo.BackColor = System.Drawing.Color.Transparent;
            this.chkAGInBadgeNo.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAGInBadgeNo.Location = new System.Drawing.Point(432, 79);
            this.chkAGInBadgeNo.Name = "chkAGInBadgeNo";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAGInBadgeNo, "Access Group");
            this.chkAGInBadgeNo.Size = new System.Drawing.Size(97, 17);
            this.chkAGInBadgeNo.TabIndex = 8;
            this.chkAGInBadgeNo.Text = "Badge Number";
            // 
            // chkRAInBadgeNo
            // 
            this.chkRAInBadgeNo.AutoSize = true;
            this.chkRAInBadgeNo.BackColor = System.Drawing.Color.Transparent;
            this.chkRAInBadgeNo.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRAInBadgeNo.Location = new System.Drawing.Point(432, 51);
            this.chkRAInBadgeNo.Name = "chkRAInBadgeNo";
            this.fieldSecurityComponent.SetSecurityKey(this.chkRAInBadgeNo, "Access Group");
            this.chkRAInBadgeNo.Size = new System.Drawing.Size(97, 17);
            this.chkRAInBadgeNo.TabIndex = 7;
            this.chkRAInBadgeNo.Text = "Badge Number";
            // 
            // cboBadgeHolderName
            // 
            this.cboBadgeHolderName.Location = new System.Drawing.Point(274, 107);
            this.cboBadgeHolderName.Name = "cboBadgeHolderName";
            this.cboBadgeHolderName.Size = new System.Drawing.Size(150, 22);
            this.cboBadgeHolderName.TabIndex = 6;
            this.cboBadgeHolderName.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // cboAccessGroupList
            // 
            this.cboAccessGroupList.Location = new System.Drawing.Point(274, 80);
            this.cboAccessGroupList.Name = "cboAccessGroupList";
            this.cboAccessGroupList.Size = new System.Drawing.Size(150, 21);
            this.cboAccessGroupList.TabIndex = 5;
            this.cboAccessGroupList.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // lblBadgeHolderName
            // 
            lblBadgeHolderName_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblBadgeHolderName.Appearance = lblBadgeHolderName_Appearance;
            this.lblBadgeHolderName.Location = new System.Drawing.Point(153, 110);
            this.lblBadgeHolderName.Name = "lblBadgeHolderName";
            this.lblBadgeHolderName.Size = new System.Drawing.Size(115, 17);
            this.lblBadgeHolderName.TabIndex = 4;
            this.lblBadgeHolderName.Text = "Badgeholder Name: ";
            // 
            // lblAccessGroup
            // 
            lblAccessGroup_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblAccessGroup.Appearance = lblAccessGroup_Appearance;
            this.lblAccessGroup.Location = new System.Drawing.Point(153, 80);
            this.lblAccessGroup.Name = "lblAccessGroup";
            this.lblAccessGroup.Size = new System.Drawing.Size(115, 17);
            this.lblAccessGroup.TabIndex = 3;
            this.lblAccessGroup.Text = "Access Group: ";
            // 
            // lblReaderDescription
            // 
            lblReaderDescription_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblReaderDescription.Appearance = lblReaderDescription_Appearance;
            this.lblReaderDescription.Location = new System.Drawing.Point(153, 52);
            this.lblReaderDescription.Name = "lblReaderDescription";
            this.lblReaderDescription.Size = new System.Drawing.Size(115, 17);
            this.lblReaderDescription.TabIndex = 2;
            this.lblReaderDescription.Text = "Reader Description: ";
            // 
            // cboReaderDescription
            // 
            this.cboReaderDescription.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cboReaderDescription.Location = new System.Drawing.Point(274, 48);
            this.cboReaderDescription.Name = "cboReaderDescription";
            this.cboReaderDescription.Size = new System.Drawing.Size(150, 22);
            this.cboReaderDescription.TabIndex = 1;
            this.cboReaderDescription.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // rgAccessList
            // 
            this.rgAccessList.BackColor = System.Drawing.Color.Transparent;
            this.rgAccessList.BackColorInternal = System.Drawing.Color.Transparent;
            this.rgAccessList.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            _rgAccesList_item1.DataValue = 1;
            _rgAccesList_item1.DisplayText = "Reader Access List";
            _rgAccesList_item2.DataValue = 2;
            _rgAccesList_item2.DisplayText = "Access Group List";
            _rgAccesList_item3.DataValue = 3;
            _rgAccesList_item3.DisplayText = "Personnel Access List";
            this.rgAccessList.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            _rgAccesList_item1,
            _rgAccesList_item2,
            _rgAccesList_item3});
            this.rgAccessList.ItemSpacingVertical = 15;
            this.rgAccessList.Location = new System.Drawing.Point(6, 42);
            this.rgAccessList.Name = "rgAccessList";
            this.rgAccessList.Size = new System.Drawing.Size(141, 89);
            this.rgAccessList.TabIndex = 0;
            this.rgAccessList.ValueChanged += new System.EventHandler(this.rgAccessList_SelectedIndexChanged);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(645, 404);
            // 
            // ultraGroupBox1
            // 
            ultraGroupBox1_Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.ultraGroupBox1.Appearance = ultraGroupBox1_Appearance;
            this.ultraGroupBox1.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.ultraGroupBox1.Controls.Add(this.lblIncludeDatabase);
            this.ultraGroupBox1.Controls.Add(this.cmbPropertyValue);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBox2);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox1.Controls.Add(this.chkListFirstIn);
            this.ultraGroupBox1.Controls.Add(this.cmbInDatabase);
            this.ultraGroupBox1.Controls.Add(this.cmbInReport);
            this.ultraGroupBox1.Controls.Add(this.cmbBadgeProperty);
            this.ultraGroupBox1.Controls.Add(this.chkInReport);
            this.ultraGroupBox1.Controls.Add(this.chkBadgeFilter);
            this.ultraGroupBox1.Location = new System.Drawing.Point(5, 9);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox1, "Badge Criteria");
            this.ultraGroupBox1.Size = new System.Drawing.Size(635, 382);
            this.ultraGroupBox1.TabIndex = 1;
            this.ultraGroupBox1.Text = "Areas Include in Report";
            // 
            // lblIncludeDatabase
            // 
            lblIncludeDatabase_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblIncludeDatabase.Appearance = lblIncludeDatabase_Appearance;
            this.lblIncludeDatabase.AutoSize = true;
            this.lblIncludeDatabase.Location = new System.Drawing.Point(20, 337);
            this.lblIncludeDatabase.Name = "lblIncludeDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.lblIncludeDatabase, "Include Database");
            this.lblIncludeDatabase.Size = new System.Drawing.Size(92, 14);
            this.lblIncludeDatabase.TabIndex = 24;
            this.lblIncludeDatabase.Text = "Include Database";
            // 
            // cmbPropertyValue
            // 
            this.cmbPropertyValue.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbPropertyValue.HideSelection = false;
            this.cmbPropertyValue.Location = new System.Drawing.Point(396, 249);
            this.cmbPropertyValue.Name = "cmbPropertyValue";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbPropertyValue, "Badge Filter");
            this.cmbPropertyValue.Size = new System.Drawing.Size(201, 21);
            this.cmbPropertyValue.TabIndex = 23;
            // 
            // ultraLabel5
            // 
            ultraLabel5_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel5.Appearance = ultraLabel5_Appearance;
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Location = new System.Drawing.Point(396, 229);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(79, 14);
            this.ultraLabel5.TabIndex = 22;
            this.ultraLabel5.Text = "Property Value";
            // 
            // ultraLabel4
            // 
            ultraLabel4_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.Appearance = ultraLabel4_Appearance;
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(163, 229);
            this.ultraLabel4.Name = "ultraLabel4";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel4, "Badge Filter");
            this.ultraLabel4.Size = new System.Drawing.Size(83, 14);
            this.ultraLabel4.TabIndex = 21;
            this.ultraLabel4.Text = "Badge Property";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.ultraGroupBox2.Controls.Add(this.dateTo);
            this.ultraGroupBox2.Controls.Add(this.dateFrom);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox2.Location = new System.Drawing.Point(270, 102);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox2, "FirstIn Area Date Range");
            this.ultraGroupBox2.Size = new System.Drawing.Size(359, 76);
            this.ultraGroupBox2.TabIndex = 20;
            this.ultraGroupBox2.Text = "Date Range";
            // 
            // dateTo
            // 
            this.dateTo.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.dateTo.Location = new System.Drawing.Point(208, 31);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(128, 19);
            this.dateTo.TabIndex = 12;
            // 
            // dateFrom
            // 
            this.dateFrom.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.dateFrom.Location = new System.Drawing.Point(47, 31);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(128, 19);
            this.dateFrom.TabIndex = 11;
            // 
            // ultraLabel1
            // 
            ultraLabel1_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Appearance = ultraLabel1_Appearance;
            this.ultraLabel1.Location = new System.Drawing.Point(181, 34);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(21, 17);
            this.ultraLabel1.TabIndex = 10;
            this.ultraLabel1.Text = "To:";
            // 
            // ultraLabel2
            // 
            ultraLabel2_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.Appearance = ultraLabel2_Appearance;
            this.ultraLabel2.Location = new System.Drawing.Point(6, 34);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(35, 17);
            this.ultraLabel2.TabIndex = 9;
            this.ultraLabel2.Text = "From:";
            // 
            // ultraLabel3
            // 
            ultraLabel3_Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel3.Appearance = ultraLabel3_Appearance;
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(20, 32);
            this.ultraLabel3.Name = "ultraLabel3";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel3, "First-In Lockdown Areas");
            this.ultraLabel3.Size = new System.Drawing.Size(126, 14);
            this.ultraLabel3.TabIndex = 19;
            this.ultraLabel3.Text = "First-In Lockdown Areas";
            // 
            // chkListFirstIn
            // 
            this.chkListFirstIn.CheckOnClick = true;
            this.chkListFirstIn.FormattingEnabled = true;
            this.chkListFirstIn.Location = new System.Drawing.Point(20, 52);
            this.chkListFirstIn.Name = "chkListFirstIn";
            this.fieldSecurityComponent.SetSecurityKey(this.chkListFirstIn, "First-In Lockdown Areas");
            this.chkListFirstIn.Size = new System.Drawing.Size(244, 169);
            this.chkListFirstIn.TabIndex = 15;
            // 
            // cmbInDatabase
            // 
            this.cmbInDatabase.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbInDatabase.HideSelection = false;
            this.cmbInDatabase.Location = new System.Drawing.Point(163, 333);
            this.cmbInDatabase.Name = "cmbInDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbInDatabase, "Include Database");
            this.cmbInDatabase.Size = new System.Drawing.Size(282, 21);
            this.cmbInDatabase.TabIndex = 14;
            // 
            // cmbInReport
            // 
            this.cmbInReport.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbInReport.HideSelection = false;
            this.cmbInReport.Location = new System.Drawing.Point(163, 294);
            this.cmbInReport.Name = "cmbInReport";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbInReport, "Include in Report");
            this.cmbInReport.Size = new System.Drawing.Size(201, 21);
            this.cmbInReport.TabIndex = 13;
            // 
            // cmbBadgeProperty
            // 
            this.cmbBadgeProperty.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbBadgeProperty.HideSelection = false;
            this.cmbBadgeProperty.Location = new System.Drawing.Point(163, 249);
            this.cmbBadgeProperty.Name = "cmbBadgeProperty";
            this.fieldSecurityComponent.SetSecurityKey(this.cmbBadgeProperty, "Badge Filter");
            this.cmbBadgeProperty.Size = new System.Drawing.Size(201, 21);
            this.cmbBadgeProperty.TabIndex = 10;
            this.cmbBadgeProperty.SelectionChanged += new System.EventHandler(this.cmbBadgeProperty_SelectionChanged);
            // 
            // chkInReport
            // 
            this.chkInReport.BackColor = System.Drawing.Color.Transparent;
            this.chkInReport.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkInReport.Location = new System.Drawing.Point(20, 295);
            this.chkInReport.Name = "chkInReport";
            this.fieldSecurityComponent.SetSecurityKey(this.chkInReport, "Include in Report");
            this.chkInReport.Size = new System.Drawing.Size(118, 20);
            this.chkInReport.TabIndex = 4;
            this.chkInReport.Text = "Include in Report";
            this.chkInReport.CheckedChanged += new System.EventHandler(this.chkInReport_CheckedChanged);
            // 
            // chkBadgeFilter
            // 
            this.chkBadgeFilter.BackColor = System.Drawing.Color.Transparent;
            this.chkBadgeFilter.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkBadgeFilter.Location = new System.Drawing.Point(20, 250);
            this.chkBadgeFilter.Name = "chkBadgeFilter";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeFilter, "Badge Filter");
            this.chkBadgeFilter.Size = new System.Drawing.Size(118, 20);
            this.chkBadgeFilter.TabIndex = 1;
            this.chkBadgeFilter.Text = "Badge Filter";
            this.chkBadgeFilter.CheckedChanged += new System.EventHandler(this.chkBadgeFilter_CheckedChanged);
            // 
            // tcBadge
            // 
            this.tcBadge.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcBadge.Controls.Add(this.tpPersonnel);
            this.tcBadge.Controls.Add(this.tpAccessList);
            this.tcBadge.Controls.Add(this.ultraTabPageControl1);
            this.tcBadge.Location = new System.Drawing.Point(6, 6);
            this.tcBadge.Name = "tcBadge";
            this.tcBadge.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tcBadge.Size = new System.Drawing.Size(649, 430);
            this.tcBadge.TabIndex = 1;
            _tabPersonnel.TabPage = this.tpPersonnel;
            _tabPersonnel.Text = "Personnel";
            _tabAccesList.TabPage = this.tpAccessList;
            _tabAccesList.Text = "Access List";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "First-In Areas Report";
            this.tcBadge.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            _tabPersonnel,
            _tabAccesList,
            ultraTab1});
            this.tcBadge.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tcBadge_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(645, 404);
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 460);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(649, 89);
            this._ucReportStructure.TabIndex = 2;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(20, 52);
            this.checkedListBox1.Name = "checkedListBox1";
            this.fieldSecurityComponent.SetSecurityKey(this.checkedListBox1, "Aditional Criteria List");
            this.checkedListBox1.Size = new System.Drawing.Size(244, 169);
            this.checkedListBox1.TabIndex = 15;
            // 
            // ultraDateTimeEditor1
            // 
            this.ultraDateTimeEditor1.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.ultraDateTimeEditor1.Location = new System.Drawing.Point(47, 31);
            this.ultraDateTimeEditor1.Name = "ultraDateTimeEditor1";
            this.ultraDateTimeEditor1.Size = new System.Drawing.Size(128, 19);
            this.ultraDateTimeEditor1.TabIndex = 11;
            // 
            // fromdat3
            // 
            this.fromdat3.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.fromdat3.Location = new System.Drawing.Point(47, 31);
            this.fromdat3.Name = "fromdat3";
            this.fromdat3.Size = new System.Drawing.Size(128, 19);
            this.fromdat3.TabIndex = 11;
            // 
            // ultraDateTimeEditor2
            // 
            this.ultraDateTimeEditor2.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.ultraDateTimeEditor2.Location = new System.Drawing.Point(208, 31);
            this.ultraDateTimeEditor2.Name = "ultraDateTimeEditor2";
            this.ultraDateTimeEditor2.Size = new System.Drawing.Size(128, 19);
            this.ultraDateTimeEditor2.TabIndex = 12;
            // 
            // fromdate
            // 
            this.fromdate.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.fromdate.Location = new System.Drawing.Point(47, 31);
            this.fromdate.Name = "fromdate";
            this.fromdate.Size = new System.Drawing.Size(128, 19);
            this.fromdate.TabIndex = 11;
            // 
            // toDate
            // 
            this.toDate.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.toDate.Location = new System.Drawing.Point(208, 31);
            this.toDate.Name = "toDate";
            this.toDate.Size = new System.Drawing.Size(128, 19);
            this.toDate.TabIndex = 12;
            // 
            // ultraComboEditor4
            // 
            this.ultraComboEditor4.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ultraComboEditor4.HideSelection = false;
            this.ultraComboEditor4.Location = new System.Drawing.Point(163, 249);
            this.ultraComboEditor4.Name = "ultraComboEditor4";
            this.ultraComboEditor4.Size = new System.Drawing.Size(201, 21);
            this.ultraComboEditor4.TabIndex = 10;
            // 
            // ultraComboEditor1
            // 
            this.ultraComboEditor1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ultraComboEditor1.HideSelection = false;
            this.ultraComboEditor1.Location = new System.Drawing.Point(396, 249);
            this.ultraComboEditor1.Name = "ultraComboEditor1";
            this.ultraComboEditor1.Size = new System.Drawing.Size(201, 21);
            this.ultraComboEditor1.TabIndex = 23;
            // 
            // ultraComboEditor3
            // 
            this.ultraComboEditor3.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ultraComboEditor3.HideSelection = false;
            this.ultraComboEditor3.Location = new System.Drawing.Point(163, 294);
            this.ultraComboEditor3.Name = "ultraComboEditor3";
            this.ultraComboEditor3.Size = new System.Drawing.Size(201, 21);
            this.ultraComboEditor3.TabIndex = 13;
            // 
            // ultraComboEditor2
            // 
            this.ultraComboEditor2.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ultraComboEditor2.HideSelection = false;
            this.ultraComboEditor2.Location = new System.Drawing.Point(163, 333);
            this.ultraComboEditor2.Name = "ultraComboEditor2";
            this.ultraComboEditor2.Size = new System.Drawing.Size(201, 21);
            this.ultraComboEditor2.TabIndex = 14;
            // 
            // ultraCheckEditor4
            // 
            this.ultraCheckEditor4.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckEditor4.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraCheckEditor4.Location = new System.Drawing.Point(20, 250);
            this.ultraCheckEditor4.Name = "ultraCheckEditor4";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraCheckEditor4, "Access Group");
            this.ultraCheckEditor4.Size = new System.Drawing.Size(118, 20);
            this.ultraCheckEditor4.TabIndex = 1;
            this.ultraCheckEditor4.Text = "Badge Filter";
            // 
            // ultraCheckEditor3
            // 
            this.ultraCheckEditor3.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckEditor3.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraCheckEditor3.Location = new System.Drawing.Point(20, 295);
            this.ultraCheckEditor3.Name = "ultraCheckEditor3";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraCheckEditor3, "Department");
            this.ultraCheckEditor3.Size = new System.Drawing.Size(118, 20);
            this.ultraCheckEditor3.TabIndex = 4;
            this.ultraCheckEditor3.Text = "Include in Report";
            // 
            // ultraCheckEditor2
            // 
            this.ultraCheckEditor2.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckEditor2.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraCheckEditor2.Location = new System.Drawing.Point(20, 334);
            this.ultraCheckEditor2.Name = "ultraCheckEditor2";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraCheckEditor2, "Include Database");
            this.ultraCheckEditor2.Size = new System.Drawing.Size(118, 20);
            this.ultraCheckEditor2.TabIndex = 5;
            this.ultraCheckEditor2.Text = "Include Database";
            // 
            // BadgeParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 580);
            this.MaximizeBox = false;
            this.Name = "BadgeParameter";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.BadgeParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.tpPersonnel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboOutputConditions)).EndInit();
            this.gboOutputConditions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboSortCriteria)).EndInit();
            this.gboSortCriteria.ResumeLayout(false);
            this.gboSortCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSortOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboReportCriteria)).EndInit();
            this.gboReportCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgReportContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboDateRanges)).EndInit();
            this.gboDateRanges.ResumeLayout(false);
            this.gboDateRanges.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateUnused)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateUnused)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateLastEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateHire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDeactivation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateActivation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateHire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateDeactivation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDateActivation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboBadgeCriteria)).EndInit();
            this.gboBadgeCriteria.ResumeLayout(false);
            this.gboBadgeCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAlartShuntGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlarmShuntGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBadgeTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBadgeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAccessGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadges)).EndInit();
            this.tpAccessList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboSelectreporttype)).EndInit();
            this.gboSelectreporttype.ResumeLayout(false);
            this.gboSelectreporttype.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAGInDisabledBadge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRAInDisabledBadge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAGInBadgeNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRAInBadgeNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBadgeHolderName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccessGroupList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReaderDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAccessList)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPropertyValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcBadge)).EndInit();
            this.tcBadge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromdat3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor2)).EndInit();
            this.ResumeLayout(false);

        }

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpPersonnel;
        private Infragistics.Win.Misc.UltraGroupBox gboOutputConditions;
        private Infragistics.Win.Misc.UltraGroupBox gboSortCriteria;
        private Infragistics.Win.Misc.UltraButton btnOtherSearch;
        private Infragistics.Win.Misc.UltraButton btnSortOption;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbSortOption;
        private Infragistics.Win.Misc.UltraGroupBox gboReportCriteria;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet rgReportContent;
        private Infragistics.Win.Misc.UltraGroupBox gboDateRanges;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateUnused;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateLastEdit;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDateUnused;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDateLastEdit;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateHire;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateDeactivation;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateActivation;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDateHire;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDateDeactivation;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDateActivation;
        private Infragistics.Win.Misc.UltraGroupBox gboBadgeCriteria;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboAlartShuntGroup;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAlarmShuntGroup;
        private System.Windows.Forms.NumericUpDown spinBadgeTo;
        private System.Windows.Forms.NumericUpDown spinBadgeFrom;
        private System.Windows.Forms.CheckedListBox clbAditionalCriteria;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboLocation;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboDepartment;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboAccessGroup;
        private Infragistics.Win.Misc.UltraLabel lblTo;
        private Infragistics.Win.Misc.UltraLabel lblFrom;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkLocation;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDepartment;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAccessGroup;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadges;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpAccessList;
        private Infragistics.Win.Misc.UltraGroupBox gboSelectreporttype;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAGInDisabledBadge;
        private System.Windows.Forms.Label lblInclude;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkRAInDisabledBadge;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAGInBadgeNo;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkRAInBadgeNo;
        private Infragistics.Win.UltraWinGrid.UltraCombo cboBadgeHolderName;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboAccessGroupList;
        private Infragistics.Win.Misc.UltraLabel lblBadgeHolderName;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup;
        private Infragistics.Win.Misc.UltraLabel lblReaderDescription;
        private Infragistics.Win.UltraWinGrid.UltraCombo cboReaderDescription;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet rgAccessList;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraLabel lblIncludeDatabase;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbPropertyValue;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateTo;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateFrom;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ultraDateTimeEditor1;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ultraDateTimeEditor2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private System.Windows.Forms.CheckedListBox chkListFirstIn;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor fromdat3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbInDatabase;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbInReport;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBadgeProperty;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkInReport;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadgeFilter;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcBadge;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private ucReportStructure _ucReportStructure;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor fromdate;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor toDate;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor4;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor4;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor2;

    }
}
