/*
 * Login window for the mapping application. The constructor applies a culture id read from the
 * registry, fills the labels with localized text and focuses the user name box. Login checks both
 * fields, validates the user through ObmelorLogin and may require a password change. On success it
 * writes an audit entry and stores the credentials in AppDomain data before the dialog closes with
 * a true result. Shutdown asks for confirmation, may write a logout audit entry and ends the
 * application.
 */
namespace VelriRex.Mapping.Module
{
    using VelriRex.Languages;               
    using System;
    using System.Windows;
    using VelriRex.Mapping.Facade;
    using System.Reflection;
    using System.Windows.Input;
    using System.Windows.Controls;
    public partial class LoginView : Window
    {
        /// <summary>
        /// Decides whether a successful validation must also pass the password-change check. The
        /// three-argument login overwrites it, and the new value stays for later calls.
        /// </summary>
        bool PasswordNeededReset = true;
        /// <summary>
        /// LogOffTime and DisableAutoLogOff are filled by ValidateUser through ref arguments on
        /// each validation attempt.
        /// </summary>
        public int LogOffTime = 0;
        public bool DisableAutoLogOff = false;
        #region Member Functions

        /// <summary>
        /// Constructor
        /// </summary>
        public LoginView()
        {
            InitializeComponent();
            int loginculture = Telratix.Common.MiscUtils.GetRegCulture("SOFTWARE\\Tallatra Access\\CardAccess\\1.0");
            // A culture id of zero or less leaves the thread culture unchanged. An id the platform
            // doesn't recognise makes GetCultureInfo throw rather than return null.
            if (loginculture > 0)
            {
                System.Globalization.CultureInfo setCulture = System.Globalization.CultureInfo.GetCultureInfo(loginculture);
                if (setCulture != null)
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = setCulture;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = setCulture;
                }
            }
            this.lblWelcome.Content = LanguageLoader.GetText("Mapping_Welcome") + " " + LanguageLoader.GetText("Mapping_MainTitleSystem");

            SetUiControlText();
            BindCompanyListData();
            txtUserName.Focus();
		}

        private void CmbCompanyList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Set Up the language Controls
        /// </summary>
        private void SetUiControlText()
        {
            Title = LanguageLoader.GetText("Mapping_MainTitleSystem");
            this.lblUserName.Content = LanguageLoader.GetText("DVR_UserName");
            this.lblPassword.Content = LanguageLoader.GetText("String_Password");
            this.lblCompanylist.Content = LanguageLoader.GetText("String_Company");
            this.btnLogin.Content = LanguageLoader.GetText("String_Login");
            this.btnShutdown.Content = LanguageLoader.GetText("String_Shutdown");
        }
        private void BindCompanyListData()
        {
        }

        /// <summary>
        /// On the User name enter triggers
        /// this method and attemts to login
        /// </summary>
        protected void btnLogin_Click(object sender, System.EventArgs e)
        {
            // Only the user name is trimmed; the password is passed exactly as typed. Setting
            // DialogResult to true closes the window when it was opened with ShowDialog.
            if (login(txtUserName.Text.Trim(), txtPassword.Password))
            {
                this.DialogResult = true;
            }
        }
        public bool login(string userName, string password, bool pPasswordNeededReset)
        {
            PasswordNeededReset = pPasswordNeededReset;
            return login(userName, password);
        }
        public bool login(string userName, string password)
        {
            // Only the exact empty string is rejected here. Because the click handler trims first,
            // a name made of spaces also lands here, while a null name goes on to ValidateUser.
            if (userName == "")
            {
                MessageBox.Show(LanguageLoader.GetText("Error_Enter_User_ID"), LanguageLoader.GetText("Error_Required_Field_Missing"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                txtUserName.Focus();
                return false;
            }

            if (password == "")
            {
                MessageBox.Show(LanguageLoader.GetText("Error_Enter_User_Pass"), LanguageLoader.GetText("Error_Required_Field_Missing"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                txtPassword.Focus();
                return false;
            }
            try
            {
               string errorMsg = null;
                if (ObmelorLogin.ValidateUser(userName, password,false, ref LogOffTime, ref DisableAutoLogOff, ref errorMsg))
                {
                    // If the password check is on and the change dialog is not accepted, the login
                    // fails before any audit entry is written or any credentials are stored.
                    if (PasswordNeededReset && !CheckPasswordReset(password))
                    {
                        return false;
                    } 
                    MapFacade.LogAudit("Mapping Login: " + userName);
                    // User name and password are kept in AppDomain data under "UserName" and
                    // "Password", where other code in the same AppDomain reads them with GetData.
                    AppDomain.CurrentDomain.SetData("UserName", userName);
                    AppDomain.CurrentDomain.SetData("Password", password);
                    return true;                
                }
                else
                {
                    // Display error message if any
                    if (errorMsg != null)
                    {
                        MessageBox.Show(errorMsg, LanguageLoader.GetText("String_Login"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    }
                    else
                    {
                        // Used when ValidateUser reports failure without giving a message of its
                        // own.
                        MessageBox.Show(LanguageLoader.GetText("Mapping_LoginMsg"), LanguageLoader.GetText("String_Login"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    }
                }
            }
            catch (Exception ep)
            {							
                // Any exception from validation, the change dialog or the audit is shown to the
                // user, and the method then falls through to return false.
                MessageBox.Show(ep.Message, LanguageLoader.GetText("String_Login"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
            return false;
        }


        private bool CheckPasswordReset(string pOldPass)
        {
            bool result = true;
            // The dialog receives the entered password and user name. ShowDialog returns a
            // nullable bool, and Equals(true) counts both false and null as a refusal. When no
            // update is required, the result stays true.
            if (ObmelorLogin.IsPasswordRequiredToBeUpdated())
            {
                ChangePasswordDialog dlgChangePwd = new ChangePasswordDialog();
                dlgChangePwd.OldPass = pOldPass;
                dlgChangePwd.ScrName = txtUserName.Text;
                result = dlgChangePwd.ShowDialog().Equals(true);
            }
            return result;
        }
        /// <summary>
        /// Method raised on shutdown button click event. 
        /// </summary>
        protected void btnShutdown_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(LanguageLoader.GetText("Mapping_Shutdown"), LanguageLoader.GetText("String_Confirmation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Asterisk) == System.Windows.MessageBoxResult.Yes)
            {
                if (System.Windows.Application.Current != null)
                {
                    // Whether the logout entry is written depends on a "UserName" key in
                    // Application.Current.Properties. The name that gets written comes from the
                    // AppDomain data that login sets.
                    if (System.Windows.Application.Current.Properties.Contains("UserName"))
                    {
                        SystemFacade.AddAuditTrailItem("Mapping Logout: " + AppDomain.CurrentDomain.GetData("UserName").ToString());
                    }
                    Environment.ExitCode = 3;
                    System.Windows.Application.Current.Shutdown();
                }
            }
        }
        #endregion

        private int GetAssemblyBuildNum()
        {
            int rv = 0;
            string ver = GetAssemblyFileVersion();
            if (!string.IsNullOrEmpty(ver))
            {
                string[] build = ver.Split('.');
                if (build.Length > 0)
                {
                    try { rv = Convert.ToInt32(build[3]); }
                    catch { }
                }
            }
            return rv;
        }
        private string GetAssemblyFileVersion()
        {
            // Reads the file version attribute from the assembly that defines the window's runtime
            // type. When the attribute is absent, the result is an empty string.
            object[] attributes = this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true);
            if (attributes != null && attributes.Length > 0)
            {
                AssemblyFileVersionAttribute a = attributes[0] as AssemblyFileVersionAttribute;
                if (a != null)
                {
                    return a.Version;
                }
                else
                    return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Dispose the object
        /// </summary>
        internal void Dispose()
        {
            // All this does is close the window; Window doesn't implement IDisposable, so this
            // runs only where it is called by name.
            this.Close();
        }

        private void Window_Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the help file named by LoadSystem.HelpFileName at its LoginView page, with no
            // owner control.
            System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName(), @"html\LoginView.htm");
        }

    }
}
