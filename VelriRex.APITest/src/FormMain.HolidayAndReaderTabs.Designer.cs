using System;
using System.Collections.Generic;

namespace VelriRex.APITest
{
	public partial class FormMain
	{
		private void InitializeComponentPart5()
		{
			this.cboAGScheduleReader.FormattingEnabled = true;
			this.cboAGScheduleReader.Location = new System.Drawing.Point(163, 97);
			this.cboAGScheduleReader.Name = "cboAGScheduleReader";
			this.cboAGScheduleReader.Size = new System.Drawing.Size(294, 21);
			this.cboAGScheduleReader.TabIndex = 105;
			//
			// lblAGSchedulePanel
			//
			this.lblAGSchedulePanel.AutoSize = true;
			this.lblAGSchedulePanel.Location = new System.Drawing.Point(50, 74);
			this.lblAGSchedulePanel.Name = "lblAGSchedulePanel";
			this.lblAGSchedulePanel.Size = new System.Drawing.Size(37, 13);
			this.lblAGSchedulePanel.TabIndex = 104;
			this.lblAGSchedulePanel.Text = "Panel:";
			//
			// cboAGSchedulePanel
			//
			this.cboAGSchedulePanel.FormattingEnabled = true;
			this.cboAGSchedulePanel.Location = new System.Drawing.Point(163, 70);
			this.cboAGSchedulePanel.Name = "cboAGSchedulePanel";
			this.cboAGSchedulePanel.Size = new System.Drawing.Size(294, 21);
			this.cboAGSchedulePanel.TabIndex = 103;
			this.cboAGSchedulePanel.SelectedIndexChanged += new System.EventHandler(this.cboAGSchedulePanel_SelectedIndexChanged);
			//
			// tpHolidaysOperation
			//
			this.tpHolidaysOperation.Controls.Add(this.numHolidayCalendarNo);
			this.tpHolidaysOperation.Controls.Add(this.lblHolidayCalendarNo);
			this.tpHolidaysOperation.Controls.Add(this.lblHolidaysOperation);
			this.tpHolidaysOperation.Controls.Add(this.cboHolidaysOperation);
			this.tpHolidaysOperation.Controls.Add(this.txtHolidaysName);
			this.tpHolidaysOperation.Controls.Add(this.lblHolidaysName);
			this.tpHolidaysOperation.Location = new System.Drawing.Point(4, 22);
			this.tpHolidaysOperation.Name = "tpHolidaysOperation";
			this.tpHolidaysOperation.Size = new System.Drawing.Size(735, 362);
			this.tpHolidaysOperation.TabIndex = 41;
			this.tpHolidaysOperation.Text = "Holidays Operation";
			this.tpHolidaysOperation.UseVisualStyleBackColor = true;
			//
			// numHolidayCalendarNo
			//
			this.numHolidayCalendarNo.Location = new System.Drawing.Point(166, 66);
			this.numHolidayCalendarNo.Maximum = new decimal(new int[] {5000, 0, 0, 0});
			this.numHolidayCalendarNo.Name = "numHolidayCalendarNo";
			this.numHolidayCalendarNo.Size = new System.Drawing.Size(88, 20);
			this.numHolidayCalendarNo.TabIndex = 109;
			//
			// lblHolidayCalendarNo
			//
			this.lblHolidayCalendarNo.AutoSize = true;
			this.lblHolidayCalendarNo.Location = new System.Drawing.Point(47, 68);
			this.lblHolidayCalendarNo.Name = "lblHolidayCalendarNo";
			this.lblHolidayCalendarNo.Size = new System.Drawing.Size(110, 13);
			this.lblHolidayCalendarNo.TabIndex = 110;
			this.lblHolidayCalendarNo.Text = "Holiday Calendar No.:";
			//
			// lblHolidaysOperation
			//
			this.lblHolidaysOperation.AutoSize = true;
			this.lblHolidaysOperation.Location = new System.Drawing.Point(47, 120);
			this.lblHolidaysOperation.Name = "lblHolidaysOperation";
			this.lblHolidaysOperation.Size = new System.Drawing.Size(56, 13);
			this.lblHolidaysOperation.TabIndex = 108;
			this.lblHolidaysOperation.Text = "Operation:";
			//
			// cboHolidaysOperation
			//
			this.cboHolidaysOperation.FormattingEnabled = true;
			this.cboHolidaysOperation.Items.AddRange(new object[] {
			"Insert",
			"Delete",
			"Update"});
			this.cboHolidaysOperation.Location = new System.Drawing.Point(166, 116);
			this.cboHolidaysOperation.Name = "cboHolidaysOperation";
			this.cboHolidaysOperation.Size = new System.Drawing.Size(256, 21);
			this.cboHolidaysOperation.TabIndex = 107;
			//
			// txtHolidaysName
			//
			this.txtHolidaysName.Location = new System.Drawing.Point(166, 40);
			this.txtHolidaysName.Name = "txtHolidaysName";
			this.txtHolidaysName.Size = new System.Drawing.Size(256, 20);
			this.txtHolidaysName.TabIndex = 104;
			//
			// lblHolidaysName
			//
			this.lblHolidaysName.AutoSize = true;
			this.lblHolidaysName.Location = new System.Drawing.Point(47, 43);
			this.lblHolidaysName.Name = "lblHolidaysName";
			this.lblHolidaysName.Size = new System.Drawing.Size(81, 13);
			this.lblHolidaysName.TabIndex = 103;
			this.lblHolidaysName.Text = "Holidays Name:";
			//
			// tpHolidaysTimeBlockOperation
			//
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.dtpDateHolidayTimeBlockOpr);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.lblDateHolidayTimeOpr);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.lblHolidaysTimeBlockIndex);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.cboHolidayTimeBlockIndex);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.lboHolidayTimeBlockOperation);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.cboHolidayTimeBlockOperation);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.lblHolidays);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.cboHolidaysTimeBlock);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.dtpEndTimeHolidayTimeBlockOpr);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.lblEndTimeHolidayTimeOpr);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.dtpStartTimeHolidayTimeBlockOpr);
			this.tpHolidaysTimeBlockOperation.Controls.Add(this.lblStartTimeHolidayTimeOpr);
			this.tpHolidaysTimeBlockOperation.Location = new System.Drawing.Point(4, 22);
			this.tpHolidaysTimeBlockOperation.Name = "tpHolidaysTimeBlockOperation";
			this.tpHolidaysTimeBlockOperation.Size = new System.Drawing.Size(735, 362);
			this.tpHolidaysTimeBlockOperation.TabIndex = 42;
			this.tpHolidaysTimeBlockOperation.Text = "Holidays Time Block Operation";
			this.tpHolidaysTimeBlockOperation.UseVisualStyleBackColor = true;
			//
			// dtpDateHolidayTimeBlockOpr
			//
			this.dtpDateHolidayTimeBlockOpr.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateHolidayTimeBlockOpr.Location = new System.Drawing.Point(214, 103);
			this.dtpDateHolidayTimeBlockOpr.Name = "dtpDateHolidayTimeBlockOpr";
			this.dtpDateHolidayTimeBlockOpr.Size = new System.Drawing.Size(88, 20);
			this.dtpDateHolidayTimeBlockOpr.TabIndex = 126;
			//
			// lblDateHolidayTimeOpr
			//
			this.lblDateHolidayTimeOpr.AutoSize = true;
			this.lblDateHolidayTimeOpr.Location = new System.Drawing.Point(64, 109);
			this.lblDateHolidayTimeOpr.Name = "lblDateHolidayTimeOpr";
			this.lblDateHolidayTimeOpr.Size = new System.Drawing.Size(33, 13);
			this.lblDateHolidayTimeOpr.TabIndex = 125;
			this.lblDateHolidayTimeOpr.Text = "Date:";
			//
			// lblHolidaysTimeBlockIndex
			//
			this.lblHolidaysTimeBlockIndex.AutoSize = true;
			this.lblHolidaysTimeBlockIndex.Location = new System.Drawing.Point(64, 79);
			this.lblHolidaysTimeBlockIndex.Name = "lblHolidaysTimeBlockIndex";
			this.lblHolidaysTimeBlockIndex.Size = new System.Drawing.Size(135, 13);
			this.lblHolidaysTimeBlockIndex.TabIndex = 124;
			this.lblHolidaysTimeBlockIndex.Text = "Holidays Time Block Index:";
			//
			// cboHolidayTimeBlockIndex
			//
			this.cboHolidayTimeBlockIndex.FormattingEnabled = true;
			this.cboHolidayTimeBlockIndex.Location = new System.Drawing.Point(214, 76);
			this.cboHolidayTimeBlockIndex.Name = "cboHolidayTimeBlockIndex";
			this.cboHolidayTimeBlockIndex.Size = new System.Drawing.Size(294, 21);
			this.cboHolidayTimeBlockIndex.TabIndex = 123;
			//
			// lboHolidayTimeBlockOperation
			//
			this.lboHolidayTimeBlockOperation.AutoSize = true;
			this.lboHolidayTimeBlockOperation.Location = new System.Drawing.Point(64, 220);
			this.lboHolidayTimeBlockOperation.Name = "lboHolidayTimeBlockOperation";
			this.lboHolidayTimeBlockOperation.Size = new System.Drawing.Size(56, 13);
			this.lboHolidayTimeBlockOperation.TabIndex = 122;
			this.lboHolidayTimeBlockOperation.Text = "Operation:";
			//
			// cboHolidayTimeBlockOperation
			//
			this.cboHolidayTimeBlockOperation.FormattingEnabled = true;
			this.cboHolidayTimeBlockOperation.Items.AddRange(new object[] {
			"Insert Time Block",
			"Delete Time Block",
			"Update Time Block"});
			this.cboHolidayTimeBlockOperation.Location = new System.Drawing.Point(214, 217);
			this.cboHolidayTimeBlockOperation.Name = "cboHolidayTimeBlockOperation";
			this.cboHolidayTimeBlockOperation.Size = new System.Drawing.Size(294, 21);
			this.cboHolidayTimeBlockOperation.TabIndex = 121;
			//
			// lblHolidays
			//
			this.lblHolidays.AutoSize = true;
			this.lblHolidays.Location = new System.Drawing.Point(64, 31);
			this.lblHolidays.Name = "lblHolidays";
			this.lblHolidays.Size = new System.Drawing.Size(50, 13);
			this.lblHolidays.TabIndex = 120;
			this.lblHolidays.Text = "Holidays:";
			//
			// cboHolidaysTimeBlock
			//
			this.cboHolidaysTimeBlock.FormattingEnabled = true;
			this.cboHolidaysTimeBlock.Location = new System.Drawing.Point(214, 28);
			this.cboHolidaysTimeBlock.Name = "cboHolidaysTimeBlock";
			this.cboHolidaysTimeBlock.Size = new System.Drawing.Size(294, 21);
			this.cboHolidaysTimeBlock.TabIndex = 119;
			this.cboHolidaysTimeBlock.SelectedIndexChanged += new System.EventHandler(this.cboHolidaysTimeBlock_SelectedIndexChanged);
			//
			// dtpEndTimeHolidayTimeBlockOpr
			//
			this.dtpEndTimeHolidayTimeBlockOpr.CustomFormat = "hh:mm tt";
			this.dtpEndTimeHolidayTimeBlockOpr.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEndTimeHolidayTimeBlockOpr.Location = new System.Drawing.Point(214, 155);
			this.dtpEndTimeHolidayTimeBlockOpr.Name = "dtpEndTimeHolidayTimeBlockOpr";
			this.dtpEndTimeHolidayTimeBlockOpr.ShowUpDown = true;
			this.dtpEndTimeHolidayTimeBlockOpr.Size = new System.Drawing.Size(88, 20);
			this.dtpEndTimeHolidayTimeBlockOpr.TabIndex = 114;
			//
			// lblEndTimeHolidayTimeOpr
			//
			this.lblEndTimeHolidayTimeOpr.AutoSize = true;
			this.lblEndTimeHolidayTimeOpr.Location = new System.Drawing.Point(64, 156);
			this.lblEndTimeHolidayTimeOpr.Name = "lblEndTimeHolidayTimeOpr";
			this.lblEndTimeHolidayTimeOpr.Size = new System.Drawing.Size(55, 13);
			this.lblEndTimeHolidayTimeOpr.TabIndex = 113;
			this.lblEndTimeHolidayTimeOpr.Text = "End Time:";
			//
			// dtpStartTimeHolidayTimeBlockOpr
			//
			this.dtpStartTimeHolidayTimeBlockOpr.CustomFormat = "hh:mm tt";
			this.dtpStartTimeHolidayTimeBlockOpr.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStartTimeHolidayTimeBlockOpr.Location = new System.Drawing.Point(214, 129);
			this.dtpStartTimeHolidayTimeBlockOpr.Name = "dtpStartTimeHolidayTimeBlockOpr";
			this.dtpStartTimeHolidayTimeBlockOpr.ShowUpDown = true;
			this.dtpStartTimeHolidayTimeBlockOpr.Size = new System.Drawing.Size(88, 20);
			this.dtpStartTimeHolidayTimeBlockOpr.TabIndex = 112;
			//
			// lblStartTimeHolidayTimeOpr
			//
			this.lblStartTimeHolidayTimeOpr.AutoSize = true;
			this.lblStartTimeHolidayTimeOpr.Location = new System.Drawing.Point(64, 132);
			this.lblStartTimeHolidayTimeOpr.Name = "lblStartTimeHolidayTimeOpr";
			this.lblStartTimeHolidayTimeOpr.Size = new System.Drawing.Size(58, 13);
			this.lblStartTimeHolidayTimeOpr.TabIndex = 111;
			this.lblStartTimeHolidayTimeOpr.Text = "Start Time:";
			//
			// tpPanelOperation
			//
			this.tpPanelOperation.Controls.Add(this.numPanelPanelAddress);
			this.tpPanelOperation.Controls.Add(this.lblPanelPanelAddress);
			this.tpPanelOperation.Controls.Add(this.label155);
			this.tpPanelOperation.Controls.Add(this.cboPanelPanelOperation);
			this.tpPanelOperation.Controls.Add(this.txtPanelPanelName);
			this.tpPanelOperation.Controls.Add(this.label156);
			this.tpPanelOperation.Controls.Add(this.numPanelPnlNo);
			this.tpPanelOperation.Controls.Add(this.label154);
			this.tpPanelOperation.Controls.Add(this.cboPanelComPort);
			this.tpPanelOperation.Controls.Add(this.label152);
			this.tpPanelOperation.Controls.Add(this.cboPanelComServer);
			this.tpPanelOperation.Controls.Add(this.label151);
			this.tpPanelOperation.Location = new System.Drawing.Point(4, 22);
			this.tpPanelOperation.Name = "tpPanelOperation";
			this.tpPanelOperation.Padding = new System.Windows.Forms.Padding(3);
			this.tpPanelOperation.Size = new System.Drawing.Size(735, 362);
			this.tpPanelOperation.TabIndex = 44;
			this.tpPanelOperation.Text = "Panel Operation";
			this.tpPanelOperation.UseVisualStyleBackColor = true;
			//
			// numPanelPanelAddress
			//
			this.numPanelPanelAddress.Location = new System.Drawing.Point(188, 212);
			this.numPanelPanelAddress.Name = "numPanelPanelAddress";
			this.numPanelPanelAddress.Size = new System.Drawing.Size(121, 20);
			this.numPanelPanelAddress.TabIndex = 128;
			//
			// lblPanelPanelAddress
			//
			this.lblPanelPanelAddress.AutoSize = true;
			this.lblPanelPanelAddress.Location = new System.Drawing.Point(89, 214);
			this.lblPanelPanelAddress.Name = "lblPanelPanelAddress";
			this.lblPanelPanelAddress.Size = new System.Drawing.Size(75, 13);
			this.lblPanelPanelAddress.TabIndex = 127;
			this.lblPanelPanelAddress.Text = "Panel Address";
			//
			// label155
			//
			this.label155.AutoSize = true;
			this.label155.Location = new System.Drawing.Point(87, 251);
			this.label155.Name = "label155";
			this.label155.Size = new System.Drawing.Size(56, 13);
			this.label155.TabIndex = 126;
			this.label155.Text = "Operation:";
			//
			// cboPanelPanelOperation
			//
			this.cboPanelPanelOperation.FormattingEnabled = true;
			this.cboPanelPanelOperation.Items.AddRange(new object[] {
			"Insert Panel",
			"Delete Panel",
			"Update Panel"});
			this.cboPanelPanelOperation.Location = new System.Drawing.Point(187, 248);
			this.cboPanelPanelOperation.Name = "cboPanelPanelOperation";
			this.cboPanelPanelOperation.Size = new System.Drawing.Size(259, 21);
			this.cboPanelPanelOperation.TabIndex = 125;
			//
			// txtPanelPanelName
			//
			this.txtPanelPanelName.Location = new System.Drawing.Point(188, 173);
			this.txtPanelPanelName.Name = "txtPanelPanelName";
			this.txtPanelPanelName.Size = new System.Drawing.Size(258, 20);
			this.txtPanelPanelName.TabIndex = 9;
			//
			// label156
			//
			this.label156.AutoSize = true;
			this.label156.Location = new System.Drawing.Point(88, 176);
			this.label156.Name = "label156";
			this.label156.Size = new System.Drawing.Size(65, 13);
			this.label156.TabIndex = 8;
			this.label156.Text = "Panel Name";
			//
			// numPanelPnlNo
			//
			this.numPanelPnlNo.Location = new System.Drawing.Point(187, 135);
			this.numPanelPnlNo.Name = "numPanelPnlNo";
			this.numPanelPnlNo.Size = new System.Drawing.Size(121, 20);
			this.numPanelPnlNo.TabIndex = 5;
			//
			// label154
			//
			this.label154.AutoSize = true;
			this.label154.Location = new System.Drawing.Point(88, 137);
			this.label154.Name = "label154";
			this.label154.Size = new System.Drawing.Size(51, 13);
			this.label154.TabIndex = 4;
			this.label154.Text = "Panel No";
			//
			// cboPanelComPort
			//
			this.cboPanelComPort.FormattingEnabled = true;
			this.cboPanelComPort.Location = new System.Drawing.Point(187, 89);
			this.cboPanelComPort.Name = "cboPanelComPort";
			this.cboPanelComPort.Size = new System.Drawing.Size(121, 21);
			this.cboPanelComPort.TabIndex = 3;
			//
			// label152
			//
			this.label152.AutoSize = true;
			this.label152.Location = new System.Drawing.Point(88, 92);
			this.label152.Name = "label152";
			this.label152.Size = new System.Drawing.Size(50, 13);
			this.label152.TabIndex = 2;
			this.label152.Text = "Com Port";
			//
			// cboPanelComServer
			//
			this.cboPanelComServer.FormattingEnabled = true;
			this.cboPanelComServer.Location = new System.Drawing.Point(187, 50);
			this.cboPanelComServer.Name = "cboPanelComServer";
			this.cboPanelComServer.Size = new System.Drawing.Size(259, 21);
			this.cboPanelComServer.TabIndex = 1;
			//
			// label151
			//
			this.label151.AutoSize = true;
			this.label151.Location = new System.Drawing.Point(88, 53);
			this.label151.Name = "label151";
			this.label151.Size = new System.Drawing.Size(62, 13);
			this.label151.TabIndex = 0;
			this.label151.Text = "Com Server";
			//
			// tpReaderOperation
			//
			this.tpReaderOperation.Controls.Add(this.splitContainer1);
			this.tpReaderOperation.Location = new System.Drawing.Point(4, 22);
			this.tpReaderOperation.Name = "tpReaderOperation";
			this.tpReaderOperation.Padding = new System.Windows.Forms.Padding(3);
			this.tpReaderOperation.Size = new System.Drawing.Size(735, 362);
			this.tpReaderOperation.TabIndex = 43;
			this.tpReaderOperation.Text = "Reader Operation";
			this.tpReaderOperation.UseVisualStyleBackColor = true;
			//
			// splitContainer1
			//
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			//
			// splitContainer1.Panel1
			//
			this.splitContainer1.Panel1.Controls.Add(this.tabControl2);
			//
			// splitContainer1.Panel2
			//
			this.splitContainer1.Panel2.Controls.Add(this.lblRdrConfigOperation);
			this.splitContainer1.Panel2.Controls.Add(this.cboRdrConfigOperation);
			this.splitContainer1.Size = new System.Drawing.Size(729, 356);
			this.splitContainer1.SplitterDistance = 311;
			this.splitContainer1.TabIndex = 2;
			//
			// tabControl2
			//
			this.tabControl2.Controls.Add(this.tpReaderConfigGeneral);
			this.tabControl2.Controls.Add(this.tpReaderConfigDoorControl);
			this.tabControl2.Controls.Add(this.tpReaderConfigOptions);
			this.tabControl2.Controls.Add(this.tpReaderConfigPriorities);
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Location = new System.Drawing.Point(0, 0);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(729, 311);
			this.tabControl2.TabIndex = 0;
			//
			// tpReaderConfigGeneral
			//
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigDoubleReadUnlocked);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigNoSound);
			this.tpReaderConfigGeneral.Controls.Add(this.label181);
			this.tpReaderConfigGeneral.Controls.Add(this.label171);
			this.tpReaderConfigGeneral.Controls.Add(this.lblReaderNo);
			this.tpReaderConfigGeneral.Controls.Add(this.numRdrConfigMaxShuntTime);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigAlarmShuntReader);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigEscortEnabled);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigBadgeUseLimitCtrlr);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigReportAccessAfterOpen);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigTimeShcedViolateOver);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigNoTransForValid);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigBypassUnlocks);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigReportBypass);
			this.tpReaderConfigGeneral.Controls.Add(this.lblRdrConfigReaderType);
			this.tpReaderConfigGeneral.Controls.Add(this.cboRdrConfigReaderType);
			this.tpReaderConfigGeneral.Controls.Add(this.numRdrConfigReaderNo);
			this.tpReaderConfigGeneral.Controls.Add(this.chkRdrConfigEnabled);
			this.tpReaderConfigGeneral.Controls.Add(this.txtRdrConfigReaderName);
			this.tpReaderConfigGeneral.Controls.Add(this.lblRdrConfigPanelReaderName);
			this.tpReaderConfigGeneral.Controls.Add(this.lblRdrConfigPanel);
			this.tpReaderConfigGeneral.Controls.Add(this.cboRdrConfigPanel);
			this.tpReaderConfigGeneral.Controls.Add(this.lblRdrConfigAvailableReaders);
			this.tpReaderConfigGeneral.Controls.Add(this.cboRdrConfigAvailableReaders);
			this.tpReaderConfigGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpReaderConfigGeneral.Name = "tpReaderConfigGeneral";
			this.tpReaderConfigGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpReaderConfigGeneral.Size = new System.Drawing.Size(721, 285);
			this.tpReaderConfigGeneral.TabIndex = 0;
			this.tpReaderConfigGeneral.Text = "General";
			this.tpReaderConfigGeneral.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigDoubleReadUnlocked
			//
			this.chkRdrConfigDoubleReadUnlocked.AutoSize = true;
			this.chkRdrConfigDoubleReadUnlocked.Location = new System.Drawing.Point(368, 203);
			this.chkRdrConfigDoubleReadUnlocked.Name = "chkRdrConfigDoubleReadUnlocked";
			this.chkRdrConfigDoubleReadUnlocked.Size = new System.Drawing.Size(195, 17);
			this.chkRdrConfigDoubleReadUnlocked.TabIndex = 263;
			this.chkRdrConfigDoubleReadUnlocked.Text = "Double Read Hold Door Unlockded";
			this.chkRdrConfigDoubleReadUnlocked.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigNoSound
			//
			this.chkRdrConfigNoSound.AutoSize = true;
			this.chkRdrConfigNoSound.Location = new System.Drawing.Point(368, 182);
			this.chkRdrConfigNoSound.Name = "chkRdrConfigNoSound";
			this.chkRdrConfigNoSound.Size = new System.Drawing.Size(74, 17);
			this.chkRdrConfigNoSound.TabIndex = 262;
			this.chkRdrConfigNoSound.Text = "No Sound";
			this.chkRdrConfigNoSound.UseVisualStyleBackColor = true;
			//
			// label181
			//
			this.label181.AutoSize = true;
			this.label181.Location = new System.Drawing.Point(562, 254);
			this.label181.Name = "label181";
			this.label181.Size = new System.Drawing.Size(50, 13);
			this.label181.TabIndex = 261;
			this.label181.Text = "Minute(s)";
			//
			// label171
			//
			this.label171.AutoSize = true;
			this.label171.Location = new System.Drawing.Point(383, 252);
			this.label171.Name = "label171";
			this.label171.Size = new System.Drawing.Size(87, 13);
			this.label171.TabIndex = 260;
			this.label171.Text = "Max Shunt Time:";
			//
			// lblReaderNo
			//
			this.lblReaderNo.AutoSize = true;
			this.lblReaderNo.Location = new System.Drawing.Point(26, 76);
			this.lblReaderNo.Name = "lblReaderNo";
			this.lblReaderNo.Size = new System.Drawing.Size(65, 13);
			this.lblReaderNo.TabIndex = 259;
			this.lblReaderNo.Text = "Reader No.:";
			//
			// numRdrConfigMaxShuntTime
			//
			this.numRdrConfigMaxShuntTime.Location = new System.Drawing.Point(476, 249);
			this.numRdrConfigMaxShuntTime.Name = "numRdrConfigMaxShuntTime";
			this.numRdrConfigMaxShuntTime.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigMaxShuntTime.TabIndex = 258;
			//
			// chkRdrConfigAlarmShuntReader
			//
			this.chkRdrConfigAlarmShuntReader.AutoSize = true;
			this.chkRdrConfigAlarmShuntReader.Location = new System.Drawing.Point(368, 226);
			this.chkRdrConfigAlarmShuntReader.Name = "chkRdrConfigAlarmShuntReader";
			this.chkRdrConfigAlarmShuntReader.Size = new System.Drawing.Size(121, 17);
			this.chkRdrConfigAlarmShuntReader.TabIndex = 257;
			this.chkRdrConfigAlarmShuntReader.Text = "Alarm Shunt Reader";
			this.chkRdrConfigAlarmShuntReader.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigEscortEnabled
			//
			this.chkRdrConfigEscortEnabled.AutoSize = true;
			this.chkRdrConfigEscortEnabled.Location = new System.Drawing.Point(368, 159);
			this.chkRdrConfigEscortEnabled.Name = "chkRdrConfigEscortEnabled";
			this.chkRdrConfigEscortEnabled.Size = new System.Drawing.Size(98, 17);
			this.chkRdrConfigEscortEnabled.TabIndex = 256;
			this.chkRdrConfigEscortEnabled.Text = "Escort Enabled";
			this.chkRdrConfigEscortEnabled.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigBadgeUseLimitCtrlr
			//
			this.chkRdrConfigBadgeUseLimitCtrlr.AutoSize = true;
			this.chkRdrConfigBadgeUseLimitCtrlr.Location = new System.Drawing.Point(368, 138);
			this.chkRdrConfigBadgeUseLimitCtrlr.Name = "chkRdrConfigBadgeUseLimitCtrlr";
			this.chkRdrConfigBadgeUseLimitCtrlr.Size = new System.Drawing.Size(150, 17);
			this.chkRdrConfigBadgeUseLimitCtrlr.TabIndex = 255;
			this.chkRdrConfigBadgeUseLimitCtrlr.Text = "Badge Use Limit Controller";
			this.chkRdrConfigBadgeUseLimitCtrlr.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigReportAccessAfterOpen
			//
			this.chkRdrConfigReportAccessAfterOpen.AutoSize = true;
			this.chkRdrConfigReportAccessAfterOpen.Location = new System.Drawing.Point(368, 118);
			this.chkRdrConfigReportAccessAfterOpen.Name = "chkRdrConfigReportAccessAfterOpen";
			this.chkRdrConfigReportAccessAfterOpen.Size = new System.Drawing.Size(150, 17);
			this.chkRdrConfigReportAccessAfterOpen.TabIndex = 254;
			this.chkRdrConfigReportAccessAfterOpen.Text = "Report Access After Open";
			this.chkRdrConfigReportAccessAfterOpen.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigTimeShcedViolateOver
			//
			this.chkRdrConfigTimeShcedViolateOver.AutoSize = true;
			this.chkRdrConfigTimeShcedViolateOver.Location = new System.Drawing.Point(368, 98);
			this.chkRdrConfigTimeShcedViolateOver.Name = "chkRdrConfigTimeShcedViolateOver";
			this.chkRdrConfigTimeShcedViolateOver.Size = new System.Drawing.Size(175, 17);
			this.chkRdrConfigTimeShcedViolateOver.TabIndex = 253;
			this.chkRdrConfigTimeShcedViolateOver.Text = "Time Schedule Violate Override";
			this.chkRdrConfigTimeShcedViolateOver.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigNoTransForValid
			//
			this.chkRdrConfigNoTransForValid.AutoSize = true;
			this.chkRdrConfigNoTransForValid.Location = new System.Drawing.Point(368, 77);
			this.chkRdrConfigNoTransForValid.Name = "chkRdrConfigNoTransForValid";
			this.chkRdrConfigNoTransForValid.Size = new System.Drawing.Size(140, 17);
			this.chkRdrConfigNoTransForValid.TabIndex = 252;
			this.chkRdrConfigNoTransForValid.Text = "No Transaction for Valid";
			this.chkRdrConfigNoTransForValid.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigBypassUnlocks
			//
			this.chkRdrConfigBypassUnlocks.AutoSize = true;
			this.chkRdrConfigBypassUnlocks.Location = new System.Drawing.Point(368, 57);
			this.chkRdrConfigBypassUnlocks.Name = "chkRdrConfigBypassUnlocks";
			this.chkRdrConfigBypassUnlocks.Size = new System.Drawing.Size(102, 17);
			this.chkRdrConfigBypassUnlocks.TabIndex = 251;
			this.chkRdrConfigBypassUnlocks.Text = "Bypass Unlocks";
			this.chkRdrConfigBypassUnlocks.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigReportBypass
			//
			this.chkRdrConfigReportBypass.AutoSize = true;
			this.chkRdrConfigReportBypass.Location = new System.Drawing.Point(368, 38);
			this.chkRdrConfigReportBypass.Name = "chkRdrConfigReportBypass";
			this.chkRdrConfigReportBypass.Size = new System.Drawing.Size(95, 17);
			this.chkRdrConfigReportBypass.TabIndex = 250;
			this.chkRdrConfigReportBypass.Text = "Report Bypass";
			this.chkRdrConfigReportBypass.UseVisualStyleBackColor = true;
			//
			// lblRdrConfigReaderType
			//
			this.lblRdrConfigReaderType.AutoSize = true;
			this.lblRdrConfigReaderType.Location = new System.Drawing.Point(26, 130);
			this.lblRdrConfigReaderType.Name = "lblRdrConfigReaderType";
			this.lblRdrConfigReaderType.Size = new System.Drawing.Size(72, 13);
			this.lblRdrConfigReaderType.TabIndex = 249;
			this.lblRdrConfigReaderType.Text = "Reader Type:";
			//
			// cboRdrConfigReaderType
			//
			this.cboRdrConfigReaderType.FormattingEnabled = true;
			this.cboRdrConfigReaderType.Location = new System.Drawing.Point(128, 127);
			this.cboRdrConfigReaderType.Name = "cboRdrConfigReaderType";
			this.cboRdrConfigReaderType.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigReaderType.TabIndex = 248;
			//
			// numRdrConfigReaderNo
			//
			this.numRdrConfigReaderNo.Location = new System.Drawing.Point(128, 74);
			this.numRdrConfigReaderNo.Name = "numRdrConfigReaderNo";
			this.numRdrConfigReaderNo.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigReaderNo.TabIndex = 247;
			//
			// chkRdrConfigEnabled
			//
			this.chkRdrConfigEnabled.AutoSize = true;
			this.chkRdrConfigEnabled.Location = new System.Drawing.Point(368, 18);
			this.chkRdrConfigEnabled.Name = "chkRdrConfigEnabled";
			this.chkRdrConfigEnabled.Size = new System.Drawing.Size(65, 17);
			this.chkRdrConfigEnabled.TabIndex = 246;
			this.chkRdrConfigEnabled.Text = "Enabled";
			this.chkRdrConfigEnabled.UseVisualStyleBackColor = true;
			//
			// txtRdrConfigReaderName
			//
			this.txtRdrConfigReaderName.Location = new System.Drawing.Point(128, 48);
			this.txtRdrConfigReaderName.Name = "txtRdrConfigReaderName";
			this.txtRdrConfigReaderName.Size = new System.Drawing.Size(176, 20);
			this.txtRdrConfigReaderName.TabIndex = 245;
			//
			// lblRdrConfigPanelReaderName
			//
			this.lblRdrConfigPanelReaderName.AutoSize = true;
			this.lblRdrConfigPanelReaderName.Location = new System.Drawing.Point(26, 51);
			this.lblRdrConfigPanelReaderName.Name = "lblRdrConfigPanelReaderName";
			this.lblRdrConfigPanelReaderName.Size = new System.Drawing.Size(76, 13);
			this.lblRdrConfigPanelReaderName.TabIndex = 244;
			this.lblRdrConfigPanelReaderName.Text = "Reader Name:";
			//
			// lblRdrConfigPanel
			//
			this.lblRdrConfigPanel.AutoSize = true;
			this.lblRdrConfigPanel.Location = new System.Drawing.Point(26, 103);
			this.lblRdrConfigPanel.Name = "lblRdrConfigPanel";
			this.lblRdrConfigPanel.Size = new System.Drawing.Size(42, 13);
			this.lblRdrConfigPanel.TabIndex = 243;
			this.lblRdrConfigPanel.Text = "Panels:";
			//
			// cboRdrConfigPanel
			//
			this.cboRdrConfigPanel.FormattingEnabled = true;
			this.cboRdrConfigPanel.Location = new System.Drawing.Point(128, 100);
			this.cboRdrConfigPanel.Name = "cboRdrConfigPanel";
			this.cboRdrConfigPanel.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigPanel.TabIndex = 242;
			//
			// lblRdrConfigAvailableReaders
			//
			this.lblRdrConfigAvailableReaders.AutoSize = true;
			this.lblRdrConfigAvailableReaders.Location = new System.Drawing.Point(26, 22);
			this.lblRdrConfigAvailableReaders.Name = "lblRdrConfigAvailableReaders";
			this.lblRdrConfigAvailableReaders.Size = new System.Drawing.Size(96, 13);
			this.lblRdrConfigAvailableReaders.TabIndex = 241;
			this.lblRdrConfigAvailableReaders.Text = "Available Readers:";
			//
			// cboRdrConfigAvailableReaders
			//
			this.cboRdrConfigAvailableReaders.FormattingEnabled = true;
			this.cboRdrConfigAvailableReaders.Location = new System.Drawing.Point(128, 19);
			this.cboRdrConfigAvailableReaders.Name = "cboRdrConfigAvailableReaders";
			this.cboRdrConfigAvailableReaders.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigAvailableReaders.TabIndex = 240;
			//
			// tpReaderConfigDoorControl
			//
			this.tpReaderConfigDoorControl.Controls.Add(this.numRdrConfigCommonCode);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrConfigDoorStrikeRelay);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrConfigBypassInput);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrDoorSensorInput);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrConfigCommonCodeSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.cboRdrConfigCommonCodeSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrConfigCardPinSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.cboRdrConfigCardPinSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrConfigCommonCode);
			this.tpReaderConfigDoorControl.Controls.Add(this.chkRdrConfigDisableDuress);
			this.tpReaderConfigDoorControl.Controls.Add(this.chkRdrConfigKeypadEnabled);
			this.tpReaderConfigDoorControl.Controls.Add(this.numRdrConfigDoorStrikeRelay);
			this.tpReaderConfigDoorControl.Controls.Add(this.numRdrConfigBypassInput);
			this.tpReaderConfigDoorControl.Controls.Add(this.numRdrDoorSensorInput);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrConfigDegradeModeTimeSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.cboRdrConfigDegradeModeTimeSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrConfigFreeAccessTimeSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.cboRdrConfigFreeAccessTimeSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.lblRdrConfigCardOnlyTimeSched);
			this.tpReaderConfigDoorControl.Controls.Add(this.cboRdrConfigCardOnlyTimeSched);
			this.tpReaderConfigDoorControl.Location = new System.Drawing.Point(4, 22);
			this.tpReaderConfigDoorControl.Name = "tpReaderConfigDoorControl";
			this.tpReaderConfigDoorControl.Padding = new System.Windows.Forms.Padding(3);
			this.tpReaderConfigDoorControl.Size = new System.Drawing.Size(721, 285);
			this.tpReaderConfigDoorControl.TabIndex = 1;
			this.tpReaderConfigDoorControl.Text = "Door Control";
			this.tpReaderConfigDoorControl.UseVisualStyleBackColor = true;
			//
			// numRdrConfigCommonCode
			//
			this.numRdrConfigCommonCode.Location = new System.Drawing.Point(524, 81);
			this.numRdrConfigCommonCode.Maximum = new decimal(new int[] {
			2700,
			0,
			0,
			0});
			this.numRdrConfigCommonCode.Name = "numRdrConfigCommonCode";
			this.numRdrConfigCommonCode.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigCommonCode.TabIndex = 296;
			//
			// lblRdrConfigDoorStrikeRelay
			//
			this.lblRdrConfigDoorStrikeRelay.AutoSize = true;
			this.lblRdrConfigDoorStrikeRelay.Location = new System.Drawing.Point(26, 166);
			this.lblRdrConfigDoorStrikeRelay.Name = "lblRdrConfigDoorStrikeRelay";
			this.lblRdrConfigDoorStrikeRelay.Size = new System.Drawing.Size(93, 13);
			this.lblRdrConfigDoorStrikeRelay.TabIndex = 272;
			this.lblRdrConfigDoorStrikeRelay.Text = "Door Strike Relay:";
			//
			// lblRdrConfigBypassInput
			//
			this.lblRdrConfigBypassInput.AutoSize = true;
			this.lblRdrConfigBypassInput.Location = new System.Drawing.Point(26, 140);
			this.lblRdrConfigBypassInput.Name = "lblRdrConfigBypassInput";
			this.lblRdrConfigBypassInput.Size = new System.Drawing.Size(71, 13);
			this.lblRdrConfigBypassInput.TabIndex = 271;
			this.lblRdrConfigBypassInput.Text = "Bypass Input:";
			//
			// lblRdrDoorSensorInput
			//
			this.lblRdrDoorSensorInput.AutoSize = true;
			this.lblRdrDoorSensorInput.Location = new System.Drawing.Point(26, 115);
			this.lblRdrDoorSensorInput.Name = "lblRdrDoorSensorInput";
			this.lblRdrDoorSensorInput.Size = new System.Drawing.Size(96, 13);
			this.lblRdrDoorSensorInput.TabIndex = 270;
			this.lblRdrDoorSensorInput.Text = "Door Sensor Input:";
			//
			// lblRdrConfigCommonCodeSched
			//
			this.lblRdrConfigCommonCodeSched.AutoSize = true;
			this.lblRdrConfigCommonCodeSched.Location = new System.Drawing.Point(393, 137);
			this.lblRdrConfigCommonCodeSched.Name = "lblRdrConfigCommonCodeSched";
			this.lblRdrConfigCommonCodeSched.Size = new System.Drawing.Size(127, 13);
			this.lblRdrConfigCommonCodeSched.TabIndex = 269;
			this.lblRdrConfigCommonCodeSched.Text = "Common Code Schedule:";
			//
			// cboRdrConfigCommonCodeSched
			//
			this.cboRdrConfigCommonCodeSched.FormattingEnabled = true;
			this.cboRdrConfigCommonCodeSched.Location = new System.Drawing.Point(524, 134);
			this.cboRdrConfigCommonCodeSched.Name = "cboRdrConfigCommonCodeSched";
			this.cboRdrConfigCommonCodeSched.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigCommonCodeSched.TabIndex = 268;
			//
			// lblRdrConfigCardPinSched
			//
			this.lblRdrConfigCardPinSched.AutoSize = true;
			this.lblRdrConfigCardPinSched.Location = new System.Drawing.Point(393, 110);
			this.lblRdrConfigCardPinSched.Name = "lblRdrConfigCardPinSched";
			this.lblRdrConfigCardPinSched.Size = new System.Drawing.Size(107, 13);
			this.lblRdrConfigCardPinSched.TabIndex = 267;
			this.lblRdrConfigCardPinSched.Text = "Card && Pin Schedule:";
			//
			// cboRdrConfigCardPinSched
			//
			this.cboRdrConfigCardPinSched.FormattingEnabled = true;
			this.cboRdrConfigCardPinSched.Location = new System.Drawing.Point(524, 107);
			this.cboRdrConfigCardPinSched.Name = "cboRdrConfigCardPinSched";
			this.cboRdrConfigCardPinSched.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigCardPinSched.TabIndex = 266;
			//
			// lblRdrConfigCommonCode
			//
			this.lblRdrConfigCommonCode.AutoSize = true;
			this.lblRdrConfigCommonCode.Location = new System.Drawing.Point(393, 84);
			this.lblRdrConfigCommonCode.Name = "lblRdrConfigCommonCode";
			this.lblRdrConfigCommonCode.Size = new System.Drawing.Size(79, 13);
			this.lblRdrConfigCommonCode.TabIndex = 264;
			this.lblRdrConfigCommonCode.Text = "Common Code:";
			//
			// chkRdrConfigDisableDuress
			//
			this.chkRdrConfigDisableDuress.AutoSize = true;
			this.chkRdrConfigDisableDuress.Location = new System.Drawing.Point(394, 56);
			this.chkRdrConfigDisableDuress.Name = "chkRdrConfigDisableDuress";
			this.chkRdrConfigDisableDuress.Size = new System.Drawing.Size(97, 17);
			this.chkRdrConfigDisableDuress.TabIndex = 263;
			this.chkRdrConfigDisableDuress.Text = "Disable Duress";
			this.chkRdrConfigDisableDuress.UseVisualStyleBackColor = true;
			//
			// chkRdrConfigKeypadEnabled
			//
			this.chkRdrConfigKeypadEnabled.AutoSize = true;
			this.chkRdrConfigKeypadEnabled.Location = new System.Drawing.Point(394, 33);
			this.chkRdrConfigKeypadEnabled.Name = "chkRdrConfigKeypadEnabled";
			this.chkRdrConfigKeypadEnabled.Size = new System.Drawing.Size(104, 17);
			this.chkRdrConfigKeypadEnabled.TabIndex = 262;
			this.chkRdrConfigKeypadEnabled.Text = "Keypad Enabled";
			this.chkRdrConfigKeypadEnabled.UseVisualStyleBackColor = true;
			//
			// numRdrConfigDoorStrikeRelay
			//
			this.numRdrConfigDoorStrikeRelay.Location = new System.Drawing.Point(183, 164);
			this.numRdrConfigDoorStrikeRelay.Name = "numRdrConfigDoorStrikeRelay";
			this.numRdrConfigDoorStrikeRelay.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigDoorStrikeRelay.TabIndex = 261;
			//
			// numRdrConfigBypassInput
			//
			this.numRdrConfigBypassInput.Location = new System.Drawing.Point(183, 138);
			this.numRdrConfigBypassInput.Name = "numRdrConfigBypassInput";
			this.numRdrConfigBypassInput.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigBypassInput.TabIndex = 260;
			//
			// numRdrDoorSensorInput
			//
			this.numRdrDoorSensorInput.Location = new System.Drawing.Point(183, 112);
			this.numRdrDoorSensorInput.Name = "numRdrDoorSensorInput";
			this.numRdrDoorSensorInput.Size = new System.Drawing.Size(80, 20);
			this.numRdrDoorSensorInput.TabIndex = 259;
			//
			// lblRdrConfigDegradeModeTimeSched
			//
			this.lblRdrConfigDegradeModeTimeSched.AutoSize = true;
			this.lblRdrConfigDegradeModeTimeSched.Location = new System.Drawing.Point(26, 88);
			this.lblRdrConfigDegradeModeTimeSched.Name = "lblRdrConfigDegradeModeTimeSched";
			this.lblRdrConfigDegradeModeTimeSched.Size = new System.Drawing.Size(155, 13);
			this.lblRdrConfigDegradeModeTimeSched.TabIndex = 247;
			this.lblRdrConfigDegradeModeTimeSched.Text = "Degrade Mode Time Schedule:";
			//
			// cboRdrConfigDegradeModeTimeSched
			//
			this.cboRdrConfigDegradeModeTimeSched.FormattingEnabled = true;
			this.cboRdrConfigDegradeModeTimeSched.Location = new System.Drawing.Point(183, 85);
			this.cboRdrConfigDegradeModeTimeSched.Name = "cboRdrConfigDegradeModeTimeSched";
			this.cboRdrConfigDegradeModeTimeSched.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigDegradeModeTimeSched.TabIndex = 246;
			//
			// lblRdrConfigFreeAccessTimeSched
			//
			this.lblRdrConfigFreeAccessTimeSched.AutoSize = true;
			this.lblRdrConfigFreeAccessTimeSched.Location = new System.Drawing.Point(26, 61);
			this.lblRdrConfigFreeAccessTimeSched.Name = "lblRdrConfigFreeAccessTimeSched";
			this.lblRdrConfigFreeAccessTimeSched.Size = new System.Drawing.Size(143, 13);
			this.lblRdrConfigFreeAccessTimeSched.TabIndex = 245;
			this.lblRdrConfigFreeAccessTimeSched.Text = "Free Access Time Schedule:";
			//
			// cboRdrConfigFreeAccessTimeSched
			//
			this.cboRdrConfigFreeAccessTimeSched.FormattingEnabled = true;
			this.cboRdrConfigFreeAccessTimeSched.Location = new System.Drawing.Point(183, 58);
			this.cboRdrConfigFreeAccessTimeSched.Name = "cboRdrConfigFreeAccessTimeSched";
			this.cboRdrConfigFreeAccessTimeSched.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigFreeAccessTimeSched.TabIndex = 244;
			//
			// lblRdrConfigCardOnlyTimeSched
			//
			this.lblRdrConfigCardOnlyTimeSched.AutoSize = true;
			this.lblRdrConfigCardOnlyTimeSched.Location = new System.Drawing.Point(26, 34);
			this.lblRdrConfigCardOnlyTimeSched.Name = "lblRdrConfigCardOnlyTimeSched";
			this.lblRdrConfigCardOnlyTimeSched.Size = new System.Drawing.Size(130, 13);
			this.lblRdrConfigCardOnlyTimeSched.TabIndex = 243;
			this.lblRdrConfigCardOnlyTimeSched.Text = "Card Only Time Schedule:";
			//
			// cboRdrConfigCardOnlyTimeSched
			//
			this.cboRdrConfigCardOnlyTimeSched.FormattingEnabled = true;
			this.cboRdrConfigCardOnlyTimeSched.Location = new System.Drawing.Point(183, 31);
			this.cboRdrConfigCardOnlyTimeSched.Name = "cboRdrConfigCardOnlyTimeSched";
			this.cboRdrConfigCardOnlyTimeSched.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigCardOnlyTimeSched.TabIndex = 242;
			//
			// tpReaderConfigOptions
			//
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigDoorStrikeTimeType);
			this.tpReaderConfigOptions.Controls.Add(this.label201);
			this.tpReaderConfigOptions.Controls.Add(this.label200);
			this.tpReaderConfigOptions.Controls.Add(this.label199);
			this.tpReaderConfigOptions.Controls.Add(this.label198);
			this.tpReaderConfigOptions.Controls.Add(this.label196);
			this.tpReaderConfigOptions.Controls.Add(this.numRdrConfigRepeatStillOpenAlert);
			this.tpReaderConfigOptions.Controls.Add(this.label197);
			this.tpReaderConfigOptions.Controls.Add(this.numRdrConfigStillOpenDelay);
			this.tpReaderConfigOptions.Controls.Add(this.label195);
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigOTLControlType);
			this.tpReaderConfigOptions.Controls.Add(this.label193);
			this.tpReaderConfigOptions.Controls.Add(this.label194);
			this.tpReaderConfigOptions.Controls.Add(this.numRdrConfigDurationUseTime);
			this.tpReaderConfigOptions.Controls.Add(this.chkRdrConfigAPBViolateOver);
			this.tpReaderConfigOptions.Controls.Add(this.label192);
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigOTLEnableSchedule);
			this.tpReaderConfigOptions.Controls.Add(this.label191);
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigAPBEntryToArea);
			this.tpReaderConfigOptions.Controls.Add(this.label190);
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigAPBExitFromArea);
			this.tpReaderConfigOptions.Controls.Add(this.label189);
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigStdAPBType);
			this.tpReaderConfigOptions.Controls.Add(this.label188);
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigTwoPersonRrdType);
			this.tpReaderConfigOptions.Controls.Add(this.label187);
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigTimeAttendanceType);
			this.tpReaderConfigOptions.Controls.Add(this.label186);
			this.tpReaderConfigOptions.Controls.Add(this.cboRdrConfigLockControl);
			this.tpReaderConfigOptions.Controls.Add(this.label185);
			this.tpReaderConfigOptions.Controls.Add(this.numRdrConfigIntrusionDelay);
			this.tpReaderConfigOptions.Controls.Add(this.label184);
			this.tpReaderConfigOptions.Controls.Add(this.numRdrConfigMultiBadgeReadTime);
			this.tpReaderConfigOptions.Controls.Add(this.label183);
			this.tpReaderConfigOptions.Controls.Add(this.numRdrConfigDoorStrikeTime);
			this.tpReaderConfigOptions.Controls.Add(this.label182);
			this.tpReaderConfigOptions.Controls.Add(this.numRdrConfigShuntRelay);
			this.tpReaderConfigOptions.Location = new System.Drawing.Point(4, 22);
			this.tpReaderConfigOptions.Name = "tpReaderConfigOptions";
			this.tpReaderConfigOptions.Size = new System.Drawing.Size(721, 285);
			this.tpReaderConfigOptions.TabIndex = 2;
			this.tpReaderConfigOptions.Text = "Options";
			this.tpReaderConfigOptions.UseVisualStyleBackColor = true;
			//
			// cboRdrConfigDoorStrikeTimeType
			//
			this.cboRdrConfigDoorStrikeTimeType.FormattingEnabled = true;
			this.cboRdrConfigDoorStrikeTimeType.Items.AddRange(new object[] {
			"Second(s)",
			"Minute(s)"});
			this.cboRdrConfigDoorStrikeTimeType.Location = new System.Drawing.Point(265, 56);
			this.cboRdrConfigDoorStrikeTimeType.Name = "cboRdrConfigDoorStrikeTimeType";
			this.cboRdrConfigDoorStrikeTimeType.Size = new System.Drawing.Size(90, 21);
			this.cboRdrConfigDoorStrikeTimeType.TabIndex = 308;
			//
			// label201
			//
			this.label201.AutoSize = true;
			this.label201.Location = new System.Drawing.Point(607, 223);
			this.label201.Name = "label201";
			this.label201.Size = new System.Drawing.Size(50, 13);
			this.label201.TabIndex = 307;
			this.label201.Text = "Minute(s)";
			//
			// label200
			//
			this.label200.AutoSize = true;
			this.label200.Location = new System.Drawing.Point(607, 199);
			this.label200.Name = "label200";
			this.label200.Size = new System.Drawing.Size(55, 13);
			this.label200.TabIndex = 306;
			this.label200.Text = "Second(s)";
			//
			// label199
			//
			this.label199.AutoSize = true;
			this.label199.Location = new System.Drawing.Point(264, 195);
			this.label199.Name = "label199";
			this.label199.Size = new System.Drawing.Size(55, 13);
			this.label199.TabIndex = 305;
			this.label199.Text = "Second(s)";
			//
			// label198
			//
			this.label198.AutoSize = true;
			this.label198.Location = new System.Drawing.Point(264, 169);
			this.label198.Name = "label198";
			this.label198.Size = new System.Drawing.Size(55, 13);
			this.label198.TabIndex = 304;
			this.label198.Text = "Second(s)";
			//
			// label196
			//
			this.label196.AutoSize = true;
			this.label196.Location = new System.Drawing.Point(401, 223);
			this.label196.Name = "label196";
			this.label196.Size = new System.Drawing.Size(117, 13);
			this.label196.TabIndex = 303;
			this.label196.Text = "Repeat Still Open Alert:";
			//
			// numRdrConfigRepeatStillOpenAlert
			//
			this.numRdrConfigRepeatStillOpenAlert.Location = new System.Drawing.Point(521, 221);
			this.numRdrConfigRepeatStillOpenAlert.Name = "numRdrConfigRepeatStillOpenAlert";
			this.numRdrConfigRepeatStillOpenAlert.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigRepeatStillOpenAlert.TabIndex = 302;
			//
			// label197
			//
			this.label197.AutoSize = true;
			this.label197.Location = new System.Drawing.Point(401, 197);
			this.label197.Name = "label197";
			this.label197.Size = new System.Drawing.Size(85, 13);
			this.label197.TabIndex = 301;
			this.label197.Text = "Still Open Delay:";
			//
			// numRdrConfigStillOpenDelay
			//
			this.numRdrConfigStillOpenDelay.Location = new System.Drawing.Point(521, 195);
			this.numRdrConfigStillOpenDelay.Name = "numRdrConfigStillOpenDelay";
			this.numRdrConfigStillOpenDelay.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigStillOpenDelay.TabIndex = 300;
			//
			// label195
			//
			this.label195.AutoSize = true;
			this.label195.Location = new System.Drawing.Point(401, 171);
			this.label195.Name = "label195";
			this.label195.Size = new System.Drawing.Size(94, 13);
			this.label195.TabIndex = 299;
			this.label195.Text = "OTL Control Type:";
			//
			// cboRdrConfigOTLControlType
			//
			this.cboRdrConfigOTLControlType.FormattingEnabled = true;
			this.cboRdrConfigOTLControlType.Location = new System.Drawing.Point(521, 167);
			this.cboRdrConfigOTLControlType.Name = "cboRdrConfigOTLControlType";
			this.cboRdrConfigOTLControlType.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigOTLControlType.TabIndex = 298;
			//
			// label193
			//
			this.label193.AutoSize = true;
			this.label193.Location = new System.Drawing.Point(607, 139);
			this.label193.Name = "label193";
			this.label193.Size = new System.Drawing.Size(50, 13);
			this.label193.TabIndex = 297;
			this.label193.Text = "Minute(s)";
			//
			// label194
			//
			this.label194.AutoSize = true;
			this.label194.Location = new System.Drawing.Point(401, 138);
			this.label194.Name = "label194";
			this.label194.Size = new System.Drawing.Size(98, 13);
			this.label194.TabIndex = 296;
			this.label194.Text = "Duration Use Time:";
			//
			// numRdrConfigDurationUseTime
			//
			this.numRdrConfigDurationUseTime.Location = new System.Drawing.Point(521, 135);
			this.numRdrConfigDurationUseTime.Maximum = new decimal(new int[] {
			2700,
			0,
			0,
			0});
			this.numRdrConfigDurationUseTime.Name = "numRdrConfigDurationUseTime";
			this.numRdrConfigDurationUseTime.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigDurationUseTime.TabIndex = 295;
			//
			// chkRdrConfigAPBViolateOver
			//
			this.chkRdrConfigAPBViolateOver.AutoSize = true;
			this.chkRdrConfigAPBViolateOver.Location = new System.Drawing.Point(404, 112);
			this.chkRdrConfigAPBViolateOver.Name = "chkRdrConfigAPBViolateOver";
			this.chkRdrConfigAPBViolateOver.Size = new System.Drawing.Size(125, 17);
			this.chkRdrConfigAPBViolateOver.TabIndex = 294;
			this.chkRdrConfigAPBViolateOver.Text = "APB Violate Override";
			this.chkRdrConfigAPBViolateOver.UseVisualStyleBackColor = true;
			//
			// label192
			//
			this.label192.AutoSize = true;
			this.label192.Location = new System.Drawing.Point(401, 252);
			this.label192.Name = "label192";
			this.label192.Size = new System.Drawing.Size(118, 13);
			this.label192.TabIndex = 293;
			this.label192.Text = "OTL Enable Schedule :";
			//
			// cboRdrConfigOTLEnableSchedule
			//
			this.cboRdrConfigOTLEnableSchedule.FormattingEnabled = true;
			this.cboRdrConfigOTLEnableSchedule.Location = new System.Drawing.Point(521, 248);
			this.cboRdrConfigOTLEnableSchedule.Name = "cboRdrConfigOTLEnableSchedule";
			this.cboRdrConfigOTLEnableSchedule.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigOTLEnableSchedule.TabIndex = 292;
			//
			// label191
			//
			this.label191.AutoSize = true;
			this.label191.Location = new System.Drawing.Point(401, 87);
			this.label191.Name = "label191";
			this.label191.Size = new System.Drawing.Size(95, 13);
			this.label191.TabIndex = 291;
			this.label191.Text = "APB Entry to Area:";
			//
			// cboRdrConfigAPBEntryToArea
			//
			this.cboRdrConfigAPBEntryToArea.FormattingEnabled = true;
			this.cboRdrConfigAPBEntryToArea.Location = new System.Drawing.Point(521, 83);
			this.cboRdrConfigAPBEntryToArea.Name = "cboRdrConfigAPBEntryToArea";
			this.cboRdrConfigAPBEntryToArea.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigAPBEntryToArea.TabIndex = 290;
			//
			// label190
			//
			this.label190.AutoSize = true;
			this.label190.Location = new System.Drawing.Point(401, 60);
			this.label190.Name = "label190";
			this.label190.Size = new System.Drawing.Size(102, 13);
			this.label190.TabIndex = 289;
			this.label190.Text = "APB Exit From Area:";
			//
			// cboRdrConfigAPBExitFromArea
			//
			this.cboRdrConfigAPBExitFromArea.FormattingEnabled = true;
			this.cboRdrConfigAPBExitFromArea.Location = new System.Drawing.Point(521, 56);
			this.cboRdrConfigAPBExitFromArea.Name = "cboRdrConfigAPBExitFromArea";
			this.cboRdrConfigAPBExitFromArea.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigAPBExitFromArea.TabIndex = 288;
			//
			// label189
			//
			this.label189.AutoSize = true;
			this.label189.Location = new System.Drawing.Point(401, 34);
			this.label189.Name = "label189";
			this.label189.Size = new System.Drawing.Size(77, 13);
			this.label189.TabIndex = 287;
			this.label189.Text = "Std APB Type:";
			//
			// cboRdrConfigStdAPBType
			//
			this.cboRdrConfigStdAPBType.FormattingEnabled = true;
			this.cboRdrConfigStdAPBType.Location = new System.Drawing.Point(521, 30);
			this.cboRdrConfigStdAPBType.Name = "cboRdrConfigStdAPBType";
			this.cboRdrConfigStdAPBType.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigStdAPBType.TabIndex = 286;
			//
			// label188
			//
			this.label188.AutoSize = true;
			this.label188.Location = new System.Drawing.Point(22, 140);
			this.label188.Name = "label188";
			this.label188.Size = new System.Drawing.Size(132, 13);
			this.label188.TabIndex = 284;
			this.label188.Text = "Two Person Reader Type:";
			//
			// cboRdrConfigTwoPersonRrdType
			//
			this.cboRdrConfigTwoPersonRrdType.FormattingEnabled = true;
			this.cboRdrConfigTwoPersonRrdType.Location = new System.Drawing.Point(179, 137);
			this.cboRdrConfigTwoPersonRrdType.Name = "cboRdrConfigTwoPersonRrdType";
			this.cboRdrConfigTwoPersonRrdType.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigTwoPersonRrdType.TabIndex = 283;
			//
			// label187
			//
			this.label187.AutoSize = true;
			this.label187.Location = new System.Drawing.Point(22, 113);
			this.label187.Name = "label187";
			this.label187.Size = new System.Drawing.Size(127, 13);
			this.label187.TabIndex = 282;
			this.label187.Text = "Time && Attendance Type:";
			//
			// cboRdrConfigTimeAttendanceType
			//
			this.cboRdrConfigTimeAttendanceType.FormattingEnabled = true;
			this.cboRdrConfigTimeAttendanceType.Location = new System.Drawing.Point(179, 110);
			this.cboRdrConfigTimeAttendanceType.Name = "cboRdrConfigTimeAttendanceType";
			this.cboRdrConfigTimeAttendanceType.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigTimeAttendanceType.TabIndex = 281;
			//
			// label186
			//
			this.label186.AutoSize = true;
			this.label186.Location = new System.Drawing.Point(22, 86);
			this.label186.Name = "label186";
			this.label186.Size = new System.Drawing.Size(70, 13);
			this.label186.TabIndex = 280;
			this.label186.Text = "Lock Control:";
			//
			// cboRdrConfigLockControl
			//
			this.cboRdrConfigLockControl.FormattingEnabled = true;
			this.cboRdrConfigLockControl.Location = new System.Drawing.Point(179, 83);
			this.cboRdrConfigLockControl.Name = "cboRdrConfigLockControl";
			this.cboRdrConfigLockControl.Size = new System.Drawing.Size(176, 21);
			this.cboRdrConfigLockControl.TabIndex = 279;
			//
			// label185
			//
			this.label185.AutoSize = true;
			this.label185.Location = new System.Drawing.Point(22, 193);
			this.label185.Name = "label185";
			this.label185.Size = new System.Drawing.Size(80, 13);
			this.label185.TabIndex = 278;
			this.label185.Text = "Intrusion Delay:";
			//
			// numRdrConfigIntrusionDelay
			//
			this.numRdrConfigIntrusionDelay.Location = new System.Drawing.Point(179, 190);
			this.numRdrConfigIntrusionDelay.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.numRdrConfigIntrusionDelay.Name = "numRdrConfigIntrusionDelay";
			this.numRdrConfigIntrusionDelay.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigIntrusionDelay.TabIndex = 277;
			//
			// label184
			//
			this.label184.AutoSize = true;
			this.label184.Location = new System.Drawing.Point(22, 167);
			this.label184.Name = "label184";
			this.label184.Size = new System.Drawing.Size(136, 13);
			this.label184.TabIndex = 276;
			this.label184.Text = "Multi Badge Read Timeout:";
			//
			// numRdrConfigMultiBadgeReadTime
			//
			this.numRdrConfigMultiBadgeReadTime.Location = new System.Drawing.Point(179, 164);
			this.numRdrConfigMultiBadgeReadTime.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.numRdrConfigMultiBadgeReadTime.Name = "numRdrConfigMultiBadgeReadTime";
			this.numRdrConfigMultiBadgeReadTime.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigMultiBadgeReadTime.TabIndex = 275;
			//
			// label183
			//
			this.label183.AutoSize = true;
			this.label183.Location = new System.Drawing.Point(22, 60);
			this.label183.Name = "label183";
			this.label183.Size = new System.Drawing.Size(89, 13);
			this.label183.TabIndex = 274;
			this.label183.Text = "Door Strike Time:";
			//
			// numRdrConfigDoorStrikeTime
			//
			this.numRdrConfigDoorStrikeTime.Location = new System.Drawing.Point(179, 57);
			this.numRdrConfigDoorStrikeTime.Maximum = new decimal(new int[] {
			59,
			0,
			0,
			0});
			this.numRdrConfigDoorStrikeTime.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numRdrConfigDoorStrikeTime.Name = "numRdrConfigDoorStrikeTime";
			this.numRdrConfigDoorStrikeTime.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigDoorStrikeTime.TabIndex = 273;
			this.numRdrConfigDoorStrikeTime.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			//
			// label182
			//
			this.label182.AutoSize = true;
			this.label182.Location = new System.Drawing.Point(22, 34);
			this.label182.Name = "label182";
			this.label182.Size = new System.Drawing.Size(68, 13);
			this.label182.TabIndex = 272;
			this.label182.Text = "Shunt Relay:";
			//
			// numRdrConfigShuntRelay
			//
			this.numRdrConfigShuntRelay.Location = new System.Drawing.Point(179, 31);
			this.numRdrConfigShuntRelay.Name = "numRdrConfigShuntRelay";
			this.numRdrConfigShuntRelay.Size = new System.Drawing.Size(80, 20);
			this.numRdrConfigShuntRelay.TabIndex = 271;
			//
			// tpReaderConfigPriorities
			//
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriValidAccess);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriValidAccessResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriValidAccessAck);
			this.tpReaderConfigPriorities.Controls.Add(this.label218);
			this.tpReaderConfigPriorities.Controls.Add(this.label217);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriCommonCode);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriManualDoorControl);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriFreeAccess);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriBypass);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriCommonCodeResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriManualDoorControlResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriFreeAccessResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriBypassResp);
			this.tpReaderConfigPriorities.Controls.Add(this.label215);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriCommonCodeAck);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriManualDoorControlAck);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriFreeAccessAck);
			this.tpReaderConfigPriorities.Controls.Add(this.label216);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriBypassAck);
			this.tpReaderConfigPriorities.Controls.Add(this.label221);
			this.tpReaderConfigPriorities.Controls.Add(this.label222);
			this.tpReaderConfigPriorities.Controls.Add(this.label223);
			this.tpReaderConfigPriorities.Controls.Add(this.label224);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriOtherDeniedRelay);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriAPBViolateRelay);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriValidBadgeRelay);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriTrackBadgeRelay);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriDuressRelay);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriOpenTooLongRelay);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriForcedDoorRelay);
			this.tpReaderConfigPriorities.Controls.Add(this.label214);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriOtherDeniedResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriAPBViolateResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriValidBadgeResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriTrackBadgeResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriDuressResp);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriOpenTooLongResp);
			this.tpReaderConfigPriorities.Controls.Add(this.label213);
			this.tpReaderConfigPriorities.Controls.Add(this.label212);
			this.tpReaderConfigPriorities.Controls.Add(this.chkRdrConfigPriForcedDoorResp);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriOtherDenied);
			this.tpReaderConfigPriorities.Controls.Add(this.label211);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriAPBViolate);
			this.tpReaderConfigPriorities.Controls.Add(this.label210);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriValidBadge);
			this.tpReaderConfigPriorities.Controls.Add(this.label209);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriTrackBadge);
			this.tpReaderConfigPriorities.Controls.Add(this.label208);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriDuress);
			this.tpReaderConfigPriorities.Controls.Add(this.label207);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriOpenTooLong);
			this.tpReaderConfigPriorities.Controls.Add(this.label206);
			this.tpReaderConfigPriorities.Controls.Add(this.numRdrConfigPriForcedDoor);
			this.tpReaderConfigPriorities.Controls.Add(this.label205);
			this.tpReaderConfigPriorities.Location = new System.Drawing.Point(4, 22);
			this.tpReaderConfigPriorities.Name = "tpReaderConfigPriorities";
			this.tpReaderConfigPriorities.Size = new System.Drawing.Size(721, 285);
		}
	}
}
