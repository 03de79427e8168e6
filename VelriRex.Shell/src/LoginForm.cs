/*
 * Runs the sign-in dialog for the shell. The constructor localizes the labels, loads the logo and
 * background image from disk, and restores a remembered user name. A Login click goes through
 * field, license and lockout checks, then PerformLogin, ValidateOper and ValidateUser; on success
 * the form's DialogResult becomes OK. ValidateUser sets the shared Oper and _shutdownPassword
 * state and reads SysSettings, so SysSettings must be loaded (LoginForm_Load does this when no
 * caller has set it) before any login. The Exit button compares a hash of the typed password
 * against _shutdownPassword or Oper's hash before ending the process.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using CardAccess.Settings;
using Infragistics.Win;
using Telratix.Common;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VelriRex.Shell
{
    /// <summary>
    /// Login Form
    /// </summary>
    public partial class LoginForm : Form
    {
        #region Properties

        /// <summary>
        /// Logged on Operator
        /// </summary>
        public CurrentOperatorClass Oper
        {
            // Assigned by ValidateUser from ClientData.IsLoginValid. It stays null until a lookup
            // returns an operator and is reset to null when a forced password change fails or is
            // cancelled; btnShutdown_Click and btnLogin_Click both branch on it.
            get;
            set;
        }

        /// <summary>
        /// Holds a password hash that btnShutdown_Click compares with the hash of the typed
        /// password. It is set by the one-argument constructor, overwritten with the operator's
        /// hash when the version prompt is declined, and replaced with the new hash after a forced
        /// password change.
        /// </summary>
        private string _shutdownPassword = string.Empty;

        /// <summary>
        /// Shutdown password
        /// </summary>
        public string ShutdownPassword
        {
            get { return _shutdownPassword; }
            set { _shutdownPassword = value; }
        }

        /// <summary>
        /// Supplies the LDAP flags that ValidateUser and CheckNonAminUserLoginAttempts read without
        /// a null check. The caller may set it; otherwise LoginForm_Load fetches it before the user
        /// can click Login.
        /// </summary>
        private SystemSettingsClass _sysSettings;

        /// <summary>
        /// Gets or sets the system settings.
        /// </summary>
        /// <value>
        /// The system settings.
        /// </value>
        public SystemSettingsClass SysSettings
        {
            get { return _sysSettings; }
            set { _sysSettings = value; }
        }

        #endregion

        /// <summary>
        /// Base Login Constructor
        /// </summary>
        public LoginForm()
        {
            // Creates the controls, which must exist before the localized texts, logo and
            // remembered user are applied below.
            InitializeComponent();
            if (!DesignMode)
            {
                // Runs ahead of every LanguageLoader.GetText call below, so the culture is set
                // first, from the registry key path given.
                LanguageHelper.SetCultureInfo("SOFTWARE\\Tallatra Access\\CardAccess\\1.0");
                lblUserName.Text = LanguageLoader.GetText("UserLoginView_UserName");
                lblPassword.Text = LanguageLoader.GetText("String_Password");
                btnLogin.Text = LanguageLoader.GetText("String_Login");
                btnShutdown.Text = LanguageLoader.GetText("String_Exit");
                lblLoading.Text = LanguageLoader.GetText("UserLoginView_PleaseLogIn");
                btnChangePassword.Text = LanguageLoader.GetText("String_ChangePassword");
                checkBoxRememberUser.Text = LanguageLoader.GetText("String_RememberUser");
                labelVersion.Text = string.Format("V :{0}{1}", Application.ProductVersion, "-SP4");
                SetupDealerLogo();
                // Setting the user name text here raises TextChanged, which re-evaluates the
                // buttons. They stay disabled because the password box is still empty.
                ReadUserInfoAppSettings();
            }
            // Lies outside the DesignMode check, so a login.jpg under Images in the startup folder
            // replaces the designer's background image in every case. Image.FromFile keeps that
            // file open while the image is in use.
            var LoginBg = Path.Combine(Application.StartupPath, "Images\\login.jpg");
            if (File.Exists(LoginBg))
            {
                pnlMain.BackgroundImage = System.Drawing.Image.FromFile(LoginBg);
            }
        }

        /// <summary>
        /// Login Constructor with the shutdown password
        /// </summary>
        /// <param name="shutdownPassword"></param>
        public LoginForm(string shutdownPassword)
            : this()
        {
            // The default constructor runs first, so this hash is stored after all the setup
            // above. From then on, Exit asks for the matching password.
            _shutdownPassword = shutdownPassword;
        }

        /// <summary>
        /// Sets the dealer logo.
        /// </summary>
        protected void SetupDealerLogo()
        {
            // Looks for dealerLogo.bmp next to the executable; when the file is absent the picture
            // box stays empty.
            string fileDealerLogo = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "dealerLogo.bmp");
            if (File.Exists(fileDealerLogo))
            {
                pbDealerLogo.Load(fileDealerLogo);
            }
        }

        /// <summary>
        /// Performs the login.
        /// </summary>
        private void PerformLogin()
        {
            // An empty user name only shows a message. Otherwise the outcome depends on
            // ValidateOper, whose failure paths have already shown their own messages, so a false
            // result here just leaves the form open.
            if (teUserName.Text.Equals(string.Empty))
            {
                MessageBox.Show(LanguageLoader.GetText("Error_Enter_User_ID"), LanguageLoader.GetText("Error_Required_Field_Missing"),
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1);
            }
            else if (ValidateOper(teUserName.Text, tePassword.Text, ClientData.CompanyNumber))
            {
#pragma warning disable DF0022 // Undisposed instance
                // Setting DialogResult closes a modally shown form and hands OK back to the code
                // that called ShowDialog.
                DialogResult = DialogResult.OK;
#pragma warning restore DF0022 // Undisposed instance
            }
        }

        /// <summary>
        /// Sets the color scheme of the application
        /// </summary>
        private void SetStyle()
        {
        }

        private DialogResult VersionCheck()
        {
            if (ClientData.GetMblVersion() == null || 
                !System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Equals(ClientData.GetMblVersion()))
            {
                return MessageBox.Show(string.Format(
                    "{0}. {1} {2}: {3}, Host {4}: {5}, {6}", 
                    LanguageLoader.GetText("String_Version_Not_Match"), 
                    LanguageLoader.GetText("String_Application"), 
                    LanguageLoader.GetText("String_Version"),
                        System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                        LanguageLoader.GetText("String_Version"),
                    ClientData.GetMblVersion() == null ? "0.0.0.0" : ClientData.GetMblVersion().ToString(),
                    LanguageLoader.GetText("String_Some_Feature_May_Not_Work")),
                    Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            // Versions match, so the caller continues without any prompt.
            return DialogResult.Yes;
        }

        /// <summary>
        /// Validates the user.
        /// </summary>
        /// <param name="UserLogin">The user login.</param>
        /// <param name="Password">The password.</param>
        /// <param name="newPasswordHash">The new password hash.</param>
        /// <returns><c>true</c> if [is login valid] [the specified user login]; otherwise, <c>false</c>.</returns>
        public bool ValidateUser(string UserLogin, string Password, out string newPasswordHash)
        {
            // newPasswordHash stays empty unless a forced password change below succeeds.
            newPasswordHash = string.Empty;
            bool doNotDoPasswordCheck = false;

            // Confirm that we can talk to the database, if so proceed
            if (ClientData.EnsureConnectionSetup(false, false))
            {
                // Any exception from the lookup is reported as a connection failure and ends the
                // attempt, just like a failed connection setup.
                try
                {
                    // A null result is treated below as invalid credentials. A non-null operator
                    // with LoginAttempts above zero is treated as a failed attempt for an existing
                    // account.
                    Oper = ClientData.IsLoginValid(UserLogin, Password);
                }
                catch
                {
                    MessageBox.Show(LanguageLoader.GetText("String_Connection_Could_Not_Be_Established"), LanguageLoader.GetText("GUI_APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            else
            {
                MessageBox.Show(LanguageLoader.GetText("String_Connection_Could_Not_Be_Established"), LanguageLoader.GetText("GUI_APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The timestamp uses UTC in month/day/year 24-hour form with en-US culture, so the
            // text written to the Operators table does not depend on the workstation's culture.
            string DateTimeNow = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us"));

            if (Oper != null)
            {
                // Declining the version prompt cancels the login but stores this operator's hash
                // as the shutdown password, so Exit then needs that operator's password.
                if (VersionCheck() != DialogResult.Yes)
                {
                    _shutdownPassword = Oper.HashedPassword;
                    return false;
                }

                // This branch records the failed attempt count and time. Without LDAP settings it
                // shows either the lockout message (more than 4 attempts and not an admin, e.g. 5)
                // or the invalid-login message, then fails. With LDAP settings it falls through
                // and the login continues.
                if (Oper.LoginAttempts > 0)
                {
                    // Attempt count, time and operator id are placed into the statement text
                    // through string.Format.
                    ClientData.SqlQuery(string.Format(@"
update Operators set LastLoginAttemptDt='{0}', LoginAttempts={1}
where operatorId='{2}'
", DateTimeNow, Oper.LoginAttempts, Oper.OperatorId));
                    if (!SysSettings.UseLDAPAuthentication && !SysSettings.UseLDAPAuthorization)
                    {
                        if (Oper.LoginAttempts > 4 && !Oper.IsAdmin)
                            MessageBox.Show(LanguageLoader.GetText("String_Too_Many_Login_Attempts"), LanguageLoader.GetText("String_Login"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                            MessageBox.Show(LanguageLoader.GetText("Error_InvalidLogin"), LanguageLoader.GetText("String_Login"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                else
                    ClientData.SqlQuery(string.Format(@"
update Operators set LastLoggedIn='{0}', LastLoginAttemptDt='{1}', LoginAttempts={2}
where operatorId='{3}'
", DateTimeNow, DateTimeNow, Oper.LoginAttempts, Oper.OperatorId));

                // This check reads the LDAP flags from ShellController, while the attempt handling
                // above reads them from SysSettings.
                if (!ShellController.isLDAPAuthentication && !ShellController.isLDAPAuthorization)
                {
                    // A password marked as needing an update must be changed before the login can
                    // finish. Cancelling or failing the change clears Oper and rejects the login.
                    if (Oper.PasswordRequiresUpdate & !doNotDoPasswordCheck)
                    {
                        // The change form receives the hash of the password just typed.
                        using (var newPasswordForm = new PasswordChangeForm(CurrentOperatorClass.GenerateHashedPassword(Password)))
                        if (newPasswordForm.ShowDialog() == DialogResult.OK)
                        {
                            if (!ClientData.ChangeOperatorPassword(UserLogin, Password, newPasswordForm.NewPassword, out newPasswordHash))
                            {
                                // Error happened when changing password
                                MessageBox.Show(LanguageLoader.GetText("Error_Changing_Password"), LanguageLoader.GetText("String_Login"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                // Clearing Oper means btnShutdown_Click treats the form as having
                                // no logged-on operator.
                                Oper = null;
                                return false;
                            }
                            // The new hash becomes the exit password both on this form and in
                            // ShellController.
                            _shutdownPassword = newPasswordHash;
                            ShellController.setShutdownPassword(newPasswordHash);
                            // Logs in again with the new password to refresh
                            // ClientData.CurrentOperator and Oper. The update that follows writes
                            // LoginAttempts as 0.
                            ClientData.CurrentOperator = ClientData.IsLoginValid(teUserName.Text, newPasswordForm.NewPassword);
                            Oper = ClientData.CurrentOperator;

                            ClientData.SqlQuery(string.Format(@"
update Operators set LastLoggedIn='{0}', LastLoginAttemptDt='{1}', LoginAttempts=0
where operatorId='{2}'
", DateTimeNow, DateTimeNow, Oper.OperatorId));
                        }
                        else
                        {
                            Oper = null;
                            return false;
                        }
                    }
                }

                if (!doNotDoPasswordCheck)
                {
                    // On success the operator is cached and the workstation status is set to
                    // running with this operator. The host or non-host variant is chosen by
                    // IsConnectAsHost. The returned station id is stored on Oper before the
                    // settings row is ensured.
                    LoginCache.SaveOperatorToCache(Oper);
                    var netStationId = 0;
                    if (ClientData.IsConnectAsHost())
                        netStationId = ClientData.UpdateWorkstationStatusAsHost(WorkstationStatus.RunningWithOperator, Oper.OperatorLoginName);
                    else
                        netStationId = ClientData.UpdateWorkstationStatus(WorkstationStatus.RunningWithOperator, Oper.OperatorLoginName);
                    if (Oper != null)
                    {
                        Oper.NetStationId = netStationId;
                    }
                    // GetWorkstationSettings reads ClientData.CurrentOperator, not Oper.
                    GetWorkstationSettings();
                }
                return true;
            }
            else
            {
                // No operator was returned, so the credentials did not match any account.
                MessageBox.Show(LanguageLoader.GetText("Error_InvalidLogin"), LanguageLoader.GetText("String_Login"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Handles the KeyUp event of the tePassword control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void tePassword_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Logs the audit.
        /// </summary>
        /// <param name="pText">The p text.</param>
        /// <returns></returns>
        public string LogAudit(string pText)
        {
            // Passes a fixed source name and the given text to ClientData.LogAudit and returns its
            // result unchanged.
            return ClientData.LogAudit("CardAccess", pText);
        }

        /// <summary>
        /// Validates the oper.
        /// </summary>
        /// <param name="pUser">The p user.</param>
        /// <param name="pPass">The p pass.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public bool ValidateOper(string pUser, string pPass, int pCompanyNumber)
        {
            // Returns ValidateUser's result. Only on success does it store the company number and
            // write an audit entry.
            bool bl = false;
            string newPasswordHash = string.Empty;
            if (ValidateUser(pUser, pPass, out newPasswordHash) == true)
            {
                bl = true;
                ClientData.CompanyNumber = pCompanyNumber;
                // The audit text has the form "<source> <localized Login text> <user>".
                LogAudit(string.Format("{0} {1} {2}", "CardAccess", LanguageLoader.GetText("String_Login", true), pUser));
                SetStyle();
            }
            return bl;
        }

        /// <summary>
        /// Validates an operator that the directory has already authenticated (LDAP): no password.
        /// </summary>
        public bool ValidateOper(string pUser)
        {
            // Reuses the full validation with an empty password and the company number already
            // held by ClientData.
            return ValidateOper(pUser, string.Empty, ClientData.CompanyNumber);
        }

        /// <summary>
        /// Handles the Click event of the btnLogin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Order matters: empty fields only move focus, then the workstation license is
            // checked, then the lockout pre-check, and only then the actual login.
            var result = string.Empty;
            if (string.IsNullOrEmpty(teUserName.Text) || string.IsNullOrEmpty(teUserName.Text))
            {
                teUserName.Focus();
            }
            else if (string.IsNullOrEmpty(tePassword.Text) || string.IsNullOrEmpty(tePassword.Text))
            {
                tePassword.Focus();
            }
            else if (!ClientData.ValidLicense("WorkstationCount", ref result))
            {
                // A license failure shows the returned text and closes the form without attempting
                // a login.
                MessageBox.Show(result, Application.ProductName + " : " + LanguageLoader.GetText("String_Invalid_Lic"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Close();
            }
            else
            {
                // The form is disabled during the checks and login dialogs so the buttons cannot
                // be clicked again. Every path below enables it again.
                this.Enabled = false;

                // -1 means the account is locked, so both buttons are disabled. -2 means no
                // operator row matched the name.
                int retErr = CheckNonAminUserLoginAttempts();
                if (retErr == -1)
                {
                    this.Enabled = true;
                    btnChangePassword.Enabled = false;
                    btnLogin.Enabled = false;
                    return;
                }
                else if (retErr == -2)
                {
                    MessageBox.Show(LanguageLoader.GetText("Error_InvalidLogin"), LanguageLoader.GetText("String_Login"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Enabled = true;
                    return;
                }

                // After the login, a non-admin operator with more than 4 attempts has both buttons
                // disabled. Any later text change re-enables them through
                // UpdateChangePasswordBtnEnabled.
                PerformLogin();
                this.Enabled = true;
                if (Oper != null && Oper.LoginAttempts > 4 && !Oper.IsAdmin)
                {
                    btnChangePassword.Enabled = false;
                    btnLogin.Enabled = false;
                }
            }
            // Saves the remember-user choice on every path that reaches here, including a license
            // failure. The two early returns above skip it.
            WriteUserInfoAppSettings();
        }

        /// <summary>
        /// Only when neither LDAP setting is on, it reads the operator row by login name, doubling
        /// single quotes so a'b becomes a''b. It returns -2 when no row is found, -1 for a
        /// non-admin with more than 4 attempts, and 1 otherwise; with LDAP on it returns 1 without
        /// a query.
        /// </summary>
        private int CheckNonAminUserLoginAttempts()
        {
            if (!SysSettings.UseLDAPAuthentication && !SysSettings.UseLDAPAuthorization)
            {
                var ds = new DataSet();
                ds = ClientData.SqlQuery( @"
select OperLoginName, LoginAttempts, LastLoginAttemptDt, IsGlobalAdministrator from operators where OperLoginName='" + teUserName.Text.Replace("'", "''") + "'\r\n");

                int loginAttempts = 0;
                bool IsGlobalAdministrator = false;

                if (MiscUtils.GotData(ds))
                {
                    // Only the first returned row is used; a null count or flag is read through
                    // the MiscUtils helpers.
                    var row = ds.Tables[0].Rows[0];
                    loginAttempts = MiscUtils.CheckIntNull("LoginAttempts", row);
                    IsGlobalAdministrator = MiscUtils.CheckBooleanNull("IsGlobalAdministrator", row);
                }
                else
                {
                    return -2;
                }

                // The threshold is five or more attempts: 5 locks a non-admin, 4 still proceeds,
                // and global administrators are never blocked here.
                if (!IsGlobalAdministrator && loginAttempts > 4)
                {
                    this.Enabled = true;
                    btnChangePassword.Enabled = false;
                    btnLogin.Enabled = false;
                    MessageBox.Show( LanguageLoader.GetText("String_Too_Many_Login_Attempts"), LanguageLoader.GetText("String_Login"),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return -1;
                }
            }

            return 1;
        }


        /// <summary>
        /// Handles the Click event of the btnShutdown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnShutdown_Click(object sender, EventArgs e)
        {
            // Exit needs no password when nobody is logged on and no shutdown hash is set, or when
            // the current operator has failed attempts.
            bool clearHashedPasswordForm = (Oper == null && string.IsNullOrEmpty(_shutdownPassword)) || (Oper != null && Oper.LoginAttempts > 0);
            if (!clearHashedPasswordForm)
            {
                clearHashedPasswordForm = true;
                // Otherwise the typed password is hashed and compared, ignoring case, first with
                // the shutdown hash if one is set, else with the operator's hash. One of these two
                // comparisons always applies on this path.
                string shutDownEntry = CurrentOperatorClass.GenerateHashedPassword(tePassword.Text);
                if (!string.IsNullOrEmpty(_shutdownPassword))
                {
                    clearHashedPasswordForm = string.Equals(shutDownEntry, _shutdownPassword, StringComparison.InvariantCultureIgnoreCase);
                }
                else if (Oper != null)
                {
                    clearHashedPasswordForm = string.Equals(shutDownEntry, Oper.HashedPassword, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            if (!clearHashedPasswordForm)
            {
                MessageBox.Show(LanguageLoader.GetText("LoginView_LogoutIncorrect"), LanguageLoader.GetText("String_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // After DialogResult is set to Cancel, Environment.Exit ends the whole process with
            // code 0.
            DialogResult = DialogResult.Cancel;
            Environment.Exit(0);
        }

        /// <summary>
        /// Handles the Click event of the btnChangePassword control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            // Uses the same license check as Login; on failure the form closes before any
            // credential lookup.
            var result = string.Empty;
            if (!ClientData.ValidLicense("WorkstationCount", ref result))
            {
                MessageBox.Show(result, Application.ProductName + " : " + LanguageLoader.GetText("String_Invalid_Lic"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Close();
                return;
            }

            // The current credentials must match an account with no recorded failed attempts
            // before the change dialog opens.
            var checkOper = ClientData.IsLoginValid(teUserName.Text, tePassword.Text);
            if (checkOper == null || checkOper.LoginAttempts > 0)
            {
                MessageBox.Show(LanguageLoader.GetText("Error_InvalidLogin"), LanguageLoader.GetText("String_ChangePassword"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            using (var newPasswordForm = new PasswordChangeForm(CurrentOperatorClass.GenerateHashedPassword(tePassword.Text)))
            if (newPasswordForm.ShowDialog() == DialogResult.OK)
            {
                string newPasswordHash;
                bool changedPass = ClientData.ChangeOperatorPassword(teUserName.Text, tePassword.Text, newPasswordForm.NewPassword, out newPasswordHash);
                // Clearing the password raises TextChanged, which disables both buttons until a
                // password is typed again.
                tePassword.Text = string.Empty; // Clean pass from login
                if (changedPass)
                {
                    MessageBox.Show(LanguageLoader.GetText("String_PasswordChanged"), LanguageLoader.GetText("String_ChangePassword"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show(LanguageLoader.GetText("Error_Changing_Password"), LanguageLoader.GetText("String_ChangePassword"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the teUserName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void teUserName_TextChanged(object sender, EventArgs e)
        {
            // Both text boxes share this handler logic, so the buttons follow whichever field
            // changes.
            UpdateChangePasswordBtnEnabled();
        }

        /// <summary>
        /// Updates the change password BTN enabled.
        /// </summary>
        private void UpdateChangePasswordBtnEnabled()
        {
            // Each button is enabled only when both the user name and the password are non-empty.
            btnChangePassword.Enabled = !string.IsNullOrEmpty(teUserName.Text) && !string.IsNullOrEmpty(teUserName.Text) &&
                            !string.IsNullOrEmpty(tePassword.Text) && !string.IsNullOrEmpty(tePassword.Text);
            btnLogin.Enabled = !string.IsNullOrEmpty(teUserName.Text) && !string.IsNullOrEmpty(teUserName.Text) &&
                            !string.IsNullOrEmpty(tePassword.Text) && !string.IsNullOrEmpty(tePassword.Text);
        }

        /// <summary>
        /// Handles the TextChanged event of the tePassword control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void tePassword_TextChanged(object sender, EventArgs e)
        {
            UpdateChangePasswordBtnEnabled();
        }

        /// <summary>
        /// Handles the KeyUp event of the teUserName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void teUserName_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Handles the KeyDown event of the LoginForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void LoginForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Since we now have a Shutdown button, alt+F4 won't close the form.
            if (e.Alt & (e.KeyCode == Keys.F4))
                e.Handled = true;
        }

        /// <summary>
        /// Gets the workstation settings.
        /// </summary>
        private void GetWorkstationSettings()
        {
            // Loads the system-screen data for the current operator and this workstation. When the
            // call reports no error, shown by an empty result, and no WorkstationSettings row
            // exists, a default row is added and written back.
            var result = string.Empty;
            var pl = new QueryParamList();
            pl.AddParam("SysId", DbType.Int32, 0);
            pl.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            pl.AddParam("WorkstationName", DbType.String, ClientData.WorkStationName);
            pl.AddParam("1", DbType.Int32, 1);
            // GetData returns its error text through result; the row count check below only runs
            // when that text is empty.
            var bc = ClientData.GetData("SystemScreen", pl, ref result);

            if (string.IsNullOrEmpty(result) && bc.WriteData.Data.Tables["WorkstationSettings"].Rows.Count == 0)
            {
                AddNewWorkstationSettings(bc);
                ClientData.SetData(bc.WriteData);
            }
        }

        /// <summary>
        /// Adds the new workstation settings.
        /// </summary>
        /// <param name="bc">The bc.</param>
        private void AddNewWorkstationSettings(BusinessLayerClass bc)
        {
            // Fills a new WorkstationSettings row with defaults for this workstation. Any
            // exception, such as a missing column, is swallowed before Rows.Add, so no row is
            // added but the caller still calls SetData.
            try
            {
                DataTable dt = bc.WriteData.Data.Tables["WorkstationSettings"];
                DataRow row = dt.NewRow();
                row["WorkstationName"] = ClientData.WorkStationName;
                row["UsePrinting"] = 0;
                row["UseBadging"] = 0;
                row["Badgingoption"] = 0;
                row["EventPrn"] = "Microsoft XPS Document Writer";
                row["LastUpdated"] = DateTime.UtcNow;
                row["UseAlertSound"] = 0;
                row["AlertSoundInterval1"] = 0;
                row["AlertSoundInterval2"] = 0;
                row["AlertSoundInterval3"] = 0;
                row["AlertSoundInterval4"] = 0;
                row["AlertSoundName1"] = "";
                row["AlertSoundName2"] = "";
                row["AlertSoundName3"] = "";
                row["AlertSoundName4"] = "";
                // The four alert sound slots get ascending priorities 5, 10, 20 and 30.
                row["AlertSoundPriority1"] = 5;
                row["AlertSoundPriority2"] = 10;
                row["AlertSoundPriority3"] = 20;
                row["AlertSoundPriority4"] = 30;
                row["AlertColor1"] = "Color[Control]";
                row["AlertColor2"] = "Color[Control]";
                row["AlertColor3"] = "Color[Control]";
                row["AlertColor4"] = "Color[Control]";
                row["TapiPhone1"] = "None";
                row["TapiPhone2"] = "None";
                row["TapiId1"] = string.Empty;
                row["TapiId2"] = string.Empty;
                row["CCTVSocket"] = 0;
                // Each new row gets a fresh object id.
                row["caObjectId"] = Guid.NewGuid();
                dt.Rows.Add(row);
            }
            catch { }
        }

        /// <summary>
        /// Restores the remember-user choice and the user name from the GUI registry. bool.Parse
        /// throws on a missing or non-boolean value; that exception is swallowed and the user name
        /// read is skipped as well.
        /// </summary>
        private void ReadUserInfoAppSettings()
        {
            try
            {
                checkBoxRememberUser.Checked = bool.Parse(CommonSettings.ReadGuiRegistry("RememberUser"));
                teUserName.Text = CommonSettings.ReadGuiRegistry("UserName");
                // With a remembered user, focus starts in the password box so only the password
                // has to be typed.
                if (checkBoxRememberUser.Checked)
                {
                    tePassword.Focus();
                    tePassword.Select();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the user name only when Remember user is checked; otherwise it writes an empty
        /// name and false. Registry errors are ignored.
        /// </summary>
        private void WriteUserInfoAppSettings()
        {
            try
            {
                if (checkBoxRememberUser.Checked)
                {
                    CommonSettings.WriteGuiRegistry("UserName", teUserName.Text);
                    CommonSettings.WriteGuiRegistry("RememberUser", checkBoxRememberUser.Checked.ToString());
                }
                else
                {
                    CommonSettings.WriteGuiRegistry("UserName", "");
                    CommonSettings.WriteGuiRegistry("RememberUser", false.ToString());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills SysSettings only when no caller has set it, before the user can click Login or
        /// Change Password.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            if (SysSettings == null)
            {
                SysSettings = ClientData.SystemSettings();
            }
        }
    }
}
