namespace VelriRex.Reports
{
	partial class ActivityLinksParameter
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox gboSelectPanel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboPanel;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet rgSelectPanel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboEventType;
        private Infragistics.Win.Misc.UltraLabel lblEventType;
        private System.Windows.Forms.Panel panel1;
        private ucReportStructure _ucReportStructure = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            this.gboSelectPanel = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboPanel = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.rgSelectPanel = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.cboEventType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblEventType = new Infragistics.Win.Misc.UltraLabel();
            this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboSelectPanel)).BeginInit();
            this.gboSelectPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgSelectPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventType)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this._ucReportStructure);
            this.gboBaseReport.Controls.Add(this.panel1);
            this.gboBaseReport.Controls.Add(this.gboSelectPanel);
            this.gboBaseReport.Size = new System.Drawing.Size(459, 265);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // gboSelectPanel
            // 
            this.gboSelectPanel.Controls.Add(this.cboPanel);
            this.gboSelectPanel.Controls.Add(this.rgSelectPanel);
            this.gboSelectPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboSelectPanel.Location = new System.Drawing.Point(6, 6);
            this.gboSelectPanel.Name = "gboSelectPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.gboSelectPanel, "Select Panel");
            this.gboSelectPanel.Size = new System.Drawing.Size(447, 79);
            this.gboSelectPanel.TabIndex = 16;
            this.gboSelectPanel.Text = "Select Panel";
            // 
            // cboPanel
            // 
            this.cboPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPanel.Location = new System.Drawing.Point(108, 39);
            this.cboPanel.Name = "cboPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.cboPanel, "Specific Panel");
            this.cboPanel.Size = new System.Drawing.Size(321, 21);
            this.cboPanel.TabIndex = 1;
            // 
            // rgSelectPanel
            // 
            this.rgSelectPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            valueListItem1.DataValue = 1;
            valueListItem1.DisplayText = "All Panels";
            valueListItem2.DataValue = 2;
            valueListItem2.DisplayText = "Specific Panel";
            this.rgSelectPanel.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.rgSelectPanel.ItemSpacingVertical = 7;
            this.rgSelectPanel.Location = new System.Drawing.Point(6, 19);
            this.rgSelectPanel.Name = "rgSelectPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.rgSelectPanel, "All Panels");
            this.rgSelectPanel.Size = new System.Drawing.Size(96, 49);
            this.rgSelectPanel.TabIndex = 0;
            this.rgSelectPanel.ValueChanged += new System.EventHandler(this.rgSelectPanel_ValueChanged);
            // 
            // cboEventType
            // 
            this.cboEventType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEventType.Location = new System.Drawing.Point(89, 6);
            this.cboEventType.Name = "cboEventType";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventType, "Event Type");
            this.cboEventType.Size = new System.Drawing.Size(340, 21);
            this.cboEventType.TabIndex = 19;
            // 
            // lblEventType
            // 
            this.lblEventType.AutoSize = true;
            this.lblEventType.Location = new System.Drawing.Point(6, 10);
            this.lblEventType.Name = "lblEventType";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEventType, "Event Type");
            this.lblEventType.Size = new System.Drawing.Size(64, 14);
            this.lblEventType.TabIndex = 18;
            this.lblEventType.Text = "Event Type: ";
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Top;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 162);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(447, 94);
            this._ucReportStructure.TabIndex = 20;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cboEventType);
            this.panel1.Controls.Add(this.lblEventType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(6, 85);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(447, 77);
            this.panel1.TabIndex = 21;
            // 
            // ActivityLinksParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 311);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(465, 292);
            this.Name = "ActivityLinksParameter";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.ActivityLinksParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboSelectPanel)).EndInit();
            this.gboSelectPanel.ResumeLayout(false);
            this.gboSelectPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgSelectPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventType)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
