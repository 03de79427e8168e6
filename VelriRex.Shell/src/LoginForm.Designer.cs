namespace VelriRex.Shell
{
    partial class LoginForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.labelVersion = new System.Windows.Forms.Label();
            this.checkBoxRememberUser = new System.Windows.Forms.CheckBox();
            this.btnChangePassword = new Infragistics.Win.Misc.UltraButton();
            this.lblLoading = new Infragistics.Win.Misc.UltraLabel();
            this.btnShutdown = new Infragistics.Win.Misc.UltraButton();
            this.btnLogin = new Infragistics.Win.Misc.UltraButton();
            this.tePassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teUserName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPassword = new Infragistics.Win.Misc.UltraLabel();
            this.lblUserName = new Infragistics.Win.Misc.UltraLabel();
            this.pbDealerLogo = new System.Windows.Forms.PictureBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDealerLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMain.BackgroundImage")));
            this.pnlMain.Controls.Add(this.labelVersion);
            this.pnlMain.Controls.Add(this.checkBoxRememberUser);
            this.pnlMain.Controls.Add(this.btnChangePassword);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.btnShutdown);
            this.pnlMain.Controls.Add(this.btnLogin);
            this.pnlMain.Controls.Add(this.tePassword);
            this.pnlMain.Controls.Add(this.teUserName);
            this.pnlMain.Controls.Add(this.lblPassword);
            this.pnlMain.Controls.Add(this.lblUserName);
            this.pnlMain.Controls.Add(this.pbDealerLogo);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(716, 396);
            this.pnlMain.TabIndex = 1;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.ForeColor = System.Drawing.Color.Gray;
            this.labelVersion.Location = new System.Drawing.Point(611, 304);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(23, 13);
            this.labelVersion.TabIndex = 27;
            this.labelVersion.Text = "V : ";
            // 
            // checkBoxRememberUser
            // 
            this.checkBoxRememberUser.AutoSize = true;
            this.checkBoxRememberUser.Location = new System.Drawing.Point(534, 216);
            this.checkBoxRememberUser.Name = "checkBoxRememberUser";
            this.checkBoxRememberUser.Size = new System.Drawing.Size(100, 17);
            this.checkBoxRememberUser.TabIndex = 17;
            this.checkBoxRememberUser.Text = "Remember user";
            this.checkBoxRememberUser.UseVisualStyleBackColor = true;
            // 
            // btnChangePassword
            // 
            this.btnChangePassword.Enabled = false;
            this.btnChangePassword.Location = new System.Drawing.Point(384, 253);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Size = new System.Drawing.Size(134, 23);
            this.btnChangePassword.TabIndex = 21;
            this.btnChangePassword.Text = "Change Password";
            this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
            // 
            // lblLoading
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.lblLoading.Appearance = appearance1;
            this.lblLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblLoading.Location = new System.Drawing.Point(12, 303);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(670, 23);
            this.lblLoading.TabIndex = 20;
            this.lblLoading.Text = "Please log in...";
            // 
            // btnShutdown
            // 
            this.btnShutdown.Location = new System.Drawing.Point(605, 253);
            this.btnShutdown.Name = "btnShutdown";
            this.btnShutdown.Size = new System.Drawing.Size(75, 23);
            this.btnShutdown.TabIndex = 19;
            this.btnShutdown.Text = "Exit";
            this.btnShutdown.Click += new System.EventHandler(this.btnShutdown_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Enabled = false;
            this.btnLogin.Location = new System.Drawing.Point(524, 253);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 18;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // tePassword
            // 
            this.tePassword.Location = new System.Drawing.Point(534, 188);
            this.tePassword.Name = "tePassword";
            this.tePassword.PasswordChar = '*';
            this.tePassword.Size = new System.Drawing.Size(146, 21);
            this.tePassword.TabIndex = 16;
            this.tePassword.TextChanged += new System.EventHandler(this.tePassword_TextChanged);
            this.tePassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tePassword_KeyUp);
            // 
            // teUserName
            // 
            this.teUserName.Location = new System.Drawing.Point(534, 153);
            this.teUserName.Name = "teUserName";
            this.teUserName.Size = new System.Drawing.Size(146, 21);
            this.teUserName.TabIndex = 14;
            this.teUserName.TextChanged += new System.EventHandler(this.teUserName_TextChanged);
            this.teUserName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.teUserName_KeyUp);
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.TextHAlignAsString = "Right";
            this.lblPassword.Appearance = appearance2;
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(384, 191);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(144, 14);
            this.lblPassword.TabIndex = 26;
            this.lblPassword.Text = "Password:";
            // 
            // lblUserName
            // 
            this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.TextHAlignAsString = "Right";
            this.lblUserName.Appearance = appearance3;
            this.lblUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.Location = new System.Drawing.Point(384, 156);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(144, 14);
            this.lblUserName.TabIndex = 25;
            this.lblUserName.Text = "User Name:";
            // 
            // pbDealerLogo
            // 
            this.pbDealerLogo.Location = new System.Drawing.Point(29, 216);
            this.pbDealerLogo.Name = "pbDealerLogo";
            this.pbDealerLogo.Size = new System.Drawing.Size(276, 71);
            this.pbDealerLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbDealerLogo.TabIndex = 5;
            this.pbDealerLogo.TabStop = false;
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 396);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CardAccess 4K";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LoginForm_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDealerLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.PictureBox pbDealerLogo;
        private Infragistics.Win.Misc.UltraLabel lblLoading;
        private Infragistics.Win.Misc.UltraButton btnShutdown;
        private Infragistics.Win.Misc.UltraButton btnLogin;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tePassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teUserName;
        private Infragistics.Win.Misc.UltraLabel lblPassword;
        private Infragistics.Win.Misc.UltraLabel lblUserName;
        private Infragistics.Win.Misc.UltraButton btnChangePassword;
        private System.Windows.Forms.CheckBox checkBoxRememberUser;
        private System.Windows.Forms.Label labelVersion;
    }
}
