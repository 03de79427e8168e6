/*
 * Shows a modal dialog that checks the operator's current password against a stored hash and
 * validates a new password before accepting it. The constructor localizes the captions, keeps the
 * hash and, when strong passwords are on, caps the input lengths. The Ok handler runs the checks
 * in a fixed order and stops at the first failure. A Retry keeps the dialog open, and a Cancel
 * closes it with DialogResult.Cancel. Only when every check passes does it close with
 * DialogResult.OK, after which NewPassword returns the accepted text.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Telratix.Common;
using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.Shell
{
	public class PasswordChangeForm : Form
	{
		private System.ComponentModel.IContainer components;
        private UltraLabel lblCurrentPassword;
        private UltraLabel lblNewPassword;
        private UltraLabel lblConfirmPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teCurrentPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teNewPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teConfirmPassword;
        private UltraButton btnOk;
        private UltraButton btnCancel;

        /// <summary>
        /// Hash compared with the hash of the typed current password; when null or empty the
        /// current-password check is skipped entirely.
        /// </summary>
        private string _currentPasswordHash = string.Empty;

		public PasswordChangeForm(string currentPasswordHash)
		{
			InitializeComponent();
            this.Text = LanguageLoader.GetText("String_Password_Change");
            this.lblCurrentPassword.Text = LanguageLoader.GetText("String_Current_Password");
            this.lblNewPassword.Text = LanguageLoader.GetText("String_New_Password");
            this.lblConfirmPassword.Text = LanguageLoader.GetText("String_Confirm_Password");            
            this.btnOk.Text = LanguageLoader.GetText("String_Ok");
            this.btnCancel.Text = LanguageLoader.GetText("String_Toolbar_Cancel");
			_currentPasswordHash = currentPasswordHash;
            // Length caps on the new and confirm boxes apply only under the strong-password
            // policy; otherwise the editors keep their default MaxLength.
            if (ClientData.UseStrongPasswords())
            {
                this.teNewPassword.MaxLength = ClientData.PasswordMaxLength();
                this.teConfirmPassword.MaxLength = ClientData.PasswordMaxLength();
            }
		}

		/// <summary>
		/// PasswordChangeForm Load Event - This routine is executed only when the form is first loaded.
		/// </summary>
		/// <param name="sender">Automatic sender parameter.</param>
		/// <param name="e">Event arguments.</param>
		private void PasswordChangeForm_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// btnOK Click Event - This event is fired when the Ok button is clicked.
		/// </summary>
		/// <param name="sender">Automatic sender parameter.</param>
		/// <param name="e">Event arguments.</param>
		private void btnOk_Click(object sender, System.EventArgs e)
		{

            // The strength check runs before anything else, even before the current password is
            // verified, and returns without closing or clearing any field.
            if (!PasswordAdvisor.IsStrengthPassword(teNewPassword.Text))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("String_PasswordStrength"));                
				return;
            }

			// Passes when no hash was supplied or when hashing the typed current password
			// reproduces the stored hash exactly.
			if (string.IsNullOrEmpty(_currentPasswordHash) ||
				( string.Equals(_currentPasswordHash, CurrentOperatorClass.GenerateHashedPassword(this.teCurrentPassword.Text.ToString()))) )
			{
				if (string.IsNullOrEmpty(this.teNewPassword.Text) || string.IsNullOrEmpty(this.teConfirmPassword.Text))
				{
					// RetryCancel with Button2 as default makes Cancel the default choice; Cancel
					// closes the form, Retry just returns to the dialog.
					if (MessageBox.Show("You must enter a valid password.", "Change Password", MessageBoxButtons.RetryCancel,
						MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
					{
						this.DialogResult = DialogResult.Cancel;
						this.Close();
					}
					return;
				}
				else if (!string.Equals(this.teNewPassword.Text, this.teConfirmPassword.Text ))
				{
					if (MessageBox.Show("Your new password and the confirmation password do not match!", "Change Password",
						MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2)
						== DialogResult.Cancel)
					{
						this.DialogResult = DialogResult.Cancel;
						this.Close();
					}
					// The confirm box is cleared whichever button was chosen, so a retry only
					// needs the confirmation retyped.
					this.teConfirmPassword.Text = string.Empty;
					return;
				}
				else
				{
					if (ClientData.UseStrongPasswords())
					{
                        // A configured regex replaces the length and non-alphanumeric rules; those
                        // two apply only when the regex setting is empty.
                        if (string.IsNullOrEmpty(ClientData.PasswordRegEx()))
                        {
                            if (this.teNewPassword.TextLength < ClientData.PasswordMinLength())
                            {
                                PluginBase.ShowMessage(LanguageLoader.GetText("String_MinimumPassLength") + " " + ClientData.PasswordMinLength());
                                this.teNewPassword.Text = string.Empty;
                                this.teConfirmPassword.Text = string.Empty;
                                return;
                            }
                            else if (ClientData.PasswordMinNonAlphaChars() != 0 && this.teNewPassword.TextLength - System.Text.RegularExpressions.Regex.Replace(this.teNewPassword.Text, @"\W|_", "").Length < ClientData.PasswordMinNonAlphaChars())
                            {
                                PluginBase.ShowMessage(LanguageLoader.GetText("String_PasswordMinNonAlphaChars") + " " + ClientData.PasswordMinNonAlphaChars());
                                return;
                            }
                        }
                        else if ( !System.Text.RegularExpressions.Regex.IsMatch(this.teNewPassword.Text, ClientData.PasswordRegEx()))
                        {
                            PluginBase.ShowMessage(LanguageLoader.GetText("String_PassRex"));
                            return;
                        }
					}
					// Comparison ignores case under the invariant culture, so "Secret1" and
					// "secret1" count as the same and are rejected.
					if (string.Equals(this.teCurrentPassword.Text, this.teNewPassword.Text, StringComparison.InvariantCultureIgnoreCase))
					{
						if (MessageBox.Show("Your new password can not be the same as the existing password!", "Change Password",
							MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
						{
							this.DialogResult = DialogResult.Cancel;
							this.Close();
						}
						this.teNewPassword.Text = string.Empty;
						this.teConfirmPassword.Text = string.Empty;
						return;
					}

					// Setting DialogResult to OK is what the caller sees as success; NewPassword
					// stays readable after closing.
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}

			else
			{
				if (MessageBox.Show("The current password you have entered is incorrect!", "Change Password", MessageBoxButtons.RetryCancel,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
				else
				{
					this.teCurrentPassword.Text = string.Empty;
					this.teNewPassword.Text = string.Empty;
					this.teConfirmPassword.Text = string.Empty;
				}
			}
		}

		#region Properties

		/// <summary>
		/// NewPassword Property - Get the new password - The new password is passed to the
		/// calling form after the password change has been completed.
		/// </summary>
		public string NewPassword
		{
			get
			{
				// Returns the new password only while both boxes still agree, otherwise an empty
				// string.
				if (string.Equals(this.teNewPassword.Text.ToString(), this.teConfirmPassword.Text.ToString()))
				{
					return this.teNewPassword.Text.ToString();
				}
				else
				{
					return string.Empty;
				}
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.lblCurrentPassword = new Infragistics.Win.Misc.UltraLabel();
            this.lblNewPassword = new Infragistics.Win.Misc.UltraLabel();
            this.lblConfirmPassword = new Infragistics.Win.Misc.UltraLabel();
            this.teCurrentPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teNewPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.teConfirmPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.teCurrentPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNewPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teConfirmPassword)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrentPassword
            // 
            appearance3.TextHAlignAsString = "Right";
            this.lblCurrentPassword.Appearance = appearance3;
            this.lblCurrentPassword.Location = new System.Drawing.Point(12, 9);
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            this.lblCurrentPassword.Size = new System.Drawing.Size(98, 14);
            this.lblCurrentPassword.TabIndex = 0;
            this.lblCurrentPassword.Text = "Current Password:";
            // 
            // lblNewPassword
            // 
            appearance1.TextHAlignAsString = "Right";
            appearance1.TextVAlignAsString = "Middle";
            this.lblNewPassword.Appearance = appearance1;
            this.lblNewPassword.Location = new System.Drawing.Point(12, 36);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(98, 14);
            this.lblNewPassword.TabIndex = 1;
            this.lblNewPassword.Text = "New Password:";
            // 
            // lblConfirmPassword
            // 
            appearance4.TextHAlignAsString = "Right";
            this.lblConfirmPassword.Appearance = appearance4;
            this.lblConfirmPassword.Location = new System.Drawing.Point(10, 63);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(100, 14);
            this.lblConfirmPassword.TabIndex = 2;
            this.lblConfirmPassword.Text = "Confirm Password:";
            // 
            // teCurrentPassword
            // 
            this.teCurrentPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teCurrentPassword.Location = new System.Drawing.Point(118, 5);
            this.teCurrentPassword.Name = "teCurrentPassword";
            this.teCurrentPassword.PasswordChar = '*';
            this.teCurrentPassword.Size = new System.Drawing.Size(154, 21);
            this.teCurrentPassword.TabIndex = 3;
            // 
            // teNewPassword
            // 
            this.teNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teNewPassword.Location = new System.Drawing.Point(118, 32);
            this.teNewPassword.Name = "teNewPassword";
            this.teNewPassword.PasswordChar = '*';
            this.teNewPassword.Size = new System.Drawing.Size(154, 21);
            this.teNewPassword.TabIndex = 4;
            // 
            // teConfirmPassword
            // 
            this.teConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teConfirmPassword.Location = new System.Drawing.Point(118, 59);
            this.teConfirmPassword.Name = "teConfirmPassword";
            this.teConfirmPassword.PasswordChar = '*';
            this.teConfirmPassword.Size = new System.Drawing.Size(154, 21);
            this.teConfirmPassword.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(116, 86);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 86);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // PasswordChangeForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 120);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.teConfirmPassword);
            this.Controls.Add(this.teNewPassword);
            this.Controls.Add(this.teCurrentPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.lblCurrentPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PasswordChangeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Password Change ";
            this.Load += new System.EventHandler(this.PasswordChangeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.teCurrentPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teNewPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teConfirmPassword)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


	}
}
