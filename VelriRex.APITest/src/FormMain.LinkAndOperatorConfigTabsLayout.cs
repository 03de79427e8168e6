/*
 * Positions, sizes and labels the controls of the link output and location tabs and the activity
 * link and operator configuration tabs, then builds the menus and status strip and attaches them
 * to the form.
 */
namespace VelriRex.APITest
{
    using System;
	using System.ComponentModel;
    using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Threading;
	using VelriRex.API;
	using VelriRex.Messaging;
    using VelriRex.KnownObjects;

    /// <summary>
    /// Sample Application to test CardAccess .NET API
    /// </summary>
    public partial class FormMain : System.Windows.Forms.Form
	{
        #region Members of FormMain

        #region "private void InitializeComponentPart9()"

        /// <summary>
        /// Ends by resuming layout on the form's tab pages and group boxes and calling EndInit on
        /// its grids and numeric inputs.
        /// </summary>
        private void InitializeComponentPart9()
            {
            //
            // cboLinkInput5
            //
            this.cboLinkInput5.Location = new System.Drawing.Point(20, 145);
            this.cboLinkInput5.Name = "cboLinkInput5";
            this.cboLinkInput5.Size = new System.Drawing.Size(272, 21);
            this.cboLinkInput5.TabIndex = 4;
            this.cboLinkInput4.FormattingEnabled = true;
            this.cboLinkInput4.Location = new System.Drawing.Point(20, 118);
            this.cboLinkInput4.Name = "cboLinkInput4";
            this.cboLinkInput4.Size = new System.Drawing.Size(272, 21);
            this.cboLinkInput4.TabIndex = 3;
            this.cboLinkInput3.FormattingEnabled = true;
            this.cboLinkInput3.Location = new System.Drawing.Point(20, 91);
            this.cboLinkInput3.Name = "cboLinkInput3";
            this.cboLinkInput3.Size = new System.Drawing.Size(272, 21);
            this.cboLinkInput3.TabIndex = 2;
            this.cboLinkInput2.FormattingEnabled = true;
            this.cboLinkInput2.Location = new System.Drawing.Point(20, 64);
            this.cboLinkInput2.Name = "cboLinkInput2";
            this.cboLinkInput2.Size = new System.Drawing.Size(272, 21);
            this.cboLinkInput2.TabIndex = 1;
            this.cboLinkInput1.FormattingEnabled = true;
            this.cboLinkInput1.Location = new System.Drawing.Point(20, 37);
            this.cboLinkInput1.Name = "cboLinkInput1";
            this.cboLinkInput1.Size = new System.Drawing.Size(272, 21);
            this.cboLinkInput1.TabIndex = 0;
            // 
            // tpLinkOutput
            // 
            this.tpLinkOutput.Controls.Add(this.grpLinkOutputtrack);
            this.tpLinkOutput.Controls.Add(this.grpLinkOutputOff);
            this.tpLinkOutput.Controls.Add(this.grpLinkOutputOn);
            this.tpLinkOutput.Location = new System.Drawing.Point(4, 22);
            this.tpLinkOutput.Name = "tpLinkOutput";
            this.tpLinkOutput.Size = new System.Drawing.Size(721, 284);
            this.tpLinkOutput.TabIndex = 2;
            this.tpLinkOutput.Text = "Output";
            this.tpLinkOutput.UseVisualStyleBackColor = true;
            // 
            // grpLinkOutputtrack
            // 
            this.grpLinkOutputtrack.Controls.Add(this.cboLinkOutputTrack5);
            this.grpLinkOutputtrack.Controls.Add(this.cboLinkOutputTrack4);
            this.grpLinkOutputtrack.Controls.Add(this.cboLinkOutputTrack3);
            this.grpLinkOutputtrack.Controls.Add(this.cboLinkOutputTrack2);
            this.grpLinkOutputtrack.Controls.Add(this.cboLinkOutputTrack1);
            this.grpLinkOutputtrack.Location = new System.Drawing.Point(467, 30);
            this.grpLinkOutputtrack.Name = "grpLinkOutputtrack";
            this.grpLinkOutputtrack.Size = new System.Drawing.Size(222, 203);
            this.grpLinkOutputtrack.TabIndex = 3;
            this.grpLinkOutputtrack.TabStop = false;
            this.grpLinkOutputtrack.Text = "Track";
            // 
            // cboLinkOutputTrack5
            // 
            this.cboLinkOutputTrack5.FormattingEnabled = true;
            this.cboLinkOutputTrack5.Location = new System.Drawing.Point(10, 145);
            this.cboLinkOutputTrack5.Name = "cboLinkOutputTrack5";
            this.cboLinkOutputTrack5.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputTrack5.TabIndex = 4;
            // 
            // cboLinkOutputTrack4
            // 
            this.cboLinkOutputTrack4.FormattingEnabled = true;
            this.cboLinkOutputTrack4.Location = new System.Drawing.Point(10, 118);
            this.cboLinkOutputTrack4.Name = "cboLinkOutputTrack4";
            this.cboLinkOutputTrack4.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputTrack4.TabIndex = 3;
            // 
            // cboLinkOutputTrack3
            // 
            this.cboLinkOutputTrack3.FormattingEnabled = true;
            this.cboLinkOutputTrack3.Location = new System.Drawing.Point(10, 91);
            this.cboLinkOutputTrack3.Name = "cboLinkOutputTrack3";
            this.cboLinkOutputTrack3.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputTrack3.TabIndex = 2;
            // 
            // cboLinkOutputTrack2
            // 
            this.cboLinkOutputTrack2.FormattingEnabled = true;
            this.cboLinkOutputTrack2.Location = new System.Drawing.Point(10, 64);
            this.cboLinkOutputTrack2.Name = "cboLinkOutputTrack2";
            this.cboLinkOutputTrack2.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputTrack2.TabIndex = 1;
            // 
            // cboLinkOutputTrack1
            // 
            this.cboLinkOutputTrack1.FormattingEnabled = true;
            this.cboLinkOutputTrack1.Location = new System.Drawing.Point(10, 37);
            this.cboLinkOutputTrack1.Name = "cboLinkOutputTrack1";
            this.cboLinkOutputTrack1.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputTrack1.TabIndex = 0;
            // 
            // grpLinkOutputOff
            // 
            this.grpLinkOutputOff.Controls.Add(this.cboLinkOutputOff5);
            this.grpLinkOutputOff.Controls.Add(this.cboLinkOutputOff4);
            this.grpLinkOutputOff.Controls.Add(this.cboLinkOutputOff3);
            this.grpLinkOutputOff.Controls.Add(this.cboLinkOutputOff2);
            this.grpLinkOutputOff.Controls.Add(this.cboLinkOutputOff1);
            this.grpLinkOutputOff.Location = new System.Drawing.Point(243, 30);
            this.grpLinkOutputOff.Name = "grpLinkOutputOff";
            this.grpLinkOutputOff.Size = new System.Drawing.Size(218, 203);
            this.grpLinkOutputOff.TabIndex = 2;
            this.grpLinkOutputOff.TabStop = false;
            this.grpLinkOutputOff.Text = "Off";
            // 
            // cboLinkOutputOff5
            // 
            this.cboLinkOutputOff5.FormattingEnabled = true;
            this.cboLinkOutputOff5.Location = new System.Drawing.Point(10, 145);
            this.cboLinkOutputOff5.Name = "cboLinkOutputOff5";
            this.cboLinkOutputOff5.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOff5.TabIndex = 4;
            // 
            // cboLinkOutputOff4
            // 
            this.cboLinkOutputOff4.FormattingEnabled = true;
            this.cboLinkOutputOff4.Location = new System.Drawing.Point(10, 118);
            this.cboLinkOutputOff4.Name = "cboLinkOutputOff4";
            this.cboLinkOutputOff4.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOff4.TabIndex = 3;
            // 
            // cboLinkOutputOff3
            // 
            this.cboLinkOutputOff3.FormattingEnabled = true;
            this.cboLinkOutputOff3.Location = new System.Drawing.Point(10, 91);
            this.cboLinkOutputOff3.Name = "cboLinkOutputOff3";
            this.cboLinkOutputOff3.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOff3.TabIndex = 2;
            // 
            // cboLinkOutputOff2
            // 
            this.cboLinkOutputOff2.FormattingEnabled = true;
            this.cboLinkOutputOff2.Location = new System.Drawing.Point(10, 64);
            this.cboLinkOutputOff2.Name = "cboLinkOutputOff2";
            this.cboLinkOutputOff2.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOff2.TabIndex = 1;
            // 
            // cboLinkOutputOff1
            // 
            this.cboLinkOutputOff1.FormattingEnabled = true;
            this.cboLinkOutputOff1.Location = new System.Drawing.Point(10, 37);
            this.cboLinkOutputOff1.Name = "cboLinkOutputOff1";
            this.cboLinkOutputOff1.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOff1.TabIndex = 0;
            // 
            // grpLinkOutputOn
            // 
            this.grpLinkOutputOn.Controls.Add(this.cboLinkOutputOn5);
            this.grpLinkOutputOn.Controls.Add(this.cboLinkOutputOn4);
            this.grpLinkOutputOn.Controls.Add(this.cboLinkOutputOn3);
            this.grpLinkOutputOn.Controls.Add(this.cboLinkOutputOn2);
            this.grpLinkOutputOn.Controls.Add(this.cboLinkOutputOn1);
            this.grpLinkOutputOn.Location = new System.Drawing.Point(18, 30);
            this.grpLinkOutputOn.Name = "grpLinkOutputOn";
            this.grpLinkOutputOn.Size = new System.Drawing.Size(219, 203);
            this.grpLinkOutputOn.TabIndex = 1;
            this.grpLinkOutputOn.TabStop = false;
            this.grpLinkOutputOn.Text = "On";
            // 
            // cboLinkOutputOn5
            // 
            this.cboLinkOutputOn5.FormattingEnabled = true;
            this.cboLinkOutputOn5.Location = new System.Drawing.Point(7, 145);
            this.cboLinkOutputOn5.Name = "cboLinkOutputOn5";
            this.cboLinkOutputOn5.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOn5.TabIndex = 4;
            // 
            // cboLinkOutputOn4
            // 
            this.cboLinkOutputOn4.FormattingEnabled = true;
            this.cboLinkOutputOn4.Location = new System.Drawing.Point(7, 118);
            this.cboLinkOutputOn4.Name = "cboLinkOutputOn4";
            this.cboLinkOutputOn4.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOn4.TabIndex = 3;
            // 
            // cboLinkOutputOn3
            // 
            this.cboLinkOutputOn3.FormattingEnabled = true;
            this.cboLinkOutputOn3.Location = new System.Drawing.Point(7, 91);
            this.cboLinkOutputOn3.Name = "cboLinkOutputOn3";
            this.cboLinkOutputOn3.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOn3.TabIndex = 2;
            // 
            // cboLinkOutputOn2
            // 
            this.cboLinkOutputOn2.FormattingEnabled = true;
            this.cboLinkOutputOn2.Location = new System.Drawing.Point(7, 64);
            this.cboLinkOutputOn2.Name = "cboLinkOutputOn2";
            this.cboLinkOutputOn2.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOn2.TabIndex = 1;
            // 
            // cboLinkOutputOn1
            // 
            this.cboLinkOutputOn1.FormattingEnabled = true;
            this.cboLinkOutputOn1.Location = new System.Drawing.Point(7, 37);
            this.cboLinkOutputOn1.Name = "cboLinkOutputOn1";
            this.cboLinkOutputOn1.Size = new System.Drawing.Size(197, 21);
            this.cboLinkOutputOn1.TabIndex = 0;
            // 
            // tpLinkLocation
            // 
            this.tpLinkLocation.Controls.Add(this.txtLinkRemarks);
            this.tpLinkLocation.Controls.Add(this.lblLinkRemarks);
            this.tpLinkLocation.Controls.Add(this.txtLinkLocation);
            this.tpLinkLocation.Controls.Add(this.lblLinkLocation);
            this.tpLinkLocation.Location = new System.Drawing.Point(4, 22);
            this.tpLinkLocation.Name = "tpLinkLocation";
            this.tpLinkLocation.Size = new System.Drawing.Size(721, 284);
            this.tpLinkLocation.TabIndex = 3;
            this.tpLinkLocation.Text = "Location/Remarks";
            this.tpLinkLocation.UseVisualStyleBackColor = true;
            // 
            // txtLinkRemarks
            // 
            this.txtLinkRemarks.Location = new System.Drawing.Point(116, 74);
            this.txtLinkRemarks.Multiline = true;
            this.txtLinkRemarks.Name = "txtLinkRemarks";
            this.txtLinkRemarks.Size = new System.Drawing.Size(242, 96);
            this.txtLinkRemarks.TabIndex = 3;
            // 
            // lblLinkRemarks
            // 
            this.lblLinkRemarks.AutoSize = true;
            this.lblLinkRemarks.Location = new System.Drawing.Point(37, 74);
            this.lblLinkRemarks.Name = "lblLinkRemarks";
            this.lblLinkRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblLinkRemarks.TabIndex = 2;
            this.lblLinkRemarks.Text = "Remarks";
            // 
            // txtLinkLocation
            // 
            this.txtLinkLocation.Location = new System.Drawing.Point(116, 34);
            this.txtLinkLocation.Name = "txtLinkLocation";
            this.txtLinkLocation.Size = new System.Drawing.Size(242, 20);
            this.txtLinkLocation.TabIndex = 1;
            // 
            // lblLinkLocation
            // 
            this.lblLinkLocation.AutoSize = true;
            this.lblLinkLocation.Location = new System.Drawing.Point(34, 34);
            this.lblLinkLocation.Name = "lblLinkLocation";
            this.lblLinkLocation.Size = new System.Drawing.Size(48, 13);
            this.lblLinkLocation.TabIndex = 0;
            this.lblLinkLocation.Text = "Location";
            // 
            // lblLinkOperation
            // 
            this.lblLinkOperation.AutoSize = true;
            this.lblLinkOperation.Location = new System.Drawing.Point(30, 13);
            this.lblLinkOperation.Name = "lblLinkOperation";
            this.lblLinkOperation.Size = new System.Drawing.Size(56, 13);
            this.lblLinkOperation.TabIndex = 249;
            this.lblLinkOperation.Text = "Operation:";
            // 
            // cboLinkOpr
            // 
            this.cboLinkOpr.FormattingEnabled = true;
            this.cboLinkOpr.Items.AddRange(new object[] {
            "Insert Link",
            "Delete Link",
            "Update Link"});
            this.cboLinkOpr.Location = new System.Drawing.Point(132, 10);
            this.cboLinkOpr.Name = "cboLinkOpr";
            this.cboLinkOpr.Size = new System.Drawing.Size(209, 21);
            this.cboLinkOpr.TabIndex = 248;
            // 
            // tpActivityLinkConfiguration
            // 
            this.tpActivityLinkConfiguration.Controls.Add(this.splitContainer3);
            this.tpActivityLinkConfiguration.Location = new System.Drawing.Point(4, 22);
            this.tpActivityLinkConfiguration.Name = "tpActivityLinkConfiguration";
            this.tpActivityLinkConfiguration.Padding = new System.Windows.Forms.Padding(3);
            this.tpActivityLinkConfiguration.Size = new System.Drawing.Size(735, 362);
            this.tpActivityLinkConfiguration.TabIndex = 71;
            this.tpActivityLinkConfiguration.Text = "Activity Link Configuration";
            this.tpActivityLinkConfiguration.UseVisualStyleBackColor = true;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(3, 3);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.tabControl4);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.label203);
            this.splitContainer3.Panel2.Controls.Add(this.cboALPOperation);
            this.splitContainer3.Size = new System.Drawing.Size(729, 356);
            this.splitContainer3.SplitterDistance = 301;
            this.splitContainer3.TabIndex = 0;
            // 
            // tabControl4
            // 
            this.tabControl4.Controls.Add(this.tabPage1);
            this.tabControl4.Controls.Add(this.tabPage2);
            this.tabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl4.Location = new System.Drawing.Point(0, 0);
            this.tabControl4.Name = "tabControl4";
            this.tabControl4.SelectedIndex = 0;
            this.tabControl4.Size = new System.Drawing.Size(729, 301);
            this.tabControl4.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cboALPUndoALP);
            this.tabPage1.Controls.Add(this.lblALPUndoALP);
            this.tabPage1.Controls.Add(this.numALPDeviceNo);
            this.tabPage1.Controls.Add(this.cboALPCtrlBySchedule);
            this.tabPage1.Controls.Add(this.lblALPCtrlBySchedule);
            this.tabPage1.Controls.Add(this.lblALPEventDevice);
            this.tabPage1.Controls.Add(this.cboALPEventName);
            this.tabPage1.Controls.Add(this.lblALPEventName);
            this.tabPage1.Controls.Add(this.chkALPAlertResponse);
            this.tabPage1.Controls.Add(this.chkALPUnDo);
            this.tabPage1.Controls.Add(this.chkALPEnabled);
            this.tabPage1.Controls.Add(this.cboALPManualPrivilege);
            this.tabPage1.Controls.Add(this.lblALPManualPriv);
            this.tabPage1.Controls.Add(this.numALPAlertPriority);
            this.tabPage1.Controls.Add(this.lblALPAlertPriority);
            this.tabPage1.Controls.Add(this.cboALPPanelNo);
            this.tabPage1.Controls.Add(this.lblActivityLinkpanel);
            this.tabPage1.Controls.Add(this.numALPNo);
            this.tabPage1.Controls.Add(this.lblActivityLinkNo);
            this.tabPage1.Controls.Add(this.txtAcitvityLinkName);
            this.tabPage1.Controls.Add(this.lblActivityLinkName);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(721, 275);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cboALPUndoALP
            // 
            this.cboALPUndoALP.FormattingEnabled = true;
            this.cboALPUndoALP.Location = new System.Drawing.Point(448, 98);
            this.cboALPUndoALP.Name = "cboALPUndoALP";
            this.cboALPUndoALP.Size = new System.Drawing.Size(158, 21);
            this.cboALPUndoALP.TabIndex = 61;
            // 
            // lblALPUndoALP
            // 
            this.lblALPUndoALP.AutoSize = true;
            this.lblALPUndoALP.Location = new System.Drawing.Point(369, 101);
            this.lblALPUndoALP.Name = "lblALPUndoALP";
            this.lblALPUndoALP.Size = new System.Drawing.Size(73, 13);
            this.lblALPUndoALP.TabIndex = 60;
            this.lblALPUndoALP.Text = "ALP to Un-Do";
            // 
            // numALPDeviceNo
            // 
            this.numALPDeviceNo.Location = new System.Drawing.Point(152, 192);
            this.numALPDeviceNo.Name = "numALPDeviceNo";
            this.numALPDeviceNo.Size = new System.Drawing.Size(159, 20);
            this.numALPDeviceNo.TabIndex = 59;
            // 
            // cboALPCtrlBySchedule
            // 
            this.cboALPCtrlBySchedule.FormattingEnabled = true;
            this.cboALPCtrlBySchedule.Location = new System.Drawing.Point(152, 216);
            this.cboALPCtrlBySchedule.Name = "cboALPCtrlBySchedule";
            this.cboALPCtrlBySchedule.Size = new System.Drawing.Size(159, 21);
            this.cboALPCtrlBySchedule.TabIndex = 56;
            // 
            // lblALPCtrlBySchedule
            // 
            this.lblALPCtrlBySchedule.AutoSize = true;
            this.lblALPCtrlBySchedule.Location = new System.Drawing.Point(25, 219);
            this.lblALPCtrlBySchedule.Name = "lblALPCtrlBySchedule";
            this.lblALPCtrlBySchedule.Size = new System.Drawing.Size(103, 13);
            this.lblALPCtrlBySchedule.TabIndex = 55;
            this.lblALPCtrlBySchedule.Text = "Control By Schedule";
            // 
            // lblALPEventDevice
            // 
            this.lblALPEventDevice.AutoSize = true;
            this.lblALPEventDevice.Location = new System.Drawing.Point(25, 192);
            this.lblALPEventDevice.Name = "lblALPEventDevice";
            this.lblALPEventDevice.Size = new System.Drawing.Size(41, 13);
            this.lblALPEventDevice.TabIndex = 53;
            this.lblALPEventDevice.Text = "Device";
            // 
            // cboALPEventName
            // 
            this.cboALPEventName.FormattingEnabled = true;
            this.cboALPEventName.Location = new System.Drawing.Point(152, 162);
            this.cboALPEventName.Name = "cboALPEventName";
            this.cboALPEventName.Size = new System.Drawing.Size(159, 21);
            this.cboALPEventName.TabIndex = 52;
            // 
            // lblALPEventName
            // 
            this.lblALPEventName.AutoSize = true;
            this.lblALPEventName.Location = new System.Drawing.Point(25, 165);
            this.lblALPEventName.Name = "lblALPEventName";
            this.lblALPEventName.Size = new System.Drawing.Size(66, 13);
            this.lblALPEventName.TabIndex = 51;
            this.lblALPEventName.Text = "Evant Name";
            // 
            // chkALPAlertResponse
            // 
            this.chkALPAlertResponse.AutoSize = true;
            this.chkALPAlertResponse.Location = new System.Drawing.Point(371, 139);
            this.chkALPAlertResponse.Name = "chkALPAlertResponse";
            this.chkALPAlertResponse.Size = new System.Drawing.Size(143, 17);
            this.chkALPAlertResponse.TabIndex = 50;
            this.chkALPAlertResponse.Text = "Alert Requires Response";
            this.chkALPAlertResponse.UseVisualStyleBackColor = true;
            // 
            // chkALPUnDo
            // 
            this.chkALPUnDo.AutoSize = true;
            this.chkALPUnDo.Location = new System.Drawing.Point(371, 69);
            this.chkALPUnDo.Name = "chkALPUnDo";
            this.chkALPUnDo.Size = new System.Drawing.Size(80, 17);
            this.chkALPUnDo.TabIndex = 49;
            this.chkALPUnDo.Text = "Un-Do ALP";
            this.chkALPUnDo.UseVisualStyleBackColor = true;
            // 
            // chkALPEnabled
            // 
            this.chkALPEnabled.AutoSize = true;
            this.chkALPEnabled.Location = new System.Drawing.Point(371, 29);
            this.chkALPEnabled.Name = "chkALPEnabled";
            this.chkALPEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkALPEnabled.TabIndex = 48;
            this.chkALPEnabled.Text = "Enabled";
            this.chkALPEnabled.UseVisualStyleBackColor = true;
            // 
            // cboALPManualPrivilege
            // 
            this.cboALPManualPrivilege.FormattingEnabled = true;
            this.cboALPManualPrivilege.Location = new System.Drawing.Point(152, 135);
            this.cboALPManualPrivilege.Name = "cboALPManualPrivilege";
            this.cboALPManualPrivilege.Size = new System.Drawing.Size(159, 21);
            this.cboALPManualPrivilege.TabIndex = 47;
            // 
            // lblALPManualPriv
            // 
            this.lblALPManualPriv.AutoSize = true;
            this.lblALPManualPriv.Location = new System.Drawing.Point(25, 138);
            this.lblALPManualPriv.Name = "lblALPManualPriv";
            this.lblALPManualPriv.Size = new System.Drawing.Size(121, 13);
            this.lblALPManualPriv.TabIndex = 46;
            this.lblALPManualPriv.Text = "Manual Control Privilege";
            // 
            // numALPAlertPriority
            // 
            this.numALPAlertPriority.Location = new System.Drawing.Point(152, 104);
            this.numALPAlertPriority.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numALPAlertPriority.Name = "numALPAlertPriority";
            this.numALPAlertPriority.Size = new System.Drawing.Size(159, 20);
            this.numALPAlertPriority.TabIndex = 45;
            this.numALPAlertPriority.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblALPAlertPriority
            // 
            this.lblALPAlertPriority.AutoSize = true;
            this.lblALPAlertPriority.Location = new System.Drawing.Point(25, 106);
            this.lblALPAlertPriority.Name = "lblALPAlertPriority";
            this.lblALPAlertPriority.Size = new System.Drawing.Size(68, 13);
            this.lblALPAlertPriority.TabIndex = 44;
            this.lblALPAlertPriority.Text = "Alert Proiority";
            // 
            // cboALPPanelNo
            // 
            this.cboALPPanelNo.FormattingEnabled = true;
            this.cboALPPanelNo.Location = new System.Drawing.Point(152, 77);
            this.cboALPPanelNo.Name = "cboALPPanelNo";
            this.cboALPPanelNo.Size = new System.Drawing.Size(159, 21);
            this.cboALPPanelNo.TabIndex = 43;
            // 
            // lblActivityLinkpanel
            // 
            this.lblActivityLinkpanel.AutoSize = true;
            this.lblActivityLinkpanel.Location = new System.Drawing.Point(25, 80);
            this.lblActivityLinkpanel.Name = "lblActivityLinkpanel";
            this.lblActivityLinkpanel.Size = new System.Drawing.Size(34, 13);
            this.lblActivityLinkpanel.TabIndex = 42;
            this.lblActivityLinkpanel.Text = "Panel";
            // 
            // numALPNo
            // 
            this.numALPNo.Location = new System.Drawing.Point(152, 51);
            this.numALPNo.Name = "numALPNo";
            this.numALPNo.Size = new System.Drawing.Size(159, 20);
            this.numALPNo.TabIndex = 41;
            // 
            // lblActivityLinkNo
            // 
            this.lblActivityLinkNo.AutoSize = true;
            this.lblActivityLinkNo.Location = new System.Drawing.Point(25, 53);
            this.lblActivityLinkNo.Name = "lblActivityLinkNo";
            this.lblActivityLinkNo.Size = new System.Drawing.Size(81, 13);
            this.lblActivityLinkNo.TabIndex = 40;
            this.lblActivityLinkNo.Text = "Activity Link No";
            // 
            // txtAcitvityLinkName
            // 
            this.txtAcitvityLinkName.Location = new System.Drawing.Point(152, 25);
            this.txtAcitvityLinkName.Name = "txtAcitvityLinkName";
            this.txtAcitvityLinkName.Size = new System.Drawing.Size(159, 20);
            this.txtAcitvityLinkName.TabIndex = 39;
            // 
            // lblActivityLinkName
            // 
            this.lblActivityLinkName.AutoSize = true;
            this.lblActivityLinkName.Location = new System.Drawing.Point(25, 28);
            this.lblActivityLinkName.Name = "lblActivityLinkName";
            this.lblActivityLinkName.Size = new System.Drawing.Size(95, 13);
            this.lblActivityLinkName.TabIndex = 38;
            this.lblActivityLinkName.Text = "Activity Link Name";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cboALPEnforcedRdr);
            this.tabPage2.Controls.Add(this.lblALPEnforcedReader);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.cboALPGlobalPanel);
            this.tabPage2.Controls.Add(this.lblALPGlobalPanel);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(721, 275);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Output Control";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cboALPEnforcedRdr
            // 
            this.cboALPEnforcedRdr.FormattingEnabled = true;
            this.cboALPEnforcedRdr.Location = new System.Drawing.Point(425, 20);
            this.cboALPEnforcedRdr.Name = "cboALPEnforcedRdr";
            this.cboALPEnforcedRdr.Size = new System.Drawing.Size(169, 21);
            this.cboALPEnforcedRdr.TabIndex = 51;
            // 
            // lblALPEnforcedReader
            // 
            this.lblALPEnforcedReader.AutoSize = true;
            this.lblALPEnforcedReader.Location = new System.Drawing.Point(321, 23);
            this.lblALPEnforcedReader.Name = "lblALPEnforcedReader";
            this.lblALPEnforcedReader.Size = new System.Drawing.Size(100, 13);
            this.lblALPEnforcedReader.TabIndex = 50;
            this.lblALPEnforcedReader.Text = "Enforced at Reader";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cboALPPersonnelCtrl);
            this.groupBox6.Controls.Add(this.lblALPCatControl);
            this.groupBox6.Controls.Add(this.cboALPPersonnel);
            this.groupBox6.Controls.Add(this.lblALPCatName);
            this.groupBox6.Location = new System.Drawing.Point(321, 157);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(273, 96);
            this.groupBox6.TabIndex = 49;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Personnel";
            // 
            // cboALPPersonnelCtrl
            // 
            this.cboALPPersonnelCtrl.FormattingEnabled = true;
            this.cboALPPersonnelCtrl.Location = new System.Drawing.Point(89, 55);
            this.cboALPPersonnelCtrl.Name = "cboALPPersonnelCtrl";
            this.cboALPPersonnelCtrl.Size = new System.Drawing.Size(157, 21);
            this.cboALPPersonnelCtrl.TabIndex = 3;
            // 
            // lblALPCatControl
            // 
            this.lblALPCatControl.AutoSize = true;
            this.lblALPCatControl.Location = new System.Drawing.Point(18, 58);
            this.lblALPCatControl.Name = "lblALPCatControl";
            this.lblALPCatControl.Size = new System.Drawing.Size(40, 13);
            this.lblALPCatControl.TabIndex = 2;
            this.lblALPCatControl.Text = "Control";
            // 
            // cboALPPersonnel
            // 
            this.cboALPPersonnel.FormattingEnabled = true;
            this.cboALPPersonnel.Location = new System.Drawing.Point(89, 28);
            this.cboALPPersonnel.Name = "cboALPPersonnel";
            this.cboALPPersonnel.Size = new System.Drawing.Size(157, 21);
            this.cboALPPersonnel.TabIndex = 1;
            // 
            // lblALPCatName
            // 
            this.lblALPCatName.AutoSize = true;
            this.lblALPCatName.Location = new System.Drawing.Point(18, 31);
            this.lblALPCatName.Name = "lblALPCatName";
            this.lblALPCatName.Size = new System.Drawing.Size(49, 13);
            this.lblALPCatName.TabIndex = 0;
            this.lblALPCatName.Text = "Category";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cboALPInputCtrl);
            this.groupBox5.Controls.Add(this.lblALPInputControl);
            this.groupBox5.Controls.Add(this.cboALPInput);
            this.groupBox5.Controls.Add(this.lblALPInputName);
            this.groupBox5.Location = new System.Drawing.Point(321, 55);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(273, 96);
            this.groupBox5.TabIndex = 48;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Input";
            // 
            // cboALPInputCtrl
            // 
            this.cboALPInputCtrl.FormattingEnabled = true;
            this.cboALPInputCtrl.Location = new System.Drawing.Point(89, 55);
            this.cboALPInputCtrl.Name = "cboALPInputCtrl";
            this.cboALPInputCtrl.Size = new System.Drawing.Size(157, 21);
            this.cboALPInputCtrl.TabIndex = 3;
            // 
            // lblALPInputControl
            // 
            this.lblALPInputControl.AutoSize = true;
            this.lblALPInputControl.Location = new System.Drawing.Point(18, 58);
            this.lblALPInputControl.Name = "lblALPInputControl";
            this.lblALPInputControl.Size = new System.Drawing.Size(40, 13);
            this.lblALPInputControl.TabIndex = 2;
            this.lblALPInputControl.Text = "Control";
            // 
            // cboALPInput
            // 
            this.cboALPInput.FormattingEnabled = true;
            this.cboALPInput.Location = new System.Drawing.Point(89, 28);
            this.cboALPInput.Name = "cboALPInput";
            this.cboALPInput.Size = new System.Drawing.Size(157, 21);
            this.cboALPInput.TabIndex = 1;
            // 
            // lblALPInputName
            // 
            this.lblALPInputName.AutoSize = true;
            this.lblALPInputName.Location = new System.Drawing.Point(18, 31);
            this.lblALPInputName.Name = "lblALPInputName";
            this.lblALPInputName.Size = new System.Drawing.Size(62, 13);
            this.lblALPInputName.TabIndex = 0;
            this.lblALPInputName.Text = "Input Name";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cboALPReaderCtrl);
            this.groupBox4.Controls.Add(this.lblALPRdrControl);
            this.groupBox4.Controls.Add(this.cboALPReader);
            this.groupBox4.Controls.Add(this.lblALPRdrName);
            this.groupBox4.Location = new System.Drawing.Point(28, 157);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(273, 96);
            this.groupBox4.TabIndex = 47;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Reader";
            // 
            // cboALPReaderCtrl
            // 
            this.cboALPReaderCtrl.FormattingEnabled = true;
            this.cboALPReaderCtrl.Location = new System.Drawing.Point(89, 55);
            this.cboALPReaderCtrl.Name = "cboALPReaderCtrl";
            this.cboALPReaderCtrl.Size = new System.Drawing.Size(157, 21);
            this.cboALPReaderCtrl.TabIndex = 3;
            // 
            // lblALPRdrControl
            // 
            this.lblALPRdrControl.AutoSize = true;
            this.lblALPRdrControl.Location = new System.Drawing.Point(18, 58);
            this.lblALPRdrControl.Name = "lblALPRdrControl";
            this.lblALPRdrControl.Size = new System.Drawing.Size(40, 13);
            this.lblALPRdrControl.TabIndex = 2;
            this.lblALPRdrControl.Text = "Control";
            // 
            // cboALPReader
            // 
            this.cboALPReader.FormattingEnabled = true;
            this.cboALPReader.Location = new System.Drawing.Point(89, 28);
            this.cboALPReader.Name = "cboALPReader";
            this.cboALPReader.Size = new System.Drawing.Size(157, 21);
            this.cboALPReader.TabIndex = 1;
            // 
            // lblALPRdrName
            // 
            this.lblALPRdrName.AutoSize = true;
            this.lblALPRdrName.Location = new System.Drawing.Point(18, 31);
            this.lblALPRdrName.Name = "lblALPRdrName";
            this.lblALPRdrName.Size = new System.Drawing.Size(73, 13);
            this.lblALPRdrName.TabIndex = 0;
            this.lblALPRdrName.Text = "Reader Name";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboALPRelayCtrl);
            this.groupBox3.Controls.Add(this.lblALPRelayCtrl);
            this.groupBox3.Controls.Add(this.cboALPRelay);
            this.groupBox3.Controls.Add(this.lblALPRelayName);
            this.groupBox3.Location = new System.Drawing.Point(28, 55);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(273, 96);
            this.groupBox3.TabIndex = 46;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Relay";
            // 
            // cboALPRelayCtrl
            // 
            this.cboALPRelayCtrl.FormattingEnabled = true;
            this.cboALPRelayCtrl.Location = new System.Drawing.Point(89, 55);
            this.cboALPRelayCtrl.Name = "cboALPRelayCtrl";
            this.cboALPRelayCtrl.Size = new System.Drawing.Size(157, 21);
            this.cboALPRelayCtrl.TabIndex = 3;
            // 
            // lblALPRelayCtrl
            // 
            this.lblALPRelayCtrl.AutoSize = true;
            this.lblALPRelayCtrl.Location = new System.Drawing.Point(18, 58);
            this.lblALPRelayCtrl.Name = "lblALPRelayCtrl";
            this.lblALPRelayCtrl.Size = new System.Drawing.Size(40, 13);
            this.lblALPRelayCtrl.TabIndex = 2;
            this.lblALPRelayCtrl.Text = "Control";
            // 
            // cboALPRelay
            // 
            this.cboALPRelay.FormattingEnabled = true;
            this.cboALPRelay.Location = new System.Drawing.Point(89, 28);
            this.cboALPRelay.Name = "cboALPRelay";
            this.cboALPRelay.Size = new System.Drawing.Size(157, 21);
            this.cboALPRelay.TabIndex = 1;
            // 
            // lblALPRelayName
            // 
            this.lblALPRelayName.AutoSize = true;
            this.lblALPRelayName.Location = new System.Drawing.Point(18, 31);
            this.lblALPRelayName.Name = "lblALPRelayName";
            this.lblALPRelayName.Size = new System.Drawing.Size(65, 13);
            this.lblALPRelayName.TabIndex = 0;
            this.lblALPRelayName.Text = "Relay Name";
            // 
            // cboALPGlobalPanel
            // 
            this.cboALPGlobalPanel.FormattingEnabled = true;
            this.cboALPGlobalPanel.Location = new System.Drawing.Point(129, 17);
            this.cboALPGlobalPanel.Name = "cboALPGlobalPanel";
            this.cboALPGlobalPanel.Size = new System.Drawing.Size(159, 21);
            this.cboALPGlobalPanel.TabIndex = 45;
            // 
            // lblALPGlobalPanel
            // 
            this.lblALPGlobalPanel.AutoSize = true;
            this.lblALPGlobalPanel.Location = new System.Drawing.Point(25, 20);
            this.lblALPGlobalPanel.Name = "lblALPGlobalPanel";
            this.lblALPGlobalPanel.Size = new System.Drawing.Size(98, 13);
            this.lblALPGlobalPanel.TabIndex = 44;
            this.lblALPGlobalPanel.Text = "Global Panel Name";
            // 
            // label203
            // 
            this.label203.AutoSize = true;
            this.label203.Location = new System.Drawing.Point(29, 18);
            this.label203.Name = "label203";
            this.label203.Size = new System.Drawing.Size(56, 13);
            this.label203.TabIndex = 251;
            this.label203.Text = "Operation:";
            // 
            // cboALPOperation
            // 
            this.cboALPOperation.FormattingEnabled = true;
            this.cboALPOperation.Items.AddRange(new object[] {
            "Insert Activity Link",
            "Delete Activity Link",
            "Update Activity Link"});
            this.cboALPOperation.Location = new System.Drawing.Point(131, 15);
            this.cboALPOperation.Name = "cboALPOperation";
            this.cboALPOperation.Size = new System.Drawing.Size(209, 21);
            this.cboALPOperation.TabIndex = 250;
            // 
            // tpOperatorConfiguration
            // 
            this.tpOperatorConfiguration.Controls.Add(this.splitContainer4);
            this.tpOperatorConfiguration.Location = new System.Drawing.Point(4, 22);
            this.tpOperatorConfiguration.Name = "tpOperatorConfiguration";
            this.tpOperatorConfiguration.Padding = new System.Windows.Forms.Padding(3);
            this.tpOperatorConfiguration.Size = new System.Drawing.Size(735, 362);
            this.tpOperatorConfiguration.TabIndex = 72;
            this.tpOperatorConfiguration.Text = "Operator Configuration";
            this.tpOperatorConfiguration.UseVisualStyleBackColor = true;
            //
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(3, 3);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.tabControl5);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.label204);
            this.splitContainer4.Panel2.Controls.Add(this.comboBox9);
            this.splitContainer4.Size = new System.Drawing.Size(729, 356);
            this.splitContainer4.SplitterDistance = 299;
            this.splitContainer4.TabIndex = 0;
            // 
            // tabControl5
            // 
            this.tabControl5.Controls.Add(this.tabPage3);
            this.tabControl5.Controls.Add(this.tabPage4);
            this.tabControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl5.Location = new System.Drawing.Point(0, 0);
            this.tabControl5.Name = "tabControl5";
            this.tabControl5.SelectedIndex = 0;
            this.tabControl5.Size = new System.Drawing.Size(729, 299);
            this.tabControl5.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.numOperatorRetainEvents);
            this.tabPage3.Controls.Add(this.lblOperatorRetainEvents);
            this.tabPage3.Controls.Add(this.lblOperatorManualCtrlPriv);
            this.tabPage3.Controls.Add(this.chkListOpertorManualPriv);
            this.tabPage3.Controls.Add(this.chkOperatorDisableAutoLogoff);
            this.tabPage3.Controls.Add(this.chkOperatorAdministrator);
            this.tabPage3.Controls.Add(this.chkOperatorEnabled);
            this.tabPage3.Controls.Add(this.cboOperatorPrivRole);
            this.tabPage3.Controls.Add(this.lblOperatorPrivilegeRole);
            this.tabPage3.Controls.Add(this.numOperatorAutoActTime);
            this.tabPage3.Controls.Add(this.lblOperatorAutoActTime);
            this.tabPage3.Controls.Add(this.numOperatorLogoffTime);
            this.tabPage3.Controls.Add(this.lblOperatorLogoffTime);
            this.tabPage3.Controls.Add(this.txtOperatorConfirmPassword);
            this.tabPage3.Controls.Add(this.lblOperatorConfirmPassword);
            this.tabPage3.Controls.Add(this.txtOperatorPassword);
            this.tabPage3.Controls.Add(this.lblOperatorPassword);
            this.tabPage3.Controls.Add(this.txtOperatorName);
            this.tabPage3.Controls.Add(this.lblOperatorLoginName);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(721, 273);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "General";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // numOperatorRetainEvents
            // 
            this.numOperatorRetainEvents.Location = new System.Drawing.Point(506, 231);
            this.numOperatorRetainEvents.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numOperatorRetainEvents.Name = "numOperatorRetainEvents";
            this.numOperatorRetainEvents.Size = new System.Drawing.Size(104, 20);
            this.numOperatorRetainEvents.TabIndex = 30;
            this.numOperatorRetainEvents.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblOperatorRetainEvents
            // 
            this.lblOperatorRetainEvents.AutoSize = true;
            this.lblOperatorRetainEvents.Location = new System.Drawing.Point(366, 233);
            this.lblOperatorRetainEvents.Name = "lblOperatorRetainEvents";
            this.lblOperatorRetainEvents.Size = new System.Drawing.Size(123, 13);
            this.lblOperatorRetainEvents.TabIndex = 29;
            this.lblOperatorRetainEvents.Text = "Events to Retain in View";
            // 
            // lblOperatorManualCtrlPriv
            // 
            this.lblOperatorManualCtrlPriv.AutoSize = true;
            this.lblOperatorManualCtrlPriv.Location = new System.Drawing.Point(503, 35);
            this.lblOperatorManualCtrlPriv.Name = "lblOperatorManualCtrlPriv";
            this.lblOperatorManualCtrlPriv.Size = new System.Drawing.Size(121, 13);
            this.lblOperatorManualCtrlPriv.TabIndex = 28;
            this.lblOperatorManualCtrlPriv.Text = "Manual Control Privilege";
            // 
            // chkListOpertorManualPriv
            // 
            this.chkListOpertorManualPriv.FormattingEnabled = true;
            this.chkListOpertorManualPriv.Location = new System.Drawing.Point(506, 61);
            this.chkListOpertorManualPriv.Name = "chkListOpertorManualPriv";
            this.chkListOpertorManualPriv.Size = new System.Drawing.Size(183, 154);
            this.chkListOpertorManualPriv.TabIndex = 27;
            // 
            // chkOperatorDisableAutoLogoff
            // 
            this.chkOperatorDisableAutoLogoff.AutoSize = true;
            this.chkOperatorDisableAutoLogoff.Location = new System.Drawing.Point(360, 86);
            this.chkOperatorDisableAutoLogoff.Name = "chkOperatorDisableAutoLogoff";
            this.chkOperatorDisableAutoLogoff.Size = new System.Drawing.Size(119, 17);
            this.chkOperatorDisableAutoLogoff.TabIndex = 26;
            this.chkOperatorDisableAutoLogoff.Text = "Disable Auto Logoff";
            this.chkOperatorDisableAutoLogoff.UseVisualStyleBackColor = true;
            // 
            // chkOperatorAdministrator
            // 
            this.chkOperatorAdministrator.AutoSize = true;
            this.chkOperatorAdministrator.Location = new System.Drawing.Point(360, 62);
            this.chkOperatorAdministrator.Name = "chkOperatorAdministrator";
            this.chkOperatorAdministrator.Size = new System.Drawing.Size(86, 17);
            this.chkOperatorAdministrator.TabIndex = 25;
            this.chkOperatorAdministrator.Text = "Administrator";
            this.chkOperatorAdministrator.UseVisualStyleBackColor = true;
            // 
            // chkOperatorEnabled
            // 
            this.chkOperatorEnabled.AutoSize = true;
            this.chkOperatorEnabled.Location = new System.Drawing.Point(360, 34);
            this.chkOperatorEnabled.Name = "chkOperatorEnabled";
            this.chkOperatorEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkOperatorEnabled.TabIndex = 24;
            this.chkOperatorEnabled.Text = "Enabled";
            this.chkOperatorEnabled.UseVisualStyleBackColor = true;
            // 
            // cboOperatorPrivRole
            // 
            this.cboOperatorPrivRole.FormattingEnabled = true;
            this.cboOperatorPrivRole.Location = new System.Drawing.Point(137, 201);
            this.cboOperatorPrivRole.Name = "cboOperatorPrivRole";
            this.cboOperatorPrivRole.Size = new System.Drawing.Size(181, 21);
            this.cboOperatorPrivRole.TabIndex = 23;
            // 
            // lblOperatorPrivilegeRole
            // 
            this.lblOperatorPrivilegeRole.AutoSize = true;
            this.lblOperatorPrivilegeRole.Location = new System.Drawing.Point(41, 204);
            this.lblOperatorPrivilegeRole.Name = "lblOperatorPrivilegeRole";
            this.lblOperatorPrivilegeRole.Size = new System.Drawing.Size(72, 13);
            this.lblOperatorPrivilegeRole.TabIndex = 22;
            this.lblOperatorPrivilegeRole.Text = "Privilege Role";
            // 
            // numOperatorAutoActTime
            // 
            this.numOperatorAutoActTime.Location = new System.Drawing.Point(138, 165);
            this.numOperatorAutoActTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numOperatorAutoActTime.Name = "numOperatorAutoActTime";
            this.numOperatorAutoActTime.Size = new System.Drawing.Size(180, 20);
            this.numOperatorAutoActTime.TabIndex = 21;
            this.numOperatorAutoActTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblOperatorAutoActTime
            // 
            this.lblOperatorAutoActTime.AutoSize = true;
            this.lblOperatorAutoActTime.Location = new System.Drawing.Point(40, 167);
            this.lblOperatorAutoActTime.Name = "lblOperatorAutoActTime";
            this.lblOperatorAutoActTime.Size = new System.Drawing.Size(74, 13);
            this.lblOperatorAutoActTime.TabIndex = 20;
            this.lblOperatorAutoActTime.Text = "Auto Act Time";
            // 
            // numOperatorLogoffTime
            // 
            this.numOperatorLogoffTime.Location = new System.Drawing.Point(137, 130);
            this.numOperatorLogoffTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numOperatorLogoffTime.Name = "numOperatorLogoffTime";
            this.numOperatorLogoffTime.Size = new System.Drawing.Size(181, 20);
            this.numOperatorLogoffTime.TabIndex = 19;
            this.numOperatorLogoffTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblOperatorLogoffTime
            // 
            this.lblOperatorLogoffTime.AutoSize = true;
            this.lblOperatorLogoffTime.Location = new System.Drawing.Point(41, 132);
            this.lblOperatorLogoffTime.Name = "lblOperatorLogoffTime";
            this.lblOperatorLogoffTime.Size = new System.Drawing.Size(63, 13);
            this.lblOperatorLogoffTime.TabIndex = 18;
            this.lblOperatorLogoffTime.Text = "Logoff Time";
            // 
            // txtOperatorConfirmPassword
            // 
            this.txtOperatorConfirmPassword.Location = new System.Drawing.Point(137, 95);
            this.txtOperatorConfirmPassword.Name = "txtOperatorConfirmPassword";
            this.txtOperatorConfirmPassword.PasswordChar = '*';
            this.txtOperatorConfirmPassword.Size = new System.Drawing.Size(181, 20);
            this.txtOperatorConfirmPassword.TabIndex = 17;
            // 
            // lblOperatorConfirmPassword
            // 
            this.lblOperatorConfirmPassword.AutoSize = true;
            this.lblOperatorConfirmPassword.Location = new System.Drawing.Point(40, 98);
            this.lblOperatorConfirmPassword.Name = "lblOperatorConfirmPassword";
            this.lblOperatorConfirmPassword.Size = new System.Drawing.Size(91, 13);
            this.lblOperatorConfirmPassword.TabIndex = 16;
            this.lblOperatorConfirmPassword.Text = "Confirm Password";
            // 
            // txtOperatorPassword
            // 
            this.txtOperatorPassword.Location = new System.Drawing.Point(138, 60);
            this.txtOperatorPassword.Name = "txtOperatorPassword";
            this.txtOperatorPassword.PasswordChar = '*';
            this.txtOperatorPassword.Size = new System.Drawing.Size(180, 20);
            this.txtOperatorPassword.TabIndex = 15;
            // 
            // lblOperatorPassword
            // 
            this.lblOperatorPassword.AutoSize = true;
            this.lblOperatorPassword.Location = new System.Drawing.Point(40, 63);
            this.lblOperatorPassword.Name = "lblOperatorPassword";
            this.lblOperatorPassword.Size = new System.Drawing.Size(53, 13);
            this.lblOperatorPassword.TabIndex = 14;
            this.lblOperatorPassword.Text = "Password";
            // 
            // txtOperatorName
            // 
            this.txtOperatorName.Location = new System.Drawing.Point(138, 28);
            this.txtOperatorName.Name = "txtOperatorName";
            this.txtOperatorName.Size = new System.Drawing.Size(180, 20);
            this.txtOperatorName.TabIndex = 13;
            // 
            // lblOperatorLoginName
            // 
            this.lblOperatorLoginName.AutoSize = true;
            this.lblOperatorLoginName.Location = new System.Drawing.Point(40, 31);
            this.lblOperatorLoginName.Name = "lblOperatorLoginName";
            this.lblOperatorLoginName.Size = new System.Drawing.Size(64, 13);
            this.lblOperatorLoginName.TabIndex = 12;
            this.lblOperatorLoginName.Text = "Login Name";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.lblOperatorEmail);
            this.tabPage4.Controls.Add(this.lblOperatorPagerProvider);
            this.tabPage4.Controls.Add(this.lblOperatorPagerNo);
            this.tabPage4.Controls.Add(this.txtOperatorEmail);
            this.tabPage4.Controls.Add(this.chkOperatorEnableEmail);
            this.tabPage4.Controls.Add(this.cboOperatorPagerProvider);
            this.tabPage4.Controls.Add(this.txtOperatorPagerNo);
            this.tabPage4.Controls.Add(this.chkOperatorEnablePaging);
            this.tabPage4.Controls.Add(this.chkOperatorEnableSMS);
            this.tabPage4.Controls.Add(this.cboOperatorSMSProvider);
            this.tabPage4.Controls.Add(this.lblOperatorSMSProvider);
            this.tabPage4.Controls.Add(this.txtOperatorPhoneNo);
            this.tabPage4.Controls.Add(this.lblOperatorPhoneNumber);
            this.tabPage4.Controls.Add(this.txtOperatorLastName);
            this.tabPage4.Controls.Add(this.lblOperatorLastName);
            this.tabPage4.Controls.Add(this.txtoperatorFirstName);
            this.tabPage4.Controls.Add(this.lblOperatorFirstName);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(721, 273);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "Personal";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // lblOperatorEmail
            // 
            this.lblOperatorEmail.AutoSize = true;
            this.lblOperatorEmail.Location = new System.Drawing.Point(385, 169);
            this.lblOperatorEmail.Name = "lblOperatorEmail";
            this.lblOperatorEmail.Size = new System.Drawing.Size(32, 13);
            this.lblOperatorEmail.TabIndex = 30;
            this.lblOperatorEmail.Text = "Email";
            // 
            // lblOperatorPagerProvider
            // 
            this.lblOperatorPagerProvider.AutoSize = true;
            this.lblOperatorPagerProvider.Location = new System.Drawing.Point(385, 87);
            this.lblOperatorPagerProvider.Name = "lblOperatorPagerProvider";
            this.lblOperatorPagerProvider.Size = new System.Drawing.Size(77, 13);
            this.lblOperatorPagerProvider.TabIndex = 29;
            this.lblOperatorPagerProvider.Text = "Pager Provider";
            // 
            // lblOperatorPagerNo
            // 
            this.lblOperatorPagerNo.AutoSize = true;
            this.lblOperatorPagerNo.Location = new System.Drawing.Point(385, 54);
            this.lblOperatorPagerNo.Name = "lblOperatorPagerNo";
            this.lblOperatorPagerNo.Size = new System.Drawing.Size(52, 13);
            this.lblOperatorPagerNo.TabIndex = 28;
            this.lblOperatorPagerNo.Text = "Pager No";
            // 
            // txtOperatorEmail
            // 
            this.txtOperatorEmail.Location = new System.Drawing.Point(468, 166);
            this.txtOperatorEmail.Name = "txtOperatorEmail";
            this.txtOperatorEmail.Size = new System.Drawing.Size(197, 20);
            this.txtOperatorEmail.TabIndex = 27;
            // 
            // chkOperatorEnableEmail
            // 
            this.chkOperatorEnableEmail.AutoSize = true;
            this.chkOperatorEnableEmail.Location = new System.Drawing.Point(388, 143);
            this.chkOperatorEnableEmail.Name = "chkOperatorEnableEmail";
            this.chkOperatorEnableEmail.Size = new System.Drawing.Size(87, 17);
            this.chkOperatorEnableEmail.TabIndex = 26;
            this.chkOperatorEnableEmail.Text = "Enable Email";
            this.chkOperatorEnableEmail.UseVisualStyleBackColor = true;
            // 
            // cboOperatorPagerProvider
            // 
            this.cboOperatorPagerProvider.FormattingEnabled = true;
            this.cboOperatorPagerProvider.Location = new System.Drawing.Point(468, 84);
            this.cboOperatorPagerProvider.Name = "cboOperatorPagerProvider";
            this.cboOperatorPagerProvider.Size = new System.Drawing.Size(197, 21);
            this.cboOperatorPagerProvider.TabIndex = 25;
            // 
            // txtOperatorPagerNo
            // 
            this.txtOperatorPagerNo.Location = new System.Drawing.Point(468, 51);
            this.txtOperatorPagerNo.Name = "txtOperatorPagerNo";
            this.txtOperatorPagerNo.Size = new System.Drawing.Size(197, 20);
            this.txtOperatorPagerNo.TabIndex = 24;
            // 
            // chkOperatorEnablePaging
            // 
            this.chkOperatorEnablePaging.AutoSize = true;
            this.chkOperatorEnablePaging.Location = new System.Drawing.Point(388, 27);
            this.chkOperatorEnablePaging.Name = "chkOperatorEnablePaging";
            this.chkOperatorEnablePaging.Size = new System.Drawing.Size(95, 17);
            this.chkOperatorEnablePaging.TabIndex = 23;
            this.chkOperatorEnablePaging.Text = "Enable Paging";
            this.chkOperatorEnablePaging.UseVisualStyleBackColor = true;
            // 
            // chkOperatorEnableSMS
            // 
            this.chkOperatorEnableSMS.AutoSize = true;
            this.chkOperatorEnableSMS.Location = new System.Drawing.Point(27, 143);
            this.chkOperatorEnableSMS.Name = "chkOperatorEnableSMS";
            this.chkOperatorEnableSMS.Size = new System.Drawing.Size(85, 17);
            this.chkOperatorEnableSMS.TabIndex = 22;
            this.chkOperatorEnableSMS.Text = "Enable SMS";
            this.chkOperatorEnableSMS.UseVisualStyleBackColor = true;
            // 
            // cboOperatorSMSProvider
            // 
            this.cboOperatorSMSProvider.FormattingEnabled = true;
            this.cboOperatorSMSProvider.Location = new System.Drawing.Point(122, 163);
            this.cboOperatorSMSProvider.Name = "cboOperatorSMSProvider";
            this.cboOperatorSMSProvider.Size = new System.Drawing.Size(180, 21);
            this.cboOperatorSMSProvider.TabIndex = 21;
            // 
            // lblOperatorSMSProvider
            // 
            this.lblOperatorSMSProvider.AutoSize = true;
            this.lblOperatorSMSProvider.Location = new System.Drawing.Point(24, 166);
            this.lblOperatorSMSProvider.Name = "lblOperatorSMSProvider";
            this.lblOperatorSMSProvider.Size = new System.Drawing.Size(72, 13);
            this.lblOperatorSMSProvider.TabIndex = 20;
            this.lblOperatorSMSProvider.Text = "SMS Provider";
            // 
            // txtOperatorPhoneNo
            // 
            this.txtOperatorPhoneNo.Location = new System.Drawing.Point(122, 97);
            this.txtOperatorPhoneNo.Name = "txtOperatorPhoneNo";
            this.txtOperatorPhoneNo.Size = new System.Drawing.Size(180, 20);
            this.txtOperatorPhoneNo.TabIndex = 19;
            // 
            // lblOperatorPhoneNumber
            // 
            this.lblOperatorPhoneNumber.AutoSize = true;
            this.lblOperatorPhoneNumber.Location = new System.Drawing.Point(24, 100);
            this.lblOperatorPhoneNumber.Name = "lblOperatorPhoneNumber";
            this.lblOperatorPhoneNumber.Size = new System.Drawing.Size(55, 13);
            this.lblOperatorPhoneNumber.TabIndex = 18;
            this.lblOperatorPhoneNumber.Text = "Phone No";
            // 
            // txtOperatorLastName
            // 
            this.txtOperatorLastName.Location = new System.Drawing.Point(122, 60);
            this.txtOperatorLastName.Name = "txtOperatorLastName";
            this.txtOperatorLastName.Size = new System.Drawing.Size(180, 20);
            this.txtOperatorLastName.TabIndex = 17;
            // 
            // lblOperatorLastName
            // 
            this.lblOperatorLastName.AutoSize = true;
            this.lblOperatorLastName.Location = new System.Drawing.Point(24, 63);
            this.lblOperatorLastName.Name = "lblOperatorLastName";
            this.lblOperatorLastName.Size = new System.Drawing.Size(58, 13);
            this.lblOperatorLastName.TabIndex = 16;
            this.lblOperatorLastName.Text = "Last Name";
            // 
            // txtoperatorFirstName
            // 
            this.txtoperatorFirstName.Location = new System.Drawing.Point(122, 24);
            this.txtoperatorFirstName.Name = "txtoperatorFirstName";
            this.txtoperatorFirstName.Size = new System.Drawing.Size(180, 20);
            this.txtoperatorFirstName.TabIndex = 15;
            // 
            // lblOperatorFirstName
            // 
            this.lblOperatorFirstName.AutoSize = true;
            this.lblOperatorFirstName.Location = new System.Drawing.Point(24, 27);
            this.lblOperatorFirstName.Name = "lblOperatorFirstName";
            this.lblOperatorFirstName.Size = new System.Drawing.Size(57, 13);
            this.lblOperatorFirstName.TabIndex = 14;
            this.lblOperatorFirstName.Text = "First Name";
            // 
            // label204
            // 
            this.label204.AutoSize = true;
            this.label204.Location = new System.Drawing.Point(52, 17);
            this.label204.Name = "label204";
            this.label204.Size = new System.Drawing.Size(56, 13);
            this.label204.TabIndex = 253;
            this.label204.Text = "Operation:";
            // 
            // comboBox9
            // 
            this.comboBox9.FormattingEnabled = true;
            this.comboBox9.Items.AddRange(new object[] {
            "Insert Operator",
            "Delete Operator",
            "Update Operator"});
            this.comboBox9.Location = new System.Drawing.Point(142, 14);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(180, 21);
            this.comboBox9.TabIndex = 252;
            //
            // StatusLabel1
            //
            StatusLabel1.AutoSize = false;
            StatusLabel1.Name = "StatusLabel1";
            StatusLabel1.Size = new System.Drawing.Size(400, 17);
            StatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // statusStrip1
            //
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { StatusLabel1 });
            statusStrip1.Location = new System.Drawing.Point(0, 412);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(743, 22);
            statusStrip1.TabIndex = 8;
            statusStrip1.Text = "statusStrip1";
            // 
            // executeToolStripMenuItem
            // 
            this.executeToolStripMenuItem.Name = "executeToolStripMenuItem";
            this.executeToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.executeToolStripMenuItem.Text = "Execute";
            this.executeToolStripMenuItem.Click += new System.EventHandler(this.executeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(146, 22);
            this.toolStripMenuItem2.Text = "E&xit";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);

            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                                         this.toolStripMenuItem2,this.customBatchToolStripMenuItem
                                                                                                     });
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItem1.Text = "&File";

            // 
            // customBatchToolStripMenuItem
            // 
            this.customBatchToolStripMenuItem.Name = "customBatchToolStripMenuItem";
            this.customBatchToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.customBatchToolStripMenuItem.Text = "CustomBatch";
            this.customBatchToolStripMenuItem.Click += new System.EventHandler(this.customBatchToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.executeToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(743, 24);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // cmbFindUsagePanel
            // 
            this.cmbFindUsagePanel.FormattingEnabled = true;
            this.cmbFindUsagePanel.Location = new System.Drawing.Point(95, 32);
            this.cmbFindUsagePanel.Name = "cmbFindUsagePanel";
            this.cmbFindUsagePanel.Size = new System.Drawing.Size(216, 21);
            this.cmbFindUsagePanel.TabIndex = 14;
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(11, 20);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(680, 74);
            this.dataGridView2.TabIndex = 0;
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(534, 13);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(182, 21);
            this.comboBox2.TabIndex = 21;
            // 
            // lblRdrOpPanel
            // 
            this.lblRdrOpPanel.AutoSize = true;
            this.lblRdrOpPanel.Location = new System.Drawing.Point(71, 32);
            this.lblRdrOpPanel.Name = "lblRdrOpPanel";
            this.lblRdrOpPanel.Size = new System.Drawing.Size(34, 13);
            this.lblRdrOpPanel.TabIndex = 0;
            this.lblRdrOpPanel.Text = "Panel";
            // 
            // lblRdrOpReaderNo
            // 
            this.lblRdrOpReaderNo.AutoSize = true;
            this.lblRdrOpReaderNo.Location = new System.Drawing.Point(74, 79);
            this.lblRdrOpReaderNo.Name = "lblRdrOpReaderNo";
            this.lblRdrOpReaderNo.Size = new System.Drawing.Size(47, 13);
            this.lblRdrOpReaderNo.TabIndex = 2;
            this.lblRdrOpReaderNo.Text = "Reader No";
            // 
            // label153
            // 
            this.label153.AutoSize = true;
            this.label153.Location = new System.Drawing.Point(77, 123);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(73, 13);
            this.label153.TabIndex = 4;
            this.label153.Text = "Reader Name";
            // 
            // lblRdrOpRdrName
            // 
            this.lblRdrOpRdrName.AutoSize = true;
            this.lblRdrOpRdrName.Location = new System.Drawing.Point(45, 155);
            this.lblRdrOpRdrName.Name = "lblRdrOpRdrName";
            this.lblRdrOpRdrName.Size = new System.Drawing.Size(60, 13);
            this.lblRdrOpRdrName.TabIndex = 6;
            this.lblRdrOpRdrName.Text = "Door Strike";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(144, 29);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(259, 21);
            this.comboBox1.TabIndex = 1;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(144, 72);
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown2.TabIndex = 3;
            // numericUpDown4
            // 
            this.numericUpDown4.Location = new System.Drawing.Point(145, 151);
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown4.TabIndex = 125;

            // comboBox4
            // 
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Items.AddRange(new object[] {
            "Insert Reader",
            "Delete Reader",
            "Update Reader"});
            this.comboBox4.Location = new System.Drawing.Point(144, 188);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(259, 21);
            this.comboBox4.TabIndex = 123;

            // comboBox5
            // 
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(187, 89);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(121, 21);
            this.comboBox5.TabIndex = 3;
            // 
            // numericUpDown5
            // 
            this.numericUpDown5.Location = new System.Drawing.Point(187, 135);
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new System.Drawing.Size(121, 20);
            this.numericUpDown5.TabIndex = 5;
            // 
            // comboBox6
            // 
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Items.AddRange(new object[] {
            "Insert Reader",
            "Delete Reader",
            "Update Reader"});
            this.comboBox6.Location = new System.Drawing.Point(188, 214);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(259, 21);
            this.comboBox6.TabIndex = 125;
            // comboBox7
            // 
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Items.AddRange(new object[] {
                                                           "Add Lock",
                                                           "Remove Lock",
                                                           "Replace Lock"});
            this.comboBox7.Location = new System.Drawing.Point(197, 122);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(144, 21);
            this.comboBox7.TabIndex = 19;

            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 434);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.Text = "API Test Program (CardAccess 4K)";
            this.tabControl1.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpBadge.ResumeLayout(false);
            this.tpBadge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.tpDoor.ResumeLayout(false);
            this.tpDoor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            this.tpRelays.ResumeLayout(false);
            this.tpRelays.PerformLayout();
            this.tpReader.ResumeLayout(false);
            this.tpReader.PerformLayout();
            this.tpPanel.ResumeLayout(false);
            this.tpPanel.PerformLayout();
            this.tpInlist.ResumeLayout(false);
            this.tpInlist.PerformLayout();
            this.tpLockdown.ResumeLayout(false);
            this.tpLockdown.PerformLayout();
            this.tpTL.ResumeLayout(false);
            this.tpTL.PerformLayout();
            this.tpLink.ResumeLayout(false);
            this.tpLink.PerformLayout();
            this.tpActivityLink.ResumeLayout(false);
            this.tpActivityLink.PerformLayout();
            this.tpTelratixArea.ResumeLayout(false);
            this.tpTelratixArea.PerformLayout();
            this.tpAPBAreas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAPBAreas)).EndInit();
            this.tpScripts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdScripts)).EndInit();
            this.tpShuntGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdShuntGroups)).EndInit();
            this.tpLockdownAPBArea.ResumeLayout(false);
            this.tpLockdownAPBArea.PerformLayout();
            this.tpResetBadgeAPBStatus.ResumeLayout(false);
            this.tpResetBadgeAPBStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFacilityAPBStatus)).EndInit();
            this.tpResetGlobalAPBStatus.ResumeLayout(false);
            this.tpResetGlobalAPBStatus.PerformLayout();
            this.tpExecuteScript.ResumeLayout(false);
            this.tpExecuteScript.PerformLayout();
            this.tpShuntGroupsOperation.ResumeLayout(false);
            this.tpShuntGroupsOperation.PerformLayout();
            this.tpCancelActiveScheduleChanges.ResumeLayout(false);
            this.tpCancelActiveScheduleChanges.PerformLayout();
            this.tpEvents.ResumeLayout(false);
            this.gbPendingEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdPending)).EndInit();
            this.gbEvents.ResumeLayout(false);
            this.gbEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdEvents)).EndInit();
            this.tpAuditLog.ResumeLayout(false);
            this.gbAudit.ResumeLayout(false);
            this.gbAudit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdAuditLog)).EndInit();
            this.tpFindUsage.ResumeLayout(false);
            this.tpFindUsage.PerformLayout();
            this.gbAccessGroupUsage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdAGUsage)).EndInit();
            this.gbTimeScheduleUsage.ResumeLayout(false);
            }
        #endregion

        #endregion
    }
}
