namespace VelriRex.SystemSettings
{
    partial class CentralStationForm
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
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lblServerName = new Infragistics.Win.Misc.UltraLabel();
            this.txtServerName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblIpAddress = new Infragistics.Win.Misc.UltraLabel();
            this.txtAccountNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblAccountNumber = new Infragistics.Win.Misc.UltraLabel();
            this.txtMACAddress = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblMACAddress = new Infragistics.Win.Misc.UltraLabel();
            this.meIPAddress = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(179, 131);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            //btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(276, 131);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // lblServerName
            // 
            this.lblServerName.Location = new System.Drawing.Point(13, 13);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(155, 23);
            this.lblServerName.TabIndex = 5;
            this.lblServerName.Text = "Central Station Server Name";
            this.lblServerName.WrapText = false;
            // 
            // txtServerName
            // 
            this.txtServerName.Enabled = false;
            this.txtServerName.Location = new System.Drawing.Point(172, 8);
            this.txtServerName.MaxLength = 50;
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(203, 21);
            this.txtServerName.TabIndex = 0;
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.Location = new System.Drawing.Point(12, 40);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Size = new System.Drawing.Size(156, 23);
            this.lblIpAddress.TabIndex = 6;
            this.lblIpAddress.Text = "Ip Address";
            // 
            // txtAccountNumber
            // 
            this.txtAccountNumber.Location = new System.Drawing.Point(172, 64);
            this.txtAccountNumber.MaxLength = 4;
            this.txtAccountNumber.Name = "txtAccountNumber";
            this.txtAccountNumber.Size = new System.Drawing.Size(203, 21);
            this.txtAccountNumber.TabIndex = 2;
            this.txtAccountNumber.ValueChanged += new System.EventHandler(this.txtAccountNumber_ValueChanged);
            this.txtAccountNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountNumber_KeyPress); 
            // 
            // lblAccountNumber
            // 
            this.lblAccountNumber.Location = new System.Drawing.Point(13, 69);
            this.lblAccountNumber.Name = "lblAccountNumber";
            this.lblAccountNumber.Size = new System.Drawing.Size(155, 23);
            this.lblAccountNumber.TabIndex = 7;
            this.lblAccountNumber.Text = "Account Number";
            // 
            // txtMACAddress
            // 
            this.txtMACAddress.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.UseSpecifiedMask;
            this.txtMACAddress.InputMask = "AA-AA-AA-AA-AA-AA";
            this.txtMACAddress.Location = new System.Drawing.Point(172, 94);
            this.txtMACAddress.Name = "txtMACAddress";
            this.txtMACAddress.PromptChar = ' ';
            this.txtMACAddress.Size = new System.Drawing.Size(203, 20);
            this.txtMACAddress.TabIndex = 3;
            this.txtMACAddress.Text = "-----";
            this.txtMACAddress.Visible = false;
            // 
            // lblMACAddress
            // 
            this.lblMACAddress.Location = new System.Drawing.Point(13, 99);
            this.lblMACAddress.Name = "lblMACAddress";
            this.lblMACAddress.Size = new System.Drawing.Size(155, 23);
            this.lblMACAddress.TabIndex = 8;
            this.lblMACAddress.Text = "MAC Address";
            this.lblMACAddress.Visible = false;
            // 
            // meIPAddress
            // 
            this.meIPAddress.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.UseSpecifiedMask;
            this.meIPAddress.InputMask = "999.999.999.999";
            this.meIPAddress.Location = new System.Drawing.Point(172, 35);
            this.meIPAddress.Name = "meIPAddress";
            this.meIPAddress.PromptChar = ' ';
            this.meIPAddress.Size = new System.Drawing.Size(203, 20);
            this.meIPAddress.TabIndex = 1;
            this.meIPAddress.Text = "ultraMaskedEdit1";
            // 
            // CentralStationForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(379, 170);
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.meIPAddress); 
            this.Controls.Add(this.txtAccountNumber);
            this.Controls.Add(this.lblAccountNumber);
            this.Controls.Add(this.txtMACAddress);
            this.Controls.Add(this.lblMACAddress); 
            this.Controls.Add(this.lblIpAddress);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.lblServerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow; 
            this.Name = "CentralStationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Central Station";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CentralStationForm_FormClosing);
            this.Shown += new System.EventHandler(this.CentralStationForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraLabel lblServerName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtServerName;
        private Infragistics.Win.Misc.UltraLabel lblIpAddress;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAccountNumber;
        private Infragistics.Win.Misc.UltraLabel lblAccountNumber; 
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtMACAddress;
        private Infragistics.Win.Misc.UltraLabel lblMACAddress; 
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit meIPAddress;
    }
}
