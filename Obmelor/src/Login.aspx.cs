/*
 * Runs the web login page: each load refreshes language, cache and settings data, checks the
 * workstation licence for the client address, fills the form from cookies, and logs out any user
 * who is already authenticated. For a Windows principal with LDAP authentication or authorization
 * switched on, Page_Load runs the login handler itself with a null sender. The login handler takes
 * one of two paths. In the LDAP path, the directory lookup decides the outcome, and it can create
 * an operator whose directory group matches a role. In the native path, a login-attempt check
 * comes first, then controller validation. Each successful path ends in DoValidUser, which writes
 * cookies, the forms ticket and the session timeout, then either prompts for a password change or
 * redirects. The static web methods serve page script; CheckPasswordRequiresUpdate must store the
 * password hash in session before IsValidPasswordChange can succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelriRex.BL.ClientDataHandler;
using Obmelor.Web.Controllers;
using System.Data;
using System.Web.Security;
using Infragistics.WebUI.WebDataInput;
using VelriRex.KnownObjects;
using Telratix.Common;
using System.Web.Services;
using System.Configuration;
using System.DirectoryServices.AccountManagement;
using VelriRex.Languages;
using VelriRex.Logging;
using System.DirectoryServices;
using System.Text;

public partial class Login : BasePage
{
    /// <summary>
    /// Created lazily by SetUpData during Page_Load unless a caller supplied one through
    /// Controller; PerformLogin and DoValidUser use it, so they depend on Page_Load having run
    /// first.
    /// </summary>
    private LoginController _controller;
    /// <summary>
    /// Reloaded on every login click and also written to session under "sysSettings" for use by
    /// other pages.
    /// </summary>
    private SystemSettingsClass _sysSettings;
    /// <summary>
    /// Write-only setter that lets a caller provide the controller before Page_Load; SetUpData then
    /// keeps it instead of creating a new one.
    /// </summary>
    public LoginController Controller
    {
        set { this._controller = value; }
    }

    /// <summary>
    /// Filled with localized text on every request, postback or not.
    /// </summary>
    public string PasswordChange { get; set; }

    /// <summary>
    /// Looked up from the language loader on each read rather than stored.
    /// </summary>
    public string PasswordStrength
    {
        get { return LanguageLoader.GetText("String_PasswordStrength"); }
    }

    public string JsUserKickedOutMsg { get; set; }

    /// <summary>
    /// Set in Page_Init from whether forms authentication is enabled for the application.
    /// </summary>
    public bool IsFormAuthentication { get; set; }
    /// <summary>
    /// Set only when Page_Load logs in a Windows principal automatically; btnLogin_Click reads it
    /// when its sender is null.
    /// </summary>
    public string IdentityName { get; set; }

    #region Private Methods
    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new LoginController();
        }
    }
    #endregion Private Method

    #region event handlers

    /// <summary>
    /// The access module is filled only on the first GET. A referrer URL containing "aspnet_client"
    /// or "ChangePassword.aspx" sends the browser to the session time-out page, and
    /// Response.Redirect ends the current response there.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        IsFormAuthentication = FormsAuthentication.IsEnabled;
        if (!IsPostBack)
        {
            CAUtilityHelper.FillAccessModule();
        }
        if(Request.UrlReferrer != null)
        {
            if(Request.UrlReferrer.OriginalString.Contains("aspnet_client") || Request.UrlReferrer.OriginalString.Contains("ChangePassword.aspx"))
            {
                Response.Redirect(@"~/SessionTimeOut.htm");
            }
        }

    }

    /// <summary>
    /// Per-request setup; the order matters because the caches are flushed and settings reloaded
    /// before the licence check and before any login decision reads them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = LanguageLoader.GetText("WEB_APP_LOGIN_TITLE");
        if (_controller == null)
        {
            SetUpData();
        }
        JsUserKickedOutMsg = LanguageLoader.GetText("String_Js_User_Kicked_Out_Msg");
        // Flushing the language and client-data caches first means the following loads read fresh
        // system and workstation settings rather than cached ones.
        LanguageLoader.FlushCache();
        ClientData.Cache.Flush();
        ClientData.LoadSystemSettings();
        ClientData.LoadWorkstationSettings();
        lblSesstionExpiresMsg.Style.Add("display", "none");
        string errString = string.Empty;

        // The licence check uses the client address. On failure the error is logged and shown, and
        // the method returns before labels are localized or any existing login is signed out.
        if (!ClientData.ValidLicense("WorkstationCount", HttpContext.Current.Request.UserHostAddress, ref errString))
        {
            // Logging is wrapped in an empty catch so that a logging failure cannot stop the
            // licence message from being displayed.
            try
            {
                ILog log = Logger.GetLogger("CardAccess.Web.UI");
                if(log != null)
                {
                    log.ErrorFormat(@"- {0}", errString);
                }
            }
            catch { }
            lblSesstionExpiresMsg.Style.Add("display", "inline-block");
            lblSesstionExpiresMsg.Text = errString;
            return;
        }
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(ClientData.pErrorString))
            {
                lblSesstionExpiresMsg.Style.Add("display", "inline-block");
                lblSesstionExpiresMsg.Text = ClientData.pErrorString;
            }
            // The user name is prefilled only when both the UserName and Password cookies are
            // present.
            if (Request.Cookies["UserName"] != null && Request.Cookies["Password"] != null)
            {
                // The remembered password stays in its cookie; a login with the box left empty takes it from there.
                txtUserName.Text = Request.Cookies["UserName"].Value;
            }
            if (Request.Cookies["RememberMe"] != null)
            {
                // An empty cookie value means unchecked; otherwise Convert.ToBoolean parses
                // "True"/"False" case-insensitively and throws FormatException for any other text.
                chkRememberMe.Checked = string.IsNullOrEmpty(Request.Cookies["RememberMe"].Value) ? false : Convert.ToBoolean(Request.Cookies["RememberMe"].Value);
            }
            if (Request.QueryString["kickMsg"] != null)
            {
                lblSesstionExpiresMsg.Style.Add("display", "inline-block");
                // The query-string text is HTML-encoded before it becomes the label text, so
                // markup in the URL is shown as literal characters.
                lblSesstionExpiresMsg.Text = HttpUtility.HtmlEncode(Request.QueryString["kickMsg"].ToString());
            }
            lblUName.Text = LanguageLoader.GetText("UserLoginView_UserName");
            lblPass.Text = LanguageLoader.GetText("String_Password", true);
            chkRememberMe.Text = LanguageLoader.GetText("String_RememberMe");
            lblTitle.Text = LanguageLoader.GetText("String_PleaseLogInWebInterface");
            btnLogin.Text = LanguageLoader.GetText("String_Login");
        }
        PasswordChange = LanguageLoader.GetText("String_Password_Change");

        // An authenticated user reaching the login page is logged out: the logout is audited, the
        // forms cookie is removed, the "UserCount" application value is decremented, and the
        // session is cleared.
        if (HttpContext.Current.User.Identity.IsAuthenticated)
        {            
            LoginController loginController = new LoginController();
            loginController.LogAudit("Web Interface", "Web Logout: " + Context.User.Identity.Name, Request.UserHostAddress);
            FormsAuthentication.SignOut();
            DecreaseUserCount("UserCount");
            Session.Clear();
            // This is an exact type comparison, so only a principal whose runtime type is
            // WindowsPrincipal itself takes the automatic LDAP login path.
            if (HttpContext.Current.User.GetType() == typeof(System.Security.Principal.WindowsPrincipal))
            {
                SystemSettingsClass systemSettings = ClientData.SystemSettings();
                if(systemSettings != null)
                {
                    // With neither LDAP flag set, the page returns after the logout without
                    // setting focus or clearing lblMsg.
                    if (!systemSettings.UseLDAPAuthentication && !systemSettings.UseLDAPAuthorization)
                    {
                        return;
                    }
                    else
                    {
                        IdentityName = HttpContext.Current.User.Identity.Name;
                        // A null sender tells btnLogin_Click to take the user name from
                        // IdentityName and to ignore the remembered-password cookie.
                        btnLogin_Click(null, null);
                    }
                }
            }
        }
        else
        {
            lblMsg.Text = "";
            txtUserName.Focus();             
        }
    }

    /// <summary>
    /// Builds the parameter set for the InsertLDAPOperator command with a fresh GUID as the
    /// operator ID, a null password and the given user group, and returns the command's result
    /// text. btnLogin_Click treats a null or empty result as success and shows any other text as
    /// the error.
    /// </summary>
    private string InsertLDAPOperator(string UserGroup, string userLoginName, string firstName, string lastName)
    {
        System.Guid newOperatorGuid = Guid.NewGuid();
        QueryParamList paramList = new QueryParamList();
        paramList.AddParam("OperatorID", DbType.Guid, newOperatorGuid);
        paramList.AddParam("OperFName", DbType.String, firstName);
        paramList.AddParam("OperLName", DbType.String, lastName);
        paramList.AddParam("OperLoginName", DbType.String, userLoginName);
        paramList.AddParam("Enabled", DbType.Boolean, true);
        paramList.AddParam("OperPassword", DbType.String, null);
        paramList.AddParam("PhoneNo", DbType.String, null);
        paramList.AddParam("EmailID", DbType.String, null);
        paramList.AddParam("PagerID", DbType.String, null);
        paramList.AddParam("LastLoggedIn", DbType.DateTime, DateTime.UtcNow);
        paramList.AddParam("LastLoggedInUncName", DbType.String, null);
        paramList.AddParam("LogoffTime", DbType.Int32, 5);
        paramList.AddParam("AutoAckTime", DbType.Int32, 5);
        paramList.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
        paramList.AddParam("PasswordRequiresUpdate", DbType.Boolean, false);
        paramList.AddParam("IsGlobalAdministrator", DbType.Boolean, false);
        paramList.AddParam("MaxThreatLevelAllowed", DbType.Int32, null);
        paramList.AddParam("CanChangeThreatLevel", DbType.Boolean, false);
        paramList.AddParam("UseLegacyDisplay", DbType.Boolean, true);
        paramList.AddParam("ManualPrivileges", DbType.Int32, 0);
        paramList.AddParam("OperSNPPHostID", DbType.Int32, null);
        paramList.AddParam("OperUseSNPP", DbType.Boolean, false);
        paramList.AddParam("OperUseEmail", DbType.Boolean, false);
        paramList.AddParam("ColorScheme", DbType.Int32, null);
        paramList.AddParam("PasswordExpiresIn", DbType.Int32, null);
        paramList.AddParam("LoginAttempts", DbType.Int32, null);
        paramList.AddParam("DisableLogoff", DbType.Boolean, true);
        paramList.AddParam("LanguageId", DbType.Int32, null);
        paramList.AddParam("EventCount", DbType.Int32, 10);
        paramList.AddParam("LastOperator", DbType.Guid, new Guid("1eeb696c-0e28-4702-8598-c379c95b45e1"));
        paramList.AddParam("LastWorkStation", DbType.String, null);
        paramList.AddParam("UTCOffset", DbType.Int32, MiscUtils.GetUTCOffset);
        paramList.AddParam("UserGroup", DbType.String, UserGroup);
        return ClientData.DBExecCommand("InsertLDAPOperator", paramList);
    }

    /// <summary>
    /// Used by PerformLogin to lock the form while the controller validates credentials.
    /// </summary>
    private void EnableDisableControls(bool bEnabled)
    {
        btnLogin.Enabled = bEnabled;
        txtUserName.Enabled = bEnabled;
        txtPassword.Enabled = bEnabled;
    }

    private string EncryptPassword(string pPass)
    {
        return DVREncryptionHelper.EncryptDecryptData(pPass, true);
    }

    /// <summary>
    /// Purpose string that binds the protected cookie data; Protect and Unprotect must use the same
    /// value, and changing it makes existing Password cookies decode to an empty string.
    /// </summary>
    private const string RememberedPasswordPurpose = "Login.RememberedPassword";

    /// <summary>
    /// Converts the text to UTF-8 bytes, protects them with the machine key under the fixed
    /// purpose, and returns Base64. Empty or null input gives an empty string without calling
    /// MachineKey.
    /// </summary>
    private static string ProtectCookieValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }
        byte[] protectedData = MachineKey.Protect(Encoding.UTF8.GetBytes(value), RememberedPasswordPurpose);
        return Convert.ToBase64String(protectedData);
    }

    /// <summary>
    /// Reverses ProtectCookieValue. Malformed Base64 (FormatException), data protected with another
    /// key or purpose (CryptographicException), or a null result each yield an empty string instead
    /// of an exception.
    /// </summary>
    private static string UnprotectCookieValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }
        try
        {
            byte[] data = MachineKey.Unprotect(Convert.FromBase64String(value), RememberedPasswordPurpose);
            return data == null ? string.Empty : Encoding.UTF8.GetString(data);
        }
        catch (FormatException)
        {
            return string.Empty;
        }
        catch (System.Security.Cryptography.CryptographicException)
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Preforms validation of the user login and password. Stores the user in the session if credentials are valid.
    /// </summary>
    /// <param name="userName">Credential user name</param>
    /// <param name="password">Credential password</param>
    /// <returns>True if user login/password is validated succesfully, false otherwise</returns>
    private bool PerformLogin(string userName, string password, bool makeOperAsCurrentOper, ref string errString)
    {
        bool isLoginValid = false;

        // Only an exactly empty name is rejected here; callers pass trimmed text, so a name made
        // only of spaces also reaches this check as empty.
        if (userName.Equals(String.Empty))
        {
            lblMsg.Text = LanguageLoader.GetText("Error_Enter_User_ID");
            return false;
        }

        // The form is disabled before validation and re-enabled in the finally block, so it is
        // enabled again even if ValidateUser throws.
        EnableDisableControls(false);
        try
        {
            // The LDAP paths pass a null password here; the native path passes the password typed
            // in or taken from the cookie.
            isLoginValid = _controller.ValidateUser(userName, password, makeOperAsCurrentOper, ref errString);
            if (isLoginValid)
            {
                Session["LoggedOnUser"] = userName;
                Session["UserHostAddress"] = Request.UserHostAddress;
                _controller.LogAudit("Web Interface", "Web Login: " + userName, Request.UserHostAddress);
                // Records this session as the latest one for the user name in application state.
                AddOrUpdateSessionID(userName);
            }
        }
        finally
        {
            EnableDisableControls(true);
        }

        return isLoginValid;
    }

    /// <summary>
    /// Writes an info line to the "CardAccess.Web.UI" logger. A null logger is skipped, and any
    /// logging exception is swallowed.
    /// </summary>
    private static void LogInfo(string message)
    {
        try
        {
            VelriRex.Logging.ILog log = VelriRex.Logging.Logger.GetLogger("CardAccess.Web.UI");
            log?.InfoFormat(@"- {0}", message);
        }
        catch { }
    }

    /// <summary>
    /// A null sender marks the automatic call from Page_Load. When system settings cannot be
    /// loaded, the handler does nothing and shows no message.
    /// </summary>
    protected void btnLogin_Click(object sender, ButtonEventArgs e)
    {
        lblSesstionExpiresMsg.Style.Add("display", "none");
        //reload sysSettings to make sure they are the latest (just in case someone changed them while we are sitting here)
        ClientData.LoadSystemSettings();
        ClientData.LoadWorkstationSettings();
        _sysSettings = ClientData.SystemSettings();
        if(_sysSettings != null)
        {
            bool isLDAPAuthentication = _sysSettings.UseLDAPAuthentication;
            bool isLDAPAuthorization = _sysSettings.UseLDAPAuthorization;
            string ldapPath = _sysSettings.LDAPPath.Trim();

            if (sender == null)
            {
                //NOTE: we did this to strip domain from IdentityName, we just sent up username from client
                string cleanedLdapPath = ldapPath.Replace("LDAP://", "").Replace("LDAPS://", "").ToLower();
                LogInfo("IdentityName: " + IdentityName);
                string windowsAccountName = IdentityName.ToLower().Replace(cleanedLdapPath, "");
                txtUserName.Text = windowsAccountName;
            }

            int userCount = (int)Application["UserCount"];
            int maxUserCount = 0;
            Int32.TryParse(ConfigurationManager.AppSettings["UserLicence"].ToString(), out maxUserCount);

            // The user name is trimmed and lowercased once, and every lookup, login call and audit
            // entry below uses this form.
            string userName = txtUserName.Text.Trim().ToLower();
            // The remembered password is used only for a real button click with an empty password
            // box and a Password cookie present. A cookie that cannot be unprotected gives an
            // empty password.
            if (sender != null && txtPassword.Text.Length == 0 && Request.Cookies["Password"] != null)
            {
                // A remembered login (box left empty): the password box's text is never written to the page, and the cookie below keeps it.
                txtPassword.Text = UnprotectCookieValue(Request.Cookies["Password"].Value);
            }
            string password = txtPassword.Text;

            string errString = string.Empty;
            bool makeOperAsCurrentOper = true;
            bool isLoginValid = false;

            // write session to be used in various files
            Context.Session["sysSettings"] = _sysSettings;
            // LDAP path. The principal context and the user found through it are disposed at the
            // end of this branch.
            if (isLDAPAuthentication || isLDAPAuthorization)
            {
                LogInfo("LDAPPath: " + ldapPath + "; userName: " + userName);
                PrincipalContext principalContext = LoginController.GetPrincipalContext(ldapPath, userName, password, true);
                UserPrincipal user = UserPrincipal.FindByIdentity(principalContext, userName);
                // Starts as two null entries so that the first- and last-name fallbacks below
                // still work when the directory returns no user.
                string[] operFirstLastName = new string[2];
                List<string> userGroups = new List<string>();
                if (user != null)
                {
                    operFirstLastName = LoginController.GetUserName(user);
                    userGroups = LoginController.GetUserGroup(user);
                }
                else
                {
                    LogInfo("user == null");
                }

                // Authentication-only mode: PerformLogin runs with a null password and only when
                // the directory found the user. If no user was found, isLoginValid stays false and
                // the failure message is shown.
                if (isLDAPAuthentication == true && isLDAPAuthorization == false)
                {
                    LogInfo("isLDAPAuthentication && !isLDAPAuthorization");
                    // LDAP (Active Directory) User is used for authentication, native GCM is used for authorization (privileges)
                    // GCM user name and password must match LDAP (Active Directory)
                    // User does not need to be assigned to specific AD group(s) - that is decided by GCM user privileges

                    if (user != null)
                    {
                        isLoginValid = PerformLogin(userName, null, makeOperAsCurrentOper, ref errString);
                        LogInfo($@"isLoginValid: {isLoginValid}");
                    }

                    if (isLoginValid == true)
                    {
                        // Passing ldapUser true makes DoValidUser skip the forced password-change
                        // prompt.
                        DoValidUser(userName, password, true);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(errString))
                        {
                            lblMsg.Text = errString;
                        }
                        else
                        {
                            lblMsg.Text = LanguageLoader.GetText("String_Login_Failed");
                            txtPassword.Focus();
                        }
                    }
                }

                CurrentOperatorClass operatorClass = (CurrentOperatorClass)HttpContext.Current.Session["CurrentOperator"];
                // The authorization step runs only when the directory found the user and no
                // operator is in session yet, so a user already logged in by the branch above is
                // not processed again.
                if (user != null && operatorClass == null && isLDAPAuthorization == true)
                {
                    LogInfo("user != null && currentOperator == null && isLDAPAuthorization");
                    // LDAP(Active Directory) User is used for authentication and authorization 
                    // GCM user name and password must match LDAP (Active Directory)
                    // LDAP user must be in specific AD Group that was assigned to specific GCM role
                    string applyRight = string.Empty;
                    // The first group, in the order GetUserGroup returns them, whose name matches
                    // an existing role wins. For example, groups ["Staff", "Guards"] with only
                    // "Guards" as a role give applyRight "Guards".
                    foreach (string item in userGroups)
                    {
                        if (ClientData.RoleNameExists(item))
                        {
                            applyRight = item;
                            break;
                        }
                    }
                    string loginName = string.IsNullOrWhiteSpace(userName) ? "auto assign" : userName;
                    // A directory first name "Ann" becomes "Ann ( auto assign )", and a blank one
                    // becomes "auto assign"; the last name follows the same rule.
                    string firstName = string.IsNullOrWhiteSpace(operFirstLastName[0]) ? "auto assign" : $@"{operFirstLastName[0]} ( {"auto assign"} )";
                    string lastName = string.IsNullOrWhiteSpace(operFirstLastName[1]) ? "auto assign" : $@"{operFirstLastName[1]} ( {"auto assign"} )";

                    // applyRight stays empty when no group matched a role, and that value is
                    // checked again here before any operator is created.
                    if (ClientData.RoleNameExists(applyRight))
                    {
                        string result = null;
                        // A new operator is inserted only when none exists with this login name;
                        // for an existing operator, result stays null and login proceeds directly.
                        if (!ClientData.OperatorExistsByName(loginName))
                        {
                            result = InsertLDAPOperator(applyRight, loginName, firstName, lastName);
                        }

                        if (string.IsNullOrEmpty(result))
                        {
                            isLoginValid = PerformLogin(loginName, null, makeOperAsCurrentOper, ref errString);
                            LogInfo($@"isLoginValid: {isLoginValid}");
                            if (isLoginValid == true)
                            {
                                DoValidUser(loginName, null, true);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(errString))
                                {
                                    lblMsg.Text = errString;
                                }
                            }
                        }
                        else
                        {
                            lblMsg.Text = result;
                        }
                    }
                    else
                    {
                        lblSesstionExpiresMsg.Style.Add("display", "inline-block");
                        lblSesstionExpiresMsg.Text = LanguageLoader.GetText("String_LDAP_Unauthorized");
                    }
                }
                else if (!string.IsNullOrEmpty(errString))
                {
                    lblMsg.Text = errString;
                }
                user?.Dispose();
                principalContext?.Dispose();
            }
            else
            {
                // Native path. CheckNonAminUserLoginAttempts returns -1 for a locked non-admin,
                // which disables the button, and -2 for an unknown login name, which shows the
                // generic failure; any other value continues to password validation.
                int userGood = CheckNonAminUserLoginAttempts(_sysSettings, userName, ref errString);
                if (userGood == -1)
                {
                    lblMsg.Text = errString = LanguageLoader.GetText("String_Too_Many_Login_Attempts");
                    btnLogin.Enabled = false;
                    return;
                }
                else if (userGood == -2)
                {
                    lblMsg.Text = LanguageLoader.GetText("String_Login_Failed");
                    txtPassword.Focus();
                    return;
                }
                else
                {//continue with release 4.0 login method
                    isLoginValid = PerformLogin(userName, password, makeOperAsCurrentOper, ref errString);
                    if (isLoginValid == true)
                    {
                        DoValidUser(userName, password, false);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(errString))
                        {
                            lblMsg.Text = errString;
                        }
                        else
                        {
                            lblMsg.Text = LanguageLoader.GetText("String_Login_Failed");
                            txtPassword.Focus();
                        }
                    }
                }
            }

            // Also disables the button when the controller's error text contains the localized
            // too-many-attempts message, not only when the attempt check found it.
            if (!string.IsNullOrEmpty(errString))
            {
                if (errString.Contains(LanguageLoader.GetText("String_Too_Many_Login_Attempts")))
                {
                    btnLogin.Enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Queries only when both LDAP flags are off, and with either flag on returns 1 without a
    /// query. Otherwise it returns -2 when no operator row matches, -1 when a non-admin has more
    /// than four attempts, and 1 otherwise. Single quotes in the name are doubled, so O'Neil
    /// becomes O''Neil in the query text.
    /// </summary>
    private int CheckNonAminUserLoginAttempts(VelriRex.KnownObjects.SystemSettingsClass sysSettings, string operLoginName, ref string errString)
    {
        if (!sysSettings.UseLDAPAuthentication && !sysSettings.UseLDAPAuthorization)
        {
            DataSet ds = new DataSet();
            ds = ClientData.SqlQuery
            (
     @"
select OperLoginName, LoginAttempts, LastLoginAttemptDt, IsGlobalAdministrator from operators where OperLoginName='" + (operLoginName ?? string.Empty).Replace("'", "''") + @"'
"
            );

            int loginAttemptsCnt = 0;
            bool isAdmin = false;

            if (MiscUtils.GotData(ds))
            {
                // Only the first matching row is read.
                DataRow row = ds.Tables[0].Rows[0];
                loginAttemptsCnt = MiscUtils.CheckIntNull("LoginAttempts", row);
                isAdmin = MiscUtils.CheckBooleanNull("IsGlobalAdministrator", row);
            }
            else
            {
                //no operator with this login name was found
                return -2;
            }

            // Example: a non-admin with 5 attempts gets -1, with 4 attempts gets 1, and an
            // administrator gets 1 at any count.
            if (!isAdmin && loginAttemptsCnt > 4)
            {
                errString = LanguageLoader.GetText("String_Too_Many_Login_Attempts");
                return -1;
            }
        }

        return 1;
    }

    /// <summary>
    /// Finishes a successful login. It relies on Session["CurrentOperator"] having been set during
    /// validation, since it is cast and read without a null check.
    /// </summary>
    private void DoValidUser(string userName, string password, bool ldapUser)
    {
        int utcOffsetInMins = 0;
        int logOffTimeMin = 30;

        if (!string.IsNullOrEmpty(hfUTCOffset.Value))
        {
            // The client-supplied offset is parsed with Convert.ToInt32, which throws on text that
            // is not an integer.
            utcOffsetInMins = Convert.ToInt32(hfUTCOffset.Value);
            Session["UTCOffset"] = utcOffsetInMins;
        }

        // The timeout is 1440 minutes when the operator has log-off disabled, otherwise the
        // operator's AutoLogOffTime; this one value sets both the ticket expiry and the session
        // timeout.
        if (((CurrentOperatorClass)Session["CurrentOperator"]).DisableLogoff)
        {
            // 1440 Mins = 24 hours
            logOffTimeMin = 1440;
        }
        else
        {
            logOffTimeMin = ((CurrentOperatorClass)Session["CurrentOperator"]).AutoLogOffTime;
        }

        //save the username, password and rember me checkbox to cookies
        if (chkRememberMe.Checked)
        {
            Response.Cookies["UserName"].Expires = DateTime.Now.AddDays(1);
            Response.Cookies["Password"].Expires = DateTime.Now.AddDays(1);
            Response.Cookies["RememberMe"].Expires = DateTime.Now.AddDays(1);
        }
        else
        {
            Response.Cookies["UserName"].Expires = DateTime.Now.AddDays(-1);
            Response.Cookies["Password"].Expires = DateTime.Now.AddDays(-1);
            Response.Cookies["RememberMe"].Expires = DateTime.Now.AddDays(-1);
        }
        Response.Cookies["UserName"].Value = txtUserName.Text.Trim();
        // The password is stored only in machine-key-protected form; btnLogin_Click unprotects it
        // when the password box is left empty.
        Response.Cookies["Password"].Value = ProtectCookieValue(txtPassword.Text.Trim());
        Response.Cookies["RememberMe"].Value = chkRememberMe.Checked.ToString();
        // Each remember-me cookie is hidden from page script and marked Secure only when the
        // current request came over HTTPS.
        foreach (string cookieName in new[] { "UserName", "Password", "RememberMe" })
        {
            Response.Cookies[cookieName].HttpOnly = true;
            Response.Cookies[cookieName].Secure = Request.IsSecureConnection;
        }

        //Create an Authentication ticket with all the necessary information.
        string userData = "ApplicationSpecific data for this user.";

        // Non-persistent ticket whose expiry matches the session timeout. For example, an
        // AutoLogOffTime of 15 gives a ticket expiring 15 minutes after issue and a 15-minute
        // session.
        FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(
          1,                                           //Ticket version - should always be 1
          userName,                                   //Username associated with the ticket
          DateTime.Now,                                //Date Ticket issued
          DateTime.Now.AddMinutes(logOffTimeMin),       //Expiration date of the ticket
          false,                                       //Is Ticket persistant i.e. is a cookie
          userData,                                    //UserData - you can store additional user-related data here, e.g. Roles, Preferences.
          FormsAuthentication.FormsCookiePath);        //String containing the forms cookie path

          string encTicket = FormsAuthentication.Encrypt(ticket);
        //Now create a cookie, stuff the above data in it, and send it to the client.
        Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, encTicket));
        Session.Timeout = logOffTimeMin;

        // Only native users whose operator requires a password update get the change form. The
        // user name and password are kept in session as UID and PTC, and the client script opens
        // the form instead of redirecting. LDAP users always take the redirect branch.
        if (!ldapUser && ((CurrentOperatorClass)Session["CurrentOperator"]).PasswordRequiresUpdate)
        {
            Session["PTC"] = password;
            Session["UID"] = userName;
            ClientScript.RegisterClientScriptBlock(GetType(), "ChangePassword", "openChangePWForm()", true);
        }
        else
        {
            _controller.InsertUpdateStation(userName);
            // Records the station for the user before the framework redirects to the requested
            // return URL or to the default page.
            FormsAuthentication.RedirectFromLoginPage(userName, false);
        }
    }
    #endregion

    #region Track BreadCrumbs
    /// <summary>
    /// Increments the application counter under the application lock, so that concurrent requests
    /// cannot interleave the read and the write.
    /// </summary>
    private void IncreaseUserCount(string userIP)
    {
        Application.Lock();
        Application[userIP] = (int)Application[userIP] + 1;
        Application.UnLock();
    }

    /// <summary>
    /// Decrements under the application lock without going below zero; a value that does not parse
    /// as an integer is stored back as 0.
    /// </summary>
    private void DecreaseUserCount(string userIP)
    {
        Application.Lock();
        int userCount = 0;
        Int32.TryParse(Application[userIP].ToString(), out userCount);
        if(userCount > 0)
        {
            userCount -= 1;
        }
        Application[userIP] = userCount;
        Application.UnLock();
    }

    /// <summary>
    /// A later login under the same name overwrites the stored session ID, so only the most recent
    /// session is kept per user.
    /// </summary>
    private void AddOrUpdateSessionID(string userName)
    {
        Application.Lock();
        Application[userName] = Session.SessionID;
        Application.UnLock();
    }

    #endregion
    /// <summary>
    /// Static page method for client script; it runs the same workstation licence check as
    /// Page_Load for the caller's address and returns the result with its message.
    /// </summary>
    [WebMethod]
    public static LicenseCheckResponse CheckValidLicense()
    {
        LicenseCheckResponse licResponseObj = new LicenseCheckResponse();
        string errorString  = string.Empty;
        licResponseObj.IsValid = ClientData.ValidLicense("WorkstationCount", HttpContext.Current.Request.UserHostAddress, ref errorString);
        licResponseObj.LicenseCheckMsg = errorString;

        return licResponseObj;
    }

    /// <summary>
    /// Reports only the LDAP authentication flag, and returns false when system settings are
    /// unavailable.
    /// </summary>
    [WebMethod]
    public static bool CheckLadp()
    {
        bool ladpEnabled = false;
        SystemSettingsClass _sysSettings = ClientData.SystemSettings();

        if(_sysSettings != null)
        {
            ladpEnabled = _sysSettings.UseLDAPAuthentication;
        }

        return ladpEnabled;
    }

    /// <summary>
    /// Starts at true and becomes false only when a dataset comes back whose first table has no
    /// rows; a null dataset leaves the answer true.
    /// </summary>
    [WebMethod]
    public static bool CheckUserLoggedIn(string userName)
    {
        CAUtilityHelper.FillAccessModule();        
        bool bLoggedOn = true;
        QueryParamList paramList = new QueryParamList();
        paramList.AddParam("@LoggedOn", DbType.Boolean, bLoggedOn);
        paramList.AddParam("@Operator", DbType.String, userName);
        DataSet ds = ClientData.GetLiveEventResultSet("userexistsstationweb1", paramList);
        if (ds != null && ds.Tables[0].Rows.Count < 1)
        {
            bLoggedOn = false;
        }

        return bLoggedOn;
    }

    /// <summary>
    /// Validates the credentials and returns the operator's password-update flag only when
    /// LoginAttempts is 0, storing the password hash in session at that point. A non-admin with
    /// more than four attempts, any other non-zero count, or invalid credentials all return false.
    /// </summary>
    [WebMethod]
    public static bool CheckPasswordRequiresUpdate(string userName, string password)
    {
        bool isUpdateRequired = false;
        CurrentOperatorClass tempCurOp = ClientData.IsLoginValid(userName, password);
        if (tempCurOp != null)
        {
            if (tempCurOp.LoginAttempts > 4 && !tempCurOp.IsAdmin)
            {
                isUpdateRequired = false;
            }
            else if (tempCurOp.LoginAttempts == 0)
            {
                HttpContext.Current.Session["PasswordHash"] = tempCurOp.HashedPassword;
                isUpdateRequired = tempCurOp.PasswordRequiresUpdate;
            }
            else
            {
                isUpdateRequired = false;
            }
        }

        return isUpdateRequired;
    }

    /// <summary>
    /// Returns an empty string when the change succeeded, otherwise the first failing message. The
    /// checks run in order: strength, stored hash, current password, empty fields, confirmation
    /// match, strong-password rules, reuse, then the database change. Without a hash left in
    /// session by CheckPasswordRequiresUpdate, it returns the change error.
    /// </summary>
    [WebMethod]
    public static string IsValidPasswordChange(string userName, string newPassword, string confirmPassword, string currentPassword)
    {
        if (!PasswordAdvisor.IsStrengthPassword(newPassword))
        {
            return LanguageLoader.GetText("String_PasswordStrength");
        }
        else
        {
            if (HttpContext.Current.Session["PasswordHash"] != null)
            {
                string prevPasswordHashValue = HttpContext.Current.Session["PasswordHash"].ToString();
                if (string.IsNullOrEmpty(prevPasswordHashValue) || string.Equals(prevPasswordHashValue, CurrentOperatorClass.GenerateHashedPassword(currentPassword)))
                {
                    if (string.IsNullOrEmpty(newPassword) || string.IsNullOrEmpty(confirmPassword))
                    {
                        return "You must enter a valid password.";
                    }
                    if (!string.Equals(newPassword, confirmPassword))
                    {
                        return "Your new password and the confirmation password do not match!";
                    }

                    if (ClientData.UseStrongPasswords())
                    {
                        if (string.IsNullOrEmpty(ClientData.PasswordRegEx()))
                        {
                            if (newPassword.Length < ClientData.PasswordMinLength())
                            {
                                return LanguageLoader.GetText("String_MinimumPassLength") + " " + ClientData.PasswordMinLength();
                            }
                            // Counts characters removed by the pattern \W|_, meaning the non-word
                            // characters and underscores. "ab_c!1" has length 6 and "abc1"
                            // remains, so 2 are counted; digits do not count.
                            if (ClientData.PasswordMinNonAlphaChars() != 0 && newPassword.Length - System.Text.RegularExpressions.Regex.Replace(newPassword, @"\W|_", "").Length < ClientData.PasswordMinNonAlphaChars())
                            {
                                return LanguageLoader.GetText("String_PasswordMinNonAlphaChars") + " " + ClientData.PasswordMinNonAlphaChars();
                            }
                        }
                        else if (!System.Text.RegularExpressions.Regex.IsMatch(newPassword, ClientData.PasswordRegEx()))
                        {
                            return LanguageLoader.GetText("String_PassRex");
                        }
                    }
                    // The comparison ignores case, so "Secret1" cannot be changed to "SECRET1".
                    if (string.Equals(currentPassword, newPassword, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return "Your new password can not be the same as the existing password!";
                    }

                    string changeStatus;
                    if (!ClientData.ChangeOperatorPassword(userName, currentPassword, newPassword, out changeStatus))
                    {
                        return LanguageLoader.GetText("Error_Changing_Password");
                    }
                }
                else
                {
                    return "The current password you have entered is incorrect!";
                }
            }
            else
            {
                return LanguageLoader.GetText("Error_Changing_Password");
            }

            return string.Empty;           
        }
    }

    private SearchResult FindUserInLdap(string path, string domain, string userName, string pass, ref string error)
    {
        SearchResult user = null;

        try
        {
            string basePath = domain + @"\" + userName;

            using (DirectoryEntry domainEntry = new DirectoryEntry(path, basePath, pass))
            {
                using (DirectorySearcher searcher = new DirectorySearcher(domainEntry))
                {
                    searcher.Filter = "(SAMAccountName=" + userName + ")";
                    user = searcher.FindOne();
                }
            }
        }
        catch (Exception ex)
        {
            error = ex.Message;
        }

        return user;
    }
}
