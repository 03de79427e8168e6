/*
 * Lays out the reader view's remote-control check boxes, DVR, map and location tabs, reader-type
 * radio buttons and panel fields, giving each a fieldSecurityComponent key and wiring change
 * handlers.
 */
using System;
using System.Windows.Forms;

using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using VelriRex.DVR;


using System.Threading;
namespace VelriRex.Configuration
{
    public partial class ReaderView : PluginGridTabBase
    {
        #region Designer Codes

        /// <summary>
        /// Tab pages are placed at (-10000, -10000); rbDoor starts checked, pnlAperio starts
        /// hidden, and seLockAddress allows only 0 here.
        /// </summary>
        private void InitializeComponentPart5()
        {
            Infragistics.Win.Appearance appearance124 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance125 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance126 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance127 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance128 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance129 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance130 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance131 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance132 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance133 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance134 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance135 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance136 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance137 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance138 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance139 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance140 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance141 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance142 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance143 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance144 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance145 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance146 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance147 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance148 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance149 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance150 = new Infragistics.Win.Appearance();

            this.cboCCTVCommandName.Location = new System.Drawing.Point(206, 101);
            this.cboCCTVCommandName.LookUpQuery = null;
            this.cboCCTVCommandName.Name = "cboCCTVCommandName";
            this.cboCCTVCommandName.NoCaching = false;
            this.cboCCTVCommandName.PageSize = 10;
            this.cboCCTVCommandName.ParamList = null;
            this.cboCCTVCommandName.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboCCTVCommandName, "CCTV Command Name");
            this.cboCCTVCommandName.SetInLoading = null;
            this.cboCCTVCommandName.Size = new System.Drawing.Size(151, 21);
            this.cboCCTVCommandName.TabIndex = 18;
            //
            // lblCCTVCommandName
            //
            appearance124.BackColor = System.Drawing.Color.Transparent;
            this.lblCCTVCommandName.Appearance = appearance124;
            this.lblCCTVCommandName.Location = new System.Drawing.Point(6, 105);
            this.lblCCTVCommandName.Name = "lblCCTVCommandName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCCTVCommandName, "CCTV Command Name");
            this.lblCCTVCommandName.Size = new System.Drawing.Size(190, 14);
            this.lblCCTVCommandName.TabIndex = 59;
            this.lblCCTVCommandName.Text = "CCTV Command Name";
            //
            // chkBypassRC
            //
            this.chkBypassRC.BackColor = System.Drawing.Color.Transparent;
            this.chkBypassRC.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkBypassRC.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBypassRC.Location = new System.Drawing.Point(268, 71);
            this.chkBypassRC.Name = "chkBypassRC";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBypassRC, "Bypass Remote Control");
            this.chkBypassRC.Size = new System.Drawing.Size(175, 20);
            this.chkBypassRC.TabIndex = 17;
            this.chkBypassRC.Text = "Bypass";
            //
            // chkValidBadgeRC
            //
            this.chkValidBadgeRC.BackColor = System.Drawing.Color.Transparent;
            this.chkValidBadgeRC.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkValidBadgeRC.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkValidBadgeRC.Location = new System.Drawing.Point(268, 45);
            this.chkValidBadgeRC.Name = "chkValidBadgeRC";
            this.fieldSecurityComponent.SetSecurityKey(this.chkValidBadgeRC, "Valid Badge");
            this.chkValidBadgeRC.Size = new System.Drawing.Size(175, 20);
            this.chkValidBadgeRC.TabIndex = 16;
            this.chkValidBadgeRC.Text = "Valid Badge";
            //
            // chkVoidBadgeRC
            //
            this.chkVoidBadgeRC.BackColor = System.Drawing.Color.Transparent;
            this.chkVoidBadgeRC.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkVoidBadgeRC.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkVoidBadgeRC.Location = new System.Drawing.Point(268, 19);
            this.chkVoidBadgeRC.Name = "chkVoidBadgeRC";
            this.fieldSecurityComponent.SetSecurityKey(this.chkVoidBadgeRC, "Void Badge Remote Control");
            this.chkVoidBadgeRC.Size = new System.Drawing.Size(175, 20);
            this.chkVoidBadgeRC.TabIndex = 15;
            this.chkVoidBadgeRC.Text = "Void Badge";
            //
            // chkTrackedBadgeRC
            //
            this.chkTrackedBadgeRC.BackColor = System.Drawing.Color.Transparent;
            this.chkTrackedBadgeRC.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTrackedBadgeRC.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTrackedBadgeRC.Location = new System.Drawing.Point(6, 71);
            this.chkTrackedBadgeRC.Name = "chkTrackedBadgeRC";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTrackedBadgeRC, "Tracked Badge Remote Control");
            this.chkTrackedBadgeRC.Size = new System.Drawing.Size(169, 20);
            this.chkTrackedBadgeRC.TabIndex = 14;
            this.chkTrackedBadgeRC.Text = "Tracked Badge";
            //
            // lblYesTrackedBadgeRC
            //
            appearance125.BackColor = System.Drawing.Color.Transparent;
            this.lblYesTrackedBadgeRC.Appearance = appearance125;
            this.lblYesTrackedBadgeRC.Location = new System.Drawing.Point(182, 74);
            this.lblYesTrackedBadgeRC.Name = "lblYesTrackedBadgeRC";
            this.fieldSecurityComponent.SetSecurityKey(this.lblYesTrackedBadgeRC, "Tracked Badge Remote Control");
            this.lblYesTrackedBadgeRC.Size = new System.Drawing.Size(24, 14);
            this.lblYesTrackedBadgeRC.TabIndex = 48;
            this.lblYesTrackedBadgeRC.Text = "Yes";
            //
            // chkDuressRC
            //
            this.chkDuressRC.BackColor = System.Drawing.Color.Transparent;
            this.chkDuressRC.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkDuressRC.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDuressRC.Location = new System.Drawing.Point(6, 45);
            this.chkDuressRC.Name = "chkDuressRC";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDuressRC, "Duress Remote Control");
            this.chkDuressRC.Size = new System.Drawing.Size(169, 20);
            this.chkDuressRC.TabIndex = 13;
            this.chkDuressRC.Text = "Duress";
            //
            // lblYesDuressRC
            //
            appearance126.BackColor = System.Drawing.Color.Transparent;
            this.lblYesDuressRC.Appearance = appearance126;
            this.lblYesDuressRC.Location = new System.Drawing.Point(182, 48);
            this.lblYesDuressRC.Name = "lblYesDuressRC";
            this.fieldSecurityComponent.SetSecurityKey(this.lblYesDuressRC, "Duress Remote Control");
            this.lblYesDuressRC.Size = new System.Drawing.Size(24, 14);
            this.lblYesDuressRC.TabIndex = 46;
            this.lblYesDuressRC.Text = "Yes";
            //
            // chkForcedDoorRC
            //
            this.chkForcedDoorRC.BackColor = System.Drawing.Color.Transparent;
            this.chkForcedDoorRC.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkForcedDoorRC.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkForcedDoorRC.Location = new System.Drawing.Point(6, 19);
            this.chkForcedDoorRC.Name = "chkForcedDoorRC";
            this.fieldSecurityComponent.SetSecurityKey(this.chkForcedDoorRC, "Forced Door Remote Control");
            this.chkForcedDoorRC.Size = new System.Drawing.Size(169, 20);
            this.chkForcedDoorRC.TabIndex = 12;
            this.chkForcedDoorRC.Text = "Forced Door";
            //
            // lblYesForcedDoorRC
            //
            appearance127.BackColor = System.Drawing.Color.Transparent;
            this.lblYesForcedDoorRC.Appearance = appearance127;
            this.lblYesForcedDoorRC.Location = new System.Drawing.Point(182, 22);
            this.lblYesForcedDoorRC.Name = "lblYesForcedDoorRC";
            this.fieldSecurityComponent.SetSecurityKey(this.lblYesForcedDoorRC, "Forced Door Remote Control");
            this.lblYesForcedDoorRC.Size = new System.Drawing.Size(24, 14);
            this.lblYesForcedDoorRC.TabIndex = 44;
            this.lblYesForcedDoorRC.Text = "Yes";
            //
            // tpDVR
            //
            this.tpDVR.AutoScroll = true;         
            this.tpDVR.Controls.Add(this.gboForceRecording);
            this.tpDVR.Controls.Add(this.ultraGroupBox2);
            this.tpDVR.Controls.Add(this.ultraGroupBox1);
            this.tpDVR.Controls.Add(this.gboPTZPresets);

            this.tpDVR.Location = new System.Drawing.Point(-10000, -10000);
            this.tpDVR.Name = "tpDVR";
            this.tpDVR.Size = new System.Drawing.Size(861, 360);
            //
            // gboForceRecording
            //
            appearance128.BackColor = System.Drawing.Color.Transparent;
            this.gboForceRecording.Appearance = appearance128;
            this.gboForceRecording.Controls.Add(this.cboTimeSchedule);
            this.gboForceRecording.Controls.Add(this.lblTimeSchedule);
            this.gboForceRecording.Controls.Add(this.lblSeconds);
            this.gboForceRecording.Controls.Add(this.seRecordTime);
            this.gboForceRecording.Controls.Add(this.lblRecordTime);
            this.gboForceRecording.Controls.Add(this.chkEnableDVRRecording);

            this.gboForceRecording.Location = new System.Drawing.Point(3, 195);
            this.gboForceRecording.Name = "gboForceRecording";
            this.gboForceRecording.Size = new System.Drawing.Size(459, 81);
            this.gboForceRecording.TabIndex = 58;
            //
            // cboTimeSchedule
            //
            this.cboTimeSchedule.ContextMenuStrip = this.popTimezone;
            this.cboTimeSchedule.CustomPartitioning = false;
            this.cboTimeSchedule.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboTimeSchedule.DtLookup = null;
            this.cboTimeSchedule.IncCount = false;
            this.cboTimeSchedule.Location = new System.Drawing.Point(202, 45);
            this.cboTimeSchedule.LookUpQuery = null;
            this.cboTimeSchedule.Name = "cboTimeSchedule";
            this.cboTimeSchedule.NoCaching = false;
            this.cboTimeSchedule.PageSize = 10;
            this.cboTimeSchedule.ParamList = null;
            this.cboTimeSchedule.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboTimeSchedule, "Limit by Schedule");
            this.cboTimeSchedule.SetInLoading = null;
            this.cboTimeSchedule.Size = new System.Drawing.Size(191, 21);
            this.cboTimeSchedule.TabIndex = 68;
            //
            // lblTimeSchedule
            //
            appearance129.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeSchedule.Appearance = appearance129;
            this.lblTimeSchedule.Location = new System.Drawing.Point(6, 49);
            this.lblTimeSchedule.Name = "lblTimeSchedule";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTimeSchedule, "Limit by Schedule");
            this.lblTimeSchedule.Size = new System.Drawing.Size(190, 20);
            this.lblTimeSchedule.TabIndex = 69;
            this.lblTimeSchedule.Text = "Time Schedule";
            //
            // lblSeconds
            //
            appearance130.BackColor = System.Drawing.Color.Transparent;
            this.lblSeconds.Appearance = appearance130;
            this.lblSeconds.Location = new System.Drawing.Point(399, 19);
            this.lblSeconds.Name = "lblSeconds";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSeconds, "Record Time");
            this.lblSeconds.Size = new System.Drawing.Size(59, 20);
            this.lblSeconds.TabIndex = 65;
            this.lblSeconds.Text = "Seconds";
            //
            // seRecordTime
            //
            this.seRecordTime.Location = new System.Drawing.Point(328, 15);
            this.seRecordTime.MaxValue = 99;
            this.seRecordTime.MinValue = 0;
            this.seRecordTime.Name = "seRecordTime";
            this.seRecordTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seRecordTime, "Record Time");
            this.seRecordTime.Size = new System.Drawing.Size(65, 21);
            this.seRecordTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seRecordTime.TabIndex = 1;
            //
            // lblRecordTime
            //
            appearance131.BackColor = System.Drawing.Color.Transparent;
            this.lblRecordTime.Appearance = appearance131;
            this.lblRecordTime.Location = new System.Drawing.Point(202, 19);
            this.lblRecordTime.Name = "lblRecordTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRecordTime, "Record Time");
            this.lblRecordTime.Size = new System.Drawing.Size(120, 20);
            this.lblRecordTime.TabIndex = 59;
            this.lblRecordTime.Text = "Record Time";
            //
            // chkEnableDVRRecording
            //
            this.chkEnableDVRRecording.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableDVRRecording.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnableDVRRecording.Location = new System.Drawing.Point(6, 16);
            this.chkEnableDVRRecording.Name = "chkEnableDVRRecording";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnableDVRRecording, "Enable DVR Recording");
            this.chkEnableDVRRecording.Size = new System.Drawing.Size(190, 20);
            this.chkEnableDVRRecording.TabIndex = 0;
            this.chkEnableDVRRecording.Text = "Enable DVR Recording";
            this.chkEnableDVRRecording.CheckedChanged += new System.EventHandler(this.chkEnableDVRRecording_CheckedChanged);
            //
            // ultraGroupBox2
            //
            this.ultraGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance132.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox2.Appearance = appearance132;
            this.ultraGroupBox2.Controls.Add(this.sePriorityTo);
            this.ultraGroupBox2.Controls.Add(this.lblPriorityTo);
            this.ultraGroupBox2.Controls.Add(this.sePriorityFrom);
            this.ultraGroupBox2.Controls.Add(this.lblSetrec2);
            this.ultraGroupBox2.Controls.Add(this.lblPriorityFrom);
            this.ultraGroupBox2.Controls.Add(this.lblPreEventandPost);
            this.ultraGroupBox2.Controls.Add(this.sePostEventTime);
            this.ultraGroupBox2.Controls.Add(this.lblPostEventTime);
            this.ultraGroupBox2.Controls.Add(this.sePreEventTime);
            this.ultraGroupBox2.Controls.Add(this.lblSetrec);
            this.ultraGroupBox2.Controls.Add(this.lblPreEventTime);
           
            this.ultraGroupBox2.Location = new System.Drawing.Point(3, 82);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(857, 107);
            this.ultraGroupBox2.TabIndex = 57;
            //
            // sePriorityTo
            //
            this.sePriorityTo.Location = new System.Drawing.Point(530, 53);
            this.sePriorityTo.MaxValue = 99;
            this.sePriorityTo.MinValue = 0;
            this.sePriorityTo.Name = "sePriorityTo";
            this.sePriorityTo.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePriorityTo, "Priority To");
            this.sePriorityTo.Size = new System.Drawing.Size(65, 21);
            this.sePriorityTo.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePriorityTo.TabIndex = 3;
            //
            // lblPriorityTo
            //
            appearance133.BackColor = System.Drawing.Color.Transparent;
            this.lblPriorityTo.Appearance = appearance133;
            this.lblPriorityTo.Location = new System.Drawing.Point(404, 57);
            this.lblPriorityTo.Name = "lblPriorityTo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriorityTo, "Priority To");
            this.lblPriorityTo.Size = new System.Drawing.Size(120, 20);
            this.lblPriorityTo.TabIndex = 68;
            this.lblPriorityTo.Text = "Priority To";
            //
            // sePriorityFrom
            //
            this.sePriorityFrom.Location = new System.Drawing.Point(530, 27);
            this.sePriorityFrom.MaxValue = 99;
            this.sePriorityFrom.MinValue = 0;
            this.sePriorityFrom.Name = "sePriorityFrom";
            this.sePriorityFrom.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePriorityFrom, "Priority From");
            this.sePriorityFrom.Size = new System.Drawing.Size(65, 21);
            this.sePriorityFrom.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePriorityFrom.TabIndex = 2;
            //
            // lblSetrec2
            //
            appearance134.BackColor = System.Drawing.Color.Transparent;
            appearance134.ForeColor = System.Drawing.Color.Blue;
            this.lblSetrec2.Appearance = appearance134;
            this.lblSetrec2.AutoSize = true;
            this.lblSetrec2.Location = new System.Drawing.Point(399, 10);
            this.lblSetrec2.Name = "lblSetrec2";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSetrec2, "Post Event Time");
            this.lblSetrec2.Size = new System.Drawing.Size(285, 14);
            this.lblSetrec2.TabIndex = 66;
            this.lblSetrec2.Text = "Set recorded video view Priority range for an Alert/Event ";
            //
            // lblPriorityFrom
            //
            appearance135.BackColor = System.Drawing.Color.Transparent;
            this.lblPriorityFrom.Appearance = appearance135;
            this.lblPriorityFrom.Location = new System.Drawing.Point(404, 31);
            this.lblPriorityFrom.Name = "lblPriorityFrom";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPriorityFrom, "Priority From");
            this.lblPriorityFrom.Size = new System.Drawing.Size(120, 20);
            this.lblPriorityFrom.TabIndex = 65;
            this.lblPriorityFrom.Text = "Priority From";
            //
            // lblPreEventandPost
            //
            appearance136.BackColor = System.Drawing.Color.Transparent;
            appearance136.ForeColor = System.Drawing.Color.Blue;
            this.lblPreEventandPost.Appearance = appearance136;
            this.lblPreEventandPost.AutoSize = true;
            this.lblPreEventandPost.Location = new System.Drawing.Point(197, 84);
            this.lblPreEventandPost.Name = "lblPreEventandPost";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPreEventandPost, "Pre Event Time");
            this.lblPreEventandPost.Size = new System.Drawing.Size(242, 14);
            this.lblPreEventandPost.TabIndex = 64;
            this.lblPreEventandPost.Text = "Pre Event and Post Event times are in Seconds";
            //
            // sePostEventTime
            //
            this.sePostEventTime.Location = new System.Drawing.Point(162, 53);
            this.sePostEventTime.MaxValue = 99;
            this.sePostEventTime.MinValue = 0;
            this.sePostEventTime.Name = "sePostEventTime";
            this.sePostEventTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePostEventTime, "Post Event Time");
            this.sePostEventTime.Size = new System.Drawing.Size(65, 21);
            this.sePostEventTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePostEventTime.TabIndex = 1;
            //
            // lblPostEventTime
            //
            appearance137.BackColor = System.Drawing.Color.Transparent;
            this.lblPostEventTime.Appearance = appearance137;
            this.lblPostEventTime.Location = new System.Drawing.Point(7, 57);
            this.lblPostEventTime.Name = "lblPostEventTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPostEventTime, "Post Event Time");
            this.lblPostEventTime.Size = new System.Drawing.Size(150, 20);
            this.lblPostEventTime.TabIndex = 62;
            this.lblPostEventTime.Text = "Post Event Time";
            //
            // sePreEventTime
            //
            this.sePreEventTime.Location = new System.Drawing.Point(162, 27);
            this.sePreEventTime.MaxValue = 99;
            this.sePreEventTime.MinValue = 0;
            this.sePreEventTime.Name = "sePreEventTime";
            this.sePreEventTime.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.sePreEventTime, "Pre Event Time");
            this.sePreEventTime.Size = new System.Drawing.Size(65, 21);
            this.sePreEventTime.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.sePreEventTime.TabIndex = 0;
            //
            // lblSetrec
            //
            appearance138.BackColor = System.Drawing.Color.Transparent;
            appearance138.ForeColor = System.Drawing.Color.Blue;
            this.lblSetrec.Appearance = appearance138;
            this.lblSetrec.AutoSize = true;
            this.lblSetrec.Location = new System.Drawing.Point(8, 10);
            this.lblSetrec.Name = "lblSetrec";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSetrec, "Pre Event Time");
            this.lblSetrec.Size = new System.Drawing.Size(311, 14);
            this.lblSetrec.TabIndex = 60;
            this.lblSetrec.Text = "Set recorded video view Time Period range for an Alert/Event ";
            //
            // lblPreEventTime
            //
            appearance139.BackColor = System.Drawing.Color.Transparent;
            this.lblPreEventTime.Appearance = appearance139;
            this.lblPreEventTime.Location = new System.Drawing.Point(8, 30);
            this.lblPreEventTime.Name = "lblPreEventTime";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPreEventTime, "Pre Event Time");
            this.lblPreEventTime.Size = new System.Drawing.Size(150, 20);
            this.lblPreEventTime.TabIndex = 59;
            this.lblPreEventTime.Text = "Pre Event Time";
            //
            // ultraGroupBox1
            //
            this.ultraGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance140.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox1.Appearance = appearance140;
            this.ultraGroupBox1.Controls.Add(this.cboDVRServerName);
            this.ultraGroupBox1.Controls.Add(this.lblDVRServerName);
            this.ultraGroupBox1.Controls.Add(this.cboCamera);
            this.ultraGroupBox1.Controls.Add(this.lblCamera);
            this.ultraGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(855, 73);
            this.ultraGroupBox1.TabIndex = 56;
            //
            // cboDVRServerName
            //
            this.cboDVRServerName.CustomPartitioning = true;
            this.cboDVRServerName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboDVRServerName.DtLookup = null;
            this.cboDVRServerName.IncCount = false;
            this.cboDVRServerName.Location = new System.Drawing.Point(202, 19);
            this.cboDVRServerName.LookUpQuery = null;
            this.cboDVRServerName.Name = "cboDVRServerName";
            this.cboDVRServerName.NoCaching = false;
            this.cboDVRServerName.PageSize = 10;
            this.cboDVRServerName.ParamList = null;
            this.cboDVRServerName.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboDVRServerName, "DVR Server Name");
            this.cboDVRServerName.SetInLoading = null;
            this.cboDVRServerName.Size = new System.Drawing.Size(275, 21);
            this.cboDVRServerName.TabIndex = 0;
            this.cboDVRServerName.SelectionChanged += new System.EventHandler(this.cboDVRServerName_Leave);
            //
            // lblDVRServerName
            //
            appearance141.BackColor = System.Drawing.Color.Transparent;
            this.lblDVRServerName.Appearance = appearance141;
            this.lblDVRServerName.Location = new System.Drawing.Point(6, 20);
            this.lblDVRServerName.Name = "lblDVRServerName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDVRServerName, "DVR Server Name");
            this.lblDVRServerName.Size = new System.Drawing.Size(190, 20);
            this.lblDVRServerName.TabIndex = 61;
            this.lblDVRServerName.Text = "DVR Server Name";
            //
            // cboCamera
            //
            this.cboCamera.CustomPartitioning = true;
            this.cboCamera.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboCamera.DtLookup = null;
            this.cboCamera.IncCount = false;
            this.cboCamera.Location = new System.Drawing.Point(202, 46);
            this.cboCamera.LookUpQuery = null;
            this.cboCamera.Name = "cboCamera";
            this.cboCamera.NoCaching = false;
            this.cboCamera.PageSize = 10;
            this.cboCamera.ParamList = null;
            this.cboCamera.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboCamera, "Camera");
            this.cboCamera.SetInLoading = null;
            this.cboCamera.Size = new System.Drawing.Size(275, 21);
            this.cboCamera.TabIndex = 1;
            this.cboCamera.Click += new System.EventHandler(this.cboCamera_Click);
            //
            // lblCamera
            //
            appearance142.BackColor = System.Drawing.Color.Transparent;
            this.lblCamera.Appearance = appearance142;
            this.lblCamera.Location = new System.Drawing.Point(6, 46);
            this.lblCamera.Name = "lblCamera";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCamera, "Camera");
            this.lblCamera.Size = new System.Drawing.Size(190, 20);
            this.lblCamera.TabIndex = 59;
            this.lblCamera.Text = "Camera";
            //
            // gboPTZPresets
            //
            appearance143.BackColor = System.Drawing.Color.Transparent;
            this.gboPTZPresets.Appearance = appearance143;
            this.gboPTZPresets.Controls.Add(this.cboPresetNumber);
            this.gboPTZPresets.Controls.Add(this.lblPresetNumber);
            this.gboPTZPresets.Controls.Add(this.chkPTZPresets);

            this.gboPTZPresets.Location = new System.Drawing.Point(468, 195);
            this.gboPTZPresets.Name = "gboPTZPresets";
            this.gboPTZPresets.Size = new System.Drawing.Size(390, 81);
            this.gboPTZPresets.TabIndex = 60;
            //
            // cboPresetNumber
            //
            this.cboPresetNumber.CustomPartitioning = false;
            this.cboPresetNumber.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPresetNumber.DtLookup = null;
            this.cboPresetNumber.IncCount = false;
            this.cboPresetNumber.Location = new System.Drawing.Point(150, 45);
            this.cboPresetNumber.LookUpQuery = null;
            this.cboPresetNumber.Name = "cboPresetNumber";
            this.cboPresetNumber.NoCaching = false;
            this.cboPresetNumber.PageSize = 10;
            this.cboPresetNumber.ParamList = null;
            this.cboPresetNumber.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboPresetNumber, "Preset Number");
            this.cboPresetNumber.SetInLoading = null;
            this.cboPresetNumber.Size = new System.Drawing.Size(95, 21);
            this.cboPresetNumber.TabIndex = 1;
            //
            // lblPresetNumber
            //
            appearance144.BackColor = System.Drawing.Color.Transparent;
            this.lblPresetNumber.Appearance = appearance144;
            this.lblPresetNumber.Location = new System.Drawing.Point(24, 49);
            this.lblPresetNumber.Name = "lblPresetNumber";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPresetNumber, "Preset Number");
            this.lblPresetNumber.Size = new System.Drawing.Size(120, 20);
            this.lblPresetNumber.TabIndex = 59;
            this.lblPresetNumber.Text = "Preset Number";
            //
            // chkPTZPresets
            //
            this.chkPTZPresets.BackColor = System.Drawing.Color.Transparent;
            this.chkPTZPresets.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkPTZPresets.Location = new System.Drawing.Point(6, 16);
            this.chkPTZPresets.Name = "chkPTZPresets";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPTZPresets, "PTZ Presets");
            this.chkPTZPresets.Size = new System.Drawing.Size(239, 20);
            this.chkPTZPresets.TabIndex = 0;
            this.chkPTZPresets.Text = "PTZ Presets";
            this.chkPTZPresets.CheckedChanged += new System.EventHandler(this.chkPTZPresets_CheckedChanged);
            //
            // tpMaps
            //
            this.tpMaps.AutoScroll = true;
            this.tpMaps.Location = new System.Drawing.Point(-10000, -10000);
            this.tpMaps.Name = "tpMaps";
            this.tpMaps.Size = new System.Drawing.Size(861, 360);
            //
            // tpLocation
            //
            this.tpLocation.AutoScroll = true;
            this.tpLocation.Controls.Add(this.txtRemarks);
            this.tpLocation.Controls.Add(this.txtLocation);
            this.tpLocation.Controls.Add(this.lblRemarks);
            this.tpLocation.Controls.Add(this.lblLocation);
            this.tpLocation.Location = new System.Drawing.Point(-10000, -10000);
            this.tpLocation.Name = "tpLocation";
            this.tpLocation.Size = new System.Drawing.Size(861, 360);
            //
            // txtRemarks
            //
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemarks.Location = new System.Drawing.Point(60, 38);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Scrollbars = ScrollBars.Vertical;
            this.fieldSecurityComponent.SetSecurityKey(this.txtRemarks, "Remarks");
            this.txtRemarks.Size = new System.Drawing.Size(789, 317);
            this.txtRemarks.TabIndex = 1;
            this.txtRemarks.Text = "ultraTextEditor3";
            //
            // txtLocation
            //
            this.txtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocation.Location = new System.Drawing.Point(60, 7);
            this.txtLocation.Name = "txtLocation";
            this.fieldSecurityComponent.SetSecurityKey(this.txtLocation, "Location");
            this.txtLocation.Size = new System.Drawing.Size(789, 21);
            this.txtLocation.TabIndex = 0;
            this.txtLocation.Text = "ultraTextEditor4";
            //
            // lblRemarks
            //
            appearance145.BackColor = System.Drawing.Color.Transparent;
            this.lblRemarks.Appearance = appearance145;
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(4, 40);
            this.lblRemarks.Name = "lblRemarks";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRemarks, "Remarks");
            this.lblRemarks.Size = new System.Drawing.Size(53, 14);
            this.lblRemarks.TabIndex = 13;
            this.lblRemarks.Text = "Remarks:";
            //
            // lblLocation
            //
            appearance146.BackColor = System.Drawing.Color.Transparent;
            this.lblLocation.Appearance = appearance146;
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(4, 10);
            this.lblLocation.Name = "lblLocation";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLocation, "Location");
            this.lblLocation.Size = new System.Drawing.Size(50, 14);
            this.lblLocation.TabIndex = 12;
            this.lblLocation.Text = "Location:";
            //
            // cboPanel
            //
            this.cboPanel.CustomPartitioning = false;
            this.cboPanel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPanel.DtLookup = null;
            this.cboPanel.IncCount = false;
            this.cboPanel.Location = new System.Drawing.Point(103, 6);
            this.cboPanel.LookUpQuery = null;
            this.cboPanel.Name = "cboPanel";
            this.cboPanel.NoCaching = false;
            this.cboPanel.PageSize = 10;
            this.cboPanel.ParamList = null;
            this.cboPanel.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboPanel, "Panel");
            this.cboPanel.SetInLoading = null;
            this.cboPanel.Size = new System.Drawing.Size(144, 21);
            this.cboPanel.TabIndex = 4;
            this.cboPanel.SelectionChanged += new System.EventHandler(this.cboPanel_SelectionChanged);
            this.cboPanel.Validating += new System.ComponentModel.CancelEventHandler(this.cboPanel_Validating);
            //
            // lblPanel
            //
            appearance147.BackColor = System.Drawing.Color.Transparent;
            this.lblPanel.Appearance = appearance147;
            this.lblPanel.Location = new System.Drawing.Point(7, 9);
            this.lblPanel.Name = "lblPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanel, "Panel");
            this.lblPanel.Size = new System.Drawing.Size(90, 20);
            this.lblPanel.TabIndex = 22;
            this.lblPanel.Text = "Panel";
            //
            // lblReaderNo
            //
            appearance148.BackColor = System.Drawing.Color.Transparent;
            this.lblReaderNo.Appearance = appearance148;
            this.lblReaderNo.Location = new System.Drawing.Point(260, 10);
            this.lblReaderNo.Name = "lblReaderNo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblReaderNo, "Reader #");
            this.lblReaderNo.Size = new System.Drawing.Size(90, 14);
            this.lblReaderNo.TabIndex = 24;
            this.lblReaderNo.Text = "Reader #";
            //
            // gboReaderType
            //
            appearance149.BackColor = System.Drawing.Color.Transparent;
            this.gboReaderType.Appearance = appearance149;
            this.gboReaderType.Controls.Add(this.rbWireless);
            this.gboReaderType.Controls.Add(this.rbBadgeValidator);
            this.gboReaderType.Controls.Add(this.rbElevator);
            this.gboReaderType.Controls.Add(this.rbDoor);
            this.gboReaderType.Location = new System.Drawing.Point(3, 68);
            this.gboReaderType.Name = "gboReaderType";
            this.fieldSecurityComponent.SetSecurityKey(this.gboReaderType, "Reader Type");
            this.gboReaderType.Size = new System.Drawing.Size(410, 43);
            this.gboReaderType.TabIndex = 59;
            this.gboReaderType.Text = "Reader Type";
            //
            // rbWireless
            //
            this.rbWireless.AutoSize = true;
            this.rbWireless.Location = new System.Drawing.Point(288, 19);
            this.rbWireless.Name = "rbWireless";
            this.fieldSecurityComponent.SetSecurityKey(this.rbWireless, "Wireless Lock");
            this.rbWireless.Size = new System.Drawing.Size(92, 17);
            this.rbWireless.TabIndex = 10;
            this.rbWireless.TabStop = true;
            this.rbWireless.Tag = "\"Lock\"";
            this.rbWireless.Text = "Wireless Lock";
            this.rbWireless.UseVisualStyleBackColor = true;
            this.rbWireless.CheckedChanged += new System.EventHandler(this.rbWireless_CheckedChanged);
            //
            // rbBadgeValidator
            //
            this.rbBadgeValidator.BackColor = System.Drawing.Color.Transparent;
            this.rbBadgeValidator.Location = new System.Drawing.Point(73, 19);
            this.rbBadgeValidator.Name = "rbBadgeValidator";
            this.fieldSecurityComponent.SetSecurityKey(this.rbBadgeValidator, "Badge Validator");
            this.rbBadgeValidator.Size = new System.Drawing.Size(109, 17);
            this.rbBadgeValidator.TabIndex = 8;
            this.rbBadgeValidator.Tag = "\"Type\"";
            this.rbBadgeValidator.Text = "Badge Validator";
            this.rbBadgeValidator.UseVisualStyleBackColor = false;
            this.rbBadgeValidator.CheckedChanged += new System.EventHandler(this.rbBadgeValidator_CheckedChanged);
            //
            // rbElevator
            //
            this.rbElevator.BackColor = System.Drawing.Color.Transparent;
            this.rbElevator.Location = new System.Drawing.Point(201, 19);
            this.rbElevator.Name = "rbElevator";
            this.fieldSecurityComponent.SetSecurityKey(this.rbElevator, "Elevator");
            this.rbElevator.Size = new System.Drawing.Size(79, 17);
            this.rbElevator.TabIndex = 9;
            this.rbElevator.Tag = "\"Type\"";
            this.rbElevator.Text = "Elevator";
            this.rbElevator.UseVisualStyleBackColor = false;
            this.rbElevator.CheckedChanged += new System.EventHandler(this.rbElevator_CheckedChanged);
            //
            // rbDoor
            //
            this.rbDoor.BackColor = System.Drawing.Color.Transparent;
            this.rbDoor.Checked = true;
            this.rbDoor.Location = new System.Drawing.Point(9, 19);
            this.rbDoor.Name = "rbDoor";
            this.fieldSecurityComponent.SetSecurityKey(this.rbDoor, "Door");
            this.rbDoor.Size = new System.Drawing.Size(74, 17);
            this.rbDoor.TabIndex = 7;
            this.rbDoor.TabStop = true;
            this.rbDoor.Tag = "\"Type\"";
            this.rbDoor.Text = "Door";
            this.rbDoor.UseVisualStyleBackColor = false;
            this.rbDoor.CheckedChanged += new System.EventHandler(this.rbDoor_CheckedChanged);
            //
            // cboAssigntoAccess
            //
            this.cboAssigntoAccess.CustomPartitioning = false;
            this.cboAssigntoAccess.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboAssigntoAccess.DtLookup = null;
            this.cboAssigntoAccess.IncCount = false;
            this.cboAssigntoAccess.Location = new System.Drawing.Point(208, 131);
            this.cboAssigntoAccess.LookUpQuery = null;
            this.cboAssigntoAccess.Name = "cboAssigntoAccess";
            this.cboAssigntoAccess.NoCaching = false;
            this.cboAssigntoAccess.PageSize = 10;
            this.cboAssigntoAccess.ParamList = null;
            this.cboAssigntoAccess.ParamWhereString = null;
            this.fieldSecurityComponent.SetSecurityKey(this.cboAssigntoAccess, "Assign to Access Group from Reader");
            this.cboAssigntoAccess.SetInLoading = null;
            this.cboAssigntoAccess.Size = new System.Drawing.Size(204, 21);
            this.cboAssigntoAccess.TabIndex = 11;
            this.cboAssigntoAccess.SelectionChanged += new System.EventHandler(this.cboAssigntoAccess_SelectionChanged);
            //
            // lblAssigntoAccessGrp
            //
            appearance150.BackColor = System.Drawing.Color.Transparent;
            this.lblAssigntoAccessGrp.Appearance = appearance150;
            this.lblAssigntoAccessGrp.Location = new System.Drawing.Point(6, 133);
            this.lblAssigntoAccessGrp.Name = "lblAssigntoAccessGrp";
            this.fieldSecurityComponent.SetSecurityKey(this.lblAssigntoAccessGrp, "Assign to Access Group from Reader");
            this.lblAssigntoAccessGrp.Size = new System.Drawing.Size(195, 14);
            this.lblAssigntoAccessGrp.TabIndex = 28;
            this.lblAssigntoAccessGrp.Text = "Assign to Access Group from Reader";
            //
            // chkNoTransactionforValid
            //
            this.chkNoTransactionforValid.BackColor = System.Drawing.Color.Transparent;
            this.chkNoTransactionforValid.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkNoTransactionforValid.Location = new System.Drawing.Point(462, 71);
            this.chkNoTransactionforValid.Name = "chkNoTransactionforValid";
            this.fieldSecurityComponent.SetSecurityKey(this.chkNoTransactionforValid, "No Transaction for Valid");
            this.chkNoTransactionforValid.Size = new System.Drawing.Size(190, 20);
            this.chkNoTransactionforValid.TabIndex = 15;
            this.chkNoTransactionforValid.Text = "No Transaction for Valid";
            //
            // chkReportAccessAfterOpen
            //
            this.chkReportAccessAfterOpen.BackColor = System.Drawing.Color.Transparent;
            this.chkReportAccessAfterOpen.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkReportAccessAfterOpen.Location = new System.Drawing.Point(462, 114);
            this.chkReportAccessAfterOpen.Name = "chkReportAccessAfterOpen";
            this.fieldSecurityComponent.SetSecurityKey(this.chkReportAccessAfterOpen, "Report Access After Open");
            this.chkReportAccessAfterOpen.Size = new System.Drawing.Size(190, 20);
            this.chkReportAccessAfterOpen.TabIndex = 17;
            this.chkReportAccessAfterOpen.Text = "Report Access After Open";
            //
            // chkBypassUnlocks
            //
            this.chkBypassUnlocks.BackColor = System.Drawing.Color.Transparent;
            this.chkBypassUnlocks.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkBypassUnlocks.Location = new System.Drawing.Point(462, 50);
            this.chkBypassUnlocks.Name = "chkBypassUnlocks";
            this.fieldSecurityComponent.SetSecurityKey(this.chkBypassUnlocks, "Bypass Unlocks");
            this.chkBypassUnlocks.Size = new System.Drawing.Size(190, 20);
            this.chkBypassUnlocks.TabIndex = 14;
            this.chkBypassUnlocks.Text = "Bypass Unlocks";
            //
            // chkReportBypass
            //
            this.chkReportBypass.BackColor = System.Drawing.Color.Transparent;
            this.chkReportBypass.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkReportBypass.Location = new System.Drawing.Point(462, 28);
            this.chkReportBypass.Name = "chkReportBypass";
            this.fieldSecurityComponent.SetSecurityKey(this.chkReportBypass, "Report Bypass");
            this.chkReportBypass.Size = new System.Drawing.Size(190, 20);
            this.chkReportBypass.TabIndex = 13;
            this.chkReportBypass.Text = "Report Bypass";
            //
            // chkEnabled
            //
            this.chkEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEnabled.Location = new System.Drawing.Point(462, 6);
            this.chkEnabled.Name = "chkEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnabled, "Enabled");
            this.chkEnabled.Size = new System.Drawing.Size(190, 20);
            this.chkEnabled.TabIndex = 12;
            this.chkEnabled.Text = "Enabled";
            //
            // chkTimeScheduleViolateOverride
            //
            this.chkTimeScheduleViolateOverride.BackColor = System.Drawing.Color.Transparent;
            this.chkTimeScheduleViolateOverride.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkTimeScheduleViolateOverride.Location = new System.Drawing.Point(462, 92);
            this.chkTimeScheduleViolateOverride.Name = "chkTimeScheduleViolateOverride";
            this.fieldSecurityComponent.SetSecurityKey(this.chkTimeScheduleViolateOverride, "Time Schedule Violate Override");
            this.chkTimeScheduleViolateOverride.Size = new System.Drawing.Size(190, 20);
            this.chkTimeScheduleViolateOverride.TabIndex = 16;
            this.chkTimeScheduleViolateOverride.Text = "Time Schedule Violate Override";
            //
            // seReaderNumber
            //
            this.seReaderNumber.FormatString = "##";
            this.seReaderNumber.Location = new System.Drawing.Point(355, 6);
            this.seReaderNumber.MaxValue = 16;
            this.seReaderNumber.MinValue = 1;
            this.seReaderNumber.Name = "seReaderNumber";
            this.seReaderNumber.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seReaderNumber, "Reader #");
            this.seReaderNumber.Size = new System.Drawing.Size(62, 21);
            this.seReaderNumber.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seReaderNumber.TabIndex = 5;
            this.seReaderNumber.ValueChanged += new System.EventHandler(this.seReaderNumber_ValueChanged);
            
            //
            // checkBox1
            //
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(503, 110);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;            
          
            //
            // pnlAperio
            //
            this.pnlAperio.Controls.Add(this.seLockAddress);
            this.pnlAperio.Controls.Add(this.lblLockAddr);
            this.pnlAperio.Location = new System.Drawing.Point(2, 36);
            this.pnlAperio.Name = "pnlAperio";
            this.fieldSecurityComponent.SetSecurityKey(this.pnlAperio, "Lock (EAC) Addr");
            this.pnlAperio.Size = new System.Drawing.Size(285, 27);
            this.pnlAperio.TabIndex = 58;
            this.pnlAperio.Visible = false;
            //
            // seLockAddress
            //
            this.seLockAddress.Location = new System.Drawing.Point(101, 2);
            this.seLockAddress.MaxValue = 0;
            this.seLockAddress.MinValue = 0;
            this.seLockAddress.Name = "seLockAddress";
            this.seLockAddress.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.seLockAddress, "Lock (EAC) Addr");
            this.seLockAddress.Size = new System.Drawing.Size(77, 21);
            this.seLockAddress.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.seLockAddress.TabIndex = 6;
            this.seLockAddress.ValueChanged += new System.EventHandler(this.seLockAddress_ValueChanged);
            //
            // lblLockAddr
            //
            this.lblLockAddr.Location = new System.Drawing.Point(5, 5);
            this.lblLockAddr.Name = "lblLockAddr";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLockAddr, "Lock (EAC) Addr");
            this.lblLockAddr.Size = new System.Drawing.Size(100, 16);
            this.lblLockAddr.TabIndex = 0;
            this.lblLockAddr.Text = "Lock (EAC) Addr";
            //
            // pnlGen1
            //
            this.pnlGen1.Controls.Add(this.chkEscortEnabled);
            this.pnlGen1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGen1.Location = new System.Drawing.Point(0, 0);
            this.pnlGen1.Name = "pnlGen1";
            this.pnlGen1.Size = new System.Drawing.Size(340, 19);
            this.pnlGen1.TabIndex = 60;
            //
            // chkEscortEnabled
            //
            this.chkEscortEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkEscortEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkEscortEnabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEscortEnabled.Location = new System.Drawing.Point(0, 0);
        }

        #endregion
    }
}
