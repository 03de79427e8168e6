namespace VelriRex.SystemSettings
{
    partial class DatabaseListForm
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.cboArchiveServers = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.gbAvailableServers = new Infragistics.Win.Misc.UltraGroupBox();
            this.chklstDatabases = new System.Windows.Forms.CheckedListBox();
            this.BtnClose = new Infragistics.Win.Misc.UltraButton();
            this.dataSet1 = new System.Data.DataSet();
            this.tblDatabaseList = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lblNote = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cboArchiveServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableServers)).BeginInit();
            this.gbAvailableServers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDatabaseList)).BeginInit();
            this.SuspendLayout();
            // 
            // cboArchiveServers
            // 
            this.cboArchiveServers.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboArchiveServers.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboArchiveServers.Location = new System.Drawing.Point(3, 16);
            this.cboArchiveServers.Name = "cboArchiveServers";
            this.cboArchiveServers.Size = new System.Drawing.Size(396, 21);
            this.cboArchiveServers.TabIndex = 40;
            // 
            // gbAvailableServers
            // 
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.gbAvailableServers.Appearance = appearance1;
            this.gbAvailableServers.Controls.Add(this.chklstDatabases);
            this.gbAvailableServers.Controls.Add(this.cboArchiveServers);
            this.gbAvailableServers.Dock = System.Windows.Forms.DockStyle.Top;
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.SizeInPoints = 8.25F;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.gbAvailableServers.HeaderAppearance = appearance2;
            this.gbAvailableServers.Location = new System.Drawing.Point(0, 0);
            this.gbAvailableServers.Name = "gbAvailableServers";
            this.gbAvailableServers.Size = new System.Drawing.Size(402, 345);
            this.gbAvailableServers.TabIndex = 42;
            this.gbAvailableServers.Text = "Available Server/database(s)";
            // 
            // chklstDatabases
            // 
            this.chklstDatabases.CheckOnClick = true;
            this.chklstDatabases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chklstDatabases.FormattingEnabled = true;
            this.chklstDatabases.Location = new System.Drawing.Point(3, 37);
            this.chklstDatabases.Name = "chklstDatabases";
            this.chklstDatabases.Size = new System.Drawing.Size(396, 305);
            this.chklstDatabases.Sorted = true;
            this.chklstDatabases.TabIndex = 41;
            this.chklstDatabases.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklstDatabases_ItemCheck);
            // 
            // BtnClose
            // 
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnClose.Location = new System.Drawing.Point(26, 351);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(127, 45);
            this.BtnClose.TabIndex = 46;
            this.BtnClose.Text = "Add";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.tblDatabaseList});
            // 
            // tblDatabaseList
            // 
            this.tblDatabaseList.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4});
            this.tblDatabaseList.TableName = "tblDatabaseList";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "ServerName";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "DatabaseName";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "DBType";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "Checked";
            this.dataColumn4.DataType = typeof(bool);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(248, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(127, 45);
            this.btnCancel.TabIndex = 47;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblNote
            // 
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.ForeColor = System.Drawing.Color.Red;
            this.lblNote.Location = new System.Drawing.Point(0, 412);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(402, 35);
            this.lblNote.TabIndex = 48;
            this.lblNote.Text = "Note: SQL Server list will show only servers that are linked (using DB          Uti" +
    "lity) to host PC.";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DatabaseListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 447);
            this.ControlBox = false;
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.gbAvailableServers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CardAccess Database List";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.cboArchiveServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableServers)).EndInit();
            this.gbAvailableServers.ResumeLayout(false);
            this.gbAvailableServers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDatabaseList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox gbAvailableServers;
        private Infragistics.Win.Misc.UltraButton BtnClose;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor cboArchiveServers;
        public System.Windows.Forms.CheckedListBox chklstDatabases;
        public System.Data.DataSet dataSet1;
        private System.Data.DataTable tblDatabaseList;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private System.Windows.Forms.Label lblNote;
    }
}
