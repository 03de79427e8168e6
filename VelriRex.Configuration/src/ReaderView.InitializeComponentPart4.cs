/*
 * Lays out priority, elevator and remote-control tabs, assigning field-security keys to controls.
 */
using System.Drawing;

namespace VelriRex.Configuration
{
    public partial class ReaderView : VelriRex.Plugin.Common.PluginGridTabBase
    {
        /// <summary>
        /// Also hooks grid selection, item-check, checkbox and combo value-change handlers.
        /// </summary>
        private void InitializeComponentPart4()
        {
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();

            this.fieldSecurityComponent.SetSecurityKey(this.lblEnableOperatorAcknowledge, "Miscellaneous Priorities");
            this.lblEnableOperatorAcknowledge.Size = new System.Drawing.Size(73, 41);
            this.lblEnableOperatorAcknowledge.TabIndex = 0;
            this.lblEnableOperatorAcknowledge.Text = "Enable Operator Acknowledge";
            appearance69.BackColor = System.Drawing.Color.Transparent;
            this.lblRequiresAlertResponseM.Appearance = appearance69;
            this.lblRequiresAlertResponseM.Location = new System.Drawing.Point(351, 20);
            this.lblRequiresAlertResponseM.Name = "lblRequiresAlertResponseM";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRequiresAlertResponseM, "Miscellaneous Priorities");
            this.lblRequiresAlertResponseM.Size = new System.Drawing.Size(55, 45);
            this.lblRequiresAlertResponseM.TabIndex = 0;
            this.lblRequiresAlertResponseM.Text = "Requires Alert Response";
            appearance70.BackColor = System.Drawing.Color.Transparent;
            this.lblPriorityM.Appearance = appearance70;
            this.lblPriorityM.Location = new System.Drawing.Point(282, 21);
            this.lblPriorityM.Name = "lblPriorityM";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriorityM, "Miscellaneous Priorities");
            this.lblPriorityM.Size = new System.Drawing.Size(54, 28);
            this.lblPriorityM.TabIndex = 0;
            this.lblPriorityM.Text = "Priority";
            appearance71.BackColor = System.Drawing.Color.Transparent;
            this.gboPrioritySettings.Appearance = appearance71;
            this.gboPrioritySettings.Controls.Add(this.pnlConsoleRelay);
            this.gboPrioritySettings.Controls.Add(this.seOtherDeniedPriority);
            this.gboPrioritySettings.Controls.Add(this.chkOtherDeniedReq);
            this.gboPrioritySettings.Controls.Add(this.lblOtherDenied);
            this.gboPrioritySettings.Controls.Add(this.seAPBViolatePriority);
            this.gboPrioritySettings.Controls.Add(this.chkAPBViolateReq);
            this.gboPrioritySettings.Controls.Add(this.lblAPBViolate);
            this.gboPrioritySettings.Controls.Add(this.seVoidBadge);
            this.gboPrioritySettings.Controls.Add(this.chkVoidBadgeReq);
            this.gboPrioritySettings.Controls.Add(this.lblVoidBadge);
            this.gboPrioritySettings.Controls.Add(this.seTrackedBadge);
            this.gboPrioritySettings.Controls.Add(this.chkTrackedBadgeReg);
            this.gboPrioritySettings.Controls.Add(this.lblTrackedBadge);
            this.gboPrioritySettings.Controls.Add(this.seDuressPriority);
            this.gboPrioritySettings.Controls.Add(this.chkDuressReq);
            this.gboPrioritySettings.Controls.Add(this.lblDuress);
            this.gboPrioritySettings.Controls.Add(this.seOpenTooLongPriority);
            this.gboPrioritySettings.Controls.Add(this.chkOpenTooLongReq);
            this.gboPrioritySettings.Controls.Add(this.lblOpenTooLong);
            this.gboPrioritySettings.Controls.Add(this.lblRequiresAlertResponse);
            this.gboPrioritySettings.Controls.Add(this.lblPriority);
            this.gboPrioritySettings.Controls.Add(this.seForcedDoorPriority);
            this.gboPrioritySettings.Controls.Add(this.chkForcedDoorReq);
            this.gboPrioritySettings.Controls.Add(this.lblForcedDoor);
            this.gboPrioritySettings.Location = new System.Drawing.Point(2, 2);
            this.gboPrioritySettings.Name = "gboPrioritySettings";
            this.fieldSecurityComponent.SetSecurityKey(this.gboPrioritySettings, "Priority settings");
            this.gboPrioritySettings.Size = new System.Drawing.Size(404, 262);
            this.gboPrioritySettings.TabIndex = 1;
            this.gboPrioritySettings.Text = "Priority Settings";
            // 
            // pnlConsoleRelay
            // 
            this.pnlConsoleRelay.Controls.Add(this.lblActivateConsoleRelay);
            this.pnlConsoleRelay.Controls.Add(this.chkOpenTooLongAct);
            this.pnlConsoleRelay.Controls.Add(this.chkForcedDoorAct);
            this.pnlConsoleRelay.Controls.Add(this.chkOtherDeniedAct);
            this.pnlConsoleRelay.Controls.Add(this.chkAPBViolateAct);
            this.pnlConsoleRelay.Controls.Add(this.chkVoidBadgeAct);
            this.pnlConsoleRelay.Controls.Add(this.chkTrackedBadgeAct);
            this.pnlConsoleRelay.Controls.Add(this.chkDuressAct);
            this.pnlConsoleRelay.Location = new System.Drawing.Point(323, 14);
            this.pnlConsoleRelay.Name = "pnlConsoleRelay";
            this.pnlConsoleRelay.Size = new System.Drawing.Size(69, 241);
            this.pnlConsoleRelay.TabIndex = 18;
            // 
            // lblActivateConsoleRelay
            // 
            appearance72.BackColor = System.Drawing.Color.Transparent;
            this.lblActivateConsoleRelay.Appearance = appearance72;
            this.lblActivateConsoleRelay.Location = new System.Drawing.Point(3, 3);
            this.lblActivateConsoleRelay.Name = "lblActivateConsoleRelay";
            this.fieldSecurityComponent.SetSecurityKey(this.lblActivateConsoleRelay, "Priority settings");
            this.lblActivateConsoleRelay.Size = new System.Drawing.Size(55, 45);
            this.lblActivateConsoleRelay.TabIndex = 0;
            this.lblActivateConsoleRelay.Text = "Activate Console Relay";
            // 
            // chkOpenTooLongAct
            // 
            this.chkOpenTooLongAct.BackColor = System.Drawing.Color.Transparent;
            this.chkOpenTooLongAct.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkOpenTooLongAct.Location = new System.Drawing.Point(8, 81);
            this.chkOpenTooLongAct.Name = "chkOpenTooLongAct";
            this.fieldSecurityComponent.SetSecurityKey(this.chkOpenTooLongAct, "Open Too Long");
            this.chkOpenTooLongAct.Size = new System.Drawing.Size(42, 20);
            this.chkOpenTooLongAct.TabIndex = 20;
            this.chkOpenTooLongAct.Text = "Yes";
            // 
            // chkForcedDoorAct
            // 
            this.chkForcedDoorAct.BackColor = System.Drawing.Color.Transparent;
            this.chkForcedDoorAct.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkForcedDoorAct.Location = new System.Drawing.Point(8, 52);
            this.chkForcedDoorAct.Name = "chkForcedDoorAct";
            this.fieldSecurityComponent.SetSecurityKey(this.chkForcedDoorAct, "Forced Door");
            this.chkForcedDoorAct.Size = new System.Drawing.Size(42, 20);
            this.chkForcedDoorAct.TabIndex = 19;
            this.chkForcedDoorAct.Text = "Yes";
            // 
            // chkOtherDeniedAct
            // 
            this.chkOtherDeniedAct.BackColor = System.Drawing.Color.Transparent;
            this.chkOtherDeniedAct.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkOtherDeniedAct.Location = new System.Drawing.Point(8, 217);
            this.chkOtherDeniedAct.Name = "chkOtherDeniedAct";
            this.fieldSecurityComponent.SetSecurityKey(this.chkOtherDeniedAct, "Other Denied");
            this.chkOtherDeniedAct.Size = new System.Drawing.Size(42, 20);
            this.chkOtherDeniedAct.TabIndex = 25;
            this.chkOtherDeniedAct.Text = "Yes";
            // 
            // chkAPBViolateAct
            // 
            this.chkAPBViolateAct.BackColor = System.Drawing.Color.Transparent;
            this.chkAPBViolateAct.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAPBViolateAct.Location = new System.Drawing.Point(8, 190);
            this.chkAPBViolateAct.Name = "chkAPBViolateAct";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAPBViolateAct, "APB Violate");
            this.chkAPBViolateAct.Size = new System.Drawing.Size(42, 20);
            this.chkAPBViolateAct.TabIndex = 24;
            this.chkAPBViolateAct.Text = "Yes";
            // 
            // chkVoidBadgeAct
            // 
            this.chkVoidBadgeAct.BackColor = System.Drawing.Color.Transparent;
            this.chkVoidBadgeAct.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkVoidBadgeAct.Location = new System.Drawing.Point(8, 163);
            this.chkVoidBadgeAct.Name = "chkVoidBadgeAct";
            this.fieldSecurityComponent.SetSecurityKey(this.chkVoidBadgeAct, "Void Badge");
            this.chkVoidBadgeAct.Size = new System.Drawing.Size(42, 20);
            this.chkVoidBadgeAct.TabIndex = 23;
            this.chkVoidBadgeAct.Text = "Yes";
            // 
            // chkTrackedBadgeAct
            // 
            this.chkTrackedBadgeAct.BackColor = System.Drawing.Color.Transparent;
            this.chkTrackedBadgeAct.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTrackedBadgeAct.Location = new System.Drawing.Point(8, 136);
            this.chkTrackedBadgeAct.Name = "chkTrackedBadgeAct";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTrackedBadgeAct, "Tracked Badge");
            this.chkTrackedBadgeAct.Size = new System.Drawing.Size(42, 20);
            this.chkTrackedBadgeAct.TabIndex = 22;
            this.chkTrackedBadgeAct.Text = "Yes";
            // 
            // chkDuressAct
            // 
            this.chkDuressAct.BackColor = System.Drawing.Color.Transparent;
            this.chkDuressAct.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDuressAct.Location = new System.Drawing.Point(8, 109);
            this.chkDuressAct.Name = "chkDuressAct";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDuressAct, "Duress");
            this.chkDuressAct.Size = new System.Drawing.Size(42, 20);
            this.chkDuressAct.TabIndex = 21;
            this.chkDuressAct.Text = "Yes";
            // 
            // seOtherDeniedPriority
            // 
            this.seOtherDeniedPriority.Location = new System.Drawing.Point(178, 230);
            this.seOtherDeniedPriority.MaxValue = 99;
            this.seOtherDeniedPriority.MinValue = 0;
            this.seOtherDeniedPriority.Name = "seOtherDeniedPriority";
            this.seOtherDeniedPriority.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seOtherDeniedPriority, "Other Denied");
            this.seOtherDeniedPriority.Size = new System.Drawing.Size(68, 21);
            this.seOtherDeniedPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seOtherDeniedPriority.TabIndex = 16;
            // 
            // chkOtherDeniedReq
            // 
            this.chkOtherDeniedReq.BackColor = System.Drawing.Color.Transparent;
            this.chkOtherDeniedReq.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkOtherDeniedReq.Location = new System.Drawing.Point(265, 232);
            this.chkOtherDeniedReq.Name = "chkOtherDeniedReq";
            this.fieldSecurityComponent.SetSecurityKey(this.chkOtherDeniedReq, "Other Denied");
            this.chkOtherDeniedReq.Size = new System.Drawing.Size(47, 20);
            this.chkOtherDeniedReq.TabIndex = 17;
            this.chkOtherDeniedReq.Text = "Yes";
            // 
            // lblOtherDenied
            // 
            appearance73.BackColor = System.Drawing.Color.Transparent;
            this.lblOtherDenied.Appearance = appearance73;
            this.lblOtherDenied.Location = new System.Drawing.Point(15, 234);
            this.lblOtherDenied.Name = "lblOtherDenied";
            this.fieldSecurityComponent.SetSecurityKey(this.lblOtherDenied, "Other Denied");
            this.lblOtherDenied.Size = new System.Drawing.Size(155, 20);
            this.lblOtherDenied.TabIndex = 0;
            this.lblOtherDenied.Text = "Other Denied";
            // 
            // seAPBViolatePriority
            // 
            this.seAPBViolatePriority.Location = new System.Drawing.Point(178, 203);
            this.seAPBViolatePriority.MaxValue = 99;
            this.seAPBViolatePriority.MinValue = 0;
            this.seAPBViolatePriority.Name = "seAPBViolatePriority";
            this.seAPBViolatePriority.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seAPBViolatePriority, "APB Violate");
            this.seAPBViolatePriority.Size = new System.Drawing.Size(68, 21);
            this.seAPBViolatePriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seAPBViolatePriority.TabIndex = 14;
            // 
            // chkAPBViolateReq
            // 
            this.chkAPBViolateReq.BackColor = System.Drawing.Color.Transparent;
            this.chkAPBViolateReq.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAPBViolateReq.Location = new System.Drawing.Point(265, 205);
            this.chkAPBViolateReq.Name = "chkAPBViolateReq";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAPBViolateReq, "APB Violate");
            this.chkAPBViolateReq.Size = new System.Drawing.Size(47, 20);
            this.chkAPBViolateReq.TabIndex = 15;
            this.chkAPBViolateReq.Text = "Yes";
            // 
            // lblAPBViolate
            // 
            appearance74.BackColor = System.Drawing.Color.Transparent;
            this.lblAPBViolate.Appearance = appearance74;
            this.lblAPBViolate.Location = new System.Drawing.Point(15, 207);
            this.lblAPBViolate.Name = "lblAPBViolate";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAPBViolate, "APB Violate");
            this.lblAPBViolate.Size = new System.Drawing.Size(155, 20);
            this.lblAPBViolate.TabIndex = 0;
            this.lblAPBViolate.Text = "APB Violate";
            // 
            // seVoidBadge
            // 
            this.seVoidBadge.Location = new System.Drawing.Point(178, 176);
            this.seVoidBadge.MaxValue = 99;
            this.seVoidBadge.MinValue = 0;
            this.seVoidBadge.Name = "seVoidBadge";
            this.seVoidBadge.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seVoidBadge, "Void Badge");
            this.seVoidBadge.Size = new System.Drawing.Size(68, 21);
            this.seVoidBadge.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seVoidBadge.TabIndex = 12;
            // 
            // chkVoidBadgeReq
            // 
            this.chkVoidBadgeReq.BackColor = System.Drawing.Color.Transparent;
            this.chkVoidBadgeReq.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkVoidBadgeReq.Location = new System.Drawing.Point(265, 178);
            this.chkVoidBadgeReq.Name = "chkVoidBadgeReq";
            this.fieldSecurityComponent.SetSecurityKey(this.chkVoidBadgeReq, "Void Badge");
            this.chkVoidBadgeReq.Size = new System.Drawing.Size(47, 20);
            this.chkVoidBadgeReq.TabIndex = 13;
            this.chkVoidBadgeReq.Text = "Yes";
            // 
            // lblVoidBadge
            // 
            appearance75.BackColor = System.Drawing.Color.Transparent;
            this.lblVoidBadge.Appearance = appearance75;
            this.lblVoidBadge.Location = new System.Drawing.Point(15, 180);
            this.lblVoidBadge.Name = "lblVoidBadge";
            this.fieldSecurityComponent.SetSecurityKey(this.lblVoidBadge, "Void Badge");
            this.lblVoidBadge.Size = new System.Drawing.Size(155, 20);
            this.lblVoidBadge.TabIndex = 0;
            this.lblVoidBadge.Text = "Void Badge";
            // 
            // seTrackedBadge
            // 
            this.seTrackedBadge.Location = new System.Drawing.Point(178, 149);
            this.seTrackedBadge.MaxValue = 99;
            this.seTrackedBadge.MinValue = 0;
            this.seTrackedBadge.Name = "seTrackedBadge";
            this.seTrackedBadge.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seTrackedBadge, "Tracked Badge");
            this.seTrackedBadge.Size = new System.Drawing.Size(68, 21);
            this.seTrackedBadge.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seTrackedBadge.TabIndex = 10;
            // 
            // chkTrackedBadgeReg
            // 
            this.chkTrackedBadgeReg.BackColor = System.Drawing.Color.Transparent;
            this.chkTrackedBadgeReg.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTrackedBadgeReg.Location = new System.Drawing.Point(265, 151);
            this.chkTrackedBadgeReg.Name = "chkTrackedBadgeReg";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTrackedBadgeReg, "Tracked Badge");
            this.chkTrackedBadgeReg.Size = new System.Drawing.Size(47, 20);
            this.chkTrackedBadgeReg.TabIndex = 11;
            this.chkTrackedBadgeReg.Text = "Yes";
            // 
            // lblTrackedBadge
            // 
            appearance76.BackColor = System.Drawing.Color.Transparent;
            this.lblTrackedBadge.Appearance = appearance76;
            this.lblTrackedBadge.Location = new System.Drawing.Point(15, 153);
            this.lblTrackedBadge.Name = "lblTrackedBadge";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTrackedBadge, "Tracked Badge");
            this.lblTrackedBadge.Size = new System.Drawing.Size(155, 20);
            this.lblTrackedBadge.TabIndex = 0;
            this.lblTrackedBadge.Text = "Tracked Badge";
            // 
            // seDuressPriority
            // 
            this.seDuressPriority.Location = new System.Drawing.Point(178, 122);
            this.seDuressPriority.MaxValue = 99;
            this.seDuressPriority.MinValue = 0;
            this.seDuressPriority.Name = "seDuressPriority";
            this.seDuressPriority.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seDuressPriority, "Duress");
            this.seDuressPriority.Size = new System.Drawing.Size(68, 21);
            this.seDuressPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seDuressPriority.TabIndex = 8;
            // 
            // chkDuressReq
            // 
            this.chkDuressReq.BackColor = System.Drawing.Color.Transparent;
            this.chkDuressReq.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDuressReq.Location = new System.Drawing.Point(265, 124);
            this.chkDuressReq.Name = "chkDuressReq";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDuressReq, "Duress");
            this.chkDuressReq.Size = new System.Drawing.Size(47, 20);
            this.chkDuressReq.TabIndex = 9;
            this.chkDuressReq.Text = "Yes";
            // 
            // lblDuress
            // 
            appearance77.BackColor = System.Drawing.Color.Transparent;
            this.lblDuress.Appearance = appearance77;
            this.lblDuress.Location = new System.Drawing.Point(15, 126);
            this.lblDuress.Name = "lblDuress";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDuress, "Duress");
            this.lblDuress.Size = new System.Drawing.Size(155, 20);
            this.lblDuress.TabIndex = 0;
            this.lblDuress.Text = "Duress";
            // 
            // seOpenTooLongPriority
            // 
            this.seOpenTooLongPriority.Location = new System.Drawing.Point(178, 95);
            this.seOpenTooLongPriority.MaxValue = 99;
            this.seOpenTooLongPriority.MinValue = 0;
            this.seOpenTooLongPriority.Name = "seOpenTooLongPriority";
            this.seOpenTooLongPriority.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seOpenTooLongPriority, "Open Too Long");
            this.seOpenTooLongPriority.Size = new System.Drawing.Size(68, 21);
            this.seOpenTooLongPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seOpenTooLongPriority.TabIndex = 6;
            // 
            // chkOpenTooLongReq
            // 
            this.chkOpenTooLongReq.BackColor = System.Drawing.Color.Transparent;
            this.chkOpenTooLongReq.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkOpenTooLongReq.Location = new System.Drawing.Point(265, 97);
            this.chkOpenTooLongReq.Name = "chkOpenTooLongReq";
            this.fieldSecurityComponent.SetSecurityKey(this.chkOpenTooLongReq, "Open Too Long");
            this.chkOpenTooLongReq.Size = new System.Drawing.Size(47, 20);
            this.chkOpenTooLongReq.TabIndex = 6;
            this.chkOpenTooLongReq.Text = "Yes";
            // 
            // lblOpenTooLong
            // 
            appearance78.BackColor = System.Drawing.Color.Transparent;
            this.lblOpenTooLong.Appearance = appearance78;
            this.lblOpenTooLong.Location = new System.Drawing.Point(15, 99);
            this.lblOpenTooLong.Name = "lblOpenTooLong";
            this.fieldSecurityComponent.SetSecurityKey(this.lblOpenTooLong, "Open Too Long");
            this.lblOpenTooLong.Size = new System.Drawing.Size(158, 20);
            this.lblOpenTooLong.TabIndex = 0;
            this.lblOpenTooLong.Text = "Open Too Long";
            // 
            // lblRequiresAlertResponse
            // 
            appearance79.BackColor = System.Drawing.Color.Transparent;
            this.lblRequiresAlertResponse.Appearance = appearance79;
            this.lblRequiresAlertResponse.Location = new System.Drawing.Point(254, 18);
            this.lblRequiresAlertResponse.Name = "lblRequiresAlertResponse";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRequiresAlertResponse, "Priority settings");
            this.lblRequiresAlertResponse.Size = new System.Drawing.Size(58, 44);
            this.lblRequiresAlertResponse.TabIndex = 0;
            this.lblRequiresAlertResponse.Text = "Requires Alert Response";
            // 
            // lblPriority
            // 
            appearance80.BackColor = System.Drawing.Color.Transparent;
            this.lblPriority.Appearance = appearance80;
            this.lblPriority.Location = new System.Drawing.Point(178, 20);
            this.lblPriority.Name = "lblPriority";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriority, "Priority settings");
            this.lblPriority.Size = new System.Drawing.Size(61, 24);
            this.lblPriority.TabIndex = 0;
            this.lblPriority.Text = "Priority";
            // 
            // seForcedDoorPriority
            // 
            this.seForcedDoorPriority.Location = new System.Drawing.Point(178, 66);
            this.seForcedDoorPriority.MaxValue = 99;
            this.seForcedDoorPriority.MinValue = 0;
            this.seForcedDoorPriority.Name = "seForcedDoorPriority";
            this.seForcedDoorPriority.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seForcedDoorPriority, "Forced Door");
            this.seForcedDoorPriority.Size = new System.Drawing.Size(68, 21);
            this.seForcedDoorPriority.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seForcedDoorPriority.TabIndex = 4;
            // 
            // chkForcedDoorReq
            // 
            this.chkForcedDoorReq.BackColor = System.Drawing.Color.Transparent;
            this.chkForcedDoorReq.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkForcedDoorReq.Location = new System.Drawing.Point(265, 68);
            this.chkForcedDoorReq.Name = "chkForcedDoorReq";
            this.fieldSecurityComponent.SetSecurityKey(this.chkForcedDoorReq, "Forced Door");
            this.chkForcedDoorReq.Size = new System.Drawing.Size(47, 20);
            this.chkForcedDoorReq.TabIndex = 5;
            this.chkForcedDoorReq.Text = "Yes";
            // 
            // lblForcedDoor
            // 
            appearance81.BackColor = System.Drawing.Color.Transparent;
            this.lblForcedDoor.Appearance = appearance81;
            this.lblForcedDoor.Location = new System.Drawing.Point(15, 70);
            this.lblForcedDoor.Name = "lblForcedDoor";
            this.fieldSecurityComponent.SetSecurityKey(this.lblForcedDoor, "Forced Door");
            this.lblForcedDoor.Size = new System.Drawing.Size(155, 20);
            this.lblForcedDoor.TabIndex = 0;
            this.lblForcedDoor.Text = "Forced Door";
            // 
            // tpElevatorAccess
            // 
            this.tpElevatorAccess.AutoScroll = true;
            this.tpElevatorAccess.Controls.Add(this.tcElevatorControl);
            this.tpElevatorAccess.Location = new System.Drawing.Point(-10000, -10000);
            this.tpElevatorAccess.Name = "tpElevatorAccess";
            this.tpElevatorAccess.Size = new System.Drawing.Size(861, 360);
            // 
            // tcElevatorControl
            // 
            appearance83.BackColor = System.Drawing.SystemColors.Control;
            this.tcElevatorControl.Appearance = appearance83;
            appearance84.BackColor = System.Drawing.SystemColors.Control;
            this.tcElevatorControl.ClientAreaAppearance = appearance84;
            this.tcElevatorControl.Controls.Add(this.tpRelayCallButtons);
            this.tcElevatorControl.Controls.Add(this.tpFloorAccess);
            this.tcElevatorControl.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tcElevatorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcElevatorControl.Location = new System.Drawing.Point(0, 0);
            this.tcElevatorControl.Name = "tcElevatorControl";
            this.tcElevatorControl.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tcElevatorControl.Size = new System.Drawing.Size(861, 360);
            this.tcElevatorControl.TabIndex = 3;
            ultraTab2.TabPage = this.tpRelayCallButtons;
            ultraTab2.Text = "Rely Call Buttons";
            ultraTab3.TabPage = this.tpFloorAccess;
            ultraTab3.Text = "Floor Access";
            this.tcElevatorControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2,
            ultraTab3});
            // 
            // tpRelayCallButtons
            // 
            this.tpRelayCallButtons.Controls.Add(this.gboRelayCallButtons);
            this.tpRelayCallButtons.Controls.Add(this.grdAccessGroups);
            this.tpRelayCallButtons.Location = new System.Drawing.Point(1, 23);
            this.tpRelayCallButtons.Name = "tpRelayCallButtons";
            this.tpRelayCallButtons.Size = new System.Drawing.Size(857, 334);
            // 
            // gboRelayCallButtons
            // 
            this.gboRelayCallButtons.Controls.Add(this.clbElevators);
            this.gboRelayCallButtons.Location = new System.Drawing.Point(0, 113);
            this.gboRelayCallButtons.Name = "gboRelayCallButtons";
            this.gboRelayCallButtons.Size = new System.Drawing.Size(857, 180);
            this.gboRelayCallButtons.TabIndex = 2;
            this.gboRelayCallButtons.Text = "Relay Call Buttons";
            // 
            // clbElevators
            // 
            this.clbElevators.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clbElevators.CheckOnClick = true;
            this.clbElevators.ColumnWidth = 300;
            this.clbElevators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbElevators.FormattingEnabled = true;
            this.clbElevators.Location = new System.Drawing.Point(3, 16);
            this.clbElevators.MultiColumn = true;
            this.clbElevators.Name = "clbElevators";
            this.fieldSecurityComponent.SetSecurityKey(this.clbElevators, "Elevator Access");
            this.clbElevators.Size = new System.Drawing.Size(851, 161);
            this.clbElevators.TabIndex = 3;
            this.clbElevators.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbElevators_ItemCheck);
            // 
            // grdAccessGroups
            // 
            this.grdAccessGroups.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdAccessGroups.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdAccessGroups.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdAccessGroups.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.grdAccessGroups.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
            this.grdAccessGroups.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdAccessGroups.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.grdAccessGroups.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdAccessGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdAccessGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdAccessGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdAccessGroups.Location = new System.Drawing.Point(0, 0);
            this.grdAccessGroups.Name = "grdAccessGroups";
            this.fieldSecurityComponent.SetSecurityKey(this.grdAccessGroups, "Elevator Access");
            this.grdAccessGroups.Size = new System.Drawing.Size(857, 113);
            this.grdAccessGroups.TabIndex = 1;
            this.grdAccessGroups.AfterRowActivate += new System.EventHandler(this.grdAccessGroups_AfterRowActivate);
            this.grdAccessGroups.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugAccessGroups_AfterSelectChange);
            this.grdAccessGroups.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.ugAccessGroups_BeforeSelectChange);
            // 
            // tpFloorAccess
            // 
            this.tpFloorAccess.AutoScroll = true;
            this.tpFloorAccess.Controls.Add(this.gboFloors);
            this.tpFloorAccess.Controls.Add(this.ultraGroupBox3);
            this.tpFloorAccess.Controls.Add(this.grdFloorAccessGroups);
            this.tpFloorAccess.Location = new System.Drawing.Point(-10000, -10000);
            this.tpFloorAccess.Name = "tpFloorAccess";
            this.tpFloorAccess.Size = new System.Drawing.Size(857, 334);
            // 
            // gboFloors
            // 
            this.gboFloors.Controls.Add(this.utElevators);
            this.gboFloors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboFloors.Location = new System.Drawing.Point(0, 172);
            this.gboFloors.Name = "gboFloors";
            this.gboFloors.Size = new System.Drawing.Size(857, 162);
            this.gboFloors.TabIndex = 5;
            this.gboFloors.Text = "Allowed Floors List";
            // 
            // utElevators
            // 
            this.utElevators.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utElevators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utElevators.Location = new System.Drawing.Point(3, 16);
            this.utElevators.Name = "utElevators";
            override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBoxTriState;
            this.utElevators.Override = override1;
            this.fieldSecurityComponent.SetSecurityKey(this.utElevators, "Floors List");
            this.utElevators.Size = new System.Drawing.Size(851, 143);
            this.utElevators.TabIndex = 6;
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.panel4);
            this.ultraGroupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox3.Location = new System.Drawing.Point(0, 113);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(857, 59);
            this.ultraGroupBox3.TabIndex = 6;
            this.ultraGroupBox3.Text = "DEC Configuration";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chkDECReader);
            this.panel4.Controls.Add(this.chkGenerateAlert);
            this.panel4.Controls.Add(this.cboElevServer);
            this.panel4.Controls.Add(this.lblElevServer);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 16);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(851, 37);
            this.panel4.TabIndex = 5;
            // 
            // chkDECReader
            // 
            this.chkDECReader.BackColor = System.Drawing.Color.Transparent;
            this.chkDECReader.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDECReader.Location = new System.Drawing.Point(350, 6);
            this.chkDECReader.Name = "chkDECReader";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDECReader, "DEC Reader");
            this.chkDECReader.Size = new System.Drawing.Size(130, 20);
            this.chkDECReader.TabIndex = 20;
            this.chkDECReader.Text = "DEC Reader";
            // 
            // chkGenerateAlert
            // 
            this.chkGenerateAlert.BackColor = System.Drawing.Color.Transparent;
            this.chkGenerateAlert.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkGenerateAlert.Location = new System.Drawing.Point(533, 6);
            this.chkGenerateAlert.Name = "chkGenerateAlert";
            this.fieldSecurityComponent.SetSecurityKey(this.chkGenerateAlert, "Generate Alert");
            this.chkGenerateAlert.Size = new System.Drawing.Size(130, 20);
            this.chkGenerateAlert.TabIndex = 19;
            this.chkGenerateAlert.Text = "Generate Alert";
            // 
            // cboElevServer
            // 
            this.cboElevServer.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboElevServer.Location = new System.Drawing.Point(170, 5);
            this.cboElevServer.LookUpQuery = null;
            this.cboElevServer.MaxLimit = 0;
            this.cboElevServer.Name = "cboElevServer";
            this.fieldSecurityComponent.SetSecurityKey(this.cboElevServer, "Elevator Server");
            this.cboElevServer.SetInLoading = ((VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor.SetInLoadingType)(null));
            this.cboElevServer.Size = new System.Drawing.Size(163, 21);
            this.cboElevServer.TabIndex = 10;
            this.cboElevServer.ValueChanged += new System.EventHandler(this.cboElevServer_ValueChanged);
            // 
            // lblElevServer
            // 
            appearance87.BackColor = System.Drawing.Color.Transparent;
            appearance87.TextVAlignAsString = "Middle";
            this.lblElevServer.Appearance = appearance87;
            this.lblElevServer.Location = new System.Drawing.Point(14, 6);
            this.lblElevServer.Name = "lblElevServer";
            this.fieldSecurityComponent.SetSecurityKey(this.lblElevServer, "Elevator Server");
            this.lblElevServer.Size = new System.Drawing.Size(150, 20);
            this.lblElevServer.TabIndex = 9;
            this.lblElevServer.Text = "Elevator Server";
            // 
            // grdFloorAccessGroups
            // 
            this.grdFloorAccessGroups.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdFloorAccessGroups.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdFloorAccessGroups.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdFloorAccessGroups.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.grdFloorAccessGroups.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
            this.grdFloorAccessGroups.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdFloorAccessGroups.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.grdFloorAccessGroups.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdFloorAccessGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdFloorAccessGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdFloorAccessGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdFloorAccessGroups.Location = new System.Drawing.Point(0, 0);
            this.grdFloorAccessGroups.Name = "grdFloorAccessGroups";
            this.fieldSecurityComponent.SetSecurityKey(this.grdFloorAccessGroups, "Elevator Access");
            this.grdFloorAccessGroups.Size = new System.Drawing.Size(857, 113);
            this.grdFloorAccessGroups.TabIndex = 4;
            this.grdFloorAccessGroups.AfterRowActivate += new System.EventHandler(this.grdFloorAccessGroups_AfterRowActivate);
            this.grdFloorAccessGroups.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdFloorAccessGroups_AfterSelectChange);
            this.grdFloorAccessGroups.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.grdFloorAccessGroups_BeforeSelectChange);
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(857, 334);
            // 
            // tpRemoteControl
            // 
            this.tpRemoteControl.AutoScroll = true;
            this.tpRemoteControl.Controls.Add(this.gbTelratixAlarmPanelAreas);
            this.tpRemoteControl.Controls.Add(this.gboCCTVActivationConditionRC);
            this.tpRemoteControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tpRemoteControl.Name = "tpRemoteControl";
            this.tpRemoteControl.Size = new System.Drawing.Size(861, 360);
            // 
            // gbTelratixAlarmPanelAreas
            // 
            appearance85.BackColor = System.Drawing.Color.Transparent;
            this.gbTelratixAlarmPanelAreas.Appearance = appearance85;
            this.gbTelratixAlarmPanelAreas.Controls.Add(this.chkTelratix8);
            this.gbTelratixAlarmPanelAreas.Controls.Add(this.chkTelratix4);
            this.gbTelratixAlarmPanelAreas.Controls.Add(this.chkTelratix7);
            this.gbTelratixAlarmPanelAreas.Controls.Add(this.chkTelratix6);
            this.gbTelratixAlarmPanelAreas.Controls.Add(this.chkTelratix5);
            this.gbTelratixAlarmPanelAreas.Controls.Add(this.chkTelratix3);
            this.gbTelratixAlarmPanelAreas.Controls.Add(this.chkTelratix2);
            this.gbTelratixAlarmPanelAreas.Controls.Add(this.chkTelratix1);
            this.gbTelratixAlarmPanelAreas.Location = new System.Drawing.Point(3, 10);
            this.gbTelratixAlarmPanelAreas.Name = "gbTelratixAlarmPanelAreas";
            this.fieldSecurityComponent.SetSecurityKey(this.gbTelratixAlarmPanelAreas, "Telratix Alarm Panel Areas");
            this.gbTelratixAlarmPanelAreas.Size = new System.Drawing.Size(617, 155);
            this.gbTelratixAlarmPanelAreas.TabIndex = 1;
            this.gbTelratixAlarmPanelAreas.Text = "Telratix Alarm Panel Areas";
            // 
            // chkTelratix8
            // 
            this.chkTelratix8.BackColor = System.Drawing.Color.Transparent;
            this.chkTelratix8.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTelratix8.Location = new System.Drawing.Point(300, 118);
            this.chkTelratix8.Name = "chkTelratix8";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTelratix8, "Telratix Alarm Panel Area 8");
            this.chkTelratix8.Size = new System.Drawing.Size(265, 28);
            this.chkTelratix8.TabIndex = 11;
            this.chkTelratix8.Text = "Telratix Alarm Panel Area 8";
            this.chkTelratix8.CheckedChanged += new System.EventHandler(this.chkTelratix1_CheckedChanged);
            // 
            // chkTelratix4
            // 
            this.chkTelratix4.BackColor = System.Drawing.Color.Transparent;
            this.chkTelratix4.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTelratix4.Location = new System.Drawing.Point(8, 118);
            this.chkTelratix4.Name = "chkTelratix4";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTelratix4, "Telratix Alarm Panel Area 4");
            this.chkTelratix4.Size = new System.Drawing.Size(265, 28);
            this.chkTelratix4.TabIndex = 7;
            this.chkTelratix4.Text = "Telratix Alarm Panel Area 4";
            this.chkTelratix4.CheckedChanged += new System.EventHandler(this.chkTelratix1_CheckedChanged);
            // 
            // chkTelratix7
            // 
            this.chkTelratix7.BackColor = System.Drawing.Color.Transparent;
            this.chkTelratix7.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTelratix7.Location = new System.Drawing.Point(300, 85);
            this.chkTelratix7.Name = "chkTelratix7";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTelratix7, "Telratix Alarm Panel Area 7");
            this.chkTelratix7.Size = new System.Drawing.Size(265, 28);
            this.chkTelratix7.TabIndex = 10;
            this.chkTelratix7.Text = "Telratix Alarm Panel Area 7";
            this.chkTelratix7.CheckedChanged += new System.EventHandler(this.chkTelratix1_CheckedChanged);
            // 
            // chkTelratix6
            // 
            this.chkTelratix6.BackColor = System.Drawing.Color.Transparent;
            this.chkTelratix6.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTelratix6.Location = new System.Drawing.Point(300, 52);
            this.chkTelratix6.Name = "chkTelratix6";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTelratix6, "Telratix Alarm Panel Area 6");
            this.chkTelratix6.Size = new System.Drawing.Size(265, 28);
            this.chkTelratix6.TabIndex = 9;
            this.chkTelratix6.Text = "Telratix Alarm Panel Area 6";
            this.chkTelratix6.CheckedChanged += new System.EventHandler(this.chkTelratix1_CheckedChanged);
            // 
            // chkTelratix5
            // 
            this.chkTelratix5.BackColor = System.Drawing.Color.Transparent;
            this.chkTelratix5.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTelratix5.Location = new System.Drawing.Point(300, 19);
            this.chkTelratix5.Name = "chkTelratix5";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTelratix5, "Telratix Alarm Panel Area 5");
            this.chkTelratix5.Size = new System.Drawing.Size(265, 28);
            this.chkTelratix5.TabIndex = 8;
            this.chkTelratix5.Text = "Telratix Alarm Panel Area 5";
            this.chkTelratix5.CheckedChanged += new System.EventHandler(this.chkTelratix1_CheckedChanged);
            // 
            // chkTelratix3
            // 
            this.chkTelratix3.BackColor = System.Drawing.Color.Transparent;
            this.chkTelratix3.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTelratix3.Location = new System.Drawing.Point(8, 85);
            this.chkTelratix3.Name = "chkTelratix3";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTelratix3, "Telratix Alarm Panel Area 3");
            this.chkTelratix3.Size = new System.Drawing.Size(265, 28);
            this.chkTelratix3.TabIndex = 6;
            this.chkTelratix3.Text = "Telratix Alarm Panel Area 3";
            this.chkTelratix3.CheckedChanged += new System.EventHandler(this.chkTelratix1_CheckedChanged);
            // 
            // chkTelratix2
            // 
            this.chkTelratix2.BackColor = System.Drawing.Color.Transparent;
            this.chkTelratix2.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTelratix2.Location = new System.Drawing.Point(8, 52);
            this.chkTelratix2.Name = "chkTelratix2";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTelratix2, "Telratix Alarm Panel Area 2");
            this.chkTelratix2.Size = new System.Drawing.Size(265, 28);
            this.chkTelratix2.TabIndex = 5;
            this.chkTelratix2.Text = "Telratix Alarm Panel Area 2";
            this.chkTelratix2.CheckedChanged += new System.EventHandler(this.chkTelratix1_CheckedChanged);
            // 
            // chkTelratix1
            // 
            this.chkTelratix1.BackColor = System.Drawing.Color.Transparent;
            this.chkTelratix1.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTelratix1.Location = new System.Drawing.Point(8, 19);
            this.chkTelratix1.Name = "chkTelratix1";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTelratix1, "Telratix Alarm Panel Area 1");
            this.chkTelratix1.Size = new System.Drawing.Size(265, 28);
            this.chkTelratix1.TabIndex = 4;
            this.chkTelratix1.Text = "Telratix Alarm Panel Area 1";
            this.chkTelratix1.CheckedChanged += new System.EventHandler(this.chkTelratix1_CheckedChanged);
            // 
            // gboCCTVActivationConditionRC
            // 
            appearance98.BackColor = System.Drawing.Color.Transparent;
            this.gboCCTVActivationConditionRC.Appearance = appearance98;
            this.gboCCTVActivationConditionRC.Controls.Add(this.cboCCTVCommandName);
            this.gboCCTVActivationConditionRC.Controls.Add(this.lblCCTVCommandName);
            this.gboCCTVActivationConditionRC.Controls.Add(this.chkBypassRC);
            this.gboCCTVActivationConditionRC.Controls.Add(this.chkValidBadgeRC);
            this.gboCCTVActivationConditionRC.Controls.Add(this.chkVoidBadgeRC);
            this.gboCCTVActivationConditionRC.Controls.Add(this.chkTrackedBadgeRC);
            this.gboCCTVActivationConditionRC.Controls.Add(this.lblYesTrackedBadgeRC);
            this.gboCCTVActivationConditionRC.Controls.Add(this.chkDuressRC);
            this.gboCCTVActivationConditionRC.Controls.Add(this.lblYesDuressRC);
            this.gboCCTVActivationConditionRC.Controls.Add(this.chkForcedDoorRC);
            this.gboCCTVActivationConditionRC.Controls.Add(this.lblYesForcedDoorRC);
            this.gboCCTVActivationConditionRC.Location = new System.Drawing.Point(3, 171);
            this.gboCCTVActivationConditionRC.Name = "gboCCTVActivationConditionRC";
            this.fieldSecurityComponent.SetSecurityKey(this.gboCCTVActivationConditionRC, "CCTV Activation Condition");
            this.gboCCTVActivationConditionRC.Size = new System.Drawing.Size(617, 134);
            this.gboCCTVActivationConditionRC.TabIndex = 2;
            this.gboCCTVActivationConditionRC.Text = "CCTV Activation Condition";
            this.gboCCTVActivationConditionRC.Visible = false;
            // 
            // cboCCTVCommandName
            // 
            this.cboCCTVCommandName.CustomPartitioning = false;
            this.cboCCTVCommandName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCCTVCommandName.DtLookup = null;
            this.cboCCTVCommandName.IncCount = false;
        }

    }
}
