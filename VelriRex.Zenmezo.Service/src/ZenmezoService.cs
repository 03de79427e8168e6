/*
 * Runs a Windows service that waits for SQL Server, a database connection and a valid license,
 * then starts a ConfigManager worker thread and publishes a panel status table over TCP remoting.
 * OnStart only arms startupTmr; startupTmr_Elapsed does the startup work and re-arms the timer
 * after each failed step until CheckConfig gets a valid machine number. Status events from
 * PanelBase and ConfigManager flow into UpdateDataTable, which keeps one row per panel in
 * dtRemote, exposed through the static dtStatus. Remote clients read that table through the
 * ZENMEZOStat singleton, and both sides lock the same table object. OnStop asks the config thread
 * to shut down and unregisters the channel.
 */
namespace VelriRex.Zenmezo.Service
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.ServiceProcess;
    using System.Text;
    using System.Threading;
    using System.Timers;

    using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;
    using VelriRex.Zenmezo.ConfigurationMgr;
    using VelriRex.Zenmezo.Miscellaneous;
    using VelriRex.Zenmezo.Remoting;
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.InfoLogger;
    using VelriRex.KnownObjects;

    public class ZenmezoService : ServiceBase
    {
        /// <summary>
        /// Created together with m_configThread in CheckConfig; OnStop uses it only while that
        /// thread is still alive.
        /// </summary>
        private ConfigManager Config;
        private Thread m_configThread;
        private ZENMEZOStat mystat;
        private TcpChannel remoteChan;
        /// <summary>
        /// Stays -1 until CheckConfig reads this machine's number; a value below 1 makes startup
        /// retry, and the number also chooses the remoting port.
        /// </summary>
        private int ZenmezoNo = -1;
        /// <summary>
        /// Fires once after 1 s; the handler then switches it to 15 s, disables it on entry and
        /// re-enables it to retry a failed startup step.
        /// </summary>
        private System.Timers.Timer startupTmr = new System.Timers.Timer();
        /// <summary>
        /// The single status table, also used as the lock object shared with ZENMEZOStat.
        /// </summary>
        private DataTable dtRemote = new DataTable();
        /// <summary>
        /// Null until SetupRemoting points it at dtRemote, so UpdateDataTable drops events that
        /// arrive before then.
        /// </summary>
        private static DataTable dtStat;
        /// <summary>
        /// Makes the linked-server setup run at most once, even when the startup handler runs again
        /// after CheckConfig re-arms the timer.
        /// </summary>
        private bool isLinkedSrvAdded;
        private IContainer components;
        
        #region Static Region
        public static DataTable dtStatus
        {
            get { return dtStat; }
        }
        #endregion

        #region DllImport Region
        [DllImport("wininet.dll")]
        extern public static bool InternetGetConnectedState(out int Description, int ReservedValue);

        #endregion

        public ZenmezoService() : base()
        {
            InitializeComponent();
            // Routes exceptions that no code catches, from any thread in the process, to the event
            // log with their full inner-exception chain.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        #region UnhandledException
        /// <summary>
        /// Builds message and stack trace for the outermost exception first, then appends each
        /// inner exception recursively; a null exception gives an empty string.
        /// </summary>
        private string GetFullErrorMsg(Exception ex)
        {
            if (ex == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(string.Format("Exception: {0}", ex.Message));
            sb.AppendLine(string.Format("  Stack Trace: {0}", ex.StackTrace));

            if (ex.InnerException != null)
            {
                sb.AppendLine(GetFullErrorMsg(ex.InnerException));
            }

            return sb.ToString();

        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Falls back to the event-args text when the thrown object is not an Exception.
            string exMessage = e.ToString();
            Exception ex = e.ExceptionObject as Exception;

            if (ex != null)
            {
                exMessage = GetFullErrorMsg(ex);
            }

            this.WriteEventLogEntry(string.Format("Unhandled exception raised: {0}"
                                         , exMessage)
                                         , EventLogEntryType.Error);
        }
        #endregion
        #region Logging
        // Helper method to safely write a message.
        protected void WriteEventLogEntry(
            string source,
            string msg,
            EventLogEntryType entType)
        {
            // Any failure to write the entry is swallowed, so logging can never throw into the
            // caller.
            try
            {
                EventLog.WriteEntry(source, msg, entType);
            }
            catch
            {
                // Ignore any exceptions that could be raised here, and do nothing.
            }
        }

        /// <summary>
        /// Uses the service's own name as the event source.
        /// </summary>
        protected void WriteEventLogEntry(
            string msg,
            EventLogEntryType entType)
        {
            WriteEventLogEntry(ServiceName, msg, entType);
        }

        /// <summary>
        /// Defaults the entry type to Information.
        /// </summary>
        protected void WriteEventLogEntry(
            string source,
            string msg)
        {
            WriteEventLogEntry(source, msg, EventLogEntryType.Information);
        }

        protected void WriteEventLogEntry(
           string msg)
        {
            WriteEventLogEntry(ServiceName, msg);
        }
        #endregion

        #region Service Control
        protected override void OnStart(string[] args)
        {
            // Set Debug Mode
            SystemSettings.DebugMode = false;

            // Logging
            Logger.ModuleName = "ZenmezoService";
            // The service log is written next to the executable.
            Logger.LogFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\VelriRex.ZenmezoService.txt";

            // Archive the old Ca4kZenmezoHost log file (if any).
            string parentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? "");
            // A leftover host log in the same folder is renamed with a date and 12-hour-clock time
            // suffix so it is not mixed into the new one.
            string fName = parentDir + @"\Ca4kZenmezoHost.txt";
            if (File.Exists(fName))
            {
                try
                {
                    string datePart = System.DateTime.Now.ToString("yyyyMMdd_hhmmss");
                    string new_name = parentDir + "\\" + Path.GetFileNameWithoutExtension(fName) + "_" + datePart + ".txt";
                    File.Move(fName, new_name);
                }
                catch
                {
                    // Just eat it if there's a problem moving.
                }
            }

            // The match is on process name without extension, ignoring case; the GUI and the
            // service are not run side by side.
            if (IsProcessRunning("VelriRex.Zenmezo.Gui"))
            {
                Logger.LogToEventLog("Zenmezo Service - Can't start service. already running as app.", EventLogEntryType.Error);
                // Stopping here means the startup timer is never armed.
                this.Stop();
            }
            else
            {
                // The real startup work is deferred to the timer so OnStart returns quickly to the
                // Service Control Manager.
                startupTmr.Interval = 1000;
                startupTmr.Elapsed += new ElapsedEventHandler(startupTmr_Elapsed);
                startupTmr.Start();
            }
        }

        private bool IsProcessRunning(string name)
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                if (p.ProcessName.ToUpper() == name.ToUpper()) return true;
            }
            return false;
        }

        private void startupTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabled first so a slow run of this handler cannot overlap another tick; later
            // retries wait 15 s.
            startupTmr.Enabled = false;
            startupTmr.Interval = 15000;

            int cnt = 0;
            bool status = false;

            // The body sets status to true on its first pass, so the loop runs once: cnt becomes
            // 1, the thread sleeps 5 s and the LAN message below is logged.
            while (!status)
            {
                status = true;

                cnt++;
                if (cnt > 12) break;

                Thread.Sleep(5000);
            }
            if (status) Logger.LogToEventLog("Zenmezo Service - LAN connection good.", EventLogEntryType.Information);

            // Check SQL Server on local station!
            if (!ConfigManager.StartLocalSqlServer())
            {
                // On failure the handler sleeps 30 s and then re-arms the 15 s timer, so the next
                // attempt comes roughly 45 s later.
                Logger.LogToEventLog("Zenmezo Service - Can't start sql server, Sql server may be in starting mode... will try again ...", EventLogEntryType.Warning);
                Thread.Sleep(30000);

                startupTmr.Enabled = true;
                return;
            }
            else Logger.LogToEventLog("Zenmezo Service - Sql Server ready.", EventLogEntryType.Information);

            // Check Connection ...
            ClientData.AccessModule = Assembly.GetExecutingAssembly();
            // These ClientData settings are set before EnsureConnectionSetup.
            ClientData.ClientAppType = ClientAppType.HardwareCommunicationServer;

            if (ClientData.EnsureConnectionSetup(false, false))
            {
                // Connection is up, so the timer is stopped; CheckConfig may re-arm it.
                startupTmr.Enabled = false;

                string exMessage = string.Empty;
                // Perform License Check
                if (!ClientData.ValidLicense("ZENMEZOServer", ref exMessage))
                {
                    Logger.LogToFile(" Start up : Invalid License");
                    this.Stop();
                    return;
                }

                Utils.SetZenmezoWaitTime();
                // CheckConfig either starts the config thread and remoting or re-arms the timer,
                // which repeats this whole handler later.
                CheckConfig();

                // Add Linked servers
                if (!isLinkedSrvAdded)
                {
                    isLinkedSrvAdded = true;
                    string liveServer = "";
                    string liveDB = "";

                    // Get SqlServerInfo
                    ClientData.GetLiveConfigDBSettings(ref liveServer, ref liveDB);
                    // Add Linked Servers
                    Utils.AddLinkedServers(liveServer);
                }

            }
            else
            {
                // No database connection yet, so the handler retries on the next 15 s tick.
                startupTmr.Enabled = true;
            }

        }

        protected override void OnStop()
        {
            startupTmr.Enabled = false;

            // Shutdown of the config worker is requested only when it is still running.
            if (m_configThread != null && m_configThread.IsAlive)
            {
                Config.ShutdownRequest(true);
                // Polls once per second for at most 20 s for the thread to exit, then detaches
                // regardless of whether it did.
                for (int i = 0; m_configThread.IsAlive && i < 20; i++) Thread.Sleep(1000);
                ClientData.DetachComServer();
            }

            // Releases the TCP port so a restart can register it again.
            if (remoteChan != null)
                ChannelServices.UnregisterChannel(remoteChan);

            WriteEventLogEntry("ZenmezoService - OnStop() completed. Service stopped.");
        }
       #endregion

        #region Functional Methods
        /// <summary>
        /// Reads this machine's number; a value below 1 or any exception re-arms the startup timer
        /// and returns before the worker thread or remoting is created.
        /// </summary>
        private void CheckConfig()
        {
            try
            {
                ClientData.ClientAppType = ClientAppType.HardwareCommunicationServer;
                // For example a result of 0 re-arms the timer and returns, while 3 continues to
                // start the worker thread.
                ZenmezoNo = ClientData.GetZENMEZONo(Constants.MachineName);
                if (ZenmezoNo < 1)
                {
                    startupTmr.Start();
                    return;
                }
            }
            catch (Exception)
            {
                Logger.LogToFile("Cannot Ensure Connection to MBL.");
                startupTmr.Start();
                return;
            }

            Config = new ConfigManager();
            // Config.StartExecute runs on its own named thread; OnStop later signals it through
            // ShutdownRequest.
            m_configThread = new Thread(Config.StartExecute);
            m_configThread.Name = "Config";
            m_configThread.Start();

            // Remoting is set up only after the worker thread has started.
            SetupRemoting();
        }

        #endregion

        #region Remoting
        private void SetupRemoting()
        {
            // Both event sources call UpdateDataTable; the subscriptions are made before dtStat is
            // published.
            PanelBase.OnNotifyStatus += new PanelBase.SetStatusCallbackEventHandler(UpdateDataTable);
            ConfigManager.OnNotifyStatus += new ConfigManager.SetStatusCallbackEventHandler(UpdateDataTable);

            SetupDataTable();
            // From here dtStatus and dtRemote are the same object.
            dtStat = dtRemote;				// make remoting data table public

            mystat = new ZENMEZOStat();
            if (ZenmezoNo > -1)
            {
                // Each machine gets its own port: for example ZenmezoNo 4 listens on 5504.
                int pnum = ZenmezoNo + 5500;
                IDictionary rprop = new Hashtable();
                rprop["port"] = pnum;
                rprop["name"] = "HSCStatusRemoting";
                remoteChan = new TcpChannel(rprop, null, null);
                ChannelServices.RegisterChannel(remoteChan, false);
                RemotingConfiguration.ApplicationName = "ZENMEZORemoting";
                // ZENMEZOStat is registered both as a client-activated type and as a single
                // well-known object at URI ZenmezoStat.
                RemotingConfiguration.RegisterActivatedServiceType(typeof(ZENMEZOStat));
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ZENMEZOStat), "ZenmezoStat", WellKnownObjectMode.Singleton);
            }
            else
                Logger.LogToFile("Service Remoting Failed due to CBL-GetZenmezo");

        }

        private void SetupDataTable()
        {
            // Columns must match the names used by SafeRowSet calls and by remote readers.
            dtRemote.Columns.Add("Panel", typeof(System.Int32));
            dtRemote.Columns.Add("Version", typeof(System.String));
            dtRemote.Columns.Add("State", typeof(System.Int32));
            dtRemote.Columns.Add("TzBlks", typeof(System.Int32));
            dtRemote.Columns.Add("MaxCards", typeof(System.Int32));
            dtRemote.Columns.Add("CardCnt", typeof(System.Int32));
            dtRemote.Columns.Add("MaxXact", typeof(System.Int32));
            dtRemote.Columns.Add("Xacts", typeof(System.Int32));
            dtRemote.Columns.Add("MaxAg", typeof(System.Int32));
            dtRemote.Columns.Add("AgBlks", typeof(System.Int32));
            dtRemote.Columns.Add("ExpMem", typeof(System.Int32));
            dtRemote.Columns.Add("ExpIo", typeof(System.String));
            dtRemote.Columns.Add("Retries", typeof(System.Int32));
            dtRemote.Columns.Add("MaxAlp", typeof(System.Int32));
            dtRemote.Columns.Add("RetryFail", typeof(System.Int32));
            dtRemote.Columns.Add("ThreadCount", typeof(System.Int32));
            dtRemote.Columns.Add("PPS", typeof(System.Int32));
            dtRemote.Columns.Add("Flag", typeof(bool));
            // Panel is the primary key, which lets Rows.Find locate a panel's row and rejects
            // duplicate or null panel numbers.
            dtRemote.PrimaryKey = new DataColumn[] {dtRemote.Columns["Panel"]};
        }

        // status event for ZENMEZO status
        private delegate void WriteToComponentDelegate();
        private void UpdateDataTable(object o, StatusEventArgs e)
        {
            // Events arriving before SetupRemoting publishes the table are ignored.
            if (dtStatus == null) return;

            // Event sources and remote reads may run on different threads;
            // ZENMEZOStat.GetChangedData locks the same object.
            lock (dtRemote)		// protect the datatable access for remoting (multi-threaded)
            {
                // @Panel is looked up by primary key; the explicit int casts below need its boxed
                // value to be an int.
                DataRow dr = dtRemote.Rows.Find(e.Param.Item("@Panel").ParamValue);
                if (dr != null)
                {
                    // A status of -1 means the panel's row is dropped.
                    if ((int)e.Param.Item("@Status").ParamValue == -1)
                    {
                        dtRemote.Rows.Remove(dr);
                        return;
                    }
                    try
                    {
                        // The scan finds the row index matching the same panel that Find already
                        // returned, so edits go to that row.
                        for (int i = 0; i < dtRemote.Rows.Count; i++)
                        {
                            if ((int)dtRemote.Rows[i]["Panel"] == (int)e.Param.Item("@Panel").ParamValue)
                            {
                                dr.BeginEdit();

                                SafeRowSet(dtRemote.Rows[i], e.Param, "Version", "@Vers");
                                // Only events with more than three parameters refresh the counters
                                // and set Flag; shorter ones change just Version and leave Flag
                                // unchanged.
                                if (e.Param.Count > 3)
                                {
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "State", "@Status");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "MaxCards", "@MCards");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "CardCnt", "@UCards");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "MaxXact", "@MXact");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "Xacts", "@Xacts");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "MaxAg", "@MAg");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "AgBlks", "@UAg");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "ExpMem", "@XMem");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "ExpIo", "@io");
                                    SafeRowSet(dtRemote.Rows[i], e.Param, "MaxAlp", "@MAlp");
                                    dtRemote.Rows[i]["Flag"] = 1;

                                }
                                dr.EndEdit();
                                break;
                            }
                        }
                    }
                    catch (Exception ex) { WriteEventLogEntry(Environment.UserName, ex.Message); }
                }
                else if (e.Param.Count > 3 && (int)e.Param.Item("@Status").ParamValue != -1)		// new entry
                {
                    try
                    {
                        // A new panel row is built only from a full event; columns whose parameter
                        // is missing stay DBNull.
                        DataRow newRow = dtRemote.NewRow();
                        SafeRowSet(newRow, e.Param, "Panel", "@Panel");
                        SafeRowSet(newRow, e.Param, "Version", "@Vers");
                        SafeRowSet(newRow, e.Param, "State", "@Status");
                        SafeRowSet(newRow, e.Param, "MaxCards", "@MCards");
                        SafeRowSet(newRow, e.Param, "CardCnt", "@UCards");
                        SafeRowSet(newRow, e.Param, "MaxXact", "@MXact");
                        SafeRowSet(newRow, e.Param, "Xacts", "@Xacts");
                        SafeRowSet(newRow, e.Param, "MaxAg", "@MAg");
                        SafeRowSet(newRow, e.Param, "AgBlks", "@UAg");
                        SafeRowSet(newRow, e.Param, "ExpMem", "@XMem");
                        SafeRowSet(newRow, e.Param, "ExpIo", "@io");
                        SafeRowSet(newRow, e.Param, "MaxAlp", "@MAlp");
                        newRow["Flag"] = 1;
                        // Add throws if Panel ended up null or duplicates an existing key; the
                        // catch logs it.
                        dtRemote.Rows.Add(newRow);
                    }
                    catch (Exception ex) { WriteEventLogEntry(Environment.UserName, ex.Message); }
                }
                else if (e.Param.Count == 3)
                {
                    try
                    {
                        // A three-parameter event without @pps describes a new panel; with @pps
                        // its @Status carries the thread count.
                        if (e.Param.Item("@pps") == null)
                        {
                            DataRow newRow = dtRemote.NewRow();
                            SafeRowSet(newRow, e.Param, "Panel", "@Panel");
                            SafeRowSet(newRow, e.Param, "Version", "@Vers");
                            SafeRowSet(newRow, e.Param, "State", "@Status");
                            newRow["Flag"] = 1;
                            dtRemote.Rows.Add(newRow);
                        }
                        else if (dtRemote.Rows.Count > 0)
                        {
                            // Thread count and PPS are stored on the first row in the table,
                            // whichever panel that is; with an empty table they are dropped.
                            dtRemote.Rows[0]["ThreadCount"] = Convert.ToInt32(e.Param.Item("@Status").ParamValue);
                            dtRemote.Rows[0]["PPS"] = Convert.ToInt32(e.Param.Item("@pps").ParamValue);
                            dtRemote.Rows[0]["Flag"] = 1;
                        }
                    }
                    catch (Exception ex) { WriteEventLogEntry(Environment.UserName, ex.Message); }
                }
                else
                    WriteEventLogEntry(Environment.UserName, "WriteToGrid unknown");
            }
        }
        /// <summary>
        /// Copies a parameter into a column only when the parameter exists and its value is not
        /// null, so a missing value never overwrites what the row already holds.
        /// </summary>
        private void SafeRowSet(DataRow pRow, QueryParamList pList, string pCol, string pItem)
        {
            QueryParamObj fakeParam = pList.Item(pItem);
            if (fakeParam != null && fakeParam.ParamValue != null)
                pRow[pCol] = fakeParam.ParamValue;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CanShutdown = true;
            this.ServiceName = "ZenmezoService";
        }
    }

    internal class ZENMEZOStat : System.MarshalByRefObject, IZenmezoRemoting
    {
        public override Object InitializeLifetimeService() { return null; }	// forever lease

        /// <summary>
        /// Returns the live shared table itself, without taking the lock.
        /// </summary>
        public DataTable GetAllData()
        {
            return (ZenmezoService.dtStatus);
        }

        /// <summary>
        /// Returns only rows with Flag set since the last call and clears their flag, so each
        /// change is handed out once.
        /// </summary>
        public DataTable GetChangedData()
        {
            lock (ZenmezoService.dtStatus)		// same table object as dtRemote in the service
            {
                // Clone copies schema and key but no rows.
                DataTable dtChanged = ZenmezoService.dtStatus.Clone();

                foreach (DataRow dr in ZenmezoService.dtStatus.Rows)
                {
                    if (Convert.ToBoolean(dr["Flag"]))
                    {
                        dtChanged.ImportRow(dr);
                        dr["Flag"] = 0;
                        // AcceptChanges marks the row as unmodified after the flag is cleared.
                        dr.AcceptChanges();
                    }
                }
                return dtChanged;
            }
        }

    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new ZenmezoService() 
			};
            // Run blocks while the service is running and hands control to the Service Control
            // Manager.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
