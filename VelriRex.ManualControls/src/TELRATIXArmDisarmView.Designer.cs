namespace VelriRex.ManualControls
{
    partial class TELRATIXArmDisarmView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.clbControl = new System.Windows.Forms.CheckedListBox();
            this.btnExecuteTELRATIXAlarmAction = new Infragistics.Win.Misc.UltraButton();
            this.btnSelectAll = new Infragistics.Win.Misc.UltraButton();
            this.btnClearAll = new Infragistics.Win.Misc.UltraButton();
            this.btnDone = new Infragistics.Win.Misc.UltraButton();
            this.gboTELRATIXPanelAction = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbArm = new System.Windows.Forms.RadioButton();
            this.rbDisarm = new System.Windows.Forms.RadioButton();
            this.lblTELRATIXPanel = new Infragistics.Win.Misc.UltraLabel();
            this.cboTELRATIXPanel = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAlphaSort = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.fieldSecurityComponent = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtEditorFilter = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblFilter = new Infragistics.Win.Misc.UltraLabel();
            this.cboTelratixPartition = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.gboTELRATIXPanelAction)).BeginInit();
            this.gboTELRATIXPanelAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTELRATIXPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlphaSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditorFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTelratixPartition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // clbControl
            // 
            this.clbControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbControl.CheckOnClick = true;
            this.clbControl.FormattingEnabled = true;
            this.clbControl.Location = new System.Drawing.Point(11, 231);
            this.clbControl.Name = "clbControl";
            this.fieldSecurityComponent.SetSecurityKey(this.clbControl, "TELRATIX Panel List");
            this.clbControl.Size = new System.Drawing.Size(431, 214);
            this.clbControl.TabIndex = 0;
            this.clbControl.SelectedIndexChanged += new System.EventHandler(this.clbControl_SelectedIndexChanged);
            this.clbControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.clbControl_MouseDoubleClick);
            // 
            // btnExecuteTELRATIXAlarmAction
            // 
            this.btnExecuteTELRATIXAlarmAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecuteTELRATIXAlarmAction.Location = new System.Drawing.Point(271, 5);
            this.btnExecuteTELRATIXAlarmAction.Name = "btnExecuteTELRATIXAlarmAction";
            this.fieldSecurityComponent.SetSecurityKey(this.btnExecuteTELRATIXAlarmAction, "Execute TELRATIX Alarm Action");
            this.btnExecuteTELRATIXAlarmAction.Size = new System.Drawing.Size(173, 23);
            this.btnExecuteTELRATIXAlarmAction.TabIndex = 1;
            this.btnExecuteTELRATIXAlarmAction.Text = "Execute Telratix Alarm Action";
            this.btnExecuteTELRATIXAlarmAction.Click += new System.EventHandler(this.btnExecuteControlAction_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(11, 454);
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
            this.btnClearAll.Location = new System.Drawing.Point(80, 454);
            this.btnClearAll.Name = "btnClearAll";
            this.fieldSecurityComponent.SetSecurityKey(this.btnClearAll, "Clear All");
            this.btnClearAll.Size = new System.Drawing.Size(63, 23);
            this.btnClearAll.TabIndex = 3;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.Location = new System.Drawing.Point(381, 454);
            this.btnDone.Name = "btnDone";
            this.fieldSecurityComponent.SetSecurityKey(this.btnDone, "Done");
            this.btnDone.Size = new System.Drawing.Size(63, 23);
            this.btnDone.TabIndex = 4;
            this.btnDone.Text = "Done";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // gboTELRATIXPanelAction
            // 
            this.gboTELRATIXPanelAction.Controls.Add(this.rbArm);
            this.gboTELRATIXPanelAction.Controls.Add(this.rbDisarm);
            this.gboTELRATIXPanelAction.Location = new System.Drawing.Point(12, 154);
            this.gboTELRATIXPanelAction.Name = "gboTELRATIXPanelAction";
            this.fieldSecurityComponent.SetSecurityKey(this.gboTELRATIXPanelAction, "TELRATIX Panel Action Group Box");
            this.gboTELRATIXPanelAction.Size = new System.Drawing.Size(430, 50);
            this.gboTELRATIXPanelAction.TabIndex = 5;
            this.gboTELRATIXPanelAction.Text = "TELRATIX Panel Action";
            // 
            // rbArm
            // 
            this.rbArm.AutoSize = true;
            this.rbArm.Checked = true;
            this.rbArm.Location = new System.Drawing.Point(17, 20);
            this.rbArm.Name = "rbArm";
            this.fieldSecurityComponent.SetSecurityKey(this.rbArm, "Arm");
            this.rbArm.Size = new System.Drawing.Size(43, 17);
            this.rbArm.TabIndex = 3;
            this.rbArm.TabStop = true;
            this.rbArm.Tag = "0";
            this.rbArm.Text = "Arm";
            this.rbArm.UseVisualStyleBackColor = true;
            // 
            // rbDisarm
            // 
            this.rbDisarm.AutoSize = true;
            this.rbDisarm.Location = new System.Drawing.Point(235, 20);
            this.rbDisarm.Name = "rbDisarm";
            this.fieldSecurityComponent.SetSecurityKey(this.rbDisarm, "Disarm");
            this.rbDisarm.Size = new System.Drawing.Size(57, 17);
            this.rbDisarm.TabIndex = 2;
            this.rbDisarm.Tag = "1";
            this.rbDisarm.Text = "Disarm";
            this.rbDisarm.UseVisualStyleBackColor = true;
            // 
            // lblTELRATIXPanel
            // 
            appearance1.TextHAlignAsString = "Right";
            appearance1.TextVAlignAsString = "Middle";
            this.lblTELRATIXPanel.Appearance = appearance1;
            this.lblTELRATIXPanel.AutoSize = true;
            this.lblTELRATIXPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTELRATIXPanel.Location = new System.Drawing.Point(11, 13);
            this.lblTELRATIXPanel.Name = "lblTELRATIXPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTELRATIXPanel, "TELRATIX Panel");
            this.lblTELRATIXPanel.Size = new System.Drawing.Size(77, 14);
            this.lblTELRATIXPanel.TabIndex = 12;
            this.lblTELRATIXPanel.Text = "TELRATIX Panel";
            // 
            // cboTELRATIXPanel
            // 
            this.cboTELRATIXPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTELRATIXPanel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboTELRATIXPanel.Enabled = false;
            this.cboTELRATIXPanel.Location = new System.Drawing.Point(104, 9);
            this.cboTELRATIXPanel.Name = "cboTELRATIXPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.cboTELRATIXPanel, "TELRATIX Panel");
            this.cboTELRATIXPanel.Size = new System.Drawing.Size(253, 21);
            this.cboTELRATIXPanel.TabIndex = 13;
            this.cboTELRATIXPanel.ValueChanged += new System.EventHandler(this.cboTELRATIXPanel_ValueChanged);
            // 
            // chkAll
            // 
            this.chkAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAll.Checked = true;
            this.chkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAll.Location = new System.Drawing.Point(376, 10);
            this.chkAll.Name = "chkAll";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAll, "All");
            this.chkAll.Size = new System.Drawing.Size(34, 20);
            this.chkAll.TabIndex = 14;
            this.chkAll.Text = "All";
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // chkAlphaSort
            // 
            this.chkAlphaSort.Location = new System.Drawing.Point(325, 208);
            this.chkAlphaSort.Name = "chkAlphaSort";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAlphaSort, "Alpha Sort");
            this.chkAlphaSort.Size = new System.Drawing.Size(81, 20);
            this.chkAlphaSort.TabIndex = 20;
            this.chkAlphaSort.Text = "Alpha Sort";
            this.chkAlphaSort.CheckedChanged += new System.EventHandler(this.chkAlphaSort_CheckedChanged);
            // 
            // fieldSecurityComponent
            // 
            this.fieldSecurityComponent.AddingNew = false;
            this.fieldSecurityComponent.ScreenKey = "TELRATIX Arm/Disarm";
            // 
            // ultraGroupBox3
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox3.Appearance = appearance4;
            this.ultraGroupBox3.Controls.Add(this.txtEditorFilter);
            this.ultraGroupBox3.Controls.Add(this.lblFilter);
            this.ultraGroupBox3.Controls.Add(this.cboTelratixPartition);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox3.Location = new System.Drawing.Point(12, 34);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox3, "Partition");
            this.ultraGroupBox3.Size = new System.Drawing.Size(430, 67);
            this.ultraGroupBox3.TabIndex = 32;
            // 
            // txtEditorFilter
            // 
            this.txtEditorFilter.Location = new System.Drawing.Point(104, 33);
            this.txtEditorFilter.Name = "txtEditorFilter";
            this.txtEditorFilter.Size = new System.Drawing.Size(253, 21);
            this.txtEditorFilter.TabIndex = 29;
            this.txtEditorFilter.TextChanged += new System.EventHandler(this.txtEditorFilter_TextChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.Location = new System.Drawing.Point(17, 36);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(81, 14);
            this.lblFilter.TabIndex = 28;
            this.lblFilter.Text = "Filter:";
            // 
            // cboTelratixPartition
            // 
            this.cboTelratixPartition.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboTelratixPartition.Location = new System.Drawing.Point(104, 6);
            this.cboTelratixPartition.Name = "cboTelratixPartition";
            this.fieldSecurityComponent.SetSecurityKey(this.cboTelratixPartition, "Partition");
            this.cboTelratixPartition.Size = new System.Drawing.Size(253, 21);
            this.cboTelratixPartition.TabIndex = 20;
            this.cboTelratixPartition.SelectionChanged += new System.EventHandler(this.cboTelratixPartition_SelectionChanged);
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point(17, 10);
            this.ultraLabel3.Name = "ultraLabel3";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel3, "Partition");
            this.ultraLabel3.Size = new System.Drawing.Size(81, 16);
            this.ultraLabel3.TabIndex = 16;
            this.ultraLabel3.Text = "Partition:";
            // 
            // ultraGroupBox1
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox1.Appearance = appearance5;
            this.ultraGroupBox1.Controls.Add(this.lblTELRATIXPanel);
            this.ultraGroupBox1.Controls.Add(this.cboTELRATIXPanel);
            this.ultraGroupBox1.Controls.Add(this.chkAll);
            this.ultraGroupBox1.Location = new System.Drawing.Point(12, 107);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox1, "Partition");
            this.ultraGroupBox1.Size = new System.Drawing.Size(430, 41);
            this.ultraGroupBox1.TabIndex = 33;
            // 
            // TELRATIXArmDisarmView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 480);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.chkAlphaSort);
            this.Controls.Add(this.gboTELRATIXPanelAction);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnExecuteTELRATIXAlarmAction);
            this.Controls.Add(this.clbControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TELRATIXArmDisarmView";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.TELRATIXArmDisarmView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboTELRATIXPanelAction)).EndInit();
            this.gboTELRATIXPanelAction.ResumeLayout(false);
            this.gboTELRATIXPanelAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTELRATIXPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlphaSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditorFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTelratixPartition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox clbControl;
        private Infragistics.Win.Misc.UltraButton btnExecuteTELRATIXAlarmAction;
        private Infragistics.Win.Misc.UltraButton btnSelectAll;
        private Infragistics.Win.Misc.UltraButton btnClearAll;
        private Infragistics.Win.Misc.UltraButton btnDone;
        private Infragistics.Win.Misc.UltraGroupBox gboTELRATIXPanelAction;
        private System.Windows.Forms.RadioButton rbArm;
        private System.Windows.Forms.RadioButton rbDisarm;
        private Infragistics.Win.Misc.UltraLabel lblTELRATIXPanel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboTELRATIXPanel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAll;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAlphaSort;
        private Plugin.Common.FieldSecurityComponent fieldSecurityComponent;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboTelratixPartition;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEditorFilter;
        private Infragistics.Win.Misc.UltraLabel lblFilter;
    }
}
