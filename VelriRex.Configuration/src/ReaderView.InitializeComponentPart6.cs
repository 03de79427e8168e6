/*
 * Sets up the reader view's remaining option checkboxes, nested top-docked panels and spin
 * editors, then ends initialization and resumes layout for the form's containers.
 */
namespace VelriRex.Configuration
{
    public partial class ReaderView
    {
        /// <summary>
        /// The EndInit and ResumeLayout calls here close their matching BeginInit and SuspendLayout
        /// calls, so this must run after them.
        /// </summary>
        private void InitializeComponentPart6()
        {
            Infragistics.Win.Appearance appearance331 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance332 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance333 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance334 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance335 = new Infragistics.Win.Appearance();
            this.chkEscortEnabled.Name = "chkEscortEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEscortEnabled, "Escort Enabled");
            this.chkEscortEnabled.Size = new System.Drawing.Size(340, 20);
            this.chkEscortEnabled.TabIndex = 21;
            this.chkEscortEnabled.Text = "Escort Enabled";
            this.chkEscortEnabled.CheckedChanged += new System.EventHandler(this.chkEscortEnabled_CheckedChanged);
            // 
            // chkDisableArchitectBtn
            // 
            this.chkDisableArchitectBtn.BackColor = System.Drawing.Color.Transparent;
            this.chkDisableArchitectBtn.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDisableArchitectBtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDisableArchitectBtn.Location = new System.Drawing.Point(0, 0);
            this.chkDisableArchitectBtn.Name = "chkDisableArchitectBtn";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDisableArchitectBtn, "Disable Architect Button");
            this.chkDisableArchitectBtn.Size = new System.Drawing.Size(340, 20);
            this.chkDisableArchitectBtn.TabIndex = 21;
            this.chkDisableArchitectBtn.Text = "Disable Architect Button";
            // 
            // chkBadgeUseController
            // 
            this.chkBadgeUseController.BackColor = System.Drawing.Color.Transparent;
            this.chkBadgeUseController.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkBadgeUseController.Location = new System.Drawing.Point(462, 133);
            this.chkBadgeUseController.Name = "chkBadgeUseController";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBadgeUseController, "Badge Use Limit Controller");
            this.chkBadgeUseController.Size = new System.Drawing.Size(340, 20);
            this.chkBadgeUseController.TabIndex = 18;
            this.chkBadgeUseController.Text = "Badge Use Limit Controller";
            // 
            // pnlGen2
            // 
            this.pnlGen2.AutoSize = true;
            this.pnlGen2.Controls.Add(this.pnlDoubleTap);
            this.pnlGen2.Controls.Add(this.pnlSound);
            this.pnlGen2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGen2.Location = new System.Drawing.Point(0, 19);
            this.pnlGen2.Name = "pnlGen2";
            this.pnlGen2.Size = new System.Drawing.Size(340, 102);
            this.pnlGen2.TabIndex = 1;
            // 
            // pnlDoubleTap
            // 
            this.pnlDoubleTap.Controls.Add(this.chkDoubleTapMode);
            this.pnlDoubleTap.Controls.Add(this.chkDoubleReadUnlock);
            this.pnlDoubleTap.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDoubleTap.Location = new System.Drawing.Point(0, 58);
            this.pnlDoubleTap.Name = "pnlDoubleTap";
            this.pnlDoubleTap.Size = new System.Drawing.Size(340, 44);
            this.pnlDoubleTap.TabIndex = 1;
            // 
            // chkDoubleTapMode
            // 
            this.chkDoubleTapMode.BackColor = System.Drawing.Color.Transparent;
            this.chkDoubleTapMode.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDoubleTapMode.Location = new System.Drawing.Point(35, 21);
            this.chkDoubleTapMode.Name = "chkDoubleTapMode";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDoubleTapMode, "Double Read Holds Unlocked");
            this.chkDoubleTapMode.Size = new System.Drawing.Size(302, 20);
            this.chkDoubleTapMode.TabIndex = 25;
            this.chkDoubleTapMode.Text = "Double Tap Mode";
            // 
            // chkDoubleReadUnlock
            // 
            this.chkDoubleReadUnlock.BackColor = System.Drawing.Color.Transparent;
            this.chkDoubleReadUnlock.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDoubleReadUnlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDoubleReadUnlock.Location = new System.Drawing.Point(0, 0);
            this.chkDoubleReadUnlock.Name = "chkDoubleReadUnlock";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDoubleReadUnlock, "Double Read Holds Unlocked");
            this.chkDoubleReadUnlock.Size = new System.Drawing.Size(340, 22);
            this.chkDoubleReadUnlock.TabIndex = 23;
            this.chkDoubleReadUnlock.Text = "Double Read Holds Door Unlocked";
            this.chkDoubleReadUnlock.CheckedChanged += new System.EventHandler(this.chkDoubleReadUnlock_CheckedChanged);
            // 
            // pnlSound
            // 
            this.pnlSound.Controls.Add(this.chkNoSound);
            this.pnlSound.Controls.Add(this.chkDisableArchitectBtn);
            this.pnlSound.Controls.Add(this.chkLockSoundClickEnabled);
            this.pnlSound.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSound.Location = new System.Drawing.Point(0, 0);
            this.pnlSound.Name = "pnlSound";
            this.pnlSound.Size = new System.Drawing.Size(340, 58);
            this.pnlSound.TabIndex = 0;
            // 
            // chkNoSound
            // 
            this.chkNoSound.BackColor = System.Drawing.Color.Transparent;
            this.chkNoSound.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkNoSound.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkNoSound.Location = new System.Drawing.Point(0, 20);
            this.chkNoSound.Name = "chkNoSound";
            this.fieldSecurityComponent.SetSecurityKey(this.chkNoSound, "No Sound");
            this.chkNoSound.Size = new System.Drawing.Size(340, 20);
            this.chkNoSound.TabIndex = 22;
            this.chkNoSound.Text = "No Sound at Lock";
            this.chkNoSound.CheckedChanged += new System.EventHandler(this.chkNoSound_CheckedChanged);
            // 
            // chkLockSoundClickEnabled
            // 
            this.chkLockSoundClickEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkLockSoundClickEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkLockSoundClickEnabled.Location = new System.Drawing.Point(0, 38);
            this.chkLockSoundClickEnabled.Name = "chkLockSoundClickEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkLockSoundClickEnabled, "No Sound");
            this.chkLockSoundClickEnabled.Size = new System.Drawing.Size(305, 20);
            this.chkLockSoundClickEnabled.TabIndex = 24;
            this.chkLockSoundClickEnabled.Text = "Lock Sound Click Enabled";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.pnlShunt);
            this.panel2.Controls.Add(this.chkAlarmShuntReader);
            this.panel2.Controls.Add(this.pnlGen2);
            this.panel2.Controls.Add(this.pnlGen1);
            this.panel2.Location = new System.Drawing.Point(462, 154);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(340, 250);
            this.panel2.TabIndex = 62;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pnlPrivacyTimeout);
            this.panel5.Controls.Add(this.chkPrivacyMode);
            this.panel5.Controls.Add(this.chkToggleMode);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 172);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(340, 74);
            this.panel5.TabIndex = 65;
            // 
            // pnlPrivacyTimeout
            // 
            this.pnlPrivacyTimeout.BackColor = System.Drawing.Color.Transparent;
            this.pnlPrivacyTimeout.Controls.Add(this.lblPrivacyTimeoutMinutes);
            this.pnlPrivacyTimeout.Controls.Add(this.sePrivacyTimeout);
            this.pnlPrivacyTimeout.Controls.Add(this.lblPrivacyMaxTimeout);
            this.pnlPrivacyTimeout.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrivacyTimeout.Location = new System.Drawing.Point(0, 44);
            this.pnlPrivacyTimeout.Name = "pnlPrivacyTimeout";
            this.fieldSecurityComponent.SetSecurityKey(this.pnlPrivacyTimeout, "Privacy Timeout Minutes");
            this.pnlPrivacyTimeout.Size = new System.Drawing.Size(340, 29);
            this.pnlPrivacyTimeout.TabIndex = 66;
            this.pnlPrivacyTimeout.Visible = false;
            // 
            // lblPrivacyTimeoutMinutes
            // 
            appearance331.BackColor = System.Drawing.Color.Transparent;
            this.lblPrivacyTimeoutMinutes.Appearance = appearance331;
            this.lblPrivacyTimeoutMinutes.AutoSize = true;
            this.lblPrivacyTimeoutMinutes.Location = new System.Drawing.Point(245, 8);
            this.lblPrivacyTimeoutMinutes.Name = "lblPrivacyTimeoutMinutes";
            this.lblPrivacyTimeoutMinutes.Size = new System.Drawing.Size(44, 14);
            this.lblPrivacyTimeoutMinutes.TabIndex = 59;
            this.lblPrivacyTimeoutMinutes.Text = "minutes";
            // 
            // sePrivacyTimeout
            // 
            this.sePrivacyTimeout.Location = new System.Drawing.Point(158, 4);
            this.sePrivacyTimeout.MaxValue = 2700;
            this.sePrivacyTimeout.MinValue = 0;
            this.sePrivacyTimeout.Name = "sePrivacyTimeout";
            this.sePrivacyTimeout.PromptChar = ' ';
            this.sePrivacyTimeout.Size = new System.Drawing.Size(77, 21);
            this.sePrivacyTimeout.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.sePrivacyTimeout.TabIndex = 20;
            // 
            // lblPrivacyMaxTimeout
            // 
            appearance332.BackColor = System.Drawing.Color.Transparent;
            this.lblPrivacyMaxTimeout.Appearance = appearance332;
            this.lblPrivacyMaxTimeout.Location = new System.Drawing.Point(18, 7);
            this.lblPrivacyMaxTimeout.Name = "lblPrivacyMaxTimeout";
            this.lblPrivacyMaxTimeout.Size = new System.Drawing.Size(118, 14);
            this.lblPrivacyMaxTimeout.TabIndex = 58;
            this.lblPrivacyMaxTimeout.Text = "Privacy Max Timeout";
            // 
            // chkPrivacyMode
            // 
            this.chkPrivacyMode.BackColor = System.Drawing.Color.Transparent;
            this.chkPrivacyMode.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkPrivacyMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkPrivacyMode.Location = new System.Drawing.Point(0, 22);
            this.chkPrivacyMode.Name = "chkPrivacyMode";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPrivacyMode, "Privacy Mode");
            this.chkPrivacyMode.Size = new System.Drawing.Size(340, 22);
            this.chkPrivacyMode.TabIndex = 65;
            this.chkPrivacyMode.Text = "Privacy Mode";
            this.chkPrivacyMode.CheckedChanged += new System.EventHandler(this.chkPrivacyTimeout_CheckedChanged);
            // 
            // chkToggleMode
            // 
            this.chkToggleMode.BackColor = System.Drawing.Color.Transparent;
            this.chkToggleMode.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkToggleMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkToggleMode.Location = new System.Drawing.Point(0, 0);
            this.chkToggleMode.Name = "chkToggleMode";
            this.fieldSecurityComponent.SetSecurityKey(this.chkToggleMode, "Toggle Mode");
            this.chkToggleMode.Size = new System.Drawing.Size(340, 22);
            this.chkToggleMode.TabIndex = 64;
            this.chkToggleMode.Text = "Toggle Mode";
            this.chkToggleMode.CheckedChanged += new System.EventHandler(this.chkToggleMode_CheckedValueChanged);
            // 
            // pnlShunt
            // 
            this.pnlShunt.BackColor = System.Drawing.Color.Transparent;
            this.pnlShunt.Controls.Add(this.lblMaxShuntTimeSeconds);
            this.pnlShunt.Controls.Add(this.seMaxShuntTime);
            this.pnlShunt.Controls.Add(this.lblMaxShuntTime);
            this.pnlShunt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShunt.Location = new System.Drawing.Point(0, 143);
            this.pnlShunt.Name = "pnlShunt";
            this.fieldSecurityComponent.SetSecurityKey(this.pnlShunt, "Max Shunt Time");
            this.pnlShunt.Size = new System.Drawing.Size(340, 29);
            this.pnlShunt.TabIndex = 64;
            this.pnlShunt.Visible = false;
            // 
            // lblMaxShuntTimeSeconds
            // 
            appearance333.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxShuntTimeSeconds.Appearance = appearance333;
            this.lblMaxShuntTimeSeconds.AutoSize = true;
            this.lblMaxShuntTimeSeconds.Location = new System.Drawing.Point(245, 8);
            this.lblMaxShuntTimeSeconds.Name = "lblMaxShuntTimeSeconds";
            this.lblMaxShuntTimeSeconds.Size = new System.Drawing.Size(46, 14);
            this.lblMaxShuntTimeSeconds.TabIndex = 59;
            this.lblMaxShuntTimeSeconds.Text = "seconds";
            // 
            // seMaxShuntTime
            // 
            this.seMaxShuntTime.Location = new System.Drawing.Point(158, 4);
            this.seMaxShuntTime.MaxValue = 2700;
            this.seMaxShuntTime.MinValue = 0;
            this.seMaxShuntTime.Name = "seMaxShuntTime";
            this.seMaxShuntTime.PromptChar = ' ';
            this.seMaxShuntTime.Size = new System.Drawing.Size(77, 21);
            this.seMaxShuntTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seMaxShuntTime.TabIndex = 20;
            // 
            // lblMaxShuntTime
            // 
            appearance334.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxShuntTime.Appearance = appearance334;
            this.lblMaxShuntTime.Location = new System.Drawing.Point(18, 7);
            this.lblMaxShuntTime.Name = "lblMaxShuntTime";
            this.lblMaxShuntTime.Size = new System.Drawing.Size(118, 14);
            this.lblMaxShuntTime.TabIndex = 58;
            this.lblMaxShuntTime.Text = "Max Shunt Time";
            // 
            // chkAlarmShuntReader
            // 
            this.chkAlarmShuntReader.BackColor = System.Drawing.Color.Transparent;
            this.chkAlarmShuntReader.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAlarmShuntReader.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAlarmShuntReader.Location = new System.Drawing.Point(0, 121);
            this.chkAlarmShuntReader.Name = "chkAlarmShuntReader";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAlarmShuntReader, "Alarm Shunt Reader");
            this.chkAlarmShuntReader.Size = new System.Drawing.Size(340, 22);
            this.chkAlarmShuntReader.TabIndex = 63;
            this.chkAlarmShuntReader.Text = "Alarm Shunt Reader";
            this.chkAlarmShuntReader.CheckedChanged += new System.EventHandler(this.chkAlarmShuntReader_CheckedChanged);
            // 
            // lblBluetoothMac
            // 
            appearance335.BackColor = System.Drawing.Color.Transparent;
            this.lblBluetoothMac.Appearance = appearance335;
            this.lblBluetoothMac.Location = new System.Drawing.Point(6, 157);
            this.lblBluetoothMac.Name = "lblBluetoothMac";
            this.fieldSecurityComponent.SetSecurityKey(this.lblBluetoothMac, "BluetoothMac");
            this.lblBluetoothMac.Size = new System.Drawing.Size(195, 20);
            this.lblBluetoothMac.TabIndex = 63;
            this.lblBluetoothMac.Text = "Bluetooth MAC Address";
            // 
            // txtBluetoothMac
            // 
            this.txtBluetoothMac.Location = new System.Drawing.Point(208, 156);
            this.txtBluetoothMac.MaxLength = 8;
            this.txtBluetoothMac.Name = "txtBluetoothMac";
            this.fieldSecurityComponent.SetSecurityKey(this.txtBluetoothMac, "BluetoothMac");
            this.txtBluetoothMac.Size = new System.Drawing.Size(98, 21);
            this.txtBluetoothMac.TabIndex = 64;
            // 
            // ReaderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ReaderView";
            this.Size = new System.Drawing.Size(865, 674);
            this.Controls.SetChildIndex(this.scMain, 0);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceName)).EndInit();
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel1.PerformLayout();
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).EndInit();
            this.tpDoorControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboKeypadSettings)).EndInit();
            this.gboKeypadSettings.ResumeLayout(false);
            this.gboKeypadSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCommonCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableDuress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeypadEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCommonCodeSchedule)).EndInit();
            this.popTimezone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboCardPinSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboDoorControls)).EndInit();
            this.gboDoorControls.ResumeLayout(false);
            this.gboDoorControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsideDoorHandleWired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoteBypassLocksDoor)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWirelessControl)).EndInit();
            this.pnlWirelessControl.ResumeLayout(false);
            this.pnlWirelessControl.PerformLayout();
            this.gbStandardControl.ResumeLayout(false);
            this.gbStandardControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seDoorSensorInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBypassInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDoorStrikeRelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDegradeModeTimeSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFreeAccessTimeSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCardOnlyTimeSchedule)).EndInit();
            this.tpOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUseEmergencyAuxLEDBar)).EndInit();
            this.pnlVehicleTag.ResumeLayout(false);
            this.pnlVehicleTag.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboVehicleTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOTL)).EndInit();
            this.gbOTL.ResumeLayout(false);
            this.gbOTL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOTLEnable)).EndInit();
            this.gbOTLEnable.ResumeLayout(false);
            this.gbOTLEnable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOTLEnableSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRepeatStillOpenAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seStillOpenDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboAPBControl)).EndInit();
            this.gboAPBControl.ResumeLayout(false);
            this.gboAPBControl.PerformLayout();
            this.pnlDurationUse.ResumeLayout(false);
            this.pnlDurationUse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seDurationUseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAPBExitArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAPBEntryArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAPBViolateOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAPBType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboDoors)).EndInit();
            this.gboDoors.ResumeLayout(false);
            this.gboDoors.PerformLayout();
            this.pnlIntrusionDelay.ResumeLayout(false);
            this.pnlIntrusionDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seIntrusionDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMinSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTwoPersonReaderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeAttendanceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLockControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMultiBadgeReadTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDoorStrikeTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seShuntRelay)).EndInit();
            this.tpCategoryCounters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboCategoryFilter)).EndInit();
            this.gboCategoryFilter.ResumeLayout(false);
            this.gboCategoryFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategorySchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCategory1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboCategoryCountControl)).EndInit();
            this.gboCategoryCountControl.ResumeLayout(false);
            this.tpPriorities.ResumeLayout(false);
            this.tpPriorities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboManualControlPrivilege)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboMiscPriorities)).EndInit();
            this.gboMiscPriorities.ResumeLayout(false);
            this.gboMiscPriorities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkValidAccessReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seValidAccessPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkValidAccessAck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCommonCodeReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCommonCodePriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCommonCodeAck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManualDoorControlReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seManualDoorControlPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManualDoorControlAck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeAccessReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seFreeAccessPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeAccessAck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBypassReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBypassPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBypassAck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboPrioritySettings)).EndInit();
            this.gboPrioritySettings.ResumeLayout(false);
            this.gboPrioritySettings.PerformLayout();
            this.pnlConsoleRelay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenTooLongAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForcedDoorAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherDeniedAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAPBViolateAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoidBadgeAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTrackedBadgeAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDuressAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seOtherDeniedPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherDeniedReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seAPBViolatePriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAPBViolateReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seVoidBadge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoidBadgeReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTrackedBadge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTrackedBadgeReg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDuressPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDuressReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seOpenTooLongPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenTooLongReq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seForcedDoorPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForcedDoorReq)).EndInit();
            this.tpElevatorAccess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcElevatorControl)).EndInit();
            this.tcElevatorControl.ResumeLayout(false);
            this.tpRelayCallButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboRelayCallButtons)).EndInit();
            this.gboRelayCallButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAccessGroups)).EndInit();
            this.tpFloorAccess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboFloors)).EndInit();
            this.gboFloors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utElevators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDECReader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGenerateAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboElevServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFloorAccessGroups)).EndInit();
            this.tpRemoteControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbTelratixAlarmPanelAreas)).EndInit();
            this.gbTelratixAlarmPanelAreas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelratix1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboCCTVActivationConditionRC)).EndInit();
            this.gboCCTVActivationConditionRC.ResumeLayout(false);
            this.gboCCTVActivationConditionRC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCCTVCommandName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBypassRC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkValidBadgeRC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoidBadgeRC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTrackedBadgeRC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDuressRC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForcedDoorRC)).EndInit();
            this.tpDVR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboForceRecording)).EndInit();
            this.gboForceRecording.ResumeLayout(false);
            this.gboForceRecording.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableDVRRecording)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sePriorityTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePriorityFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePostEventTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePreEventTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDVRServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboPTZPresets)).EndInit();
            this.gboPTZPresets.ResumeLayout(false);
            this.gboPTZPresets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPresetNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPTZPresets)).EndInit();
            this.tpLocation.ResumeLayout(false);
            this.tpLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboReaderType)).EndInit();
            this.gboReaderType.ResumeLayout(false);
            this.gboReaderType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAssigntoAccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoTransactionforValid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReportAccessAfterOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBypassUnlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReportBypass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeScheduleViolateOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seReaderNumber)).EndInit();
            this.pnlAperio.ResumeLayout(false);
            this.pnlAperio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seLockAddress)).EndInit();
            this.pnlGen1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEscortEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableArchitectBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBadgeUseController)).EndInit();
            this.pnlGen2.ResumeLayout(false);
            this.pnlDoubleTap.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDoubleTapMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDoubleReadUnlock)).EndInit();
            this.pnlSound.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkNoSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLockSoundClickEnabled)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.pnlPrivacyTimeout.ResumeLayout(false);
            this.pnlPrivacyTimeout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sePrivacyTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrivacyMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkToggleMode)).EndInit();
            this.pnlShunt.ResumeLayout(false);
            this.pnlShunt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxShuntTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlarmShuntReader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBluetoothMac)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
