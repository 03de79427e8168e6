/*
 * Lets the user change the SQL login passwords for the configuration, events and com database
 * servers, start and stop the services named in a fixed start sequence, view backup file
 * information, fill SQL login boxes from the loaded settings file, and build the general settings
 * tree. A password change goes button handler, then ChangeSQLPassword, then
 * ActualChangeSQLPassword, and can copy the new password into settingsfile and its text boxes
 * before saving the file. Starting and stopping pass an argument array to a BackgroundWorker, and
 * its completion handler writes the result back into the grid. The fields RowNumStart,
 * isStopService, controllerService and bwController are shared by the grid handlers and the worker
 * handlers, so their values at completion depend on which handler set them last. Most steps that
 * touch settingsfile need it to be loaded first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.KnownObjects;
using System.ServiceProcess;
using System.Threading;
using System.Security.Permissions;
using Infragistics.Win.UltraWinTree;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.IO;
using System.Configuration;
using System.Data;

namespace caDBUtils30 {
    public partial class MainForm : System.Windows.Forms.Form {
        /// <summary>
        /// Checks that a configuration server is chosen before going further, because
        /// ChangeSQLPassword reads the server from the combo's text. Type code 0 means
        /// configuration, 1 means events and 2 means com everywhere in this password flow.
        /// </summary>
        private void btnChangePasswordConfig_Click(object sender, EventArgs e) {
            if (this.cboSQLPasswordConfigServer.SelectedItem == null) {
                MessageBox.Show("Select configuration server.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Code 0 selects the configuration boxes in ChangeSQLPassword and the configuration
            // update order in ActualChangeSQLPassword.
            ChangeSQLPassword(0);
        }

        private void btnChangePasswordEvents_Click(object sender, EventArgs e) {
            if (this.cboSQLPasswordEventsServer.SelectedItem == null) {
                MessageBox.Show("Select events server.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Code 1 selects the events boxes and the events update order.
            ChangeSQLPassword(1);
        }

        private void btnChangePasswordCom_Click(object sender, EventArgs e) {
            if (this.cboSQLPasswordComServer.SelectedItem == null) {
                MessageBox.Show("Select com server.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Code 2 selects the com boxes and the com update order.
            ChangeSQLPassword(2);
        }

        /// <summary>
        /// Each branch checks its boxes in a fixed order: old password not empty, new password not
        /// empty, and a test login with the old password. Only when all three pass does it call
        /// ActualChangeSQLPassword, and each failed check shows its own message. An empty user ID
        /// is not rejected here and goes to TestConnection unchanged. A type outside 0 to 2 matches
        /// no case and does nothing.
        /// </summary>
        private void ChangeSQLPassword(int type) {
            try {
                switch (type) {
                    case 0:
                        if (!string.IsNullOrEmpty(this.txtSQLPasswordConfigPWD_OLD.Text)) {
                            if (!string.IsNullOrEmpty(this.txtSQLPasswordConfigPWD_NEW.Text)) {
                                // The test login with the old password proves the credentials work
                                // before any change is tried. On failure,
                                // dbhelper.ExceptionMessage supplies the text shown below.
                                if (dbhelper.TestConnection(this.cboSQLPasswordConfigServer.Text, this.txtSQLPasswordConfigUID.Text, this.txtSQLPasswordConfigPWD_OLD.Text)) {
                                    ActualChangeSQLPassword(this.cboSQLPasswordConfigServer.Text, this.txtSQLPasswordConfigUID.Text, this.txtSQLPasswordConfigPWD_OLD.Text, this.txtSQLPasswordConfigPWD_NEW.Text, 0);
                                }
                                else {
                                    MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else {
                                MessageBox.Show("New Password cannot be blank", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else {
                            MessageBox.Show("Please enter Old Password.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 1:
                        if (!string.IsNullOrEmpty(this.txtSQLPasswordEventsPWD_OLD.Text)) {
                            if (!string.IsNullOrEmpty(this.txtSQLPasswordEventsPWD_NEW.Text)) {
                                if (dbhelper.TestConnection(this.cboSQLPasswordEventsServer.Text, this.txtSQLPasswordEventsUID.Text, this.txtSQLPasswordEventsPWD_OLD.Text)) {
                                    ActualChangeSQLPassword(this.cboSQLPasswordEventsServer.Text, this.txtSQLPasswordEventsUID.Text, this.txtSQLPasswordEventsPWD_OLD.Text, this.txtSQLPasswordEventsPWD_NEW.Text, 1);
                                }
                                else {
                                    MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else {
                                MessageBox.Show("New Password cannot be blank", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else {
                            MessageBox.Show("Please enter Old Password.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 2:
                        if (!string.IsNullOrEmpty(this.txtSQLPasswordComPWD_OLD.Text)) {
                            if (!string.IsNullOrEmpty(this.txtSQLPasswordComPWD_NEW.Text)) {
                                if (dbhelper.TestConnection(this.cboSQLPasswordComServer.Text, this.txtSQLPasswordComUID.Text, this.txtSQLPasswordComPWD_OLD.Text)) {
                                    ActualChangeSQLPassword(this.cboSQLPasswordComServer.Text, this.txtSQLPasswordComUID.Text, this.txtSQLPasswordComPWD_OLD.Text, this.txtSQLPasswordComPWD_NEW.Text, 2);
                                }
                                else {
                                    MessageBox.Show(dbhelper.ExceptionMessage, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else {
                                MessageBox.Show("New Password can not be blank", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else {
                            MessageBox.Show("Please enter Old Password.", MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                }
            }
            catch (Exception ex) {
                // Shows the inner exception when there is one, so the underlying database error is
                // shown instead of a wrapper. ToString includes the stack trace.
                MessageBox.Show((ex.InnerException ?? ex).ToString(), MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A chained assignment puts the same password into the three configuration password boxes
        /// on the form, so later connect, create and update actions use the new value.
        /// </summary>
        private void UpdateAllConfPassword(string newPassword) {
            this.txtPWD.Text = this.txtCreateConfigPwd.Text = this.txtUpdateConfigPwd.Text = newPassword;
        }

        private void UpdateAllEventsPassword(string newPassword) {
            this.txtEventsPWD.Text = this.txtCreateEventsPwd.Text = this.txtUpdateEventsPwd.Text = newPassword;
        }

        private void UpdateAllCOMPassword(string newPassword) {
            this.txtCOMDBPWD.Text = this.txtCreateComPwd.Text = this.txtUpdateComPwd.Text = newPassword;
        }

        /// <summary>
        /// Changes the login through the master database, so the change does not depend on any
        /// application database existing. After a success it can also store the new password. When
        /// the config, events and com server names match without regard to case, one change updates
        /// every matching entry. Example: config "SQL01", events "sql01" and com "SQL02", with type
        /// 0, updates the config and events passwords but not com.
        /// </summary>
        private void ActualChangeSQLPassword(string server, string userID, string oldPassword, string newPassword, int type) {
            if (dbhelper.UpdateLoginPassword(server, "master", userID, oldPassword, newPassword)) {
                MessageBox.Show("Password changed for user 'solvetra' successfully.", "Change SQL Password", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Nothing is stored unless a settings file is loaded and the user answers Yes.
                // With No, the login is still changed on the server and the stored passwords stay
                // as they were.
                if (this.settingsfile != null && MessageBox.Show("Since you changed the password for 'solvetra' user to Sql server, you may have to change the password for VelriRex too. Do you want to change now ?", "Change SQL Password", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
                    switch (type) {
                        case 0:
                            UpdateLiveConfigPassword(newPassword);
                            // String.Compare with ignoreCase true returns 0 when the two server
                            // names are equal apart from case.
                            if (String.Compare(this.settingsfile.LiveConfigurationServer, this.settingsfile.LiveEventsServer, true) == 0) {
                                UpdateLiveEventPassword(newPassword);
                            }
                            if (String.Compare(this.settingsfile.LiveConfigurationServer, this.settingsfile.LiveCOMDBServer, true) == 0) {
                                UpdateLiveComPassword(newPassword);
                            }
                            break;
                        case 1:
                            UpdateLiveEventPassword(newPassword);
                            // The events branch checks config against events, then events against
                            // com, so both other entries are compared with the events server.
                            if (String.Compare(this.settingsfile.LiveConfigurationServer, this.settingsfile.LiveEventsServer, true) == 0) {
                                UpdateLiveConfigPassword(newPassword);
                            }
                            if (String.Compare(this.settingsfile.LiveEventsServer, this.settingsfile.LiveCOMDBServer, true) == 0) {
                                UpdateLiveComPassword(newPassword);
                            }

                            break;
                        case 2:
                            UpdateLiveComPassword(newPassword);
                            // The com branch checks config against com, then events against com,
                            // so both other entries are compared with the com server.
                            if (String.Compare(this.settingsfile.LiveConfigurationServer, this.settingsfile.LiveCOMDBServer, true) == 0) {
                                UpdateLiveConfigPassword(newPassword);
                            }
                            if (String.Compare(this.settingsfile.LiveEventsServer, this.settingsfile.LiveCOMDBServer, true) == 0) {
                                UpdateLiveEventPassword(newPassword);
                            }
                            break;
                    }
                    // The file is saved once, after every matching entry has been updated, so one
                    // change of password writes the file a single time.
                    this.settingsfile.SaveEsfFile();
                }
            }
            else {
                // This message appears only when UpdateLoginPassword returns false. An exception
                // from it goes instead to the catch block in ChangeSQLPassword.
                MessageBox.Show("Password change for user 'solvetra' failed. Please check the SQL server.", "Change SQL Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Needs settingsfile to be non-null. ActualChangeSQLPassword calls it only inside its
        /// settingsfile null check.
        /// </summary>
        private void UpdateLiveConfigPassword(string newPassword) {
            this.settingsfile.DatabasePassword = newPassword;
            UpdateAllConfPassword(newPassword);
        }

        private void UpdateLiveEventPassword(string newPassword) {
            this.settingsfile.EventDatabasePassword = newPassword;
            UpdateAllEventsPassword(newPassword);
        }

        private void UpdateLiveComPassword(string newPassword) {
            settingsfile.ComDatabasePassword = newPassword;
            UpdateAllCOMPassword(newPassword);
        }

        /// <summary>
        /// Stores the choice through cmnSetting.WriteToRegistry as 1 for save and 0 for do not
        /// save, on every change of the box.
        /// </summary>
        private void chkSavePassword_CheckedChanged(object sender, EventArgs e) {
            if (chkSavePassword.Checked) {
                cmnSetting.WriteToRegistry(1); //Save Password.
            }
            else {
                cmnSetting.WriteToRegistry(0); //Don't Save Password.
            }
        }

        /// <summary>
        /// Builds a new two-column table on each call, so the table passed in is not filled. The
        /// table holds one row for each installed service whose display name is in the start
        /// sequence list. Services in the list that are not installed get no row, and the order of
        /// rows follows GetServices, not the list. The three buttons are enabled only when the grid
        /// has rows.
        /// </summary>
        public void SetupGrid(DataGridView grdView, DataTable dt) {
            starterSequence = new CAServiceStartSequenceComparer();
            var sequence = starterSequence.startSequence;
            dt = new DataTable();
            dt.Columns.Add(new DataColumn("SERVICES", typeof(string)));
            dt.Columns.Add(new DataColumn("STATUS", typeof(string)));
            foreach (ServiceController cs in ServiceController.GetServices()) {
                // The match is on the display name, so the list must hold display names, not short
                // service names.
                if (sequence.Contains(cs.DisplayName)) {
                    DataRow dr = dt.NewRow();
                    dr["SERVICES"] = cs.DisplayName;
                    dr["STATUS"] = cs.Status;
                    dt.Rows.Add(dr);
                }
            }
            grdView.DataSource = dt;
            grdView.AllowUserToOrderColumns = false;
            // isLoading true makes ResetCellStyle style every row, not just the selected ones.
            ResetCellStyle(grdView, true);
            grdServices.Enabled = grdServices.Rows.Count > 0;
            btnStart.Enabled = grdServices.Rows.Count > 0;
            btnStop.Enabled = grdServices.Rows.Count > 0;
        }

        /// <summary>
        /// Reads each service's live status by creating a ServiceController from the display name
        /// in column 0, which the constructor accepts. A stopped service gets the regular font and
        /// any other status gets bold italic. Example: StartPending or Paused both count as running
        /// here.
        /// </summary>
        private void ResetCellStyle(DataGridView gv, bool isLoading) {
            DataGridViewCellStyle cellstyle_running = new DataGridViewCellStyle();
            cellstyle_running.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            DataGridViewCellStyle cellstyle_stoped = new DataGridViewCellStyle();
            cellstyle_stoped.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            // After a start or stop, only the selected rows are restyled. While loading, or when
            // nothing is selected, every row is restyled.
            if (gv.SelectedRows.Count > 0 && !isLoading) {
                for (int i = 0; i < gv.SelectedRows.Count; i++) {
                    ServiceController controllerService = new ServiceController(gv.SelectedRows[i].Cells[0].Value.ToString());
                    // Compares against the enum's name as text, so only the exact Stopped status
                    // gets the regular font.
                    if (controllerService.Status.ToString() == "Stopped") {
                        gv.SelectedRows[i].DefaultCellStyle = cellstyle_stoped;
                    }
                    else {
                        gv.SelectedRows[i].DefaultCellStyle = cellstyle_running;
                    }
                }
            }
            else {
                for (int i = 0; i < gv.Rows.Count; i++) {
                    ServiceController controllerService = new ServiceController(gv.Rows[i].Cells[0].Value.ToString());
                    if (controllerService.Status.ToString() == "Stopped") {
                        gv.Rows[i].DefaultCellStyle = cellstyle_stoped;
                    }
                    else {
                        gv.Rows[i].DefaultCellStyle = cellstyle_running;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole grid, so statuses and fonts show the services as they are now.
        /// </summary>
        private void btnRefreshServices_Click(object sender, EventArgs e) {
            SetupGrid(grdServices, _tblServices);
        }

        /// <summary>
        /// Switches the one selected service: a running service is stopped and any other status is
        /// started. The work runs on a new BackgroundWorker with the array {controller, row 0, stop
        /// flag}. Row 0 is right here because exactly one row is selected.
        /// </summary>
        private void grdServices_DoubleClick(object sender, EventArgs e) {
            try {
                // The check needs exactly one selected row, so a double click with several rows
                // selected does nothing.
                if (grdServices.SelectedRows.Count > 0 && grdServices.SelectedRows.Count == 1) {
                    RowNumStart = 0;
                    controllerService = new ServiceController(grdServices.SelectedRows[0].Cells[0].Value.ToString());
                    if (controllerService.Status.ToString() == "Running") {
                        isStopService = true;
                        bwController = new System.ComponentModel.BackgroundWorker();
                        bwController.DoWork += bwController_DoWork;
                        bwController.RunWorkerCompleted += bwController_RunWorkerCompleted;
                        if (!bwController.IsBusy) {
                            // DoWork reads elements 0 and 2 of this array and RunWorkerCompleted
                            // reads element 1, so the order of the elements must stay the same.
                            bwController.RunWorkerAsync(new object[] { controllerService, RowNumStart, isStopService });
                        }
                    }
                    else {
                        isStopService = false;
                        bwController = new System.ComponentModel.BackgroundWorker();
                        bwController.DoWork += bwController_DoWork;
                        bwController.RunWorkerCompleted += bwController_RunWorkerCompleted;
                        if (!bwController.IsBusy) {
                            bwController.RunWorkerAsync(new object[] { controllerService, RowNumStart, isStopService });
                        }
                    }
                    // Runs right after the worker starts, so the font shows the status at that
                    // moment. The completion handler rebuilds the grid later.
                    ResetCellStyle(grdServices, false);
                }
            }
            catch {
                MessageBox.Show("Error on start/stop service(s)!");
            }
        }

        /// <summary>
        /// Each worker is given its own service, row and action, so this loop may move on while it
        /// runs. Services that are already running are skipped.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e) {
            RowNumStart = 0;
            isStopService = false;
            try {
                for (int i = 0; i < grdServices.SelectedRows.Count; i++) {
                    RowNumStart = i;
                    controllerService = new ServiceController(grdServices.SelectedRows[i].Cells[0].Value.ToString());
                    // Any status other than Running, including Stopped, Paused or pending states,
                    // gets a Start request.
                    if (controllerService.Status.ToString() != "Running") {
                        bwController = new System.ComponentModel.BackgroundWorker();
                        bwController.DoWork += bwController_DoWork;
                        bwController.RunWorkerCompleted += bwController_RunWorkerCompleted;
                        if (!bwController.IsBusy) {
                            // The array captures this loop's controller and row index now. The
                            // later completion handler therefore gets this service's row even
                            // though the shared fields change on the next pass.
                            bwController.RunWorkerAsync(new object[] { controllerService, RowNumStart, isStopService });
                        }
                    }
                }
                ResetCellStyle(grdServices, false);
            }
            catch {
                MessageBox.Show("Error on start service(s)!");
            }
        }

        /// <summary>
        /// Stops the selected services one after another on the UI thread and does not use a
        /// worker. Each stop waits up to one minute, as TimeSpan(0, 1, 0), for the Stopped status,
        /// so three slow services can block the form for up to three minutes. A timeout or failure
        /// jumps to the catch block, and the services left in the loop are not handled.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e) {
            RowNumStart = 0;
            try {
                for (int i = 0; i < grdServices.SelectedRows.Count; i++) {
                    RowNumStart = i;
                    isStopService = true;
                    controllerService = new ServiceController(grdServices.SelectedRows[i].Cells[0].Value.ToString());
                    // A service that is already Stopped is skipped. Any other status gets a Stop
                    // request.
                    if (controllerService.Status.ToString() != "Stopped") {
                        bwController = new System.ComponentModel.BackgroundWorker();
                        controllerService.Stop();
                        // ServiceController.WaitForStatus throws a timeout exception if Stopped is
                        // not reached within the minute, which ends the loop.
                        WaitForStatus(controllerService, System.ServiceProcess.ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
                        // Writes the status after the wait straight into the STATUS cell of the
                        // same selected row.
                        grdServices.SelectedRows[i].Cells[1].Value = controllerService.Status;
                    }
                }
                ResetCellStyle(grdServices, false);
            }
            catch {
                MessageBox.Show("Error on start service(s)!");
            }
        }

        /// <summary>
        /// Runs on the worker thread. It sends the start or stop request, rebuilds the grid on the
        /// UI thread, then waits up to one minute for the target status. An exception from any step
        /// is rethrown, and BackgroundWorker then hands it to RunWorkerCompleted as e.Error.
        /// </summary>
        private void bwController_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            object[] args = (object[])e.Argument;
            ServiceController service = (ServiceController)args[0];
            bool stopService = (bool)args[2];
            // The result is set before any work, so the completion handler gets the controller and
            // row index back whenever no exception occurs.
            e.Result = args;
            try {
                if (stopService) {
                    service.Stop();
                }
                else {
                    service.Start();
                }
                // On the worker thread InvokeRequired is true, so SetupGrid is run on the UI
                // thread through the UpdateGridView delegate. The call blocks until that run
                // finishes.
                if (this.InvokeRequired) {
                    Invoke(new UpdateGridView(SetupGrid), new object[] { grdServices, _tblServices });
                }
                else {
                    SetupGrid(grdServices, _tblServices);
                }

                // The wait comes after the first grid rebuild, so that rebuild can still show a
                // pending status. The completion handler rebuilds again after the wait.
                if (stopService) {
                    WaitForStatus(service, System.ServiceProcess.ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
                }
                else {
                    WaitForStatus(service, System.ServiceProcess.ServiceControllerStatus.Running, new TimeSpan(0, 1, 0));
                }

            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Shows the error message when the work threw. Otherwise it takes the row index from the
        /// result array and writes the service's status into that selected row, but only if the
        /// index is still within the current selection. The grid is rebuilt in both cases.
        /// </summary>
        private void bwController_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                MessageBox.Show(e.Error.Message, MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else {
                object[] args = (object[])e.Result;
                ServiceController service = (ServiceController)args[0];
                // Sets the shared RowNumStart field that UpdateProcessStatus uses as its row
                // index, so this assignment must come before that call.
                RowNumStart = (int)args[1];
                // The selection can change while the worker runs. Example: a worker for row 2
                // finishes when only one row is selected, so 2 < 1 is false and no cell is
                // written.
                if (RowNumStart < grdServices.SelectedRows.Count) {
                    if (this.InvokeRequired) {
                        Invoke(new UpdateStatus(UpdateProcessStatus), new object[] { service.Status.ToString() });
                    }
                    else {
                        UpdateProcessStatus(service.Status.ToString());
                    }
                }
            }
            // Runs after both the error path and the success path, so the grid and fonts always
            // show the status read after the operation.
            if (this.InvokeRequired) {
                Invoke(new UpdateGridView(SetupGrid), new object[] { grdServices, _tblServices });
            }
            else {
                SetupGrid(grdServices, _tblServices);
            }
        }

        /// <summary>
        /// Passes the call straight to ServiceController.WaitForStatus, which throws when the
        /// timeout passes before the status is reached.
        /// </summary>
        private void WaitForStatus(ServiceController controller, ServiceControllerStatus status, TimeSpan timeOut) {
            controller.WaitForStatus(status, timeOut);
        }

        /// <summary>
        /// Writes the status text into the STATUS cell of the selected row at index RowNumStart, so
        /// RowNumStart must already be set and within range. RunWorkerCompleted checks the upper
        /// bound before calling.
        /// </summary>
        private void UpdateProcessStatus(string status) {
            int rowNum = this.grdServices.SelectedRows.Count;
            var existingStatus = grdServices.SelectedRows[RowNumStart].Cells[1].Value.ToString();
            grdServices.SelectedRows[RowNumStart].Cells[1].Value = status;
        }

        private void btnInformation_Click(object sender, EventArgs e) {
            // Does nothing when no backup file path has been entered.
            if (txtRestoreFile.Text.Length > 0) {
                BackupFileInfoForm reportForm = null;
                // The wait cursor is shown while the form is built, so any work done in the
                // BackupFileInfoForm constructor happens under it. Its IsSuccessful result decides
                // what is shown next.
                this.Cursor = Cursors.WaitCursor;
                if (rdoWinRestoreDatabase.Checked) {
                    // With Windows authentication the user and password are passed as empty
                    // strings. With SQL authentication the user is trimmed and the password is
                    // passed as typed.
                    reportForm = new BackupFileInfoForm(this.txtRestoreFile.Text, cboRestoreServers.Text, String.Empty, String.Empty);
                }
                else {
                    reportForm = new BackupFileInfoForm(this.txtRestoreFile.Text, cboRestoreServers.Text, this.txtRestoreDbUID.Text.Trim(), txtRestoreDbPWD.Text);
                }
                this.Cursor = Cursors.Default;
                if (reportForm != null) {
                    if (reportForm.IsSuccessful) {
                        reportForm.ShowDialog();
                    }
                    else {
                        // The main message is the box text and the detailed message is passed as
                        // the box title.
                        MessageBox.Show(reportForm.MainMessage, reportForm.DetailedMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Type 0 takes the config password, 2 takes the com password, and any other value takes
        /// the events password. All three use the one stored user name, or "solvetra" when it is empty.
        /// With no settings file, the boxes keep what they hold.
        /// </summary>
        private void SetDefaultSqlUserPwd(RadioButton rdoAuthenticaion, TextBox sqlUser, TextBox sqlPassword, int type) {
            // When SQL authentication is chosen, the password box is enabled and both boxes are
            // filled from the settings file if one is loaded. When it is not chosen, both boxes
            // are disabled and cleared, so stale credentials are not kept.
            if (rdoAuthenticaion.Checked) {
                sqlPassword.Enabled = true;
                if (type == 0) {
                    if (this.settingsfile != null) {
                        sqlUser.Text = String.IsNullOrEmpty(this.settingsfile.DatabaseUserName) ? "solvetra" : this.settingsfile.DatabaseUserName;
                        sqlPassword.Text = this.settingsfile.DatabasePassword;
                    }
                }
                else if (type == 2) {
                    if (this.settingsfile != null) {
                        sqlUser.Text = String.IsNullOrEmpty(this.settingsfile.DatabaseUserName) ? "solvetra" : this.settingsfile.DatabaseUserName;
                        sqlPassword.Text = this.settingsfile.ComDatabasePassword;
                    }
                }
                else {
                    if (this.settingsfile != null) {
                        sqlUser.Text = String.IsNullOrEmpty(this.settingsfile.DatabaseUserName) ? "solvetra" : this.settingsfile.DatabaseUserName;
                        sqlPassword.Text = this.settingsfile.EventDatabasePassword;
                    }
                }
            }
            else {
                sqlUser.Enabled = false;
                sqlPassword.Enabled = false;
                sqlUser.Text = "";
                sqlPassword.Text = "";
            }
        }
        /// <summary>
        /// CheckedChanged fires both when the radio is checked and when it is unchecked, so
        /// SetDefaultSqlUserPwd fills the boxes in one case and clears them in the other. The user
        /// box is then disabled, so the user name is shown but cannot be edited.
        /// </summary>
        private void rdoBtnCreateConfigSQLAuth_CheckedChanged(object sender, EventArgs e) {
            SetDefaultSqlUserPwd(this.rdoBtnCreateConfigSQLAuth, txtCreateConfigUser, txtCreateConfigPwd, 0);
            txtCreateConfigUser.Enabled = false;
        }

        /// <summary>
        /// Only disables the boxes. Any clearing comes from SetDefaultSqlUserPwd when the SQL
        /// radio's handler runs while unchecked.
        /// </summary>
        private void rdoBtnCreateConfigWinAuth_CheckedChanged(object sender, EventArgs e) {
            txtCreateConfigUser.Enabled = false;
            txtCreateConfigPwd.Enabled = false;
        }

        /// <summary>
        /// Type 1 fills the events password. Any type other than 0 and 2 does the same in
        /// SetDefaultSqlUserPwd.
        /// </summary>
        private void rdoBtnCreateEventsSQLAuth_CheckedChanged(object sender, EventArgs e) {
            SetDefaultSqlUserPwd(this.rdoBtnCreateEventsSQLAuth, txtCreateEventsUser, txtCreateEventsPwd, 1);
            txtCreateEventsUser.Enabled = false;
        }

        private void rdoBtnCreateEventsWinAuth_CheckedChanged(object sender, EventArgs e) {
            txtCreateEventsUser.Enabled = false;
            txtCreateEventsPwd.Enabled = false;
        }

        /// <summary>
        /// Type 2 fills the com password, and the user box is then disabled as in the other create
        /// handlers.
        /// </summary>
        private void rdoBtnCreateComSQLAuth_CheckedChanged(object sender, EventArgs e) {
            SetDefaultSqlUserPwd(this.rdoBtnCreateComSQLAuth, txtCreateComUser, txtCreateComPwd, 2);
            txtCreateComUser.Enabled = false;
        }

        private void rdoBtnCreateComWinAuth_CheckedChanged(object sender, EventArgs e) {
            txtCreateComUser.Enabled = false;
            txtCreateComPwd.Enabled = false;
        }

        /// <summary>
        /// Same filling as the create configuration handler, but for the update boxes.
        /// </summary>
        private void rdoBtnUpdateConfigSQLAuth_CheckedChanged(object sender, EventArgs e) {
            SetDefaultSqlUserPwd(this.rdoBtnUpdateConfigSQLAuth, txtUpdateConfigUser, txtUpdateConfigPwd, 0);
            txtUpdateConfigUser.Enabled = false;
        }

        private void rdoBtnUpdateConfigWinAuth_CheckedChanged(object sender, EventArgs e) {
            txtUpdateConfigUser.Enabled = false;
            txtUpdateConfigPwd.Enabled = false;
        }

        /// <summary>
        /// Type 1 fills the update events boxes with the stored events password.
        /// </summary>
        private void rdoBtnUpdateEventsSQLAuth_CheckedChanged(object sender, EventArgs e) {
            SetDefaultSqlUserPwd(this.rdoBtnUpdateEventsSQLAuth, txtUpdateEventsUser, txtUpdateEventsPwd, 1);
            txtUpdateEventsUser.Enabled = false;
        }

        private void rdoBtnUpdateEventsWinAuth_CheckedChanged(object sender, EventArgs e) {
            txtUpdateEventsUser.Enabled = false;
            txtUpdateEventsPwd.Enabled = false;
        }

        /// <summary>
        /// Type 2 fills the update com boxes with the stored com password.
        /// </summary>
        private void rdoBtnUpdateComSQLAuth_CheckedChanged(object sender, EventArgs e) {
            SetDefaultSqlUserPwd(this.rdoBtnUpdateComSQLAuth, txtUpdateComUser, txtUpdateComPwd, 2);
        }

        private void rdoBtnUpdateComWinAuth_CheckedChanged(object sender, EventArgs e) {
            txtUpdateComUser.Enabled = false;
            txtUpdateComPwd.Enabled = false;
        }

        /// <summary>
        /// Adds one top-level node for each settings group to tvGeneralSettings, each with a column
        /// set built by CustomColumnSet from the description type, value type, value editor and
        /// column set key. Every value is read directly from settingsfile, so it must be loaded.
        /// Numeric values that are zero or negative are shown with a fixed default.
        /// </summary>
        public void LoadGeneralSettings() {
            //Add com server setting fields
            UltraTreeNode node1 = tvGeneralSettings.Nodes.Add();
            node1.Text = "Com Server Settings";
            // The integer groups use the numeric editor, the badging group uses string values with
            // no editor, and the bool groups use the check editor.
            node1.Nodes.Override.ColumnSet = CustomColumnSet(typeof(string), typeof(int), CustomeUltraNumEditor(), "ComServerSettingNodeColSet");

            UltraTreeNode subNode1 = node1.Nodes.Add();
            subNode1.Key = "Query Interval";
            subNode1.Cells["Description"].Value = "Query Interval";
            // Example: a stored QueryInterval of 0 shows 8, and a stored 12 shows 12.
            subNode1.Cells["Value"].Value = settingsfile.QueryInterval > 0 ? settingsfile.QueryInterval : 8;

            UltraTreeNode subNode2 = node1.Nodes.Add();
            subNode2.Key = "LAN Timeout";
            subNode2.Cells["Description"].Value = "LAN Timeout (seconds)";
            subNode2.Cells["Value"].Value = settingsfile.LANTimeout > 0 ? settingsfile.LANTimeout : 4;

            UltraTreeNode subNode3 = node1.Nodes.Add();
            subNode3.Key = "APB Broadcast Wait Time";
            subNode3.Cells["Description"].Value = "APB Broadcast Wait Time (mseconds)";
            subNode3.Cells["Value"].Value = settingsfile.APBBroadcastWaitTime > 0 ? settingsfile.APBBroadcastWaitTime : 25;


            //Add archive setting files
            UltraTreeNode node8 = tvGeneralSettings.Nodes.Add();
            node8.Text = "Archive Settings";
            node8.Nodes.Override.ColumnSet = CustomColumnSet(typeof(string), typeof(int), CustomeUltraNumEditor(), "ArchiveSettingsNodeColSet");

            UltraTreeNode subNode15 = node8.Nodes.Add();
            subNode15.Key = "Event Chunk";
            subNode15.Cells["Description"].Value = "Event Chunk (records)";
            // A chunk size that is not positive shows 300 records.
            subNode15.Cells["Value"].Value = settingsfile.ArchiveEventChunk > 0 ? settingsfile.ArchiveEventChunk : 300;

            UltraTreeNode subNode16 = node8.Nodes.Add();
            subNode16.Key = "Sleep Time";
            subNode16.Cells["Description"].Value = "Sleep Time (milliseconds)";
            // A sleep time that is not positive shows 1500 milliseconds.
            subNode16.Cells["Value"].Value = settingsfile.ArchiveSleepTime > 0 ? settingsfile.ArchiveSleepTime : 1500;

            UltraTreeNode subNode17 = node8.Nodes.Add();
            subNode17.Key = "Time Limit";
            subNode17.Cells["Description"].Value = "Time Limit (minutes)";
            // A time limit that is not positive shows 10 minutes.
            subNode17.Cells["Value"].Value = settingsfile.ArchiveTimeLimit > 0 ? settingsfile.ArchiveTimeLimit : 10;

            //Add Telratix settings fields
            UltraTreeNode node9 = tvGeneralSettings.Nodes.Add();
            node9.Text = "BelmeTro Settings";
            node9.Nodes.Override.ColumnSet = CustomColumnSet(typeof(string), typeof(int), CustomeUltraNumEditor(), "BelmeTroSettingsNodeColSet");

            UltraTreeNode subNode18 = node9.Nodes.Add();
            subNode18.Key = "Command Delay";
            subNode18.Cells["Description"].Value = "Command Delay (milliseconds)";
            // A command delay that is not positive shows 6000 milliseconds.
            subNode18.Cells["Value"].Value = settingsfile.TELRATIXCommandDelay > 0 ? settingsfile.TELRATIXCommandDelay : 6000;

            //Add Badging setting fields
            UltraTreeNode node10 = tvGeneralSettings.Nodes.Add();
            node10.Text = "Badging Settings";
            node10.Nodes.Override.ColumnSet = CustomColumnSet(typeof(string), typeof(string), null, "BadgingSettingsNodeColSet");

            UltraTreeNode subNode20 = node10.Nodes.Add();
            subNode20.Key = "ODBC Connection Name";
            subNode20.Cells["Description"].Value = "ODBC Connection Name";
            // An empty connection name shows "Badging". The Length check needs the stored name to
            // be non-null.
            subNode20.Cells["Value"].Value = settingsfile.OdbcConnetionName.Length > 0 ? settingsfile.OdbcConnetionName : "Badging";

            UltraTreeNode subNode22 = node10.Nodes.Add();
            subNode22.Key = "EPIBUILDER License File";
            subNode22.Cells["Description"].Value = "EPIBUILDER License File";
            // The license file and designer path are shown as stored, with no default when they
            // are empty.
            subNode22.Cells["Value"].Value = settingsfile.EpiLicenseFile;

            UltraTreeNode subNode23 = node10.Nodes.Add();
            subNode23.Key = "EPIDesigner Executable File";
            subNode23.Cells["Description"].Value = "EPIDesigner Executable File";
            subNode23.Cells["Value"].Value = settingsfile.EpiDesignerPath;

            //Add Database Service fields
            UltraTreeNode node11 = tvGeneralSettings.Nodes.Add();
            node11.Text = "Database Service";
            node11.Nodes.Override.ColumnSet = CustomColumnSet(typeof(string), typeof(int), CustomeUltraNumEditor(), "DatabaseServiceNodeColSet");

            UltraTreeNode subNode24 = node11.Nodes.Add();
            subNode24.Key = "Database Service Interval";
            subNode24.Cells["Description"].Value = "Database Service Interval (sec)";
            // An interval that is not positive shows 2 seconds.
            subNode24.Cells["Value"].Value = settingsfile.DBServiceInterval > 0 ? settingsfile.DBServiceInterval : 2;

            //Add Service Setting fields
            UltraTreeNode node12 = tvGeneralSettings.Nodes.Add();
            node12.Text = "Service Settings";
            node12.Nodes.Override.ColumnSet = CustomColumnSet(typeof(string), typeof(bool), CustomeultraChkEditor(), "ServiceSettingsNodeColSet");


            // Each call passes the node label and the stored enable flag for one service into the
            // bool-valued Service Settings group.
            AddSubNode(node12, "Wireless Lock Service", settingsfile.EnableWirelessLockService);
            AddSubNode(node12, "BelmeTro Service", settingsfile.EnableTelratixService);
            AddSubNode(node12, "Scripting Service", settingsfile.EnableScriptingService);
            AddSubNode(node12, "Video Service", settingsfile.EnableVideoService);
            AddSubNode(node12, "Event Action Service", settingsfile.EnableEventActionService);

            //Add General setting fields
            UltraTreeNode node13 = tvGeneralSettings.Nodes.Add();
            node13.Text = "General";
            node13.Nodes.Override.ColumnSet = CustomColumnSet(typeof(string), typeof(bool), CustomeultraChkEditor(), "GeneralNodeColSet");

            UltraTreeNode subNode27 = node13.Nodes.Add();
            subNode27.Key = "Use Splash Screen";
            subNode27.Cells["Description"].Value = "Use Splash Screen";
            // The condition gives back the stored value in both cases: false shows false and true
            // shows true.
            subNode27.Cells["Value"].Value = (settingsfile.USESplashScreen == false) ? settingsfile.USESplashScreen : true;

            // A click on a cell enters edit mode with its text selected, so typing replaces the
            // value.
            this.tvGeneralSettings.Override.CellClickAction = CellClickAction.EditAndSelectText;
            // Runs after every group and row is added, so cell sizes are set for the whole tree.
            ResizeAllCell();
        }
    }
}
