/*
 * Sets column-number spinners (1 to 119) and lays out the fifty-row access-group table.
 */
using System;
using System.ComponentModel;

namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        #region Windows Forms Designer generated code
        /// <summary>
        /// Every control field used here must already be constructed, or setting its properties
        /// throws NullReferenceException.
        /// </summary>
        private void InitializeComponentPart3()
        {
        this.seColumnLastName.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnLastName.TabIndex = 123;
        this.seColumnLastName.Value = ((int)(1));
        // 
        // ultraLabel8
        // 
        this.ultraLabel8.Location = new System.Drawing.Point(3, 53);
        this.ultraLabel8.Name = "ultraLabel8";
        this.ultraLabel8.Size = new System.Drawing.Size(100, 19);
        this.ultraLabel8.TabIndex = 73;
        this.ultraLabel8.Text = "Badge Number";
        // 
        // seColumnBadge
        // 
        this.seColumnBadge.Location = new System.Drawing.Point(183, 53);
        this.seColumnBadge.MaxValue = 119;
        this.seColumnBadge.MinValue = 1;
        this.seColumnBadge.Name = "seColumnBadge";
        this.seColumnBadge.Nullable = true;
        this.seColumnBadge.PromptChar = ' ';
        this.seColumnBadge.Size = new System.Drawing.Size(76, 21);
        this.seColumnBadge.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnBadge.TabIndex = 121;
        this.seColumnBadge.Value = ((int)(1));
        // 
        // seColumnFrstName
        // 
        this.seColumnFrstName.Location = new System.Drawing.Point(183, 103);
        this.seColumnFrstName.MaxValue = 119;
        this.seColumnFrstName.MinValue = 1;
        this.seColumnFrstName.Name = "seColumnFrstName";
        this.seColumnFrstName.Nullable = true;
        this.seColumnFrstName.PromptChar = ' ';
        this.seColumnFrstName.Size = new System.Drawing.Size(76, 21);
        this.seColumnFrstName.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnFrstName.TabIndex = 124;
        this.seColumnFrstName.Value = ((int)(1));
        // 
        // seColumnMiddleName
        // 
        this.seColumnMiddleName.Location = new System.Drawing.Point(183, 128);
        this.seColumnMiddleName.MaxValue = 119;
        this.seColumnMiddleName.MinValue = 1;
        this.seColumnMiddleName.Name = "seColumnMiddleName";
        this.seColumnMiddleName.Nullable = true;
        this.seColumnMiddleName.PromptChar = ' ';
        this.seColumnMiddleName.Size = new System.Drawing.Size(76, 21);
        this.seColumnMiddleName.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnMiddleName.TabIndex = 125;
        this.seColumnMiddleName.Value = ((int)(1));
        // 
        // seColumnPin
        // 
        this.seColumnPin.Location = new System.Drawing.Point(183, 153);
        this.seColumnPin.MaxValue = 119;
        this.seColumnPin.MinValue = 1;
        this.seColumnPin.Name = "seColumnPin";
        this.seColumnPin.Nullable = true;
        this.seColumnPin.PromptChar = ' ';
        this.seColumnPin.Size = new System.Drawing.Size(76, 21);
        this.seColumnPin.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnPin.TabIndex = 126;
        this.seColumnPin.Value = ((int)(1));
        // 
        // seColumnIssue
        // 
        this.seColumnIssue.Location = new System.Drawing.Point(183, 178);
        this.seColumnIssue.MaxValue = 119;
        this.seColumnIssue.MinValue = 1;
        this.seColumnIssue.Name = "seColumnIssue";
        this.seColumnIssue.Nullable = true;
        this.seColumnIssue.PromptChar = ' ';
        this.seColumnIssue.Size = new System.Drawing.Size(76, 21);
        this.seColumnIssue.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnIssue.TabIndex = 127;
        this.seColumnIssue.Value = ((int)(1));
        // 
        // seColumnEnabled
        // 
        this.seColumnEnabled.Location = new System.Drawing.Point(183, 203);
        this.seColumnEnabled.MaxValue = 119;
        this.seColumnEnabled.MinValue = 1;
        this.seColumnEnabled.Name = "seColumnEnabled";
        this.seColumnEnabled.Nullable = true;
        this.seColumnEnabled.PromptChar = ' ';
        this.seColumnEnabled.Size = new System.Drawing.Size(76, 21);
        this.seColumnEnabled.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnEnabled.TabIndex = 128;
        this.seColumnEnabled.Value = ((int)(1));
        // 
        // seColumnTrack
        // 
        this.seColumnTrack.Location = new System.Drawing.Point(183, 228);
        this.seColumnTrack.MaxValue = 119;
        this.seColumnTrack.MinValue = 1;
        this.seColumnTrack.Name = "seColumnTrack";
        this.seColumnTrack.Nullable = true;
        this.seColumnTrack.PromptChar = ' ';
        this.seColumnTrack.Size = new System.Drawing.Size(76, 21);
        this.seColumnTrack.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnTrack.TabIndex = 129;
        this.seColumnTrack.Value = ((int)(1));
        // 
        // seColumnResident
        // 
        this.seColumnResident.Location = new System.Drawing.Point(183, 253);
        this.seColumnResident.MaxValue = 119;
        this.seColumnResident.MinValue = 1;
        this.seColumnResident.Name = "seColumnResident";
        this.seColumnResident.Nullable = true;
        this.seColumnResident.PromptChar = ' ';
        this.seColumnResident.Size = new System.Drawing.Size(76, 21);
        this.seColumnResident.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnResident.TabIndex = 130;
        this.seColumnResident.Value = ((int)(1));
        // 
        // seColumnEscort
        // 
        this.seColumnEscort.Location = new System.Drawing.Point(183, 303);
        this.seColumnEscort.MaxValue = 119;
        this.seColumnEscort.MinValue = 1;
        this.seColumnEscort.Name = "seColumnEscort";
        this.seColumnEscort.Nullable = true;
        this.seColumnEscort.PromptChar = ' ';
        this.seColumnEscort.Size = new System.Drawing.Size(76, 21);
        this.seColumnEscort.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnEscort.TabIndex = 132;
        this.seColumnEscort.Value = ((int)(2));
        // 
        // ultraLabel9
        // 
        this.ultraLabel9.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.ultraLabel9.AutoSize = true;
        this.ultraLabel9.Location = new System.Drawing.Point(3, 280);
        this.ultraLabel9.Name = "ultraLabel9";
        this.ultraLabel9.Size = new System.Drawing.Size(84, 14);
        this.ultraLabel9.TabIndex = 82;
        this.ultraLabel9.Text = "Initial Download";
        // 
        // seColumnInitLoad
        // 
        this.seColumnInitLoad.Location = new System.Drawing.Point(183, 278);
        this.seColumnInitLoad.MaxValue = 119;
        this.seColumnInitLoad.MinValue = 1;
        this.seColumnInitLoad.Name = "seColumnInitLoad";
        this.seColumnInitLoad.Nullable = true;
        this.seColumnInitLoad.PromptChar = ' ';
        this.seColumnInitLoad.Size = new System.Drawing.Size(76, 21);
        this.seColumnInitLoad.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnInitLoad.TabIndex = 131;
        this.seColumnInitLoad.Value = ((int)(1));
        // 
        // seColumnHolidayCalendar
        // 
        this.seColumnHolidayCalendar.Location = new System.Drawing.Point(183, 353);
        this.seColumnHolidayCalendar.MaxValue = 119;
        this.seColumnHolidayCalendar.MinValue = 1;
        this.seColumnHolidayCalendar.Name = "seColumnHolidayCalendar";
        this.seColumnHolidayCalendar.Nullable = true;
        this.seColumnHolidayCalendar.PromptChar = ' ';
        this.seColumnHolidayCalendar.Size = new System.Drawing.Size(76, 21);
        this.seColumnHolidayCalendar.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnHolidayCalendar.TabIndex = 134;
        this.seColumnHolidayCalendar.Value = ((int)(1));
        // 
        // seColumnFirstInControl
        // 
        this.seColumnFirstInControl.Location = new System.Drawing.Point(183, 328);
        this.seColumnFirstInControl.MaxValue = 119;
        this.seColumnFirstInControl.MinValue = 1;
        this.seColumnFirstInControl.Name = "seColumnFirstInControl";
        this.seColumnFirstInControl.Nullable = true;
        this.seColumnFirstInControl.PromptChar = ' ';
        this.seColumnFirstInControl.Size = new System.Drawing.Size(76, 21);
        this.seColumnFirstInControl.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnFirstInControl.TabIndex = 133;
        this.seColumnFirstInControl.Value = ((int)(1));
        // 
        // seColumnAccessTime
        // 
        this.seColumnAccessTime.Location = new System.Drawing.Point(183, 378);
        this.seColumnAccessTime.MaxValue = 119;
        this.seColumnAccessTime.MinValue = 1;
        this.seColumnAccessTime.Name = "seColumnAccessTime";
        this.seColumnAccessTime.Nullable = true;
        this.seColumnAccessTime.PromptChar = ' ';
        this.seColumnAccessTime.Size = new System.Drawing.Size(76, 21);
        this.seColumnAccessTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnAccessTime.TabIndex = 135;
        this.seColumnAccessTime.Value = ((int)(1));
        // 
        // seColumnUseCount
        // 
        this.seColumnUseCount.Location = new System.Drawing.Point(183, 403);
        this.seColumnUseCount.MaxValue = 119;
        this.seColumnUseCount.MinValue = 1;
        this.seColumnUseCount.Name = "seColumnUseCount";
        this.seColumnUseCount.Nullable = true;
        this.seColumnUseCount.PromptChar = ' ';
        this.seColumnUseCount.Size = new System.Drawing.Size(76, 21);
        this.seColumnUseCount.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnUseCount.TabIndex = 136;
        this.seColumnUseCount.Value = ((int)(1));
        // 
        // seColumnVehicleTag
        // 
        this.seColumnVehicleTag.Location = new System.Drawing.Point(183, 428);
        this.seColumnVehicleTag.MaxValue = 119;
        this.seColumnVehicleTag.MinValue = 1;
        this.seColumnVehicleTag.Name = "seColumnVehicleTag";
        this.seColumnVehicleTag.Nullable = true;
        this.seColumnVehicleTag.PromptChar = ' ';
        this.seColumnVehicleTag.Size = new System.Drawing.Size(76, 21);
        this.seColumnVehicleTag.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnVehicleTag.TabIndex = 137;
        this.seColumnVehicleTag.Value = ((int)(1));
        // 
        // seColumnSupervisor
        // 
        this.seColumnSupervisor.Location = new System.Drawing.Point(183, 453);
        this.seColumnSupervisor.MaxValue = 119;
        this.seColumnSupervisor.MinValue = 1;
        this.seColumnSupervisor.Name = "seColumnSupervisor";
        this.seColumnSupervisor.Nullable = true;
        this.seColumnSupervisor.PromptChar = ' ';
        this.seColumnSupervisor.Size = new System.Drawing.Size(76, 21);
        this.seColumnSupervisor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnSupervisor.TabIndex = 138;
        this.seColumnSupervisor.Value = ((int)(1));
        // 
        // seColumnExprDate
        // 
        this.seColumnExprDate.Location = new System.Drawing.Point(183, 503);
        this.seColumnExprDate.MaxValue = 119;
        this.seColumnExprDate.MinValue = 1;
        this.seColumnExprDate.Name = "seColumnExprDate";
        this.seColumnExprDate.Nullable = true;
        this.seColumnExprDate.PromptChar = ' ';
        this.seColumnExprDate.Size = new System.Drawing.Size(76, 21);
        this.seColumnExprDate.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnExprDate.TabIndex = 140;
        this.seColumnExprDate.Value = ((int)(1));
        // 
        // seColumnActvDate
        // 
        this.seColumnActvDate.Location = new System.Drawing.Point(183, 478);
        this.seColumnActvDate.MaxValue = 119;
        this.seColumnActvDate.MinValue = 1;
        this.seColumnActvDate.Name = "seColumnActvDate";
        this.seColumnActvDate.Nullable = true;
        this.seColumnActvDate.PromptChar = ' ';
        this.seColumnActvDate.Size = new System.Drawing.Size(76, 21);
        this.seColumnActvDate.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        this.seColumnActvDate.TabIndex = 139;
        this.seColumnActvDate.Value = ((int)(1));
        // 
        // tpAccessGroups
        // 
        this.tpAccessGroups.AutoScroll = true;
        this.tpAccessGroups.Controls.Add(this.tlpAccessGroups);
        this.tpAccessGroups.Location = new System.Drawing.Point(-10000, -10000);
        this.tpAccessGroups.Name = "tpAccessGroups";
        this.tpAccessGroups.Size = new System.Drawing.Size(719, 688);
        // 
        // tlpAccessGroups
        // 
        this.tlpAccessGroups.AllowDrop = true;
        this.tlpAccessGroups.ColumnCount = 3;
        this.tlpAccessGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
        this.tlpAccessGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
        this.tlpAccessGroups.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 457F));
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup5, 0, 5);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup3, 0, 3);
        this.tlpAccessGroups.Controls.Add(this.btnItem2, 0, 0);
        this.tlpAccessGroups.Controls.Add(this.btnInclude2, 1, 0);
        this.tlpAccessGroups.Controls.Add(this.btnValueToBeSet2, 2, 0);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo2, 2, 2);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup2, 0, 2);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo3, 2, 3);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup4, 0, 4);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo4, 2, 4);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo5, 2, 5);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup6, 0, 6);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo6, 2, 6);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup1, 0, 1);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup1Date, 0, 17);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup2Date, 0, 18);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup3Date, 0, 19);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup4Date, 0, 20);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup5Date, 0, 21);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup6Date, 0, 22);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo1, 2, 1);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate1, 2, 17);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate2, 2, 18);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate3, 2, 19);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate4, 2, 20);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate5, 2, 21);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate6, 2, 22);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup1Date, 0, 33);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup2Date, 0, 34);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup3Date, 0, 35);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup4Date, 0, 36);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup5Date, 0, 37);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup6Date, 0, 38);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate1, 2, 33);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate2, 2, 34);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate3, 2, 35);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate4, 2, 36);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate6, 2, 38);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo1, 1, 1);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo2, 1, 2);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate6, 1, 38);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate4, 1, 36);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate3, 1, 35);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate2, 1, 34);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate6, 1, 22);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate5, 1, 21);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate4, 1, 20);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate3, 1, 19);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate2, 1, 18);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate1, 1, 17);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo6, 1, 6);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo5, 1, 5);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo4, 1, 4);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo3, 1, 3);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate5, 2, 37);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate5, 1, 37);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup7, 0, 7);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup8, 0, 8);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup9, 0, 9);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup10, 0, 10);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup11, 0, 11);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup12, 0, 12);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup13, 0, 13);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup14, 0, 14);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup15, 0, 15);
        this.tlpAccessGroups.Controls.Add(this.lblAccessGroup16, 0, 16);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo16, 1, 16);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo15, 1, 15);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo13, 1, 13);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo14, 1, 14);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo12, 1, 12);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo11, 1, 11);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo10, 1, 10);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo7, 1, 7);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo8, 1, 8);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupNo9, 1, 9);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo7, 2, 7);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo8, 2, 8);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo9, 2, 9);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo10, 2, 10);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo11, 2, 11);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo12, 2, 12);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo13, 2, 13);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo14, 2, 14);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo15, 2, 15);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupNo16, 2, 16);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup12Date, 0, 28);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup13Date, 0, 29);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup14Date, 0, 30);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup7Date, 0, 39);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup8Date, 0, 40);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup9Date, 0, 41);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup10Date, 0, 42);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup11Date, 0, 43);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup12Date, 0, 44);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup13Date, 0, 45);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup11Date, 0, 27);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup10Date, 0, 26);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup9Date, 0, 25);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup7Date, 0, 23);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup8Date, 0, 24);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup15Date, 0, 31);
        this.tlpAccessGroups.Controls.Add(this.lblAAccessGroup16Date, 0, 32);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup14Date, 0, 46);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup15Date, 0, 47);
        this.tlpAccessGroups.Controls.Add(this.lblXAccessGroup16Date, 0, 48);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate10, 1, 26);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate11, 1, 27);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate12, 1, 28);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate13, 1, 29);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate14, 1, 30);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate15, 1, 31);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate7, 1, 23);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate8, 1, 24);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate9, 1, 25);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupActivationDate16, 1, 32);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate1, 1, 33);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate7, 1, 39);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate8, 1, 40);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate9, 1, 41);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate10, 1, 42);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate11, 1, 43);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate12, 1, 44);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate13, 1, 45);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate14, 1, 46);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate15, 1, 47);
        this.tlpAccessGroups.Controls.Add(this.seColumnAGroupExpirationDate16, 1, 48);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate10, 2, 26);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate11, 2, 27);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate9, 2, 25);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate12, 2, 28);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate13, 2, 29);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate14, 2, 30);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate7, 2, 23);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate8, 2, 24);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate15, 2, 31);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupActivationDate16, 2, 32);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate7, 2, 39);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate8, 2, 40);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate9, 2, 41);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate10, 2, 42);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate11, 2, 43);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate12, 2, 44);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate13, 2, 45);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate14, 2, 46);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate15, 2, 47);
        this.tlpAccessGroups.Controls.Add(this.valueAGroupExpirationDate16, 2, 48);
        this.tlpAccessGroups.Location = new System.Drawing.Point(2, 0);
        this.tlpAccessGroups.Name = "tlpAccessGroups";
        this.tlpAccessGroups.RowCount = 50;
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tlpAccessGroups.Size = new System.Drawing.Size(717, 1246);
        this.tlpAccessGroups.TabIndex = 9;
        // 
        // lblAccessGroup5
        // 
        this.lblAccessGroup5.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAccessGroup5.AutoSize = true;
        this.lblAccessGroup5.Location = new System.Drawing.Point(3, 130);
        this.lblAccessGroup5.Name = "lblAccessGroup5";
        this.lblAccessGroup5.Size = new System.Drawing.Size(84, 14);
        this.lblAccessGroup5.TabIndex = 35;
        this.lblAccessGroup5.Text = "Access Group 5";
        // 
        // lblAccessGroup3
        // 
        this.lblAccessGroup3.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAccessGroup3.AutoSize = true;
        this.lblAccessGroup3.Location = new System.Drawing.Point(3, 80);
        this.lblAccessGroup3.Name = "lblAccessGroup3";
        this.lblAccessGroup3.Size = new System.Drawing.Size(84, 14);
        this.lblAccessGroup3.TabIndex = 33;
        this.lblAccessGroup3.Text = "Access Group 3";
        // 
        // btnItem2
        // 
        this.btnItem2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
        this.btnItem2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.btnItem2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnItem2.Location = new System.Drawing.Point(3, 3);
        this.btnItem2.Name = "btnItem2";
        this.btnItem2.ShowFocusRect = false;
        this.btnItem2.ShowOutline = false;
        this.btnItem2.Size = new System.Drawing.Size(174, 19);
        this.btnItem2.TabIndex = 30;
        this.btnItem2.Text = "Field";
        this.btnItem2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
        this.btnItem2.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
        // 
        // btnInclude2
        // 
        this.btnInclude2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.btnInclude2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnInclude2.Location = new System.Drawing.Point(183, 3);
        this.btnInclude2.Name = "btnInclude2";
        this.btnInclude2.ShowFocusRect = false;
        this.btnInclude2.ShowOutline = false;
        this.btnInclude2.Size = new System.Drawing.Size(76, 19);
        this.btnInclude2.TabIndex = 43;
        this.btnInclude2.Text = "Column";
        this.btnInclude2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
        this.btnInclude2.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
        // 
        // btnValueToBeSet2
        // 
        this.btnValueToBeSet2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
        this.btnValueToBeSet2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.btnValueToBeSet2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnValueToBeSet2.Location = new System.Drawing.Point(265, 3);
        this.btnValueToBeSet2.Name = "btnValueToBeSet2";
        this.btnValueToBeSet2.ShowFocusRect = false;
        this.btnValueToBeSet2.ShowOutline = false;
        this.btnValueToBeSet2.Size = new System.Drawing.Size(451, 19);
        this.btnValueToBeSet2.TabIndex = 44;
        this.btnValueToBeSet2.Text = "Default Value";
        this.btnValueToBeSet2.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
        this.btnValueToBeSet2.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
        // 
        // valueAGroupNo2
        // 
        this.valueAGroupNo2.CustomPartitioning = false;
        this.valueAGroupNo2.DtLookup = null;
        this.valueAGroupNo2.IncCount = false;
        this.valueAGroupNo2.Location = new System.Drawing.Point(265, 53);
        this.valueAGroupNo2.LookUpQuery = null;
        this.valueAGroupNo2.Name = "valueAGroupNo2";
        this.valueAGroupNo2.NoCaching = false;
        this.valueAGroupNo2.PageSize = 10;
        this.valueAGroupNo2.ParamList = null;
        this.valueAGroupNo2.ParamWhereString = null;
        this.valueAGroupNo2.SetInLoading = null;
        this.valueAGroupNo2.Size = new System.Drawing.Size(221, 21);
        this.valueAGroupNo2.TabIndex = 262;
        // 
        // lblAccessGroup2
        // 
        this.lblAccessGroup2.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAccessGroup2.AutoSize = true;
        this.lblAccessGroup2.Location = new System.Drawing.Point(3, 55);
        this.lblAccessGroup2.Name = "lblAccessGroup2";
        this.lblAccessGroup2.Size = new System.Drawing.Size(84, 14);
        this.lblAccessGroup2.TabIndex = 32;
        this.lblAccessGroup2.Text = "Access Group 2";
        // 
        // valueAGroupNo3
        // 
        this.valueAGroupNo3.CustomPartitioning = false;
        this.valueAGroupNo3.DtLookup = null;
        this.valueAGroupNo3.IncCount = false;
        this.valueAGroupNo3.Location = new System.Drawing.Point(265, 78);
        this.valueAGroupNo3.LookUpQuery = null;
        this.valueAGroupNo3.Name = "valueAGroupNo3";
        this.valueAGroupNo3.NoCaching = false;
        this.valueAGroupNo3.PageSize = 10;
        this.valueAGroupNo3.ParamList = null;
        this.valueAGroupNo3.ParamWhereString = null;
        this.valueAGroupNo3.SetInLoading = null;
        this.valueAGroupNo3.Size = new System.Drawing.Size(221, 21);
        this.valueAGroupNo3.TabIndex = 263;
        // 
        // lblAccessGroup4
        // 
        this.lblAccessGroup4.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAccessGroup4.AutoSize = true;
        this.lblAccessGroup4.Location = new System.Drawing.Point(3, 105);
        this.lblAccessGroup4.Name = "lblAccessGroup4";
        this.lblAccessGroup4.Size = new System.Drawing.Size(84, 14);
        this.lblAccessGroup4.TabIndex = 34;
        this.lblAccessGroup4.Text = "Access Group 4";
        // 
        // valueAGroupNo4
        // 
        this.valueAGroupNo4.CustomPartitioning = false;
        this.valueAGroupNo4.DtLookup = null;
        this.valueAGroupNo4.IncCount = false;
        this.valueAGroupNo4.Location = new System.Drawing.Point(265, 103);
        this.valueAGroupNo4.LookUpQuery = null;
        this.valueAGroupNo4.Name = "valueAGroupNo4";
        this.valueAGroupNo4.NoCaching = false;
        this.valueAGroupNo4.PageSize = 10;
        this.valueAGroupNo4.ParamList = null;
        this.valueAGroupNo4.ParamWhereString = null;
        this.valueAGroupNo4.SetInLoading = null;
        this.valueAGroupNo4.Size = new System.Drawing.Size(221, 21);
        this.valueAGroupNo4.TabIndex = 264;
        // 
        // valueAGroupNo5
        // 
        this.valueAGroupNo5.CustomPartitioning = false;
        this.valueAGroupNo5.DtLookup = null;
        this.valueAGroupNo5.IncCount = false;
        this.valueAGroupNo5.Location = new System.Drawing.Point(265, 128);
        this.valueAGroupNo5.LookUpQuery = null;
        this.valueAGroupNo5.Name = "valueAGroupNo5";
        this.valueAGroupNo5.NoCaching = false;
        this.valueAGroupNo5.PageSize = 10;
        this.valueAGroupNo5.ParamList = null;
        this.valueAGroupNo5.ParamWhereString = null;
        this.valueAGroupNo5.SetInLoading = null;
        this.valueAGroupNo5.Size = new System.Drawing.Size(221, 21);
        this.valueAGroupNo5.TabIndex = 265;
        // 
        // lblAccessGroup6
        // 
        this.lblAccessGroup6.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAccessGroup6.AutoSize = true;
        this.lblAccessGroup6.Location = new System.Drawing.Point(3, 155);
        this.lblAccessGroup6.Name = "lblAccessGroup6";
        this.lblAccessGroup6.Size = new System.Drawing.Size(84, 14);
        this.lblAccessGroup6.TabIndex = 36;
        this.lblAccessGroup6.Text = "Access Group 6";
        // 
        // valueAGroupNo6
        // 
        this.valueAGroupNo6.CustomPartitioning = false;
        this.valueAGroupNo6.DtLookup = null;
        this.valueAGroupNo6.IncCount = false;
        this.valueAGroupNo6.Location = new System.Drawing.Point(265, 153);
        this.valueAGroupNo6.LookUpQuery = null;
        this.valueAGroupNo6.Name = "valueAGroupNo6";
        this.valueAGroupNo6.NoCaching = false;
        this.valueAGroupNo6.PageSize = 10;
        this.valueAGroupNo6.ParamList = null;
        this.valueAGroupNo6.ParamWhereString = null;
        this.valueAGroupNo6.SetInLoading = null;
        this.valueAGroupNo6.Size = new System.Drawing.Size(221, 21);
        this.valueAGroupNo6.TabIndex = 266;
        // 
        // lblAccessGroup1
        // 
        this.lblAccessGroup1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAccessGroup1.AutoSize = true;
        this.lblAccessGroup1.Location = new System.Drawing.Point(3, 30);
        this.lblAccessGroup1.Name = "lblAccessGroup1";
        this.lblAccessGroup1.Size = new System.Drawing.Size(84, 14);
        this.lblAccessGroup1.TabIndex = 31;
        this.lblAccessGroup1.Text = "Access Group 1";
        // 
        // lblAAccessGroup1Date
        // 
        this.lblAAccessGroup1Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAAccessGroup1Date.AutoSize = true;
        this.lblAAccessGroup1Date.Location = new System.Drawing.Point(3, 430);
        this.lblAAccessGroup1Date.Name = "lblAAccessGroup1Date";
        this.lblAAccessGroup1Date.Size = new System.Drawing.Size(164, 14);
        this.lblAAccessGroup1Date.TabIndex = 37;
        this.lblAAccessGroup1Date.Text = "Access Group 1 Activation Date";
        // 
        // lblAAccessGroup2Date
        // 
        this.lblAAccessGroup2Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAAccessGroup2Date.AutoSize = true;
        this.lblAAccessGroup2Date.Location = new System.Drawing.Point(3, 455);
        this.lblAAccessGroup2Date.Name = "lblAAccessGroup2Date";
        this.lblAAccessGroup2Date.Size = new System.Drawing.Size(164, 14);
        this.lblAAccessGroup2Date.TabIndex = 38;
        this.lblAAccessGroup2Date.Text = "Access Group 2 Acrivation Date";
        // 
        // lblAAccessGroup3Date
        // 
        this.lblAAccessGroup3Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAAccessGroup3Date.AutoSize = true;
        this.lblAAccessGroup3Date.Location = new System.Drawing.Point(3, 480);
        this.lblAAccessGroup3Date.Name = "lblAAccessGroup3Date";
        this.lblAAccessGroup3Date.Size = new System.Drawing.Size(164, 14);
        this.lblAAccessGroup3Date.TabIndex = 39;
        this.lblAAccessGroup3Date.Text = "Access Group 3 Activation Date";
        // 
        // lblAAccessGroup4Date
        // 
        this.lblAAccessGroup4Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAAccessGroup4Date.AutoSize = true;
        this.lblAAccessGroup4Date.Location = new System.Drawing.Point(3, 505);
        this.lblAAccessGroup4Date.Name = "lblAAccessGroup4Date";
        this.lblAAccessGroup4Date.Size = new System.Drawing.Size(164, 14);
        this.lblAAccessGroup4Date.TabIndex = 40;
        this.lblAAccessGroup4Date.Text = "Access Group 4 Activation Date";
        // 
        // lblAAccessGroup5Date
        // 
        this.lblAAccessGroup5Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAAccessGroup5Date.AutoSize = true;
        this.lblAAccessGroup5Date.Location = new System.Drawing.Point(3, 530);
        this.lblAAccessGroup5Date.Name = "lblAAccessGroup5Date";
        this.lblAAccessGroup5Date.Size = new System.Drawing.Size(164, 14);
        this.lblAAccessGroup5Date.TabIndex = 41;
        this.lblAAccessGroup5Date.Text = "Access Group 5 Activation Date";
        // 
        // lblAAccessGroup6Date
        // 
        this.lblAAccessGroup6Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblAAccessGroup6Date.AutoSize = true;
        this.lblAAccessGroup6Date.Location = new System.Drawing.Point(3, 555);
        this.lblAAccessGroup6Date.Name = "lblAAccessGroup6Date";
        this.lblAAccessGroup6Date.Size = new System.Drawing.Size(164, 14);
        this.lblAAccessGroup6Date.TabIndex = 42;
        this.lblAAccessGroup6Date.Text = "Access Group 6 Activation Date";
        // 
        // valueAGroupNo1
        // 
        this.valueAGroupNo1.CustomPartitioning = false;
        this.valueAGroupNo1.DtLookup = null;
        this.valueAGroupNo1.IncCount = false;
        this.valueAGroupNo1.Location = new System.Drawing.Point(265, 28);
        this.valueAGroupNo1.LookUpQuery = null;
        this.valueAGroupNo1.Name = "valueAGroupNo1";
        this.valueAGroupNo1.NoCaching = false;
        this.valueAGroupNo1.PageSize = 10;
        this.valueAGroupNo1.ParamList = null;
        this.valueAGroupNo1.ParamWhereString = null;
        this.valueAGroupNo1.SetInLoading = null;
        this.valueAGroupNo1.Size = new System.Drawing.Size(221, 21);
        this.valueAGroupNo1.TabIndex = 261;
        // 
        // valueAGroupActivationDate1
        // 
        this.valueAGroupActivationDate1.Location = new System.Drawing.Point(265, 428);
        this.valueAGroupActivationDate1.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
        this.valueAGroupActivationDate1.Name = "valueAGroupActivationDate1";
        this.valueAGroupActivationDate1.PromptChar = ' ';
        this.valueAGroupActivationDate1.Size = new System.Drawing.Size(144, 21);
        this.valueAGroupActivationDate1.TabIndex = 277;
        // 
        // valueAGroupActivationDate2
        // 
        this.valueAGroupActivationDate2.Location = new System.Drawing.Point(265, 453);
        this.valueAGroupActivationDate2.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
        this.valueAGroupActivationDate2.Name = "valueAGroupActivationDate2";
        this.valueAGroupActivationDate2.PromptChar = ' ';
        this.valueAGroupActivationDate2.Size = new System.Drawing.Size(144, 21);
        this.valueAGroupActivationDate2.TabIndex = 278;
        // 
        // valueAGroupActivationDate3
        // 
        this.valueAGroupActivationDate3.Location = new System.Drawing.Point(265, 478);
        this.valueAGroupActivationDate3.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
        this.valueAGroupActivationDate3.Name = "valueAGroupActivationDate3";
        this.valueAGroupActivationDate3.PromptChar = ' ';
        this.valueAGroupActivationDate3.Size = new System.Drawing.Size(144, 21);
        this.valueAGroupActivationDate3.TabIndex = 279;
        // 
        // valueAGroupActivationDate4
        // 
        this.valueAGroupActivationDate4.AllowDrop = true;
        this.valueAGroupActivationDate4.Location = new System.Drawing.Point(265, 503);
        this.valueAGroupActivationDate4.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
        this.valueAGroupActivationDate4.Name = "valueAGroupActivationDate4";
        this.valueAGroupActivationDate4.PromptChar = ' ';
        this.valueAGroupActivationDate4.Size = new System.Drawing.Size(144, 21);
        this.valueAGroupActivationDate4.TabIndex = 280;
        // 
        // valueAGroupActivationDate5
        // 
        this.valueAGroupActivationDate5.AllowDrop = true;
        this.valueAGroupActivationDate5.Location = new System.Drawing.Point(265, 528);
        this.valueAGroupActivationDate5.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
        this.valueAGroupActivationDate5.Name = "valueAGroupActivationDate5";
        this.valueAGroupActivationDate5.PromptChar = ' ';
        this.valueAGroupActivationDate5.Size = new System.Drawing.Size(144, 21);
        this.valueAGroupActivationDate5.TabIndex = 281;
        // 
        // valueAGroupActivationDate6
        // 
        this.valueAGroupActivationDate6.Location = new System.Drawing.Point(265, 553);
        this.valueAGroupActivationDate6.MaskInput = "{LOC}mm/dd/yyyy : hh tt";
        this.valueAGroupActivationDate6.Name = "valueAGroupActivationDate6";
        this.valueAGroupActivationDate6.PromptChar = ' ';
        this.valueAGroupActivationDate6.Size = new System.Drawing.Size(144, 21);
        this.valueAGroupActivationDate6.TabIndex = 282;
        // 
        // lblXAccessGroup1Date
        // 
        this.lblXAccessGroup1Date.AutoSize = true;
        this.lblXAccessGroup1Date.Location = new System.Drawing.Point(3, 828);
        this.lblXAccessGroup1Date.Name = "lblXAccessGroup1Date";
        this.lblXAccessGroup1Date.Size = new System.Drawing.Size(165, 14);
        this.lblXAccessGroup1Date.TabIndex = 46;
        this.lblXAccessGroup1Date.Text = "Access Group 1 Expiration Date";
        // 
        // lblXAccessGroup2Date
        // 
        this.lblXAccessGroup2Date.AutoSize = true;
        this.lblXAccessGroup2Date.Location = new System.Drawing.Point(3, 853);
        this.lblXAccessGroup2Date.Name = "lblXAccessGroup2Date";
        this.lblXAccessGroup2Date.Size = new System.Drawing.Size(165, 14);
        this.lblXAccessGroup2Date.TabIndex = 47;
        this.lblXAccessGroup2Date.Text = "Access Group 2 Expiration Date";
        // 
        // lblXAccessGroup3Date
        // 
        this.lblXAccessGroup3Date.AutoSize = true;
        this.lblXAccessGroup3Date.Location = new System.Drawing.Point(3, 878);
        }
        #endregion
    }
}
