namespace caInstallHelper
{
    partial class FormInstall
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInstall));
            this.panelMain = new System.Windows.Forms.Panel();
            this.cmdChange = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.rboCa4kweb = new System.Windows.Forms.RadioButton();
            this.rboCa4k = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnInsall = new System.Windows.Forms.Button();
            this.lblValidPath = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.cmdChange);
            this.panelMain.Controls.Add(this.txtPath);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.rboCa4kweb);
            this.panelMain.Controls.Add(this.rboCa4k);
            this.panelMain.Controls.Add(this.pictureBox1);
            this.panelMain.Location = new System.Drawing.Point(5, 3);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(489, 104);
            this.panelMain.TabIndex = 0;
            this.panelMain.Visible = false;
            // 
            // cmdChange
            // 
            this.cmdChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdChange.Location = new System.Drawing.Point(388, 77);
            this.cmdChange.Name = "cmdChange";
            this.cmdChange.Size = new System.Drawing.Size(75, 23);
            this.cmdChange.TabIndex = 5;
            this.cmdChange.Text = "Change";
            this.cmdChange.UseVisualStyleBackColor = true;
            this.cmdChange.Click += new System.EventHandler(this.cmdChange_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(107, 79);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(280, 20);
            this.txtPath.TabIndex = 4;
            this.txtPath.Text = "C:\\Program Files (x86)\\CardAccess4K";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(84, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(332, 17);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "CardAccess4K V# Service Pack SP# updates";
            // 
            // rboCa4kweb
            // 
            this.rboCa4kweb.AutoSize = true;
            this.rboCa4kweb.ForeColor = System.Drawing.Color.White;
            this.rboCa4kweb.Location = new System.Drawing.Point(107, 55);
            this.rboCa4kweb.Name = "rboCa4kweb";
            this.rboCa4kweb.Size = new System.Drawing.Size(257, 17);
            this.rboCa4kweb.TabIndex = 1;
            this.rboCa4kweb.Text = "Install Service Pack SP# for CardAccess4K Web";
            this.rboCa4kweb.UseVisualStyleBackColor = true;
            this.rboCa4kweb.CheckedChanged += new System.EventHandler(this.rboCa4kweb_CheckedChanged);
            // 
            // rboCa4k
            // 
            this.rboCa4k.AutoSize = true;
            this.rboCa4k.Checked = true;
            this.rboCa4k.ForeColor = System.Drawing.Color.White;
            this.rboCa4k.Location = new System.Drawing.Point(107, 32);
            this.rboCa4k.Name = "rboCa4k";
            this.rboCa4k.Size = new System.Drawing.Size(231, 17);
            this.rboCa4k.TabIndex = 1;
            this.rboCa4k.TabStop = true;
            this.rboCa4k.Text = "Install Service Pack SP# for CardAccess4K";
            this.rboCa4k.UseVisualStyleBackColor = true;
            this.rboCa4k.CheckedChanged += new System.EventHandler(this.rboCa4k_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = global::caInstallHelper.Properties.Resources.SetupImg;
            this.pictureBox1.Location = new System.Drawing.Point(27, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(49, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnInsall
            // 
            this.btnInsall.Enabled = false;
            this.btnInsall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInsall.Location = new System.Drawing.Point(198, 108);
            this.btnInsall.Name = "btnInsall";
            this.btnInsall.Size = new System.Drawing.Size(92, 23);
            this.btnInsall.TabIndex = 3;
            this.btnInsall.Text = "Start Install";
            this.btnInsall.UseVisualStyleBackColor = true;
            this.btnInsall.Click += new System.EventHandler(this.btnInsall_Click);
            // 
            // lblValidPath
            // 
            this.lblValidPath.BackColor = System.Drawing.Color.White;
            this.lblValidPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblValidPath.ForeColor = System.Drawing.Color.Green;
            this.lblValidPath.Location = new System.Drawing.Point(2, 134);
            this.lblValidPath.Name = "lblValidPath";
            this.lblValidPath.Size = new System.Drawing.Size(492, 45);
            this.lblValidPath.TabIndex = 4;
            this.lblValidPath.Text = " * Valid Installed path";
            // 
            // FormInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.ClientSize = new System.Drawing.Size(496, 183);
            this.Controls.Add(this.lblValidPath);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.btnInsall);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormInstall";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CardAccess Install Helper";
            this.Load += new System.EventHandler(this.FormInstall_Load);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnInsall;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.RadioButton rboCa4kweb;
        private System.Windows.Forms.RadioButton rboCa4k;
        private System.Windows.Forms.Button cmdChange;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label lblValidPath;
    }
}
