namespace VelriRex.AuditTrail
{
    partial class DetailsAuditView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdDetailsAuditData;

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
            this.grdDetailsAuditData = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetailsAuditData)).BeginInit();
            this.SuspendLayout();
            // 
            // grdDetailsAuditData
            // 
            this.grdDetailsAuditData.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdDetailsAuditData.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdDetailsAuditData.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdDetailsAuditData.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdDetailsAuditData.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdDetailsAuditData.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdDetailsAuditData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetailsAuditData.Location = new System.Drawing.Point(0, 0);
            this.grdDetailsAuditData.Name = "grdDetailsAuditData";
            this.grdDetailsAuditData.Size = new System.Drawing.Size(1037, 291);
            this.grdDetailsAuditData.TabIndex = 1;
            this.grdDetailsAuditData.Text = "Audit Details";
            this.grdDetailsAuditData.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdDetailsAuditData_DoubleClickRow);
            // 
            // DetailsAuditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1037, 291);
            this.Controls.Add(this.grdDetailsAuditData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "DetailsAuditView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Audit Trail Details";
            this.Load += new System.EventHandler(this.DetailsAuditView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetailsAuditData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
