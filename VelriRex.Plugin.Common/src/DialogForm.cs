/*
 * Builds a base dialog with a search strip docked at the top, a content panel filling the middle,
 * and a bottom bar holding a note label and the OK and Cancel buttons. Subclasses reach these
 * controls through the protected fields, and callers through the public properties.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace VelriRex.Plugin.Common
{
    /// <summary>
    /// Base plug-in dialog. OK and Cancel carry DialogResult values, so a modal ShowDialog closes
    /// with that result without any click handler.
    /// </summary>
    public class DialogForm : Form
    {
        private Panel internalPnlBottom;
        private ImageList internalImlButtons;
        private IContainer components;
        /// <summary>
        /// Placed in the bottom bar beside the buttons, not in the top panel that holds lblSearch
        /// and txtSearch.
        /// </summary>
        protected Label lblNote;
        protected UltraLabel lblSearch;
        protected UltraTextEditor txtSearch;
        protected Panel internalPnlMain;
        protected UltraButton internalUbCancel;
        protected UltraButton internalUbOk;
        protected Panel internalPnlNote;

        /// <summary>
        /// These setters only swap the field; the control already placed on the form stays there.
        /// </summary>
        public Panel pnlBottom
        {
            get { return internalPnlBottom; }
            set { internalPnlBottom = value; }
        }

        public Panel pnlMain
        {
            get { return internalPnlMain; }
            set { internalPnlMain = value; }
        }

        public UltraButton ubCancel
        {
            get { return internalUbCancel; }
            set { internalUbCancel = value; }
        }

        public UltraButton ubOk
        {
            get { return internalUbOk; }
            set { internalUbOk = value; }
        }

        public ImageList imlButtons
        {
            get { return internalImlButtons; }
            set { internalImlButtons = value; }
        }
        public DialogForm()
        {
            // The base constructor runs before a subclass constructor body, so subclasses see
            // these controls already built and placed.
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            // Only the image list is registered in components; the other controls are disposed
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Bottom is added to Controls last, so it docks first; main's height is 402 - 35 (top) -
        /// 33 (bottom) = 334.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.internalPnlBottom = new System.Windows.Forms.Panel();
            this.internalUbCancel = new Infragistics.Win.Misc.UltraButton();
            this.internalUbOk = new Infragistics.Win.Misc.UltraButton();
            this.internalImlButtons = new System.Windows.Forms.ImageList(this.components);
            this.internalPnlMain = new System.Windows.Forms.Panel();
            this.internalPnlNote = new System.Windows.Forms.Panel();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtSearch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSearch = new Infragistics.Win.Misc.UltraLabel();
            this.internalPnlBottom.SuspendLayout();
            this.internalPnlNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // internalPnlBottom
            // 
            this.internalPnlBottom.Controls.Add(this.lblNote);
            this.internalPnlBottom.Controls.Add(this.internalUbCancel);
            this.internalPnlBottom.Controls.Add(this.internalUbOk);
            this.internalPnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.internalPnlBottom.Location = new System.Drawing.Point(0, 369);
            this.internalPnlBottom.Name = "internalPnlBottom";
            this.internalPnlBottom.Size = new System.Drawing.Size(716, 33);
            this.internalPnlBottom.TabIndex = 0;
            // 
            // internalUbCancel
            // 
            this.internalUbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.internalUbCancel.Location = new System.Drawing.Point(638, 6);
            this.internalUbCancel.Name = "internalUbCancel";
            this.internalUbCancel.Size = new System.Drawing.Size(75, 23);
            this.internalUbCancel.TabIndex = 1;
            this.internalUbCancel.Text = "&Cancel";
            // 
            // internalUbOk
            // 
            this.internalUbOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.internalUbOk.ImageList = this.internalImlButtons;
            this.internalUbOk.Location = new System.Drawing.Point(557, 6);
            this.internalUbOk.Name = "internalUbOk";
            this.internalUbOk.Size = new System.Drawing.Size(75, 23);
            this.internalUbOk.TabIndex = 0;
            this.internalUbOk.Text = "&Ok";
            // 
            // internalImlButtons
            // 
            this.internalImlButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.internalImlButtons.ImageSize = new System.Drawing.Size(16, 16);
            this.internalImlButtons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // internalPnlMain
            // 
            this.internalPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.internalPnlMain.Location = new System.Drawing.Point(0, 35);
            this.internalPnlMain.Name = "internalPnlMain";
            this.internalPnlMain.Size = new System.Drawing.Size(716, 334);
            this.internalPnlMain.TabIndex = 1;
            // 
            // internalPnlNote
            // 
            this.internalPnlNote.Controls.Add(this.lblSearch);
            this.internalPnlNote.Controls.Add(this.txtSearch);
            this.internalPnlNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.internalPnlNote.Location = new System.Drawing.Point(0, 0);
            this.internalPnlNote.Name = "internalPnlNote";
            this.internalPnlNote.Size = new System.Drawing.Size(716, 35);
            this.internalPnlNote.TabIndex = 2;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.Location = new System.Drawing.Point(10, 11);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(266, 13);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "Press Ctrl Key + Click to select multiple items.";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(111, 7);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(350, 21);
            this.txtSearch.TabIndex = 0;
            // 
            // lblSearch
            // 
            this.lblSearch.Location = new System.Drawing.Point(13, 11);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSearch.Size = new System.Drawing.Size(92, 17);
            this.lblSearch.TabIndex = 1;
            this.lblSearch.Text = "Search";
            // 
            // DialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 402);
            this.Controls.Add(this.internalPnlMain);
            this.Controls.Add(this.internalPnlNote);
            this.Controls.Add(this.internalPnlBottom);
            this.Name = "DialogForm";
            this.Text = "DialogForm";
            this.internalPnlBottom.ResumeLayout(false);
            this.internalPnlBottom.PerformLayout();
            this.internalPnlNote.ResumeLayout(false);
            this.internalPnlNote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
