namespace VelriRex.Reports
{
    partial class ImportExportUtilityParameter
    {
        /// <summary>
        /// Forms Designer support
        /// </summary>
        private void InitializeComponentPart2()
        {
            Infragistics.Win.UltraWinToolbars.ComboBoxTool timeFormatTool = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("TimeFormat");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            ((System.ComponentModel.ISupportInitialize)(this.cboFieldUserFieldID9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFieldUserFieldID10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFieldUserFieldID11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFieldUserFieldID12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserField12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFieldUserFieldID6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seColumnUserFieldValue1)).BeginInit();
            this.tpCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboSelectDevice)).BeginInit();
            this.gboSelectDevice.SuspendLayout();
            this.pnlDeviceList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDeviceType)).BeginInit();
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
            this.tpImportBadges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboFileName)).BeginInit();
            this.gboFileName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportBadgesFileSeperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboSelectBatchCriteria)).BeginInit();
            this.gboSelectBatchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBadgeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBadgeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendBadgesToPanels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcBatchModify)).BeginInit();
            this.tcBatchModify.SuspendLayout();
            this.tpExportEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLocationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBadgeNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldSeparatorChar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcCommon)).BeginInit();
            this.tcCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboEventType)).BeginInit();
            this.gboEventType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlyTracked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboViolations)).BeginInit();
            this.gboViolations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboAccessEvents)).BeginInit();
            this.gboAccessEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllBadge)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.gboDoors)).BeginInit();
            this.gboDoors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDoorAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboInputs)).BeginInit();
            this.gboInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboOutputs)).BeginInit();
            this.gboOutputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcGeneral)).BeginInit();
            this.tcGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 8;
            this.gboBaseReport.Controls.Add(this.tcGeneral);
            this.gboBaseReport.Size = new System.Drawing.Size(739, 854);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            timeFormatTool.SharedPropsInternal.Caption = "Time Format";
            timeFormatTool.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            valueListItem1.DataValue = new decimal(new int[] { 0, 0, 0, 0 });
            valueListItem1.DisplayText = "As Local Time";
            valueListItem2.DataValue = new decimal(new int[] { 1, 0, 0, 0 });
            valueListItem2.DisplayText = "As Reported";
            valueListItem3.DataValue = new decimal(new int[] { 2, 0, 0, 0 });
            valueListItem3.DisplayText = "As UTC";
            valueList1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] { valueListItem1, valueListItem2, valueListItem3 });
            timeFormatTool.ValueList = valueList1;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { timeFormatTool });
            //
            // tpGeneral
            //
            this.tpGeneral.AutoScroll = true;
            this.tpGeneral.Controls.Add(this.progressBar1);
            this.tpGeneral.Controls.Add(this.tlpGeneral);
            this.tpGeneral.Location = new System.Drawing.Point(1, 23);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(719, 706);
            // 
            // tlpGeneral
            // 
            this.tlpGeneral.ColumnCount = 3;
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 457F));
            this.tlpGeneral.Controls.Add(this.seColumnOrgCategory, 1, 25);
            this.tlpGeneral.Controls.Add(this.seColumnOrgId, 1, 24);
            this.tlpGeneral.Controls.Add(this.seColumnSeries, 1, 23);
            this.tlpGeneral.Controls.Add(this.seColumnAgencyCode, 1, 22);
            this.tlpGeneral.Controls.Add(this.seColumnEmbossed, 1, 21);
            this.tlpGeneral.Controls.Add(this.valueBadge, 2, 2);
            this.tlpGeneral.Controls.Add(this.lblPINCode, 0, 6);
            this.tlpGeneral.Controls.Add(this.btnItem1, 0, 0);
            this.tlpGeneral.Controls.Add(this.btnInclude1, 1, 0);
            this.tlpGeneral.Controls.Add(this.btnValueToBeSet1, 2, 0);
            this.tlpGeneral.Controls.Add(this.lblFacility, 0, 1);
            this.tlpGeneral.Controls.Add(this.valueFacility, 2, 1);
            this.tlpGeneral.Controls.Add(this.lblLastName, 0, 3);
            this.tlpGeneral.Controls.Add(this.valueLastName, 2, 3);
            this.tlpGeneral.Controls.Add(this.lblFirstName, 0, 4);
            this.tlpGeneral.Controls.Add(this.valueFrstName, 2, 4);
            this.tlpGeneral.Controls.Add(this.valuePin, 2, 6);
            this.tlpGeneral.Controls.Add(this.lblReissue, 0, 7);
            this.tlpGeneral.Controls.Add(this.valueIssue, 2, 7);
            this.tlpGeneral.Controls.Add(this.lblEnabled, 0, 8);
            this.tlpGeneral.Controls.Add(this.valueEnabled, 2, 8);
            this.tlpGeneral.Controls.Add(this.lblTrack, 0, 9);
            this.tlpGeneral.Controls.Add(this.valueTrack, 2, 9);
            this.tlpGeneral.Controls.Add(this.lblStayOnPanel, 0, 10);
            this.tlpGeneral.Controls.Add(this.valueResident, 2, 10);
            this.tlpGeneral.Controls.Add(this.valueInitLoad, 2, 11);
            this.tlpGeneral.Controls.Add(this.lblEscorted, 0, 12);
            this.tlpGeneral.Controls.Add(this.valueEscort, 2, 12);
            this.tlpGeneral.Controls.Add(this.lblHolidayCalendar, 0, 14);
            this.tlpGeneral.Controls.Add(this.valueHolidayCalendar, 2, 14);
            this.tlpGeneral.Controls.Add(this.lblEmbossedID, 0, 21);
            this.tlpGeneral.Controls.Add(this.lblAccessTime, 0, 15);
            this.tlpGeneral.Controls.Add(this.lblBadgeUseLimit, 0, 16);
            this.tlpGeneral.Controls.Add(this.lblVehicleTag, 0, 17);
            this.tlpGeneral.Controls.Add(this.lblActivationDate, 0, 19);
            this.tlpGeneral.Controls.Add(this.lblExpirationDate, 0, 20);
            this.tlpGeneral.Controls.Add(this.valueAccessTime, 2, 15);
            this.tlpGeneral.Controls.Add(this.valueUseCount, 2, 16);
            this.tlpGeneral.Controls.Add(this.valueVehicleTag, 2, 17);
            this.tlpGeneral.Controls.Add(this.valueActvDate, 2, 19);
            this.tlpGeneral.Controls.Add(this.valueExprDate, 2, 20);
            this.tlpGeneral.Controls.Add(this.valueEmbossed, 2, 21);
            this.tlpGeneral.Controls.Add(this.lblMiddleName, 0, 5);
            this.tlpGeneral.Controls.Add(this.valueMiddleName, 2, 5);
            this.tlpGeneral.Controls.Add(this.lblFirstInControl, 0, 13);
            this.tlpGeneral.Controls.Add(this.valueFirstInControl, 2, 13);
            this.tlpGeneral.Controls.Add(this.lblSupervisorFlag, 0, 18);
            this.tlpGeneral.Controls.Add(this.valueSupervisor, 2, 18);
            this.tlpGeneral.Controls.Add(this.lblAgencyCode, 0, 22);
            this.tlpGeneral.Controls.Add(this.valueAgencyCode, 2, 22);
            this.tlpGeneral.Controls.Add(this.lblCredentialSeries, 0, 23);
            this.tlpGeneral.Controls.Add(this.valueSeries, 2, 23);
            this.tlpGeneral.Controls.Add(this.lblPersOrg, 0, 24);
            this.tlpGeneral.Controls.Add(this.valueOrgId, 2, 24);
            this.tlpGeneral.Controls.Add(this.lblOrgCategory, 0, 25);
            this.tlpGeneral.Controls.Add(this.lblOrgId, 0, 26);
            this.tlpGeneral.Controls.Add(this.valueOrgCategory, 2, 25);
            this.tlpGeneral.Controls.Add(this.lblInitialDownload, 0, 27);
            this.tlpGeneral.Controls.Add(this.seColumnFacility, 1, 1);
            this.tlpGeneral.Controls.Add(this.seColumnLastName, 1, 3);
            this.tlpGeneral.Controls.Add(this.ultraLabel8, 0, 2);
            this.tlpGeneral.Controls.Add(this.seColumnBadge, 1, 2);
            this.tlpGeneral.Controls.Add(this.seColumnFrstName, 1, 4);
            this.tlpGeneral.Controls.Add(this.seColumnMiddleName, 1, 5);
            this.tlpGeneral.Controls.Add(this.seColumnPin, 1, 6);
            this.tlpGeneral.Controls.Add(this.seColumnIssue, 1, 7);
            this.tlpGeneral.Controls.Add(this.seColumnEnabled, 1, 8);
            this.tlpGeneral.Controls.Add(this.seColumnTrack, 1, 9);
            this.tlpGeneral.Controls.Add(this.seColumnResident, 1, 10);
            this.tlpGeneral.Controls.Add(this.seColumnEscort, 1, 12);
            this.tlpGeneral.Controls.Add(this.ultraLabel9, 0, 11);
            this.tlpGeneral.Controls.Add(this.seColumnInitLoad, 1, 11);
            this.tlpGeneral.Controls.Add(this.seColumnHolidayCalendar, 1, 14);
            this.tlpGeneral.Controls.Add(this.seColumnFirstInControl, 1, 13);
            this.tlpGeneral.Controls.Add(this.seColumnAccessTime, 1, 15);
            this.tlpGeneral.Controls.Add(this.seColumnUseCount, 1, 16);
            this.tlpGeneral.Controls.Add(this.seColumnVehicleTag, 1, 17);
            this.tlpGeneral.Controls.Add(this.seColumnSupervisor, 1, 18);
            this.tlpGeneral.Controls.Add(this.seColumnExprDate, 1, 20);
            this.tlpGeneral.Controls.Add(this.seColumnActvDate, 1, 19);
            this.tlpGeneral.Location = new System.Drawing.Point(3, 0);
            this.tlpGeneral.Name = "tlpGeneral";
            this.tlpGeneral.RowCount = 29;
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpGeneral.Size = new System.Drawing.Size(699, 658);
            this.tlpGeneral.TabIndex = 0;

            // 
            // seColumnOrgCategory
            // 
            this.seColumnOrgCategory.Location = new System.Drawing.Point(183, 628);
            this.seColumnOrgCategory.MaxValue = 119;
            this.seColumnOrgCategory.MinValue = 1;
            this.seColumnOrgCategory.Name = "seColumnOrgCategory";
            this.seColumnOrgCategory.Nullable = true;
            this.seColumnOrgCategory.PromptChar = ' ';
            this.seColumnOrgCategory.Size = new System.Drawing.Size(76, 21);
            this.seColumnOrgCategory.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnOrgCategory.TabIndex = 145;
            this.seColumnOrgCategory.Value = 1;


            // 
            // seColumnOrgId
            // 
            this.seColumnOrgId.Location = new System.Drawing.Point(183, 603);
            this.seColumnOrgId.MaxValue = 119;
            this.seColumnOrgId.MinValue = 1;
            this.seColumnOrgId.Name = "seColumnOrgId";
            this.seColumnOrgId.Nullable = true;
            this.seColumnOrgId.PromptChar = ' ';
            this.seColumnOrgId.Size = new System.Drawing.Size(76, 21);
            this.seColumnOrgId.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnOrgId.TabIndex = 144;
            this.seColumnOrgId.Value = 1;

            // 
            // seColumnSeries
            // 
            this.seColumnSeries.Location = new System.Drawing.Point(183, 578);
            this.seColumnSeries.MaxValue = 119;
            this.seColumnSeries.MinValue = 1;
            this.seColumnSeries.Name = "seColumnSeries";
            this.seColumnSeries.Nullable = true;
            this.seColumnSeries.PromptChar = ' ';
            this.seColumnSeries.Size = new System.Drawing.Size(76, 21);
            this.seColumnSeries.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnSeries.TabIndex = 143;
            this.seColumnSeries.Value = 1;

            // 
            // seColumnAgencyCode
            // 
            this.seColumnAgencyCode.Location = new System.Drawing.Point(183, 553);
            this.seColumnAgencyCode.MaxValue = 119;
            this.seColumnAgencyCode.MinValue = 1;
            this.seColumnAgencyCode.Name = "seColumnAgencyCode";
            this.seColumnAgencyCode.Nullable = true;
            this.seColumnAgencyCode.PromptChar = ' ';
            this.seColumnAgencyCode.Size = new System.Drawing.Size(76, 21);
            this.seColumnAgencyCode.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAgencyCode.TabIndex = 142;
            this.seColumnAgencyCode.Value = 1;

            // 
            // seColumnEmbossed
            // 
            this.seColumnEmbossed.Location = new System.Drawing.Point(183, 528);
            this.seColumnEmbossed.MaxValue = 119;
            this.seColumnEmbossed.MinValue = 1;
            this.seColumnEmbossed.Name = "seColumnEmbossed";
            this.seColumnEmbossed.Nullable = true;
            this.seColumnEmbossed.PromptChar = ' ';
            this.seColumnEmbossed.Size = new System.Drawing.Size(76, 21);
            this.seColumnEmbossed.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnEmbossed.TabIndex = 141;
            this.seColumnEmbossed.Value = 1;

            // 
            // valueBadge
            // 
            this.valueBadge.Location = new System.Drawing.Point(265, 53);
            this.valueBadge.MaxValue = 10;
            this.valueBadge.MinValue = 1;
            this.valueBadge.Name = "valueBadge";
            this.valueBadge.PromptChar = ' ';
            this.valueBadge.Size = new System.Drawing.Size(108, 21);
            this.valueBadge.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.valueBadge.TabIndex = 151;
            this.valueBadge.Value = 1;
            this.valueBadge.Visible = false;
            // 
            // lblPINCode
            // 
            this.lblPINCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPINCode.AutoSize = true;
            this.lblPINCode.Location = new System.Drawing.Point(3, 155);
            this.lblPINCode.Name = "lblPINCode";
            this.lblPINCode.Size = new System.Drawing.Size(53, 14);
            this.lblPINCode.TabIndex = 46;
            this.lblPINCode.Text = "PIN Code";
            // 
            // btnItem1
            // 
            this.btnItem1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem1.Location = new System.Drawing.Point(3, 3);
            this.btnItem1.Name = "btnItem1";
            this.btnItem1.ShowFocusRect = false;
            this.btnItem1.ShowOutline = false;
            this.btnItem1.Size = new System.Drawing.Size(174, 19);
            this.btnItem1.TabIndex = 42;
            this.btnItem1.Text = "Field";
            this.btnItem1.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnItem1.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnInclude1
            // 
            this.btnInclude1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInclude1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInclude1.Location = new System.Drawing.Point(183, 3);
            this.btnInclude1.Name = "btnInclude1";
            this.btnInclude1.ShowFocusRect = false;
            this.btnInclude1.ShowOutline = false;
            this.btnInclude1.Size = new System.Drawing.Size(76, 19);
            this.btnInclude1.TabIndex = 60;
            this.btnInclude1.Text = "Column";
            this.btnInclude1.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude1.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnValueToBeSet1
            // 
            this.btnValueToBeSet1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnValueToBeSet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnValueToBeSet1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValueToBeSet1.Location = new System.Drawing.Point(265, 3);
            this.btnValueToBeSet1.Name = "btnValueToBeSet1";
            this.btnValueToBeSet1.ShowFocusRect = false;
            this.btnValueToBeSet1.ShowOutline = false;
            this.btnValueToBeSet1.Size = new System.Drawing.Size(451, 19);
            this.btnValueToBeSet1.TabIndex = 61;
            this.btnValueToBeSet1.Text = "Default Value";
            this.btnValueToBeSet1.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnValueToBeSet1.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // lblFacility
            // 
            this.lblFacility.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.lblFacility.Appearance = appearance1;
            this.lblFacility.AutoSize = true;
            this.lblFacility.Location = new System.Drawing.Point(3, 30);
            this.lblFacility.Name = "lblFacility";
            this.lblFacility.Size = new System.Drawing.Size(40, 14);
            this.lblFacility.TabIndex = 43;
            this.lblFacility.Text = "Facility";
            // 
            // valueFacility
            // 
            this.valueFacility.Location = new System.Drawing.Point(265, 28);
            this.valueFacility.MaxValue = 10;
            this.valueFacility.MinValue = 0;
            this.valueFacility.Name = "valueFacility";
            this.valueFacility.PromptChar = ' ';
            this.valueFacility.Size = new System.Drawing.Size(108, 21);
            this.valueFacility.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.valueFacility.TabIndex = 150;
            // 
            // lblLastName
            // 
            this.lblLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(3, 80);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(59, 14);
            this.lblLastName.TabIndex = 44;
            this.lblLastName.Text = "Last Name";
            // 
            // valueLastName
            // 
            this.valueLastName.Location = new System.Drawing.Point(265, 78);
            this.valueLastName.MaxLength = 50;
            this.valueLastName.Name = "valueLastName";
            this.valueLastName.Size = new System.Drawing.Size(221, 21);
            this.valueLastName.TabIndex = 153;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(3, 105);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(59, 14);
            this.lblFirstName.TabIndex = 45;
            this.lblFirstName.Text = "First Name";
            // 
            // valueFrstName
            // 
            this.valueFrstName.Location = new System.Drawing.Point(265, 103);
            this.valueFrstName.MaxLength = 50;
            this.valueFrstName.Name = "valueFrstName";
            this.valueFrstName.Size = new System.Drawing.Size(221, 21);
            this.valueFrstName.TabIndex = 154;
            // 
            // valuePin
            // 
            this.valuePin.Location = new System.Drawing.Point(265, 153);
            this.valuePin.MaxLength = 9;
            this.valuePin.Name = "valuePin";
            this.valuePin.Size = new System.Drawing.Size(133, 21);
            this.valuePin.TabIndex = 156;
            // 
            // lblReissue
            // 
            this.lblReissue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblReissue.AutoSize = true;
            this.lblReissue.Location = new System.Drawing.Point(3, 180);
            this.lblReissue.Name = "lblReissue";
            this.lblReissue.Size = new System.Drawing.Size(49, 14);
            this.lblReissue.TabIndex = 47;
            this.lblReissue.Text = "Re-Issue";
            // 
            // valueIssue
            // 
            this.valueIssue.Location = new System.Drawing.Point(265, 178);
            this.valueIssue.MaxValue = 99;
            this.valueIssue.MinValue = 0;
            this.valueIssue.Name = "valueIssue";
            this.valueIssue.PromptChar = ' ';
            this.valueIssue.Size = new System.Drawing.Size(64, 21);
            this.valueIssue.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.valueIssue.TabIndex = 157;
            // 
            // lblEnabled
            // 
            this.lblEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.Location = new System.Drawing.Point(3, 205);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(46, 14);
            this.lblEnabled.TabIndex = 48;
            this.lblEnabled.Text = "Enabled";
            // 
            // valueEnabled
            // 
            this.valueEnabled.Location = new System.Drawing.Point(265, 203);
            this.valueEnabled.Name = "valueEnabled";
            this.valueEnabled.Size = new System.Drawing.Size(17, 19);
            this.valueEnabled.TabIndex = 158;
            // 
            // lblTrack
            // 
            this.lblTrack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrack.AutoSize = true;
            this.lblTrack.Location = new System.Drawing.Point(3, 230);
            this.lblTrack.Name = "lblTrack";
            this.lblTrack.Size = new System.Drawing.Size(32, 14);
            this.lblTrack.TabIndex = 49;
            this.lblTrack.Text = "Track";
            // 
            // valueTrack
            // 
            this.valueTrack.Location = new System.Drawing.Point(265, 228);
            this.valueTrack.Name = "valueTrack";
            this.valueTrack.Size = new System.Drawing.Size(17, 19);
            this.valueTrack.TabIndex = 159;
            // 
            // lblStayOnPanel
            // 
            this.lblStayOnPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStayOnPanel.AutoSize = true;
            this.lblStayOnPanel.Location = new System.Drawing.Point(3, 255);
            this.lblStayOnPanel.Name = "lblStayOnPanel";
            this.lblStayOnPanel.Size = new System.Drawing.Size(77, 14);
            this.lblStayOnPanel.TabIndex = 50;
            this.lblStayOnPanel.Text = "Stay On Panel";
            // 
            // valueResident
            // 
            this.valueResident.Location = new System.Drawing.Point(265, 253);
            this.valueResident.Name = "valueResident";
            this.valueResident.Size = new System.Drawing.Size(17, 19);
            this.valueResident.TabIndex = 160;
            // 
            // valueInitLoad
            // 
            this.valueInitLoad.Location = new System.Drawing.Point(265, 278);
            this.valueInitLoad.Name = "valueInitLoad";
            this.valueInitLoad.Size = new System.Drawing.Size(17, 19);
            this.valueInitLoad.TabIndex = 161;
            // 
            // lblEscorted
            // 
            this.lblEscorted.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEscorted.AutoSize = true;
            this.lblEscorted.Location = new System.Drawing.Point(3, 305);
            this.lblEscorted.Name = "lblEscorted";
            this.lblEscorted.Size = new System.Drawing.Size(49, 14);
            this.lblEscorted.TabIndex = 52;
            this.lblEscorted.Text = "Escorted";
            // 
            // valueEscort
            // 
            this.valueEscort.Location = new System.Drawing.Point(265, 303);
            this.valueEscort.Name = "valueEscort";
            this.valueEscort.Size = new System.Drawing.Size(17, 19);
            this.valueEscort.TabIndex = 162;
            // 
            // lblHolidayCalendar
            // 
            this.lblHolidayCalendar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHolidayCalendar.AutoSize = true;
            this.lblHolidayCalendar.Location = new System.Drawing.Point(3, 355);
            this.lblHolidayCalendar.Name = "lblHolidayCalendar";
            this.lblHolidayCalendar.Size = new System.Drawing.Size(91, 14);
            this.lblHolidayCalendar.TabIndex = 53;
            this.lblHolidayCalendar.Text = "Holiday Calendar";
            // 
            // valueHolidayCalendar
            // 
            this.valueHolidayCalendar.CustomPartitioning = false;
            this.valueHolidayCalendar.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.valueHolidayCalendar.DtLookup = null;
            this.valueHolidayCalendar.IncCount = false;
            this.valueHolidayCalendar.Location = new System.Drawing.Point(265, 353);
            this.valueHolidayCalendar.LookUpQuery = null;
            this.valueHolidayCalendar.Name = "valueHolidayCalendar";
            this.valueHolidayCalendar.NoCaching = false;
            this.valueHolidayCalendar.PageSize = 10;
            this.valueHolidayCalendar.ParamList = null;
            this.valueHolidayCalendar.ParamWhereString = null;
            this.valueHolidayCalendar.SetInLoading = null;
            this.valueHolidayCalendar.Size = new System.Drawing.Size(229, 21);
            this.valueHolidayCalendar.TabIndex = 164;
            // 
            // lblEmbossedID
            // 
            this.lblEmbossedID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEmbossedID.AutoSize = true;
            this.lblEmbossedID.Location = new System.Drawing.Point(3, 530);
            this.lblEmbossedID.Name = "lblEmbossedID";
            this.lblEmbossedID.Size = new System.Drawing.Size(72, 14);
            this.lblEmbossedID.TabIndex = 59;
            this.lblEmbossedID.Text = "Embossed ID";
            // 
            // lblAccessTime
            // 
            this.lblAccessTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccessTime.AutoSize = true;
            this.lblAccessTime.Location = new System.Drawing.Point(3, 380);
            this.lblAccessTime.Name = "lblAccessTime";
            this.lblAccessTime.Size = new System.Drawing.Size(69, 14);
            this.lblAccessTime.TabIndex = 54;
            this.lblAccessTime.Text = "Access Time";
            // 
            // lblBadgeUseLimit
            // 
            this.lblBadgeUseLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBadgeUseLimit.AutoSize = true;
            this.lblBadgeUseLimit.Location = new System.Drawing.Point(3, 405);
            this.lblBadgeUseLimit.Name = "lblBadgeUseLimit";
            this.lblBadgeUseLimit.Size = new System.Drawing.Size(87, 14);
            this.lblBadgeUseLimit.TabIndex = 55;
            this.lblBadgeUseLimit.Text = "Badge Use Limit";
            // 
            // lblVehicleTag
            // 
            this.lblVehicleTag.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVehicleTag.AutoSize = true;
            this.lblVehicleTag.Location = new System.Drawing.Point(3, 430);
            this.lblVehicleTag.Name = "lblVehicleTag";
            this.lblVehicleTag.Size = new System.Drawing.Size(64, 14);
            this.lblVehicleTag.TabIndex = 56;
            this.lblVehicleTag.Text = "Vehicle Tag";
            // 
            // lblActivationDate
            // 
            this.lblActivationDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActivationDate.AutoSize = true;
            this.lblActivationDate.Location = new System.Drawing.Point(3, 480);
            this.lblActivationDate.Name = "lblActivationDate";
            this.lblActivationDate.Size = new System.Drawing.Size(80, 14);
            this.lblActivationDate.TabIndex = 57;
            this.lblActivationDate.Text = "Activation Date";
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExpirationDate.AutoSize = true;
            this.lblExpirationDate.Location = new System.Drawing.Point(3, 505);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(82, 14);
            this.lblExpirationDate.TabIndex = 58;
            this.lblExpirationDate.Text = "Expiration Date";
            // 
            // valueAccessTime
            // 
            this.valueAccessTime.Location = new System.Drawing.Point(265, 378);
            this.valueAccessTime.MaxValue = 255;
            this.valueAccessTime.MinValue = 0;
            this.valueAccessTime.Name = "valueAccessTime";
            this.valueAccessTime.PromptChar = ' ';
            this.valueAccessTime.Size = new System.Drawing.Size(64, 21);
            this.valueAccessTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.valueAccessTime.TabIndex = 165;
            // 
            // valueUseCount
            // 
            this.valueUseCount.Location = new System.Drawing.Point(265, 403);
            this.valueUseCount.MaxValue = 11700;
            this.valueUseCount.MinValue = 0;
            this.valueUseCount.Name = "valueUseCount";
            this.valueUseCount.PromptChar = ' ';
            this.valueUseCount.Size = new System.Drawing.Size(64, 21);
            this.valueUseCount.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.valueUseCount.TabIndex = 166;
            // 
            // valueVehicleTag
            // 
            this.valueVehicleTag.Location = new System.Drawing.Point(265, 428);
            this.valueVehicleTag.Name = "valueVehicleTag";
            this.valueVehicleTag.Size = new System.Drawing.Size(17, 19);
            this.valueVehicleTag.TabIndex = 167;
            // 
            // valueActvDate
            // 
            this.valueActvDate.Location = new System.Drawing.Point(265, 478);
            this.valueActvDate.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.valueActvDate.Name = "valueActvDate";
            this.valueActvDate.PromptChar = ' ';
            this.valueActvDate.Size = new System.Drawing.Size(163, 21);
            this.valueActvDate.TabIndex = 168;
            // 
            // valueExprDate
            // 
            this.valueExprDate.Location = new System.Drawing.Point(265, 503);
            this.valueExprDate.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
            this.valueExprDate.Name = "valueExprDate";
            this.valueExprDate.PromptChar = ' ';
            this.valueExprDate.Size = new System.Drawing.Size(163, 21);
            this.valueExprDate.TabIndex = 169;
            // 
            // valueEmbossed
            // 
            this.valueEmbossed.Location = new System.Drawing.Point(265, 528);
            this.valueEmbossed.Name = "valueEmbossed";
            this.valueEmbossed.Size = new System.Drawing.Size(133, 21);
            this.valueEmbossed.TabIndex = 170;
            // 
            // lblMiddleName
            // 
            this.lblMiddleName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMiddleName.AutoSize = true;
            this.lblMiddleName.Location = new System.Drawing.Point(3, 130);
            this.lblMiddleName.Name = "lblMiddleName";
            this.lblMiddleName.Size = new System.Drawing.Size(71, 14);
            this.lblMiddleName.TabIndex = 63;
            this.lblMiddleName.Text = "Middle Name";
            // 
            // valueMiddleName
            // 
            this.valueMiddleName.Location = new System.Drawing.Point(265, 128);
            this.valueMiddleName.MaxLength = 30;
            this.valueMiddleName.Name = "valueMiddleName";
            this.valueMiddleName.Size = new System.Drawing.Size(221, 21);
            this.valueMiddleName.TabIndex = 155;
            // 
            // lblFirstInControl
            // 
            this.lblFirstInControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFirstInControl.AutoSize = true;
            this.lblFirstInControl.Location = new System.Drawing.Point(3, 330);
            this.lblFirstInControl.Name = "lblFirstInControl";
            this.lblFirstInControl.Size = new System.Drawing.Size(79, 14);
            this.lblFirstInControl.TabIndex = 64;
            this.lblFirstInControl.Text = "First-In Control";
            // 
            // valueFirstInControl
            // 
            this.valueFirstInControl.Location = new System.Drawing.Point(265, 328);
            this.valueFirstInControl.Name = "valueFirstInControl";
            this.valueFirstInControl.Size = new System.Drawing.Size(17, 19);
            this.valueFirstInControl.TabIndex = 163;
            // 
            // lblSupervisorFlag
            // 
            this.lblSupervisorFlag.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSupervisorFlag.AutoSize = true;
            this.lblSupervisorFlag.Location = new System.Drawing.Point(3, 455);
            this.lblSupervisorFlag.Name = "lblSupervisorFlag";
            this.lblSupervisorFlag.Size = new System.Drawing.Size(58, 14);
            this.lblSupervisorFlag.TabIndex = 65;
            this.lblSupervisorFlag.Text = "Supervisor";
            // 
            // valueSupervisor
            // 
            this.valueSupervisor.Location = new System.Drawing.Point(265, 453);
            this.valueSupervisor.Name = "valueSupervisor";
            this.valueSupervisor.Size = new System.Drawing.Size(17, 19);
            this.valueSupervisor.TabIndex = 168;
            // 
            // lblAgencyCode
            // 
            this.lblAgencyCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAgencyCode.AutoSize = true;
            this.lblAgencyCode.Location = new System.Drawing.Point(3, 555);
            this.lblAgencyCode.Name = "lblAgencyCode";
            this.lblAgencyCode.Size = new System.Drawing.Size(72, 14);
            this.lblAgencyCode.TabIndex = 66;
            this.lblAgencyCode.Text = "Agency Code";
            // 
            // valueAgencyCode
            // 
            this.valueAgencyCode.Location = new System.Drawing.Point(265, 553);
            this.valueAgencyCode.Name = "valueAgencyCode";
            this.valueAgencyCode.Size = new System.Drawing.Size(133, 21);
            this.valueAgencyCode.TabIndex = 171;
            // 
            // lblCredentialSeries
            // 
            this.lblCredentialSeries.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCredentialSeries.AutoSize = true;
            this.lblCredentialSeries.Location = new System.Drawing.Point(3, 580);
            this.lblCredentialSeries.Name = "lblCredentialSeries";
            this.lblCredentialSeries.Size = new System.Drawing.Size(91, 14);
            this.lblCredentialSeries.TabIndex = 67;
            this.lblCredentialSeries.Text = "Credential Series";
            // 
            // valueSeries
            // 
            this.valueSeries.Location = new System.Drawing.Point(265, 578);
            this.valueSeries.MaxValue = 9;
            this.valueSeries.MinValue = 0;
            this.valueSeries.Name = "valueSeries";
            this.valueSeries.PromptChar = ' ';
            this.valueSeries.Size = new System.Drawing.Size(64, 21);
            this.valueSeries.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.valueSeries.TabIndex = 172;
            // 
            // lblPersOrg
            // 
            this.lblPersOrg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPersOrg.AutoSize = true;
            this.lblPersOrg.Location = new System.Drawing.Point(3, 605);
            this.lblPersOrg.Name = "lblPersOrg";
            this.lblPersOrg.Size = new System.Drawing.Size(49, 14);
            this.lblPersOrg.TabIndex = 68;
            this.lblPersOrg.Text = "Pers/Org";
            // 
            // valueOrgId
            // 
            this.valueOrgId.CustomPartitioning = false;
            this.valueOrgId.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.valueOrgId.DtLookup = null;
            this.valueOrgId.IncCount = false;
            this.valueOrgId.Location = new System.Drawing.Point(265, 603);
            this.valueOrgId.LookUpQuery = null;
            this.valueOrgId.Name = "valueOrgId";
            this.valueOrgId.NoCaching = false;
            this.valueOrgId.PageSize = 10;
            this.valueOrgId.ParamList = null;
            this.valueOrgId.ParamWhereString = null;
            this.valueOrgId.SetInLoading = null;
            this.valueOrgId.Size = new System.Drawing.Size(229, 21);
            this.valueOrgId.TabIndex = 173;
            // 
            // lblOrgCategory
            // 
            this.lblOrgCategory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOrgCategory.AutoSize = true;
            this.lblOrgCategory.Location = new System.Drawing.Point(3, 630);
            this.lblOrgCategory.Name = "lblOrgCategory";
            this.lblOrgCategory.Size = new System.Drawing.Size(75, 14);
            this.lblOrgCategory.TabIndex = 69;
            this.lblOrgCategory.Text = "Org. Category";
            // 
            // lblOrgId
            // 
            this.lblOrgId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOrgId.AutoSize = true;
            this.lblOrgId.Location = new System.Drawing.Point(3, 656);
            this.lblOrgId.Name = "lblOrgId";
            this.lblOrgId.Size = new System.Drawing.Size(39, 14);
            this.lblOrgId.TabIndex = 70;
            this.lblOrgId.Text = "Org. Id";
            // 
            // valueOrgCategory
            // 
            this.valueOrgCategory.CustomPartitioning = false;
            this.valueOrgCategory.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.valueOrgCategory.DtLookup = null;
            this.valueOrgCategory.IncCount = false;
            this.valueOrgCategory.Location = new System.Drawing.Point(265, 628);
            this.valueOrgCategory.LookUpQuery = null;
            this.valueOrgCategory.Name = "valueOrgCategory";
            this.valueOrgCategory.NoCaching = false;
            this.valueOrgCategory.PageSize = 10;
            this.valueOrgCategory.ParamList = null;
            this.valueOrgCategory.ParamWhereString = null;
            this.valueOrgCategory.SetInLoading = null;
            this.valueOrgCategory.Size = new System.Drawing.Size(229, 21);
            this.valueOrgCategory.TabIndex = 174;
            // 
            // lblInitialDownload
            // 
            this.lblInitialDownload.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInitialDownload.AutoSize = true;
            this.lblInitialDownload.Location = new System.Drawing.Point(3, 681);
            this.lblInitialDownload.Name = "lblInitialDownload";
            this.lblInitialDownload.Size = new System.Drawing.Size(84, 14);
            this.lblInitialDownload.TabIndex = 51;
            this.lblInitialDownload.Text = "Initial Download";
            // 
            // seColumnFacility
            // 
            this.seColumnFacility.Location = new System.Drawing.Point(183, 28);
            this.seColumnFacility.MaxValue = 119;
            this.seColumnFacility.MinValue = 1;
            this.seColumnFacility.Name = "seColumnFacility";
            this.seColumnFacility.Nullable = true;
            this.seColumnFacility.PromptChar = ' ';
            this.seColumnFacility.Size = new System.Drawing.Size(76, 21);
            this.seColumnFacility.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnFacility.SpinIncrement = 1;
            this.seColumnFacility.TabIndex = 120;
            this.seColumnFacility.Value = 1;
            // 
            // seColumnLastName
            // 
            this.seColumnLastName.Location = new System.Drawing.Point(183, 78);
            this.seColumnLastName.MaxValue = 119;
            this.seColumnLastName.MinValue = 1;
            this.seColumnLastName.Name = "seColumnLastName";
            this.seColumnLastName.Nullable = true;
            this.seColumnLastName.PromptChar = ' ';
            this.seColumnLastName.Size = new System.Drawing.Size(76, 21);
        }
    }
}
