namespace VelriRex.Personnel
{
    partial class ReaderLookupForm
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnUploadFile = new System.Windows.Forms.Button();
            this.panelBtm = new System.Windows.Forms.Panel();
            this.btnSendSMS = new System.Windows.Forms.Button();
            this.btnSendEmail = new System.Windows.Forms.Button();
            this.btnShowQrCode = new System.Windows.Forms.Button();
            this.chkListBox = new System.Windows.Forms.CheckedListBox();
            this.panelRight = new System.Windows.Forms.Panel();
            this.txtData = new System.Windows.Forms.TextBox();
            this.lblShowData = new System.Windows.Forms.LinkLabel();
            this.picBadgeQR = new System.Windows.Forms.PictureBox();
            this.bsReaderlSelect = new System.Windows.Forms.BindingSource(this.components);
            this.chkSelectAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblCloudPin = new Infragistics.Win.Misc.UltraLabel();
            this.txtCloudPin = new Infragistics.Win.Misc.UltraLabel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelPin = new System.Windows.Forms.Panel();
            this.panelBtm.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBadgeQR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReaderlSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectAll)).BeginInit();
            this.panelLeft.SuspendLayout();
            this.panelPin.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(655, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(574, 5);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 50;
            this.btnOk.Text = "Ok";
            // 
            // btnUploadFile
            // 
            this.btnUploadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadFile.Location = new System.Drawing.Point(458, 5);
            this.btnUploadFile.Name = "btnUploadFile";
            this.btnUploadFile.Size = new System.Drawing.Size(110, 23);
            this.btnUploadFile.TabIndex = 52;
            this.btnUploadFile.Text = "Upload File";
            this.btnUploadFile.UseVisualStyleBackColor = true;
            this.btnUploadFile.Click += new System.EventHandler(this.btnUploadFile_Click);
            // 
            // panelBtm
            // 
            this.panelBtm.Controls.Add(this.btnSendSMS);
            this.panelBtm.Controls.Add(this.btnCancel);
            this.panelBtm.Controls.Add(this.btnSendEmail);
            this.panelBtm.Controls.Add(this.btnShowQrCode);
            this.panelBtm.Controls.Add(this.btnUploadFile);
            this.panelBtm.Controls.Add(this.btnOk);
            this.panelBtm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBtm.Location = new System.Drawing.Point(0, 407);
            this.panelBtm.Name = "panelBtm";
            this.panelBtm.Size = new System.Drawing.Size(745, 31);
            this.panelBtm.TabIndex = 53;
            // 
            // btnSendSMS
            // 
            this.btnSendSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendSMS.Location = new System.Drawing.Point(100, 5);
            this.btnSendSMS.Name = "btnSendSMS";
            this.btnSendSMS.Size = new System.Drawing.Size(114, 23);
            this.btnSendSMS.TabIndex = 53;
            this.btnSendSMS.Text = "Send SMS";
            this.btnSendSMS.UseVisualStyleBackColor = true;
            this.btnSendSMS.Click += new System.EventHandler(this.btnSendSMS_Click);
            // 
            // btnSendEmail
            // 
            this.btnSendEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendEmail.Location = new System.Drawing.Point(340, 5);
            this.btnSendEmail.Name = "btnSendEmail";
            this.btnSendEmail.Size = new System.Drawing.Size(112, 23);
            this.btnSendEmail.TabIndex = 52;
            this.btnSendEmail.Text = "Send Email";
            this.btnSendEmail.UseVisualStyleBackColor = true;
            this.btnSendEmail.Click += new System.EventHandler(this.btnSendEmail_Click);
            // 
            // btnShowQrCode
            // 
            this.btnShowQrCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowQrCode.Location = new System.Drawing.Point(220, 5);
            this.btnShowQrCode.Name = "btnShowQrCode";
            this.btnShowQrCode.Size = new System.Drawing.Size(114, 23);
            this.btnShowQrCode.TabIndex = 52;
            this.btnShowQrCode.Text = "Show QR Code";
            this.btnShowQrCode.UseVisualStyleBackColor = true;
            this.btnShowQrCode.Click += new System.EventHandler(this.btnShowQrCode_Click);
            // 
            // chkListBox
            // 
            this.chkListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkListBox.FormattingEnabled = true;
            this.chkListBox.HorizontalScrollbar = true;
            this.chkListBox.Location = new System.Drawing.Point(0, 20);
            this.chkListBox.Name = "chkListBox";
            this.chkListBox.Size = new System.Drawing.Size(349, 356);
            this.chkListBox.TabIndex = 54;
            this.chkListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListBox_ItemCheck);
            this.chkListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkListBox_MouseUp);
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.txtData);
            this.panelRight.Controls.Add(this.lblShowData);
            this.panelRight.Controls.Add(this.picBadgeQR);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(349, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(396, 407);
            this.panelRight.TabIndex = 55;
            this.panelRight.Resize += new System.EventHandler(this.panelRight_Resize);
            // 
            // txtData
            // 
            this.txtData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtData.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtData.Location = new System.Drawing.Point(0, 297);
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtData.Size = new System.Drawing.Size(396, 110);
            this.txtData.TabIndex = 56;
            this.txtData.Visible = false;
            // 
            // lblShowData
            // 
            this.lblShowData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShowData.AutoSize = true;
            this.lblShowData.Location = new System.Drawing.Point(377, 3);
            this.lblShowData.Name = "lblShowData";
            this.lblShowData.Size = new System.Drawing.Size(16, 13);
            this.lblShowData.TabIndex = 55;
            this.lblShowData.TabStop = true;
            this.lblShowData.Text = "...";
            this.lblShowData.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblShowData_LinkClicked);
            // 
            // picBadgeQR
            // 
            this.picBadgeQR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.picBadgeQR.BackColor = System.Drawing.Color.White;
            this.picBadgeQR.Location = new System.Drawing.Point(17, 23);
            this.picBadgeQR.Name = "picBadgeQR";
            this.picBadgeQR.Size = new System.Drawing.Size(360, 360);
            this.picBadgeQR.TabIndex = 54;
            this.picBadgeQR.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelectAll.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkSelectAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkSelectAll.Location = new System.Drawing.Point(0, 0);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(349, 20);
            this.chkSelectAll.TabIndex = 56;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // lblCloudPin
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.lblCloudPin.Appearance = appearance1;
            this.lblCloudPin.AutoSize = true;
            this.lblCloudPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloudPin.Location = new System.Drawing.Point(3, 3);
            this.lblCloudPin.Name = "lblCloudPin";
            this.lblCloudPin.Size = new System.Drawing.Size(90, 24);
            this.lblCloudPin.TabIndex = 57;
            this.lblCloudPin.Text = "Cloud Pin";
            // 
            // txtCloudPin
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.ForeColor = System.Drawing.Color.Red;
            this.txtCloudPin.Appearance = appearance2;
            this.txtCloudPin.AutoSize = true;
            this.txtCloudPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCloudPin.Location = new System.Drawing.Point(99, 3);
            this.txtCloudPin.Name = "txtCloudPin";
            this.txtCloudPin.Size = new System.Drawing.Size(49, 24);
            this.txtCloudPin.TabIndex = 58;
            this.txtCloudPin.Tag = "";
            this.txtCloudPin.Text = "0000";
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.chkListBox);
            this.panelLeft.Controls.Add(this.panelPin);
            this.panelLeft.Controls.Add(this.chkSelectAll);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(349, 407);
            this.panelLeft.TabIndex = 59;
            // 
            // panelPin
            // 
            this.panelPin.Controls.Add(this.lblCloudPin);
            this.panelPin.Controls.Add(this.txtCloudPin);
            this.panelPin.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPin.Location = new System.Drawing.Point(0, 376);
            this.panelPin.Name = "panelPin";
            this.panelPin.Size = new System.Drawing.Size(349, 31);
            this.panelPin.TabIndex = 59;
            // 
            // ReaderLookupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 438);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelBtm);
            this.Name = "ReaderLookupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reader Lookup";
            this.panelBtm.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBadgeQR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReaderlSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectAll)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelPin.ResumeLayout(false);
            this.panelPin.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bsReaderlSelect;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private System.Windows.Forms.Button btnUploadFile;
        private System.Windows.Forms.Panel panelBtm;
        private System.Windows.Forms.CheckedListBox chkListBox;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.PictureBox picBadgeQR;
        private System.Windows.Forms.Button btnSendEmail;
        private System.Windows.Forms.Button btnShowQrCode;
        private System.Windows.Forms.Button btnSendSMS;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSelectAll;
        private Infragistics.Win.Misc.UltraLabel lblCloudPin;
        private Infragistics.Win.Misc.UltraLabel txtCloudPin;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.LinkLabel lblShowData;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Panel panelPin;
    }
}
