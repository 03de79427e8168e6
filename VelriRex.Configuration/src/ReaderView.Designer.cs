using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.FormattedLinkLabel;
using Appearance = Infragistics.Win.Appearance;

namespace VelriRex.Configuration
{
    /// <summary>
    /// Summary description for ReaderView.
    /// </summary>
    public partial class ReaderView : PluginGridTabBase
    {
        #region Private Methods
        /// <summary>
        /// This function should contain all the settings needed to make the control work
        /// </summary>
        private void InitializeComponentPart2()
        {
            Appearance appearance;

            #region Setting control values
            // Options Tab   
            chkDisableDuress.Size = new System.Drawing.Size(190, 20);
            chkDisableDuress.TabIndex = 24;
            chkDisableDuress.Text = "Disable Duress";

            chkKeypadEnabled.BackColor = System.Drawing.Color.Transparent;
            chkKeypadEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            chkKeypadEnabled.Location = new System.Drawing.Point(6, 19);
            chkKeypadEnabled.Name = "chkKeypadEnabled";

            this.fieldSecurityComponent.SetSecurityKey(chkKeypadEnabled, "Keypad Enabled");

            chkKeypadEnabled.Size = new System.Drawing.Size(190, 20);
            chkKeypadEnabled.TabIndex = 23;
            chkKeypadEnabled.Text = "Keypad Enabled";

            cboCommonCodeSchedule.ContextMenuStrip = this.popTimezone;
            cboCommonCodeSchedule.CustomPartitioning = false;
            cboCommonCodeSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboCommonCodeSchedule.DtLookup = null;
            cboCommonCodeSchedule.IncCount = false;
            cboCommonCodeSchedule.Location = new System.Drawing.Point(185, 123);
            cboCommonCodeSchedule.LookUpQuery = null;
            cboCommonCodeSchedule.Name = "cboCommonCodeSchedule";
            cboCommonCodeSchedule.NoCaching = false;
            cboCommonCodeSchedule.PageSize = 10;
            cboCommonCodeSchedule.ParamList = null;
            cboCommonCodeSchedule.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboCommonCodeSchedule, "Common Code Schedule");

            cboCommonCodeSchedule.SetInLoading = null;
            cboCommonCodeSchedule.Size = new System.Drawing.Size(163, 21);
            cboCommonCodeSchedule.TabIndex = 28;

            this.popTimezone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowTimeSchedule});
            this.popTimezone.Name = "contextMenuStrip1";
            this.popTimezone.Size = new System.Drawing.Size(185, 26);

            this.mnuShowTimeSchedule.Name = "mnuShowTimeSchedule";
            this.mnuShowTimeSchedule.Size = new System.Drawing.Size(184, 22);
            this.mnuShowTimeSchedule.Text = "Show Time Schedule";
            this.mnuShowTimeSchedule.Click += new System.EventHandler(mnuShowTimeSchedule_Click);

            // lblCardPinSchedule
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblCardPinSchedule.Appearance = appearance;
            this.lblCardPinSchedule.Location = new System.Drawing.Point(10, 97);
            this.lblCardPinSchedule.Name = "lblCardPinSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCardPinSchedule, "Card&&Pin Schedule");
            this.lblCardPinSchedule.Size = new System.Drawing.Size(169, 20);
            this.lblCardPinSchedule.TabIndex = 0;
            this.lblCardPinSchedule.Text = "Card&&Pin Schedule";

            cboCardPinSchedule.ContextMenuStrip = this.popTimezone;
            cboCardPinSchedule.CustomPartitioning = false;
            cboCardPinSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboCardPinSchedule.DtLookup = null;
            cboCardPinSchedule.IncCount = false;
            cboCardPinSchedule.Location = new System.Drawing.Point(185, 96);
            cboCardPinSchedule.LookUpQuery = null;
            cboCardPinSchedule.Name = "cboCardPinSchedule";
            cboCardPinSchedule.NoCaching = false;
            cboCardPinSchedule.PageSize = 10;
            cboCardPinSchedule.ParamList = null;
            cboCardPinSchedule.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboCardPinSchedule, "Card&&Pin Schedule");

            cboCardPinSchedule.SetInLoading = null;
            cboCardPinSchedule.Size = new System.Drawing.Size(163, 21);
            cboCardPinSchedule.TabIndex = 27;

            // lblCommonCodeKS
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblCommonCodeKS.Appearance = appearance;
            this.lblCommonCodeKS.Location = new System.Drawing.Point(10, 71);
            this.lblCommonCodeKS.Name = "lblCommonCodeKS";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCommonCodeKS, "Common Code");
            this.lblCommonCodeKS.Size = new System.Drawing.Size(169, 20);
            this.lblCommonCodeKS.TabIndex = 0;
            this.lblCommonCodeKS.Text = "Common Code";

            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.gboDoorControls.Appearance = appearance;
            this.gboDoorControls.Controls.Add(this.chkInsideDoorHandleWired);
            this.gboDoorControls.Controls.Add(this.chkRemoteBypassLocksDoor);
            this.gboDoorControls.Controls.Add(this.panel3);
            this.gboDoorControls.Controls.Add(this.cboDegradeModeTimeSchedule);
            this.gboDoorControls.Controls.Add(this.lblDegradeModeTimeSchedule);
            this.gboDoorControls.Controls.Add(this.cboFreeAccessTimeSchedule);
            this.gboDoorControls.Controls.Add(this.lblFreeAccessTimeSchedule);
            this.gboDoorControls.Controls.Add(this.cboCardOnlyTimeSchedule);
            this.gboDoorControls.Controls.Add(this.lblCardOnlyTimeSchedule);
            this.gboDoorControls.Location = new System.Drawing.Point(3, 4);
            this.gboDoorControls.Name = "gboDoorControls";
            this.fieldSecurityComponent.SetSecurityKey(this.gboDoorControls, "Door Controls");
            this.gboDoorControls.Size = new System.Drawing.Size(279, 335);
            this.gboDoorControls.TabIndex = 0;
            this.gboDoorControls.Text = "Door Controls";

            this.chkInsideDoorHandleWired.BackColor = System.Drawing.Color.Transparent;
            this.chkInsideDoorHandleWired.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkInsideDoorHandleWired.Location = new System.Drawing.Point(22, 303);
            this.chkInsideDoorHandleWired.Name = "chkInsideDoorHandleWired";

            this.fieldSecurityComponent.SetSecurityKey(this.chkInsideDoorHandleWired, "Inside Door Handle Wired For Bypass");

            this.chkInsideDoorHandleWired.Size = new System.Drawing.Size(236, 20);
            this.chkInsideDoorHandleWired.TabIndex = 53;
            this.chkInsideDoorHandleWired.Text = "Inside Door Handle Wired For Bypass";

            this.chkRemoteBypassLocksDoor.BackColor = System.Drawing.Color.Transparent;
            this.chkRemoteBypassLocksDoor.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRemoteBypassLocksDoor.Location = new System.Drawing.Point(22, 277);
            this.chkRemoteBypassLocksDoor.Name = "chkRemoteBypassLocksDoor";

            this.fieldSecurityComponent.SetSecurityKey(this.chkRemoteBypassLocksDoor, "Remote Bypass Lock Door");

            this.chkRemoteBypassLocksDoor.Size = new System.Drawing.Size(236, 20);
            this.chkRemoteBypassLocksDoor.TabIndex = 22;
            this.chkRemoteBypassLocksDoor.Text = "Remote Bypass Lock Door";


            // ------ panel3 ------
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.pnlWirelessControl);
            this.panel3.Controls.Add(this.gbStandardControl);
            this.panel3.Location = new System.Drawing.Point(6, 171);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(269, 103);
            this.panel3.TabIndex = 52;


            // ------ pnlWirelessControl ------
            this.pnlWirelessControl.Controls.Add(this.rbWirelessLocalLockdown);
            this.pnlWirelessControl.Controls.Add(this.rbWirelessContact);
            this.pnlWirelessControl.Controls.Add(this.rbWirelessNone);
            this.pnlWirelessControl.Controls.Add(this.rbWirelessBypass);
            this.pnlWirelessControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWirelessControl.Location = new System.Drawing.Point(0, 85);
            this.pnlWirelessControl.Name = "pnlWirelessControl";

            this.fieldSecurityComponent.SetSecurityKey(this.pnlWirelessControl, "Input Designation");

            this.pnlWirelessControl.Size = new System.Drawing.Size(252, 115);
            this.pnlWirelessControl.TabIndex = 0;
            this.pnlWirelessControl.Text = "Input Designation";
            this.pnlWirelessControl.Visible = false;

            // ------ rbWirelessLocalLockdown ------
            this.rbWirelessLocalLockdown.AutoSize = true;
            this.rbWirelessLocalLockdown.Location = new System.Drawing.Point(17, 88);
            this.rbWirelessLocalLockdown.Name = "rbWirelessLocalLockdown";
            this.rbWirelessLocalLockdown.Size = new System.Drawing.Size(104, 17);
            this.rbWirelessLocalLockdown.TabIndex = 22;
            this.rbWirelessLocalLockdown.TabStop = true;
            this.rbWirelessLocalLockdown.Text = "Local Lockdown";
            this.rbWirelessLocalLockdown.UseVisualStyleBackColor = true;


            // ------ rbWirelessContact ------
            this.rbWirelessContact.AutoSize = true;
            this.rbWirelessContact.Location = new System.Drawing.Point(17, 42);
            this.rbWirelessContact.Name = "rbWirelessContact";
            this.rbWirelessContact.Size = new System.Drawing.Size(88, 17);
            this.rbWirelessContact.TabIndex = 20;
            this.rbWirelessContact.TabStop = true;
            this.rbWirelessContact.Text = "Door Contact";
            this.rbWirelessContact.UseVisualStyleBackColor = true;


            // ------ rbWirelessNone ------
            this.rbWirelessNone.AutoSize = true;
            this.rbWirelessNone.Location = new System.Drawing.Point(16, 22);
            this.rbWirelessNone.Name = "rbWirelessNone";
            this.rbWirelessNone.Size = new System.Drawing.Size(51, 17);
            this.rbWirelessNone.TabIndex = 19;
            this.rbWirelessNone.TabStop = true;
            this.rbWirelessNone.Text = "None";
            this.rbWirelessNone.UseVisualStyleBackColor = true;
            rbWirelessNone.CheckedChanged += new System.EventHandler(this.rbWirelessInput_CheckedChanged);

            // ------ rbWirelessBypass ------
            this.rbWirelessBypass.AutoSize = true;
            this.rbWirelessBypass.Location = new System.Drawing.Point(17, 65);
            this.rbWirelessBypass.Name = "rbWirelessBypass";
            this.rbWirelessBypass.Size = new System.Drawing.Size(59, 17);
            this.rbWirelessBypass.TabIndex = 21;
            this.rbWirelessBypass.TabStop = true;
            this.rbWirelessBypass.Text = "Bypass";
            this.rbWirelessBypass.UseVisualStyleBackColor = true;
            rbWirelessBypass.CheckedChanged += new System.EventHandler(this.rbWirelessInput_CheckedChanged);


            // ------ gbStandardControl ------
            this.gbStandardControl.Controls.Add(this.lblDoorSensorInput);
            this.gbStandardControl.Controls.Add(this.lblBypassInput);
            this.gbStandardControl.Controls.Add(this.seDoorSensorInput);
            this.gbStandardControl.Controls.Add(this.seBypassInput);
            this.gbStandardControl.Controls.Add(this.seDoorStrikeRelay);
            this.gbStandardControl.Controls.Add(this.lblDoorStrikeRelay);
            this.gbStandardControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbStandardControl.Location = new System.Drawing.Point(0, 0);
            this.gbStandardControl.Name = "gbStandardControl";
            this.gbStandardControl.Size = new System.Drawing.Size(252, 85);
            this.gbStandardControl.TabIndex = 53;


            // ------ lblDoorSensorInput ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblDoorSensorInput.Appearance = appearance;
            this.lblDoorSensorInput.Location = new System.Drawing.Point(8, 8);
            this.lblDoorSensorInput.Name = "lblDoorSensorInput";

            this.fieldSecurityComponent.SetSecurityKey(this.lblDoorSensorInput, "Door Sensor Input");

            this.lblDoorSensorInput.Size = new System.Drawing.Size(156, 20);
            this.lblDoorSensorInput.TabIndex = 0;
            this.lblDoorSensorInput.Text = "Door Sensor Input";


            // ------ lblBypassInput ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblBypassInput.Appearance = appearance;
            this.lblBypassInput.Location = new System.Drawing.Point(8, 35);
            this.lblBypassInput.Name = "lblBypassInput";

            this.fieldSecurityComponent.SetSecurityKey(this.lblBypassInput, "Bypass Input");

            this.lblBypassInput.Size = new System.Drawing.Size(156, 20);
            this.lblBypassInput.TabIndex = 0;
            this.lblBypassInput.Text = "Bypass Input";


            // ------ seDoorSensorInput ------
            this.seDoorSensorInput.Location = new System.Drawing.Point(165, 4);
            this.seDoorSensorInput.MaxValue = 81;
            this.seDoorSensorInput.MinValue = 0;
            this.seDoorSensorInput.Name = "seDoorSensorInput";
            this.seDoorSensorInput.PromptChar = ' ';

            this.fieldSecurityComponent.SetSecurityKey(this.seDoorSensorInput, "Door Sensor Input");

            this.seDoorSensorInput.Size = new System.Drawing.Size(65, 21);
            this.seDoorSensorInput.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seDoorSensorInput.TabIndex = 16;


            // ------ seBypassInput ------
            this.seBypassInput.Location = new System.Drawing.Point(165, 31);
            this.seBypassInput.MaxValue = 81;
            this.seBypassInput.MinValue = 0;
            this.seBypassInput.Name = "seBypassInput";
            this.seBypassInput.PromptChar = ' ';

            this.fieldSecurityComponent.SetSecurityKey(this.seBypassInput, "Bypass Input");

            this.seBypassInput.Size = new System.Drawing.Size(65, 21);
            this.seBypassInput.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seBypassInput.TabIndex = 17;


            // ------ seDoorStrikeRelay ------
            this.seDoorStrikeRelay.Location = new System.Drawing.Point(165, 58);
            this.seDoorStrikeRelay.MaxValue = 73;
            this.seDoorStrikeRelay.MinValue = 0;
            this.seDoorStrikeRelay.Name = "seDoorStrikeRelay";
            this.seDoorStrikeRelay.PromptChar = ' ';

            this.fieldSecurityComponent.SetSecurityKey(this.seDoorStrikeRelay, "Door Strike Relay");

            this.seDoorStrikeRelay.Size = new System.Drawing.Size(65, 21);
            this.seDoorStrikeRelay.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seDoorStrikeRelay.TabIndex = 18;


            // ------ lblDoorStrikeRelay ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblDoorStrikeRelay.Appearance = appearance;
            this.lblDoorStrikeRelay.Location = new System.Drawing.Point(7, 60);
            this.lblDoorStrikeRelay.Name = "lblDoorStrikeRelay";

            this.fieldSecurityComponent.SetSecurityKey(this.lblDoorStrikeRelay, "Door Strike Relay");

            this.lblDoorStrikeRelay.Size = new System.Drawing.Size(156, 20);
            this.lblDoorStrikeRelay.TabIndex = 0;
            this.lblDoorStrikeRelay.Text = "Door Strike Relay";

            cboDegradeModeTimeSchedule.ContextMenuStrip = this.popTimezone;
            cboDegradeModeTimeSchedule.CustomPartitioning = false;
            cboDegradeModeTimeSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboDegradeModeTimeSchedule.DtLookup = null;
            cboDegradeModeTimeSchedule.IncCount = false;
            cboDegradeModeTimeSchedule.Location = new System.Drawing.Point(7, 133);
            cboDegradeModeTimeSchedule.LookUpQuery = null;
            cboDegradeModeTimeSchedule.Name = "cboDegradeModeTimeSchedule";
            cboDegradeModeTimeSchedule.NoCaching = false;
            cboDegradeModeTimeSchedule.PageSize = 10;
            cboDegradeModeTimeSchedule.ParamList = null;
            cboDegradeModeTimeSchedule.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboDegradeModeTimeSchedule, "Degrade Mode Time Schedule");

            cboDegradeModeTimeSchedule.SetInLoading = null;
            cboDegradeModeTimeSchedule.Size = new System.Drawing.Size(260, 21);
            cboDegradeModeTimeSchedule.TabIndex = 15;

            // lblDegradeModeTimeSchedule
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblDegradeModeTimeSchedule.Appearance = appearance;
            this.lblDegradeModeTimeSchedule.Location = new System.Drawing.Point(8, 113);
            this.lblDegradeModeTimeSchedule.Name = "lblDegradeModeTimeSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDegradeModeTimeSchedule, "Degrade Mode Time Schedule");
            this.lblDegradeModeTimeSchedule.Size = new System.Drawing.Size(190, 20);
            this.lblDegradeModeTimeSchedule.TabIndex = 0;
            this.lblDegradeModeTimeSchedule.Text = "Degrade Mode Time Schedule";

            cboFreeAccessTimeSchedule.ContextMenuStrip = this.popTimezone;
            cboFreeAccessTimeSchedule.CustomPartitioning = false;
            cboFreeAccessTimeSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboFreeAccessTimeSchedule.DtLookup = null;
            cboFreeAccessTimeSchedule.IncCount = false;
            cboFreeAccessTimeSchedule.Location = new System.Drawing.Point(7, 86);
            cboFreeAccessTimeSchedule.LookUpQuery = null;
            cboFreeAccessTimeSchedule.Name = "cboFreeAccessTimeSchedule";
            cboFreeAccessTimeSchedule.NoCaching = false;
            cboFreeAccessTimeSchedule.PageSize = 10;
            cboFreeAccessTimeSchedule.ParamList = null;
            cboFreeAccessTimeSchedule.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboFreeAccessTimeSchedule, "Free Access Time Schedule");

            cboFreeAccessTimeSchedule.SetInLoading = null;
            cboFreeAccessTimeSchedule.Size = new System.Drawing.Size(260, 21);
            cboFreeAccessTimeSchedule.TabIndex = 14;

            // lblFreeAccessTimeSchedule
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblFreeAccessTimeSchedule.Appearance = appearance;
            this.lblFreeAccessTimeSchedule.Location = new System.Drawing.Point(8, 66);
            this.lblFreeAccessTimeSchedule.Name = "lblFreeAccessTimeSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblFreeAccessTimeSchedule, "Free Access Time Schedule");
            this.lblFreeAccessTimeSchedule.Size = new System.Drawing.Size(190, 20);
            this.lblFreeAccessTimeSchedule.TabIndex = 0;
            this.lblFreeAccessTimeSchedule.Text = "Free Access Time Schedule";


            cboCardOnlyTimeSchedule.ContextMenuStrip = this.popTimezone;
            cboCardOnlyTimeSchedule.CustomPartitioning = false;
            cboCardOnlyTimeSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboCardOnlyTimeSchedule.DtLookup = null;
            cboCardOnlyTimeSchedule.IncCount = false;
            cboCardOnlyTimeSchedule.Location = new System.Drawing.Point(7, 39);
            cboCardOnlyTimeSchedule.LookUpQuery = null;
            cboCardOnlyTimeSchedule.Name = "cboCardOnlyTimeSchedule";
            cboCardOnlyTimeSchedule.NoCaching = false;
            cboCardOnlyTimeSchedule.PageSize = 10;
            cboCardOnlyTimeSchedule.ParamList = null;
            cboCardOnlyTimeSchedule.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboCardOnlyTimeSchedule, "Card Only Time Schedule");

            cboCardOnlyTimeSchedule.SetInLoading = null;
            cboCardOnlyTimeSchedule.Size = new System.Drawing.Size(260, 21);
            cboCardOnlyTimeSchedule.TabIndex = 13;

            // lblCardOnlyTimeSchedule
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblCardOnlyTimeSchedule.Appearance = appearance;
            this.lblCardOnlyTimeSchedule.Location = new System.Drawing.Point(7, 19);
            this.lblCardOnlyTimeSchedule.Name = "lblCardOnlyTimeSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCardOnlyTimeSchedule, "Card Only Time Schedule");
            this.lblCardOnlyTimeSchedule.Size = new System.Drawing.Size(190, 20);
            this.lblCardOnlyTimeSchedule.TabIndex = 0;
            this.lblCardOnlyTimeSchedule.Text = "Card Only Time Schedule";

            // tpOptions
            tpOptions.AutoScroll = true;

            this.tpOptions.Controls.Add(this.chkUseEmergencyAuxLEDBar);
            this.tpOptions.Controls.Add(this.pnlVehicleTag);
            this.tpOptions.Controls.Add(this.gbOTL);
            this.tpOptions.Controls.Add(this.gboAPBControl);
            this.tpOptions.Controls.Add(this.gboDoors);

            this.tpOptions.Location = new System.Drawing.Point(-10000, -10000);
            this.tpOptions.Name = "tpOptions";
            this.tpOptions.Size = new System.Drawing.Size(861, 360);

            chkUseEmergencyAuxLEDBar.BackColor = System.Drawing.Color.Transparent;
            chkUseEmergencyAuxLEDBar.BackColorInternal = System.Drawing.Color.Transparent;
            chkUseEmergencyAuxLEDBar.Location = new System.Drawing.Point(10, 291);
            chkUseEmergencyAuxLEDBar.Name = "chkUseEmergencyAuxLEDBar";

            this.fieldSecurityComponent.SetSecurityKey(this.chkUseEmergencyAuxLEDBar, "Use Emergency Aux LED Bar");

            chkUseEmergencyAuxLEDBar.Size = new System.Drawing.Size(190, 20);
            chkUseEmergencyAuxLEDBar.TabIndex = 24;
            chkUseEmergencyAuxLEDBar.Text = "Use Emergency / Aux LED Bar";




            // ------ pnlVehicleTag ------
            this.pnlVehicleTag.Controls.Add(this.lblVehicleTag);
            this.pnlVehicleTag.Controls.Add(this.cboVehicleTag);
            this.pnlVehicleTag.Location = new System.Drawing.Point(5, 247);
            this.pnlVehicleTag.Name = "pnlVehicleTag";
            this.pnlVehicleTag.Size = new System.Drawing.Size(352, 38);
            this.pnlVehicleTag.TabIndex = 14;


            // ------ lblVehicleTag ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblVehicleTag.Appearance = appearance;
            this.lblVehicleTag.Location = new System.Drawing.Point(4, 11);
            this.lblVehicleTag.Name = "lblVehicleTag";
            this.fieldSecurityComponent.SetSecurityKey(this.lblVehicleTag, "Vehicle Tag Superterm Reader Link");
            this.lblVehicleTag.Size = new System.Drawing.Size(190, 20);
            this.lblVehicleTag.TabIndex = 0;
            this.lblVehicleTag.Text = "Vehicle Tag Superterm Reader Link";


            cboVehicleTag.CustomPartitioning = false;
            cboVehicleTag.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboVehicleTag.DtLookup = null;
            cboVehicleTag.IncCount = false;
            cboVehicleTag.Location = new System.Drawing.Point(197, 8);
            cboVehicleTag.LookUpQuery = null;
            cboVehicleTag.Name = "cboVehicleTag";
            cboVehicleTag.NoCaching = false;
            cboVehicleTag.PageSize = 20;
            cboVehicleTag.ParamList = null;
            cboVehicleTag.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboVehicleTag, "Vehicle Tag Superterm Reader Link");

            cboVehicleTag.SetInLoading = null;
            cboVehicleTag.Size = new System.Drawing.Size(151, 21);
            cboVehicleTag.TabIndex = 15;




            // ------ gbOTL ------
            this.gbOTL.Controls.Add(this.gbOTLEnable);
            this.gbOTL.Controls.Add(this.cboOTLEnableSchedule);
            this.gbOTL.Controls.Add(this.lblOTLEnableSchedule);
            this.gbOTL.Controls.Add(this.lblMinutesRSOA);
            this.gbOTL.Controls.Add(this.seRepeatStillOpenAlert);
            this.gbOTL.Controls.Add(this.lblRepeatStillOpenAlert);
            this.gbOTL.Controls.Add(this.lblsecondsSOD);
            this.gbOTL.Controls.Add(this.seStillOpenDelay);
            this.gbOTL.Controls.Add(this.lblStillOpenDelay);
            this.gbOTL.Location = new System.Drawing.Point(391, 170);
            this.gbOTL.Name = "gbOTL";

            this.fieldSecurityComponent.SetSecurityKey(this.gbOTL, "OTL Alert Control");

            this.gbOTL.Size = new System.Drawing.Size(363, 134);
            this.gbOTL.TabIndex = 23;
            this.gbOTL.Text = "OTL Alert Control";



            // ------ gbOTLEnable ------
            this.gbOTLEnable.Controls.Add(this.rbNever);
            this.gbOTLEnable.Controls.Add(this.rbOneTime);
            this.gbOTLEnable.Controls.Add(this.rbAlways);
            this.gbOTLEnable.Location = new System.Drawing.Point(13, 14);
            this.gbOTLEnable.Margin = new System.Windows.Forms.Padding(2);
            this.gbOTLEnable.Name = "gbOTLEnable";
            this.gbOTLEnable.Size = new System.Drawing.Size(342, 37);
            this.gbOTLEnable.TabIndex = 24;
            this.gbOTLEnable.Text = "OTL Enable";

            // ------ rbNever ------
            this.rbNever.AutoSize = true;
            this.rbNever.Location = new System.Drawing.Point(250, 16);
            this.rbNever.Name = "rbNever";

            this.fieldSecurityComponent.SetSecurityKey(this.rbNever, "OTL Enabled");

            this.rbNever.Size = new System.Drawing.Size(54, 17);
            this.rbNever.TabIndex = 27;
            this.rbNever.TabStop = true;
            this.rbNever.Tag = @"""NoOTL""";
            this.rbNever.Text = "Never";
            this.rbNever.UseVisualStyleBackColor = true;
            this.rbNever.CheckedChanged += new System.EventHandler(this.rbAlways_CheckedChanged);

            // ------ rbOneTime ------
            this.rbOneTime.AutoSize = true;
            this.rbOneTime.Location = new System.Drawing.Point(143, 16);
            this.rbOneTime.Name = "rbOneTime";

            this.fieldSecurityComponent.SetSecurityKey(this.rbOneTime, "OTL Enabled");

            this.rbOneTime.Size = new System.Drawing.Size(71, 17);
            this.rbOneTime.TabIndex = 26;
            this.rbOneTime.TabStop = true;
            this.rbOneTime.Tag = @"""NoOTL""";
            this.rbOneTime.Text = "One Time";
            this.rbOneTime.UseVisualStyleBackColor = true;
            this.rbOneTime.CheckedChanged += new System.EventHandler(this.rbAlways_CheckedChanged);

            // ------ rbAlways ------
            this.rbAlways.AutoSize = true;
            this.rbAlways.Location = new System.Drawing.Point(44, 15);
            this.rbAlways.Name = "rbAlways";

            this.fieldSecurityComponent.SetSecurityKey(this.rbAlways, "OTL Enabled");

            this.rbAlways.Size = new System.Drawing.Size(58, 17);
            this.rbAlways.TabIndex = 25;
            this.rbAlways.TabStop = true;
            this.rbAlways.Tag = @"""NoOTL""";
            this.rbAlways.Text = "Always";
            this.rbAlways.UseVisualStyleBackColor = true;
            this.rbAlways.CheckedChanged += new System.EventHandler(this.rbAlways_CheckedChanged);


            cboOTLEnableSchedule.ContextMenuStrip = this.popTimezone;
            cboOTLEnableSchedule.CustomPartitioning = false;
            cboOTLEnableSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboOTLEnableSchedule.DtLookup = null;
            cboOTLEnableSchedule.IncCount = false;
            cboOTLEnableSchedule.Location = new System.Drawing.Point(175, 102);
            cboOTLEnableSchedule.LookUpQuery = null;
            cboOTLEnableSchedule.Name = "cboOTLEnableSchedule";
            cboOTLEnableSchedule.NoCaching = false;
            cboOTLEnableSchedule.PageSize = 10;
            cboOTLEnableSchedule.ParamList = null;
            cboOTLEnableSchedule.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboOTLEnableSchedule, "OTL Enable Schedule");

            cboOTLEnableSchedule.SetInLoading = null;
            cboOTLEnableSchedule.Size = new System.Drawing.Size(163, 21);
            cboOTLEnableSchedule.TabIndex = 30;


            // ------ lblOTLEnableSchedule ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblOTLEnableSchedule.Appearance = appearance;
            this.lblOTLEnableSchedule.Location = new System.Drawing.Point(16, 101);
            this.lblOTLEnableSchedule.Name = "lblOTLEnableSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblOTLEnableSchedule, "OTL Enable Schedule");
            this.lblOTLEnableSchedule.Size = new System.Drawing.Size(155, 20);
            this.lblOTLEnableSchedule.TabIndex = 0;
            this.lblOTLEnableSchedule.Text = "Enable Schedule";


            // ------ lblMinutesRSOA ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblMinutesRSOA.Appearance = appearance;
            this.lblMinutesRSOA.AutoSize = true;
            this.lblMinutesRSOA.Location = new System.Drawing.Point(264, 81);
            this.lblMinutesRSOA.Name = "lblMinutesRSOA";

            this.fieldSecurityComponent.SetSecurityKey(this.lblMinutesRSOA, "Repeat Still Open Alert");

            this.lblMinutesRSOA.Size = new System.Drawing.Size(44, 14);
            this.lblMinutesRSOA.TabIndex = 0;
            this.lblMinutesRSOA.Text = "minutes";


            // ------ seRepeatStillOpenAlert ------
            this.seRepeatStillOpenAlert.Location = new System.Drawing.Point(176, 77);
            this.seRepeatStillOpenAlert.MinValue = 0;
            this.seRepeatStillOpenAlert.Name = "seRepeatStillOpenAlert";
            this.seRepeatStillOpenAlert.PromptChar = ' ';

            this.fieldSecurityComponent.SetSecurityKey(this.seRepeatStillOpenAlert, "Repeat Still Open Alert");

            this.seRepeatStillOpenAlert.Size = new System.Drawing.Size(71, 21);
            this.seRepeatStillOpenAlert.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seRepeatStillOpenAlert.TabIndex = 29;


            // ------ lblRepeatStillOpenAlert ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblRepeatStillOpenAlert.Appearance = appearance;
            this.lblRepeatStillOpenAlert.Location = new System.Drawing.Point(16, 79);
            this.lblRepeatStillOpenAlert.Name = "lblRepeatStillOpenAlert";

            this.fieldSecurityComponent.SetSecurityKey(this.lblRepeatStillOpenAlert, "Repeat Still Open Alert");

            this.lblRepeatStillOpenAlert.Size = new System.Drawing.Size(155, 20);
            this.lblRepeatStillOpenAlert.TabIndex = 0;
            this.lblRepeatStillOpenAlert.Text = "Repeat Still Open Alert";


            // ------ lblsecondsSOD ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblsecondsSOD.Appearance = appearance;
            this.lblsecondsSOD.AutoSize = true;
            this.lblsecondsSOD.Location = new System.Drawing.Point(263, 59);
            this.lblsecondsSOD.Name = "lblsecondsSOD";

            this.fieldSecurityComponent.SetSecurityKey(this.lblsecondsSOD, "Still Open Delay");

            this.lblsecondsSOD.Size = new System.Drawing.Size(46, 14);
            this.lblsecondsSOD.TabIndex = 0;
            this.lblsecondsSOD.Text = "seconds";


            // ------ seStillOpenDelay ------
            this.seStillOpenDelay.Location = new System.Drawing.Point(176, 53);
            this.seStillOpenDelay.MinValue = 0;
            this.seStillOpenDelay.Name = "seStillOpenDelay";
            this.seStillOpenDelay.PromptChar = ' ';

            this.fieldSecurityComponent.SetSecurityKey(this.seStillOpenDelay, "Still Open Delay");

            this.seStillOpenDelay.Size = new System.Drawing.Size(70, 21);
            this.seStillOpenDelay.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seStillOpenDelay.TabIndex = 28;


            // ------ lblStillOpenDelay ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblStillOpenDelay.Appearance = appearance;
            this.lblStillOpenDelay.Location = new System.Drawing.Point(17, 58);
            this.lblStillOpenDelay.Name = "lblStillOpenDelay";

            this.fieldSecurityComponent.SetSecurityKey(this.lblStillOpenDelay, "Still Open Delay");

            this.lblStillOpenDelay.Size = new System.Drawing.Size(155, 20);
            this.lblStillOpenDelay.TabIndex = 0;
            this.lblStillOpenDelay.Text = "Still Open Delay";




            // ------ gboAPBControl ------
            this.gboAPBControl.Controls.Add(this.pnlDurationUse);
            this.gboAPBControl.Controls.Add(this.lblAPBExitArea);
            this.gboAPBControl.Controls.Add(this.cboAPBExitArea);
            this.gboAPBControl.Controls.Add(this.lblAPBEntryArea);
            this.gboAPBControl.Controls.Add(this.cboAPBEntryArea);
            this.gboAPBControl.Controls.Add(this.chkAPBViolateOverride);
            this.gboAPBControl.Controls.Add(this.lblAPBType);
            this.gboAPBControl.Controls.Add(this.cboAPBType);
            this.gboAPBControl.Location = new System.Drawing.Point(390, 3);
            this.gboAPBControl.Name = "gboAPBControl";

            this.fieldSecurityComponent.SetSecurityKey(this.gboAPBControl, "APB Control");

            this.gboAPBControl.Size = new System.Drawing.Size(364, 166);
            this.gboAPBControl.TabIndex = 16;
            this.gboAPBControl.Text = "APB Control";



            // ------ pnlDurationUse ------
            this.pnlDurationUse.Controls.Add(this.lblMinutesDUT);
            this.pnlDurationUse.Controls.Add(this.seDurationUseTime);
            this.pnlDurationUse.Controls.Add(this.lblDurationUseTime);
            this.pnlDurationUse.Location = new System.Drawing.Point(4, 118);
            this.pnlDurationUse.Name = "pnlDurationUse";
            this.pnlDurationUse.Size = new System.Drawing.Size(346, 26);
            this.pnlDurationUse.TabIndex = 21;


            // ------ lblMinutesDUT ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblMinutesDUT.Appearance = appearance;
            this.lblMinutesDUT.AutoSize = true;
            this.lblMinutesDUT.Location = new System.Drawing.Point(260, 5);
            this.lblMinutesDUT.Name = "lblMinutesDUT";

            this.fieldSecurityComponent.SetSecurityKey(this.lblMinutesDUT, "Duration Use Time");

            this.lblMinutesDUT.Size = new System.Drawing.Size(44, 14);
            this.lblMinutesDUT.TabIndex = 0;
            this.lblMinutesDUT.Text = "minutes";


            // ------ seDurationUseTime ------
            this.seDurationUseTime.Location = new System.Drawing.Point(174, 2);
            this.seDurationUseTime.MinValue = 0;
            this.seDurationUseTime.Name = "seDurationUseTime";
            this.seDurationUseTime.PromptChar = ' ';

            this.fieldSecurityComponent.SetSecurityKey(this.seDurationUseTime, "Duration Use Time");

            this.seDurationUseTime.Size = new System.Drawing.Size(70, 21);
            this.seDurationUseTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seDurationUseTime.TabIndex = 22;


            // ------ lblDurationUseTime ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblDurationUseTime.Appearance = appearance;
            this.lblDurationUseTime.Location = new System.Drawing.Point(3, 5);
            this.lblDurationUseTime.Name = "lblDurationUseTime";

            this.fieldSecurityComponent.SetSecurityKey(this.lblDurationUseTime, "Duration Use Time");

            this.lblDurationUseTime.Size = new System.Drawing.Size(167, 20);
            this.lblDurationUseTime.TabIndex = 0;
            this.lblDurationUseTime.Text = "Duration Use Time";


            // ------ lblAPBExitArea ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblAPBExitArea.Appearance = appearance;
            this.lblAPBExitArea.Location = new System.Drawing.Point(6, 52);
            this.lblAPBExitArea.Name = "lblAPBExitArea";

            this.fieldSecurityComponent.SetSecurityKey(this.lblAPBExitArea, "APB Exit from Area");

            this.lblAPBExitArea.Size = new System.Drawing.Size(169, 20);
            this.lblAPBExitArea.TabIndex = 0;
            this.lblAPBExitArea.Text = "APB Exit from Area";

            cboAPBExitArea.CustomPartitioning = false;
            cboAPBExitArea.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboAPBExitArea.DtLookup = null;
            cboAPBExitArea.IncCount = false;
            cboAPBExitArea.Location = new System.Drawing.Point(178, 49);
            cboAPBExitArea.LookUpQuery = null;
            cboAPBExitArea.Name = "cboAPBExitArea";
            cboAPBExitArea.NoCaching = false;
            cboAPBExitArea.PageSize = 10;
            cboAPBExitArea.ParamList = null;
            cboAPBExitArea.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboAPBExitArea, "APB Exit from Area");

            cboAPBExitArea.SetInLoading = null;
            cboAPBExitArea.Size = new System.Drawing.Size(151, 21);
            cboAPBExitArea.TabIndex = 18;

            // ------ lblAPBEntryArea ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblAPBEntryArea.Appearance = appearance;
            this.lblAPBEntryArea.Location = new System.Drawing.Point(6, 79);
            this.lblAPBEntryArea.Name = "lblAPBEntryArea";

            this.fieldSecurityComponent.SetSecurityKey(this.lblAPBEntryArea, "APB Entry to Area");

            this.lblAPBEntryArea.Size = new System.Drawing.Size(169, 20);
            this.lblAPBEntryArea.TabIndex = 0;
            this.lblAPBEntryArea.Text = "APB Entry to Area";

            cboAPBEntryArea.CustomPartitioning = false;
            cboAPBEntryArea.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboAPBEntryArea.DtLookup = null;
            cboAPBEntryArea.IncCount = false;
            cboAPBEntryArea.Location = new System.Drawing.Point(178, 76);
            cboAPBEntryArea.LookUpQuery = null;
            cboAPBEntryArea.Name = "cboAPBEntryArea";
            cboAPBEntryArea.NoCaching = false;
            cboAPBEntryArea.PageSize = 10;
            cboAPBEntryArea.ParamList = null;
            cboAPBEntryArea.ParamWhereString = null;

            this.fieldSecurityComponent.SetSecurityKey(cboAPBEntryArea, "APB Entry to Area");

            cboAPBEntryArea.SetInLoading = null;
            cboAPBEntryArea.Size = new System.Drawing.Size(151, 21);
            cboAPBEntryArea.TabIndex = 19;

            chkAPBViolateOverride.BackColor = System.Drawing.Color.Transparent;
            chkAPBViolateOverride.BackColorInternal = System.Drawing.Color.Transparent;
            chkAPBViolateOverride.Location = new System.Drawing.Point(6, 97);
            chkAPBViolateOverride.Name = "chkAPBViolateOverride";

            this.fieldSecurityComponent.SetSecurityKey(this.chkAPBViolateOverride, "APB Violate Override");

            chkAPBViolateOverride.Size = new System.Drawing.Size(190, 20);
            chkAPBViolateOverride.TabIndex = 20;
            chkAPBViolateOverride.Text = "APB Violate Override";
            
            // lblAPBType
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblAPBType.Appearance = appearance;
            this.lblAPBType.Location = new System.Drawing.Point(6, 22);
            this.lblAPBType.Name = "lblAPBType";

            this.fieldSecurityComponent.SetSecurityKey(this.lblAPBType, "Std APB Type");

            this.lblAPBType.Size = new System.Drawing.Size(169, 20);
            this.lblAPBType.TabIndex = 0;
            this.lblAPBType.Text = "Std APB Type";
            cboAPBType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cboAPBType.Location = new System.Drawing.Point(178, 19);
            cboAPBType.LookUpQuery = null;
            cboAPBType.MaxLimit = 0;
            cboAPBType.Name = "cboAPBType";

            this.fieldSecurityComponent.SetSecurityKey(cboAPBType, "Std APB Type");

            cboAPBType.SetInLoading = null;
            cboAPBType.Size = new System.Drawing.Size(151, 21);
            cboAPBType.TabIndex = 17;
            cboAPBType.SelectionChanged += new System.EventHandler(this.cboAPBType_SelectionChanged);



            // gboDoors
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.gboDoors.Appearance = appearance;
            this.gboDoors.Controls.Add(this.pnlIntrusionDelay);
            this.gboDoors.Controls.Add(this.cboMinSec);
            this.gboDoors.Controls.Add(this.cboTwoPersonReaderType);
            this.gboDoors.Controls.Add(this.lblTwoPersonReaderType);
            this.gboDoors.Controls.Add(this.cboTimeAttendanceType);
            this.gboDoors.Controls.Add(this.lblTimeAttendanceType);
            this.gboDoors.Controls.Add(this.cboLockControl);
            this.gboDoors.Controls.Add(this.lblLockControl);
            this.gboDoors.Controls.Add(this.lblsecondsMBRT);
            this.gboDoors.Controls.Add(this.seMultiBadgeReadTimeout);
            this.gboDoors.Controls.Add(this.lblMultiBadgeReadTimeout);
            this.gboDoors.Controls.Add(this.seDoorStrikeTime);
            this.gboDoors.Controls.Add(this.lblDoorStrikeTime);
            this.gboDoors.Controls.Add(this.seShuntRelay);
            this.gboDoors.Controls.Add(this.lblShuntRelay);
            this.gboDoors.Location = new System.Drawing.Point(3, 10);
            this.gboDoors.Name = "gboDoors";

            this.fieldSecurityComponent.SetSecurityKey(this.gboDoors, "Doors");

            this.gboDoors.Size = new System.Drawing.Size(381, 224);
            this.gboDoors.TabIndex = 4;
            this.gboDoors.Text = "Doors";



            // ------ pnlIntrusionDelay ------
            this.pnlIntrusionDelay.Controls.Add(this.lblsecondsID);
            this.pnlIntrusionDelay.Controls.Add(this.seIntrusionDelay);
            this.pnlIntrusionDelay.Controls.Add(this.lblIntrusionDelay);
            this.pnlIntrusionDelay.Location = new System.Drawing.Point(2, 176);
            this.pnlIntrusionDelay.Name = "pnlIntrusionDelay";
            this.pnlIntrusionDelay.Size = new System.Drawing.Size(338, 31);
            this.pnlIntrusionDelay.TabIndex = 12;


           
            // ------ lblsecondsID ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblsecondsID.Appearance = appearance;
            this.lblsecondsID.AutoSize = true;
            this.lblsecondsID.Location = new System.Drawing.Point(260, 9);
            this.lblsecondsID.Name = "lblsecondsID";

            this.fieldSecurityComponent.SetSecurityKey(this.lblsecondsID, "Intrusion Delay");

            this.lblsecondsID.Size = new System.Drawing.Size(46, 14);
            this.lblsecondsID.TabIndex = 0;
            this.lblsecondsID.Text = "seconds";


            // ------ seIntrusionDelay ------
            this.seIntrusionDelay.Location = new System.Drawing.Point(181, 5);
            this.seIntrusionDelay.MinValue = 0;
            this.seIntrusionDelay.Name = "seIntrusionDelay";
            this.seIntrusionDelay.PromptChar = ' ';

            this.fieldSecurityComponent.SetSecurityKey(this.seIntrusionDelay, "Intrusion Delay");

            this.seIntrusionDelay.Size = new System.Drawing.Size(70, 21);
            this.seIntrusionDelay.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.seIntrusionDelay.TabIndex = 13;


            // ------ lblIntrusionDelay ------
            appearance = new Appearance();
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblIntrusionDelay.Appearance = appearance;
            this.lblIntrusionDelay.Location = new System.Drawing.Point(5, 8);
            this.lblIntrusionDelay.Name = "lblIntrusionDelay";

            this.fieldSecurityComponent.SetSecurityKey(this.lblIntrusionDelay, "Intrusion Delay");

            this.lblIntrusionDelay.Size = new System.Drawing.Size(169, 20);
            this.lblIntrusionDelay.TabIndex = 0;
            this.lblIntrusionDelay.Text = "Intrusion Delay";



            appearance = new Appearance();
            appearance.BackColor = System.Drawing.SystemColors.Control;
            this.cboMinSec.Appearance = appearance;
            this.cboMinSec.BackColor = System.Drawing.SystemColors.Control;
            this.cboMinSec.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            ValueListItem Minuts = new ValueListItem();
            Minuts.DataValue = "ValueListItem0";
            Minuts.DisplayText = "Seconds";
            ValueListItem Seconds = new ValueListItem();
            Seconds.DataValue = "ValueListItem1";
            Seconds.DisplayText = "Minutes";
            this.cboMinSec.Items.AddRange(new Infragistics.Win.ValueListItem[] {Minuts,Seconds});
            this.cboMinSec.Location = new System.Drawing.Point(257, 49);
            this.cboMinSec.Name = "cboMinSec";

            this.fieldSecurityComponent.SetSecurityKey(this.cboMinSec, "Door Strike Time");

            this.cboMinSec.Size = new System.Drawing.Size(90, 21);
            this.cboMinSec.TabIndex = 7;
            this.cboMinSec.Text = "Seconds";
            #endregion

        }

        #endregion
    }
}
