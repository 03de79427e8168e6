namespace VelriRex.Reports
{
	partial class AlertResponseParameter
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
            this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this._ucReportStructure);
            this.gboBaseReport.Size = new System.Drawing.Size(435, 98);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 6);
            this._ucReportStructure.Name = "_ucReportStructure";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(423, 86);
            this._ucReportStructure.TabIndex = 2;
            // 
            // AlertResponseParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 144);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(423, 140);
            this.Name = "AlertResponseParameter";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.AlertResponseParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        private ucReportStructure _ucReportStructure = null;
    }
}
