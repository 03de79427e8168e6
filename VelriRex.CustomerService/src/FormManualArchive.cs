/*
 * Moves old rows from one SQL Server database to another in repeated passes, using a form to
 * choose the server and the source and target databases. The server and database lists are filled
 * on background tasks, which hand their results back to the UI thread through Invoke. Status lines
 * from any thread go through DisplayMessage. Start copies the selections into fields and starts a
 * one-second timer. Each Elapsed stops the timer and runs DoArchive on a task, whose continuation
 * restarts the timer while archiveRunning is true, so the next pass normally begins about a second
 * after the last one ends. Each pass copies up to archiveCount rows older than daysToKeep days per
 * table with SqlBulkCopy, and deletes a source row only once it is known to be in the target.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Data.Sql;

using CardAccess.Settings;

namespace VelriRex.CustomerService
{
    public class FormManualArchive : Form
    {
        public FormManualArchive()
        {
            InitializeComponent();
        }

        #region Functions
        /// <summary>
        /// Can be called from any thread. BeginInvoke queues the update on the UI thread without
        /// waiting. Any exception, such as one raised when the list has no handle yet, is
        /// swallowed, so logging does not interrupt the caller.
        /// </summary>
        private void DisplayMessage(string msg)
        {
            try
            {
                lstMsg.BeginInvoke(
                    new Action(
                        () =>
                        {
                            // The list grows to 1001 entries. The next message then empties it and
                            // becomes the only entry.
                            if (lstMsg.Items.Count > 1000)
                            {
                                lstMsg.Items.Clear();
                            }

                            lstMsg.Items.Add(DateTime.Now.ToString() + " : " + msg);
                        }
                ));
            }
            catch { }
        }
        #endregion

        #region events

        private void btnLoad_Click(object sender, EventArgs e)
        {
            LoadServers();
        }

        /// <summary>
        /// Read by FormManualArchive_Load. It supplies the default server and databases and the
        /// credentials for archive connections.
        /// </summary>
        public const string ca30configFile = "CardAccess.xml";
        private CardAccessSettings caSettings = new CardAccessSettings();
        /// <summary>
        /// Created in FormManualArchive_Load but started only by Start. Each Elapsed stops it, and
        /// DoArchive's continuation restarts it.
        /// </summary>
        private System.Timers.Timer archiveTimer;
        /// <summary>
        /// Volatile because it is written on the UI thread and read in DoArchive's continuation on
        /// a pool thread.
        /// </summary>
        private volatile bool archiveRunning = false;

        /// <summary>
        /// Runs on a pool task started by LoadServers. Each data-source row has the server name in
        /// column 0 and the instance name in column 1. An empty instance gives "HOST"; otherwise
        /// the entry is "HOST\INSTANCE". Invoke waits for the UI thread, so the captured loop index
        /// still points at the current row when the lambda reads it.
        /// </summary>
        private void LoadSqlServers()
        {
            SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;

            DataTable dt = instance.GetDataSources();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][1].ToString().Length == 0)
                {
                    cboServer.Invoke(new Action(() =>
                    {
                        cboServer.Items.Add(dt.Rows[i][0]);
                    }));
                }
                else
                {
                    cboServer.Invoke(new Action(() =>
                    {
                        cboServer.Items.Add(dt.Rows[i][0] + @"\" + dt.Rows[i][1]);
                    }));
                }
            }

            // Returns to the UI thread only after all servers are added, and from there chains
            // into database loading.
            this.Invoke(
                new Action(() =>
                {
                    CompleteTaskServers();
                }
            ));
        }

        /// <summary>
        /// Puts the configured server back into the box only when the scan found any servers, then
        /// loads databases for whatever text the box now holds.
        /// </summary>
        private void CompleteTaskServers()
        {
            if (cboServer.Items.Count > 0)
            {
                cboServer.Text = caSettings.LiveEventsServer;
            }

            this.Cursor = Cursors.Default;
            DisplayMessage("Server loading completed");
            System.Windows.Forms.Application.DoEvents();

            LoadDatabases();
        }

        /// <summary>
        /// Reads cboServer.Text here on the UI thread and passes the copy to the task, so the task
        /// does not touch controls. Both database lists are cleared first so entries from an
        /// earlier server do not remain.
        /// </summary>
        private void LoadDatabases()
        {
            this.Cursor = Cursors.WaitCursor;
            DisplayMessage("Loading databaes... please wait ...");
            cboEventDbFrom.Items.Clear();
            cboEventDbTo.Items.Clear();
            System.Windows.Forms.Application.DoEvents();

            string curServer = cboServer.Text;

            Task.Factory.StartNew(() =>
            {
                LoadDatabases(curServer);
            }
            );
        }

        /// <summary>
        /// Runs on a pool thread and lists online databases through master. If the query fails, dt
        /// stays null, yet CompleteTaskDatabases still runs, so the cursor is restored and the
        /// lists stay empty.
        /// </summary>
        private void LoadDatabases(string server)
        {
            DataTable dt = null;
            string strSql = "Select name From sys.databases Where state_desc='ONLINE'";
            try
            {
                using (SqlConnection cn = new SqlConnection(this.ConnectString(server, "master")))
                {
                    SqlDataAdapter da = new SqlDataAdapter(strSql, cn);
                    dt = new DataTable();
                    da.Fill(dt);
                }

            }
            catch (Exception ex)
            {
                DisplayMessage(ex.Message);
            }
            this.Invoke(
                new Action(() =>
                {
                    CompleteTaskDatabases(dt);
                }
            ));
        }

        /// <summary>
        /// Leaves master, model, msdb and tempdb out of both lists. The source box receives the
        /// configured live events database only while its text is empty, so a user's choice
        /// survives a reload. The target box gets no default.
        /// </summary>
        private void CompleteTaskDatabases(DataTable dt)
        {
            String strDbName = "";
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    strDbName = row["name"].ToString();
                    if ((strDbName != "master") &&
                        (strDbName != "model") &&
                        (strDbName != "msdb") &&
                        (strDbName != "tempdb"))
                    {
                        cboEventDbFrom.Items.Add(strDbName);
                        cboEventDbTo.Items.Add(strDbName);
                    }
                }
            }

            if (cboEventDbFrom.Items.Count > 0 && String.IsNullOrEmpty(cboEventDbFrom.Text))
            {
                cboEventDbFrom.Text = caSettings.LiveEventsDatabase;
            }

            this.Cursor = Cursors.Default;
            DisplayMessage("Database loading completed");

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Used only for database listing, where UseIntegratedSQLSecurity picks the login. Archive
        /// connections come from GetConnString, which instead switches to integrated security when
        /// the user name is empty.
        /// </summary>
        string ConnectString(string server, string database = "master")
        {
            if (caSettings.UseIntegratedSQLSecurity)
            {
                return string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, database);
            }
            else
            {
                return "Data Source='" + server + "';Initial Catalog='" + database + "';user id='" + caSettings.DatabaseUserName + "';password='" + caSettings.DatabasePassword + "' ";
            }
        }

        /// <summary>
        /// Fills the boxes with the configured server and source database before any list is
        /// loaded. The timer is created with a 1000 ms interval and left stopped.
        /// </summary>
        private void FormManualArchive_Load(object sender, EventArgs e)
        {
            caSettings.LoadEsfFileFrom(ca30configFile);
            cboServer.Text = caSettings.LiveEventsServer;
            cboEventDbFrom.Text = caSettings.LiveEventsDatabase;

            archiveTimer = new System.Timers.Timer(1000);
            archiveTimer.Elapsed +=
                new System.Timers.ElapsedEventHandler(archiveTimer_Elapsed);
        }

        /// <summary>
        /// System.Timers.Timer raises this on a pool thread. Stopping first prevents further
        /// Elapsed events while the pass runs. DoArchive returns as soon as its task starts, and
        /// its continuation restarts the timer.
        /// </summary>
        private void archiveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (archiveTimer != null)
                {
                    archiveTimer.Stop();
                }
                DisplayMessage("Archive Service processing ...");
                this.DoArchive();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region DbServer

        private void LoadServers()
        {
            this.Cursor = Cursors.WaitCursor;
            DisplayMessage("Server loading ... please wait ...");
            cboServer.Items.Clear();

            System.Windows.Forms.Application.DoEvents();

            Task.Factory.StartNew(() =>
            {
                LoadSqlServers();
            }
            );
        }

        private void cboServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDatabases();
        }

        #endregion

        /// <summary>
        /// Every mouse press on the target box reloads both database lists for the current server
        /// text.
        /// </summary>
        private void cboEventDbTo_MouseDown(object sender, MouseEventArgs e)
        {
            LoadDatabases();
        }

        /// <summary>
        /// Clears the flag before stopping the timer, so a pass still in flight finishes without
        /// its continuation restarting the timer.
        /// </summary>
        private void buttonArchiveStop_Click(object sender, EventArgs e)
        {
            archiveRunning = false;
            archiveTimer.Stop();
            buttonArchiveStop.Enabled = false;
            buttonArchiveStart.Enabled = true;
        }

        /// <summary>
        /// Copied from the boxes by Start, so the background pass reads these fields instead of the
        /// controls.
        /// </summary>
        private string dbServer = "";
        private string dbFrom = "";
        private string dbTo = "";

        /// <summary>
        /// All three boxes must hold text. The chunk count is parsed after the selections are
        /// copied but before the buttons change. A count such as "ten" therefore throws a
        /// FormatException, which is logged here, and the timer stays stopped.
        /// </summary>
        private void buttonArchiveStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(cboServer.Text) || 
                    String.IsNullOrEmpty(cboEventDbFrom.Text) || 
                    String.IsNullOrEmpty(cboEventDbTo.Text))
                {
                    DisplayMessage("Please select database server and database (s).");
                    return;
                }

                dbFrom = cboEventDbFrom.Text;
                dbTo = cboEventDbTo.Text;
                dbServer = cboServer.Text;

                archiveCount = int.Parse(txtCount.Text);
                
                buttonArchiveStop.Enabled = true;
                buttonArchiveStart.Enabled = false;
                archiveRunning = true;
                archiveTimer.Start();
            }

            catch (Exception ex)
            {
                DisplayMessage("buttonArchiveStart : " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the number of rows taken per table per pass and the bulk batch size. Start replaces
        /// it with the parsed chunk count.
        /// </summary>
        private int archiveCount = 10;
        int countMoved = 0;
        /// <summary>
        /// Only rows whose time field is more than this many days older than the server's current
        /// time are selected.
        /// </summary>
        private int daysToKeep = 3;

        /// <summary>
        /// Events are always archived from dbFrom. DBAudit comes from the configured live
        /// configuration database only when the box is checked. The continuation restarts the timer
        /// whatever the outcome, unless archiving has been stopped.
        /// </summary>
        public void DoArchive()
        {
            // Each table goes through BulkCopyConfigData, which catches its own errors. A failure
            // on Event therefore still lets DBAudit run when the box is checked.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    /*
                     *  Configuration - Events 
                    */
                    BulkCopyConfigData(dbFrom, dbTo, "Event", "EDate", "Seqno");

                    if (checkBox1.Checked)
                    {
                        /*
                         *  Archive DBAudit 
                        */
                        BulkCopyConfigData(caSettings.LiveConfigurationDatabase, dbTo, "DBAudit", "RevisionStamp", "AuditId");
                    }
                }
                catch (Exception ex)
                {
                    DisplayMessage("DoArchive : " + ex.Message);
                }
            }
            ).ContinueWith(p =>
            {
                if (archiveTimer != null && archiveRunning)
                {
                    archiveTimer.Start();
                }
            }
           );
        }

        string _msglast = "";


        /// <summary>
        /// Moves one chunk of old rows of tablename from fromDb to toDb on dbServer. Rows are read
        /// into a DataTable and written to the target with SqlBulkCopy. They are then deleted from
        /// the source one at a time by keyField, only after the copy is confirmed, so a failed copy
        /// leaves them in place for a later pass.
        /// </summary>
        private void BulkCopyConfigData(string fromDb, string toDb, string tablename, string timeField, string keyField)
        {
            try
            {
                _msglast = "Archive : " + tablename + " - Started @ " + DateTime.Now.ToString();
                DisplayMessage("Moving records for ... " + tablename);

                using (SqlConnection sourceConnection = new SqlConnection())
                {
                    using (SqlConnection destinationConnection = new SqlConnection())
                    {
                        sourceConnection.ConnectionString =
                            GetConnString(this.dbServer, fromDb, caSettings.DatabaseUserName, caSettings.DatabasePassword);

                        destinationConnection.ConnectionString =
                                GetConnString(this.dbServer, toDb, caSettings.DatabaseUserName, caSettings.DatabasePassword);
                        string destConnStr = destinationConnection.ConnectionString;

                        sourceConnection.Open();

                        // With archiveCount 10, tablename Event, timeField EDate and daysToKeep 3,
                        // this yields "select TOP (10) * from Event where EDate < DATEADD(day, -3,
                        // GETDATE())".
                        string getData = string.Format("select TOP ({0}) * from {1} where {2} < DATEADD(day, -{3}, GETDATE())", 
                                archiveCount, tablename, timeField, daysToKeep);

                        bool wasMoved = false;
                        bool hasError = false;

                        SqlDataReader reader = null;
                        DataTable destinationTable = new DataTable();
                        using (SqlCommand commandSourceData = new SqlCommand(getData, sourceConnection))
                        {
                            reader = commandSourceData.ExecuteReader();
                            destinationTable.Load(reader, LoadOption.OverwriteChanges);
                            if (destinationTable.Rows.Count < 1)
                            {
                                DisplayMessage(String.Format("No records found with sql: {0}", getData));
                            }
                            else
                            {
                                destinationConnection.Open();
                                // Perform a synchronous bulk copy operation. 
                                try
                                {
                                    // SqlBulkCopy opens its own connection from destConnStr.
                                    // KeepIdentity writes the source's identity values instead of
                                    // letting the target assign new ones.
                                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(destConnStr, SqlBulkCopyOptions.KeepIdentity))
                                    {
                                        // BatchSize equals the chunk size, so all selected rows go
                                        // in a single batch.
                                        bulkCopy.BatchSize = archiveCount;
                                        bulkCopy.DestinationTableName = tablename;
                                        bulkCopy.BulkCopyTimeout = 360;
                                        bulkCopy.WriteToServer(destinationTable);
                                        bulkCopy.Close();
                                        DisplayMessage("Moving completed for ... " + tablename);
                                        wasMoved = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A duplicate key means some rows are already in the target,
                                    // so each row is copied on its own. For 10 rows of which 3
                                    // already exist, 7 copy and 3 fail with the same violation;
                                    // all 10 are then deleted from the source. Any other error
                                    // deletes nothing.
                                    if (ex.Message.Contains("Violation of PRIMARY KEY constraint"))
                                    {
                                        foreach (DataRow curRow in destinationTable.Rows)
                                        {
                                            try
                                            {
                                                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(destConnStr, SqlBulkCopyOptions.KeepIdentity))
                                                {
                                                    bulkCopy.BatchSize = 1;
                                                    bulkCopy.DestinationTableName = tablename;
                                                    bulkCopy.BulkCopyTimeout = 360;
                                                    bulkCopy.WriteToServer(new DataRow[] { curRow });
                                                    bulkCopy.Close();
                                                    DisplayMessage("Moving single row completed for ... " + tablename);

                                                    // Here the flag marks the row as present in the
                                                    // target, which triggers its source delete in the
                                                    // finally block.
                                                    hasError = true;
                                                }
                                            }
                                            catch (Exception ex1)
                                            {
                                                DisplayMessage(ex1.Message);
                                                if (ex1.Message.Contains("Violation of PRIMARY KEY constraint"))
                                                {
                                                    hasError = true;
                                                }
                                            }
                                            finally
                                            {
                                                // Deletes the row when it was copied or already
                                                // present, then resets the flag for the next row. A
                                                // row that failed for another reason stays in the
                                                // source.
                                                if (hasError)
                                                {
                                                    DeleteEvent(curRow, sourceConnection, tablename, keyField);
                                                }
                                                hasError = false;
                                            }
                                        }
                                        countMoved++;
                                        UpdateCount();
                                        System.Windows.Forms.Application.DoEvents();
                                    }
                                    else
                                    {
                                        DisplayMessage("BulkCopyConfigData : Table :" + tablename + " ; " + ex.Message);
                                    }
                                }


                                // After the per-row path wasMoved is still false, so this bulk
                                // delete runs only when the first WriteToServer succeeded.
                                if (wasMoved == true && hasError == false)
                                {
                                    foreach (DataRow curRow in destinationTable.Rows)
                                    {
                                        if (keyField != null)
                                        {
                                            DeleteEvent(curRow, sourceConnection, tablename, keyField);
                                        }
                                    }
                                    countMoved += destinationTable.Rows.Count;
                                    UpdateCount();
                                    System.Windows.Forms.Application.DoEvents();
                                    DisplayMessage("Delete completed for ... " + tablename);
                                }
                            }
                        }
                    }
                }
                // Appends the finish time to the start time recorded above, giving one summary
                // line per table pass.
                _msglast += ", Completed @ " + DateTime.Now.ToString();
                DisplayMessage(_msglast);
            }
            catch (Exception ex)
            {
                // Connection and query failures end up here and are only logged. DoArchive then
                // goes on to the next table, and the timer keeps cycling.
                DisplayMessage("BulkCopyConfigData : Table :" + tablename + " ; " + ex.Message);
                DisplayMessage("Data move failed !.");
            }

        }

        /// <summary>
        /// Runs on the already open source connection. The key value is passed as a parameter,
        /// while the table and column names are formatted into the text. A failed delete is logged
        /// and not rethrown, so the caller's loop continues with the next row.
        /// </summary>
        private void DeleteEvent(DataRow dr, SqlConnection source, string tablename, string keyField)
        {
            using (SqlCommand sqlDelEvents = new SqlCommand(string.Format("delete from {0} where {1} = @key", tablename, keyField), source))
            {
                sqlDelEvents.Parameters.AddWithValue("@key", dr[keyField]);
                try
                {
                    sqlDelEvents.ExecuteNonQuery();
                    DisplayMessage("Deleted ID ... " + tablename + " : " + dr[keyField]);
                }
                catch (Exception ex)
                {
                    DisplayMessage("Delete failed : " + tablename + " : Error :" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Called from the archive task, so the label update is posted to the UI thread when the
        /// caller is on another thread.
        /// </summary>
        private void UpdateCount()
        {
            if (lblStatus.InvokeRequired)
            {
                lblStatus.BeginInvoke((MethodInvoker)delegate()
                {
                    lblStatus.Text = "Moved " + countMoved.ToString();
                });
            }
            else
            {
                lblStatus.Text = "Moved " + countMoved.ToString();
            }
        }

        /// <summary>
        /// The builder quotes each value. An empty user name switches the connection to integrated
        /// security. ApplicationName and WorkstationID identify the connection on the server.
        /// </summary>
        private string GetConnString(string server, string database, string user, string pwd)
        {
            SqlConnectionStringBuilder sqlsb = new SqlConnectionStringBuilder();
            sqlsb.ApplicationName = "CardAccess.CustomerService";
            sqlsb.DataSource = server;
            sqlsb.InitialCatalog = database;
            sqlsb.WorkstationID = System.Environment.MachineName;

            sqlsb.UserID = user;
            sqlsb.Password = pwd;

            if (user.Length == 0)
            {
                sqlsb.IntegratedSecurity = true;
            }

            return sqlsb.ConnectionString;
        }

        /// <summary>
        /// Double-clicking the log empties it.
        /// </summary>
        private void lstMsg_DoubleClick(object sender, EventArgs e)
        {
            lstMsg.Items.Clear();
        }

        #region Form Designer
        private IContainer components = null;
        private Button buttonArchiveStart;
        private ListBox lstMsg;
        private Panel panel1;
        private Label label2;
        private Button buttonArchiveStop;
        private ComboBox cboEventDbTo;
        private Label label4;

        private Button btnLoad;
        private ComboBox cboServer;
        private Label label1;
        private ComboBox cboEventDbFrom;
        private TextBox txtCount;
        private Label label5;
        private Label lblStatus;
        private Label label3;
        private CheckBox checkBox1;

        /// <summary>
        /// Clears archiveRunning before stopping, so a pass still running does not restart the
        /// disposed timer from its continuation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && archiveTimer != null)
            {
                archiveRunning = false;
                archiveTimer.Stop();
                archiveTimer.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// txtCount starts at "10", matching archiveCount. checkBox1 starts checked, so DBAudit is
        /// archived unless it is unchecked. Stop starts disabled until Start runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonArchiveStart = new System.Windows.Forms.Button();
            this.lstMsg = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtCount = new System.Windows.Forms.TextBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.cboServer = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboEventDbFrom = new System.Windows.Forms.ComboBox();
            this.cboEventDbTo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonArchiveStop = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonArchiveStart
            // 
            this.buttonArchiveStart.Location = new System.Drawing.Point(484, 27);
            this.buttonArchiveStart.Name = "buttonArchiveStart";
            this.buttonArchiveStart.Size = new System.Drawing.Size(116, 23);
            this.buttonArchiveStart.TabIndex = 4;
            this.buttonArchiveStart.Text = "Start";
            this.buttonArchiveStart.UseVisualStyleBackColor = true;
            this.buttonArchiveStart.Click += new System.EventHandler(this.buttonArchiveStart_Click);
            // 
            // lstMsg
            // 
            this.lstMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMsg.FormattingEnabled = true;
            this.lstMsg.Location = new System.Drawing.Point(0, 105);
            this.lstMsg.Name = "lstMsg";
            this.lstMsg.Size = new System.Drawing.Size(612, 199);
            this.lstMsg.TabIndex = 5;
            this.lstMsg.DoubleClick += new System.EventHandler(this.lstMsg_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.txtCount);
            this.panel1.Controls.Add(this.btnLoad);
            this.panel1.Controls.Add(this.cboServer);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cboEventDbFrom);
            this.panel1.Controls.Add(this.cboEventDbTo);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.buttonArchiveStop);
            this.panel1.Controls.Add(this.buttonArchiveStart);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(612, 105);
            this.panel1.TabIndex = 6;
            // 
            // txtCount
            // 
            this.txtCount.Location = new System.Drawing.Point(130, 77);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(56, 20);
            this.txtCount.TabIndex = 12;
            this.txtCount.Text = "10";
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(484, 3);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(116, 23);
            this.btnLoad.TabIndex = 11;
            this.btnLoad.Text = "Load Servers";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // cboServer
            // 
            this.cboServer.FormattingEnabled = true;
            this.cboServer.Location = new System.Drawing.Point(130, 5);
            this.cboServer.Name = "cboServer";
            this.cboServer.Size = new System.Drawing.Size(348, 21);
            this.cboServer.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "SQL Server";
            // 
            // cboEventDbFrom
            // 
            this.cboEventDbFrom.FormattingEnabled = true;
            this.cboEventDbFrom.Location = new System.Drawing.Point(130, 28);
            this.cboEventDbFrom.Name = "cboEventDbFrom";
            this.cboEventDbFrom.Size = new System.Drawing.Size(348, 21);
            this.cboEventDbFrom.TabIndex = 8;
            // 
            // cboEventDbTo
            // 
            this.cboEventDbTo.FormattingEnabled = true;
            this.cboEventDbTo.Location = new System.Drawing.Point(130, 51);
            this.cboEventDbTo.Name = "cboEventDbTo";
            this.cboEventDbTo.Size = new System.Drawing.Size(348, 21);
            this.cboEventDbTo.TabIndex = 8;
            this.cboEventDbTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cboEventDbTo_MouseDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(221, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Status :";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(270, 80);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(13, 13);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Chunk Count";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Events Move To";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Events Move From";
            // 
            // buttonArchiveStop
            // 
            this.buttonArchiveStop.Enabled = false;
            this.buttonArchiveStop.Location = new System.Drawing.Point(484, 52);
            this.buttonArchiveStop.Name = "buttonArchiveStop";
            this.buttonArchiveStop.Size = new System.Drawing.Size(116, 23);
            this.buttonArchiveStop.TabIndex = 4;
            this.buttonArchiveStop.Text = "Stop";
            this.buttonArchiveStop.UseVisualStyleBackColor = true;
            this.buttonArchiveStop.Click += new System.EventHandler(this.buttonArchiveStop_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(354, 79);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(142, 17);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "Include Archive DBAudit";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // FormManualArchive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 304);
            this.Controls.Add(this.lstMsg);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormManualArchive";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manual Archive of Events";
            this.Load += new System.EventHandler(this.FormManualArchive_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
