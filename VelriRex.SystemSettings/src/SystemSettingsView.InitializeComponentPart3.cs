/*
 * Lays out the settings form's tab pages and their groups, binds most controls to
 * fieldSecurityComponent by security key, and hooks change handlers.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using LocalTranslation = VelriRex.SystemSettings.Properties.Resources;
using System.Management;
using System.ServiceProcess;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.Misc;

namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Expects every control field it touches to be constructed already. Several labels share
        /// one Appearance instance, so changing it restyles them all.
        /// </summary>
        private void InitializeComponentPart3()
        {
   Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
   Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
   Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
   Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
   Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
   Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
   Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
   Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
   Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
   Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
   this.gbWorkstationSettings.Controls.Add(this.ultraLabel4);
   this.gbWorkstationSettings.Controls.Add(this.cboStationName);
   this.gbWorkstationSettings.Controls.Add(this.chkAssignAsThisPC);
   this.gbWorkstationSettings.Dock = System.Windows.Forms.DockStyle.Top;
   this.gbWorkstationSettings.Location = new System.Drawing.Point(0, 0);
   this.gbWorkstationSettings.Name = "gbWorkstationSettings";
   this.gbWorkstationSettings.Size = new System.Drawing.Size(695, 36);
   this.gbWorkstationSettings.TabIndex = 13;
   // ultraLabel4
   // 
             appearance1.BackColor = System.Drawing.Color.Transparent;
   this.ultraLabel4.Appearance = appearance1;
   this.ultraLabel4.Location = new System.Drawing.Point(15, 12);
   this.ultraLabel4.Name = "ultraLabel4";
   this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel4, "Station Name");
   this.ultraLabel4.Size = new System.Drawing.Size(98, 15);
   this.ultraLabel4.TabIndex = 27;
   this.ultraLabel4.Text = "Station Name:";
   // 
   // cboStationName
   // 
   this.cboStationName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
   valueListItem1.DataValue = 0;
   valueListItem1.DisplayText = "None";
   this.cboStationName.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
   this.cboStationName.Location = new System.Drawing.Point(120, 8);
   this.cboStationName.Name = "cboStationName";
   this.fieldSecurityComponent.SetSecurityKey(this.cboStationName, "Station Name");
   this.cboStationName.Size = new System.Drawing.Size(248, 21);
   this.cboStationName.TabIndex = 2;
   // 
   // chkAssignAsThisPC
   // 
   this.chkAssignAsThisPC.BackColor = System.Drawing.Color.Transparent;
   this.chkAssignAsThisPC.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkAssignAsThisPC.Location = new System.Drawing.Point(374, 9);
   this.chkAssignAsThisPC.Name = "chkAssignAsThisPC";
   this.fieldSecurityComponent.SetSecurityKey(this.chkAssignAsThisPC, "Assign As This PC");
   this.chkAssignAsThisPC.Size = new System.Drawing.Size(145, 20);
   this.chkAssignAsThisPC.TabIndex = 1;
   this.chkAssignAsThisPC.Text = "Assign As This PC";
   this.chkAssignAsThisPC.Visible = false;
   // 
   // tpUserInterface
   // 
   this.tpUserInterface.Controls.Add(this.tableLayoutPanel1);
   this.tpUserInterface.Location = new System.Drawing.Point(-10000, -10000);
   this.tpUserInterface.Name = "tpUserInterface";
   this.tpUserInterface.Size = new System.Drawing.Size(695, 570);
   tableLayoutPanel1.ColumnCount = 3;
   tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 73F));
   tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
   tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 623F));
   tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
   tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
   tableLayoutPanel1.Name = "tableLayoutPanel1";
   tableLayoutPanel1.RowCount = 2;
   tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.21388F));
   tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.78612F));
   tableLayoutPanel1.Size = new System.Drawing.Size(695, 570);
   tableLayoutPanel1.TabIndex = 7;
   // 
   // tpMisc
   // 
   this.tpMisc.Controls.Add(this.tableLayoutPanel2);
   this.tpMisc.Location = new System.Drawing.Point(-10000, -10000);
   this.tpMisc.Name = "tpMisc";
   this.tpMisc.Size = new System.Drawing.Size(695, 570);
   // 
   // tableLayoutPanel2
   // 
   tableLayoutPanel2.ColumnCount = 3;
   tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
   tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
   tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
   tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
   tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
   tableLayoutPanel2.Name = "tableLayoutPanel2";
   tableLayoutPanel2.RowCount = 2;
   tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.87218F));
   tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 76.12782F));
   tableLayoutPanel2.Size = new System.Drawing.Size(695, 570);
   tableLayoutPanel2.TabIndex = 0;
   // 
   // tpWSElevatorSettings
   // 
   this.tpWSElevatorSettings.Controls.Add(this.txtElvSecurityIPAddress);
   this.tpWSElevatorSettings.Controls.Add(this.chkElvDecMode);
   this.tpWSElevatorSettings.Controls.Add(this.lblElvIPAddress);
   this.tpWSElevatorSettings.Controls.Add(this.chkSoftwareElevCtrl);
   this.tpWSElevatorSettings.Location = new System.Drawing.Point(-10000, -10000);
   this.tpWSElevatorSettings.Margin = new System.Windows.Forms.Padding(2);
   this.tpWSElevatorSettings.Name = "tpWSElevatorSettings";
   this.tpWSElevatorSettings.Size = new System.Drawing.Size(695, 570);
   // 
   // txtElvSecurityIPAddress
   // 
   this.txtElvSecurityIPAddress.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.FixedNonNegativeNumber;
   this.txtElvSecurityIPAddress.InputMask = "999.999.999.999";
   this.txtElvSecurityIPAddress.Location = new System.Drawing.Point(158, 41);
   this.txtElvSecurityIPAddress.Margin = new System.Windows.Forms.Padding(2);
   this.txtElvSecurityIPAddress.Name = "txtElvSecurityIPAddress";
   this.txtElvSecurityIPAddress.PromptChar = ' ';
   this.fieldSecurityComponent.SetSecurityKey(this.txtElvSecurityIPAddress, "Elevator Security IP Address");
   this.txtElvSecurityIPAddress.Size = new System.Drawing.Size(89, 20);
   this.txtElvSecurityIPAddress.TabIndex = 40;
   this.txtElvSecurityIPAddress.Text = "...";
   // 
   // chkElvDecMode
   // 
   this.chkElvDecMode.AutoSize = true;
   this.chkElvDecMode.BackColor = System.Drawing.Color.Transparent;
   this.chkElvDecMode.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkElvDecMode.Location = new System.Drawing.Point(261, 43);
   this.chkElvDecMode.Margin = new System.Windows.Forms.Padding(2);
   this.chkElvDecMode.Name = "chkElvDecMode";
   this.fieldSecurityComponent.SetSecurityKey(this.chkElvDecMode, "Elevator Ctrl Dec Mode");
   this.chkElvDecMode.Size = new System.Drawing.Size(157, 17);
   this.chkElvDecMode.TabIndex = 39;
   this.chkElvDecMode.Text = "Card Access Controls DEC";
   // 
   // lblElvIPAddress
   // 
           appearance2.BackColor = System.Drawing.Color.Transparent;
   this.lblElvIPAddress.Appearance = appearance2;
   this.lblElvIPAddress.AutoSize = true;
   this.lblElvIPAddress.Location = new System.Drawing.Point(22, 43);
   this.lblElvIPAddress.Margin = new System.Windows.Forms.Padding(2);
   this.lblElvIPAddress.Name = "lblElvIPAddress";
   this.fieldSecurityComponent.SetSecurityKey(this.lblElvIPAddress, "Elevator Security IP Address");
   this.lblElvIPAddress.Size = new System.Drawing.Size(122, 14);
   this.lblElvIPAddress.TabIndex = 38;
   this.lblElvIPAddress.Text = "Workstation IP Address";
   // 
   // chkSoftwareElevCtrl
   // 
   this.chkSoftwareElevCtrl.AutoSize = true;
   this.chkSoftwareElevCtrl.BackColor = System.Drawing.Color.Transparent;
   this.chkSoftwareElevCtrl.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkSoftwareElevCtrl.Location = new System.Drawing.Point(303, 11);
   this.chkSoftwareElevCtrl.Name = "chkSoftwareElevCtrl";
   this.fieldSecurityComponent.SetSecurityKey(this.chkSoftwareElevCtrl, "Enable Software Elev Ctrl");
   this.chkSoftwareElevCtrl.Size = new System.Drawing.Size(142, 17);
   this.chkSoftwareElevCtrl.TabIndex = 37;
   this.chkSoftwareElevCtrl.Text = "Enable Elevator Service";
   this.chkSoftwareElevCtrl.CheckedChanged += new System.EventHandler(this.chkSoftwareElevCtrl_CheckedChanged);
   // 
   // tpSystemGeneral
   // 
   this.tpSystemGeneral.Controls.Add(this.gbAutoBadgeOperation);
   this.tpSystemGeneral.Controls.Add(this.gbMobileCredentialSettings);
   this.tpSystemGeneral.Controls.Add(this.gbPrivacySettings);
   this.tpSystemGeneral.Controls.Add(this.gbAlertProcessing);
   this.tpSystemGeneral.Controls.Add(this.gbGeneral);
   this.tpSystemGeneral.Location = new System.Drawing.Point(-10000, -10000);
   this.tpSystemGeneral.Name = "tpSystemGeneral";
   this.tpSystemGeneral.Size = new System.Drawing.Size(695, 570);
   // 
   // gbAutoBadgeOperation
   // 
   this.gbAutoBadgeOperation.Controls.Add(this.lblAutoBadgeDeleteOperationType);
   this.gbAutoBadgeOperation.Controls.Add(this.cboAutoBadgeOperationType);
   this.gbAutoBadgeOperation.Controls.Add(this.lblAutoDay);
   this.gbAutoBadgeOperation.Controls.Add(this.seAutoBadgeDeleteInDay);
   this.gbAutoBadgeOperation.Controls.Add(this.lblAutoExecutionDay);
   this.gbAutoBadgeOperation.Controls.Add(this.chkAutoBadgeDelete);
   this.gbAutoBadgeOperation.Location = new System.Drawing.Point(-1, 337);
   this.gbAutoBadgeOperation.Margin = new System.Windows.Forms.Padding(2);
   this.gbAutoBadgeOperation.Name = "gbAutoBadgeOperation";
   this.fieldSecurityComponent.SetSecurityKey(this.gbAutoBadgeOperation, "Un-Used Badge Auto Disable/Delete Setting");
   this.gbAutoBadgeOperation.Size = new System.Drawing.Size(696, 95);
   this.gbAutoBadgeOperation.TabIndex = 10;
   this.gbAutoBadgeOperation.Text = "Un-Used Badge Auto Disable/Delete Setting";
   // 
   // lblAutoBadgeDeleteOperationType
   // 
           appearance3.BackColor = System.Drawing.Color.Transparent;
   this.lblAutoBadgeDeleteOperationType.Appearance = appearance3;
   this.lblAutoBadgeDeleteOperationType.AutoSize = true;
   this.lblAutoBadgeDeleteOperationType.Location = new System.Drawing.Point(8, 53);
   this.lblAutoBadgeDeleteOperationType.Margin = new System.Windows.Forms.Padding(2);
   this.lblAutoBadgeDeleteOperationType.Name = "lblAutoBadgeDeleteOperationType";
   this.fieldSecurityComponent.SetSecurityKey(this.lblAutoBadgeDeleteOperationType, "Auto Badge Operation Type");
   this.lblAutoBadgeDeleteOperationType.Size = new System.Drawing.Size(144, 14);
   this.lblAutoBadgeDeleteOperationType.TabIndex = 8;
   this.lblAutoBadgeDeleteOperationType.Text = "Auto Badge Operation Type";
   // 
   // cboAutoBadgeOperationType
   // 
   this.cboAutoBadgeOperationType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
   this.cboAutoBadgeOperationType.Location = new System.Drawing.Point(169, 50);
   this.cboAutoBadgeOperationType.Margin = new System.Windows.Forms.Padding(2);
   this.cboAutoBadgeOperationType.Name = "cboAutoBadgeOperationType";
   this.fieldSecurityComponent.SetSecurityKey(this.cboAutoBadgeOperationType, "Auto Badge Operation Type");
   this.cboAutoBadgeOperationType.Size = new System.Drawing.Size(165, 21);
   this.cboAutoBadgeOperationType.TabIndex = 7;
   // 
   // lblAutoDay
   // 
           appearance4.BackColor = System.Drawing.Color.Transparent;
   this.lblAutoDay.Appearance = appearance4;
   this.lblAutoDay.AutoSize = true;
   this.lblAutoDay.Location = new System.Drawing.Point(583, 53);
   this.lblAutoDay.Margin = new System.Windows.Forms.Padding(2);
   this.lblAutoDay.Name = "lblAutoDay";
   this.fieldSecurityComponent.SetSecurityKey(this.lblAutoDay, "Auto Delete Personnel Record");
   this.lblAutoDay.Size = new System.Drawing.Size(30, 14);
   this.lblAutoDay.TabIndex = 6;
   this.lblAutoDay.Text = "Days";
   // 
   // seAutoBadgeDeleteInDay
   // 
   this.seAutoBadgeDeleteInDay.Location = new System.Drawing.Point(511, 49);
   this.seAutoBadgeDeleteInDay.Margin = new System.Windows.Forms.Padding(2);
   this.seAutoBadgeDeleteInDay.MaxValue = 365;
   this.seAutoBadgeDeleteInDay.MinValue = 0;
   this.seAutoBadgeDeleteInDay.Name = "seAutoBadgeDeleteInDay";
   this.seAutoBadgeDeleteInDay.PromptChar = ' ';
   this.fieldSecurityComponent.SetSecurityKey(this.seAutoBadgeDeleteInDay, "Auto Delete Personnel Record");
   this.seAutoBadgeDeleteInDay.Size = new System.Drawing.Size(68, 21);
   this.seAutoBadgeDeleteInDay.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
   this.seAutoBadgeDeleteInDay.TabIndex = 5;
   // 
   // lblAutoExecutionDay
   // 
           appearance5.BackColor = System.Drawing.Color.Transparent;
   this.lblAutoExecutionDay.Appearance = appearance5;
   this.lblAutoExecutionDay.AutoSize = true;
   this.lblAutoExecutionDay.Location = new System.Drawing.Point(360, 52);
   this.lblAutoExecutionDay.Margin = new System.Windows.Forms.Padding(2);
   this.lblAutoExecutionDay.Name = "lblAutoExecutionDay";
   this.fieldSecurityComponent.SetSecurityKey(this.lblAutoExecutionDay, "Auto Execution");
   this.lblAutoExecutionDay.Size = new System.Drawing.Size(80, 14);
   this.lblAutoExecutionDay.TabIndex = 4;
   this.lblAutoExecutionDay.Text = "Auto Execution";
   // 
   // chkAutoBadgeDelete
   // 
   this.chkAutoBadgeDelete.AutoSize = true;
   this.chkAutoBadgeDelete.BackColor = System.Drawing.Color.Transparent;
   this.chkAutoBadgeDelete.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkAutoBadgeDelete.Location = new System.Drawing.Point(10, 25);
   this.chkAutoBadgeDelete.Margin = new System.Windows.Forms.Padding(2);
   this.chkAutoBadgeDelete.Name = "chkAutoBadgeDelete";
   this.fieldSecurityComponent.SetSecurityKey(this.chkAutoBadgeDelete, "Enable Un-Used Badge Auto Disable/Delete Mode");
   this.chkAutoBadgeDelete.Size = new System.Drawing.Size(275, 17);
   this.chkAutoBadgeDelete.TabIndex = 3;
   this.chkAutoBadgeDelete.Text = "Enable Un-Used Badge Auto Disable/Delete Mode";
   this.chkAutoBadgeDelete.CheckedChanged += new System.EventHandler(this.chkAutoBadgeDelete_CheckedChanged);
   // 
   // gbMobileCredentialSettings
   // 
   this.gbMobileCredentialSettings.Controls.Add(this.txtUserFieldTabName);
   this.gbMobileCredentialSettings.Controls.Add(this.lblUserFieldTabName);
   this.gbMobileCredentialSettings.Controls.Add(this.lblEmailFieldName);
   this.gbMobileCredentialSettings.Controls.Add(this.txtEmailFieldName);
   this.gbMobileCredentialSettings.Controls.Add(this.lblMobileNumberFieldName);
   this.gbMobileCredentialSettings.Controls.Add(this.txtMobileNumberFieldName);
   this.gbMobileCredentialSettings.Controls.Add(this.lblSmsDomainFieldName);
   this.gbMobileCredentialSettings.Controls.Add(this.txtSmsDomainFieldName);
   this.gbMobileCredentialSettings.Location = new System.Drawing.Point(0, 242);
   this.gbMobileCredentialSettings.Name = "gbMobileCredentialSettings";
   this.fieldSecurityComponent.SetSecurityKey(this.gbMobileCredentialSettings, "Mobile Credential Custom Field Settings");
   this.gbMobileCredentialSettings.Size = new System.Drawing.Size(695, 80);
   this.gbMobileCredentialSettings.TabIndex = 4;
   this.gbMobileCredentialSettings.Text = "Mobile Credential Custom Field Settings";
   // 
   // txtUserFieldTabName
   // 
   this.txtUserFieldTabName.Location = new System.Drawing.Point(146, 19);
   this.txtUserFieldTabName.Name = "txtUserFieldTabName";
   this.fieldSecurityComponent.SetSecurityKey(this.txtUserFieldTabName, "User Field Tab Name");
   this.txtUserFieldTabName.Size = new System.Drawing.Size(187, 21);
   this.txtUserFieldTabName.TabIndex = 20;
   this.txtUserFieldTabName.Text = "PhoneSettings";
   this.txtUserFieldTabName.TextChanged += new System.EventHandler(this.txtUserFieldTabName_TextChanged);
   // 
   // lblUserFieldTabName
   // 
   this.lblUserFieldTabName.Appearance = appearance2;
   this.lblUserFieldTabName.AutoSize = true;
   this.lblUserFieldTabName.Location = new System.Drawing.Point(13, 27);
   this.lblUserFieldTabName.Name = "lblUserFieldTabName";
   this.fieldSecurityComponent.SetSecurityKey(this.lblUserFieldTabName, "User Field Tab Name");
   this.lblUserFieldTabName.Size = new System.Drawing.Size(112, 14);
   this.lblUserFieldTabName.TabIndex = 19;
   this.lblUserFieldTabName.Text = "User Field Tab Name";
   // 
   // lblEmailFieldName
   // 
           appearance6.BackColor = System.Drawing.Color.Transparent;
   this.lblEmailFieldName.Appearance = appearance6;
   this.lblEmailFieldName.AutoSize = true;
   this.lblEmailFieldName.Location = new System.Drawing.Point(339, 48);
   this.lblEmailFieldName.Name = "lblEmailFieldName";
   this.fieldSecurityComponent.SetSecurityKey(this.lblEmailFieldName, "Email Field Name");
   this.lblEmailFieldName.Size = new System.Drawing.Size(94, 14);
   this.lblEmailFieldName.TabIndex = 9;
   this.lblEmailFieldName.Text = "Email Field Name";
   // 
   // txtEmailFieldName
   // 
   this.txtEmailFieldName.Location = new System.Drawing.Point(484, 47);
   this.txtEmailFieldName.Name = "txtEmailFieldName";
   this.fieldSecurityComponent.SetSecurityKey(this.txtEmailFieldName, "Email Field Name");
   this.txtEmailFieldName.Size = new System.Drawing.Size(187, 21);
   this.txtEmailFieldName.TabIndex = 10;
   this.txtEmailFieldName.Text = "Email";
   this.txtEmailFieldName.TextChanged += new System.EventHandler(this.txtEmailFieldName_TextChanged);
   // 
   // lblMobileNumberFieldName
   // 
           appearance7.BackColor = System.Drawing.Color.Transparent;
   this.lblMobileNumberFieldName.Appearance = appearance7;
   this.lblMobileNumberFieldName.AutoSize = true;
   this.lblMobileNumberFieldName.Location = new System.Drawing.Point(339, 23);
   this.lblMobileNumberFieldName.Name = "lblMobileNumberFieldName";
   this.fieldSecurityComponent.SetSecurityKey(this.lblMobileNumberFieldName, "Mobile Number Field Name");
   this.lblMobileNumberFieldName.Size = new System.Drawing.Size(142, 14);
   this.lblMobileNumberFieldName.TabIndex = 7;
   this.lblMobileNumberFieldName.Text = "Mobile Number Field Name";
   // 
   // txtMobileNumberFieldName
   // 
   this.txtMobileNumberFieldName.Location = new System.Drawing.Point(484, 20);
   this.txtMobileNumberFieldName.Name = "txtMobileNumberFieldName";
   this.fieldSecurityComponent.SetSecurityKey(this.txtMobileNumberFieldName, "Mobile Number Field Name");
   this.txtMobileNumberFieldName.Size = new System.Drawing.Size(187, 21);
   this.txtMobileNumberFieldName.TabIndex = 8;
   this.txtMobileNumberFieldName.Text = "mobilenumber";
   this.txtMobileNumberFieldName.TextChanged += new System.EventHandler(this.txtMobileNumberFieldName_TextChanged);
   // 
   // lblSmsDomainFieldName
   // 
           appearance8.BackColor = System.Drawing.Color.Transparent;
   this.lblSmsDomainFieldName.Appearance = appearance8;
   this.lblSmsDomainFieldName.AutoSize = true;
   this.lblSmsDomainFieldName.Location = new System.Drawing.Point(13, 52);
   this.lblSmsDomainFieldName.Name = "lblSmsDomainFieldName";
   this.fieldSecurityComponent.SetSecurityKey(this.lblSmsDomainFieldName, "Sms Domain Field Name");
   this.lblSmsDomainFieldName.Size = new System.Drawing.Size(130, 14);
   this.lblSmsDomainFieldName.TabIndex = 5;
   this.lblSmsDomainFieldName.Text = "Sms Domain Field Name";
   // 
   // txtSmsDomainFieldName
   // 
   this.txtSmsDomainFieldName.Location = new System.Drawing.Point(146, 48);
   this.txtSmsDomainFieldName.Name = "txtSmsDomainFieldName";
   this.fieldSecurityComponent.SetSecurityKey(this.txtSmsDomainFieldName, "Sms Domain Field Name");
   this.txtSmsDomainFieldName.Size = new System.Drawing.Size(187, 21);
   this.txtSmsDomainFieldName.TabIndex = 6;
   this.txtSmsDomainFieldName.Text = "smsdomain";
   this.txtSmsDomainFieldName.TextChanged += new System.EventHandler(this.txtSmsDomainFieldName_TextChanged);
   // 
   // gbPrivacySettings
   // 
   this.gbPrivacySettings.Controls.Add(this.chkClearCustomFields);
   this.gbPrivacySettings.Controls.Add(this.chkDeleteTransactionHistory);
   this.gbPrivacySettings.Controls.Add(this.lblRecordDeletionDays);
   this.gbPrivacySettings.Controls.Add(this.seRecordDeletionTimeInDays);
   this.gbPrivacySettings.Controls.Add(this.lblAutoRecordDeletion);
   this.gbPrivacySettings.Controls.Add(this.chkEnablePrivacyMode);
   this.gbPrivacySettings.Dock = System.Windows.Forms.DockStyle.Bottom;
   this.gbPrivacySettings.Location = new System.Drawing.Point(0, 440);
   this.gbPrivacySettings.Name = "gbPrivacySettings";
   this.fieldSecurityComponent.SetSecurityKey(this.gbPrivacySettings, "Privacy Settings");
   this.gbPrivacySettings.Size = new System.Drawing.Size(695, 130);
   this.gbPrivacySettings.TabIndex = 9;
   this.gbPrivacySettings.Text = "Privacy Settings";
   // 
   // chkClearCustomFields
   // 
   this.chkClearCustomFields.AutoSize = true;
   this.chkClearCustomFields.BackColor = System.Drawing.Color.Transparent;
   this.chkClearCustomFields.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkClearCustomFields.Location = new System.Drawing.Point(464, 44);
   this.chkClearCustomFields.Margin = new System.Windows.Forms.Padding(2);
   this.chkClearCustomFields.Name = "chkClearCustomFields";
   this.fieldSecurityComponent.SetSecurityKey(this.chkClearCustomFields, "Clear Custom Fields");
   this.chkClearCustomFields.Size = new System.Drawing.Size(124, 17);
   this.chkClearCustomFields.TabIndex = 65;
   this.chkClearCustomFields.Text = "Clear Custom Fields";
   // 
   // chkDeleteTransactionHistory
   // 
   this.chkDeleteTransactionHistory.BackColor = System.Drawing.Color.Transparent;
   this.chkDeleteTransactionHistory.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkDeleteTransactionHistory.Location = new System.Drawing.Point(215, 19);
   this.chkDeleteTransactionHistory.Name = "chkDeleteTransactionHistory";
   this.fieldSecurityComponent.SetSecurityKey(this.chkDeleteTransactionHistory, "Delete Personnel Transaction History");
   this.chkDeleteTransactionHistory.Size = new System.Drawing.Size(253, 24);
   this.chkDeleteTransactionHistory.TabIndex = 63;
   this.chkDeleteTransactionHistory.Text = "Delete Personnel Records and Transactions";
   this.chkDeleteTransactionHistory.CheckedChanged += new System.EventHandler(this.chkDeleteTransactionHistory_CheckedChanged);
   // 
   // lblRecordDeletionDays
   // 
   this.lblRecordDeletionDays.Appearance = appearance6;
   this.lblRecordDeletionDays.AutoSize = true;
   this.lblRecordDeletionDays.Location = new System.Drawing.Point(290, 46);
   this.lblRecordDeletionDays.Name = "lblRecordDeletionDays";
   this.fieldSecurityComponent.SetSecurityKey(this.lblRecordDeletionDays, "Auto Delete Personnel Record");
   this.lblRecordDeletionDays.Size = new System.Drawing.Size(30, 14);
   this.lblRecordDeletionDays.TabIndex = 6;
   this.lblRecordDeletionDays.Text = "Days";
   // 
   // seRecordDeletionTimeInDays
   // 
   this.seRecordDeletionTimeInDays.Location = new System.Drawing.Point(215, 44);
   this.seRecordDeletionTimeInDays.Name = "seRecordDeletionTimeInDays";
   this.seRecordDeletionTimeInDays.PromptChar = ' ';
   this.fieldSecurityComponent.SetSecurityKey(this.seRecordDeletionTimeInDays, "Auto Delete Personnel Record");
   this.seRecordDeletionTimeInDays.Size = new System.Drawing.Size(72, 21);
   this.seRecordDeletionTimeInDays.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
   this.seRecordDeletionTimeInDays.TabIndex = 5;
   // 
   // lblAutoRecordDeletion
   // 
   this.lblAutoRecordDeletion.Appearance = appearance7;
   this.lblAutoRecordDeletion.AutoSize = true;
   this.lblAutoRecordDeletion.Location = new System.Drawing.Point(13, 51);
   this.lblAutoRecordDeletion.Name = "lblAutoRecordDeletion";
   this.fieldSecurityComponent.SetSecurityKey(this.lblAutoRecordDeletion, "Auto Delete Personnel Record");
   this.lblAutoRecordDeletion.Size = new System.Drawing.Size(157, 14);
   this.lblAutoRecordDeletion.TabIndex = 4;
   this.lblAutoRecordDeletion.Text = "Auto Delete Personnel Record";
   // 
   // chkEnablePrivacyMode
   // 
   this.chkEnablePrivacyMode.BackColor = System.Drawing.Color.Transparent;
   this.chkEnablePrivacyMode.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkEnablePrivacyMode.Location = new System.Drawing.Point(13, 19);
   this.chkEnablePrivacyMode.Name = "chkEnablePrivacyMode";
   this.fieldSecurityComponent.SetSecurityKey(this.chkEnablePrivacyMode, "Enable Privacy Record Mode");
   this.chkEnablePrivacyMode.Size = new System.Drawing.Size(226, 20);
   this.chkEnablePrivacyMode.TabIndex = 3;
   this.chkEnablePrivacyMode.Text = "Enable Privacy Record Mode";
   this.chkEnablePrivacyMode.CheckedChanged += new System.EventHandler(this.chkEnablePrivacyMode_CheckedChanged);
   // 
   // gbAlertProcessing
   // 
   this.gbAlertProcessing.Controls.Add(this.lblIncluesValidBadgeEvent);
   this.gbAlertProcessing.Controls.Add(this.lblPrintPriority);
   this.gbAlertProcessing.Controls.Add(this.sePrintPriority);
   this.gbAlertProcessing.Controls.Add(this.cboValidAccessSchedule);
   this.gbAlertProcessing.Controls.Add(this.lblValidAccessSchedule);
   this.gbAlertProcessing.Controls.Add(this.seSetpoint);
   this.gbAlertProcessing.Controls.Add(this.cboResReqSch);
   this.gbAlertProcessing.Controls.Add(this.lblResponseRequiredSchedule);
   this.gbAlertProcessing.Controls.Add(this.lblAutoAcknowledgeSetPoint);
   this.gbAlertProcessing.Controls.Add(this.chkEnableAutoAcknowledge);
   this.gbAlertProcessing.Location = new System.Drawing.Point(0, 102);
   this.gbAlertProcessing.Name = "gbAlertProcessing";
   this.fieldSecurityComponent.SetSecurityKey(this.gbAlertProcessing, "Alert Processing");
   this.gbAlertProcessing.Size = new System.Drawing.Size(695, 135);
   this.gbAlertProcessing.TabIndex = 1;
   this.gbAlertProcessing.Text = "Alert Processing";
   // 
   // lblIncluesValidBadgeEvent
   // 
             appearance9.BackColor = System.Drawing.Color.Transparent;
   this.lblIncluesValidBadgeEvent.Appearance = appearance9;
   this.lblIncluesValidBadgeEvent.AutoSize = true;
   this.lblIncluesValidBadgeEvent.Location = new System.Drawing.Point(290, 105);
   this.lblIncluesValidBadgeEvent.Name = "lblIncluesValidBadgeEvent";
   this.lblIncluesValidBadgeEvent.Size = new System.Drawing.Size(190, 14);
   this.lblIncluesValidBadgeEvent.TabIndex = 8;
   this.lblIncluesValidBadgeEvent.Text = "Includes Valid Badge Event Priorities";
   // 
   // lblPrintPriority
   // 
   this.lblPrintPriority.Appearance = appearance9;
   this.lblPrintPriority.AutoSize = true;
   this.lblPrintPriority.Location = new System.Drawing.Point(16, 105);
   this.lblPrintPriority.Name = "lblPrintPriority";
   this.fieldSecurityComponent.SetSecurityKey(this.lblPrintPriority, "Print Events Above Priority");
   this.lblPrintPriority.Size = new System.Drawing.Size(167, 14);
   this.lblPrintPriority.TabIndex = 8;
   this.lblPrintPriority.Text = "Only Print Events above Priority:";
   // 
   // sePrintPriority
   // 
   this.sePrintPriority.Location = new System.Drawing.Point(218, 102);
   this.sePrintPriority.MaxValue = 99;
   this.sePrintPriority.MinValue = 0;
   this.sePrintPriority.Name = "sePrintPriority";
   this.sePrintPriority.PromptChar = ' ';
   this.fieldSecurityComponent.SetSecurityKey(this.sePrintPriority, "Print Events Above Priority");
   this.sePrintPriority.Size = new System.Drawing.Size(64, 21);
   this.sePrintPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
   this.sePrintPriority.TabIndex = 7;
   // 
   // cboValidAccessSchedule
   // 
   this.cboValidAccessSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
   this.cboValidAccessSchedule.Location = new System.Drawing.Point(218, 76);
   this.cboValidAccessSchedule.Name = "cboValidAccessSchedule";
   this.fieldSecurityComponent.SetSecurityKey(this.cboValidAccessSchedule, "Print by Schedule");
   this.cboValidAccessSchedule.Size = new System.Drawing.Size(250, 21);
   this.cboValidAccessSchedule.TabIndex = 6;
   // 
   // lblValidAccessSchedule
   // 
             appearance11.BackColor = System.Drawing.Color.Transparent;
   this.lblValidAccessSchedule.Appearance = appearance11;
   this.lblValidAccessSchedule.AutoSize = true;
   this.lblValidAccessSchedule.Location = new System.Drawing.Point(16, 79);
   this.lblValidAccessSchedule.Name = "lblValidAccessSchedule";
   this.fieldSecurityComponent.SetSecurityKey(this.lblValidAccessSchedule, "Response Required Schedule");
   this.lblValidAccessSchedule.Size = new System.Drawing.Size(164, 14);
   this.lblValidAccessSchedule.TabIndex = 5;
   this.lblValidAccessSchedule.Text = "Print Valid Access by Schedule:";
   // 
   // seSetpoint
   // 
   this.seSetpoint.Location = new System.Drawing.Point(395, 19);
   this.seSetpoint.Name = "seSetpoint";
   this.seSetpoint.PromptChar = ' ';
   this.fieldSecurityComponent.SetSecurityKey(this.seSetpoint, "Auto Acknowledge Set-Point");
   this.seSetpoint.Size = new System.Drawing.Size(64, 21);
   this.seSetpoint.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
   this.seSetpoint.TabIndex = 3;
   // 
   // cboResReqSch
   // 
   this.cboResReqSch.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
   this.cboResReqSch.Location = new System.Drawing.Point(218, 51);
   this.cboResReqSch.Name = "cboResReqSch";
   this.fieldSecurityComponent.SetSecurityKey(this.cboResReqSch, "Response Required Schedule");
   this.cboResReqSch.Size = new System.Drawing.Size(250, 21);
   this.cboResReqSch.TabIndex = 4;
   // 
   // lblResponseRequiredSchedule
   // 
   this.lblResponseRequiredSchedule.Appearance = appearance6;
   this.lblResponseRequiredSchedule.AutoSize = true;
   this.lblResponseRequiredSchedule.Location = new System.Drawing.Point(16, 53);
   this.lblResponseRequiredSchedule.Name = "lblResponseRequiredSchedule";
   this.fieldSecurityComponent.SetSecurityKey(this.lblResponseRequiredSchedule, "Response Required Schedule");
   this.lblResponseRequiredSchedule.Size = new System.Drawing.Size(158, 14);
   this.lblResponseRequiredSchedule.TabIndex = 9;
   this.lblResponseRequiredSchedule.Text = "Response Required Schedule:";
   // 
   // lblAutoAcknowledgeSetPoint
   // 
   appearance10.BackColor = System.Drawing.Color.Transparent;
   appearance10.ForeColor = System.Drawing.Color.Blue;
   this.lblAutoAcknowledgeSetPoint.Appearance = appearance10;
   this.lblAutoAcknowledgeSetPoint.AutoSize = true;
   this.lblAutoAcknowledgeSetPoint.Location = new System.Drawing.Point(223, 23);
   this.lblAutoAcknowledgeSetPoint.Name = "lblAutoAcknowledgeSetPoint";
   this.fieldSecurityComponent.SetSecurityKey(this.lblAutoAcknowledgeSetPoint, "Auto Acknowledge Set-Point");
   this.lblAutoAcknowledgeSetPoint.Size = new System.Drawing.Size(151, 14);
   this.lblAutoAcknowledgeSetPoint.TabIndex = 1;
   this.lblAutoAcknowledgeSetPoint.Text = "Auto Acknowledge Set-Point:";
   // 
   // chkEnableAutoAcknowledge
   // 
   this.chkEnableAutoAcknowledge.BackColor = System.Drawing.Color.Transparent;
   this.chkEnableAutoAcknowledge.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkEnableAutoAcknowledge.Location = new System.Drawing.Point(16, 20);
   this.chkEnableAutoAcknowledge.Name = "chkEnableAutoAcknowledge";
   this.chkEnableAutoAcknowledge.Size = new System.Drawing.Size(163, 20);
   this.chkEnableAutoAcknowledge.TabIndex = 2;
   this.chkEnableAutoAcknowledge.Text = "Enable Auto-Acknowledge";
   this.chkEnableAutoAcknowledge.CheckedChanged += new System.EventHandler(this.chkEnableAutoAcknowledge_CheckedChanged);
   // 
   // gbGeneral
   // 
   this.gbGeneral.Controls.Add(this.chkBroadcastValue);
   this.gbGeneral.Controls.Add(this.chkEnforceGroup);
   this.gbGeneral.Controls.Add(this.chkVideo);
   this.gbGeneral.Controls.Add(this.chkFacilityMaps);
   this.gbGeneral.Controls.Add(this.chkAutoCreateDevice);
   this.gbGeneral.Controls.Add(this.chkGlobalTimezone);
   this.gbGeneral.Controls.Add(this.chkEnableActivityLinking);
   this.gbGeneral.Controls.Add(this.chkEnableHolidayCalendars);
   this.gbGeneral.Dock = System.Windows.Forms.DockStyle.Top;
   this.gbGeneral.Location = new System.Drawing.Point(0, 0);
   this.gbGeneral.Name = "gbGeneral";
   this.fieldSecurityComponent.SetSecurityKey(this.gbGeneral, "General");
   this.gbGeneral.Size = new System.Drawing.Size(695, 102);
   this.gbGeneral.TabIndex = 3;
   this.gbGeneral.Text = "General";
   // 
   // chkBroadcastValue
   // 
   this.chkBroadcastValue.BackColor = System.Drawing.Color.Transparent;
   this.chkBroadcastValue.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkBroadcastValue.Location = new System.Drawing.Point(16, 71);
   this.chkBroadcastValue.Name = "chkBroadcastValue";
   this.fieldSecurityComponent.SetSecurityKey(this.chkBroadcastValue, "Auto-Create Panel Devices");
   this.chkBroadcastValue.Size = new System.Drawing.Size(226, 20);
   this.chkBroadcastValue.TabIndex = 14;
   this.chkBroadcastValue.Text = "Enable Global APB Broadcast";
   // 
   // chkEnforceGroup
   // 
   this.chkEnforceGroup.BackColor = System.Drawing.Color.Transparent;
   this.chkEnforceGroup.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkEnforceGroup.Location = new System.Drawing.Point(487, 71);
   this.chkEnforceGroup.Name = "chkEnforceGroup";
   this.fieldSecurityComponent.SetSecurityKey(this.chkEnforceGroup, "Enforce Partition Assignment");
   this.chkEnforceGroup.Size = new System.Drawing.Size(198, 20);
   this.chkEnforceGroup.TabIndex = 13;
   this.chkEnforceGroup.Text = "Enforce Partition Assignment";
   // 
   // chkVideo
   // 
   this.chkVideo.BackColor = System.Drawing.Color.Transparent;
   this.chkVideo.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkVideo.Location = new System.Drawing.Point(279, 21);
   this.chkVideo.Name = "chkVideo";
   this.fieldSecurityComponent.SetSecurityKey(this.chkVideo, "Enable Video System");
   this.chkVideo.Size = new System.Drawing.Size(145, 20);
   this.chkVideo.TabIndex = 12;
   this.chkVideo.Text = "Enable Video System";
   // 
   // chkFacilityMaps
   // 
   this.chkFacilityMaps.AutoSize = true;
   this.chkFacilityMaps.BackColor = System.Drawing.Color.Transparent;
   this.chkFacilityMaps.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkFacilityMaps.Location = new System.Drawing.Point(279, 47);
   this.chkFacilityMaps.Name = "chkFacilityMaps";
   this.fieldSecurityComponent.SetSecurityKey(this.chkFacilityMaps, "Enable Facility Maps");
   this.chkFacilityMaps.Size = new System.Drawing.Size(126, 17);
   this.chkFacilityMaps.TabIndex = 11;
   this.chkFacilityMaps.Text = "Enable Facility Maps";
   // 
   // chkAutoCreateDevice
   // 
   this.chkAutoCreateDevice.BackColor = System.Drawing.Color.Transparent;
   this.chkAutoCreateDevice.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkAutoCreateDevice.Location = new System.Drawing.Point(16, 45);
   this.chkAutoCreateDevice.Name = "chkAutoCreateDevice";
   this.fieldSecurityComponent.SetSecurityKey(this.chkAutoCreateDevice, "Auto-Create Panel Devices");
   this.chkAutoCreateDevice.Size = new System.Drawing.Size(226, 20);
   this.chkAutoCreateDevice.TabIndex = 2;
   this.chkAutoCreateDevice.Text = "Prompt Auto-Create Panel Devices";
   // 
   // chkGlobalTimezone
   // 
   this.chkGlobalTimezone.BackColor = System.Drawing.Color.Transparent;
   this.chkGlobalTimezone.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkGlobalTimezone.Location = new System.Drawing.Point(16, 19);
   this.chkGlobalTimezone.Name = "chkGlobalTimezone";
   this.fieldSecurityComponent.SetSecurityKey(this.chkGlobalTimezone, "Use Host Global Timezone");
   this.chkGlobalTimezone.Size = new System.Drawing.Size(177, 20);
   this.chkGlobalTimezone.TabIndex = 1;
   this.chkGlobalTimezone.Text = "Use Host Global Timezone";
   // 
   // chkEnableActivityLinking
   // 
   this.chkEnableActivityLinking.BackColor = System.Drawing.Color.Transparent;
   this.chkEnableActivityLinking.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkEnableActivityLinking.Location = new System.Drawing.Point(487, 21);
   this.chkEnableActivityLinking.Name = "chkEnableActivityLinking";
   this.fieldSecurityComponent.SetSecurityKey(this.chkEnableActivityLinking, "Enable Activity Linking");
   this.chkEnableActivityLinking.Size = new System.Drawing.Size(163, 15);
   this.chkEnableActivityLinking.TabIndex = 3;
   this.chkEnableActivityLinking.Text = "Enable Activity Linking";
   this.chkEnableActivityLinking.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
   // 
   // chkEnableHolidayCalendars
   // 
   this.chkEnableHolidayCalendars.BackColor = System.Drawing.Color.Transparent;
   this.chkEnableHolidayCalendars.BackColorInternal = System.Drawing.Color.Transparent;
   this.chkEnableHolidayCalendars.Location = new System.Drawing.Point(487, 47);
   this.chkEnableHolidayCalendars.Name = "chkEnableHolidayCalendars";
   this.fieldSecurityComponent.SetSecurityKey(this.chkEnableHolidayCalendars, "Enable Holiday Calendars");
   this.chkEnableHolidayCalendars.Size = new System.Drawing.Size(163, 17);
   this.chkEnableHolidayCalendars.TabIndex = 2;
   this.chkEnableHolidayCalendars.Text = "Enable Holiday Calendars";
   this.chkEnableHolidayCalendars.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
   // 
   // tpSystemBadge
   // 
   this.tpSystemBadge.Controls.Add(this.gbShowBadgeReIssueInAlert);
   this.tpSystemBadge.Controls.Add(this.gboBadges);
   this.tpSystemBadge.Controls.Add(this.gbBadgeSettings);
   this.tpSystemBadge.Location = new System.Drawing.Point(-10000, -10000);
   this.tpSystemBadge.Name = "tpSystemBadge";
   this.tpSystemBadge.Size = new System.Drawing.Size(695, 570);
   // 
   // gbShowBadgeReIssueInAlert
   // 
   this.gbShowBadgeReIssueInAlert.Controls.Add(this.rgReIssue);
   this.gbShowBadgeReIssueInAlert.Dock = System.Windows.Forms.DockStyle.Fill;
   this.gbShowBadgeReIssueInAlert.Location = new System.Drawing.Point(0, 309);
   this.gbShowBadgeReIssueInAlert.Name = "gbShowBadgeReIssueInAlert";
   this.fieldSecurityComponent.SetSecurityKey(this.gbShowBadgeReIssueInAlert, "Show Badge Re-Issue In Alert");
   this.gbShowBadgeReIssueInAlert.Size = new System.Drawing.Size(695, 261);
   this.gbShowBadgeReIssueInAlert.TabIndex = 4;
   this.gbShowBadgeReIssueInAlert.Text = "Show Badge Re-Issue in Alert";
   // 
   // rgReIssue
   // 
   this.rgReIssue.BackColor = System.Drawing.Color.Transparent;
   this.rgReIssue.BackColorInternal = System.Drawing.Color.Transparent;
   this.rgReIssue.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
   this.rgReIssue.CheckedIndex = 0;
   valueListItem2.DataValue = 0;
   valueListItem2.DisplayText = "Do Not Show";
   valueListItem3.DataValue = 1;
   valueListItem3.DisplayText = "Show Re-Issue on Denied";
   valueListItem4.DataValue = 2;
   valueListItem4.DisplayText = "Always Show Re-Issue";
   this.rgReIssue.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2,
            valueListItem3,
            valueListItem4});
   this.rgReIssue.ItemSpacingVertical = 8;
   this.rgReIssue.Location = new System.Drawing.Point(11, 19);
   this.rgReIssue.Name = "rgReIssue";
   this.fieldSecurityComponent.SetSecurityKey(this.rgReIssue, "Badge Re-Issue Options");
   this.rgReIssue.Size = new System.Drawing.Size(249, 90);
   this.rgReIssue.TabIndex = 11;
   this.rgReIssue.Text = "Do Not Show";
   // 
   // gboBadges
   // 
   this.gboBadges.Controls.Add(this.cboKeypadOption);
   this.gboBadges.Controls.Add(this.lblKeypadOption);
   this.gboBadges.Controls.Add(this.lblAccessGroupInfo);
   this.gboBadges.Controls.Add(this.cboBadgeTagType);
   this.gboBadges.Controls.Add(this.lblBadgeTaggingType);
   this.gboBadges.Controls.Add(this.lblChangingthesevaluesappliestoALLPanels);
   this.gboBadges.Controls.Add(this.cboMaxBadgeDigits);
   this.gboBadges.Controls.Add(this.cboAccGrpPerBadge);
   this.gboBadges.Controls.Add(this.lblAccessGroupsPerBadge);
   this.gboBadges.Controls.Add(this.lblMaxBadgeDigitsatPanel);
   this.gboBadges.Dock = System.Windows.Forms.DockStyle.Top;
   this.gboBadges.Location = new System.Drawing.Point(0, 199);
   this.gboBadges.Name = "gboBadges";
   this.fieldSecurityComponent.SetSecurityKey(this.gboBadges, "Badge ALL Panels");
   this.gboBadges.Size = new System.Drawing.Size(695, 110);
   this.gboBadges.TabIndex = 3;
   // 
   // cboKeypadOption
   // 
   this.cboKeypadOption.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
   valueListItem5.DataValue = 0;
   valueListItem5.DisplayText = "Keypads not used";
   valueListItem6.DataValue = 1;
   valueListItem6.DisplayText = "4 Digit PIN";
   valueListItem7.DataValue = 2;
   valueListItem7.DisplayText = "9 Digit PIN";
   this.cboKeypadOption.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem6,
            valueListItem7});
   this.cboKeypadOption.Location = new System.Drawing.Point(97, 25);
   this.cboKeypadOption.Name = "cboKeypadOption";
   this.fieldSecurityComponent.SetSecurityKey(this.cboKeypadOption, "Keypad Option");
   this.cboKeypadOption.Size = new System.Drawing.Size(164, 21);
   this.cboKeypadOption.TabIndex = 50;
   this.cboKeypadOption.Tag = "";
   this.cboKeypadOption.AfterCloseUp += new System.EventHandler(this.cboKeypadOption_AfterCloseUp);
   // 
   // lblKeypadOption
   // 
   this.lblKeypadOption.Appearance = appearance11;
   this.lblKeypadOption.Location = new System.Drawing.Point(5, 29);
   this.lblKeypadOption.Name = "lblKeypadOption";
   this.fieldSecurityComponent.SetSecurityKey(this.lblKeypadOption, "Panel Type");
   this.lblKeypadOption.Size = new System.Drawing.Size(85, 14);
   this.lblKeypadOption.TabIndex = 49;
   this.lblKeypadOption.Text = "Keypad Option:";
   // 
   // lblAccessGroupInfo
   // 
   this.lblAccessGroupInfo.Appearance = appearance10;
   this.lblAccessGroupInfo.Location = new System.Drawing.Point(267, 80);
   this.lblAccessGroupInfo.Name = "lblAccessGroupInfo";
   this.lblAccessGroupInfo.Size = new System.Drawing.Size(370, 16);
}
    }
}
