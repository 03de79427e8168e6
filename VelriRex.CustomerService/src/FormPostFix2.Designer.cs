namespace VelriRex.CustomerService
{
    partial class FormPostFix2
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
            this.buttonPostFix = new System.Windows.Forms.Button();
            this.lstBox = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelArcEvents = new System.Windows.Forms.Panel();
            this.txtdatabaseName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelArcEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPostFix
            // 
            this.buttonPostFix.Location = new System.Drawing.Point(2, 26);
            this.buttonPostFix.Name = "buttonPostFix";
            this.buttonPostFix.Size = new System.Drawing.Size(170, 23);
            this.buttonPostFix.TabIndex = 7;
            this.buttonPostFix.Text = "Dynamic Mapping Re-Migration";
            this.buttonPostFix.UseVisualStyleBackColor = true;
            this.buttonPostFix.Click += new System.EventHandler(this.buttonPostFix_Click);
            // 
            // lstBox
            // 
            this.lstBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBox.BackColor = System.Drawing.SystemColors.Control;
            this.lstBox.FormattingEnabled = true;
            this.lstBox.Location = new System.Drawing.Point(178, 0);
            this.lstBox.Name = "lstBox";
            this.lstBox.Size = new System.Drawing.Size(413, 251);
            this.lstBox.TabIndex = 8;
            this.lstBox.DoubleClick += new System.EventHandler(this.lstBox_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(13, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Post Release Fixes for 1.1.16";
            this.label1.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
            // 
            // panelArcEvents
            // 
            this.panelArcEvents.Controls.Add(this.txtdatabaseName);
            this.panelArcEvents.Controls.Add(this.label2);
            this.panelArcEvents.Location = new System.Drawing.Point(181, 273);
            this.panelArcEvents.Name = "panelArcEvents";
            this.panelArcEvents.Size = new System.Drawing.Size(403, 41);
            this.panelArcEvents.TabIndex = 10;
            // 
            // txtdatabaseName
            // 
            this.txtdatabaseName.Location = new System.Drawing.Point(144, 13);
            this.txtdatabaseName.Name = "txtdatabaseName";
            this.txtdatabaseName.Size = new System.Drawing.Size(240, 20);
            this.txtdatabaseName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Enter CA3000 Database";
            // 
            // FormPostFix2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 323);
            this.Controls.Add(this.panelArcEvents);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstBox);
            this.Controls.Add(this.buttonPostFix);
            this.MaximizeBox = false;
            this.Name = "FormPostFix2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Post Release Fixes";
            this.panelArcEvents.ResumeLayout(false);
            this.panelArcEvents.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonPostFix;
        private System.Windows.Forms.ListBox lstBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelArcEvents;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtdatabaseName;
    }
}
