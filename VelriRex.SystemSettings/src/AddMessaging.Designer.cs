namespace VelriRex.SystemSettings
{
    public class AddMessaging : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.Misc.UltraLabel lblSNPPHostName;
        protected Infragistics.Win.UltraWinEditors.UltraTextEditor txtSNPPHostName;
        private Infragistics.Win.Misc.UltraLabel lblSNPPServer;
        protected Infragistics.Win.UltraWinEditors.UltraTextEditor txtSNPPServer;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seSNPPPort;
        private Infragistics.Win.Misc.UltraLabel lblSNPPPort;
        private Infragistics.Win.Misc.UltraGroupBox rglocalgeneral;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOk;
    
        public AddMessaging()
        {
            InitializeComponent();

            this.Text = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_AddMessaging_Title");
            this.rglocalgeneral.Text = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_SMSMessaging_Info");
            this.lblSNPPHostName.Text = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_ProviderName");
            this.lblSNPPServer.Text = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_ServerURL");
            this.lblSNPPPort.Text = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_EmailServerPort");
            this.btnOk.Text = VelriRex.Languages.LanguageLoader.GetText("String_Ok");
            this.btnCancel.Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
            MaximizeBox = false;
            MinimizeBox = false;
            this.ActiveControl = txtSNPPHostName;
        }
        /// <summary>
        /// Add Messaging
        /// </summary>
        public int DoAddMessaging(System.Data.DataTable dt)
        {
            System.Data.DataRow nrow = dt.NewRow();
            nrow["LastWorkStation"] = VelriRex.BL.ClientDataHandler.ClientData.Settings.LocalMachineUNCName;
            nrow["LastOperator"] = VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;
            nrow["snppHostName"] = this.txtSNPPHostName.Text.Trim();
            nrow["snppServer"] = this.txtSNPPServer.Text.Trim();
            nrow["snppPort"] = this.seSNPPPort.Value.ToString();
            dt.Rows.Add(nrow);
            return dt.Rows.IndexOf(nrow);
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSNPPHostName.Text.Trim()))
            {
                VelriRex.Plugin.Common.PluginBase.ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_ProviderNameCannotbeblank"));
                this.ActiveControl = this.txtSNPPHostName;
            }
            else if (string.IsNullOrEmpty(this.txtSNPPServer.Text.Trim()))
            {
                VelriRex.Plugin.Common.PluginBase.ShowMessage(VelriRex.Languages.LanguageLoader.GetText("SystemSettings_ServerURL") + " " + VelriRex.Languages.LanguageLoader.GetText("String_CannotBeBlank"));
                this.ActiveControl = this.txtSNPPServer;
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void AddMessaging_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

        }
        public string SecurityScreenName
        {
            get { return "Add Messaging"; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            this.lblSNPPHostName = new Infragistics.Win.Misc.UltraLabel();
            this.txtSNPPHostName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSNPPServer = new Infragistics.Win.Misc.UltraLabel();
            this.txtSNPPServer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.seSNPPPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblSNPPPort = new Infragistics.Win.Misc.UltraLabel();
            this.rglocalgeneral = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtSNPPHostName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSNPPServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSNPPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rglocalgeneral)).BeginInit();
            this.rglocalgeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSNPPHostName
            // 
            this.lblSNPPHostName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.TextVAlignAsString = "Middle";
            this.lblSNPPHostName.Appearance = appearance15;
            this.lblSNPPHostName.Location = new System.Drawing.Point(6, 21);
            this.lblSNPPHostName.Name = "lblSNPPHostName";
            this.lblSNPPHostName.Size = new System.Drawing.Size(405, 14);
            this.lblSNPPHostName.TabIndex = 36;
            this.lblSNPPHostName.Text = "Provider Name";
            // 
            // txtSNPPHostName
            // 
            this.txtSNPPHostName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSNPPHostName.Location = new System.Drawing.Point(6, 35);
            this.txtSNPPHostName.MaxLength = 50;
            this.txtSNPPHostName.Name = "txtSNPPHostName";
            this.txtSNPPHostName.Size = new System.Drawing.Size(405, 21);
            this.txtSNPPHostName.TabIndex = 1;
            // 
            // lblSNPPServer
            // 
            this.lblSNPPServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.TextVAlignAsString = "Middle";
            this.lblSNPPServer.Appearance = appearance16;
            this.lblSNPPServer.Location = new System.Drawing.Point(6, 56);
            this.lblSNPPServer.Name = "lblSNPPServer";
            this.lblSNPPServer.Size = new System.Drawing.Size(405, 14);
            this.lblSNPPServer.TabIndex = 38;
            this.lblSNPPServer.Text = "Server URL";
            // 
            // txtSNPPServer
            // 
            this.txtSNPPServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSNPPServer.Location = new System.Drawing.Point(6, 70);
            this.txtSNPPServer.MaxLength = 255;
            this.txtSNPPServer.Name = "txtSNPPServer";
            this.txtSNPPServer.Size = new System.Drawing.Size(405, 21);
            this.txtSNPPServer.TabIndex = 2;
            // 
            // seSNPPPort
            // 
            this.seSNPPPort.Location = new System.Drawing.Point(6, 105);
            this.seSNPPPort.MaxValue = 65535;
            this.seSNPPPort.MinValue = 1;
            this.seSNPPPort.Name = "seSNPPPort";
            this.seSNPPPort.PromptChar = ' ';
            this.seSNPPPort.Size = new System.Drawing.Size(165, 21);
            this.seSNPPPort.SpinButtonDisplayStyle = (Infragistics.Win.ButtonDisplayStyle)2;
            this.seSNPPPort.TabIndex = 3;
            this.seSNPPPort.Value = 1;
            // 
            // lblSNPPPort
            // 
            this.lblSNPPPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.TextVAlignAsString = "Middle";
            this.lblSNPPPort.Appearance = appearance18;
            this.lblSNPPPort.Location = new System.Drawing.Point(6, 91);
            this.lblSNPPPort.Name = "lblSNPPPort";
            this.lblSNPPPort.Size = new System.Drawing.Size(165, 14);
            this.lblSNPPPort.TabIndex = 40;
            this.lblSNPPPort.Text = "Server Port";
            // 
            // rglocalgeneral
            // 
            this.rglocalgeneral.Controls.Add(this.txtSNPPServer);
            this.rglocalgeneral.Controls.Add(this.lblSNPPPort);
            this.rglocalgeneral.Controls.Add(this.txtSNPPHostName);
            this.rglocalgeneral.Controls.Add(this.seSNPPPort);
            this.rglocalgeneral.Controls.Add(this.lblSNPPHostName);
            this.rglocalgeneral.Controls.Add(this.lblSNPPServer);
            this.rglocalgeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.rglocalgeneral.Location = new System.Drawing.Point(8, 8);
            this.rglocalgeneral.Name = "rglocalgeneral";
            this.rglocalgeneral.Size = new System.Drawing.Size(417, 147);
            this.rglocalgeneral.TabIndex = 41;
            this.rglocalgeneral.Text = "Please obtain this setting from your service provider";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(353, 161);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(278, 161);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(69, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // AddMessaging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 194);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.rglocalgeneral);
            this.Name = "AddMessaging";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddMessaging";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddMessaging_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtSNPPHostName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSNPPServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seSNPPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rglocalgeneral)).EndInit();
            this.rglocalgeneral.ResumeLayout(false);
            this.rglocalgeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
