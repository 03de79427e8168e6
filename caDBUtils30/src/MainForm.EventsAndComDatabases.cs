/*
 * Creates and updates the events and COM databases, saves the live COM connection settings, and
 * attaches a database file. Each create or update button checks its inputs and tests the SQL
 * connection on the UI thread. It then copies the server, credentials, names and path into form
 * fields, disables its controls and starts a new BackgroundWorker. DoWork calls a create or update
 * routine that works mostly from those fields through dbhelper, and RunWorkerCompleted turns the
 * controls back on. Choices the user accepts are written to settingsfile and saved with
 * SaveEsfFile, so the shared fields must be filled before RunWorkerAsync and left alone until the
 * worker ends.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Security.Permissions;
using VelriRex.Database;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using CardAccess.Settings;
using VelriRex.Logging;

namespace caDBUtils30
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region CardAccess Events Database

        /// <summary>
        /// Checks the create-events inputs in order and stops at the first failure with a message.
        /// A server must be selected, each checked database must have a non-blank name and the
        /// connection test must pass. An archive needs a live config database to be set, the path
        /// must be writable, at least one of live or archive must be checked, and no name may
        /// contain a space. Only then are the names and path captured and the background creation
        /// started.
        /// </summary>
        private void btnCreateEventsDB_Click(object sender, EventArgs e)
        {
            #region Validation

            if (cboEventsServer1.SelectedItem == null)
            {
                MessageBox.Show("Select events sql server", MESSAGE_TITLE, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            // The name is trimmed before the blank test, so a name made only of spaces counts as
            // blank.
            if (chkLiveEvents.Checked && string.IsNullOrEmpty(txtLiveEventsDBName.Text.Trim()))
            {
                MessageBox.Show("Blank live events database name not allow.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            if (chkArchiveEvents.Checked && string.IsNullOrEmpty(txtArchiveEventsDBName.Text.Trim()))
            {
                MessageBox.Show("Blank archive events database name not allow.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            // The shared fields are cleared first so values from an earlier run are not reused;
            // each name stays null unless its checkbox is set further down.
            isConnOk = false;
            _EventsUID = "";
            _EventsPWD = "";
            _EventsServer = "";
            _LiveEventsName = _ArchiveEventsName = null;

            if (cboEventsServer1.SelectedItem != null)
            {
                _EventsServer = cboEventsServer1.SelectedItem.ToString();
            }

            // With SQL authentication the typed user and password are kept and tested; otherwise
            // they stay empty strings and TestConnection gets true instead of false as its last
            // argument.
            if (rdoBtnCreateEventsSQLAuth.Checked)
            {
                _EventsUID = txtCreateEventsUser.Text;
                _EventsPWD = txtCreateEventsPwd.Text;
                isConnOk = dbhelper.TestConnection(_EventsServer, _EventsUID, _EventsPWD, false);
            }
            else
            {
                isConnOk = dbhelper.TestConnection(_EventsServer, _EventsUID, _EventsPWD, true);
            }

            // On failure the text comes from dbhelper.ExceptionMessage, which the connection test
            // leaves behind.
            if (isConnOk == false)
            {
                MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // If Live Config is not set, archive db cannot be created.
            if (String.IsNullOrEmpty(cboConfigDatabases.Text) && chkArchiveEvents.Checked)
            {
                MessageBox.Show("Live config database not yet set", MESSAGE_TITLE, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            // The path box is tested for write access before any work is queued, so a bad folder
            // is refused on the UI thread.
            if (HasWritePermission(txtEventsDBPath.Text) == false)
            {
                MessageBox.Show("Do not have permission to create database on this directory.", MESSAGE_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (cboEventsServer1.SelectedItem == null)
            {
                MessageBox.Show("Select CardAccess server to create database.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            if (!chkLiveEvents.Checked && !chkArchiveEvents.Checked)
            {
                MessageBox.Show("Select live or archive events database to create.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            // The space test runs on the trimmed names and only for the kinds that are checked.
            if ((chkLiveEvents.Checked && CheckSpace(txtLiveEventsDBName.Text.Trim())) || (chkArchiveEvents.Checked && CheckSpace(txtArchiveEventsDBName.Text.Trim())))
            {
                MessageBox.Show("Blank space within events database name not allow.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            #endregion

            // Only checked kinds get a name, so an unchecked kind keeps the null set by the reset
            // above.
            if (chkLiveEvents.Checked)
            {
                _LiveEventsName = txtLiveEventsDBName.Text;
            }
            if (chkArchiveEvents.Checked)
            {
                _ArchiveEventsName = txtArchiveEventsDBName.Text;
            }
            _EventsPath = txtEventsDBPath.Text;
            // The create button, its settings group and the whole tab control stay disabled while
            // the worker runs; bgeventsdb1_RunWorkerCompleted enables them again.
            btnCreateEventsDB.Enabled = false;
            ugrpbxEventSettings.Enabled = false;
            tcMain.Enabled = false;
            ConfigDatabaseCombo = (int)ConfigDBComboTypes.EventsDB;
            // A new worker is built per click, and both handlers are attached before
            // RunWorkerAsync so the completion handler is sure to be called.
            var bgeventsdb = new System.ComponentModel.BackgroundWorker();
            bgeventsdb.DoWork += bgeventsdb1_DoWork;
            bgeventsdb.RunWorkerCompleted += bgeventsdb1_RunWorkerCompleted;
            bgeventsdb.RunWorkerAsync();
        }

        /// <summary>
        /// Re-enables the controls. For each kind that was checked, it unchecks the box and puts a
        /// newly generated name in the name box, so the next run does not offer the name just used.
        /// </summary>
        private void bgeventsdb1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            btnCreateEventsDB.Enabled = true;
            ugrpbxEventSettings.Enabled = true;
            tcMain.Enabled = true;

            if (chkLiveEvents.Checked)
            {
                chkLiveEvents.Checked = false;
                txtLiveEventsDBName.Text = dbhelper.GenerateLiveEventsDatabaseName();
            }
            if (chkArchiveEvents.Checked)
            {
                chkArchiveEvents.Checked = false;
                txtArchiveEventsDBName.Text = dbhelper.GenerateArchiveEventsDatabaseName();
            }
        }

        /// <summary>
        /// Runs on the worker thread and only hands off to CreateEventsDatabase.
        /// </summary>
        private void bgeventsdb1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            CreateEventsDatabase();
        }

        /// <summary>
        /// Runs on the worker thread and makes one dbhelper.CreateDatabase call with both names,
        /// either of which may be null, and the LiveEventDB type. On success it may ask whether to
        /// make the new live database the saved one. It then refreshes the combos and, when an
        /// archive was made and a config database is chosen, reads the archive's version and
        /// records it with SaveDatabaseList. Exceptions are caught and shown here, so they never
        /// reach RunWorkerCompleted.
        /// </summary>
        private void CreateEventsDatabase()
        {
            try
            {
                SQLHelper sqlhelper = new SQLHelper();

                if (dbhelper.CreateDatabase(_EventsServer, _LiveEventsName, _ArchiveEventsName, _EventsUID, _EventsPWD, _EventsPath, (int)DatabaseTypeList.LiveEventDB))
                {
                    // EventsServer starts as the saved live events server and changes only if the
                    // user accepts below; its non-empty test later decides whether the combos
                    // refresh.
                    EventsServer = settingsfile.LiveEventsServer;
                    // _UID and _PWD carry the create credentials into the archive version read and
                    // SaveDatabaseList further down.
                    _UID = _EventsUID;
                    _PWD = _EventsPWD;

                    // Save database information.
                    if (chkLiveEvents.Checked)
                    {
                        if (MessageBox.Show("Do you want to use " + _LiveEventsName + " on " + _EventsServer + " as the database for CardAccess 4K", MESSAGE_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
                        {
                            settingsfile.LiveEventsServer = _EventsServer;
                            settingsfile.LiveEventsDatabase = _LiveEventsName;
                            // The two radio tests are separate ifs. Under Windows authentication
                            // the stored user and password are cleared together with _UID and
                            // _PWD, so the later calls in this method use empty credentials.
                            if (rdoBtnCreateEventsSQLAuth.Checked)
                            {
                                settingsfile.DatabaseUserName = _UID;
                                settingsfile.EventDatabasePassword = _PWD;
                                settingsfile.UseIntegratedSQLSecurityForEvents = false;
                            }
                            if (rdoBtnCreateEventsWinAuth.Checked)
                            {
                                settingsfile.DatabaseUserName = _UID = string.Empty;
                                settingsfile.EventDatabasePassword = _PWD = string.Empty;
                                settingsfile.UseIntegratedSQLSecurityForEvents = true;
                            }
                            // The settings are written before the form is switched to the new
                            // server and credential mode.
                            settingsfile.SaveEsfFile();

                            EventsServer = _EventsServer;

                            SetEventsServer(EventsServer);
                            SetEventsCredentialMode(settingsfile.UseIntegratedSQLSecurityForEvents);
                        }
                    }

                    // Skipped when no events server is known, whether it was saved before or
                    // chosen just now.
                    if (!string.IsNullOrEmpty(EventsServer))
                        DatabaseComboSelection(0, 1);

                    if (!String.IsNullOrEmpty(cboConfigDatabases.Text) && chkArchiveEvents.Checked)
                    {
                        // dbVersion starts at 0 and is passed by ref for GetCardAccessVersion to
                        // set. The record pairs the saved live config server and the selected
                        // config database with the new archive, and -1 goes in as the fifth
                        // argument.
                        int dbVersion = 0;
                        sqlhelper.GetCardAccessVersion(_EventsServer, _ArchiveEventsName, _UID, _PWD, ref dbVersion, true);
                        SaveDatabaseList(settingsfile.LiveConfigurationServer, cboConfigDatabases.SelectedItem.ToString(), _EventsServer, _ArchiveEventsName, -1, dbVersion, _UID, _PWD);
                    }

                    MessageBox.Show("Database created successfully.");
                }
                else
                {
                    // A false result from CreateDatabase gets this fixed message, since the
                    // details go to the Windows Event Log.
                    MessageBox.Show("Unable to create database. See Windows Event Log", MESSAGE_TITLE,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // Populate Datasbase Click
        private void cboEventsDatabase1_Click(object sender, EventArgs e)
        {
            // Passes 3, the same value btnEventsUpdate_Click stores in ConfigDatabaseCombo before
            // starting its worker.
            ConfigDatabaseClick(3);
        }

        /// <summary>
        /// Checks that an events server is selected, that the connection test passes and that a
        /// database is selected in cboEventsDatabase1. It then copies the server, credentials and
        /// database name into fields, disables the update controls and runs UpdateEventsDatabase on
        /// a new BackgroundWorker. The try only covers exceptions raised here on the UI thread, not
        /// those in the worker.
        /// </summary>
        private void btnEventsUpdate_Click(object sender, EventArgs e)
        {
            #region validate

            if (cboEventsServer2.SelectedItem == null)
            {
                MessageBox.Show("Select events sql server", MESSAGE_TITLE, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            try
            {
                isConnOk = false;
                _EventsServer = cboEventsServer2.SelectedItem.ToString();
                _EventsUID = "";
                _EventsPWD = "";

                if (cboEventsServer2.SelectedItem != null)
                {
                    _EventsServer = cboEventsServer2.SelectedItem.ToString();
                }

                // The credential handling matches the create path: typed values under SQL
                // authentication, empty strings and true as the last argument otherwise.
                if (rdoBtnUpdateEventsSQLAuth.Checked)
                {
                    _EventsUID = txtUpdateEventsUser.Text;
                    _EventsPWD = txtUpdateEventsPwd.Text;
                    isConnOk = dbhelper.TestConnection(_EventsServer, _EventsUID, _EventsPWD, false);
                }
                else
                {
                    isConnOk = dbhelper.TestConnection(_EventsServer, _EventsUID, _EventsPWD, true);
                }

                // Unlike the create path, a failed test shows a fixed message rather than
                // dbhelper.ExceptionMessage.
                if (isConnOk == false)
                {
                    MessageBox.Show("Cannot connect to server.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);


                    return;
                }

                if (cboEventsServer2.SelectedItem == null)
                {
                    MessageBox.Show("Select CardAccess Server to Update database.", MESSAGE_TITLE,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (cboEventsDatabase1.SelectedItem == null)
                {
                    MessageBox.Show("Select CardAccess database to update.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                    return;
                }

            #endregion
                // The selected name goes into _liveConfigName, which UpdateEventsDatabase hands to
                // UpdateDatabase as the database to update.
                _liveConfigName = cboEventsDatabase1.SelectedItem.ToString();

                btnEventsUpdate.Enabled = false;
                ugrpbxEventsUpdate.Enabled = false;
                tcMain.Enabled = false;
                ConfigDatabaseCombo = 3;
                var bgeventsdb = new System.ComponentModel.BackgroundWorker();
                bgeventsdb.DoWork += bgeventsdb2_DoWork;
                bgeventsdb.RunWorkerCompleted += bgeventsdb2_RunWorkerCompleted;
                bgeventsdb.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Re-enables the update controls and shows any exception that escaped
        /// UpdateEventsDatabase, which the BackgroundWorker carries in e.Error.
        /// </summary>
        private void bgeventsdb2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            btnEventsUpdate.Enabled = true;
            ugrpbxEventsUpdate.Enabled = true;
            tcMain.Enabled = true;
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void bgeventsdb2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            UpdateEventsDatabase();
        }

        /// <summary>
        /// Works from the server, name and credential fields set by btnEventsUpdate_Click. The
        /// result of UpdateDatabase picks the message, and exceptions are left for the completed
        /// handler.
        /// </summary>
        private void UpdateEventsDatabase()
        {
            if (dbhelper.UpdateDatabase(_EventsServer, _liveConfigName, _EventsUID, _EventsPWD, (int)DatabaseTypeList.LiveEventDB))
            {
                MessageBox.Show("Database updated successfully.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                                        MessageBoxIcon.Asterisk);

            }
            else
            {
                MessageBox.Show("Unable to update database. See Windows Event Log", MESSAGE_TITLE,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region CardAccess COM Database

        /// <summary>
        /// Windows authentication blanks and disables the COM user and password boxes and their
        /// labels, unchecks the SQL option and sets comAuthTypeChanged.
        /// </summary>
        private void rdoCOMDBWinAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCOMDBWinAuth.Checked)
            {
                txtCOMDBUID.Text = "";
                txtCOMDBPWD.Text = "";
                txtCOMDBUID.Enabled = false;
                txtCOMDBPWD.Enabled = false;
                lblCOMDBUID.Enabled = false;
                lblCOMDBPWD.Enabled = false;
                rdoCOMDBSQLAuth.Checked = false;
                comAuthTypeChanged = true;
            }
        }

        /// <summary>
        /// SQL authentication leaves the user box disabled but enables the password box, unchecks
        /// the Windows option, sets comAuthTypeChanged and then calls SetDefaultSqlUserPwd with
        /// these controls and 2.
        /// </summary>
        private void rdoCOMDBSQLAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCOMDBSQLAuth.Checked)
            {
                txtCOMDBUID.Enabled = false;
                txtCOMDBPWD.Enabled = true;
                rdoCOMDBWinAuth.Checked = false;
                comAuthTypeChanged = true;
                SetDefaultSqlUserPwd(rdoCOMDBSQLAuth, txtCOMDBUID, txtCOMDBPWD, 2);
            }
        }

        /// <summary>
        /// Under SQL authentication the list is loaded only when both the user and the password are
        /// non-blank after trimming; otherwise a message is shown and ConfigDatabaseClick(4) is
        /// skipped.
        /// </summary>
        private void cboCOMDBDatabases_Click(object sender, EventArgs e)
        {
            if (rdoCOMDBSQLAuth.Checked)
            {
                if (string.IsNullOrEmpty(txtCOMDBUID.Text.Trim()) || string.IsNullOrEmpty(txtCOMDBPWD.Text.Trim()))
                {
                    MessageBox.Show("Enter valid Sql server authentication user name/password", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            ConfigDatabaseClick(4);
        }

        /// <summary>
        /// Saves the live COM server, database and credentials to the settings file. Nothing
        /// happens without a settings file, and both combos need a selection. VerifySqlPassword
        /// gets the stored COM password, the server, the user, the password box by ref and the
        /// Windows flag, and must return true before anything is written.
        /// </summary>
        private void btnCOMDBSaveSettings_Click(object sender, EventArgs e)
        {
            if (settingsfile == null)
                return;

            if (cboCOMDBServers.SelectedItem == null || cboCOMDBDatabases.SelectedItem == null)
            {
                MessageBox.Show("Select Live COMDB Server/Database.", MESSAGE_TITLE,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (VerifySqlPassword(settingsfile.ComDatabasePassword,
                                        cboCOMDBServers.SelectedItem.ToString(),
                                        txtCOMDBUID.Text,
                                        ref txtCOMDBPWD,
                                        rdoCOMDBWinAuth.Checked))
            {
                settingsfile.LiveCOMDBServer = cboCOMDBServers.SelectedItem.ToString();
                settingsfile.LiveCOMDBDatabase = cboCOMDBDatabases.SelectedItem.ToString();
                // The auth flag comes straight from the Windows radio, and the user and password
                // are stored as they stand; under Windows authentication
                // rdoCOMDBWinAuth_CheckedChanged has already blanked them.
                settingsfile.UseIntegratedSQLSecurityForCom = rdoCOMDBWinAuth.Checked;
                settingsfile.DatabaseUserName = txtCOMDBUID.Text;
                settingsfile.ComDatabasePassword = txtCOMDBPWD.Text;
                settingsfile.SaveEsfFile();
                MessageBox.Show("Live COMDB Database Settings Saved!", MESSAGE_TITLE, MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Sets the radio pair from the flag. For integrated security only the boxes are disabled.
        /// For SQL authentication the user and COM password are loaded from the settings file, and
        /// the user is also copied into txtSQLPasswordComUID.
        /// </summary>
        private void SetCOMCredentialMode(bool UseIntegratedSQLSecurity)
        {
            if (UseIntegratedSQLSecurity == true)
            {
                rdoCOMDBSQLAuth.Checked = false;
                rdoCOMDBWinAuth.Checked = true;
                txtCOMDBUID.Enabled = false;
                txtCOMDBPWD.Enabled = false;
            }
            else
            {
                rdoCOMDBSQLAuth.Checked = true;
                rdoCOMDBWinAuth.Checked = false;
                txtCOMDBUID.Text = settingsfile.DatabaseUserName;
                txtCOMDBPWD.Text = settingsfile.ComDatabasePassword;
                txtSQLPasswordComUID.Text = settingsfile.DatabaseUserName;
            }
        }

        /// <summary>
        /// Adds a non-empty server the list lacks and then selects it. For an empty server that is
        /// not in the list, IndexOf returns -1, which clears the selection.
        /// </summary>
        private void SetCOMServer(string server)
        {
            if (!cboCOMDBServers.Items.Contains(server) && server.Length > 0)
            {
                cboCOMDBServers.Items.Add(server);
            }
            cboCOMDBServers.SelectedIndex = cboCOMDBServers.Items.IndexOf(server);
        }

        /// <summary>
        /// Puts a generated name in the COM name box and a path from GenerateDatabasePath, built
        /// from the saved COM server, database and credentials. The path box is always disabled and
        /// the name box follows chkCOMDB; any exception is shown as a message.
        /// </summary>
        private void SetUpCreateCOMDB(bool bedit)
        {
            try
            {
                txtCOMDBName.Text = dbhelper.GenerateLiveCOMDBDatabaseName();
                txtCOMDBPath.Text = dbhelper.GenerateDatabasePath(settingsfile.LiveCOMDBServer,
                                                                  settingsfile.LiveCOMDBDatabase,
                                                                  settingsfile.DatabaseUserName,
                                                                  settingsfile.ComDatabasePassword);
                txtCOMDBName.Enabled = chkCOMDB.Checked;
                txtCOMDBPath.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The name box is editable only while the create checkbox is checked, the same rule
        /// SetUpCreateCOMDB applies.
        /// </summary>
        private void chkCOMDB_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCOMDB.Checked)
                txtCOMDBName.Enabled = true;
            else
                txtCOMDBName.Enabled = false;
        }

        /// <summary>
        /// Follows the same order as btnCreateEventsDB_Click for a single live COM database. A
        /// server must be selected, the name must be non-blank when checked, the connection test
        /// must pass, the checkbox must be set and the trimmed name must hold no space. Then the
        /// name and path are captured and CreateCOMDBDatabase runs on a new worker.
        /// </summary>
        private void btnCreateCOMDB_Click(object sender, EventArgs e)
        {
            if (cboCOMDBServers1.SelectedItem == null)
            {
                MessageBox.Show("Select com server to create database.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (chkCOMDB.Checked && string.IsNullOrEmpty(txtCOMDBName.Text.Trim()))
            {
                MessageBox.Show("Blank live com database name not allow.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            isConnOk = false;
            _COMDBServer = "";
            _COMDBUID = "";
            _COMDBPWD = "";

            if (cboCOMDBServers1.SelectedItem != null)
            {
                _COMDBServer = cboCOMDBServers1.SelectedItem.ToString();
            }

            if (rdoBtnCreateComSQLAuth.Checked)
            {
                _COMDBUID = txtCreateComUser.Text;
                _COMDBPWD = txtCreateComPwd.Text;
                isConnOk = dbhelper.TestConnection(_COMDBServer, _COMDBUID, _COMDBPWD, false);
            }
            else
            {
                isConnOk = dbhelper.TestConnection(_COMDBServer, _COMDBUID, _COMDBPWD, true);
            }

            if (isConnOk == false)
            {
                MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!chkCOMDB.Checked)
            {
                MessageBox.Show("Select live COM database to create.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            if (CheckSpace(txtCOMDBName.Text.Trim()))
            {
                MessageBox.Show("Blank space within com database name not allow.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (chkCOMDB.Checked)
                _LiveCOMDBName = txtCOMDBName.Text;
            _COMDBPath = txtCOMDBPath.Text;

            // Disabling tcMain keeps the user off the other tabs while the worker reads the shared
            // COM fields.
            btnCreateCOMDB.Enabled = false;
            ugrpbxCOMDBCreate.Enabled = false;
            tcMain.Enabled = false;
            ConfigDatabaseCombo = 4;
            var bgcomdbdb = new System.ComponentModel.BackgroundWorker();
            bgcomdbdb.DoWork += bgcomdbdb1_DoWork;
            bgcomdbdb.RunWorkerCompleted += bgcomdbdb1_RunWorkerCompleted;
            bgcomdbdb.RunWorkerAsync();
        }

        /// <summary>
        /// Re-enables the COM create controls and shows e.Error, because CreateCOMDBDatabase has no
        /// catch of its own.
        /// </summary>
        private void bgcomdbdb1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            btnCreateCOMDB.Enabled = true;
            ugrpbxCOMDBCreate.Enabled = true;
            tcMain.Enabled = true;
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void bgcomdbdb1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            CreateCOMDBDatabase();
        }

        /// <summary>
        /// Runs on the worker thread and passes null as the second name, so only one database is
        /// asked for, with the ComDB type. If the user accepts the new database, the settings are
        /// saved and the form changes are sent to the UI thread with Invoke, because Windows Forms
        /// controls must be changed on the thread that owns them.
        /// </summary>
        private void CreateCOMDBDatabase()
        {
            if (dbhelper.CreateDatabase(_COMDBServer, _LiveCOMDBName, null, _COMDBUID, _COMDBPWD, _COMDBPath, (int)DatabaseTypeList.ComDB))
            {
                if (MessageBox.Show("Do you want to use " + _LiveCOMDBName + " on " + _COMDBServer + " as the database for CardAccess 4K ?", MESSAGE_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
                {
                    settingsfile.LiveCOMDBServer = _COMDBServer;
                    settingsfile.LiveCOMDBDatabase = _LiveCOMDBName;
                    if (rdoBtnCreateComSQLAuth.Checked)
                    {
                        // The chained assignments update _UID and _PWD as well as the stored user
                        // and COM password, just as the events path does.
                        settingsfile.DatabaseUserName = _UID = _COMDBUID;
                        settingsfile.ComDatabasePassword = _PWD = _COMDBPWD;
                        settingsfile.UseIntegratedSQLSecurityForCom = false;
                    }
                    if (rdoBtnCreateComWinAuth.Checked)
                    {
                        settingsfile.DatabaseUserName = _UID = string.Empty;
                        settingsfile.ComDatabasePassword = _PWD = string.Empty;
                        settingsfile.UseIntegratedSQLSecurityForCom = true;
                    }
                    settingsfile.SaveEsfFile();
                    COMDBServer = _COMDBServer;

                    // Invoke waits until DatabaseComboSelection, SetCOMServer and
                    // SetCOMCredentialMode have run, so the success message appears only after the
                    // form shows the new server.
                    Invoke((MethodInvoker)delegate
                    {
                        DatabaseComboSelection(0, 2);

                        SetCOMServer(COMDBServer);
                        SetCOMCredentialMode(settingsfile.UseIntegratedSQLSecurityForCom);
                    });
                }
                else
                {
                    // If the user answers No, COMDBServer falls back to the saved COM server.
                    COMDBServer = settingsfile.LiveCOMDBServer;
                }
                MessageBox.Show("Database created successfully.");
            }
            else
            {
                MessageBox.Show("Unable to create database. See Windows Event Log.", MESSAGE_TITLE,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Loads the update tab's COM database list, passing 5, the value btnCOMDBUpdate_Click
        /// stores in ConfigDatabaseCombo.
        /// </summary>
        private void cboCOMDBDatabases1_Click(object sender, EventArgs e)
        {
            ConfigDatabaseClick(5);
        }

        /// <summary>
        /// Checks and starts a COM update the same way btnEventsUpdate_Click does for events. The
        /// selected database name goes into _LiveCOMDBName, the shared COM fields feed
        /// UpdateCOMDBDatabase, and the update controls stay disabled until
        /// bgCOMDBdb2_RunWorkerCompleted.
        /// </summary>
        private void btnCOMDBUpdate_Click(object sender, EventArgs e)
        {
            #region validate
            if (cboCOMDBServers2.SelectedItem == null)
            {
                MessageBox.Show("Select com sql server", MESSAGE_TITLE, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            try
            {
                isConnOk = false;
                _COMDBServer = cboCOMDBServers2.SelectedItem.ToString();
                _COMDBUID = "";
                _COMDBPWD = "";

                if (cboCOMDBServers2.SelectedItem != null)
                {
                    _COMDBServer = cboCOMDBServers2.SelectedItem.ToString();
                }

                if (rdoBtnUpdateComSQLAuth.Checked)
                {
                    _COMDBUID = txtUpdateComUser.Text;
                    _COMDBPWD = txtUpdateComPwd.Text;
                    isConnOk = dbhelper.TestConnection(_COMDBServer, _COMDBUID, _COMDBPWD, false);
                }
                else
                {
                    isConnOk = dbhelper.TestConnection(_COMDBServer, _COMDBUID, _COMDBPWD, true);
                }

                // A failed connection test shows a fixed message, and nothing has been disabled
                // yet, so no controls need restoring.
                if (isConnOk == false)
                {
                    MessageBox.Show("Cannot connect to server.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (cboCOMDBServers2.SelectedItem == null)
                {
                    MessageBox.Show("Select CardAccess server to update database.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (cboCOMDBDatabases1.SelectedItem == null)
                {
                    MessageBox.Show("Select CardAccess database to update.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            #endregion

                _LiveCOMDBName = cboCOMDBDatabases1.SelectedItem.ToString();

                btnCOMDBUpdate.Enabled = false;
                ugrpbxCOMDBUpdate.Enabled = false;
                tcMain.Enabled = false;
                ConfigDatabaseCombo = 5;
                var bgcomdbdb = new System.ComponentModel.BackgroundWorker();
                bgcomdbdb.DoWork += bgCOMDBdb2_DoWork;
                bgcomdbdb.RunWorkerCompleted += bgCOMDBdb2_RunWorkerCompleted;
                bgcomdbdb.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Re-enables the COM update controls and reports any exception carried in e.Error.
        /// </summary>
        private void bgCOMDBdb2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            btnCOMDBUpdate.Enabled = true;
            ugrpbxCOMDBUpdate.Enabled = true;
            tcMain.Enabled = true;
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void bgCOMDBdb2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            UpdateCOMDBDatabase();
        }

        /// <summary>
        /// Runs on the worker thread. On success pgCOMDB1 shows 100 while the message is open and
        /// goes back to 0 when it closes; on failure it is only reset. SetProgress moves each
        /// change onto the bar's own thread.
        /// </summary>
        private void UpdateCOMDBDatabase()
        {
            if (dbhelper.UpdateDatabase(_COMDBServer, _LiveCOMDBName, _COMDBUID, _COMDBPWD, (int)DatabaseTypeList.ComDB))
            {
                SetProgress(pgCOMDB1, 100);
                MessageBox.Show("Database updated successfully.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                SetProgress(pgCOMDB1, 0);
            }
            else
            {
                MessageBox.Show("Unable to update database. See Windows Event Log", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                SetProgress(pgCOMDB1, 0);
            }
        }

        /// <summary>
        /// When called from another thread it calls itself again through the bar's Invoke and
        /// returns, so the assignment runs only on the owning thread; Update then repaints at once.
        /// val must lie between the bar's Minimum and Maximum, or the Value setter throws.
        /// </summary>
        private void SetProgress(System.Windows.Forms.ProgressBar p, int val)
        {
            if (p.InvokeRequired)
            {
                p.Invoke((MethodInvoker)delegate { SetProgress(p, val); });
                return;
            }
            p.Value = val;
            p.Update();
        }

        /// <summary>
        /// Attaches the MDFFile and LDFFile files to the selected server under the name in
        /// txtAttachAs and the path in txtAttachDBPath. All of this runs on the UI thread, and any
        /// exception is shown as a message.
        /// </summary>
        private void btnAttachDB_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboAttachServers.SelectedItem == null)
                {
                    MessageBox.Show("Please select server/database file to attach.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    return;
                }

                if (cboAttachServers.SelectedItem == null)
                {
                    MessageBox.Show("Please select server/database file to attach.", MESSAGE_TITLE, MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    return;
                }

                isConnOk = false;
                string _server = "";
                string _username = txtAttachDbUID.Text;
                string _password = txtAttachDbPWD.Text;
                if (cboAttachServers.SelectedItem != null)
                {
                    _server = cboAttachServers.SelectedItem.ToString();
                }

                // The typed user and password are passed even under Windows authentication. The
                // last argument is true whenever the SQL authentication radio is not checked, and
                // the same flag goes to AttachDatabase.
                isConnOk = dbhelper.TestConnection(_server, _username, _password, !rdoAttachDbSqlAuth.Checked);

                if (isConnOk)
                {
                    string _attachas = txtAttachAs.Text;
                    string _attachpath = txtAttachDBPath.Text;

                    // AttachDatabase gets the same server, credentials and flag that just passed
                    // the connection test, so it runs only after a successful test.
                    if (dbhelper.AttachDatabase(_server, _attachas, _attachpath, MDFFile, LDFFile, _username, _password, !rdoAttachDbSqlAuth.Checked))
                    {
                        MessageBox.Show(_attachas + " attached successfully", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    }
                    else
                    {
                        MessageBox.Show("Unable to attach " + _attachas, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    }
                }
                else
                {
                    MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }       
        #endregion
    }
}
