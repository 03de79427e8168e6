/*
 * Lets an operator archive or restore selected configuration data and archive event records. The
 * constructor fills the server combos from the "databaselist" result set and preselects the saved
 * archive targets. Each server choice then loads its database list, and Load applies field
 * security and picks Archive or Restore mode. DoArchive asks for confirmation and disables the
 * toolbar. ShowMemoInfo then fixes the source and destination fields, and ManualArchive runs on a
 * worker task, where ProcessArchiveRestore works through each archive type and steps pbMain. A
 * continuation on the UI thread reports the result and re-enables the buttons, and a disabled
 * Close button is the shared "run in progress" flag that blocks closing and tab handling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.ManualArchive.Properties;
using VelriRex.Plugin.Common;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Telratix.Common;

namespace VelriRex.ManualArchive 
{
    public partial class ManualArchiveView : Form
  {
        /// <summary>
        /// True only while ChangeState sets the Checked state of the two state buttons itself, so
        /// tbMgr_ToolClick skips ChangeState for any ToolClick those assignments produce.
        /// </summary>
        private bool changingState;
        /// <summary>
        /// The next four captions stay empty until SetLanguageResource fills them, so anything
        /// built from them before that gets empty text.
        /// </summary>
        private string xSource = string.Empty;
        private string xDest = string.Empty;
        private string xServer = string.Empty;
        private string xDatabase = string.Empty;
        /// <summary>
        /// These four are localized in the field initializers, which run before the constructor
        /// body and so before SetLanguageResource reads them.
        /// </summary>
        private string xRestore = LanguageLoader.GetText("String_Restore");
        private string xArchive = LanguageLoader.GetText("String_Archive");
        private string xConfiguration = LanguageLoader.GetText("String_Configuration");
        private string xEvents = LanguageLoader.GetText("String_Events");
        /// <summary>
        /// Set by ShowMemoInfo on the UI thread just before the worker starts, then read by
        /// ManualArchive and DoArchiveRestore on the worker; an event archive with an alternate
        /// source overwrites the destination pair.
        /// </summary>
        private string destinationServer = string.Empty;
        private string destinationDatabase = string.Empty;
        private string sourceServer = string.Empty;
        private string sourceDatabase = string.Empty;
        /// <summary>
        /// Written by GetCardAccessVersion with the version from the last database it queried
        /// successfully, so after GetDatabases it holds the version of whichever candidate answered
        /// last.
        /// </summary>
        public int DBVersion;
        /// <summary>
        /// Taken from the ArchiveState button in DoArchive and again in ShowMemoInfo; the worker
        /// and its continuation read it to choose archive or restore behaviour.
        /// </summary>
        private bool isArchiveMode;

        public ManualArchiveView()
        {
            // Controls must exist before the localizing and binding steps below touch them.
            InitializeComponent();
            SetLanguageResource();
            // Saved targets are applied only when the server list loaded, because setting a server
            // value needs the bound list and its ValueChanged handler to load the matching
            // databases first.
            if (SetupLists())
                SetArchiveValues();
            // The checkbox starts unchecked, so the alternate server and database panel starts
            // hidden until chkAltSource_CheckedChanged shows it.
            pnlAltDestSource.Visible = chkAltSource.Checked;
            dtePrior.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE;
            Logger.ModuleName = "ManualArchiveView";
        }

        protected void SetLanguageResource()
        {
            // Replaces the designer's fixed texts with localized strings; toolbar tools are found
            // by their keys, so these keys must match the ones created in InitializeComponent.
            this.Text = LanguageLoader.GetText("String_ArchiveTitle");
            tbMgr.Tools["Close"].SharedProps.Caption = LanguageLoader.GetText("String_Close");
            tbMgr.Tools["ArchiveData"].SharedProps.Caption = LanguageLoader.GetText("String_ArchiveData");
            tbMgr.Tools["ArchiveState"].SharedProps.Caption = xArchive;
            tbMgr.Tools["RestoreState"].SharedProps.Caption = xRestore;
            tpConfiguration.Tab.Text = xConfiguration;
            tpEvents.Tab.Text = xEvents;
            xSource = LanguageLoader.GetText("String_Source");
            xDest = LanguageLoader.GetText("String_Destination");
            xServer = LanguageLoader.GetText("String_Server");
            xDatabase = LanguageLoader.GetText("String_Database");
            // The form starts in archive mode, so the configuration row is labelled as the
            // destination; ChangeState switches it to the source label in restore mode.
            lblSourceDest.Text = xDest;
            lblServer.Text = xServer;
            lblDatabase.Text = xDatabase;
            
            // Configuration tab settings
            chkAll.Text = LanguageLoader.GetText("String_All");
            chkAccessGroups.Text = LanguageLoader.GetText("String_Access_Groups");
            chkAlertResponses.Text = LanguageLoader.GetText("String_AlertResponses");
            chkBadgeFormats.Text = LanguageLoader.GetText("String_BadgeFormats");
            chkFacilityCodes.Text = LanguageLoader.GetText("String_Facility_Codes");
            chkPartitions.Text = LanguageLoader.GetText("String_Partitions");
            chkHardware.Text = LanguageLoader.GetText("String_Hardware");
            chkTimeSchedules.Text = LanguageLoader.GetText("String_TimeSchedules");
            chkOperators.Text = LanguageLoader.GetText("String_Operators");
            chkMaps.Text = LanguageLoader.GetText("String_Maps");
            chkSystemSettings.Text = LanguageLoader.GetText("String_System_Settings");
            chkPersonnelRecords.Text = LanguageLoader.GetText("String_PersonnelRecords");
            chkDVRConfiguration.Text = LanguageLoader.GetText("DVR_Configuration");
            chkBelmeTro.Text = LanguageLoader.GetText("String_BelmeTro");
            chkScriptingData.Text = LanguageLoader.GetText("String_ScriptingData");


            gbBackupPeriod.Text = LanguageLoader.GetText("String_BackupPeriod");
            rbPriorTo.Text = LanguageLoader.GetText("String_PriorTo");
            rbAllEvents.Text = LanguageLoader.GetText("String_AllEvents");
            chkInclude.Text = LanguageLoader.GetText("String_IncludePhotos");
            lblEventSource.Text = xDest;		// our source on events is actually our destination
            lblEventServer.Text = xServer;
            lblEventDatabase.Text = xDatabase;
            lblAltSource.Text = LanguageLoader.GetText("String_Alternate_server");
            lblAltDatabase.Text = xDatabase;
            gbProgress.Text = LanguageLoader.GetText("String_Progress");
            lblArchivingRestoring.Text = LanguageLoader.GetText("String_ArchivingPleaseWait");
            chkAltSource.Text = LanguageLoader.GetText("String_Alternate_Destination_Database");
            lblPartition.Text = LanguageLoader.GetText("String_Partition_Group");
        }

        private void tbMgr_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Dispatches by tool key; the two state buttons switch mode, ArchiveData starts a run
            // in either mode, and Close closes the form unless FormClosing cancels it.
            switch (e.Tool.Key)
            {
                case "RestoreState":
                    // Skips clicks raised while ChangeState itself is flipping the state buttons,
                    // which would otherwise call ChangeState again.
                    if (!changingState)
                        ChangeState(e.Tool.Key);
                    break;
                case "ArchiveState":
                    if (!changingState)
                        ChangeState(e.Tool.Key);
                    break;
                case "ArchiveData":
                    DoArchive();
                    break;
                case "Close":
                    Close();
                    break;
            }
        }

        public void ChangeState(string buttonkey)
        {
            // Any key other than "RestoreState" is handled as archive mode. Restore hides the
            // Events tab because the restore path in ManualArchive only covers configuration data.
            if (buttonkey == "RestoreState")
            {
                tpEvents.Tab.Visible = false;
                lblSourceDest.Text = xSource;
                tbMgr.Tools["ArchiveData"].SharedProps.Caption = LanguageLoader.GetText("String_RestoreData");
                // The flag brackets both Checked assignments so the matching ToolClick events are
                // ignored, and it is cleared right after so user clicks are handled again.
                changingState = true;
                ((StateButtonTool)tbMgr.Tools["RestoreState"]).Checked = true;
                ((StateButtonTool)tbMgr.Tools["ArchiveState"]).Checked = false;
                changingState = false;
                lblArchivingRestoring.Text = LanguageLoader.GetText("String_RestoringPleaseWait");
            }
            else
            {
                tpEvents.Tab.Visible = true;
                lblSourceDest.Text = xDest;
                tbMgr.Tools["ArchiveData"].SharedProps.Caption = LanguageLoader.GetText("String_ArchiveData");
                changingState = true;
                ((StateButtonTool)tbMgr.Tools["ArchiveState"]).Checked = true;
                ((StateButtonTool)tbMgr.Tools["RestoreState"]).Checked = false;
                changingState = false;
                lblArchivingRestoring.Text = LanguageLoader.GetText("String_ArchivingPleaseWait");
            }
            // Close is disabled only during a run, so ArchiveData is re-enabled here only when no
            // archive or restore is in progress.
            if (tbMgr.Tools["Close"].SharedProps.Enabled)
                tbMgr.Tools["ArchiveData"].SharedProps.Enabled = true;
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Each assignment raises that box's CheckedChanged, so SetPartitionsChecked runs once
            // per box and may lock or unlock Partitions along the way.
            chkAccessGroups.Checked = chkAll.Checked;
            chkAlertResponses.Checked = chkAll.Checked;
            chkBadgeFormats.Checked = chkAll.Checked;
            chkFacilityCodes.Checked = chkAll.Checked;
            chkPartitions.Checked = chkAll.Checked;
            chkHardware.Checked = chkAll.Checked;
            chkTimeSchedules.Checked = chkAll.Checked;
            chkOperators.Checked = chkAll.Checked;
            chkMaps.Checked = chkAll.Checked;
            chkSystemSettings.Checked = chkAll.Checked;
            chkPersonnelRecords.Checked = chkAll.Checked;
            chkDVRConfiguration.Checked = chkAll.Checked;
            chkBelmeTro.Checked = chkAll.Checked;
            chkSystemSettings.Checked = chkAll.Checked;
            chkScriptingData.Checked = chkAll.Checked;
            // Runs after all the per-box handlers and decides the final Enabled state. Example:
            // unticking All clears the boxes one by one, the handler unlocks Partitions once the
            // eight locking boxes are clear, and this line leaves it enabled.
            chkPartitions.Enabled = !chkAll.Checked;

        }

        private void rbAllEvents_CheckedChanged(object sender, EventArgs e)
        {
            // The date only matters for "Prior To"; with "All Events" ManualArchive passes
            // DateTime.MaxValue instead of this value.
            dtePrior.Enabled = !rbAllEvents.Checked;
        }

        private bool SetupLists()
        {
            bool retVal = false;
            string errorstring = string.Empty;
            QueryParamList _args = new QueryParamList();
            // A non-empty errorstring or an empty result returns false, which stops the
            // constructor from applying saved archive settings.
            DataSet _dataset = ClientData.GetResultSet("databaselist", _args, ref errorstring);
            if (!string.IsNullOrEmpty(errorstring))
            {
                PluginBase.ShowMessage(errorstring);
                return retVal;
            }
            if (!MiscUtils.GotData(_dataset))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("String_NoArchiveSettings"));
                return retVal;
            }
            retVal = true;
            // All three server combos bind to the same table, with ServerName as both the text and
            // the value; their database lists are filled separately when a server is picked.
            cboServer.DataSource = _dataset;
            cboServer.DataMember = _dataset.Tables[0].TableName;
            cboServer.DisplayMember = "ServerName";
            cboServer.ValueMember = "ServerName";
            cboEventServer.DataSource = _dataset;
            cboEventServer.DataMember = _dataset.Tables[0].TableName;
            cboEventServer.DisplayMember = "ServerName";
            cboEventServer.ValueMember = "ServerName";
            cboAltEventServer.DataSource = _dataset;
            cboAltEventServer.DataMember = _dataset.Tables[0].TableName;
            cboAltEventServer.DisplayMember = "ServerName";
            cboAltEventServer.ValueMember = "ServerName";
            return retVal;
        }

        private void SetArchiveValues()
        {
            string errorstring = string.Empty;
            QueryParamList _args = new QueryParamList();
            // Only the first row is read. Each database value is applied only after its server
            // value, because setting the server raises ValueChanged, which loads the database list
            // the value must match.
            DataSet _dataset = ClientData.GetResultSet("archivesettings", _args, ref errorstring);
            if (!string.IsNullOrEmpty(errorstring))
            {
                PluginBase.ShowMessage(errorstring);
                return;
            }
            if (MiscUtils.GotData(_dataset))
            {
                string _value = MiscUtils.CheckNull("ArchiveConfigServer", _dataset.Tables[0].Rows[0]);
                if (!string.IsNullOrEmpty(_value))
                {
                    // Assigning the value raises cboServer_ValueChanged, which binds cboDatabase
                    // before the database value below is set.
                    cboServer.Value = _value;
                    _value = MiscUtils.CheckNull("ArchiveConfigDatabase", _dataset.Tables[0].Rows[0]);
                    if (!string.IsNullOrEmpty(_value))
                        cboDatabase.Value = _value;
                }
                _value = MiscUtils.CheckNull("ArchiveEventsServer", _dataset.Tables[0].Rows[0]);
                if (!string.IsNullOrEmpty(_value))
                {
                    // Same order as above: cboEventServer_ValueChanged binds the event database
                    // list before cboEventDatabase.Value is set.
                    cboEventServer.Value = _value;
                    _value = MiscUtils.CheckNull("ArchiveEventsDatabase", _dataset.Tables[0].Rows[0]);
                    if (!string.IsNullOrEmpty(_value))
                        cboEventDatabase.Value = _value;
                }
            }
        }

        private void cboServer_ValueChanged(object sender, EventArgs e)
        {
            // A null or empty value loads nothing and leaves the previous database list bound.
            if (cboServer.Value != null)
            {
                string _server = cboServer.Value.ToString();
                if (!string.IsNullOrEmpty(_server))
                {
                    string errorstring = string.Empty;
                    QueryParamList _args = new QueryParamList();
                    _args.AddParam("ServerName", DbType.String, _server);
                    // DatabaseType 0 asks "databasename" for configuration databases; the event
                    // server combo passes 1.
                    _args.AddParam("DatabaseType", DbType.Int32, 0);
                    DataSet _dataset = ClientData.GetResultSet("databasename", _args, ref errorstring);
                    if (!string.IsNullOrEmpty(errorstring))
                    {
                        PluginBase.ShowMessage(errorstring);
                        return;
                    }
                    // An empty result leaves the old database list in place and skips the status
                    // bar refresh.
                    if (MiscUtils.GotData(_dataset))
                    {
                        cboDatabase.DataSource = _dataset;
                        cboDatabase.DataMember = _dataset.Tables[0].TableName;
                        cboDatabase.DisplayMember = "DatabaseName";
                        cboDatabase.ValueMember = "DatabaseName";
                        ConfigStatus();
                    }
                }
            }
        }

        private void cboDatabase_ValueChanged(object sender, EventArgs e)
        {
            ConfigStatus();
        }

        private void cboEventServer_ValueChanged(object sender, EventArgs e)
        {
            if (cboEventServer.Value != null)
            {
                string _server = cboEventServer.Value.ToString();
                if (!string.IsNullOrEmpty(_server))
                {
                    string errorstring = string.Empty;
                    QueryParamList _args = new QueryParamList();
                    _args.AddParam("ServerName", DbType.String, _server);
                    // DatabaseType 1 lists event databases for this server; a failed or empty
                    // query keeps the previous list.
                    _args.AddParam("DatabaseType", DbType.Int32, 1);
                    DataSet _dataset = ClientData.GetResultSet("databasename", _args, ref errorstring);
                    if (!string.IsNullOrEmpty(errorstring))
                    {
                        PluginBase.ShowMessage(errorstring);
                        return;
                    }
                    if (MiscUtils.GotData(_dataset))
                    {
                        cboEventDatabase.DataSource = _dataset;
                        cboEventDatabase.DataMember = _dataset.Tables[0].TableName;
                        cboEventDatabase.DisplayMember = "DatabaseName";
                        cboEventDatabase.ValueMember = "DatabaseName";
                        EventStatus();
                    }
                }
            }
        }

        private void cboAltEventServer_ValueChanged(object sender, EventArgs e)
        {
            // Unlike the other server combos, this one queries SQL Server directly through
            // GetDatabases rather than the "databasename" result set.
            if (cboAltEventServer.Value != null)
            {

                string _server = cboAltEventServer.Value.ToString();
                if (!string.IsNullOrEmpty(_server))
                {
                    // Cleared first, so a server with no matching event databases leaves the combo
                    // empty rather than showing the previous server's list.
                    cboAltEventDatabase.DataSource = null;

                    List<string> dblist = new List<string>();
                    var dbs = GetDatabases(_server, 1);
                    if (dbs.Count > 0)
                    {
                        // Items are added under a lock from parallel iterations, so the combo's
                        // order can differ from the order GetDatabases returned.
                        Parallel.ForEach(dbs.Cast<object>(), item =>
                        {
                            lock (dblist)
                                dblist.Add(item.ToString());
                        });

                        cboAltEventDatabase.DataSource = dblist;
                    }

                    // Runs even when no database was found, so the status bar and the partition
                    // list are refreshed for the new server.
                    EventStatus();
                }
            }
        }

        /// <summary>
        ///  To get the List of Databases based in the server and database type
        /// </summary>
        /// <param name="server"></param>
        /// <param name="dbtype"></param>
        /// <returns></returns>
        public ArrayList GetDatabases(string server, int dbtype)
        {
            // Returns an empty list, not null, when master cannot be reached or no database
            // qualifies. Each remaining candidate opens two more connections: one for the
            // procedure check and one for the version call.
            ArrayList retDatabases = null;
            retDatabases = new ArrayList();
            DataTable dbsTable = new DataTable(); 
            // Lists online databases from master; a null result means the connection or query
            // failed.
            dbsTable = ExecuteNReturnData(server, "master", "Select name From sys.databases Where state_desc='ONLINE'");
            if (dbsTable != null)
            {
                if (dbsTable.Rows != null && dbsTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in dbsTable.Rows)
                    {
                        string database = dr[0].ToString();
                        // The names are compared in upper case, so system and sample databases are
                        // skipped whatever their casing.
                        if (database.ToUpper() != "MASTER" && database.ToUpper() != "MODEL" && database.ToUpper() != "TEMPDB" && database.ToUpper() != "MSDB" && database.ToUpper() != "PUBS" && database.ToUpper() != "NORTHWIND")
                        {
                            if (IsCardAccess30Database(server, database))
                            {
                                // Keeps a database only when the type reported by its version
                                // procedure equals dbtype; a -1 from a failed call never matches 0
                                // or 1.
                                if (GetCardAccessVersion(server, database) == dbtype)
                                {
                                    retDatabases.Add(database);
                                }
                            }
                        }
                    }
                }
            }
            return retDatabases;
        }
        /// <summary>
        /// To connect the Sql database server and return the DataTable
        /// </summary>
        /// <param name="server"></param>
        /// <param name="database"></param>
        /// <param name="qry"></param>
        /// <returns></returns>
        private System.Data.DataTable ExecuteNReturnData(string server, string database, string qry)
        {
            // Returns null when the connection cannot open or the query throws; the connection is
            // disposed on both the success path and the error path.
            SqlConnection conn = null;
            try
            {

                // Uses integrated security, so access depends on the Windows account the client
                // runs under.
                conn = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, database));

                try
                {
                    conn.Open();
                }
                catch (Exception)
                {
                    return null;
                }
                SqlDataAdapter da = new SqlDataAdapter(qry, conn);
                DataTable dt = new DataTable();
                da.Fill(dt);
                conn.Close();
                conn.Dispose();
                return dt;
            }
            catch (Exception)
            {
                if (conn != null)
                    conn.Dispose();
                return null;
            }
        }

        /// <summary>
        /// To Connect the DB, check the Procedure "ca_sp_DatabaseVersion" if exists then it
        /// is a 3.0 database
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        private bool IsCardAccess30Database(string server, string db)
        {
            SqlConnection conn = null;
            bool retVal = false;
            // Returns false when the connection fails or the query throws, and true only when at
            // least one procedure name matches.
            string connStr = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, db);
            try
            {
                conn = new SqlConnection(connStr);
                try
                {
                    conn.Open();
                }
                catch (Exception)
                {
                    return false;
                }
                // In LIKE the underscores match any single character, and the surrounding % signs
                // match any procedure whose name contains the pattern.
                SqlDataAdapter da = new SqlDataAdapter("select * from sys.procedures where name like '%ca_sp_DatabaseVersion%'", conn);
                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt != null && dt.Rows.Count > 0)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
                conn.Close();
                conn.Dispose();
                return retVal;
            }
            catch (Exception)
            {
                if (conn != null)
                    conn.Dispose();
                return false;
            }
        }

        /// <summary>
        /// To get the card access version for the perticular DB.
        /// </summary>
        /// <param name="server"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public int GetCardAccessVersion(string server, string db)
        {
            // -1 is returned whenever the connection does not open or the procedure call throws;
            // otherwise the @caDBType output is returned and @caDBVersion goes into DBVersion.
            int retVal = -1;
            string connStr = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, db);
            SqlConnection conn = null;
            conn = new SqlConnection();
            SqlCommand cmd = null;
            cmd = new SqlCommand();
            conn.ConnectionString = connStr;
            try
            {
                // A newly created connection is closed, so this branch is taken on every call.
                if (conn.State == ConnectionState.Closed)
                {
                    try
                    {
                        // Open failures are swallowed, so the State check below skips the call and
                        // -1 is returned.
                        conn.Open();
                    }
                    catch (Exception)
                    {
                        // Note: should not throw Exception since user may not have permission for "master" system database.
                    }
                }

                if (conn.State == ConnectionState.Open)
                {
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "[ca_sp_DatabaseVersion]";
                    SqlParameter param = cmd.Parameters.Add("@caDBVersion", SqlDbType.Int);
                    // Both parameters are InputOutput with a starting value of 0, and the
                    // procedure overwrites them with the stored version and type.
                    param.Direction = ParameterDirection.InputOutput;
                    param.Value = 0;
                    SqlParameter paramDBType = cmd.Parameters.Add("@caDBType", SqlDbType.Int);
                    paramDBType.Direction = ParameterDirection.InputOutput;
                    paramDBType.Value = 0;
                    try
                    {
                        cmd.ExecuteNonQuery();
                        int version;
                        // A DBNull output is not null, so the int cast throws; the outer catch
                        // then returns the current retVal, which is -1 if the version cast failed
                        // first.
                        if (param.Value != null)
                        {
                            version = (int)param.Value;
                            DBVersion = version;
                        }
                        int dbtype;
                        if (paramDBType.Value != null)
                        {
                            dbtype = (int)paramDBType.Value;
                            retVal = dbtype;
                        }
                    }
                    finally
                    {
                        cmd.Connection.Close();
                        conn.Close();
                        cmd.Dispose();
                        cmd = null;
                        conn = null;
                        // Clearing all pools affects every pooled connection in the process, not
                        // just this one. GC.Collect forces a full collection after each database
                        // checked.
                        SqlConnection.ClearAllPools();
                        GC.Collect();

                    }
                }
                return retVal;
            }
            catch (Exception)
            {
                SqlConnection.ClearAllPools();
                GC.Collect();
                return retVal;
            }
        }

        private void TcMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Tab changes during a run leave the ArchiveData state alone so it stays disabled
            // until the continuation re-enables it.
            if (!tbMgr.Tools["Close"].SharedProps.Enabled)
                return;
            if (e.Tab == tpConfiguration.Tab)
            {
                // The configuration page has no alternate source, so ArchiveData is enabled
                // unconditionally there.
                tbMgr.Tools["ArchiveData"].SharedProps.Enabled = true;
                return;
            }

            SetArchiveDataBtnEnabledState();
        }

        private void tcMain_TabIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the status bar from whichever page is currently visible.
            if (tpConfiguration.Visible)
                ConfigStatus();
            else
                EventStatus();
        }

        /// <summary>
        /// Panels keep their previous text when a combo has no value. The partition list is queried
        /// again on every call, so each event server or database change re-runs the lookup.
        /// </summary>
        private void EventStatus()
        {
            if (cboEventServer.Value != null)
                sbMain.Panels[0].Text = xServer + " " + cboEventServer.Value.ToString();
            if (cboEventDatabase.Value != null)
                sbMain.Panels[1].Text = xDatabase + " " + cboEventDatabase.Value.ToString();

            LoadPartitionts();
        }

        private void ConfigStatus()
        {
            // Panel 0 shows "<Server> <name>" and panel 1 "<Database> <name>", using the localized
            // captions from SetLanguageResource.
            sbMain.Panels[0].Text = xServer + " " + cboServer.Value.ToString();
            
            if (cboDatabase.Value != null)
                sbMain.Panels[1].Text = xDatabase + " " + cboDatabase.Value.ToString();
        }        

        private void cboEventDatabase_ValueChanged(object sender, EventArgs e)
        {
            EventStatus();
        }

        private void cboAltEventDatabase_ValueChanged(object sender, EventArgs e)
        {
            EventStatus();

            // Picking an alternate database enables ArchiveData only while the alternate source
            // box is ticked.
            tbMgr.Tools["ArchiveData"].SharedProps.Enabled = chkAltSource.Checked;
        }

        private void DoArchive()
        {
            // A run needs both a server and a database selected on the page currently shown;
            // otherwise the "server or database" message at the end is shown.
            if (((cboServer.SelectedItem != null && cboDatabase.SelectedItem != null && tpConfiguration.Visible) ||
                (cboEventServer.SelectedItem != null && cboEventDatabase.SelectedItem != null && tpEvents.Visible)))
            {
                string prompt = string.Empty;
                // The mode comes from the ArchiveState button; Load and ChangeState keep exactly
                // one of the two state buttons checked.
                isArchiveMode = ((StateButtonTool)tbMgr.Tools["ArchiveState"]).Checked;
                prompt = !isArchiveMode ? prompt = LanguageLoader.GetText("String_RestorePrompt") : LanguageLoader.GetText("String_ArchivePrompt");
                string caption = LanguageLoader.GetText("GUI_APP_TITLE") + " - " + LanguageLoader.GetText("String_Confirmation");
                DialogResult dr = PluginBase.ShowMessageYesNo(prompt, caption);
                if (dr == DialogResult.Yes)
                {
                    // Moves the bar back by 100 to start from zero. pbMain.Step is 14, and each of
                    // the 14 archive types steps it once, whether it runs or is skipped.
                    pbMain.IncrementValue(-100);
                    tbMgr.Tools["ArchiveData"].SharedProps.Enabled = false;
                    // While Close is disabled, FormClosing cancels any close and the tab handler
                    // leaves ArchiveData alone, which keeps the run's fields stable.
                    tbMgr.Tools["Close"].SharedProps.Enabled = false;
                    lblArchivingRestoring.Visible = true;
                    if (isArchiveMode)
                    {
                        lblArchivingRestoring.Text = LanguageLoader.GetText("String_ArchivingPleaseWait");
                    }
                    // Must run before the task starts, because it sets sourceServer,
                    // sourceDatabase, destinationServer and destinationDatabase, which
                    // ManualArchive reads.
                    ShowMemoInfo();
                    try
                    {
                        // ManualArchive runs on a thread-pool thread. The continuation is
                        // scheduled on the UI synchronization context captured here, so it can
                        // update controls directly.
                        Task.Factory.StartNew(() => ManualArchive()).ContinueWith(t =>
                        {
                            // t.Result is read only when t.Exception is null; reading it on a
                            // faulted task would throw again inside the continuation.
                            bool success = t.Exception == null && t.Result;
                            if (isArchiveMode)
                            {
                                if (tpEvents.Visible)
                                {
                                    prompt = success ? LanguageLoader.GetText("String_EventBackupComplete") : LanguageLoader.GetText("String_EventBackupnotComplete");
                                    // For event archives the label shows the archive-complete text
                                    // whether or not the run succeeded, while the dialog prompt
                                    // reflects the result.
                                    lblArchivingRestoring.Text = LanguageLoader.GetText("String_ArchiveComplete");
                                }
                                else
                                    prompt = success ? LanguageLoader.GetText("String_ArchiveComplete") : LanguageLoader.GetText("String_ArchivenotComplete");
                            }
                            else
                            {
                                lblArchivingRestoring.Visible = false;
                                prompt = success
                                    ? LanguageLoader.GetText("String_RestorationComplete") + Environment.NewLine + LanguageLoader.GetText("String_After_Restoration")
                                    : LanguageLoader.GetText("String_RestorationNotComplete");
                                // Extra post-restore work runs only after a fully successful
                                // restore, on the UI thread before the result dialog is shown.
                                if (success)
                                    new PostRestoreExecuter().ExecuteQuery();
                            }
                            PluginBase.ShowInformationMessage(prompt, caption);
                            if (isArchiveMode)
                            {
                                if (tpEvents.Visible || tpConfiguration.Visible)
                                    lblArchivingRestoring.Visible = false;
                            }
                            // Re-enabling Close also clears the "run in progress" state checked by
                            // FormClosing and TcMain_SelectedTabChanged.
                            tbMgr.Tools["ArchiveData"].SharedProps.Enabled = true;
                            tbMgr.Tools["Close"].SharedProps.Enabled = true;
                        }, TaskScheduler.FromCurrentSynchronizationContext());
                    }
                    catch (AggregateException ae)
                    {
                        // These handlers only see exceptions thrown while the task is being
                        // scheduled; failures inside ManualArchive reach the continuation through
                        // t.Exception.
                        AggregateException flat = ae.Flatten();
                        var sb = new StringBuilder();
                        foreach (Exception ex in flat.InnerExceptions)
                        {
                            sb.Append("ex.Message: " + ex.Message + "; ex.StackTrace " + ex.StackTrace).AppendLine();
                        }
                        tbMgr.Tools["ArchiveData"].SharedProps.Enabled = true;
                        tbMgr.Tools["Close"].SharedProps.Enabled = true;
                        MessageBox.Show(sb.ToString());
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                        tbMgr.Tools["ArchiveData"].SharedProps.Enabled = true;
                        tbMgr.Tools["Close"].SharedProps.Enabled = true;
                    }
                }
            }
            else
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Server_or_Database"),
                    LanguageLoader.GetText("String_ManualArchive"));
            }

        }

        private void ultraTextEditor1_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppresses every key press for any control wired to this handler.
            e.SuppressKeyPress = true;
        }

        private void ShowMemoInfo()
        {
            string configServer = string.Empty;
            string configDatabase = string.Empty;
            string eventServer = string.Empty;
            string eventDatabase = string.Empty;

            // Both calls fill the live configuration and event database names through ref
            // arguments; these are the fixed ends of each transfer.
            ClientData.GetLiveConfigDBSettings(ref configServer, ref configDatabase);
            ClientData.GetLiveEventDBSettings(ref eventServer, ref eventDatabase);

            string lblConfigEvent = LanguageLoader.GetText("String_TypeofAction");
            // Re-read here because ShowMemoInfo has its own labels to fill and needs the mode
            // before picking source and destination.
            isArchiveMode = ((StateButtonTool)tbMgr.Tools["ArchiveState"]).Checked;
            string type = isArchiveMode ? xArchive : xRestore;
            string sourceSever = LanguageLoader.GetText("String_SourceServer");
            string destSever = LanguageLoader.GetText("String_DestinationServer");
            // The text of each selected item is used, or an empty string when nothing is selected,
            // which makes ManualArchive skip the matching transfer.
            string sourceserver = cboServer.SelectedItem != null ? cboServer.SelectedItem.ToString() : string.Empty;
            string sourceDB = cboDatabase.SelectedItem != null ? cboDatabase.SelectedItem.ToString() : string.Empty;
            string destserver = cboEventServer.SelectedItem != null ? cboEventServer.SelectedItem.ToString() : string.Empty;
            string destDB = cboEventDatabase.SelectedItem != null ? cboEventDatabase.SelectedItem.ToString() : string.Empty;

            // Archive of configuration: live config DB to the cboServer/cboDatabase pick. Archive
            // of events: live event DB to the event combos. Restore: the cboServer/cboDatabase
            // pick back to the live config DB.
            sourceServer = isArchiveMode ? tpConfiguration.Visible ? configServer : eventServer : sourceserver;
            sourceDatabase = isArchiveMode ? tpConfiguration.Visible ? configDatabase : eventDatabase : sourceDB;
            destinationServer = isArchiveMode ? tpConfiguration.Visible ? sourceserver : destserver : configServer;
            destinationDatabase = isArchiveMode ? tpConfiguration.Visible ? sourceDB : destDB : configDatabase;

            string configEvents = tpEvents.Visible ? xEvents : xConfiguration;
            string dbSourceDest = xDatabase + ":";

            // PadRight(Length + 2) appends two spaces. The mode word is padded to the longer of
            // the two mode captions plus two, so with 7-letter captions it is padded to 9 and the
            // line width is the same in either mode.
            lblTypeofActionArchive.Text = lblConfigEvent.PadRight(lblConfigEvent.Length + 2) + type.PadRight(Math.Max(xArchive.Length, xRestore.Length) + 2);
            lblSourceServerServerName.Text = sourceSever.PadRight(sourceSever.Length + 2) + sourceServer.PadRight(sourceServer.Length + 2);
            lblDestinationServerServername.Text = destSever.PadRight(destSever.Length + 2) + destinationServer.PadRight(destinationServer.Length + 2);
            // The page name is padded to the same width as the type-of-action line so the two rows
            // line up.
            lblConfiguration.Text = configEvents.PadRight(lblConfigEvent.Length + 2 + Math.Max(xArchive.Length, xRestore.Length) + 2);
            lblSourceDatabaseDatabasename.Text = dbSourceDest.PadRight(dbSourceDest.Length + 2) + sourceDatabase.PadRight(sourceDatabase.Length + 2);
            lblDestDatabaseDatabasename.Text = dbSourceDest.PadRight(dbSourceDest.Length + 2) + destinationDatabase.PadRight(destinationDatabase.Length + 2);
            // Lets the labels repaint before the worker starts.
            Application.DoEvents();
        }

        /// <summary>
        /// Runs on the worker thread and returns true only when the chosen transfer finished with
        /// no error string. An empty source or destination returns false with no message.
        /// </summary>
        private bool ManualArchive()
        {
            var errorstring = string.Empty;
            bool retVal = false;
            string retMessage = string.Empty;
            if (isArchiveMode)
            {
                if (tpConfiguration.Visible)
                {
                    //This is the Code to do Configuration Archive

                    if (!string.IsNullOrEmpty(destinationServer) && !string.IsNullOrEmpty(destinationDatabase))
                    {
                        errorstring = ProcessArchiveRestore(errorstring, false);
                        if (string.IsNullOrEmpty(errorstring))
                        {
                            // The configuration archive writes an audit entry only on success; the
                            // event archive and restore below log both outcomes.
                            retMessage = "Manual Archive of Configuration Database completed " + DateTime.Now;
                            
                            ClientData.LogAudit("Manual Archive", retMessage);
                            retVal = true;
                        }
                    }
                }
                else
                {
                    //This is the code to Archive Event Records
                    destinationServer = chkAltSource.Checked ? cboAltEventServer.Value.ToString() : destinationServer;
                    // With the alternate box ticked, both destination fields are replaced by the
                    // alternate combos, overwriting the values ShowMemoInfo set; the memo labels
                    // still show the earlier pair.
                    destinationDatabase = chkAltSource.Checked ? cboAltEventDatabase.Value.ToString() : destinationDatabase;

                    if (!string.IsNullOrEmpty(destinationServer) && !string.IsNullOrEmpty(destinationDatabase))
                    {

                        // Filled by ManualArchiveEvents with the number of events archived, for
                        // the audit message.
                        int af = 0;
                        // With no partition selected, the empty Guid string is passed.
                        string partitionId = cboPartition.SelectedItem == null
                            ? Guid.Empty.ToString()
                            : cboPartition.SelectedItem.DataValue.ToString();
                        // "All Events" passes true and DateTime.MaxValue as the cutoff, otherwise
                        // the picked date. The photo flag is 1 or 0, and Load hides chkInclude, so
                        // the user cannot tick it.
                        errorstring = ClientData.ManualArchiveEvents(destinationServer, destinationDatabase, rbAllEvents.Checked,
                            rbAllEvents.Checked ? DateTime.MaxValue : dtePrior.DateTime, chkInclude.Checked ? 1 : 0, partitionId, ref af);

                        retVal = string.IsNullOrEmpty(errorstring);
                        if (retVal)
                            retMessage = "Manual Archive of " + af + " Events has been completed to Server :" + destinationServer + "- Database : " + destinationDatabase;
                        else
                            retMessage = "Manual Archive of Events failed! to Server" + destinationServer + " -Database : " +
                                         destinationDatabase;
                        
                        ClientData.LogAudit("Manual Archive Events", retMessage);
                    }
                }
            }
            else
            {
              
                  //This is the code to Restoring configuration
                  if (!string.IsNullOrEmpty(sourceServer) && !string.IsNullOrEmpty(sourceDatabase))
                    {
                        // isArchiveMode is false on this branch, so true is passed and each type
                        // is restored from sourceServer and sourceDatabase.
                        errorstring = ProcessArchiveRestore(errorstring, !isArchiveMode);
                        retVal = string.IsNullOrEmpty(errorstring);
                        if (retVal)
                            retMessage = "Manual Restore of Configuration completed to Server :" + destinationServer + " - Database : " + destinationDatabase;
                        else
                            retMessage = "Manual Restore of Configuration failed! to Server : " + destinationServer + " - Database : " + destinationDatabase;
                        ClientData.LogAudit("Manual Restore Configuration", retMessage);
                    }
                
            }
            // The error is shown from the worker thread, before the continuation shows its own
            // result dialog.
            if (!string.IsNullOrEmpty(errorstring))
                PluginBase.ShowMessage(errorstring);
            return retVal;
        }

        private string ProcessArchiveRestore(string errString, bool isRestore)
        {
            // With All ticked every type runs in this fixed order, whatever the individual boxes
            // show; otherwise only ticked boxes run, in the same order with Partitions last.
            if (chkAll.Checked)
            {
                // The error string is threaded through each call. Once one type fails, the later
                // types are skipped but still step the progress bar, so the first error is the one
                // returned.
                errString = DoArchiveRestore(errString, ArchiveType.SystemSettings, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.TimeSchedules, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.AlertResponses, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.BadgeFormats, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.Hardware, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.AccessGroups, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.FacilityCodes, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.Operators, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.PersonnelRecords, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.Maps, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.DVRConfiguration, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.BelmeTro, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.ScriptingData, isRestore);
                errString = DoArchiveRestore(errString, ArchiveType.Partitions, isRestore);
            }
            else
            {
                errString = DoCheckedArchiveRestore(errString, chkSystemSettings, ArchiveType.SystemSettings,
                    isRestore);
                errString = DoCheckedArchiveRestore(errString, chkTimeSchedules, ArchiveType.TimeSchedules, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkAlertResponses, ArchiveType.AlertResponses, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkBadgeFormats, ArchiveType.BadgeFormats, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkHardware, ArchiveType.Hardware, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkAccessGroups, ArchiveType.AccessGroups, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkFacilityCodes, ArchiveType.FacilityCodes, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkOperators, ArchiveType.Operators, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkPersonnelRecords, ArchiveType.PersonnelRecords,
                    isRestore);
                errString = DoCheckedArchiveRestore(errString, chkMaps, ArchiveType.Maps, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkDVRConfiguration, ArchiveType.DVRConfiguration,
                    isRestore);
                errString = DoCheckedArchiveRestore(errString, chkBelmeTro, ArchiveType.BelmeTro,
                    isRestore);
                errString = DoCheckedArchiveRestore(errString, chkScriptingData, ArchiveType.ScriptingData, isRestore);
                errString = DoCheckedArchiveRestore(errString, chkPartitions, ArchiveType.Partitions, isRestore);
            }
            return errString;
        }
        private string DoCheckedArchiveRestore(string errString, UltraCheckEditor chk, ArchiveType archiveType, bool isRestore)
        {
            // An unticked box only advances the progress bar, so the bar moves the same 14 steps
            // whatever is selected.
            if (!chk.Checked)
            {
                // On the worker thread InvokeRequired is true, and Invoke blocks until the UI
                // thread has performed the step.
                if (pbMain.InvokeRequired)
                    pbMain.Invoke(new MethodInvoker(
                        () =>
                        {
                            pbMain.PerformStep();
                        }));
                else
                    pbMain.PerformStep();
            }
            else
                errString = DoArchiveRestore(errString, archiveType, isRestore);
            return errString;
        }

        private string DoArchiveRestore(string errString, ArchiveType archiveType, bool isRestore)
        {
            // A previous error skips the transfer. Restore reads from the source pair, and archive
            // writes to the destination pair.
            if (string.IsNullOrEmpty(errString))
            {
                if (isRestore)
                    errString = ClientData.ManualRestore(sourceServer, sourceDatabase, archiveType);
                else
                    errString = ClientData.ManualArchive(destinationServer, destinationDatabase, archiveType);
            }
            if (pbMain.InvokeRequired)
                pbMain.Invoke(new MethodInvoker(
                    () =>
                    {
                        pbMain.PerformStep();
                    }));
            else
                pbMain.PerformStep();
            return errString;
        }
        
        private void ManualArchiveView_Load(object sender, EventArgs e)
        {
            // The screen key must be set before ApplySecurity so field permissions are looked up
            // for this screen; toolbar privileges decide which state buttons stay enabled.
            fieldSecurityComponent.ScreenKey = SecurityScreenName;
            ToolbarHelper.ApplyToolbarPrivilege(tbMgr, SecurityScreenName);
            fieldSecurityComponent.ApplySecurity();
            // Archive mode is preferred when allowed, then restore. With neither allowed, the tab
            // control is disabled so no data can be selected.
            if (tbMgr.Tools["ArchiveState"].SharedProps.Enabled)
            {
                ChangeState(tbMgr.Tools["ArchiveState"].Key);
                ((StateButtonTool)tbMgr.Tools["ArchiveState"]).Checked = true;
            }
            else if (tbMgr.Tools["RestoreState"].SharedProps.Enabled)
            {
                ChangeState(tbMgr.Tools["RestoreState"].Key);
                ((StateButtonTool)tbMgr.Tools["RestoreState"]).Checked = true;
            }
            else
                tcMain.Enabled = false;
            // Hides the photo option, so ManualArchive passes 0 for it unless the box is set in
            // code.
            chkInclude.Visible = false;
        }

        public string SecurityScreenName
        {
            // Fixed key that links this form to its security settings in Load.
            get { return "Manual Archive"; }
        }

        private void chkAltSource_CheckedChanged(object sender, EventArgs e)
        {
            pnlAltDestSource.Visible = chkAltSource.Checked;
            // Unticking the box enables ArchiveData at once; ticking it requires both alternate
            // combos to have values.
            SetArchiveDataBtnEnabledState();
        }

        private void ManualArchiveView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also stops the window's own close box while a run is in progress.
            if (!tbMgr.Tools["Close"].SharedProps.Enabled)
                e.Cancel = true;
        }

        private void chkConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the eight boxes that lock Partitions; they clear Partitions when the last
            // of them is unticked.
            SetPartitionsChecked();
        }

        private void SetArchiveDataBtnEnabledState()
        {
            if (chkAltSource.Checked)
            {
                // With an alternate source, both alternate combos need a value before a run can
                // start.
                tbMgr.Tools["ArchiveData"].SharedProps.Enabled = cboAltEventServer.Value != null &&
                                                               cboAltEventDatabase.Value != null;
            }
            else
                tbMgr.Tools["ArchiveData"].SharedProps.Enabled = true;
        }

        /// <summary>
        /// Any of the eight locking types forces Partitions ticked and disabled. Otherwise
        /// Partitions is unlocked, and cleared only when flag is false. Example: ticking then
        /// unticking Hardware locks and ticks it, then unlocks and clears it.
        /// </summary>
        private void SetPartitionsChecked(bool flag = false)
        {
            if (chkAccessGroups.Checked || chkHardware.Checked ||
                chkTimeSchedules.Checked || chkOperators.Checked || chkMaps.Checked || chkPersonnelRecords.Checked ||
                chkDVRConfiguration.Checked || chkBelmeTro.Checked)
            {
                chkPartitions.Enabled = false;
                chkPartitions.Checked = true;
            }
            else
            {
                chkPartitions.Enabled = true;
                // The five other types pass true, so unticking one of them leaves a Partitions
                // tick the user set.
                if (!flag)
                    chkPartitions.Checked = false;
            }
        }

        private void chkOtherConfig_CheckedChanged(object sender, EventArgs e)
        {
            // For the five types that do not depend on Partitions, its current tick is kept when
            // it unlocks.
            SetPartitionsChecked(true);
        }

        private void LoadPartitionts()
        {
            try
            {
                DataSet dsetPartition = new DataSet();
                var args = new QueryParamList();
                args.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                args.AddParam("DeviceType", DbType.Int32, 0);

                // The global admin gets the global admin lookup, and any other operator gets only
                // the partitions assigned to them; an empty Guid means no global admin is set.
                var GlobalAdmin = ClientData.GetGlobalAdmin();
                if (GlobalAdmin != Guid.Empty && ClientData.CurrentOperator.OperatorId == GlobalAdmin)
                {
                    dsetPartition = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", args);
                }
                else
                {
                    dsetPartition = ClientData.GetResultSet("assignedPartitionLookup", args);
                }

                if (MiscUtils.GotTable(dsetPartition))
                {
                    cboPartition.DataSource = null;
                    if (MiscUtils.GotData(dsetPartition))
                    {
                        var data = dsetPartition.Tables[0];

                        // To set the Language specific data in to Partition.
                        LanguageHelper.SetLookupDisplayMember(ref data, "ValueMember", "DisplayMember", "0");
                    }
                    // Binds even when the table has no rows. In that case Rows[0] below throws,
                    // and the empty catch leaves the combo bound to the empty table with no value.
                    cboPartition.DataSource = dsetPartition;
                        cboPartition.DataMember = dsetPartition.Tables[0].TableName;
                    cboPartition.DisplayMember = "DisplayMember";
                        cboPartition.ValueMember = "ValueMember";
                    // Defaults to the first row, then the global admin is moved to the entry whose
                    // text is exactly "Admin Partition".
                    cboPartition.Value = dsetPartition.Tables[0].Rows[0]["ValueMember"];
                    if (GlobalAdmin != Guid.Empty && ClientData.CurrentOperator.OperatorId == GlobalAdmin)
                    {
                        cboPartition.SelectedIndex = cboPartition.ValueList.FindStringExact("Admin Partition");
                    }
                }
            }
            catch { }

        }
    }
}
