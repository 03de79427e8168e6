/*
 * Builds the main form's startup state and the SQL server lists. MainForm_Load stops services,
 * shows a splash screen while LoadStartup reads the settings file, wires handlers and picks which
 * tabs appear from the install type, the command line and whether web-client mode applies. The
 * settingsfile field loaded there is read by almost every later method, so LoadStartup must run
 * before them. TaskLoadSQLServers gathers server names on a worker thread and fills the server
 * combo boxes on the UI thread. The connection methods copy the host, port and message-server list
 * between the controls and the settings file.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Security.Principal;
using System.Configuration;
using System.IO;
using CardAccess.Settings;
using VelriRex.Database;

namespace caDBUtils30
{
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Closing the window goes through the same handler as the Exit button, with null event
        /// args.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            btnExit_Click(sender, null);
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Every managed tab is removed first, so the tab methods called from LoadStartup build
            // the visible set from a known starting point.
            HideAllTabs();

            //stop the services
            ServicesForm objServicesForm = new ServicesForm();
            // The services form is shown and DoEvents lets it paint before StopServices blocks the
            // UI thread; the form is closed once the call returns.
            objServicesForm.Show();
            Application.DoEvents();
            objServicesForm.StopServices();
            objServicesForm.Close();

            // The splash screen covers the whole of LoadStartup, and CloseSplashScreen re-enables
            // and refreshes this form on both the success and the error path.
            SplashForm splfrm = OpenSplashScreen();
            try
            {
                LoadStartup();

                // These defaults are set only after LoadStartup has wired the CheckedChanged
                // handlers; if LoadStartup throws, they are skipped and only the error message is
                // shown.
                this.rdoBtnCreateConfigSQLAuth.Checked = true;
                this.rdoBtnCreateEventsSQLAuth.Checked = true;
                this.rdoBtnCreateComSQLAuth.Checked = true;
                this.rdoSQLBackupDatabase.Checked = true;
                this.rdoSQLRestoreDatabase.Checked = true;
                this.radioButtonNewDB.Checked = true;
                this.rdoSqlAuthAddLink.Checked = true;
                this.rdoBtnUpdateConfigSQLAuth.Checked = true;
                this.rdoBtnUpdateEventsSQLAuth.Checked = true;
                this.rdoBtnUpdateComSQLAuth.Checked = true;
            }
            catch (System.Exception ex)
            {
                // On failure the splash is closed here so the message box is not hidden behind it;
                // the finally block calls CloseSplashScreen again.
                CloseSplashScreen(splfrm);

                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseSplashScreen(splfrm);
            }

            // The message-server checkbox and settings group become visible only when the settings
            // file turns on engineer debugging.
            if (settingsfile.EngineerDebugging)
            {
                chkMessageServer.Visible = true;
                ugrpbxMsgSettings.Visible = true;
            }

        }

        /// <summary>
        /// Update paints the splash right away, because the UI thread is about to be busy and
        /// cannot process paint messages.
        /// </summary>
        private SplashForm OpenSplashScreen()
        {
            SplashForm splashfrm = new SplashForm();
            splashfrm.Show();
            splashfrm.Update();
            return splashfrm;
        }
        /// <summary>
        /// Closing the splash also brings this form forward and sets Enabled back to true, which
        /// undoes the disabling done in TaskLoadSQLServers.
        /// </summary>
        private void CloseSplashScreen(SplashForm splashfrm)
        {
            if (splashfrm != null)
            {
                splashfrm.Close();

                this.BringToFront();
                this.Refresh();
                this.Enabled = true;
                splashfrm = null;
            }
        }
        private void LoadStartup()
        {
            // The settings file is read first, because LoadConnectionSettings, ShowOrHideTabs and
            // the code at the end of this method all read settingsfile.
            settingsfile = new CardAccessSettings();
            settingsfile.LoadEsfFile();
            cmnSetting = new CommonSettings();
            dbhelper = new DatabaseHelper();
            // Backup and restore progress from the database helper comes back through these
            // handlers.
            dbhelper.OnBackupProgress += new DatabaseHelper.SetBackupProgressCallBack(dbhelper_OnBackupProgress);
            dbhelper.OnRestoreProgress += new DatabaseHelper.SetRestoreProgressCallBack(dbhelper_OnRestoreProgress);
            // These delegates point at SetText and ProgressView, and are stored so status and
            // progress updates can be passed back to the form.
            myStatus = new SetTextCallBack(this.SetText);
            myProgress = new SetProgressCallBack(this.ProgressView);

            dbhelper.OnStatus += new DatabaseHelper.StatusHandler(dbhelper_OnStatus);
            dbhelper.OnProgress += new DatabaseHelper.SetProgressCallBack(dbhelper_OnProgress);

            //Message Server
            lboMsgServers.SelectedIndexChanged += new EventHandler(lboMsgServers_SelectedIndexChanged);

            // The selection handler is attached above before this call, so choosing the first
            // message server while loading also fills cboMsgIP.
            LoadConnectionSettings();

            //Create/Update
            cboConfigDatabases.Click += new EventHandler(cboConfigDatabases_Click);
            cboConfigDatabases1.Click += new EventHandler(cboConfigDatabases1_Click);
            rdoConfigSQL.CheckedChanged += new EventHandler(rdoConfigSQL_CheckedChanged);
            rdoConfigWinAuth.CheckedChanged += new EventHandler(rdoConfigWinAuth_CheckedChanged);
            chkLiveConfig.CheckedChanged += new EventHandler(chkLiveConfig_CheckedChanged);
            chkArchiveConfig.CheckedChanged += new EventHandler(chkArchiveConfig_CheckedChanged);
            
            cboEventsDatabases.Click += new EventHandler(cboEventsDatabases_Click);
            cboEventsDatabase1.Click += new EventHandler(cboEventsDatabase1_Click);
            rdoEventsSQLAuth.CheckedChanged += new EventHandler(rdoEventsSQLAuth_CheckedChanged);
            rdoEventsWinAuth.CheckedChanged += new EventHandler(rdoEventsWinAuth_CheckedChanged);
            chkLiveEvents.CheckedChanged += new EventHandler(chkLiveEvents_CheckedChanged);
            chkArchiveEvents.CheckedChanged += new EventHandler(chkArchiveEvents_CheckedChanged);

            cboCOMDBDatabases.Click += new EventHandler(cboCOMDBDatabases_Click);
            cboCOMDBDatabases1.Click += new EventHandler(cboCOMDBDatabases1_Click);
            rdoCOMDBSQLAuth.CheckedChanged += new EventHandler(rdoCOMDBSQLAuth_CheckedChanged);
            rdoCOMDBWinAuth.CheckedChanged += new EventHandler(rdoCOMDBWinAuth_CheckedChanged);
            chkCOMDB.CheckedChanged += new EventHandler(chkCOMDB_CheckedChanged);

            //MISC
            cboDetachDatabases.Click += new EventHandler(cboDetachDatabases_Click);
            cboDropLinkServer2.Click += new EventHandler(cboDropLinkServer2_Click);

            cboBackupDatabases.Click += new EventHandler(cboBackupDatabases_Click);
            cboRestoreDatabases.Click += new EventHandler(cboRestoreDatabases_Click);

            //others
            SetEditMode(false);
            SetDisplayProperties();
            ShowOrHideTabs();
            CheckCommandLineArgs();
            WebClientMode();
            // The save-password checkbox follows whatever CommonSettings.ShowPasswordDialog
            // returns.
            if (cmnSetting.ShowPasswordDialog())
            {
                this.chkSavePassword.Checked = true;
            }
            else
            {
                this.chkSavePassword.Checked = false;
            }

            //Hiding reset Active directory attributes button when we start without activate.
            buttonResetAD.Visible = this.tcMain.TabPages.Contains(tpdbconnection);

            // services grid
            SetupGrid(this.grdServices, this._tblServices);
            // general setting
            LoadGeneralSettings();
        

            if (settingsfile != null)
            {
                txtHostIP.Text = (settingsfile.BusinessServerHost.Equals("127.0.0.1")) ? string.Empty : settingsfile.BusinessServerHost;
                // load inputs
                LoadConfigurationFromSettingsFile();
            }
        }

        /// <summary>
        /// Only the first user argument is checked, and only the value -1 has an effect: it shows
        /// the connections tab with the full install set and the message-server controls.
        /// </summary>
        private void CheckCommandLineArgs()
        {
            //check the command line.
            //we need to show the connections tab only when the -1 is passed to us.
            string[] rgsCmdLine = System.Environment.GetCommandLineArgs();
            if (rgsCmdLine.Length > 1)
            {
                // Index 0 holds the program path, so index 1 is the first argument the user typed.
                string sOption = rgsCmdLine[1];
                if (sOption == "-1")
                {
                    // The connections and general tabs are added here only when the connections
                    // tab is not already present.
                    if (!tcMain.TabPages.Contains(tpConn))
                    {
                        tcMain.TabPages.Add(tpConn);
                        tcMain.TabPages.Add(tpGeneral);
                    }

                    tcMain.SelectedTab = tpConn;
                    SetFullInstallTabs();
                    SetWorkstationMode(true);
                }
            }
        }

        /// <summary>
        /// The web-client tab is removed first and added back only when no .snp file sits beside
        /// the executable and the web component is found in the registry; SetWebClientMode then
        /// reduces the main tabs to connections and general.
        /// </summary>
        private void WebClientMode()
        {
            //First Remove the webclient tab , then check whether to add the tab again
            RemoveWebClientTab();
            if (!HaveSnapFiles() && IsWebInstalled())
            {
                SetWebClientMode();
            }
        }

        /// <summary>
        /// Returns true when at least one .snp file exists.
        /// </summary>
        private Boolean HaveSnapFiles()
        {
            Boolean bSnapFilesAvailable = true;

            // Files are listed from the folder of the running assembly, and the Where keeps only
            // files whose extension equals ".snp" exactly, since a three-letter search pattern can
            // also match longer extensions.
            List<FileInfo> files = new DirectoryInfo(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)).GetFiles(("*.snp")).Where(file => file.Extension == ".snp").ToList();
                if (files.Count == 0)
                {
                    bSnapFilesAvailable = false;
                }

            return bSnapFilesAvailable;
        }

        /// <summary>
        /// Scans each subkey under the machine-wide Uninstall key and returns true as soon as one
        /// has a DisplayName equal to the fixed name below.
        /// </summary>
        private Boolean IsWebInstalled()
        {
            Boolean bIsWebInstalled = false;

            //Reading from registry .
            String uninstallregKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            object sCaption = "";

            using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(uninstallregKey))
            {
                // A subkey that cannot be read raises an exception, which is caught below so the
                // scan moves on to the next subkey.
                foreach (String skName in rk.GetSubKeyNames())
                {
                    using (Microsoft.Win32.RegistryKey srk = rk.OpenSubKey(skName))
                    {
                        try
                        {
                            sCaption = srk.GetValue("DisplayName");
                            // The match is exact and case-sensitive, and subkeys with no
                            // DisplayName value are skipped.
                            if (sCaption != null && sCaption.ToString() == "VelriRex 4K Web")
                            {
                                bIsWebInstalled = true;
                                break;
                            }
                        }
                        catch { continue; }
                    }
                }
            }
            return bIsWebInstalled;
        }

        private void SetDisplayProperties()
        {
            // The helper gets this form, the tab control and each group box; what it does with
            // them is decided inside MainFormHelper.
            MainFormHelper helper = new MainFormHelper();
          
                helper.SetMainForm(this);
                helper.SetTabControl(tcMain);

                // set the group box 
                helper.SetGroupBox(ugrpConfigSettings);
                helper.SetGroupBox(ugrpConfigCreate);
                helper.SetGroupBox(ugrpbxConfigUpdate);

                helper.SetGroupBox(ugrpbxEventSettings);
                helper.SetGroupBox(ugrpbxCOMDBSettings);

                helper.SetGroupBox(ugrpbxEventsCreate);
                helper.SetGroupBox(ugrpbxEventsUpdate);

                helper.SetGroupBox(ugrpbxCOMDBCreate);
                helper.SetGroupBox(ugrpbxCOMDBUpdate);

                helper.SetGroupBox(ugrpbxMBL);
                helper.SetGroupBox(ugrpbxMsgSettings);

                helper.SetGroupBox(ugrpbxAttachDB);
                helper.SetGroupBox(ugrpbxDetachDB);

                helper.SetGroupBox(ugrpbxAddLink);
                helper.SetGroupBox(ugrpbxDropLink);

                helper.SetGroupBox(ugrpbxBackupDatabase);
                helper.SetGroupBox(ugrpbxRestoreDatabase);

                // The database-list group box is passed to the helper but is not in the
                // header-appearance list below.
                helper.SetGroupBox(ugrpbxDatabaseList);

                //Changing the headerappearence of the groupboxes.
                ugrpConfigSettings.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpConfigCreate.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpbxConfigUpdate.HeaderAppearance = ugrpbxMBL.HeaderAppearance;

                ugrpbxEventSettings.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpbxEventsCreate.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpbxEventsUpdate.HeaderAppearance = ugrpbxMBL.HeaderAppearance;

                ugrpbxCOMDBSettings.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpbxCOMDBCreate.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpbxCOMDBUpdate.HeaderAppearance = ugrpbxMBL.HeaderAppearance;

                ugrpbxMsgSettings.HeaderAppearance = ugrpbxMBL.HeaderAppearance;

                ugrpbxAttachDB.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpbxDetachDB.HeaderAppearance = ugrpbxMBL.HeaderAppearance;

                ugrpbxAddLink.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpbxDropLink.HeaderAppearance = ugrpbxMBL.HeaderAppearance;

                ugrpbxBackupDatabase.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
                ugrpbxRestoreDatabase.HeaderAppearance = ugrpbxMBL.HeaderAppearance;
            
        }

        /// <summary>
        /// Removes the eight tab pages of the main tab control; pages on the inner tabControl1 are
        /// not touched here.
        /// </summary>
        private void HideAllTabs()
        {
            tcMain.TabPages.Remove(tpConn);
            tcMain.TabPages.Remove(tpdbconnection);
            tcMain.TabPages.Remove(tpCreateUpdate);
            tcMain.TabPages.Remove(tpcomdb);
            tcMain.TabPages.Remove(tpdblist);
            tcMain.TabPages.Remove(tpMisc);
            tcMain.TabPages.Remove(tpSQLPassword);
            tcMain.TabPages.Remove(tpGeneral);

        }
        /// <summary>
        /// The install type from the settings file picks the tab set; types 0 and 5 share the full
        /// set, and type 3 or any value not listed adds no tabs, leaving the main tab control with
        /// the pages HideAllTabs did not remove.
        /// </summary>
        private void ShowOrHideTabs()
        {
            switch (settingsfile.InstallTypeID)
            {
                case 0: // full installation
                case 5: // others
                    SetFullInstallTabs();
                    break;
                case 1: // update database
                    SetDBTabs();
                    break;
                case 2: // ZENMEZO mode
                    SetZENMEZOModeTabs();
                    break;
                case 4: // workstation
                    SetWorkstationTabs();
                    break;
                default:
                    //nothing 
                    break;
            }
        }

        private void SetFullInstallTabs()
        {
            // The seven pages are added only while fewer than seven are present, so a call made
            // when at least seven pages are already shown changes nothing.
            if (tcMain.TabPages.Count < 7)
            {
                tcMain.TabPages.Add(tpConn);
                tcMain.TabPages.Add(tpdbconnection);
                tcMain.TabPages.Add(tpCreateUpdate);
                tcMain.TabPages.Add(tpcomdb);
                tcMain.TabPages.Add(tpMisc);
                tcMain.TabPages.Add(tpSQLPassword);
                tcMain.TabPages.Add(tpGeneral);
                
                // The full install also shows the message-server list and removes the web-client
                // tab.
                SetWorkstationMode(true);
                RemoveWebClientTab();
            }
        }
        private void SetWorkstationTabs()
        {
            tcMain.TabPages.Add(tpConn);
            tcMain.TabPages.Add(tpGeneral);
            AddWebClientTab();
        }
        private void SetDBTabs()
        {
            // The database-update type shows the database tab under a new caption with its three
            // settings groups disabled, so the last-created database names can be seen but not
            // changed.
            tcMain.TabPages.Add(tpdbconnection);


            ugrpConfigSettings.Enabled = false; //Config
            ugrpbxEventSettings.Enabled = false;//events

            tpdbconnection.Text = "Last Created Databases";

            ugrpbxCOMDBSettings.Enabled = false;  //ComDB

            tcMain.TabPages.Add(tpCreateUpdate);
            tcMain.TabPages.Add(tpcomdb);
            tcMain.TabPages.Add(tpMisc);
            tcMain.TabPages.Add(tpSQLPassword);
            RemoveWebClientTab();
        }
        private void SetZENMEZOModeTabs()
        {
            tcMain.TabPages.Add(tpConn);
            tcMain.TabPages.Add(tpcomdb);
            tcMain.TabPages.Add(tpMisc);
            tcMain.TabPages.Add(tpGeneral);
            RemoveWebClientTab();
        }

        /// <summary>
        /// The Message Server list is only for the workstation.
        /// </summary>
        /// <param name="bhide"></param>
        private void SetWorkstationMode(bool bhide)
        {
            lblmsgservers.Visible = bhide;
            lboMsgServers.Visible = bhide;
            btnDelMsgServer.Visible = bhide;
        }

        /// <summary>
        /// Web-client mode keeps only the connections and general tabs, selects connections, strips
        /// the general-settings, service-status and reset pages from the inner tab control, and
        /// then adds the web-client tab.
        /// </summary>
        private void SetWebClientMode()
        {
            HideAllTabs();
            tcMain.TabPages.Add(tpConn);
            tcMain.TabPages.Add(tpGeneral);
            tcMain.SelectedTab = tpConn;
            //Remove the tabs General Setting, Service Status and Reset
            if (tabControl1.TabPages.Contains(tpGeneralSettings))
                tabControl1.TabPages.Remove(tpGeneralSettings);
            if (tabControl1.TabPages.Contains(tpServiceStatus))
                tabControl1.TabPages.Remove(tpServiceStatus);
            if (tabControl1.TabPages.Contains(tpReset))
                tabControl1.TabPages.Remove(tpReset);
            AddWebClientTab();
        }
        #region Connections Tab

        private void lboMsgServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a server copies its address into the edit box; clearing the selection
            // empties the box.
            if (lboMsgServers.SelectedItem != null)
                cboMsgIP.Text = lboMsgServers.SelectedItem.ToString();
            else
                cboMsgIP.Text = "";
        }

        /// <summary>
        /// The stored business-server host is added to the combo when missing and then selected, so
        /// the combo always shows the stored value.
        /// </summary>
        private void LoadConnectionSettings()
        {
            //mbl 
            if (cboMBLIPAddress.Items.Contains(settingsfile.BusinessServerHost))
            {
                cboMBLIPAddress.SelectedIndex = cboMBLIPAddress.Items.IndexOf(settingsfile.BusinessServerHost);
            }
            else
            {
                cboMBLIPAddress.Items.Add(settingsfile.BusinessServerHost);
                cboMBLIPAddress.SelectedIndex = cboMBLIPAddress.Items.IndexOf(settingsfile.BusinessServerHost);
            }
            // The port is stored as a number and shown as text here; SaveConnectionSettings parses
            // it back.
            txtMBLPort.Text = settingsfile.BusinessServerPort.ToString();

            //message server


            LoadMessagingServers();

        }

        /// <summary>
        /// Message-server addresses are appended in stored order, and the first one is selected so
        /// its address appears in cboMsgIP.
        /// </summary>
        private void LoadMessagingServers()
        {
            for (int iCtr = 0; iCtr < settingsfile.AstaServers.Count; iCtr++)
            {
                lboMsgServers.Items.Add(settingsfile.AstaServers[iCtr].ServerAddress);
            }
            if (lboMsgServers.Items.Count > 0)
                lboMsgServers.SelectedIndex = 0;
        }
        private void SaveConnectionSettings()
        {

            //mbl
            settingsfile.BusinessServerHost = cboMBLIPAddress.Text;
            // A port that is not a whole number makes Convert.ToInt32 throw, so the file is not
            // written; the host has already been assigned in memory at that point.
            settingsfile.BusinessServerPort = Convert.ToInt32(txtMBLPort.Text);

            //message
            SaveMessagingServerSettings();


            // The file is written only after the host, port and message-server list are all copied
            // into settingsfile.
            settingsfile.SaveEsfFile();
            MessageBox.Show("Connection settings saved.");
            //the msge server stuff should only be shown if the workstation is shown
            if (this.settingsfile.WorkstationName == "Workstation")
            {
                SetWorkstationMode(true);
            }
            else
            {
                SetWorkstationMode(false);
            }
        }

        /// <summary>
        /// The stored server list is rebuilt from the list box: each entry gets its list position
        /// as ServerId, TCP as protocol and no authentication, and the three transport
        /// authentication types are reset to no authentication too.
        /// </summary>
        private void SaveMessagingServerSettings()
        {
            //message
            //remove the previous entries            
            settingsfile.AstaServers.Clear();
            settingsfile.AuthenticationTypeHTTP = "NoAuthentication";
            settingsfile.AuthenticationTypeTCP = "NoAuthentication";
            settingsfile.AuthenticationTypeNETPIPE = "NoAuthentication";

            for (int iCtr = 0; iCtr < lboMsgServers.Items.Count; iCtr++)
            {
                CardAccessSettings.AstaServerInfo sinfo = new CardAccessSettings.AstaServerInfo();
                sinfo.ServerId = iCtr;
                sinfo.ServerAddress = lboMsgServers.Items[iCtr].ToString();
                sinfo.AuthenticationType = "NoAuthentication";
                sinfo.ProtocolType = "TCP";
                settingsfile.AstaServers[iCtr] = sinfo;

            }


        }

        #endregion Connections Tab
        #region Connections
        private void btnconnSaveSettings_Click(object sender, EventArgs e)
        {
            SaveConnectionSettings();
        }

        private void btnAddMsgServer_Click(object sender, EventArgs e)
        {
            lboMsgServers.Items.Clear();
            if (!lboMsgServers.Items.Contains(cboMsgIP.Text))
                lboMsgServers.Items.Add(cboMsgIP.Text);

        }

        private void btnDelMsgServer_Click(object sender, EventArgs e)
        {
            // With nothing selected the button does nothing.
            if (lboMsgServers.SelectedItem != null)
                lboMsgServers.Items.Remove(lboMsgServers.SelectedItem);
        }
        #endregion Connections
        #region Create Update/FTF
        /// <summary>
        /// Must be called on the UI thread, because the continuation is scheduled on the
        /// synchronization context that is current when this method runs.
        /// </summary>
        private void TaskLoadSQLServers()
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("TaskLoadSQLServers() started.");
            }

            // The slow network scan runs only if the user answers Yes; the locally installed SQL
            // services are always queried.
            bool queryNetworkServers = false;
            if (MessageBox.Show("Querying SQL Servers on the network could take a while. Do you want to query all network servers as well ?", "Query SQL Servers", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                queryNetworkServers = true;
            }

            SplashForm splashfrm = OpenSplashScreen();
            // The form and the database combos are disabled before the worker starts;
            // CloseSplashScreen turns the form back on when the work ends.
            this.Enabled = false;

            SetDatabaseComboEdit(false);
            SetUpCreateConfigDB(false);
            SetUpCreateEventsDB(false);
            SetUpCreateCOMDB(false);

            // The lambda runs on a thread-pool thread, so any control access inside it goes
            // through Invoke; 100 is passed as the task's state object and is not read by the
            // lambda.
            Task.Factory.StartNew((stateObj) =>
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("TaskLoadSQLServers() Task started.");
                }

                // Holds up to two lists in order: the network scan (only when chosen) and then the
                // local services list.
                List<ArrayList> sqlListsList = new List<ArrayList>();

                try
                {
                    SQLHelper sqlhelper = new SQLHelper();

                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("TaskLoadSQLServers() Task: Calling GetNetworkSQLServers().");
                    }

                    if (queryNetworkServers)
                    {
                        sqlListsList.Add(sqlhelper.GetNetworkSQLServers());
                    }

                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("TaskLoadSQLServers() Task: Calling GetSQLServerServices().");
                    }

                    sqlListsList.Add(sqlhelper.GetSQLServerServices());
                }
                catch (Exception ex)
                {
                    // Errors in the worker are caught, so the task still completes and returns the
                    // lists gathered so far, which may be none.
                    this.Invoke((MethodInvoker)delegate
                    {
                        CloseSplashScreen(splashfrm);
                    });

                    if (Log != null)
                    {
                        Log.ErrorFormat("TaskLoadSQLServers() Task Error: {0}", ex);
                    }

                    this.Invoke((MethodInvoker)delegate
                    {
                        MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
                }

                return sqlListsList;
            }, 100).ContinueWith(ant =>
            {

                try
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        // This continuation runs on the UI thread, so the combos can be filled
                        // directly.
                        Log.DebugFormat("TaskLoadSQLServers() Task ContinueWith started. ant.Result.Count: {0}", ant.Result.Count);
                    }

                    // An empty result, such as after a failure before either list was gathered,
                    // leaves the combos and sqlServerLoaded unchanged.
                    if (ant.Result.Count > 0)
                    {
                        List<string> sqls = new List<string>();

                        // Only the first list is read: with the network scan chosen that is the
                        // network list, otherwise the local services list.
                        ArrayList sqlnetworklist = ant.Result[0];

                        for (int iCtr = 0; iCtr < sqlnetworklist.Count; iCtr++)
                        {
                            sqls.Add(sqlnetworklist[iCtr].ToString());
                        }

                        if (Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("TaskLoadSQLServers() Task ContinueWith: calling  AddSQLServers(sqls)");
                        }

                        // The same names fill the general server combos here and the COMDB combos
                        // next.
                        AddSQLServers(sqls);

                        if (Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("TaskLoadSQLServers() Task ContinueWith: calling  AddComDBSQLServers(sqls1)");
                        }

                        AddComDBSQLServers(sqls);

                        if (Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("TaskLoadSQLServers() Task ContinueWith: calling  SelectDefaultInstance()");
                        }

                        // The local machine's server is picked before the stored settings are
                        // applied, so stored selections are applied after the default.
                        SelectDefaultInstance();

                        if (Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("TaskLoadSQLServers() Task ContinueWith: calling  LoadConfigurationFromSettingsFile()");
                        }

                        // The stored configuration is applied again because AddItemsToCombo
                        // cleared every combo it filled.
                        LoadConfigurationFromSettingsFile();

                        // With integrated SQL security the user-name and password boxes are
                        // disabled, since no SQL login is used.
                        if (settingsfile.UseIntegratedSQLSecurity)
                        {
                            this.txtUID.Enabled = false;
                            this.txtPWD.Enabled = false;
                        }

                        if (Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("TaskLoadSQLServers() Task ContinueWith: calling  SetDatabaseComboEdit(true)");
                        }

                        SetDatabaseComboEdit(true);

                        if ((settingsfile.LiveConfigurationDatabase.Length > 0)
                            || (settingsfile.LiveEventsDatabase.Length > 0)
                            || (settingsfile.LiveCOMDBDatabase.Length > 0))
                            splashfrm.Update();

                        // Set only when a result list came back, marking that the server combos
                        // now hold names.
                        sqlServerLoaded = true;
                    }
                }
                catch (Exception ex)
                {
                    CloseSplashScreen(splashfrm);

                    if (Log != null)
                    {
                        Log.ErrorFormat("TaskLoadSQLServers() Task ContinueWith Error: {0}", ex);
                    }

                    MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("TaskLoadSQLServers() Task ContinueWith: finally Block started");
                    }

                    // The splash is closed here on every path of the continuation, which also
                    // re-enables the form.
                    CloseSplashScreen(splashfrm);

                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("TaskLoadSQLServers() Task ContinueWith: finally Block completed");
                    }
                }

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("TaskLoadSQLServers() Task completed.");
                }

            }, TaskScheduler.FromCurrentSynchronizationContext());

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("TaskLoadSQLServers() completed.");
            }

        }

        #endregion Create Update/FTF

        #region FTF
        /// <summary>
        /// One shared list fills sixteen combos across the config, events, attach/detach,
        /// linked-server, backup/restore and SQL-password areas; the COMDB combos are filled by
        /// AddComDBSQLServers.
        /// </summary>
        private void AddSQLServers(List<string> sqlservers)
        {
            AddItemsToCombo(cboConfigServers, sqlservers);
            AddItemsToCombo(cboConfigServers1, sqlservers);
            AddItemsToCombo(cboConfigServers2, sqlservers);

            AddItemsToCombo(cboEventServers, sqlservers);
            AddItemsToCombo(cboEventsServer1, sqlservers);
            AddItemsToCombo(cboEventsServer2, sqlservers);

            AddItemsToCombo(cboAttachServers, sqlservers);
            AddItemsToCombo(cboDetachServers, sqlservers);

            AddItemsToCombo(cboAddLinkServer1, sqlservers);
            AddItemsToCombo(cboAddLinkServer2, sqlservers);
            AddItemsToCombo(cboDropLinkServer1, sqlservers);

            AddItemsToCombo(cboBackupServers, sqlservers);
            AddItemsToCombo(cboRestoreServers, sqlservers);

            AddItemsToCombo(cboSQLPasswordConfigServer, sqlservers);
            AddItemsToCombo(cboSQLPasswordEventsServer, sqlservers);
            AddItemsToCombo(cboSQLPasswordComServer, sqlservers);
        }

        /// <summary>
        /// The combo's items are replaced, not appended; an empty list leaves it empty, and any
        /// error is shown with the method name as prefix.
        /// </summary>
        private void AddItemsToCombo(ComboBox cbo, List<string> items)
        {
            try
            {
                cbo.Items.Clear();

                cbo.Items.AddRange(items.ToArray());
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("AddItemsToCombo : " + ex.Message, MESSAGE_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The first entry in cboConfigServers that starts with the machine name, compared
        /// case-sensitively, is selected in the other combos by IndexOf; for example on machine
        /// SRV01 the entry SRV01\SQLEXPRESS is chosen, and so would SRV010 be.
        /// </summary>
        private void SelectDefaultInstance()
        {
            string localMachineName = Environment.MachineName;

            string s = Array.Find(cboConfigServers.Items.Cast<string>().ToArray(), e => e.StartsWith(localMachineName, StringComparison.Ordinal));
            // Array.Find returns null when nothing matches, and then the selections stay as they
            // are.
            if (!String.IsNullOrEmpty(s))
            {
                // A combo that lacks the found name gets index -1 from IndexOf, which clears its
                // selection; the three SQL-password combos are not touched here.
                cboConfigServers.SelectedIndex = cboConfigServers.Items.IndexOf(s);
                cboConfigServers1.SelectedIndex = cboConfigServers1.Items.IndexOf(s);
                cboConfigServers2.SelectedIndex = cboConfigServers2.Items.IndexOf(s);

                cboEventServers.SelectedIndex = cboEventServers.Items.IndexOf(s);
                cboEventsServer1.SelectedIndex = cboEventsServer1.Items.IndexOf(s);
                cboEventsServer2.SelectedIndex = cboEventsServer2.Items.IndexOf(s);

                cboAttachServers.SelectedIndex = cboAttachServers.Items.IndexOf(s);
                cboDetachServers.SelectedIndex = cboDetachServers.Items.IndexOf(s);

                cboAddLinkServer1.SelectedIndex = cboAddLinkServer1.Items.IndexOf(s);
                cboAddLinkServer2.SelectedIndex = cboAddLinkServer2.Items.IndexOf(s);
                cboDropLinkServer1.SelectedIndex = cboDropLinkServer1.Items.IndexOf(s);

                cboBackupServers.SelectedIndex = cboBackupServers.Items.IndexOf(s);
                cboRestoreServers.SelectedIndex = cboRestoreServers.Items.IndexOf(s);
            }

            // The COMDB combos are searched separately, since AddComDBSQLServers fills them on
            // their own.
            s = Array.Find(cboCOMDBServers.Items.Cast<string>().ToArray(), e => e.StartsWith(localMachineName, StringComparison.Ordinal));
            if (!String.IsNullOrEmpty(s))
            {
                cboCOMDBServers.SelectedIndex = cboCOMDBServers.Items.IndexOf(s);
                cboCOMDBServers1.SelectedIndex = cboCOMDBServers1.Items.IndexOf(s);
                cboCOMDBServers2.SelectedIndex = cboCOMDBServers2.Items.IndexOf(s);
            }
        }

        /// <summary>
        /// The COMDB combos receive the same server names as the other server combos.
        /// </summary>
        private void AddComDBSQLServers(List<string> sqlservers)
        {
            AddItemsToCombo(cboCOMDBServers, sqlservers);
            AddItemsToCombo(cboCOMDBServers1, sqlservers);
            AddItemsToCombo(cboCOMDBServers2, sqlservers);
        }

        #endregion FTF
    }
}
