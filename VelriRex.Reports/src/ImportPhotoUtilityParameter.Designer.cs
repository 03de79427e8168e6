using System;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;

namespace VelriRex.Reports
{
	public partial class ImportPhotoUtilityParameter : BaseReportScreen
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.tcExportPhotos = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.gboDateRange = new Infragistics.Win.Misc.UltraGroupBox();
			this.optOutputFile = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.dtExportFromDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.cboImageType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblDeviceType = new Infragistics.Win.Misc.UltraLabel();
			this.lblToDate = new Infragistics.Win.Misc.UltraLabel();
			this.btnSaveDirectory = new Infragistics.Win.Misc.UltraButton();
			this.lblSaveDirectory = new Infragistics.Win.Misc.UltraLabel();
			this.tcConvertPhotos = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.spinImageSaveQuality = new System.Windows.Forms.NumericUpDown();
			this.cboImageWriteRes = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.tcImportPhotos = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.cboSSNField = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.cboFileNameExt = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.btnSourceDirectory = new Infragistics.Win.Misc.UltraButton();
			this.lblSourceDirectory = new Infragistics.Win.Misc.UltraLabel();
			this.tcGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
			this.gboBaseReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.tcExportPhotos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboDateRange)).BeginInit();
			this.gboDateRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optOutputFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtExportFromDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboImageType)).BeginInit();
			this.tcConvertPhotos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinImageSaveQuality)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboImageWriteRes)).BeginInit();
			this.tcImportPhotos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboSSNField)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboFileNameExt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tcGeneral)).BeginInit();
			this.tcGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboBaseReport
			// 
			this.gboBaseReport.ContentPadding.Bottom = 3;
			this.gboBaseReport.ContentPadding.Left = 3;
			this.gboBaseReport.ContentPadding.Right = 3;
			this.gboBaseReport.ContentPadding.Top = 6;
			this.gboBaseReport.Controls.Add(this.tcGeneral);
			this.gboBaseReport.Size = new System.Drawing.Size(727, 141);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
			this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
			// 
			// tcExportPhotos
			// 
			this.tcExportPhotos.Controls.Add(this.ultraGroupBox1);
			this.tcExportPhotos.Location = new System.Drawing.Point(1, 23);
			this.tcExportPhotos.Name = "tcExportPhotos";
			this.tcExportPhotos.Size = new System.Drawing.Size(711, 100);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
			this.ultraGroupBox1.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.ultraGroupBox1.Controls.Add(this.gboDateRange);
			this.ultraGroupBox1.Controls.Add(this.dtExportFromDate);
			this.ultraGroupBox1.Controls.Add(this.cboImageType);
			this.ultraGroupBox1.Controls.Add(this.lblDeviceType);
			this.ultraGroupBox1.Controls.Add(this.lblToDate);
			this.ultraGroupBox1.Controls.Add(this.btnSaveDirectory);
			this.ultraGroupBox1.Controls.Add(this.lblSaveDirectory);
			this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(711, 100);
			this.ultraGroupBox1.TabIndex = 9;
			// 
			// gboDateRange
			// 
			this.gboDateRange.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.gboDateRange.Controls.Add(this.optOutputFile);
			this.gboDateRange.Location = new System.Drawing.Point(495, 5);
			this.gboDateRange.Name = "gboDateRange";
			this.fieldSecurityComponent.SetSecurityKey(this.gboDateRange, "Output File");
			this.gboDateRange.Size = new System.Drawing.Size(208, 79);
			this.gboDateRange.TabIndex = 10;
			this.gboDateRange.Text = "Output File";
			// 
			// optOutputFile
			// 
			this.optOutputFile.BackColor = System.Drawing.SystemColors.Control;
			this.optOutputFile.BackColorInternal = System.Drawing.SystemColors.Control;
			this.optOutputFile.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.optOutputFile.CheckedIndex = 1;
			valueListItem1.DataValue = "0";
			valueListItem1.DisplayText = VelriRex.Languages.LanguageLoader.GetText("String_Use_Last_First_Name");
			valueListItem2.DataValue = "1";
			valueListItem2.DisplayText = VelriRex.Languages.LanguageLoader.GetText("String_Use_Badge_Number");
			this.optOutputFile.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
			this.optOutputFile.ItemSpacingVertical = 15;
			this.optOutputFile.Location = new System.Drawing.Point(19, 14);
			this.optOutputFile.Name = "optOutputFile";
			this.optOutputFile.Size = new System.Drawing.Size(170, 59);
			this.optOutputFile.TabIndex = 1;
			this.optOutputFile.Text = "Use Last,First Name";
			// 
			// dtExportFromDate
			// 
			appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.dtExportFromDate.Appearance = appearance1;
			this.dtExportFromDate.Location = new System.Drawing.Point(131, 12);
			this.dtExportFromDate.Name = "dtExportFromDate";
			this.dtExportFromDate.Size = new System.Drawing.Size(176, 21);
			this.dtExportFromDate.TabIndex = 9;
			this.fieldSecurityComponent.SetSecurityKey(this.dtExportFromDate, "Export From Date");
			// 
			// cboImageType
			// 
			appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboImageType.Appearance = appearance2;
			valueListItem3.DataValue = "BMP";
			valueListItem3.DisplayText = "BMP";
			valueListItem4.DataValue = "JPG";
			valueListItem4.DisplayText = "JPG";
			valueListItem5.DataValue = "PCX";
			valueListItem5.DisplayText = "PCX";
			valueListItem6.DataValue = "PNG";
			valueListItem6.DisplayText = "PNG";
			this.cboImageType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6});
			this.cboImageType.Location = new System.Drawing.Point(131, 63);
			this.cboImageType.Name = "cboImageType";
			this.cboImageType.Size = new System.Drawing.Size(176, 21);
			this.cboImageType.TabIndex = 7;
			this.cboImageType.Text = "JPG";
			this.fieldSecurityComponent.SetSecurityKey(this.cboImageType, "Image Type");
			// 
			// lblDeviceType
			// 
			appearance3.BackColor = System.Drawing.SystemColors.Control;
			this.lblDeviceType.Appearance = appearance3;
			this.lblDeviceType.BackColorInternal = System.Drawing.Color.White;
			this.lblDeviceType.Location = new System.Drawing.Point(5, 12);
			this.lblDeviceType.Name = "lblDeviceType";
			this.lblDeviceType.Size = new System.Drawing.Size(125, 17);
			this.lblDeviceType.TabIndex = 6;
			this.lblDeviceType.Text = "Export From Date:";
			this.fieldSecurityComponent.SetSecurityKey(this.lblDeviceType, "Export From Date");
			// 
			// lblToDate
			// 
			appearance4.BackColor = System.Drawing.SystemColors.Control;
			appearance4.BorderColor = System.Drawing.SystemColors.Control;
			this.lblToDate.Appearance = appearance4;
			this.lblToDate.BackColorInternal = System.Drawing.Color.White;
			this.lblToDate.Location = new System.Drawing.Point(5, 63);
			this.lblToDate.Name = "lblToDate";
			this.lblToDate.Size = new System.Drawing.Size(125, 21);
			this.lblToDate.TabIndex = 8;
			this.lblToDate.Text = "Image Type:";
			this.fieldSecurityComponent.SetSecurityKey(this.lblToDate, "Image Type");
			// 
			// btnSaveDirectory
			// 
			this.btnSaveDirectory.Location = new System.Drawing.Point(6, 31);
			this.btnSaveDirectory.Name = "btnSaveDirectory";
			this.btnSaveDirectory.Size = new System.Drawing.Size(115, 26);
			this.btnSaveDirectory.TabIndex = 5;
			this.btnSaveDirectory.Text = "Save Directory";
			this.fieldSecurityComponent.SetSecurityKey(this.btnSaveDirectory, "Save Directory");
			this.btnSaveDirectory.Click += new System.EventHandler(this.btnSaveDirectory_Click);
			// 
			// lblSaveDirectory
			// 
			appearance5.BackColor = System.Drawing.SystemColors.Control;
			appearance5.TextHAlignAsString = "Left";
			appearance5.TextVAlignAsString = "Middle";
			this.lblSaveDirectory.Appearance = appearance5;
			this.lblSaveDirectory.BackColorInternal = System.Drawing.Color.White;
			this.lblSaveDirectory.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.InsetSoft;
			this.lblSaveDirectory.Location = new System.Drawing.Point(131, 35);
			this.lblSaveDirectory.Name = "lblSaveDirectory";
			this.lblSaveDirectory.Size = new System.Drawing.Size(344, 20);
			this.lblSaveDirectory.TabIndex = 2;
			// 
			// tcConvertPhotos
			// 
			this.tcConvertPhotos.Controls.Add(this.ultraGroupBox2);
			this.tcConvertPhotos.Location = new System.Drawing.Point(-10000, -10000);
			this.tcConvertPhotos.Name = "tcConvertPhotos";
			this.tcConvertPhotos.Size = new System.Drawing.Size(711, 100);
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
			this.ultraGroupBox2.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.ultraGroupBox2.Controls.Add(this.spinImageSaveQuality);
			this.ultraGroupBox2.Controls.Add(this.cboImageWriteRes);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGroupBox2.Location = new System.Drawing.Point(0, 0);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(711, 100);
			this.ultraGroupBox2.TabIndex = 10;
			// 
			// spinImageSaveQuality
			// 
			this.spinImageSaveQuality.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.spinImageSaveQuality.Location = new System.Drawing.Point(131, 13);
			this.spinImageSaveQuality.Name = "spinImageSaveQuality";
			this.spinImageSaveQuality.Size = new System.Drawing.Size(54, 20);
			this.spinImageSaveQuality.TabIndex = 9;
			this.fieldSecurityComponent.SetSecurityKey(this.spinImageSaveQuality, "Image Save Quality");
			this.spinImageSaveQuality.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			// 
			// cboImageWriteRes
			// 
			appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboImageWriteRes.Appearance = appearance6;
			this.cboImageWriteRes.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			valueListItem7.DataValue = "0";
			valueListItem7.DisplayText = "sMonoCrome";
			valueListItem8.DataValue = "1";
			valueListItem8.DisplayText = "sJepgGray";
			valueListItem9.DataValue = "2";
			valueListItem9.DisplayText = "sColorVGA";
			valueListItem10.DataValue = "3";
			valueListItem10.DisplayText = "sColorTrue";
			valueListItem11.DataValue = "4";
			valueListItem11.DisplayText = "sColor256";
			valueListItem12.DataValue = "5";
			valueListItem12.DisplayText = "sColor16";
			valueListItem13.DataValue = "6";
			valueListItem13.DisplayText = "sAutoMatic";
			this.cboImageWriteRes.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13});
			this.cboImageWriteRes.Location = new System.Drawing.Point(129, 45);
			this.cboImageWriteRes.Name = "cboImageWriteRes";
			this.cboImageWriteRes.Size = new System.Drawing.Size(176, 21);
			this.cboImageWriteRes.TabIndex = 7;
			this.cboImageWriteRes.Text = "sAutoMatic";
			this.fieldSecurityComponent.SetSecurityKey(this.cboImageWriteRes, "Image Write Res");
			// 
			// ultraLabel1
			// 
			appearance7.BackColor = System.Drawing.SystemColors.Control;
			this.ultraLabel1.Appearance = appearance7;
			this.ultraLabel1.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel1.Location = new System.Drawing.Point(5, 12);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(125, 21);
			this.ultraLabel1.TabIndex = 6;
			this.ultraLabel1.Text = "Image Save Quality:";
			this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel1, "Image Save Quality");
			// 
			// ultraLabel2
			// 
			appearance8.BackColor = System.Drawing.SystemColors.Control;
			appearance8.BorderColor = System.Drawing.SystemColors.Control;
			this.ultraLabel2.Appearance = appearance8;
			this.ultraLabel2.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel2.Location = new System.Drawing.Point(5, 45);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(125, 21);
			this.ultraLabel2.TabIndex = 8;
			this.ultraLabel2.Text = "Image Write Res:";
			this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel2, "Image Write Res");
			// 
			// tcImportPhotos
			// 
			this.tcImportPhotos.Controls.Add(this.ultraGroupBox3);
			this.tcImportPhotos.Location = new System.Drawing.Point(-10000, -10000);
			this.tcImportPhotos.Name = "tcImportPhotos";
			this.tcImportPhotos.Size = new System.Drawing.Size(711, 100);
			// 
			// ultraGroupBox3
			// 
			this.ultraGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
			this.ultraGroupBox3.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
			this.ultraGroupBox3.Controls.Add(this.ultraTextEditor1);
			this.ultraGroupBox3.Controls.Add(this.cboSSNField);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox3.Controls.Add(this.cboFileNameExt);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox3.Controls.Add(this.btnSourceDirectory);
			this.ultraGroupBox3.Controls.Add(this.lblSourceDirectory);
			this.ultraGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGroupBox3.Location = new System.Drawing.Point(0, 0);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(711, 100);
			this.ultraGroupBox3.TabIndex = 10;
			// 
			// ultraTextEditor1
			// 
			appearance9.BackColor = System.Drawing.Color.Transparent;
			appearance9.BackColor2 = System.Drawing.Color.Transparent;
			appearance9.ForeColor = System.Drawing.Color.Green;
			this.ultraTextEditor1.Appearance = appearance9;
			this.ultraTextEditor1.BackColor = System.Drawing.Color.Transparent;
			this.ultraTextEditor1.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraTextEditor1.Location = new System.Drawing.Point(441, 39);
			this.ultraTextEditor1.Multiline = true;
			this.ultraTextEditor1.Name = "ultraTextEditor1";
			this.ultraTextEditor1.ReadOnly = true;
			this.ultraTextEditor1.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.ultraTextEditor1.Size = new System.Drawing.Size(264, 64);
			this.ultraTextEditor1.TabIndex = 12;
			this.ultraTextEditor1.Text = "This Utility uses the Badge Last Name field and concatenates the last four digits" +
    " of the Social Security number. \r\nThe Social Security field must be selected from" +
    " the list above.";
			// 
			// cboSSNField
			// 
			appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboSSNField.Appearance = appearance10;
			this.cboSSNField.Location = new System.Drawing.Point(529, 12);
			this.cboSSNField.Name = "cboSSNField";
			this.cboSSNField.Size = new System.Drawing.Size(176, 21);
			this.cboSSNField.TabIndex = 9;
			this.fieldSecurityComponent.SetSecurityKey(this.cboSSNField, "SSN Field");
			// 
			// ultraLabel3
			// 
			appearance11.BackColor = System.Drawing.SystemColors.Control;
			appearance11.BorderColor = System.Drawing.SystemColors.Control;
			this.ultraLabel3.Appearance = appearance11;
			this.ultraLabel3.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel3.Location = new System.Drawing.Point(456, 12);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(73, 18);
			this.ultraLabel3.TabIndex = 10;
			this.ultraLabel3.Text = "SSN Field";
			this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel3, "SSN Field");
			// 
			// cboFileNameExt
			// 
			appearance12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
			this.cboFileNameExt.Appearance = appearance12;
			this.cboFileNameExt.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			valueListItem14.DataValue = "None";
			valueListItem14.DisplayText = VelriRex.Languages.LanguageLoader.GetText("String_None");
			valueListItem15.DataValue = "BMP";
			valueListItem15.DisplayText = "BMP";
			valueListItem16.DataValue = "JPG";
			valueListItem16.DisplayText = "JPG";
			valueListItem17.DataValue = "PNG";
			valueListItem17.DisplayText = "PNG";
			this.cboFileNameExt.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem14,
            valueListItem15,
            valueListItem16,
            valueListItem17});
			this.cboFileNameExt.Location = new System.Drawing.Point(131, 39);
			this.cboFileNameExt.Name = "cboFileNameExt";
			this.cboFileNameExt.Size = new System.Drawing.Size(102, 21);
			this.cboFileNameExt.TabIndex = 7;
			this.cboFileNameExt.SelectedItem = valueListItem14;
			this.fieldSecurityComponent.SetSecurityKey(this.cboFileNameExt, "File Name Ext");
			// 
			// ultraLabel4
			// 
			appearance13.BackColor = System.Drawing.SystemColors.Control;
			appearance13.BorderColor = System.Drawing.SystemColors.Control;
			this.ultraLabel4.Appearance = appearance13;
			this.ultraLabel4.BackColorInternal = System.Drawing.Color.White;
			this.ultraLabel4.Location = new System.Drawing.Point(5, 39);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(125, 21);
			this.ultraLabel4.TabIndex = 8;
			this.ultraLabel4.Text = "File Name Ext:";
			this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel4, "File Name Ext");
			// 
			// btnSourceDirectory
			// 
			this.btnSourceDirectory.Location = new System.Drawing.Point(6, 7);
			this.btnSourceDirectory.Name = "btnSourceDirectory";
			this.btnSourceDirectory.Size = new System.Drawing.Size(115, 26);
			this.btnSourceDirectory.TabIndex = 5;
			this.btnSourceDirectory.Text = "Source Directory";
			this.btnSourceDirectory.Click += new System.EventHandler(this.btnSourceDirectory_Click);
			this.fieldSecurityComponent.SetSecurityKey(this.btnSourceDirectory, "Source Directory");
			// 
			// lblSourceDirectory
			// 
			appearance14.BackColor = System.Drawing.SystemColors.Control;
			appearance14.TextHAlignAsString = "Left";
			appearance14.TextVAlignAsString = "Middle";
			this.lblSourceDirectory.Appearance = appearance14;
			this.lblSourceDirectory.BackColorInternal = System.Drawing.Color.White;
			this.lblSourceDirectory.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.InsetSoft;
			this.lblSourceDirectory.Location = new System.Drawing.Point(131, 11);
			this.lblSourceDirectory.Name = "lblSourceDirectory";
			this.lblSourceDirectory.Size = new System.Drawing.Size(310, 20);
			this.lblSourceDirectory.TabIndex = 2;
			// 
			// tcGeneral
			// 
			this.tcGeneral.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tcGeneral.Controls.Add(this.tcExportPhotos);
			this.tcGeneral.Controls.Add(this.tcConvertPhotos);
			this.tcGeneral.Controls.Add(this.tcImportPhotos);
			this.tcGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcGeneral.Location = new System.Drawing.Point(6, 9);
			this.tcGeneral.Name = "tcGeneral";
			this.tcGeneral.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tcGeneral.Size = new System.Drawing.Size(715, 126);
			this.tcGeneral.TabIndex = 0;
			ultraTab1.TabPage = this.tcExportPhotos;
			ultraTab1.Text = "Export Photos";
			ultraTab2.TabPage = this.tcConvertPhotos;
			ultraTab2.Text = "Convert Photos";
			ultraTab3.TabPage = this.tcImportPhotos;
			ultraTab3.Text = "Import Photos";
			this.tcGeneral.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(711, 100);
			// 
			// ImportPhotoUtilityParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(727, 187);
			this.Name = "ImportPhotoUtilityParameter";
			this.ShowInTaskbar = true;
			this.Text = "ImportPhotoUtilityParameter";
			this.Load += new System.EventHandler(this.ImportPhotoUtilityParameter_Load);
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
			this.gboBaseReport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.tcExportPhotos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboDateRange)).EndInit();
			this.gboDateRange.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optOutputFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtExportFromDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboImageType)).EndInit();
			this.tcConvertPhotos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ultraGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinImageSaveQuality)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboImageWriteRes)).EndInit();
			this.tcImportPhotos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			this.ultraGroupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboSSNField)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboFileNameExt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tcGeneral)).EndInit();
			this.tcGeneral.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        private System.ComponentModel.IContainer components = null;
        private UltraTabControl tcGeneral;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl tcExportPhotos;
        private UltraTabPageControl tcConvertPhotos;
        private UltraTabPageControl tcImportPhotos;
        private UltraGroupBox ultraGroupBox1;
        private UltraButton btnSaveDirectory;
        private UltraLabel lblSaveDirectory;
        private UltraDateTimeEditor dtExportFromDate;
        private UltraComboEditor cboImageType;
        private UltraLabel lblDeviceType;
        private UltraLabel lblToDate;
        private UltraGroupBox gboDateRange;
        private UltraOptionSet optOutputFile;
        private UltraGroupBox ultraGroupBox2;
        private UltraComboEditor cboImageWriteRes;
        private UltraLabel ultraLabel1;
        private UltraLabel ultraLabel2;
        private System.Windows.Forms.NumericUpDown spinImageSaveQuality;
        private UltraGroupBox ultraGroupBox3;
        private UltraComboEditor cboFileNameExt;
        private UltraLabel ultraLabel4;
        private UltraButton btnSourceDirectory;
        private UltraLabel lblSourceDirectory;
        private UltraComboEditor cboSSNField;
        private UltraLabel ultraLabel3;
        private UltraTextEditor ultraTextEditor1;

    }
}
