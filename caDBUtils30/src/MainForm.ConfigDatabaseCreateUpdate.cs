/*
 * Creates and upgrades configuration databases from the form and handles the events-database
 * credential and settings controls. A create or update click checks the inputs and tests the SQL
 * connection. It then copies the choices into shared form fields (_configServer, _UID, _PWD,
 * _liveConfigName, _ArchiveConfigName, _ConfigPath), disables the tabs and starts a
 * BackgroundWorker whose DoWork reads only those fields. The completion handler turns the controls
 * back on. Progress and status callbacks are marshalled to the UI thread and sent by
 * ConfigDatabaseCombo to one of six progress bar and label pairs, and archive databases are
 * registered in the live database through stored procedure calls with quoted string arguments.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using System.Data.SqlClient;
using System.Linq;
using caDBUtils30;
using System.Globalization;
using VelriRex.Database;
using CardAccess.Settings;
using VelriRex.Logging;

namespace caDBUtils30
{
    public partial class MainForm : Form
    {
        #region " Event Handlers "
		/// <summary>
		/// Checks run in order, and the first one that fails shows a message and ends the click
		/// before any shared field is touched: server selected, non-blank names for the checked
		/// boxes, a working connection, write permission on the path, at least one box checked, and
		/// no space inside a name.
		/// </summary>
		private void btnCreateConfigDB_Click(object sender, System.EventArgs e)
		{
            //Get selected item in server combobox. if none, create database on local machine
            if(cboConfigServers1.SelectedItem == null)
            {
                // No default server is used here. Without a selection, nothing is created.
                MessageBox.Show("Select configuration sql server", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //check live config name
            if(chkLiveConfig.Checked && string.IsNullOrEmpty(txtLiveConfigDBName.Text.Trim()))
            {
                MessageBox.Show("Blank live config database name is not allowed.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //check archive config name
            if(chkArchiveConfig.Checked && string.IsNullOrEmpty(txtArchiveConfigDBName.Text.Trim()))
            {
                MessageBox.Show("Blank archive config database name is not allowed.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
           
            // The shared fields are reset before each attempt so that values from an earlier
            // create or update cannot reach this run. _liveConfigName and _ArchiveConfigName stay
            // null when their box is unchecked.
            isConnOk = false;
            _UID = "";
            _PWD = "";
            _configServer = "";
            _liveConfigName = _ArchiveConfigName = null;

            if (cboConfigServers1. SelectedItem != null)
            {
                _configServer = cboConfigServers1.SelectedItem.ToString();
            }
            
            if (rdoBtnCreateConfigSQLAuth.Checked)
            {
                _UID = txtCreateConfigUser.Text;
                _PWD = txtCreateConfigPwd.Text;
                
                // The last argument selects the authentication mode: false means SQL Server login
                // with the typed user and password, and true means Windows integrated security
                // with empty credentials.
                isConnOk = dbhelper.TestConnection(_configServer, _UID, _PWD, false);
            }
            else
            {
                isConnOk = dbhelper.TestConnection(_configServer, _UID, _PWD, true);
            }

            if (isConnOk)
            {
                // The permission check is on the folder typed in txtConfigDBPath, which is also
                // the path handed to the worker through _ConfigPath.
                if (HasWritePermission(txtConfigDBPath.Text))
                {
                    if (cboConfigServers1.Text.Length > 0 && cboConfigServers1.SelectedItem == null && cboConfigServers1.Items.Contains(cboConfigServers1.Text) == false)
                    {
                        cboConfigServers1.Items.Add(cboConfigServers1.Text.ToUpper());
                        cboConfigServers1.SelectedIndex = cboConfigServers1.Items.IndexOf(cboConfigServers1.Text.ToUpper());
                    }

                    if (cboConfigServers1.SelectedItem != null || cboConfigServers1.Text.Length > 0)
                    {
                        if (cboConfigServers1.SelectedItem.ToString() == null)
                        {
                            MessageBox.Show("Select CardAccess server to create database.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        if (chkLiveConfig.Checked == false && chkArchiveConfig.Checked == false)
                        {
                            MessageBox.Show("Select live or archive config database to create.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // CheckSpace is applied to the trimmed text, so only spaces inside the
                        // name are refused. Leading or trailing spaces pass this check but remain
                        // in the untrimmed text stored below.
                        if ((chkLiveConfig.Checked && CheckSpace(txtLiveConfigDBName.Text.Trim())) || 
                            (chkArchiveConfig.Checked && CheckSpace(txtArchiveConfigDBName.Text.Trim())))
                        {
                            MessageBox.Show("Blank space within config database name not allow.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        if (chkLiveConfig.Checked)
                        {
                            _liveConfigName = txtLiveConfigDBName.Text;
                        }

                        if (chkArchiveConfig.Checked)
                        {
                            _ArchiveConfigName = txtArchiveConfigDBName.Text;
                        }
                        
                        _ConfigPath = txtConfigDBPath.Text;

                        // These controls are disabled so that no second create, update or tab
                        // change can start while the worker reads the shared fields.
                        // bgconfigdb1_RunWorkerCompleted turns them back on.
                        btnCreateConfigDB.Enabled = false;
                        ugrpbxConfigSettings.Enabled = false;
                        // Setting 0 sends helper progress and status to pgConfigcreate and
                        // lblConfigStatus through ProgressView and SetText.
                        ConfigDatabaseCombo = 0;
                        this.tcMain.Enabled = false;
                       
                        // A new worker is created on every click, so its handlers are attached
                        // only once per run.
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgconfigdb1_DoWork);
                        worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgconfigdb1_RunWorkerCompleted);
                        worker.RunWorkerAsync();
                    }
                }
                else 
                { MessageBox.Show("Do not have permission to create database on this directory.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information); }
            }
            else
            { MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error); }

		}
        /// <summary>
        /// Runs on the UI thread after CreateConfigDatabase returns. That method catches its own
        /// exceptions, so this handler does not read e.Error.
        /// </summary>
        private void bgconfigdb1_RunWorkerCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            btnCreateConfigDB.Enabled = true;
            ugrpbxConfigSettings.Enabled = true;
            this.tcMain.Enabled = true;
            // Each box that was used is unchecked, and a freshly generated name is put in its
            // textbox so that the next create does not reuse the name just created.
            if(chkLiveConfig.Checked)
            {
                chkLiveConfig.Checked = false;
                txtLiveConfigDBName.Text = dbhelper.GenerateLiveConfigDatabaseName();
            }
            if ( chkArchiveConfig.Checked)
            {
                chkArchiveConfig.Checked = false;
                txtArchiveConfigDBName.Text = dbhelper.GenerateArchiveConfigDatabaseName();
            }
            // ConfigServer may have been changed by the worker (the settings server or the newly
            // chosen one), so the server combo is reselected from it.
            SetConfigurationServer(ConfigServer);

            if (settingsfile != null)
            {
                SetConfigurationCredentialMode(settingsfile.UseIntegratedSQLSecurity);
            }
        }
        private void bgconfigdb1_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            CreateConfigDatabase();
        }
        /// <summary>
        /// Runs on the worker thread. Every exception is caught here and shown in a message box, so
        /// the worker never completes with an error. The method reads checkbox and combo state
        /// while it runs.
        /// </summary>
        private void CreateConfigDatabase()
        {
            try
            {
                VelriRex.Database.SQLHelper dbSqlHelper = new VelriRex.Database.SQLHelper();

                // Continues when an existing live database is already chosen in cboConfigDatabases
                // or a new live database is being created. An archive-only create with no live
                // database chosen ends with the message below.
                if ((string.IsNullOrEmpty(cboConfigDatabases.Text) == false) || chkLiveConfig.Checked)
                {
                    // Both names go to one CreateDatabase call. A name is null when its box was
                    // unchecked.
                    if (dbhelper.CreateDatabase(_configServer, _liveConfigName, _ArchiveConfigName, _UID, _PWD, _ConfigPath, (int)DatabaseTypeList.LiveConfigDB))
                    {
                        // ConfigServer starts as the configured live server. It changes to the new
                        // server only if the user accepts the new live database below.
                        ConfigServer = settingsfile.LiveConfigurationServer;
                        if (chkLiveConfig.Checked)
                        {
                            // In distributed mode the user is asked for a communication server,
                            // and that name is written to the new live database's communication
                            // server list.
                            if (settingsfile.InstallTypeID == (int)ServerMode.Distributed)
                            {
                                FrmComServer frmComServer = new FrmComServer();
                                frmComServer.ShowDialog();
                                string _ComSvrUncName = frmComServer.ComSvrUncName;
                                dbhelper.ChangeComServerList(_configServer, _liveConfigName, _UID, _PWD, String.Empty, _ComSvrUncName);
                            }
                            // Answering Yes makes the new live database the configured one and
                            // saves the settings file with the chosen authentication mode. In
                            // Windows mode the stored user name and password are cleared.
                            if (MessageBox.Show("Do you want to use " + _liveConfigName + " on " + _configServer + " as the database for CardAccess 4K ?", MESSAGE_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
                            {
                                settingsfile.LiveConfigurationServer = _configServer;
                                settingsfile.LiveConfigurationDatabase = _liveConfigName;

                                if (rdoBtnCreateConfigSQLAuth.Checked)
                                {// set sql server authentication
                                    settingsfile.DatabaseUserName = _UID;
                                    settingsfile.DatabasePassword = _PWD;
                                    settingsfile.UseIntegratedSQLSecurity = false;
                                }
                                if (rdoBtnCreateConfigWinAuth.Checked)
                                {// set window authentication
                                    settingsfile.DatabaseUserName = string.Empty;
                                    settingsfile.DatabasePassword = string.Empty;
                                    settingsfile.UseIntegratedSQLSecurity = true;
                                }
                                settingsfile.SaveEsfFile();

                                ConfigServer = _configServer;
                                
                                // For InstallTypeID 5 or email mode, the local machine name is
                                // written to the communication server list of the database that
                                // was just configured.
                                if (settingsfile.InstallTypeID == 5 ||
                                    settingsfile.InstallTypeID == (int)ServerMode.EmailMode)
                                {
                                    dbhelper.ChangeComServerList(settingsfile.LiveConfigurationServer,
												settingsfile.LiveConfigurationDatabase,
												settingsfile.DatabaseUserName,
												settingsfile.DatabasePassword,
												String.Empty,
												System.Environment.MachineName);
                                }
                            }
                            else
                            {
                                // Answering No loads the configured live server, database and
                                // credentials back into the shared fields. Any archive created in
                                // this run is then registered against the configured live
                                // database, not the new one.
                                ConfigServer = settingsfile.LiveConfigurationServer;
                                _liveConfigName = settingsfile.LiveConfigurationDatabase;
                                _UID = settingsfile.DatabaseUserName;
                                _PWD = settingsfile.DatabasePassword;
                            }
                        }
                        // An archive is registered only when the settings already name a live
                        // configuration database.
                        if (chkArchiveConfig.Checked && !String.IsNullOrEmpty(settingsfile.LiveConfigurationDatabase))
                        {
                             // dbType is filled by GetCardAccessVersion from the new archive
                             // database and becomes the _DbType that SaveDatabaseList uses to pick
                             // which question to ask.
                             int dbType = 0;
                            
                            // Get Local Version in archive database to determine version of Configuration Archive Database.
                            dbSqlHelper.GetCardAccessVersion(_configServer, _ArchiveConfigName, _UID, _PWD, ref dbType, true);

                            // An archive-only create registers into the live database selected in
                            // cboConfigDatabases. Otherwise it registers into _liveConfigName,
                            // which is either the new live database or the configured one restored
                            // above.
                            if (!String.IsNullOrEmpty(cboConfigDatabases.Text) && !chkLiveConfig.Checked)
                           {
                               SaveDatabaseList(ConfigServer, cboConfigDatabases.SelectedItem.ToString(), _configServer, _ArchiveConfigName, -1, dbType, _UID, _PWD);
                           }
                           else
                           {
                               SaveDatabaseList(ConfigServer, _liveConfigName, _configServer, _ArchiveConfigName, -1, dbType, _UID, _PWD);                              
                           }
                        }

                        MessageBox.Show("Database created successfully.");
                        // After a successful create with a known server, the database combos are
                        // refreshed for that server.
                        if (!string.IsNullOrEmpty(ConfigServer)) DatabaseComboSelection((int)ConfigDBComboTypes.ConfigByServer, (int)ConfigDBComboTypes.ConfigByServer);
                    }
                    else
                    {
                        MessageBox.Show("Unable to create database. See Windows Event Log", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } //End if successful creation
                }
                else
                {
                    MessageBox.Show("Live config database not yet set", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                } //End if
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } //End try
        } //End Sub

        /// <summary>
        ///  Adds the archive database to the DatabaseList table of the live database
        ///  Assign archive database for the selected or newly created live config database
        /// </summary>
        private void SaveDatabaseList(string _StrServer, string _LiveDBName, string _ArchiveServer, string _ArchiveDBName, int _ZenmezoNo, int _DbType, string _StrUID, string _StrPWD)
        {
            try
            {
                // The archive server and name are quoted through QuoteSqlString. The two date
                // placeholders are quoted in the template itself, and the numeric arguments are
                // inserted as they are.
                DatabaseHelper sqlhelper = new DatabaseHelper();
                string _strRetVal = string.Empty;
                string strSql = "ca_sp_AddToDatabaseList {0},{1},{2},{3},'{4}','{5}'";
                // The timestamp has a fixed month/day/year 24-hour layout in en-US culture, so the
                // text is the same whatever the machine's regional settings are. For example, 5
                // March at 2:07:09 PM gives 03/05/yyyy 14:07:09. The same value is passed for both
                // date arguments.
                string _DateDAte = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", new CultureInfo("en-us"));

                // Example: server SRV2, archive ArchCfg, number -1 and type 1 give
                // ca_sp_AddToDatabaseList 'SRV2','ArchCfg',-1,1,'date','date'.
                strSql = string.Format(strSql, QuoteSqlString(_ArchiveServer), QuoteSqlString(_ArchiveDBName), _ZenmezoNo, _DbType, _DateDAte, _DateDAte);
                // The user is asked about assigning the archive only when this stored procedure
                // call reports success. A failed call is left silent here.
                if (sqlhelper.ExecuteDataNoReturn(strSql, _StrServer, _LiveDBName, _StrUID, _StrPWD, ref _strRetVal))
                {
                    // The type chooses the question. The live-config branch names
                    // _ArchiveConfigName, and any other type names the events fields
                    // _ArchiveEventsName, _LiveEventsName and _EventsServer. In both branches the
                    // archive parameters passed to SaveArchiveSettings are the ones given to this
                    // method.
                    if (_DbType == (int)DatabaseTypeList.LiveConfigDB)
                    {
                        if (MessageBox.Show("Do you want to assign " + _ArchiveConfigName + " as your Archive Database from your Live Database: " + _LiveDBName + " on " + _configServer + " for CardAccess 4K ?", MESSAGE_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
                        {
                            SaveArchiveSettings(_StrServer, _LiveDBName, _ArchiveServer, _ArchiveDBName, _StrUID, _StrPWD, _DbType);
                            // errText receives the return text of the add call after
                            // SaveArchiveSettings has already set it, so this value replaces the
                            // one from the update call.
                            errText = _strRetVal;
                        }
                    }
                    else
                        if (MessageBox.Show("Do you want to assign " + _ArchiveEventsName + " as your Archive Database from your Events Database: " + _LiveEventsName + " on " + _EventsServer + " for CardAccess 4K ?", MESSAGE_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
                        {
                            SaveArchiveSettings(_StrServer, _LiveDBName, _ArchiveServer, _ArchiveDBName, _StrUID, _StrPWD, _DbType);
                            errText = _strRetVal;
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            } // END : Try
        } // END : SaveDatabaseList

        /// <summary>
        /// Rewrites the live database's archive settings and changes only the archive kind that
        /// matches _DBType. For the other kind it keeps the server and name found in the existing
        /// ArchiveSettings row.
        /// </summary>
        private void SaveArchiveSettings(string _StrServer, string _LiveDBName, string _ArchiveServer, string _ArchiveDBName, string _StrUID, string _StrPWD, int _DBType)
        {
            try
            {
                string _archiveConfDBServerName = "";
                string _archiveConfDBName = "";
                string _archiveEvtDBServerName = "";
                string _archiveEvtDBName = "";
                string _strRetVal = string.Empty;
                // These defaults are used only when ArchiveSettings has no row. The existing row
                // supplies file size, events to retain and events in the archive. _maxArchiveDB is
                // always sent as 2.
                long _dbFileSize = 2;
                int _maxArchiveDB = 2;
                long _evtsToRetain = 1000;
                long _evtsInDB = 2;

                DatabaseHelper sqlhelper = new DatabaseHelper();
                string strSql = "ca_sp_UpdateArchiveSettings {0},{1},{2},{3},{4},{5},{6},{7},{8},{9}";

                // Only the two database types checked here fill a server and name. Any other type
                // leaves both kinds to come from the existing row, or empty.
                if (_DBType == (int)DatabaseTypeList.LiveConfigDB)
                {
                    _archiveConfDBName = _ArchiveDBName;
                    _archiveConfDBServerName = _ArchiveServer;
                }
                if (_DBType == (int)DatabaseTypeList.LiveEventDB)
                {
                    _archiveEvtDBName = _ArchiveDBName;
                    _archiveEvtDBServerName = _ArchiveServer;
                }

                //Get Existing Data
                DataTable dt = sqlhelper.ExecuteData("Select * from ArchiveSettings", _StrServer, _LiveDBName, _StrUID, _StrPWD);
                // Only the first row is read. Example: for a config archive SRV2/ArchCfg with a
                // stored events archive SRV3/EvA, the call sends SRV2, ArchCfg, SRV3 and EvA.
                if (dt.Rows.Count > 0) //only one row
                {
                    if (String.IsNullOrEmpty(_archiveConfDBName))
                    {
                        _archiveConfDBServerName = String.IsNullOrEmpty(dt.Rows[0]["ArchiveConfigServer"].ToString()) ? _archiveConfDBServerName : dt.Rows[0]["ArchiveConfigServer"].ToString();
                        _archiveConfDBName = String.IsNullOrEmpty(dt.Rows[0]["ArchiveConfigDatabase"].ToString()) ? _archiveConfDBName : dt.Rows[0]["ArchiveConfigDatabase"].ToString();
                    }

                    if (String.IsNullOrEmpty(_archiveEvtDBName))
                    {
                        _archiveEvtDBServerName = String.IsNullOrEmpty(dt.Rows[0]["ArchiveEventsServer"].ToString()) ? _archiveEvtDBServerName : dt.Rows[0]["ArchiveEventsServer"].ToString();
                        _archiveEvtDBName = String.IsNullOrEmpty(dt.Rows[0]["ArchiveEventsDatabase"].ToString()) ? _archiveEvtDBName : dt.Rows[0]["ArchiveEventsDatabase"].ToString();
                    }

                    // These direct casts need 64-bit integer columns that are not null. Any other
                    // stored type throws, and the catch below shows the error without running the
                    // update.
                    _dbFileSize = (long)dt.Rows[0]["DBFileSize"];
                    _evtsToRetain = (long)dt.Rows[0]["EventsToRetain"];
                    _evtsInDB = (long)dt.Rows[0]["EventsInArchiveDatabase"];
                }

                // The machine name is upper-cased and quoted. The last argument is a fixed quoted
                // literal passed as it is.
                strSql = string.Format(strSql, QuoteSqlString(_archiveConfDBServerName), QuoteSqlString(_archiveConfDBName), QuoteSqlString(_archiveEvtDBServerName), QuoteSqlString(_archiveEvtDBName), _dbFileSize, _maxArchiveDB, _evtsToRetain, _evtsInDB, QuoteSqlString(System.Environment.MachineName.ToUpper()), "'1EEB696C-0E28-4702-8598-C379C95B45E1'");
                sqlhelper.ExecuteDataNoReturn(strSql, _StrServer, _LiveDBName, _StrUID, _StrPWD, ref _strRetVal);
                errText = _strRetVal;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } // END : Try
        } // END : SaveArchiveSettings

        /// <summary>
        /// Wraps a value in single quotes and doubles any quote inside it, and null becomes an
        /// empty quoted string. Example: O'Brien becomes 'O''Brien', and null becomes ''.
        /// </summary>
        private static string QuoteSqlString(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
		/// <summary>
		/// Called from the helper during worker runs. Control.Invoke runs the myProgress delegate
		/// on the UI thread and blocks the worker until it returns.
		/// </summary>
		private void dbhelper_OnProgress (int iProgress)
		{
			this.pgConfigcreate.Invoke(this.myProgress, new object[] { iProgress });
		}
		/// <summary>
		/// Does the same for status text through the myStatus delegate. lblConfigStatus only
		/// supplies the UI thread, and SetText picks the label.
		/// </summary>
		private void dbhelper_OnStatus(string message)
		{
			this.lblConfigStatus.Invoke(this.myStatus,new object[]{message});
		}

        /// <summary>
        /// ConfigDatabaseCombo picks the label: 0 config create, 1 config update, 2 and 3 the two
        /// events labels, 4 and 5 the two COM database labels. Any other value drops the text.
        /// </summary>
        private void SetText(string text)
        {
            switch (ConfigDatabaseCombo)
            {
                case 0:
                    this.lblConfigStatus.Text = text;
                    break;
                case 1:
                    this.lblconfigupdate.Text = text;
                    break;
                case 2:
                    this.lblEventsStatus.Text = text;
                    break;
                case 3:
                    this.lblEventsStatus1.Text = text;
                    break;
                case 4:
                    this.lblCOMDBStatus.Text = text;
                    break;
                case 5:
                    this.lblCOMDBStatus1.Text = text;
                    break;
            }

        }



        /// <summary>
        /// Uses the same mapping as SetText for the progress bars. Update repaints the bar at once.
        /// The value must be in the bar's range, or the setter throws.
        /// </summary>
        private void ProgressView(int i)
        {
            switch (ConfigDatabaseCombo)
            {
                case 0:
                    this.pgConfigcreate.Value = i;
                    this.pgConfigcreate.Update();
                    break;
                case 1:
                    this.pgconfigupdate.Value = i;
                    this.pgconfigupdate.Update();
                    break;
                case 2:
                    this.pgEvents.Value = i;
                    this.pgEvents.Update();
                    break;
                case 3:
                    this.pgEvents1.Value = i;
                    this.pgEvents1.Update();
                    break;
                case 4:
                    this.pgCOMDB.Value = i;
                    this.pgCOMDB.Update();
                    break;
                case 5:
                    this.pgCOMDB1.Value = i;
                    this.pgCOMDB1.Update();
                    break;
            }

        }


		private void btnConfigBrowse_Click(object sender, System.EventArgs e)
		{
            FolderBrowserDialog fbrowse = new FolderBrowserDialog();
            // A cancelled dialog leaves the path box as it was.
            if (fbrowse.ShowDialog() == DialogResult.OK)
                txtConfigDBPath.Text = fbrowse.SelectedPath;
		}

		/// <summary>
		/// ConfigDatabaseCombo is set to 1 only for this call, so progress and status shown while
		/// the update tab's database list loads go to the update controls. It is then set back to
		/// 0, the create tab's value.
		/// </summary>
		private void cboConfigDatabases1_Click (object sender, System.EventArgs e)
		{
			ConfigDatabaseCombo = 1;
			ConfigDatabaseClick (1);
			ConfigDatabaseCombo = 0;
		}
		

		/// <summary>
		/// Works like the create click but needs a database chosen in cboConfigDatabases1. The
		/// shared fields set here are what UpdateConfigDatabase reads on the worker thread.
		/// </summary>
		private void btnUpdateConfig_Click(object sender, System.EventArgs e)
		{
            //Get selected item in server combobox. if none, update database on local machine
            if (cboConfigServers2.SelectedItem == null)
            {
                MessageBox.Show("Select configuration sql server", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            isConnOk = false;
            _configServer = cboConfigServers2.SelectedItem.ToString();
            _UID = "";
            _PWD = "";


            if (cboConfigServers2.SelectedItem !=  null)
            {
                _configServer = cboConfigServers2.SelectedItem.ToString();
            }
            
            if (rdoBtnUpdateConfigSQLAuth.Checked)
            {
                _UID = txtUpdateConfigUser.Text;
                _PWD = txtUpdateConfigPwd.Text;
                // A failed connection test here shows a fixed message and not the helper's
                // ExceptionMessage that the create path shows.
                isConnOk = dbhelper.TestConnection(_configServer, _UID, _PWD, false);
            }
            else
            {
                isConnOk = dbhelper.TestConnection(_configServer, _UID, _PWD, true);
            }

            if (isConnOk)
            {
                if (cboConfigServers2.SelectedItem != null)
                {
                    if (cboConfigServers2.SelectedItem.ToString() == null)
                    {
                        MessageBox.Show("Select CardAccess Server to Update database.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (cboConfigDatabases1.SelectedItem == null)
                    {
                        MessageBox.Show("Select CardAccess database to update.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        // Only _liveConfigName is set for an update. _ArchiveConfigName keeps
                        // whatever value it already had.
                        _liveConfigName = cboConfigDatabases1.SelectedItem.ToString();
                    }

                    btnUpdateConfig.Enabled = false;
                    ugrpbxConfigUpdate.Enabled = false;
                    this.tcMain.Enabled = false;
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgconfigdb2_DoWork);
                    worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgconfigdb2_RunWorkerCompleted);
                    worker.RunWorkerAsync();
                }
                else
                { MessageBox.Show("Select CardAccess Server to Update database.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information); }
            }
            else
            { MessageBox.Show("Cannot connect to server.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information); }
		}
        /// <summary>
        /// Turns the update controls back on and shows any exception that escaped
        /// UpdateConfigDatabase, which has no try block of its own.
        /// </summary>
        private void bgconfigdb2_RunWorkerCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
            btnUpdateConfig.Enabled = true;
            ugrpbxConfigUpdate.Enabled = true;
            this.tcMain.Enabled = true;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		private void bgconfigdb2_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			UpdateConfigDatabase();
		}

        /// <summary>
        /// Runs on the worker thread. After a successful upgrade it lists the archive databases
        /// recorded in the live database and tests the linked-server connection to each distinct
        /// archive server other than the configuration server.
        /// </summary>
        private void UpdateConfigDatabase()
        {
            if (dbhelper.UpdateDatabase(_configServer, _liveConfigName, _UID, _PWD, (int)DatabaseTypeList.LiveConfigDB))
            {
                //GetArchiveDatabaseList
                System.Data.DataTable dtDistinctArchSvr = dbhelper.GetArchiveDatabaseList(_configServer, _liveConfigName, _UID, _PWD);   
                if (dtDistinctArchSvr != null)
                {
                    // The DataTable filter leaves out rows whose ServerName equals the trimmed
                    // configuration server. Distinct then keeps one test per remaining server
                    // name.
                    foreach (string ssvr in dtDistinctArchSvr.Select("ServerName <> '" + _configServer.Trim() + "'").Select(x => x.Field<string>("ServerName")).Distinct())
                    {
                        if (!dbhelper.TestLinkedServerConnection(_configServer, _liveConfigName, _UID, _PWD, ssvr, false))
                        {
                            // The loop stops at the first linked server that fails, so later
                            // servers are not tested. The success message is shown either way.
                            break;
                        }
                    }
                }
                MessageBox.Show("Database updated successfully.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Unable to update database. See Windows Event Log.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Windows authentication clears and disables the user and password inputs and flags the
        /// events authentication change.
        /// </summary>
        private void rdoEventsWinAuth_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoEventsWinAuth.Checked)
            {
                txtEventsUID.Text = "";
                txtEventsPWD.Text = "";
                txtEventsUID.Enabled = false;
                txtEventsPWD.Enabled = false;
                lblEventsUID.Enabled = false;
                lblEventsPWD.Enabled = false;
                rdoEventsSQLAuth.Checked = false;
                eventAuthTypeChanged = true;
            }
        }
     
		/// <summary>
		/// In SQL mode the user box stays disabled while the password box is enabled.
		/// SetDefaultSqlUserPwd is then called with this radio button, both textboxes and 1.
		/// </summary>
		private void rdoEventsSQLAuth_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoEventsSQLAuth.Checked)
			{   txtEventsUID.Enabled = false;
				txtEventsPWD.Enabled = true;
				rdoEventsWinAuth.Checked = false;
				eventAuthTypeChanged = true;
                SetDefaultSqlUserPwd(rdoEventsSQLAuth, txtEventsUID, txtEventsPWD, 1);
			}
		}
		
		/// <summary>
		/// Under SQL authentication the events database list is not loaded until both user name and
		/// password are non-blank.
		/// </summary>
		private void cboEventsDatabases_Click(object sender, System.EventArgs e)
		{
            if (rdoEventsSQLAuth.Checked)
            {
                if (string.IsNullOrEmpty(txtEventsUID.Text.Trim()) || string.IsNullOrEmpty(txtEventsPWD.Text.Trim()))
                {
                    MessageBox.Show("Enter valid Sql server authentication user name/password", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            ConfigDatabaseClick((int)ConfigDBComboTypes.EventsDB);
        }
		
        /// <summary>
        /// VerifySqlPassword receives the saved events password and the password textbox by
        /// reference. If it returns false, nothing is saved.
        /// </summary>
        private void btnEventsSaveSettings_Click(object sender, System.EventArgs e)
        {
            if (settingsfile != null)
            {
                if (cboEventServers.SelectedItem != null && cboEventsDatabases.SelectedItem != null)
                {
                    if (!VerifySqlPassword(settingsfile.EventDatabasePassword, cboEventServers.SelectedItem.ToString(), txtEventsUID.Text, ref txtEventsPWD, rdoEventsWinAuth.Checked)) return;

                    settingsfile.LiveEventsServer = cboEventServers.SelectedItem.ToString();
                    settingsfile.LiveEventsDatabase = cboEventsDatabases.SelectedItem.ToString();
                    settingsfile.UseIntegratedSQLSecurityForEvents = rdoEventsWinAuth.Checked;
                    // This writes the events user name into DatabaseUserName, the same setting the
                    // config credentials store their user name in.
                    settingsfile.DatabaseUserName = txtEventsUID.Text;
                    settingsfile.EventDatabasePassword = txtEventsPWD.Text;
                    settingsfile.SaveEsfFile();
                    MessageBox.Show("Live Events Database Settings Saved!", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Select Live Events Server/Database.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            } //End if settingsfile
        }

        // Setup Window/native windows/sql authentication      
        private void SetEventsCredentialMode(bool UseIntegratedSQLSecurity)
        {
                // The Windows branch disables the inputs but leaves their text. The SQL branch
                // fills them from settings and does not change their Enabled state.
                if (UseIntegratedSQLSecurity)
                {
                    //We are using native windows auth. Or we need to.
                    this.rdoEventsWinAuth.Checked = true;
                    this.rdoEventsSQLAuth.Checked = false;
                    txtEventsUID.Enabled = false;
                    txtEventsPWD.Enabled = false;
                }
                else
                {
                    //We are using sql auth. Or we need to.
                    rdoEventsSQLAuth.Checked = true;
                    rdoEventsWinAuth.Checked = false;
                    txtEventsUID.Text = settingsfile.DatabaseUserName;
                    txtEventsPWD.Text = settingsfile.EventDatabasePassword;
                    txtSQLPasswordEventsUID.Text = settingsfile.DatabaseUserName;
                }
        }

        /// <summary>
        /// The server must not be null, because its Length is read. An empty or new name is not
        /// added, IndexOf returns -1 for a name not in the list, and the selection is then cleared.
        /// </summary>
        private void SetEventsServer(string server)
        {
            if (cboEventServers.Items.Contains(server) == false && server.Length > 0)
            {
                cboEventServers.Items.Add(server);
            }
            cboEventServers.SelectedIndex = cboEventServers.Items.IndexOf(server);
        }
        private void chkArchiveEvents_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkArchiveEvents.Checked)
            {
                txtArchiveEventsDBName.Enabled = true;
            }
            else
            {
                txtArchiveEventsDBName.Enabled = false;
            }
        }
        /// <summary>
        /// Checking the live events box also checks the archive box. Unchecking it leaves the
        /// archive box as it is.
        /// </summary>
        private void chkLiveEvents_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkLiveEvents.Checked)
            {
                txtLiveEventsDBName.Enabled = true;
                chkArchiveEvents.Checked = true;
            }
            else
            {
                txtLiveEventsDBName.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the events create fields with generated live and archive names and a database path
        /// taken from the configured events server, database and credentials. The name boxes are
        /// then enabled to match their checkboxes.
        /// </summary>
        private void SetUpCreateEventsDB(bool bedit)
        {
            try
            {
                txtLiveEventsDBName.Text = dbhelper.GenerateLiveEventsDatabaseName();
                txtArchiveEventsDBName.Text = dbhelper.GenerateArchiveEventsDatabaseName();
                // GenerateDatabasePath connects with the stored events credentials. If the call
                // throws, the catch shows the error and the enable steps below are skipped.
                txtEventsDBPath.Text = dbhelper.GenerateDatabasePath(settingsfile.LiveEventsServer, settingsfile.LiveEventsDatabase, settingsfile.DatabaseUserName, settingsfile.EventDatabasePassword);
                
                txtLiveEventsDBName.Enabled = chkLiveEvents.Checked;
                txtArchiveEventsDBName.Enabled = chkArchiveEvents.Checked;
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } // END : Try
        }
        #endregion
    }
}
