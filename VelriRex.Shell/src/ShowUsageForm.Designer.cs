namespace VelriRex.Shell
{
    partial class ShowUsageForm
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
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowUsageForm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblRecCount = new Infragistics.Win.Misc.UltraLabel();
            this.grpReader = new System.Windows.Forms.GroupBox();
            this.optReader = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.lblTimeFormat = new Infragistics.Win.Misc.UltraLabel();
            this.cboTimeFormat = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkRefresh = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnPrint = new Infragistics.Win.Misc.UltraButton();
            this.lblSubTitle = new Infragistics.Win.Misc.UltraLabel();
            this.lblTitle = new Infragistics.Win.Misc.UltraLabel();
            this.grdShowUsage = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.tmrShowEvents = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            this.grpReader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optReader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdShowUsage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblRecCount);
            this.pnlMain.Controls.Add(this.grpReader);
            this.pnlMain.Controls.Add(this.lblTimeFormat);
            this.pnlMain.Controls.Add(this.cboTimeFormat);
            this.pnlMain.Controls.Add(this.chkRefresh);
            this.pnlMain.Controls.Add(this.btnPrint);
            this.pnlMain.Controls.Add(this.lblSubTitle);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.grdShowUsage);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(650, 365);
            this.pnlMain.TabIndex = 0;
            // 
            // lblRecCount
            // 
            this.lblRecCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.TextHAlignAsString = "Left";
            this.lblRecCount.Appearance = appearance1;
            this.lblRecCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecCount.Location = new System.Drawing.Point(3, 57);
            this.lblRecCount.Name = "lblRecCount";
            this.lblRecCount.Size = new System.Drawing.Size(289, 19);
            this.lblRecCount.TabIndex = 37;
            this.lblRecCount.Text = "Count";
            this.lblRecCount.Visible = false;
            // 
            // grpReader
            // 
            this.grpReader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.grpReader.Controls.Add(this.optReader);
            this.grpReader.Location = new System.Drawing.Point(109, 326);
            this.grpReader.Name = "grpReader";
            this.grpReader.Size = new System.Drawing.Size(356, 34);
            this.grpReader.TabIndex = 36;
            this.grpReader.TabStop = false;
            this.grpReader.Visible = false;
            // 
            // optReader
            // 
            this.optReader.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.optReader.CheckedIndex = 0;
            this.optReader.ItemOrigin = new System.Drawing.Point(5, 3);
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "Default Item";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem3.DataValue = "ValueListItem2";
            this.optReader.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.optReader.ItemSpacingHorizontal = 15;
            this.optReader.Location = new System.Drawing.Point(6, 10);
            this.optReader.Name = "optReader";
            this.optReader.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.optReader.Size = new System.Drawing.Size(344, 20);
            this.optReader.TabIndex = 0;
            this.optReader.Text = "Default Item";
            this.optReader.UseAppStyling = false;
            this.optReader.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.optReader.ValueChanged += new System.EventHandler(this.optReader_ValueChanged);
            // 
            // lblTimeFormat
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeFormat.Appearance = appearance2;
            this.lblTimeFormat.AutoSize = true;
            this.lblTimeFormat.Location = new System.Drawing.Point(447, 58);
            this.lblTimeFormat.Name = "lblTimeFormat";
            this.lblTimeFormat.Size = new System.Drawing.Size(68, 14);
            this.lblTimeFormat.TabIndex = 35;
            this.lblTimeFormat.Text = "Time Format";
            // 
            // cboTimeFormat
            // 
            this.cboTimeFormat.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem4.DataValue = "ValueListItem0";
            valueListItem4.DisplayText = "As Local Time";
            valueListItem5.DataValue = "ValueListItem1";
            valueListItem5.DisplayText = "As Reported";
            valueListItem6.DataValue = "ValueListItem2";
            valueListItem6.DisplayText = "As UTC";
            this.cboTimeFormat.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5,
            valueListItem6});
            this.cboTimeFormat.Location = new System.Drawing.Point(521, 55);
            this.cboTimeFormat.Name = "cboTimeFormat";
            this.cboTimeFormat.Size = new System.Drawing.Size(103, 21);
            this.cboTimeFormat.TabIndex = 18;
            this.cboTimeFormat.ValueChanged += new System.EventHandler(this.cboTimeFormat_ValueChanged);
            // 
            // chkRefresh
            // 
            this.chkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRefresh.BackColor = System.Drawing.Color.Transparent;
            this.chkRefresh.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkRefresh.Location = new System.Drawing.Point(470, 336);
            this.chkRefresh.Name = "chkRefresh";
            this.chkRefresh.Size = new System.Drawing.Size(100, 20);
            this.chkRefresh.TabIndex = 17;
            this.chkRefresh.Text = "Refresh";
            this.chkRefresh.CheckedChanged += new System.EventHandler(this.chkRefresh_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Location = new System.Drawing.Point(12, 333);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(91, 27);
            this.btnPrint.TabIndex = 16;
            this.btnPrint.Text = "Preview/Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click_1);
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.TextHAlignAsString = "Center";
            this.lblSubTitle.Appearance = appearance3;
            this.lblSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitle.Location = new System.Drawing.Point(12, 29);
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Size = new System.Drawing.Size(626, 19);
            this.lblSubTitle.TabIndex = 15;
            this.lblSubTitle.Text = "SubTitle";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.TextHAlignAsString = "Center";
            this.lblTitle.Appearance = appearance4;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(626, 19);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.Text = "Title";
            // 
            // grdShowUsage
            // 
            this.grdShowUsage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdShowUsage.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdShowUsage.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdShowUsage.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdShowUsage.Location = new System.Drawing.Point(1, 82);
            this.grdShowUsage.Name = "grdShowUsage";
            this.grdShowUsage.Size = new System.Drawing.Size(648, 243);
            this.grdShowUsage.TabIndex = 13;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(571, 330);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(67, 27);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click_1);
            // 
            // tmrShowEvents
            // 
            this.tmrShowEvents.Interval = 10000;
            this.tmrShowEvents.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ShowUsageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 365);
            this.Controls.Add(this.pnlMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShowUsageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Show Usage";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.grpReader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optReader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdShowUsage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private Infragistics.Win.Misc.UltraButton btnPrint;
        private Infragistics.Win.Misc.UltraLabel lblSubTitle;
        private Infragistics.Win.Misc.UltraLabel lblTitle;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdShowUsage;
        private Infragistics.Win.Misc.UltraButton btnClose;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkRefresh;
        private System.Windows.Forms.Timer tmrShowEvents;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboTimeFormat;
        private Infragistics.Win.Misc.UltraLabel lblTimeFormat;
        private System.Windows.Forms.GroupBox grpReader;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optReader;
        private Infragistics.Win.Misc.UltraLabel lblRecCount;
    }
}
