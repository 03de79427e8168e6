/*
 * Lays out the import-badges and export-events tabs, hooks up their event handlers, then ends
 * control initialization.
 */
using System;

namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : VelriRex.Reports.BaseReportScreen
    {
		#region Component Designer generated code
		private void InitializeComponentPart8()
		{
			Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab15 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab16 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance132 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance133 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance134 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance135 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab17 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab18 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab19 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab20 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab21 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.lblDatabaseSetup1.Text = "The alternate database must contain both events";
			this.chkAlternateDatabase.Location = new System.Drawing.Point(15, 32);
			this.chkAlternateDatabase.Name = "chkAlternateDatabase";
			this.fieldSecurityComponent.SetSecurityKey(this.chkAlternateDatabase, "Use Alternate Database");
			this.chkAlternateDatabase.Size = new System.Drawing.Size(167, 20);
			this.chkAlternateDatabase.TabIndex = 0;
			this.chkAlternateDatabase.Text = "Use Alternate Database";
			this.chkAlternateDatabase.CheckedChanged += new System.EventHandler(this.chkAlternateDatabase_CheckedChanged);
			// 
			// tpImportBadges
			// 
			this.tpImportBadges.Controls.Add(this.splitContainer1);
			this.tpImportBadges.Location = new System.Drawing.Point(1, 23);
			this.tpImportBadges.Name = "tpImportBadges";
			this.tpImportBadges.Size = new System.Drawing.Size(723, 832);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.chkBadgeMode);
			this.splitContainer1.Panel1.Controls.Add(this.gboFileName);
			this.splitContainer1.Panel1.Controls.Add(this.gboSelectBatchCriteria);
			this.splitContainer1.Panel1.Controls.Add(this.chkSendBadgesToPanels);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tcBatchModify);
			this.splitContainer1.Size = new System.Drawing.Size(723, 832);
			this.splitContainer1.SplitterDistance = 96;
			this.splitContainer1.TabIndex = 0;
			// 
			// chkBadgeMode
			// 
			this.chkBadgeMode.Location = new System.Drawing.Point(17, 44);
			this.chkBadgeMode.Name = "chkBadgeMode";
			this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeMode, "Badge Mode");
			this.chkBadgeMode.Size = new System.Drawing.Size(17, 19);
			this.chkBadgeMode.TabIndex = 15;
			this.chkBadgeMode.CheckedChanged += new System.EventHandler(this.chkBadgeMode_CheckedChanged);
			// 
			// gboFileName
			// 
			this.gboFileName.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
			this.gboFileName.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
			this.gboFileName.Controls.Add(this.btnImportBadgeFileName);
			this.gboFileName.Controls.Add(this.txtImportBadgesFileSeperator);
			this.gboFileName.Controls.Add(this.ultraLabel7);
			this.gboFileName.Controls.Add(this.lblImportBadgeFilePath);
			this.gboFileName.Location = new System.Drawing.Point(3, 4);
			this.gboFileName.Name = "gboFileName";
			this.fieldSecurityComponent.SetSecurityKey(this.gboFileName, "File Group of Import Badges");
			this.gboFileName.Size = new System.Drawing.Size(714, 40);
			this.gboFileName.TabIndex = 9;
			// 
			// btnImportBadgeFileName
			// 
			this.btnImportBadgeFileName.Location = new System.Drawing.Point(240, 6);
			this.btnImportBadgeFileName.Name = "btnImportBadgeFileName";
			this.btnImportBadgeFileName.Size = new System.Drawing.Size(115, 29);
			this.btnImportBadgeFileName.TabIndex = 5;
			this.btnImportBadgeFileName.Text = "Select File Name";
			this.btnImportBadgeFileName.Click += new System.EventHandler(this.btnImportBadgeFileName_Click);
			// 
			// txtImportBadgesFileSeperator
			// 
			appearance83.TextVAlignAsString = "Top";
			this.txtImportBadgesFileSeperator.Appearance = appearance83;
			this.txtImportBadgesFileSeperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtImportBadgesFileSeperator.Location = new System.Drawing.Point(127, 8);
			this.txtImportBadgesFileSeperator.MaxLength = 2;
			this.txtImportBadgesFileSeperator.Name = "txtImportBadgesFileSeperator";
			this.txtImportBadgesFileSeperator.Size = new System.Drawing.Size(27, 24);
			this.txtImportBadgesFileSeperator.TabIndex = 4;
			this.txtImportBadgesFileSeperator.Text = ",";
			// 
			// ultraLabel7
			// 
			appearance84.BackColor = System.Drawing.SystemColors.Control;
			appearance84.TextHAlignAsString = "Left";
			appearance84.TextVAlignAsString = "Middle";
			this.ultraLabel7.Appearance = appearance84;
			this.ultraLabel7.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel7.Location = new System.Drawing.Point(6, 9);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(129, 22);
			this.ultraLabel7.TabIndex = 3;
			this.ultraLabel7.Text = "Field Separator Char :";
			// 
			// lblImportBadgeFilePath
			// 
			appearance70.BackColor = System.Drawing.SystemColors.Control;
			appearance70.TextHAlignAsString = "Left";
			appearance70.TextVAlignAsString = "Middle";
			this.lblImportBadgeFilePath.Appearance = appearance70;
			this.lblImportBadgeFilePath.BackColorInternal = System.Drawing.Color.White;
			this.lblImportBadgeFilePath.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.InsetSoft;
			this.lblImportBadgeFilePath.Location = new System.Drawing.Point(365, 12);
			this.lblImportBadgeFilePath.Name = "lblImportBadgeFilePath";
			this.lblImportBadgeFilePath.Size = new System.Drawing.Size(344, 20);
			this.lblImportBadgeFilePath.TabIndex = 2;
			// 
			// gboSelectBatchCriteria
			// 
			this.gboSelectBatchCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gboSelectBatchCriteria.Controls.Add(this.txtBadgeTo);
			this.gboSelectBatchCriteria.Controls.Add(this.txtBadgeFrom);
			this.gboSelectBatchCriteria.Controls.Add(this.lblTo);
			this.gboSelectBatchCriteria.Controls.Add(this.lblBadgeRange);
			appearance86.FontData.BoldAsString = "True";
			this.gboSelectBatchCriteria.HeaderAppearance = appearance86;
			this.gboSelectBatchCriteria.Location = new System.Drawing.Point(3, 47);
			this.gboSelectBatchCriteria.Name = "gboSelectBatchCriteria";
			this.fieldSecurityComponent.SetSecurityKey(this.gboSelectBatchCriteria, "Badge Mode Groups");
			this.gboSelectBatchCriteria.Size = new System.Drawing.Size(429, 47);
			this.gboSelectBatchCriteria.TabIndex = 6;
            this.gboSelectBatchCriteria.Text = "         Batch Mode";
			// 
			// txtBadgeTo
			// 
			this.txtBadgeTo.Location = new System.Drawing.Point(263, 21);
			this.txtBadgeTo.MaxValue = 999999999;
			this.txtBadgeTo.MinValue = 1;
			this.txtBadgeTo.Name = "txtBadgeTo";
			this.txtBadgeTo.PromptChar = ' ';
			this.txtBadgeTo.Size = new System.Drawing.Size(147, 21);
			this.txtBadgeTo.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
			this.txtBadgeTo.TabIndex = 9;
			// 
			// txtBadgeFrom
			// 
			this.txtBadgeFrom.Location = new System.Drawing.Point(81, 21);
			this.txtBadgeFrom.MaxValue = 999999999;
			this.txtBadgeFrom.MinValue = 1;
			this.txtBadgeFrom.Name = "txtBadgeFrom";
			this.txtBadgeFrom.PromptChar = ' ';
			this.txtBadgeFrom.Size = new System.Drawing.Size(147, 21);
			this.txtBadgeFrom.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
			this.txtBadgeFrom.TabIndex = 8;
			// 
			// lblTo
			// 
			appearance64.BackColor = System.Drawing.Color.Transparent;
			this.lblTo.Appearance = appearance64;
			this.lblTo.Location = new System.Drawing.Point(243, 24);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(27, 16);
			this.lblTo.TabIndex = 7;
			this.lblTo.Text = "To";
			// 
			// lblBadgeRange
			// 
			appearance74.BackColor = System.Drawing.Color.Transparent;
			this.lblBadgeRange.Appearance = appearance74;
			this.lblBadgeRange.Location = new System.Drawing.Point(6, 22);
			this.lblBadgeRange.Name = "lblBadgeRange";
			this.lblBadgeRange.Size = new System.Drawing.Size(85, 17);
			this.lblBadgeRange.TabIndex = 6;
			this.lblBadgeRange.Text = "Badge Range";
			// 
			// chkSendBadgesToPanels
			// 
			this.chkSendBadgesToPanels.BackColor = System.Drawing.Color.Transparent;
			this.chkSendBadgesToPanels.BackColorInternal = System.Drawing.Color.Transparent;
			this.chkSendBadgesToPanels.Location = new System.Drawing.Point(450, 66);
			this.chkSendBadgesToPanels.Name = "chkSendBadgesToPanels";
			this.fieldSecurityComponent.SetSecurityKey(this.chkSendBadgesToPanels, "Send Badges To Panels");
			this.chkSendBadgesToPanels.Size = new System.Drawing.Size(156, 20);
			this.chkSendBadgesToPanels.TabIndex = 2;
			this.chkSendBadgesToPanels.Text = "Send Badges To Panels";
			// 
			// tcBatchModify
			// 
			this.tcBatchModify.Controls.Add(this.ultraTabSharedControlsPage3);
			this.tcBatchModify.Controls.Add(this.tpGeneral);
			this.tcBatchModify.Controls.Add(this.tpAccessGroups);
			this.tcBatchModify.Controls.Add(this.tpControl);
			this.tcBatchModify.Controls.Add(this.tpPersonal);
			this.tcBatchModify.Controls.Add(this.tpCustom);
			this.tcBatchModify.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcBatchModify.Location = new System.Drawing.Point(0, 0);
			this.tcBatchModify.Name = "tcBatchModify";
			this.tcBatchModify.SharedControlsPage = this.ultraTabSharedControlsPage3;
			this.tcBatchModify.Size = new System.Drawing.Size(723, 732);
			this.tcBatchModify.TabIndex = 8;
			ultraTab10.TabPage = this.tpGeneral;
			ultraTab10.Text = "General";
			ultraTab12.TabPage = this.tpAccessGroups;
			ultraTab12.Text = "Access Groups";
			ultraTab13.TabPage = this.tpControl;
			ultraTab13.Text = "Control";
			ultraTab15.TabPage = this.tpPersonal;
			ultraTab15.Text = "Personal";
			ultraTab16.TabPage = this.tpCustom;
			ultraTab16.Text = "Custom";
			this.tcBatchModify.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab10,
            ultraTab12,
            ultraTab13,
            ultraTab15,
            ultraTab16});
			// 
			// ultraTabSharedControlsPage3
			// 
			this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
			this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(719, 706);
			// 
			// tpExportEvents
			// 
			this.tpExportEvents.Controls.Add(this.ultraGroupBox2);
			this.tpExportEvents.Controls.Add(this.ultraGroupBox1);
			this.tpExportEvents.Controls.Add(this.tcCommon);
			this.tpExportEvents.Controls.Add(this.gboEventType);
			this.tpExportEvents.Controls.Add(this.gboSortOrder);
			this.tpExportEvents.Controls.Add(this.gboGenEventType);
			this.tpExportEvents.Location = new System.Drawing.Point(-10000, -10000);
			this.tpExportEvents.Name = "tpExportEvents";
			this.tpExportEvents.Size = new System.Drawing.Size(723, 814);
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
			this.ultraGroupBox2.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
			this.ultraGroupBox2.Controls.Add(this.udDateTime);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel6);
			this.ultraGroupBox2.Controls.Add(this.udLocationName);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel5);
			this.ultraGroupBox2.Controls.Add(this.udDescription);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox2.Controls.Add(this.udType);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox2.Controls.Add(this.udBadgeNumber);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox2.Location = new System.Drawing.Point(447, 337);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox2, "Export Events Output Fields");
			this.ultraGroupBox2.Size = new System.Drawing.Size(276, 124);
			this.ultraGroupBox2.TabIndex = 2;
			this.ultraGroupBox2.Text = "Output Field";
			// 
			// udDateTime
			// 
			this.udDateTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.udDateTime.Location = new System.Drawing.Point(168, 101);
			this.udDateTime.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.udDateTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udDateTime.Name = "udDateTime";
			this.udDateTime.Size = new System.Drawing.Size(54, 20);
			this.udDateTime.TabIndex = 15;
			this.udDateTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// ultraLabel6
			// 
			appearance132.BackColor = System.Drawing.SystemColors.Control;
			this.ultraLabel6.Appearance = appearance132;
			this.ultraLabel6.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel6.Location = new System.Drawing.Point(11, 104);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(151, 15);
			this.ultraLabel6.TabIndex = 14;
			this.ultraLabel6.Text = "Date/Time ..................";
			// 
			// udLocationName
			// 
			this.udLocationName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.udLocationName.Location = new System.Drawing.Point(168, 80);
			this.udLocationName.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.udLocationName.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udLocationName.Name = "udLocationName";
			this.udLocationName.Size = new System.Drawing.Size(54, 20);
			this.udLocationName.TabIndex = 13;
			this.udLocationName.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// ultraLabel5
			// 
			appearance133.BackColor = System.Drawing.SystemColors.Control;
			this.ultraLabel5.Appearance = appearance133;
			this.ultraLabel5.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel5.Location = new System.Drawing.Point(11, 83);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(151, 15);
			this.ultraLabel5.TabIndex = 12;
			this.ultraLabel5.Text = "Location/Name ..................";
			// 
			// udDescription
			// 
			this.udDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.udDescription.Location = new System.Drawing.Point(168, 59);
			this.udDescription.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.udDescription.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udDescription.Name = "udDescription";
			this.udDescription.Size = new System.Drawing.Size(54, 20);
			this.udDescription.TabIndex = 11;
			this.udDescription.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// ultraLabel4
			// 
			appearance134.BackColor = System.Drawing.SystemColors.Control;
			this.ultraLabel4.Appearance = appearance134;
			this.ultraLabel4.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel4.Location = new System.Drawing.Point(12, 62);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(151, 15);
			this.ultraLabel4.TabIndex = 10;
			this.ultraLabel4.Text = "Description ........................";
			// 
			// udType
			// 
			this.udType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.udType.Location = new System.Drawing.Point(168, 38);
			this.udType.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.udType.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udType.Name = "udType";
			this.udType.Size = new System.Drawing.Size(54, 20);
			this.udType.TabIndex = 9;
			this.udType.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// ultraLabel3
			// 
			appearance135.BackColor = System.Drawing.SystemColors.Control;
			this.ultraLabel3.Appearance = appearance135;
			this.ultraLabel3.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel3.Location = new System.Drawing.Point(12, 41);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(151, 15);
			this.ultraLabel3.TabIndex = 8;
			this.ultraLabel3.Text = "Type ..................................";
			// 
			// udBadgeNumber
			// 
			this.udBadgeNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.udBadgeNumber.Location = new System.Drawing.Point(168, 17);
			this.udBadgeNumber.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.udBadgeNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udBadgeNumber.Name = "udBadgeNumber";
			this.udBadgeNumber.Size = new System.Drawing.Size(54, 20);
			this.udBadgeNumber.TabIndex = 7;
			this.udBadgeNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ultraLabel1
			// 
			appearance73.BackColor = System.Drawing.SystemColors.Control;
			this.ultraLabel1.Appearance = appearance73;
			this.ultraLabel1.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel1.Location = new System.Drawing.Point(13, 20);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(151, 15);
			this.ultraLabel1.TabIndex = 6;
			this.ultraLabel1.Text = "Badge Number ..................";
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
			this.ultraGroupBox1.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
			this.ultraGroupBox1.Controls.Add(this.btnExport);
			this.ultraGroupBox1.Controls.Add(this.txtFieldSeparatorChar);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.lblFilePath);
			this.ultraGroupBox1.Location = new System.Drawing.Point(3, 2);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox1, "Export Badges File Group");
			this.ultraGroupBox1.Size = new System.Drawing.Size(719, 55);
			this.ultraGroupBox1.TabIndex = 8;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(240, 16);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(115, 29);
			this.btnExport.TabIndex = 5;
			this.btnExport.Text = "Select File Name";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// txtFieldSeparatorChar
			// 
			appearance80.TextVAlignAsString = "Top";
			this.txtFieldSeparatorChar.Appearance = appearance80;
			this.txtFieldSeparatorChar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFieldSeparatorChar.Location = new System.Drawing.Point(141, 18);
			this.txtFieldSeparatorChar.MaxLength = 2;
			this.txtFieldSeparatorChar.Name = "txtFieldSeparatorChar";
			this.txtFieldSeparatorChar.Size = new System.Drawing.Size(27, 24);
			this.txtFieldSeparatorChar.TabIndex = 4;
			this.txtFieldSeparatorChar.Text = ",";
			// 
			// ultraLabel2
			// 
			appearance79.BackColor = System.Drawing.SystemColors.Control;
			appearance79.TextHAlignAsString = "Left";
			appearance79.TextVAlignAsString = "Middle";
			this.ultraLabel2.Appearance = appearance79;
			this.ultraLabel2.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel2.Location = new System.Drawing.Point(16, 19);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(122, 22);
			this.ultraLabel2.TabIndex = 3;
			this.ultraLabel2.Text = "Field Separator Char :";
			// 
			// lblFilePath
			// 
			appearance75.BackColor = System.Drawing.SystemColors.Control;
			appearance75.TextHAlignAsString = "Left";
			appearance75.TextVAlignAsString = "Middle";
			this.lblFilePath.Appearance = appearance75;
			this.lblFilePath.BackColorInternal = System.Drawing.Color.White;
			this.lblFilePath.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.InsetSoft;
			this.lblFilePath.Location = new System.Drawing.Point(365, 22);
			this.lblFilePath.Name = "lblFilePath";
			this.lblFilePath.Size = new System.Drawing.Size(344, 20);
			this.lblFilePath.TabIndex = 2;
			// 
			// tcCommon
			// 
			appearance85.BackColor = System.Drawing.SystemColors.Control;
			this.tcCommon.Appearance = appearance85;
			this.tcCommon.Controls.Add(this.ultraTabSharedControlsPage2);
			this.tcCommon.Controls.Add(this.tpCommon);
			this.tcCommon.Controls.Add(this.tpReportSetup);
			this.tcCommon.Controls.Add(this.tpDatabaseSetup);
			this.tcCommon.Location = new System.Drawing.Point(2, 461);
			this.tcCommon.Name = "tcCommon";
			this.tcCommon.SharedControlsPage = this.ultraTabSharedControlsPage2;
			this.tcCommon.Size = new System.Drawing.Size(720, 223);
			this.tcCommon.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.IE7;
			this.tcCommon.TabIndex = 7;
			ultraTab17.TabPage = this.tpCommon;
			ultraTab17.Text = "Common";
			ultraTab18.TabPage = this.tpReportSetup;
			ultraTab18.Text = "Report Setup";
			ultraTab18.Visible = false;
			ultraTab19.TabPage = this.tpDatabaseSetup;
			ultraTab19.Text = "Database Setup";
			this.tcCommon.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab17,
            ultraTab18,
            ultraTab19});
			// 
			// ultraTabSharedControlsPage2
			// 
			this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
			this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(718, 202);
			// 
			// gboEventType
			// 
			appearance12.BackColor = System.Drawing.SystemColors.Control;
			this.gboEventType.Appearance = appearance12;
			this.gboEventType.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
			this.gboEventType.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
			this.gboEventType.Controls.Add(this.chkOnlyTracked);
			this.gboEventType.Controls.Add(this.gboViolations);
			this.gboEventType.Controls.Add(this.gboAccessEvents);
			this.gboEventType.Controls.Add(this.chkAllBadge);
			appearance5.FontData.SizeInPoints = 8F;
			this.gboEventType.HeaderAppearance = appearance5;
			this.gboEventType.Location = new System.Drawing.Point(447, 57);
			this.gboEventType.Name = "gboEventType";
			this.gboEventType.Size = new System.Drawing.Size(276, 281);
			this.gboEventType.TabIndex = 2;
			this.gboEventType.Text = "Event Type";
			// 
			// chkOnlyTracked
			// 
			appearance6.BackColor = System.Drawing.SystemColors.Control;
			this.chkOnlyTracked.Appearance = appearance6;
			this.chkOnlyTracked.BackColor = System.Drawing.SystemColors.Control;
			this.chkOnlyTracked.BackColorInternal = System.Drawing.Color.White;
			this.chkOnlyTracked.Location = new System.Drawing.Point(15, 256);
			this.chkOnlyTracked.Name = "chkOnlyTracked";
			this.fieldSecurityComponent.SetSecurityKey(this.chkOnlyTracked, "Show Tracked Only");
			this.chkOnlyTracked.Size = new System.Drawing.Size(186, 20);
			this.chkOnlyTracked.TabIndex = 3;
			this.chkOnlyTracked.Text = "Show tracked only";
			// 
			// gboViolations
			// 
			this.gboViolations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.gboViolations.Controls.Add(this.clbViolation);
			this.gboViolations.Location = new System.Drawing.Point(7, 136);
			this.gboViolations.Name = "gboViolations";
			this.fieldSecurityComponent.SetSecurityKey(this.gboViolations, "Violations");
			this.gboViolations.Size = new System.Drawing.Size(264, 120);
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
			this.clbViolation.Size = new System.Drawing.Size(252, 94);
			this.clbViolation.TabIndex = 0;
			// 
			// gboAccessEvents
			// 
			this.gboAccessEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.gboAccessEvents.Controls.Add(this.clbAccessEvent);
			this.gboAccessEvents.Location = new System.Drawing.Point(6, 41);
			this.gboAccessEvents.Name = "gboAccessEvents";
			this.fieldSecurityComponent.SetSecurityKey(this.gboAccessEvents, "Access Events");
			this.gboAccessEvents.Size = new System.Drawing.Size(265, 95);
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
			appearance2.TextHAlignAsString = "Center";
			this.chkAllBadge.Appearance = appearance2;
			this.chkAllBadge.Location = new System.Drawing.Point(6, 18);
			this.chkAllBadge.Name = "chkAllBadge";
			this.fieldSecurityComponent.SetSecurityKey(this.chkAllBadge, "All Badge Events");
			this.chkAllBadge.Size = new System.Drawing.Size(101, 20);
			this.chkAllBadge.Style = Infragistics.Win.EditCheckStyle.CheckBox;
			this.chkAllBadge.TabIndex = 0;
			this.chkAllBadge.Text = "All Badge Events";
			this.chkAllBadge.CheckedChanged += new System.EventHandler(this.chkAllBadge_CheckedChanged);
			// 
			// gboSortOrder
			// 
			this.gboSortOrder.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
			this.gboSortOrder.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
			this.gboSortOrder.Controls.Add(this.rgGeneralSearch);
			this.gboSortOrder.Location = new System.Drawing.Point(4, 366);
			this.gboSortOrder.Name = "gboSortOrder";
			this.fieldSecurityComponent.SetSecurityKey(this.gboSortOrder, "Export Events Sort Order");
			this.gboSortOrder.Size = new System.Drawing.Size(443, 95);
			this.gboSortOrder.TabIndex = 1;
			this.gboSortOrder.Text = "Sort Order";
			// 
			// rgGeneralSearch
			// 
			this.rgGeneralSearch.BackColor = System.Drawing.SystemColors.Control;
			this.rgGeneralSearch.BackColorInternal = System.Drawing.SystemColors.Control;
			this.rgGeneralSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.rgGeneralSearch.CheckedIndex = 0;
			valueListItem1.DataValue = "Default Item";
			valueListItem1.DisplayText = "Panel/Device";
			valueListItem2.DataValue = "ValueListItem1";
			valueListItem2.DisplayText = "By Time";
			valueListItem3.DataValue = "ValueListItem2";
			valueListItem3.DisplayText = "Processed Order";
			valueListItem4.DataValue = "ValueListItem5";
			valueListItem4.DisplayText = "Badge Number";
			this.rgGeneralSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4});
			this.rgGeneralSearch.ItemSpacingVertical = 5;
			this.rgGeneralSearch.Location = new System.Drawing.Point(40, 38);
			this.rgGeneralSearch.Name = "rgGeneralSearch";
			this.rgGeneralSearch.Size = new System.Drawing.Size(365, 23);
			this.rgGeneralSearch.TabIndex = 0;
			this.rgGeneralSearch.Text = "Panel/Device";
			// 
			// gboGenEventType
			// 
			this.gboGenEventType.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
			this.gboGenEventType.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
			this.gboGenEventType.Controls.Add(this.gboPanels);
			this.gboGenEventType.Controls.Add(this.gboTELRATIX);
			this.gboGenEventType.Controls.Add(this.gboDoors);
			this.gboGenEventType.Controls.Add(this.gboInputs);
			this.gboGenEventType.Controls.Add(this.gboOutputs);
			this.gboGenEventType.Location = new System.Drawing.Point(4, 57);
			this.gboGenEventType.Name = "gboGenEventType";
			this.gboGenEventType.Size = new System.Drawing.Size(443, 309);
			this.gboGenEventType.TabIndex = 0;
			this.gboGenEventType.Text = "Event Type";
			// 
			// gboPanels
			// 
			this.gboPanels.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboPanels.Controls.Add(this.chkPanelAll);
			this.gboPanels.Controls.Add(this.clbPanelEvents);
			this.gboPanels.Location = new System.Drawing.Point(6, 181);
			this.gboPanels.Name = "gboPanels";
			this.fieldSecurityComponent.SetSecurityKey(this.gboPanels, "Panels");
			this.gboPanels.Size = new System.Drawing.Size(427, 74);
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
			this.chkPanelAll.Style = Infragistics.Win.EditCheckStyle.CheckBox;
			this.chkPanelAll.TabIndex = 3;
			this.chkPanelAll.Text = "All";
			this.chkPanelAll.CheckedChanged += new System.EventHandler(this.chkPanelAll_CheckedChanged);
			// 
			// clbPanelEvents
			// 
			this.clbPanelEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbPanelEvents.CheckOnClick = true;
			this.clbPanelEvents.ColumnWidth = 120;
			this.clbPanelEvents.FormattingEnabled = true;
			this.clbPanelEvents.Items.AddRange(new object[] {
            "Data Load",
            "Dial Up",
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
			this.clbPanelEvents.Size = new System.Drawing.Size(369, 49);
			this.clbPanelEvents.TabIndex = 2;
			this.clbPanelEvents.SelectedIndexChanged += new System.EventHandler(this.clbPanelEvents_SelectedIndexChanged);
			// 
			// gboTELRATIX
			// 
			appearance88.BackColor = System.Drawing.SystemColors.Control;
			this.gboTELRATIX.Appearance = appearance88;
			this.gboTELRATIX.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboTELRATIX.Controls.Add(this.chkTelratixAll);
			this.gboTELRATIX.Controls.Add(this.clbTelratixEvents);
			this.gboTELRATIX.Location = new System.Drawing.Point(6, 255);
			this.gboTELRATIX.Name = "gboTELRATIX";
			this.fieldSecurityComponent.SetSecurityKey(this.gboTELRATIX, "TELRATIX");
			this.gboTELRATIX.Size = new System.Drawing.Size(427, 47);
			this.gboTELRATIX.TabIndex = 10;
			this.gboTELRATIX.Text = "TELRATIX";
			// 
			// chkTelratixAll
			// 
			appearance90.TextHAlignAsString = "Center";
			this.chkTelratixAll.Appearance = appearance90;
			this.chkTelratixAll.Location = new System.Drawing.Point(6, 22);
			this.chkTelratixAll.Name = "chkTelratixAll";
			this.chkTelratixAll.Size = new System.Drawing.Size(35, 20);
			this.chkTelratixAll.Style = Infragistics.Win.EditCheckStyle.CheckBox;
			this.chkTelratixAll.TabIndex = 4;
			this.chkTelratixAll.Text = "All";
			this.chkTelratixAll.CheckedChanged += new System.EventHandler(this.chkTelratixAll_CheckedChanged);
			// 
			// clbTelratixEvents
			// 
			this.clbTelratixEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbTelratixEvents.CheckOnClick = true;
			this.clbTelratixEvents.ColumnWidth = 85;
			this.clbTelratixEvents.FormattingEnabled = true;
			this.clbTelratixEvents.Items.AddRange(new object[] {
            "Panel",
            "Area",
            "Zone",
            "Arm/Disarm"});
			this.clbTelratixEvents.Location = new System.Drawing.Point(48, 23);
			this.clbTelratixEvents.MultiColumn = true;
			this.clbTelratixEvents.Name = "clbTelratixEvents";
			this.clbTelratixEvents.Size = new System.Drawing.Size(369, 19);
			this.clbTelratixEvents.TabIndex = 3;
			// 
			// gboDoors
			// 
			this.gboDoors.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboDoors.Controls.Add(this.clbDoorEvents);
			this.gboDoors.Controls.Add(this.chkDoorAll);
			this.gboDoors.Location = new System.Drawing.Point(6, 11);
			this.gboDoors.Name = "gboDoors";
			this.fieldSecurityComponent.SetSecurityKey(this.gboDoors, "Doors");
			this.gboDoors.Size = new System.Drawing.Size(427, 77);
			this.gboDoors.TabIndex = 8;
			this.gboDoors.Text = "Doors";
			// 
			// clbDoorEvents
			// 
			this.clbDoorEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbDoorEvents.CheckOnClick = true;
			this.clbDoorEvents.ColumnWidth = 140;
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
			this.clbDoorEvents.Size = new System.Drawing.Size(369, 49);
			this.clbDoorEvents.TabIndex = 1;
			this.clbDoorEvents.SelectedIndexChanged += new System.EventHandler(this.clbDoorEvents_SelectedIndexChanged);
			// 
			// chkDoorAll
			// 
			appearance91.TextHAlignAsString = "Center";
			this.chkDoorAll.Appearance = appearance91;
			this.chkDoorAll.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkDoorAll.Location = new System.Drawing.Point(6, 22);
			this.chkDoorAll.Name = "chkDoorAll";
			this.chkDoorAll.Size = new System.Drawing.Size(35, 20);
			this.chkDoorAll.Style = Infragistics.Win.EditCheckStyle.CheckBox;
			this.chkDoorAll.TabIndex = 0;
			this.chkDoorAll.Text = "All";
			this.chkDoorAll.CheckedChanged += new System.EventHandler(this.chkDoorAll_CheckedChanged);
			// 
			// gboInputs
			// 
			this.gboInputs.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboInputs.Controls.Add(this.chkInputAll);
			this.gboInputs.Controls.Add(this.clbInputEvents);
			this.gboInputs.Location = new System.Drawing.Point(6, 87);
			this.gboInputs.Name = "gboInputs";
			this.fieldSecurityComponent.SetSecurityKey(this.gboInputs, "Inputs");
			this.gboInputs.Size = new System.Drawing.Size(427, 47);
			this.gboInputs.TabIndex = 7;
			this.gboInputs.Text = "Inputs";
			// 
			// chkInputAll
			// 
			appearance92.TextHAlignAsString = "Center";
			this.chkInputAll.Appearance = appearance92;
			this.chkInputAll.Location = new System.Drawing.Point(6, 22);
			this.chkInputAll.Name = "chkInputAll";
			this.chkInputAll.Size = new System.Drawing.Size(35, 20);
			this.chkInputAll.Style = Infragistics.Win.EditCheckStyle.CheckBox;
			this.chkInputAll.TabIndex = 1;
			this.chkInputAll.Text = "All";
			this.chkInputAll.CheckedChanged += new System.EventHandler(this.chkInputAll_CheckedChanged);
			// 
			// clbInputEvents
			// 
			this.clbInputEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbInputEvents.CheckOnClick = true;
			this.clbInputEvents.ColumnWidth = 140;
			this.clbInputEvents.FormattingEnabled = true;
			this.clbInputEvents.Items.AddRange(new object[] {
            "Abnormal/Normal",
            "Trouble"});
			this.clbInputEvents.Location = new System.Drawing.Point(48, 22);
			this.clbInputEvents.MultiColumn = true;
			this.clbInputEvents.Name = "clbInputEvents";
			this.clbInputEvents.Size = new System.Drawing.Size(369, 19);
			this.clbInputEvents.TabIndex = 0;
			this.clbInputEvents.SelectedIndexChanged += new System.EventHandler(this.clbInputEvents_SelectedIndexChanged);
			// 
			// gboOutputs
			// 
			this.gboOutputs.BackColorInternal = System.Drawing.Color.Transparent;
			this.gboOutputs.Controls.Add(this.chkOutputAll);
			this.gboOutputs.Controls.Add(this.clbOutputEvents);
			this.gboOutputs.Location = new System.Drawing.Point(6, 134);
			this.gboOutputs.Name = "gboOutputs";
			this.fieldSecurityComponent.SetSecurityKey(this.gboOutputs, "Outputs/Links");
			this.gboOutputs.Size = new System.Drawing.Size(427, 47);
			this.gboOutputs.TabIndex = 4;
			this.gboOutputs.Text = "Outputs/Links";
			// 
			// chkOutputAll
			// 
			appearance10.TextHAlignAsString = "Center";
			this.chkOutputAll.Appearance = appearance10;
			this.chkOutputAll.Location = new System.Drawing.Point(6, 21);
			this.chkOutputAll.Name = "chkOutputAll";
			this.chkOutputAll.Size = new System.Drawing.Size(35, 20);
			this.chkOutputAll.Style = Infragistics.Win.EditCheckStyle.CheckBox;
			this.chkOutputAll.TabIndex = 2;
			this.chkOutputAll.Text = "All";
			this.chkOutputAll.CheckedChanged += new System.EventHandler(this.chkOutputAll_CheckedChanged);
			// 
			// clbOutputEvents
			// 
			this.clbOutputEvents.BackColor = System.Drawing.SystemColors.Control;
			this.clbOutputEvents.CheckOnClick = true;
			this.clbOutputEvents.ColumnWidth = 140;
			this.clbOutputEvents.FormattingEnabled = true;
			this.clbOutputEvents.Items.AddRange(new object[] {
            "Output On/Off",
            "Link Activate/Deactivate"});
			this.clbOutputEvents.Location = new System.Drawing.Point(48, 21);
			this.clbOutputEvents.MultiColumn = true;
			this.clbOutputEvents.Name = "clbOutputEvents";
			this.clbOutputEvents.Size = new System.Drawing.Size(369, 19);
			this.clbOutputEvents.TabIndex = 1;
			this.clbOutputEvents.SelectedIndexChanged += new System.EventHandler(this.clbOutputEvents_SelectedIndexChanged);
			// 
			// tcGeneral
			// 
			this.tcGeneral.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tcGeneral.Controls.Add(this.tpExportEvents);
			this.tcGeneral.Controls.Add(this.tpImportBadges);
			this.tcGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcGeneral.Location = new System.Drawing.Point(6, 8);
			this.tcGeneral.Name = "tcGeneral";
			this.tcGeneral.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tcGeneral.Size = new System.Drawing.Size(727, 840);
			this.tcGeneral.TabIndex = 5;
			ultraTab20.Key = "ImportBadges";
			ultraTab20.TabPage = this.tpImportBadges;
			ultraTab20.Text = "Import Badges";
			ultraTab21.Key = "ExportEvents";
			ultraTab21.TabPage = this.tpExportEvents;
			ultraTab21.Text = "Export Events";
			this.tcGeneral.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab20,
            ultraTab21});
			this.tcGeneral.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tcGeneral_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(723, 814);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(8, 676);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(349, 23);
			this.progressBar1.TabIndex = 1;
			// 
			// ImportExportUtilityParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(739, 900);
			this.MaximizeBox = false;
			this.Name = "ImportExportUtilityParameter";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImportExportUtilityParameter_FormClosed);
			this.Load += new System.EventHandler(this.ImportExportUtilityParameter_Load);
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
			this.gboBaseReport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.tpGeneral.ResumeLayout(false);
			this.tlpGeneral.ResumeLayout(false);
			this.tlpGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.seColumnOrgCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seColumnOrgId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seColumnSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seColumnAgencyCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seColumnEmbossed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueBadge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueFacility)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueLastName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueFrstName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valuePin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueIssue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueEnabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueTrack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueResident)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueInitLoad)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueEscort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueHolidayCalendar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueAccessTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueUseCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueVehicleTag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueActvDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueExprDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueEmbossed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueMiddleName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueFirstInControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueSupervisor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueAgencyCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueOrgId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueOrgCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seColumnFacility)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seColumnLastName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seColumnBadge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seColumnFrstName)).EndInit();

		}
		#endregion Component Designer generated code
    }
}
