/*
 * Places and sizes labels, column spinners and value editors, then adds them to table-layout
 * grids.
 */
namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        #region Methods

        /// <summary>
        /// Every column spinner set here allows 1 to 119, is nullable and starts at 1.
        /// </summary>
        private void InitializeComponentPart6()
        {
            valueCategory16.Size = new System.Drawing.Size(17, 19);
            valueCategory16.TabIndex = 376;
            //
            // seColumnCategory16
            //
            this.seColumnCategory16.Location = new System.Drawing.Point(183, 553);
            this.seColumnCategory16.MaxValue = 119;
            this.seColumnCategory16.MinValue = 1;
            this.seColumnCategory16.Name = "seColumnCategory16";
            this.seColumnCategory16.Nullable = true;
            this.seColumnCategory16.PromptChar = ' ';
            this.seColumnCategory16.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory16.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory16.TabIndex = 351;
            this.seColumnCategory16.Value = 1;
            //
            // seColumnCategory15
            //
            this.seColumnCategory15.Location = new System.Drawing.Point(183, 528);
            this.seColumnCategory15.MaxValue = 119;
            this.seColumnCategory15.MinValue = 1;
            this.seColumnCategory15.Name = "seColumnCategory15";
            this.seColumnCategory15.Nullable = true;
            this.seColumnCategory15.PromptChar = ' ';
            this.seColumnCategory15.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory15.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory15.TabIndex = 350;
            this.seColumnCategory15.Value = 1;
            //
            // seColumnCategory14
            //
            this.seColumnCategory14.Location = new System.Drawing.Point(183, 503);
            this.seColumnCategory14.MaxValue = 119;
            this.seColumnCategory14.MinValue = 1;
            this.seColumnCategory14.Name = "seColumnCategory14";
            this.seColumnCategory14.Nullable = true;
            this.seColumnCategory14.PromptChar = ' ';
            this.seColumnCategory14.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory14.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory14.TabIndex = 349;
            this.seColumnCategory14.Value = 1;
            //
            // seColumnCategory13
            //
            this.seColumnCategory13.Location = new System.Drawing.Point(183, 478);
            this.seColumnCategory13.MaxValue = 119;
            this.seColumnCategory13.MinValue = 1;
            this.seColumnCategory13.Name = "seColumnCategory13";
            this.seColumnCategory13.Nullable = true;
            this.seColumnCategory13.PromptChar = ' ';
            this.seColumnCategory13.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory13.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory13.TabIndex = 348;
            this.seColumnCategory13.Value = 1;
            //
            // seColumnCategory12
            //
            this.seColumnCategory12.Location = new System.Drawing.Point(183, 453);
            this.seColumnCategory12.MaxValue = 119;
            this.seColumnCategory12.MinValue = 1;
            this.seColumnCategory12.Name = "seColumnCategory12";
            this.seColumnCategory12.Nullable = true;
            this.seColumnCategory12.PromptChar = ' ';
            this.seColumnCategory12.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory12.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory12.TabIndex = 347;
            this.seColumnCategory12.Value = 1;
            //
            // seColumnCategory11
            //
            this.seColumnCategory11.Location = new System.Drawing.Point(183, 428);
            this.seColumnCategory11.MaxValue = 119;
            this.seColumnCategory11.MinValue = 1;
            this.seColumnCategory11.Name = "seColumnCategory11";
            this.seColumnCategory11.Nullable = true;
            this.seColumnCategory11.PromptChar = ' ';
            this.seColumnCategory11.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory11.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory11.TabIndex = 346;
            this.seColumnCategory11.Value = 1;
            //
            // seColumnCategory10
            //
            this.seColumnCategory10.Location = new System.Drawing.Point(183, 403);
            this.seColumnCategory10.MaxValue = 119;
            this.seColumnCategory10.MinValue = 1;
            this.seColumnCategory10.Name = "seColumnCategory10";
            this.seColumnCategory10.Nullable = true;
            this.seColumnCategory10.PromptChar = ' ';
            this.seColumnCategory10.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory10.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory10.TabIndex = 345;
            this.seColumnCategory10.Value = 1;
            //
            // seColumnCategory9
            //
            this.seColumnCategory9.Location = new System.Drawing.Point(183, 378);
            this.seColumnCategory9.MaxValue = 119;
            this.seColumnCategory9.MinValue = 1;
            this.seColumnCategory9.Name = "seColumnCategory9";
            this.seColumnCategory9.Nullable = true;
            this.seColumnCategory9.PromptChar = ' ';
            this.seColumnCategory9.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory9.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory9.TabIndex = 344;
            this.seColumnCategory9.Value = 1;
            //
            // seColumnCategory8
            //
            this.seColumnCategory8.Location = new System.Drawing.Point(183, 353);
            this.seColumnCategory8.MaxValue = 119;
            this.seColumnCategory8.MinValue = 1;
            this.seColumnCategory8.Name = "seColumnCategory8";
            this.seColumnCategory8.Nullable = true;
            this.seColumnCategory8.PromptChar = ' ';
            this.seColumnCategory8.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory8.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory8.TabIndex = 343;
            this.seColumnCategory8.Value = 1;
            //
            // seColumnCategory7
            //
            this.seColumnCategory7.Location = new System.Drawing.Point(183, 328);
            this.seColumnCategory7.MaxValue = 119;
            this.seColumnCategory7.MinValue = 1;
            this.seColumnCategory7.Name = "seColumnCategory7";
            this.seColumnCategory7.Nullable = true;
            this.seColumnCategory7.PromptChar = ' ';
            this.seColumnCategory7.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory7.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory7.TabIndex = 342;
            this.seColumnCategory7.Value = 1;
            //
            // seColumnCategory6
            //
            this.seColumnCategory6.Location = new System.Drawing.Point(183, 303);
            this.seColumnCategory6.MaxValue = 119;
            this.seColumnCategory6.MinValue = 1;
            this.seColumnCategory6.Name = "seColumnCategory6";
            this.seColumnCategory6.Nullable = true;
            this.seColumnCategory6.PromptChar = ' ';
            this.seColumnCategory6.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory6.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory6.TabIndex = 341;
            this.seColumnCategory6.Value = 1;
            //
            // seColumnCategory5
            //
            this.seColumnCategory5.Location = new System.Drawing.Point(183, 278);
            this.seColumnCategory5.MaxValue = 119;
            this.seColumnCategory5.MinValue = 1;
            this.seColumnCategory5.Name = "seColumnCategory5";
            this.seColumnCategory5.Nullable = true;
            this.seColumnCategory5.PromptChar = ' ';
            this.seColumnCategory5.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory5.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory5.TabIndex = 340;
            this.seColumnCategory5.Value = 1;
            //
            // seColumnCategory4
            //
            this.seColumnCategory4.Location = new System.Drawing.Point(183, 253);
            this.seColumnCategory4.MaxValue = 119;
            this.seColumnCategory4.MinValue = 1;
            this.seColumnCategory4.Name = "seColumnCategory4";
            this.seColumnCategory4.Nullable = true;
            this.seColumnCategory4.PromptChar = ' ';
            this.seColumnCategory4.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory4.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory4.TabIndex = 339;
            this.seColumnCategory4.Value = 1;
            //
            // seColumnCategory3
            //
            this.seColumnCategory3.Location = new System.Drawing.Point(183, 228);
            this.seColumnCategory3.MaxValue = 119;
            this.seColumnCategory3.MinValue = 1;
            this.seColumnCategory3.Name = "seColumnCategory3";
            this.seColumnCategory3.Nullable = true;
            this.seColumnCategory3.PromptChar = ' ';
            this.seColumnCategory3.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory3.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory3.TabIndex = 338;
            this.seColumnCategory3.Value = 1;
            //
            // seColumnCategory2
            //
            this.seColumnCategory2.Location = new System.Drawing.Point(183, 203);
            this.seColumnCategory2.MaxValue = 119;
            this.seColumnCategory2.MinValue = 1;
            this.seColumnCategory2.Name = "seColumnCategory2";
            this.seColumnCategory2.Nullable = true;
            this.seColumnCategory2.PromptChar = ' ';
            this.seColumnCategory2.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory2.TabIndex = 337;
            this.seColumnCategory2.Value = 1;
            //
            // seColumnCategory1
            //
            this.seColumnCategory1.Location = new System.Drawing.Point(183, 178);
            this.seColumnCategory1.MaxValue = 119;
            this.seColumnCategory1.MinValue = 1;
            this.seColumnCategory1.Name = "seColumnCategory1";
            this.seColumnCategory1.Nullable = true;
            this.seColumnCategory1.PromptChar = ' ';
            this.seColumnCategory1.Size = new System.Drawing.Size(76, 21);
            this.seColumnCategory1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCategory1.TabIndex = 336;
            this.seColumnCategory1.Value = 1;
            //
            // seColumnMApbExempt
            //
            this.seColumnMApbExempt.Location = new System.Drawing.Point(183, 153);
            this.seColumnMApbExempt.MaxValue = 119;
            this.seColumnMApbExempt.MinValue = 1;
            this.seColumnMApbExempt.Name = "seColumnMApbExempt";
            this.seColumnMApbExempt.Nullable = true;
            this.seColumnMApbExempt.PromptChar = ' ';
            this.seColumnMApbExempt.Size = new System.Drawing.Size(76, 21);
            this.seColumnMApbExempt.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnMApbExempt.TabIndex = 335;
            this.seColumnMApbExempt.Value = 1;
            //
            // lblInArea
            //
            this.lblInArea.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInArea.AutoSize = true;
            this.lblInArea.Location = new System.Drawing.Point(3, 130);
            this.lblInArea.Name = "lblInArea";
            this.lblInArea.Size = new System.Drawing.Size(66, 14);
            this.lblInArea.TabIndex = 47;
            this.lblInArea.Text = "In APB Area";
            //
            // seColumnAPBArea
            //
            this.seColumnAPBArea.Location = new System.Drawing.Point(183, 128);
            this.seColumnAPBArea.MaxValue = 119;
            this.seColumnAPBArea.MinValue = 1;
            this.seColumnAPBArea.Name = "seColumnAPBArea";
            this.seColumnAPBArea.Nullable = true;
            this.seColumnAPBArea.PromptChar = ' ';
            this.seColumnAPBArea.Size = new System.Drawing.Size(76, 21);
            this.seColumnAPBArea.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAPBArea.TabIndex = 334;
            this.seColumnAPBArea.Value = 1;
            //
            // valueAPBArea
            //
            this.valueAPBArea.CustomPartitioning = false;
            this.valueAPBArea.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.valueAPBArea.DtLookup = null;
            this.valueAPBArea.IncCount = false;
            this.valueAPBArea.Location = new System.Drawing.Point(265, 128);
            this.valueAPBArea.LookUpQuery = null;
            this.valueAPBArea.Name = "valueAPBArea";
            this.valueAPBArea.NoCaching = false;
            this.valueAPBArea.PageSize = 10;
            this.valueAPBArea.ParamList = null;
            this.valueAPBArea.ParamWhereString = null;
            this.valueAPBArea.SetInLoading = null;
            this.valueAPBArea.Size = new System.Drawing.Size(144, 21);
            this.valueAPBArea.TabIndex = 359;
            //
            // lblApbControl
            //
            this.lblApbControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblApbControl.AutoSize = true;
            this.lblApbControl.Location = new System.Drawing.Point(3, 105);
            this.lblApbControl.Name = "lblApbControl";
            this.lblApbControl.Size = new System.Drawing.Size(65, 14);
            this.lblApbControl.TabIndex = 46;
            this.lblApbControl.Text = "APB Setting";
            //
            // seColumnAPBSet
            //
            this.seColumnAPBSet.Location = new System.Drawing.Point(183, 103);
            this.seColumnAPBSet.MaxValue = 119;
            this.seColumnAPBSet.MinValue = 1;
            this.seColumnAPBSet.Name = "seColumnAPBSet";
            this.seColumnAPBSet.Nullable = true;
            this.seColumnAPBSet.PromptChar = ' ';
            this.seColumnAPBSet.Size = new System.Drawing.Size(76, 21);
            this.seColumnAPBSet.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnAPBSet.TabIndex = 333;
            this.seColumnAPBSet.Value = 1;
            //
            // valueAPBSet
            //
            this.valueAPBSet.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.valueAPBSet.Location = new System.Drawing.Point(265, 103);
            this.valueAPBSet.Name = "valueAPBSet";
            this.valueAPBSet.Size = new System.Drawing.Size(144, 21);
            this.valueAPBSet.TabIndex = 358;
            //
            // lblShunt
            //
            this.lblShunt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblShunt.AutoSize = true;
            this.lblShunt.Location = new System.Drawing.Point(3, 55);
            this.lblShunt.Name = "lblShunt";
            this.lblShunt.Size = new System.Drawing.Size(151, 14);
            this.lblShunt.TabIndex = 45;
            this.lblShunt.Text = "Shunt By Designated Reader";
            //
            // seColumnShunt
            //
            this.seColumnShunt.Location = new System.Drawing.Point(183, 53);
            this.seColumnShunt.MaxValue = 119;
            this.seColumnShunt.MinValue = 1;
            this.seColumnShunt.Name = "seColumnShunt";
            this.seColumnShunt.Nullable = true;
            this.seColumnShunt.PromptChar = ' ';
            this.seColumnShunt.Size = new System.Drawing.Size(76, 21);
            this.seColumnShunt.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnShunt.TabIndex = 331;
            this.seColumnShunt.Value = 1;
            //
            // valueShunt
            //
            this.valueShunt.Location = new System.Drawing.Point(265, 53);
            this.valueShunt.Name = "valueShunt";
            this.valueShunt.Size = new System.Drawing.Size(17, 19);
            this.valueShunt.TabIndex = 356;
            //
            // lblShuntGroup
            //
            this.lblShuntGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblShuntGroup.AutoSize = true;
            this.lblShuntGroup.Location = new System.Drawing.Point(3, 30);
            this.lblShuntGroup.Name = "lblShuntGroup";
            this.lblShuntGroup.Size = new System.Drawing.Size(68, 14);
            this.lblShuntGroup.TabIndex = 48;
            this.lblShuntGroup.Text = "Shunt Group";
            //
            // seColumnShuntId
            //
            this.seColumnShuntId.Location = new System.Drawing.Point(183, 28);
            this.seColumnShuntId.MaxValue = 119;
            this.seColumnShuntId.MinValue = 1;
            this.seColumnShuntId.Name = "seColumnShuntId";
            this.seColumnShuntId.Nullable = true;
            this.seColumnShuntId.PromptChar = ' ';
            this.seColumnShuntId.Size = new System.Drawing.Size(76, 21);
            this.seColumnShuntId.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnShuntId.TabIndex = 330;
            this.seColumnShuntId.Value = 1;
            //
            // valueShuntId
            //
            this.valueShuntId.CustomPartitioning = false;
            this.valueShuntId.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.valueShuntId.DtLookup = null;
            this.valueShuntId.IncCount = false;
            this.valueShuntId.Location = new System.Drawing.Point(265, 28);
            this.valueShuntId.LookUpQuery = null;
            this.valueShuntId.Name = "valueShuntId";
            this.valueShuntId.NoCaching = false;
            this.valueShuntId.PageSize = 10;
            this.valueShuntId.ParamList = null;
            this.valueShuntId.ParamWhereString = null;
            this.valueShuntId.SetInLoading = null;
            this.valueShuntId.Size = new System.Drawing.Size(144, 21);
            this.valueShuntId.TabIndex = 355;
            //
            // lblDurationUse
            //
            this.lblDurationUse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDurationUse.AutoSize = true;
            this.lblDurationUse.Location = new System.Drawing.Point(3, 80);
            this.lblDurationUse.Name = "lblDurationUse";
            this.lblDurationUse.Size = new System.Drawing.Size(70, 14);
            this.lblDurationUse.TabIndex = 107;
            this.lblDurationUse.Text = "Duration Use";
            //
            // seColumnDurUse
            //
            this.seColumnDurUse.Location = new System.Drawing.Point(183, 78);
            this.seColumnDurUse.MaxValue = 119;
            this.seColumnDurUse.MinValue = 1;
            this.seColumnDurUse.Name = "seColumnDurUse";
            this.seColumnDurUse.Nullable = true;
            this.seColumnDurUse.PromptChar = ' ';
            this.seColumnDurUse.Size = new System.Drawing.Size(76, 21);
            this.seColumnDurUse.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnDurUse.TabIndex = 332;
            this.seColumnDurUse.Value = 1;
            //
            // valueDurUse
            //
            this.valueDurUse.Location = new System.Drawing.Point(265, 78);
            this.valueDurUse.Name = "valueDurUse";
            this.valueDurUse.Size = new System.Drawing.Size(17, 19);
            this.valueDurUse.TabIndex = 357;
            //
            // tpPersonal
            //
            this.tpPersonal.AutoScroll = true;
            this.tpPersonal.Controls.Add(this.tlpPersonal);
            this.tpPersonal.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPersonal.Name = "tpPersonal";
            this.tpPersonal.Size = new System.Drawing.Size(719, 688);
            //
            // tlpPersonal
            //
            this.tlpPersonal.ColumnCount = 3;
            this.tlpPersonal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpPersonal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tlpPersonal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 457F));
            this.tlpPersonal.Controls.Add(this.lblLicensePlate, 0, 5);
            this.tlpPersonal.Controls.Add(this.lblLocation, 0, 3);
            this.tlpPersonal.Controls.Add(this.btnItem4, 0, 0);
            this.tlpPersonal.Controls.Add(this.btnInclude4, 1, 0);
            this.tlpPersonal.Controls.Add(this.btnValueToBeSet4, 2, 0);
            this.tlpPersonal.Controls.Add(this.lblSupervisor, 0, 2);
            this.tlpPersonal.Controls.Add(this.lblVehicleMake, 0, 4);
            this.tlpPersonal.Controls.Add(this.lblPhone, 0, 6);
            this.tlpPersonal.Controls.Add(this.lblPhoneExt, 0, 7);
            this.tlpPersonal.Controls.Add(this.lblSocSecNum, 0, 8);
            this.tlpPersonal.Controls.Add(this.valueVehicle, 2, 4);
            this.tlpPersonal.Controls.Add(this.valueLicense, 2, 5);
            this.tlpPersonal.Controls.Add(this.valueContPhone, 2, 6);
            this.tlpPersonal.Controls.Add(this.valuePhone, 2, 7);
            this.tlpPersonal.Controls.Add(this.valueSSN, 2, 8);
            this.tlpPersonal.Controls.Add(this.lblHireDate, 0, 9);
            this.tlpPersonal.Controls.Add(this.valueSDate, 2, 9);
            this.tlpPersonal.Controls.Add(this.lblCompanyId, 0, 11);
            this.tlpPersonal.Controls.Add(this.lblGender, 0, 12);
            this.tlpPersonal.Controls.Add(this.valueGender, 2, 12);
            this.tlpPersonal.Controls.Add(this.lblDepartment, 0, 1);
            this.tlpPersonal.Controls.Add(this.valueSupervisorID, 2, 2);
            this.tlpPersonal.Controls.Add(this.valueLocationID, 2, 3);
            this.tlpPersonal.Controls.Add(this.valueCompanyID, 2, 11);
            this.tlpPersonal.Controls.Add(this.valueDeptID, 2, 1);
            this.tlpPersonal.Controls.Add(this.seColumnDeptID, 1, 1);
            this.tlpPersonal.Controls.Add(this.seColumnGender, 1, 12);
            this.tlpPersonal.Controls.Add(this.seColumnCompanyID, 1, 11);
            this.tlpPersonal.Controls.Add(this.seColumnSDate, 1, 9);
            this.tlpPersonal.Controls.Add(this.seColumnSSN, 1, 8);
            this.tlpPersonal.Controls.Add(this.seColumnPhone, 1, 7);
            this.tlpPersonal.Controls.Add(this.seColumnContPhone, 1, 6);
            this.tlpPersonal.Controls.Add(this.seColumnLicense, 1, 5);
            this.tlpPersonal.Controls.Add(this.seColumnVehicle, 1, 4);
            this.tlpPersonal.Controls.Add(this.seColumnLocationID, 1, 3);
            this.tlpPersonal.Controls.Add(this.seColumnSupervisorID, 1, 2);
            this.tlpPersonal.Controls.Add(this.lblDateOfBirth, 0, 10);
            this.tlpPersonal.Controls.Add(this.seColumnDateOfBirth, 1, 10);
            this.tlpPersonal.Controls.Add(this.valueDateOfBirth, 2, 10);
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
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpPersonal.Size = new System.Drawing.Size(717, 359);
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
            this.btnItem4.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnItem4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnItem4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem4.Location = new System.Drawing.Point(3, 3);
            this.btnItem4.Name = "btnItem4";
            this.btnItem4.ShowFocusRect = false;
            this.btnItem4.ShowOutline = false;
            this.btnItem4.Size = new System.Drawing.Size(174, 19);
            this.btnItem4.TabIndex = 23;
            this.btnItem4.Text = "Field";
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
            this.btnInclude4.Size = new System.Drawing.Size(76, 19);
            this.btnInclude4.TabIndex = 35;
            this.btnInclude4.Text = "Column";
            this.btnInclude4.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnInclude4.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            //
            // btnValueToBeSet4
            //
            this.btnValueToBeSet4.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.btnValueToBeSet4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnValueToBeSet4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValueToBeSet4.Location = new System.Drawing.Point(265, 3);
            this.btnValueToBeSet4.Name = "btnValueToBeSet4";
            this.btnValueToBeSet4.ShowFocusRect = false;
            this.btnValueToBeSet4.ShowOutline = false;
            this.btnValueToBeSet4.Size = new System.Drawing.Size(451, 19);
            this.btnValueToBeSet4.TabIndex = 36;
            this.btnValueToBeSet4.Text = "Default Value";
            this.btnValueToBeSet4.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnValueToBeSet4.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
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
            // valueVehicle
            //
            this.valueVehicle.Location = new System.Drawing.Point(265, 103);
            this.valueVehicle.MaxLength = 50;
            this.valueVehicle.Name = "valueVehicle";
            this.valueVehicle.Size = new System.Drawing.Size(221, 21);
            this.valueVehicle.TabIndex = 428;

            this.valueLicense.Location = new System.Drawing.Point(265, 128);
            this.valueLicense.MaxLength = 20;
            this.valueLicense.Name = "valueLicense";
            this.valueLicense.Size = new System.Drawing.Size(221, 21);
            this.valueLicense.TabIndex = 429;
            //
            // valueContPhone
            //
            this.valueContPhone.Location = new System.Drawing.Point(265, 153);
            this.valueContPhone.MaxLength = 30;
            this.valueContPhone.Name = "valueContPhone";
            this.valueContPhone.Size = new System.Drawing.Size(221, 21);
            this.valueContPhone.TabIndex = 430;
            //
            // valuePhone
            //
            this.valuePhone.Location = new System.Drawing.Point(265, 178);
            this.valuePhone.MaxLength = 30;
            this.valuePhone.Name = "valuePhone";
            this.valuePhone.Size = new System.Drawing.Size(221, 21);
            this.valuePhone.TabIndex = 431;
            //
            // valueSSN
            //
            this.valueSSN.Location = new System.Drawing.Point(265, 203);
            this.valueSSN.MaxLength = 12;
            this.valueSSN.Name = "valueSSN";
            this.valueSSN.Size = new System.Drawing.Size(221, 21);
            this.valueSSN.TabIndex = 432;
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
            // valueSDate
            //
            this.valueSDate.Location = new System.Drawing.Point(265, 228);
            this.valueSDate.Name = "valueSDate";
            this.valueSDate.PromptChar = ' ';
            this.valueSDate.Size = new System.Drawing.Size(144, 21);
            this.valueSDate.TabIndex = 433;
            //
            // lblCompanyId
            //
            this.lblCompanyId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCompanyId.AutoSize = true;
            this.lblCompanyId.Location = new System.Drawing.Point(3, 280);
            this.lblCompanyId.Name = "lblCompanyId";
            this.lblCompanyId.Size = new System.Drawing.Size(53, 14);
            this.lblCompanyId.TabIndex = 33;
            this.lblCompanyId.Text = "Company";
            //
            // lblGender
            //
            this.lblGender.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblGender.AutoSize = true;
            this.lblGender.Location = new System.Drawing.Point(3, 305);
            this.lblGender.Name = "lblGender";
            this.lblGender.Size = new System.Drawing.Size(42, 14);
            this.lblGender.TabIndex = 34;
            this.lblGender.Text = "Gender";
            //
            // valueGender
            //
            this.valueGender.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.valueGender.LookUpQuery = null;
            this.valueGender.MaxLimit = 10;
            this.valueGender.Location = new System.Drawing.Point(265, 303);
            this.valueGender.Name = "valueGender";
            this.valueGender.SetInLoading = null;
            this.valueGender.Size = new System.Drawing.Size(144, 21);
            this.valueGender.TabIndex = 436;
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
            // valueSupervisorID
            //
            this.valueSupervisorID.CustomPartitioning = false;
            this.valueSupervisorID.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.valueSupervisorID.DtLookup = null;
            this.valueSupervisorID.IncCount = false;
            this.valueSupervisorID.Location = new System.Drawing.Point(265, 53);
            this.valueSupervisorID.LookUpQuery = null;
            this.valueSupervisorID.Name = "valueSupervisorID";
            this.valueSupervisorID.NoCaching = false;
            this.valueSupervisorID.PageSize = 10;
            this.valueSupervisorID.ParamList = null;
            this.valueSupervisorID.ParamWhereString = null;
            this.valueSupervisorID.SetInLoading = null;
            this.valueSupervisorID.Size = new System.Drawing.Size(221, 21);
            this.valueSupervisorID.TabIndex = 426;
            //
            // valueLocationID
            //
            this.valueLocationID.CustomPartitioning = false;
            this.valueLocationID.DtLookup = null;
            this.valueLocationID.IncCount = false;
            this.valueLocationID.Location = new System.Drawing.Point(265, 78);
            this.valueLocationID.LookUpQuery = null;
            this.valueLocationID.Name = "valueLocationID";
            this.valueLocationID.NoCaching = false;
            this.valueLocationID.PageSize = 10;
            this.valueLocationID.ParamList = null;
            this.valueLocationID.ParamWhereString = null;
            this.valueLocationID.SetInLoading = null;
            this.valueLocationID.Size = new System.Drawing.Size(221, 21);
            this.valueLocationID.TabIndex = 427;
            //
            // valueCompanyID
            //
            this.valueCompanyID.CustomPartitioning = false;
            this.valueCompanyID.DtLookup = null;
            this.valueCompanyID.IncCount = false;
            this.valueCompanyID.Location = new System.Drawing.Point(265, 278);
            this.valueCompanyID.LookUpQuery = null;
            this.valueCompanyID.Name = "valueCompanyID";
            this.valueCompanyID.NoCaching = false;
            this.valueCompanyID.PageSize = 10;
            this.valueCompanyID.ParamList = null;
            this.valueCompanyID.ParamWhereString = null;
            this.valueCompanyID.SetInLoading = null;
            this.valueCompanyID.Size = new System.Drawing.Size(221, 21);
            this.valueCompanyID.TabIndex = 435;
            //
            // valueDeptID
            //
            this.valueDeptID.CustomPartitioning = false;
            this.valueDeptID.DtLookup = null;
            this.valueDeptID.IncCount = false;
            this.valueDeptID.Location = new System.Drawing.Point(265, 28);
            this.valueDeptID.LookUpQuery = null;
            this.valueDeptID.Name = "valueDeptID";
            this.valueDeptID.NoCaching = false;
            this.valueDeptID.PageSize = 10;
            this.valueDeptID.ParamList = null;
            this.valueDeptID.ParamWhereString = null;
            this.valueDeptID.SetInLoading = null;
            this.valueDeptID.Size = new System.Drawing.Size(221, 21);
            this.valueDeptID.TabIndex = 425;
            //
            // seColumnDeptID
            //
            this.seColumnDeptID.Location = new System.Drawing.Point(183, 28);
            this.seColumnDeptID.MaxValue = 119;
            this.seColumnDeptID.MinValue = 1;
            this.seColumnDeptID.Name = "seColumnDeptID";
            this.seColumnDeptID.Nullable = true;
            this.seColumnDeptID.PromptChar = ' ';
            this.seColumnDeptID.Size = new System.Drawing.Size(76, 21);
            this.seColumnDeptID.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnDeptID.TabIndex = 410;
            this.seColumnDeptID.Value = 1;
            //
            // seColumnGender
            //
            this.seColumnGender.Location = new System.Drawing.Point(183, 303);
            this.seColumnGender.MaxValue = 119;
            this.seColumnGender.MinValue = 1;
            this.seColumnGender.Name = "seColumnGender";
            this.seColumnGender.Nullable = true;
            this.seColumnGender.PromptChar = ' ';
            this.seColumnGender.Size = new System.Drawing.Size(76, 21);
            this.seColumnGender.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnGender.TabIndex = 421;
            this.seColumnGender.Value = 1;
            //
            // seColumnCompanyID
            //
            this.seColumnCompanyID.Location = new System.Drawing.Point(183, 278);
            this.seColumnCompanyID.MaxValue = 119;
            this.seColumnCompanyID.MinValue = 1;
            this.seColumnCompanyID.Name = "seColumnCompanyID";
            this.seColumnCompanyID.Nullable = true;
            this.seColumnCompanyID.PromptChar = ' ';
            this.seColumnCompanyID.Size = new System.Drawing.Size(76, 21);
            this.seColumnCompanyID.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnCompanyID.TabIndex = 420;
            this.seColumnCompanyID.Value = 1;
            //
            // seColumnSDate
            //
            this.seColumnSDate.Location = new System.Drawing.Point(183, 228);
            this.seColumnSDate.MaxValue = 119;
            this.seColumnSDate.MinValue = 1;
            this.seColumnSDate.Name = "seColumnSDate";
            this.seColumnSDate.Nullable = true;
            this.seColumnSDate.PromptChar = ' ';
            this.seColumnSDate.Size = new System.Drawing.Size(76, 21);
            this.seColumnSDate.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnSDate.TabIndex = 418;
            this.seColumnSDate.Value = 1;
            //
            // seColumnSSN
            //
            this.seColumnSSN.Location = new System.Drawing.Point(183, 203);
            this.seColumnSSN.MaxValue = 119;
            this.seColumnSSN.MinValue = 1;
            this.seColumnSSN.Name = "seColumnSSN";
            this.seColumnSSN.Nullable = true;
            this.seColumnSSN.PromptChar = ' ';
            this.seColumnSSN.Size = new System.Drawing.Size(76, 21);
            this.seColumnSSN.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnSSN.TabIndex = 417;
            this.seColumnSSN.Value = 1;
            //
            // seColumnPhone
            //
            this.seColumnPhone.Location = new System.Drawing.Point(183, 178);
            this.seColumnPhone.MaxValue = 119;
            this.seColumnPhone.MinValue = 1;
            this.seColumnPhone.Name = "seColumnPhone";
            this.seColumnPhone.Nullable = true;
            this.seColumnPhone.PromptChar = ' ';
            this.seColumnPhone.Size = new System.Drawing.Size(76, 21);
            this.seColumnPhone.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnPhone.TabIndex = 416;
            this.seColumnPhone.Value = 1;
            //
            // seColumnContPhone
            //
            this.seColumnContPhone.Location = new System.Drawing.Point(183, 153);
            this.seColumnContPhone.MaxValue = 119;
            this.seColumnContPhone.MinValue = 1;
            this.seColumnContPhone.Name = "seColumnContPhone";
            this.seColumnContPhone.Nullable = true;
            this.seColumnContPhone.PromptChar = ' ';
            this.seColumnContPhone.Size = new System.Drawing.Size(76, 21);
            this.seColumnContPhone.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnContPhone.TabIndex = 415;
            this.seColumnContPhone.Value = 1;
            //
            // seColumnLicense
            //
            this.seColumnLicense.Location = new System.Drawing.Point(183, 128);
            this.seColumnLicense.MaxValue = 119;
            this.seColumnLicense.MinValue = 1;
            this.seColumnLicense.Name = "seColumnLicense";
            this.seColumnLicense.Nullable = true;
            this.seColumnLicense.PromptChar = ' ';
            this.seColumnLicense.Size = new System.Drawing.Size(76, 21);
            this.seColumnLicense.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnLicense.TabIndex = 414;
            this.seColumnLicense.Value = 1;
            //
            // seColumnVehicle
            //
            this.seColumnVehicle.Location = new System.Drawing.Point(183, 103);
            this.seColumnVehicle.MaxValue = 119;
            this.seColumnVehicle.MinValue = 1;
            this.seColumnVehicle.Name = "seColumnVehicle";
            this.seColumnVehicle.Nullable = true;
            this.seColumnVehicle.PromptChar = ' ';
            this.seColumnVehicle.Size = new System.Drawing.Size(76, 21);
            this.seColumnVehicle.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnVehicle.TabIndex = 413;
            this.seColumnVehicle.Value = 1;
            //
            // seColumnLocationID
            //
            this.seColumnLocationID.Location = new System.Drawing.Point(183, 78);
            this.seColumnLocationID.MaxValue = 119;
            this.seColumnLocationID.MinValue = 1;
            this.seColumnLocationID.Name = "seColumnLocationID";
            this.seColumnLocationID.Nullable = true;
            this.seColumnLocationID.PromptChar = ' ';
            this.seColumnLocationID.Size = new System.Drawing.Size(76, 21);
            this.seColumnLocationID.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnLocationID.TabIndex = 412;
            this.seColumnLocationID.Value = 1;
            //
            // seColumnSupervisorID
            //
            this.seColumnSupervisorID.Location = new System.Drawing.Point(183, 53);
            this.seColumnSupervisorID.MaxValue = 119;
            this.seColumnSupervisorID.MinValue = 1;
            this.seColumnSupervisorID.Name = "seColumnSupervisorID";
            this.seColumnSupervisorID.Nullable = true;
            this.seColumnSupervisorID.PromptChar = ' ';
            this.seColumnSupervisorID.Size = new System.Drawing.Size(76, 21);
            this.seColumnSupervisorID.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnSupervisorID.TabIndex = 411;
            this.seColumnSupervisorID.Value = 1;
            //
            // lblDateOfBirth
            //
            this.lblDateOfBirth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDateOfBirth.AutoSize = true;
            this.lblDateOfBirth.Location = new System.Drawing.Point(3, 255);
            this.lblDateOfBirth.Name = "lblDateOfBirth";
            this.lblDateOfBirth.Size = new System.Drawing.Size(67, 14);
            this.lblDateOfBirth.TabIndex = 110;
            this.lblDateOfBirth.Text = "Date of Birth";
            //
            // seColumnDateOfBirth
            //
            this.seColumnDateOfBirth.Location = new System.Drawing.Point(183, 253);
            this.seColumnDateOfBirth.MaxValue = 119;
            this.seColumnDateOfBirth.MinValue = 1;
            this.seColumnDateOfBirth.Name = "seColumnDateOfBirth";
            this.seColumnDateOfBirth.Nullable = true;
            this.seColumnDateOfBirth.PromptChar = ' ';
            this.seColumnDateOfBirth.Size = new System.Drawing.Size(76, 21);
            this.seColumnDateOfBirth.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seColumnDateOfBirth.TabIndex = 419;
            this.seColumnDateOfBirth.Value = 1;
            //
            // valueDateOfBirth
            //
            this.valueDateOfBirth.Location = new System.Drawing.Point(265, 253);
            this.valueDateOfBirth.Name = "valueDateOfBirth";
            this.valueDateOfBirth.PromptChar = ' ';
            this.valueDateOfBirth.Size = new System.Drawing.Size(144, 21);
            this.valueDateOfBirth.TabIndex = 434;

            //
            // tpCustom
            //
            this.tpCustom.AutoScroll = true;
            this.tpCustom.Controls.Add(this.tlpCustom);
            this.tpCustom.Location = new System.Drawing.Point(-10000, -10000);
            this.tpCustom.Name = "tpCustom";
            this.tpCustom.Size = new System.Drawing.Size(719, 688);
            //
            // tlpCustom
            //
            this.tlpCustom.ColumnCount = 3;
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 457F));
            this.tlpCustom.Controls.Add(this.btnItem5, 0, 0);
            this.tlpCustom.Controls.Add(this.btnInclude5, 1, 0);
            this.tlpCustom.Controls.Add(this.btnValueToBeSet5, 2, 0);
            this.tlpCustom.Controls.Add(this.txtUserField1, 2, 1);
            this.tlpCustom.Controls.Add(this.txtUserField2, 2, 2);
            this.tlpCustom.Controls.Add(this.txtUserField3, 2, 3);
        }

        #endregion
    }
}
