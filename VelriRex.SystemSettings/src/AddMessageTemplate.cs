/*
 * Dialog that gathers a message template's subject, body, three delivery flags (SNPP, email, SMS)
 * and an include-mode index, and copies them into a DataTable the caller supplies. The caller
 * builds it with isAdd, which only picks the title. For an edit it fills the fields from a row
 * with DoShowMessageTemplate, then shows the form. After DialogResult.OK it calls
 * DoAddMessageTemplate to append a row or DoEditMessageTemplate to overwrite one. The form's own
 * events only check input and close; they never touch the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Languages;

namespace VelriRex.SystemSettings
{
    public class AddMessageTemplate : Form
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraGroupBox rglocalgeneral;
        protected Infragistics.Win.UltraWinEditors.UltraTextEditor txtBody;
        protected Infragistics.Win.UltraWinEditors.UltraTextEditor txtSubject;
        private Infragistics.Win.Misc.UltraLabel lblSubject;
        private Infragistics.Win.Misc.UltraLabel lblBody;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllowEmail;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllowSNPP;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllowSMS;
        private ComboBox cboIncludeToMsg;
        private Label labelInclude;


        /// <summary>
        /// Every caption set in the designer is replaced here with localized text, so the designer
        /// strings only show if this code is skipped.
        /// </summary>
        public AddMessageTemplate(bool isAdd = true)
        {
            InitializeComponent();

            if (isAdd)
            {
                Text = LanguageLoader.GetText("SystemSettings_AddMessageTemplete_Title");
            }
            else
            {
                Text = LanguageLoader.GetText("SystemSettings_EditMessageTemplete_Title");
            }

            MaximizeBox = false;
            MinimizeBox = false;

            rglocalgeneral.Text = LanguageLoader.GetText("SystemSettings_Subject_Email_message");
            lblSubject.Text = LanguageLoader.GetText("SystemSettings_MessageSubject");
            lblBody.Text = LanguageLoader.GetText("SystemSettings_MessageBody");
            chkAllowSMS.Text = LanguageLoader.GetText("SystemSettings_AllowSMS");
            chkAllowSNPP.Text = LanguageLoader.GetText("SystemSettings_SNPP_Devices");
            chkAllowEmail.Text = LanguageLoader.GetText("SystemSettings_Email_message");

            btnOk.Text = LanguageLoader.GetText("String_Ok");
            btnCancel.Text = LanguageLoader.GetText("String_Toolbar_Cancel");

            ActiveControl = txtSubject;

            // The designer already added three English items, so clearing first keeps exactly
            // three entries. Their positions 0 to 2 are the values stored in the "include" column,
            // and index 0 (none) is the default.
            cboIncludeToMsg.Items.Clear();
            cboIncludeToMsg.Items.Add(LanguageLoader.GetText("List_None"));
            cboIncludeToMsg.Items.Add(LanguageLoader.GetText("String_Message_Template_Inlist_PlainText"));
            cboIncludeToMsg.Items.Add(LanguageLoader.GetText("String_Message_Template_Inlist_Html"));
            cboIncludeToMsg.SelectedIndex = 0;
            labelInclude.Text = LanguageLoader.GetText("String_IncludeToMessageBody");
        }

        /// <summary>
        /// The table must have all seven columns named below, or the DataRow indexer throws. maxID
        /// is advanced through ref so the caller's counter moves too: with maxID 7 the new row gets
        /// templateID 8 and the caller's variable becomes 8. The return value is the new row's
        /// position, which is the last index because Rows.Add appends.
        /// </summary>
        public int DoAddMessageTemplate(DataTable dt, ref int maxID)
        {
            maxID = maxID + 1;
            DataRow dr = dt.NewRow();
            dr["templateID"] = maxID;
            // Only the subject is trimmed; the body is stored exactly as typed, keeping leading
            // spaces and line breaks.
            dr["subject"] = txtSubject.Text.Trim();
            dr["body"] = txtBody.Text;
            dr["allowSNPP"] = chkAllowSNPP.Checked;
            dr["allowEmail"] = chkAllowEmail.Checked;
            dr["allowSMS"] = chkAllowSMS.Checked;
            // The combo index is stored rather than its text, so the saved value does not change
            // with the display language.
            dr["include"] = cboIncludeToMsg.SelectedIndex;
            dt.Rows.Add(dr);
            return dt.Rows.IndexOf(dr);
        }

        /// <summary>
        /// Loads a row into the controls, the reverse of the two writers. Each flag column must
        /// convert to a boolean.
        /// </summary>
        public void DoShowMessageTemplate(DataRow dr)
        {
            txtSubject.Text = dr["subject"].ToString();
            txtBody.Text = dr["body"].ToString();
            chkAllowSNPP.Checked = Convert.ToBoolean(dr["allowSNPP"]);
            chkAllowEmail.Checked = Convert.ToBoolean(dr["allowEmail"]);
            chkAllowSMS.Checked = Convert.ToBoolean(dr["allowSMS"]);
            // Going through ToString lets "include" be stored as an int or a numeric string. A
            // value outside 0 to 2 makes the SelectedIndex setter throw.
            cboIncludeToMsg.SelectedIndex = Convert.ToInt32(dr["include"].ToString());
        }

        /// <summary>
        /// Overwrites the row at selIndex in place and leaves its templateID unchanged. selIndex is
        /// returned as given.
        /// </summary>
        public int DoEditMessageTemplate(ref DataTable dt, int selIndex)
        {
            DataRow dr = dt.Rows[selIndex];
            dr["subject"] = txtSubject.Text.Trim();
            dr["body"] = txtBody.Text;
            dr["allowSNPP"] = chkAllowSNPP.Checked;
            dr["allowEmail"] = chkAllowEmail.Checked;
            dr["allowSMS"] = chkAllowSMS.Checked;
            dr["include"] = cboIncludeToMsg.SelectedIndex;
            return selIndex;
        }

        /// <summary>
        /// Blank checks use trimmed text, so whitespace-only input is rejected. Focus moves to the
        /// failing field and the dialog stays open with no DialogResult set.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSubject.Text.Trim()))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("SystemSettings_MessageSubject") + " " + LanguageLoader.GetText("String_CannotBeBlank"));
                ActiveControl = txtSubject;
                return;
            }

            if (string.IsNullOrEmpty(txtBody.Text.Trim()))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("SystemSettings_MessageBody") + " " + LanguageLoader.GetText("String_CannotBeBlank"));
                ActiveControl = txtBody;
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }



        private void AddMessageTemplate_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Returns the same name in both add and edit mode.
        /// </summary>
        public string SecurityScreenName
        {
            get
            {
                return "Add Message Template";
            }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components. It is disposed only on an explicit
            // Dispose, not from the finalizer path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.rglocalgeneral = new Infragistics.Win.Misc.UltraGroupBox();
            this.labelInclude = new System.Windows.Forms.Label();
            this.cboIncludeToMsg = new System.Windows.Forms.ComboBox();
            this.chkAllowSMS = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAllowEmail = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAllowSNPP = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtBody = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtSubject = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSubject = new Infragistics.Win.Misc.UltraLabel();
            this.lblBody = new Infragistics.Win.Misc.UltraLabel();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.rglocalgeneral)).BeginInit();
            this.rglocalgeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowSMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowSNPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject)).BeginInit();
            this.SuspendLayout();
            // btnCancel
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(436, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            // rglocalgeneral
            this.rglocalgeneral.Controls.Add(this.cboIncludeToMsg);
            this.rglocalgeneral.Controls.Add(this.labelInclude);
            this.rglocalgeneral.Controls.Add(this.chkAllowSMS);
            this.rglocalgeneral.Controls.Add(this.chkAllowEmail);
            this.rglocalgeneral.Controls.Add(this.chkAllowSNPP);
            this.rglocalgeneral.Controls.Add(this.txtBody);
            this.rglocalgeneral.Controls.Add(this.txtSubject);
            this.rglocalgeneral.Controls.Add(this.lblSubject);
            this.rglocalgeneral.Controls.Add(this.lblBody);
            this.rglocalgeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.rglocalgeneral.Location = new System.Drawing.Point(8, 8);
            this.rglocalgeneral.Name = "rglocalgeneral";
            this.rglocalgeneral.Size = new System.Drawing.Size(497, 350);
            this.rglocalgeneral.TabIndex = 63;
            this.rglocalgeneral.Text = "Subject is only sent for Email message";
            // labelInclude
            this.labelInclude.AutoSize = true;
            this.labelInclude.Location = new System.Drawing.Point(242, 271);
            this.labelInclude.Name = "labelInclude";
            this.labelInclude.Size = new System.Drawing.Size(126, 13);
            this.labelInclude.TabIndex = 41;
            this.labelInclude.Text = "Include to Message body";
            // cboIncludeToMsg
            this.cboIncludeToMsg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIncludeToMsg.FormattingEnabled = true;
            this.cboIncludeToMsg.Items.AddRange(new object[] {
            "None",
            "In List -Text",
            "In List - Html"});
            this.cboIncludeToMsg.Location = new System.Drawing.Point(245, 291);
            this.cboIncludeToMsg.Name = "cboIncludeToMsg";
            this.cboIncludeToMsg.Size = new System.Drawing.Size(156, 21);
            this.cboIncludeToMsg.TabIndex = 42;
            // chkAllowSMS
            this.chkAllowSMS.BackColor = System.Drawing.Color.Transparent;
            this.chkAllowSMS.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAllowSMS.Location = new System.Drawing.Point(6, 317);
            this.chkAllowSMS.Name = "chkAllowSMS";
            this.chkAllowSMS.Size = new System.Drawing.Size(220, 27);
            this.chkAllowSMS.TabIndex = 39;
            this.chkAllowSMS.Text = "Can be sent as an  SMS message";
            // chkAllowEmail
            this.chkAllowEmail.BackColor = System.Drawing.Color.Transparent;
            this.chkAllowEmail.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAllowEmail.Location = new System.Drawing.Point(6, 291);
            this.chkAllowEmail.Name = "chkAllowEmail";
            this.chkAllowEmail.Size = new System.Drawing.Size(220, 27);
            this.chkAllowEmail.TabIndex = 4;
            this.chkAllowEmail.Text = "Can be sent as an  Email message";
            // chkAllowSNPP
            this.chkAllowSNPP.BackColor = System.Drawing.Color.Transparent;
            this.chkAllowSNPP.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkAllowSNPP.Location = new System.Drawing.Point(6, 265);
            this.chkAllowSNPP.Name = "chkAllowSNPP";
            this.chkAllowSNPP.Size = new System.Drawing.Size(199, 27);
            this.chkAllowSNPP.TabIndex = 3;
            this.chkAllowSNPP.Text = "Can  be sent to SNPP Devices";
            // txtBody
            this.txtBody.AcceptsReturn = true;
            this.txtBody.AcceptsTab = true;
            this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBody.Location = new System.Drawing.Point(6, 70);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.Size = new System.Drawing.Size(485, 191);
            this.txtBody.TabIndex = 2;
            // txtSubject
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(6, 35);
            this.txtSubject.MaxLength = 50;
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(485, 21);
            this.txtSubject.TabIndex = 1;
            // lblSubject
            this.lblSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.TextVAlignAsString = "Middle";
            this.lblSubject.Appearance = appearance1;
            this.lblSubject.Location = new System.Drawing.Point(6, 21);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(485, 14);
            this.lblSubject.TabIndex = 36;
            this.lblSubject.Text = "Message Subject";
            // lblBody
            this.lblBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextVAlignAsString = "Middle";
            this.lblBody.Appearance = appearance2;
            this.lblBody.Location = new System.Drawing.Point(6, 56);
            this.lblBody.Name = "lblBody";
            this.lblBody.Size = new System.Drawing.Size(485, 14);
            this.lblBody.TabIndex = 38;
            this.lblBody.Text = "Message Body";
            // btnOk
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(361, 364);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(69, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // AddMessageTemplate
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 396);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rglocalgeneral);
            this.Controls.Add(this.btnOk);
            this.Name = "AddMessageTemplate";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddMessageTemplate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddMessageTemplate_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.rglocalgeneral)).EndInit();
            this.rglocalgeneral.ResumeLayout(false);
            this.rglocalgeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowSMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowSNPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
