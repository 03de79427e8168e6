using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;

namespace VelriRex.Configuration
{
    public partial class ReaderView : PluginGridTabBase
    {
        private void InitializeComponentPart3()
        {
            var flatLabelAppearance2 = new Infragistics.Win.Appearance();
            var flatLabelAppearance3 = new Infragistics.Win.Appearance();
            var flatLabelAppearance4 = new Infragistics.Win.Appearance();
            var flatLabelAppearance5 = new Infragistics.Win.Appearance();
            var flatLabelAppearance6 = new Infragistics.Win.Appearance();
            var flatLabelAppearance7 = new Infragistics.Win.Appearance();
            var flatLabelAppearance8 = new Infragistics.Win.Appearance();
            var flatLabelAppearance9 = new Infragistics.Win.Appearance();
            var flatLabelAppearance10 = new Infragistics.Win.Appearance();
            var flatLabelAppearance11 = new Infragistics.Win.Appearance();
            var flatLabelAppearance12 = new Infragistics.Win.Appearance();
            var flatLabelAppearance13 = new Infragistics.Win.Appearance();
            var flatLabelAppearance14 = new Infragistics.Win.Appearance();
            var flatLabelAppearance15 = new Infragistics.Win.Appearance();
            var flatLabelAppearance16 = new Infragistics.Win.Appearance();
            var flatLabelAppearance17 = new Infragistics.Win.Appearance();
            var flatLabelAppearance18 = new Infragistics.Win.Appearance();
            var flatLabelAppearance19 = new Infragistics.Win.Appearance();
            //
            // cboTwoPersonReaderType
            //
            cboTwoPersonReaderType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboTwoPersonReaderType.Location = new System.Drawing.Point(184, 129);
            cboTwoPersonReaderType.LookUpQuery = null;
            cboTwoPersonReaderType.MaxLimit = 0;
            cboTwoPersonReaderType.Name = "cboTwoPersonReaderType";
            fieldSecurityComponent.SetSecurityKey(cboTwoPersonReaderType, "Two Person Reader Type");
            cboTwoPersonReaderType.SetInLoading = null;
            cboTwoPersonReaderType.Size = new System.Drawing.Size(163, 21);
            cboTwoPersonReaderType.TabIndex = 10;
            cboTwoPersonReaderType.ValueChanged += new System.EventHandler(cboTwoPersonReaderType_ValueChanged);
            //
            // lblTwoPersonReaderType
            //
            flatLabelAppearance2.BackColor = System.Drawing.Color.Transparent;
            lblTwoPersonReaderType.Appearance = flatLabelAppearance2;
            lblTwoPersonReaderType.Location = new System.Drawing.Point(5, 130);
            lblTwoPersonReaderType.Name = "lblTwoPersonReaderType";
            fieldSecurityComponent.SetSecurityKey(lblTwoPersonReaderType, "Two Person Reader Type");
            lblTwoPersonReaderType.Size = new System.Drawing.Size(168, 20);
            lblTwoPersonReaderType.TabIndex = 0;
            lblTwoPersonReaderType.Text = "Two Person Reader Type";
            //
            // cboTimeAttendanceType
            //
            cboTimeAttendanceType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboTimeAttendanceType.Location = new System.Drawing.Point(184, 102);
            cboTimeAttendanceType.LookUpQuery = null;
            cboTimeAttendanceType.MaxLimit = 0;
            cboTimeAttendanceType.Name = "cboTimeAttendanceType";
            fieldSecurityComponent.SetSecurityKey(cboTimeAttendanceType, "Time && Attendance Type");
            cboTimeAttendanceType.SetInLoading = null;
            cboTimeAttendanceType.Size = new System.Drawing.Size(163, 21);
            cboTimeAttendanceType.TabIndex = 9;
            cboTimeAttendanceType.SelectionChanged += new System.EventHandler(cboTimeAttendanceType_SelectionChanged);
            //
            // lblTimeAttendanceType
            //
            flatLabelAppearance3.BackColor = System.Drawing.Color.Transparent;
            lblTimeAttendanceType.Appearance = flatLabelAppearance3;
            lblTimeAttendanceType.Location = new System.Drawing.Point(6, 103);
            lblTimeAttendanceType.Name = "lblTimeAttendanceType";
            fieldSecurityComponent.SetSecurityKey(lblTimeAttendanceType, "Time && Attendance Type");
            lblTimeAttendanceType.Size = new System.Drawing.Size(168, 20);
            lblTimeAttendanceType.TabIndex = 0;
            lblTimeAttendanceType.Text = "Time && Attendance Type";
            //
            // cboLockControl
            //
            cboLockControl.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboLockControl.Location = new System.Drawing.Point(184, 75);
            cboLockControl.LookUpQuery = null;
            cboLockControl.MaxLimit = 0;
            cboLockControl.Name = "cboLockControl";
            fieldSecurityComponent.SetSecurityKey(cboLockControl, "Lock Control");
            cboLockControl.SetInLoading = null;
            cboLockControl.Size = new System.Drawing.Size(163, 21);
            cboLockControl.TabIndex = 8;
            //
            // lblLockControl
            //
            flatLabelAppearance4.BackColor = System.Drawing.Color.Transparent;
            lblLockControl.Appearance = flatLabelAppearance4;
            lblLockControl.Location = new System.Drawing.Point(6, 76);
            lblLockControl.Name = "lblLockControl";
            fieldSecurityComponent.SetSecurityKey(lblLockControl, "Lock Control");
            lblLockControl.Size = new System.Drawing.Size(168, 20);
            lblLockControl.TabIndex = 0;
            lblLockControl.Text = "Lock Control";
            //
            // lblsecondsMBRT
            //
            flatLabelAppearance5.BackColor = System.Drawing.Color.Transparent;
            lblsecondsMBRT.Appearance = flatLabelAppearance5;
            lblsecondsMBRT.AutoSize = true;
            lblsecondsMBRT.Location = new System.Drawing.Point(262, 159);
            lblsecondsMBRT.Name = "lblsecondsMBRT";
            fieldSecurityComponent.SetSecurityKey(lblsecondsMBRT, "Multi Badge Read Timeout");
            lblsecondsMBRT.Size = new System.Drawing.Size(46, 14);
            lblsecondsMBRT.TabIndex = 0;
            lblsecondsMBRT.Text = "seconds";
            //
            // seMultiBadgeReadTimeout
            //
            seMultiBadgeReadTimeout.Location = new System.Drawing.Point(184, 155);
            seMultiBadgeReadTimeout.Name = "seMultiBadgeReadTimeout";
            seMultiBadgeReadTimeout.PromptChar = ' ';
            fieldSecurityComponent.SetSecurityKey(seMultiBadgeReadTimeout, "Multi Badge Read Timeout");
            seMultiBadgeReadTimeout.Size = new System.Drawing.Size(70, 21);
            seMultiBadgeReadTimeout.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            seMultiBadgeReadTimeout.TabIndex = 11;
            seMultiBadgeReadTimeout.KeyUp += new System.Windows.Forms.KeyEventHandler(seMultiBadgeReadTimeout_KeyUp);
            //
            // lblMultiBadgeReadTimeout
            //
            flatLabelAppearance6.BackColor = System.Drawing.Color.Transparent;
            lblMultiBadgeReadTimeout.Appearance = flatLabelAppearance6;
            lblMultiBadgeReadTimeout.Location = new System.Drawing.Point(5, 157);
            lblMultiBadgeReadTimeout.Name = "lblMultiBadgeReadTimeout";
            fieldSecurityComponent.SetSecurityKey(lblMultiBadgeReadTimeout, "Multi Badge Read Timeout");
            lblMultiBadgeReadTimeout.Size = new System.Drawing.Size(168, 20);
            lblMultiBadgeReadTimeout.TabIndex = 0;
            lblMultiBadgeReadTimeout.Text = "Multi-Badge Read Timeout";
            //
            // seDoorStrikeTime
            //
            seDoorStrikeTime.Location = new System.Drawing.Point(184, 49);
            seDoorStrikeTime.MinValue = 0;
            seDoorStrikeTime.Name = "seDoorStrikeTime";
            seDoorStrikeTime.PromptChar = ' ';
            fieldSecurityComponent.SetSecurityKey(seDoorStrikeTime, "Door Strike Time");
            seDoorStrikeTime.Size = new System.Drawing.Size(70, 21);
            seDoorStrikeTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            seDoorStrikeTime.TabIndex = 6;
            seDoorStrikeTime.ValueChanged += new System.EventHandler(seDoorStrikeTime_ValueChanged);
            seDoorStrikeTime.KeyDown += new System.Windows.Forms.KeyEventHandler(seDoorStrikeTime_KeyUp);
            seDoorStrikeTime.KeyUp += new System.Windows.Forms.KeyEventHandler(seDoorStrikeTime_KeyUp);
            //
            // lblDoorStrikeTime
            //
            flatLabelAppearance7.BackColor = System.Drawing.Color.Transparent;
            lblDoorStrikeTime.Appearance = flatLabelAppearance7;
            lblDoorStrikeTime.Location = new System.Drawing.Point(6, 50);
            lblDoorStrikeTime.Name = "lblDoorStrikeTime";
            fieldSecurityComponent.SetSecurityKey(lblDoorStrikeTime, "Door Strike Time");
            lblDoorStrikeTime.Size = new System.Drawing.Size(168, 20);
            lblDoorStrikeTime.TabIndex = 0;
            lblDoorStrikeTime.Text = "Door Strike Time";
            //
            // seShuntRelay
            //
            seShuntRelay.Location = new System.Drawing.Point(184, 22);
            seShuntRelay.MaxValue = 73;
            seShuntRelay.MinValue = 0;
            seShuntRelay.Name = "seShuntRelay";
            seShuntRelay.PromptChar = ' ';
            fieldSecurityComponent.SetSecurityKey(seShuntRelay, "Shunt Relay");
            seShuntRelay.Size = new System.Drawing.Size(70, 21);
            seShuntRelay.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            seShuntRelay.TabIndex = 5;
            //
            // lblShuntRelay
            //
            flatLabelAppearance8.BackColor = System.Drawing.Color.Transparent;
            lblShuntRelay.Appearance = flatLabelAppearance8;
            lblShuntRelay.Location = new System.Drawing.Point(6, 24);
            lblShuntRelay.Name = "lblShuntRelay";
            fieldSecurityComponent.SetSecurityKey(lblShuntRelay, "Shunt Relay");
            lblShuntRelay.Size = new System.Drawing.Size(168, 20);
            lblShuntRelay.TabIndex = 0;
            lblShuntRelay.Text = "Shunt Relay";
            //
            // tpCategoryCounters
            //
            tpCategoryCounters.AutoScroll = true;
            tpCategoryCounters.Controls.Add(chkCategory16);
            tpCategoryCounters.Controls.Add(chkCategory15);
            tpCategoryCounters.Controls.Add(chkCategory14);
            tpCategoryCounters.Controls.Add(chkCategory13);
            tpCategoryCounters.Controls.Add(chkCategory12);
            tpCategoryCounters.Controls.Add(chkCategory11);
            tpCategoryCounters.Controls.Add(chkCategory10);
            tpCategoryCounters.Controls.Add(chkCategory9);
            tpCategoryCounters.Controls.Add(chkCategory8);
            tpCategoryCounters.Controls.Add(chkCategory7);
            tpCategoryCounters.Controls.Add(chkCategory6);
            tpCategoryCounters.Controls.Add(chkCategory5);
            tpCategoryCounters.Controls.Add(chkCategory4);
            tpCategoryCounters.Controls.Add(chkCategory3);
            tpCategoryCounters.Controls.Add(chkCategory2);
            tpCategoryCounters.Controls.Add(gboCategoryFilter);
            tpCategoryCounters.Controls.Add(chkCategory1);
            tpCategoryCounters.Controls.Add(gboCategoryCountControl);
            tpCategoryCounters.Location = new System.Drawing.Point(-10000, -10000);
            tpCategoryCounters.Name = "tpCategoryCounters";
            tpCategoryCounters.Size = new System.Drawing.Size(861, 360);
            //
            // chkCategory16
            //
            chkCategory16.BackColor = System.Drawing.Color.Transparent;
            chkCategory16.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory16.Location = new System.Drawing.Point(604, 240);
            chkCategory16.Name = "chkCategory16";
            fieldSecurityComponent.SetSecurityKey(chkCategory16, "Category 16");
            chkCategory16.Size = new System.Drawing.Size(190, 20);
            chkCategory16.TabIndex = 56;
            chkCategory16.Text = "Category 16 2-Man";
            //
            // chkCategory15
            //
            chkCategory15.BackColor = System.Drawing.Color.Transparent;
            chkCategory15.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory15.Location = new System.Drawing.Point(604, 214);
            chkCategory15.Name = "chkCategory15";
            fieldSecurityComponent.SetSecurityKey(chkCategory15, "Category 15");
            chkCategory15.Size = new System.Drawing.Size(190, 20);
            chkCategory15.TabIndex = 55;
            chkCategory15.Text = "Category 15";
            //
            // chkCategory14
            //
            chkCategory14.BackColor = System.Drawing.Color.Transparent;
            chkCategory14.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory14.Location = new System.Drawing.Point(604, 188);
            chkCategory14.Name = "chkCategory14";
            fieldSecurityComponent.SetSecurityKey(chkCategory14, "Category 14");
            chkCategory14.Size = new System.Drawing.Size(190, 20);
            chkCategory14.TabIndex = 54;
            chkCategory14.Text = "Category 14";
            //
            // chkCategory13
            //
            chkCategory13.BackColor = System.Drawing.Color.Transparent;
            chkCategory13.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory13.Location = new System.Drawing.Point(604, 162);
            chkCategory13.Name = "chkCategory13";
            fieldSecurityComponent.SetSecurityKey(chkCategory13, "Category 13");
            chkCategory13.Size = new System.Drawing.Size(190, 20);
            chkCategory13.TabIndex = 53;
            chkCategory13.Text = "Category 13";
            //
            // chkCategory12
            //
            chkCategory12.BackColor = System.Drawing.Color.Transparent;
            chkCategory12.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory12.Location = new System.Drawing.Point(408, 240);
            chkCategory12.Name = "chkCategory12";
            fieldSecurityComponent.SetSecurityKey(chkCategory12, "Category 12");
            chkCategory12.Size = new System.Drawing.Size(190, 20);
            chkCategory12.TabIndex = 52;
            chkCategory12.Text = "Category 12";
            //
            // chkCategory11
            //
            chkCategory11.BackColor = System.Drawing.Color.Transparent;
            chkCategory11.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory11.Location = new System.Drawing.Point(408, 214);
            chkCategory11.Name = "chkCategory11";
            fieldSecurityComponent.SetSecurityKey(chkCategory11, "Category 11");
            chkCategory11.Size = new System.Drawing.Size(190, 20);
            chkCategory11.TabIndex = 51;
            chkCategory11.Text = "Category 11";
            //
            // chkCategory10
            //
            chkCategory10.BackColor = System.Drawing.Color.Transparent;
            chkCategory10.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory10.Location = new System.Drawing.Point(408, 188);
            chkCategory10.Name = "chkCategory10";
            fieldSecurityComponent.SetSecurityKey(chkCategory10, "Category 10");
            chkCategory10.Size = new System.Drawing.Size(190, 20);
            chkCategory10.TabIndex = 50;
            chkCategory10.Text = "Category 10";
            //
            // chkCategory9
            //
            chkCategory9.BackColor = System.Drawing.Color.Transparent;
            chkCategory9.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory9.Location = new System.Drawing.Point(408, 162);
            chkCategory9.Name = "chkCategory9";
            fieldSecurityComponent.SetSecurityKey(chkCategory9, "Category 9");
            chkCategory9.Size = new System.Drawing.Size(190, 20);
            chkCategory9.TabIndex = 49;
            chkCategory9.Text = "Category 9";
            //
            // chkCategory8
            //
            chkCategory8.BackColor = System.Drawing.Color.Transparent;
            chkCategory8.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory8.Location = new System.Drawing.Point(212, 240);
            chkCategory8.Name = "chkCategory8";
            fieldSecurityComponent.SetSecurityKey(chkCategory8, "Category 8");
            chkCategory8.Size = new System.Drawing.Size(190, 20);
            chkCategory8.TabIndex = 48;
            chkCategory8.Text = "Category 8";
            //
            // chkCategory7
            //
            chkCategory7.BackColor = System.Drawing.Color.Transparent;
            chkCategory7.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory7.Location = new System.Drawing.Point(212, 214);
            chkCategory7.Name = "chkCategory7";
            fieldSecurityComponent.SetSecurityKey(chkCategory7, "Category 7");
            chkCategory7.Size = new System.Drawing.Size(190, 20);
            chkCategory7.TabIndex = 47;
            chkCategory7.Text = "Category 7";
            //
            // chkCategory6
            //
            chkCategory6.BackColor = System.Drawing.Color.Transparent;
            chkCategory6.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory6.Location = new System.Drawing.Point(212, 188);
            chkCategory6.Name = "chkCategory6";
            fieldSecurityComponent.SetSecurityKey(chkCategory6, "Category 6");
            chkCategory6.Size = new System.Drawing.Size(190, 20);
            chkCategory6.TabIndex = 46;
            chkCategory6.Text = "Category 6";
            //
            // chkCategory5
            //
            chkCategory5.BackColor = System.Drawing.Color.Transparent;
            chkCategory5.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory5.Location = new System.Drawing.Point(212, 162);
            chkCategory5.Name = "chkCategory5";
            fieldSecurityComponent.SetSecurityKey(chkCategory5, "Category 5");
            chkCategory5.Size = new System.Drawing.Size(190, 20);
            chkCategory5.TabIndex = 45;
            chkCategory5.Text = "Category 5";
            //
            // chkCategory4
            //
            chkCategory4.BackColor = System.Drawing.Color.Transparent;
            chkCategory4.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory4.Location = new System.Drawing.Point(14, 240);
            chkCategory4.Name = "chkCategory4";
            fieldSecurityComponent.SetSecurityKey(chkCategory4, "Category 4");
            chkCategory4.Size = new System.Drawing.Size(190, 20);
            chkCategory4.TabIndex = 44;
            chkCategory4.Text = "Category 4";
            //
            // chkCategory3
            //
            chkCategory3.BackColor = System.Drawing.Color.Transparent;
            chkCategory3.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory3.Location = new System.Drawing.Point(14, 214);
            chkCategory3.Name = "chkCategory3";
            fieldSecurityComponent.SetSecurityKey(chkCategory3, "Category 3");
            chkCategory3.Size = new System.Drawing.Size(190, 20);
            chkCategory3.TabIndex = 43;
            chkCategory3.Text = "Category 3";
            //
            // chkCategory2
            //
            chkCategory2.BackColor = System.Drawing.Color.Transparent;
            chkCategory2.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory2.Location = new System.Drawing.Point(14, 188);
            chkCategory2.Name = "chkCategory2";
            fieldSecurityComponent.SetSecurityKey(chkCategory2, "Category 2");
            chkCategory2.Size = new System.Drawing.Size(190, 20);
            chkCategory2.TabIndex = 42;
            chkCategory2.Text = "Category 2";
            //
            // gboCategoryFilter
            //
            flatLabelAppearance9.BackColor = System.Drawing.Color.Transparent;
            gboCategoryFilter.Appearance = flatLabelAppearance9;
            gboCategoryFilter.Controls.Add(rbBadgeMatchonAllCategories);
            gboCategoryFilter.Controls.Add(cboCategorySchedule);
            gboCategoryFilter.Controls.Add(lblEnableFilterBySchedule);
            gboCategoryFilter.Controls.Add(rbBadgeMatchonAnyCategories);
            gboCategoryFilter.Controls.Add(rbBadgeNoMatchonCategory);
            gboCategoryFilter.Location = new System.Drawing.Point(316, 3);
            gboCategoryFilter.Name = "gboCategoryFilter";
            fieldSecurityComponent.SetSecurityKey(gboCategoryFilter, "Category Filter");
            gboCategoryFilter.Size = new System.Drawing.Size(437, 143);
            gboCategoryFilter.TabIndex = 1;
            gboCategoryFilter.Text = "Access Control Filter";
            //
            // rbBadgeMatchonAllCategories
            //
            rbBadgeMatchonAllCategories.BackColor = System.Drawing.Color.Transparent;
            rbBadgeMatchonAllCategories.Checked = true;
            rbBadgeMatchonAllCategories.Location = new System.Drawing.Point(6, 65);
            rbBadgeMatchonAllCategories.Name = "rbBadgeMatchonAllCategories";
            fieldSecurityComponent.SetSecurityKey(rbBadgeMatchonAllCategories, "Badge Match on ALL Categories");
            rbBadgeMatchonAllCategories.Size = new System.Drawing.Size(290, 17);
            rbBadgeMatchonAllCategories.TabIndex = 39;
            rbBadgeMatchonAllCategories.TabStop = true;
            rbBadgeMatchonAllCategories.Text = "Badge Match on ALL Checked Categories";
            rbBadgeMatchonAllCategories.UseVisualStyleBackColor = false;
            //
            // cboCategorySchedule
            //
            cboCategorySchedule.ContextMenuStrip = popTimezone;
            cboCategorySchedule.CustomPartitioning = false;
            cboCategorySchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboCategorySchedule.DtLookup = null;
            cboCategorySchedule.IncCount = false;
            cboCategorySchedule.Location = new System.Drawing.Point(201, 112);
            cboCategorySchedule.LookUpQuery = null;
            cboCategorySchedule.Name = "cboCategorySchedule";
            cboCategorySchedule.NoCaching = false;
            cboCategorySchedule.PageSize = 10;
            cboCategorySchedule.ParamList = null;
            cboCategorySchedule.ParamWhereString = null;
            fieldSecurityComponent.SetSecurityKey(cboCategorySchedule, "Enable Filter by Schedule");
            cboCategorySchedule.SetInLoading = null;
            cboCategorySchedule.Size = new System.Drawing.Size(219, 21);
            cboCategorySchedule.TabIndex = 40;
            //
            // lblEnableFilterBySchedule
            //
            flatLabelAppearance10.BackColor = System.Drawing.Color.Transparent;
            lblEnableFilterBySchedule.Appearance = flatLabelAppearance10;
            lblEnableFilterBySchedule.Location = new System.Drawing.Point(6, 115);
            lblEnableFilterBySchedule.Name = "lblEnableFilterBySchedule";
            fieldSecurityComponent.SetSecurityKey(lblEnableFilterBySchedule, "Enable Filter by Schedule");
            lblEnableFilterBySchedule.Size = new System.Drawing.Size(190, 14);
            lblEnableFilterBySchedule.TabIndex = 0;
            lblEnableFilterBySchedule.Text = "Enable By Time Schedule";
            //
            // rbBadgeMatchonAnyCategories
            //
            rbBadgeMatchonAnyCategories.BackColor = System.Drawing.Color.Transparent;
            rbBadgeMatchonAnyCategories.Location = new System.Drawing.Point(6, 42);
            rbBadgeMatchonAnyCategories.Name = "rbBadgeMatchonAnyCategories";
            fieldSecurityComponent.SetSecurityKey(rbBadgeMatchonAnyCategories, "Badge Match on Any Category");
            rbBadgeMatchonAnyCategories.Size = new System.Drawing.Size(290, 17);
            rbBadgeMatchonAnyCategories.TabIndex = 38;
            rbBadgeMatchonAnyCategories.Text = "Badge Match on Any Checked Category";
            rbBadgeMatchonAnyCategories.UseVisualStyleBackColor = false;
            //
            // rbBadgeNoMatchonCategory
            //
            rbBadgeNoMatchonCategory.BackColor = System.Drawing.Color.Transparent;
            rbBadgeNoMatchonCategory.Location = new System.Drawing.Point(6, 19);
            rbBadgeNoMatchonCategory.Name = "rbBadgeNoMatchonCategory";
            fieldSecurityComponent.SetSecurityKey(rbBadgeNoMatchonCategory, "No Badge Match Required");
            rbBadgeNoMatchonCategory.Size = new System.Drawing.Size(290, 17);
            rbBadgeNoMatchonCategory.TabIndex = 37;
            rbBadgeNoMatchonCategory.Text = "No Badge Match Required";
            rbBadgeNoMatchonCategory.UseVisualStyleBackColor = false;
            //
            // chkCategory1
            //
            chkCategory1.BackColor = System.Drawing.Color.Transparent;
            chkCategory1.BackColorInternal = System.Drawing.Color.Transparent;
            chkCategory1.Location = new System.Drawing.Point(14, 162);
            chkCategory1.Name = "chkCategory1";
            fieldSecurityComponent.SetSecurityKey(chkCategory1, "Category 1");
            chkCategory1.Size = new System.Drawing.Size(190, 20);
            chkCategory1.TabIndex = 41;
            chkCategory1.Text = "Category 1";
            //
            // gboCategoryCountControl
            //
            flatLabelAppearance11.BackColor = System.Drawing.Color.Transparent;
            gboCategoryCountControl.Appearance = flatLabelAppearance11;
            gboCategoryCountControl.Controls.Add(rbIncrementDenyCategoryCounter);
            gboCategoryCountControl.Controls.Add(rbDecrementCategoryCounter);
            gboCategoryCountControl.Controls.Add(rbIncrementCategoryCounter);
            gboCategoryCountControl.Controls.Add(rbDoNotModifyCategoryCounter);
            gboCategoryCountControl.Location = new System.Drawing.Point(3, 3);
            gboCategoryCountControl.Name = "gboCategoryCountControl";
            fieldSecurityComponent.SetSecurityKey(gboCategoryCountControl, "Category Count Control");
            gboCategoryCountControl.Size = new System.Drawing.Size(307, 143);
            gboCategoryCountControl.TabIndex = 0;
            gboCategoryCountControl.Text = "Category Count Control";
            //
            // rbIncrementDenyCategoryCounter
            //
            rbIncrementDenyCategoryCounter.BackColor = System.Drawing.Color.Transparent;
            rbIncrementDenyCategoryCounter.Location = new System.Drawing.Point(6, 88);
            rbIncrementDenyCategoryCounter.Name = "rbIncrementDenyCategoryCounter";
            fieldSecurityComponent.SetSecurityKey(rbIncrementDenyCategoryCounter, "Increment && Deny After Count Reached");
            rbIncrementDenyCategoryCounter.Size = new System.Drawing.Size(290, 17);
            rbIncrementDenyCategoryCounter.TabIndex = 36;
            rbIncrementDenyCategoryCounter.Text = "Increment && Deny After High Setpoint";
            rbIncrementDenyCategoryCounter.UseVisualStyleBackColor = false;
            rbIncrementDenyCategoryCounter.Click += new System.EventHandler(rbIncrementCategoryCounter_Click);
            //
            // rbDecrementCategoryCounter
            //
            rbDecrementCategoryCounter.BackColor = System.Drawing.Color.Transparent;
            rbDecrementCategoryCounter.Location = new System.Drawing.Point(6, 65);
            rbDecrementCategoryCounter.Name = "rbDecrementCategoryCounter";
            fieldSecurityComponent.SetSecurityKey(rbDecrementCategoryCounter, "Decrement Category Counter");
            rbDecrementCategoryCounter.Size = new System.Drawing.Size(290, 17);
            rbDecrementCategoryCounter.TabIndex = 35;
            rbDecrementCategoryCounter.Text = "Decrement Category Counter";
            rbDecrementCategoryCounter.UseVisualStyleBackColor = false;
            rbDecrementCategoryCounter.Click += new System.EventHandler(rbIncrementCategoryCounter_Click);
            //
            // rbIncrementCategoryCounter
            //
            rbIncrementCategoryCounter.BackColor = System.Drawing.Color.Transparent;
            rbIncrementCategoryCounter.Location = new System.Drawing.Point(6, 42);
            rbIncrementCategoryCounter.Name = "rbIncrementCategoryCounter";
            fieldSecurityComponent.SetSecurityKey(rbIncrementCategoryCounter, "Increment Category Counter");
            rbIncrementCategoryCounter.Size = new System.Drawing.Size(290, 17);
            rbIncrementCategoryCounter.TabIndex = 34;
            rbIncrementCategoryCounter.Text = "Increment Category Counter";
            rbIncrementCategoryCounter.UseVisualStyleBackColor = false;
            rbIncrementCategoryCounter.Click += new System.EventHandler(rbIncrementCategoryCounter_Click);
            //
            // rbDoNotModifyCategoryCounter
            //
            rbDoNotModifyCategoryCounter.BackColor = System.Drawing.Color.Transparent;
            rbDoNotModifyCategoryCounter.Checked = true;
            rbDoNotModifyCategoryCounter.Location = new System.Drawing.Point(6, 19);
            rbDoNotModifyCategoryCounter.Name = "rbDoNotModifyCategoryCounter";
            fieldSecurityComponent.SetSecurityKey(rbDoNotModifyCategoryCounter, "Do Not Modify Category Counter");
            rbDoNotModifyCategoryCounter.Size = new System.Drawing.Size(290, 17);
            rbDoNotModifyCategoryCounter.TabIndex = 33;
            rbDoNotModifyCategoryCounter.TabStop = true;
            rbDoNotModifyCategoryCounter.Text = "Do Not Modify Category Counter Value";
            rbDoNotModifyCategoryCounter.UseVisualStyleBackColor = false;
            rbDoNotModifyCategoryCounter.Click += new System.EventHandler(rbDoNotModifyCategoryCounter_Click);
            //
            // tpPriorities
            //
            tpPriorities.AutoScroll = true;
            tpPriorities.Controls.Add(cboManualControlPrivilege);
            tpPriorities.Controls.Add(lblManualControlPrivilege);
            tpPriorities.Controls.Add(gboMiscPriorities);
            tpPriorities.Controls.Add(gboPrioritySettings);
            tpPriorities.Location = new System.Drawing.Point(-10000, -10000);
            tpPriorities.Name = "tpPriorities";
            tpPriorities.Size = new System.Drawing.Size(861, 360);
            //
            // cboManualControlPrivilege
            //
            cboManualControlPrivilege.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboManualControlPrivilege.Location = new System.Drawing.Point(613, 229);
            cboManualControlPrivilege.LookUpQuery = null;
            cboManualControlPrivilege.MaxLimit = 0;
            cboManualControlPrivilege.Name = "cboManualControlPrivilege";
            fieldSecurityComponent.SetSecurityKey(cboManualControlPrivilege, "Manual Control Privilege");
            cboManualControlPrivilege.SetInLoading = null;
            cboManualControlPrivilege.Size = new System.Drawing.Size(139, 21);
            cboManualControlPrivilege.TabIndex = 41;
            //
            // lblManualControlPrivilege
            //
            flatLabelAppearance12.BackColor = System.Drawing.Color.Transparent;
            lblManualControlPrivilege.Appearance = flatLabelAppearance12;
            lblManualControlPrivilege.Location = new System.Drawing.Point(416, 233);
            lblManualControlPrivilege.Name = "lblManualControlPrivilege";
            fieldSecurityComponent.SetSecurityKey(lblManualControlPrivilege, "Manual Control Privilege");
            lblManualControlPrivilege.Size = new System.Drawing.Size(190, 14);
            lblManualControlPrivilege.TabIndex = 0;
            lblManualControlPrivilege.Text = "Manual Control Privilege";
            //
            // gboMiscPriorities
            //
            flatLabelAppearance13.BackColor = System.Drawing.Color.Transparent;
            gboMiscPriorities.Appearance = flatLabelAppearance13;
            gboMiscPriorities.Controls.Add(lblValidAccess);
            gboMiscPriorities.Controls.Add(chkValidAccessReq);
            gboMiscPriorities.Controls.Add(seValidAccessPriority);
            gboMiscPriorities.Controls.Add(chkValidAccessAck);
            gboMiscPriorities.Controls.Add(lblCommonCode);
            gboMiscPriorities.Controls.Add(chkCommonCodeReq);
            gboMiscPriorities.Controls.Add(seCommonCodePriority);
            gboMiscPriorities.Controls.Add(chkCommonCodeAck);
            gboMiscPriorities.Controls.Add(lblManualDoorControl);
            gboMiscPriorities.Controls.Add(chkManualDoorControlReq);
            gboMiscPriorities.Controls.Add(seManualDoorControlPriority);
            gboMiscPriorities.Controls.Add(chkManualDoorControlAck);
            gboMiscPriorities.Controls.Add(lblFreeAccess);
            gboMiscPriorities.Controls.Add(chkFreeAccessReq);
            gboMiscPriorities.Controls.Add(seFreeAccessPriority);
            gboMiscPriorities.Controls.Add(chkFreeAccessAck);
            gboMiscPriorities.Controls.Add(lblBypass);
            gboMiscPriorities.Controls.Add(chkBypassReq);
            gboMiscPriorities.Controls.Add(seBypassPriority);
            gboMiscPriorities.Controls.Add(chkBypassAck);
            gboMiscPriorities.Controls.Add(lblEnableOperatorAcknowledge);
            gboMiscPriorities.Controls.Add(lblRequiresAlertResponseM);
            gboMiscPriorities.Controls.Add(lblPriorityM);
            gboMiscPriorities.Location = new System.Drawing.Point(410, 2);
            gboMiscPriorities.Name = "gboMiscPriorities";
            fieldSecurityComponent.SetSecurityKey(gboMiscPriorities, "Miscellaneous Priorities");
            gboMiscPriorities.Size = new System.Drawing.Size(424, 208);
            gboMiscPriorities.TabIndex = 2;
            gboMiscPriorities.Text = "Miscellaneous Priorities";
            //
            // lblValidAccess
            //
            flatLabelAppearance14.BackColor = System.Drawing.Color.Transparent;
            lblValidAccess.Appearance = flatLabelAppearance14;
            lblValidAccess.Location = new System.Drawing.Point(17, 177);
            lblValidAccess.Name = "lblValidAccess";
            fieldSecurityComponent.SetSecurityKey(lblValidAccess, "Valid Access");
            lblValidAccess.Size = new System.Drawing.Size(171, 20);
            lblValidAccess.TabIndex = 0;
            lblValidAccess.Text = "Valid Access";
            //
            // chkValidAccessReq
            //
            chkValidAccessReq.BackColor = System.Drawing.Color.Transparent;
            chkValidAccessReq.BackColorInternal = System.Drawing.Color.Transparent;
            chkValidAccessReq.Location = new System.Drawing.Point(364, 177);
            chkValidAccessReq.Name = "chkValidAccessReq";
            fieldSecurityComponent.SetSecurityKey(chkValidAccessReq, "Valid Access");
            chkValidAccessReq.Size = new System.Drawing.Size(42, 20);
            chkValidAccessReq.TabIndex = 40;
            chkValidAccessReq.Text = "Yes";
            //
            // seValidAccessPriority
            //
            seValidAccessPriority.Location = new System.Drawing.Point(282, 175);
            seValidAccessPriority.MaxValue = 99;
            seValidAccessPriority.MinValue = 0;
            seValidAccessPriority.Name = "seValidAccessPriority";
            seValidAccessPriority.PromptChar = ' ';
            fieldSecurityComponent.SetSecurityKey(seValidAccessPriority, "Valid Access");
            seValidAccessPriority.Size = new System.Drawing.Size(65, 21);
            seValidAccessPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            seValidAccessPriority.TabIndex = 39;
            //
            // chkValidAccessAck
            //
            chkValidAccessAck.BackColor = System.Drawing.Color.Transparent;
            chkValidAccessAck.BackColorInternal = System.Drawing.Color.Transparent;
            chkValidAccessAck.Location = new System.Drawing.Point(203, 177);
            chkValidAccessAck.Name = "chkValidAccessAck";
            fieldSecurityComponent.SetSecurityKey(chkValidAccessAck, "Valid Access");
            chkValidAccessAck.Size = new System.Drawing.Size(44, 20);
            chkValidAccessAck.TabIndex = 38;
            chkValidAccessAck.Text = "Yes";
            chkValidAccessAck.CheckedChanged += new System.EventHandler(chkBypassAck_CheckedChanged);
            //
            // lblCommonCode
            //
            flatLabelAppearance15.BackColor = System.Drawing.Color.Transparent;
            lblCommonCode.Appearance = flatLabelAppearance15;
            lblCommonCode.Location = new System.Drawing.Point(17, 150);
            lblCommonCode.Name = "lblCommonCode";
            fieldSecurityComponent.SetSecurityKey(lblCommonCode, "Common Code");
            lblCommonCode.Size = new System.Drawing.Size(171, 20);
            lblCommonCode.TabIndex = 0;
            lblCommonCode.Text = "Common Code";
            //
            // chkCommonCodeReq
            //
            chkCommonCodeReq.BackColor = System.Drawing.Color.Transparent;
            chkCommonCodeReq.BackColorInternal = System.Drawing.Color.Transparent;
            chkCommonCodeReq.Location = new System.Drawing.Point(364, 150);
            chkCommonCodeReq.Name = "chkCommonCodeReq";
            fieldSecurityComponent.SetSecurityKey(chkCommonCodeReq, "Common Code");
            chkCommonCodeReq.Size = new System.Drawing.Size(42, 20);
            chkCommonCodeReq.TabIndex = 37;
            chkCommonCodeReq.Text = "Yes";
            //
            // seCommonCodePriority
            //
            seCommonCodePriority.Location = new System.Drawing.Point(282, 148);
            seCommonCodePriority.MaxValue = 99;
            seCommonCodePriority.MinValue = 0;
            seCommonCodePriority.Name = "seCommonCodePriority";
            seCommonCodePriority.PromptChar = ' ';
            fieldSecurityComponent.SetSecurityKey(seCommonCodePriority, "Common Code");
            seCommonCodePriority.Size = new System.Drawing.Size(65, 21);
            seCommonCodePriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            seCommonCodePriority.TabIndex = 36;
            //
            // chkCommonCodeAck
            //
            chkCommonCodeAck.BackColor = System.Drawing.Color.Transparent;
            chkCommonCodeAck.BackColorInternal = System.Drawing.Color.Transparent;
            chkCommonCodeAck.Location = new System.Drawing.Point(203, 150);
            chkCommonCodeAck.Name = "chkCommonCodeAck";
            fieldSecurityComponent.SetSecurityKey(chkCommonCodeAck, "Common Code");
            chkCommonCodeAck.Size = new System.Drawing.Size(44, 20);
            chkCommonCodeAck.TabIndex = 35;
            chkCommonCodeAck.Text = "Yes";
            chkCommonCodeAck.CheckedChanged += new System.EventHandler(chkBypassAck_CheckedChanged);
            //
            // lblManualDoorControl
            //
            flatLabelAppearance16.BackColor = System.Drawing.Color.Transparent;
            lblManualDoorControl.Appearance = flatLabelAppearance16;
            lblManualDoorControl.Location = new System.Drawing.Point(17, 124);
            lblManualDoorControl.Name = "lblManualDoorControl";
            fieldSecurityComponent.SetSecurityKey(lblManualDoorControl, "Manual Door Control");
            lblManualDoorControl.Size = new System.Drawing.Size(171, 20);
            lblManualDoorControl.TabIndex = 0;
            lblManualDoorControl.Text = "Manual Door Control";
            //
            // chkManualDoorControlReq
            //
            chkManualDoorControlReq.BackColor = System.Drawing.Color.Transparent;
            chkManualDoorControlReq.BackColorInternal = System.Drawing.Color.Transparent;
            chkManualDoorControlReq.Location = new System.Drawing.Point(364, 122);
            chkManualDoorControlReq.Name = "chkManualDoorControlReq";
            fieldSecurityComponent.SetSecurityKey(chkManualDoorControlReq, "Manual Door Control");
            chkManualDoorControlReq.Size = new System.Drawing.Size(42, 20);
            chkManualDoorControlReq.TabIndex = 34;
            chkManualDoorControlReq.Text = "Yes";
            //
            // seManualDoorControlPriority
            //
            seManualDoorControlPriority.Location = new System.Drawing.Point(282, 121);
            seManualDoorControlPriority.MaxValue = 99;
            seManualDoorControlPriority.MinValue = 0;
            seManualDoorControlPriority.Name = "seManualDoorControlPriority";
            seManualDoorControlPriority.PromptChar = ' ';
            fieldSecurityComponent.SetSecurityKey(seManualDoorControlPriority, "Manual Door Control");
            seManualDoorControlPriority.Size = new System.Drawing.Size(65, 21);
            seManualDoorControlPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            seManualDoorControlPriority.TabIndex = 33;
            //
            // chkManualDoorControlAck
            //
            chkManualDoorControlAck.BackColor = System.Drawing.Color.Transparent;
            chkManualDoorControlAck.BackColorInternal = System.Drawing.Color.Transparent;
            chkManualDoorControlAck.Location = new System.Drawing.Point(203, 122);
            chkManualDoorControlAck.Name = "chkManualDoorControlAck";
            fieldSecurityComponent.SetSecurityKey(chkManualDoorControlAck, "Manual Door Control");
            chkManualDoorControlAck.Size = new System.Drawing.Size(44, 20);
            chkManualDoorControlAck.TabIndex = 32;
            chkManualDoorControlAck.Text = "Yes";
            chkManualDoorControlAck.CheckedChanged += new System.EventHandler(chkBypassAck_CheckedChanged);
            //
            // lblFreeAccess
            //
            flatLabelAppearance17.BackColor = System.Drawing.Color.Transparent;
            lblFreeAccess.Appearance = flatLabelAppearance17;
            lblFreeAccess.Location = new System.Drawing.Point(17, 97);
            lblFreeAccess.Name = "lblFreeAccess";
            fieldSecurityComponent.SetSecurityKey(lblFreeAccess, "Free Access");
            lblFreeAccess.Size = new System.Drawing.Size(171, 20);
            lblFreeAccess.TabIndex = 0;
            lblFreeAccess.Text = "Free Access";
            //
            // chkFreeAccessReq
            //
            chkFreeAccessReq.BackColor = System.Drawing.Color.Transparent;
            chkFreeAccessReq.BackColorInternal = System.Drawing.Color.Transparent;
            chkFreeAccessReq.Location = new System.Drawing.Point(364, 96);
            chkFreeAccessReq.Name = "chkFreeAccessReq";
            fieldSecurityComponent.SetSecurityKey(chkFreeAccessReq, "Free Access");
            chkFreeAccessReq.Size = new System.Drawing.Size(42, 20);
            chkFreeAccessReq.TabIndex = 31;
            chkFreeAccessReq.Text = "Yes";
            //
            // seFreeAccessPriority
            //
            seFreeAccessPriority.Location = new System.Drawing.Point(282, 94);
            seFreeAccessPriority.MaxValue = 99;
            seFreeAccessPriority.MinValue = 0;
            seFreeAccessPriority.Name = "seFreeAccessPriority";
            seFreeAccessPriority.PromptChar = ' ';
            fieldSecurityComponent.SetSecurityKey(seFreeAccessPriority, "Free Access");
            seFreeAccessPriority.Size = new System.Drawing.Size(65, 21);
            seFreeAccessPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            seFreeAccessPriority.TabIndex = 30;
            //
            // chkFreeAccessAck
            //
            chkFreeAccessAck.BackColor = System.Drawing.Color.Transparent;
            chkFreeAccessAck.BackColorInternal = System.Drawing.Color.Transparent;
            chkFreeAccessAck.Location = new System.Drawing.Point(203, 96);
            chkFreeAccessAck.Name = "chkFreeAccessAck";
            fieldSecurityComponent.SetSecurityKey(chkFreeAccessAck, "Free Access");
            chkFreeAccessAck.Size = new System.Drawing.Size(44, 20);
            chkFreeAccessAck.TabIndex = 29;
            chkFreeAccessAck.Text = "Yes";
            chkFreeAccessAck.CheckedChanged += new System.EventHandler(chkBypassAck_CheckedChanged);
            //
            // lblBypass
            //
            flatLabelAppearance18.BackColor = System.Drawing.Color.Transparent;
            lblBypass.Appearance = flatLabelAppearance18;
            lblBypass.Location = new System.Drawing.Point(17, 69);
            lblBypass.Name = "lblBypass";
            fieldSecurityComponent.SetSecurityKey(lblBypass, "Bypass");
            lblBypass.Size = new System.Drawing.Size(171, 20);
            lblBypass.TabIndex = 0;
            lblBypass.Text = "Bypass";
            //
            // chkBypassReq
            //
            chkBypassReq.BackColor = System.Drawing.Color.Transparent;
            chkBypassReq.BackColorInternal = System.Drawing.Color.Transparent;
            chkBypassReq.Location = new System.Drawing.Point(364, 68);
            chkBypassReq.Name = "chkBypassReq";
            fieldSecurityComponent.SetSecurityKey(chkBypassReq, "Bypass");
            chkBypassReq.Size = new System.Drawing.Size(42, 20);
            chkBypassReq.TabIndex = 28;
            chkBypassReq.Text = "Yes";
            //
            // seBypassPriority
            //
            seBypassPriority.Location = new System.Drawing.Point(282, 67);
            seBypassPriority.MaxValue = 99;
            seBypassPriority.MinValue = 0;
            seBypassPriority.Name = "seBypassPriority";
            seBypassPriority.PromptChar = ' ';
            fieldSecurityComponent.SetSecurityKey(seBypassPriority, "Bypass");
            seBypassPriority.Size = new System.Drawing.Size(65, 21);
            seBypassPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            seBypassPriority.TabIndex = 27;
            //
            // chkBypassAck
            //
            chkBypassAck.BackColor = System.Drawing.Color.Transparent;
            chkBypassAck.BackColorInternal = System.Drawing.Color.Transparent;
            chkBypassAck.Location = new System.Drawing.Point(203, 68);
            chkBypassAck.Name = "chkBypassAck";
            fieldSecurityComponent.SetSecurityKey(chkBypassAck, "Bypass");
            chkBypassAck.Size = new System.Drawing.Size(44, 20);
            chkBypassAck.TabIndex = 26;
            chkBypassAck.Text = "Yes";
            chkBypassAck.CheckedChanged += new System.EventHandler(chkBypassAck_CheckedChanged);
            //
            // lblEnableOperatorAcknowledge
            //
            flatLabelAppearance19.BackColor = System.Drawing.Color.Transparent;
            lblEnableOperatorAcknowledge.Appearance = flatLabelAppearance19;
            lblEnableOperatorAcknowledge.Location = new System.Drawing.Point(203, 21);
            lblEnableOperatorAcknowledge.Name = "lblEnableOperatorAcknowledge";
        }
    }
}
