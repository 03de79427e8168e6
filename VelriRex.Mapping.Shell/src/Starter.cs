/*
 * Starts the client shell. It connects to the servers, logs an operator in, applies that
 * operator's theme and shows the host window modally. start() runs checkServersStatus first and
 * stops if it fails. validateLogIn then chooses a route: LDAP login as the current Windows
 * account, LDAP login that may first insert an operator record for the user's directory group, or
 * credentials from the command line or the login dialog. The LDAP flags and path are public static
 * fields that validateLogIn fills from the system settings. The logoff time and auto-logoff flag
 * come back through ref parameters and are handed to the HostForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;


using VelriRex.Mapping.Module;


using VelriRex.Mapping.Facade;
using VelriRex.Languages;
using System.DirectoryServices;
using System.Security.Principal;
using Telratix.Common;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.Mapping.Module.Interfaces;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Mapping.Shell
{
    /// <summary>
    /// Singleton that runs application startup; callers reach it through the starter property.
    /// </summary>
    public class Starter
    {
        /// <summary>
        /// Backing instance for starter; null until the first read unless assigned through the
        /// setter.
        /// </summary>
        private static Starter _starter;
        /// <summary>
        /// This and the next two fields are refreshed in validateLogIn only when the connection
        /// setup succeeds and settings exist; otherwise they keep their previous values.
        /// </summary>
        public static bool isLDAPAuthentication = false;
        public static bool isLDAPAuthorization = false;
        public static string LDAPPath  = null;

        #region singleton component
        /// <summary>
        /// Private so that instances come only from the starter property.
        /// </summary>
        private Starter() 
        {
        }

        /// <summary>
        /// Creates the instance lazily on first read; assigning null through the setter makes the
        /// next read build a fresh one.
        /// </summary>
        public static Starter starter
        {
            get
            {
                if (_starter == null)
                {
                    _starter = new Starter();
                }

                return _starter;
            }
            set
            {
                _starter = value;
            }
        }
        #endregion

        /// <summary>
        /// Order matters: register the assembly and device icon, check the servers, log in, then
        /// apply the theme and show the host. The theme is applied only after a successful login,
        /// from OperatorFacade.Theme.
        /// </summary>
        public void start()
        {
            // Records this assembly in ClientData before any login or window code runs.
            ClientData.AccessModule = Assembly.GetExecutingAssembly();

            new LoadSystem().LoadDeviceIcon();

			// These stay at 0 and false unless a login succeeds, and on failure the host window is
			// never shown.
			int logOffTime = 0;
			bool disableAutoLogoff = false;
			// On failure checkServersStatus has already shown the error and requested shutdown, so
			// start just returns.
			if (!checkServersStatus())
			{
                return;
            }

            if (validateLogIn(ref logOffTime, ref disableAutoLogoff))
			{
                ThemeController tc = new ThemeController();
                tc.setTheme(OperatorFacade.Theme);

                HostForm h = new HostForm();
                h.logOffTime = logOffTime;
                h.disableAutoLogoff = disableAutoLogoff;

                //MainWindow is HostForm
                Application.Current.MainWindow = h;
                // Modal, so start returns only after the host window closes.
                h.ShowDialog();
            }
        }

       /// <summary>
       /// EnsureConnectionSetup reports a failure through its ref string, and a null string means
       /// success. The event receiver is started before that string is checked, so it runs in both
       /// cases. On error the method shows a localized message, sets exit code 2, asks the
       /// application to shut down and returns false.
       /// </summary>
       private bool checkServersStatus()
        {
            string error = null;
            ObmelorLogin.EnsureConnectionSetup(ref error);
            ObmelorEventReceiver.Run();

            if (error != null)
            {
                MessageBox.Show(error, LanguageLoader.GetText("String_Connection"), MessageBoxButton.OK, MessageBoxImage.Error);
                System.Environment.ExitCode = 2;
                Application.Current.Shutdown();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when one of the loginView.login calls, or the dialog, succeeds, and
        /// only then copies the logoff values out. If the AppDomain already holds both UserName and
        /// Password, none of the branches run and the result is false.
        /// </summary>
        private bool validateLogIn(ref int LogOffTime, ref bool DisableAutoLogoff)
		{
            bool success = false;

            LoginView loginView = new LoginView();

            SystemSettingsClass SystemSettings = SystemFacade.SysSettings();

            // If either value is missing, the full login logic runs.
            if(AppDomain.CurrentDomain.GetData("UserName") == null || AppDomain.CurrentDomain.GetData("Password") == null)
            {
                if(SystemFacade.EnsureConnectionSetup() && SystemSettings != null)
                {
                    isLDAPAuthentication = SystemSettings.UseLDAPAuthentication;
                    isLDAPAuthorization = SystemSettings.UseLDAPAuthorization;
                    LDAPPath = SystemSettings.LDAPPath;
                }

                // Either LDAP flag selects the directory route. When both are false, the
                // command-line or dialog route below is used.
                if (isLDAPAuthentication || isLDAPAuthorization)
                {
                    string path = SystemSettings.LDAPPath;
                    string domainLoginName = Environment.UserDomainName + "\\" + Environment.UserName;

                    // The search uses the bare Windows user name. The SID comparison then discards
                    // a directory entry that has the same name but belongs to a different account.
                    SearchResult foundUser = LdapHelper.FindUserInLdap(path, Environment.UserName);
                    if (foundUser != null && !IsCurrentWindowsUser(foundUser))
                    {
                        foundUser = null;
                    }

                    // The default two-element array lets user[0] and user[1] be read below even
                    // when no directory user was found; they are then null and become "auto
                    // assign".
                    string[] user = new string[2];

                    List<string> groups = new List<string>();

                    if (foundUser != null)
                    {
                        user = LdapHelper.GetUserName(foundUser.Path);
                        groups = LdapHelper.GetUserGroup(foundUser, false);
                    }

                    // Authentication without authorization: the user logs in under the Windows
                    // name with no password, and only when the directory match is the current
                    // account. Otherwise "Not Authorized" is shown.
                    if (isLDAPAuthentication && !isLDAPAuthorization)
                    {
                        if (foundUser != null)
                        {
                            success = loginView.login(Environment.UserName, (string)null, false);
                        }

                        if (success)
                        {
                            LogOffTime = loginView.LogOffTime;
                            DisableAutoLogoff = loginView.DisableAutoLogOff;
                        }
                        else
                        {
                            MessageBox.Show(LanguageLoader.GetText("String_Not_Authorized"), "LDAP", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }

                    // Authorization, with or without authentication. The role is the first
                    // directory group that ClientData knows as a role name, or empty if none
                    // matches.
                    if (isLDAPAuthorization)
                    {
                        string strRoleName = string.Empty;

                        foreach (string group in groups)
                        {
                            if (ClientData.RoleNameExists(group))
                            {
                                strRoleName = group;

                                break;
                            }
                        }

                        // Example: user[0] = "Ann" gives surName "Ann ( auto assign )", while a
                        // blank user[0] gives plain "auto assign". name equals the Windows user
                        // name unless that name is blank.
                        var name = string.IsNullOrWhiteSpace(Environment.UserName) ? "auto assign" : Environment.UserName;
                        var surName = string.IsNullOrWhiteSpace(user[0]) ? "auto assign" : string.Format("{0} ( {1} )", user[0], "auto assign");
                        var lastName = string.IsNullOrWhiteSpace(user[1]) ? "auto assign" : string.Format("{0} ( {1} )", user[1], "auto assign");

                        // If no group matched, strRoleName is empty. When SystemFacade does not
                        // accept the role, "Not Authorized" is shown and success stays false.
                        if (SystemFacade.RoleNameExists(strRoleName))
                        {
                            // An operator who already exists under this role logs in directly in
                            // the else branch. Otherwise an operator is looked up under name and
                            // inserted if missing.
                            if (!SystemFacade.OperatorExists(Environment.UserName, strRoleName))
                            {
                                var errorMsg = string.Empty;
                                if (!SystemFacade.OperatorExists(name, strRoleName))
                                {
                                    // The new operator row goes through the InsertLDAPOperator
                                    // command. It gets a fresh Guid, the directory names, no
                                    // password, the role as UserGroup and fixed defaults such as
                                    // LogoffTime 5 and DisableLogoff true.
                                    Guid operID = System.Guid.NewGuid();

                                    QueryParamList qp = new QueryParamList();

                                    qp.AddParam("OperatorID", DbType.Guid, operID);
                                    qp.AddParam("OperFName", DbType.String, surName);
                                    qp.AddParam("OperLName", DbType.String, lastName);
                                    qp.AddParam("OperLoginName", DbType.String, name);
                                    qp.AddParam("Enabled", DbType.Boolean, true);
                                    qp.AddParam("OperPassword", DbType.String, null);
                                    qp.AddParam("PhoneNo", DbType.String, null);
                                    qp.AddParam("EmailID", DbType.String, null);
                                    qp.AddParam("PagerID", DbType.String, null);
                                    qp.AddParam("LastLoggedIn", DbType.DateTime, DateTime.UtcNow);
                                    qp.AddParam("LastLoggedInUncName", DbType.String, null);
                                    qp.AddParam("LogoffTime", DbType.Int32, 5);
                                    qp.AddParam("AutoAckTime", DbType.Int32, 5);
                                    qp.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                                    qp.AddParam("PasswordRequiresUpdate", DbType.Boolean, false);
                                    qp.AddParam("IsGlobalAdministrator", DbType.Boolean, false);
                                    qp.AddParam("MaxThreatLevelAllowed", DbType.Int32, null);
                                    qp.AddParam("CanChangeThreatLevel", DbType.Boolean, false);
                                    qp.AddParam("UseLegacyDisplay", DbType.Boolean, true);
                                    qp.AddParam("ManualPrivileges", DbType.Int32, 0);
                                    qp.AddParam("OperSNPPHostID", DbType.Int32, null);
                                    qp.AddParam("OperUseSNPP", DbType.Boolean, false);
                                    qp.AddParam("OperUseEmail", DbType.Boolean, false);
                                    qp.AddParam("ColorScheme", DbType.Int32, null);
                                    qp.AddParam("PasswordExpiresIn", DbType.Int32, null);
                                    qp.AddParam("LoginAttempts", DbType.Int32, null);
                                    qp.AddParam("DisableLogoff", DbType.Boolean, true);
                                    qp.AddParam("LanguageId", DbType.Int32, null);
                                    qp.AddParam("LastOperator", DbType.Guid, new Guid("{1eeb696c-0e28-4702-8598-c379c95b45e1}"));
                                    qp.AddParam("LastWorkStation", DbType.String, null);
                                    qp.AddParam("UTCOffset", DbType.Int32, Telratix.Common.MiscUtils.GetUTCOffset);
                                    qp.AddParam("UserGroup", DbType.String, strRoleName);

                                    SystemFacade.DBExecCommand("InsertLDAPOperator", qp);
                                }

                                if (string.IsNullOrEmpty(errorMsg))
                                {
                                    // Logs in with name, the login name under which the operator
                                    // was just inserted or already found, with no password.
                                    success = loginView.login(name, (string)null, false);

                                    if (success)
                                    {
                                        LogOffTime = loginView.LogOffTime;
                                        DisableAutoLogoff = loginView.DisableAutoLogOff;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(errorMsg);
                                }
                            }
                            else
                            {
                                success = loginView.login(Environment.UserName, (string)null, false);

                                if (success)
                                {
                                    LogOffTime = loginView.LogOffTime;
                                    DisableAutoLogoff = loginView.DisableAutoLogOff;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(LanguageLoader.GetText("String_Not_Authorized"), "LDAP", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
                else
                {
                    //use the credentials from the command-line arguments (a password of "-" read from standard input) when they are set
                    if (Application.Current.Properties.Contains("Args"))
                    {
                        // The presence of "Args" switches to the ArgUserName and ArgPassword
                        // properties instead of showing the dialog.
                        success = loginView.login(Application.Current.Properties["ArgUserName"].ToString(), Application.Current.Properties["ArgPassword"].ToString());
                    }
                    else
                    {
                        // Shows the interactive dialog, and its result decides success.
                        success = loginView.ShowDialog().Value;
                    }

                    if (success)
                    {
                        LogOffTime = loginView.LogOffTime;
                        DisableAutoLogoff = loginView.DisableAutoLogOff;
                    }
                }
            }


            return success;
        }

        /// <summary>
        /// Compares the directory entry's binary objectSid with the SID of the identity running
        /// this process. Returns false if either SID is missing. Both the entry and the identity
        /// are disposed afterwards.
        /// </summary>
        private static bool IsCurrentWindowsUser(SearchResult foundUser)
        {
            using (DirectoryEntry entry = foundUser.GetDirectoryEntry())
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                byte[] sid = entry.Properties["objectSid"].Value as byte[];
                SecurityIdentifier current = identity.User;
                // The byte array is parsed from offset 0 into a SecurityIdentifier, so the
                // comparison works on SIDs rather than on names.
                return sid != null && current != null && new SecurityIdentifier(sid, 0).Equals(current);
            }
        }
    }
}
