namespace VelriRex.APITest
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private void InitializeComponentPart7()
        {
            this.lblApbFirstInControlType.TabIndex = 199;
            this.lblApbFirstInControlType.Text = "First-In Control Type:";
            // 
            // gbActiveIOLinkProgram
            // 
            this.gbActiveIOLinkProgram.Controls.Add(this.cboLinkOnVacant);
            this.gbActiveIOLinkProgram.Controls.Add(this.lblLinkOnOccupied);
            this.gbActiveIOLinkProgram.Controls.Add(this.cboLinkOnOccupied);
            this.gbActiveIOLinkProgram.Controls.Add(this.lblLinkOnVacant);
            this.gbActiveIOLinkProgram.Location = new System.Drawing.Point(164, 113);
            this.gbActiveIOLinkProgram.Name = "gbActiveIOLinkProgram";
            this.gbActiveIOLinkProgram.Size = new System.Drawing.Size(381, 64);
            this.gbActiveIOLinkProgram.TabIndex = 198;
            this.gbActiveIOLinkProgram.TabStop = false;
            // 
            // cboLinkOnVacant
            // 
            this.cboLinkOnVacant.FormattingEnabled = true;
            this.cboLinkOnVacant.Location = new System.Drawing.Point(126, 11);
            this.cboLinkOnVacant.Name = "cboLinkOnVacant";
            this.cboLinkOnVacant.Size = new System.Drawing.Size(243, 21);
            this.cboLinkOnVacant.TabIndex = 162;
            // 
            // lblLinkOnOccupied
            // 
            this.lblLinkOnOccupied.AutoSize = true;
            this.lblLinkOnOccupied.Location = new System.Drawing.Point(6, 40);
            this.lblLinkOnOccupied.Name = "lblLinkOnOccupied";
            this.lblLinkOnOccupied.Size = new System.Drawing.Size(96, 13);
            this.lblLinkOnOccupied.TabIndex = 169;
            this.lblLinkOnOccupied.Text = "Link On Occupied:";
            // 
            // cboLinkOnOccupied
            // 
            this.cboLinkOnOccupied.FormattingEnabled = true;
            this.cboLinkOnOccupied.Location = new System.Drawing.Point(126, 37);
            this.cboLinkOnOccupied.Name = "cboLinkOnOccupied";
            this.cboLinkOnOccupied.Size = new System.Drawing.Size(243, 21);
            this.cboLinkOnOccupied.TabIndex = 168;
            // 
            // lblLinkOnVacant
            // 
            this.lblLinkOnVacant.AutoSize = true;
            this.lblLinkOnVacant.Location = new System.Drawing.Point(6, 14);
            this.lblLinkOnVacant.Name = "lblLinkOnVacant";
            this.lblLinkOnVacant.Size = new System.Drawing.Size(84, 13);
            this.lblLinkOnVacant.TabIndex = 163;
            this.lblLinkOnVacant.Text = "Link On Vacant:";
            // 
            // gbApbFirstIn
            // 
            this.gbApbFirstIn.Controls.Add(this.chkFirstIn);
            this.gbApbFirstIn.Controls.Add(this.gbFirstInControlType);
            this.gbApbFirstIn.Location = new System.Drawing.Point(164, 65);
            this.gbApbFirstIn.Name = "gbApbFirstIn";
            this.gbApbFirstIn.Size = new System.Drawing.Size(381, 49);
            this.gbApbFirstIn.TabIndex = 197;
            this.gbApbFirstIn.TabStop = false;
            // 
            // chkFirstIn
            // 
            this.chkFirstIn.AutoSize = true;
            this.chkFirstIn.Location = new System.Drawing.Point(5, 19);
            this.chkFirstIn.Name = "chkFirstIn";
            this.chkFirstIn.Size = new System.Drawing.Size(79, 17);
            this.chkFirstIn.TabIndex = 166;
            this.chkFirstIn.Text = "Use First-In";
            this.chkFirstIn.UseVisualStyleBackColor = true;
            // 
            // gbFirstInControlType
            // 
            this.gbFirstInControlType.Controls.Add(this.radioExitReaderLockdown);
            this.gbFirstInControlType.Controls.Add(this.radioFreeAccessLockdown);
            this.gbFirstInControlType.Location = new System.Drawing.Point(86, 8);
            this.gbFirstInControlType.Name = "gbFirstInControlType";
            this.gbFirstInControlType.Size = new System.Drawing.Size(284, 35);
            this.gbFirstInControlType.TabIndex = 164;
            this.gbFirstInControlType.TabStop = false;
            // 
            // radioExitReaderLockdown
            // 
            this.radioExitReaderLockdown.AutoSize = true;
            this.radioExitReaderLockdown.Location = new System.Drawing.Point(143, 12);
            this.radioExitReaderLockdown.Name = "radioExitReaderLockdown";
            this.radioExitReaderLockdown.Size = new System.Drawing.Size(133, 17);
            this.radioExitReaderLockdown.TabIndex = 1;
            this.radioExitReaderLockdown.Text = "Exit Reader Lockdown";
            this.radioExitReaderLockdown.UseVisualStyleBackColor = true;
            // 
            // radioFreeAccessLockdown
            // 
            this.radioFreeAccessLockdown.AutoSize = true;
            this.radioFreeAccessLockdown.Checked = true;
            this.radioFreeAccessLockdown.Location = new System.Drawing.Point(5, 11);
            this.radioFreeAccessLockdown.Name = "radioFreeAccessLockdown";
            this.radioFreeAccessLockdown.Size = new System.Drawing.Size(137, 17);
            this.radioFreeAccessLockdown.TabIndex = 0;
            this.radioFreeAccessLockdown.TabStop = true;
            this.radioFreeAccessLockdown.Text = "Free Access Lockdown";
            this.radioFreeAccessLockdown.UseVisualStyleBackColor = true;
            // 
            // chkAlertOnFirstInLastOutCount
            // 
            this.chkAlertOnFirstInLastOutCount.AutoSize = true;
            this.chkAlertOnFirstInLastOutCount.Location = new System.Drawing.Point(313, 44);
            this.chkAlertOnFirstInLastOutCount.Name = "chkAlertOnFirstInLastOutCount";
            this.chkAlertOnFirstInLastOutCount.Size = new System.Drawing.Size(168, 17);
            this.chkAlertOnFirstInLastOutCount.TabIndex = 196;
            this.chkAlertOnFirstInLastOutCount.Text = "Alert on FirstIn/LastOut/Count";
            this.chkAlertOnFirstInLastOutCount.UseVisualStyleBackColor = true;
            // 
            // numAPBAreaNo
            // 
            this.numAPBAreaNo.Location = new System.Drawing.Point(164, 41);
            this.numAPBAreaNo.Maximum = new decimal(new int[] { 254, 0, 0, 0 });
            this.numAPBAreaNo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numAPBAreaNo.Name = "numAPBAreaNo";
            this.numAPBAreaNo.Size = new System.Drawing.Size(91, 20);
            this.numAPBAreaNo.TabIndex = 194;
            this.numAPBAreaNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblApbAreaNo
            // 
            this.lblApbAreaNo.AutoSize = true;
            this.lblApbAreaNo.Location = new System.Drawing.Point(37, 43);
            this.lblApbAreaNo.Name = "lblApbAreaNo";
            this.lblApbAreaNo.Size = new System.Drawing.Size(76, 13);
            this.lblApbAreaNo.TabIndex = 195;
            this.lblApbAreaNo.Text = "APB Area No.:";
            // 
            // txtApbAreaName
            // 
            this.txtApbAreaName.Location = new System.Drawing.Point(164, 15);
            this.txtApbAreaName.Name = "txtApbAreaName";
            this.txtApbAreaName.Size = new System.Drawing.Size(317, 20);
            this.txtApbAreaName.TabIndex = 193;
            // 
            // lblApbAreaName
            // 
            this.lblApbAreaName.AutoSize = true;
            this.lblApbAreaName.Location = new System.Drawing.Point(37, 18);
            this.lblApbAreaName.Name = "lblApbAreaName";
            this.lblApbAreaName.Size = new System.Drawing.Size(87, 13);
            this.lblApbAreaName.TabIndex = 192;
            this.lblApbAreaName.Text = "APB Area Name:";
            // 
            // lblApbAreaConfigOperation
            // 
            this.lblApbAreaConfigOperation.AutoSize = true;
            this.lblApbAreaConfigOperation.Location = new System.Drawing.Point(38, 317);
            this.lblApbAreaConfigOperation.Name = "lblApbAreaConfigOperation";
            this.lblApbAreaConfigOperation.Size = new System.Drawing.Size(56, 13);
            this.lblApbAreaConfigOperation.TabIndex = 191;
            this.lblApbAreaConfigOperation.Text = "Operation:";
            // 
            // cboApbAreaConfigOperation
            // 
            this.cboApbAreaConfigOperation.FormattingEnabled = true;
            this.cboApbAreaConfigOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
            this.cboApbAreaConfigOperation.Location = new System.Drawing.Point(164, 317);
            this.cboApbAreaConfigOperation.Name = "cboApbAreaConfigOperation";
            this.cboApbAreaConfigOperation.Size = new System.Drawing.Size(317, 21);
            this.cboApbAreaConfigOperation.TabIndex = 190;
            // 
            // tpSetLanguage
            // 
            this.tpSetLanguage.Controls.Add(this.btnRefreshLanguage);
            this.tpSetLanguage.Controls.Add(this.btnBrowseLanguageLocation);
            this.tpSetLanguage.Controls.Add(this.lblSelectLanguages);
            this.tpSetLanguage.Controls.Add(this.cboAvailableLanguages);
            this.tpSetLanguage.Controls.Add(this.txtBrowseLanguageLocation);
            this.tpSetLanguage.Controls.Add(this.label160);
            this.tpSetLanguage.Location = new System.Drawing.Point(4, 22);
            this.tpSetLanguage.Name = "tpSetLanguage";
            this.tpSetLanguage.Size = new System.Drawing.Size(735, 362);
            this.tpSetLanguage.TabIndex = 51;
            this.tpSetLanguage.Text = "Set Language";
            this.tpSetLanguage.UseVisualStyleBackColor = true;
            // 
            // btnRefreshLanguage
            // 
            this.btnRefreshLanguage.Location = new System.Drawing.Point(494, 108);
            this.btnRefreshLanguage.Name = "btnRefreshLanguage";
            this.btnRefreshLanguage.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshLanguage.TabIndex = 201;
            this.btnRefreshLanguage.Text = "Refresh";
            this.btnRefreshLanguage.UseVisualStyleBackColor = true;
            this.btnRefreshLanguage.Click += new System.EventHandler(this.btnRefreshLanguage_Click);
            // 
            // btnBrowseLanguageLocation
            // 
            this.btnBrowseLanguageLocation.Location = new System.Drawing.Point(494, 68);
            this.btnBrowseLanguageLocation.Name = "btnBrowseLanguageLocation";
            this.btnBrowseLanguageLocation.Size = new System.Drawing.Size(162, 23);
            this.btnBrowseLanguageLocation.TabIndex = 200;
            this.btnBrowseLanguageLocation.Text = "Browse Language Location";
            this.btnBrowseLanguageLocation.UseVisualStyleBackColor = true;
            this.btnBrowseLanguageLocation.Click += new System.EventHandler(this.btnBrowseLanguageLocation_Click);
            // 
            // lblSelectLanguages
            // 
            this.lblSelectLanguages.AutoSize = true;
            this.lblSelectLanguages.Location = new System.Drawing.Point(44, 113);
            this.lblSelectLanguages.Name = "lblSelectLanguages";
            this.lblSelectLanguages.Size = new System.Drawing.Size(91, 13);
            this.lblSelectLanguages.TabIndex = 197;
            this.lblSelectLanguages.Text = "Select Language:";
            // 
            // cboAvailableLanguages
            // 
            this.cboAvailableLanguages.FormattingEnabled = true;
            this.cboAvailableLanguages.Location = new System.Drawing.Point(137, 110);
            this.cboAvailableLanguages.Name = "cboAvailableLanguages";
            this.cboAvailableLanguages.Size = new System.Drawing.Size(351, 21);
            this.cboAvailableLanguages.TabIndex = 196;
            // 
            // txtBrowseLanguageLocation
            // 
            this.txtBrowseLanguageLocation.Location = new System.Drawing.Point(137, 70);
            this.txtBrowseLanguageLocation.Name = "txtBrowseLanguageLocation";
            this.txtBrowseLanguageLocation.Size = new System.Drawing.Size(351, 20);
            this.txtBrowseLanguageLocation.TabIndex = 195;
            // 
            // label160
            // 
            this.label160.AutoSize = true;
            this.label160.Location = new System.Drawing.Point(44, 73);
            this.label160.Name = "label160";
            this.label160.Size = new System.Drawing.Size(87, 13);
            this.label160.TabIndex = 194;
            this.label160.Text = "APB Area Name:";
            // 
            // tpOperatorInstructions
            // 
            this.tpOperatorInstructions.Controls.Add(this.label161);
            this.tpOperatorInstructions.Controls.Add(this.cboAvailableInstructions);
            this.tpOperatorInstructions.Controls.Add(this.lblInstructionOperation);
            this.tpOperatorInstructions.Controls.Add(this.cboOperatorInstructionsOperation);
            this.tpOperatorInstructions.Controls.Add(this.label164);
            this.tpOperatorInstructions.Controls.Add(this.richTxtInstructionMsg);
            this.tpOperatorInstructions.Controls.Add(this.txtOperatorInstructionName);
            this.tpOperatorInstructions.Controls.Add(this.label163);
            this.tpOperatorInstructions.Location = new System.Drawing.Point(4, 22);
            this.tpOperatorInstructions.Name = "tpOperatorInstructions";
            this.tpOperatorInstructions.Size = new System.Drawing.Size(735, 362);
            this.tpOperatorInstructions.TabIndex = 52;
            this.tpOperatorInstructions.Text = "Operator Instructions";
            this.tpOperatorInstructions.UseVisualStyleBackColor = true;
            // 
            // label161
            // 
            this.label161.AutoSize = true;
            this.label161.Location = new System.Drawing.Point(93, 37);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(110, 13);
            this.label161.TabIndex = 207;
            this.label161.Text = "Available Instructions:";
            // 
            // cboAvailableInstructions
            // 
            this.cboAvailableInstructions.FormattingEnabled = true;
            this.cboAvailableInstructions.Location = new System.Drawing.Point(209, 34);
            this.cboAvailableInstructions.Name = "cboAvailableInstructions";
            this.cboAvailableInstructions.Size = new System.Drawing.Size(351, 21);
            this.cboAvailableInstructions.TabIndex = 206;
            // 
            // lblInstructionOperation
            // 
            this.lblInstructionOperation.AutoSize = true;
            this.lblInstructionOperation.Location = new System.Drawing.Point(93, 227);
            this.lblInstructionOperation.Name = "lblInstructionOperation";
            this.lblInstructionOperation.Size = new System.Drawing.Size(56, 13);
            this.lblInstructionOperation.TabIndex = 205;
            this.lblInstructionOperation.Text = "Operation:";
            // 
            // cboOperatorInstructionsOperation
            // 
            this.cboOperatorInstructionsOperation.FormattingEnabled = true;
            this.cboOperatorInstructionsOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
            this.cboOperatorInstructionsOperation.Location = new System.Drawing.Point(209, 224);
            this.cboOperatorInstructionsOperation.Name = "cboOperatorInstructionsOperation";
            this.cboOperatorInstructionsOperation.Size = new System.Drawing.Size(351, 21);
            this.cboOperatorInstructionsOperation.TabIndex = 204;
            // 
            // label164
            // 
            this.label164.AutoSize = true;
            this.label164.Location = new System.Drawing.Point(93, 108);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(105, 13);
            this.label164.TabIndex = 203;
            this.label164.Text = "Instruction Message:";
            // 
            // richTxtInstructionMsg
            // 
            this.richTxtInstructionMsg.Location = new System.Drawing.Point(209, 105);
            this.richTxtInstructionMsg.Name = "richTxtInstructionMsg";
            this.richTxtInstructionMsg.Size = new System.Drawing.Size(351, 96);
            this.richTxtInstructionMsg.TabIndex = 202;
            this.richTxtInstructionMsg.Text = "";
            // 
            // txtOperatorInstructionName
            // 
            this.txtOperatorInstructionName.Location = new System.Drawing.Point(209, 78);
            this.txtOperatorInstructionName.Name = "txtOperatorInstructionName";
            this.txtOperatorInstructionName.Size = new System.Drawing.Size(351, 20);
            this.txtOperatorInstructionName.TabIndex = 199;
            // 
            // label163
            // 
            this.label163.AutoSize = true;
            this.label163.Location = new System.Drawing.Point(93, 81);
            this.label163.Name = "label163";
            this.label163.Size = new System.Drawing.Size(90, 13);
            this.label163.TabIndex = 198;
            this.label163.Text = "Instruction Name:";
            // 
            // tpOperatorInstructionLinks
            // 
            this.tpOperatorInstructionLinks.Controls.Add(this.txtInstructionLinkAlertSound);
            this.tpOperatorInstructionLinks.Controls.Add(this.chkInstructionLinkEnableAlertSound);
            this.tpOperatorInstructionLinks.Controls.Add(this.chkInstructionLinkEnableLink);
            this.tpOperatorInstructionLinks.Controls.Add(this.numInstructionLinkInterval);
            this.tpOperatorInstructionLinks.Controls.Add(this.lblInstructionLinkInterval);
            this.tpOperatorInstructionLinks.Controls.Add(this.lblInstructionLinkAlertSound);
            this.tpOperatorInstructionLinks.Controls.Add(this.lblInstructionLinkInstruction);
            this.tpOperatorInstructionLinks.Controls.Add(this.cboInstructionLinkInstruction);
            this.tpOperatorInstructionLinks.Controls.Add(this.lblInstructionLinkEvents);
            this.tpOperatorInstructionLinks.Controls.Add(this.cboInstructionLinkEvents);
            this.tpOperatorInstructionLinks.Controls.Add(this.lblInstructionLinkDevices);
            this.tpOperatorInstructionLinks.Controls.Add(this.cboInstructionLinkDevices);
            this.tpOperatorInstructionLinks.Controls.Add(this.lblInsturctionLinkDeviceType);
            this.tpOperatorInstructionLinks.Controls.Add(this.cboInstructionLinkDeviceType);
            this.tpOperatorInstructionLinks.Controls.Add(this.lblInstructionLinkPanel);
            this.tpOperatorInstructionLinks.Controls.Add(this.cboInstructionLinkPanel);
            this.tpOperatorInstructionLinks.Controls.Add(this.lblInstructionLinkOperation);
            this.tpOperatorInstructionLinks.Controls.Add(this.cboInstructionLinkOperation);
            this.tpOperatorInstructionLinks.Location = new System.Drawing.Point(4, 22);
            this.tpOperatorInstructionLinks.Name = "tpOperatorInstructionLinks";
            this.tpOperatorInstructionLinks.Size = new System.Drawing.Size(735, 362);
            this.tpOperatorInstructionLinks.TabIndex = 53;
            this.tpOperatorInstructionLinks.Text = "Operator Instruction Links";
            this.tpOperatorInstructionLinks.UseVisualStyleBackColor = true;
            // 
            // txtInstructionLinkAlertSound
            // 
            this.txtInstructionLinkAlertSound.Location = new System.Drawing.Point(197, 194);
            this.txtInstructionLinkAlertSound.Name = "txtInstructionLinkAlertSound";
            this.txtInstructionLinkAlertSound.Size = new System.Drawing.Size(317, 20);
            this.txtInstructionLinkAlertSound.TabIndex = 212;
            // 
            // chkInstructionLinkEnableAlertSound
            // 
            this.chkInstructionLinkEnableAlertSound.AutoSize = true;
            this.chkInstructionLinkEnableAlertSound.Location = new System.Drawing.Point(533, 196);
            this.chkInstructionLinkEnableAlertSound.Name = "chkInstructionLinkEnableAlertSound";
            this.chkInstructionLinkEnableAlertSound.Size = new System.Drawing.Size(123, 17);
            this.chkInstructionLinkEnableAlertSound.TabIndex = 211;
            this.chkInstructionLinkEnableAlertSound.Text = "Alert Sound Enabled";
            this.chkInstructionLinkEnableAlertSound.UseVisualStyleBackColor = true;
            // 
            // chkInstructionLinkEnableLink
            // 
            this.chkInstructionLinkEnableLink.AutoSize = true;
            this.chkInstructionLinkEnableLink.Location = new System.Drawing.Point(533, 169);
            this.chkInstructionLinkEnableLink.Name = "chkInstructionLinkEnableLink";
            this.chkInstructionLinkEnableLink.Size = new System.Drawing.Size(88, 17);
            this.chkInstructionLinkEnableLink.TabIndex = 210;
            this.chkInstructionLinkEnableLink.Text = "Link Enabled";
            this.chkInstructionLinkEnableLink.UseVisualStyleBackColor = true;
            // 
            // numInstructionLinkInterval
            // 
            this.numInstructionLinkInterval.Location = new System.Drawing.Point(197, 219);
            this.numInstructionLinkInterval.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numInstructionLinkInterval.Name = "numInstructionLinkInterval";
            this.numInstructionLinkInterval.Size = new System.Drawing.Size(91, 20);
            this.numInstructionLinkInterval.TabIndex = 208;
            // 
            // lblInstructionLinkInterval
            // 
            this.lblInstructionLinkInterval.AutoSize = true;
            this.lblInstructionLinkInterval.Location = new System.Drawing.Point(41, 221);
            this.lblInstructionLinkInterval.Name = "lblInstructionLinkInterval";
            this.lblInstructionLinkInterval.Size = new System.Drawing.Size(45, 13);
            this.lblInstructionLinkInterval.TabIndex = 209;
            this.lblInstructionLinkInterval.Text = "Interval:";
            // 
            // lblInstructionLinkAlertSound
            // 
            this.lblInstructionLinkAlertSound.AutoSize = true;
            this.lblInstructionLinkAlertSound.Location = new System.Drawing.Point(41, 197);
            this.lblInstructionLinkAlertSound.Name = "lblInstructionLinkAlertSound";
            this.lblInstructionLinkAlertSound.Size = new System.Drawing.Size(65, 13);
            this.lblInstructionLinkAlertSound.TabIndex = 207;
            this.lblInstructionLinkAlertSound.Text = "Alert Sound:";
            // 
            // lblInstructionLinkInstruction
            // 
            this.lblInstructionLinkInstruction.AutoSize = true;
            this.lblInstructionLinkInstruction.Location = new System.Drawing.Point(41, 169);
            this.lblInstructionLinkInstruction.Name = "lblInstructionLinkInstruction";
            this.lblInstructionLinkInstruction.Size = new System.Drawing.Size(156, 13);
            this.lblInstructionLinkInstruction.TabIndex = 205;
            this.lblInstructionLinkInstruction.Text = "Instruction to use for this Event:";
            // 
            // cboInstructionLinkInstruction
            // 
            this.cboInstructionLinkInstruction.FormattingEnabled = true;
            this.cboInstructionLinkInstruction.Location = new System.Drawing.Point(197, 165);
            this.cboInstructionLinkInstruction.Name = "cboInstructionLinkInstruction";
            this.cboInstructionLinkInstruction.Size = new System.Drawing.Size(317, 21);
            this.cboInstructionLinkInstruction.TabIndex = 204;
            // 
            // lblInstructionLinkEvents
            // 
            this.lblInstructionLinkEvents.AutoSize = true;
            this.lblInstructionLinkEvents.Location = new System.Drawing.Point(41, 121);
            this.lblInstructionLinkEvents.Name = "lblInstructionLinkEvents";
            this.lblInstructionLinkEvents.Size = new System.Drawing.Size(43, 13);
            this.lblInstructionLinkEvents.TabIndex = 203;
            this.lblInstructionLinkEvents.Text = "Events:";
            // 
            // cboInstructionLinkEvents
            // 
            this.cboInstructionLinkEvents.FormattingEnabled = true;
            this.cboInstructionLinkEvents.Location = new System.Drawing.Point(197, 118);
            this.cboInstructionLinkEvents.Name = "cboInstructionLinkEvents";
            this.cboInstructionLinkEvents.Size = new System.Drawing.Size(317, 21);
            this.cboInstructionLinkEvents.TabIndex = 202;
            // 
            // lblInstructionLinkDevices
            // 
            this.lblInstructionLinkDevices.AutoSize = true;
            this.lblInstructionLinkDevices.Location = new System.Drawing.Point(41, 94);
            this.lblInstructionLinkDevices.Name = "lblInstructionLinkDevices";
            this.lblInstructionLinkDevices.Size = new System.Drawing.Size(49, 13);
            this.lblInstructionLinkDevices.TabIndex = 201;
            this.lblInstructionLinkDevices.Text = "Devices:";
            // 
            // cboInstructionLinkDevices
            // 
            this.cboInstructionLinkDevices.FormattingEnabled = true;
            this.cboInstructionLinkDevices.Location = new System.Drawing.Point(197, 91);
            this.cboInstructionLinkDevices.Name = "cboInstructionLinkDevices";
            this.cboInstructionLinkDevices.Size = new System.Drawing.Size(317, 21);
            this.cboInstructionLinkDevices.TabIndex = 200;
            // 
            // lblInsturctionLinkDeviceType
            // 
            this.lblInsturctionLinkDeviceType.AutoSize = true;
            this.lblInsturctionLinkDeviceType.Location = new System.Drawing.Point(41, 67);
            this.lblInsturctionLinkDeviceType.Name = "lblInsturctionLinkDeviceType";
            this.lblInsturctionLinkDeviceType.Size = new System.Drawing.Size(71, 13);
            this.lblInsturctionLinkDeviceType.TabIndex = 199;
            this.lblInsturctionLinkDeviceType.Text = "Device Type:";
            // 
            // cboInstructionLinkDeviceType
            // 
            this.cboInstructionLinkDeviceType.FormattingEnabled = true;
            this.cboInstructionLinkDeviceType.Items.AddRange(new object[] {
            "Reader",
            "Input",
            "Relay",
            "Link"});
            this.cboInstructionLinkDeviceType.Location = new System.Drawing.Point(197, 64);
            this.cboInstructionLinkDeviceType.Name = "cboInstructionLinkDeviceType";
            this.cboInstructionLinkDeviceType.Size = new System.Drawing.Size(317, 21);
            this.cboInstructionLinkDeviceType.TabIndex = 198;
            this.cboInstructionLinkDeviceType.SelectedIndexChanged += new System.EventHandler(this.cboInstructionLinkDeviceType_SelectedIndexChanged);
            // 
            // lblInstructionLinkPanel
            // 
            this.lblInstructionLinkPanel.AutoSize = true;
            this.lblInstructionLinkPanel.Location = new System.Drawing.Point(41, 40);
            this.lblInstructionLinkPanel.Name = "lblInstructionLinkPanel";
            this.lblInstructionLinkPanel.Size = new System.Drawing.Size(37, 13);
            this.lblInstructionLinkPanel.TabIndex = 197;
            this.lblInstructionLinkPanel.Text = "Panel:";
            // 
            // cboInstructionLinkPanel
            // 
            this.cboInstructionLinkPanel.FormattingEnabled = true;
            this.cboInstructionLinkPanel.Location = new System.Drawing.Point(197, 37);
            this.cboInstructionLinkPanel.Name = "cboInstructionLinkPanel";
            this.cboInstructionLinkPanel.Size = new System.Drawing.Size(317, 21);
            this.cboInstructionLinkPanel.TabIndex = 196;
            this.cboInstructionLinkPanel.SelectedIndexChanged += new System.EventHandler(this.cboInstructionLinkPanel_SelectedIndexChanged);
            // 
            // lblInstructionLinkOperation
            // 
            this.lblInstructionLinkOperation.AutoSize = true;
            this.lblInstructionLinkOperation.Location = new System.Drawing.Point(41, 283);
            this.lblInstructionLinkOperation.Name = "lblInstructionLinkOperation";
            this.lblInstructionLinkOperation.Size = new System.Drawing.Size(56, 13);
            this.lblInstructionLinkOperation.TabIndex = 193;
            this.lblInstructionLinkOperation.Text = "Operation:";
            // 
            // cboInstructionLinkOperation
            // 
            this.cboInstructionLinkOperation.FormattingEnabled = true;
            this.cboInstructionLinkOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
            this.cboInstructionLinkOperation.Location = new System.Drawing.Point(197, 280);
            this.cboInstructionLinkOperation.Name = "cboInstructionLinkOperation";
            this.cboInstructionLinkOperation.Size = new System.Drawing.Size(317, 21);
            this.cboInstructionLinkOperation.TabIndex = 192;
            // 
            // tpOperatorResponse
            // 
            this.tpOperatorResponse.Controls.Add(this.lblAvailableOperatorResponse);
            this.tpOperatorResponse.Controls.Add(this.cboAvailableOperatorResponse);
            this.tpOperatorResponse.Controls.Add(this.lblOperatorResponseOperation);
            this.tpOperatorResponse.Controls.Add(this.cboOperatorResponseOperation);
            this.tpOperatorResponse.Controls.Add(this.txtOperatorResponseText);
            this.tpOperatorResponse.Controls.Add(this.label167);
            this.tpOperatorResponse.Location = new System.Drawing.Point(4, 22);
            this.tpOperatorResponse.Name = "tpOperatorResponse";
            this.tpOperatorResponse.Padding = new System.Windows.Forms.Padding(3);
            this.tpOperatorResponse.Size = new System.Drawing.Size(735, 362);
            this.tpOperatorResponse.TabIndex = 54;
            this.tpOperatorResponse.Text = "Operator Response";
            this.tpOperatorResponse.UseVisualStyleBackColor = true;
            // 
            // lblAvailableOperatorResponse
            // 
            this.lblAvailableOperatorResponse.AutoSize = true;
            this.lblAvailableOperatorResponse.Location = new System.Drawing.Point(110, 62);
            this.lblAvailableOperatorResponse.Name = "lblAvailableOperatorResponse";
            this.lblAvailableOperatorResponse.Size = new System.Drawing.Size(109, 13);
            this.lblAvailableOperatorResponse.TabIndex = 213;
            this.lblAvailableOperatorResponse.Text = "Available Responses:";
            // 
            // cboAvailableOperatorResponse
            // 
            this.cboAvailableOperatorResponse.FormattingEnabled = true;
            this.cboAvailableOperatorResponse.Location = new System.Drawing.Point(226, 59);
            this.cboAvailableOperatorResponse.Name = "cboAvailableOperatorResponse";
            this.cboAvailableOperatorResponse.Size = new System.Drawing.Size(351, 21);
            this.cboAvailableOperatorResponse.TabIndex = 212;
            // 
            // lblOperatorResponseOperation
            // 
            this.lblOperatorResponseOperation.AutoSize = true;
            this.lblOperatorResponseOperation.Location = new System.Drawing.Point(110, 164);
            this.lblOperatorResponseOperation.Name = "lblOperatorResponseOperation";
            this.lblOperatorResponseOperation.Size = new System.Drawing.Size(56, 13);
            this.lblOperatorResponseOperation.TabIndex = 211;
            this.lblOperatorResponseOperation.Text = "Operation:";
            // 
            // cboOperatorResponseOperation
            // 
            this.cboOperatorResponseOperation.FormattingEnabled = true;
            this.cboOperatorResponseOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
            this.cboOperatorResponseOperation.Location = new System.Drawing.Point(226, 161);
            this.cboOperatorResponseOperation.Name = "cboOperatorResponseOperation";
            this.cboOperatorResponseOperation.Size = new System.Drawing.Size(351, 21);
            this.cboOperatorResponseOperation.TabIndex = 210;
            // 
            // txtOperatorResponseText
            // 
            this.txtOperatorResponseText.Location = new System.Drawing.Point(226, 103);
            this.txtOperatorResponseText.Name = "txtOperatorResponseText";
            this.txtOperatorResponseText.Size = new System.Drawing.Size(351, 20);
            this.txtOperatorResponseText.TabIndex = 209;
            // 
            // label167
            // 
            this.label167.AutoSize = true;
            this.label167.Location = new System.Drawing.Point(110, 106);
            this.label167.Name = "label167";
            this.label167.Size = new System.Drawing.Size(82, 13);
            this.label167.TabIndex = 208;
            this.label167.Text = "Response Text:";
            // 
            // tpTELRATIXAreaEdit
            // 
            this.tpTELRATIXAreaEdit.Controls.Add(this.numAreaRelayNo);
            this.tpTELRATIXAreaEdit.Controls.Add(this.numAreaRelayPanel);
            this.tpTELRATIXAreaEdit.Controls.Add(this.lblTelratixAreaRelay);
            this.tpTELRATIXAreaEdit.Controls.Add(this.lblTelratixAreaRelayPanel);
            this.tpTELRATIXAreaEdit.Controls.Add(this.chkUseAccessCtrlPanel);
            this.tpTELRATIXAreaEdit.Controls.Add(this.chkUseRelayCtrl);
            this.tpTELRATIXAreaEdit.Controls.Add(this.chkAreaConfigured);
            this.tpTELRATIXAreaEdit.Controls.Add(this.cboAreaManualPriv);
            this.tpTELRATIXAreaEdit.Controls.Add(this.lblTelratixAreaManualPriv);
            this.tpTELRATIXAreaEdit.Controls.Add(this.cboTelratixAreaType);
            this.tpTELRATIXAreaEdit.Controls.Add(this.lblTelratixAreaType);
            this.tpTELRATIXAreaEdit.Controls.Add(this.txtTelratixAreaname);
            this.tpTELRATIXAreaEdit.Controls.Add(this.lblTelratixAreaName);
            this.tpTELRATIXAreaEdit.Controls.Add(this.numTelratixAreaNo);
            this.tpTELRATIXAreaEdit.Controls.Add(this.lblTelratixArea);
            this.tpTELRATIXAreaEdit.Controls.Add(this.cboTelratixAreaPanel);
            this.tpTELRATIXAreaEdit.Controls.Add(this.lblTelratixAreaPanel);
            this.tpTELRATIXAreaEdit.Location = new System.Drawing.Point(4, 22);
            this.tpTELRATIXAreaEdit.Name = "tpTELRATIXAreaEdit";
            this.tpTELRATIXAreaEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tpTELRATIXAreaEdit.Size = new System.Drawing.Size(735, 362);
            this.tpTELRATIXAreaEdit.TabIndex = 55;
            this.tpTELRATIXAreaEdit.Text = "TELRATIX Area Edit";
            this.tpTELRATIXAreaEdit.UseVisualStyleBackColor = true;
            // 
            // numAreaRelayNo
            // 
            this.numAreaRelayNo.Location = new System.Drawing.Point(200, 285);
            this.numAreaRelayNo.Name = "numAreaRelayNo";
            this.numAreaRelayNo.Size = new System.Drawing.Size(120, 20);
            this.numAreaRelayNo.TabIndex = 17;
            // 
            // numAreaRelayPanel
            // 
            this.numAreaRelayPanel.Location = new System.Drawing.Point(200, 253);
            this.numAreaRelayPanel.Name = "numAreaRelayPanel";
            this.numAreaRelayPanel.Size = new System.Drawing.Size(120, 20);
            this.numAreaRelayPanel.TabIndex = 16;
            // 
            // lblTelratixAreaRelay
            // 
            this.lblTelratixAreaRelay.AutoSize = true;
            this.lblTelratixAreaRelay.Location = new System.Drawing.Point(73, 287);
            this.lblTelratixAreaRelay.Name = "lblTelratixAreaRelay";
            this.lblTelratixAreaRelay.Size = new System.Drawing.Size(59, 13);
            this.lblTelratixAreaRelay.TabIndex = 15;
            this.lblTelratixAreaRelay.Text = "Area Relay";
            // 
            // lblTelratixAreaRelayPanel
            // 
            this.lblTelratixAreaRelayPanel.AutoSize = true;
            this.lblTelratixAreaRelayPanel.Location = new System.Drawing.Point(73, 255);
            this.lblTelratixAreaRelayPanel.Name = "lblTelratixAreaRelayPanel";
            this.lblTelratixAreaRelayPanel.Size = new System.Drawing.Size(89, 13);
            this.lblTelratixAreaRelayPanel.TabIndex = 13;
            this.lblTelratixAreaRelayPanel.Text = "Area Relay Panel";
            // 
            // chkUseAccessCtrlPanel
            // 
            this.chkUseAccessCtrlPanel.AutoSize = true;
            this.chkUseAccessCtrlPanel.Location = new System.Drawing.Point(200, 229);
            this.chkUseAccessCtrlPanel.Name = "chkUseAccessCtrlPanel";
            this.chkUseAccessCtrlPanel.Size = new System.Drawing.Size(149, 17);
            this.chkUseAccessCtrlPanel.TabIndex = 12;
            this.chkUseAccessCtrlPanel.Text = "Use Access Control Panel";
            this.chkUseAccessCtrlPanel.UseVisualStyleBackColor = true;
            // 
            // chkUseRelayCtrl
            // 
            this.chkUseRelayCtrl.AutoSize = true;
            this.chkUseRelayCtrl.Location = new System.Drawing.Point(200, 206);
            this.chkUseRelayCtrl.Name = "chkUseRelayCtrl";
            this.chkUseRelayCtrl.Size = new System.Drawing.Size(111, 17);
            this.chkUseRelayCtrl.TabIndex = 11;
            this.chkUseRelayCtrl.Text = "Use Relay Control";
            this.chkUseRelayCtrl.UseVisualStyleBackColor = true;
            // 
            // chkAreaConfigured
            // 
            this.chkAreaConfigured.AutoSize = true;
            this.chkAreaConfigured.Location = new System.Drawing.Point(340, 62);
            this.chkAreaConfigured.Name = "chkAreaConfigured";
            this.chkAreaConfigured.Size = new System.Drawing.Size(77, 17);
            this.chkAreaConfigured.TabIndex = 10;
            this.chkAreaConfigured.Text = "Configured";
            this.chkAreaConfigured.UseVisualStyleBackColor = true;
            // 
            // cboAreaManualPriv
            // 
            this.cboAreaManualPriv.FormattingEnabled = true;
            this.cboAreaManualPriv.Location = new System.Drawing.Point(200, 179);
            this.cboAreaManualPriv.Name = "cboAreaManualPriv";
            this.cboAreaManualPriv.Size = new System.Drawing.Size(187, 21);
            this.cboAreaManualPriv.TabIndex = 9;
            // 
            // lblTelratixAreaManualPriv
            // 
            this.lblTelratixAreaManualPriv.AutoSize = true;
            this.lblTelratixAreaManualPriv.Location = new System.Drawing.Point(73, 182);
            this.lblTelratixAreaManualPriv.Name = "lblTelratixAreaManualPriv";
            this.lblTelratixAreaManualPriv.Size = new System.Drawing.Size(121, 13);
            this.lblTelratixAreaManualPriv.TabIndex = 8;
            this.lblTelratixAreaManualPriv.Text = "Manual Control Privilege";
            // 
            // cboTelratixAreaType
            // 
            this.cboTelratixAreaType.FormattingEnabled = true;
            this.cboTelratixAreaType.Location = new System.Drawing.Point(200, 142);
            this.cboTelratixAreaType.Name = "cboTelratixAreaType";
            this.cboTelratixAreaType.Size = new System.Drawing.Size(187, 21);
            this.cboTelratixAreaType.TabIndex = 7;
            // 
            // lblTelratixAreaType
            // 
            this.lblTelratixAreaType.AutoSize = true;
            this.lblTelratixAreaType.Location = new System.Drawing.Point(73, 145);
            this.lblTelratixAreaType.Name = "lblTelratixAreaType";
            this.lblTelratixAreaType.Size = new System.Drawing.Size(56, 13);
            this.lblTelratixAreaType.TabIndex = 6;
            this.lblTelratixAreaType.Text = "Area Type";
            // 
            // txtTelratixAreaname
            // 
            this.txtTelratixAreaname.Location = new System.Drawing.Point(200, 104);
            this.txtTelratixAreaname.Name = "txtTelratixAreaname";
            this.txtTelratixAreaname.Size = new System.Drawing.Size(187, 20);
            this.txtTelratixAreaname.TabIndex = 5;
            // 
            // lblTelratixAreaName
            // 
            this.lblTelratixAreaName.AutoSize = true;
            this.lblTelratixAreaName.Location = new System.Drawing.Point(73, 107);
            this.lblTelratixAreaName.Name = "lblTelratixAreaName";
            this.lblTelratixAreaName.Size = new System.Drawing.Size(60, 13);
            this.lblTelratixAreaName.TabIndex = 4;
            this.lblTelratixAreaName.Text = "Area Name";
            // 
            // numTelratixAreaNo
            // 
            this.numTelratixAreaNo.Location = new System.Drawing.Point(200, 61);
            this.numTelratixAreaNo.Name = "numTelratixAreaNo";
            this.numTelratixAreaNo.Size = new System.Drawing.Size(120, 20);
            this.numTelratixAreaNo.TabIndex = 3;
            // 
            // lblTelratixArea
            // 
            this.lblTelratixArea.AutoSize = true;
            this.lblTelratixArea.Location = new System.Drawing.Point(73, 63);
            this.lblTelratixArea.Name = "lblTelratixArea";
            this.lblTelratixArea.Size = new System.Drawing.Size(46, 13);
            this.lblTelratixArea.TabIndex = 2;
            this.lblTelratixArea.Text = "Area No";
            // 
            // cboTelratixAreaPanel
            // 
            this.cboTelratixAreaPanel.FormattingEnabled = true;
            this.cboTelratixAreaPanel.Location = new System.Drawing.Point(200, 17);
            this.cboTelratixAreaPanel.Name = "cboTelratixAreaPanel";
            this.cboTelratixAreaPanel.Size = new System.Drawing.Size(187, 21);
            this.cboTelratixAreaPanel.TabIndex = 1;
            // 
            // lblTelratixAreaPanel
            // 
            this.lblTelratixAreaPanel.AutoSize = true;
            this.lblTelratixAreaPanel.Location = new System.Drawing.Point(73, 20);
            this.lblTelratixAreaPanel.Name = "lblTelratixAreaPanel";
            this.lblTelratixAreaPanel.Size = new System.Drawing.Size(74, 13);
            this.lblTelratixAreaPanel.TabIndex = 0;
            this.lblTelratixAreaPanel.Text = "TELRATIX Panel";
            // 
            // tpTELRATIXZoneEdit
            // 
            this.tpTELRATIXZoneEdit.Controls.Add(this.numZoneAreano);
            this.tpTELRATIXZoneEdit.Controls.Add(this.lblZoneAreano);
            this.tpTELRATIXZoneEdit.Controls.Add(this.chkTelratixZoneConfigured);
            this.tpTELRATIXZoneEdit.Controls.Add(this.txtTelratixZoneName);
            this.tpTELRATIXZoneEdit.Controls.Add(this.label165);
            this.tpTELRATIXZoneEdit.Controls.Add(this.numTelratixZoneNo);
            this.tpTELRATIXZoneEdit.Controls.Add(this.lblZoneNo);
            this.tpTELRATIXZoneEdit.Controls.Add(this.cboTelratixZonePanel);
            this.tpTELRATIXZoneEdit.Controls.Add(this.label168);
            this.tpTELRATIXZoneEdit.Location = new System.Drawing.Point(4, 22);
            this.tpTELRATIXZoneEdit.Name = "tpTELRATIXZoneEdit";
            this.tpTELRATIXZoneEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tpTELRATIXZoneEdit.Size = new System.Drawing.Size(735, 362);
            this.tpTELRATIXZoneEdit.TabIndex = 56;
            this.tpTELRATIXZoneEdit.Text = "TELRATIX Zone Edit";
            this.tpTELRATIXZoneEdit.UseVisualStyleBackColor = true;
            // 
            // numZoneAreano
            // 
            this.numZoneAreano.Location = new System.Drawing.Point(195, 108);
            this.numZoneAreano.Name = "numZoneAreano";
            this.numZoneAreano.Size = new System.Drawing.Size(120, 20);
            this.numZoneAreano.TabIndex = 19;
            // 
            // lblZoneAreano
            // 
            this.lblZoneAreano.AutoSize = true;
            this.lblZoneAreano.Location = new System.Drawing.Point(68, 110);
            this.lblZoneAreano.Name = "lblZoneAreano";
            this.lblZoneAreano.Size = new System.Drawing.Size(46, 13);
            this.lblZoneAreano.TabIndex = 18;
            this.lblZoneAreano.Text = "Area No";
            // 
            // chkTelratixZoneConfigured
            // 
            this.chkTelratixZoneConfigured.AutoSize = true;
            this.chkTelratixZoneConfigured.Location = new System.Drawing.Point(335, 70);
            this.chkTelratixZoneConfigured.Name = "chkTelratixZoneConfigured";
            this.chkTelratixZoneConfigured.Size = new System.Drawing.Size(77, 17);
            this.chkTelratixZoneConfigured.TabIndex = 17;
            this.chkTelratixZoneConfigured.Text = "Configured";
            this.chkTelratixZoneConfigured.UseVisualStyleBackColor = true;
            // 
            // txtTelratixZoneName
            // 
            this.txtTelratixZoneName.Location = new System.Drawing.Point(195, 143);
            this.txtTelratixZoneName.Name = "txtTelratixZoneName";
            this.txtTelratixZoneName.Size = new System.Drawing.Size(187, 20);
            this.txtTelratixZoneName.TabIndex = 16;
            // 
            // label165
            // 
            this.label165.AutoSize = true;
            this.label165.Location = new System.Drawing.Point(68, 146);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(63, 13);
            this.label165.TabIndex = 15;
            this.label165.Text = "Zone Name";
            // 
            // numTelratixZoneNo
            // 
            this.numTelratixZoneNo.Location = new System.Drawing.Point(195, 69);
            this.numTelratixZoneNo.Name = "numTelratixZoneNo";
            this.numTelratixZoneNo.Size = new System.Drawing.Size(120, 20);
            this.numTelratixZoneNo.TabIndex = 14;
            // 
            // lblZoneNo
            // 
            this.lblZoneNo.AutoSize = true;
            this.lblZoneNo.Location = new System.Drawing.Point(68, 71);
            this.lblZoneNo.Name = "lblZoneNo";
            this.lblZoneNo.Size = new System.Drawing.Size(49, 13);
            this.lblZoneNo.TabIndex = 13;
            this.lblZoneNo.Text = "Zone No";
            // 
            // cboTelratixZonePanel
            // 
            this.cboTelratixZonePanel.FormattingEnabled = true;
            this.cboTelratixZonePanel.Location = new System.Drawing.Point(195, 25);
            this.cboTelratixZonePanel.Name = "cboTelratixZonePanel";
            this.cboTelratixZonePanel.Size = new System.Drawing.Size(187, 21);
            this.cboTelratixZonePanel.TabIndex = 12;
            // 
            // label168
            // 
            this.label168.AutoSize = true;
            this.label168.Location = new System.Drawing.Point(68, 28);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(74, 13);
            this.label168.TabIndex = 11;
            this.label168.Text = "TELRATIX Panel";
            // 
            // tpTELRATIXRelayEdit
            // 
            this.tpTELRATIXRelayEdit.Controls.Add(this.chkTelratixRelayConfigured);
            this.tpTELRATIXRelayEdit.Controls.Add(this.txtTelratixRelayName);
            this.tpTELRATIXRelayEdit.Controls.Add(this.label166);
            this.tpTELRATIXRelayEdit.Controls.Add(this.numTelratixRealyNo);
            this.tpTELRATIXRelayEdit.Controls.Add(this.lblTelratixRelayNo);
            this.tpTELRATIXRelayEdit.Controls.Add(this.cboTelratixRelayPanel);
            this.tpTELRATIXRelayEdit.Controls.Add(this.label170);
            this.tpTELRATIXRelayEdit.Location = new System.Drawing.Point(4, 22);
            this.tpTELRATIXRelayEdit.Name = "tpTELRATIXRelayEdit";
            this.tpTELRATIXRelayEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tpTELRATIXRelayEdit.Size = new System.Drawing.Size(735, 362);
            this.tpTELRATIXRelayEdit.TabIndex = 57;
            this.tpTELRATIXRelayEdit.Text = "TELRATIX Relay Edit";
            this.tpTELRATIXRelayEdit.UseVisualStyleBackColor = true;
            // 
            // chkTelratixRelayConfigured
            // 
            this.chkTelratixRelayConfigured.AutoSize = true;
            this.chkTelratixRelayConfigured.Location = new System.Drawing.Point(350, 90);
            this.chkTelratixRelayConfigured.Name = "chkTelratixRelayConfigured";
            this.chkTelratixRelayConfigured.Size = new System.Drawing.Size(77, 17);
            this.chkTelratixRelayConfigured.TabIndex = 24;
            this.chkTelratixRelayConfigured.Text = "Configured";
            this.chkTelratixRelayConfigured.UseVisualStyleBackColor = true;
            // 
            // txtTelratixRelayName
            // 
            this.txtTelratixRelayName.Location = new System.Drawing.Point(210, 128);
            this.txtTelratixRelayName.Name = "txtTelratixRelayName";
            this.txtTelratixRelayName.Size = new System.Drawing.Size(187, 20);
            this.txtTelratixRelayName.TabIndex = 23;
            // 
            // label166
            // 
            this.label166.AutoSize = true;
            this.label166.Location = new System.Drawing.Point(83, 131);
            this.label166.Name = "label166";
            this.label166.Size = new System.Drawing.Size(65, 13);
            this.label166.TabIndex = 22;
            this.label166.Text = "Relay Name";
            // 
            // numTelratixRealyNo
            // 
            this.numTelratixRealyNo.Location = new System.Drawing.Point(210, 89);
            this.numTelratixRealyNo.Name = "numTelratixRealyNo";
            this.numTelratixRealyNo.Size = new System.Drawing.Size(120, 20);
            this.numTelratixRealyNo.TabIndex = 21;
            // 
            // lblTelratixRelayNo
            // 
            this.lblTelratixRelayNo.AutoSize = true;
            this.lblTelratixRelayNo.Location = new System.Drawing.Point(83, 91);
            this.lblTelratixRelayNo.Name = "lblTelratixRelayNo";
            this.lblTelratixRelayNo.Size = new System.Drawing.Size(51, 13);
            this.lblTelratixRelayNo.TabIndex = 20;
            this.lblTelratixRelayNo.Text = "Relay No";
            // 
            // cboTelratixRelayPanel
            // 
            this.cboTelratixRelayPanel.FormattingEnabled = true;
            this.cboTelratixRelayPanel.Location = new System.Drawing.Point(210, 45);
            this.cboTelratixRelayPanel.Name = "cboTelratixRelayPanel";
            this.cboTelratixRelayPanel.Size = new System.Drawing.Size(187, 21);
            this.cboTelratixRelayPanel.TabIndex = 19;
            // 
            // label170
            // 
            this.label170.AutoSize = true;
            this.label170.Location = new System.Drawing.Point(83, 48);
            this.label170.Name = "label170";
            this.label170.Size = new System.Drawing.Size(74, 13);
            this.label170.TabIndex = 18;
            this.label170.Text = "TELRATIX Panel";
            // 
            // tpScheduleChangesConfig
            // 
            this.tpScheduleChangesConfig.Controls.Add(this.txtSchedChangesDescription);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangesDescription);
            this.tpScheduleChangesConfig.Controls.Add(this.lblPrevScheduleChanges);
            this.tpScheduleChangesConfig.Controls.Add(this.cboPrevScheduleChanges);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangesPanel);
            this.tpScheduleChangesConfig.Controls.Add(this.cboSchedChangesPanel);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangesField);
            this.tpScheduleChangesConfig.Controls.Add(this.cboSchedChangesField);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangeSchedules);
            this.tpScheduleChangesConfig.Controls.Add(this.cboSchedChangeSchedules);
            this.tpScheduleChangesConfig.Controls.Add(this.dtpSchedChangesDateTo);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangesDateTo);
            this.tpScheduleChangesConfig.Controls.Add(this.dtpSchedChangesDateFrom);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangesDateFrom);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangeDevices);
            this.tpScheduleChangesConfig.Controls.Add(this.cboSchedChangeDevices);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangeDeviceType);
            this.tpScheduleChangesConfig.Controls.Add(this.cboSchedChangeDeviceType);
            this.tpScheduleChangesConfig.Controls.Add(this.lblSchedChangeOperation);
            this.tpScheduleChangesConfig.Controls.Add(this.cboSchedChangeOperation);
            this.tpScheduleChangesConfig.Location = new System.Drawing.Point(4, 22);
            this.tpScheduleChangesConfig.Name = "tpScheduleChangesConfig";
            this.tpScheduleChangesConfig.Size = new System.Drawing.Size(735, 362);
            this.tpScheduleChangesConfig.TabIndex = 58;
            this.tpScheduleChangesConfig.Text = "Schedule Changes Config";
            this.tpScheduleChangesConfig.UseVisualStyleBackColor = true;
            // 
            // txtSchedChangesDescription
            // 
            this.txtSchedChangesDescription.Location = new System.Drawing.Point(227, 55);
            this.txtSchedChangesDescription.Name = "txtSchedChangesDescription";
            this.txtSchedChangesDescription.Size = new System.Drawing.Size(317, 20);
            this.txtSchedChangesDescription.TabIndex = 219;
            // 
            // lblSchedChangesDescription
            // 
            this.lblSchedChangesDescription.AutoSize = true;
            this.lblSchedChangesDescription.Location = new System.Drawing.Point(71, 58);
            this.lblSchedChangesDescription.Name = "lblSchedChangesDescription";
            this.lblSchedChangesDescription.Size = new System.Drawing.Size(88, 13);
            this.lblSchedChangesDescription.TabIndex = 218;
            this.lblSchedChangesDescription.Text = "New Description:";
            // 
            // lblPrevScheduleChanges
            // 
            this.lblPrevScheduleChanges.AutoSize = true;
            this.lblPrevScheduleChanges.Location = new System.Drawing.Point(71, 31);
            this.lblPrevScheduleChanges.Name = "lblPrevScheduleChanges";
            this.lblPrevScheduleChanges.Size = new System.Drawing.Size(125, 13);
            this.lblPrevScheduleChanges.TabIndex = 217;
            this.lblPrevScheduleChanges.Text = "Prev Schedule Changes:";
            // 
            // cboPrevScheduleChanges
            // 
            this.cboPrevScheduleChanges.FormattingEnabled = true;
            this.cboPrevScheduleChanges.Location = new System.Drawing.Point(227, 28);
            this.cboPrevScheduleChanges.Name = "cboPrevScheduleChanges";
            this.cboPrevScheduleChanges.Size = new System.Drawing.Size(317, 21);
            this.cboPrevScheduleChanges.TabIndex = 216;
            // 
            // lblSchedChangesPanel
            // 
            this.lblSchedChangesPanel.AutoSize = true;
            this.lblSchedChangesPanel.Location = new System.Drawing.Point(71, 86);
            this.lblSchedChangesPanel.Name = "lblSchedChangesPanel";
            this.lblSchedChangesPanel.Size = new System.Drawing.Size(37, 13);
            this.lblSchedChangesPanel.TabIndex = 215;
            this.lblSchedChangesPanel.Text = "Panel:";
            // 
            // cboSchedChangesPanel
            // 
            this.cboSchedChangesPanel.FormattingEnabled = true;
            this.cboSchedChangesPanel.Items.AddRange(new object[] {
            "Reader",
            "Input",
            "Relay",
            "Link"});
            this.cboSchedChangesPanel.Location = new System.Drawing.Point(227, 83);
            this.cboSchedChangesPanel.Name = "cboSchedChangesPanel";
            this.cboSchedChangesPanel.Size = new System.Drawing.Size(317, 21);
            this.cboSchedChangesPanel.TabIndex = 214;
            this.cboSchedChangesPanel.SelectedIndexChanged += new System.EventHandler(this.cboSchedChangesPanel_SelectedIndexChanged);
            // 
            // lblSchedChangesField
            // 
            this.lblSchedChangesField.AutoSize = true;
            this.lblSchedChangesField.Location = new System.Drawing.Point(71, 167);
            this.lblSchedChangesField.Name = "lblSchedChangesField";
            this.lblSchedChangesField.Size = new System.Drawing.Size(32, 13);
            this.lblSchedChangesField.TabIndex = 213;
            this.lblSchedChangesField.Text = "Field:";
            // 
            // cboSchedChangesField
            // 
            this.cboSchedChangesField.FormattingEnabled = true;
            this.cboSchedChangesField.Location = new System.Drawing.Point(227, 164);
            this.cboSchedChangesField.Name = "cboSchedChangesField";
            this.cboSchedChangesField.Size = new System.Drawing.Size(317, 21);
            this.cboSchedChangesField.TabIndex = 212;
            // 
            // lblSchedChangeSchedules
            // 
            this.lblSchedChangeSchedules.AutoSize = true;
            this.lblSchedChangeSchedules.Location = new System.Drawing.Point(71, 194);
            this.lblSchedChangeSchedules.Name = "lblSchedChangeSchedules";
            this.lblSchedChangeSchedules.Size = new System.Drawing.Size(60, 13);
            this.lblSchedChangeSchedules.TabIndex = 211;
            this.lblSchedChangeSchedules.Text = "Schedules:";
            // 
            // cboSchedChangeSchedules
            // 
            this.cboSchedChangeSchedules.FormattingEnabled = true;
            this.cboSchedChangeSchedules.Location = new System.Drawing.Point(227, 191);
            this.cboSchedChangeSchedules.Name = "cboSchedChangeSchedules";
            this.cboSchedChangeSchedules.Size = new System.Drawing.Size(317, 21);
            this.cboSchedChangeSchedules.TabIndex = 210;
            // 
            // dtpSchedChangesDateTo
            // 
            this.dtpSchedChangesDateTo.CustomFormat = "MM/dd/yyyy hh tt";
            this.dtpSchedChangesDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSchedChangesDateTo.Location = new System.Drawing.Point(227, 244);
            this.dtpSchedChangesDateTo.Name = "dtpSchedChangesDateTo";
            this.dtpSchedChangesDateTo.Size = new System.Drawing.Size(136, 20);
            this.dtpSchedChangesDateTo.TabIndex = 209;
            // 
            // lblSchedChangesDateTo
            // 
            this.lblSchedChangesDateTo.AutoSize = true;
            this.lblSchedChangesDateTo.Location = new System.Drawing.Point(71, 250);
            this.lblSchedChangesDateTo.Name = "lblSchedChangesDateTo";
            this.lblSchedChangesDateTo.Size = new System.Drawing.Size(49, 13);
            this.lblSchedChangesDateTo.TabIndex = 208;
            this.lblSchedChangesDateTo.Text = "Date To:";
            // 
            // dtpSchedChangesDateFrom
            // 
            this.dtpSchedChangesDateFrom.CustomFormat = "MM/dd/yyyy hh tt";
            this.dtpSchedChangesDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSchedChangesDateFrom.Location = new System.Drawing.Point(227, 218);
            this.dtpSchedChangesDateFrom.Name = "dtpSchedChangesDateFrom";
            this.dtpSchedChangesDateFrom.Size = new System.Drawing.Size(136, 20);
            this.dtpSchedChangesDateFrom.TabIndex = 209;
            // 
            // lblSchedChangesDateFrom
            // 
            this.lblSchedChangesDateFrom.AutoSize = true;
            this.lblSchedChangesDateFrom.Location = new System.Drawing.Point(71, 224);
            this.lblSchedChangesDateFrom.Name = "lblSchedChangesDateFrom";
            this.lblSchedChangesDateFrom.Size = new System.Drawing.Size(59, 13);
            this.lblSchedChangesDateFrom.TabIndex = 208;
            this.lblSchedChangesDateFrom.Text = "Date From:";
            // 
            // lblSchedChangeDevices
            // 
            this.lblSchedChangeDevices.AutoSize = true;
            this.lblSchedChangeDevices.Location = new System.Drawing.Point(71, 140);
            this.lblSchedChangeDevices.Name = "lblSchedChangeDevices";
            this.lblSchedChangeDevices.Size = new System.Drawing.Size(49, 13);
            this.lblSchedChangeDevices.TabIndex = 207;
            this.lblSchedChangeDevices.Text = "Devices:";
            // 
            // cboSchedChangeDevices
            // 
            this.cboSchedChangeDevices.FormattingEnabled = true;
            this.cboSchedChangeDevices.Location = new System.Drawing.Point(227, 137);
            this.cboSchedChangeDevices.Name = "cboSchedChangeDevices";
            this.cboSchedChangeDevices.Size = new System.Drawing.Size(317, 21);
            this.cboSchedChangeDevices.TabIndex = 206;
            // 
            // lblSchedChangeDeviceType
            // 
            this.lblSchedChangeDeviceType.AutoSize = true;
            this.lblSchedChangeDeviceType.Location = new System.Drawing.Point(71, 113);
            this.lblSchedChangeDeviceType.Name = "lblSchedChangeDeviceType";
            this.lblSchedChangeDeviceType.Size = new System.Drawing.Size(71, 13);
            this.lblSchedChangeDeviceType.TabIndex = 205;
            this.lblSchedChangeDeviceType.Text = "Device Type:";
            // 
            // cboSchedChangeDeviceType
            // 
            this.cboSchedChangeDeviceType.FormattingEnabled = true;
            this.cboSchedChangeDeviceType.Items.AddRange(new object[] {
            "Reader",
            "Input",
            "Relay",
            "Link"});
            this.cboSchedChangeDeviceType.Location = new System.Drawing.Point(227, 110);
            this.cboSchedChangeDeviceType.Name = "cboSchedChangeDeviceType";
            this.cboSchedChangeDeviceType.Size = new System.Drawing.Size(317, 21);
            this.cboSchedChangeDeviceType.TabIndex = 204;
            this.cboSchedChangeDeviceType.SelectedIndexChanged += new System.EventHandler(this.cboSchedChangesPanel_SelectedIndexChanged);
            // 
            // lblSchedChangeOperation
            // 
            this.lblSchedChangeOperation.AutoSize = true;
            this.lblSchedChangeOperation.Location = new System.Drawing.Point(71, 301);
            this.lblSchedChangeOperation.Name = "lblSchedChangeOperation";
            this.lblSchedChangeOperation.Size = new System.Drawing.Size(56, 13);
            this.lblSchedChangeOperation.TabIndex = 203;
            this.lblSchedChangeOperation.Text = "Operation:";
            // 
            // cboSchedChangeOperation
            // 
            this.cboSchedChangeOperation.FormattingEnabled = true;
            this.cboSchedChangeOperation.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
            this.cboSchedChangeOperation.Location = new System.Drawing.Point(227, 298);
            this.cboSchedChangeOperation.Name = "cboSchedChangeOperation";
            this.cboSchedChangeOperation.Size = new System.Drawing.Size(317, 21);
            this.cboSchedChangeOperation.TabIndex = 202;
            // 
            // tpFacilityMapPoint
            // 
            this.tpFacilityMapPoint.Controls.Add(this.txtMapPointY);
            this.tpFacilityMapPoint.Controls.Add(this.txtMapPointX);
            this.tpFacilityMapPoint.Controls.Add(this.cboFacilityMapOperation);
            this.tpFacilityMapPoint.Controls.Add(this.lblFacilityMapOperation);
            this.tpFacilityMapPoint.Controls.Add(this.lblFacilityMapPointY);
            this.tpFacilityMapPoint.Controls.Add(this.lblFacilityMapPointX);
            this.tpFacilityMapPoint.Controls.Add(this.numFacilityDeviceNo);
            this.tpFacilityMapPoint.Controls.Add(this.lblFacilityMapDeviceNo);
            this.tpFacilityMapPoint.Controls.Add(this.cboFacilityMapDeviceType);
            this.tpFacilityMapPoint.Controls.Add(this.lblFacilityMapDevType);
            this.tpFacilityMapPoint.Controls.Add(this.cboFacilityMapPanel);
            this.tpFacilityMapPoint.Controls.Add(this.lblFacilityMapPanel);
            this.tpFacilityMapPoint.Controls.Add(this.cboConfigFacilityMap);
            this.tpFacilityMapPoint.Controls.Add(this.lblConfigFacilityMap);
            this.tpFacilityMapPoint.Location = new System.Drawing.Point(4, 22);
            this.tpFacilityMapPoint.Name = "tpFacilityMapPoint";
            this.tpFacilityMapPoint.Padding = new System.Windows.Forms.Padding(3);
            this.tpFacilityMapPoint.Size = new System.Drawing.Size(735, 362);
            this.tpFacilityMapPoint.TabIndex = 59;
            this.tpFacilityMapPoint.Text = "Facility Map Point";
            this.tpFacilityMapPoint.UseVisualStyleBackColor = true;
            // 
            // txtMapPointY
            // 
            this.txtMapPointY.Location = new System.Drawing.Point(160, 226);
            this.txtMapPointY.Name = "txtMapPointY";
            this.txtMapPointY.Size = new System.Drawing.Size(120, 20);
            this.txtMapPointY.TabIndex = 29;
            // 
            // txtMapPointX
            // 
            this.txtMapPointX.Location = new System.Drawing.Point(160, 183);
            this.txtMapPointX.Name = "txtMapPointX";
            this.txtMapPointX.Size = new System.Drawing.Size(120, 20);
            this.txtMapPointX.TabIndex = 28;
            // 
            // cboFacilityMapOperation
            // 
            this.cboFacilityMapOperation.FormattingEnabled = true;
            this.cboFacilityMapOperation.Items.AddRange(new object[] {
            "Insert Map Point",
            "Delete Map Point",
            "Update Map Point"});
            this.cboFacilityMapOperation.Location = new System.Drawing.Point(160, 267);
            this.cboFacilityMapOperation.Name = "cboFacilityMapOperation";
            this.cboFacilityMapOperation.Size = new System.Drawing.Size(219, 21);
            this.cboFacilityMapOperation.TabIndex = 27;
            // 
            // lblFacilityMapOperation
            // 
            this.lblFacilityMapOperation.AutoSize = true;
            this.lblFacilityMapOperation.Location = new System.Drawing.Point(74, 270);
            this.lblFacilityMapOperation.Name = "lblFacilityMapOperation";
            this.lblFacilityMapOperation.Size = new System.Drawing.Size(53, 13);
            this.lblFacilityMapOperation.TabIndex = 26;
            this.lblFacilityMapOperation.Text = "Operation";
            // 
            // lblFacilityMapPointY
            // 
            this.lblFacilityMapPointY.AutoSize = true;
            this.lblFacilityMapPointY.Location = new System.Drawing.Point(74, 229);
            this.lblFacilityMapPointY.Name = "lblFacilityMapPointY";
            this.lblFacilityMapPointY.Size = new System.Drawing.Size(62, 13);
            this.lblFacilityMapPointY.TabIndex = 23;
            this.lblFacilityMapPointY.Text = "Map PointY";
            // 
            // lblFacilityMapPointX
            // 
            this.lblFacilityMapPointX.AutoSize = true;
            this.lblFacilityMapPointX.Location = new System.Drawing.Point(74, 186);
            this.lblFacilityMapPointX.Name = "lblFacilityMapPointX";
            this.lblFacilityMapPointX.Size = new System.Drawing.Size(62, 13);
            this.lblFacilityMapPointX.TabIndex = 22;
            this.lblFacilityMapPointX.Text = "Map PointX";
            // 
            // numFacilityDeviceNo
            // 
            this.numFacilityDeviceNo.Location = new System.Drawing.Point(160, 145);
            this.numFacilityDeviceNo.Name = "numFacilityDeviceNo";
            this.numFacilityDeviceNo.Size = new System.Drawing.Size(120, 20);
            this.numFacilityDeviceNo.TabIndex = 21;
            // 
            // lblFacilityMapDeviceNo
            // 
            this.lblFacilityMapDeviceNo.AutoSize = true;
            this.lblFacilityMapDeviceNo.Location = new System.Drawing.Point(74, 147);
            this.lblFacilityMapDeviceNo.Name = "lblFacilityMapDeviceNo";
            this.lblFacilityMapDeviceNo.Size = new System.Drawing.Size(58, 13);
            this.lblFacilityMapDeviceNo.TabIndex = 20;
            this.lblFacilityMapDeviceNo.Text = "Device No";
            // 
            // cboFacilityMapDeviceType
            // 
            this.cboFacilityMapDeviceType.FormattingEnabled = true;
            this.cboFacilityMapDeviceType.Location = new System.Drawing.Point(160, 106);
            this.cboFacilityMapDeviceType.Name = "cboFacilityMapDeviceType";
            this.cboFacilityMapDeviceType.Size = new System.Drawing.Size(219, 21);
            this.cboFacilityMapDeviceType.TabIndex = 19;
            // 
            // lblFacilityMapDevType
            // 
            this.lblFacilityMapDevType.AutoSize = true;
            this.lblFacilityMapDevType.Location = new System.Drawing.Point(74, 109);
            this.lblFacilityMapDevType.Name = "lblFacilityMapDevType";
            this.lblFacilityMapDevType.Size = new System.Drawing.Size(68, 13);
            this.lblFacilityMapDevType.TabIndex = 18;
            this.lblFacilityMapDevType.Text = "Device Type";
            // 
            // cboFacilityMapPanel
            // 
            this.cboFacilityMapPanel.FormattingEnabled = true;
            this.cboFacilityMapPanel.Location = new System.Drawing.Point(160, 68);
            this.cboFacilityMapPanel.Name = "cboFacilityMapPanel";
            this.cboFacilityMapPanel.Size = new System.Drawing.Size(219, 21);
            this.cboFacilityMapPanel.TabIndex = 17;
            // 
            // lblFacilityMapPanel
            // 
            this.lblFacilityMapPanel.AutoSize = true;
            this.lblFacilityMapPanel.Location = new System.Drawing.Point(74, 71);
            this.lblFacilityMapPanel.Name = "lblFacilityMapPanel";
            this.lblFacilityMapPanel.Size = new System.Drawing.Size(34, 13);
            this.lblFacilityMapPanel.TabIndex = 16;
            this.lblFacilityMapPanel.Text = "Panel";
            // 
            // cboConfigFacilityMap
            // 
            this.cboConfigFacilityMap.FormattingEnabled = true;
            this.cboConfigFacilityMap.Location = new System.Drawing.Point(160, 30);
            this.cboConfigFacilityMap.Name = "cboConfigFacilityMap";
            this.cboConfigFacilityMap.Size = new System.Drawing.Size(219, 21);
            this.cboConfigFacilityMap.TabIndex = 15;
            // 
            // lblConfigFacilityMap
            // 
            this.lblConfigFacilityMap.AutoSize = true;
            this.lblConfigFacilityMap.Location = new System.Drawing.Point(74, 33);
            this.lblConfigFacilityMap.Name = "lblConfigFacilityMap";
            this.lblConfigFacilityMap.Size = new System.Drawing.Size(63, 13);
            this.lblConfigFacilityMap.TabIndex = 14;
            this.lblConfigFacilityMap.Text = "Facility Map";
            // 
            // tpShuntGroupConfig
            // 
            this.tpShuntGroupConfig.Controls.Add(this.txtShuntGroupsNewDescription);
            this.tpShuntGroupConfig.Controls.Add(this.lblShuntGroupsNewDescription);
            this.tpShuntGroupConfig.Controls.Add(this.lblPrevShuntGroups);
            this.tpShuntGroupConfig.Controls.Add(this.cboPrevShuntGroups);
            this.tpShuntGroupConfig.Controls.Add(this.lblShuntGroupOperation);
            this.tpShuntGroupConfig.Controls.Add(this.cboShuntGroupConfiguration);
            this.tpShuntGroupConfig.Controls.Add(this.lblShuntGroupInputs);
            this.tpShuntGroupConfig.Controls.Add(this.chkListBoxShuntGroupInputs);
            this.tpShuntGroupConfig.Location = new System.Drawing.Point(4, 22);
            this.tpShuntGroupConfig.Name = "tpShuntGroupConfig";
            this.tpShuntGroupConfig.Size = new System.Drawing.Size(735, 362);
            this.tpShuntGroupConfig.TabIndex = 60;
            this.tpShuntGroupConfig.Text = "Shunt Group Config";
            this.tpShuntGroupConfig.UseVisualStyleBackColor = true;
            // 
            // txtShuntGroupsNewDescription
            // 
            this.txtShuntGroupsNewDescription.Location = new System.Drawing.Point(168, 55);
            this.txtShuntGroupsNewDescription.Name = "txtShuntGroupsNewDescription";
            this.txtShuntGroupsNewDescription.Size = new System.Drawing.Size(317, 20);
            this.txtShuntGroupsNewDescription.TabIndex = 223;
            // 
            // lblShuntGroupsNewDescription
            // 
            this.lblShuntGroupsNewDescription.AutoSize = true;
            this.lblShuntGroupsNewDescription.Location = new System.Drawing.Point(34, 58);
            this.lblShuntGroupsNewDescription.Name = "lblShuntGroupsNewDescription";
            this.lblShuntGroupsNewDescription.Size = new System.Drawing.Size(88, 13);
            this.lblShuntGroupsNewDescription.TabIndex = 222;
            this.lblShuntGroupsNewDescription.Text = "New Description:";
            // 
            // lblPrevShuntGroups
            // 
            this.lblPrevShuntGroups.AutoSize = true;
            this.lblPrevShuntGroups.Location = new System.Drawing.Point(34, 31);
            this.lblPrevShuntGroups.Name = "lblPrevShuntGroups";
            this.lblPrevShuntGroups.Size = new System.Drawing.Size(100, 13);
            this.lblPrevShuntGroups.TabIndex = 221;
            this.lblPrevShuntGroups.Text = "Prev Shunt Groups:";
            // 
            // cboPrevShuntGroups
            // 
            this.cboPrevShuntGroups.FormattingEnabled = true;
            this.cboPrevShuntGroups.Location = new System.Drawing.Point(168, 28);
            this.cboPrevShuntGroups.Name = "cboPrevShuntGroups";
            this.cboPrevShuntGroups.Size = new System.Drawing.Size(317, 21);
            this.cboPrevShuntGroups.TabIndex = 220;
            // 
            // lblShuntGroupOperation
            // 
            this.lblShuntGroupOperation.AutoSize = true;
            this.lblShuntGroupOperation.Location = new System.Drawing.Point(34, 314);
            this.lblShuntGroupOperation.Name = "lblShuntGroupOperation";
            this.lblShuntGroupOperation.Size = new System.Drawing.Size(56, 13);
            this.lblShuntGroupOperation.TabIndex = 11;
            this.lblShuntGroupOperation.Text = "Operation:";
            // 
            // cboShuntGroupConfiguration
            // 
            this.cboShuntGroupConfiguration.FormattingEnabled = true;
            this.cboShuntGroupConfiguration.Items.AddRange(new object[] {
            "Insert",
            "Delete",
            "Update"});
            this.cboShuntGroupConfiguration.Location = new System.Drawing.Point(168, 311);
            this.cboShuntGroupConfiguration.Name = "cboShuntGroupConfiguration";
            this.cboShuntGroupConfiguration.Size = new System.Drawing.Size(305, 21);
            this.cboShuntGroupConfiguration.TabIndex = 10;
            // 
            // lblShuntGroupInputs
            // 
            this.lblShuntGroupInputs.AutoSize = true;
            this.lblShuntGroupInputs.Location = new System.Drawing.Point(34, 83);
            this.lblShuntGroupInputs.Name = "lblShuntGroupInputs";
            this.lblShuntGroupInputs.Size = new System.Drawing.Size(42, 13);
            this.lblShuntGroupInputs.TabIndex = 9;
            this.lblShuntGroupInputs.Text = "Relays:";
            // 
            // chkListBoxShuntGroupInputs
            // 
            this.chkListBoxShuntGroupInputs.FormattingEnabled = true;
            this.chkListBoxShuntGroupInputs.Location = new System.Drawing.Point(168, 83);
            this.chkListBoxShuntGroupInputs.MultiColumn = true;
            this.chkListBoxShuntGroupInputs.Name = "chkListBoxShuntGroupInputs";
            this.chkListBoxShuntGroupInputs.Size = new System.Drawing.Size(528, 214);
            this.chkListBoxShuntGroupInputs.TabIndex = 8;
        }
    }
}
