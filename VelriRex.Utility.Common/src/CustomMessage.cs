/*
 * Shows a fixed-size, screen-centred form with one centred label. The caption and text are copied
 * from Title and Message1 when the form loads, so they must be set before it is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelriRex.Utility.Common
{
    public class CustomMessage : Form
    {
        private Label lblMessage;

        public string Message1 { get; set; }
        public string Title { get; set; } = "Message Box";

        private System.ComponentModel.IContainer components = null;

        public CustomMessage()
        {
            InitializeComponent();
        }

        public CustomMessage(string message, string title) : this()
        {
            this.Message1 = message;
            this.Title = title;
        }

        private void CustomMessage_Load(object sender, EventArgs e)
        {
            this.Text = Title;
            // Hiding the control box removes the caption's close button, so code outside this form
            // has to close it.
            this.ControlBox = false;
            lblMessage.Text = Message1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(32, 22);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(293, 14);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CustomMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 64);
            this.Controls.Add(this.lblMessage);
            this.Name = "CustomMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CustomMessage";
            this.Load += new System.EventHandler(this.CustomMessage_Load);
            this.ResumeLayout(false);

        }
    }
}
