// -----------------------------------------------------------------------
//  Name        :   ShellController.cs
//  Purpose     :   Does shell setup and control for the application
//                  Loads all add-in dlls and sets up related plugins.
//                  Due to the client-server nature of the application a 
//                  login id is determined and sent into the SQL server db
//                  on the connection string.  The returned object is
//                  the Operator object which has plugin info and pulls back
//                  from the StartUp stored specific plugins to load and any
//                  specific actions the plugin should perform.
// -----------------------------------------------------------------------

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.Common;
using CardAccess.Settings;
using Infragistics.Win.UltraWinToolbars;
using Telratix.Common;
using VelriRex.Reports;
using VelriRex.Plugin.ControlLibrary;


namespace VelriRex.Shell
{
    #region ShellController Class

    /// <summary>
    /// Static hub between the shell form and the plugin assemblies. It handles login, loads plugin
    /// DLLs, builds menus and toolbars from menu XML, routes screen requests and editor events, and
    /// drives shutdown and restart. All state lives in static fields. The expected order is
    /// HandleLogin, then ConfigureShell, then LoadOperatorSettings. LoadOperatorSettings returns
    /// early while the operator or the shell form is still null.
    /// </summary>
    internal static class ShellController
    {
        /// <summary>
        /// One entry per screen key in _pluginScreens. It ties an editor key to the plugin that
        /// supplied it and caches the screen object that plugin created. DisplayScreen asks the
        /// plugin for an editor only while ScreenObject is null, and ResetShowStatus clears it
        /// again when the screen closes.
        /// </summary>
        public class ScreenView
        {
            /// <summary>
            /// Holds the editor object returned by the plugin, or the ElementHost that wraps it
            /// when the plugin reported a WPF control. Null means no screen is currently built for
            /// this key.
            /// </summary>
            public object ScreenObject;
            /// <summary>
            /// Category and title keys captured from GetEditorForObject when the editor is first
            /// created. They are reused when DisplayScreen brings an already open screen back to
            /// the front.
            /// </summary>
            public string categoryKey;
            public string screenTitleKey;
            /// <summary>
            /// Set to true once DisplayScreen has shown the screen with an editor. While it is
            /// true, later requests send the SHOW_OPENED_TAB marker instead of a new display.
            /// ResetShowStatus sets it back to false.
            /// </summary>
            public bool IsSelected;
            /// <summary>
            /// The plugin asked for the editor. SetupShellForAddIn assigns the first plugin that
            /// claims each key, and later claims are ignored.
            /// </summary>
            public DorteLorPlugin dortelorPlugin;

            public ScreenView(DorteLorPlugin dortelorPlugin)
            {
                this.dortelorPlugin = dortelorPlugin;
            }
        }

        #region variables
        /// <summary>
        /// Assembly titles of every plugin file LoadModule loads, whether or not a plugin type is
        /// found in it. Exposed through LoadedModuleDescriptions.
        /// </summary>
        private static List<string> _loadedModuleDescriptions = new List<string>();
        /// <summary>
        /// Set by MarkShutdown and never cleared in this class; read through IsShuttingDown.
        /// </summary>
        private static bool _isShuttingDown = false;
        /// <summary>
        /// Named mutex owned while this instance runs. MarkShutdown closes it so a restarted
        /// process can acquire the same name.
        /// </summary>
        private static Mutex _singleInstanceMutex = null;

        /// <summary>
        /// Filled from system settings in HandleLogin. When either LDAP flag is set, login goes
        /// through the directory instead of the login dialog, and DoShutdownRestartCommonCode
        /// always exits instead of restarting.
        /// </summary>
        public static bool isLDAPAuthentication = false;
        public static bool isLDAPAuthorization = false;
        public static string LDAPPath = null;

        /// <summary>
        /// Editors wired to the shell's event handlers by AddActiveEditor and unwired by
        /// RemoveActiveEditor. The broadcast handlers and the log-off checks walk this list.
        /// </summary>
        private static List<DorteLorPluginEditor> _activeEditors = new List<DorteLorPluginEditor>();
        /// <summary>
        /// Plugin instances created by LoadModule, kept in load order. Notifications, menu clicks
        /// and log-off checks iterate them in that order.
        /// </summary>
        private static List<DorteLorPlugin> _plugins = new List<DorteLorPlugin>();
        /// <summary>
        /// Maps an editor key from a plugin's ObjectTypeEditors to the ScreenView that serves it.
        /// </summary>
        private static Dictionary<string, ScreenView> _pluginScreens = new Dictionary<string, ScreenView>();
        /// <summary>
        /// Maps a menu tool key to the screen key named by that tool's ScreenKey attribute in menu
        /// XML. SetupMenuItemScreenLink fills it. Menu clicks and event records use it to open
        /// screens.
        /// </summary>
        private static Dictionary<string, string> _menuItemScreenLinks = new Dictionary<string, string>();
        /// <summary>
        /// Main form, set by ConfigureShell. LoadOperatorSettings and the screen methods return
        /// early while it is null.
        /// </summary>
        private static ShellForm _shell;
        /// <summary>
        /// Startup splash created by LaunchSplash. LoadOperatorSettings reads InvokeRequired on it,
        /// so the splash must exist before plugin loading starts.
        /// </summary>
        private static SplashForm _splash = null;
        /// <summary>
        /// Cleared whenever CurrentOperator changes to a different object. LoadOperatorSettings
        /// returns early while it is true.
        /// </summary>
        private static bool _operSetup = false;
        /// <summary>
        /// The logged-in operator. Null means login failed or the operator was forced off. A null
        /// value sends shutdown into its no-operator branch.
        /// </summary>
        private static CurrentOperatorClass _currentOper = null;
        /// <summary>
        /// The Plugins folder under the application start-up path. Both plugin loaders scan it.
        /// </summary>
        private static string PluginPath = Path.Combine(Application.StartupPath, "Plugins");
        /// <summary>
        /// Filled from an sp: command line argument or from setShutdownPassword, then handed to the
        /// LoginForm. ForceRestart writes a fresh sp: argument for the restarted process.
        /// </summary>
        private static string shutdownPassword = string.Empty;
        // Message shown when the archive settings are not defined
        private static FormUserMessage frmUserMsg = null;
        /// <summary>
        /// Result of the OperatorScreenPermissions query, kept by ApplyMenuPrivilege.
        /// editor_ViewRecordNeeded later searches it for a menu's SecurityLevel.
        /// </summary>
        private static DataSet ds = new DataSet();

        //Temporary storage for things added in Post State
        static Dictionary<string, Dictionary<string, int>> _menuTmp = new Dictionary<string, Dictionary<string, int>>();
        /// <summary>
        /// Toolbar counterpart of _menuTmp, keyed by toolbar name. PostToolbarSetup places its
        /// entries and then sets the field to null, after which AddToTmpToolbar ignores new
        /// entries.
        /// </summary>
        static Dictionary<string, Dictionary<string, int>> _toolbarTmp = new Dictionary<string, Dictionary<string, int>>();
        /// <summary>
        /// Lower-cased "parent -|- tool" keys of deferred tools whose XML asked for IsFirstInGroup.
        /// PostBeginsGroupCleanup clears it after both post-setup passes.
        /// </summary>
        static List<string> _toolBeginsGroup = new List<string>();
       
        /// <summary>
        /// File names that IsAllowedByLicense accepts without the api license check. Matching
        /// against them ignores case.
        /// </summary>
        static string[] ca4kPlugins = {
                              "CardAccess.AccessGroups.dll"
                            , "CardAccess.ApbAreas.dll"
                            , "CardAccess.AuditTrail.dll"
                            , "CardAccess.BadgeHoldersIn.dll"
                            , "CardAccess.Badging3000.dll"
                            , "CardAccess.Configuration.dll"
                            , "CardAccess.DVR.dll"
                            , "CardAccess.FacilityCodes.dll"
                            , "CardAccess.FacilityMaps.dll"
                            , "CardAccess.FindUsage.dll"
                            , "CardAccess.Formats.dll"
                            , "CardAccess.GuardStation.dll"
                            , "CardAccess.Holidays.dll"
                            , "CardAccess.LockDownAreas.dll"
                            , "CardAccess.ManualArchive.dll"
                            , "CardAccess.ManualControls.dll"
                            , "CardAccess.OperatorManagement.dll"
                            , "CardAccess.Personnel.dll"
                            , "CardAccess.ReportsUI.dll"
                            , "CardAccess.Stations.dll"
                            , "CardAccess.Status.dll"
                            , "CardAccess.ThreatLevel.dll"
                            , "CardAccess.TimeSchedules.dll"
                            , "CardAccess.ViewHistory.dll"
                            , "CardAccess.WirelessLocks.Gui.dll"
                          };
        #endregion

        #region Application StartUp
        /// <summary>
        /// Creates the named mutex with initial ownership. createdNew comes back false when another
        /// process already holds a mutex named after the application's product name.
        /// </summary>
        private static bool ShouldStartup()
        {
            bool createdNew = false;

            // This mutex ensures only 1 instance of the app will start.
            _singleInstanceMutex = new Mutex(true, Application.ProductName, out createdNew);

            return createdNew; // only proceed if we created the first instance
        }


        /// <summary>
        /// Gets a list of the assemblies that have been loaded as plugins.
        /// </summary>
        public static List<string> LoadedModuleDescriptions
        {
            // Returns the list itself, not a copy, so callers see later additions and can change
            // it.
            get { return _loadedModuleDescriptions; }
        }

        #endregion

        #region Application Shutdown
        private static void MarkShutdown()
        {
            _isShuttingDown = true;

            // The null check, plus nulling the field after Close, makes repeated calls to
            // MarkShutdown harmless.
            if (_singleInstanceMutex != null)
            {
                _singleInstanceMutex.Close();
                _singleInstanceMutex = null;
            }
        }

        /// <summary>
        /// Gets whether the shell shutdown has been called.
        /// </summary>
        public static bool IsShuttingDown
        {
            get { return _isShuttingDown; }
        }
        #endregion

        /// <summary>
        /// Gets and sets the current operator.  Also flags the reset of setup if required.
        /// </summary>
        public static CurrentOperatorClass CurrentOperator
        {
            get { return _currentOper; }
            private set
            {
                // Assigning the same object keeps setup marked as done. Any different operator,
                // including null, makes LoadOperatorSettings run again.
                if (value != _currentOper)
                {
                    _currentOper = value;
                    _operSetup = false;
                }
            }
        }

        /// <summary>
        /// Forces the shut down password to a value before calling Login
        /// </summary>
        /// <param name="password"></param>
        internal static void setShutdownPassword(string password)
        {
            // Must be called before HandleLogin. A non-empty value stops HandleLogin from reading
            // an sp: argument.
            shutdownPassword = password;
        }

        /// <summary>
        /// Set and cleared by the BATCH_PROCESS_INITIATED and BATCH_PROCESS_COMPLETED
        /// notifications. While it is true, RestartApplication and HandleOperatorShutdownBroadcast
        /// do nothing. ShutdownApplication still proceeds.
        /// </summary>
        public static bool BatchProcessRunning
        {
            get;
            private set;
        }

        // used to launch login dialog
        public static bool HandleLogin()
        {
            // In the one case where only one instance is allowed.
            bool appStartUpOk = ShouldStartup();

            // mark the application to stop processing if it fails this check
            if (!appStartUpOk)
            {
                // A second instance marks itself shut down and returns false before any connection
                // or login work.
                MarkShutdown();
                return false;
            }
            // auto login: take the shutdown password from the command line
            if (string.IsNullOrEmpty(shutdownPassword))
            {
                // Only the first argument with the sp: prefix is used, matched ignoring case. The
                // text after the three-character prefix becomes the password, e.g. "sp:abc" gives
                // "abc". ForceRestart writes exactly such an argument when it restarts the
                // application.
                string[] argsLine = System.Environment.GetCommandLineArgs();
                if (argsLine != null && argsLine.Length > 1)
                {
                    foreach (string s in argsLine)
                    {
                        if (s.StartsWith("sp:", StringComparison.InvariantCultureIgnoreCase))
                        {
                            shutdownPassword = s.Remove(0, 3);
                            break;
                        }
                    }
                }
            }
            // call the EnsureConnectionSetup
            if (ClientData.EnsureConnectionSetup(false, false))
            {
                // From here login takes one of three paths. Directory login runs when either LDAP
                // flag is set. The interactive LoginForm runs when the connection reported no
                // error. Otherwise the database utility is launched.
                SystemSettingsClass sysSetting = ClientData.SystemSettings();
                if (sysSetting != null)
                {
                    LoginForm login = null;
                    isLDAPAuthentication = sysSetting.UseLDAPAuthentication;
                    isLDAPAuthorization = sysSetting.UseLDAPAuthorization;
                    // Stored in the static fields so GetPrincipalContext and the shutdown code can
                    // read them later.
                    LDAPPath = sysSetting.LDAPPath.Trim();
                    if (isLDAPAuthentication || isLDAPAuthorization)
                    {
                        // The stored directory account password is decrypted before use. An empty
                        // user name and password make GetPrincipalContext bind with the process's
                        // own Windows credentials.
                        PrincipalContext principalContext = GetPrincipalContext(LDAPPath, sysSetting.ADUserName, Telratix.Common.EncryptionHelper.Decrypt(sysSetting.ADUserPassword));
                        // Looks the user up by the Windows login name of the current process. No
                        // context means no user.
                        UserPrincipal user = principalContext != null ? UserPrincipal.FindByIdentity(principalContext, System.Environment.UserName) : null;
                        // The found account must carry the same SID as the current Windows
                        // identity. A directory account that only shares the name is rejected and
                        // treated as not found.
                        if (user != null && !user.Sid.Equals(System.Security.Principal.WindowsIdentity.GetCurrent().User))
                            user = null;
                        // Both names stay null when no user is found. The auto-assign captions
                        // below handle that case.
                        String[] name = new String[2];
                        List<string> userGroup = new List<string>();
                        if (user != null)
                        {
                            name = GetUserName(user);
                            userGroup = GetUserGroup(user);
                        }
                        // Authentication-only mode. No password dialog appears: ValidateOper
                        // receives the Windows login name, and its Oper becomes the current
                        // operator.
                        if (isLDAPAuthentication && !isLDAPAuthorization)
                        {
                            if (user != null)
                            {
                                login = new LoginForm();
                                login.SysSettings = sysSetting;
                                // Only the Windows login name is passed. The directory user check
                                // above stands in for a password.
                                login.ValidateOper(System.Environment.UserName);
                                CurrentOperator = login.Oper;
                            }
                            // Shows the not-authorized message whenever the operator is still null
                            // after the attempt, whether no directory user was found or validation
                            // returned none.
                            if (CurrentOperator == null)
                                MessageBox.Show(LanguageLoader.GetText("String_Not_Authorized"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // Authorization mode, also entered when both flags are set. The operator
                        // is matched, or created, from the first directory group that is also a
                        // role name in the database.
                        if (CurrentOperator == null && isLDAPAuthorization)
                        {
                            string membershipUpdate = null;
                            String groupName = String.Empty;
                            // Groups are checked in the order GetUserGroup returned them, and the
                            // first one RoleNameExists accepts wins. No match leaves groupName
                            // empty.
                            foreach (string item in userGroup)
                            {
                                if (ClientData.RoleNameExists(item))
                                {
                                    groupName = item;
                                    break;
                                }
                            }
                            // Captions for an auto-created operator. For example, GivenName "Ana"
                            // gives the first name "Ana ( auto assign )", while a missing surname
                            // gives just "auto assign".
                            String userLoginName = String.IsNullOrWhiteSpace(System.Environment.UserName) ? "auto assign" : System.Environment.UserName;
                            String userFname = String.IsNullOrWhiteSpace(name[0]) ? "auto assign" : String.Format("{0} ( {1} )", name[0], "auto assign");
                            String userLname = String.IsNullOrWhiteSpace(name[1]) ? "auto assign" : String.Format("{0} ( {1} )", name[1], "auto assign");

                            if (!String.IsNullOrEmpty(groupName))
                            {
                                // An operator already stored under the Windows name is validated
                                // directly in the else branch. Only an unknown name leads to the
                                // insert.
                                if (!ClientData.OperatorExistsByName(System.Environment.UserName))
                                {
                                    // OperatorExists checks the login name together with the
                                    // group. If it reports a match, the insert is skipped and
                                    // membershipUpdate stays null, which the check below treats as
                                    // success.
                                    if (!ClientData.OperatorExists(userLoginName, groupName))
                                    {
                                        // Row for the InsertLDAPOperator stored procedure. It uses
                                        // a fresh Guid, the auto-assign names and UTC timestamps,
                                        // and sets the operator as enabled but not a global
                                        // administrator. The matched group goes in as UserGroup.
                                        Guid operId = Guid.NewGuid();
                                        QueryParamList param = new QueryParamList();
                                        param.AddParam("OperatorID", DbType.Guid, operId);
                                        param.AddParam("OperFName", DbType.String, userFname);
                                        param.AddParam("OperLName", DbType.String, userLname);
                                        param.AddParam("OperLoginName", DbType.String, userLoginName);
                                        param.AddParam("Enabled", DbType.Boolean, true);
                                        param.AddParam("OperPassword", DbType.String);
                                        param.AddParam("PhoneNo", DbType.String);
                                        param.AddParam("EmailID", DbType.String);
                                        param.AddParam("PagerID", DbType.String);
                                        param.AddParam("LastLoggedIn", DbType.DateTime, DateTime.UtcNow);
                                        param.AddParam("LastLoggedInUncName", DbType.String);
                                        param.AddParam("LogoffTime", DbType.Int32, 5);
                                        param.AddParam("AutoAckTime", DbType.Int32, 5);
                                        param.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                                        param.AddParam("PasswordRequiresUpdate", DbType.Boolean, false);
                                        param.AddParam("IsGlobalAdministrator", DbType.Boolean, false);
                                        param.AddParam("MaxThreatLevelAllowed", DbType.Int32);
                                        param.AddParam("CanChangeThreatLevel", DbType.Boolean, false);
                                        param.AddParam("UseLegacyDisplay", DbType.Boolean, true);
                                        param.AddParam("ManualPrivileges", DbType.Int32, 0);
                                        param.AddParam("OperSNPPHostID", DbType.Int32);
                                        param.AddParam("OperUseSNPP", DbType.Boolean, false);
                                        param.AddParam("OperUseEmail", DbType.Boolean, false);
                                        param.AddParam("ColorScheme", DbType.Int32);
                                        param.AddParam("PasswordExpiresIn", DbType.Int32);
                                        param.AddParam("LoginAttempts", DbType.Int32);
                                        param.AddParam("DisableLogoff", DbType.Boolean, true);
                                        param.AddParam("LanguageId", DbType.Int32);
                                        param.AddParam("EventCount", DbType.Int32, 10);
                                        param.AddParam("LastOperator", DbType.Guid, new Guid("1eeb696c-0e28-4702-8598-c379c95b45e1"));
                                        param.AddParam("LastWorkStation", DbType.String);
                                        param.AddParam("UTCOffset", DbType.Int32, Telratix.Common.MiscUtils.GetUTCOffset);
                                        param.AddParam("UserGroup", DbType.String, groupName);
                                        // The returned string is treated as an error message. Null
                                        // or empty means the insert succeeded and the new operator
                                        // is validated. Any other text is shown to the user and
                                        // login fails.
                                        membershipUpdate = ClientData.DBExecCommand("InsertLDAPOperator", param);
                                    }
                                    if (String.IsNullOrEmpty(membershipUpdate))
                                    {
                                        login = new LoginForm();
                                        login.SysSettings = sysSetting;
                                        login.ValidateOper(userLoginName);
                                        CurrentOperator = login.Oper;
                                    }
                                    else
                                    {
                                        MessageBox.Show(membershipUpdate);
                                    }
                                }
                                else
                                {
                                    login = new LoginForm();
                                    login.SysSettings = sysSetting;
                                    login.ValidateOper(System.Environment.UserName);
                                    CurrentOperator = login.Oper;
                                }
                            }
                            else
                            {
                                // No directory group matched a database role, so the user is
                                // refused.
                                MessageBox.Show(LanguageLoader.GetText("String_Not_Authorized"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                        }
                    }
                    else
                    {
                        // pErrorString is the error text left by the connection setup. When it is
                        // empty the login dialog runs. Otherwise the database utility is launched,
                        // and if that launch throws, both texts are shown together.
                        if (String.IsNullOrEmpty(ClientData.pErrorString))
                        {
                            // The dialog receives the shutdown password and any current operator.
                            // On OK both are read back into the static fields.
                            login = new LoginForm(shutdownPassword);
                            login.Oper = CurrentOperator;

                            if (login.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                CurrentOperator = login.Oper;

                                shutdownPassword = login.ShutdownPassword;
                            }
                            else
                            {
                                // Cancelling clears the operator, so the method returns false and
                                // marks shutdown.
                                CurrentOperator = null;
                            }
                        }
                        else
                        {
                            try
                            {
                                OpenCaDBUtility();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(string.Format("{0}{1}{2}", ClientData.pErrorString, Environment.NewLine, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                else
                {
                    // With no system settings, the utility is launched and any failure to start it
                    // is ignored. No operator is set on this path.
                    try
                    {
                        OpenCaDBUtility();
                    }
                    catch (Exception)
                    { }
                }
            }
            else // Could not authenticate form.  notify user
            {
                MessageBox.Show(LanguageLoader.GetText("String_Connection_Could_Not_Be_Established") //"Connection could not be established"
                                , LanguageLoader.GetText("GUI_APP_TITLE") //"Card Access 4000"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error);
            }
            // Success depends only on whether one of the paths set an operator. Every failure
            // releases the mutex through MarkShutdown.
            bool retVal = (CurrentOperator != null);

            if (!retVal)
            {
                MarkShutdown();
            }

            return retVal;

        }
        private static PrincipalContext GetPrincipalContext(string ldapPath, string UserName, string Password, bool isSecure = true)
        {
            PrincipalContext context = null;
            string LDAPUrl = LDAPPath.Replace("LDAP://", "").Replace("LDAPS://", "");
            try
            {
                if (isSecure)
                {
                    if (string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(Password))
                    {
                        context = new PrincipalContext(ContextType.Domain, LDAPUrl, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer);
                    }
                    else
                    {
                        context = new PrincipalContext(ContextType.Domain, LDAPUrl, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer, UserName, Password);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(Password))
                    {
                        context = new PrincipalContext(ContextType.Domain, LDAPUrl);
                    }
                    else
                    {
                        context = new PrincipalContext(ContextType.Domain, LDAPUrl, UserName, Password);
                    }
                }
            }
            catch (Exception)
            {
                if (isSecure)
                {
                    context = GetPrincipalContext(LDAPUrl, UserName, Password, !isSecure);
                }
            }
            return context;
        }

        /// <summary>
        /// Returns a two-element array: given name, then surname. Entries are null when the user is
        /// null or the directory holds no value.
        /// </summary>
        private static String[] GetUserName(UserPrincipal userp)
        {
            String[] name = new String[2];
            if (userp != null)
            {
                name[0] = userp.GivenName;
                name[1] = userp.Surname;
            }
            return name;
        }
        /// <summary>
        /// GetAuthorizationGroups returns the security groups the user belongs to, including nested
        /// ones. Only GroupPrincipal results are kept, by name, and their order decides which role
        /// HandleLogin picks.
        /// </summary>
        private static List<string> GetUserGroup(UserPrincipal userp)
        {
            List<String> groupNames = new List<string>();
            if (userp != null)
            {
                foreach (var group in userp.GetAuthorizationGroups())
                {
                    if (group is GroupPrincipal)
                    {
                        groupNames.Add(group.Name);
                    }
                }
            }
            return groupNames;
        }
        // call caDBUtil to start it
        private static void OpenCaDBUtility()
        {
            // Starts the database utility from the Tools folder beside the executing assembly,
            // with a fixed argument and no window. Start throws when the file is missing; callers
            // either report or ignore that. The shell waits at most one second and then continues,
            // whether or not the utility has exited.
            Process CaDBUtilProcess = new Process();
            CaDBUtilProcess.StartInfo.UseShellExecute = false;
            string currentPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            CaDBUtilProcess.StartInfo.FileName = currentPath + "\\Tools\\caDBUtils4K.exe";
            CaDBUtilProcess.StartInfo.Arguments = "CA4K";
            CaDBUtilProcess.StartInfo.CreateNoWindow = true;
            CaDBUtilProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            CaDBUtilProcess.Start();
            CaDBUtilProcess.WaitForExit(1000);
        }

        /// <summary>
        /// Sets up all shell controls that are common to operators.
        /// </summary>
        public static void ConfigureShell(ShellForm shell)
        {
            // Must run before LoadOperatorSettings, which returns early while _shell is null.
            _shell = shell;
            string menuxml = string.Empty;
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            string resourceName = "CardAccess.Shell.MenuXML.xml";
            // The base menu XML is an embedded resource. When the resource name is not found, the
            // stream is null and no base menus are built. Menu XML from plugins loaded later
            // merges into whatever this builds.
            Stream stream = currentAssembly.GetManifestResourceStream(resourceName);
            if (stream != null)
            {
                StreamReader reader = new StreamReader(stream);
                menuxml = reader.ReadToEnd();
                reader.Close();
                stream.Close();
            }

            if (!string.IsNullOrEmpty(menuxml))
            {
                SetupMenusFromMenuXML(menuxml);
            }

            // The system tree is set up even when no menu XML was found.
            if (_shell != null)
                _shell.SetupSystemTreeForOperator();
        }


        /// <summary>
        /// Sets up shell controls based on the operator.
        /// </summary>
        public static void LoadOperatorSettings()
        {
            // Runs once per operator. A null operator, already completed setup or a missing shell
            // form stops it.
            if (_currentOper == null || _operSetup || _shell == null)
                return;

            // Authorized plugins load first, then unknown plugin files. Each loaded plugin
            // registers its menu XML through SetupShellForAddIn, which may defer tools whose
            // DisplayIndex is beyond the current item count.
            LoadRegisteredPlugins();

            LoadUnregisteredPlugins();

            // The splash may belong to another thread, so the message is marshalled through Invoke
            // when required.
            if (_splash.InvokeRequired)
            {
                _splash.Invoke(new UpdateSplashMessageInvoker(UpdateSplashMessage), new object[] { LanguageLoader.GetText("PluginsLoaded") });
            }
            else
            {
                UpdateSplashMessage(LanguageLoader.GetText("PluginsLoaded"));
            }

            // Deferred placements run only after every plugin has added its tools, so a
            // DisplayIndex can refer to items added by later plugins. The group-start list is
            // cleared last because both placement passes consult it.
            PostMenuSetup();
            PostToolbarSetup();
            PostBeginsGroupCleanup();

            // Send an all plugins loaded event
            foreach (DorteLorPlugin plugin in _plugins)
            {
                // Each plugin is told loading is complete after menus are final and before
                // privileges are applied.
                plugin.AllPluginsLoaded();
            }

            // Privileges come after all tools exist, because SetMenuItemDisplayState ignores keys
            // not yet registered in the toolbar manager.
            ApplyMenuPrivilege();
            // check whether the archive setting is defined
            if (!(isArchiveConfigured()))
            {
                // The message form is shown modeless, so startup continues. buttonOk_Click closes
                // it and clears the field.
                frmUserMsg = new FormUserMessage();
                frmUserMsg.buttonOk.Click += new System.EventHandler(buttonOk_Click);
                frmUserMsg.SetText(LanguageLoader.GetText("String_ArchiveSetting_Not_Found"));
                frmUserMsg.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frmUserMsg.Show();
            }
        }
        private static void buttonOk_Click(object sender, EventArgs e)
        {
            frmUserMsg.Close();
            frmUserMsg = null;
        }
        // Fetches data related to Archive Setting from database
        private static bool isArchiveConfigured()
        {
            // Reads the archive settings for the current company. Each row overwrites the four
            // names, so when several rows come back only the last one decides.
            DataSet dssetting = ClientData.GetArchiveSettings(ClientData.CompanyNumber);
            string currArchiveName = null;
            string firstArchiveName = null;
            string currCmDBName = null;
            string firstCmDBName = null;
            if (MiscUtils.GotData(dssetting))
            {
                for (int i = 0; i < dssetting.Tables[0].Rows.Count; i++)
                {
                    currArchiveName = dssetting.Tables[0].Rows[i][0].ToString();
                    firstArchiveName = dssetting.Tables[0].Rows[i][1].ToString();
                    currCmDBName = dssetting.Tables[0].Rows[i][2].ToString();
                    firstCmDBName = dssetting.Tables[0].Rows[i][3].ToString();
                }
            }
            // A configured archive needs at least one archive name and at least one database name.
            // For example, current archive "A1" with the first archive and both database names
            // empty gives false. A data set with no data also gives false.
            if (((string.IsNullOrEmpty(currArchiveName)) && (string.IsNullOrEmpty(firstArchiveName))) 
                || ((string.IsNullOrEmpty(currCmDBName)) && (string.IsNullOrEmpty(firstCmDBName))))
            {
                return false;
            }
            else
                return true;
        }


        /// <summary>
        /// Sets up system permissions for manual and plugin specific items.
        /// </summary>
        public static int SystemSettingsSecurityLevel { get; set; }
        /// <summary>
        /// These three levels are copied from their permission rows by ApplyMenuPrivilege. For
        /// those keys no tool state is changed.
        /// </summary>
        public static int LockdownAreasControlSecurityLevel { get; set; }
        public static int ThreatLevelControlSecurityLevel { get; set; }
        public static int APBAreaLockdownControlSecurityLevel { get; set; }
        public static DataSet dsOthersMenuPlugin { get; set; }

        /// <summary>
        /// Applies menu priviledges based on security level data from the server
        /// </summary>
        private static void ApplyMenuPrivilege()
        {
            //get permission from database
            QueryParamList qpListTmp = new QueryParamList();
            // Screen permissions are queried per role. The override list of other menu plugins
            // below is queried per operator.
            qpListTmp.AddParam("roleId", DbType.Guid, CurrentOperator.RoleId);
            qpListTmp.AddParam("screenName", DbType.String, DBNull.Value);
            qpListTmp.AddParam("ScreenObjectID", DbType.String, 0);
            string errorStr = string.Empty;

            // Kept in the static ds so editor_ViewRecordNeeded can look up security levels later.
            ds = ClientData.GetResultSet("OperatorScreenPermissions", qpListTmp, ref errorStr);
            DataSet otherMenuPlugins = new DataSet();
            // The same parameter list is cleared and reused for the per-operator query.
            qpListTmp.Clear();
            qpListTmp.AddParam("operatorId", DbType.Guid, CurrentOperator.OperatorId);
            qpListTmp.AddParam("screenName", DbType.String, DBNull.Value);
            qpListTmp.AddParam("ScreenObjectID", DbType.String, 0);
            // The first query's error is saved because errorStr is reused for the second query. If
            // both fail, the role query's error is the one shown.
            string screenErrorStr = errorStr;
            errorStr = string.Empty;
            //get override permission
            otherMenuPlugins = ClientData.GetResultSet("OtherMenuPlugins", qpListTmp, ref errorStr);

            // The shell's allowed list is replaced only when the override query returned rows.
            // When no rows come back, the previous list is kept.
            if (MiscUtils.GotData(otherMenuPlugins))
            {
                _shell.LstPluginAllowed.Clear();
                foreach (DataRow row in otherMenuPlugins.Tables[0].Rows)
                {
                    // Each row's DisplayName is added to the shell's allowed list.
                    _shell.LstPluginAllowed.Add(MiscUtils.CheckNull("DisplayName", row));
                }
            }

            // The optional menus are hidden first and then re-enabled for each display name the
            // operator may use. Items absent from the override list stay hidden.
            SetHiddenOtherMenuPlugins();
            SetOthersMenuPlugins(otherMenuPlugins);


            // On an error the permission rows are not applied, although the optional menus above
            // have already been set.
            if (!string.IsNullOrEmpty(screenErrorStr) || !string.IsNullOrEmpty(errorStr))
            {
                MessageBox.Show(string.IsNullOrEmpty(screenErrorStr) ? errorStr : screenErrorStr);
                return;
            }

            // Each permission row names a tool by ObjectLabel.
            // ToolbarHelper.GetMenuItemDisplayState turns its SecurityLevel into a display state,
            // and SetMenuItemDisplayState stores the level in the tool's Tag.
            if (MiscUtils.GotData(ds))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    int securityLevel = MiscUtils.CheckIntNull("SecurityLevel", row);
                    string objectKey = MiscUtils.CheckNull("ObjectLabel", row);
                    MenuItemDisplayState displayState = ToolbarHelper.GetMenuItemDisplayState(securityLevel);

                    // System Settings follows its permission row only when the override list set
                    // SystemSettingsSecurityLevel to 2. Otherwise the tool keeps the state it
                    // already had.
                    if (string.Compare(objectKey, "System Settings") == 0)
                    {
                        if (SystemSettingsSecurityLevel == 2)
                            SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs(objectKey, displayState, securityLevel));
                    }
                    else if (string.Compare(objectKey, "Language") == 0)
                    {
                        // Unlike System Settings, the Language row always applies, so it can
                        // override the hidden state set by SetHiddenOtherMenuPlugins. The HelpMenu
                        // row below does the same.
                        SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs(objectKey, displayState, securityLevel));
                    }
                    else if (string.Compare(objectKey, "DVRConfigMenu") == 0 || string.Compare(objectKey, "ViewDVRMenu") == 0)
                    {
                        // Feature-gated menus go through OpenManuallyConfiguredMenu. It hides them
                        // whenever the feature setting is off, regardless of the permission row.
                        OpenManuallyConfiguredMenu(ClientData.UseVideo(), objectKey, securityLevel, displayState);
                    }
                    else if (string.Compare(objectKey, "CategoryCounterMenu") == 0)
                    {
                        OpenManuallyConfiguredMenu(ClientData.UseCatCounters(), objectKey, securityLevel, displayState);
                    }
                    else if (string.Compare(objectKey, "ManualTelratixMenu") == 0 || string.Compare(objectKey, "CentralStationReportingMenu") == 0)
                    {
                        OpenManuallyConfiguredMenu(ClientData.UseTelratix(), objectKey, securityLevel, displayState);
                    }
                    else if (string.Compare(objectKey, "ElevatorMenu") == 0)
                    {
                        OpenManuallyConfiguredMenu(ClientData.EnableSoftwareElevCtrl(), objectKey, securityLevel, displayState);

                    }
                    else if (string.Compare(objectKey, "WirelessLocksMenu") == 0)
                    {
                        bool useMenu = ClientData.UseWirelessLocks();

                        // The wireless locks menu is also shown when the install type is not 1 and
                        // the wireless lock check passes, even if UseWirelessLocks returned false.
                        if (ClientData.Settings.InstallTypeID != 1)
                        {
                            if (ClientData.IsWirelessLockEnabled(""))
                                useMenu = true;
                        }

                        OpenManuallyConfiguredMenu(useMenu, objectKey, securityLevel, displayState);
                    }
                    else if (string.Compare(objectKey, "ActivityLinkMenu") == 0)
                    {
                        // Activity Link IdLinkMenu - show_link = false/true 
                        // If the menu is not allow, then hide it.  Otherwise, use the setting from
                        // the security table
                        OpenManuallyConfiguredMenu(ClientData.UseAlp(), objectKey, securityLevel, displayState);
                    }

                    else if (string.Compare(objectKey, "ApbAreasMenu") == 0)
                    {
                        // Multi-APB Alp show_mlapb = false/true
                        OpenManuallyConfiguredMenu(ClientData.UseMultiApb(), objectKey, securityLevel, displayState);
                    }

                    else if (string.Compare(objectKey, "ConfigureMapsMenu") == 0)
                    {
                        // Dynamic Mapping check_use_floorplan = false.true
                        // If Mapping is not allowed, then hide it regardless of what 
                        // the database is telling us,
                        // otherwise use the setting from the security table
                        OpenManuallyConfiguredMenu(ClientData.UseFacilityMaps(), objectKey, securityLevel, displayState);
                    }

                    else if (string.Compare(objectKey, "LockdownAreasControlMenu") == 0)
                    {
                        // Only the level is recorded in the public properties for these keys; the
                        // tools themselves are not touched.
                        LockdownAreasControlSecurityLevel = securityLevel;
                    }

                    else if (string.Compare(objectKey, "ThreatLevelControlMenu") == 0)
                    {
                        ThreatLevelControlSecurityLevel = securityLevel;
                    }

                    else if (string.Compare(objectKey, "APBAreaLockdownControlMenu") == 0)
                    {
                        APBAreaLockdownControlSecurityLevel = securityLevel;
                    }
                    else if (string.Compare(objectKey, "HelpMenu") == 0)
                    {
                        SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs(objectKey, displayState, securityLevel));
                    }
                    else
                        SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs(objectKey, displayState, securityLevel));
                }
            }
            else
            {
                // Without permission rows, only the wireless locks menu is evaluated; it is
                // enabled when its feature is available. Every other tool keeps its current state.
                bool useMenu = ClientData.UseWirelessLocks();

                if (ClientData.Settings.InstallTypeID != 1)
                {
                    if (ClientData.IsWirelessLockEnabled(""))
                        useMenu = true;
                }

                OpenManuallyConfiguredMenu(useMenu, "WirelessLocksMenu", 0, MenuItemDisplayState.Enable);
            }
        }

        private static void OpenManuallyConfiguredMenu(bool useMenu, string menu, int securityLevel, MenuItemDisplayState menuItemDisplayState)
        {
            // Feature off gives Hide. Feature on gives Disable when the permission said Disable,
            // and Enable otherwise. So a Hide from the permission row becomes Enable: useMenu true
            // with Hide yields Enable.
            MenuItemDisplayState displayState = useMenu == true ? (menuItemDisplayState == MenuItemDisplayState.Disable ? MenuItemDisplayState.Disable : MenuItemDisplayState.Enable) : MenuItemDisplayState.Hide;

            SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs(menu, displayState, securityLevel));
        }

        /// <summary>
        /// Hides the items that only the operator's override list can turn back on. CustomMenu
        /// depends on the UseCustomMenu setting instead.
        /// </summary>
        private static void SetHiddenOtherMenuPlugins()
        {
            SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs("HelpMenu", MenuItemDisplayState.Hide, 0));
            SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs("Language", MenuItemDisplayState.Hide, 0));
            SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs("BadgeHolderInReportMenu", MenuItemDisplayState.Hide, 0));
            SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs("CustomMenu", ClientData.UseCustomMenu() == true ? MenuItemDisplayState.Enable : MenuItemDisplayState.Hide, 0));

            // The Mapping toolbar item is switched off directly on the tool, after checking that
            // it exists in the manager.
            if (_shell.ToolbarManager.Tools.Exists("Mapping"))
            {
                ToolBase mappingToolbase = _shell.ToolbarManager.Tools["Mapping"];
                if (mappingToolbase != null)
                {
                    mappingToolbase.SharedProps.Enabled = false;
                    mappingToolbase.SharedProps.Visible = false;
                }
            }
        }

        /// <summary>
        /// Passes each row's DisplayName to SetOtherMenuState. With no rows, nothing is re-enabled.
        /// </summary>
        private static void SetOthersMenuPlugins(DataSet dsOthersMenuPlugin)
        {
            if (MiscUtils.GotData(dsOthersMenuPlugin))
            {
                foreach (DataRow row in dsOthersMenuPlugin.Tables[0].Rows)
                {
                    SetOtherMenuState(MiscUtils.CheckNull("DisplayName", row));
                }
            }
        }

        /// <summary>
        /// Maps display names from the override list to menu actions; names not in the switch are
        /// ignored. System Settings only records level 2, which ApplyMenuPrivilege checks
        /// afterwards.
        /// </summary>
        private static void SetOtherMenuState(string DisplayName)
        {
            switch (DisplayName)
            {
                case "System Settings":
                    SystemSettingsSecurityLevel = 2;
                    break;

                case "Help":
                    // Help Menu
                    SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs("HelpMenu", MenuItemDisplayState.Enable, 0));
                    break;

                case "Language":
                    // Language Menu
                    SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs("Language", MenuItemDisplayState.Enable, 0));
                    break;

                case "Badge Holders In":
                    //Badge Holders In Menu
                    SetMenuItemDisplayState(new ShellMenuItemDisplayStateChangeEventArgs("BadgeHolderInReportMenu", MenuItemDisplayState.Enable, 0));
                    break;

                case "Mapping":
                    if (_shell.ToolbarManager.Tools.Exists("Mapping"))
                    {
                        ToolBase mappingToolbase = _shell.ToolbarManager.Tools["Mapping"];
                        if (mappingToolbase != null)
                        {
                            // Mapping Menu
                            mappingToolbase.SharedProps.Enabled = true;
                            mappingToolbase.SharedProps.Visible = true;
                        }
                    }
                    break;

                // The DVR view is shown only when the video feature is on. The ViewDVRMenu
                // permission row, applied later, can still change its state.
                case "DVR":
                    if (ClientData.UseVideo())
                    {
                        if (_shell.ToolbarManager.Tools.Exists("ViewDVRMenu"))
                        {
                            ToolBase viewDVRMenu = _shell.ToolbarManager.Tools["ViewDVRMenu"];
                            if (viewDVRMenu != null)
                            {
                                viewDVRMenu.SharedProps.Enabled = true;
                                viewDVRMenu.SharedProps.Visible = true;
                            }
                        }
                    }
                    break;

            }
        }


        #region Plugin loading
        /// <summary>
        /// Relative names are resolved against the application base directory. The loaders pass
        /// full paths, which come back unchanged.
        /// </summary>
        private static string GetFullModuleFileName(string moduleName)
        {
            if (!System.IO.Path.IsPathRooted(moduleName))
                return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, moduleName);
            else
                return moduleName;
        }

        /// <summary>
        /// Wires a newly created plugin into the shell: its events, its editor keys and its menu
        /// XML. Nothing happens when the shell form or the plugin is null.
        /// </summary>
        private static void SetupShellForAddIn(DorteLorPlugin addIn)
        {
            if (_shell == null || addIn == null)
                return;

            // Register for events of interest from plugin
            addIn.ShellNotify += new EventHandler<ShellNotifyEventArgs>(addIn_ShellNotify);
            addIn.ScreenDisplayNeeded += new EventHandler<ScreenDisplayNeededEventArgs>(addIn_ScreenDisplayNeeded);
            addIn.ShellMenuItemDisplayStateChanged += new EventHandler<ShellMenuItemDisplayStateChangeEventArgs>(addIn_ShellMenuItemDisplayStateChanged);

            // register for client data events of interest
            if (ClientData.OnTableChanged == null)
            {
                // Only the first plugin to arrive subscribes, because afterwards OnTableChanged is
                // no longer null. One static handler is enough, since it broadcasts to every
                // active editor.
                ClientData.OnTableChanged += new EventHandler<TableChangedEventArgs>(addIn_TableChanged);
            }

            // Dictionary of editors to plugin interface
            string[] editorKeys = addIn.ObjectTypeEditors;

            // Plugins with no editor keys still contribute their menu XML.
            if (editorKeys != null && editorKeys.Length > 0)
            {
                foreach (string editorKey in editorKeys)
                {
                    // only allow 1 add-in per editor key
                    if (!_pluginScreens.ContainsKey(editorKey))
                    {
                        _pluginScreens.Add(editorKey, new ScreenView(addIn));
                    }
                }
            }

            // Setup shell's menus and toolbars
            SetupMenusFromMenuXML(addIn.MenuXML);
        }

        /// <summary>
        /// Plugin requests take the same path as permission rows, so a plugin can change a state
        /// that was set earlier.
        /// </summary>
        private static void addIn_ShellMenuItemDisplayStateChanged(object sender, ShellMenuItemDisplayStateChangeEventArgs e)
        {
            SetMenuItemDisplayState(e);
        }

        /// <summary>
        /// Forwards to the single-argument overload. The level applied comes from
        /// args.SecurityLevel.
        /// </summary>
        public static void SetMenuItemDisplayState(ShellMenuItemDisplayStateChangeEventArgs args, int securityLevel)
        {
            SetMenuItemDisplayState(args);
        }

        /// <summary>
        /// Acts only on a tool already registered in the toolbar manager. A blank or unknown key,
        /// or a missing shell, is ignored silently. Any display state other than Disable or Hide
        /// enables the tool. The security level goes into Tag, and a caption key takes precedence
        /// over a fixed caption.
        /// </summary>
        public static void SetMenuItemDisplayState(ShellMenuItemDisplayStateChangeEventArgs args)
        {
            if (args == null)
                return;

            string key = args.MenuItemKey.Trim();
            MenuItemDisplayState displayState = args.DisplayState;

            if (!string.IsNullOrEmpty(key) && _shell != null && _shell.ToolbarManager != null)
            {
                if (_shell.ToolbarManager.Tools.Exists(key))
                {
                    var tool = _shell.ToolbarManager.Tools[key];
                    if (tool != null)
                    {
                        switch (displayState)
                        {
                            case MenuItemDisplayState.Disable:
                                tool.SharedProps.Enabled = false;
                                tool.SharedProps.Visible = true;
                                break;

                            case MenuItemDisplayState.Enable:
                            default:
                                tool.SharedProps.Enabled = true;
                                tool.SharedProps.Visible = true;
                                break;

                            case MenuItemDisplayState.Hide:
                                tool.SharedProps.Enabled = false;
                                tool.SharedProps.Visible = false;
                                break;
                        }
                        tool.SharedProps.Tag = args.SecurityLevel;

                        if (!string.IsNullOrEmpty(args.CaptionKey))
                        {
                            tool.SharedProps.Caption = LanguageLoader.GetText(args.CaptionKey, args.CaptionKey);
                        }
                        else if (!string.IsNullOrEmpty(args.HardCodedCaption))
                        {
                            tool.SharedProps.Caption = args.HardCodedCaption;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Launches a screen based on an internal key and pop up display type.
        /// </summary>
        /// <param name="screenKey"></param>
        /// <param name="popupDisplayType"></param>
        internal static void DisplayScreen(string screenKey, PopupDisplayType popupDisplayType)
        {
            // Overload with no object key, security level 0 and no new item.
            DisplayScreen(screenKey, popupDisplayType, string.Empty, 0, false);
        }

        /// <summary>
        /// Launches a screen based on an internal key, pop up display type and security level.
        /// </summary>
        /// <param name="screenKey"></param>
        /// <param name="popupDisplayType"></param>
        internal static void DisplayScreen(string screenKey, PopupDisplayType popupDisplayType, int securityLevel)
        {
            // Same as the overload above, but with the caller's security level;
            // HandleMenuItemClick uses it.
            DisplayScreen(screenKey, popupDisplayType, string.Empty, securityLevel, false);
        }

        /// <summary>
        /// Deletes through a freshly requested editor without showing it. The editor is not cached
        /// in the ScreenView. It is registered as active, loaded, given its user settings, and then
        /// runs DoDeleteItem. An unknown screen key, or a plugin returning null, does nothing.
        /// </summary>
        internal static void DeleteItem(string screenKey, PopupDisplayType popupDisplayType, string objectKey, int securityLevel)
        {
            if (_shell == null)
                return;

            if (_pluginScreens.ContainsKey(screenKey))
            {
                // Define a new screenView
                ScreenView view = _pluginScreens[screenKey];

                ControlFrameworkType controlFrameworkType = ControlFrameworkType.WinForms;
                string categoryKey = string.Empty;
                string screenTitleKey = string.Empty;

                ControlDisplayType controlDisplayType = popupDisplayType == PopupDisplayType.Embedded ? ControlDisplayType.Embedded : ControlDisplayType.Popup;
                // Unlike DisplayScreen, this asks for a new editor on every call, even when the
                // screen is already open.
                object screenObject = view.dortelorPlugin.GetEditorForObject(screenKey, objectKey, controlDisplayType, out controlFrameworkType, out categoryKey, out screenTitleKey, securityLevel);

                if (screenObject == null)
                    return;

                // The main purpose of this is to create a stored procedure logging object.
                // This needs to be done early so that means actions like end user license tracking works.
                DorteLorPluginEditor editor = screenObject as DorteLorPluginEditor;

                if (editor != null)
                {
                    // AddActiveEditor may replace editor with an already registered editor whose
                    // ToString matches. That registered instance then performs the delete.
                    AddActiveEditor(ref editor);

                    // Keys that do not parse as a Guid are cleared, e.g. "abc" becomes empty. The
                    // parsed Guid itself is not kept.
                    if (!string.IsNullOrEmpty(objectKey))
                    {
                        try
                        {
                            Guid test = new Guid(objectKey);
                        }
                        catch
                        {
                            // the object key is not parseable as a guid
                            // do not pass the key the editor as a guid is expected
                            objectKey = string.Empty;
                        }
                    }

                    // Let the LoadComplete initialize any editor specific information based on alert message
                    editor.LoadComplete(objectKey, null);

                    editor.LoadUserSettings();

                    editor.DoDeleteItem();
                }
            }
        }

        /// <summary>
        /// Launches a screen based on an internal key and pop up display type.
        /// </summary>
        /// <param name="screenKey"></param>
        /// <param name="popupDisplayType"></param>
        internal static void DisplayScreen(string screenKey, PopupDisplayType popupDisplayType, string objectKey, int securityLevel, bool createNew, EventArgs e = null, string[] filterAct = null)
        {
            // Central path for showing a plugin screen. The plugin creates the editor only on the
            // first request for a key. Later requests reuse the cached object until CloseScreen or
            // RemoveActiveEditor resets it. An unknown key, a null editor or a result that is not
            // a Control does nothing.
            if (_shell == null)
                return;

            if (_pluginScreens.ContainsKey(screenKey))
            {
                // Define a new screenView
                ScreenView view = _pluginScreens[screenKey];

                ControlFrameworkType controlFrameworkType = ControlFrameworkType.WinForms;
                string categoryKey = string.Empty;
                string screenTitleKey = string.Empty;

                ControlDisplayType controlDisplayType = popupDisplayType == PopupDisplayType.Embedded ? ControlDisplayType.Embedded : ControlDisplayType.Popup;
                // controlFrameworkType, categoryKey and screenTitleKey are filled only when the
                // editor is created here. For a cached screen they keep their WinForms and empty
                // defaults.
                if (view.ScreenObject == null)
                {
                    view.ScreenObject = view.dortelorPlugin.GetEditorForObject(screenKey, objectKey, controlDisplayType, out controlFrameworkType, out categoryKey, out screenTitleKey, securityLevel);
                    if (view.ScreenObject == null)
                        return;

                    view.categoryKey = categoryKey;
                    view.screenTitleKey = screenTitleKey;
                }


                // The main purpose of this is to create a stored procedure logging object.
                // This needs to be done early so that means actions like end user license tracking works.
                DorteLorPluginEditor editor = view.ScreenObject as DorteLorPluginEditor;

                // The editor is cast before this step because afterwards ScreenObject holds the
                // ElementHost, not the editor. Only a newly created WPF screen is wrapped, since
                // the framework type is known only at creation.
                if (controlFrameworkType == ControlFrameworkType.WPF)
                {
                    view.ScreenObject = HostWpfScreen(view.ScreenObject);
                }

                // Reads the same entry as view, so a WPF screen yields its host control here.
                Control screen = _pluginScreens[screenKey].ScreenObject as Control;
                if (screen == null)
                    return;

                // Display the open item or open screen name.  IsSelected is only toggled to true here when it is set from the frmManager
                if (!view.IsSelected)
                {
                    // Popup the screen
                    _shell.DisplayScreenControl(new EmbeddedEditorDisplay(screen, categoryKey), categoryKey, screenTitleKey, popupDisplayType);
                }
                else if (_pluginScreens[screenKey].IsSelected)
                {
                    // An already shown screen sends a Control whose text is SHOW_OPENED_TAB,
                    // together with the stored keys, instead of a new display object.
                    _shell.DisplayScreenControl(new Control("SHOW_OPENED_TAB"), view.categoryKey, view.screenTitleKey, popupDisplayType);
                }

                if (editor != null)
                {
                    // Registration happens only on the first display, so handlers are not attached
                    // twice for the same view.
                    if (!view.IsSelected)
                    {
                        AddActiveEditor(ref editor);
                    }

                    // Marked as shown only when an editor exists. A plain control never becomes
                    // selected, so every request displays it again.
                    view.IsSelected = true;

                    // In ObmelorMode the shell's node selection follows the screen, with true
                    // passed when no object key was given. User settings load only outside that
                    // mode.
                    if (ClientData.ObmelorMode)
                    {
                        _shell.setNodeSelection(screenKey, string.IsNullOrEmpty(objectKey));
                    }

                    // Example: objectKey "3,7" from editor_ManualControlNeeded fails the Guid
                    // parse, so LoadComplete receives an empty string. GetEditorForObject, when it
                    // ran above, received the original text.
                    if (!string.IsNullOrEmpty(objectKey))
                    {
                        try
                        {
                            Guid test = new Guid(objectKey);
                        }
                        catch
                        {
                            // the object key is not parseable as a guid
                            // do not pass the key the editror as a guid is expected
                            objectKey = string.Empty;
                        }
                    }
                    // Event args and the filter array from the triggering event reach the editor
                    // before LoadComplete runs.
                    editor.caEventArgs = e;
                    editor.LoadComplete(objectKey, filterAct);

                    if (!ClientData.ObmelorMode)
                        editor.LoadUserSettings();

                    // createNew makes the editor start a new item after loading.
                    if (createNew)
                        editor.AddNew();

                }
            }

        }

        // Apart from DisplayScreen so that a runtime without WPF (Mono) compiles DisplayScreen.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static object HostWpfScreen(object screen)
        {
            // Wraps a WPF element in a WinForms ElementHost. An object that is not a UIElement
            // gives a host with a null child.
            ElementHost eh = new ElementHost();
            eh.Child = screen as System.Windows.UIElement;
            return eh;
        }

        /// <summary>
        /// Closes a tab with a category key.
        /// </summary>
        /// <param name="categoryKey"></param>
        public static void CloseScreen(string categoryKey, object editorScreen)
        {
            // The screen may be the editor itself or a display holder wrapping it. Either way,
            // user settings are saved before the tab closes.
            DorteLorPluginEditor caEditor = editorScreen as DorteLorPluginEditor;
            if (caEditor == null)
            {
                DorteLorPluginDisplayHolder host = editorScreen as DorteLorPluginDisplayHolder;
                if (host != null)
                    caEditor = host.PluginEditor;
            }
            if (caEditor != null)
                caEditor.SaveUserSettings();

            // The tab closes first. ResetShowStatus then clears the cached object so the next
            // DisplayScreen asks the plugin for a new editor. An EmbeddedEditorDisplay is disposed
            // last.
            _shell.CloseScreenControl(editorScreen, categoryKey);

            // Mark the ScreenObject as closed
            ResetShowStatus(caEditor);
            if (editorScreen is EmbeddedEditorDisplay)
                ((EmbeddedEditorDisplay)editorScreen).Dispose();
        }

        /// <summary>
        /// Finds the ScreenView whose cached object is this same editor instance. With no match,
        /// FirstOrDefault yields a default pair whose Value is null, and nothing changes.
        /// </summary>
        private static void  ResetShowStatus(DorteLorPluginEditor caEditor)
        {
 	         var editorScreen = _pluginScreens.Where(p => p.Value.ScreenObject == caEditor).FirstOrDefault().Value;

            if (editorScreen != null)
            {
                editorScreen.ScreenObject = null;
                editorScreen.IsSelected = false;
                caEditor = null;
            }
        }

        /// <summary>
        /// Implements ShellMenuItemDisplayStateChange event for first launch.
        /// This enables popping up the screen and an edit of the empty (new) 
        /// base object type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void addIn_ScreenDisplayNeeded(object sender, ScreenDisplayNeededEventArgs e)
        {
            // Plugin-requested displays use the two-argument overload: no object key and security
            // level 0.
            DisplayScreen(e.ScreenKey, e.PopupDisplay);
        }

        /// <summary>
        /// Implements the OnTableChanged method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void addIn_TableChanged(object sender, TableChangedEventArgs e)
        {
            // Any table change is rebroadcast to every active editor as a ParentChanged item
            // change carrying the table name.
            editor_ItemsChanged(sender, new ItemsChangedEventArgs(ItemsChangedEventArgs.ChangeType.ParentChanged, e.TableName));
        }

        /// <summary>
        /// Lets other code trigger the shell form's lockdown refresh directly, the same as the
        /// LOCK_DOWN_CHANGED_EVENT notification.
        /// </summary>
        public static void LockdownChanged(Int32 itemNo, string itemString)
        {
            _shell.LockdownloChanged();
        }

        /// <summary>
        /// Threat-level counterpart of LockdownChanged, matching THREAT_LEVEL_CHANGED_EVENT.
        /// </summary>
        public static void ThreatLevelChanged(Int32 itemNo, string itemString)
        {
            _shell.ThreatLevelChanged();
        }

        /// <summary>
        /// Implements ShellNotifyEvent to do interprocess communication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void addIn_ShellNotify(object sender, ShellNotifyEventArgs e)
        {
            // Handles named notifications from plugins. Table changes go to ClientData. Lockdown
            // changes, threat changes and operator instructions go to the shell form. Batch
            // notices toggle BatchProcessRunning. Unknown names do nothing here but can still be
            // forwarded below.
            if (e == null)
                return;

            switch (e.ShellNotify)
            {
                case "TABLE_CHANGED":
                    ClientData.ProcessTableChanged(e.ItemString);
                    break;

                case "LOCK_DOWN_CHANGED_EVENT":
                    _shell.LockdownloChanged();
                    break;

                case "THREAT_LEVEL_CHANGED_EVENT":
                    _shell.ThreatLevelChanged();
                    break;

                case "SHOW_OPERATOR_INSTRUCTIONS":
                    _shell.DisplayOperatorInstructions(e.ItemString);
                    break;

                case "HIDE_OPERATOR_INSTRUCTIONS":
                    _shell.HideOperatorInstructions();
                    break;

                case "FORCE_OPERATOR_LOGOFF":
                    // A forced log-off aimed at this workstation's own operator is ignored,
                    // comparing login names case-sensitively. The return also skips forwarding to
                    // plugins.
                    if (_currentOper != null && string.Equals(e.ItemString, _currentOper.OperatorLoginName))
                    {
                        return;
                    }
                    // Any other operator name is passed on to Program.ForceOperatorLogoff.
                    Program.ForceOperatorLogoff(e.ItemString);
                    break;

                case "BATCH_PROCESS_INITIATED":
                    BatchProcessRunning = true;
                    break;

                case "BATCH_PROCESS_COMPLETED":
                    BatchProcessRunning = false;
                    break;
            }

            // When requested, every plugin, including the sender, receives the notification after
            // the shell has handled it.
            if (e.NotifyPlugins)
            {
                foreach (DorteLorPlugin plugin in _plugins)
                {
                    plugin.HandleShellNotify(e);
                }
            }
        }

        /// <summary>
        /// Launches cobbled menu items based upon XML menu settings.
        /// </summary>
        /// <param name="menuItemKey"></param>
        /// <param name="securityLevel"></param>
        internal static void HandleMenuItemClick(string menuItemKey, object securityLevel)
        {
            // A tool with a ScreenKey link opens that screen full screen. Any other key is offered
            // to every plugin in turn.
            if (string.IsNullOrEmpty(menuItemKey))
                return;

            // Anything not convertible to Int32 becomes 0, e.g. "3" gives 3 and "abc" gives 0.
            int nSecLevel = 0;
            if (securityLevel != null)
            {
                try
                {
                    nSecLevel = Convert.ToInt32(securityLevel);
                }
                catch
                {
                    nSecLevel = 0;
                }
            }

            // A linked key returns here, so plugins never see clicks on screen-linked items.
            if (_menuItemScreenLinks.ContainsKey(menuItemKey))
            {
                DisplayScreen(_menuItemScreenLinks[menuItemKey], PopupDisplayType.FullScreen, nSecLevel);
                return;
            }

            // Each plugin is called inside its own try. A failing handler shows a message and the
            // remaining plugins are still called.
            foreach (DorteLorPlugin plugin in _plugins)
            {
                try
                {
                    plugin.MenuItemClicked(menuItemKey, nSecLevel);
                }
                catch
                {
                    MessageBox.Show(string.Format("Error calling menu item handler for menu item {0}", menuItemKey));
                }
            }
        }

        /// <summary>
        /// Gets the AssemblyTitle attribute of the reflected component.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        private static string GetAssemblyTitle(Assembly assembly)
        {
            // Returns the first AssemblyTitle attribute's text, or an empty string when the
            // assembly or attribute is missing. LoadModule skips empty titles.
            if (assembly == null)
                return string.Empty;

            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), true);
            if (attributes == null || attributes.Length == 0)
                return string.Empty;

            AssemblyTitleAttribute titleAttribute = attributes[0] as AssemblyTitleAttribute;

            if (titleAttribute == null)
                return string.Empty;

            return titleAttribute.Title;
        }

        /// <summary>
        /// Loads one plugin file and creates an instance of every type implementing DorteLorPlugin.
        /// The title is recorded for any loaded file, plugin or not. Errors are shown per module,
        /// except BadImageFormatException for non-.NET files, which is ignored so the folder scan
        /// continues.
        /// </summary>
        private static void LoadModule(string moduleName)
        {
            try
            {
                // Existence is checked on the given path; LoadFile then receives the same path
                // made absolute by GetFullModuleFileName.
                if (File.Exists(moduleName))
                {
                    //Add a "ComponentDescription" for every file that exists
                    Assembly assembly = Assembly.LoadFile(GetFullModuleFileName(moduleName));
                    string componentDescription = GetAssemblyTitle(assembly);
                    if (!string.IsNullOrEmpty(componentDescription))
                        _loadedModuleDescriptions.Add(componentDescription);

                    //look for our interface
                    if (assembly != null)
                    {
                        try
                        {
                            foreach (Type t in assembly.GetTypes())
                            {
                                // GetInterface matches by simple name, so any interface named
                                // DorteLorPlugin qualifies, whatever its namespace.
                                if (t.GetInterface("DorteLorPlugin") != null)
                                {
                                    // Only the first public constructor is invoked, with no
                                    // arguments. If it needs parameters, the exception message is
                                    // shown and the remaining types are still processed.
                                    ConstructorInfo[] oInfo = t.GetConstructors();

                                    {
                                        try
                                        {
                                            DorteLorPlugin plugin = oInfo[0].Invoke(null) as DorteLorPlugin;
                                            _plugins.Add(plugin);
                                            // The plugin joins the list before wiring, so it
                                            // receives AllPluginsLoaded and the log-off checks
                                            // even if SetupShellForAddIn throws.
                                            SetupShellForAddIn(plugin);
                                        }
                                        catch (Exception exception)
                                        {
                                            MessageBox.Show(exception.Message);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception typeEx)
                        {
                            // An exception while enumerating types reports the module and stops
                            // processing its remaining types. Plugins already created from that
                            // module stay loaded.
                            MessageBox.Show(string.Format("{0}: {1}", moduleName, typeEx.Message));
                        }
                    }
                }
            }
            catch (BadImageFormatException)
            {
                // throws when a dll is an invalid .NET format type and causes a messagebox pop up
                // catching this was a cleaner solution over code re-writes.  no functionality harmed.
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}: {1}", moduleName, ex.Message));
            }
        }

        /// <summary>
        /// Loads plugin files that match the fixed prefix pattern, are absent from the operator's
        /// full plugin list, and pass the license check. Example: AllPlugins holds X and Y,
        /// AuthorizedPlugins holds X. X is loaded by LoadRegisteredPlugins, Y by neither pass, and
        /// a matching file Z in neither list is loaded here.
        /// </summary>
        private static void LoadUnregisteredPlugins()
        {
            // Nothing happens when the operator or its AllPlugins list is null. A missing Plugins
            // folder makes GetFiles throw.
            if (CurrentOperator != null && CurrentOperator.AllPlugins != null)
            {
                DirectoryInfo dir = new DirectoryInfo(PluginPath);
                foreach (FileInfo module in dir.GetFiles("CardAccess.*.dll"))
                {
                    string shortFileName = System.IO.Path.GetFileName(module.FullName);
                    if (!IsKnownPlugin(shortFileName) && IsAllowedByLicense(shortFileName))
                    {
                        UpdateSplashMessage(string.Format("{0} {1}",LanguageLoader.GetText("PluginLoading"), shortFileName));
                        LoadModule(module.FullName);
                    }
                }
                UpdateSplashMessage(LanguageLoader.GetText("PluginsLoaded"));
            }
        }

        /// <summary>
        /// A file on the fixed list is always allowed. Any other file is allowed only when the api
        /// license check succeeds. Both names are lower-cased before comparing, e.g. "x.DLL"
        /// matches "X.dll".
        /// </summary>
        private static bool IsAllowedByLicense(string pPlugin)
        {
            // check if it is ca4k plugin then it is mandatory to load
            bool isValid = false;
            if (!string.IsNullOrWhiteSpace(ca4kPlugins.FirstOrDefault(p => p.ToLower() == pPlugin.ToLower())))
            {
                isValid = true;
            }
            else
            {
                //check plugin is api license count is more than zero then load else not
                string errNoPrivilege = string.Empty;
                if (ClientData.CheckLicenseLimit("api", ref errNoPrivilege))
                    isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// Loads every DLL in the Plugins folder whose name appears in the operator's
        /// AuthorizedPlugins, ignoring case, and that passes the license check. The splash shows
        /// each file name as it loads.
        /// </summary>
        private static void LoadRegisteredPlugins()
        {
            if (CurrentOperator != null && CurrentOperator.AuthorizedPlugins != null)
            {
                DirectoryInfo dir = new DirectoryInfo(PluginPath);
                // Every DLL in the folder is considered here, not only the prefixed pattern used
                // by the other pass.
                foreach (FileInfo module in dir.GetFiles("*.dll"))
                {
                    string shortFileName = System.IO.Path.GetFileName(module.FullName);
                    if (IsRegisteredPlugin(shortFileName) && IsAllowedByLicense(shortFileName))
                    {
                        UpdateSplashMessage(string.Format("{0} {1}", LanguageLoader.GetText("PluginLoading"), shortFileName));
                        LoadModule(module.FullName);
                    }
                }
                UpdateSplashMessage(LanguageLoader.GetText("PluginsLoaded"));
            }
        }

        /// <summary>
        /// Case-insensitive membership test against the operator's AllPlugins. The caller has
        /// already checked that the list is not null.
        /// </summary>
        private static bool IsKnownPlugin(string pPlugin)
        {
            bool retVal = false;
            foreach (string s in CurrentOperator.AllPlugins)
            {
                if (string.Compare(s, pPlugin, true) == 0)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// The same test against AuthorizedPlugins, which the caller has also checked for null.
        /// </summary>
        private static bool IsRegisteredPlugin(string pPlugin)
        {
            bool retVal = false;
            foreach (string s in CurrentOperator.AuthorizedPlugins)
            {
                if (string.Compare(s, pPlugin, true) == 0)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// This is the common code used by both shutdown and restart
        /// </summary>
        /// <param name="bForce">Force shutdown, even if it fails the can logoff test in the OperList</param>
        /// <param name="bRestart">flag to signify if application should exit or restart</param>
        /// <returns>True if restart; No match if shutdown</returns>
        private static bool DoShutdownRestartCommonCode(bool bForce, bool bRestart)
        {
            // Shared by shutdown and restart. Returns true only when a restart was launched. False
            // means either the application exits, or it keeps running because an editor or plugin
            // refused to log off.
            bool retVal = false;

            // sign off of secondary system settings dialog as well as shell and operator list form.
            if (_shell != null)
            {
                // The settings, about and language dialogs are closed on every call, forced or
                // not.
                _shell.CloseSystemSettingsForLogoff();
                _shell.CloseAboutBoxForLogoff();
                _shell.CloseLangualgeSettingsForLogoff();
                // A forced run disposes every open form except the ShellForm. OpenForms is copied
                // to an array first, because closing forms changes the collection while it is
                // being walked.
                if (bForce)
                {
                    Form[] openForms = Application.OpenForms.Cast<Form>().ToArray();
                    int iSize = openForms.Length;
                    for (int k = 0; k < iSize; k++)
                    {
                        Form frm = openForms[k];
                        if (frm.GetType() != typeof(ShellForm))
                        {
                            frm.Dispose();
                            frm.Close();
                        }
                    }
                }
            }

            // Without LDAP, an operator is needed for the log-off checks. With LDAP the
            // application always exits, even when a restart was asked for.
            if (isLDAPAuthentication == false && isLDAPAuthorization == false)
            {
                // The no-operator case skips all log-off checks and calls Application.Restart or
                // Application.Exit directly. HandleOperatorShutdownBroadcast reaches this branch
                // by clearing the operator first.
                if (_currentOper == null)
                {
                    // Program login failed or was never called
                    MarkShutdown();

                    if (bRestart)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        Application.Exit();
                    }
                    return false;
                }
                else
                {

                    // Forced: only the Alerts Grid editor must agree. Unforced: every active
                    // editor, then every plugin, must agree. A refusal returns false without
                    // exiting.
                    if (bForce && CheckAlertGridForCanLogoff())
                    {
                        retVal = ForceRestart(bRestart);
                    }
                    else if (!bForce && CheckEditorsForCanLogoff() && CheckPluginsForCanLogoff())
                    {
                        retVal = ForceRestart(bRestart);
                    }
                }


                // Notify shell subscriber, if required
                if (_shell != null)
                {
                    // The shell subscriber is deactivated after the checks, whether or not they
                    // passed.
                    _shell.DeactivateShellSubscriberObject();
                }

            }
            else
            {
                MarkShutdown();
                if (_shell != null)
                {
                    _shell.DeactivateShellSubscriberObject();
                }
                Application.Exit();

            }

            return retVal;
        }

        /// <summary>
        /// A restart relaunches this executable with the original arguments, dropping any sp:
        /// argument and appending a new one with the operator's hashed password. For example, "/x"
        /// and "sp:old" become "\"/x\" \"sp:HASH\"". Without restart it marks shutdown, exits and
        /// returns false.
        /// </summary>
        public static bool ForceRestart(bool bRestart)
        {
            bool retVal = false;
            if (bRestart)
            {
                retVal = true;
                ProcessStartInfo startInfo = Process.GetCurrentProcess().StartInfo;

                // restore command line args
                string[] argsLine = System.Environment.GetCommandLineArgs();
                StringBuilder cl = new StringBuilder();
                if (argsLine != null && argsLine.Length > 1)
                {
                    // Index 0 is the executable path, so copying starts at 1. Each kept argument
                    // is wrapped in quotes and followed by a space.
                    for (int i = 1; i < argsLine.Length; i++)
                    {

                        if (!argsLine[i].StartsWith("sp:", StringComparison.InvariantCultureIgnoreCase))
                        {
                            cl.Append("\"");
                            cl.Append(argsLine[i]);
                            cl.Append("\" ");

                        }
                    }
                }
                cl.Append("\"");
                cl.Append("sp:");
                cl.Append(_currentOper.HashedPassword);
                cl.Append("\"");
                startInfo.Arguments = cl.ToString();
                startInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
                startInfo.UseShellExecute = true;

                // MarkShutdown releases the single-instance mutex before the new process starts,
                // so the new instance's ShouldStartup can take it. Status and audit entries are
                // written while the operator is still set. Application.Exit only begins closing
                // forms and returns, so Process.Start still runs.
                MarkShutdown();
                ClientData.UpdateWorkstationStatusAsHost(WorkstationStatus.NotRunning, CurrentOperator.OperatorLoginName);
                //CardLogAuditTrail
                ClientData.LogAudit("CardAccess", "CardAccess" + " " + LanguageLoader.GetText("String_LogOut2", true) + " " + ClientData.CurrentOperator.OperatorLoginName);
                Application.Exit();

                Process.Start(startInfo);
            }
            else
            {
                MarkShutdown();
                Application.Exit();
            }
            return retVal;
        }

        /// <summary>
        /// Starts the separate mapping executable found beside the entry assembly, passing the
        /// login name as its argument and the password on redirected standard input. A missing
        /// executable shows a warning instead.
        /// </summary>
        public static void LaunchMapping()
        {
           
            // this is the standalone mode

            // Look for the mapping.Shell.exe
            string file = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "CardAccess.Mapping.Shell.exe");

            if (File.Exists(file))
            {
                // The password goes on the program's standard input ("-" stands in its place), off the command line.
                Process mapping = Process.Start(new ProcessStartInfo(file, "\""
                                  + ClientData.CurrentOperator.OperatorLoginName
                        + "\" -") { UseShellExecute = false, RedirectStandardInput = true });
                // The input is closed after one line, so the child reads the password and then
                // sees the end of input.
                mapping.StandardInput.WriteLine(ClientData.CurrentOperator.Password);
                mapping.StandardInput.Close();

                return;
            }
            MessageBox.Show(LanguageLoader.GetText("String_MappingNotInstalled")
                          , LanguageLoader.GetText("String_Mapping")
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Warning);
        }
        #endregion

        /// <summary>
        /// Restarts the application with a current call to the shut down routines also.
        /// </summary>
        public static bool RestartApplication()
        {
            // Non-forced restart, subject to the batch check and the editor and plugin log-off
            // checks.
            return RestartApplication(false);
        }

        /// <summary>
        /// Refused while a batch process runs, returning false before any checks.
        /// </summary>
        public static bool RestartApplication(bool bForce)
        {
            if (BatchProcessRunning) // No restarting during batch processes
                return false;

            return DoShutdownRestartCommonCode(bForce, true);
        }

        /// <summary>
        /// Shuts down the application with a current call to shut down routines.
        /// </summary>
        public static bool ShutdownApplication()
        {
            // Non-forced shutdown. Unlike restart, it is not blocked by a running batch process.
            return ShutdownApplication(false);
        }

        public static bool ShutdownApplication(bool bForce)
        {
            return DoShutdownRestartCommonCode(bForce, false);
        }


        /// <summary>
        /// Shut down call for single operator styled call
        /// </summary>
        /// <param name="operatorName"></param>
        public static void HandleOperatorShutdownBroadcast(string operatorName)
        {
            // Acts only when no batch process runs and the broadcast names this operator, compared
            // ignoring case. The field is cleared directly, bypassing the CurrentOperator setter.
            // In non-LDAP mode the forced restart then takes the no-operator branch and calls
            // Application.Restart without log-off checks.
            if (BatchProcessRunning)
                return;

            if (_currentOper == null)
                return;

            if (string.Equals(_currentOper.OperatorLoginName, operatorName, StringComparison.InvariantCultureIgnoreCase))
            {
                _currentOper = null;
                RestartApplication(true);
            }
        }

        #region Editor routines
        /// <summary>
        /// Looks for a registered editor whose ToString equals this one's, ignoring case. On a
        /// match the ref argument is replaced with the registered instance, so the caller continues
        /// with that editor.
        /// </summary>
        private static bool ActiveEditorsContainsByString(ref DorteLorPluginEditor editor)
        {
            bool retVal = false;

            foreach (DorteLorPluginEditor ed in _activeEditors)
            {
                if (string.Compare(editor.ToString(), ed.ToString(), true) == 0)
                {
                    editor = ed;
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// A new editor is added and subscribed to every shell handler, plus the pending alert
        /// counter when it supports one. An editor equal by ToString to a registered one is not
        /// added again, and the ref argument then already points to the registered editor.
        /// </summary>
        public static void AddActiveEditor(ref DorteLorPluginEditor editor)
        {
            if (editor == null)
                return;


            if (!ActiveEditorsContainsByString(ref editor))
            {

                _activeEditors.Add(editor);

                editor.SearchNeeded += new EventHandler<SearchEventArgs>(editor_SearchNeeded);
                editor.ItemsChanged += new EventHandler<ItemsChangedEventArgs>(editor_ItemsChanged);
                editor.ScreenChanged += new EventHandler(editor_ScreenChanged);
                editor.ShowEventsNeeded += new EventHandler<ShowEventsEventArgs>(editor_ShowEventsNeeded);
                editor.ShowAGUsageNeeded += new EventHandler<ShowAGUsageEventArgs>(editor_ShowAGUsageNeeded);
                editor.ShowUGAccessGroupList += new EventHandler<ShowUGAccessGroupListAgrs>(editor_ShowUGAccessGroupList);
                editor.ShowScheduleUsageNeeded += new EventHandler<ShowScheduleUsageEventArgs>(editor_ShowScheduleUsageNeeded);
                editor.ShowUsageNeeded += new EventHandler<ShowUsageEventArgs>(editor_ShowUsageNeeded);
                editor.ShowTimeScheduleNeeded += new EventHandler<ShowTimeScheduleEventArgs>(editor_ShowTimeScheduleNeeded);
                editor.ManualControlNeeded += new EventHandler<ManualControlEventArgs>(editor_ManualControlNeeded);
                editor.ViewRecordNeeded += new EventHandler<ViewRecordEventArgs>(editor_ViewRecordNeeded);

                // Only pending-alert editors also report alert counts to the shell.
                DorteLorPendingAlertPluginEditor pendingAlertEditor = editor as DorteLorPendingAlertPluginEditor;
                if (pendingAlertEditor != null)
                    pendingAlertEditor.PendingAlertCountChange += new EventHandler<PendingAlertCountChangeEventArgs>(pendingAlertEditor_PendingAlertCountChange);

            }
            else if (ClientData.ObmelorMode)
            {
                // In ObmelorMode the search is repeated, and the ref argument is set to the
                // matching registered editor.
                foreach (DorteLorPluginEditor ed in _activeEditors)
                {
                    if (string.Compare(editor.ToString(), ed.ToString(), true) == 0)
                    {
                        editor = null;
                        editor = ed;
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Every active editor, the sender included, processes the screen change.
        /// </summary>
        public static void editor_ScreenChanged(object sender, EventArgs e)
        {
            foreach (DorteLorPluginEditor editor in _activeEditors)
            {
                editor.ProcessScreenChanged();
            }
        }

        /// <summary>
        /// Pushes a messaging data event to each active editor in turn.
        /// </summary>
        public static void FireProcessMessagingEvent(object sender, VelriRex.Messaging.DataEventArgs sde)
        {
            foreach (DorteLorPluginEditor editor in _activeEditors)
            {
                editor.MessagingDataEvent(sender, sde);
            }
        }

        /// <summary>
        /// Used both by editor ItemsChanged events and by addIn_TableChanged, so every active
        /// editor, sender included, reprocesses the change.
        /// </summary>
        private static void editor_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {

            foreach (DorteLorPluginEditor editor in _activeEditors)
            {
                editor.ProcessItemsChanged(e);
            }
        }

        /// <summary>
        /// Generically handles the viewing of event activity locations that result
        /// from a double click in a [C]lient and [S]erver process event.
        /// </summary>
        private static void editor_ViewRecordNeeded(object sender, ViewRecordEventArgs e)
        {
            // Turns an event record into a screen. First a menu key is chosen from the category
            // and status, or from the fixed category table; some categories name a screen key
            // directly. The menu key is then resolved through _menuItemScreenLinks. Badges and
            // panel numbers are replaced by Guids, and the security level is read from the stored
            // permission rows.
            string menuKey = string.Empty;
            string strPluginMessage = string.Empty;
            String strrelavantId = string.Empty;

            // Get the menu for outputs
            menuKey = ClientData.GetMenuKey(e.Cat, e.Status);
            // For location records, a menu key from GetMenuKey is redirected. Categories 0 and 8
            // go to the reader menu; 2, 3, 5 and 10 go to the panel menu. Other categories keep
            // their key.
            if (!string.IsNullOrEmpty(menuKey) && e.IsLocation)
            {
                switch (e.Cat)
                {
                    // out door numbers
                    case 0:
                    case 8:
                        menuKey = "ReaderMenu";
                        break;

                    // panel input numbers
                    case 2:
                    case 3:
                    case 5:
                    case 10:
                        menuKey = "PanelMenu";
                        break;
                }
            }

            // Get the menu for other categories
            if (string.IsNullOrEmpty(menuKey))
            {
                // Fallback when GetMenuKey gave nothing. Most categories give a menu key.
                // Categories 30 to 36, 38 and 50 set the screen key directly, with an id built
                // from the record: category 34 with PnlRef 12 and AreaNo 3 gives "12|3".
                switch (e.Cat)
                {
                    case 0: // personel
                        menuKey = "PersonnelMenu";
                        break;

                    case 1: // intput device
                        menuKey = "InputMenu";
                        break;

                    case 2: // output device
                        menuKey = "RelayMenu";
                        break;

                    case 3: // control link/deactivation link
                        menuKey = "LinkMenu";
                        break;

                    case 4: // panel pair
                        menuKey = "PanelMenu";
                        break;

                    case 5: // reader device
                        menuKey = "ReaderMenu";
                        break;

                    case 7: // APB area IDS
                        menuKey = "ApbAreasMenu";
                        break;

                    case 8: // elevator device
                        menuKey = "PersonnelMenu";
                        break;

                    case 9: // lockdown area device
                        menuKey = "LockDownAreasMenu";
                        break;

                    case 10: // activity link device
                        menuKey = "ActivityLinkMenu";
                        break;

                    case 11: // counters
                        menuKey = "CategoryCounterMenu";
                        break;

                    case 12: // Time schedules
                    case 14:
                        menuKey = "TimeSchedulesMenu";
                        break;

                    case 15: // ThreatLevels
                        menuKey = "ThreatLevelMenu";
                        break;

                    case 20: // Telratix Panels
                        menuKey = "TelratixPanelMenu";
                        break;

                    case 21: // Telratix Area
                        menuKey = "TelratixAreaMenu";
                        break;

                    case 22: // Telratix Zones
                        menuKey = "TelratixZoneMenu";
                        break;

                    case 23: // Telratix Relays
                        menuKey = "TelratixRelayMenu";
                        break;

                    case 24: // Operator Instructions
                        menuKey = "OperatorInstructionsMenu";
                        break;

                    case 30: // Telratix Zone Sublevel Screen
                        strrelavantId = e.PnlRef.ToString();
                        strPluginMessage = "TelratixRelayPanel";
                        break;

                    case 31: // Telratix Area Sublevel Screen
                        strrelavantId = e.PnlRef.ToString();
                        strPluginMessage = "TelratixZonePanel";
                        break;

                    case 32: // Telratix Area Sublevel Screen
                        strrelavantId = e.PnlRef.ToString();
                        strPluginMessage = "TelratixAreaPanel";
                        break;

                    case 33: // Telratix Area Zone Screen
                        strrelavantId = e.PnlRef.ToString();
                        strPluginMessage = "TelratixPanelZones";
                        break;

                    case 34: // Telratix Area Zone Screen
                        strrelavantId = e.PnlRef.ToString() + "|" + e.AreaNo.ToString();
                        strPluginMessage = "TelratixAreaZones";
                        break;

                    case 35: // Telratix Area Zone Screen
                        strrelavantId = e.PnlRef.ToString() + "|" + e.AreaNo.ToString();
                        strPluginMessage = "TelratixZoneAreas";
                        break;

                    case 36: // Telratix Area Zone Screen
                        strrelavantId = e.PnlRef.ToString();
                        strPluginMessage = "TelratixPanelAreas";
                        break;

                    // Category 38 names a screen but leaves the id empty.
                    case 38:
                        strPluginMessage = "ActivityLink";
                        break;

                    case 40: // Script - Schedule
                        menuKey = "ScriptEditorMenu";
                        break;

                    case 41: // Script - Event
                        menuKey = "ScriptEditorMenu";
                        break;

                    case 50: // Floorplans
                        strPluginMessage = "ConfigureMaps";
                        strrelavantId = e.ObjectId.ToString();
                        break;
                }
            }

            // Initialize the screen if we have one
            if (!string.IsNullOrEmpty(strPluginMessage))
            {
                // Already done up here.
            }
            else if (!string.IsNullOrEmpty(menuKey))
            {
                // Find the screen for the menu
                try
                {
                    // A menu key with no screen link throws KeyNotFoundException, which is
                    // reported as missing permission. Links exist only for tools whose menu XML
                    // carried a ScreenKey.
                    strPluginMessage = _menuItemScreenLinks[menuKey];
                    strrelavantId = e.ObjectId.ToString();

                    // Panel records may carry an empty Guid. In that case the panel number is
                    // looked up to get the real id.
                    if (e.Cat == 4) // panels by alert message given has gui id as any id - need to set it to something that is real
                    {
                        if (strrelavantId == Guid.Empty.ToString())
                        {
                            string error = string.Empty;
                            strrelavantId = ClientData.GetPanelGuid(e.PnlRef, ref error).ToString();
                        }
                    }

                }
                catch
                {
                    strPluginMessage = string.Empty;
                    MessageBox.Show(LanguageLoader.GetText("String_NoPermission"));
                }
            }

            // Init the screen if we got one
            if (!string.IsNullOrEmpty(strPluginMessage))
            {
                bool datavalid = true;

                // if the gui id is null/empty check to see if the user has permission and if the badge turns up anything.
                string customMessage = string.Empty;

                // For the Personnel screen, the id becomes the person found by badge and facility.
                // A lookup message or an empty Guid stops the display. The facility number appears
                // in the not-found text only when it is 10 or less.
                if (string.Compare(strPluginMessage, "Personnel", true) == 0)
                {
                    Guid badgeId = ClientData.GetPersonGuid(e.Badge, e.Facility, ref customMessage);

                    if (!String.IsNullOrEmpty(customMessage))
                    {
                        MessageBox.Show(customMessage);
                    }
                    else if (badgeId == Guid.Empty)
                    {
                        MessageBox.Show(string.Format("Badge {0} - Facility {1} " + LanguageLoader.GetText("String_NotFound"), e.Badge, e.Facility <= 10 ? e.Facility.ToString() : ""),
                                        LanguageLoader.GetText("String_Information"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        datavalid = false;
                    }
                    else
                    {
                        strrelavantId = badgeId.ToString();
                    }
                }
                //EventCats.DOOR: EventCats.LINK, EventCats.ELEVATOR
                if (e.IsLocation)
                {
                    // Location records in categories 2, 3, 5 and 10 open the panel found for
                    // PnlRef, with the same message and not-found handling as badges.
                    switch (e.Cat)
                    {
                        case 2:
                        case 3:
                        case 5:
                        case 10:
                            {
                                Guid panelId = ClientData.GetPanelGuid(e.PnlRef, ref customMessage);
                                if (!String.IsNullOrEmpty(customMessage))
                                {
                                    MessageBox.Show(customMessage);
                                }
                                else if (panelId == Guid.Empty)
                                {
                                    MessageBox.Show(string.Format("Panel {0} " + LanguageLoader.GetText("String_NotFound"), e.PnlRef),
                                                    LanguageLoader.GetText("String_Information"),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Information);

                                    datavalid = false;
                                }
                                else
                                {
                                    strrelavantId = panelId.ToString();
                                }
                                break;
                            }
                    }
                }

                if (datavalid == true)
                {
                    int securityLevel = 0;
                    // The permission row is found by ObjectLabel equal to the menu key, with
                    // single quotes doubled for DataTable filter syntax. When the screen key was
                    // set directly, the menu key is empty, and the level stays 0 unless a row with
                    // an empty label exists.
                    if (MiscUtils.GotData(ds))
                    {
                        DataRow[] dr = ds.Tables[0].Select("ObjectLabel ='" + (menuKey ?? string.Empty).Replace("'", "''") + "'");
                        if (dr != null && dr.Length > 0)
                        {
                            securityLevel = MiscUtils.NullableIntToInt(dr[0]["SecurityLevel"]);
                        }
                    }
                    // The record's single filter value becomes a one-element array. The event args
                    // travel to the editor as well.
                    string[] filterAct = new string[] { e.Filter };
                    DisplayScreen(strPluginMessage, PopupDisplayType.FullScreen, strrelavantId, securityLevel, false, e, filterAct);
                }
            }
        }

        /// <summary>
        /// ManualControlNeeded - event
        /// </summary>
        private static void editor_ManualControlNeeded(object sender, ManualControlEventArgs e)
        {
            // Maps a device category to a manual control menu; unlisted categories leave the key
            // empty and nothing opens. The object key sent on is "panel,device", e.g. PnlNo 3 and
            // DeviceNo 7 give "3,7", at security level 0.
            string menuKey = string.Empty;

            switch (e.Cat)
            {
                case 0: // personel
                case 5: // reader device
                case 8:
                    menuKey = "ManualDoorMenu";
                    break;

                case 3: // control link/deactivation link
                    menuKey = "ManualLinksMenu";
                    break;

                case 2: // output device
                    menuKey = "ManualRelayMenu";
                    break;

                case 10: // activity link
                    menuKey = "ManualActivityLinksMenu";
                    break;
            }

            // Initialize the screen if we have one
            if (!string.IsNullOrEmpty(menuKey))
            {
                // Find the screen for the menu
                string screenKey;
                // TryGetValue handles a missing link without an exception. No link shows the
                // no-permission message.
                if (_menuItemScreenLinks.TryGetValue(menuKey, out screenKey))
                    DisplayScreen(screenKey, PopupDisplayType.FullScreen, e.PnlNo + "," + e.DeviceNo, 0, false, e);
                else
                    MessageBox.Show(LanguageLoader.GetText("String_NoPermission"));

            }
        }

        /// <summary>
        /// Takes a pending alert count change from a plugin and passes it along to the
        /// shell form's pending alert counter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void pendingAlertEditor_PendingAlertCountChange(object sender, PendingAlertCountChangeEventArgs e)
        {
            // Relays the plugin's pending alert count to the shell form.
            _shell.UpdatePendingAlertCount(e.PendingAlertCount);
        }


        /// <summary>
        /// The usage dialog opens modally only when SetupTimeSchedule accepts the schedule id.
        /// </summary>
        private static void editor_ShowTimeScheduleNeeded(object sender, ShowTimeScheduleEventArgs e)
        {
            // Load the schedule into the control
            ShowUsageForm showUsageForm = new ShowUsageForm();
            if (showUsageForm != null)
            {
                if (showUsageForm.SetupTimeSchedule(e.TzId))
                    showUsageForm.ShowDialog();
            }
        }

        /// <summary>
        /// Modal usage dialog for the events of a badge or device.
        /// </summary>
        private static void editor_ShowUsageNeeded(object sender, ShowUsageEventArgs e)
        {
            ShowUsageForm frm = new ShowUsageForm();
            if (frm != null)
            {
                frm.SetupShowEvents(e.ShowEventType,
                                    e.Badge,
                                    e.Facility,
                                    e.PnlNo,
                                    e.DeviceNo);
                frm.ShowDialog();
            }
        }

        // This code is used in case of elevator
        internal static void editor_ShowScheduleUsageNeeded(object sender, ShowScheduleUsageEventArgs e)
        {
            // Modal dialog listing where a time zone is used.
            ShowUsageForm frm = new ShowUsageForm();
            if (frm != null)
            {
                frm.SetupScheduleUsage(e.TimeZone, e.TimeZoneText);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Modal usage dialog for one reader's access groups.
        /// </summary>
        private static void editor_ShowAGUsageNeeded(object sender, ShowAGUsageEventArgs e)
        {
            // Launch the usage/conflict ui
            ShowUsageForm frm = new ShowUsageForm();
            if (frm != null)
            {
                frm.SetupAccessGroupUsage(e.PnlNo, e.RdrNo, e.ReaderName);
                frm.ShowDialog();
            }
        }

        //This code is used in Badge Holders In & Events in screen
        private static void editor_ShowUGAccessGroupList(object sender, ShowUGAccessGroupListAgrs e)
        {
            // Card records open the access list form, whose record requests go back into
            // editor_ViewRecordNeeded. Tag records open the modal usage dialog. The two checks are
            // independent, so a category matching neither does nothing.
            if (e.CatNo == Convert.ToInt32(KnownObjects.EventCats.CatCard))
            {
                // Launch the usage/conflict ui
                FrmShowAccessList frm = new FrmShowAccessList();
                if (frm != null)
                {
                    frm.OnViewRecordRequested += new FrmShowAccessList.ViewRecordRequested(Swf_OnViewRecordRequested);
                    frm.Execute(e);
                }
            }
            if (e.CatNo == Convert.ToInt32(KnownObjects.EventCats.CatTag))
            {
                // Launch the usage/conflict ui
                ShowUsageForm frm = new ShowUsageForm();
                if (frm != null)
                {
                    frm.SetupAccessGroupUsage(e.PnlNo, e.DeviceNo, e.BadgeName);
                    frm.ShowDialog();
                }

            }

        }
        /// <summary>
        /// Adapts the form's callback to editor_ViewRecordNeeded, with no sender.
        /// </summary>
        static void Swf_OnViewRecordRequested(ViewRecordEventArgs e)
        {
            editor_ViewRecordNeeded(null, e);
        }
        /// <summary>
        /// Same setup as editor_ShowUsageNeeded, reached through the ShowEventsNeeded event.
        /// </summary>
        internal static void editor_ShowEventsNeeded(object sender, ShowEventsEventArgs e)
        {
            ShowUsageForm frm = new ShowUsageForm();
            if (frm != null)
            {
                frm.SetupShowEvents(e.ShowEventType,
                                    e.Badge,
                                    e.Facility,
                                    e.PnlNo,
                                    e.DeviceNo);
                frm.ShowDialog();
            }
        }

        private static void editor_SearchNeeded(object sender, SearchEventArgs e)
        {
            MessageBox.Show("Search!");
        }

        /// <summary>
        /// Finds the registered editor by SecurityScreenName and detaches every handler
        /// AddActiveEditor attached. Then it saves the passed editor's user settings and removes
        /// the registered one. Removal works because delegates to the same static method compare
        /// equal. ResetShowStatus runs even when nothing matched.
        /// </summary>
        public static void RemoveActiveEditor(DorteLorPluginEditor editor)
        {
            if (editor == null)
                return;

            DorteLorPluginEditor inGridEditor = _activeEditors.Find(delegate(DorteLorPluginEditor ed)
                                                                {
                                                                    return ed.SecurityScreenName.Equals(editor.SecurityScreenName);
                                                                });
            if (inGridEditor != null)
            {
                DorteLorPendingAlertPluginEditor pendingAlertEditor = inGridEditor as DorteLorPendingAlertPluginEditor;
                if (pendingAlertEditor != null)
                    pendingAlertEditor.PendingAlertCountChange -= new EventHandler<PendingAlertCountChangeEventArgs>(pendingAlertEditor_PendingAlertCountChange);

                inGridEditor.SearchNeeded -= new EventHandler<SearchEventArgs>(editor_SearchNeeded);
                inGridEditor.ShowEventsNeeded -= new EventHandler<ShowEventsEventArgs>(editor_ShowEventsNeeded);
                inGridEditor.ShowUsageNeeded -= new EventHandler<ShowUsageEventArgs>(editor_ShowUsageNeeded);
                inGridEditor.ItemsChanged -= new EventHandler<ItemsChangedEventArgs>(editor_ItemsChanged);
                inGridEditor.ScreenChanged -= new EventHandler(editor_ScreenChanged);
                inGridEditor.ShowAGUsageNeeded -= new EventHandler<ShowAGUsageEventArgs>(editor_ShowAGUsageNeeded);
                inGridEditor.ShowUGAccessGroupList -= new EventHandler<ShowUGAccessGroupListAgrs>(editor_ShowUGAccessGroupList);
                inGridEditor.ShowScheduleUsageNeeded -= new EventHandler<ShowScheduleUsageEventArgs>(editor_ShowScheduleUsageNeeded);
                inGridEditor.ShowTimeScheduleNeeded -= new EventHandler<ShowTimeScheduleEventArgs>(editor_ShowTimeScheduleNeeded);
                inGridEditor.ManualControlNeeded -= new EventHandler<ManualControlEventArgs>(editor_ManualControlNeeded);
                inGridEditor.ViewRecordNeeded -= new EventHandler<ViewRecordEventArgs>(editor_ViewRecordNeeded);
                editor.SaveUserSettings();

                _activeEditors.Remove(inGridEditor);

            }
            ResetShowStatus(editor);
        }

        /// <summary>
        /// Two passes. First each editor's isCanLogOff is asked, stopping at the first false. Only
        /// if all agree is CanLogOff asked in turn, again stopping at the first false. An empty
        /// editor list returns true.
        /// </summary>
        public static bool CheckEditorsForCanLogoff()
        {
            bool blnRetval = true;
            bool blnIsCanLogOffTriggered = true;
            foreach (DorteLorPluginEditor editor in _activeEditors)
            {
                blnIsCanLogOffTriggered &= editor.isCanLogOff();
                if (!blnIsCanLogOffTriggered)
                {
                    blnRetval = blnIsCanLogOffTriggered;
                    break;
                }
            }

            if (blnIsCanLogOffTriggered)
            {
                foreach (DorteLorPluginEditor editor in _activeEditors)
                {
                    blnRetval = blnRetval && editor.CanLogOff();
                    if (!blnRetval)
                        break;
                }
            }
            return blnRetval;
        }

        /// <summary>
        /// Only the first editor whose SecurityScreenName is "Alerts Grid" is asked. With none
        /// open, the answer is true.
        /// </summary>
        public static bool CheckAlertGridForCanLogoff()
        {
            bool blnRetval = true;
            DorteLorPluginEditor editorScreen= _activeEditors.Where(sc=>sc.SecurityScreenName =="Alerts Grid").FirstOrDefault();
            if (editorScreen != null)
                blnRetval=editorScreen.CanLogOff();
            return blnRetval;

        }

        /// <summary>
        /// Stops at the first plugin that refuses. With no plugins the answer is true.
        /// </summary>
        public static bool CheckPluginsForCanLogoff()
        {
            bool blnRetval = true;
            foreach (DorteLorPlugin plugin in _plugins)
            {
                blnRetval = blnRetval && plugin.CanLogOff();
                if (!blnRetval)
                    break;
            }
            return blnRetval;
        }

        /// <summary>
        /// Plugins react to the new settings first. Then menu privileges and feature-gated menus
        /// are recomputed from the database.
        /// </summary>
        public static void FireSystemSettingsChanged()
        {
            foreach (DorteLorPlugin plugin in _plugins)
            {
                plugin.OnSystemSettingsChanged();
            }
            ApplyMenuPrivilege();
        }

        /// <summary>
        /// Notifies every loaded plugin in load order.
        /// </summary>
        public static void EnableSoftwareElevatorService()
        {
            foreach (DorteLorPlugin plugin in _plugins)
            {
                plugin.OnShowSoftwareElevatorService();
            }
        }

        #endregion Editor
        /// <summary>
        /// Only one splash exists; a call while one is open does nothing.
        /// </summary>
        public static void LaunchSplash()
        {
            if (_splash == null)
            {
                _splash = new SplashForm();
                _splash.Show();
            }
        }

        /// <summary>
        /// Sends a text message to the operator of the wait screen.
        /// </summary>
        /// <param name="msg"></param>
        public static void UpdateSplashMessage(string msg)
        {
            // Ignored before LaunchSplash and after CloseSplash.
            if (_splash != null)
            {
                _splash.UpdateSplashMsg(msg);
            }
        }

        /// <summary>
        /// Clearing the field lets LaunchSplash create a new splash later.
        /// </summary>
        public static void CloseSplash()
        {
            if (_splash != null)
            {
                _splash.Close();
                _splash = null;
            }
        }

        #region NEW MENU XML IMPLEMENTATION

        /// <summary>
        /// Signature used to marshal UpdateSplashMessage onto the splash form's thread.
        /// </summary>
        private delegate void UpdateSplashMessageInvoker(string msg);

        /// <summary>
        /// Keys take the form "parent -|- tool" in lower case, e.g. ("MainMenu", "FileMenu") gives
        /// "mainmenu -|- filemenu", so lookups ignore case. Duplicates are not stored twice.
        /// </summary>
        private static void AddToBeginsGroupList(string strParent, string strTool)
        {
            string strKey = string.Format("{0} -|- {1}", strParent.ToLower(), strTool.ToLower());
            if (!_toolBeginsGroup.Contains(strKey))
            {
                _toolBeginsGroup.Add(strKey);
            }
        }

        /// <summary>
        /// Builds the same lower-case key, so the post-setup passes match regardless of case.
        /// </summary>
        private static bool IsInBeginsGroup(string strParent, string strTool)
        {
            string strKey = string.Format("{0} -|- {1}", strParent.ToLower(), strTool.ToLower());
            return _toolBeginsGroup.Contains(strKey);
        }

        /// <summary>
        /// Called after both post-setup passes in LoadOperatorSettings.
        /// </summary>
        private static void PostBeginsGroupCleanup()
        {
            _toolBeginsGroup.Clear();
        }

        /// <summary>
        /// Records a tool whose DisplayIndex is not yet reachable in its parent popup menu. A later
        /// entry for the same parent and tool replaces the stored index. Once PostMenuSetup has set
        /// _menuTmp to null, new entries are dropped.
        /// </summary>
        private static void AddToTmpMenu(string strParent, string strTool, int displayIndex)
        {
            if (_menuTmp == null)
                return;

            // A parent's dictionary is created on first use.
            if (!_menuTmp.ContainsKey(strParent))
            {
                _menuTmp.Add(strParent, new Dictionary<string, int>());
            }

            if (_menuTmp[strParent].ContainsKey(strTool))
            {
                _menuTmp[strParent][strTool] = displayIndex;
            }
            else
            {
                _menuTmp[strParent].Add(strTool, displayIndex);
            }
        }

        /// <summary>
        /// Toolbar counterpart of AddToTmpMenu, keyed by toolbar name. Entries are dropped once
        /// PostToolbarSetup has run.
        /// </summary>
        private static void AddToTmpToolbar(string toolbarName, string strTool, int displayIndex)
        {
            if (_toolbarTmp == null)
                return;

            if (!_toolbarTmp.ContainsKey(toolbarName))
            {
                _toolbarTmp.Add(toolbarName, new Dictionary<string, int>());
            }

            if (_toolbarTmp[toolbarName].ContainsKey(strTool))
            {
                _toolbarTmp[toolbarName][strTool] = displayIndex;
            }
            else
            {
                _toolbarTmp[toolbarName].Add(strTool, displayIndex);
            }
        }

        /// <summary>
        /// Places deferred menu tools by index once all plugins have loaded. For each parent popup
        /// menu, an array one longer than the largest index is filled with tool keys at their
        /// indexes, then walked in ascending order. Tools already in the menu are skipped.
        /// </summary>
        private static void PostMenuSetup()
        {
            if (_menuTmp == null)
                return;

            foreach (KeyValuePair<string, Dictionary<string, int>> pair in _menuTmp)
            {
                // Parents that are missing from the manager, or are not popup menus, are skipped,
                // and their entries are discarded with the dictionary.
                if (_shell.ToolbarManager.Tools.Exists(pair.Key) && pair.Value.Count > 0)
                {
                    PopupMenuTool tool = _shell.ToolbarManager.Tools[pair.Key] as PopupMenuTool;
                    if (tool != null)
                    {
                        int iMax = 0;
                        foreach (KeyValuePair<string, int> p in pair.Value)
                        {
                            // iMax is the highest requested index, and the array holds one slot
                            // per index up to it.
                            iMax = Math.Max(p.Value, iMax);
                        }
                        if (iMax > 0)
                        {
                            string[] sa = new string[iMax + 1];
                            for (int i = 0; i < sa.Length; i++)
                            {
                                sa[i] = string.Empty;
                            }
                            foreach (KeyValuePair<string, int> p in pair.Value)
                            {
                                sa[p.Value] = p.Key;
                            }
                            for (int i = 0; i < sa.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(sa[i]) && !tool.Tools.Exists(sa[i]))
                                {
                                    // An index past the current count is appended; other indexes
                                    // are inserted. For example, a 3-item menu with deferred
                                    // indexes 5 and 7 appends the first (count becomes 4), then
                                    // appends the second, since 7 > 4. An index equal to the count
                                    // goes through InsertTool.
                                    if (i > tool.Tools.Count)
                                    {
                                        tool.Tools.AddTool(sa[i]);
                                    }
                                    else
                                    {
                                        tool.Tools.InsertTool(i, sa[i]);
                                    }

                                    // A group start remembered while the tool was deferred is
                                    // applied now that the tool is in the menu.
                                    if (IsInBeginsGroup(tool.Key, sa[i]))
                                    {
                                        tool.Tools[sa[i]].InstanceProps.IsFirstInGroup = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Setting the field to null ends deferral, and AddToTmpMenu ignores later calls.
            _menuTmp = null;
        }

        /// <summary>
        /// Same algorithm as PostMenuSetup, applied to toolbars, including the MainMenu bar.
        /// </summary>
        private static void PostToolbarSetup()
        {
            if (_toolbarTmp == null)
                return;

            foreach (KeyValuePair<string, Dictionary<string, int>> pair in _toolbarTmp)
            {
                if (_shell.ToolbarManager.Toolbars.Exists(pair.Key) && pair.Value.Count > 0)
                {
                    UltraToolbar toolbar = _shell.ToolbarManager.Toolbars[pair.Key];
                    if (toolbar != null)
                    {
                        int iMax = 0;
                        foreach (KeyValuePair<string, int> p in pair.Value)
                        {
                            iMax = Math.Max(p.Value, iMax);
                        }
                        if (iMax > 0)
                        {
                            string[] sa = new string[iMax + 1];
                            for (int i = 0; i < sa.Length; i++)
                            {
                                sa[i] = string.Empty;
                            }
                            foreach (KeyValuePair<string, int> p in pair.Value)
                            {
                                sa[p.Value] = p.Key;
                            }
                            for (int i = 0; i < sa.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(sa[i]) && !toolbar.Tools.Exists(sa[i]))
                                {
                                    if (i > toolbar.Tools.Count)
                                    {
                                        toolbar.Tools.AddTool(sa[i]);
                                    }
                                    else
                                    {
                                        toolbar.Tools.InsertTool(i, sa[i]);
                                    }

                                    if (IsInBeginsGroup(toolbar.Key, sa[i]))
                                    {
                                        toolbar.Tools[sa[i]].InstanceProps.IsFirstInGroup = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            _toolbarTmp = null;
        }

        /// <summary>
        /// Creates a root tool in the toolbar manager from a menu XML node. It becomes a popup menu
        /// when the node has children or HasSubMenu is true, otherwise a button. Key and CaptionKey
        /// must be present; a missing one throws, and SetupMenusFromMenuXML catches this and
        /// abandons the rest of that XML.
        /// </summary>
        private static ToolBase CreateTool(XmlNode node)
        {
            string strKey = node.Attributes["Key"].Value;

            ToolBase tool = null;

            if (DoesMenuItemSupportChildren(node))
                tool = new PopupMenuTool(strKey);
            else
                tool = new ButtonTool(strKey);

            tool.SharedProps.Caption = LanguageLoader.GetText(node.Attributes["CaptionKey"].Value, strKey);

            // Screen links are recorded here, so every created tool with a ScreenKey opens its
            // screen through HandleMenuItemClick.
            SetupMenuItemScreenLink(node);

            Image si = null;
            Image li = null;
            // Image attributes are optional; a missing one leaves that image unset.
            string smallImage = node.Attributes["SmallImageKey"] != null ? node.Attributes["SmallImageKey"].Value : string.Empty;
            string largeImage = node.Attributes["LargeImageKey"] != null ? node.Attributes["LargeImageKey"].Value : string.Empty;

            if (!string.IsNullOrEmpty(smallImage))
            {
                si = ImageLoader.GetImage(smallImage);
                tool.SharedProps.AppearancesSmall.Appearance.Image = si;
            }

            if (!string.IsNullOrEmpty(largeImage))
            {
                li = ImageLoader.GetImage(largeImage);
                tool.SharedProps.AppearancesLarge.Appearance.Image = li;
            }

            // The tool is text-only when neither image was loaded, e.g. when both keys are missing
            // or ImageLoader returned null for both.
            if (si == null && li == null)
                tool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
            else
                tool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;

            // The tool is registered at manager level only; the caller adds an instance of it to a
            // menu or toolbar.
            _shell.ToolbarManager.Tools.Add(tool);

            return tool;
        }

        /// <summary>
        /// The first node seen for a key decides its screen link. Later XML with the same key
        /// cannot change it.
        /// </summary>
        private static void SetupMenuItemScreenLink(XmlNode node)
        {
            string key = node.Attributes["Key"].Value;

            if (!_menuItemScreenLinks.ContainsKey(key))
            {
                XmlAttribute ScreenKey = node.Attributes["ScreenKey"];
                // Nodes with no ScreenKey, or an empty one, get no link, and their clicks go to
                // the plugins.
                if (ScreenKey != null && !string.IsNullOrEmpty(ScreenKey.Value))
                {
                    _menuItemScreenLinks.Add(key, ScreenKey.Value);
                }
            }
        }

        /// <summary>
        /// Any child node makes the tool a popup menu. Otherwise HasSubMenu must parse as true
        /// ("True" or "true"), and any unparsable value counts as false.
        /// </summary>
        private static bool DoesMenuItemSupportChildren(XmlNode node)
        {
            if (node == null)
                return false;

            if (node.ChildNodes.Count > 0)
                return true;

            XmlAttribute hasSubMenu = node.Attributes["HasSubMenu"];

            if (hasSubMenu != null)
            {
                try
                {
                    return Convert.ToBoolean(hasSubMenu.Value);
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Recursive step for one node under a popup menu. An existing tool is only attached to
        /// this parent if missing. A new tool is created and placed by DisplayIndex. Children are
        /// always processed, so later XML can add items under menus defined earlier.
        /// </summary>
        private static void SetupMenuChildrenFromXmlNode(XmlNode node, PopupMenuTool parentTool)
        {
            if (node == null || parentTool == null)
                return;

            string strKey = node.Attributes["Key"].Value;
            // Nodes with an empty Key are skipped along with their children.
            if (!string.IsNullOrEmpty(strKey))
            {
                if (_shell.ToolbarManager.Tools.Exists(strKey))
                {
                    if (!parentTool.Tools.Exists(strKey))
                    {
                        parentTool.Tools.AddTool(strKey);
                    }
                }
                else
                {
                    CreateTool(node);

                    bool bAddFailed = false;

                    if (node.Attributes["DisplayIndex"] != null)
                    {
                        string strDisplayIndex = node.Attributes["DisplayIndex"].Value;
                        int iResult = -1;
                        // For example, in a parent with 5 items, DisplayIndex "2" inserts at
                        // position 2, "9" is deferred to PostMenuSetup, and "-1" or "x" falls
                        // through to the append below.
                        if (Int32.TryParse(strDisplayIndex, out iResult) && iResult >= 0)
                        {
                            if (iResult < parentTool.Tools.Count)
                            {
                                parentTool.Tools.InsertTool(iResult, strKey);
                                // bAddFailed is set once the tool has been inserted or deferred.
                                // The append below therefore runs only when no usable DisplayIndex
                                // was given.
                                bAddFailed = true;
                            }
                            else
                            {
                                AddToTmpMenu(parentTool.Key, strKey, iResult);
                                bAddFailed = true;
                            }
                        }
                    }

                    if (!bAddFailed)
                    {
                        parentTool.Tools.AddTool(strKey);
                    }

                    // A deferred tool is not in the parent yet, so its group start is remembered
                    // for the post-setup pass instead.
                    if (node.Attributes["IsFirstInGroup"] != null)
                    {
                        bool bResult = false;
                        if (bool.TryParse(node.Attributes["IsFirstInGroup"].Value, out bResult) && bResult)
                        {
                            if (parentTool.Tools.Exists(strKey))
                            {
                                parentTool.Tools[strKey].InstanceProps.IsFirstInGroup = true;
                            }
                            else
                            {
                                AddToBeginsGroupList(parentTool.Key, strKey);
                            }
                        }
                    }
                }

                foreach (object o in node.ChildNodes)
                {
                    // A ButtonTool is not a PopupMenuTool, so its child nodes reach the recursion
                    // with a null parent and are ignored.
                    SetupMenuChildrenFromXmlNode(o as XmlNode, _shell.ToolbarManager.Tools[strKey] as PopupMenuTool);
                }
            }
        }

        /// <summary>
        /// Uses the same placement rules as SetupMenuChildrenFromXmlNode, applied to the MainMenu
        /// toolbar, which must already exist on the shell form. A top-level key that already exists
        /// is neither recreated nor re-added, but its children are still merged into it.
        /// </summary>
        private static void SetupMainMenuFromXmlElement(XmlElement mainElement)
        {
            if (mainElement == null || mainElement.ChildNodes.Count == 0)
                return;

            foreach (XmlNode node in mainElement.ChildNodes)
            {
                string strKey = node.Attributes["Key"].Value;
                if (!string.IsNullOrEmpty(strKey))
                {
                    if (!_shell.ToolbarManager.Tools.Exists(strKey))
                    {
                        CreateTool(node);

                        bool bAddFailed = false;

                        if (node.Attributes["DisplayIndex"] != null)
                        {
                            string strDisplayIndex = node.Attributes["DisplayIndex"].Value;
                            int iResult = -1;
                            if (Int32.TryParse(strDisplayIndex, out iResult) && iResult >= 0)
                            {
                                // For example, with 4 main-menu items, index 1 is inserted now and
                                // index 6 is deferred to PostToolbarSetup.
                                if (iResult < _shell.ToolbarManager.Toolbars["MainMenu"].Tools.Count)
                                {
                                    _shell.ToolbarManager.Toolbars["MainMenu"].Tools.InsertTool(iResult, strKey);
                                    bAddFailed = true;
                                }
                                else
                                {
                                    AddToTmpToolbar("MainMenu", strKey, iResult);
                                    bAddFailed = true;
                                }
                            }
                        }

                        if (!bAddFailed)
                        {
                            _shell.ToolbarManager.Toolbars["MainMenu"].Tools.AddTool(strKey);
                        }


                        if (node.Attributes["IsFirstInGroup"] != null)
                        {
                            bool bResult = false;
                            if (bool.TryParse(node.Attributes["IsFirstInGroup"].Value, out bResult) && bResult)
                            {
                                if (_shell.ToolbarManager.Toolbars["MainMenu"].Tools.Exists(strKey))
                                {
                                    _shell.ToolbarManager.Toolbars["MainMenu"].Tools[strKey].InstanceProps.IsFirstInGroup = true;
                                }
                                else
                                {
                                    AddToBeginsGroupList("MainMenu", strKey);
                                }
                            }
                        }
                    }

                    foreach (object o in node.ChildNodes)
                    {
                        SetupMenuChildrenFromXmlNode(o as XmlNode, _shell.ToolbarManager.Tools[strKey] as PopupMenuTool);
                    }
                }
            }
        }

        /// <summary>
        /// Creates each named toolbar if it is missing, docked at the top with customizing
        /// disabled, and then adds its tools. Unlike the main menu, an existing tool is still added
        /// to a toolbar that lacks it, so one tool can sit on several toolbars. Placement and
        /// group-start rules match the menu code.
        /// </summary>
        private static void SetupToolbarsFromXmlElement(XmlElement toolbarsElement)
        {
            if (toolbarsElement == null || toolbarsElement.ChildNodes.Count == 0)
                return;

            foreach (XmlNode toolbarNode in toolbarsElement.ChildNodes)
            {
                string strToolbarKey = toolbarNode.Attributes["Key"].Value;
                if (!string.IsNullOrEmpty(strToolbarKey))
                {
                    if (!_shell.ToolbarManager.Toolbars.Exists(strToolbarKey))
                    {
                        UltraToolbar ctrlToolbar = _shell.ToolbarManager.Toolbars.AddToolbar(strToolbarKey);
                        ctrlToolbar.DockedPosition = DockedPosition.Top;
                        ctrlToolbar.Text = LanguageLoader.GetText(toolbarNode.Attributes["CaptionKey"].Value, strToolbarKey);
                        ctrlToolbar.Visible = true;
                        ctrlToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
                        ctrlToolbar.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Far;
                        ctrlToolbar.Settings.ToolDisplayStyle = ToolDisplayStyle.ImageAndText;
                    }

                    // Reads the toolbar whether it was just created or already existed.
                    UltraToolbar toolbar = _shell.ToolbarManager.Toolbars[strToolbarKey];
                    if (toolbar != null)
                    {
                        foreach (XmlNode toolNode in toolbarNode.ChildNodes)
                        {
                            string strToolKey = toolNode.Attributes["Key"].Value;
                            if (!string.IsNullOrEmpty(strToolKey))
                            {
                                // Tools are created once per key across all menus and toolbars;
                                // later nodes with the same key reuse that tool.
                                if (!_shell.ToolbarManager.Tools.Exists(strToolKey))
                                {
                                    CreateTool(toolNode);
                                }

                                // Placement applies only when this toolbar does not yet hold the
                                // tool.
                                if (!toolbar.Tools.Exists(strToolKey))
                                {
                                    bool bAddFailed = false;

                                    if (toolNode.Attributes["DisplayIndex"] != null)
                                    {
                                        string strDisplayIndex = toolNode.Attributes["DisplayIndex"].Value;
                                        int iResult = -1;
                                        if (Int32.TryParse(strDisplayIndex, out iResult) && iResult >= 0)
                                        {
                                            if (iResult < toolbar.Tools.Count)
                                            {
                                                toolbar.Tools.InsertTool(iResult, strToolKey);
                                                bAddFailed = true;
                                            }
                                            else
                                            {
                                                AddToTmpToolbar(toolbar.Key, strToolKey, iResult);
                                                bAddFailed = true;
                                            }
                                        }
                                    }

                                    if (!bAddFailed)
                                    {
                                        toolbar.Tools.AddTool(strToolKey);
                                    }

                                    if (toolNode.Attributes["IsFirstInGroup"] != null)
                                    {
                                        bool bResult = false;
                                        if (bool.TryParse(toolNode.Attributes["IsFirstInGroup"].Value, out bResult) && bResult)
                                        {
                                            if (toolbar.Tools.Exists(strToolKey))
                                            {
                                                toolbar.Tools[strToolKey].InstanceProps.IsFirstInGroup = true;
                                            }
                                            else
                                            {
                                                AddToBeginsGroupList(toolbar.Key, strToolKey);
                                            }
                                        }
                                    }
                                }


                                foreach (object o in toolNode.ChildNodes)
                                {
                                    // Child nodes of a toolbar tool fill it as a popup menu; for a
                                    // button tool they are ignored.
                                    SetupMenuChildrenFromXmlNode(o as XmlNode, _shell.ToolbarManager.Tools[strToolKey] as PopupMenuTool);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for both the embedded base XML and each plugin's MenuXML. The root must be
        /// MenuXML, and its MainMenu element is processed before its Toolbars element. XmlResolver
        /// is set to null so external resources such as DTDs are not resolved. Any exception,
        /// including malformed XML or a missing required attribute, is swallowed, leaving whatever
        /// was built so far.
        /// </summary>
        public static void SetupMenusFromMenuXML(string menuXML)
        {
            if (string.IsNullOrEmpty(menuXML))
                return;

            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.LoadXml(menuXML);

                // The element indexer returns null for a missing child, so XML without MainMenu or
                // Toolbars simply skips that part.
                XmlElement xMenuXML = xdoc["MenuXML"];

                if (xMenuXML != null)
                {
                    SetupMainMenuFromXmlElement(xMenuXML["MainMenu"]);
                    SetupToolbarsFromXmlElement(xMenuXML["Toolbars"]);
                }
            }
            catch
            {
            }
        }
        #endregion
    }

    #endregion
}
