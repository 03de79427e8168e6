/*
 * Runs a Windows service with three timer-driven jobs, started from OnStart in this order: a badge
 * import poll, the ActiveDirectorySync timer, and a move timer. The import tick reads each
 * pipe-delimited .txt file in the Import folder and passes every line to ProcessBadgeInfoRecord.
 * That method either edits the matching person and badge or creates them, then saves through
 * ClientData.SetData; each file then gets a log under Import\Logs and is moved to
 * Import\Processed. The move tick runs the four stored procedures built in InitializeComponent
 * against the communications database. The static counters, flags, custom-field list and partition
 * list are shared between ProcessBadgeInfoRecord and its static helpers. DoBadgeImport resets them
 * for each file and ProcessBadgeInfoRecord for each record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Timers;
using VelriRex.KnownObjects;
using Telratix.Common;
using CardAccess.Settings;
using System.Diagnostics;
using VelriRex.BL.ClientDataHandler;
using System.Data.SqlClient;

namespace VelriRex.DataPumpService
{
    public partial class DataPump : ServiceBase
    {

        /// <summary>
        /// Path of the log that WriteLogFile appends to. It starts empty; DoBadgeImport sets it
        /// once per import file before that file's first log line.
        /// </summary>
        static string logFile = "";
        // The import folder as it stands in a file path on this system ("\Import\" on Windows).
        static readonly string ImportDir = Path.DirectorySeparatorChar + "Import" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Per-file totals. DoBadgeImport resets them before each file and logs them after it, and
        /// ProcessBadgeInfoRecord increments them as records are inserted, updated or found
        /// unchanged.
        /// </summary>
        static int Insertedbadge = 0;
        static int UpdatedBadge = 0;
        static int UpdateSkipped = 0;
        /// <summary>
        /// Operator id written to LastOperator and to AddToPartition calls whenever
        /// ClientData.CurrentOperator is null; ProcessUserField writes it to every user field row
        /// regardless.
        /// </summary>
        static Guid adminOper = new Guid("1EEB696C-0E28-4702-8598-C379C95B45E1");
        /// <summary>
        /// Both flags are refreshed from ClientData at the start of every DoBadgeImport run, so a
        /// change in the database takes effect on the next tick.
        /// </summary>
        static bool EnabledADImport = false;
        static bool EnabledBadgeNotOverwrite = false;
        /// <summary>
        /// Rebuilt for every record by ProcessBadgeInfoRecord and read by NewBadgeRecordProcess and
        /// AddADToPartitionNoId. Keeping them static lets those helpers see the current record's
        /// values without extra parameters.
        /// </summary>
        static List<KeyValuePair<int, string>> lstCustFields = null;
        static List<string> ADPartitions = null;

        /// <summary>
        /// importTmr polls the import folder every pollingInterval ms; moveTmr runs MoveHostData
        /// every DBServiceInterval seconds.
        /// </summary>
        private Timer importTmr;
        private Timer moveTmr;
        /// <summary>
        /// Folder name only; CreateDirectories joins it with the entry assembly's directory to set
        /// importFolderPath, which DoBadgeImport reads.
        /// </summary>
        private string importFolder = "Import";
        private string importFolderPath;
        /// <summary>
        /// Default in milliseconds, replaced in OnStart by Settings.Default.PollingInterval before
        /// the import timer is created.
        /// </summary>
        private int pollingInterval = 5000;
        /// <summary>
        /// 0 runs the built-in DoBadgeImport and 1 runs CustomDataImport.DoBadgeImport; any other
        /// value makes each tick do nothing.
        /// </summary>
        private int importType;
        private int importType1AGNos;
        private static CurrentOperatorClass Oper { get; set; }
        private ActiveDirectorySync ADSync;
        /// <summary>
        /// While true, importTmr_Elapsed returns at once and does no import for that tick.
        /// </summary>
        public static bool AdReadInProcess = false;

        public DataPump()
        {
            // Must run first: it creates scCardAccess and the four move commands that MoveHostData
            // fills in and runs.
            InitializeComponent();
            // Created once with the service; its timer is started in OnStart and stopped in
            // OnStop.
            ADSync = new ActiveDirectorySync();
        }

        /// <summary>
        /// Only the base behaviour runs, so none of the timers is stopped while the service is
        /// paused.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
        }
        protected override void OnContinue()
        {
            base.OnContinue();
        }

        protected override void OnStart(string[] args)
        {
            // All three values come from application settings and are read only here, so changing
            // them needs a service restart.
            importType = Settings.Default.ImportType;
            importType1AGNos = Settings.Default.ImportType1AGNos;
            // Capped because a record holds exactly 16 access group slots; for example a setting
            // of 20 is used as 16.
            if (importType1AGNos > 16)
            {
                importType1AGNos = 16;
            }
            pollingInterval = Settings.Default.PollingInterval;

            // Set before EnsureConnectionSetup so ClientData knows the calling assembly when it
            // sets up its connection.
            ClientData.AccessModule = Assembly.GetExecutingAssembly();
            // Starts any local SQL Server service named in the settings first, so that the
            // connection setup below can reach its databases.
            StartSQLServerIfNotRunning();
            bool setupOk = ClientData.EnsureConnectionSetup(false, false);
            // One initial attempt plus up to four retries two seconds apart: attemt goes 1, 2, 3,
            // 4 and the loop breaks when it is 4. The service keeps starting even if all five
            // attempts fail.
            int attemt = 0;
            while (!setupOk)
            {
                if (attemt > 3)
                {
                    break;
                }
                ++attemt;
                System.Threading.Thread.Sleep(2000);
                setupOk = ClientData.EnsureConnectionSetup(false, false);
            }

            // Creates the folders and starts the import poll. This runs whether or not the
            // connection setup succeeded.
            StartBadgeImportProcess();

            //Start AD sync Process
            if (ADSync != null)
            {
                // The AD sync timer starts after the import timer and before the move timer.
                ADSync.importADTmer.Start();
            }

            StartMoveProcess();
        }

        /// <summary>
        /// Moves what the communications database holds every DBServiceInterval seconds.
        /// </summary>
        private void StartMoveProcess()
        {
            // The settings are loaded once here and captured by the timer delegate, so every later
            // move tick reuses these server and database names.
            CardAccessSettings setting = new CardAccessSettings();
            setting.LoadEsfFile();
            // DBServiceInterval is in seconds and Timer wants milliseconds; for example 30 gives a
            // 30000 ms wait.
            moveTmr = new Timer(setting.DBServiceInterval * 1000);
            // With AutoReset off the timer fires once, and the finally block below restarts it. A
            // tick therefore never overlaps the previous one, and each wait starts only after the
            // previous move has ended.
            moveTmr.AutoReset = false;
            moveTmr.Elapsed += delegate
            {
                try
                {
                    // The current UTC time is the cutoff passed to every stored procedure as
                    // BeforeDateTime.
                    MoveHostData(DateTime.UtcNow, setting);
                }
                catch (Exception ex)
                {
                    // A failed move is only written to the Windows event log; the finally still
                    // schedules the next tick.
                    System.Diagnostics.EventLog.WriteEntry("CA4K-DataPump > MoveHostData: ", ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    // OnStop sets moveTmr to null, so a tick that is still running when the
                    // service stops does not start the timer again.
                    if (moveTmr != null)
                    {
                        moveTmr.Start();
                    }
                }
            };
            moveTmr.Start();
        }

        /// <summary>
        /// Runs the move procedures on the communications database: the host events, status and
        /// in-list rows logged before the given time go to the events database, the badge updates to
        /// the configuration database.
        /// </summary>
        internal void MoveHostData(DateTime beforeDateTime, CardAccessSettings setting)
        {
            // Builds the connection string for the communications database (LiveCOMDBServer /
            // LiveCOMDBDatabase), which the stored procedures run in.
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.ApplicationName = "VelriRex.DataPump";
            sqlBuilder.DataSource = setting.LiveCOMDBServer;
            sqlBuilder.InitialCatalog = setting.LiveCOMDBDatabase;
            // SQL authentication only when both user name and password are set.
            sqlBuilder.IntegratedSecurity = string.IsNullOrEmpty(setting.DatabaseUserName) || string.IsNullOrEmpty(setting.ComDatabasePassword);
            // For example, a user name with an empty password gives integrated security, and
            // neither UserID nor Password is set.
            if (!sqlBuilder.IntegratedSecurity)
            {
                sqlBuilder.UserID = setting.DatabaseUserName;
                sqlBuilder.Password = setting.ComDatabasePassword;
            }
            // The same designer-created connection is reused on every tick. The connection string
            // can be changed only while the connection is closed, which the finally block below
            // guarantees for the next tick.
            scCardAccess.ConnectionString = sqlBuilder.ToString();
            scCardAccess.Open();
            try
            {
                // Runs in this order: events, status, in-list, badge updates. If any procedure
                // throws, the remaining ones are not run, the connection is still closed, and the
                // exception reaches the timer handler.
                foreach (SqlCommand sp in new[] { spMoveEvents, spMoveStatus, spMoveInlist, spMoveBadgeUpdate })
                {
                    // Only the badge-update procedure targets the configuration database; the
                    // other three get the events server and database.
                    bool config = sp == spMoveBadgeUpdate;
                    // All four procedures get the same cutoff, so they move rows logged up to the
                    // same moment. Their output parameters are not read here.
                    sp.Parameters["BeforeDateTime"].Value = beforeDateTime;
                    sp.Parameters["ServerName"].Value = config ? setting.LiveConfigurationServer : setting.LiveEventsServer;
                    sp.Parameters["DatabaseName"].Value = config ? setting.LiveConfigurationDatabase : setting.LiveEventsDatabase;
                    sp.ExecuteNonQuery();
                }
            }
            finally
            {
                scCardAccess.Close();
            }
        }

        private void StartSQLServerIfNotRunning()
        {
            // Acts only when InstallTypeID is 0 or 5. A server name equal to the machine name
            // starts the default MSSQLSERVER service. A name of the form machine\instance starts
            // that named instance's service; for example "PC1\SQLEXPRESS" becomes
            // "MSSQL\SQLEXPRESS" and then "MSSQL$SQLEXPRESS". The comparisons are case-sensitive,
            // and any exception here is discarded so OnStart continues.
            try
            {
                CardAccessSettings setting = new CardAccessSettings();
                setting.LoadEsfFile();
                if (setting.InstallTypeID == 0 || setting.InstallTypeID == 5)
                {
                    if (setting.LiveConfigurationServer == System.Environment.MachineName
                        || setting.LiveEventsServer == System.Environment.MachineName
                        || setting.LiveCOMDBServer == System.Environment.MachineName)
                    {
                        ServiceManager.StartServiceIfNotRunning("MSSQLSERVER");
                    }

                    string sName = string.Empty;
                    if (setting.LiveConfigurationServer.StartsWith(System.Environment.MachineName + "\\"))
                    {
                        sName = setting.LiveConfigurationServer.Replace(System.Environment.MachineName, "MSSQL").Replace("\\", "$");
                        ServiceManager.StartServiceIfNotRunning(sName);
                    }
                    if (setting.LiveEventsServer.StartsWith(System.Environment.MachineName + "\\"))
                    {
                        sName = setting.LiveEventsServer.Replace(System.Environment.MachineName, "MSSQL").Replace("\\", "$");
                        ServiceManager.StartServiceIfNotRunning(sName);
                    }
                    if (setting.LiveCOMDBServer.StartsWith(System.Environment.MachineName + "\\"))
                    {
                        sName = setting.LiveCOMDBServer.Replace(System.Environment.MachineName, "MSSQL").Replace("\\", "$");
                        ServiceManager.StartServiceIfNotRunning(sName);
                    }
                }

            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnStop()
        {
            // The move timer is stopped and set to null before anything else, so a move tick that
            // is still running does not restart it from its finally block.
            if (moveTmr != null)
            {
                moveTmr.Stop();
                moveTmr = null;
            }
            StopBadgeImportProcess();
            // Stops the AD sync timer last; ADSync is always set by the constructor.
            ADSync.importADTmer.Stop();
        }

        private void StartBadgeImportProcess()
        {
            try
            {
                // Must run before the timer starts, because it sets importFolderPath, which
                // DoBadgeImport enumerates on the first tick.
                CreateDirectories();

                // The null check means a second call creates no second timer. The timer keeps
                // AutoReset at its default, and the tick handler stops and restarts it itself.
                if (importTmr == null)
                {
                    this.importTmr = new Timer();
                    this.importTmr.Interval = pollingInterval;
                    this.importTmr.Elapsed += new ElapsedEventHandler(this.importTmr_Elapsed);
                    this.importTmr.Start();
                }
                ClientData.AccessModule = Assembly.GetExecutingAssembly();
                // Keeps the operator returned by ClientData.IsLoginValid for the admin account in
                // Oper. Any exception in this method is discarded, so the service keeps running
                // without folders or timer if something here fails.
                Oper = ClientData.IsLoginValid("admin", "<admin-password>");
            }
            catch (Exception ex)
            {
            }
        }

        private void importTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Returning from inside the try still runs the finally block, which calls Start on
                // the timer that is still running, so polling continues while the AD read is busy.
                if (AdReadInProcess)
                {
                    return;
                }
                // Stopped for the length of the import so a long run over many files is not
                // re-entered by the next tick; the finally restarts it even after an exception.
                importTmr.Stop();
                // The type value was read once in OnStart; for type 1, CustomDataImport receives
                // the capped number of access group slots.
                if (importType == 0)
                {
                    DoBadgeImport();
                }
                else if (importType == 1)
                {
                    CustomDataImport.DoBadgeImport(importType1AGNos);
                }

            }
            catch (Exception ex)
            {
            }
            finally
            {
                importTmr.Start();
            }
        }

        private void StopBadgeImportProcess()
        {
            // Setting the field to null lets a later StartBadgeImportProcess build a fresh timer
            // through its null check.
            if (importTmr != null)
            {
                this.importTmr.Elapsed += new ElapsedEventHandler(this.importTmr_Elapsed);
                this.importTmr.Stop();
                this.importTmr = null;
            }
        }

        private void CreateDirectories()
        {
            try
            {
                // The folders sit next to the service executable. For example, with the executable
                // in C:\Svc, importFolderPath becomes C:\Svc\Import, and the two folders below
                // become C:\Svc\Import\Processed and C:\Svc\Import\Logs.
                string mainPath = Path.GetDirectoryName((Assembly.GetEntryAssembly()).Location);
                importFolderPath = Path.Combine(mainPath, importFolder);
                if (!Directory.Exists(importFolderPath))
                {
                    Directory.CreateDirectory(importFolderPath);
                }

                //processed folder
                string processedFolder = importFolderPath.Replace("Import", "Import\\Processed");
                if (!Directory.Exists(processedFolder))
                {
                    Directory.CreateDirectory(processedFolder);
                }

                //Log folder
                string logFolder = importFolderPath.Replace("Import", "Import\\Logs");
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }
            }
            catch (Exception ex)
            {
                // This runs before DoBadgeImport has set logFile, so WriteLogFile has no log file
                // yet when this message is written.
                WriteLogFile("CreateDirectories : " + ex.Message);
            }
        }

        private void DoBadgeImport()
        {
            try
            {

                // Both flags are read before the file loop, so every file in this run uses the
                // same AD and badge-overwrite settings.
                EnabledADImport = ClientData.EnabledADUserIntegration();
                EnabledBadgeNotOverwrite = ClientData.EnabledBadgeNotOverwrite();

                // Files are handled one at a time. The lookups, log name and counters below are
                // set up again for each file.
                foreach (string file in Directory.EnumerateFiles(importFolderPath, "*.txt"))
                {
                    Insertedbadge = 0;
                    UpdatedBadge = 0;
                    int totFailed = 0;
                    UpdateSkipped = 0;
                    int totBadge = 0;

                    // The field mapping, the access group list and the full Partition table are
                    // loaded once per file and passed to ProcessBadgeInfoRecord for every line.
                    DataSet dsADFieldMapping = ClientData.GetResultSet("getADFieldMapping");
                    //Get Access group list
                    DataSet dsAccessGroup = ClientData.GetResultSet("AccessGroupList");
                    DataSet dsADPartitions = ClientData.SqlQuery("SELECT * FROM Partition");

                    // The time stamp makes both the log name and the processed file name unique
                    // per second. The same date1 value is used for both names.
                    string date1 = "_" + DateTime.Now.ToString("ddMMyyy_HHmmss");
                    //log file
                    logFile = file.Replace(ImportDir, ImportDir + "Logs" + Path.DirectorySeparatorChar).Replace(".txt", "_" + date1 + "_Log.txt");

                    //Read file
                    using (StreamReader sr = new StreamReader(file))
                    {
                        WriteLogFile("Start processing ..." + file);
                        totBadge = 0;
                        while (!sr.EndOfStream)
                        {
                            // Each line has its own try, so a line that throws is logged and the
                            // next line is read. The continue in the catch skips that line's
                            // closing separator.
                            try
                            {
                                string dat = sr.ReadLine();
                                // Blank lines are skipped before totBadge is incremented, so they
                                // are not part of Total Badge.
                                if (string.IsNullOrEmpty(dat))
                                {
                                    continue;
                                }

                                totBadge++;

                                WriteLogFile("-------------------------------------------------------");
                                WriteLogFile(totBadge.ToString() + " - Raw data : " + dat);

                                // Fields are separated by '|'. ProcessBadgeInfoRecord trims them
                                // and reads them by position.
                                string[] vals = dat.Split('|');
                                if (vals.Length > 3)
                                {
                                    // ProcessBadgeInfoRecord returns null or an empty string on
                                    // success and the error text otherwise. Only a non-empty
                                    // result counts toward totFailed.
                                    string message = ProcessBadgeInfoRecord(vals, dsAccessGroup, dsADFieldMapping, dsADPartitions);
                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        //Error
                                        WriteLogFile("Error:" + message);
                                        totFailed++;
                                    }
                                    else
                                    {
                                        //done, add success log
                                        WriteLogFile("Imported Successfully");
                                    }

                                }
                                else
                                {
                                    // A line with fewer than four fields is counted in totBadge
                                    // but not in totFailed.
                                    WriteLogFile("Error: Minimum first 4 fields are required. (Badge|Facility|LName|FName)");
                                }
                            }
                            catch (Exception ex)
                            {
                                WriteLogFile(ex.Message);
                                continue;
                            }

                            WriteLogFile("-------------------------------------------------------");

                        }
                    }

                    //file process done, move file to Processed folder.
                    string processedFile = file.Replace(ImportDir, ImportDir + "Processed" + Path.DirectorySeparatorChar);
                    processedFile = processedFile.Replace(".txt", date1 + ".txt");

                    // Runs after the using block has closed the reader, because the file cannot be
                    // moved while the reader holds it open. If this throws, the outer catch ends
                    // the run for every remaining file until the next tick.
                    File.Move(file, processedFile);
                    // The totals go to the same log file after the move, because logFile is not
                    // changed until the next file.
                    WriteLogFile(string.Format("Total Badge : {0}", totBadge));
                    WriteLogFile(string.Format("Total Imported : {0}", Insertedbadge));
                    WriteLogFile(string.Format("Total Updated : {0}", UpdatedBadge));
                    WriteLogFile(string.Format("Total Failed : {0}", totFailed));
                    WriteLogFile(string.Format("Total Skipped : {0}", UpdateSkipped));

                    WriteLogFile("-------------------------------------------------------");
                    WriteLogFile("Completed.");

                    //update LastADSync variavle
                    QueryParamList bpl = new QueryParamList();
                    bpl.AddParam("VarName1", DbType.String, "LastADSync");
                    bpl.AddParam("VarName2", DbType.String, "LastADSync");
                    bpl.AddParam("VarName3", DbType.String, "LastADSync");
                    bpl.AddParam("VarValue1", DbType.String, System.DateTime.UtcNow.ToString());
                    bpl.AddParam("VarValue2", DbType.String, System.DateTime.UtcNow.ToString());
                    ClientData.GetResultSet("SetGlobalVariable", bpl);
                    // An audit entry is written only when this file inserted or updated at least
                    // one badge.
                    if (Insertedbadge > 0 || UpdatedBadge > 0)
                    {
                        string errString1 = null;
                        string AuditMessage = String.Format("Total Inserted Badges: {0} and Updated Badges: {1} from Active Directory.", Insertedbadge, UpdatedBadge);
                        ClientData.LogAudit("Active Directory Integration", AuditMessage, 0, ref errString1);
                    }

                }
            }
            catch (Exception ex)
            {
                // Only the stack trace goes to the event log, not the exception message.
                System.Diagnostics.EventLog.WriteEntry("CA4K-AD > DoBadgeImport: ", ex.StackTrace, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public string ProcessBadgeInfoRecord(string[] vals, DataSet dsAccessGroup, DataSet dsADFieldMapping, DataSet dsPartitions)
        {
            // Record layout by field index: 0 badge, 1 facility, 2 last name, 3 first name, 4
            // middle initial, 5 SSN, 6-21 access groups, 22 active (default T), 23 activation, 24
            // expiration, 25 department. With AD integration on: 26 AD identifier, 27-31 company,
            // manager, location, supervisor flag, phone, 32 PIN, 33-38 vehicle through access
            // time, 43 partitions and 44 on custom fields. checkForError is always true, so each
            // failed parse marks the record invalid.
            bool checkForError = true;
            bool isNewPerson = false;
            string errString = null;
            try
            {
                DataSet dsData = null;
                int? PIN = null;
                bool isInvalidRecord = false;
                bool isPersonModified = false;
                bool ADIdentiferFound = false;

                Guid PersonGUID = Guid.Empty;
                Guid ADIdentifer = Guid.Empty;

                string comp = string.Empty;
                string supervisor = string.Empty;
                string ph = string.Empty;
                string supName = string.Empty;
                string loc = string.Empty;

                string vehicle = string.Empty;
                string license = string.Empty;
                string gender = string.Empty;
                string dob = string.Empty;
                string contPhone = string.Empty;
                string AccTime = string.Empty;
                string sDate = string.Empty;

                // Sixteen slots filled from fields 6 to 21; each holds either an access group
                // number or a name until the loop below resolves it.
                string[] AccessGroups = new string[16];

                // The shared static lists are emptied for every record, so values from the
                // previous line never carry over.
                lstCustFields = new List<KeyValuePair<int, string>>();
                ADPartitions = new List<string>();

                // Trims the caller's array in place; DoBadgeImport does not use vals again after
                // this call.
                for (int x = 0; x < vals.Length; x++)
                {
                    vals[x] = vals[x].Trim();
                }

                //validate Badge no
                ulong Badge = 0;
                try
                {
                    // Throws on empty, non-numeric or negative text; for example "-5" overflows
                    // and "" fails to format. Badge then stays 0, but parsing goes on so the
                    // facility error is logged too before the record is rejected below.
                    Badge = Convert.ToUInt64(vals[0]);
                }
                catch (Exception ex)
                {
                    isInvalidRecord |= checkForError;
                    WriteLogFile("Badge# " + vals[0] + " - " + ex.Message);
                }
                //validate facility no
                UInt16 Facility = 0;
                try
                {
                    // Facility must fit 0-65535; for example "70000" overflows and marks the
                    // record invalid.
                    Facility = Convert.ToUInt16(vals[1]);
                }
                catch (Exception ex)
                {
                    isInvalidRecord |= checkForError;
                    WriteLogFile("Facility# " + vals[1] + " - " + ex.Message);
                }

                string LastName = vals[2];
                string FirstName = vals[3];
                string MI = vals[4];
                string SSN = vals[5];
                // Copies exactly 16 values starting at index 6, so vals must contain at least 22
                // fields here.
                Array.Copy(vals, 6, AccessGroups, 0, 16);
                string Active = (vals.Length > 22) ? vals[22] : "T";
                string ActDate = (vals.Length > 23) ? vals[23] : string.Empty;
                string ExpDate = (vals.Length > 24) ? vals[24] : string.Empty;
                // The department name is turned into its id here, before the validity check below.
                // With AD integration on, GetDepartmentId may add a new department even for a
                // record that is then rejected.
                string Dept = (vals.Length > 25) ? (!string.IsNullOrEmpty(vals[25])) ? GetDepartmentId(vals[25]) : string.Empty : string.Empty;

                // Each slot is resolved in place. A number that exists keeps its text, because
                // existsAccessGroupNo leaves agNo at 0 for numbers. A known name becomes its
                // number, for example "Lobby" with ValueMember 7 becomes "7". Anything unknown is
                // logged and blanked so ProcessAccessInfo skips it.
                for (int i = 0; i < AccessGroups.Length; ++i)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(AccessGroups[i]))
                        {
                            continue;
                        }

                        int AgNo = 0;
                        if ((existsAccessGroupNo(dsAccessGroup, AccessGroups[i], out AgNo)))
                        {
                            if (AgNo > 0)
                            {
                                AccessGroups[i] = AgNo.ToString();
                            }
                        }
                        else
                        {
                            WriteLogFile("AG# " + AccessGroups[i] + " - Not Found!!!");
                            AccessGroups[i] = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLogFile("AG# " + AccessGroups[i] + " - " + ex.Message);
                    }
                }

                // Both the badge and the facility have been checked and logged at this point, so
                // one message covers either failure.
                if (isInvalidRecord)
                {
                    return "Row of data import has been terminated";
                }

                //Check AD Unique
                if (EnabledADImport)
                {
                    // new Guid throws on malformed text; the outer catch then returns that
                    // exception message as the record's error.
                    ADIdentifer = (vals.Length > 26) ? (!string.IsNullOrEmpty(vals[26])) ? new Guid(vals[26]) : Guid.Empty : Guid.Empty;
                    // True when the record gives an AD identifier but no badge number. The person
                    // is then found by AD identifier alone, and the stored values replace the
                    // file's.
                    ADIdentiferFound = (ADIdentifer != Guid.Empty && Badge == 0);

                    comp = (vals.Length > 27) ? (!string.IsNullOrEmpty(vals[27])) ? GetCompanyId(vals[27]) : string.Empty : string.Empty;
                    supervisor = (vals.Length > 28) ? (!string.IsNullOrEmpty(vals[28])) ? GetSupervisorId(vals[28]) : string.Empty : string.Empty;
                    loc = (vals.Length > 29) ? (!string.IsNullOrEmpty(vals[29])) ? GetLocationId(vals[29]) : string.Empty : string.Empty;
                    supName = (vals.Length > 30) ? vals[30] : string.Empty;
                    ph = (vals.Length > 31) ? vals[31] : string.Empty;

                    // Empty or missing PIN gives 0. Without AD integration PIN stays null, and
                    // AddNewBadge then stores DBNull.
                    PIN = (vals.Length > 32) ? (!string.IsNullOrEmpty(vals[32])) ? Convert.ToInt32(vals[32]) : (int?)0 : (int?)0;
                    vehicle = (vals.Length > 33) ? vals[33] : string.Empty;
                    // The license is normalised through an integer; for example "007" becomes "7",
                    // and non-numeric text throws.
                    license = (vals.Length > 34) ? (!string.IsNullOrEmpty(vals[34])) ? Convert.ToInt32(vals[34]).ToString() : string.Empty : string.Empty;
                    gender = (vals.Length > 35) ? vals[35] : string.Empty;
                    dob = (vals.Length > 36) ? vals[36] : string.Empty;
                    contPhone = (vals.Length > 37) ? vals[37] : string.Empty;
                    AccTime = (vals.Length > 38) ? vals[38] : string.Empty;
                    string lpr = (vals.Length > 39) ? vals[39] : string.Empty;
                    string typedUseCount = (vals.Length > 40) ? vals[40] : string.Empty;
                    string initLoad = (vals.Length > 41) ? vals[41] : string.Empty;
                    string addAuthPT = (vals.Length > 42) ? vals[42] : string.Empty;

                    if (vals.Length > 43)
                    {
                        // Partition names are separated by '^' and empty parts are dropped; for
                        // example "Main^Lab^" gives Main and Lab.
                        string[] Par = vals[43].Split('^');
                        if (Par.Length > 0)
                        {
                            foreach (string s in Par)
                            {
                                if (!string.IsNullOrEmpty(s))
                                {
                                    ADPartitions.Add(s.ToString());
                                }
                            }
                        }
                    }

                    int dlen = vals.Length;
                    if (vals.Length > 44)
                    {
                        // Every field from index 44 is a custom field of the form index^value; for
                        // example "3^Blue" gives key 3 and value Blue. Entries without '^' are
                        // ignored, and a non-numeric index throws.
                        for (int i = 44; i < dlen; i++)
                        {
                            if (!string.IsNullOrEmpty(vals[i]))
                            {
                                string[] col = vals[i].Split('^');
                                if (col.Length > 1)
                                {
                                    lstCustFields.Add(new KeyValuePair<int, string>(Convert.ToInt32(col[0]), col[1].ToString()));
                                }
                            }
                        }
                    }
                }
                // Looks up an existing badge with this number and facility; with AD integration
                // the number may still be 0 here.
                dsData = ClientData.GetBadgeName((long)Badge, (int)Facility);

                if (EnabledADImport && ADIdentifer != Guid.Empty)
                {
                    if (MiscUtils.GotData(dsData))
                    {
                        // A badge and facility already held by a person with a different AD
                        // identifier is refused rather than taken over.
                        if (!string.Equals(dsData.Tables[0].Rows[0]["ADIdentifer"].ToString(), ADIdentifer.ToString()))
                        {
                            return "Badge " + Badge + " and Facility " + Facility + " is already exists";
                        }
                    }

                    QueryParamList bpl = new QueryParamList();
                    bpl.AddParam("ADIdentifer", DbType.Guid, ADIdentifer);
                    // When a person with this AD identifier exists, that person's stored badge and
                    // facility replace the file's. If the file gave no badge, the stored name,
                    // department and other details replace the file's as well.
                    DataSet ds = ClientData.GetResultSet("GetPersonByADIdentifer", bpl);
                    if (MiscUtils.GotData(ds))
                    {
                        Badge = Convert.ToUInt64(MiscUtils.CheckInt64Null("Badge", ds.Tables[0].Rows[0]));
                        Facility = Convert.ToUInt16(MiscUtils.CheckIntNull("Facility", ds.Tables[0].Rows[0]));
                        if (ADIdentiferFound)
                        {
                            LastName = MiscUtils.CheckNull("LastName", ds.Tables[0].Rows[0]);
                            FirstName = MiscUtils.CheckNull("FrstName", ds.Tables[0].Rows[0]);
                            MI = MiscUtils.CheckNull("MiddleName", ds.Tables[0].Rows[0]);
                            SSN = MiscUtils.CheckNull("SSN", ds.Tables[0].Rows[0]);
                            Dept = MiscUtils.CheckNull("DeptID", ds.Tables[0].Rows[0]);
                            comp = MiscUtils.CheckNull("CompanyID", ds.Tables[0].Rows[0]);
                            supervisor = MiscUtils.CheckNull("SupervisorID", ds.Tables[0].Rows[0]);
                            loc = MiscUtils.CheckNull("LocationID", ds.Tables[0].Rows[0]);
                            supName = MiscUtils.CheckNull("Supervisor", ds.Tables[0].Rows[0]);
                            ph = MiscUtils.CheckNull("Phone", ds.Tables[0].Rows[0]);
                            vehicle = MiscUtils.CheckNull("Vehicle", ds.Tables[0].Rows[0]);
                            license = MiscUtils.CheckNull("License", ds.Tables[0].Rows[0]);
                            gender = MiscUtils.CheckNull("Gender", ds.Tables[0].Rows[0]);
                            dob = MiscUtils.CheckNull("DateOfBirth", ds.Tables[0].Rows[0]);
                            contPhone = MiscUtils.CheckNull("ContPhone", ds.Tables[0].Rows[0]);
                            PIN = MiscUtils.CheckIntNull("Pin", ds.Tables[0].Rows[0]);
                            AccTime = MiscUtils.CheckNull("AccessTime", ds.Tables[0].Rows[0]);
                            int ut = MiscUtils.CheckIntNull("AccessTime", ds.Tables[0].Rows[0]);
                            sDate = MiscUtils.CheckNull("SDate", ds.Tables[0].Rows[0]);
                        }
                        // When the file's badge did not match but the AD identifier did, the AD
                        // result takes the edit path below instead of creating a new person.
                        if (!MiscUtils.GotData(dsData))
                        {
                            dsData = ds;
                        }
                    }
                }

                if (MiscUtils.GotData(dsData))
                {
                    //Edit
                    PersonGUID = Guid.Parse(MiscUtils.CheckNull("PersonId", dsData.Tables[0].Rows[0]));
                    // Loads the Personnel write data for this person and badge; all changes below
                    // go into its tables and are saved by one SetData call.
                    BusinessLayerClass stPnBl = GetPersonalBc(PersonGUID, Badge, Facility, ref errString);
                    if (stPnBl != null && string.IsNullOrEmpty(errString))
                    {
                        DataRow drPerson = stPnBl.WriteData.Data.Tables[stPnBl.WriteData.MainTable].Rows[0];

                        // SSN is compared only when the file gives one. UpdatePerson also skips
                        // empty values, so blank fields in the file never clear stored data.
                        if (drPerson["LastName"].ToString() != LastName ||
                            drPerson["FrstName"].ToString() != FirstName ||
                            drPerson["MiddleName"].ToString() != MI ||
                            (!string.IsNullOrEmpty(SSN) && drPerson["SSN"].ToString() != SSN) ||
                            drPerson["DeptID"].ToString() != Dept ||
                            drPerson["CompanyID"].ToString() != comp ||
                            drPerson["SupervisorID"].ToString() != supervisor ||
                            drPerson["ContPhone"].ToString() != ph ||
                            drPerson["LocationID"].ToString() != loc ||
                            drPerson["Supervisor"].ToString() != supName.ToString())
                        {
                            UpdatePerson(drPerson, LastName, FirstName, MI, SSN, Dept, ADIdentifer, comp, supervisor, ph, loc, supName);
                            isPersonModified = true;
                        }

                        DataRow dr = stPnBl.WriteData.Data.Tables["Badge"].Rows[0];


                        // "T" and "t", "1", and "true" in any case mean active; anything else, for
                        // example "F" or "yes", gives 0.
                        int ActBadge = (Active.ToUpper() == "T" || Active == "1" || Active.ToLower() == "true") ? 1 : 0;
                        // Stored dates are parsed as they are, while file dates go through
                        // DateUtc. An AD record's expiration is read with Date and is not shifted.
                        // IsEqual then compares the two forms below.
                        object ActDateOrg = Date(dr["ActvDate"].ToString());
                        object ExpDateOrg = Date(dr["ExprDate"].ToString());
                        object ActDateNew = DateUtc(ActDate);
                        object ExpDateNew = ADIdentifer != Guid.Empty ? Date(ExpDate) : DateUtc(ExpDate);

                        ulong badgeToUpdate = 0;

                        // With an AD identifier the badge number resolved above is kept. The
                        // file's own number replaces it only when overwriting is allowed and the
                        // file supplied a badge. Without an AD identifier the file's number is
                        // always used.
                        if (EnabledADImport && ADIdentifer != Guid.Empty)
                        {
                            badgeToUpdate = Badge;
                            if (!EnabledBadgeNotOverwrite && !ADIdentiferFound)
                            {
                                badgeToUpdate = Convert.ToUInt64(vals[0]);
                            }
                        }
                        else
                        {
                            badgeToUpdate = Convert.ToUInt64(vals[0]);
                        }

                        // The badge row is written only when the number, either date, or the
                        // enabled state differs from what is stored.
                        if (Convert.ToUInt64(dr["Badge"]) != badgeToUpdate ||
                            !IsEqual(ActDateOrg, ActDateNew) ||
                            !IsEqual(ExpDateOrg, ExpDateNew) ||
                            Convert.ToInt32(dr["Enabled"]) != ActBadge)
                        {
                            UpdateBadge(dr, badgeToUpdate, Facility, ActDateNew, ExpDateNew, ActBadge);
                            isPersonModified = true;
                        }

                        if (string.IsNullOrEmpty(errString))
                        {
                            // Passing isPersonModified as updatedRecord makes ProcessAccessInfo
                            // also move the remaining access rows to badgeToUpdate.
                            ProcessAccessInfo(stPnBl, badgeToUpdate, Facility, AccessGroups, isPersonModified);
                        }

                        //Add/ update custom fields
                        if (EnabledADImport && (lstCustFields.Count > 0))
                        {
                            // Existing custom fields are matched by person badge, facility and
                            // field id. A value is replaced only when it differs ignoring case,
                            // and a missing field is added through ProcessUserField.
                            DataTable dt = stPnBl.WriteData.Data.Tables["UserFields"];
                            foreach (KeyValuePair<int, string> itemLst in lstCustFields)
                            {
                                int iUserFieldId = GetUserFieldID(dsADFieldMapping, itemLst.Key);
                                if (iUserFieldId > -1)
                                {
                                    //user field is update if exists other wise add new
                                    DataRow[] rows = dt.Select("Badge= " + Badge + " and Facility=" + Facility + " and UserFieldID =" + iUserFieldId);

                                    if (rows.Length > 0)
                                    {
                                        foreach (DataRow dataRow in rows)
                                        {
                                            //update
                                            if (!string.Equals(dataRow["UserFieldValue"].ToString().ToUpper(), itemLst.Value.ToUpper()))
                                            {
                                                dataRow["UserFieldValue"] = itemLst.Value;
                                                dataRow["LastUpdated"] = DateTime.Now.ToUniversalTime();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //new Add
                                        ProcessUserField(dt, PersonGUID, Badge, Facility, itemLst, dsADFieldMapping);
                                    }
                                }
                            }
                        }

                        //Check data modified
                        if (string.IsNullOrEmpty(errString))
                        {
                            // Nothing is saved when no table has a real change, and the record
                            // counts as skipped instead. AddNewAccessGroup gives each reused
                            // access row a new caObjectID, so any record with an access group
                            // counts as changed.
                            if (CheckModified(stPnBl))
                            {
                                errString = ClientData.SetData(stPnBl.WriteData);
                            }
                            else
                            {
                                UpdateSkipped++;
                            }
                        }

                        if (EnabledADImport && ADIdentifer != Guid.Empty && string.IsNullOrEmpty(errString))
                        {
                            // Only AD records are counted as updated; edits of non-AD records are
                            // not added to UpdatedBadge.
                            UpdatedBadge++;
                        }
                    }

                }
                else
                {
                    //New
                    if (Badge < 1)
                    {

                        if (Facility < 1 && EnabledADImport && ADIdentifer != Guid.Empty && !MiscUtils.GotData(dsData))
                        {
                            //Delete not in use
                            return "AD deleted user didn't match as a Badge";
                        }
                        else
                        {
                            return "Badge cannot be zero";
                        }
                    }

                    int ActBadge = (Active.ToUpper() == "T" || Active == "1" || Active.ToLower() == "true") ? 1 : 0;

                    // Inactive records create nothing: no person and no badge.
                    if (ActBadge > 0)
                    {
                        DataSet dsPerson = null;

                        //check matching record
                        if (IsBadgeExists(SSN, LastName, FirstName, MI, ref dsPerson))
                        {
                            errString = NewBadgeRecordProcess(dsPerson, LastName, FirstName, MI, Active, ActDate, ExpDate, Badge, Facility, Convert.ToInt32(PIN), Dept, AccessGroups, ADIdentifer, dsADFieldMapping);
                            if (string.IsNullOrEmpty(errString))
                            {
                                Insertedbadge++;
                            }
                            return errString;
                        }
                        else
                        {
                            // Returns a Personnel template holding empty person and badge rows;
                            // its tables are filled below and saved with one SetData call.
                            BusinessLayerClass pAddPnBl = ClientData.AddNewPerson(ref errString, true);
                            if (string.IsNullOrEmpty(errString))
                            {
                                // The new id is used as both PersonID and caObjectID of the person
                                // row, and as PersonID of the badge and user field rows.
                                PersonGUID = Guid.NewGuid();
                                // isNewPerson makes the end of the method count non-AD inserts. AD
                                // inserts are counted after SetData below, so each success is
                                // counted once.
                                isNewPerson = !(EnabledADImport && ADIdentifer != Guid.Empty);
                                DataRow dr = pAddPnBl.WriteData.Data.Tables[pAddPnBl.WriteData.MainTable].Rows[0];
                                // Without both names nothing is saved and the record fails with
                                // the message below.
                                if (!string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(FirstName))
                                {
                                    AddNewPerson(dr, PersonGUID, LastName, FirstName, MI, SSN, Dept, ADIdentifer, comp, supervisor, loc, supName, ph);

                                    DataRow drAddBadge = pAddPnBl.WriteData.Data.Tables["Badge"].Rows[0];
                                    object ActDateNew1 = DateUtc(ActDate);
                                    object ExpDateNew1 = ADIdentifer != Guid.Empty ? Date(ExpDate) : DateUtc(ExpDate);

                                    AddNewBadge(drAddBadge, PersonGUID, Badge, Facility, PIN, ActDateNew1, ExpDateNew1, ActBadge);

                                    // Deletes the template's BadgeAccess rows in index order
                                    // before ProcessAccessInfo adds the groups from the file.
                                    DataTable dtAcc = pAddPnBl.WriteData.Data.Tables["BadgeAccess"];
                                    for (int i = 0; i < dtAcc.Rows.Count; i++)
                                    {
                                        dtAcc.Rows[i].Delete();
                                    }

                                    ProcessAccessInfo(pAddPnBl, Badge, Facility, AccessGroups, false);

                                    //Add custom fields
                                    if (EnabledADImport && (lstCustFields.Count > 0))
                                    {
                                        DataTable dt = pAddPnBl.WriteData.Data.Tables["UserFields"];
                                        foreach (KeyValuePair<int, string> itemLst in lstCustFields)
                                        {
                                            if (!string.IsNullOrEmpty(itemLst.Value))
                                            {
                                                ProcessUserField(dt, PersonGUID, Badge, Facility, itemLst, dsADFieldMapping);
                                            }
                                        }
                                    }

                                    // Partition membership is added only after the person has been
                                    // saved. Every new person goes to the admin partition, and
                                    // with AD integration also to the partitions listed in field
                                    // 43.
                                    errString = ClientData.SetData(pAddPnBl.WriteData);

                                    if (string.IsNullOrEmpty(errString))
                                    {
                                        AddToPartitionNoId(PersonGUID);
                                    }

                                    if (EnabledADImport && (ADPartitions.Count > 0) && string.IsNullOrEmpty(errString))
                                    {
                                        AddADToPartitionNoId(dsPartitions, PersonGUID);
                                    }

                                    if (EnabledADImport && ADIdentifer != Guid.Empty && string.IsNullOrEmpty(errString))
                                    {
                                        Insertedbadge++;
                                    }
                                }
                                else
                                {
                                    errString = "First name and Last name is required";
                                }

                            }
                        }
                    }
                    else
                    {
                        return "Not Imported: Badge is disabled";
                    }


                }
            }
            catch (Exception ex)
            {
                // Any exception while handling the record, such as a bad date, PIN or GUID,
                // becomes the returned error text.
                errString = ex.Message;
            }

            if (string.IsNullOrEmpty(errString) && isNewPerson)
            {
                Insertedbadge++;
            }

            return errString;
        }

        /// <summary>
        /// Returns true as soon as any Modified row has a changed column other than LastUpdated
        /// alone, or as soon as any row is Added. Deleted rows are not inspected here.
        /// </summary>
        private bool CheckModified(BusinessLayerClass bl)
        {
            bool retVal = false;
            try
            {
                if (bl != null && bl.BusinessLayerOk)
                {
                    foreach (DataTable dt in bl.WriteData.Data.Tables)
                    {
                        if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                        {
                            // For example, a Modified row whose LastUpdated and LastName changed
                            // returns true, while one where only LastUpdated changed lets the scan
                            // go on.
                            foreach (DataRow dr in dt?.Rows)
                            {
                                if (dr.RowState == DataRowState.Added)
                                {
                                    retVal = true;
                                    break;
                                }
                                if (dr.RowState == DataRowState.Modified)
                                {
                                    List<DataColumn> dc = new List<DataColumn>();
                                    foreach (DataColumn col in dt.Columns)
                                    {
                                        // Equals compares the boxed values, so DBNull in both
                                        // versions counts as unchanged.
                                        if (!dr[col, DataRowVersion.Original].Equals(dr[col, DataRowVersion.Current]))
                                        {
                                            dc.Add(col);
                                        }
                                    }
                                    if (dc.Count > 0)
                                    {
                                        if (dc.Count == 1 && dc[0].ColumnName == "LastUpdated")
                                        {
                                            retVal = false;
                                        }
                                        else
                                        {
                                            retVal = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (retVal) break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the value found so far is returned, and the error goes to the
                // current file's log.
                WriteLogFile("CheckModified : " + ex.Message + ", StackTrace : " + ex.StackTrace);
            }
            return retVal;
        }

        private bool existsAccessGroupNo(DataSet dsAccessGroup, string AccessGroup, out int agNo)
        {
            // A numeric value is only checked for existence by ValueMember, and agNo stays 0. A
            // name is matched exactly against DisplayMember and agNo gets the ValueMember of the
            // last match. Any exception returns false.
            bool Exists = false;
            agNo = 0;
            try
            {
                int iAccGrp = 0;
                //Check Ag exists
                if (int.TryParse(AccessGroup, out iAccGrp))
                {
                    if (MiscUtils.GotData(dsAccessGroup)
                        && dsAccessGroup.Tables[0].Select("ValueMember = " + AccessGroup).Length > 0)
                    {
                        Exists = true;
                    }
                }
                else
                {
                    //by name
                    if (MiscUtils.GotData(dsAccessGroup))
                    {
                        // Single quotes are doubled for the DataTable filter; for example O'Hara
                        // is searched as 'O''Hara'.
                        DataRow[] rows = dsAccessGroup.Tables[0].Select("DisplayMember ='" + AccessGroup.Replace("'", "''") + "'");
                        if (rows.Length > 0)
                        {
                            foreach (DataRow item in rows)
                            {
                                agNo = Convert.ToInt32(item["ValueMember"]);
                            }
                            Exists = true;
                        }
                    }
                }

            }
            catch (Exception exx)
            {
                Exists = false;
            }
            return Exists;

        }

        private static bool IsBadgeExists(string ssn, string lName, string fName, string mi, ref DataSet dsPerson)
        {
            // With an SSN only the SSN is matched; without one, last, first and middle name must
            // all be equal. The inner join returns one row per badge, so a person without any
            // badge is not found.
            bool isExists = false;
            QueryParamList pl = new QueryParamList();
            if (!string.IsNullOrEmpty(ssn))
            {
                pl.AddParam("ssn", DbType.String, ssn);
                dsPerson = ClientData.SqlQuery("Select p.PersonID, p.LastName, p.FrstName, b.Badge, b.Facility, (Select count(*) FROM [Badge] WHERE PersonID = p.PersonID) AS TotalBadgeCount, b.Enabled, p.BadgeDisabledDate, b.caObjectID as BadgeCaObjectId FROM Person p INNER JOIN [Badge] b on b.PersonID = p.PersonID WHERE p.SSN = @ssn", pl);
                if (MiscUtils.GotData(dsPerson))
                {
                    isExists = true;
                }

            }
            else
            {
                pl = new QueryParamList();
                pl.AddParam("LastName", DbType.String, lName);
                pl.AddParam("FrstName", DbType.String, fName);
                pl.AddParam("MiddleName", DbType.String, mi);
                dsPerson = ClientData.SqlQuery("Select p.PersonID, p.LastName, p.FrstName, b.Badge, b.Facility, (Select count(*) FROM [Badge] WHERE PersonID = p.PersonID) AS TotalBadgeCount, b.Enabled, p.BadgeDisabledDate, b.caObjectID as BadgeCaObjectId FROM Person p INNER JOIN [Badge] b on b.PersonID = p.PersonID WHERE p.LastName = @LastName and p.FrstName=@FrstName and p.MiddleName=@MiddleName", pl);

                if (MiscUtils.GotData(dsPerson))
                {
                    isExists = true;
                }
            }

            return isExists;
        }

        private static string NewBadgeRecordProcess(DataSet dsPerson, string lName, string fName, string mi, string active, string actDate, string expDate, ulong Badge, ushort fac, int pinCode, string depart, string[] ags, Guid ADIdentifer, DataSet dsADFieldMapping)
        {
            string errString = null;
            // The first row's person gets the new badge, even if several people match.
            Guid PersonID = Guid.Parse(MiscUtils.CheckNull("PersonId", dsPerson.Tables[0].Rows[0]));

            // The returned template holds that person's row plus a new badge row. The person row
            // is changed only when the name or department differs from the file.
            BusinessLayerClass pAddBnBl = ClientData.AddNewBadge(ref errString, PersonID, true);

            DataRow dr = pAddBnBl.WriteData.Data.Tables[pAddBnBl.WriteData.MainTable].Rows[0];
            if (dr["LastName"].ToString() != lName ||
                            dr["FrstName"].ToString() != fName ||
                            dr["MiddleName"].ToString() != mi ||
                            dr["DeptID"].ToString() != depart)
            {
                UpdatePerson(dr, lName, fName, mi, dr["SSN"].ToString(), depart, ADIdentifer);
            }


            int ActBadge = (active.ToUpper() == "T" || active == "1" || active.ToLower() == "true") ? 1 : 0;
            DataRow drAddBadge = pAddBnBl.WriteData.Data.Tables["Badge"].Rows[0];
            // Both dates go through DateUtc here, including an AD record's expiration.
            object ActDateNew1 = DateUtc(actDate);
            object ExpDateNew1 = DateUtc(expDate);

            AddNewBadge(drAddBadge, PersonID, Badge, fac, pinCode, ActDateNew1, ExpDateNew1, ActBadge);

            DataTable dtAcc = pAddBnBl.WriteData.Data.Tables["BadgeAccess"];
            for (int i = 0; i < dtAcc.Rows.Count; i++)
            {
                dtAcc.Rows[i].Delete();
            }

            ProcessAccessInfo(pAddBnBl, Badge, fac, ags, false);

            //Add custom fields
            if (EnabledADImport && (lstCustFields.Count > 0))
            {
                DataTable dt = pAddBnBl.WriteData.Data.Tables["UserFields"];
                foreach (KeyValuePair<int, string> itemLst in lstCustFields)
                {
                    if (!string.IsNullOrEmpty(itemLst.Value))
                    {
                        ProcessUserField(dt, PersonID, Badge, fac, itemLst, dsADFieldMapping);
                    }
                }
            }

            // Unlike the new-person path, no partition is added here; the caller counts the insert
            // when this returns no error.
            errString = ClientData.SetData(pAddBnBl.WriteData);
            return errString;
        }

        private static void AddNewAccessGroup(BusinessLayerClass bc, UInt16 pAGNo, int pSeqNo, ulong Badge, uint Facility, DateTime agActTime, DateTime agDeactTime)
        {
            // Appends a new access row every time. A default DateTime means no date: that column
            // is left unset instead of being converted to UTC.
            DataTable dt = bc.WriteData.Data.Tables["BadgeAccess"];
            DataRow dr = dt.NewRow();
            dr["LastUpdated"] = DateTime.UtcNow;
            dr["caObjectID"] = Guid.NewGuid();
            dr["Badge"] = Badge;
            dr["facility"] = Facility;
            dr["PointAccess"] = false;
            dr["AGSeq"] = pSeqNo;
            dr["AGroupNo"] = pAGNo;
            dr["UTCOffset"] = MiscUtils.GetUTCOffset;
            if (agActTime != default(DateTime))
            {
                dr["AGroupActivationDate"] = agActTime.ToUniversalTime();
            }
            if (agDeactTime != default(DateTime))
            {
                dr["AGroupExpirationDate"] = agDeactTime.ToUniversalTime();
            }
            dt.Rows.Add(dr);

        }

        public static string ProcessAccessInfo(BusinessLayerClass bc, ulong Badge, UInt16 facility, string[] ags, bool updatedRecord)
        {
            // Reloads the access group list on every call. For each non-empty slot, a number that
            // exists there is written with sequence slot index + 1; for example slot 0 becomes
            // AGSeq 1. Empty slots leave any stored row for that sequence as it is. The returned
            // status is always an empty string.
            bool isAgError = false;
            DataSet dsAccessGroup = ClientData.GetResultSet("AccessGroupList");
            string workingStatus = "";
            // Stamps the person row and the badge row with the same UTC time in one chained
            // assignment.
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] = bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = DateTime.UtcNow;
            for (int i = 0; i < ags.Length; ++i)
            {
                isAgError = string.IsNullOrEmpty(ags[i]);
                if (!isAgError)
                {
                    UInt16 AccessGroup = 0;
                    // Text that is not a number from 0 to 65535 leaves AccessGroup at 0; for
                    // example "70000" gives 0.
                    UInt16.TryParse(ags[i], out AccessGroup);
                    bool DefaultAccessGroup = false;
                    object AccessGroupActivationDate = new object();
                    object AccessGroupExpirationDate = new object();

                    bool AgFound = false;
                    if (MiscUtils.GotData(dsAccessGroup))
                    {
                        //check AccGrpno
                        DataRow[] drs = dsAccessGroup.Tables[0].Select("ValueMember =" + AccessGroup);
                        if (drs.Length > 0)
                        {
                            AgFound = true;
                        }
                    }
                    if (AgFound)
                    {
                        // These arguments select the overload with the object dates and the modify
                        // flag, which reuses the row already stored for this sequence.
                        AddNewAccessGroup(bc, AccessGroup, i + 1, Badge, (uint)facility, AccessGroupActivationDate, AccessGroupExpirationDate, DefaultAccessGroup);
                    }
                }

            }
            // For an edited record, every access row still in use is moved to the new badge
            // number, so a renumbered badge keeps its groups.
            if (updatedRecord)
            {
                DataTable dtAcc = bc.WriteData.Data.Tables["BadgeAccess"];
                if (dtAcc != null && dtAcc.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtAcc.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted && Convert.ToUInt64(dr["Badge"]) != Badge)
                        {
                            dr["Badge"] = Badge;
                        }
                    }
                }
            }
            return workingStatus;
        }

        private static void AddNewAccessGroup(BusinessLayerClass bc, UInt16 pAGNo, int pSeqNo, ulong Badge, uint Facility)
        {
            // Adds one access row with no activation or expiration date set.
            DataTable dt = bc.WriteData.Data.Tables["BadgeAccess"];
            DataRow dr = dt.NewRow();
            dr["LastUpdated"] = DateTime.UtcNow;
            dr["caObjectID"] = Guid.NewGuid();
            dr["Badge"] = Badge;
            dr["facility"] = Facility;
            dr["PointAccess"] = false;
            dr["AGSeq"] = pSeqNo;
            dr["AGroupNo"] = pAGNo;
            dr["UTCOffset"] = MiscUtils.GetUTCOffset;
            dt.Rows.Add(dr);
        }

        private static string GetAgName(string HousingAccess)
        {
            // Returns "number - description" when the group exists, otherwise the query's error
            // text, which is empty when the query just found nothing.
            string errString = "";
            try
            {
                QueryParamList bpl = new QueryParamList();
                bpl.AddParam("AgrpNo", DbType.Int32, HousingAccess);
                DataSet result = ClientData.SqlQuery("SELECT Description from MAccGrp where AgrpNo=@AgrpNo", bpl, ref errString);

                if (MiscUtils.GotData(result))
                {
                    return HousingAccess + " - " + result.Tables[0].Rows[0][0].ToString();
                }
            }
            catch (Exception ex)
            {
                errString = ex.Message;
            }
            return errString;

        }

        public static void AddNewAccessGroup(BusinessLayerClass bc, UInt16 pAGNo, int pSeqNo, ulong Badge, uint Facility, object ActiveDate, object ExpireDate, bool modifyAg)
        {
            DataTable dt = bc.WriteData.Data.Tables["BadgeAccess"];

            // Keeps only the first row with this sequence and deletes the others; for example
            // three rows with AGSeq 2 leave one. Select skips deleted rows, so the lookup below
            // finds the row that was kept.
            DataRow[] drs = dt.Select("AGSeq=" + pSeqNo);
            for (int i = 1; i < drs.Length; i++)
            {
                int indx = dt.Rows.IndexOf(drs[i]);
                dt.Rows[indx].Delete();
            }

            bool mode_new = false;
            DataRow dr = dt.Select("AGSeq=" + pSeqNo).FirstOrDefault();
            // A missing row is added only for a group number above 0. Group 0 deletes the row kept
            // for this sequence, or does nothing if there is none.
            if (dr == null && pAGNo > 0)
            {
                dr = dt.NewRow();
                mode_new = true;
            }
            else if (pAGNo == 0)
            {
                if (dr != null)
                {
                    int indx = dt.Rows.IndexOf(dr);
                    dt.Rows[indx].Delete();
                }
                return;
            }
            dr["LastUpdated"] = DateTime.UtcNow;

            // A reused row gets every column overwritten, including a new caObjectID, which makes
            // it count as modified in CheckModified.
            dr["caObjectID"] = Guid.NewGuid();
            dr["Badge"] = Badge;
            dr["facility"] = Facility;
            dr["PointAccess"] = false;
            dr["AGSeq"] = pSeqNo;
            dr["AGroupNo"] = pAGNo;
            dr["UTCOffset"] = MiscUtils.GetUTCOffset;

            if (mode_new)
            {
                dt.Rows.Add(dr);
            }
        }

        private static void AddNewPerson(DataRow drPerson, Guid PersonID, string LastName, string FirstName, string mi, string ssn, string department, Guid? ADIdentifer = null, string Company = null, string Manager = null, string Location = null, string Supervisor = null, string Phone = null)
        {

            // Fills the empty person row from AddNewPerson; the same id is written to caObjectID
            // and PersonID.
            drPerson["caObjectID"] = PersonID;
            drPerson["PersonID"] = PersonID;
            drPerson["Gender"] = 0;
            drPerson["LastName"] = LastName;
            drPerson["FrstName"] = FirstName;
            drPerson["MiddleName"] = mi;
            drPerson["SSN"] = ssn;
            if (!string.IsNullOrEmpty(department))
            {
                drPerson["DeptID"] = department;
            }
            drPerson["lastUpdated"] = DateTime.UtcNow;
            drPerson["LastOperator"] = ClientData.CurrentOperator != null ? ClientData.CurrentOperator.OperatorId : adminOper;
            drPerson["ExcludeFromPrivacyMode"] = 0;

            // The AD columns are set only with AD integration on. Manager must be GUID text, and
            // Supervisor must be numeric text such as "1": "true" throws here, although
            // UpdatePerson accepts it.
            if (EnabledADImport)
            {
                drPerson["ADIdentifer"] = ADIdentifer;
                if (!string.IsNullOrEmpty(Company))
                {
                    drPerson["CompanyID"] = Company;
                }
                if (!string.IsNullOrEmpty(Manager))
                {
                    drPerson["SupervisorID"] = new Guid(Manager);
                }
                if (!string.IsNullOrEmpty(Location))
                {
                    drPerson["LocationID"] = Location;
                }
                if (!string.IsNullOrEmpty(Supervisor))
                {
                    drPerson["Supervisor"] = Convert.ToInt32(Supervisor);
                }
                if (!string.IsNullOrEmpty(Phone))
                {
                    drPerson["ContPhone"] = Phone;
                }
            }
        }

        public static string AddToPartitionNoId(Guid g)
        {
            // Looks up the admin partition by name and adds the person to it; the returned text is
            // the result of the last AddToPartition call.
            Guid appGuid = Guid.Empty;
            string errString = String.Empty;
            string[] sPartitions = { "Admin Partition" };

            foreach (var sPartition in sPartitions)
            {
                QueryParamList bpl = new QueryParamList();
                bpl.AddParam("PartitionName", DbType.String, sPartition);
                DataSet resultSet = ClientData.SqlQuery("SELECT * FROM Partition WHERE PartitionName=@PartitionName", bpl, ref errString);

                if (MiscUtils.GotData(resultSet))
                {
                    foreach (DataRow row in resultSet.Tables[0].Rows)
                    {
                        Guid partId = Guid.Parse(resultSet.Tables[0].Rows[0]["PartitionID"].ToString());
                        QueryParamList blp = new QueryParamList();
                        blp.AddParam("id", DbType.Guid, g);
                        errString = ClientData.AddToPartition(partId, blp, ClientData.CurrentOperator != null ? ClientData.CurrentOperator.OperatorId : adminOper);
                    }

                }
            }
            return errString;
        }

        public static string AddADToPartitionNoId(DataSet dsPartitions, Guid g)
        {
            Guid appGuid = Guid.Empty;
            // Each partition name from field 43 is matched exactly against the Partition table
            // loaded for the current file. Unknown names are skipped, and only the last
            // AddToPartition result is returned.
            string errString = String.Empty;

            if (ADPartitions.Count > 0)
            {
                foreach (string sPartition in ADPartitions)
                {
                    if (MiscUtils.GotData(dsPartitions))
                    {
                        DataRow[] rows = dsPartitions.Tables[0].Select("PartitionName ='" + sPartition.Replace("'", "''") + "'");
                        if (rows.Length > 0)
                        {
                            foreach (DataRow item in rows)
                            {
                                Guid partId = MiscUtils.CheckGuidNull("PartitionID", item);
                                QueryParamList blp = new QueryParamList();
                                blp.AddParam("id", DbType.Guid, g);
                                errString = ClientData.AddToPartition(partId, blp, ClientData.CurrentOperator != null ? ClientData.CurrentOperator.OperatorId : adminOper);
                            }
                        }
                    }

                }
            }
            return errString;
        }

        private static void AddNewBadge(DataRow drBadge, Guid PersonID, ulong Badge, uint Facility, int? pinCode, object actdate, object dactdate, int enabled)
        {
            // Defaults are applied first, so the columns set below override them.
            SetBadgeDefaults(drBadge);
            drBadge["PersonID"] = PersonID;
            drBadge["Badge"] = Badge;
            drBadge["Facility"] = Facility;
            drBadge["lastUpdated"] = DateTime.UtcNow;
            drBadge["UTCOffset"] = MiscUtils.GetUTCOffset;
            drBadge["LastOperator"] = ClientData.CurrentOperator != null ? ClientData.CurrentOperator.OperatorId : adminOper;
            drBadge["PIN"] = (!pinCode.HasValue) ? Convert.DBNull : pinCode;
            drBadge["ActvDate"] = actdate;
            drBadge["ExprDate"] = dactdate;

            // The file's active flag is used only when the dates allow it: a future activation or
            // a past expiration, compared with UtcNow, stores 0. For example, an expiration in the
            // past disables the badge even when the record says T.
            if (actdate != Convert.DBNull && ((DateTime)actdate) > DateTime.UtcNow)
            {
                drBadge["Enabled"] = 0;
            }
            else if (dactdate != Convert.DBNull && (DateTime)dactdate < DateTime.UtcNow)
            {
                drBadge["Enabled"] = 0;
            }
            else
            {
                drBadge["Enabled"] = enabled;
            }

        }

        public static void SetBadgeDefaults(DataRow dr)
        {
            // A null row is left alone. Enabled set here is always replaced by the enabled rule in
            // AddNewBadge or UpdateBadge.
            if (dr == null)
            {
                return;
            }
            dr["Enabled"] = true;
            dr["Resident"] = true;
            dr["InitLoad"] = true;
            dr["Track"] = false;
            dr["Shunt"] = false;
            dr["DurUse"] = false;
            dr["Escort"] = false;
            dr["AccessTime"] = 0;
            dr["ShuntId"] = 0;
            dr["UseCount"] = 0;
            dr["APBArea"] = 255;
            dr["APBSet"] = 3;
            dr["VehicleTag"] = false;
            dr["HolidayCalendar"] = 0;
            dr["MApbExempt"] = false;
            dr["AgencyCode"] = 0;
            dr["OrgCategory"] = 0;
            dr["OrgAssoc"] = 0;
            dr["SiteNo"] = 0;
            dr["caObjectID"] = Guid.NewGuid();
            dr["FirstInControl"] = 0;
            dr["issue"] = 0;
            dr["series"] = 0;
            dr["SiteNo"] = 0;
            dr["AgencyCode"] = 0;
            dr["PersPIVId"] = 0;
            dr["OrgCategory"] = 0;
            dr["OrgId"] = 0;
            dr["OrgAssoc"] = 0;
            dr["TELRATIXPermissionId"] = 0;
            dr["BadgeType"] = 0;
        }

        private static void UpdateBadge(DataRow drBadge, ulong Badge, uint Facility, object actdate, object dactdate, int enabled)
        {
            // A DBNull date leaves the stored date unchanged. The enabled rule is the same as in
            // AddNewBadge, so a past expiration still disables the badge.
            drBadge["Badge"] = Badge;
            drBadge["Facility"] = Facility;
            drBadge["lastUpdated"] = DateTime.UtcNow;
            if (actdate != DBNull.Value)
            {
                drBadge["ActvDate"] = actdate;
            }
            if (dactdate != DBNull.Value)
            {
                drBadge["ExprDate"] = dactdate;
            }
            drBadge["UTCOffset"] = MiscUtils.GetUTCOffset;
            if (actdate != Convert.DBNull && ((DateTime)actdate) > DateTime.UtcNow)
            {
                drBadge["Enabled"] = 0;
            }
            else if (dactdate != Convert.DBNull && (DateTime)dactdate < DateTime.UtcNow)
            {
                drBadge["Enabled"] = 0;
            }
            else
            {
                drBadge["Enabled"] = enabled;
            }
        }

        public static BusinessLayerClass GetPersonalBc(Guid PersonID, ulong Badge, UInt16 Facility, ref string errString)
        {

            // The same person id is sent as both PersonID and caObjectID, and AgNo is passed as
            // -1; GetData returns the Personnel write data used for editing.
            QueryParamList bpl = new QueryParamList();
            bpl.AddParam("badge", DbType.Int64, Badge);
            bpl.AddParam("facility", DbType.Int32, Facility);
            bpl.AddParam("PersonID", DbType.Guid, PersonID); //person id to caobjectid=personid
            bpl.AddParam("caObjectID", DbType.Guid, PersonID); //person id to caobjectid=personid
            bpl.AddParam("AgNo", DbType.Int32, -1);

            return ClientData.GetData("Personnel", bpl, ref errString, true);
        }

        private static void UpdatePerson(DataRow drPerson, string LastName, string FirstName, string mi, string ssn, string department, Guid? ADIdentifer = null, string Company = null, string Manager = null, string Phone = null, string Location = null, string Supervisor = null)
        {
            // Only non-empty values overwrite the row, so an empty field in the file keeps what is
            // stored.
            if (!string.IsNullOrEmpty(LastName))
            {
                drPerson["LastName"] = LastName;
            }
            if (!string.IsNullOrEmpty(FirstName))
            {
                drPerson["FrstName"] = FirstName;
            }
            if (!string.IsNullOrEmpty(mi))
            {
                drPerson["MiddleName"] = mi;
            }

            if (!string.IsNullOrEmpty(ssn))
            {
                drPerson["SSN"] = ssn;
            }
            if (!string.IsNullOrEmpty(department))
            {
                drPerson["DeptID"] = department;
            }
            drPerson["lastUpdated"] = DateTime.UtcNow;

            if (EnabledADImport)
            {
                // A null identifier prints as an empty string and is stored as Guid.Empty.
                drPerson["ADIdentifer"] = (string.IsNullOrEmpty(ADIdentifer.ToString())) ? Guid.Empty : ADIdentifer;
                if (!string.IsNullOrEmpty(Company))
                {
                    drPerson["CompanyID"] = Company;
                }
                if (!string.IsNullOrEmpty(Location))
                {
                    drPerson["LocationID"] = Location;
                }
                if (!string.IsNullOrEmpty(Manager))
                {
                    drPerson["SupervisorID"] = new Guid(Manager);
                }
                if (!string.IsNullOrEmpty(Phone))
                {
                    drPerson["ContPhone"] = Phone;
                }
                if (!string.IsNullOrEmpty(Supervisor))
                {
                    // "1" or "true" in any case gives 1; anything else, for example "yes", gives
                    // 0.
                    drPerson["Supervisor"] = (Supervisor == "1" || Supervisor.ToLower() == "true") ? 1 : 0;
                }
            }
        }

        private static object Date(string datetime)
        {
            // Empty text gives DBNull. Other text is parsed with the current culture without any
            // shift, and text that is not a date throws FormatException.
            if (string.IsNullOrEmpty(datetime))
            {
                return Convert.DBNull;
            }
            return DateTime.Parse(datetime);
        }

        private static object DateUtc(string datetime)
        {
            if (string.IsNullOrEmpty(datetime))
            {
                return Convert.DBNull;
            }
            // Subtracts the UTC offset in minutes; for example, with GetUTCOffset at -300, 08:00
            // becomes 13:00.
            return DateTime.Parse(datetime).AddMinutes(MiscUtils.GetUTCOffset * -1); ;
        }

        private static bool IsEqual(object orgdate, object newdate)
        {
            bool retVal = false;
            // Both DBNull counts as equal and a single DBNull as different; for example, a stored
            // date against an empty file date counts as a change.
            if (orgdate != Convert.DBNull && newdate != Convert.DBNull)
            {
                if ((DateTime)orgdate == (DateTime)newdate)
                {
                    retVal = true;
                }
            }
            else if (orgdate == Convert.DBNull && newdate == Convert.DBNull)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the department id as text, an id created through CheckAddLookup when AD
        /// integration is on, or an empty string when the name is unknown or the query throws.
        /// </summary>
        private static string GetDepartmentId(string department)
        {
            string errString = "";
            int returnId = 0;
            try
            {
                QueryParamList bpl = new QueryParamList();
                bpl.AddParam("DepartmentName", DbType.String, department);
                DataSet result = ClientData.SqlQuery("SELECT DepartmentID FROM DepartmentInfo WHERE DepartmentName=@DepartmentName", bpl, ref errString);

                if (MiscUtils.GotData(result))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    if (EnabledADImport)
                    {
                        errString = ClientData.CheckAddLookup("deptid", department, ref returnId);
                        if (string.IsNullOrEmpty(errString) && returnId > 0)
                        {
                            return returnId.ToString();
                        }
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // A failed lookup is logged and gives an empty department id.
                WriteLogFile("GetDepartmentId : " + ex.Message);
                errString = string.Empty;
            }
            return errString;
        }

        private static string GetCompanyId(string pCompanyName)
        {
            // Looks up by exact name, and with AD integration on adds the company through
            // CheckAddLookup. Returns an empty string when neither yields an id, and the exception
            // message when the lookup throws.
            string errString = "";
            int returnId = 0;
            try
            {
                QueryParamList bpl = new QueryParamList();
                bpl.AddParam("CompanyName", DbType.String, pCompanyName);
                DataSet result = ClientData.SqlQuery("SELECT CompanyID FROM CompanyInfo WHERE CompanyName=@CompanyName", bpl, ref errString);

                if (MiscUtils.GotData(result))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    if (EnabledADImport)
                    {
                        errString = ClientData.CheckAddLookup("companyid", pCompanyName, ref returnId);
                        if (string.IsNullOrEmpty(errString) && returnId > 0)
                        {
                            return returnId.ToString();
                        }
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                errString = ex.Message;
            }
            return errString;
        }

        private static string GetSupervisorId(string pManager)
        {
            string errString = "";
            // Empty input gives an empty string; otherwise the query text comes from the
            // sql_supervisor setting with @Manager as its parameter. No supervisor is ever added
            // here.
            if (string.IsNullOrEmpty(pManager))
            {
                return errString;
            }
            string retVal = string.Empty;
            try
            {
                QueryParamList bpl = new QueryParamList();
                bpl.AddParam("Manager", DbType.String, pManager);
                DataSet result = ClientData.SqlQuery(Settings.Default.sql_supervisor, bpl, ref errString);

                if (MiscUtils.GotData(result))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                return retVal;
            }
            catch (Exception ex)
            {
                errString = ex.Message;
            }
            return errString;
        }

        private static string GetLocationId(string pLocation)
        {
            // Same pattern as the company lookup: exact match on Location first, then
            // CheckAddLookup when AD integration is on, returning the first column, LocationID.
            string errString = "";
            int returnId = 0;
            try
            {
                QueryParamList bpl = new QueryParamList();
                bpl.AddParam("Location", DbType.String, pLocation);
                DataSet result = ClientData.SqlQuery("SELECT LocationID,Location FROM LocationInfo WHERE Location=@Location", bpl, ref errString);

                if (MiscUtils.GotData(result))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    if (EnabledADImport)
                    {
                        errString = ClientData.CheckAddLookup("locationid", pLocation, ref returnId);
                        if (string.IsNullOrEmpty(errString) && returnId > 0)
                        {
                            return returnId.ToString();
                        }
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                errString = ex.Message;
            }
            return errString;
        }

        private static void WriteLogFile(string message)
        {
            try
            {
                // The file is opened, appended to and closed for each message, with a local time
                // stamp; any failure to write is ignored.
                String strLogText = DateTime.Now.ToString() + " : " + message;

                using (StreamWriter objFilestream = new StreamWriter(logFile, true))
                {
                    objFilestream.WriteLine(strLogText);
                }
            }
            catch { }

        }

        public static bool CheckDate(string date)
        {
            // Empty text counts as a valid date, because missing dates are allowed in the import
            // record.
            if (string.IsNullOrEmpty(date))
            {
                return true;
            }
            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch
            {
            }
            return false;
        }

        private static void ProcessUserField(DataTable dtUserField, Guid PersonID, ulong Badge, ushort facility, KeyValuePair<int, string> itemLst, DataSet dsADFieldMapping)
        {
            try
            {
                DataRow dr = null;
                // Adds a new row only for a non-empty value whose mapping index has a user field.
                // Errors are logged and the record carries on without that field.
                if (!string.IsNullOrEmpty(itemLst.Value))
                {
                    int iUserFieldId = GetUserFieldID(dsADFieldMapping, itemLst.Key);
                    if (iUserFieldId > -1)
                    {
                        dr = dtUserField.NewRow();
                        dr["PersonID"] = PersonID;
                        dr["Badge"] = Badge;
                        dr["Facility"] = facility;
                        dr["UserFieldID"] = iUserFieldId;
                        dr["UserFieldValue"] = itemLst.Value;
                        dr["LastUpdated"] = DateTime.Now.ToUniversalTime();
                        dr["caObjectID"] = Guid.NewGuid();
                        dr["LastOperator"] = adminOper;
                        dr["LastWorkStation"] = Environment.MachineName;
                        dtUserField.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLogFile(ex.Message.ToString() + ", StackTrace: " + ex.StackTrace.ToString());
            }
        }

        private static int GetUserFieldID(DataSet dsADFieldMapping, int fieldIndex)
        {
            // Maps a record's custom-field index to its UserFieldID through MappingIndex. It
            // returns -1 when there is no mapping, and with duplicate mappings the last row wins.
            int retval = -1;
            if (MiscUtils.GotData(dsADFieldMapping))
            {
                DataRow[] drs = dsADFieldMapping.Tables[0].Select("MappingIndex = " + fieldIndex);
                if (drs.Length > 0)
                {
                    foreach (DataRow item in drs)
                    {
                        retval = Convert.ToInt32(item["UserFieldID"]);
                    }
                }
            }
            return retval;
        }

    }
}
