namespace VelriRex.Personnel
{
    public partial class BatchModifyView : System.Windows.Forms.Form
    {

        private void InitializeComponentPart6()
        {
                        this.chkYesCategory6.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory6.TabIndex = 22;
            this.chkYesCategory6.Text = "Yes";
            // 
            // chkCategory7
            // 
            this.chkCategory7.Location = new System.Drawing.Point(243, 328);
            this.chkCategory7.Name = "chkCategory7";
            this.chkCategory7.Size = new System.Drawing.Size(17, 19);
            this.chkCategory7.TabIndex = 25;
            // 
            // chkYesCategory7
            // 
            this.chkYesCategory7.Location = new System.Drawing.Point(183, 328);
            this.chkYesCategory7.Name = "chkYesCategory7";
            this.chkYesCategory7.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory7.TabIndex = 24;
            this.chkYesCategory7.Text = "Yes";
            // 
            // chkCategory8
            // 
            this.chkCategory8.Location = new System.Drawing.Point(243, 353);
            this.chkCategory8.Name = "chkCategory8";
            this.chkCategory8.Size = new System.Drawing.Size(17, 19);
            this.chkCategory8.TabIndex = 27;
            // 
            // chkYesCategory8
            // 
            this.chkYesCategory8.Location = new System.Drawing.Point(183, 353);
            this.chkYesCategory8.Name = "chkYesCategory8";
            this.chkYesCategory8.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory8.TabIndex = 26;
            this.chkYesCategory8.Text = "Yes";
            // 
            // chkCategory9
            // 
            this.chkCategory9.Location = new System.Drawing.Point(243, 378);
            this.chkCategory9.Name = "chkCategory9";
            this.chkCategory9.Size = new System.Drawing.Size(17, 19);
            this.chkCategory9.TabIndex = 29;
            // 
            // chkYesCategory9
            // 
            this.chkYesCategory9.Location = new System.Drawing.Point(183, 378);
            this.chkYesCategory9.Name = "chkYesCategory9";
            this.chkYesCategory9.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory9.TabIndex = 28;
            this.chkYesCategory9.Text = "Yes";
            // 
            // chkCategory10
            // 
            this.chkCategory10.Location = new System.Drawing.Point(243, 403);
            this.chkCategory10.Name = "chkCategory10";
            this.chkCategory10.Size = new System.Drawing.Size(17, 19);
            this.chkCategory10.TabIndex = 31;
            // 
            // chkYesCategory10
            // 
            this.chkYesCategory10.Location = new System.Drawing.Point(183, 403);
            this.chkYesCategory10.Name = "chkYesCategory10";
            this.chkYesCategory10.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory10.TabIndex = 30;
            this.chkYesCategory10.Text = "Yes";
            // 
            // chkCategory11
            // 
            this.chkCategory11.Location = new System.Drawing.Point(243, 428);
            this.chkCategory11.Name = "chkCategory11";
            this.chkCategory11.Size = new System.Drawing.Size(17, 19);
            this.chkCategory11.TabIndex = 33;
            // 
            // chkYesCategory11
            // 
            this.chkYesCategory11.Location = new System.Drawing.Point(183, 428);
            this.chkYesCategory11.Name = "chkYesCategory11";
            this.chkYesCategory11.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory11.TabIndex = 32;
            this.chkYesCategory11.Text = "Yes";
            // 
            // chkCategory12
            // 
            this.chkCategory12.Location = new System.Drawing.Point(243, 453);
            this.chkCategory12.Name = "chkCategory12";
            this.chkCategory12.Size = new System.Drawing.Size(17, 19);
            this.chkCategory12.TabIndex = 35;
            // 
            // chkYesCategory12
            // 
            this.chkYesCategory12.Location = new System.Drawing.Point(183, 453);
            this.chkYesCategory12.Name = "chkYesCategory12";
            this.chkYesCategory12.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory12.TabIndex = 34;
            this.chkYesCategory12.Text = "Yes";
            // 
            // chkCategory13
            // 
            this.chkCategory13.Location = new System.Drawing.Point(243, 478);
            this.chkCategory13.Name = "chkCategory13";
            this.chkCategory13.Size = new System.Drawing.Size(17, 19);
            this.chkCategory13.TabIndex = 37;
            // 
            // chkYesCategory13
            // 
            this.chkYesCategory13.Location = new System.Drawing.Point(183, 478);
            this.chkYesCategory13.Name = "chkYesCategory13";
            this.chkYesCategory13.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory13.TabIndex = 36;
            this.chkYesCategory13.Text = "Yes";
            // 
            // chkCategory14
            // 
            this.chkCategory14.Location = new System.Drawing.Point(243, 503);
            this.chkCategory14.Name = "chkCategory14";
            this.chkCategory14.Size = new System.Drawing.Size(17, 19);
            this.chkCategory14.TabIndex = 39;
            // 
            // chkYesCategory14
            // 
            this.chkYesCategory14.Location = new System.Drawing.Point(183, 503);
            this.chkYesCategory14.Name = "chkYesCategory14";
            this.chkYesCategory14.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory14.TabIndex = 38;
            this.chkYesCategory14.Text = "Yes";
            // 
            // chkCategory15
            // 
            this.chkCategory15.Location = new System.Drawing.Point(243, 528);
            this.chkCategory15.Name = "chkCategory15";
            this.chkCategory15.Size = new System.Drawing.Size(17, 19);
            this.chkCategory15.TabIndex = 41;
            // 
            // chkYesCategory15
            // 
            this.chkYesCategory15.Location = new System.Drawing.Point(183, 528);
            this.chkYesCategory15.Name = "chkYesCategory15";
            this.chkYesCategory15.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory15.TabIndex = 40;
            this.chkYesCategory15.Text = "Yes";
            // 
            // chkCategory16
            // 
            this.chkCategory16.Location = new System.Drawing.Point(243, 553);
            this.chkCategory16.Name = "chkCategory16";
            this.chkCategory16.Size = new System.Drawing.Size(17, 19);
            this.chkCategory16.TabIndex = 43;
            // 
            // chkYesCategory16
            // 
            this.chkYesCategory16.Location = new System.Drawing.Point(183, 553);
            this.chkYesCategory16.Name = "chkYesCategory16";
            this.chkYesCategory16.Size = new System.Drawing.Size(54, 19);
            this.chkYesCategory16.TabIndex = 42;
            this.chkYesCategory16.Text = "Yes";
            // 
            // lblDurUse
            // 
            this.lblDurUse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDurUse.AutoSize = true;
            this.lblDurUse.Location = new System.Drawing.Point(3, 55);
            this.lblDurUse.Name = "lblDurUse";
            this.lblDurUse.Size = new System.Drawing.Size(70, 14);
            this.lblDurUse.TabIndex = 86;
            this.lblDurUse.Text = "Duration Use";
            // 
            // chkDurUse
            // 
            this.chkDurUse.Location = new System.Drawing.Point(243, 53);
            this.chkDurUse.Name = "chkDurUse";
            this.chkDurUse.Size = new System.Drawing.Size(17, 19);
            this.chkDurUse.TabIndex = 87;
            // 
            // tpPersonal
            // 
            this.tpPersonal.AutoScroll = true;
            this.tpPersonal.Controls.Add(this.tlpPersonal);
            this.tpPersonal.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPersonal.Name = "tpPersonal";
            this.tpPersonal.Size = new System.Drawing.Size(761, 729);
            // 
            // tlpPersonal
            // 
            this.tlpPersonal.ColumnCount = 4;
            this.tlpPersonal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpPersonal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpPersonal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpPersonal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 286F));
            this.tlpPersonal.Controls.Add(this.lblLicensePlate, 0, 5);
            this.tlpPersonal.Controls.Add(this.lblLocation, 0, 3);
            this.tlpPersonal.Controls.Add(this.btnItem4, 0, 0);
            this.tlpPersonal.Controls.Add(this.btnInclude4, 1, 0);
            this.tlpPersonal.Controls.Add(this.btnValueToBeSet4, 2, 0);
            this.tlpPersonal.Controls.Add(this.btnBatchCriteria4, 3, 0);
            this.tlpPersonal.Controls.Add(this.chkYesSupervisor, 1, 2);
            this.tlpPersonal.Controls.Add(this.lblSupervisor, 0, 2);
            this.tlpPersonal.Controls.Add(this.chkYesLocation, 1, 3);
            this.tlpPersonal.Controls.Add(this.chkYesVehicleMake, 1, 4);
            this.tlpPersonal.Controls.Add(this.lblVehicleMake, 0, 4);
            this.tlpPersonal.Controls.Add(this.chkYesLicensePlate, 1, 5);
            this.tlpPersonal.Controls.Add(this.chkYesPhone, 1, 6);
            this.tlpPersonal.Controls.Add(this.lblPhone, 0, 6);
            this.tlpPersonal.Controls.Add(this.lblPhoneExt, 0, 7);
            this.tlpPersonal.Controls.Add(this.lblSocSecNum, 0, 8);
            this.tlpPersonal.Controls.Add(this.cboCritDepartment, 3, 1);
            this.tlpPersonal.Controls.Add(this.chkYesPhoneExt, 1, 7);
            this.tlpPersonal.Controls.Add(this.chkYesSocSecNum, 1, 8);
            this.tlpPersonal.Controls.Add(this.txtVehicleMake, 2, 4);
            this.tlpPersonal.Controls.Add(this.txtLicensePlate, 2, 5);
            this.tlpPersonal.Controls.Add(this.txtPhone, 2, 6);
            this.tlpPersonal.Controls.Add(this.txtPhoneExt, 2, 7);
            this.tlpPersonal.Controls.Add(this.txtSocSecNum, 2, 8);
            this.tlpPersonal.Controls.Add(this.lblHireDate, 0, 9);
            this.tlpPersonal.Controls.Add(this.chkYesHireDate, 1, 9);
            this.tlpPersonal.Controls.Add(this.deHireDate, 2, 9);
            this.tlpPersonal.Controls.Add(this.lblCompanyId, 0, 11);
            this.tlpPersonal.Controls.Add(this.lblGender, 0, 12);
            this.tlpPersonal.Controls.Add(this.chkYesCompanyId, 1, 11);
            this.tlpPersonal.Controls.Add(this.cboGender, 2, 12);
            this.tlpPersonal.Controls.Add(this.chkYesGender, 1, 12);
            this.tlpPersonal.Controls.Add(this.chkYesDepartment, 1, 1);
            this.tlpPersonal.Controls.Add(this.lblDepartment, 0, 1);
            this.tlpPersonal.Controls.Add(this.cboSupervisor, 2, 2);
            this.tlpPersonal.Controls.Add(this.cboLocation, 2, 3);
            this.tlpPersonal.Controls.Add(this.cboCompany, 2, 11);
            this.tlpPersonal.Controls.Add(this.cboDepartment, 2, 1);
            this.tlpPersonal.Controls.Add(this.lblDateOfBirth, 0, 10);
            this.tlpPersonal.Controls.Add(this.chkYesDateOfBirth, 1, 10);
            this.tlpPersonal.Controls.Add(this.deDateOfBirth, 2, 10);
            this.tlpPersonal.Location = new System.Drawing.Point(2, 1);
            this.tlpPersonal.Name = "tlpPersonal";
            this.tlpPersonal.RowCount = 14;
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.Size = new System.Drawing.Size(738, 359);
            this.tlpPersonal.TabIndex = 10;
            // 
            // lblLicensePlate
            // 
            this.lblLicensePlate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLicensePlate.AutoSize = true;
            this.lblLicensePlate.Location = new System.Drawing.Point(3, 130);
            this.lblLicensePlate.Name = "lblLicensePlate";
            this.lblLicensePlate.Size = new System.Drawing.Size(72, 14);
            this.lblLicensePlate.TabIndex = 28;
            this.lblLicensePlate.Text = "License Plate";
            // 
            // lblLocation
            // 
            this.lblLocation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(3, 80);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(47, 14);
            this.lblLocation.TabIndex = 26;
            this.lblLocation.Text = "Location";
            // 
            // btnItem4
            // 
            this.btnItem4.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPButton;
            this.btnItem4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnItem4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem4.Location = new System.Drawing.Point(3, 3);
            this.btnItem4.Name = "btnItem4";
            this.btnItem4.ShowFocusRect = false;
            this.btnItem4.ShowOutline = false;
            this.btnItem4.Size = new System.Drawing.Size(174, 19);
            this.btnItem4.TabIndex = 23;
            this.btnItem4.Text = "Item";
            this.btnItem4.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnItem4.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnInclude4
            // 
            this.btnInclude4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInclude4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInclude4.Location = new System.Drawing.Point(183, 3);
            this.btnInclude4.Name = "btnInclude4";
            this.btnInclude4.ShowFocusRect = false;
            this.btnInclude4.ShowOutline = false;
            this.btnInclude4.Size = new System.Drawing.Size(54, 19);
            this.btnInclude4.TabIndex = 35;
            this.btnInclude4.Text = "Include ?";
            this.btnInclude4.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude4.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude4.Click += new System.EventHandler(this.btnInclude_Click);
            // 
            // btnValueToBeSet4
            // 
            this.btnValueToBeSet4.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPButton;
            this.btnValueToBeSet4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnValueToBeSet4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValueToBeSet4.Location = new System.Drawing.Point(243, 3);
            this.btnValueToBeSet4.Name = "btnValueToBeSet4";
            this.btnValueToBeSet4.ShowFocusRect = false;
            this.btnValueToBeSet4.ShowOutline = false;
            this.btnValueToBeSet4.Size = new System.Drawing.Size(244, 19);
            this.btnValueToBeSet4.TabIndex = 36;
            this.btnValueToBeSet4.Text = "Value To Be Set";
            this.btnValueToBeSet4.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnValueToBeSet4.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnBatchCriteria4
            // 
            this.btnBatchCriteria4.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPButton;
            this.btnBatchCriteria4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBatchCriteria4.Location = new System.Drawing.Point(493, 3);
            this.btnBatchCriteria4.Name = "btnBatchCriteria4";
            this.btnBatchCriteria4.ShowFocusRect = false;
            this.btnBatchCriteria4.ShowOutline = false;
            this.btnBatchCriteria4.Size = new System.Drawing.Size(243, 19);
            this.btnBatchCriteria4.TabIndex = 37;
            this.btnBatchCriteria4.Text = "Batch Criteria";
            this.btnBatchCriteria4.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnBatchCriteria4.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkYesSupervisor
            // 
            this.chkYesSupervisor.Location = new System.Drawing.Point(183, 53);
            this.chkYesSupervisor.Name = "chkYesSupervisor";
            this.chkYesSupervisor.Size = new System.Drawing.Size(54, 19);
            this.chkYesSupervisor.TabIndex = 3;
            this.chkYesSupervisor.Text = "Yes";
            // 
            // lblSupervisor
            // 
            this.lblSupervisor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSupervisor.AutoSize = true;
            this.lblSupervisor.Location = new System.Drawing.Point(3, 55);
            this.lblSupervisor.Name = "lblSupervisor";
            this.lblSupervisor.Size = new System.Drawing.Size(58, 14);
            this.lblSupervisor.TabIndex = 25;
            this.lblSupervisor.Text = "Supervisor";
            // 
            // chkYesLocation
            // 
            this.chkYesLocation.Location = new System.Drawing.Point(183, 78);
            this.chkYesLocation.Name = "chkYesLocation";
            this.chkYesLocation.Size = new System.Drawing.Size(54, 19);
            this.chkYesLocation.TabIndex = 5;
            this.chkYesLocation.Text = "Yes";
            // 
            // chkYesVehicleMake
            // 
            this.chkYesVehicleMake.Location = new System.Drawing.Point(183, 103);
            this.chkYesVehicleMake.Name = "chkYesVehicleMake";
            this.chkYesVehicleMake.Size = new System.Drawing.Size(54, 19);
            this.chkYesVehicleMake.TabIndex = 7;
            this.chkYesVehicleMake.Text = "Yes";
            // 
            // lblVehicleMake
            // 
            this.lblVehicleMake.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVehicleMake.AutoSize = true;
            this.lblVehicleMake.Location = new System.Drawing.Point(3, 105);
            this.lblVehicleMake.Name = "lblVehicleMake";
            this.lblVehicleMake.Size = new System.Drawing.Size(72, 14);
            this.lblVehicleMake.TabIndex = 27;
            this.lblVehicleMake.Text = "Vehicle Make";

            // 
            // chkYesLicensePlate
            // 
            this.chkYesLicensePlate.Location = new System.Drawing.Point(183, 128);
            this.chkYesLicensePlate.Name = "chkYesLicensePlate";
            this.chkYesLicensePlate.Size = new System.Drawing.Size(54, 19);
            this.chkYesLicensePlate.TabIndex = 9;
            this.chkYesLicensePlate.Text = "Yes";
            // 
            // chkYesPhone
            // 
            this.chkYesPhone.Location = new System.Drawing.Point(183, 153);
            this.chkYesPhone.Name = "chkYesPhone";
            this.chkYesPhone.Size = new System.Drawing.Size(54, 19);
            this.chkYesPhone.TabIndex = 11;
            this.chkYesPhone.Text = "Yes";
            // 
            // lblPhone
            // 
            this.lblPhone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(3, 155);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(37, 14);
            this.lblPhone.TabIndex = 29;
            this.lblPhone.Text = "Phone";
            // 
            // lblPhoneExt
            // 
            this.lblPhoneExt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhoneExt.AutoSize = true;
            this.lblPhoneExt.Location = new System.Drawing.Point(3, 180);
            this.lblPhoneExt.Name = "lblPhoneExt";
            this.lblPhoneExt.Size = new System.Drawing.Size(56, 14);
            this.lblPhoneExt.TabIndex = 30;
            this.lblPhoneExt.Text = "Phone Ext";
            // 
            // lblSocSecNum
            // 
            this.lblSocSecNum.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSocSecNum.AutoSize = true;
            this.lblSocSecNum.Location = new System.Drawing.Point(3, 205);
            this.lblSocSecNum.Name = "lblSocSecNum";
            this.lblSocSecNum.Size = new System.Drawing.Size(73, 14);
            this.lblSocSecNum.TabIndex = 31;
            this.lblSocSecNum.Text = "Soc Sec Num";
            // 
            // cboCritDepartment
            // 
            this.cboCritDepartment.CustomPartitioning = false;
            this.cboCritDepartment.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboCritDepartment.DtLookup = null;
            this.cboCritDepartment.IncCount = false;
            this.cboCritDepartment.Location = new System.Drawing.Point(493, 28);
            this.cboCritDepartment.LookUpQuery = null;
            this.cboCritDepartment.Name = "cboCritDepartment";
            this.cboCritDepartment.NoCaching = false;
            this.cboCritDepartment.PageSize = 10;
            this.cboCritDepartment.ParamList = null;
            this.cboCritDepartment.ParamWhereString = null;
            this.cboCritDepartment.SetInLoading = null;
            this.cboCritDepartment.Size = new System.Drawing.Size(221, 21);
            this.cboCritDepartment.TabIndex = 2;
            // 
            // chkYesPhoneExt
            // 
            this.chkYesPhoneExt.Location = new System.Drawing.Point(183, 178);
            this.chkYesPhoneExt.Name = "chkYesPhoneExt";
            this.chkYesPhoneExt.Size = new System.Drawing.Size(54, 19);
            this.chkYesPhoneExt.TabIndex = 13;
            this.chkYesPhoneExt.Text = "Yes";
            // 
            // chkYesSocSecNum
            // 
            this.chkYesSocSecNum.Location = new System.Drawing.Point(183, 203);
            this.chkYesSocSecNum.Name = "chkYesSocSecNum";
            this.chkYesSocSecNum.Size = new System.Drawing.Size(54, 19);
            this.chkYesSocSecNum.TabIndex = 15;
            this.chkYesSocSecNum.Text = "Yes";
            // 
            // txtVehicleMake
            // 
            this.txtVehicleMake.Location = new System.Drawing.Point(243, 103);
            this.txtVehicleMake.MaxLength = 50;
            this.txtVehicleMake.Name = "txtVehicleMake";
            this.txtVehicleMake.Size = new System.Drawing.Size(221, 21);
            this.txtVehicleMake.TabIndex = 8;
            // 
            // txtLicensePlate
            // 
            this.txtLicensePlate.Location = new System.Drawing.Point(243, 128);
            this.txtLicensePlate.MaxLength = 20;
            this.txtLicensePlate.Name = "txtLicensePlate";
            this.txtLicensePlate.Size = new System.Drawing.Size(221, 21);
            this.txtLicensePlate.TabIndex = 10;
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(243, 153);
            this.txtPhone.MaxLength = 30;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(221, 21);
            this.txtPhone.TabIndex = 12;
            // 
            // txtPhoneExt
            // 
            this.txtPhoneExt.Location = new System.Drawing.Point(243, 178);
            this.txtPhoneExt.MaxLength = 30;
            this.txtPhoneExt.Name = "txtPhoneExt";
            this.txtPhoneExt.Size = new System.Drawing.Size(221, 21);
            this.txtPhoneExt.TabIndex = 14;
            // 
            // txtSocSecNum
            // 
            this.txtSocSecNum.Location = new System.Drawing.Point(243, 203);
            this.txtSocSecNum.MaxLength = 12;
            this.txtSocSecNum.Name = "txtSocSecNum";
            this.txtSocSecNum.Size = new System.Drawing.Size(221, 21);
            this.txtSocSecNum.TabIndex = 16;
            // 
            // lblHireDate
            // 
            this.lblHireDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHireDate.AutoSize = true;
            this.lblHireDate.Location = new System.Drawing.Point(3, 230);
            this.lblHireDate.Name = "lblHireDate";
            this.lblHireDate.Size = new System.Drawing.Size(52, 14);
            this.lblHireDate.TabIndex = 32;
            this.lblHireDate.Text = "Hire Date";
            // 
            // chkYesHireDate
            // 
            this.chkYesHireDate.Location = new System.Drawing.Point(183, 228);
            this.chkYesHireDate.Name = "chkYesHireDate";
            this.chkYesHireDate.Size = new System.Drawing.Size(54, 19);
            this.chkYesHireDate.TabIndex = 17;
            this.chkYesHireDate.Text = "Yes";
            // 
            // deHireDate
            // 
            this.deHireDate.Location = new System.Drawing.Point(243, 228);
            this.deHireDate.Name = "deHireDate";
            this.deHireDate.PromptChar = ' ';
            this.deHireDate.Size = new System.Drawing.Size(144, 21);
            this.deHireDate.TabIndex = 18;
            // 
            // lblCompanyId
            // 
            this.lblCompanyId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCompanyId.AutoSize = true;
            this.lblCompanyId.Location = new System.Drawing.Point(3, 275);
            this.lblCompanyId.Name = "lblCompanyId";
            this.lblCompanyId.Size = new System.Drawing.Size(53, 14);
            this.lblCompanyId.TabIndex = 33;
            this.lblCompanyId.Text = "Company";
            // 
            // lblGender
            // 
            this.lblGender.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblGender.AutoSize = true;
            this.lblGender.Location = new System.Drawing.Point(3, 300);
            this.lblGender.Name = "lblGender";
            this.lblGender.Size = new System.Drawing.Size(42, 14);
            this.lblGender.TabIndex = 34;
            this.lblGender.Text = "Gender";
            // 
            // chkYesCompanyId
            // 
            this.chkYesCompanyId.Location = new System.Drawing.Point(183, 273);
            this.chkYesCompanyId.Name = "chkYesCompanyId";
            this.chkYesCompanyId.Size = new System.Drawing.Size(54, 19);
            this.chkYesCompanyId.TabIndex = 19;
            this.chkYesCompanyId.Text = "Yes";
            // 
            // cboGender
            // 
            this.cboGender.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboGender.Location = new System.Drawing.Point(243, 298);
            this.cboGender.LookUpQuery = null;
            this.cboGender.MaxLimit = 10;
            this.cboGender.Name = "cboGender";
            this.cboGender.SetInLoading = null;
            this.cboGender.Size = new System.Drawing.Size(144, 21);
            this.cboGender.TabIndex = 22;
            // 
            // chkYesGender
            // 
            this.chkYesGender.Location = new System.Drawing.Point(183, 298);
            this.chkYesGender.Name = "chkYesGender";
            this.chkYesGender.Size = new System.Drawing.Size(54, 19);
            this.chkYesGender.TabIndex = 21;
            this.chkYesGender.Text = "Yes";
            // 
            // chkYesDepartment
            // 
            this.chkYesDepartment.Location = new System.Drawing.Point(183, 28);
            this.chkYesDepartment.Name = "chkYesDepartment";
            this.chkYesDepartment.Size = new System.Drawing.Size(54, 19);
            this.chkYesDepartment.TabIndex = 0;
            this.chkYesDepartment.Text = "Yes";
            // 
            // lblDepartment
            // 
            this.lblDepartment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.Location = new System.Drawing.Point(3, 30);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(63, 14);
            this.lblDepartment.TabIndex = 24;
            this.lblDepartment.Text = "Department";
            // 
            // cboSupervisor
            // 
            this.cboSupervisor.CustomPartitioning = false;
            this.cboSupervisor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboSupervisor.DtLookup = null;
            this.cboSupervisor.IncCount = false;
            this.cboSupervisor.Location = new System.Drawing.Point(243, 53);
            this.cboSupervisor.LookUpQuery = null;
            this.cboSupervisor.Name = "cboSupervisor";
            this.cboSupervisor.NoCaching = false;
            this.cboSupervisor.PageSize = 10;
            this.cboSupervisor.ParamList = null;
            this.cboSupervisor.ParamWhereString = null;
            this.cboSupervisor.SetInLoading = null;
            this.cboSupervisor.Size = new System.Drawing.Size(221, 21);
            this.cboSupervisor.TabIndex = 4;
            // 
            // cboLocation
            // 
            this.cboLocation.CustomPartitioning = false;
            this.cboLocation.DtLookup = null;
            this.cboLocation.IncCount = false;
            this.cboLocation.Location = new System.Drawing.Point(243, 78);
            this.cboLocation.LookUpQuery = null;
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.NoCaching = false;
            this.cboLocation.PageSize = 10;
            this.cboLocation.ParamList = null;
            this.cboLocation.ParamWhereString = null;
            this.cboLocation.SetInLoading = null;
            this.cboLocation.Size = new System.Drawing.Size(221, 21);
            this.cboLocation.TabIndex = 6;
            this.cboLocation.AfterExitEditMode += new System.EventHandler(this.cboLocation_AfterExitEditMode);
            this.cboLocation.Leave += new System.EventHandler(this.cboLocation_Leave);
            // 
            // cboCompany
            // 
            this.cboCompany.CustomPartitioning = false;
            this.cboCompany.DtLookup = null;
            this.cboCompany.IncCount = false;
            this.cboCompany.Location = new System.Drawing.Point(243, 273);
            this.cboCompany.LookUpQuery = null;
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.NoCaching = false;
            this.cboCompany.PageSize = 10;
            this.cboCompany.ParamList = null;
            this.cboCompany.ParamWhereString = null;
            this.cboCompany.SetInLoading = null;
            this.cboCompany.Size = new System.Drawing.Size(221, 21);
            this.cboCompany.TabIndex = 20;
            this.cboCompany.AfterExitEditMode += new System.EventHandler(this.cboCompany_AfterExitEditMode);
            this.cboCompany.Leave += new System.EventHandler(this.cboCompany_Leave);
            // 
            // cboDepartment
            // 
            this.cboDepartment.CustomPartitioning = false;
            this.cboDepartment.DtLookup = null;
            this.cboDepartment.IncCount = false;
            this.cboDepartment.Location = new System.Drawing.Point(243, 28);
            this.cboDepartment.LookUpQuery = null;
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.NoCaching = false;
            this.cboDepartment.PageSize = 10;
            this.cboDepartment.ParamList = null;
            this.cboDepartment.ParamWhereString = null;
            this.cboDepartment.SetInLoading = null;
            this.cboDepartment.Size = new System.Drawing.Size(221, 21);
            this.cboDepartment.TabIndex = 2;
            this.cboDepartment.AfterExitEditMode += new System.EventHandler(this.cboDepartment_AfterExitEditMode);
            this.cboDepartment.Leave += new System.EventHandler(this.cboDepartment_Leave);
            // 
            // lblDateOfBirth
            // 
            this.lblDateOfBirth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDateOfBirth.AutoSize = true;
            this.lblDateOfBirth.Location = new System.Drawing.Point(3, 253);
            this.lblDateOfBirth.Name = "lblDateOfBirth";
            this.lblDateOfBirth.Size = new System.Drawing.Size(69, 14);
            this.lblDateOfBirth.TabIndex = 38;
            this.lblDateOfBirth.Text = "Date Of Birth";
            // 
            // chkYesDateOfBirth
            // 
            this.chkYesDateOfBirth.Location = new System.Drawing.Point(183, 253);
            this.chkYesDateOfBirth.Name = "chkYesDateOfBirth";
            this.chkYesDateOfBirth.Size = new System.Drawing.Size(54, 14);
            this.chkYesDateOfBirth.TabIndex = 39;
            this.chkYesDateOfBirth.Text = "Yes";
            // 
            // deDateOfBirth
            // 
            this.deDateOfBirth.Location = new System.Drawing.Point(243, 253);
            this.deDateOfBirth.Name = "deDateOfBirth";
            this.deDateOfBirth.PromptChar = ' ';
            this.deDateOfBirth.Size = new System.Drawing.Size(144, 21);
            this.deDateOfBirth.TabIndex = 40;
            // 
            // tpCustom
            // 
            this.tpCustom.AutoScroll = true;
            this.tpCustom.Controls.Add(this.tlpCustom);
            this.tpCustom.Location = new System.Drawing.Point(-10000, -10000);
            this.tpCustom.Name = "tpCustom";
            this.tpCustom.Size = new System.Drawing.Size(761, 729);
            // 
            // tlpCustom
            // 
            this.tlpCustom.ColumnCount = 4;
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 286F));
            this.tlpCustom.Controls.Add(this.btnItem5, 0, 0);
            this.tlpCustom.Controls.Add(this.btnInclude5, 1, 0);
            this.tlpCustom.Controls.Add(this.btnValueToBeSet5, 2, 0);
            this.tlpCustom.Controls.Add(this.btnBatchCriteria5, 3, 0);
            this.tlpCustom.Controls.Add(this.chkYesUserField2, 1, 2);
            this.tlpCustom.Controls.Add(this.chkYesUserField3, 1, 3);
            this.tlpCustom.Controls.Add(this.chkYesUserField4, 1, 4);
            this.tlpCustom.Controls.Add(this.chkYesUserField5, 1, 5);
            this.tlpCustom.Controls.Add(this.chkYesUserField6, 1, 6);
            this.tlpCustom.Controls.Add(this.chkYesUserField7, 1, 7);
            this.tlpCustom.Controls.Add(this.chkYesUserField8, 1, 8);
            this.tlpCustom.Controls.Add(this.txtUserField1, 2, 1);
            this.tlpCustom.Controls.Add(this.txtUserField2, 2, 2);
            this.tlpCustom.Controls.Add(this.txtUserField3, 2, 3);
            this.tlpCustom.Controls.Add(this.txtUserField4, 2, 4);
            this.tlpCustom.Controls.Add(this.txtUserField5, 2, 5);
            this.tlpCustom.Controls.Add(this.txtUserField6, 2, 6);
            this.tlpCustom.Controls.Add(this.txtUserField7, 2, 7);
            this.tlpCustom.Controls.Add(this.txtUserField8, 2, 8);
            this.tlpCustom.Controls.Add(this.chkYesUserField9, 1, 9);
            this.tlpCustom.Controls.Add(this.txtUserField10, 2, 10);
            this.tlpCustom.Controls.Add(this.chkYesUserField10, 1, 10);
            this.tlpCustom.Controls.Add(this.chkYesUserField11, 1, 11);
            this.tlpCustom.Controls.Add(this.txtUserField9, 2, 9);
            this.tlpCustom.Controls.Add(this.txtUserField11, 2, 11);
            this.tlpCustom.Controls.Add(this.cboUserField1, 0, 1);
            this.tlpCustom.Controls.Add(this.chkYesUserField1, 1, 1);
            this.tlpCustom.Controls.Add(this.cboUserField2, 0, 2);
            this.tlpCustom.Controls.Add(this.cboUserField3, 0, 3);
            this.tlpCustom.Controls.Add(this.cboUserField4, 0, 4);
            this.tlpCustom.Controls.Add(this.cboUserField5, 0, 5);
            this.tlpCustom.Controls.Add(this.cboUserField7, 0, 7);
            this.tlpCustom.Controls.Add(this.cboUserField8, 0, 8);
            this.tlpCustom.Controls.Add(this.cboUserField9, 0, 9);
            this.tlpCustom.Controls.Add(this.cboUserField10, 0, 10);
            this.tlpCustom.Controls.Add(this.cboUserField11, 0, 11);
            this.tlpCustom.Controls.Add(this.cboUserField12, 0, 12);
            this.tlpCustom.Controls.Add(this.chkYesUserField12, 1, 12);
            this.tlpCustom.Controls.Add(this.txtUserField12, 2, 12);
            this.tlpCustom.Controls.Add(this.cboUserField6, 0, 6);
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
            this.tlpCustom.Size = new System.Drawing.Size(737, 359);
            this.tlpCustom.TabIndex = 11;
            // 
            // btnItem5
            // 
            this.btnItem5.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPButton;
            this.btnItem5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnItem5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem5.Location = new System.Drawing.Point(3, 3);
            this.btnItem5.Name = "btnItem5";
            this.btnItem5.ShowFocusRect = false;
            this.btnItem5.ShowOutline = false;
            this.btnItem5.Size = new System.Drawing.Size(174, 19);
            this.btnItem5.TabIndex = 36;
            this.btnItem5.Text = "Item";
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
            this.btnInclude5.Size = new System.Drawing.Size(54, 19);
            this.btnInclude5.TabIndex = 37;
            this.btnInclude5.Text = "Include ?";
            this.btnInclude5.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude5.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude5.Click += new System.EventHandler(this.btnInclude_Click);
            // 
            // btnValueToBeSet5
            // 
            this.btnValueToBeSet5.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPButton;
            this.btnValueToBeSet5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnValueToBeSet5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValueToBeSet5.Location = new System.Drawing.Point(243, 3);
            this.btnValueToBeSet5.Name = "btnValueToBeSet5";
            this.btnValueToBeSet5.ShowFocusRect = false;
            this.btnValueToBeSet5.ShowOutline = false;
            this.btnValueToBeSet5.Size = new System.Drawing.Size(244, 19);
            this.btnValueToBeSet5.TabIndex = 38;
            this.btnValueToBeSet5.Text = "Value To Be Set";
            this.btnValueToBeSet5.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnValueToBeSet5.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // btnBatchCriteria5
            // 
            this.btnBatchCriteria5.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPButton;
            this.btnBatchCriteria5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBatchCriteria5.Location = new System.Drawing.Point(493, 3);
            this.btnBatchCriteria5.Name = "btnBatchCriteria5";
            this.btnBatchCriteria5.ShowFocusRect = false;
            this.btnBatchCriteria5.ShowOutline = false;
            this.btnBatchCriteria5.Size = new System.Drawing.Size(242, 19);
            this.btnBatchCriteria5.TabIndex = 39;
            this.btnBatchCriteria5.Text = "Batch Criteria";
            this.btnBatchCriteria5.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnBatchCriteria5.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            // 
            // chkYesUserField2
            // 
            this.chkYesUserField2.Location = new System.Drawing.Point(183, 53);
            this.chkYesUserField2.Name = "chkYesUserField2";
            this.chkYesUserField2.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField2.TabIndex = 4;
            this.chkYesUserField2.Text = "Yes";
            // 
            // chkYesUserField3
            // 
            this.chkYesUserField3.Location = new System.Drawing.Point(183, 78);
            this.chkYesUserField3.Name = "chkYesUserField3";
            this.chkYesUserField3.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField3.TabIndex = 7;
            this.chkYesUserField3.Text = "Yes";
            // 
            // chkYesUserField4
            // 
            this.chkYesUserField4.Location = new System.Drawing.Point(183, 103);
            this.chkYesUserField4.Name = "chkYesUserField4";
            this.chkYesUserField4.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField4.TabIndex = 10;
            this.chkYesUserField4.Text = "Yes";
            // 
            // chkYesUserField5
            // 
            this.chkYesUserField5.Location = new System.Drawing.Point(183, 128);
            this.chkYesUserField5.Name = "chkYesUserField5";
            this.chkYesUserField5.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField5.TabIndex = 13;
            this.chkYesUserField5.Text = "Yes";
            // 
            // chkYesUserField6
            // 
            this.chkYesUserField6.Location = new System.Drawing.Point(183, 153);
            this.chkYesUserField6.Name = "chkYesUserField6";
            this.chkYesUserField6.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField6.TabIndex = 16;
            this.chkYesUserField6.Text = "Yes";
            // 
            // chkYesUserField7
            // 
            this.chkYesUserField7.Location = new System.Drawing.Point(183, 178);
            this.chkYesUserField7.Name = "chkYesUserField7";
            this.chkYesUserField7.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField7.TabIndex = 19;
            this.chkYesUserField7.Text = "Yes";
            // 
            // chkYesUserField8
            // 
            this.chkYesUserField8.Location = new System.Drawing.Point(183, 203);
            this.chkYesUserField8.Name = "chkYesUserField8";
            this.chkYesUserField8.Size = new System.Drawing.Size(54, 19);
            this.chkYesUserField8.TabIndex = 22;
            this.chkYesUserField8.Text = "Yes";
            // 
            // txtUserField1
            // 
            this.txtUserField1.Location = new System.Drawing.Point(243, 28);
            this.txtUserField1.MaxLength = 0;
            this.txtUserField1.Name = "txtUserField1";
            this.txtUserField1.Size = new System.Drawing.Size(221, 21);
            this.txtUserField1.TabIndex = 2;
            // 
            // txtUserField2
            // 
            this.txtUserField2.Location = new System.Drawing.Point(243, 53);
            this.txtUserField2.MaxLength = 0;
            this.txtUserField2.Name = "txtUserField2";
            this.txtUserField2.Size = new System.Drawing.Size(221, 21);
            this.txtUserField2.TabIndex = 5;
            // 
            // txtUserField3
            // 
            this.txtUserField3.Location = new System.Drawing.Point(243, 78);
            this.txtUserField3.MaxLength = 0;
            this.txtUserField3.Name = "txtUserField3";
            this.txtUserField3.Size = new System.Drawing.Size(221, 21);
            this.txtUserField3.TabIndex = 8;
            // 
            // txtUserField4
            // 
            this.txtUserField4.Location = new System.Drawing.Point(243, 103);
            this.txtUserField4.MaxLength = 0;
            this.txtUserField4.Name = "txtUserField4";
            this.txtUserField4.Size = new System.Drawing.Size(221, 21);
            this.txtUserField4.TabIndex = 11;
            // 
            // txtUserField5
            // 
            this.txtUserField5.Location = new System.Drawing.Point(243, 128);
            this.txtUserField5.MaxLength = 0;
            this.txtUserField5.Name = "txtUserField5";
            this.txtUserField5.Size = new System.Drawing.Size(221, 21);
            this.txtUserField5.TabIndex = 14;
            // 
            // txtUserField6
            // 
            this.txtUserField6.Location = new System.Drawing.Point(243, 153);
            this.txtUserField6.MaxLength = 0;
            this.txtUserField6.Name = "txtUserField6";
            this.txtUserField6.Size = new System.Drawing.Size(221, 21);
            this.txtUserField6.TabIndex = 17;
            // 
            // txtUserField7
            // 
            this.txtUserField7.Location = new System.Drawing.Point(243, 178);
            this.txtUserField7.MaxLength = 0;
            this.txtUserField7.Name = "txtUserField7";
            this.txtUserField7.Size = new System.Drawing.Size(221, 21);
            this.txtUserField7.TabIndex = 20;
            // 
            // txtUserField8
            // 
            this.txtUserField8.Location = new System.Drawing.Point(243, 203);
            this.txtUserField8.MaxLength = 0;
        }
    }
}
