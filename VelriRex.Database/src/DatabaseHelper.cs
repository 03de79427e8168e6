/*
 * Creates, updates, connects to, backs up, restores, attaches and detaches SQL Server databases,
 * and reads and writes a handful of application tables. To create a database, CreateDatabase runs
 * a login script, then ExecuteDatabaseScript for each name. ExecuteDatabaseScript runs a create
 * script, applies a schema snapshot and runs a defaults script, through ExecuteSQLScriptFile and
 * ExecuteSnapShotFile. Updates go from UpdateDatabases to UpdateDatabase, which runs scripts,
 * applies a snapshot, runs a defaults procedure and writes a build row. Shared instance state
 * includes the name being created, remembered credentials, ExceptionMessage and err. Engine and
 * SMO progress is relayed to subscribers through the public events, and most failures are logged
 * to the Windows event log and reported as false, empty or default results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RedGate.Legacy.ProgressTasks;

using RedGate.SQLCompare.Engine;
using RedGate.SQLCompare.Engine.Deployment;
using RedGate.SQLCompare.Engine.Model;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

using VelriRex.Database.Properties;

namespace VelriRex.Database
{
    /// <summary>
    /// The attribute is a code access security demand for unrestricted permission, and it applies
    /// to every member of the class.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
    public class DatabaseHelper
    {
        #region Global variables

        /// <summary>
        /// The delegates below type the public events. Each event is raised from a private helper
        /// or progress handler that first checks for subscribers, so raising with no subscribers
        /// does nothing.
        /// </summary>
        public delegate void DisplayHandler(string text);

        /// <summary>
        /// Carries a percentage and status text taken from SMO backup progress notifications.
        /// </summary>
        public delegate void SetBackupProgressCallBack(int progress, string status);

        public delegate void SetProgressCallBack(int iProgress);

        public delegate void SetRestoreProgressCallBack(int progress, string status);

        public delegate void StatusHandler(string message);

        public delegate void UpdateStatusHandler(string message);

        /// <summary>
        /// Holds the database name that the create script's name placeholder is replaced with. It
        /// keeps the last value assigned until the next creation.
        /// </summary>
        private string DBNAMETOBECREATED;

        /// <summary>
        /// Set to null when RestoreSMODatabase starts and to the exception message when the restore
        /// fails, so callers read it after a false result.
        /// </summary>
        public string err;
        public string msg;

        /// <summary>
        /// Status sink handed to the comparison engine's Database and Work objects. Through the
        /// subscription made in the constructor, engine messages reach OnStatus and engine
        /// percentages reach OnProgress.
        /// </summary>
        public event StatusEventHandler legacyStatusEventHandler;

        /// <summary>
        /// Credentials that CreateDatabase passes to every script it runs. Empty values make
        /// ExecuteSQLScriptFile and ExecuteSnapShotFile register and execute with Windows
        /// authentication.
        /// </summary>
        private string USER = "";
        private string PASSWORD = "";
        /// <summary>
        /// Folder of this assembly, computed once per instance. The resource values used as script
        /// and snapshot names are file names joined to this folder.
        /// </summary>
        private string ASSEMBLYPATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        #endregion

        public DatabaseHelper()
        {
            // Without this subscription, status raised by the engine through
            // legacyStatusEventHandler would reach no handler and no UI text or progress would
            // appear during script and snapshot runs.
            legacyStatusEventHandler += StatusCallBack;
        }

        #region General Functions

        /// <summary>
        /// Each generated name is a fixed prefix followed by GenerateDateTime's stamp. Names made
        /// within the same second are identical, so two databases of one kind created in quick
        /// succession collide.
        /// </summary>
        public string GenerateLiveConfigDatabaseName()
        {
            return "caLiveConfiguration_" + GenerateDateTime();
        }

        public string GenerateArchiveConfigDatabaseName()
        {
            return "caArchiveConfiguration_" + GenerateDateTime();
        }

        public string GenerateLiveEventsDatabaseName()
        {
            return "caLiveEvents_" + GenerateDateTime();
        }

        public string GenerateArchiveEventsDatabaseName()
        {
            return "caArchiveEvents_" + GenerateDateTime();
        }

        public string GenerateLiveCOMDBDatabaseName()
        {
            return "caCOMDB_" + GenerateDateTime();
        }

        /// <summary>
        /// Uses the local clock with one-second resolution: month, day, four-digit year, an
        /// underscore, then 24-hour hours, minutes and seconds, 15 characters in all.
        /// </summary>
        public string GenerateDateTime()
        {
            return DateTime.Now.ToString("MMddyyyy_HHmmss");
        }

        /// <summary>
        /// Chooses the folder for new data files. It is the primary file folder of an existing
        /// database on the server when a name is given and the SMO lookup succeeds; otherwise it is
        /// a Database folder under the common application data directory.
        /// </summary>
        public string GenerateDatabasePath(string serverName="", string databaseName="", string user="", string password="")
        {
            
            string dbpath = string.Empty;
            // Without a database name the server is not queried and the default application-data
            // folder is used.
            if (!string.IsNullOrEmpty(databaseName))
            {
                dbpath = GetDatabasePath(serverName, databaseName, user, password);
            }

            string dbtopath = string.Empty;
            if (string.IsNullOrEmpty(dbpath))
            {
                //New CA4K Database path for older version machine
                string commonpath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+@"\CardAccess\";
                // commonpath ends with a separator, so LastIndexOf finds that trailing one and
                // Substring drops it. Path.Combine then adds Database as a child of the vendor
                // folder rather than producing a doubled separator.
                int dirSaperatorIndex = commonpath.LastIndexOf(Path.DirectorySeparatorChar);
                dbtopath = Path.Combine(commonpath.Substring(0,dirSaperatorIndex), "Database");
            }
            else
            {
                dbtopath = dbpath;
            }

            // FileInfo resolves relative paths against the current directory before GetPathRoot
            // takes the drive or share root, for example C:\ for C:\Data\Db.
            string dbRootPath = Path.GetPathRoot((new FileInfo(dbtopath)).FullName);
           
            bool rootExists = Directory.Exists(dbRootPath);
            // The folder is created only when its drive exists; creation failures are logged and
            // the path is still returned.
            if (rootExists && !Directory.Exists(dbtopath))
            {
                try
                {
                    Directory.CreateDirectory(dbtopath);

                }
                catch (Exception ex)
                {
                    WriteToEventLog(ex, "Directory.CreateDirectory("+dbtopath+")");
                }
            }

            return dbtopath;
        }
        #endregion

        #region EVENTS

        /// <summary>
        /// Raised with the name of each database as CreateDatabase starts creating it.
        /// </summary>
        public event DisplayHandler OnDisplay;
        // create the event
        public event StatusHandler OnStatus;

        // create the event
        public event SetProgressCallBack OnProgress;

        public event SetBackupProgressCallBack OnBackupProgress;

        public event SetRestoreProgressCallBack OnRestoreProgress;

        /// <summary>
        /// Receives per-database progress lines from UpdateDatabases, separately from the engine
        /// status sent through OnStatus.
        /// </summary>
        public event UpdateStatusHandler OnUpdateStatus;

        /// <summary>
        /// Status text is dropped when nobody has subscribed. This helper is used both by
        /// StatusCallBack and by the creation steps that announce their own stage.
        /// </summary>
        private void SetText(string text)
        {
            if (OnStatus != null)
                OnStatus(text);
        }

        private void SetUpdateText(string text)
        {
            if (OnUpdateStatus != null)
                OnUpdateStatus(text);
        }

        private void SetDisplay(string text)
        {
            if (OnDisplay != null)
                OnDisplay(text);
        }

        /// <summary>
        /// Invoked by the engine through legacyStatusEventHandler. The message is always forwarded
        /// before the percentage is filtered.
        /// </summary>
        private void StatusCallBack(object sender, StatusEventArgs e)
        {
            SetText(e.Message);
            // -1 means no percentage; values above 100 are ignored too.
            if (e.Percentage != -1 && e.Percentage <= 100)
                ProgressView(e.Percentage);
        }

        private void ProgressView(int iProgress)
        {
            if (OnProgress != null)
                OnProgress(iProgress);
        }

        #endregion

        #region EXECUTE-CREATEDATABASE

        /// <summary>
        /// Logs under the caller-supplied source name; any logging failure is swallowed.
        /// </summary>
        public void WriteToEventLog(Exception er, string p)
        {
            // Only er.Message is logged, under source p, with no stack trace or inner exception. A
            // null exception throws inside the try and is swallowed, so nothing is written.
            try
            {
                WriteToEventLog(er.Message, p, EventLogEntryType.Error);
            }
            catch
            { }
        }

        /// <summary>
        /// The current Windows user name is used as the event source, and the single-argument
        /// overload writes an information entry. Any failure, such as a missing source without
        /// rights to create it, is swallowed.
        /// </summary>
        public void WriteToEventLog(string message)
        {
            try
            {
                EventLog.WriteEntry(Environment.UserName, message);
            }
            catch
            {
            }
        }

        public void WriteToEventLog(string Message, string EventSource, EventLogEntryType EventType)
        {
            try
            {
                // Creating an event source needs administrative rights; failures are swallowed.
                if (!EventLog.SourceExists(EventSource))
                    EventLog.CreateEventSource(EventSource, "Application");

                // The entry goes to the log the source is registered with; a source created just
                // above is registered in the Application log.
                using (var sourceLog = new EventLog
                                    {
                                        Source = EventSource
                                    })
                {
                    sourceLog.WriteEntry(Message, EventType);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds one database in up to three stages against the given server. A dbtype that
        /// matches none of the three snapshot cases skips the snapshot stage but still runs the
        /// defaults. An exception inside a stage is logged and leaves result as it was before that
        /// stage.
        /// </summary>
        private bool ExecuteDatabaseScript(string server, string db, string path, string UID, string PWD, int dbtype)
        {
            bool result = false;

            string script = (Resources.CREATEDB);
            try
            {
                // Passed through a field rather than a parameter, so two creations must not run at
                // the same time on one instance.
                DBNAMETOBECREATED = db;
                // Runs against master because the target database does not exist yet. path is the
                // folder that replaces the file-path placeholder in the create script.
                result = ExecuteSQLScriptFile(script, server, "master", path, UID, PWD);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "CreateDBFile");
            }

            // Each later step is combined with the earlier results, so the returned value is
            // true only when every step succeeded.
            switch (dbtype)
            {
                case (int)DatabaseTypeList.LiveConfigDB:
                    script = (Resources.CONFIGSNAPSHOT);
                    try
                    {
                        result &= ExecuteSnapShotFile(script, server, db, UID, PWD);
                    }
                    catch (Exception ex)
                    {
                        WriteToEventLog(ex, "CreateDatabaseObjects");
                    }
                    break;
                case (int)DatabaseTypeList.LiveEventDB:
                    script = (Resources.EVENTSSNAPSHOT);
                    try
                    {
                        result &= ExecuteSnapShotFile(script, server, db, UID, PWD);
                    }
                    catch (Exception ex)
                    {
                        WriteToEventLog(ex, "CreateDatabaseObjects");
                    }
                    break;
                case (int)DatabaseTypeList.ComDB:
                    script = (Resources.COMDBSNAPSHOT);
                    try
                    {
                        result &= ExecuteSnapShotFile(script, server, db, UID, PWD);
                    }
                    catch (Exception ex)
                    {
                        WriteToEventLog(ex, "CreateDatabaseObjects");
                    }
                    break;
            }
            // The defaults script runs against the new database for every dbtype, after the
            // snapshot has created its objects.
            script = Resources.CADEFAULTS;
            {
                try
                {
                    SetText("Adding defaults..");
                    result &= ExecuteSQLScriptFile(script, server, db, path, UID, PWD);
                }
                catch (Exception ex)
                {
                    WriteToEventLog(ex, "AddDefaults");
                }
            }
            return result;
        }


        /// <summary>
        /// Test Connection to DB after closing the connection. Not using connection pool
        /// </summary>
        /// <param name="server">sql server name</param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool TestConnection(string server, string user, string password)
        {
            // Uses SQL authentication; the four-argument overload in turn tests against master.
            return TestConnection(server, user, password, false);
        }
        public bool TestConnection(string server, string user, string password, Boolean isWin)
        {
            return TestConnection(server, "master", user, password, isWin);
        }
        /// <summary>
        /// Opens and disposes a fresh connection. ExceptionMessage is cleared on entry and holds
        /// the failure text when false is returned, for example for bad credentials or an
        /// unreachable server.
        /// </summary>
        public bool TestConnection(string server, string database, string user, string password, Boolean isWin)
        {            
            try
            {
                ExceptionMessage = string.Empty;
                string connString = string.Empty;
                if(isWin)
                {
                    connString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, database);
                }else
                {
                    connString = "Data Source='" + server + "';Initial Catalog='" + database +
                                        "';user id='" + user + "';password='" + password +
                                        "' ";
                }
                using (SqlConnection Conn = new SqlConnection(connString))
                {
                    Conn.Open();
                    // Open throws when it cannot connect, and the catch turns that into false, so
                    // a completed Open normally leaves the state Open.
                    if (Conn.State == ConnectionState.Open)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)//Connection exception is not a problem so no need to log
            {
                ExceptionMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Checks that server can reach linkedServer by querying that server's master.sys.servers
        /// through a four-part name. The result is true only when both the local connection and the
        /// remote query succeed.
        /// </summary>
        public bool TestLinkedServerConnection(string server, string database, string user, string password, string linkedServer, Boolean isWin)
        {
            bool ConnMessage = false;
            try
            {
                ExceptionMessage = string.Empty;
                string connString = string.Empty;
                if (isWin)
                {
                    connString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, database);
                }
                else
                {
                    connString = "Data Source='" + server + "';Initial Catalog='" + database + "';user id='" + user + "';password='" + password + "' ";
                }

                using (SqlConnection Conn = new SqlConnection(connString))
                {
                    Conn.Open();
                    // Closing brackets in the linked server name are doubled, so the name stays
                    // one bracketed identifier inside the four-part name.
                    SqlCommand sqlCmd = new SqlCommand("select name from [" + (linkedServer ?? string.Empty).Replace("]", "]]") + "].[master].sys.servers", Conn);
                    try
                    {
                        // ExecuteNonQuery still runs the SELECT remotely; the rows are discarded
                        // and only whether it throws matters. Unlike TestConnection, a failure
                        // here clears ExceptionMessage but does not set it.
                        sqlCmd.ExecuteNonQuery();
                        ConnMessage = true;
                    }
                    catch (Exception)
                    {
                        ConnMessage = false;
                    }
                }
            }
            catch (Exception) //Connection exception is not a problem so no need to log
            {
                ConnMessage = false;
            }
            return ConnMessage;
        }

        /// <summary>
        /// ScriptFile is a file name, not script text. The method registers the target database
        /// with the comparison engine, reads the file from beside the assembly, splits it into
        /// batches and runs them with a BlockExecutor. It returns true only when the block executes
        /// without an exception, and registration, missing-file and read errors all give false.
        /// </summary>
        private bool ExecuteSQLScriptFile(string ScriptFile, string server, string database, string DBPath, string UID, string PWD)
        {
            bool result = false;
            RedGate.SQLCompare.Engine.Database db = null;
            BlockExecutor ex;
            ExecutionBlock block = null;
            StreamReader file = null;
            string filepath;

            try
            {
                
                // A trailing separator is always appended, so callers pass the folder without one
                // and an empty path becomes a lone "\".
                DBPath = DBPath + "\\";
                db = null;
                db = new RedGate.SQLCompare.Engine.Database();
                db.Status = legacyStatusEventHandler;

                try
                {
                    // Both a user and a password are required for SQL authentication; otherwise
                    // Windows authentication is used.
                    if (!string.IsNullOrEmpty(UID) && !string.IsNullOrEmpty(PWD))
                    {
                        // A connection or permission problem surfaces here, before any script text
                        // is read, and goes to the catch that shows message boxes.
                        db.Register(new ConnectionProperties(server, database, UID, PWD), Options.Default);
                    }
                    else
                    {
                        db.Register(new ConnectionProperties(server, database), Options.Default);
                    }
                }
                catch (Exception ex1)
                {
                    WriteToEventLog(ex1, "ExecuteSQLScriptFile");
                    // These message boxes block the calling thread until the user dismisses each
                    // one, so this path needs an interactive desktop session.
                    MessageBox.Show(string.Format("ExecuteSQLScriptFile: {0}", ex1.Message));
                    MessageBox.Show(ex1.Source);
                    // InnerException may be null, which throws here and is caught by the outer
                    // handler.
                    MessageBox.Show(ex1.InnerException.ToString());
                    MessageBox.Show("Check Main screen Status line for last file processed.");
                    return false;
                }

                // A new executor and block are created per call, so batches from one script never
                // mix with another's.
                ex = new BlockExecutor();
                block = new ExecutionBlock();

                filepath = ASSEMBLYPATH + "\\" + ScriptFile;
                // Scripts are resolved next to this assembly; a missing file returns false without
                // a message.
                if (!File.Exists(filepath))
                    return false;

                file = new StreamReader(filepath);
                string script = file.ReadToEnd();
                
                // Placeholders are substituted only for the create-database script;
                // DBNAMETOBECREATED must be set before this call, which ExecuteDatabaseScript
                // does.
                if(ScriptFile==Resources.CREATEDB)
                {
                    // Both placeholders are replaced everywhere they occur. If the script joined
                    // <#DBFILEPATH> to a file name, a path of C:\Data would give C:\Data\ followed
                    // by the name, because DBPath already carries the trailing backslash.
                    script = script.Replace("<#DBNAME>", DBNAMETOBECREATED);
                    script = script.Replace("<#DBFILEPATH>", DBPath);
                    
                }
                // The script is split into batches on lines holding only "GO", so that text
                // inside identifiers or strings is left as it is.
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    // For example, the text after a final GO is only whitespace and is not added,
                    // so no empty batch is sent to the server.
                    if (!string.IsNullOrWhiteSpace(batch))
                        block.AddBatch(batch);
                }

                try
                {
                    if (!string.IsNullOrEmpty(UID) && !string.IsNullOrEmpty(PWD))
                    {
                       // false selects SQL authentication with the given login. An exception from
                       // this branch is only logged by the outer catch, while the Windows branch
                       // below also shows it to the user.
                       ex.ExecuteBlock(block, server, database, false, UID, PWD);
                    }
                    else
                    {
                        try
                        {
                           ex.ExecuteBlock(block, server, database, true, "", "");
                        }
                        catch (Exception ex1)
                        {
                            WriteToEventLog(ex1, "ExecuteSQLScriptFileBlock");
                            MessageBox.Show(string.Format("ExecuteSQLScriptFileBlock: {0}", ex1.Message + "\n" + ex1.Source));
                            MessageBox.Show(ex1.Source);
                            return false;
                        }
                    }
                    result = true;
                }
                catch (Exception ex1)
                {
                    WriteToEventLog(ex1, "ExecuteSQL");
                    result = false;
                }

                // Disposing and nulling here means the finally block, which covers the early
                // returns and exceptions, finds nothing left to dispose a second time.
                block.Dispose();
                db.Dispose();
                file.Dispose();
                block = null;
                db = null;
                file = null;
                return result;
            }
            catch (Exception ex1)
            {
                WriteToEventLog(ex1, "ExecuteSQL");
                return false;
            }
            finally
            {
                if (block != null) block.Dispose();
                if (db != null) db.Dispose();
                if (file != null) file.Dispose();
            }
        }

        /// <summary>
        /// Loads a saved schema snapshot from beside the assembly, registers the live database,
        /// compares the two, selects every difference and executes the generated deployment. A
        /// missing snapshot file returns false without contacting the server.
        /// </summary>
        private bool ExecuteSnapShotFile(string ScriptFile, string server, string database, string UID, string PWD)
        {
            bool result = false;
            string filepath;

            try
            {
               filepath = ASSEMBLYPATH + "\\" + ScriptFile;

                if (File.Exists(filepath))
                {
                    RedGate.SQLCompare.Engine.Database db = null;
                    db = new RedGate.SQLCompare.Engine.Database();
                    RedGate.SQLCompare.Engine.Database dbo = null;
                    dbo = new RedGate.SQLCompare.Engine.Database();

                    dbo.Status = legacyStatusEventHandler;

                    // The snapshot-loaded db is the comparison's source and the registered dbo its
                    // target; only dbo reports status through legacyStatusEventHandler.
                    db.LoadFromDisk(filepath, null);
                    if (!string.IsNullOrEmpty(UID) && !string.IsNullOrEmpty(PWD))
                    {
                        dbo.Register(new ConnectionProperties(server, database, UID, PWD), Options.Default);
                    }
                    else
                    {
                        dbo.Register(new ConnectionProperties(server, database), Options.Default);
                    }
                    // Comparing the snapshot against the live database and selecting every
                    // difference makes the live schema match the snapshot, including dropping
                    // objects the snapshot lacks.
                    Differences diffs = db.CompareWith(dbo, Options.Default, null, null);
                    foreach (Difference diff in diffs)
                    {
                        diff.Selected = true;
                    }
                    // The deployment script is built to run at READ COMMITTED isolation.
                    var work = new Work("READ COMMITTED");
                    work.BuildFromDifferences(diffs, Options.Default, true);
                    // Status is attached after BuildFromDifferences, so build progress is not
                    // relayed and only later work status reaches the handler.
                    work.Status = legacyStatusEventHandler;
                    // The execution block is disposed by the using statement even when execution
                    // throws.
                    using (IExecutionBlock block = work.ExecutionBlock)
                    {
                        try
                        {
                            BlockExecutor ex = new BlockExecutor();

                            if (!string.IsNullOrEmpty(UID) && !string.IsNullOrEmpty(PWD))
                            {
                                try
                                {
                                    // Only SqlException is caught in this branch. Any other
                                    // exception falls to the catch logged as 03, with no message
                                    // box, and result stays false.
                                    ex.ExecuteBlock(block, server, database, false, UID, PWD);
                                    result = true;
                                }
                                catch (SqlException ex2)
                                {
                                    WriteToEventLog(ex2, "ExecuteSnapshot 01");
                                    MessageBox.Show(string.Format("Error creating DB ExecuteBlock 01: {0} in {1}", ex2.Message, ex2.Procedure));
                                }
                            }
                            else
                            {
                                try
                                {
                                    ex.ExecuteBlock(block, server, database, true, "", "");
                                    result = true;
                                }
                                catch (SqlException ex2)
                                {
                                    WriteToEventLog(ex2, "ExecuteSnapshot 02");
                                    MessageBox.Show(string.Format("Error creating DB ExecuteBlock 02: {0} in {1}", ex2.Message, ex2.Procedure));
                                }
                                catch (Exception ex2)
                                {
                                    WriteToEventLog(ex2, "ExecuteSnapshot 02");
                                    MessageBox.Show(string.Format("Error creating DB ExecuteBlock 02: {0}", ex2.Message));
                                }
                            }
                        }
                        catch (Exception ex1)
                        {
                            WriteToEventLog(ex1, "ExecuteSnapshot 03");
                        }
                    }
                    // Reached only when no exception escapes; an earlier throw leaves both engine
                    // databases undisposed.
                    db.Dispose();
                    dbo.Dispose();
                }
                return result;
            }
            catch (Exception ex1)
            {
                WriteToEventLog(ex1, "Execute Snapshot 04");
                return false;
            }
        }

        /// <summary>
        /// Builds a connection string with SqlConnectionStringBuilder. The application name and
        /// workstation id are both the machine name, an empty database means master, and the
        /// connect timeout is 30 seconds. The user and password are set even when integrated
        /// security is chosen.
        /// </summary>
        public string GetConnectionString(string server, string database, string user, string password)
        {
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.ApplicationName = Environment.MachineName;
                builder.DataSource = server;
                 if (!string.IsNullOrEmpty(database))
                {
                    builder.InitialCatalog = database;
                }
                else
                {
                    builder.InitialCatalog = "master";
                }
                builder.WorkstationID = Environment.MachineName;
                builder.UserID = user;
                builder.Password = password;
                // An empty user name switches to Windows authentication; a null user throws and
                // the method returns null.
                if (user.Length==0)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.IntegratedSecurity = false;
                }

               // 30 seconds is the time allowed to establish a connection, not a command timeout.
               builder.ConnectTimeout = 30;                     

                return builder.ConnectionString;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Runs a query and returns its rows as a new DataTable. Every failure returns an empty
        /// table with no columns, so a failed query looks like a result with no rows except for the
        /// missing columns.
        /// </summary>
        public DataTable ExecuteData(string Query, string server, string database, string user, string password)
        {
            SqlConnection Conn = new SqlConnection();
            // A null connection string from a failed build makes Open throw, which returns an
            // empty table like any other failure.
            Conn.ConnectionString = GetConnectionString(server, database, user, password);
            try
            {
                if (Conn.State == ConnectionState.Closed)
                    Conn.Open();

                // With the connection already open, Fill uses it and leaves it open, so it is
                // closed explicitly on the next lines.
                var cmd = new SqlDataAdapter(Query, Conn);
                var dt = new DataTable();
                cmd.Fill(dt);
                Conn.Close();
                return dt;
            }
            catch (Exception)
            {
                // A fresh table is returned instead of a partly filled one, so callers never see
                // rows from a query that failed midway.
                var dt = new DataTable();
                Conn.Close();
                return dt;
            }
        }

        /// <summary>
        /// Execute SQL file without display
        /// </summary>
        public bool ExecuteSQLFile(string FilePathName, string liveserver, string livedatabase, string UID, string PWD, ref string errMsg)
        {
            // Reads the whole file and runs it through SMO's ServerConnection. Its ExecuteNonQuery
            // handles GO batch separators, which a plain SqlCommand would reject. On success
            // errMsg is cleared; on failure it holds the exception message.
            string scriptreadtoexecute = "";
            SqlConnection myConnection = null;
            try
            {
                var Conn = new SqlConnection();

                string connString = string.Empty;

                // An empty UID selects Windows authentication, and PWD is not checked in that
                // case.
                if (string.IsNullOrEmpty(UID))
                {
                    connString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", liveserver, livedatabase);
                }
                else
                {
                    connString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=False;Persist Security Info=True;User ID={2};Password={3}", liveserver, livedatabase, UID, PWD);
                }

                myConnection = new SqlConnection(connString);

                var file = new FileInfo(FilePathName);
                using (var reader = file.OpenText())
                {
                    scriptreadtoexecute = reader.ReadToEnd();
                }

                // The SMO connection is built on a Microsoft.Data.SqlClient connection from the
                // same string, independent of the System.Data.SqlClient myConnection above.
                var myServer = new Microsoft.SqlServer.Management.Smo.Server(new ServerConnection(new Microsoft.Data.SqlClient.SqlConnection(connString))); 

                myServer.ConnectionContext.ExecuteNonQuery(scriptreadtoexecute);
                myConnection.Close();
                //for clearing account Password cache 
                SqlConnection.ClearAllPools();
                errMsg = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                WriteToEventLog(ex, "CardAccess Utilities : ExecuteSQLFile");
                if (ex.InnerException != null)
                {
                    WriteToEventLog(ex.InnerException, "CardAccess Utilities : ExecuteSQLFile Inner");
                }
                // The complete script text is written to the event log after the error details, so
                // the failing statement can be found there.
                WriteToEventLog("ExecuteSQLFile : Query : " + scriptreadtoexecute);
                return false;
            }
            finally
            {
                if (myConnection != null) myConnection.Dispose();
            }
        }

        /// <summary>
        /// Execute DataBase Query
        /// </summary>
        public bool ExecuteDataNoReturn(string Query, string liveserver, string livedatabase, string UID, string PWD, ref string errMsg)
        {
            // The public form sends no parameters and always logs the query text on failure.
            return ExecuteDataNoReturn(Query, liveserver, livedatabase, UID, PWD, ref errMsg, new SqlParameter[0], true);
        }

        /// <summary>
        /// Runs one non-query command and returns true when it completes. Callers such as
        /// UpdateLoginPassword turn logQuery off so the statement text is not written to the event
        /// log.
        /// </summary>
        private bool ExecuteDataNoReturn(string Query, string liveserver, string livedatabase, string UID, string PWD, ref string errMsg, SqlParameter[] parameters, bool logQuery)
        {            
            var Conn = new SqlConnection();
            try
            {
                string connString = string.Empty;

                if (string.IsNullOrEmpty(UID))
                {
                    connString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", liveserver, livedatabase);
                }
                else
                {
                    connString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=False;Persist Security Info=True;User ID={2};Password={3}", liveserver, livedatabase, UID, PWD);
                }
                Conn.ConnectionString = connString;
                Conn.Open();
                var cmd = new SqlCommand(Query, Conn);
                // A timeout of 0 lets the command run with no time limit.
                cmd.CommandTimeout = 0;
                // An empty array adds nothing. Parameters are bound by their names, which must
                // match the placeholders in Query.
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
                Conn.Close();
                cmd.Connection.Close();
                //for clearing account Password cache 
                SqlConnection.ClearAllPools();
                errMsg = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                WriteToEventLog(ex, "CardAccess Utilities : ExecuteDataNoReturn");
                if (ex.InnerException != null)
                {
                    WriteToEventLog(ex.InnerException, "CardAccess Utilities : ExecuteDataNoReturn Inner");
                }
                if (logQuery)
                {
                    WriteToEventLog("ExecuteDataNoReturn : Query : " + Query);
                }
                return false;
            }
            finally
            {
                Conn.Dispose();
            }
        }
                
        /// <summary>
        /// Lists the tables of one database through SMO. Each table becomes an SQLTableClass with
        /// its name, owner and parent database name, and with its modification date, creation date
        /// and row count stored as strings. On any failure the list gathered so far is returned,
        /// which may be partial or empty.
        /// </summary>
        public ArrayList GetSQLTableList(string server, string DB, string UID, string PWD)
        {
            var Conn = new ServerConnection(server);

            {
                if (string.IsNullOrEmpty(UID))
                {
                    Conn.LoginSecure = true;
                }
                else
                {
                    Conn.LoginSecure = false;
                    Conn.Login = UID;
                    Conn.Password = PWD;
                }

            }

            ArrayList Result = new ArrayList();

            try
            {
                // An unknown database name gives no database from the collection. The access to
                // Tables then throws, and the catch returns an empty list.
                Microsoft.SqlServer.Management.Smo.TableCollection Tables = (new Microsoft.SqlServer.Management.Smo.Server(Conn)).Databases[DB].Tables;

                foreach (Microsoft.SqlServer.Management.Smo.Table tab in Tables)
                {
                    var table = new SQLTableClass
                                    {
                                        TableName = tab.Name,
                                        Owner = tab.Owner,
                                        Parent = tab.Parent.Name,
                                        ModifiedDate = tab.DateLastModified.ToString(),
                                        CreateDate = tab.CreateDate.ToString(),
                                        RowCount = tab.RowCount.ToString()
                                    };

                    Result.Add(table);
                }
                // Disconnect is called on both the success and failure paths, so the SMO
                // connection does not stay open.
                Conn.Disconnect();
                return Result;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "CardAccess Utilities");
                Conn.Disconnect();
                return Result;
            }
        }

        public DataTable GetArchiveDatabaseList(string server, string database, string user, string password)
        {
             string Query = "SELECT [ServerName],[DatabaseName],[DatabaseType] FROM [dbo].[DatabaseList]";
             return ExecuteData(Query, server, database, user, password); 
        }
   
       
        /// <summary>
        /// Filters on this machine's name, so each workstation reads only the settings rows stored
        /// under its own name.
        /// </summary>
        public DataTable GetWorkStationSettings(string server, string database, string user, string password)
        {
             string Query = "SELECT * FROM WorkStationSettings WHERE WorkstationName ='" + Environment.MachineName + "'";
             return ExecuteData(Query, server, database, user, password); 
        }

        public DataTable GetSystemSettings(string server, string database, string user, string password)
        {
            string Query = "SELECT * FROM SystemSettings";
            return ExecuteData(Query, server, database, user, password);
        }

        /// <summary>
        /// Creates one or two databases of the same type, with files under path. It first runs the
        /// login script against master, then calls ExecuteDatabaseScript for db1 and, if that
        /// succeeded, for db2. A null db1 leaves result as the login script's outcome, which then
        /// decides whether db2 is created.
        /// </summary>
        public bool CreateDatabase(string server, string db1, string db2, string UID, string PWD, string path, int dbType)
        {
            bool result = false;
            string script = null;

            try
            {
                // Same drive check as GenerateDatabasePath: the folder is created only when its
                // root exists, and a creation failure is logged without stopping.
                if (Directory.Exists(Path.GetPathRoot((new FileInfo(path)).FullName)) && !Directory.Exists(path))
                {
                    try
                    {
                        Directory.CreateDirectory(path);

                    }
                    catch (Exception ex)
                    {
                        WriteToEventLog(ex, "Directory.CreateDirectory()");
                    }

                }

                // Credentials persist in fields for later calls when both are given; otherwise the
                // previous values, initially empty, are reused.
                if (!string.IsNullOrEmpty(UID) && !string.IsNullOrEmpty(PWD))
                {
                    USER = UID;
                    PASSWORD = PWD;
                }

                // Lets the form repaint before the long-running scripts start.
                Application.DoEvents();

                script = (Resources.CICUSER);
                try
                {
                    SetText("Creating SQL Server login..");
                    // The login script's result is overwritten when db1 is given, so a failed
                    // login script alone does not stop database creation.
                    result = ExecuteSQLScriptFile(script, server, "master", path, USER, PASSWORD);
                }
                catch (Exception ex)
                {
                    WriteToEventLog(ex,"CreatingSQLServerlogin");
                }

                //creating database
                if (db1 != null)
                {
                    SetDisplay("Creating Database : " + db1);
                    // For example, db1 failing leaves result false, so db2 is skipped and false is
                    // returned even when db2 is non-null.
                    result = ExecuteDatabaseScript(server, db1, path, USER, PASSWORD, dbType);
                }
                // The second database is created only if the first succeeded.
                if (result)
                {
                    if (db2 != null)
                    {
                        SetDisplay("Creating Database : " + db2);
                        result = ExecuteDatabaseScript(server, db2, path, USER, PASSWORD, dbType);
                    }
                }
                return (result);
            }
            catch (Exception ex)
            {
                string s = "ex.Message: " + ex.Message + " | ex.StackTrace): " + ex.StackTrace;
                WriteToEventLog(s, "CreateDatabase", EventLogEntryType.Error);
                return (result);
            }
        }
        #endregion

        #region UPDATEDATABASE

        /// <summary>
        /// Updates each listed database in turn. Because each iteration overwrites result, the
        /// returned value reflects only the last database, and failures of earlier ones appear only
        /// in the event log entries written after the loop. A null list throws, and the catch
        /// returns false.
        /// </summary>
        public bool UpdateDatabases(List<SQLHelper.DBinfo> dblist)
        {

            bool result = false;
            int dbType = 0;
            ArrayList faileddb = new ArrayList();
            try
            {
                // An empty list counts as success.
                if (dblist.Count > 0)
                {
                    var helper = new SQLHelper();
                    foreach (SQLHelper.DBinfo db in dblist)
                    {
                        helper.GetCardAccessVersion(db.Server, db.Name, db.UID, db.PWD, ref dbType, true);
                        // GetCardAccessVersion reports the type through dbType, and it is
                        // incremented before use so it can be compared with the DatabaseTypeList
                        // values in UpdateDatabase's switch.
                        dbType++;
                        SetUpdateText( "Updating : " + db.Server + " , " + db.Name);

                        // Each database uses its own server and credentials from its DBinfo entry.
                        result = UpdateDatabase(db.Server, db.Name, db.UID, db.PWD, dbType);
                        if (!result)
                        {
                            // Failures do not stop later databases; they are logged at the end.
                            faileddb.Add(db.Name);
                        }
                    }

                    // Sent even when some databases failed; those failures are logged just below.
                    SetUpdateText("All Databases updated.");
                    if (faileddb.Count > 0)
                    {
                        for (int i = 0; i < faileddb.Count; i++)
                        {
                            WriteToEventLog("Unable to Update " + faileddb[i].ToString());
                        }
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Update Database");
                return result;
            }
            return result;
        }

        /// <summary>
        /// Brings one database up to date in a fixed order: the pre-update script, the snapshot for
        /// its type, the server options script, the defaults procedure and a BuildInfo row. It
        /// returns true only when the snapshot step and both scripts succeed. A dbType that matches
        /// no case leaves result false, so the method returns false even if the scripts succeeded.
        /// </summary>
        public bool UpdateDatabase(string server, string database, string UID, string PWD, int dbType)
        {
            bool result = false;
            bool pre_result = false;
            try
            {
                // The empty path has no effect here, because placeholders are replaced only in the
                // create script.
                pre_result = ExecuteSQLScriptFile(Resources.PREUPDATESCRIPT, server, database, "", UID, PWD);

                switch (dbType)
                {
                    case (int)DatabaseTypeList.LiveConfigDB:
                        result = ExecuteSnapShotFile(Resources.CONFIGSNAPSHOT, server, database, UID, PWD);
                        break;
                    case (int)DatabaseTypeList.LiveEventDB:
                        result = ExecuteSnapShotFile(Resources.EVENTSSNAPSHOT, server, database, UID, PWD);
                        break;
                    case (int)DatabaseTypeList.ComDB:
                        result = ExecuteSnapShotFile(Resources.COMDBSNAPSHOT, server, database, UID, PWD);
                        break;
                }

                // The options script's result is combined with the pre-update result, so both
                // outcomes are returned.
                pre_result = ExecuteSQLScriptFile(Resources.SERVEROPTIONS, server, database, "", UID, PWD) && pre_result;

                string errMsg = string.Empty;
                // The procedure name runs as command text with no arguments, and its outcome is
                // not checked.
                ExecuteDataNoReturn("ca_sp_caDefaultsUpd", server, database, UID, PWD, ref errMsg);

                // The build row is written whatever the earlier steps returned, so it records the
                // version read back from the database rather than confirming a successful update.
                UpdateBuildInfo(server, database, UID, PWD, dbType);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Update Database");
                return result && pre_result;
            }
            // For example, snapshot true, pre-update true and options false give pre_result false,
            // and false is returned.
            return result && pre_result;
        }

        /// <summary>
        /// Reads the current version from the database and appends a BuildInfo row holding it and
        /// the local time. All errors are swallowed, so a missing table or failed insert leaves no
        /// trace except ExecuteDataNoReturn's own logging.
        /// </summary>
        private void UpdateBuildInfo(string server, string database, string UID, string PWD, int dbType)
        {
            try
            {
                var helper = new SQLHelper();

                // dbType is passed by reference, but any change the helper makes stays local to
                // this method.
                int buildVersion = helper.GetCardAccessVersion(server, database, UID, PWD, ref dbType, true);
                string errMsg = string.Empty;
                // The timestamp is passed as a typed parameter.
                ExecuteDataNoReturn("insert into BuildInfo (BuildNumber, LastChanged) values (" + string.Format("{0},@LastChanged", buildVersion) + ")", server, database, UID, PWD, ref errMsg, new[] { new SqlParameter("@LastChanged", DateTime.Now) }, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// AttachDatabase uses this to compare a data file's stored version with the server's
        /// before attaching, with -1 meaning the file could not be read.
        /// </summary>
        public int GetMdfFileVersion(string MdfFile)
        {
            try
            {
                using (var fs = File.OpenRead(MdfFile))
                {
                    var reader = new BinaryReader(fs);
                    // Skips a fixed 73828-byte prefix and reads the next two bytes as a
                    // little-endian value (low byte + high byte * 256), so the result ranges 0 to
                    // 65535; a file shorter than 73830 bytes throws inside the try and yields -1.
                    reader.ReadBytes(73828);
                    var result = reader.ReadBytes(2);
                    // For example, bytes 0x10 then 0x01 give 16 + 1 * 256 = 272.
                    return result[0] + result[1]*256;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Attaches DBFile1 and DBFile2 as DatabaseName through sp_attach_db on master, but only
        /// after the version check below passes. Errors and refusals are shown in message boxes and
        /// return false.
        /// </summary>
        public bool AttachDatabase(string Server, string DatabaseName, string DBPath, string DBFile1, string DBFile2,
                                   string UID, string PWD, Boolean WinAuthentication)
        {
            SqlConnection myConn = null;
            try
            {
                string sqlConstr = "Data Source=" + Server + ";Initial Catalog=master" +
                            " ;Persist Security Info=True;User ID=" + UID + ";Password=" + PWD;
                string sqlIntSecurity = string.Format("Data Source={0};Initial Catalog={1}{2}", Server, "master", ";Integrated Security=True");
                if (WinAuthentication)
                {
                    myConn = new SqlConnection(sqlIntSecurity);
                }
                else
                {
                    myConn = new SqlConnection(sqlConstr);
                }
                // One command object is used first to read master's version and later, with its
                // type and text changed, to run sp_attach_db.
                var myCommand = new SqlCommand("SELECT DATABASEPROPERTYEX('master', 'version')");
                myCommand.Connection = myConn;
                myConn.Open();
                if (myConn.State == ConnectionState.Open)
                {
                    // The file version is read only after the connection opened, so an unreachable
                    // server fails before the data file is touched.
                    int mainDbVersion = GetMdfFileVersion(DBFile1);

                    // Attaches only when the server's master version is at least the file's
                    // version and the file was readable; a -1 from GetMdfFileVersion always takes
                    // the refusal branch.
                    if (((int) myCommand.ExecuteScalar() >= mainDbVersion) && mainDbVersion > -1)
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.CommandText = "sp_attach_db";

                        var Parameter = new SqlParameter("@dbName", DatabaseName);
                        myCommand.Parameters.Add(Parameter);
                        SqlParameter Parameter1 = new SqlParameter("@filename1", DBFile1);
                        myCommand.Parameters.Add(Parameter1);

                        var Parameter2 = new SqlParameter("@filename2", DBFile2);
                        myCommand.Parameters.Add(Parameter2);
                        myCommand.ExecuteNonQuery();
                        // The finally block disposes the connection again, and repeating Dispose
                        // on a SqlConnection has no further effect.
                        myConn.Close();
                        myConn.Dispose();
                        return true;
                    }
                    else
                    {
                        myConn.Close();
                        myConn.Dispose();
                        MessageBox.Show(
                            "Cannot update database to an older version of Sql Server than the version it was created with");
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                if (myConn != null) myConn.Dispose();
            }
        }

        /// <summary>
        /// Detaches a database on master after forcing it single-user and offline. Every failure
        /// returns false without logging or a message, and the connection is not closed on that
        /// path.
        /// </summary>
        public bool DetachDatabase(string Server, string DatabaseName, string UID, string PWD, Boolean WinAuthentication)
        {
            try
            {
                string sqlConstr = string.Format("Data Source={0}" + ";Initial Catalog=master" + " ;Persist Security Info=True;User ID={1};Password={2}",Server,UID,PWD);
                string sqlIntSecurity = string.Format("Data Source={0};Initial Catalog={1}{2}", Server, "master", ";Integrated Security=True");
                SqlConnection myConn;
                if (WinAuthentication)
                {
                    myConn = new SqlConnection(sqlIntSecurity);
                }
                else
                {
                    myConn = new SqlConnection(sqlConstr);
                }
                var myCommand = new SqlCommand();
                myConn.Open();
                myCommand.Connection = myConn;
                // The ALTER statements run as one text batch before the procedure call, so other
                // sessions are ended before the detach starts.
                myCommand.CommandType = CommandType.Text;
                // Closing brackets are doubled so the name stays a single bracketed identifier.
                string quotedDatabaseName = "[" + (DatabaseName ?? string.Empty).Replace("]", "]]") + "]";
                // Single-user then offline with immediate rollback ends other sessions so the
                // detach is not blocked by open connections.
                myCommand.CommandText = "USE [master] " + "; ALTER DATABASE " + quotedDatabaseName +
                                        " SET SINGLE_USER WITH ROLLBACK IMMEDIATE " +
                                        "; ALTER DATABASE " + quotedDatabaseName +
                                        " SET OFFLINE WITH ROLLBACK IMMEDIATE " + ";";
                myCommand.ExecuteNonQuery();

                // The same command is reused: its type switches to stored procedure, and the name
                // is passed as a parameter to sp_detach_db.
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "sp_detach_db";

                var Parameter = new SqlParameter("@dbName", DatabaseName);
                myCommand.Parameters.Add(Parameter);

                myCommand.ExecuteNonQuery();
                myConn.Close();
                myConn.Dispose();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Registers remoteserver as a linked server on server, then maps every local login to the
        /// remote login UID/PWD. The same UID and PWD are also used to connect to server with SQL
        /// authentication.
        /// </summary>
        public bool AddLinkServer(string server, string remoteserver, string UID, string PWD)
        {
            try
            {
                var myConn = new SqlConnection("Data Source=" + server + ";Initial Catalog=master" +
                                               " ;Persist Security Info=True;User ID=" + UID + ";Password=" + PWD);
                var myCommand = new SqlCommand();
                myCommand.Connection = myConn;
                myConn.Open();
                myCommand.CommandType = CommandType.Text;
                myCommand.Parameters.AddWithValue("@remoteserver", remoteserver ?? string.Empty);
                // With the product name 'SQL Server', the linked server name is also used as the
                // remote server's network name.
                myCommand.CommandText = "EXEC sp_AddLinkedServer @remoteserver,'SQL Server'";
                myCommand.ExecuteNonQuery();

                // Parameters stay on the command, so @remoteserver from the first call is reused
                // by the login mapping.
                myCommand.Parameters.AddWithValue("@UID", UID ?? string.Empty);
                myCommand.Parameters.AddWithValue("@PWD", PWD ?? string.Empty);
                myCommand.CommandText = "EXEC sp_AddLinkedSrvlogin @remoteserver,false,NULL,@UID,@PWD";
                myCommand.ExecuteNonQuery();

                myConn.Close();
                myConn.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "LinkServer");
                return false;
            }
        }

        /// <summary>
        /// Connects with Windows authentication when serveruid is empty. A login mapping is added
        /// only when remoteserveruid is given; otherwise only the linked server entry is created.
        /// </summary>
        public bool AddLinkServer(string server, string remoteserver, string serveruid, string serverPWD, string remoteserveruid, string remoteserverPWD)
        {
            try
            {
                string conn = "Data Source=" + server + ";Initial Catalog=master" +
                                               " ;Persist Security Info=True;User ID=" + serveruid + ";Password=" + serverPWD;

                if (string.IsNullOrEmpty(serveruid))
                {
                    conn = string.Format("Data Source={0};Initial Catalog={1}{2}", server, "master", ";Integrated Security=True");
                }
                var myConn = new SqlConnection(conn);

                var myCommand = new SqlCommand();
                myCommand.Connection = myConn;
                myConn.Open();
                myCommand.CommandType = CommandType.Text;
                myCommand.Parameters.AddWithValue("@remoteserver", remoteserver ?? string.Empty);
                myCommand.CommandText = "EXEC sp_AddLinkedServer @remoteserver,'SQL Server'";
                myCommand.ExecuteNonQuery();

                // The mapping uses NULL as the local login, so it applies to every local login on
                // server.
                if (!string.IsNullOrEmpty(remoteserveruid))
                {
                    myCommand.Parameters.AddWithValue("@remoteserveruid", remoteserveruid);
                    myCommand.Parameters.AddWithValue("@remoteserverPWD", remoteserverPWD ?? string.Empty);
                    myCommand.CommandText = "EXEC sp_AddLinkedSrvlogin @remoteserver,false,NULL,@remoteserveruid,@remoteserverPWD";
                    myCommand.ExecuteNonQuery();
                }

                myConn.Close();
                myConn.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "LinkServer");
                return false;
            }
        }

        /// <summary>
        /// Removes remoteserver from server's linked servers, connecting with Windows
        /// authentication when serveruid is empty. Failures are logged and return false.
        /// </summary>
        public bool DropLinkServer(string server, string remoteserver, string serveruid, string serverPWD)
        {
            try
            {
                string conn = "Data Source=" + server + ";Initial Catalog=master" +
                                               " ;Persist Security Info=True;User ID=" + serveruid + ";Password=" + serverPWD;

                if (string.IsNullOrEmpty(serveruid))
                {
                    conn = string.Format("Data Source={0};Initial Catalog={1}{2}", server, "master", ";Integrated Security=True");
                }
                var myConn = new SqlConnection(conn);

                var myCommand = new SqlCommand();
                myCommand.Connection = myConn;
                myConn.Open();
                myCommand.CommandType = CommandType.Text;              

                myCommand.Parameters.AddWithValue("@remoteserver", remoteserver ?? string.Empty);
                // 'droplogins' removes the linked-server login mappings along with the server
                // entry.
                myCommand.CommandText = "EXEC sp_dropServer @remoteserver,'droplogins'";
                myCommand.ExecuteNonQuery();

                myConn.Close();
                myConn.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "LinkServer");
                return false;
            }
        }

        /// <summary>
        /// With droplinks false, returns the servers that SQLHelper.GetSQLServers reports, minus
        /// those already linked on server, as candidates for new links. With droplinks true it
        /// returns the names of the existing linked servers. An exception returns the empty result
        /// list.
        /// </summary>
        public ArrayList GetLinkServers(string server, string user, string password, Boolean droplinks)
        {
            var result = new ArrayList();
            var helper = new SQLHelper();

            try
            {
                // If the linked-server query fails, ExecuteData returns an empty table, so the
                // candidate list comes back unfiltered.
                ArrayList servers = helper.GetSQLServers();

                string query = "SELECT name FROM sys.servers WHERE is_linked = 1";
                // An empty database name makes GetConnectionString use master.
                DataTable dt = ExecuteData(query, server, "", user, password);
                if (!droplinks)
                {
                    if (dt.Rows.Count > 0)
                    {   
                        // When there are more linked servers than listed servers, every row is
                        // still checked.
                        if (dt.Rows.Count > servers.Count)
                        {
                            for (var i = 0; i < dt.Rows.Count; i++)
                            {
                                // Removal compares strings exactly. For example, servers A, B and
                                // C with B linked give A and C, but a linked name that differs in
                                // letter case from the listed one is not removed.
                                if (servers.Contains(dt.Rows[i][0].ToString()))
                                    servers.Remove(dt.Rows[i][0].ToString());
                            }
                        }
                        else
                        {
                            for (var i = 0; i < dt.Rows.Count; i++)
                            {
                                    if (servers.Contains(dt.Rows[i][0].ToString()))
                                        servers.Remove(dt.Rows[i][0].ToString());
                            }
                        }
                    }
                }
                else
                {
                    var arrayList = new ArrayList();
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        arrayList.Add(dt.Rows[i][0]);
                    }
                    // With droplinks the result is just the existing linked servers, ready to be
                    // dropped.
                    servers = arrayList; //server to drop links
                }
                return servers;
            }  
            catch (Exception)
            {
                return result;
            }
        }
        #endregion

        #region OTHERS

        /// <summary>
        /// Backs up a database with a BACKUP DATABASE statement, connecting to master with Windows
        /// authentication. BackupPath is resolved by the SQL Server process on its own machine. The
        /// returned OperationResults carries success, a message naming the computer and, on
        /// failure, error details.
        /// </summary>
        public OperationResults BackupDatabase(string Server, string DBName, string BackupPath)
        {
            var result = new OperationResults();
            string Computer = "LOCAL Computer";
            try
            {
                // The machine part of "machine\instance" names the computer in messages; an empty
                // part or "." keeps "LOCAL Computer".
                string[] IpAddress = Server.Split('\\');
                if ((IpAddress.Length != 0) && (IpAddress[0] != string.Empty) && (IpAddress[0] != "."))
                {
                    Computer = IpAddress[0];
                }
                // Only Windows authentication is used here; there is no SQL login option in this
                // method.
                string connString = string.Format("Data Source={0};Initial Catalog={1}{2}", Server, "master", ";Integrated Security=True");
                var myConn = new SqlConnection(connString);
                var myCommand = new SqlCommand();
                myCommand.Connection = myConn;

                myConn.Open();
                myCommand.CommandType = CommandType.Text;
                myCommand.Parameters.AddWithValue("@DBName", DBName ?? string.Empty);
                myCommand.Parameters.AddWithValue("@BackupPath", BackupPath ?? string.Empty);
                // Parameter values are sent as variables, which BACKUP DATABASE accepts for both
                // the name and the disk path.
                myCommand.CommandText = "BACKUP DATABASE @DBName TO DISK=@BackupPath";
                myCommand.ExecuteNonQuery();
                myConn.Close();
                myConn.Dispose();
                result.IsSuccessful = true;
                result.MainMessage = string.Format("Database '{0}' is backed up at location '{1}' on computer {2}", DBName, BackupPath, Computer);
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.MainMessage = string.Format("Cannot backup Database '{0}' at location '{1}' on computer {2}", DBName, BackupPath, Computer);
                // ErrorDetails holds the inner exception's full text when there is one, otherwise
                // the whole exception including its stack trace.
                result.ErrorDetails = ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString();
                WriteToEventLog(ex, "BackupRestore");
            }

            return result;
        }

        /// <summary>
        /// Backup the database using SMO
        /// </summary>
        /// <param name="Server">server exposed path for the Backupdevice</param>
        /// <param name="DBName">Database name</param>
        /// <param name="BackupPath">physical path of the backupdevice</param>
        /// <param name="userName">sqlserver useraccount</param>
        /// <param name="password">Password for the useraccount</param>
        /// <returns></returns>
        public OperationResults BackupSmoDatabase(string Server, string DBName, string BackupPath, string userName, string password)
        {
            // The computer name is taken from Server in the same way as BackupDatabase: SRV\INST
            // gives SRV, while .\INST or \INST keeps LOCAL Computer.
            var result = new OperationResults();
            string Computer = "LOCAL Computer";
            try
            {
                string[] IpAddress = Server.Split('\\');
                if ((IpAddress.Length != 0) && (IpAddress[0] != string.Empty) && (IpAddress[0] != "."))
                {
                    Computer = IpAddress[0];
                }

                // ExceptionMessage is cleared on entry and set to the message on failure,
                // alongside the OperationResults fields.
                ExceptionMessage = string.Empty;               
                ServerConnection Conn = null;
                if (string.IsNullOrEmpty(userName))
                {
                    Conn = new ServerConnection(Server);
                }
                else
                {
                    Conn = new ServerConnection(Server, userName, password);
                }
                // The SMO Server uses SQL authentication only when a user name is given; otherwise
                // Windows authentication is used.
                Microsoft.SqlServer.Management.Smo.Server DbServer = new Microsoft.SqlServer.Management.Smo.Server(Conn);

                var bkp = new Backup();
                bkp.Devices.AddDevice(BackupPath, DeviceType.File);
                bkp.Database = DBName;
                bkp.Action = BackupActionType.Database;
                // Initialize overwrites any backup sets already in the target file instead of
                // appending.
                bkp.Initialize = true;
                // Progress is reported every 10 percent.
                bkp.PercentCompleteNotification = 10;
                bkp.PercentComplete += bkp_PercentComplete;
                // SqlBackup blocks until the backup ends, raising PercentComplete at each 10
                // percent step along the way.
                bkp.SqlBackup(DbServer);

                result.IsSuccessful = true;
                // A path containing "\\" is treated as a network share, so the message says "from"
                // the computer rather than "on" it.
                if (BackupPath.Contains(@"\\"))
                {
                    result.MainMessage = string.Format("Database '{0}' backed up successfully at location '{1}' from computer {2}", DBName, BackupPath, Computer);
                }
                else
                {
                    result.MainMessage = string.Format("Database '{0}' backed up successfully at location '{1}' on computer {2}", DBName, BackupPath, Computer);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage = ex.Message;
                result.IsSuccessful = false;
                if (BackupPath.Contains(@"\\"))
                {
                    result.MainMessage = string.Format("Cannot backup Database '{0}' at location '{1}' from computer {2}.", DBName, BackupPath, Computer);
                }
                else
                {
                    result.MainMessage = string.Format("Cannot backup Database '{0}' at location '{1}' on computer {2}.", DBName, BackupPath, Computer);
                }
                // Only a message is kept here, from the inner exception when present, whereas
                // BackupDatabase keeps the full exception text.
                result.ErrorDetails = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                WriteToEventLog(ex, "BackupDatabase");
            }
            return result;
        }

        /// <summary>
        /// To check backup progress for large database ref MS docs for SMO 
        /// SMO Backup (View It Now) <a href="http://msdn.microsoft.com/en-us/library/cc280449(SQL.90).aspx">http://msdn.microsoft.com/en-us/library/cc280449(SQL.90).aspx</a>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bkp_PercentComplete(object sender, PercentCompleteEventArgs e)
        { 
            // Forwards SMO's percentage and the text of e.Error to OnBackupProgress subscribers.
            if (OnBackupProgress != null)
                OnBackupProgress(e.Percent, e.Error.Message);
        }
              

        /// <summary>
        /// Restore the datbase from database backup file
        /// </summary>
        /// <param name="Server">server name of the remote machine. If empty work on current machine</param>
        /// <param name="DBName">database name to restore(Database should not exist on the server else some errors occure)</param>
        /// <param name="RestorePath">physical path of the restore file</param>
        /// <param name="userName">remote server database user account</param>
        /// <param name="password">the said users password</param>
        /// <returns></returns>
        public bool RestoreSMODatabase(string Server, string DBName, string RestorePath, string userName, string password)
        {
            // Restores DBName from RestorePath and relocates its data and log files beside the
            // backup file. Progress is reported every 10 percent through OnRestoreProgress, and
            // the connection is disconnected in finally whether the restore succeeds or fails.
            ServerConnection Conn = null;
            try
            {
                err = null;
                if (string.IsNullOrEmpty(userName))
                {
                    Conn = new ServerConnection(Server);
                }
                else
                {
                    Conn = new ServerConnection(Server, userName, password);
                }

                // The connection is opened explicitly, so the finally block can test IsOpen and
                // disconnect it.
                Conn.Connect();
                var DbServer = new Microsoft.SqlServer.Management.Smo.Server(Conn);
                var Restore = new Restore();

                Restore.Database = DBName;
                Restore.Action = RestoreActionType.Database;
                Restore.Devices.AddDevice(RestorePath, DeviceType.File);
                Restore.PercentCompleteNotification = 10;
                // Overwrites any existing database of the same name.
                Restore.ReplaceDatabase = true;
                Restore.PercentComplete += res_PercentComplete;

                // For example, RestorePath D:\Backups\site.bak and DBName Site give
                // D:\Backups\Site_Data.mdf and D:\Backups\Site_Log.ldf, as paths on the server's
                // file system.
                string LogRestorePath = Path.GetDirectoryName(RestorePath);
                LogRestorePath = Path.Combine(LogRestorePath, DBName + "_Log.ldf");
                string DataRestorePath = Path.GetDirectoryName(RestorePath);
                DataRestorePath = Path.Combine(DataRestorePath, DBName + "_Data.mdf");

                // ReadFileList lists the files stored in the backup, and column 0 of each row is
                // the logical file name that RelocateFile maps to a new physical path.
                DataTable dtFiles = Restore.ReadFileList(DbServer);
                // Assumes the backup holds exactly a data file in row 0 and a log file in row 1,
                // relocated beside the backup file as <DBName>_Data.mdf and <DBName>_Log.ldf.
                Restore.RelocateFiles.Add(new RelocateFile(dtFiles.Rows[0][0].ToString(), DataRestorePath));
                Restore.RelocateFiles.Add(new RelocateFile(dtFiles.Rows[1][0].ToString(), LogRestorePath));

                //Perform restore here
                Restore.SqlRestore(DbServer);
                // Clears pooled connections so later connections are opened fresh after the
                // restore.
                SqlConnection.ClearAllPools();

                return true;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "RestoreDatabase");
                err = ex.Message;
                return false;
            }
            finally
            {
                if (Conn != null && Conn.IsOpen) Conn.Disconnect();
            }
        }

        void res_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            // Same forwarding as the backup handler, to OnRestoreProgress.
            if (OnRestoreProgress != null)
                OnRestoreProgress(e.Percent, e.Error.Message);
        }
       
        public BackupFileInfo BackupFileInfomation(string Server, string RestorePath, string UID, string PWD, OperationResults results)
        {
            // A null results is replaced with a local object, so in that case the caller never
            // sees the success flag or error text.
            if (results == null)
            {
                results = new OperationResults();
            }
            BackupFileInfo backupFileInfo = new BackupFileInfo();
            try
            {
                ServerConnection Conn = null;
                if (string.IsNullOrEmpty(UID))
                {
                    Conn = new ServerConnection(Server);
                }
                else
                {
                    Conn = new ServerConnection(Server, UID, PWD);
                }
                
                Conn.Connect();
                var MyServer = new Microsoft.SqlServer.Management.Smo.Server(Conn);

                var Restore = new Restore();
                Restore.Devices.AddDevice(RestorePath, DeviceType.File);
                // ReadBackupHeader returns one row per backup set in the file, and
                // ProcessBackupInfo reads only the first.
                DataTable dtFile = Restore.ReadBackupHeader(MyServer);

                backupFileInfo = ProcessBackupInfo(dtFile);

                Conn.Disconnect();
                //for clearing account Password cache  
                SqlConnection.ClearAllPools();
                results.IsSuccessful = true;
                return backupFileInfo;
            }
            catch (Exception ex)
            {
                results.IsSuccessful = false;
                results.MainMessage = string.Format("Unable to get BackupFileInfomation for file '{0}' using server {1}", RestorePath, Server);
                results.ErrorDetails = ex.Message;
                WriteToEventLog(ex, "BackupFileInfomation");
                // On failure an empty BackupFileInfo is returned, so callers must check
                // results.IsSuccessful to tell it from real data.
                return backupFileInfo;
            }
        }

        /// <summary>
        /// Converts row 0 of a backup header table into display strings, mapping numeric codes to
        /// names. An empty table or a missing column throws, and BackupFileInfomation catches it.
        /// </summary>
        private BackupFileInfo ProcessBackupInfo(DataTable dtfile)
        {
            var backupFileInfo = new BackupFileInfo();

            backupFileInfo.BackupName = dtfile.Rows[0]["BackupName"].ToString();
            backupFileInfo.BackupDescription = dtfile.Rows[0]["BackupDescription"].ToString();
            // Codes not listed leave BackupType empty.
            switch (Convert.ToInt32(dtfile.Rows[0]["BackupType"]))
            {
                case 1:     
                    backupFileInfo.BackupType = "Database";
                    break;
                case 2:
                    backupFileInfo.BackupType = "Transaction Log";
                    break;
                case 4:
                    backupFileInfo.BackupType = "File";
                    break;
                case 5:
                    backupFileInfo.BackupType = "Differential database";
                    break;
                case 6:
                    backupFileInfo.BackupType = "Differential file";
                    break;
                case 7:
                    backupFileInfo.BackupType = "Partial";
                    break;
                case 8:
                    backupFileInfo.BackupType = "Differential partial";
                    break;

            }

            backupFileInfo.ExpirationDate = dtfile.Rows[0]["ExpirationDate"].ToString();
            // Only 1 counts as compressed; 0 or any other value gives No.
            if (Convert.ToInt32(dtfile.Rows[0]["Compressed"]) == 1)
            {
                backupFileInfo.Compressed = "Yes";
            }
            else
            {
                backupFileInfo.Compressed = "No";
            }
            backupFileInfo.Position = dtfile.Rows[0]["Position"].ToString();
            // Codes under 100 map to logical names and the same codes plus 100 to physical ones,
            // so 2 gives Logical and 102 gives Physical. Any unlisted code leaves DeviceType
            // empty.
            switch (Convert.ToInt32(dtfile.Rows[0]["DeviceType"]))
            {
                case 2:
                    backupFileInfo.DeviceType = "Logical";
                    break;
                case 102:
                    backupFileInfo.DeviceType = "Physical";
                    break;
                case 5:
                    backupFileInfo.DeviceType = "Logical Tape";
                    break;
                case 105:
                    backupFileInfo.DeviceType = "Physical Tape";
                    break;
                case 7:
                    backupFileInfo.DeviceType = "Logical Virtual Device";
                    break;
                case 107:
                    backupFileInfo.DeviceType = "Physical Virtual Device";
                    break;
            }
            backupFileInfo.UserName = dtfile.Rows[0]["UserName"].ToString();
            backupFileInfo.ServerName = dtfile.Rows[0]["ServerName"].ToString();
            backupFileInfo.DatabaseName = dtfile.Rows[0]["DatabaseName"].ToString();
            backupFileInfo.DatabaseVersion = dtfile.Rows[0]["DatabaseVersion"].ToString();
            backupFileInfo.DatabaseCreationDate = dtfile.Rows[0]["DatabaseCreationDate"].ToString();
            backupFileInfo.BackupTypeDescription = dtfile.Rows[0]["BackupTypeDescription"].ToString();
            backupFileInfo.BackupStartDate = dtfile.Rows[0]["BackupStartDate"].ToString();
            backupFileInfo.BackupFinishDate = dtfile.Rows[0]["BackupFinishDate"].ToString();
            // The raw byte count gets a unit suffix, for example 1048576 Bytes.
            backupFileInfo.BackupSize = dtfile.Rows[0]["BackupSize"].ToString() + " Bytes";
            backupFileInfo.RecoveryModel = dtfile.Rows[0]["RecoveryModel"].ToString();
            backupFileInfo.Collation = dtfile.Rows[0]["Collation"].ToString();
            backupFileInfo.MachineName = dtfile.Rows[0]["MachineName"].ToString();
            backupFileInfo.SoftwareVersionMajor = dtfile.Rows[0]["SoftwareVersionMajor"].ToString();
            backupFileInfo.SoftwareVersionMinor = dtfile.Rows[0]["SoftwareVersionMinor"].ToString();
            backupFileInfo.SoftwareVersionBuild = dtfile.Rows[0]["SoftwareVersionBuild"].ToString();
            // Only 80, 90 and 100 are named; other levels leave the field empty.
            switch (Convert.ToInt32(dtfile.Rows[0]["CompatibilityLevel"]))
            {
                case 80:
                    backupFileInfo.CompatibilityLevel = "SQL Server 2000";
                    break;
                case 90:
                    backupFileInfo.CompatibilityLevel = "SQL Server 2005";
                    break;
                case 100:
                    backupFileInfo.CompatibilityLevel = "SQL Server 2008";
                    break;
            }

            return backupFileInfo;
        }

        public Boolean StartServices()
        {
            // Always reports success without doing anything.
            return true;
        }

        public Boolean StopServices()
        {
            // Returns true with no other effect, like StartServices.
            return true;
        }

       
        #endregion

        #region CA3000 Support

        public List<SQLHelper.DBinfo> GetCA3000Databases(string server, string UID, string PWD)
        {
            // ExceptionMessage is cleared first and then replaced with the helper's message, so
            // callers read the listing error from this instance.
            ExceptionMessage = string.Empty;

            var helper = new SQLHelper();

            // -1 is passed through as the database-type filter.
            List<SQLHelper.DBinfo> dblist = helper.GetDatabases(server, UID, PWD, -1);
            ExceptionMessage = helper.ExceptionMessage;
            return dblist;
        }

        /// <summary>
        /// Checks the DB version using the sp that we install as part of our configuration database
        /// </summary>
        /// <param name="server">Name of the server for version check</param>
        /// <param name="database">Name of the database for version check</param>
        /// <param name="UID"></param>
        /// <param name="PWD"></param>
        /// <returns>returns the version number as integer of DB version</returns>
        public int GetCA3000DBVersion(string server, string database, string UID, string PWD, Boolean isMain = false)
        {
            // Runs ca_sp_DatabaseVersion and returns its version output, or 0 on any failure. SQL
            // authentication is used only when both UID and PWD are non-empty, and pools are
            // cleared after the call and on errors.
            int result = 0;
            string myConstr = "Data Source=" + server + ";Initial Catalog=" + database +
                                        " ;Persist Security Info=True;User ID=" + UID + ";Password=" + PWD;
            string connString = string.Format("Data Source={0};Initial Catalog={1}{2}", server, database, ";Integrated Security=True");
            SqlConnection Conn = null;
            Conn = new SqlConnection();
            SqlCommand Comm = null;
            Comm = new SqlCommand();
            if (!string.IsNullOrEmpty(UID) && !string.IsNullOrEmpty(PWD))
            {
                Conn.ConnectionString = myConstr;
            }
            else
            {
                Conn.ConnectionString = connString;
            }
            try
            {
                if (Conn.State == ConnectionState.Closed)
                {
                    try
                    {
                        // Open failures are swallowed here. The state check below then skips the
                        // procedure, so 0 is returned.
                        Conn.Open();
                    }
                    catch (Exception)
                    {}
                }
                if (Conn.State == ConnectionState.Open)
                {
                    Comm.Connection = Conn;
                    Comm.CommandType = CommandType.StoredProcedure;
                    Comm.CommandText = "[ca_sp_DatabaseVersion]";
                    // The version parameter is InputOutput and seeded with 0, so the procedure
                    // receives a value and can overwrite it.
                    SqlParameter param = Comm.Parameters.Add("@caDBVersion", SqlDbType.Int);
                    param.Direction = ParameterDirection.InputOutput;
                    if (isMain)
                    {
                        SqlParameter param2 = Comm.Parameters.Add("@caDBType", SqlDbType.Int);
                        param2.Direction = ParameterDirection.InputOutput;
                        // The type parameter is sent only for main databases and its returned
                        // value is not read.
                        param2.Value = 0;
                    }
                    param.Value = 0;
                    try
                    {
                        Comm.ExecuteNonQuery();
                        // The output parameter carries the version; result stays 0 if the
                        // procedure cannot run or the connection did not open.
                        if (param.Value != null)
                        {
                            // A DBNull output is not null, so the int cast throws. The finally
                            // block runs, then the outer catch returns 0.
                            result = (int)param.Value;
                        }
                    }
                    finally
                    {
                        Comm.Connection.Close();
                        Conn.Close();
                        Comm.Dispose();
                        Comm = null;
                        Conn = null;

                        //for clearing account Password cache  
                        SqlConnection.ClearAllPools();
                        // GC.Collect with pool clearing releases connections holding the old
                        // credentials.
                        GC.Collect();
                    }
                }
                return result;
            }
            catch (Exception)
            {
                //for clearing account Password cache    
                SqlConnection.ClearAllPools();
                GC.Collect();
                return result;
            }
        }

        /// <summary>
        /// Gets CA3000 Database version from the SnopShot file
        /// </summary>
        /// <param name="dbType">Type of the database</param>
        /// <returns></returns>
        public int GetSnapShotVersion(int dbType)
        {
            // Reads the version number stored in the chosen snapshot's version procedure without
            // connecting to any server. It returns 0 when the file is missing, the procedure is
            // absent or the text does not convert.
            int result = 0;
            try
            {
                RedGate.SQLCompare.Engine.Database db = new RedGate.SQLCompare.Engine.Database();
                string filepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                switch (dbType)
                {
                    // 0, 1 and 2 select config, events and COM snapshots; any other value leaves
                    // the bare folder path, which fails File.Exists and returns 0.
                    case 0:
                        filepath += @"\caLiveConfigDB.snp";
                        break;
                    case 1:
                        filepath += @"\caLiveEventsDB.snp";
                        break;
                    case 2:
                        filepath += @"\caLiveCOMDB.snp";
                        break;
                }
                if (File.Exists(filepath))
                {
                    db.LoadFromDisk(filepath, null);
                    // The version is read from the text of the snapshot's stored procedure, so it
                    // depends on the literal "@caDBVersion = " appearing there.
                    string resourcetext = db.StoredProcedures["[dbo].[ca_sp_DatabaseVersion]"].Text;
                    int index = resourcetext.IndexOf("@caDBVersion = ", 0, resourcetext.Length);
                    // The digits start 14 characters past the match, on the space after "=", and
                    // exactly 4 characters are taken; the Trim result is discarded, so a shorter
                    // number followed by other text makes Convert.ToInt32 throw and the method
                    // returns 0.
                    string verionresource = resourcetext.Substring(index + 14, 4);
                    verionresource.Trim();
                    db.Dispose();
                    // For example, text containing "@caDBVersion = 512" gives the substring "
                    // 512", and Convert.ToInt32 ignores the leading space, returning 512.
                    result = Convert.ToInt32(verionresource);
                }
                return result;
            }
            catch (Exception)
            {
                return result;
            }
        }

        public Boolean UpdateLoginPassword(string server, string database, string userid, string oldPassword, string newPassword)
        {
            bool result = false;
            string errmsg = string.Empty;
            // Single quotes are doubled so the password stays one string literal; the login name
            // is fixed.
            string Query = "ALTER LOGIN solvetra WITH PASSWORD= '" + (newPassword ?? string.Empty).Replace("'", "''") + "'";
            try
            {
                // The old password is used to connect, and query logging is off, so the statement
                // holding the new password is not written to the event log on failure.
                result = ExecuteDataNoReturn(Query, server, database, userid, oldPassword, ref errmsg, new SqlParameter[0], false);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Change Password");
            }
            return result;
        }

        public DataTable GetLoggedInWorkstations(string server, string liveEventdb, string UID, string PWD)
        {
            var dt = new DataTable();
            // The empty table from a failed query is returned as is, so no rows can mean either no
            // logged-on stations or an error.
            dt = ExecuteData("Select * From Station where LoggedOn=1", server, liveEventdb, UID, PWD);
            return dt;
        }

        public DataTable GetComServerList(string server, string liveEventdb, string UID, string PWD)
        {
            var dt = new DataTable();
            dt = ExecuteData("Select * From MCom", server, liveEventdb, UID, PWD);
            return dt;
        }

        public DataTable GetServerList(string server, string liveEventdb, string UID, string PWD, string tableName)
        {
            var dt = new DataTable();
            dt = ExecuteData("Select * From " + tableName, server, liveEventdb, UID, PWD);
            return dt;
        }

        /// <summary>
        /// Sets both UNCName and Description of MCom rows to the trimmed new name. Every row whose
        /// UNCName equals olduncName is updated, so duplicates are renamed together.
        /// </summary>
        public bool ChangeComServerList(string server, string database, string userid, string password,
                                        string olduncName, string newuncName)
        {
            bool result = false;
            string errmsg = string.Empty;
            string Query = string.Empty;
            SqlParameter[] parameters;
            // A null new name throws here, outside the try.
            newuncName = newuncName.Trim();
            if (!string.IsNullOrEmpty(olduncName))
            {
                Query = "UPDATE MCom SET UNCName=@newuncName,Description=@newuncName WHERE UNCName=@olduncName";
                parameters = new[] { new SqlParameter("@newuncName", newuncName), new SqlParameter("@olduncName", olduncName) };
            }
            else
            {
                // Without an old name, the row with ZENMEZONo 1 is renamed.
                Query = "UPDATE MCom SET UNCName=@newuncName,Description=@newuncName where ZENMEZONo=1";
                parameters = new[] { new SqlParameter("@newuncName", newuncName) };
            }
            try
            {
                result = ExecuteDataNoReturn(Query, server, database, userid, password, ref errmsg, parameters, true);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Change ComServer UNC name");
            }
            return result;
        }

        /// <summary>
        /// Renames pollingUNCName in the caller-named table, following the same old-name or
        /// first-row rule as ChangeComServerList.
        /// </summary>
        public bool ChangeServerList(string server, string database, string userid, string password,
                                        string olduncName, string newuncName, string table)
        {
            bool result = false;
            string errmsg = string.Empty;
            string Query = string.Empty;
            SqlParameter[] parameters;
            newuncName = newuncName.Trim();
            if (!string.IsNullOrEmpty(olduncName))
            {
                Query = "UPDATE " + table + " SET pollingUNCName=@newuncName WHERE pollingUNCName=@olduncName";
                parameters = new[] { new SqlParameter("@newuncName", newuncName), new SqlParameter("@olduncName", olduncName) };
            }
            else
            {
                // Without an old name, the row with workstationID 1 is renamed.
                Query = "UPDATE " + table + " SET pollingUNCName=@newuncName where workstationID=1";
                parameters = new[] { new SqlParameter("@newuncName", newuncName) };
            }
            try
            {
                result = ExecuteDataNoReturn(Query, server, database, userid, password, ref errmsg, parameters, true);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Change " + table + " UNC name");
            }
            return result;
        }

        public bool ClearWorkstationLoginStatus(string server, string database, string userid, string password, int wsid, string uncName)
        {
            bool result = false;
            string errmsg = string.Empty;
            // A row is updated only when both the station id and the UNC name match.
            string Query = "UPDATE Station SET LoggedOn=0 WHERE NetStationId=" + wsid + " and UNCName=@uncName";
            SqlParameter[] parameters = { new SqlParameter("@uncName", uncName ?? string.Empty) };
            try
            {
                result = ExecuteDataNoReturn(Query, server, database, userid, password, ref errmsg, parameters, true);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Clear Workstation Login Status");
            }
            return result;
        }

        public bool CleaArchiveSettingList(string server, string database, string userid, string password)
        {
            bool result = false;
            string errmsg = string.Empty;
            // Both DELETE statements are sent as one command text, which empties ArchiveSettings
            // and DatabaseList.
            string Query = "DELETE FROM ArchiveSettings; DELETE FROM DatabaseList; ";
            try
            {
                result = ExecuteDataNoReturn(Query, server, database, userid, password, ref errmsg);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Clear archive settings.");
            }
            return result;
        }

        public bool ClearActiveDirectoryConfig(string server, string database, string userid, string password, int wsid)
        {
            bool result = false;
            string errmsg = string.Empty;
            string Query = "";
            // -1 clears the LDAP flags on every SystemSettings row; any other id limits it to that
            // SysId.
            if (wsid == -1)
            { 
                Query = "UPDATE SystemSettings SET UseLDAPAuthentication='False', UseLDAPAuthorization='False'";
            }
            else
            {
                Query = "UPDATE SystemSettings SET UseLDAPAuthentication='False', UseLDAPAuthorization='False' WHERE SysId='" + wsid + "'";
            }
            try
            {
                // For example, wsid 3 clears the flags only on the row with SysId 3, while -1
                // clears them on every row.
                result = ExecuteDataNoReturn(Query, server, database, userid, password, ref errmsg);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Clear Active Directory");
            }
            return result;
        }
        
        /// <summary>
        /// Uses ArchiveSettings to get the active archive database. Server is kept as is because it may be different than the archive server name.
        /// </summary>
        /// <param name="ArchiveEventsServer"></param>
        /// <param name="ArchiveEventsDatabase"></param>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        public void GetActiveArchiveDatabase(ref string ArchiveEventsServer, ref string ArchiveEventsDatabase,
                                             string UserID, string Password)
        {
            // The query runs against the passed-in server and database, and both refs are
            // overwritten only when a row is found, otherwise left unchanged.
            DataTable dtData = ExecuteData("SELECT ArchiveEventsServer, ArchiveEventsDatabase FROM ArchiveSettings",
                                           ArchiveEventsServer, ArchiveEventsDatabase, UserID, Password);
            // ExecuteData never returns null, so the row count decides. A failed query yields no
            // rows and leaves both values unchanged.
            if (dtData != null)
            {
                if (dtData.Rows.Count > 0)
                {
                    ArchiveEventsServer = dtData.Rows[0]["ArchiveEventsServer"].ToString();
                    ArchiveEventsDatabase = dtData.Rows[0]["ArchiveEventsDatabase"].ToString();
                }
            }
        }

        public string GetDatabasePath(string Server, string DatabaseName, string userName, string password)
        {
            // GenerateDatabasePath calls this. It uses Windows authentication when no user name is
            // given and disconnects in finally on every path.
            ServerConnection Conn = null;
            try
            {
                if (string.IsNullOrEmpty(userName))
                {
                    Conn = new ServerConnection(Server);
                }
                else
                {
                    Conn = new ServerConnection(Server, userName, password);
                }

                Conn.Connect();
                var myServer = new Microsoft.SqlServer.Management.Smo.Server(Conn);
                // Returns the primary data file folder of the named database; any failure,
                // including a missing database, gives an empty string.
                return myServer.Databases[DatabaseName].PrimaryFilePath;                
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "DBPath");
                return string.Empty;
            }
            finally
            {
                if (Conn != null && Conn.IsOpen) Conn.Disconnect();
            }
        }
        #endregion

        /// <summary>
        /// Last error text from TestConnection, BackupSmoDatabase and the database-listing method.
        /// TestConnection and TestLinkedServerConnection clear it on entry, and callers read it
        /// after a false or failed result.
        /// </summary>
        public string ExceptionMessage { get; set; }
    }

    
}
