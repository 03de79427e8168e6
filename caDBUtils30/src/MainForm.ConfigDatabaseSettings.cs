/*
 * Fills and manages the database pickers for the configuration, events and COM databases on the
 * main form, and saves and restores the live configuration connection settings. A click or load
 * leads to ConfigDatabaseClick, which decides whether the chosen server needs a fresh list and
 * records the server and credentials in shared fields. It then calls DatabaseComboSelection, which
 * routes to TaskLoadDatabases. That method lists the databases on a background task and hands the
 * names back on the UI thread to TaskLoadDatabaseByType, which binds the matching combo;
 * TaskLoadingDatabaseComplete then re-enables the combo and reselects the saved live database. The
 * shared _UID and _PWD fields must be set before a load starts, because TaskLoadDatabases copies
 * them when it is called.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.Database;
using VelriRex.Logging;
using CardAccess.Settings;
using Infragistics.Win.UltraWinTree;
using caDBUtils30;

namespace caDBUtils30 
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Binds a fetched name list to one of six combos, chosen by database type and combo kind,
        /// then runs the completion step for the same pair. GetRange(0, Count) builds a new list,
        /// so each combo gets its own list rather than the caller's. An unknown dbtype binds
        /// nothing and skips the completion step.
        /// </summary>
        private void TaskLoadDatabaseByType(List<string> databases, int combotype, int dbtype)
        {
            switch (dbtype)
            {
                case (int)CA_DB_TYPES.CONFIG_DB:
                    switch (combotype)
                    {
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG:
                            // OrderByDescending on a bool key puts names containing "live" (any
                            // case) first, and the stable sort keeps the rest in server order. For
                            // example, [Archive1, CA_Live, Test] becomes [CA_Live, Archive1,
                            // Test].
                            cboConfigDatabases.DataSource =
                                databases.GetRange(0, databases.Count).OrderByDescending(p => p.ToLower().Contains("live")).ToList();
                            break;
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG:
                            cboConfigDatabases1.DataSource =
                                databases.GetRange(0, databases.Count).OrderByDescending(p => p.ToLower().Contains("live")).ToList();
                            break;
                    }
                    // This runs even when combotype matched no case, so the combo is still
                    // re-enabled.
                    TaskLoadingDatabaseComplete(combotype, dbtype);
                    break;
                case (int)CA_DB_TYPES.EVENTS_DB:
                    switch (combotype)
                    {
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG:
                            cboEventsDatabases.DataSource =
                                databases.GetRange(0, databases.Count).OrderByDescending(p => p.ToLower().Contains("live")).ToList();
                            break;
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG:
                            cboEventsDatabase1.DataSource =
                                databases.GetRange(0, databases.Count).OrderByDescending(p => p.ToLower().Contains("live")).ToList();
                            break;
                    }
                    TaskLoadingDatabaseComplete(combotype, dbtype);
                    break;
                case (int)CA_DB_TYPES.COMDB:
                    switch (combotype)
                    {
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG:
                            // COM database names are bound in the order the server returned them,
                            // with no "live" promotion.
                            cboCOMDBDatabases.DataSource = databases.GetRange(0, databases.Count);
                            break;
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG:
                            cboCOMDBDatabases1.DataSource = databases.GetRange(0, databases.Count);
                            break;
                    }
                    TaskLoadingDatabaseComplete(combotype, dbtype);
                    break;
            }
        }

        /// <summary>
        /// Removes, in place, every database whose version already reaches the snapshot version for
        /// dbType, leaving only those behind it, and returns that same list. Versions are read from
        /// ConfigServer with the shared credentials for every name. For example, with a snapshot of
        /// 30 and databases at 28, 30 and 31, only the one at 28 stays. Any exception ends the scan
        /// quietly, so the list keeps every name not yet removed.
        /// </summary>
        public List<string> GetDbListForUpdate(ref List<string> databases, int dbType)
        {
            int latestVersion = 0;
            try
            {
                latestVersion = dbhelper.GetSnapShotVersion(dbType);
                // The loop walks a ToList copy because Remove on the list being enumerated would
                // throw.
                foreach (string names in databases.ToList())
                {
                    int dbVersion = dbhelper.GetCA3000DBVersion(ConfigServer, names, _UID, _PWD, true);
                    // An equal version counts as up to date and is dropped.
                    if (latestVersion <= dbVersion)
                    {
                        databases.Remove(names);
                    }
                }
            }
            catch
            {
            }

            return databases;
        }

        /// <summary>
        /// Shows the splash, disables the form and starts a background query for the database names
        /// on the server. The continuation binds the names and closes the splash. The method
        /// returns at once, before any list arrives.
        /// </summary>
        private void TaskLoadDatabases(string server, int combotype, int dbtype)
        {
            // The create workers call this from their DoWork; the splash and the continuation's
            // scheduler need the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => TaskLoadDatabases(server, combotype, dbtype)));
                return;
            }
            // The continuation closes this splash on every path.
            var splashfrm = OpenSplashScreen();
            this.Enabled = false;
            // The value is 0 normally and -1 when a forced update was requested; it is passed as
            // the last argument to GetDatabases.
            int isArchieve = 0;
            if (_forceUpdate)
                isArchieve = -1;
            // Local copies let the background task keep the credentials in force at call time,
            // even if a later click overwrites the shared fields.
            string uid = this._UID;
            string pwd = this._PWD;

            // The task body catches every exception and always returns a list, possibly empty, so
            // ant.Result in the continuation does not throw for a faulted task.
            Task.Factory.StartNew(stateObj => 
                                    {
                                        var infoList = new List<string>();
                                        try
                                        {
                                            List<SQLHelper.DBinfo> dbs = new SQLHelper().GetDatabases(server,
                                                                                                 uid,
                                                                                                 pwd,
                                                                                                 combotype, dbtype,true, isArchieve);

                                            // The force flag is cleared only when GetDatabases
                                            // returns; if it throws, the flag stays set for the
                                            // next load.
                                            _forceUpdate = false;
                                            // A null result means the connection failed; the empty
                                            // list still flows on, so the combo ends up bound to
                                            // no names.
                                            if (dbs == null)
                                            {
                                                MessageBox.Show("Cannot connect with selected authentication type. Please try again with different authentication.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                            if (dbs != null && dbs.Count > 0)
                                            {
                                                foreach (var dbinfo in dbs)
                                                {
                                                    infoList.Add(dbinfo.Name);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // we need this to close in all situations
                                            this.Invoke((MethodInvoker)delegate
                                            {
                                                // The splash is closed here from the UI thread. The
                                                // task still returns the empty list afterward, so
                                                // the continuation runs as well.
                                                CloseSplashScreen(splashfrm);

                                                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            });
                                        }
                                        return infoList;
                                    }, 100)
              .ContinueWith(ant =>
              {
                  try
                  {
                      // The continuation is scheduled on the synchronization context captured when
                      // the task started. Because of the invoke guard above, that is the UI
                      // thread, so the controls are touched from that thread.
                      TaskLoadDatabaseByType(ant.Result, combotype, dbtype);
                  }
                  catch (Exception ex)
                  {
                      CloseSplashScreen(splashfrm);

                      MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  }
                  finally
                  {
                      // The finally block closes the splash and repaints on every path, including
                      // after the catch above.
                      CloseSplashScreen(splashfrm);
                      this.Refresh();
                  }
              }, TaskScheduler.FromCurrentSynchronizationContext());
            // This runs immediately after the task is queued, not after the list is loaded.
            SelectDefaultServer();
        }

        /// <summary>
        /// Re-enables the combo that ConfigDatabaseClick disabled before loading. For the three
        /// main combos, it also selects the saved live database when the new items contain it.
        /// Update combos are only enabled, with no preselection. The null checks keep Contains from
        /// being asked about a missing setting.
        /// </summary>
        private void TaskLoadingDatabaseComplete(int combotype, int dbtype)
        {
            switch (dbtype)
            {
                case (int)CA_DB_TYPES.CONFIG_DB:
                    switch (combotype)
                    {
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG:
                            cboConfigDatabases.Enabled = true;
                            if (settingsfile.LiveConfigurationDatabase != null)
                            {
                                if (cboConfigDatabases.Items.Contains(settingsfile.LiveConfigurationDatabase))
                                {
                                    cboConfigDatabases.SelectedIndex = cboConfigDatabases.Items.IndexOf(settingsfile.LiveConfigurationDatabase);
                                }
                            }
                            break;
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG:
                            cboConfigDatabases1.Enabled = true;
                            break;
                    }
                    break;
                case (int)CA_DB_TYPES.EVENTS_DB:
                    switch (combotype)
                    {
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG:
                            cboEventsDatabases.Enabled = true;
                            if (settingsfile.LiveEventsDatabase != null)
                            {
                                if (cboEventsDatabases.Items.Contains(settingsfile.LiveEventsDatabase))
                                {
                                    cboEventsDatabases.SelectedIndex = cboEventsDatabases.Items.IndexOf(settingsfile.LiveEventsDatabase);
                                }
                            }

                            break;
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG:
                            cboEventsDatabase1.Enabled = true;
                            break;
                    }
                    break;
                case (int)CA_DB_TYPES.COMDB:
                    switch (combotype)
                    {
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG:
                            cboCOMDBDatabases.Enabled = true;
                            if (settingsfile.LiveCOMDBDatabase != null)
                            {
                                if (cboCOMDBDatabases.Items.Contains(settingsfile.LiveCOMDBDatabase))
                                {
                                    cboCOMDBDatabases.SelectedIndex = cboCOMDBDatabases.Items.IndexOf(settingsfile.LiveCOMDBDatabase);
                                }
                            }
                            break;
                        case (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG:
                            cboCOMDBDatabases1.Enabled = true;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles a request to list databases, keyed by dbtype: 0 main config, 1 update config, 2
        /// main events, 3 update events, 4 main COM, 5 update COM. A reload happens when the server
        /// differs from the last one loaded, ignoring case, or when isForceRefresh is set. The main
        /// pickers also reload when their combo is empty or the auth type changed. For example,
        /// with "SQL01" loaded, "sql01" typed and items present, nothing reloads. Each reload
        /// clears the combo, copies that section's credentials into _UID/_PWD, disables the combo
        /// and sets the server field before calling DatabaseComboSelection, which reads that field.
        /// Any exception is shown in a message box.
        /// </summary>
        private void ConfigDatabaseClick(int dbtype)
        {
            try
            {
                switch (dbtype)
                {
                    case 0:
                        if (!string.IsNullOrEmpty(cboConfigServers.Text))
                        {
                            if (PreviousConfigServer.ToUpper() != cboConfigServers.Text.ToUpper() || 
                                cboConfigDatabases.Items.Count == 0 || configAuthTypeChanged || PreviousConfigServer == null || isForceRefresh)
                            {
                                // The main config and events pickers read the typed text, so a
                                // server not yet in the list can be used.
                                PreviousConfigServer = cboConfigServers.Text.ToString();
                                cboConfigDatabases.DataSource = null;
                                _UID = txtUID.Text;
                                _PWD = txtPWD.Text;
                                cboConfigDatabases.Enabled = false;
                                ConfigServer = PreviousConfigServer;
                                DatabaseComboSelection((int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG, (int)CA_DB_TYPES.CONFIG_DB);
                                // A typed server name is added to the server list and selected so
                                // it appears next time.
                                if (!cboConfigServers.Items.Contains(ConfigServer))
                                {
                                    cboConfigServers.Items.Add(ConfigServer);
                                    cboConfigServers.SelectedItem = ConfigServer;
                                }
                                // The flag is cleared once the reload is started, so the next
                                // click on the same server does not reload again.
                                configAuthTypeChanged = false;
                            }
                        }
                        break;
                    case 1:
                        if (cboConfigServers2.SelectedItem != null &&
                             !string.IsNullOrEmpty(cboConfigServers2.SelectedItem.ToString()))
                        {
                            if (PreviousConfigServer1.ToUpper() != cboConfigServers2.SelectedItem.ToString().ToUpper() 
                                 || PreviousConfigServer1 == null  || isForceRefresh)
                            {
                                PreviousConfigServer1 = cboConfigServers2.SelectedItem.ToString();
                                cboConfigDatabases1.DataSource = null;
                                _UID = txtUpdateConfigUser.Text;
                                _PWD = txtUpdateConfigPwd.Text;
                                cboConfigDatabases1.Enabled = false;
                                ConfigServer = PreviousConfigServer1;
                                DatabaseComboSelection((int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG,
                                                       (int)CA_DB_TYPES.CONFIG_DB);
                            }
                        }
                        break;
                    case 2:
                        if (!string.IsNullOrEmpty(cboEventServers.Text))
                        {
                            if (PreviousEventsServer.ToUpper() != cboEventServers.Text.ToUpper() 
                                || cboEventsDatabases.Items.Count == 0 || eventAuthTypeChanged || PreviousEventsServer == null || isForceRefresh)
                            {
                                PreviousEventsServer = cboEventServers.Text.ToString();
                                cboEventsDatabases.DataSource = null;
                                _UID = txtEventsUID.Text;
                                _PWD = txtEventsPWD.Text;
                                cboEventsDatabases.Enabled = false;
                                EventsServer = PreviousEventsServer;
                                DatabaseComboSelection((int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG, (int)CA_DB_TYPES.EVENTS_DB);
                                if (!cboEventServers.Items.Contains(EventsServer))
                                {
                                    cboEventServers.Items.Add(EventsServer);
                                    cboEventServers.SelectedItem = EventsServer;
                                }
                                eventAuthTypeChanged = false;
                            }                            

                        }
                        break;
                    case 3:
                        if (cboEventsServer2.SelectedItem != null &&
                             !string.IsNullOrEmpty(cboEventsServer2.SelectedItem.ToString()))
                        {
                            if (PreviousEventsServer1.ToUpper() != cboEventsServer2.SelectedItem.ToString().ToUpper() 
                                || PreviousEventsServer1 == null || isForceRefresh)
                            {
                                PreviousEventsServer1 = cboEventsServer2.SelectedItem.ToString();
                                cboEventsDatabase1.DataSource = null;
                                _UID = txtUpdateEventsUser.Text;
                                _PWD = txtUpdateEventsPwd.Text;
                                cboEventsDatabase1.Enabled = false;
                                EventsServer = PreviousEventsServer1;
                                DatabaseComboSelection((int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG,
                                                     (int)CA_DB_TYPES.EVENTS_DB);
                            }
                        }
                        break;
                    case 4:
                        // The COM pickers use SelectedItem, so only listed servers trigger a load.
                        if (cboCOMDBServers.SelectedItem != null &&
                            !string.IsNullOrEmpty(cboCOMDBServers.SelectedItem.ToString()))
                        {
                            if (PreviousCOMDBServer.ToUpper() != cboCOMDBServers.SelectedItem.ToString().ToUpper()
                                || cboCOMDBDatabases.Items.Count == 0 || comAuthTypeChanged || PreviousCOMDBServer == null || isForceRefresh)
                            {
                                PreviousCOMDBServer = cboCOMDBServers.SelectedItem.ToString();
                                cboCOMDBDatabases.DataSource = null;
                                _UID = txtCOMDBUID.Text;
                                _PWD = txtCOMDBPWD.Text;
                                cboCOMDBDatabases.Enabled = false;
                                COMDBServer = PreviousCOMDBServer;
                                DatabaseComboSelection((int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG, (int)CA_DB_TYPES.COMDB);
                                // This clears the COM auth-change flag set when the COM credential
                                // mode changes.
                                comAuthTypeChanged = false;
                            }
                        }
                        break;
                    case 5:
                        if (cboCOMDBServers2.SelectedItem != null &&
                            !string.IsNullOrEmpty(cboCOMDBServers2.SelectedItem.ToString()))
                        {
                            if (PreviousCOMDBServer1.ToUpper() != cboCOMDBServers2.SelectedItem.ToString().ToUpper() 
                            || PreviousCOMDBServer1 == null || isForceRefresh)
                            {
                                PreviousCOMDBServer1 = cboCOMDBServers2.SelectedItem.ToString();
                                cboCOMDBDatabases1.DataSource = null;
                                _UID = txtUpdateComUser.Text;
                                _PWD = txtUpdateComPwd.Text;
                                cboCOMDBDatabases1.Enabled = false;
                                COMDBServer = PreviousCOMDBServer1;
                                DatabaseComboSelection((int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_UPDATECONFIG,
                                    (int) CA_DB_TYPES.COMDB);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Chooses the server field for the database type and starts the load; an unknown type does
        /// nothing.
        /// </summary>
        private void DatabaseComboSelection(int combotype, int dbtype)
        {
            switch (dbtype)
            {
                case (int)CA_DB_TYPES.CONFIG_DB:
                    TaskLoadDatabases(ConfigServer, combotype, dbtype);
                    break;
                case (int)CA_DB_TYPES.EVENTS_DB:
                    TaskLoadDatabases(EventsServer, combotype, dbtype);
                    break;
                case (int)CA_DB_TYPES.COMDB:
                    TaskLoadDatabases(COMDBServer, combotype, dbtype);
                    break;
            }
        }

        /// <summary>
        /// Switching to Windows auth clears and disables the user and password boxes, unchecks the
        /// SQL radio and flags the change, so the next click reloads even for the same server.
        /// </summary>
        private void rdoConfigWinAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoConfigWinAuth.Checked)
            {
                txtUID.Text = "";
                txtPWD.Text = "";
                txtUID.Enabled = false;
                txtPWD.Enabled = false;
                lblUID.Enabled = false;
                lblPWD.Enabled = false;
                rdoConfigSQL.Checked = false;
                configAuthTypeChanged = true;
            }
        }

        /// <summary>
        /// In SQL mode only the password box becomes editable; the user box stays disabled.
        /// SetDefaultSqlUserPwd is then given the radio, both boxes and the config type.
        /// </summary>
        private void rdoConfigSQL_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoConfigSQL.Checked)
            {
                txtUID.Enabled = false;
                txtPWD.Enabled = true;
                rdoConfigWinAuth.Checked = false;
                configAuthTypeChanged = true;
                SetDefaultSqlUserPwd(rdoConfigSQL, txtUID, txtPWD, (int)CA_DB_TYPES.CONFIG_DB);
            }
        }

        /// <summary>
        /// Turns the whole set of database groups, the toolbar and the save button on or off
        /// together. The status label is shown and enabled exactly when editing is off.
        /// </summary>
        private void SetDatabaseComboEdit(bool bedit)
        {
            toolstripmain.Enabled = bedit;
            btnconnSaveSettings.Enabled = bedit;
            lblStatus.Visible = !bedit;
            lblStatus.Enabled = !bedit;
            lblconfigdb.Enabled = bedit;
            cboConfigDatabases.Enabled = bedit;
            cboEventsDatabases.Enabled = bedit;
            cboCOMDBDatabases.Enabled = bedit;

            ugrpConfigSettings.Enabled = bedit;
            ugrpConfigCreate.Enabled = bedit;
            ugrpbxConfigUpdate.Enabled = bedit;

            ugrpbxEventSettings.Enabled = bedit;
            ugrpbxCOMDBSettings.Enabled = bedit;


            ugrpbxEventsCreate.Enabled = bedit;
            ugrpbxEventsUpdate.Enabled = bedit;
            ugrpbxCOMDBCreate.Enabled = bedit;
            ugrpbxCOMDBUpdate.Enabled = bedit;

            ugrpbxMBL.Enabled = bedit;
            ugrpbxMsgSettings.Enabled = bedit;

            ugrpbxAttachDB.Enabled = bedit;
            ugrpbxDetachDB.Enabled = bedit;
            ugrpbxAddLink.Enabled = bedit;
            ugrpbxDropLink.Enabled = bedit;
            ugrpbxBackupDatabase.Enabled = bedit;
            ugrpbxRestoreDatabase.Enabled = bedit;
            ugrpbxDatabaseList.Enabled = bedit;
        }

        /// <summary>
        /// With SQL auth, a blank user or password, after trimming, stops the listing with a
        /// prompt; otherwise the main config list loads through case 0.
        /// </summary>
        private void cboConfigDatabases_Click(object sender, EventArgs e)
        {
            if (rdoConfigSQL.Checked)
            {
                if (String.IsNullOrEmpty(txtUID.Text.Trim()) || String.IsNullOrEmpty(txtPWD.Text.Trim()))
                {
                    MessageBox.Show("Enter valid Sql server authentication user name/password", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            ConfigDatabaseCombo = (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG;
            ConfigDatabaseClick(0);
        }
          

        /// <summary>
        /// Returns true when saving may go ahead. An empty password is rejected only for SQL auth.
        /// An unchanged password passes without a connection test. A changed one needs confirmation
        /// under SQL auth, and answering No restores the original text. It is then tested against
        /// the server, which also happens under Windows auth when the text differs.
        /// </summary>
        private bool VerifySqlPassword(string orgPasswrd, string dbserver, string uid, ref TextBox txtPwd, bool isWin)
        {

            if (String.IsNullOrEmpty(txtPwd.Text) && !isWin)
            {
                MessageBox.Show("Password can't be empty, can't save changes !", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (orgPasswrd != txtPwd.Text)
            {
                if (!isWin)
                {
                    if (MessageBox.Show("Are you sure you wish to change the database password  ?", MESSAGE_TITLE,
                               MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        txtPwd.Text = orgPasswrd;
                        return false;
                    }
                }

                if (!dbhelper.TestConnection(dbserver, uid, txtPwd.Text, isWin))
                {
                    MessageBox.Show("Invalid credential, can't save changes !", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// Saves the selected server and database as the live configuration, but only when
        /// CheckArchiveDBSettings accepts the pair and the password check passes. A missing
        /// business server host gets a default host and port. The server, database, auth mode, user
        /// and password are written, then the settings file is saved. When the pair is rejected,
        /// the combos go back to the stored live values; IndexOf gives -1 for a missing name, which
        /// clears that selection.
        /// </summary>
        private void btnConfigSaveSettings_Click(object sender, EventArgs e)
        {
            if (settingsfile == null)
                return;
            if (settingsfile != null && CheckArchiveDBSettings())
            {
                if (cboConfigServers.SelectedItem != null &&
                    cboConfigDatabases.SelectedItem != null)
                {
                    if (!VerifySqlPassword(settingsfile.DatabasePassword, cboConfigServers.SelectedItem.ToString(), txtUID.Text, ref txtPWD, rdoConfigWinAuth.Checked))
                        return;

                    if (string.IsNullOrEmpty(settingsfile.BusinessServerHost))
                    {
                        settingsfile.BusinessServerHost = "127.0.0.1";
                        settingsfile.BusinessServerPort = 9001;
                    }
                    settingsfile.LiveConfigurationServer = cboConfigServers.SelectedItem.ToString();
                    settingsfile.LiveConfigurationDatabase = cboConfigDatabases.SelectedItem.ToString();
                    settingsfile.UseIntegratedSQLSecurity = rdoConfigWinAuth.Checked;
                    settingsfile.DatabaseUserName = txtUID.Text;
                    settingsfile.DatabasePassword = txtPWD.Text;
                    settingsfile.SaveEsfFile();
                    MessageBox.Show("Live Configuration Database Settings Saved!", MESSAGE_TITLE, MessageBoxButtons.OK,
                                   MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    MessageBox.Show("Select Configuration Server/Database.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                MessageBox.Show("Your settings cannot be saved. Archive Database cannot be used a Live Database. Please create a new database and restore Archive Data.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                cboConfigServers.SelectedIndex = cboConfigServers.Items.IndexOf(settingsfile.LiveConfigurationServer);
                cboConfigDatabases.SelectedIndex = cboConfigDatabases.Items.IndexOf(settingsfile.LiveConfigurationDatabase);
            }

        }

        /// <summary>
        /// Reads the DatabaseList rows with DatabaseType=0 from the currently saved live
        /// configuration database, not from the one being chosen. It returns false when any row's
        /// server and database names exactly match the selected pair, using a case-sensitive
        /// compare. With no match, no selected database, or a query error (which is shown), it
        /// returns true.
        /// </summary>
        private bool CheckArchiveDBSettings()
        {
            try
            {
                DataTable dbResult = new DatabaseHelper().ExecuteData(
                                                    "SELECT ServerName,DatabaseName FROM DatabaseList Where DatabaseType=0",
                                                     settingsfile.LiveConfigurationServer,
                                                     settingsfile.LiveConfigurationDatabase,
                                                     settingsfile.DatabaseUserName,
                                                     settingsfile.DatabasePassword);
                foreach (DataRow row in dbResult.Rows)
                {
                    if (cboConfigDatabases.SelectedItem != null &&
                        row["ServerName"].ToString() == cboConfigServers.SelectedItem.ToString() &&
                        row["DatabaseName"].ToString() == cboConfigDatabases.SelectedItem.ToString())
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        /// <summary>
        /// Windows mode disables the credential boxes without clearing them. SQL mode fills both
        /// boxes and the SQL password user field from the settings. Setting Checked raises the
        /// radio's CheckedChanged handler when the value changes, so in SQL mode
        /// SetDefaultSqlUserPwd runs first and the stored values then overwrite the boxes.
        /// </summary>
        private void SetConfigurationCredentialMode(bool UseIntegratedSQLSecurity)
        {
            if (UseIntegratedSQLSecurity == true)
            {
                rdoConfigWinAuth.Checked = true;
                rdoConfigSQL.Checked = false;
                txtUID.Enabled = false;
                txtPWD.Enabled = false;
            }
            else
            {
                rdoConfigSQL.Checked = true;
                rdoConfigWinAuth.Checked = false;
                txtUID.Text = settingsfile.DatabaseUserName;
                txtPWD.Text = settingsfile.DatabasePassword;
                txtSQLPasswordConfigUID.Text = settingsfile.DatabaseUserName;
            }
        }

        /// <summary>
        /// Adds a non-empty server that is not yet listed, then selects it. An empty name is never
        /// added, so IndexOf usually gives -1 and the selection is cleared.
        /// </summary>
        private void SetConfigurationServer(string server)
        {
            if (!cboConfigServers.Items.Contains(server) && server.Length > 0)
            {
                cboConfigServers.Items.Add(server);
            }
            cboConfigServers.SelectedIndex = cboConfigServers.Items.IndexOf(server);
        }

        /// <summary>
        /// Restores the main config, events and COM sections from the settings file; each section
        /// with a stored server is handled in turn. Each selects the server, applies the auth mode
        /// and, if the stored database is not listed yet but a test connection succeeds, adds and
        /// selects it. When performLoad is set, it then starts a full database list load for that
        /// section. The events and COM tests use the shared DatabaseUserName and DatabasePassword
        /// with their own integrated-security flags.
        /// </summary>
        private void LoadConfigurationFromSettingsFile()
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("LoadConfigurationFromSettingsFile() started.");													 
            }
            DatabaseHelper dbhelp = new DatabaseHelper();
            string machine = System.Environment.MachineName;

            if (settingsfile != null)
            {
                if (settingsfile.LiveConfigurationServer.Length > 0)
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("LoadConfigurationFromSettingsFile(): inside if (settingsfile.LiveConfigurationServer.Length > 0)");																										  
                    }
                    SetConfigurationServer(settingsfile.LiveConfigurationServer);

                    rdoConfigWinAuth.Checked = settingsfile.UseIntegratedSQLSecurity;
                    SetConfigurationCredentialMode(settingsfile.UseIntegratedSQLSecurity);

                    // The stored database is shown only if a test connection to it succeeds, so an
                    // unreachable name never appears.
                    if (!cboConfigDatabases.Items.Contains(settingsfile.LiveConfigurationDatabase) &&
                        settingsfile.LiveConfigurationDatabase.Length > 0 &&
                        dbhelp.TestConnection(settingsfile.LiveConfigurationServer,
                                        settingsfile.LiveConfigurationDatabase,
                                        settingsfile.DatabaseUserName,
                                        settingsfile.DatabasePassword,
                                        settingsfile.UseIntegratedSQLSecurity))
                    {

                        // A data-bound ComboBox rejects Items.Add, so when a list is bound, the
                        // name is appended and a new list is bound in its place. The new instance
                        // makes the combo rebind.
                        List<string> items = cboConfigDatabases.DataSource as List<string>;
                        if (items != null)
                        {
                            items.Add(settingsfile.LiveConfigurationDatabase);
                            cboConfigDatabases.DataSource = items.ToList();
                        }
                        else
                        {
                            cboConfigDatabases.Items.Add(settingsfile.LiveConfigurationDatabase);
                        }

                        cboConfigDatabases.SelectedIndex = cboConfigDatabases.Items.IndexOf(settingsfile.LiveConfigurationDatabase);
                    }

                    // Without performLoad, only the stored database is present until the user
                    // opens the combo.
                    if (performLoad)
                    {
                        ConfigDatabaseCombo = (int)DBHelper.DB_COMBO_TYPE.DATABASE_COMBO_CONFIG;
                        ConfigDatabaseClick(0);
                    }

                }

                if (settingsfile.LiveEventsServer.Length > 0)
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("LoadConfigurationFromSettingsFile(): inside if (settingsfile.LiveEventsServer.Length > 0)");																										  
                    }
                    SetEventsServer(settingsfile.LiveEventsServer);

                    rdoEventsWinAuth.Checked = settingsfile.UseIntegratedSQLSecurityForEvents;
                    SetEventsCredentialMode(settingsfile.UseIntegratedSQLSecurityForEvents);
                    if (!cboEventsDatabases.Items.Contains(settingsfile.LiveEventsDatabase) &&
                        settingsfile.LiveEventsDatabase.Length > 0 &&
                        dbhelp.TestConnection(settingsfile.LiveEventsServer,
                                        settingsfile.LiveEventsDatabase,
                                        settingsfile.DatabaseUserName,
                                        settingsfile.DatabasePassword,
                                        settingsfile.UseIntegratedSQLSecurityForEvents))
                    {

                        List<string> items = cboEventsDatabases.DataSource as List<string>;
                        if (items != null)
                        {
                            items.Add(settingsfile.LiveEventsDatabase);
                            cboEventsDatabases.DataSource = items.ToList();
                        }
                        else
                        {
                            cboEventsDatabases.Items.Add(settingsfile.LiveEventsDatabase);
                        }

                        cboEventsDatabases.SelectedIndex = cboEventsDatabases.Items.IndexOf(settingsfile.LiveEventsDatabase);
                    }

                    if (performLoad)
                    {
                        ConfigDatabaseClick(2);
                    }
                }

                if (settingsfile.LiveCOMDBServer.Length > 0)
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("LoadConfigurationFromSettingsFile(): inside if (settingsfile.LiveCOMDBServer.Length > 0)");																										  
                    }
                    SetCOMServer(settingsfile.LiveCOMDBServer);
                    rdoCOMDBWinAuth.Checked = settingsfile.UseIntegratedSQLSecurityForCom;
                    SetCOMCredentialMode(settingsfile.UseIntegratedSQLSecurityForCom);
                    if (!cboCOMDBDatabases.Items.Contains(settingsfile.LiveCOMDBDatabase) &&
                        settingsfile.LiveCOMDBDatabase.Length > 0 &&
                        dbhelp.TestConnection(settingsfile.LiveCOMDBServer,
                                        settingsfile.LiveCOMDBDatabase,
                                        settingsfile.DatabaseUserName,
                                        settingsfile.DatabasePassword,
                                        settingsfile.UseIntegratedSQLSecurityForCom))
                    {

                        List<string> items = cboCOMDBDatabases.DataSource as List<string>;
                        if (items != null)
                        {
                            items.Add(settingsfile.LiveCOMDBDatabase);
                            cboCOMDBDatabases.DataSource = items.ToList();
                        }
                        else
                        {
                            cboCOMDBDatabases.Items.Add(settingsfile.LiveCOMDBDatabase);
                        }

                        cboCOMDBDatabases.SelectedIndex = cboCOMDBDatabases.Items.IndexOf(settingsfile.LiveCOMDBDatabase);
                    }
                    if (performLoad)
                    {
                        ConfigDatabaseClick(4);
                    }
                }
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("LoadConfigurationFromSettingsFile() completed.");																										   
            }
        }
        /// <summary>
        /// The archive name box is editable only while archive creation is checked.
        /// </summary>
        private void chkArchiveConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (chkArchiveConfig.Checked)
            {
                txtArchiveConfigDBName.Enabled = true;
            }
            else
            {
                txtArchiveConfigDBName.Enabled = false;
            }
        }

        /// <summary>
        /// Checking live also checks archive, whose handler then enables the archive name box.
        /// Unchecking live leaves archive as it is.
        /// </summary>
        private void chkLiveConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLiveConfig.Checked)
            {
                txtLiveConfigDBName.Enabled = true;
                chkArchiveConfig.Checked = true;
            }
            else
            {
                txtLiveConfigDBName.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the create form with generated live and archive names and a database path worked
        /// out from the stored live configuration server. The name boxes follow their checkboxes.
        /// Any error is shown and leaves the boxes as far as they got.
        /// </summary>
        private void SetUpCreateConfigDB(bool bedit)
        {
            try
            {

                txtLiveConfigDBName.Text = dbhelper.GenerateLiveConfigDatabaseName();
                txtArchiveConfigDBName.Text = dbhelper.GenerateArchiveConfigDatabaseName();
                txtConfigDBPath.Text = dbhelper.GenerateDatabasePath(settingsfile.LiveConfigurationServer,
                                                                     settingsfile.LiveConfigurationDatabase,
                                                                     settingsfile.DatabaseUserName,
                                                                     settingsfile.DatabasePassword);
                txtLiveConfigDBName.Enabled = chkLiveConfig.Checked;
                txtArchiveConfigDBName.Enabled = chkArchiveConfig.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forces a collection and waits for finalizers, so handles held by unreferenced objects
        /// are released before the delete. The file is opened, or created if absent, with
        /// FileShare.Delete so File.Delete can proceed while this handle is open; Windows removes
        /// the file once the last handle closes.
        /// </summary>
        private void DeleteExistingFile(string FilePath)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            FileStream fc = File.Open(FilePath,
                                                     FileMode.OpenOrCreate,
                                                     FileAccess.Write,
                                                     FileShare.Delete);
            File.Delete(FilePath);
            fc.Close();
            fc.Dispose();
        }

        /// <summary>
        /// Probes writability by creating test.txt inside path and checking it exists. It returns
        /// true only then, after deleting the probe. Any exception, such as access denied, gives
        /// false. The name is joined with a backslash, so a path ending in one yields a doubled
        /// separator. An existing test.txt there is deleted first.
        /// </summary>
        private bool HasWritePermission(string path)
        {
            string testFile = path + @"\test.txt";
            try
            {
                if (File.Exists(testFile))
                {
                    DeleteExistingFile(testFile);

                }

                using (var fc = File.Create(testFile))
                {

                }
                if (File.Exists(testFile))
                {
                    DeleteExistingFile(testFile);
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch
            {
                return false;
            }
        }
    }
}
