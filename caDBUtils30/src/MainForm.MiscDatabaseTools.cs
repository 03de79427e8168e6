/*
 * Runs the database maintenance tabs of the main form: attach, detach, add and drop linked
 * servers, backup, restore, and the exit sequence. Each tab reads the server, login and password
 * from its own controls. It passes them to the shared dbhelper or to a new SQLHelper or
 * DatabaseHelper, then reports the outcome in a message box. Database combos are filled when
 * clicked, and _backupServer and _restoreServer remember the last server loaded so a list is
 * fetched again only when it may have changed. Exit can reset IIS first, then restarts services on
 * a background worker and closes the form once that worker finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.Database;
using System.ComponentModel;
using System.IO.Compression;
using Microsoft.Win32;


namespace caDBUtils30
{
    public partial class MainForm : Form
    {
        #region Attach Database

        /// <summary>
        /// Lets the user pick an .mdf file and derives the folder, the attach name and a log file
        /// path from it. For example, C:\db\Sales_Data.mdf gives folder C:\db and name Sales, and
        /// the code looks for C:\db\Sales_Log.LDF. Any exception in these steps is caught and
        /// ignored, so fields set before the failing step keep their new values.
        /// </summary>
        private void btnAttachBrowse_Click(object sender, EventArgs ea)
        {
            try
            {
                OpenFileDialog od = new OpenFileDialog();
                od.Filter = "Database files (*.mdf)|*.mdf";

                if (od.ShowDialog() == DialogResult.OK)
                {
                    string filateDir = Path.GetDirectoryName(od.FileName);
                    txtAttachDBPath.Text = filateDir;

                    string dbName = "";
                    string fileName = Path.GetFileNameWithoutExtension(od.FileName);

                    // A name the user already typed in txtAttachAs is kept. dbName is still taken
                    // from the file name in both branches, so the log path never follows a custom
                    // attach name.
                    if (string.IsNullOrEmpty(txtAttachAs.Text))
                    {
                        // Replace removes every occurrence of "_Data", not only a trailing one.
                        // For example, My_Data_Data becomes My.
                        txtAttachAs.Text = fileName.Replace("_Data", "");
                        dbName = txtAttachAs.Text;
                    }
                    else
                        dbName = fileName.Replace("_Data", "");

                    MDFFile = od.FileName;
                    string extension_ldf = dbName + "_Log.LDF";
                    extension_ldf = filateDir + @"\" + extension_ldf;

                    // LDFFile is assigned only when the derived log file exists on disk; otherwise
                    // this method leaves it as it was.
                    if (File.Exists(extension_ldf))
                    {
                        LDFFile = extension_ldf;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion Attach Database

        #region Detatch Database

        /// <summary>
        /// Detach database from SQL Server
        /// </summary>
        private void btnDetachDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboDetachServers.SelectedItem != null && cboDetachDatabases.SelectedItem != null)
                {
                    string ServerName = cboDetachServers.SelectedItem.ToString();
                    string login = txtDetachDbUID.Text;
                    string psw = txtDetachDbPWD.Text;

                    // The connection is tested before the detach so that a bad login shows the
                    // helper's ExceptionMessage rather than the generic detach failure. The last
                    // argument is true whenever the SQL-authentication option is not checked.
                    isConnOk = dbhelper.TestConnection(ServerName, login, psw, !rdoDetachDbSqlAuth.Checked);

                    if (isConnOk)
                    {
                        if (dbhelper.DetachDatabase(cboDetachServers.SelectedItem.ToString(), cboDetachDatabases.SelectedItem.ToString(), login, psw, !rdoDetachDbSqlAuth.Checked))
                        {
                            MessageBox.Show(cboDetachDatabases.SelectedItem.ToString() + " detached successfully", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // The list is reloaded after a successful detach so the detached
                            // database no longer appears in the combo.
                            LoadDetachDBList(cboDetachServers.SelectedItem.ToString());
                        }
                        else
                        {
                            MessageBox.Show("Unable to detach " + cboDetachDatabases.SelectedItem.ToString() + " from SQL Server : " + cboDetachServers.SelectedItem.ToString(), MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Select server and database to detach.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error : " + ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requires a server to be selected first. The list is loaded only while the combo is
        /// empty, so once it is filled this click does not reload it; a successful detach is what
        /// reloads it.
        /// </summary>
        private void cboDetachDatabases_Click(object sender, EventArgs e)
        {
            if (cboDetachServers.SelectedItem == null)
            {
                MessageBox.Show("Please select database server first.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (cboDetachDatabases.Items.Count <= 0 && cboDetachServers.SelectedItem != null)
            {
                _DetachServer = cboDetachServers.SelectedItem.ToString();
                LoadDetachDBList(_DetachServer);
            }
        }

        /// <summary>
        /// Fills the detach combo with the server's databases, skipping the live configuration, COM
        /// and events databases named in settingsfile and any database listed in the archive table
        /// for this server. The database list uses the detach tab's login, while the archive table
        /// is read from the live configuration database with the settings-file credentials.
        /// </summary>
        private void LoadDetachDBList(string server)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // DoEvents lets the wait cursor appear before the blocking server calls below.
                Application.DoEvents();

                SQLHelper helper               = new SQLHelper();

                List<SQLHelper.DBinfo> databases = helper.GetDatabases(server, txtDetachDbUID.Text.Trim(), txtDetachDbPWD.Text.Trim(), -1,-1,true, -1);
                DataTable arcChvList       =       helper.GetArchiveDatabases(server,settingsfile.LiveConfigurationDatabase, settingsfile.DatabaseUserName, settingsfile.DatabasePassword);

                // The combo is cleared only after both lists have been fetched, so an exception
                // from either fetch leaves the previous items in place.
                cboDetachDatabases.Items.Clear();

                if (databases != null && databases.Count > 0)
                {
                    for (int iter = 0; iter < databases.Count; iter++)
                    {
                        string dbName = databases[iter].Name;

                        // These three checks use case-sensitive ==, so a server stored as MYSERVER
                        // does not match myserver. The archive check below ignores case.
                        if (settingsfile.LiveConfigurationServer == server && settingsfile.LiveConfigurationDatabase == dbName)
                            continue;
                        if (settingsfile.LiveCOMDBServer == server && settingsfile.LiveCOMDBDatabase == dbName)
                            continue;
                        if (settingsfile.LiveEventsServer == server && settingsfile.LiveEventsDatabase == dbName)
                            continue;

                        if (arcChvList != null && arcChvList.Rows.Count > 0)
                        {
                            // Selects the archive rows whose ServerName and DatabaseName both
                            // match this database, ignoring case. Count() runs the query once per
                            // database, so the work grows with the size of both lists.
                            EnumerableRowCollection<DataRow> dr =   from ss in arcChvList.AsEnumerable()
                                                                    where string.Equals(ss.Field<string>("ServerName"), server, StringComparison.OrdinalIgnoreCase) && string.Equals(ss.Field<string>("DatabaseName"), dbName, StringComparison.OrdinalIgnoreCase)
                                                                    select ss;
                            if (dr != null && dr.Count() > 0)
                                continue;
                        }

                        cboDetachDatabases.Items.Add(dbName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion Detatch Database

        #region Add Link Server

        /// Load link known servers from SQL Server.

        private void LoadLinkServers(string server, ComboBox linkservers,bool droplinks)
        {
            // Load link known servers from SQL Server.
            SplashForm splshfrm = OpenSplashScreen();
            // The whole form is disabled while links load. The finally block re-enables it and
            // closes the splash even when loading fails.
            this.Enabled        = false;
            try
            {

                string dbLogin      = txtUSRdropLink.Text;
                string dbPsw        = txtPSWdropLink.Text;
                // Credentials always come from the drop-link text boxes, whichever combo is being
                // filled.
                ArrayList link      = dbhelper.GetLinkServers(server, dbLogin , dbPsw ,droplinks);
                linkservers.Items.Clear();
                // When no links come back the combo stays empty with no selection; otherwise the
                // first link is selected.
                if (link.Count > 0)
                {
                    linkservers.Items.AddRange(link.ToArray());
                    linkservers.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseSplashScreen(splshfrm);
                this.Enabled = true;
            }

        }



        private void btnAddLinkServer_Click(object sender, EventArgs e)
        {
            isConnOk        = false;
            // The add-link credentials are kept in the _UID and _PWD fields after this click.
            _UID            = txtUserAddLink.Text;
            _PWD            = txtPassAddLink.Text;

            string srv1     = cboAddLinkServer1.Text;
            string srv2     = cboAddLinkServer2.Text;

            // The connection is tested against the second server only, and before the blank-name
            // check below. An empty server name therefore reports the connection error first.
            isConnOk        = dbhelper.TestConnection(srv2, _UID, _PWD , !rdoSqlAuthAddLink.Checked);

            if (!isConnOk)
            {
                MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (srv1 == "" || srv2 == "")
            {
                MessageBox.Show("Unable to link " + srv2 + ". Check server names.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The server names and credentials are passed to AddLinkServer; the authentication
            // option is not passed to it.
            if (dbhelper.AddLinkServer(srv1, srv2, _UID, _PWD))
                MessageBox.Show(srv2 + " Linked to Server " + srv1 + " successfully.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                MessageBox.Show("Unable to link " + srv2, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Add Link Server

        #region Drop Link Server

        private void btnLinkServer_Click(object sender, EventArgs e)
        {
            LoadLinkServerList();
        }
        /// <summary>
        /// Does nothing without a first server, and warns when the password is blank. The task body
        /// marshals LoadLinkServers back to the UI thread with Invoke, so the loading itself runs
        /// on the UI thread while the task waits. The state value 100, the empty list and the
        /// continuation do not change what is loaded.
        /// </summary>
        private void LoadLinkServerList()
        {
            if (cboDropLinkServer1.Text == "")
                return;
            string login = txtUSRdropLink.Text;
            string psw = txtPSWdropLink.Text;

            if (psw.Trim() == "")
            {
                MessageBox.Show("Please enter password for user '" + login + "'.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                 return;
            }
            
            try
            {
                // Task Factory.
                Task.Factory.StartNew<List<string>>((stateObj) =>
                {
                    // SelectedItem is read here rather than Text, so the first server must be
                    // chosen from the list.
                    this.Invoke((MethodInvoker)(() => LoadLinkServers(cboDropLinkServer1.SelectedItem.ToString(), cboDropLinkServer2, true)));
                    return new List<string>();

                }, 100).ContinueWith((ant) =>
                {
                    return;
                });
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Reloads the link list only when the first server differs from the one last loaded
        /// through this click, which is tracked in PreviousDropServer. The browse button reloads
        /// without updating that field.
        /// </summary>
        private void cboDropLinkServer2_Click(object sender, EventArgs e)
        {
            if (PreviousDropServer == cboDropLinkServer1.Text)
                return;
            PreviousDropServer  = cboDropLinkServer1.Text;
            LoadLinkServerList();
        }


        /// <summary>
        /// Needs a non-blank password and selected items in both combos; if either selection is
        /// missing the click does nothing. The drop itself uses the combos' Text, while the
        /// messages use SelectedItem.
        /// </summary>
        private void btnDropLinkServer_Click(object sender, EventArgs e)
        {

            string login = txtUSRdropLink.Text;
            string psw = txtPSWdropLink.Text;

            

            string sv1 = cboDropLinkServer1.Text;
            string sv2 = cboDropLinkServer2.Text;

            if (psw.Trim() == "")
            {
                MessageBox.Show("Please enter password for user '" + login + "'.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (cboDropLinkServer1.SelectedItem != null && cboDropLinkServer2.SelectedItem != null)
            {
                if (dbhelper.DropLinkServer(sv1, sv2, login , psw))
                {
                    MessageBox.Show(cboDropLinkServer2.SelectedItem.ToString() + " link has been dropped successfully from " + cboDropLinkServer1.SelectedItem.ToString(), MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // After a drop, the first combo goes back to its first entry and the link list
                    // is emptied, so links must be loaded again before another drop.
                    cboDropLinkServer1.SelectedIndex = 0;
                    cboDropLinkServer2.Items.Clear();
                }
                else
                    MessageBox.Show("Unable to Drop link " + cboDropLinkServer2.SelectedItem.ToString(), MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }




        private void rdoSqlAuthAddLink_CheckedChanged(object sender, EventArgs e)
        {

            // Fills the add-link login fields through SetDefaultSqlUserPwd, then disables the user
            // box. CheckedChanged also fires when this option is unchecked, so this handler runs
            // on both transitions.
            SetDefaultSqlUserPwd(rdoSqlAuthAddLink,txtUserAddLink , txtPassAddLink,  1 );
            txtUserAddLink.Enabled = false;
        }

        private void rdoWinAuthAddLink_CheckedChanged(object sender, EventArgs e)
        {
            // Windows authentication clears both credential boxes and disables them.
            txtUserAddLink.Text = "";
            txtPassAddLink.Text = "";
            txtUserAddLink.Enabled = false;
            txtPassAddLink.Enabled = false;

        }

        #endregion Drop Link Server

        #region Database Backup
        /// <summary>
        /// Loads the list only when the server text differs from _backupServer. The authentication
        /// and password handlers below clear _backupServer, which forces the next click to fetch
        /// again with the new credentials.
        /// </summary>
        private void cboBackupDatabases_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboBackupServers.Text))
            {
                MessageBox.Show("Please select database server first.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (_backupServer != cboBackupServers.Text)
            {
                _backupServer = cboBackupServers.Text;
                LoadBackupDatabases(_backupServer);
            }
        }

        /// <summary>
        /// Shows helper.ExceptionMessage when it is set, but still refills the combo from whatever
        /// list came back, which may be none.
        /// </summary>
        private void LoadBackupDatabases(string server)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                SQLHelper helper   = new SQLHelper();


                List<SQLHelper.DBinfo> databases = helper.GetDatabases(server, txtBackupDbUID.Text.Trim(), txtBackupDbPWD.Text.Trim(), 0, -1,true, 1);

                if (!string.IsNullOrEmpty(helper.ExceptionMessage))
                {
                    MessageBox.Show(helper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                cboBackupDatabases.Items.Clear();
                
                if (databases != null && databases.Count > 0)
                {
                    for (int iter = 0; iter < databases.Count; iter++)
                        cboBackupDatabases.Items.Add(databases[iter].Name);
                }

                // A server name typed into the combo but not yet in its items is added and
                // selected here. This matters because BackupDatabase checks SelectedItem rather
                // than Text.
                if (!cboBackupServers.Items.Contains(server))
                {
                    cboBackupServers.Items.Add(server);
                    cboBackupServers.SelectedItem = server;
                    _backupServer = server;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Checks server, database and file name in that order and stops at the first one missing.
        /// A return inside the try still resets the cursor through finally.
        /// </summary>
        private void BackupDatabase()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (cboBackupServers.SelectedItem == null)
                {
                    MessageBox.Show("Select Sql server", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (cboBackupDatabases.SelectedItem == null)
                {
                    MessageBox.Show("Select database", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (string.IsNullOrEmpty(txtBackupFile.Text))
                {
                    MessageBox.Show("Enter backup file name", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }



                if (cboBackupServers.SelectedItem != null && cboBackupDatabases.SelectedItem != null && txtBackupFile.Text != "")
                {
                    // On success the status label, progress bar and file box are reset only after
                    // the user dismisses the message. On failure MainMessage and ErrorDetails are
                    // shown and the inputs are kept for a retry.
                    OperationResults opResult = dbhelper.BackupSmoDatabase(cboBackupServers.SelectedItem.ToString(), cboBackupDatabases.SelectedItem.ToString(), txtBackupFile.Text, txtBackupDbUID.Text.Trim(), txtBackupDbPWD.Text.Trim());
                    if (opResult.IsSuccessful)
                    {
                        lblbkStatus.Text = "Database backup completed successfully.";
                        MessageBox.Show(opResult.MainMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        lblbkStatus.Text = ""; 
                        pgbk.Value = 0;
                        txtBackupFile.Text = "";
                    }
                    else
                    {
                        MessageBox.Show(string.Format("{0}\n\n{1}", opResult.MainMessage, opResult.ErrorDetails), MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region "Backup Control Events"
        private void btnBrowseBackupFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = "SQL Server Backup Files(*.bak)|*.bak";
            // Suggests a file name built from the selected database, for example Sales gives
            // Sales_Backup.bak.
            if (cboBackupDatabases.SelectedItem != null)
                sd.FileName = cboBackupDatabases.SelectedItem.ToString() + "_Backup.bak";

            if (sd.ShowDialog() == DialogResult.OK)
            {
                txtBackupFile.Text = sd.FileName;
            }
        }

        private void dbhelper_OnBackupProgress(int progress, string status)
        {
            // ProgressBar.Value throws when progress falls outside the bar's Minimum..Maximum, so
            // callers must report values within that range.
            pgbk.Value = progress;
            lblbkStatus.Text = status;
        }

        private void btnBackupDatabase_Click(object sender, EventArgs e)
        {
            BackupDatabase();
        }

        private void cboRestoreDatabases_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboRestoreServers.Text))
            {
                MessageBox.Show("Please select database server first.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Credential changes on the restore tab do not clear _restoreServer, so after a login
            // change the refresh button is the way to fetch the list again.
            if (_restoreServer != cboRestoreServers.Text)
            {

                // _restoreServer is updated after the load even when the load reported an error.
                LoadRestoreDatabases(cboRestoreServers.Text);
                _restoreServer = cboRestoreServers.Text;
            }
        }

        /// <summary>
        /// Works like LoadBackupDatabases, except that the password is passed untrimmed, the cursor
        /// is not changed, and _restoreServer is left for callers to set.
        /// </summary>
        private void LoadRestoreDatabases(string server)
        {
            try
            {
                SQLHelper helper    = new SQLHelper();

                List<SQLHelper.DBinfo> databases = helper.GetDatabases(server, txtRestoreDbUID.Text.Trim(), txtRestoreDbPWD.Text, 0, -1, true, 1);

                if (!string.IsNullOrEmpty(helper.ExceptionMessage))
                {
                    MessageBox.Show(helper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                cboRestoreDatabases.Items.Clear();
                if (databases != null && databases.Count > 0)
                {
                    for (int iter = 0; iter < databases.Count; iter++)
                        cboRestoreDatabases.Items.Add(databases[iter].Name);
                }

                if (!cboRestoreServers.Items.Contains(server))
                {
                    cboRestoreServers.Items.Add(server);
                    cboRestoreServers.SelectedItem = server;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Backup Control Events

        #endregion Database Backup


        #region Database Restore

        /// <summary>
        /// Runs only when server, database and file are all non-empty; otherwise it just restores
        /// the cursor. Text is used instead of SelectedItem so that a typed new database name can
        /// be restored into.
        /// </summary>
        private void RestoreDatabase()
        {
            this.Cursor = Cursors.WaitCursor;

            if (!string.IsNullOrEmpty(cboRestoreServers.Text) && !string.IsNullOrEmpty(cboRestoreDatabases.Text) && txtRestoreFile.Text != "")
            {
                if (dbhelper.RestoreSMODatabase(cboRestoreServers.Text, cboRestoreDatabases.Text, txtRestoreFile.Text, txtRestoreDbUID.Text.Trim(), txtRestoreDbPWD.Text))
                {
                    lblresStatus.Text = "Database restore completed successfully.";
                    MessageBox.Show("The restore of database '" + cboRestoreDatabases.Text + "' completed successfully.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    lblresStatus.Text = ""; 
                    pgrestore.Value = 0; 
                    txtRestoreFile.Text = ""; 
                }
                else
                {
                    // When the restore fails and dbhelper.err is null, the status is cleared and
                    // no message is shown.
                    if (dbhelper.err != null)
                    {
                        lblresStatus.Text = "Database restore failed. ";
                        MessageBox.Show("Database restore failed to " + cboRestoreDatabases.Text + ".\n" + dbhelper.err, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lblresStatus.Text = ""; pgrestore.Value = 0; 
                    }
                    else
                    {
                        lblresStatus.Text = "";
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }

        private void dbhelper_OnRestoreProgress(int progress, string status)
        {
            // The same range rule as the backup progress handler applies to pgrestore.
            pgrestore.Value     = progress;
            lblresStatus.Text   = status;
        }

        #region "Restore Control Events"

        private void btnRestoreDbRefresh_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboRestoreServers.Text))
            {
                MessageBox.Show("Please select database server first.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;

            }
            // Refresh always reloads, bypassing the server comparison used by the combo click.
            _restoreServer = cboRestoreServers.Text;
            LoadRestoreDatabases(_restoreServer);
        }

        private void btnBrowseRestoreFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "SQL Server Backup Files(*.bak)|*.bak";

            if (od.ShowDialog() == DialogResult.OK)
            {
                txtRestoreFile.Text = od.FileName;

                // In new-database mode the chosen file is passed to BackupFileInfomation together
                // with a fresh OperationResults, which is read afterwards. On success the database
                // box takes the file's DatabaseName.
                if (radioButtonNewDB.Checked)
                {
                    string filateDir = Path.GetFileName(txtRestoreFile.Text);

                    try
                    {
                        DatabaseHelper helper       = new DatabaseHelper();

                        OperationResults opResult   = new OperationResults();
                                                
                        BackupFileInfo fileInfo     = helper.BackupFileInfomation(cboRestoreServers.Text, txtRestoreFile.Text, txtRestoreDbUID.Text, txtRestoreDbPWD.Text, opResult);
                        
                        if (opResult!=null)
                            {
                                if (opResult.IsSuccessful)
                                {
                                    cboRestoreDatabases.Text = fileInfo.DatabaseName;
                                }
                                else
                                {
                                    // ErrorDetails is used here as the message box caption, with
                                    // MainMessage as its text.
                                    MessageBox.Show(opResult.MainMessage, opResult.ErrorDetails, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                    }
                    catch
                    {
                    }
                }
                // The information button becomes visible for any chosen file, whatever the mode.
                btnInformation.Visible = true;
            }
        }

        private void btnRestoreDatabase_Click(object sender, EventArgs e)
        {
            // The server may be chosen from the list or typed. Either form passes this check
            // because it fails only when both are empty.
            if (cboRestoreServers.SelectedItem == null && string.IsNullOrEmpty(cboRestoreServers.Text))
            {
                MessageBox.Show("Select Sql server", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (string.IsNullOrEmpty(cboRestoreDatabases.Text))
            {
                MessageBox.Show("Select/enter restore database", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (string.IsNullOrEmpty(txtRestoreFile.Text))
            {
                MessageBox.Show("Enter restore file name", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Both branches call RestoreDatabase; the mode only decides how the database box was
            // filled and whether a typed name is possible.
            if (radioButtonExsistingDB.Checked)
            {
                {
                    
                    RestoreDatabase();
                    return;
                }
            }

            RestoreDatabase();
        }

        #endregion

        #endregion Database Restore

        private void btnBackupDbRefresh_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboBackupServers.Text))
            {
                MessageBox.Show("Please select database server first.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Forces a reload whatever _backupServer holds, and records the server for the
            // combo-click check.
            _backupServer = cboBackupServers.Text;
            LoadBackupDatabases(_backupServer);
        }

        private void rdoWinBackupDatabase_CheckedChanged(object sender, EventArgs e)
        {
            SetBackupAuthentication();
            // Clearing _backupServer makes the next database-combo click fetch the list again with
            // the new authentication.
            _backupServer = string.Empty;
        }

        private void rdoSQLBackupDatabase_CheckedChanged(object sender, EventArgs e)
        {
            SetBackupAuthentication();

            // Make solvetra default uid for sqlauth backup


            txtBackupDbUID.Text = "solvetra";
            // SetBackupAuthentication has just enabled the boxes; a fixed default login is then
            // written and its box disabled, so only the password is entered.
            txtBackupDbUID.Enabled = false;
            _backupServer = string.Empty;

        }

        private void txtBackupDbPWD_TextChanged(object sender, EventArgs e)
        {
            // Any password edit invalidates the cached database list in the same way.
            _backupServer = string.Empty;
        }

        /// <summary>
        /// Clears both credential boxes and enables them only when SQL authentication is selected.
        /// </summary>
        private void SetBackupAuthentication()
        {
            txtBackupDbUID.Text         = "";
            txtBackupDbPWD.Text         = "";
            txtBackupDbUID.Enabled      = rdoSQLBackupDatabase.Checked;
            txtBackupDbPWD.Enabled      = rdoSQLBackupDatabase.Checked;
        }

        private void radioButtonNewDB_CheckedChanged(object sender, EventArgs e)
        {
            btnRestoreDbRefresh.Visible     = false;
            // Simple style lets the user type a new database name, and the refresh button is
            // hidden because no existing list is needed.
            cboRestoreDatabases.DropDownStyle = ComboBoxStyle.Simple;
        }

        private void radioButtonExsistingDB_CheckedChanged(object sender, EventArgs e)
        {
            // The Checked guard stops the dialog from showing when this option is being unchecked.
            if (radioButtonExsistingDB.Checked)
            {
                // On Yes the combo becomes DropDownList, so only an existing database can be
                // picked.
                if (MessageBox.Show("WARNING: Restoring backup on an existing database will overwrite all the records in that database, Do you still want to continue?", "Restore Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
        {
                    btnRestoreDbRefresh.Visible = true;
                    cboRestoreDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
                    return;
        }
                // On No the mode is switched back to new database, which also runs
                // radioButtonNewDB_CheckedChanged.
                radioButtonExsistingDB.Checked      = false;
                radioButtonNewDB.Checked            = true;
            }
        }

        private void rdoSQLRestoreDatabase_CheckedChanged(object sender, EventArgs e)
        {
            SetRestoreAuthentication();
            // Make solvetra default uid for sqlauth backup
            txtRestoreDbUID.Text = "solvetra";
            // The restore tab uses the same fixed default login as the backup tab, but does not
            // reset _restoreServer.
            txtRestoreDbUID.Enabled = false;


        }

        private void rdoWinRestoreDatabase_CheckedChanged(object sender, EventArgs e)
        {
            SetRestoreAuthentication();
        }

        /// <summary>
        /// Mirrors SetBackupAuthentication for the restore credential boxes.
        /// </summary>
        private void SetRestoreAuthentication()
        {
            txtRestoreDbUID.Text = "";
            txtRestoreDbPWD.Text = "";
            txtRestoreDbUID.Enabled = rdoSQLRestoreDatabase.Checked;
            txtRestoreDbPWD.Enabled = rdoSQLRestoreDatabase.Checked;
        }

        /// <summary>
        /// Runs RestartServices on a BackgroundWorker. RunWorkerCompleted fires after DoWork ends,
        /// whether it returned or threw, and it closes this form.
        /// </summary>
        private void ServiceRestart()
        {
            BackgroundWorker bgsvc  = new BackgroundWorker();
            bgsvc.DoWork            += bgsvc_DoWork;
            bgsvc.RunWorkerCompleted+= bgsvc_RunWorkerCompleted;
            bgsvc.RunWorkerAsync();
        }

        void bgsvc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Close();
        }


        void bgsvc_DoWork(object sender, DoWorkEventArgs e)
        {
            RestartServices();
        }

        private void RestartServices()
        {
            // A services form is created and shown, and the system and workstation settings are
            // given to it before StartWorkerThread is called. Either settings table may be null.
            var f                   = new VelriRex.Database.ServicesForm();
            f.Update();
            f.Show();
            Application.DoEvents();
            f.SystemSettings        = GetSystemSettings();
            f.WorkStationSetting    = GetWorkStationSettings();
            f.StartWorkerThread();
            Application.DoEvents();
        }


        



        /// <summary>
        /// Returns null when settingsfile is missing or lacks the live configuration server or
        /// database. Otherwise it reads the table with the settings-file credentials;
        /// GetWorkStationSettings below follows the same rule.
        /// </summary>
        private DataTable GetSystemSettings()
        {
            if (settingsfile != null && !string.IsNullOrEmpty(settingsfile.LiveConfigurationServer) && !string.IsNullOrEmpty(settingsfile.LiveConfigurationDatabase))
            {
                DatabaseHelper helper   = new DatabaseHelper();
                return helper.GetSystemSettings(settingsfile.LiveConfigurationServer, settingsfile.LiveConfigurationDatabase, settingsfile.DatabaseUserName, settingsfile.DatabasePassword);
            }
            return null;
        }

        private DataTable GetWorkStationSettings()
        {
            if (settingsfile!=null && !string.IsNullOrEmpty(settingsfile.LiveConfigurationServer) && !string.IsNullOrEmpty(settingsfile.LiveConfigurationDatabase))
            {
                DatabaseHelper helper   = new DatabaseHelper();
                return helper.GetWorkStationSettings(settingsfile.LiveConfigurationServer, settingsfile.LiveConfigurationDatabase, settingsfile.DatabaseUserName, settingsfile.DatabasePassword);
            }
            return null;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // iisreset.exe runs only when HaveSnapFiles is false and IsWebInstalled is true.
            // WaitForExit blocks the UI until the reset ends, and any failure to start it is
            // ignored.
            if (!HaveSnapFiles() && IsWebInstalled())
            {
                try
                {
                    System.Diagnostics.Process process   = new System.Diagnostics.Process();
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("iisreset.exe");
                    process.StartInfo   = startInfo;
                    process.Start();
                    process.WaitForExit();
                }
                catch (Exception)
                {

                }
            }

            // The service restart ends by closing the form, so exit completes through the
            // background worker rather than here.
            ServiceRestart();

        }

        private void SetEditMode(bool bedit)
        {
            btnAddDatabases.Enabled = bedit;
        }

        private void cbodblistDatabases_Click(object sender, EventArgs e)
        {
        }

        private void btnAddDatabases_Click(object sender, EventArgs e)
        {
        }

        private void cbodbListServer_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbodblistDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void RetrieveDatabaseList()
        {
        }

        private void SaveDatabaseList()
        {
        }

        private void RemoveDatabaseList()
        {
        }

        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            RetrieveDatabaseList();
        }

        private void btnRemoveDatabases_Click(object sender, EventArgs e)
        {
            RemoveDatabaseList();
        }

        private void btnEventsBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            // The path box changes only when the dialog returns OK; the COM folder picker below
            // follows the same rule.
            if (fd.ShowDialog() == DialogResult.OK)
                txtEventsDBPath.Text = fd.SelectedPath;
        }

        private void btnCOMDBBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog() == DialogResult.OK)
                txtCOMDBPath.Text = fd.SelectedPath;
        }
        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            caAboutBox aout = new caAboutBox();
            aout.ShowDialog();
        }


        private void cboConfigServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a configuration server enables the database combo; nothing here disables it
            // again.
            if (!cboConfigDatabases.Enabled)
                cboConfigDatabases.Enabled = true;
        }

        private void SelectDefaultServer()
        {
            // Each combo preselects the server from settingsfile, falling back to this machine's
            // name. A value that is not already among a combo's items does not become its
            // selection.
            cboSQLPasswordConfigServer.SelectedItem     = (!string.IsNullOrEmpty(settingsfile.LiveConfigurationServer)  ? settingsfile.LiveConfigurationServer  : Environment.MachineName);
            cboSQLPasswordEventsServer.SelectedItem     = (!string.IsNullOrEmpty(settingsfile.LiveEventsServer)        ? settingsfile.LiveEventsServer         : Environment.MachineName);
            cboSQLPasswordComServer.SelectedItem        = (!string.IsNullOrEmpty(settingsfile.LiveCOMDBServer)          ? settingsfile.LiveCOMDBServer          : Environment.MachineName);
        }
    }
}
