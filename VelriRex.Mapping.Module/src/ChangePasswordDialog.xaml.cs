/*
 * Collects a new password twice and hands it, together with the caller-supplied OldPass and
 * ScrName, to ObmelorLogin.ChangePasswordDialog's change call in
 * ObmelorLogin.ChangeOperatorPassword. The caller sets both properties before showing the dialog
 * modally. The two PasswordChanged handlers only warn as the user types and block nothing.
 * btnOk_Click repeats the checks and is the only path that makes the change call. DialogResult
 * true means the change succeeded, and false means the user cancelled.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using VelriRex.Mapping.Facade;
using VelriRex.Languages;


namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// ChangePasswordDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ChangePasswordDialog : Window
    {
        public string OldPass
        {
            get { return oldPass; }
            set { oldPass = value; }
        }

        public string ScrName
        {
            get { return scrName; }
            set { scrName = value; }
        }

        private string scrName;
        /// <summary>
        /// Starts empty rather than null, so an unset OldPass compares against an empty string. An
        /// empty new password is rejected before that comparison, so the same-password check then
        /// never fires.
        /// </summary>
        private string oldPass = string.Empty;

        public ChangePasswordDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every edit. The empty warning appears when the last character is deleted. The
        /// same-password warning appears only at the moment the typed text exactly equals OldPass.
        /// </summary>
        private void txtPass_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtPass.Password))
            {
                System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_NewPassswordEmpty"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                return;
            }

            if (string.Compare(OldPass, txtPass.Password, false).Equals(0))
            {
                System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_PasswordSame"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                return;
            }
        }

        private void txtConf_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtConf.Password))
            {
                System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_PassswordConfirmEmpty"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                return;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Rejects an empty password, or a confirmation that differs by even one character
            // under case-sensitive ordinal Equals, before any call is made. Both cases show the
            // same message.
            if (!string.IsNullOrEmpty(txtPass.Password) &&
                txtPass.Password.Equals(txtConf.Password))
            {
                // string.Compare with ignoreCase false is case-sensitive, so changing only the
                // letter case, for example "abc" to "ABC", counts as a different password.
                if (string.Compare(OldPass, txtPass.Password, false).Equals(0))
                {
                    System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_PasswordSame"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                    return;
                }

                string returnErrorMessage = string.Empty;
                // DialogResult is set only when the change call succeeds, so the dialog closes only on
                // true; otherwise the failure is shown and the operator can try again.
                if (ObmelorLogin.ChangeOperatorPassword(scrName, oldPass, txtPass.Password, out returnErrorMessage))
                {
                    this.DialogResult = true;
                }
                else
                {
                    System.Windows.MessageBox.Show(LanguageLoader.GetText("Error_Changing_Password"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                }
            }
            else
            {
                System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_PasswordConfirmed"), LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
