namespace VelriRex.Reports
{
    partial class SystemHealthParameter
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
            this.pnlSysHealthFooter = new System.Windows.Forms.Panel();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkDiasableDateRange = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
            this.gboDateRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.dtpDateTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtpDateFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblTo = new Infragistics.Win.Misc.UltraLabel();
            this.lblFrom = new Infragistics.Win.Misc.UltraLabel();
            this.pnlSysHealth = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.pnlSysHealthFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiasableDateRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboDateRange)).BeginInit();
            this.gboDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this.pnlSysHealth);
            this.gboBaseReport.Controls.Add(this.pnlSysHealthFooter);
            this.gboBaseReport.Size = new System.Drawing.Size(663, 689);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // pnlSysHealthFooter
            // 
            this.pnlSysHealthFooter.Controls.Add(this.ultraGroupBox4);
            this.pnlSysHealthFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSysHealthFooter.Location = new System.Drawing.Point(6, 536);
            this.pnlSysHealthFooter.Name = "pnlSysHealthFooter";
            this.pnlSysHealthFooter.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnlSysHealthFooter.Size = new System.Drawing.Size(651, 147);
            this.pnlSysHealthFooter.TabIndex = 9;
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBox4.Controls.Add(this.chkDiasableDateRange);
            this.ultraGroupBox4.Controls.Add(this._ucReportStructure);
            this.ultraGroupBox4.Controls.Add(this.gboDateRange);
            this.ultraGroupBox4.Location = new System.Drawing.Point(6, 11);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(639, 130);
            this.ultraGroupBox4.TabIndex = 26;
            // 
            // chkDiasableDateRange
            // 
            this.chkDiasableDateRange.Location = new System.Drawing.Point(12, 92);
            this.chkDiasableDateRange.Name = "chkDiasableDateRange";
            this.chkDiasableDateRange.Size = new System.Drawing.Size(157, 20);
            this.chkDiasableDateRange.TabIndex = 22;
            this.chkDiasableDateRange.Text = "Avoid Date Range";
            this.fieldSecurityComponent.SetSecurityKey(this.chkDiasableDateRange, "Avoid Date Range");
            this.chkDiasableDateRange.CheckedChanged += new System.EventHandler(this.chkDiasableDateRange_CheckedChanged);
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(170, 8);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(463, 104);
            this._ucReportStructure.TabIndex = 25;
            // 
            // gboDateRange
            // 
            this.gboDateRange.Controls.Add(this.dtpDateTo);
            this.gboDateRange.Controls.Add(this.dtpDateFrom);
            this.gboDateRange.Controls.Add(this.lblTo);
            this.gboDateRange.Controls.Add(this.lblFrom);
            this.gboDateRange.Location = new System.Drawing.Point(7, 8);
            this.gboDateRange.Name = "gboDateRange";
            this.fieldSecurityComponent.SetSecurityKey(this.gboDateRange, "Date Range");
            this.gboDateRange.Size = new System.Drawing.Size(157, 78);
            this.gboDateRange.TabIndex = 24;
            this.gboDateRange.Text = "Date Range";
            // 
            // dtpDateTo
            // 
            this.dtpDateTo.Location = new System.Drawing.Point(46, 46);
            this.dtpDateTo.Name = "dtpDateTo";
            this.fieldSecurityComponent.SetSecurityKey(this.dtpDateTo, "To:");
            this.dtpDateTo.Size = new System.Drawing.Size(101, 21);
            this.dtpDateTo.TabIndex = 21;
            this.dtpDateTo.Enabled = false;
            // 
            // dtpDateFrom
            // 
            this.dtpDateFrom.Location = new System.Drawing.Point(46, 20);
            this.dtpDateFrom.Name = "dtpDateFrom";
            this.fieldSecurityComponent.SetSecurityKey(this.dtpDateFrom, "From");
            this.dtpDateFrom.Size = new System.Drawing.Size(101, 21);
            this.dtpDateFrom.TabIndex = 21;
            this.dtpDateFrom.Enabled = false;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(5, 46);
            this.lblTo.Name = "lblTo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTo, "To:");
            this.lblTo.Size = new System.Drawing.Size(26, 21);
            this.lblTo.TabIndex = 20;
            this.lblTo.Text = "To:";
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(5, 19);
            this.lblFrom.Name = "lblFrom";
            this.fieldSecurityComponent.SetSecurityKey(this.lblFrom, "From");
            this.lblFrom.Size = new System.Drawing.Size(34, 21);
            this.lblFrom.TabIndex = 20;
            this.lblFrom.Text = "From:";
            // 
            // pnlSysHealth
            // 
            this.pnlSysHealth.AutoScroll = true;
            this.pnlSysHealth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSysHealth.Location = new System.Drawing.Point(6, 9);
            this.pnlSysHealth.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSysHealth.Name = "pnlSysHealth";
            this.pnlSysHealth.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.pnlSysHealth.Size = new System.Drawing.Size(651, 527);
            this.pnlSysHealth.TabIndex = 11;
            // 
            // SystemHealthParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 736);
            this.Name = "SystemHealthParameter";
            this.Load += new System.EventHandler(this.SystemHealthParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.pnlSysHealthFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDiasableDateRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboDateRange)).EndInit();
            this.gboDateRange.ResumeLayout(false);
            this.gboDateRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateFrom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlSysHealthFooter;
        private System.Windows.Forms.Panel pnlSysHealth;
        private Infragistics.Win.Misc.UltraGroupBox gboDateRange;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpDateTo;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpDateFrom;
        private Infragistics.Win.Misc.UltraLabel lblTo;
        private Infragistics.Win.Misc.UltraLabel lblFrom;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private ucReportStructure _ucReportStructure;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDiasableDateRange;
    }
}
