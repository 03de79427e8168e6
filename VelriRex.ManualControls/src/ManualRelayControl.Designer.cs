namespace VelriRex.ManualControls
{
    partial class ManualRelayControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.clbRelay = new System.Windows.Forms.CheckedListBox();
            this.btnExecuteRelayAction = new Infragistics.Win.Misc.UltraButton();
            this.btnSelectAll = new Infragistics.Win.Misc.UltraButton();
            this.btnClearAll = new Infragistics.Win.Misc.UltraButton();
            this.btnDone = new Infragistics.Win.Misc.UltraButton();
            this.gboRelayAction = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbDeEnergize = new System.Windows.Forms.RadioButton();
            this.rbMomentaryON = new System.Windows.Forms.RadioButton();
            this.rbHoldEnergized = new System.Windows.Forms.RadioButton();
            this.trbEnergize = new System.Windows.Forms.TrackBar();
            this.lblRelayEnergizeTimeOverride = new Infragistics.Win.Misc.UltraLabel();
            this.lblRelays = new Infragistics.Win.Misc.UltraLabel();
            this.chkAlphaSort = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblUnlockTime = new Infragistics.Win.Misc.UltraLabel();
            this.lblWarn = new Infragistics.Win.Misc.UltraLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.fieldSecurityComponent = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboRelayPartition = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.txtEditorFilter = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblFilter = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gboRelayAction)).BeginInit();
            this.gboRelayAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbEnergize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlphaSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboRelayPartition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditorFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // clbRelay
            // 
            this.clbRelay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbRelay.CheckOnClick = true;
            this.clbRelay.FormattingEnabled = true;
            this.clbRelay.Location = new System.Drawing.Point(11, 271);
            this.clbRelay.Name = "clbRelay";
            this.fieldSecurityComponent.SetSecurityKey(this.clbRelay, "Relays");
            this.clbRelay.Size = new System.Drawing.Size(425, 214);
            this.clbRelay.TabIndex = 0;
            this.clbRelay.SelectedIndexChanged += new System.EventHandler(this.clbRelay_SelectedIndexChanged);
            this.clbRelay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.clbRelay_MouseDoubleClick);
            // 
            // btnExecuteRelayAction
            // 
            this.btnExecuteRelayAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecuteRelayAction.Location = new System.Drawing.Point(313, 9);
            this.btnExecuteRelayAction.Name = "btnExecuteRelayAction";
            this.fieldSecurityComponent.SetSecurityKey(this.btnExecuteRelayAction, "Execute Relay Action");
            this.btnExecuteRelayAction.Size = new System.Drawing.Size(129, 23);
            this.btnExecuteRelayAction.TabIndex = 1;
            this.btnExecuteRelayAction.Text = "Execute Relay Action";
            this.btnExecuteRelayAction.Click += new System.EventHandler(this.btnExecuteRelayAction_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(11, 519);
            this.btnSelectAll.Name = "btnSelectAll";
            this.fieldSecurityComponent.SetSecurityKey(this.btnSelectAll, "Select All");
            this.btnSelectAll.Size = new System.Drawing.Size(63, 23);
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearAll.Location = new System.Drawing.Point(80, 519);
            this.btnClearAll.Name = "btnClearAll";
            this.fieldSecurityComponent.SetSecurityKey(this.btnClearAll, "Clear All");
            this.btnClearAll.Size = new System.Drawing.Size(60, 23);
            this.btnClearAll.TabIndex = 3;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.Location = new System.Drawing.Point(382, 519);
            this.btnDone.Name = "btnDone";
            this.fieldSecurityComponent.SetSecurityKey(this.btnDone, "Done");
            this.btnDone.Size = new System.Drawing.Size(60, 23);
            this.btnDone.TabIndex = 4;
            this.btnDone.Text = "Done";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // gboRelayAction
            // 
            this.gboRelayAction.Controls.Add(this.rbDeEnergize);
            this.gboRelayAction.Controls.Add(this.rbMomentaryON);
            this.gboRelayAction.Controls.Add(this.rbHoldEnergized);
            this.gboRelayAction.Location = new System.Drawing.Point(11, 36);
            this.gboRelayAction.Name = "gboRelayAction";
            this.fieldSecurityComponent.SetSecurityKey(this.gboRelayAction, "Relay Action Group");
            this.gboRelayAction.Size = new System.Drawing.Size(431, 50);
            this.gboRelayAction.TabIndex = 5;
            this.gboRelayAction.Text = "Relay Action";
            // 
            // rbDeEnergize
            // 
            this.rbDeEnergize.AutoSize = true;
            this.rbDeEnergize.Location = new System.Drawing.Point(271, 20);
            this.rbDeEnergize.Name = "rbDeEnergize";
            this.fieldSecurityComponent.SetSecurityKey(this.rbDeEnergize, "De-Energize");
            this.rbDeEnergize.Size = new System.Drawing.Size(83, 17);
            this.rbDeEnergize.TabIndex = 4;
            this.rbDeEnergize.Tag = "2";
            this.rbDeEnergize.Text = "De-Energize";
            this.rbDeEnergize.UseVisualStyleBackColor = true;
            // 
            // rbMomentaryON
            // 
            this.rbMomentaryON.AutoSize = true;
            this.rbMomentaryON.Checked = true;
            this.rbMomentaryON.Location = new System.Drawing.Point(17, 20);
            this.rbMomentaryON.Name = "rbMomentaryON";
            this.fieldSecurityComponent.SetSecurityKey(this.rbMomentaryON, "Momentary ON");
            this.rbMomentaryON.Size = new System.Drawing.Size(96, 17);
            this.rbMomentaryON.TabIndex = 3;
            this.rbMomentaryON.TabStop = true;
            this.rbMomentaryON.Tag = "0";
            this.rbMomentaryON.Text = "Momentary ON";
            this.rbMomentaryON.UseVisualStyleBackColor = true;
            this.rbMomentaryON.CheckedChanged += new System.EventHandler(this.rbMomentaryON_CheckedChanged);
            // 
            // rbHoldEnergized
            // 
            this.rbHoldEnergized.AutoSize = true;
            this.rbHoldEnergized.Location = new System.Drawing.Point(141, 20);
            this.rbHoldEnergized.Name = "rbHoldEnergized";
            this.fieldSecurityComponent.SetSecurityKey(this.rbHoldEnergized, "Hold Energized");
            this.rbHoldEnergized.Size = new System.Drawing.Size(97, 17);
            this.rbHoldEnergized.TabIndex = 2;
            this.rbHoldEnergized.Tag = "1";
            this.rbHoldEnergized.Text = "Hold Energized";
            this.rbHoldEnergized.UseVisualStyleBackColor = true;
            // 
            // trbEnergize
            // 
            this.trbEnergize.Location = new System.Drawing.Point(11, 116);
            this.trbEnergize.Maximum = 120;
            this.trbEnergize.Name = "trbEnergize";
            this.fieldSecurityComponent.SetSecurityKey(this.trbEnergize, "Relay Energize Time Override");
            this.trbEnergize.Size = new System.Drawing.Size(431, 45);
            this.trbEnergize.TabIndex = 6;
            this.trbEnergize.Scroll += new System.EventHandler(this.trbEnergize_Scroll);
            // 
            // lblRelayEnergizeTimeOverride
            // 
            this.lblRelayEnergizeTimeOverride.AutoSize = true;
            this.lblRelayEnergizeTimeOverride.Location = new System.Drawing.Point(11, 92);
            this.lblRelayEnergizeTimeOverride.Name = "lblRelayEnergizeTimeOverride";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRelayEnergizeTimeOverride, "Relay Energize Time Override");
            this.lblRelayEnergizeTimeOverride.Size = new System.Drawing.Size(156, 14);
            this.lblRelayEnergizeTimeOverride.TabIndex = 8;
            this.lblRelayEnergizeTimeOverride.Text = "Relay Energize Time Override";
            // 
            // lblRelays
            // 
            this.lblRelays.Location = new System.Drawing.Point(23, 248);
            this.lblRelays.Name = "lblRelays";
            this.fieldSecurityComponent.SetSecurityKey(this.lblRelays, "Relays");
            this.lblRelays.Size = new System.Drawing.Size(100, 17);
            this.lblRelays.TabIndex = 9;
            this.lblRelays.Text = "Relays:";
            // 
            // chkAlphaSort
            // 
            this.chkAlphaSort.Location = new System.Drawing.Point(336, 245);
            this.chkAlphaSort.Name = "chkAlphaSort";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAlphaSort, "Alpha Sort");
            this.chkAlphaSort.Size = new System.Drawing.Size(84, 20);
            this.chkAlphaSort.TabIndex = 10;
            this.chkAlphaSort.Text = "Alpha Sort";
            this.chkAlphaSort.CheckedChanged += new System.EventHandler(this.chkAlphaSort_CheckedChanged);
            // 
            // lblUnlockTime
            // 
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(30)))), ((int)(((byte)(61)))));
            this.lblUnlockTime.Appearance = appearance1;
            this.lblUnlockTime.AutoSize = true;
            this.lblUnlockTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnlockTime.Location = new System.Drawing.Point(173, 92);
            this.lblUnlockTime.Name = "lblUnlockTime";
            this.lblUnlockTime.Size = new System.Drawing.Size(63, 14);
            this.lblUnlockTime.TabIndex = 11;
            this.lblUnlockTime.Text = "Unlocktime";
            // 
            // lblWarn
            // 
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(30)))), ((int)(((byte)(61)))));
            this.lblWarn.Appearance = appearance2;
            this.lblWarn.AutoSize = true;
            this.lblWarn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarn.Location = new System.Drawing.Point(262, 92);
            this.lblWarn.Name = "lblWarn";
            this.lblWarn.Size = new System.Drawing.Size(32, 14);
            this.lblWarn.TabIndex = 12;
            this.lblWarn.Text = "Warn";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(20, 159);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(410, 1);
            this.panel2.TabIndex = 29;
            // 
            // fieldSecurityComponent
            // 
            this.fieldSecurityComponent.AddingNew = false;
            this.fieldSecurityComponent.ScreenKey = "Manual Relay Control";
            // 
            // ultraGroupBox3
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox3.Appearance = appearance3;
            this.ultraGroupBox3.Controls.Add(this.txtEditorFilter);
            this.ultraGroupBox3.Controls.Add(this.lblFilter);
            this.ultraGroupBox3.Controls.Add(this.cboRelayPartition);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox3.Location = new System.Drawing.Point(11, 167);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox3, "Partition");
            this.ultraGroupBox3.Size = new System.Drawing.Size(425, 72);
            this.ultraGroupBox3.TabIndex = 31;
            // 
            // cboRelayPartition
            // 
            this.cboRelayPartition.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboRelayPartition.Location = new System.Drawing.Point(134, 10);
            this.cboRelayPartition.Name = "cboRelayPartition";
            this.fieldSecurityComponent.SetSecurityKey(this.cboRelayPartition, "Partition");
            this.cboRelayPartition.Size = new System.Drawing.Size(260, 21);
            this.cboRelayPartition.TabIndex = 20;
            this.cboRelayPartition.SelectionChanged += new System.EventHandler(this.cboRelayPartition_SelectionChanged);
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point(30, 14);
            this.ultraLabel3.Name = "ultraLabel3";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel3, "Partition");
            this.ultraLabel3.Size = new System.Drawing.Size(98, 17);
            this.ultraLabel3.TabIndex = 16;
            this.ultraLabel3.Text = "Partition:";
            // 
            // txtEditorFilter
            // 
            this.txtEditorFilter.Location = new System.Drawing.Point(134, 37);
            this.txtEditorFilter.Name = "txtEditorFilter";
            this.txtEditorFilter.Size = new System.Drawing.Size(260, 21);
            this.txtEditorFilter.TabIndex = 27;
            this.txtEditorFilter.TextChanged += new System.EventHandler(this.txtEditorFilter_TextChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.Location = new System.Drawing.Point(30, 41);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(95, 14);
            this.lblFilter.TabIndex = 26;
            this.lblFilter.Text = "Filter:";
            // 
            // ManualRelayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 551);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.chkAlphaSort);
            this.Controls.Add(this.lblRelays);
            this.Controls.Add(this.lblWarn);
            this.Controls.Add(this.lblUnlockTime);
            this.Controls.Add(this.lblRelayEnergizeTimeOverride);
            this.Controls.Add(this.trbEnergize);
            this.Controls.Add(this.gboRelayAction);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnExecuteRelayAction);
            this.Controls.Add(this.clbRelay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ManualRelayControl";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.gboRelayAction)).EndInit();
            this.gboRelayAction.ResumeLayout(false);
            this.gboRelayAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbEnergize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlphaSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboRelayPartition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditorFilter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckedListBox clbRelay;
        private Infragistics.Win.Misc.UltraButton btnExecuteRelayAction;
        private Infragistics.Win.Misc.UltraButton btnSelectAll;
        private Infragistics.Win.Misc.UltraButton btnClearAll;
        private Infragistics.Win.Misc.UltraButton btnDone;
        private Infragistics.Win.Misc.UltraGroupBox gboRelayAction;
        private System.Windows.Forms.RadioButton rbDeEnergize;
        private System.Windows.Forms.RadioButton rbMomentaryON;
        private System.Windows.Forms.RadioButton rbHoldEnergized;
        private System.Windows.Forms.TrackBar trbEnergize;
        private Infragistics.Win.Misc.UltraLabel lblRelayEnergizeTimeOverride;
        private Infragistics.Win.Misc.UltraLabel lblRelays;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAlphaSort;
        private Infragistics.Win.Misc.UltraLabel lblUnlockTime;
        private Infragistics.Win.Misc.UltraLabel lblWarn;
        private System.Windows.Forms.Panel panel2;
        private VelriRex.Plugin.Common.FieldSecurityComponent fieldSecurityComponent;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboRelayPartition;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEditorFilter;
        private Infragistics.Win.Misc.UltraLabel lblFilter;
    }
}
