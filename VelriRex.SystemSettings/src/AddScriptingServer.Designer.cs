namespace VelriRex.SystemSettings
{
    public class AddScriptingServer : System.Windows.Forms.Form
    {        
        private System.ComponentModel.IContainer components;
        protected Infragistics.Win.UltraWinEditors.UltraTextEditor txtPollingUNCName;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraGroupBox rglocalgeneral;
        private Infragistics.Win.Misc.UltraButton btnAddThisMachine;
    
        public AddScriptingServer()
        {
            InitializeComponent();

            this.Text = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_AddScriptServer_Title");
            MaximizeBox = false;
            MinimizeBox = false;
            this.ActiveControl = txtPollingUNCName;
            this.txtPollingUNCName.Text = VelriRex.KnownObjects.Constants.MachineName;
            this.rglocalgeneral.Text = VelriRex.Languages.LanguageLoader.GetText("SystemView_PleaseEnterUNC");
            this.btnAddThisMachine.Text = VelriRex.Languages.LanguageLoader.GetText("String_This_Machine");
            this.btnOk.Text = VelriRex.Languages.LanguageLoader.GetText("String_Ok");
            this.btnCancel.Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
        }
        /// <summary>
        /// Add Scripting Server
        /// </summary>
        public int DoAddScriptingServer(System.Data.DataTable dt)
        {
            int nrow = DuplicateScriptingServer(dt.DefaultView, this.txtPollingUNCName.Text.Trim());
            if (nrow > -1)
            {
                VelriRex.Plugin.Common.PluginBase.ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_DuplicateUNCName"));
                return nrow; // duplicate entry.
            }

            System.Data.DataRow row = dt.NewRow();
            row["workstationID"] = GetNextPrimary(dt);
            row["LastWorkStation"] = VelriRex.BL.ClientDataHandler.ClientData.Settings.LocalMachineUNCName;
            row["LastOperator"] = VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;
            row["pollingUNCName"] = this.txtPollingUNCName.Text.Trim();
            dt.Rows.Add(row);
            return dt.Rows.IndexOf(row);
        }

        #region private methods

        private int GetNextPrimary(System.Data.DataTable dt)
        {
            // workstationID starts from 1 to 10
            for (int i = 1; i <= 10; i++)
            {
                if (dt.Select(string.Format("workstationID = {0}", i)).Length == 0)
                    return i;
            }
            throw new System.Exception("Exceed the limit of workstationID");
        }

        private int DuplicateScriptingServer(System.Data.DataView dv, string ServerName)
        {
            int found = -1;
            for (int i = 0; i < dv.Count; i++)
            {
                if (dv[i]["pollingUNCName"].ToString() == ServerName)
                    return i;
            }
            return found;
        }
        #endregion

        private void CheckSave()
        {
            if (string.IsNullOrEmpty(this.txtPollingUNCName.Text.Trim()))
            {
                VelriRex.Plugin.Common.PluginBase.ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_UNCNameCannotbeblank"));
                this.ActiveControl = this.txtPollingUNCName;
            }
            else
            {
                if (IsAlive(this.txtPollingUNCName.Text.Trim()))
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
                else
                {
                    string sMsg = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_MachineIsNotActive");
                    this.DialogResult = System.Windows.Forms.MessageBox.Show(sMsg, VelriRex.Languages.LanguageLoader.GetText("SystemSettings_AddScriptServer_Title"), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                    Close();
                }
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            CheckSave();
        }

        private void AddScriptingServer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

        }
        public bool IsAlive(string aIP)
        {
            System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
            try
            {
                System.Net.NetworkInformation.PingReply Reply = p.Send(aIP);
                return (Reply.Status == System.Net.NetworkInformation.IPStatus.Success ? true : false);
            }
            catch
            {
                return false;
            }
            finally
            {
                p.Dispose();
            }
           
        }

        private void btnAddThisMachine_Click(object sender, System.EventArgs e)
        {
            this.txtPollingUNCName.Text = VelriRex.KnownObjects.Constants.MachineName;
        }

        public string SecurityScreenName
        {
            get { return "Add Scripting Server"; }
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
            this.txtPollingUNCName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.rglocalgeneral = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnAddThisMachine = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtPollingUNCName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rglocalgeneral)).BeginInit();
            this.rglocalgeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPollingUNCName
            // 
            this.txtPollingUNCName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPollingUNCName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPollingUNCName.Location = new System.Drawing.Point(6, 28);
            this.txtPollingUNCName.MaxLength = 255;
            this.txtPollingUNCName.Name = "txtPollingUNCName";
            this.txtPollingUNCName.Size = new System.Drawing.Size(319, 21);
            this.txtPollingUNCName.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(192, 81);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(69, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 81);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // rglocalgeneral
            // 
            this.rglocalgeneral.Controls.Add(this.txtPollingUNCName);
            this.rglocalgeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.rglocalgeneral.Location = new System.Drawing.Point(8, 8);
            this.rglocalgeneral.Name = "rglocalgeneral";
            this.rglocalgeneral.Size = new System.Drawing.Size(331, 67);
            this.rglocalgeneral.TabIndex = 61;
            this.rglocalgeneral.Text = "Please enter the UNC name of the server to use";
            // 
            // btnAddThisMachine
            // 
            this.btnAddThisMachine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddThisMachine.Location = new System.Drawing.Point(8, 81);
            this.btnAddThisMachine.Name = "btnAddThisMachine";
            this.btnAddThisMachine.Size = new System.Drawing.Size(124, 23);
            this.btnAddThisMachine.TabIndex = 62;
            this.btnAddThisMachine.Text = "This Machine";
            this.btnAddThisMachine.Click += new System.EventHandler(this.btnAddThisMachine_Click);
            // 
            // AddScriptingServer
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(347, 115);
            this.Controls.Add(this.btnAddThisMachine);
            this.Controls.Add(this.rglocalgeneral);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "AddScriptingServer";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddScriptingServer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddScriptingServer_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtPollingUNCName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rglocalgeneral)).EndInit();
            this.rglocalgeneral.ResumeLayout(false);
            this.rglocalgeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
