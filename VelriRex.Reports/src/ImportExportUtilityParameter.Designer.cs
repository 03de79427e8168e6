namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter
    {
        #region " RESOURCE FILE, DEFINE RESOURCE "

        private void InitializeComponentPart7()
        {
            this.tlpCustom.Controls.Add(this.txtUserField4, 2, 4);
            this.tlpCustom.Controls.Add(this.txtUserField5, 2, 5);
            this.tlpCustom.Controls.Add(this.txtUserField6, 2, 6);
            this.tlpCustom.Controls.Add(this.txtUserField7, 2, 7);
            this.tlpCustom.Controls.Add(this.txtUserField8, 2, 8);
            this.tlpCustom.Controls.Add(this.txtUserField10, 2, 10);
            this.tlpCustom.Controls.Add(this.txtUserField9, 2, 9);
            this.tlpCustom.Controls.Add(this.txtUserField11, 2, 11);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID1, 0, 1);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID2, 0, 2);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID3, 0, 3);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID4, 0, 4);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID5, 0, 5);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID7, 0, 7);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID8, 0, 8);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID9, 0, 9);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID10, 0, 10);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID11, 0, 11);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID12, 0, 12);
            this.tlpCustom.Controls.Add(this.txtUserField12, 2, 12);
            this.tlpCustom.Controls.Add(this.cboFieldUserFieldID6, 0, 6);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue12, 1, 12);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue11, 1, 11);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue10, 1, 10);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue9, 1, 9);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue8, 1, 8);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue7, 1, 7);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue6, 1, 6);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue5, 1, 5);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue4, 1, 4);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue3, 1, 3);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue2, 1, 2);
            this.tlpCustom.Controls.Add(this.seColumnUserFieldValue1, 1, 1);
            this.tlpCustom.Location = new System.Drawing.Point(2, 1);
            this.tlpCustom.Name = "tlpCustom";
            this.tlpCustom.RowCount = 14;
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpCustom.Size = new System.Drawing.Size(717, 359);
            this.tlpCustom.TabIndex = 11;
            // 
            // btnItem5
            // 
            this.btnItem5.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.btnItem5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnItem5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem5.Location = new System.Drawing.Point(3, 3);
            this.btnItem5.Name = "btnItem5";
            this.btnItem5.ShowFocusRect = false;
            this.btnItem5.ShowOutline = false;
            this.btnItem5.Size = new System.Drawing.Size(174, 19);
            this.btnItem5.TabIndex = 36;
            this.btnItem5.Text = "Field";
            this.btnItem5.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnItem5.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnInclude5
            // 
            this.btnInclude5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInclude5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInclude5.Location = new System.Drawing.Point(183, 3);
            this.btnInclude5.Name = "btnInclude5";
            this.btnInclude5.ShowFocusRect = false;
            this.btnInclude5.ShowOutline = false;
            this.btnInclude5.Size = new System.Drawing.Size(76, 19);
            this.btnInclude5.TabIndex = 37;
            this.btnInclude5.Text = "Column";
            this.btnInclude5.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude5.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnValueToBeSet5
            // 
            this.btnValueToBeSet5.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.btnValueToBeSet5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnValueToBeSet5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValueToBeSet5.Location = new System.Drawing.Point(265, 3);
            this.btnValueToBeSet5.Name = "btnValueToBeSet5";
            this.btnValueToBeSet5.ShowFocusRect = false;
            this.btnValueToBeSet5.ShowOutline = false;
            this.btnValueToBeSet5.Size = new System.Drawing.Size(451, 19);
            this.btnValueToBeSet5.TabIndex = 38;
            this.btnValueToBeSet5.Text = "Default Value";
            this.btnValueToBeSet5.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnValueToBeSet5.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUserField1
            // 
            this.txtUserField1.Location = new System.Drawing.Point(265, 28);
            this.txtUserField1.MaxLength = 0;
            this.txtUserField1.Name = "txtUserField1";
            this.txtUserField1.Size = new System.Drawing.Size(221, 21);
            this.txtUserField1.TabIndex = 525;
            // 
            // txtUserField2
            // 
            this.txtUserField2.Location = new System.Drawing.Point(265, 53);
            this.txtUserField2.MaxLength = 0;
            this.txtUserField2.Name = "txtUserField2";
            this.txtUserField2.Size = new System.Drawing.Size(221, 21);
            this.txtUserField2.TabIndex = 526;
            // 
            // txtUserField3
            // 
            this.txtUserField3.Location = new System.Drawing.Point(265, 78);
            this.txtUserField3.MaxLength = 0;
            this.txtUserField3.Name = "txtUserField3";
            this.txtUserField3.Size = new System.Drawing.Size(221, 21);
            this.txtUserField3.TabIndex = 527;
            // 
            // txtUserField4
            // 
            this.txtUserField4.Location = new System.Drawing.Point(265, 103);
            this.txtUserField4.MaxLength = 0;
            this.txtUserField4.Name = "txtUserField4";
            this.txtUserField4.Size = new System.Drawing.Size(221, 21);
            this.txtUserField4.TabIndex = 528;
            // 
            // txtUserField5
            // 
            this.txtUserField5.Location = new System.Drawing.Point(265, 128);
            this.txtUserField5.MaxLength = 0;
            this.txtUserField5.Name = "txtUserField5";
            this.txtUserField5.Size = new System.Drawing.Size(221, 21);
            this.txtUserField5.TabIndex = 529;
            // 
            // txtUserField6
            // 
            this.txtUserField6.Location = new System.Drawing.Point(265, 153);
            this.txtUserField6.MaxLength = 0;
            this.txtUserField6.Name = "txtUserField6";
            this.txtUserField6.Size = new System.Drawing.Size(221, 21);
            this.txtUserField6.TabIndex = 530;
            // 
            // txtUserField7
            // 
            this.txtUserField7.Location = new System.Drawing.Point(265, 178);
            this.txtUserField7.MaxLength = 0;
            this.txtUserField7.Name = "txtUserField7";
            this.txtUserField7.Size = new System.Drawing.Size(221, 21);
            this.txtUserField7.TabIndex = 531;
            // 
            // txtUserField8
            // 
            this.txtUserField8.Location = new System.Drawing.Point(265, 203);
            this.txtUserField8.MaxLength = 0;
            this.txtUserField8.Name = "txtUserField8";
            this.txtUserField8.Size = new System.Drawing.Size(221, 21);
            this.txtUserField8.TabIndex = 532;
            // 
            // txtUserField10
            // 
            this.txtUserField10.Location = new System.Drawing.Point(265, 253);
            this.txtUserField10.MaxLength = 0;
            this.txtUserField10.Name = "txtUserField10";
            this.txtUserField10.Size = new System.Drawing.Size(221, 21);
            this.txtUserField10.TabIndex = 534;
            // 
            // txtUserField9
            // 
            this.txtUserField9.Location = new System.Drawing.Point(265, 228);
            this.txtUserField9.MaxLength = 0;
            this.txtUserField9.Name = "txtUserField9";
            this.txtUserField9.Size = new System.Drawing.Size(221, 21);
            this.txtUserField9.TabIndex = 533;
            // 
            // txtUserField11
            // 
            this.txtUserField11.Location = new System.Drawing.Point(265, 278);
            this.txtUserField11.MaxLength = 0;
            this.txtUserField11.Name = "txtUserField11";
            this.txtUserField11.Size = new System.Drawing.Size(221, 21);
            this.txtUserField11.TabIndex = 535;
            // 
            // cboFieldUserFieldID1
            // 
            this.cboFieldUserFieldID1.CustomPartitioning = false;
            this.cboFieldUserFieldID1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID1.DtLookup = null;
            this.cboFieldUserFieldID1.IncCount = false;
            this.cboFieldUserFieldID1.Location = new System.Drawing.Point(3, 28);
            this.cboFieldUserFieldID1.LookUpQuery = null;
            this.cboFieldUserFieldID1.Name = "cboFieldUserFieldID1";
            this.cboFieldUserFieldID1.NoCaching = false;
            this.cboFieldUserFieldID1.PageSize = 10;
            this.cboFieldUserFieldID1.ParamList = null;
            this.cboFieldUserFieldID1.ParamWhereString = null;
            this.cboFieldUserFieldID1.SetInLoading = null;
            this.cboFieldUserFieldID1.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID1.TabIndex = 540;
            // 
            // cboFieldUserFieldID2
            // 
            this.cboFieldUserFieldID2.CustomPartitioning = false;
            this.cboFieldUserFieldID2.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID2.DtLookup = null;
            this.cboFieldUserFieldID2.IncCount = false;
            this.cboFieldUserFieldID2.Location = new System.Drawing.Point(3, 53);
            this.cboFieldUserFieldID2.LookUpQuery = null;
            this.cboFieldUserFieldID2.Name = "cboFieldUserFieldID2";
            this.cboFieldUserFieldID2.NoCaching = false;
            this.cboFieldUserFieldID2.PageSize = 10;
            this.cboFieldUserFieldID2.ParamList = null;
            this.cboFieldUserFieldID2.ParamWhereString = null;
            this.cboFieldUserFieldID2.SetInLoading = null;
            this.cboFieldUserFieldID2.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID2.TabIndex = 541;
            // 
            // cboFieldUserFieldID3
            // 
            this.cboFieldUserFieldID3.CustomPartitioning = false;
            this.cboFieldUserFieldID3.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID3.DtLookup = null;
            this.cboFieldUserFieldID3.IncCount = false;
            this.cboFieldUserFieldID3.Location = new System.Drawing.Point(3, 78);
            this.cboFieldUserFieldID3.LookUpQuery = null;
            this.cboFieldUserFieldID3.Name = "cboFieldUserFieldID3";
            this.cboFieldUserFieldID3.NoCaching = false;
            this.cboFieldUserFieldID3.PageSize = 10;
            this.cboFieldUserFieldID3.ParamList = null;
            this.cboFieldUserFieldID3.ParamWhereString = null;
            this.cboFieldUserFieldID3.SetInLoading = null;
            this.cboFieldUserFieldID3.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID3.TabIndex = 542;
            // 
            // cboFieldUserFieldID4
            // 
            this.cboFieldUserFieldID4.CustomPartitioning = false;
            this.cboFieldUserFieldID4.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID4.DtLookup = null;
            this.cboFieldUserFieldID4.IncCount = false;
            this.cboFieldUserFieldID4.Location = new System.Drawing.Point(3, 103);
            this.cboFieldUserFieldID4.LookUpQuery = null;
            this.cboFieldUserFieldID4.Name = "cboFieldUserFieldID4";
            this.cboFieldUserFieldID4.NoCaching = false;
            this.cboFieldUserFieldID4.PageSize = 10;
            this.cboFieldUserFieldID4.ParamList = null;
            this.cboFieldUserFieldID4.ParamWhereString = null;
            this.cboFieldUserFieldID4.SetInLoading = null;
            this.cboFieldUserFieldID4.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID4.TabIndex = 543;
            // 
            // cboFieldUserFieldID5
            // 
            this.cboFieldUserFieldID5.CustomPartitioning = false;
            this.cboFieldUserFieldID5.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID5.DtLookup = null;
            this.cboFieldUserFieldID5.IncCount = false;
            this.cboFieldUserFieldID5.Location = new System.Drawing.Point(3, 128);
            this.cboFieldUserFieldID5.LookUpQuery = null;
            this.cboFieldUserFieldID5.Name = "cboFieldUserFieldID5";
            this.cboFieldUserFieldID5.NoCaching = false;
            this.cboFieldUserFieldID5.PageSize = 10;
            this.cboFieldUserFieldID5.ParamList = null;
            this.cboFieldUserFieldID5.ParamWhereString = null;
            this.cboFieldUserFieldID5.SetInLoading = null;
            this.cboFieldUserFieldID5.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID5.TabIndex = 544;
            // 
            // cboFieldUserFieldID7
            // 
            this.cboFieldUserFieldID7.CustomPartitioning = false;
            this.cboFieldUserFieldID7.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID7.DtLookup = null;
            this.cboFieldUserFieldID7.IncCount = false;
            this.cboFieldUserFieldID7.Location = new System.Drawing.Point(3, 178);
            this.cboFieldUserFieldID7.LookUpQuery = null;
            this.cboFieldUserFieldID7.Name = "cboFieldUserFieldID7";
            this.cboFieldUserFieldID7.NoCaching = false;
            this.cboFieldUserFieldID7.PageSize = 10;
            this.cboFieldUserFieldID7.ParamList = null;
            this.cboFieldUserFieldID7.ParamWhereString = null;
            this.cboFieldUserFieldID7.SetInLoading = null;
            this.cboFieldUserFieldID7.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID7.TabIndex = 546;
            // 
            // cboFieldUserFieldID8
            // 
            this.cboFieldUserFieldID8.CustomPartitioning = false;
            this.cboFieldUserFieldID8.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID8.DtLookup = null;
            this.cboFieldUserFieldID8.IncCount = false;
            this.cboFieldUserFieldID8.Location = new System.Drawing.Point(3, 203);
            this.cboFieldUserFieldID8.LookUpQuery = null;
            this.cboFieldUserFieldID8.Name = "cboFieldUserFieldID8";
            this.cboFieldUserFieldID8.NoCaching = false;
            this.cboFieldUserFieldID8.PageSize = 10;
            this.cboFieldUserFieldID8.ParamList = null;
            this.cboFieldUserFieldID8.ParamWhereString = null;
            this.cboFieldUserFieldID8.SetInLoading = null;
            this.cboFieldUserFieldID8.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID8.TabIndex = 547;
            // 
            // cboFieldUserFieldID9
            // 
            this.cboFieldUserFieldID9.CustomPartitioning = false;
            this.cboFieldUserFieldID9.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID9.DtLookup = null;
            this.cboFieldUserFieldID9.IncCount = false;
            this.cboFieldUserFieldID9.Location = new System.Drawing.Point(3, 228);
            this.cboFieldUserFieldID9.LookUpQuery = null;
            this.cboFieldUserFieldID9.Name = "cboFieldUserFieldID9";
            this.cboFieldUserFieldID9.NoCaching = false;
            this.cboFieldUserFieldID9.PageSize = 10;
            this.cboFieldUserFieldID9.ParamList = null;
            this.cboFieldUserFieldID9.ParamWhereString = null;
            this.cboFieldUserFieldID9.SetInLoading = null;
            this.cboFieldUserFieldID9.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID9.TabIndex = 548;
            // 
            // cboFieldUserFieldID10
            // 
            this.cboFieldUserFieldID10.CustomPartitioning = false;
            this.cboFieldUserFieldID10.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID10.DtLookup = null;
            this.cboFieldUserFieldID10.IncCount = false;
            this.cboFieldUserFieldID10.Location = new System.Drawing.Point(3, 253);
            this.cboFieldUserFieldID10.LookUpQuery = null;
            this.cboFieldUserFieldID10.Name = "cboFieldUserFieldID10";
            this.cboFieldUserFieldID10.NoCaching = false;
            this.cboFieldUserFieldID10.PageSize = 10;
            this.cboFieldUserFieldID10.ParamList = null;
            this.cboFieldUserFieldID10.ParamWhereString = null;
            this.cboFieldUserFieldID10.SetInLoading = null;
            this.cboFieldUserFieldID10.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID10.TabIndex = 549;
            // 
            // cboFieldUserFieldID11
            // 
            this.cboFieldUserFieldID11.CustomPartitioning = false;
            this.cboFieldUserFieldID11.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID11.DtLookup = null;
            this.cboFieldUserFieldID11.IncCount = false;
            this.cboFieldUserFieldID11.Location = new System.Drawing.Point(3, 278);
            this.cboFieldUserFieldID11.LookUpQuery = null;
            this.cboFieldUserFieldID11.Name = "cboFieldUserFieldID11";
            this.cboFieldUserFieldID11.NoCaching = false;
            this.cboFieldUserFieldID11.PageSize = 10;
            this.cboFieldUserFieldID11.ParamList = null;
            this.cboFieldUserFieldID11.ParamWhereString = null;
            this.cboFieldUserFieldID11.SetInLoading = null;
            this.cboFieldUserFieldID11.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID11.TabIndex = 550;
            // 
            // cboFieldUserFieldID12
            // 
            this.cboFieldUserFieldID12.CustomPartitioning = false;
            this.cboFieldUserFieldID12.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID12.DtLookup = null;
            this.cboFieldUserFieldID12.IncCount = false;
            this.cboFieldUserFieldID12.Location = new System.Drawing.Point(3, 303);
            this.cboFieldUserFieldID12.LookUpQuery = null;
            this.cboFieldUserFieldID12.Name = "cboFieldUserFieldID12";
            this.cboFieldUserFieldID12.NoCaching = false;
            this.cboFieldUserFieldID12.PageSize = 10;
            this.cboFieldUserFieldID12.ParamList = null;
            this.cboFieldUserFieldID12.ParamWhereString = null;
            this.cboFieldUserFieldID12.SetInLoading = null;
            this.cboFieldUserFieldID12.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID12.TabIndex = 551;
            // 
            // txtUserField12
            // 
            this.txtUserField12.Location = new System.Drawing.Point(265, 303);
            this.txtUserField12.MaxLength = 0;
            this.txtUserField12.Name = "txtUserField12";
            this.txtUserField12.Size = new System.Drawing.Size(221, 21);
            this.txtUserField12.TabIndex = 536;
            // 
            // cboFieldUserFieldID6
            // 
            this.cboFieldUserFieldID6.CustomPartitioning = false;
            this.cboFieldUserFieldID6.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboFieldUserFieldID6.DtLookup = null;
            this.cboFieldUserFieldID6.IncCount = false;
            this.cboFieldUserFieldID6.Location = new System.Drawing.Point(3, 153);
            this.cboFieldUserFieldID6.LookUpQuery = null;
            this.cboFieldUserFieldID6.Name = "cboFieldUserFieldID6";
            this.cboFieldUserFieldID6.NoCaching = false;
            this.cboFieldUserFieldID6.PageSize = 10;
            this.cboFieldUserFieldID6.ParamList = null;
            this.cboFieldUserFieldID6.ParamWhereString = null;
            this.cboFieldUserFieldID6.SetInLoading = null;
            this.cboFieldUserFieldID6.Size = new System.Drawing.Size(174, 21);
            this.cboFieldUserFieldID6.TabIndex = 545;
            // 
            // seColumnUserFieldValue12
            // 
            this.seColumnUserFieldValue12.Location = new System.Drawing.Point(183, 303);
            this.seColumnUserFieldValue12.MaxValue = 119;
            this.seColumnUserFieldValue12.MinValue = 1;
            this.seColumnUserFieldValue12.Name = "seColumnUserFieldValue12";
            this.seColumnUserFieldValue12.Nullable = true;
            this.seColumnUserFieldValue12.PromptChar = ' ';
            this.seColumnUserFieldValue12.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue12.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue12.TabIndex = 521;
            this.seColumnUserFieldValue12.Value = 1;
            // 
            // seColumnUserFieldValue11
            // 
            this.seColumnUserFieldValue11.Location = new System.Drawing.Point(183, 278);
            this.seColumnUserFieldValue11.MaxValue = 119;
            this.seColumnUserFieldValue11.MinValue = 1;
            this.seColumnUserFieldValue11.Name = "seColumnUserFieldValue11";
            this.seColumnUserFieldValue11.Nullable = true;
            this.seColumnUserFieldValue11.PromptChar = ' ';
            this.seColumnUserFieldValue11.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue11.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue11.TabIndex = 520;
            this.seColumnUserFieldValue11.Value = 1;
            // 
            // seColumnUserFieldValue10
            // 
            this.seColumnUserFieldValue10.Location = new System.Drawing.Point(183, 253);
            this.seColumnUserFieldValue10.MaxValue = 119;
            this.seColumnUserFieldValue10.MinValue = 1;
            this.seColumnUserFieldValue10.Name = "seColumnUserFieldValue10";
            this.seColumnUserFieldValue10.Nullable = true;
            this.seColumnUserFieldValue10.PromptChar = ' ';
            this.seColumnUserFieldValue10.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue10.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue10.TabIndex = 519;
            this.seColumnUserFieldValue10.Value = 1;
            // 
            // seColumnUserFieldValue9
            // 
            this.seColumnUserFieldValue9.Location = new System.Drawing.Point(183, 228);
            this.seColumnUserFieldValue9.MaxValue = 119;
            this.seColumnUserFieldValue9.MinValue = 1;
            this.seColumnUserFieldValue9.Name = "seColumnUserFieldValue9";
            this.seColumnUserFieldValue9.Nullable = true;
            this.seColumnUserFieldValue9.PromptChar = ' ';
            this.seColumnUserFieldValue9.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue9.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue9.TabIndex = 518;
            this.seColumnUserFieldValue9.Value = 1;
            // 
            // seColumnUserFieldValue8
            // 
            this.seColumnUserFieldValue8.Location = new System.Drawing.Point(183, 203);
            this.seColumnUserFieldValue8.MaxValue = 119;
            this.seColumnUserFieldValue8.MinValue = 1;
            this.seColumnUserFieldValue8.Name = "seColumnUserFieldValue8";
            this.seColumnUserFieldValue8.Nullable = true;
            this.seColumnUserFieldValue8.PromptChar = ' ';
            this.seColumnUserFieldValue8.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue8.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue8.TabIndex = 517;
            this.seColumnUserFieldValue8.Value = 1;
            // 
            // seColumnUserFieldValue7
            // 
            this.seColumnUserFieldValue7.Location = new System.Drawing.Point(183, 178);
            this.seColumnUserFieldValue7.MaxValue = 119;
            this.seColumnUserFieldValue7.MinValue = 1;
            this.seColumnUserFieldValue7.Name = "seColumnUserFieldValue7";
            this.seColumnUserFieldValue7.Nullable = true;
            this.seColumnUserFieldValue7.PromptChar = ' ';
            this.seColumnUserFieldValue7.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue7.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue7.TabIndex = 516;
            this.seColumnUserFieldValue7.Value = 1;
            // 
            // seColumnUserFieldValue6
            // 
            this.seColumnUserFieldValue6.Location = new System.Drawing.Point(183, 153);
            this.seColumnUserFieldValue6.MaxValue = 119;
            this.seColumnUserFieldValue6.MinValue = 1;
            this.seColumnUserFieldValue6.Name = "seColumnUserFieldValue6";
            this.seColumnUserFieldValue6.Nullable = true;
            this.seColumnUserFieldValue6.PromptChar = ' ';
            this.seColumnUserFieldValue6.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue6.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue6.TabIndex = 515;
            this.seColumnUserFieldValue6.Value = 1;
            // 
            // seColumnUserFieldValue5
            // 
            this.seColumnUserFieldValue5.Location = new System.Drawing.Point(183, 128);
            this.seColumnUserFieldValue5.MaxValue = 119;
            this.seColumnUserFieldValue5.MinValue = 1;
            this.seColumnUserFieldValue5.Name = "seColumnUserFieldValue5";
            this.seColumnUserFieldValue5.Nullable = true;
            this.seColumnUserFieldValue5.PromptChar = ' ';
            this.seColumnUserFieldValue5.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue5.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue5.TabIndex = 514;
            this.seColumnUserFieldValue5.Value = 1;
            // 
            // seColumnUserFieldValue4
            // 
            this.seColumnUserFieldValue4.Location = new System.Drawing.Point(183, 103);
            this.seColumnUserFieldValue4.MaxValue = 119;
            this.seColumnUserFieldValue4.MinValue = 1;
            this.seColumnUserFieldValue4.Name = "seColumnUserFieldValue4";
            this.seColumnUserFieldValue4.Nullable = true;
            this.seColumnUserFieldValue4.PromptChar = ' ';
            this.seColumnUserFieldValue4.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue4.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue4.TabIndex = 513;
            this.seColumnUserFieldValue4.Value = 1;
            // 
            // seColumnUserFieldValue3
            // 
            this.seColumnUserFieldValue3.Location = new System.Drawing.Point(183, 78);
            this.seColumnUserFieldValue3.MaxValue = 119;
            this.seColumnUserFieldValue3.MinValue = 1;
            this.seColumnUserFieldValue3.Name = "seColumnUserFieldValue3";
            this.seColumnUserFieldValue3.Nullable = true;
            this.seColumnUserFieldValue3.PromptChar = ' ';
            this.seColumnUserFieldValue3.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue3.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue3.TabIndex = 512;
            this.seColumnUserFieldValue3.Value = 1;
            // 
            // seColumnUserFieldValue2
            // 
            this.seColumnUserFieldValue2.Location = new System.Drawing.Point(183, 53);
            this.seColumnUserFieldValue2.MaxValue = 119;
            this.seColumnUserFieldValue2.MinValue = 1;
            this.seColumnUserFieldValue2.Name = "seColumnUserFieldValue2";
            this.seColumnUserFieldValue2.Nullable = true;
            this.seColumnUserFieldValue2.PromptChar = ' ';
            this.seColumnUserFieldValue2.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue2.TabIndex = 511;
            this.seColumnUserFieldValue2.Value = 1;
            // 
            // seColumnUserFieldValue1
            // 
            this.seColumnUserFieldValue1.Location = new System.Drawing.Point(183, 28);
            this.seColumnUserFieldValue1.MaxValue = 119;
            this.seColumnUserFieldValue1.MinValue = 1;
            this.seColumnUserFieldValue1.Name = "seColumnUserFieldValue1";
            this.seColumnUserFieldValue1.Nullable = true;
            this.seColumnUserFieldValue1.PromptChar = ' ';
            this.seColumnUserFieldValue1.Size = new System.Drawing.Size(76, 21);
            this.seColumnUserFieldValue1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seColumnUserFieldValue1.TabIndex = 510;
            this.seColumnUserFieldValue1.Value = 1;
            // 
            // tpCommon
            // 
            this.tpCommon.Controls.Add(this.btnViewReport);
            this.tpCommon.Controls.Add(this.gboSelectDevice);
            this.tpCommon.Controls.Add(this.gboDateRange);
            this.tpCommon.Location = new System.Drawing.Point(1, 20);
            this.tpCommon.Name = "tpCommon";
            this.tpCommon.Size = new System.Drawing.Size(718, 202);
            // 
            // btnViewReport
            // 
            this.btnViewReport.Location = new System.Drawing.Point(198, 134);
            this.btnViewReport.Name = "btnViewReport";
            this.fieldSecurityComponent.SetSecurityKey(this.btnViewReport, "View Report");
            this.btnViewReport.Size = new System.Drawing.Size(115, 59);
            this.btnViewReport.TabIndex = 6;
            this.btnViewReport.Text = "View Report";
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // gboSelectDevice
            // 
            this.gboSelectDevice.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.gboSelectDevice.Controls.Add(this.pnlDeviceList);
            this.gboSelectDevice.Controls.Add(this.lblName);
            this.gboSelectDevice.Controls.Add(this.cboDeviceType);
            this.gboSelectDevice.Controls.Add(this.lblDeviceType);
            this.gboSelectDevice.Location = new System.Drawing.Point(335, 13);
            this.gboSelectDevice.Name = "gboSelectDevice";
            this.fieldSecurityComponent.SetSecurityKey(this.gboSelectDevice, "Select Device");
            this.gboSelectDevice.Size = new System.Drawing.Size(380, 180);
            this.gboSelectDevice.TabIndex = 2;
            this.gboSelectDevice.Text = "Select Device";
            // 
            // pnlDeviceList
            // 
            this.pnlDeviceList.AutoScroll = true;
            this.pnlDeviceList.BackColor = System.Drawing.SystemColors.Control;
            this.pnlDeviceList.Controls.Add(this.clbDevice);
            this.pnlDeviceList.Location = new System.Drawing.Point(79, 49);
            this.pnlDeviceList.Name = "pnlDeviceList";
            this.pnlDeviceList.Size = new System.Drawing.Size(295, 126);
            this.pnlDeviceList.TabIndex = 3;
            // 
            // clbDevice
            // 
            this.clbDevice.BackColor = System.Drawing.SystemColors.Control;
            this.clbDevice.CheckOnClick = true;
            this.clbDevice.FormattingEnabled = true;
            this.clbDevice.Location = new System.Drawing.Point(3, 3);
            this.clbDevice.Name = "clbDevice";
            this.clbDevice.Size = new System.Drawing.Size(284, 109);
            this.clbDevice.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.lblName.Appearance.TextHAlignAsString = "Right";
            this.lblName.BackColorInternal = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(5, 49);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(70, 23);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name: ";
            // 
            // cboDeviceType
            // 
            this.cboDeviceType.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.cboDeviceType.Location = new System.Drawing.Point(82, 22);
            this.cboDeviceType.Name = "cboDeviceType";
            this.cboDeviceType.Size = new System.Drawing.Size(233, 21);
            this.cboDeviceType.TabIndex = 1;
            this.cboDeviceType.SelectionChangeCommitted += new System.EventHandler(this.cboDeviceType_SelectedIndexChanged);
            // 
            // lblDeviceType
            // 
            this.lblDeviceType.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.lblDeviceType.Appearance.TextHAlignAsString = "Right";
            this.lblDeviceType.BackColorInternal = System.Drawing.Color.White;
            this.lblDeviceType.Location = new System.Drawing.Point(5, 21);
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.Size = new System.Drawing.Size(70, 23);
            this.lblDeviceType.TabIndex = 0;
            this.lblDeviceType.Text = "Device Type: ";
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
            this.fieldSecurityComponent.SetSecurityKey(this.gboDateRange, "Date Range");
            this.gboDateRange.Size = new System.Drawing.Size(318, 110);
            this.gboDateRange.TabIndex = 0;
            this.gboDateRange.Text = "Date Range";
            // 
            // chkContiguous
            // 
            this.chkContiguous.Appearance.BackColor = System.Drawing.SystemColors.Control;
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
            this.lblToHour.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.lblToHour.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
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
            this.lblHour.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.lblHour.BackColorInternal = System.Drawing.Color.White;
            this.lblHour.Location = new System.Drawing.Point(6, 52);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(105, 23);
            this.lblHour.TabIndex = 4;
            this.lblHour.Text = "Between Hours: ";
            // 
            // dateTo
            // 
            this.dateTo.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.dateTo.DateTime = new System.DateTime(2006, 6, 14, 0, 0, 0, 0);
            this.dateTo.Location = new System.Drawing.Point(208, 22);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(104, 21);
            this.dateTo.TabIndex = 3;
            this.dateTo.Value = new System.DateTime(2006, 6, 14, 0, 0, 0, 0);
            // 
            // lblToDate
            // 
            this.lblToDate.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.lblToDate.Appearance.BorderColor = System.Drawing.SystemColors.Control;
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
            this.lblDate.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.lblDate.BackColorInternal = System.Drawing.Color.White;
            this.lblDate.Location = new System.Drawing.Point(7, 25);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(35, 17);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Date: ";
            // 
            // tpReportSetup
            // 
            this.tpReportSetup.Controls.Add(this._ucReportStructure);
            this.tpReportSetup.Location = new System.Drawing.Point(-10000, -10000);
            this.tpReportSetup.Name = "tpReportSetup";
            this.tpReportSetup.Size = new System.Drawing.Size(718, 202);
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(123, 55);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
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
            this.tpDatabaseSetup.Size = new System.Drawing.Size(718, 202);
            // 
            // lblEventsDatabaseName
            // 
            this.lblEventsDatabaseName.Appearance.TextHAlignAsString = "Right";
            this.lblEventsDatabaseName.Location = new System.Drawing.Point(309, 86);
            this.lblEventsDatabaseName.Name = "lblEventsDatabaseName";
            this.lblEventsDatabaseName.Size = new System.Drawing.Size(185, 23);
            this.lblEventsDatabaseName.TabIndex = 8;
            this.lblEventsDatabaseName.Text = "Events Database Name: ";
            // 
            // cboEventDBName
            // 
            this.cboEventDBName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.cboEventDBName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboEventDBName.Location = new System.Drawing.Point(500, 88);
            this.cboEventDBName.Name = "cboEventDBName";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventDBName, "Event Database Name");
            this.cboEventDBName.Size = new System.Drawing.Size(144, 21);
            this.cboEventDBName.TabIndex = 7;
            // 
            // cboDatabaseName
            // 
            this.cboDatabaseName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.cboDatabaseName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboDatabaseName.Location = new System.Drawing.Point(500, 61);
            this.cboDatabaseName.Name = "cboDatabaseName";
            this.fieldSecurityComponent.SetSecurityKey(this.cboDatabaseName, "Database Name");
            this.cboDatabaseName.Size = new System.Drawing.Size(144, 21);
            this.cboDatabaseName.TabIndex = 6;
            // 
            // lblDatabaseName
            // 
            this.lblDatabaseName.Appearance.TextHAlignAsString = "Right";
            this.lblDatabaseName.Location = new System.Drawing.Point(309, 64);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(185, 23);
            this.lblDatabaseName.TabIndex = 5;
            this.lblDatabaseName.Text = "Configuration Database Name: ";
            // 
            // cboServerName
            // 
            this.cboServerName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.cboServerName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboServerName.Location = new System.Drawing.Point(500, 29);
            this.cboServerName.Name = "cboServerName";
            this.fieldSecurityComponent.SetSecurityKey(this.cboServerName, "Server Name");
            this.cboServerName.Size = new System.Drawing.Size(144, 21);
            this.cboServerName.TabIndex = 4;
            this.cboServerName.ValueChanged += new System.EventHandler(this.cboServerName_ValueChanged);
            // 
            // lblArchiveServerName
            // 
            this.lblArchiveServerName.Appearance.TextHAlignAsString = "Right";
            this.lblArchiveServerName.Location = new System.Drawing.Point(309, 32);
            this.lblArchiveServerName.Name = "lblArchiveServerName";
            this.lblArchiveServerName.Size = new System.Drawing.Size(185, 23);
            this.lblArchiveServerName.TabIndex = 3;
            this.lblArchiveServerName.Text = "Archive Server Name:";
            // 
            // lblDatabaseSetup2
            // 
            this.lblDatabaseSetup2.Location = new System.Drawing.Point(15, 75);
            this.lblDatabaseSetup2.Name = "lblDatabaseSetup2";
            this.lblDatabaseSetup2.Size = new System.Drawing.Size(278, 14);
            this.lblDatabaseSetup2.TabIndex = 2;
            this.lblDatabaseSetup2.Text = "and the programmed data associated with the events.";
            // 
            // lblDatabaseSetup1
            // 
            this.lblDatabaseSetup1.Location = new System.Drawing.Point(15, 59);
            this.lblDatabaseSetup1.Name = "lblDatabaseSetup1";
            this.lblDatabaseSetup1.Size = new System.Drawing.Size(251, 17);
            this.lblDatabaseSetup1.TabIndex = 1;
        }

        #endregion
    }
}
