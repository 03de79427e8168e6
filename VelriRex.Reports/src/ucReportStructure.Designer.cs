namespace VelriRex.Reports
{
    partial class ucReportStructure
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gboReportCriteria = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkShowReportStructure = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chk24HourTimeFormat = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtReportTitle = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblReportTitle = new Infragistics.Win.Misc.UltraLabel();
            this.fieldSecurityComponent = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gboReportCriteria)).BeginInit();
            this.gboReportCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowReportStructure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk24HourTimeFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // gboReportCriteria
            // 
            this.gboReportCriteria.Controls.Add(this.chkShowReportStructure);
            this.gboReportCriteria.Controls.Add(this.chk24HourTimeFormat);
            this.gboReportCriteria.Controls.Add(this.txtReportTitle);
            this.gboReportCriteria.Controls.Add(this.lblReportTitle);
            this.gboReportCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboReportCriteria.Location = new System.Drawing.Point(0, 0);
            this.gboReportCriteria.Name = "gboReportCriteria";
            this.fieldSecurityComponent.SetSecurityKey(this.gboReportCriteria, "Report Criteria");
            this.gboReportCriteria.Size = new System.Drawing.Size(484, 93);
            this.gboReportCriteria.TabIndex = 12;
            this.gboReportCriteria.Text = "Report Criteria";
            // 
            // chkShowReportStructure
            // 
            this.chkShowReportStructure.AutoSize = true;
            this.chkShowReportStructure.Checked = true;
            this.chkShowReportStructure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowReportStructure.Location = new System.Drawing.Point(73, 47);
            this.chkShowReportStructure.Name = "chkShowReportStructure";
            this.fieldSecurityComponent.SetSecurityKey(this.chkShowReportStructure, "Show Report Structure");
            this.chkShowReportStructure.Size = new System.Drawing.Size(135, 17);
            this.chkShowReportStructure.TabIndex = 3;
            this.chkShowReportStructure.Text = "Show Report Structure";
            // 
            // chk24HourTimeFormat
            // 
            this.chk24HourTimeFormat.AutoSize = true;
            this.chk24HourTimeFormat.Checked = true;
            this.chk24HourTimeFormat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk24HourTimeFormat.Location = new System.Drawing.Point(73, 66);
            this.chk24HourTimeFormat.Name = "chk24HourTimeFormat";
            this.fieldSecurityComponent.SetSecurityKey(this.chk24HourTimeFormat, "24-Hour Format");
            this.chk24HourTimeFormat.Size = new System.Drawing.Size(101, 17);
            this.chk24HourTimeFormat.TabIndex = 4;
            this.chk24HourTimeFormat.Text = "24-Hour Format";
            // 
            // txtReportTitle
            // 
            this.txtReportTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.txtReportTitle.Location = new System.Drawing.Point(73, 19);
            this.txtReportTitle.MaxLength = 100;
            this.txtReportTitle.Name = "txtReportTitle";
            this.fieldSecurityComponent.SetSecurityKey(this.txtReportTitle, "Report Title");
            this.txtReportTitle.Size = new System.Drawing.Size(251, 21);
            this.txtReportTitle.TabIndex = 1;
            // 
            // lblReportTitle
            // 
            this.lblReportTitle.Location = new System.Drawing.Point(7, 20);
            this.lblReportTitle.Name = "lblReportTitle";
            this.fieldSecurityComponent.SetSecurityKey(this.lblReportTitle, "Report Title");
            this.lblReportTitle.Size = new System.Drawing.Size(85, 21);
            this.lblReportTitle.TabIndex = 0;
            this.lblReportTitle.Text = "Report Title";
            // 
            // fieldSecurityComponent
            // 
            this.fieldSecurityComponent.ScreenKey = "";
            // 
            // ucReportStructure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gboReportCriteria);
            this.Name = "ucReportStructure";
            this.Size = new System.Drawing.Size(484, 93);
            ((System.ComponentModel.ISupportInitialize)(this.gboReportCriteria)).EndInit();
            this.gboReportCriteria.ResumeLayout(false);
            this.gboReportCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowReportStructure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk24HourTimeFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportTitle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox gboReportCriteria;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowReportStructure;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtReportTitle;
        private Infragistics.Win.Misc.UltraLabel lblReportTitle;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk24HourTimeFormat;
        private VelriRex.Plugin.Common.FieldSecurityComponent fieldSecurityComponent;
    }
}
