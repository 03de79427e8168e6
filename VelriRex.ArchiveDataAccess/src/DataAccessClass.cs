/*
 * Moves event, audit and configuration data from live SQL Server databases into archive databases,
 * either on a schedule through DoAutoArchive or on demand through DoManualEventArchive,
 * ArchiveConfigurationTable and RestoreConfigurationTable. Settings flow one way: the constructor
 * and each scheduled run reload the settings file into the static ArchiveSettings properties, then
 * read archive targets and limits from the configuration database, and later steps read those
 * shared statics. Row moves use SqlClient: a block of rows is loaded into a DataTable, bulk copied
 * to the archive with identity values kept, then deleted from the source by key, so repeating the
 * same top-N query walks through a table. Database-level work (sizes, row counts, stored procedure
 * lookups, table transfers) goes through SMO connections from GetDBConnection. The copy, count and
 * transfer methods catch their own failures, log them, and return false, 0 or -1 instead of
 * throwing.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Diagnostics;
using Telratix.Common;
using VelriRex.Messaging;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using VelriRex.InfoLogger;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.ArchiveDataAccess;
using System.Globalization;

namespace VelriRex.ArchiveDataAccess
{
    /// <summary>
    /// Keeps per-instance run state (busy flag, counters, chosen servers) while reading and writing
    /// the static ArchiveSettings shared with the rest of the process; one instance can serve
    /// repeated DoAutoArchive calls because each call reloads settings first.
    /// </summary>
    public class DataAccessClass
    {
        /// <summary>
        /// Set for the length of a DoAutoArchive run; a call that arrives while it is true returns
        /// false at once instead of starting a second archive.
        /// </summary>
        private bool _archiveBusy = false;

        /// <summary>
        /// Settings read from the settings file by LoadSettingsFile; its server names, credentials
        /// and loop size feed the static ArchiveSettings and the connection strings built for the
        /// bulk copies.
        /// </summary>
        CardAccess.Settings.CardAccessSettings caSettings = new CardAccess.Settings.CardAccessSettings();
        private System.Globalization.CultureInfo _installCultureInfo = System.Globalization.CultureInfo.InstalledUICulture;  //outputMessage only
        /// <summary>
        /// UpdateDababaseListDates checks whether its Name contains en-US to choose between reading
        /// event dates as DateTime values or as style 121 strings.
        /// </summary>
        private System.Globalization.CultureInfo _currenCultureInfo = System.Globalization.CultureInfo.CurrentCulture;        //used to retrieve data

        /// <summary>
        /// Block size for the DBAudit and Event copy loops; the default is replaced by the settings
        /// file value in LoadSettingsFile, and with a block size of 10 a total of 25 rows runs as
        /// 10, 10 and 5.
        /// </summary>
        private int ArchiveLoopRowSize = 10;
        private string _msglast = "";

        /// <summary>
        /// Order matters: LoadSettingsFile fills ArchiveSettings.ConfigSourceServer and the
        /// credentials that GetArchiveSettings needs to reach the configuration database; with an
        /// empty server GetArchiveSettings logs and leaves the archive targets unset.
        /// </summary>
        public DataAccessClass()
        {
            ClientData.AccessModule = System.Reflection.Assembly.GetExecutingAssembly();
            LoadSettingsFile();
            GetArchiveSettings();
            
            Logger.ModuleName = "ArchiveDataAccess";
            Logger.LogInfo("InstalledUICulture: " + _installCultureInfo.Name + ";   CurrentCulture: " + _currenCultureInfo.Name);
        }
        /// <summary>
        /// Copies live server, database and credential values from the settings file into the
        /// static ArchiveSettings, so every later connection in this class uses whatever the file
        /// held at the last reload.
        /// </summary>
        private void LoadSettingsFile()
        {
            caSettings.LoadEsfFile();

            ArchiveSettings.ConfigSourceServer = caSettings.LiveConfigurationServer;
            ArchiveSettings.ConfigSourceDatabase = caSettings.LiveConfigurationDatabase;
            ArchiveSettings.ConfigSourceUserName = caSettings.DatabaseUserName;
            ArchiveSettings.ConfigSourcePassword = caSettings.DatabasePassword;
            ArchiveSettings.EventsSourceServer = caSettings.LiveEventsServer;
            ArchiveSettings.EventsSourceDatabase = caSettings.LiveEventsDatabase;

            ArchiveLoopRowSize = caSettings.ArchiveLoopRowSize;
        }

        /// <summary>
        /// Accumulates rows moved by the DBAudit copy loops across runs; DoArchiveTmpEvents and
        /// DoManualEventArchive assign it the last block's result instead of adding to it.
        /// </summary>
        private int _archiveCount = 10;
        /// <summary>
        /// Rows moved by the latest scheduled event archive; reset to zero when event copying
        /// starts and written to the event log in DoAutoArchive's finally block.
        /// </summary>
        private int _archiveEventsCount = 0;

        //Auto Archive Environment Variables
        private int _daysToKeep = 3;
        /// <summary>
        /// Assigned just before each copy loop and passed as the source server of the bulk copies,
        /// for DBAudit rows from the configuration database and for Event rows from the events
        /// database alike.
        /// </summary>
        private string _dbServer = "";      //Live configuration Server
        private string _destServer = "";    //Archive Data Server
        private int _countMoved = 0;

        /// <summary>
        /// Entry point for scheduled runs: id 0 archives events after edition detection and the
        /// archive limit checks, id 1 copies configuration tables, and any other id does nothing
        /// and returns false. Returns true only when the chosen branch reports success.
        /// </summary>
        public bool DoAutoArchive(int id)
        {
            // Reentry guard; the flag is cleared in finally, so an exception in one run does not
            // leave later runs blocked.
            if (_archiveBusy) return false;

            bool success = false;
            _archiveBusy = true;
            try
            {
                // Reloading both settings sources on each run lets changes to the settings file or
                // the configuration database take effect without recreating the object.
                LoadSettingsFile();
                GetArchiveSettings();

                        switch (id)
                        {
                            case 0: // Events from Default Server
                                // Must precede CheckArchiveRules, which picks the Full or Express
                                // size limit from FullSQLServerVersion; an unreachable archive
                                // server yields false here and so the Express limit.
                                ArchiveSettings.FullSQLServerVersion = SQLServerType(ArchiveSettings.EventsArchiveServer);
                                // CheckArchiveRules also sets EventsToArchive and possibly
                                // NoArchiveDatabase, and DoAutoArchiveEvents reads both next, so
                                // the two calls must stay in this order.
                                CheckArchiveRules();
                                //Move Events
                                success = DoAutoArchiveEvents();

                                break;
                            case 1: // Config from Required Server
                                success = ArchiveConfigurationData();
                                break;
                        }
            }
            catch (Exception ex)
            {
                // An exception ends the run with success still false; the finally block still logs
                // the event count and clears the busy flag.
                Logger.LogExceptionToFile(ex);
            }
            finally
            {
                // _archiveEventsCount is only reset inside DoAutoArchiveEvents, so for id 1 or a
                // run that fails before event copying this logs the earlier run's value.
                string msg = string.Format("DoAutoArchive finally - _archiveEventsCount: {0}", _archiveEventsCount);
                ArchiveSettings.WriteToEventLog("DoAutoArchive", msg, 1);
                _archiveBusy = false;
            }
            return success;
        }

        /// <summary>
        /// Both overloads defer to ClientData; the three-argument form is the one
        /// DoManualEventArchive uses to test the configuration archive server before moving
        /// anything.
        /// </summary>
        public bool TryConnection(string dbServer, string userName, string password)
        {
            return ClientData.TryConnection(dbServer,  userName, password);
        }
        public bool TryConnection(string dbServer, string database, string userName, string password)
        {
            return ClientData.TryConnection(dbServer, database, userName, password);
        }
        

        /// <summary>
        /// Builds the SqlClient connection strings used by the bulk copy paths, tagged with this
        /// machine's name; an empty user name switches to integrated Windows authentication, and a
        /// null user throws because Length is read.
        /// </summary>
        private string GetConnString(string server, string database, string user, string pwd)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.ApplicationName = "CardAccess.CustomerService";
            csb.DataSource = server;
            csb.InitialCatalog = database; ;
            csb.WorkstationID = System.Environment.MachineName;

            csb.UserID = user;
            csb.Password = pwd;
            if (user.Length == 0)
            {
                csb.IntegratedSecurity = true;
            }
            return csb.ConnectionString;
        }
        /// <summary>
        /// Deletes the source row whose keyField equals this row's value, with the value bound as a
        /// parameter and the table and column names formatted into the text. Failures are logged
        /// and swallowed, so a row that reached the archive can stay in the source; a later run
        /// then meets a primary key clash on it, and the per-row path finds it in the archive and
        /// deletes it.
        /// </summary>
        private void DeleteEvent(DataRow dr, SqlConnection source, string tablename, string keyField)
        {
            string sql = string.Format("delete from {0} where {1} = @keyValue", tablename, keyField);
            using (SqlCommand cmd = new SqlCommand(sql, source))
            {
                cmd.Parameters.AddWithValue("@keyValue", dr[keyField]);
                try
                {
                    int r = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Logger.LogExceptionToFile(ex);
                }
            }
        }
        /// <summary>
        /// Convenience overload that keeps 500 rows in the source, applies no block limit and uses
        /// the same table name on both sides.
        /// </summary>
        private int BulkCopyConfigData2(string sourceServer, string destServer, string fromDb, string toDb, string tablename, string keyField, int KeyType)
        {
            return BulkCopyConfigData2(sourceServer, destServer, fromDb, toDb, tablename, tablename, keyField, KeyType, 500, 0);

        }
        /// <summary>
        /// Moves up to one block of rows from sourceTbl to destTbl, deleting each moved row from
        /// the source, and returns how many were copied. The block is the source row count minus
        /// retainCnt, capped at copyLimit when that is positive: with 23 rows, retainCnt 0 and
        /// copyLimit 10 it copies the top 10. Because moved rows are deleted, calling again with
        /// the same arguments takes the next block, which is how the archive loops walk through a
        /// table.
        /// </summary>
        public int BulkCopyConfigData2(string sourceServer, string destServer, string fromDb, string toDb, string sourceTbl, string destTbl, string keyField, int KeyType, int retainCnt, int copyLimit = 0)
        {
            int rowsProcessed = 0;
            bool successBulkCopy = false;
            try
            {

                // Both connections are disposed by the using blocks; the source one stays open for
                // the count, the read and every delete.
                using (SqlConnection source = new SqlConnection())
                using (SqlConnection dest = new SqlConnection())
                {
                    source.ConnectionString = GetConnString(sourceServer, fromDb, caSettings.DatabaseUserName, caSettings.DatabasePassword);
                    dest.ConnectionString = GetConnString(destServer, toDb, caSettings.DatabaseUserName, caSettings.DatabasePassword);
                    string cnDestString = dest.ConnectionString;
                    source.Open();
                    //count target rows
                    int rows2Process = CheckRowCnt(source, sourceTbl) - retainCnt;
                    // CheckRowCnt returns -1 on failure, which makes rows2Process negative so
                    // nothing is read or deleted; a positive copyLimit only ever lowers a larger
                    // count.
                    if (copyLimit > 0 && rows2Process > copyLimit)
                        rows2Process = copyLimit;

                    if (rows2Process > 0)
                    {
                        string sql = string.Format("select top {0} * from {1} (nolock)", rows2Process, sourceTbl);
                        // Ordering by EDate when the destination name contains event, compared in
                        // lower case, makes each block the oldest rows, so Event and tmpEvent
                        // moves leave the newest rows behind; other tables such as DBAudit take
                        // whatever rows top returns.
                        if (destTbl.ToLower().Contains("event"))
                            sql = string.Format("select top {0} * from {1} (nolock) order by EDate", rows2Process, sourceTbl);

                        bool success = false;

                        //DataTable to hold moving records                    
                        DataTable sourceData = new DataTable();

                        using (SqlCommand Command = new SqlCommand(sql, source))
                        {
                            SqlDataReader myDataReader = Command.ExecuteReader();
                            // The whole block is held in memory so the same rows can be bulk
                            // copied and afterwards deleted by key.
                            sourceData.Load(myDataReader, LoadOption.OverwriteChanges);

                            if (sourceData.Rows.Count < 1)
                            {
                                Logger.LogInfo(string.Format("No records found with sql: {0}", sql));
                            }
                            else
                            {
                                // SqlBulkCopy opens its own connection from cnDestString; this
                                // open only confirms the destination is reachable before the copy
                                // starts.
                                dest.Open();
                                try
                                {
                                    // KeepIdentity writes the source identity values, so archive
                                    // rows keep their original keys, and a key that already exists
                                    // at the destination raises the primary key clash handled
                                    // below.
                                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(cnDestString, SqlBulkCopyOptions.KeepIdentity))
                                    {
                                        bulkCopy.BatchSize = rows2Process;
                                        bulkCopy.DestinationTableName = destTbl; //table must exits at destination
                                        bulkCopy.BulkCopyTimeout = 360;
                                        bulkCopy.WriteToServer(sourceData);
                                        bulkCopy.Close();
                                        successBulkCopy = true;
                                        // Reports the requested block size as the moved count, not
                                        // the number of rows actually loaded.
                                        rowsProcessed = rows2Process;

                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogExceptionToFile(ex);
                                    // Only a primary key clash falls back to row-by-row copying;
                                    // any other bulk copy error is logged and the block stays in
                                    // the source, because successBulkCopy remains false and
                                    // nothing is deleted.
                                    if (ex.Message.Contains("Violation of PRIMARY KEY constraint"))
                                    {
                                        int keyexit;
                                        foreach (DataRow dr in sourceData.Rows)
                                        {
                                            try
                                            {
                                                // A key already present in the archive means the row
                                                // was copied before, so it is only deleted from the
                                                // source and not counted; CheckRecordExit returns -1
                                                // on error, which leads to a copy attempt instead.
                                                keyexit = CheckRecordExit(destServer, toDb, caSettings.DatabaseUserName, caSettings.DatabasePassword, destTbl, keyField, MiscUtils.CheckNull(keyField, dr), KeyType);
                                                if (keyexit > 0)
                                                {
                                                    DeleteEvent(dr, source, sourceTbl, keyField);
                                                    continue;
                                                }
                                                // Copies one row; success is set only after
                                                // WriteToServer returns, so the finally block
                                                // deletes the source row only when it reached the
                                                // archive and then clears the flag for the next row.
                                                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(cnDestString, SqlBulkCopyOptions.KeepIdentity))
                                                {
                                                    bulkCopy.BatchSize = 1;
                                                    bulkCopy.DestinationTableName = destTbl; //table must exits at destination
                                                    bulkCopy.BulkCopyTimeout = 360;
                                                    bulkCopy.WriteToServer(new DataRow[] { dr });
                                                    bulkCopy.Close();
                                                    success = true;
                                                    rowsProcessed++;
                                                }
                                            }
                                            catch (Exception ex2)
                                            {
                                                Logger.LogExceptionToFile(ex2);
                                            }
                                            finally
                                            {
                                                if (success) DeleteEvent(dr, source, sourceTbl, keyField);
                                                success = false;
                                            }
                                        }
                                    }
                                }                            
                            }
                            // Reached with true only when the whole block copied at once; after
                            // the per-row fallback successBulkCopy is still false and deletion has
                            // already happened row by row.
                            if (successBulkCopy)
                            {
                                foreach (DataRow dr in sourceData.Rows)
                                {
                                    DeleteEvent(dr, source, sourceTbl, keyField);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("BulkCopyConfigData2", ExceptionHelper.GetFullExceptionString(ex), 0);
            }


            return rowsProcessed;
        }
        /// <summary>
        /// Same copy-then-delete cycle as BulkCopyConfigData2, but rows come from a caller-supplied
        /// query wrapped as a derived table and copyLimit alone sets the block size; sourceTbl is
        /// used only for the deletes. The return counts rows copied one by one in the key-clash
        /// fallback, so a successful whole-block copy returns 0.
        /// </summary>
        private int BulkCopy4ManualArchive(string sourceServer, string destServer, string fromDb, string toDb, string sourceTbl, string sourceTblSql, string destTbl, string keyField, int KeyType, int copyLimit = 0)
        {
            int rowsProcessed = 0;
            bool successBulkCopy = false;
            try
            {

                using (SqlConnection source = new SqlConnection())
                using (SqlConnection dest = new SqlConnection())
                {
                    source.ConnectionString = GetConnString(sourceServer, fromDb, caSettings.DatabaseUserName, caSettings.DatabasePassword);
                    dest.ConnectionString = GetConnString(destServer, toDb, caSettings.DatabaseUserName, caSettings.DatabasePassword);
                    string cnDestString = dest.ConnectionString;
                    source.Open();

                    // No source row count or retain count here: a copyLimit of zero or below
                    // copies nothing and returns 0.
                    int rows2Process = copyLimit;

                    if (rows2Process > 0)
                    {
                        // Example: copyLimit 10 with a filtered Event query gives select top 10 *
                        // from (that query) t; deleting the copied rows by Seqno makes the next
                        // call with the same query return the following 10.
                        string sql = string.Format("select top {0} * from ({1}) t", rows2Process, sourceTblSql);

                        bool success = false;

                        //DataTable to hold moving records                    
                        DataTable sourceData = new DataTable();

                        using (SqlCommand Command = new SqlCommand(sql, source))
                        {
                            SqlDataReader myDataReader = Command.ExecuteReader();
                            sourceData.Load(myDataReader, LoadOption.OverwriteChanges);

                            if (sourceData.Rows.Count < 1)
                            {
                                Logger.LogInfo(string.Format("No records found with sql: {0}", sql));
                            }
                            else
                            {
                                dest.Open();
                                try
                                {
                                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(cnDestString, SqlBulkCopyOptions.KeepIdentity))
                                    {
                                        bulkCopy.BatchSize = rows2Process;
                                        bulkCopy.DestinationTableName = destTbl; //table must exits at destination
                                        bulkCopy.BulkCopyTimeout = 360;
                                        bulkCopy.WriteToServer(sourceData);
                                        bulkCopy.Close();
                                        successBulkCopy = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogExceptionToFile(ex);
                                    if (ex.Message.Contains("Violation of PRIMARY KEY constraint"))
                                    {
                                        int keyexit;
                                        foreach (DataRow dr in sourceData.Rows)
                                        {
                                            try
                                            {
                                                keyexit = CheckRecordExit(destServer, toDb, caSettings.DatabaseUserName, caSettings.DatabasePassword, destTbl, keyField, MiscUtils.CheckNull(keyField, dr), KeyType);
                                                if (keyexit > 0)
                                                {
                                                    DeleteEvent(dr, source, sourceTbl, keyField);
                                                    continue;
                                                }
                                                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(cnDestString, SqlBulkCopyOptions.KeepIdentity))
                                                {
                                                    bulkCopy.BatchSize = 1;
                                                    bulkCopy.DestinationTableName = destTbl; //table must exits at destination
                                                    bulkCopy.BulkCopyTimeout = 360;
                                                    bulkCopy.WriteToServer(new DataRow[] { dr });
                                                    bulkCopy.Close();
                                                    success = true;
                                                    rowsProcessed++;
                                                }
                                            }
                                            catch (Exception ex2)
                                            {
                                                Logger.LogExceptionToFile(ex2);
                                            }
                                            finally
                                            {
                                                if (success) DeleteEvent(dr, source, sourceTbl, keyField);
                                                success = false;
                                            }
                                        }
                                    }
                                }
                            }
                            if (successBulkCopy)
                            {
                                foreach (DataRow dr in sourceData.Rows)
                                {
                                    DeleteEvent(dr, source, sourceTbl, keyField);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log text carries the servers and databases of both ends so a failed manual
                // archive can be traced to its target.
                string msg = "sourceServer" + sourceServer + "; " + destServer + "; fromDb: " + fromDb + "; toDb: " + toDb + System.Environment.NewLine + ExceptionHelper.GetFullExceptionString(ex);
                ArchiveSettings.WriteToEventLog("BulkCopy4ManualArchive", msg, 0);
            }
            return rowsProcessed;
        }

        /// <summary>
        /// Counts every row in tablename and reads the cnt column of the first result row; -1
        /// stands for a failed query and makes BulkCopyConfigData2 skip the copy.
        /// </summary>
        private int CheckRowCnt(SqlConnection cn, string tablename)
        {
            int count = -1;
            try
            {
                string sql = string.Format("select count(*) as cnt from {0} nolock", tablename);
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    DataTable dt = new DataTable();

                    SqlDataReader myDataReader = cmd.ExecuteReader();
                    dt.Load(myDataReader, LoadOption.OverwriteChanges);
                    if (dt.Rows.Count > 0)
                        count = MiscUtils.CheckIntNull("cnt", dt.Rows[0]);
                }

            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("CheckRowCnt", ExceptionHelper.GetFullExceptionString(ex), 0);
            }

            return count;
        }
        /// <summary>
        /// Counts the rows of an arbitrary query by wrapping it in a subquery, returning -1 when
        /// the query fails or yields no row.
        /// </summary>
        private int CheckRowCnt2(SqlConnection cn, string baseSql)
        {
            int count = -1;
            try
            {
                string sql = string.Format("select count(*) from ({0})", baseSql);
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    DataTable dt = new DataTable();

                    SqlDataReader myDataReader = cmd.ExecuteReader();
                    dt.Load(myDataReader, LoadOption.OverwriteChanges);
                    if (dt.Rows.Count > 0)
                        count = MiscUtils.CheckIntNull("cnt", dt.Rows[0]);
                }

            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("CheckRowCnt2", ExceptionHelper.GetFullExceptionString(ex), 0);
            }

            return count;
        }
        /// <summary>
        /// Opens its own connection to the destination and counts rows whose keyField equals the
        /// value, with null sent as DBNull; returns that count, or -1 if anything fails. Both flg
        /// cases build the same parameterised text; any other flg leaves the text empty, the
        /// command fails and -1 comes back.
        /// </summary>
        private int CheckRecordExit(string server, string db, string username, string pwd, string table, object keyField, object keyfieldVal, int flg)
        {
            int count = -1;

            string sql = "";
            try
            {
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = GetConnString(server, db, username, pwd);
                    cn.Open();
                    switch (flg)
                    {
                        case 0: //number
                            sql = string.Format("select count(*) as cnt from {0} where {1} = @keyValue", table, keyField);
                            break;
                        case 1: //text
                            sql = string.Format("select count(*) as cnt from {0} where {1} = @keyValue", table, keyField);
                            break;
                    }
               

                    DataTable dt = new DataTable();
                    using (SqlCommand cmd = new SqlCommand(sql, cn))
                    {
                        cmd.Parameters.AddWithValue("@keyValue", keyfieldVal ?? DBNull.Value);
                        SqlDataReader myDataReader = cmd.ExecuteReader();
                        dt.Load(myDataReader, LoadOption.OverwriteChanges);
                        if (dt.Rows.Count > 0)
                            count = MiscUtils.CheckIntNull("cnt", dt.Rows[0]);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.LogExceptionToFile(ex);
            }

            return count;
        }
        
        /// <summary>
        /// Drains tmpEvent in the events database into the archive Event table in blocks of at most
        /// 5000 with nothing retained: 12000 rows run as 5000, 5000 and 2000. Returns true once the
        /// count query yields data, even if blocks copied nothing; no archive database or a failing
        /// count returns false.
        /// </summary>
        public bool DoArchiveTmpEvents()
        {
            int rowsPerBlock = 0;
            int rowsProcessed = 0;
            bool bSuccess = false;
            try
            {
                // Same preparation as the scheduled event run: edition first, then limits, which
                // may create a new archive database and set NoArchiveDatabase.
                ArchiveSettings.FullSQLServerVersion = SQLServerType(ArchiveSettings.EventsArchiveServer);
                CheckArchiveRules();

                if (!ArchiveSettings.NoArchiveDatabase)
                {
                    _dbServer = caSettings.LiveConfigurationServer;
                    _destServer = ArchiveSettings.EventsArchiveServer;
                    string fromDb = caSettings.LiveEventsDatabase;
                    string toDb = ArchiveSettings.EventsArchiveDatabase;

                    DataSet ds = ClientData.ExecuteSqlQueryToEventDB("select count(*) as cnt from tmpEvent nolock", null);
                    if (MiscUtils.GotData(ds))
                    {
                        rowsProcessed = MiscUtils.CheckIntNull("cnt", ds.Tables[0].Rows[0]);
                        // The loop length is fixed by the first count; blocks are not recounted,
                        // so a block that moves fewer rows still lowers the remainder by the full
                        // block size.
                        while (rowsProcessed > 0)
                        {
                            rowsPerBlock = rowsProcessed > 5000 ? 5000 : rowsProcessed; //process 
                            _archiveCount = BulkCopyConfigData2(_dbServer, _destServer, fromDb, toDb, "tmpEvent", "Event", "Seqno", 1, 0, rowsPerBlock);

                            rowsProcessed -= rowsPerBlock; //remaining
                        }
                        bSuccess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogExceptionToFile(ex);
                return bSuccess = false;
            }
            return bSuccess;
        }

        /// <summary>
        /// Scheduled event archive: first moves DBAudit rows from the configuration database into
        /// the events archive, then EventsToArchive Event rows in ArchiveLoopRowSize blocks, then
        /// records the archive's date range and publishes an archive-complete alert. Relies on
        /// CheckArchiveRules having set EventsToArchive and NoArchiveDatabase just before. Returns
        /// false when no archive database is available or no events are due, even if DBAudit rows
        /// were moved.
        /// </summary>
        bool DoAutoArchiveEvents()
        {
            bool success = false;
            int rowsPerBlock = 0;

            try
            {

                // Writes every setting this run depends on to the event log before anything moves,
                // so a run that copies nothing can be explained from the log.
                string msg = string.Format("\r\nArchiveSettings.NoArchiveDatabase: {0}{1}\r\ncaSettings.LiveConfigurationServer: {2}{3}\r\ncaSettings.LiveConfigurationDatabase: {4}{5}\r\nArchiveSettings.EventsArchiveServer: {6}{7}\r\nArchiveSettings.EventsToArchive: {8}{9}\r\ncaSettings.LiveEventsDatabase: {10}{11}\r\nArchiveSettings.EventsArchiveDatabase: {12}{13}\r\n"
                    , ArchiveSettings.NoArchiveDatabase, Environment.NewLine
                    , caSettings.LiveConfigurationServer, Environment.NewLine
                    , caSettings.LiveConfigurationDatabase, Environment.NewLine
                    , ArchiveSettings.EventsArchiveServer, Environment.NewLine
                    , ArchiveSettings.EventsToArchive, Environment.NewLine
                    , caSettings.LiveEventsDatabase, Environment.NewLine
                    , ArchiveSettings.EventsArchiveDatabase, Environment.NewLine
                    );
                Logger.LogToEventLog("DoAutoArchiveEvents - " + msg, System.Diagnostics.EventLogEntryType.Information);

                if (!ArchiveSettings.NoArchiveDatabase)
                {
                    _dbServer = caSettings.LiveConfigurationServer;
                    _destServer = ArchiveSettings.EventsArchiveServer;

                    //Log before Archive and after Archive
                    DataSet ds = ClientData.SqlQuery("select count(*) as cnt from DBAudit nolock ");
                    if (MiscUtils.GotData(ds))
                    {
                        int rowsProcessed = MiscUtils.CheckIntNull("cnt", ds.Tables[0].Rows[0]);
                        while (rowsProcessed > 0)
                        {
                            // DBAudit uses key type 0 and no retain count; with a block size of
                            // 10, 25 rows copy as 10, 10 and 5.
                            rowsPerBlock = rowsProcessed > ArchiveLoopRowSize ? ArchiveLoopRowSize : rowsProcessed; //process 
                            _archiveCount += BulkCopyConfigData2(_dbServer, _destServer, caSettings.LiveConfigurationDatabase, ArchiveSettings.EventsArchiveDatabase, "DBAudit", "DBAudit", "AuditId", 0, 0, rowsPerBlock);

                            rowsProcessed -= rowsPerBlock; //remaining
                        }
                    }
                }


                if (!ArchiveSettings.NoArchiveDatabase && ArchiveSettings.EventsToArchive > 0)
                {
                    // EventsToArchive is live rows minus rows to retain, from
                    // LiveEventsRecordCount; the newest rows stay because BulkCopyConfigData2
                    // orders Event blocks by EDate.
                    int rowsProcessed = (int)ArchiveSettings.EventsToArchive;
                    
                    msg = "Auto Archive of " + rowsProcessed + " Events started to Archive to Server " + ArchiveSettings.EventsArchiveServer + " - Database : " + ArchiveSettings.EventsArchiveDatabase;
                    ClientData.LogAudit("AutoArchive", msg);

                    _archiveEventsCount = 0;
                    while (rowsProcessed > 0)
                    {
                        rowsPerBlock = rowsProcessed > ArchiveLoopRowSize ? ArchiveLoopRowSize : rowsProcessed; //process 
                        // Event rows are keyed on Seqno as type 1; the per-block results add up to
                        // _archiveEventsCount, which the completion audit message reports.
                        _archiveEventsCount += BulkCopyConfigData2(_dbServer, _destServer, caSettings.LiveEventsDatabase, ArchiveSettings.EventsArchiveDatabase, "Event", "Event", "Seqno", 1, 0, rowsPerBlock);

                        rowsProcessed -= rowsPerBlock; //remaining
                    }

                    msg = "Auto Archive of " + _archiveEventsCount + " Events completed";
                    ClientData.LogAudit("AutoArchive", msg);
                    success = true;
                    // Done after the copy so the DatabaseList row shows the archive's new earliest
                    // and latest event dates.
                    setArchiveEventsDate();

                    // The subscriber is switched on only to send one ArchiveComplete coded message
                    // and then switched off; the message string and acknowledgement fields carry
                    // fixed values.
                    SubscriberObject alertSubscriber = new SubscriberObject("CardAccess_ManualEventArchive");
                    alertSubscriber.Active = true;
                    caCodedMessageData cmd = new caCodedMessageData();
                    cmd.CodedMessageId = (short)Subscribers.ArchiveComplete;
                    cmd.CodedMessageStr = "*";
                    cmd.AcknowledgeCount = 0;
                    cmd.ackOperator = Guid.Empty;
                    alertSubscriber.SendToServer((int)PublicationFeatures.AlertMessages, "", cmd);
                    alertSubscriber.Active = false;
                }
                else
                {
                    success = false;
                }
                return success;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("EventsAutoArchive", ExceptionHelper.GetFullExceptionString(ex), 0);
                return success = false;
            }
        }
        /// <summary>
        /// Reads the archive database's earliest and latest EDate through GetEventDatabaseEventDate
        /// and stores them in the configuration database's DatabaseList row for that server and
        /// database with DatabaseType 1. A failed read returns an empty DataSet and the update is
        /// skipped; update errors are logged, not thrown.
        /// </summary>
        private void setArchiveEventsDate()
        {
            DataSet ds = null;
            try
            {
                ds = GetEventDatabaseEventDate(ArchiveSettings.EventsArchiveServer, ArchiveSettings.EventsArchiveDatabase);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    try
                    {
                        // dates are passed as values so they are stored correctly for international installations
                        string cnString = GetConnectionString(caSettings.LiveConfigurationServer, caSettings.LiveConfigurationDatabase, caSettings.DatabaseUserName, caSettings.DatabasePassword);
                        using (SqlConnection cn = new SqlConnection(cnString))
                        {
                            cn.Open();
                            SqlCommand cmd = new SqlCommand();
                            cmd.Connection = cn;
                            cmd.CommandType = CommandType.Text;
                            // ISNULL in the read has already replaced missing dates with the
                            // current UTC time, so an empty archive Event table stores today for
                            // both ends.
                            DateTime dateFrom = Convert.ToDateTime(ds.Tables[0].Rows[0]["DateFrom"]);
                            DateTime dateTo = Convert.ToDateTime(ds.Tables[0].Rows[0]["DateTo"]);
                            string sql = " UPDATE DatabaseList SET DateFrom=@DateFrom, DateTo=@DateTo\r\n                                        " +
                                        "WHERE ServerName=@ServerName AND DatabaseName=@DatabaseName AND DatabaseType=1";
                            cmd.CommandText = sql; 
                            cmd.Parameters.AddWithValue("@DateFrom", dateFrom);
                            cmd.Parameters.AddWithValue("@DateTo", dateTo);
                            cmd.Parameters.AddWithValue("@ServerName", (object)ArchiveSettings.EventsArchiveServer ?? DBNull.Value);
                            cmd.Parameters.AddWithValue("@DatabaseName", (object)ArchiveSettings.EventsArchiveDatabase ?? DBNull.Value);
                            int rv = cmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        ArchiveSettings.WriteToEventLog("setArchiveEventsDate", ExceptionHelper.GetFullExceptionString(ex), 0);
                    }
                }
            }
            finally
            {
            }

        }
        /// <summary>
        /// Uses the settings this instance loaded from the settings file.
        /// </summary>
        public int UpdateDababaseListDates()
        {
            return UpdateDababaseListDates(caSettings);
        }
        /// <summary>
        /// Refreshes DateFrom and DateTo of every DatabaseList row with databaseType 1 from that
        /// database's own Event table. Returns 1 after all rows are handled and -1 if anything
        /// throws; rows updated before a failure keep their new dates. Databases whose Event table
        /// is empty are skipped and keep their old dates.
        /// </summary>
        public int UpdateDababaseListDates(CardAccess.Settings.CardAccessSettings cas)
        {
            int retval = -1; //default// failed to connect;
            try
            {
                DataTable dataTable = null;

                string cnString = GetConnectionString(cas.LiveConfigurationServer, cas.LiveConfigurationDatabase, cas.DatabaseUserName, cas.DatabasePassword);
                //(1) get server names and database names
                using (SqlConnection cn = new SqlConnection(cnString))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "SELECT serverName, databasename, dateFrom, dateto from databaselist where databaseType=1";
                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    sda.Fill(ds);
                    dataTable = ds.Tables[0];
                }

                DateTime dateFrom, dateTo;
                // Under en-US the dates come back as DateTime values; under any other culture they
                // are read as CONVERT style 121 text, yyyy-mm-dd hh:mi:ss.mmm, and passed to the
                // update as string parameters in that fixed layout rather than a culture-formatted
                // date.
                bool useEnglishCI = _currenCultureInfo.Name.Contains("en-US");
                string cnDest = "";
                foreach (DataRow row in dataTable.Rows)
                {
                    string server = row["serverName"].ToString();
                    string dbName = row["databasename"].ToString();

                    cnDest = GetConnectionString(server, dbName, cas.DatabaseUserName, cas.DatabasePassword);

                    using (SqlConnection connection = new SqlConnection(cnDest))
                    {
                        connection.Open();
                        SqlCommand command = new SqlCommand();
                        command.Connection = connection;
                        command.CommandType = CommandType.Text;
                        if (useEnglishCI)
                        {
                            // The database name is placed in the query text, so the Event table
                            // read is the one in the listed database even when several share a
                            // server.
                            command.CommandText = "SELECT min(edate) as datefrom, max(edate) as dateto from " + dbName + ".dbo.Event";
                        }
                        else //server cultureInfo format
                        {
                            //use custom select to convert db date format to standard
                            command.CommandText = "SELECT CONVERT(varchar,min(edate),121) as datefrom, CONVERT(varchar,max(edate),121) as dateto from " + dbName + ".dbo.Event";
                        }
                        SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                        DataSet dataSetEvent = new DataSet();
                        dataAdapter.Fill(dataSetEvent);
                        DataTable dtEvent = dataSetEvent.Tables[0];
                        // MIN and MAX return one row of nulls for an empty table, so the two null
                        // checks are what detect an empty Event table.
                        if (!(dtEvent.Rows.Count > 0 && dtEvent.Rows[0]["datefrom"] != DBNull.Value && dtEvent.Rows[0]["dateto"] != DBNull.Value))
                        {
                            continue;
                        }
                        object fromValue, toValue;
                        if (useEnglishCI)
                        {
                            dateFrom = (DateTime)dtEvent.Rows[0]["datefrom"];
                            dateTo = (DateTime)dtEvent.Rows[0]["dateto"];                               
                            fromValue = dateFrom;
                            toValue = dateTo;
                        }
                        else
                        {
                            //dtEvent.Rows[0][0] = sqlserver datetimeformat
                            fromValue = MiscUtils.CheckStringNull("datefrom", dtEvent.Rows[0]);
                            toValue = MiscUtils.CheckStringNull("dateto", dtEvent.Rows[0]);
                        }
                        // The update matches on database name only, not on server name.
                        string sqlUpd = @"
update databaselist
set datefrom =@dateFrom,
dateto =@dateTo
where databasename=@dbName";
                        // A separate connection to the configuration database for each update,
                        // opened while the one on the listed database is still open.
                        using (SqlConnection cnUpd = new SqlConnection(cnString))
                        {
                            cnUpd.Open();
                            SqlCommand cmdUpd = new SqlCommand(sqlUpd, cnUpd);
                            cmdUpd.Parameters.AddWithValue("@dateFrom", fromValue ?? DBNull.Value);
                            cmdUpd.Parameters.AddWithValue("@dateTo", toValue ?? DBNull.Value);
                            cmdUpd.Parameters.AddWithValue("@dbName", dbName);
                            int returnVal = cmdUpd.ExecuteNonQuery();
                        }

                    }//connection
                }
                retval = 1;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("UpdateDababaseListDates", ExceptionHelper.GetFullExceptionString(ex), 0);
            }
            return retval;
        }
        /// <summary>
        /// Returns one row with DateFrom and DateTo for the Event table in dbName on SrvName, both
        /// falling back to the current UTC time when the table is empty; uses the configuration
        /// credentials and yields an empty DataSet on failure.
        /// </summary>
        public DataSet GetEventDatabaseEventDate(string SrvName, string dbName)
        {

            string sql = "select ISNULL(MIN(Edate),GETUTCDATE()) DateFrom, ISNULL(MAX(Edate),GETUTCDATE()) DateTo FROM .[dbo].[Event]";

            DataSet ds = ExecuteData(sql, SrvName, dbName, ArchiveSettings.ConfigSourceUserName, ArchiveSettings.ConfigSourcePassword);

            return ds;
        }
        /// <summary>
        /// Builds an SMO connection, first with SQL authentication using the configured login when
        /// one is set and, if that connect throws, again with Windows authentication. The
        /// connection object is returned whether or not either attempt connected; a second failure
        /// is only logged.
        /// </summary>
        public static ServerConnection GetDBConnection(string Server)
        {
            ServerConnection connection = new ServerConnection();

            connection.LoginSecure = false;

            if (!string.IsNullOrEmpty(ArchiveSettings.ConfigSourceUserName))
            {
                connection.Login = ArchiveSettings.ConfigSourceUserName;
                connection.Password = ArchiveSettings.ConfigSourcePassword;
            }

            connection.ServerInstance = Server;
            try
            {
                connection.Connect();
            }
            catch (Exception)
            {
                connection.LoginSecure = true;
                try
                {
                    connection.Connect();
                }
                catch (Exception ex)
                {
                    ArchiveSettings.WriteToEventLog("GetDBConnection", ExceptionHelper.GetFullExceptionString(ex), 0);
                }
            }

            return connection;
        }


        /// <summary>
        /// Returns true only if the archive events database opens with the configuration
        /// credentials. ClearAllPools afterwards drops pooled connections for every connection
        /// string in the process, not only this one.
        /// </summary>
        bool CheckArchiveDatabaseConnection()
        {
            bool receive = false;

            try
            {
                SqlConnection sqlcon = new SqlConnection();

                sqlcon.ConnectionString = GetConnectionString(ArchiveSettings.EventsArchiveServer, ArchiveSettings.EventsArchiveDatabase, ArchiveSettings.ConfigSourceUserName, ArchiveSettings.ConfigSourcePassword);
                sqlcon.Open();

                if (sqlcon.State == ConnectionState.Open)
                {
                    sqlcon.Close();
                    // clear all connection pools
                    SqlConnection.ClearAllPools();
                    receive = true;
                }

                return receive;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("CheckArchiveDatabaseConnection", ExceptionHelper.GetFullExceptionString(ex), 0);
                return receive;
            }
        }

        /// <summary>
        /// Runs the live events database's procedure that copies up to count events into the temp
        /// table and, if it reports affected rows, records the run as Auto through the archive info
        /// procedure. Each procedure is called only if SMO finds it; a missing one is skipped and
        /// the method still returns true. False means an empty source server setting or an
        /// exception.
        /// </summary>
        bool MoveEventsToTemp(long count)
        {
            if (string.IsNullOrEmpty(ArchiveSettings.EventsSourceServer))
            {
                ArchiveSettings.WriteToEventLog("MoveEventsToTemp", "Events Source Server is empty.", 1);
                return false;
            }

            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(ArchiveSettings.EventsSourceServer);
                Server sServer = new Server(connection);
                // A missing database gives null here, and the StoredProcedures lookup then throws
                // into the catch block, which returns false.
                Database sDatabase = sServer.Databases[ArchiveSettings.EventsSourceDatabase];

                StoredProcedure sourceSP = sDatabase.StoredProcedures["ca_sp_CopyArchivedEventsToTemp"];
                if (sourceSP != null)
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandText = "ca_sp_CopyArchivedEventsToTemp";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = connection.SqlConnectionObject;
                    cmd.CommandTimeout = 120;
                    cmd.Parameters.AddWithValue("@MaxEvents", count);
                    // ExecuteNonQuery returns affected rows; zero, or -1 when the procedure
                    // suppresses row counts, skips the archive info step.
                    int val = cmd.ExecuteNonQuery();
                    if (val > 0)
                    {
                        sourceSP = sDatabase.StoredProcedures["ca_sp_ArchiveEventInfo"];
                        if (sourceSP != null)
                        {
                            val = 0;
                            cmd = new SqlCommand();
                            cmd.CommandText = "ca_sp_ArchiveEventInfo";
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Connection = connection.SqlConnectionObject;
                            cmd.Parameters.AddWithValue("@SvrName", ArchiveSettings.EventsArchiveServer);
                            cmd.Parameters.AddWithValue("@DBName", ArchiveSettings.EventsArchiveDatabase);
                            // Sends the EventsToArchive figure, not the number of rows the copy
                            // procedure reported.
                            cmd.Parameters.AddWithValue("@EventCount", ArchiveSettings.EventsToArchive);
                            cmd.Parameters.AddWithValue("@ArchiveType", "Auto");
                            val = cmd.ExecuteNonQuery();
                        }
                    }
                }

                sServer = null;
                connection.Disconnect();
                return true;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("MoveEventsToTemp", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// In the archive database, pulls temp events from the live events database named by the
        /// parameters, then moves event responses the same way. The response step catches its own
        /// errors, so its failure neither stops nor fails the event copy. Returns true unless
        /// connecting or the event copy throws; a missing database or procedure is skipped.
        /// </summary>
        bool CopyTempEventsToArchiveDatabase()
        {
            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(ArchiveSettings.EventsArchiveServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[ArchiveSettings.EventsArchiveDatabase];

                if (sDatabase != null)
                {
                    StoredProcedure sourceSP = sDatabase.StoredProcedures["ca_sp_CopyTempToArchiveEvents"];
                    if (sourceSP != null)
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.CommandText = "ca_sp_CopyTempToArchiveEvents";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = connection.SqlConnectionObject;
                        cmd.Parameters.AddWithValue("@ActvSvrName", ArchiveSettings.EventsSourceServer);
                        cmd.Parameters.AddWithValue("@ActvDBName", ArchiveSettings.EventsSourceDatabase);

                        int val = cmd.ExecuteNonQuery();
                    }

                    sourceSP = sDatabase.StoredProcedures["ca_sp_AutoMoveEventResponseToArchive"];
                    if (sourceSP != null)
                    {
                        try
                        {
                            SqlCommand cmd = new SqlCommand();
                            cmd.CommandText = "ca_sp_AutoMoveEventResponseToArchive";
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Connection = connection.SqlConnectionObject;
                            cmd.Parameters.AddWithValue("@ActvSvrName", ArchiveSettings.EventsSourceServer);
                            cmd.Parameters.AddWithValue("@ActvDBName", ArchiveSettings.EventsSourceDatabase);
                            int val = cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            ArchiveSettings.WriteToEventLog("ca_sp_AutoMoveEventResponseToArchive", ExceptionHelper.GetFullExceptionString(ex), 0);
                        }
                    }
                }

                sServer = null;
                connection.Disconnect();
                return true;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("CopyTempEventsToArchiveDatabase", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Asks the archive database's cleanup procedure to clear temp events in the live events
        /// database; errors are logged and cannot reach the caller, as the method returns nothing.
        /// </summary>
        void CleanUpTempEventsFromLiveDatabase()
        {
            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(ArchiveSettings.EventsArchiveServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[ArchiveSettings.EventsArchiveDatabase];

                if (sDatabase != null)
                {
                    StoredProcedure sourceSP = sDatabase.StoredProcedures["ca_sp_CleanupTempToArchiveEvents"];
                    if (sourceSP != null)
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.CommandText = "ca_sp_CleanupTempToArchiveEvents";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = connection.SqlConnectionObject;
                        cmd.Parameters.AddWithValue("@ActvSvrName", ArchiveSettings.EventsSourceServer);
                        cmd.Parameters.AddWithValue("@ActvDBName", ArchiveSettings.EventsSourceDatabase);
                        int val = cmd.ExecuteNonQuery();
                    }
                }

                connection.Disconnect();
                sServer = null;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("CleanTempEventsFromLiveDatabase", ExceptionHelper.GetFullExceptionString(ex), 0);
            }
        }

        /// <summary>
        /// Streams the top count rows of tmpEvent from a data reader into the archive Event table
        /// in 1000-row batches, without loading them into memory and without removing them from
        /// tmpEvent. Without KeepIdentity, an identity column in the archive gets new values rather
        /// than the source ones.
        /// </summary>
        bool BulkCopyTempEventsToArchiveDatabase(long count)
        {
            SqlConnection sqlConSource = new SqlConnection();
            SqlConnection sqlConDest = new SqlConnection();

            try
            {
                sqlConSource.ConnectionString = GetConnectionString(ArchiveSettings.EventsSourceServer, ArchiveSettings.EventsSourceDatabase, ArchiveSettings.ConfigSourceUserName, ArchiveSettings.ConfigSourcePassword);
                sqlConDest.ConnectionString = GetConnectionString(ArchiveSettings.EventsArchiveServer, ArchiveSettings.EventsArchiveDatabase, ArchiveSettings.ConfigSourceUserName, ArchiveSettings.ConfigSourcePassword);
                sqlConSource.Open();

                // count is a long formatted into the query, so only its digits reach the SQL text.
                SqlCommand Command = new SqlCommand("SELECT Top " + count + " * FROM tmpEvent", sqlConSource);
                SqlDataReader myDataReader = Command.ExecuteReader();

                sqlConDest.Open();

                SqlBulkCopy bulkCopy = new SqlBulkCopy(sqlConDest);

                bulkCopy.BatchSize = 1000;
                bulkCopy.DestinationTableName = "Event";
                bulkCopy.BulkCopyTimeout = 360;
                bulkCopy.WriteToServer(myDataReader);

                bulkCopy.Close();
                sqlConDest.Close();
                sqlConSource.Close();
                return true;
            }
            catch (Exception ex)
            {
                if (sqlConSource.State == ConnectionState.Open)
                {
                    sqlConSource.Close();
                }
                if (sqlConDest.State == ConnectionState.Open)
                {
                    sqlConDest.Close();
                }
                ArchiveSettings.WriteToEventLog("BulkCopyTempEventsToArchiveDatabase", ExceptionHelper.GetFullExceptionString(ex), 0);
                return false;
            }
        }

        /// <summary>
        /// Manual archive of events up to eventsdatetime for one partition into a chosen server and
        /// database, followed by the matching event responses. archiveCount receives -1 when the
        /// configuration archive server cannot be reached, otherwise the EventsToArchive estimate
        /// computed before copying, not the number actually moved. Returns true once the copy phase
        /// completes with events due; zero due events returns false.
        /// </summary>
        public bool DoManualEventArchive(string destinationServer, string destinationDatabase, long count, string eventsdatetime, bool allevents, int IncludePhoto, Guid OperatorId, string pPartitionID, string pWorkstation, ref int archiveCount)
        {
            bool success = false;
            int rowsPerBlock = 0;
            int rowsProcessed = 0;
            try
            {
                //TestConnection // ConfigSettings
                if (!TryConnection(ArchiveSettings.ConfigArchiveServer, ArchiveSettings.ConfigSourceUserName, ArchiveSettings.ConfigSourcePassword))
                {
                    // Failing the connection test stops before anything moves, leaving
                    // archiveCount -1 and the false result as the signs to the caller.
                    ArchiveSettings.WriteToEventLog("ManualEventArchive", "Try connect fail. Server: " + ArchiveSettings.ConfigArchiveServer + ", User Name: " + ArchiveSettings.ConfigSourceUserName, 0);
                    archiveCount = -1;
                    return success;
                }

                //Move Events
                ArchiveSettings.EventsDateTime = eventsdatetime;

                // for the System Partition the actual event count is used
                if (pPartitionID.ToUpper().Equals("3DC78C7B-C9CE-4485-A835-63D577F623E6")) // This is the static ID of the System Partition
                    ArchiveSettings.EventsToArchive = CheckSize(ArchiveSettings.EventsSourceServer, ArchiveSettings.EventsSourceDatabase, "Event");
                else
                    ArchiveSettings.EventsToArchive = GetArchivedEventsSize(ArchiveSettings.EventsSourceServer, ArchiveSettings.EventsSourceDatabase, OperatorId, pPartitionID);

                //Log before Archive and after Archive
                if (!ArchiveSettings.NoArchiveDatabase)
                {
                    // The DBAudit move runs even when no events turn out to be due, so audit rows
                    // reach the archive before the event check below.
                    _dbServer = caSettings.LiveConfigurationServer;
                    _destServer = ArchiveSettings.EventsArchiveServer;
                    DataSet ds = ClientData.SqlQuery("select count(*) as cnt from DBAudit nolock ");
                    if (MiscUtils.GotData(ds))
                    {
                        rowsProcessed = MiscUtils.CheckIntNull("cnt", ds.Tables[0].Rows[0]);
                        while (rowsProcessed > 0)
                        {
                            rowsPerBlock = rowsProcessed > ArchiveLoopRowSize ? ArchiveLoopRowSize : rowsProcessed; //process 
                            _archiveCount += BulkCopyConfigData2(_dbServer, _destServer, caSettings.LiveConfigurationDatabase, ArchiveSettings.EventsArchiveDatabase, "DBAudit", "DBAudit", "AuditId", 0, 0, rowsPerBlock);

                            rowsProcessed -= rowsPerBlock; //remaining
                        }
                    }
                }

                if (ArchiveSettings.EventsToArchive > 0)
                {
                    string msg = "Manual Archive of Events started to Archive to Server : " + destinationServer + " - Database : " + destinationDatabase;
                    ClientData.LogAudit("Manual Archive Events", msg, OperatorId, pWorkstation);

                    string sql = "";
                    StringBuilder sb = new StringBuilder();
                    // Both branches select only non-pending events up to the cutoff. This one
                    // keeps events whose device is in one of the operator's partitions or in no
                    // partition at all; the other keeps events whose device is in the given
                    // partition, looked up in the live configuration database.
                    if (pPartitionID.ToUpper() == "3DC78C7B-C9CE-4485-A835-63D577F623E6")
                    {
                        // Values that could hold quotes go through QuoteLiteral; the database
                        // names sit inside brackets, and OperatorId is a Guid whose text form has
                        // no quotes.
                        sb.AppendFormat(@"
select * 
From [Event] 
Where [Pending] = 0 AND [EDate] <= '{0}'
AND (EXISTS (SELECT 1 FROM [{1}].dbo.OperatorPartitions  inner join  [{1}].dbo.devicepartitions 
                ON [{1}].dbo.devicepartitions.PartitionId = [{1}].dbo.OperatorPartitions.Partitionid 
                WHERE Event.caObjectID = [{1}].dbo.devicepartitions.caObjectID 
                AND [{1}].dbo.OperatorPartitions.OperatorID = '{2}') 
    OR 
    NOT EXISTS (SELECT 1 FROM [{1}].dbo.devicepartitions
                WHERE Event.caObjectID = [{1}].dbo.devicepartitions.caObjectID)
    )
", QuoteLiteral(ArchiveSettings.EventsDateTime), ArchiveSettings.ConfigSourceDatabase, OperatorId);
                    }
                    else
                    {
                        sb.AppendFormat(@"
select * 
From [Event] 
Where [Pending] = 0 AND [EDate] <= '{0}' AND caObjectID in(
    SELECT caObjectID from [{1}].[dbo].[DevicePartitions] WHERE PartitionID='{2}')
", QuoteLiteral(ArchiveSettings.EventsDateTime), ClientData.LiveConfigurationDatabase, QuoteLiteral(pPartitionID));
                    }
                    sql = sb.ToString();

                    // This run only sizes the loop: it loads every matching row and uses the row
                    // count, while BulkCopy4ManualArchive reruns the same query for each block.
                    DataSet ds = ClientData.ExecuteSqlQueryToEventDB(sql, null);
                    if (MiscUtils.GotData(ds))
                    {
                        rowsProcessed = ds.Tables[0].Rows.Count;
                        while (rowsProcessed > 0)
                        {
                            rowsPerBlock = rowsProcessed > ArchiveLoopRowSize ? ArchiveLoopRowSize : rowsProcessed; //process 
                            // Each block reselects from the original query; since copied events
                            // are deleted from Event by Seqno, 23 matching rows with a block size
                            // of 10 move as 10, 10 and 3.
                            _archiveCount = BulkCopy4ManualArchive(ArchiveSettings.EventsSourceServer, destinationServer, caSettings.LiveEventsDatabase, destinationDatabase, "Event", sql, "Event", "Seqno", 1, rowsPerBlock);

                            rowsProcessed -= rowsPerBlock; //remaining
                        }
                    }

                    //EventResponse
                    sql = @"
SELECT [EventResponseID],[EventResponse],[EventSeqNo],[EventDescription],[EventLocation]  
,[EventEventType],[EventEDate],[EventPriority],[EventArch],[Operator],[WorkstationName]  
,[WorkstationNumber],[EventResponseDateTime]   
FROM EventResponse
where EventEDate <='" + QuoteLiteral(eventsdatetime) + @"'
";
                    ds = ClientData.ExecuteSqlQueryToEventDB(sql, null);
                    if (MiscUtils.GotData(ds))
                    {
                        rowsProcessed = ds.Tables[0].Rows.Count;
                        rowsPerBlock = rowsProcessed;
                        // All matching responses go in a single block, keyed on EventResponseID
                        // for deletion and duplicate checks.
                        BulkCopy4ManualArchive(ArchiveSettings.EventsSourceServer, destinationServer, caSettings.LiveEventsDatabase, destinationDatabase, "EventResponse", sql, "EventResponse", "EventResponseID", 1, rowsPerBlock);
                    }


                    // Set before the completion alert and the DatabaseList date update, so a
                    // failure in either still leaves this true for the catch block to return; the
                    // date update that follows targets the archive named in ArchiveSettings, not
                    // necessarily destinationServer and destinationDatabase.
                    success = true;

                    SubscriberObject alertSubscriber = new SubscriberObject("CardAccess_ManualEventArchive");
                    alertSubscriber.Active = true;
                    caCodedMessageData cmd = new caCodedMessageData();
                    cmd.CodedMessageId = (short)Subscribers.ArchiveComplete;
                    cmd.CodedMessageStr = "*";
                    cmd.AcknowledgeCount = 0;
                    cmd.ackOperator = Guid.Empty;
                    alertSubscriber.SendToServer((int)PublicationFeatures.AlertMessages, "", cmd);
                    alertSubscriber.Active = false;


                    //update databaselist
                    setArchiveEventsDate();
                }
                else
                {
                    success = false;
                }

                archiveCount = Convert.ToInt32(ArchiveSettings.EventsToArchive);
                return success;
            }
            catch (Exception ex)
            {
                // archiveCount keeps whatever value the caller passed in, and the return is the
                // value success held when the exception occurred.
                ArchiveSettings.WriteToEventLog("ManualEventsArchive", ExceptionHelper.GetFullExceptionString(ex), 0);
                return success;
            }
        }
        /// <summary>
        /// Example: it's becomes it''s; null stays null, and string.Format writes a null argument
        /// as an empty string.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            // doubles single quotes so the value stays inside its SQL string literal
            return value == null ? null : value.Replace("'", "''");
        }

        private void alertSubscriber_DataEvent(object sender, DataEventArgs sde)
        {
        }

        private void alertSubscriber_DisconnectEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Manual counterpart of the temp copy: the live events database's procedure selects events
        /// up to the shared EventsDateTime cutoff with photo, operator and partition filters and
        /// both configuration database names, then on affected rows the run is recorded as Manual.
        /// Returns true even when the database or a procedure is missing; false only on an
        /// exception.
        /// </summary>
        bool MoveEventsToTemp(string eventsSourceServer, string eventsSourceDatabase, long count, int IncludePhoto, Guid OperatorId, string pPartitionID)
        {
            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(eventsSourceServer);
                Server sServer = new Server(connection);
                StoredProcedure sourceSP = new StoredProcedure();
                Database sDatabase = sServer.Databases[eventsSourceDatabase];

                if (sDatabase != null)
                {
                    sourceSP = sDatabase.StoredProcedures["ca_sp_CopyArchivedEventsToTemp2"];

                    if (sourceSP != null)
                    {
                        SqlCommand cmd = new SqlCommand();

                        cmd.CommandText = "ca_sp_CopyArchivedEventsToTemp2";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = connection.SqlConnectionObject;
                        cmd.Parameters.AddWithValue("@EventsDateTime", ArchiveSettings.EventsDateTime);
                        cmd.Parameters.AddWithValue("@IncludePhoto", IncludePhoto);
                        cmd.Parameters.AddWithValue("@ConfigSourceDatabase", ArchiveSettings.ConfigSourceDatabase);
                        cmd.Parameters.AddWithValue("@OperatorId", OperatorId);
                        cmd.Parameters.AddWithValue("@PartitionID", pPartitionID);
                        cmd.Parameters.AddWithValue("@LiveConfigDB", ClientData.LiveConfigurationDatabase);

                        int val = cmd.ExecuteNonQuery();
                        if (val > 0)
                        {
                            sourceSP = sDatabase.StoredProcedures["ca_sp_ArchiveEventInfo"];
                            if (sourceSP != null)
                            {
                                val = 0;
                                cmd = new SqlCommand();
                                cmd.CommandText = "ca_sp_ArchiveEventInfo";
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Connection = connection.SqlConnectionObject;
                                cmd.Parameters.AddWithValue("@SvrName", ArchiveSettings.EventsArchiveServer);
                                cmd.Parameters.AddWithValue("@DBName", ArchiveSettings.EventsArchiveDatabase);
                                cmd.Parameters.AddWithValue("@EventCount", ArchiveSettings.EventsToArchive);
                                cmd.Parameters.AddWithValue("@ArchiveType", "Manual");
                                val = cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }

                sServer = null;
                connection.Disconnect();
                return true;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("MoveEventsToTemp2", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Returns the number of events the size procedure reports for the cutoff, operator and
        /// partition, or 0 when the database or procedure is missing, the result is not positive,
        /// or anything throws; a null scalar fails the int cast and also ends at 0.
        /// </summary>
        int GetArchivedEventsSize(string SourceServer, string SourceDatabase, Guid pOperatorId, string pPartitionID)
        {
            ServerConnection connection = new ServerConnection();
            int val = 0;
            try
            {
                connection = GetDBConnection(SourceServer);
                Server sServer = new Server(connection);
                StoredProcedure sourceSP = new StoredProcedure();
                Database sDatabase = sServer.Databases[SourceDatabase];

                if (sDatabase != null)
                {
                    sourceSP = sDatabase.StoredProcedures["ca_sp_ArchivedEventsSize"];
                    if (sourceSP != null)
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.CommandText = "ca_sp_ArchivedEventsSize";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = connection.SqlConnectionObject;
                        cmd.Parameters.AddWithValue("@EventsDateTime", ArchiveSettings.EventsDateTime);
                        cmd.Parameters.AddWithValue("@ConfigSourceDatabase", ArchiveSettings.ConfigSourceDatabase);
                        cmd.Parameters.AddWithValue("@OperatorId", pOperatorId);
                        cmd.Parameters.AddWithValue("@PartitionID", pPartitionID);
                        int size = (int)cmd.ExecuteScalar();
                        if (size > 0)
                        {
                            val = size;
                        }
                    }
                }

                connection.Disconnect();
                return val;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("ArchivedEventsSize", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return 0;
            }
        }

        /// <summary>
        /// Manual version of the temp-to-archive copy, run in the chosen destination database with
        /// the cutoff and photo flag; the event response move catches its own errors as in the
        /// scheduled version. Returns true unless connecting or the event copy throws.
        /// </summary>
        bool CopyTempEventsToArchiveDatabase(string destinationServer, string destinationDatabase, int IncludePhoto)
        {
            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(destinationServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[destinationDatabase];

                if (sDatabase != null)
                {
                    StoredProcedure sourceSP = sDatabase.StoredProcedures["ca_sp_CopyTempToArchiveEvents2"];
                    if (sourceSP != null)
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.CommandText = "ca_sp_CopyTempToArchiveEvents2";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = connection.SqlConnectionObject;
                        cmd.Parameters.AddWithValue("@ActvSvrName", ArchiveSettings.EventsSourceServer);
                        cmd.Parameters.AddWithValue("@ActvDBName", ArchiveSettings.EventsSourceDatabase);
                        cmd.Parameters.AddWithValue("@EventsDateTime", ArchiveSettings.EventsDateTime);
                        cmd.Parameters.AddWithValue("@IncludePhoto", IncludePhoto);

                        int val = cmd.ExecuteNonQuery();
                    }

                    sourceSP = sDatabase.StoredProcedures["ca_sp_MoveEventResponseToArchive"];
                    if (sourceSP != null)
                    {
                        try
                        {
                            SqlCommand cmd = new SqlCommand();
                            cmd.CommandText = "ca_sp_MoveEventResponseToArchive";
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Connection = connection.SqlConnectionObject;
                            cmd.Parameters.AddWithValue("@ActvSvrName", ArchiveSettings.EventsSourceServer);
                            cmd.Parameters.AddWithValue("@ActvDBName", ArchiveSettings.EventsSourceDatabase);
                            cmd.Parameters.AddWithValue("@EventsDateTime", ArchiveSettings.EventsDateTime);
                            int val = cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            ArchiveSettings.WriteToEventLog("ca_sp_MoveEventResponseToArchive", ExceptionHelper.GetFullExceptionString(ex), 0);
                        }
                    }
                }

                sServer = null;
                connection.Disconnect();
                return true;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("CopyTempEventsToArchiveDatabase", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Clears temp events for the manual path through the destination's cleanup procedure,
        /// passing the cutoff and photo flag; failures are only logged.
        /// </summary>
        void CleanUpTempEventsFromLiveDatabase(string destinationServer, string destinationDatabase, int IncludePhoto)
        {
            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(destinationServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[destinationDatabase];

                if (sDatabase != null)
                {
                    StoredProcedure sourceSP = sDatabase.StoredProcedures["ca_sp_CleanupTempToArchiveEvents2"];
                    if (sourceSP != null)
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.CommandText = "ca_sp_CleanupTempToArchiveEvents2";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = connection.SqlConnectionObject;
                        cmd.Parameters.AddWithValue("@ActvSvrName", ArchiveSettings.EventsSourceServer);
                        cmd.Parameters.AddWithValue("@ActvDBName", ArchiveSettings.EventsSourceDatabase);
                        cmd.Parameters.AddWithValue("@EventsDateTime", ArchiveSettings.EventsDateTime);
                        cmd.Parameters.AddWithValue("@IncludePhoto", IncludePhoto);

                        int val = cmd.ExecuteNonQuery();
                    }
                }

                connection.Disconnect();
                sServer = null;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("CleanTempEventsFromLiveDatabase", ExceptionHelper.GetFullExceptionString(ex), 0);
            }
        }

        /// <summary>
        /// Local offset from UTC in whole minutes at the current instant, daylight saving included:
        /// a zone at UTC-5 gives -300 and one at UTC+5:30 gives 330.
        /// </summary>
        public int GetUTCOffset
        {
            get
            {
                int time = 0;

                time = Convert.ToInt32(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes);

                return time;
            }
        }

        /// <summary>
        /// Calls the archive database's audit trail procedure repeatedly while its MovedCount
        /// output is positive, each pass on a fresh SMO connection. Scheduled runs keep 500 rows in
        /// the source, manual runs keep none. The result reflects the last pass: a missing
        /// procedure ends after one pass with true, and an exception sets false.
        /// </summary>
        bool MoveAuditTrailData(string destinationServer, string destinationDatabase, bool isAuto = false)
        {
            bool bSuccess = true;
            ServerConnection connection = new ServerConnection();

            int moveCount = 0;
            do
            {
                try
                {
                    connection = GetDBConnection(destinationServer);
                    Server sServer = new Server(connection);
                    Database sDatabase = sServer.Databases[destinationDatabase];

                    StoredProcedure sourceSP = sDatabase.StoredProcedures["ca_sp_ArchiveAuditTrail"];
                    if (sourceSP != null)
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.CommandText = "ca_sp_ArchiveAuditTrail";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 60;
                        cmd.Connection = connection.SqlConnectionObject;

                        cmd.Parameters.AddWithValue("@Server", ArchiveSettings.ConfigSourceServer);
                        cmd.Parameters.AddWithValue("@Database", ArchiveSettings.ConfigSourceDatabase);
                        cmd.Parameters.AddWithValue("@RetainCount", isAuto ? 500 : 0);

                        SqlParameter outputIDParam = cmd.Parameters.Add("@MovedCount", SqlDbType.Int);
                        outputIDParam.Direction = ParameterDirection.Output;

                        cmd.ExecuteNonQuery();
                        moveCount = MiscUtils.NullableIntToInt(cmd.Parameters["@MovedCount"].Value);
                        bSuccess = true;
                    }

                    sServer = null;
                    connection.Disconnect();
                }
                catch (Exception ex)
                {
                    bSuccess = false;
                    ArchiveSettings.WriteToEventLog("MoveAuditTrailData", ExceptionHelper.GetFullExceptionString(ex), 0);
                    connection.Disconnect();
                }
            } while (moveCount > 0);

            return bSuccess;
        }

        /// <summary>
        /// Runs cmdText as plain text on the configured events archive database, but only when that
        /// database contains the audit trail procedure; otherwise nothing runs. The affected-row
        /// count is discarded and errors, including a missing database, are only logged.
        /// </summary>
        public void ExecuteCommandText(string cmdText)
        {
            ServerConnection connection = new ServerConnection();
            string destinationServer = ArchiveSettings.EventsArchiveServer;
            string destinationDatabase = ArchiveSettings.EventsArchiveDatabase;

            try
            {
                connection = GetDBConnection(destinationServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[destinationDatabase];

                StoredProcedure sourceSP = sDatabase.StoredProcedures["ca_sp_ArchiveAuditTrail"];
                if (sourceSP != null)
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandText = cmdText;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 60;
                    cmd.Connection = connection.SqlConnectionObject;
                    int moveCount = cmd.ExecuteNonQuery();

                }

                sServer = null;
                connection.Disconnect();
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("ExecuteCommandText", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
            }
        }
        /// <summary>
        /// Measures the current archive database's size and Event row count, compares them with the
        /// limits loaded by GetArchiveSettings, and starts the external tool to create a new
        /// archive database when either limit is reached. The size limit depends on
        /// FullSQLServerVersion, which must be set first; the event count limit is the same for
        /// both editions. Both branches end by recomputing EventsToArchive through
        /// LiveEventsRecordCount.
        /// </summary>
        private void CheckArchiveRules()
        {
            // CheckSize returns -1 on failure, which is below any positive limit, so an unreadable
            // archive does not trigger creation of a new one.
            ArchiveSettings.CurrentArchiveEventsDBSize = CheckSize(ArchiveSettings.EventsArchiveServer, ArchiveSettings.EventsArchiveDatabase, "");
            ArchiveSettings.CurrentEventsInArchiveDatabase = CheckSize(ArchiveSettings.EventsArchiveServer, ArchiveSettings.EventsArchiveDatabase, "Event");

            if (ArchiveSettings.FullSQLServerVersion)
            {
                if (ArchiveSettings.CurrentArchiveEventsDBSize >= ArchiveSettings.FullDBFileSize ||
                    ArchiveSettings.CurrentEventsInArchiveDatabase >= ArchiveSettings.EventsInArchiveDatabase)
                {
                    string msg = "Current Archive Database size or Event count have reached the limit in System Settings";
                    ClientData.LogAudit("AutoArchive", msg);

                    Executeprecess();

                    msg = "A new Archive database has been created. " + DateTime.Now.ToString();
                    ClientData.LogAudit("AutoArchive", msg);
                }

                LiveEventsRecordCount();
            }
            else
            {
                if (ArchiveSettings.CurrentArchiveEventsDBSize >= ArchiveSettings.DBFileSize ||
                    ArchiveSettings.CurrentEventsInArchiveDatabase >= ArchiveSettings.EventsInArchiveDatabase)
                {
                    string msg = "Current Archive Database size or Event count have reached the limit in System Settings";
                    ClientData.LogAudit("AutoArchive", msg);

                    Executeprecess();

                    msg = "A new Archive database has been created. " + DateTime.Now.ToString();
                    ClientData.LogAudit("AutoArchive", msg);

                }

                LiveEventsRecordCount();
            }
        }
        /// <summary>
        /// Sets EventsToArchive to the live Event rows beyond the retain count: 1,200,000 live rows
        /// with 1,000,000 to retain gives 200,000, and a count at or below the retain count gives
        /// 0. If the archive database cannot be opened it sets NoArchiveDatabase, which stops both
        /// the DBAudit and Event copies of the scheduled run.
        /// </summary>
        void LiveEventsRecordCount()
        {
            if (CheckArchiveDatabaseConnection())
            {
                if (ArchiveSettings.LiveEventsRecordCount > 0 && ArchiveSettings.LiveEventsRecordCount > ArchiveSettings.LiveEventsToRetain)
                {
                    ArchiveSettings.EventsToArchive = ArchiveSettings.LiveEventsRecordCount - ArchiveSettings.LiveEventsToRetain;
                }
                else
                {
                    ArchiveSettings.EventsToArchive = 0;
                }
            }
            else
            {
                ArchiveSettings.WriteToEventLog("No AutoArchive", "Unable to Connect to Events Archive Database", 0);
                ArchiveSettings.EventsToArchive = 0;
                ArchiveSettings.NoArchiveDatabase = true;
            }
        }

        /// <summary>
        /// Starts the database tool from the Tools folder beside this assembly and blocks for up to
        /// 300000 ms, five minutes; after a timeout the run carries on while the tool may still be
        /// running.
        /// </summary>
        void Executeprecess()
        {
            try
            {
                Process process = new Process();
                process.StartInfo.UseShellExecute = false;
                string appStartPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                process.StartInfo.FileName = appStartPath + "\\Tools\\caAutoCreateUpdateDB.exe";

                // argument 3 creates a new archive database
                process.StartInfo.Arguments = "3";
                process.StartInfo.CreateNoWindow = false;
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                process.Start();
                process.WaitForExit(300000);
            }
            catch (Exception)
            {
                ArchiveSettings.WriteToEventLog("AutoArchive DB Create", "Unable to Connect to Events Archive Database", 0);
            }
        }

        /// <summary>
        /// Reads archive targets and limits from the configuration database and takes the live
        /// events database size and Event row count through SMO. With an empty config source
        /// server, a failed query or no rows, the earlier ArchiveSettings values stay. Conversions:
        /// DBFileSize 10 becomes 10240 and EventsInArchiveDatabase 5 becomes 5,000,000.
        /// </summary>
        void GetArchiveSettings()
        {
            if (string.IsNullOrEmpty(ArchiveSettings.ConfigSourceServer))
            {
                ArchiveSettings.WriteToEventLog("GetArchiveSettings", "Config Source Server is empty.", 1);
                return;
            }
            // The query text comes from application settings, so the column names it returns must
            // match the ones read below.
            DataSet ds = ExecuteData(Properties.Settings.Default.GetArchiveSettings,
                ArchiveSettings.ConfigSourceServer, ArchiveSettings.ConfigSourceDatabase, ArchiveSettings.ConfigSourceUserName, ArchiveSettings.ConfigSourcePassword);

            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];

                    ArchiveSettings.ConfigArchiveServer = dr["ArchiveConfigServer"].ToString();
                    ArchiveSettings.ConfigArchiveDatabase = dr["ArchiveConfigDatabase"].ToString(); ;
                    ArchiveSettings.EventsArchiveServer = dr["ArchiveEventsServer"].ToString();
                    ArchiveSettings.EventsArchiveDatabase = dr["ArchiveEventsDatabase"].ToString();
                    ArchiveSettings.DBFileSize = Convert.ToInt32(dr["DBFileSize"]) * 1024; //MB to kb
                    ArchiveSettings.FullDBFileSize = MiscUtils.CheckIntNull("FullDBFileSize", dr) * 1024; //MB to kb
                    ArchiveSettings.EventsInArchiveDatabase = Convert.ToInt32(dr["EventsInArchiveDatabase"]) * 1000 * 1000; //make millions

                    if (!string.IsNullOrEmpty(ArchiveSettings.EventsSourceServer))
                    {
                        // Live size and count are refreshed only when an events source server is
                        // configured; otherwise the values from the earlier load remain.
                        ArchiveSettings.LiveEventsDBSize = CheckSize(ArchiveSettings.EventsSourceServer, ArchiveSettings.EventsSourceDatabase, "");
                        ArchiveSettings.LiveEventsRecordCount = CheckSize(ArchiveSettings.EventsSourceServer, ArchiveSettings.EventsSourceDatabase, "Event");
                    }

                    // EventsToRetain, DBFileSize and EventsInArchiveDatabase must be non-null:
                    // Convert.ToInt32 throws on DBNull, and that exception escapes this method,
                    // uncaught when the caller is the constructor.
                    ArchiveSettings.LiveEventsToRetain = Convert.ToInt32(dr["EventsToRetain"]);
                }
            }
        }

        /// <summary>
        /// Same shape as GetConnString but with a different application name and the machine name
        /// from Constants; used by the settings, date and connection-check paths, with an empty
        /// user selecting integrated security.
        /// </summary>
        string GetConnectionString(string server, string database, string user, string pwd)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.ApplicationName = "CardAccess.ArchiveService";
            csb.DataSource = server;
            csb.InitialCatalog = database; ;
            csb.WorkstationID = KnownObjects.Constants.MachineName;

            csb.UserID = user;
            csb.Password = pwd;
            if (user.Length == 0)
            {
                csb.IntegratedSecurity = true;
            }
            return csb.ConnectionString;
        }

        /// <summary>
        /// Fills a DataSet from query on a new connection; on any failure it closes the connection,
        /// logs the query with the error and returns an empty DataSet, so callers check
        /// Tables.Count rather than null.
        /// </summary>
        DataSet ExecuteData(string query, string server, string database, string user, string pwd)
        {
            SqlConnection sqlAASettingsCon = new SqlConnection();
            sqlAASettingsCon.ConnectionString = GetConnectionString(server, database, user, pwd);

            try
            {

                sqlAASettingsCon.Open();
                SqlDataAdapter sqlAdapt = new SqlDataAdapter(query, sqlAASettingsCon);
                DataSet dataset = new DataSet();
                sqlAdapt.Fill(dataset);
                sqlAASettingsCon.Close();
                return dataset;
            }
            catch (Exception ex)
            {
                sqlAASettingsCon.Close();
                DataSet ds = new DataSet();
                ArchiveSettings.WriteToEventLog("ExecuteData - " + query, ExceptionHelper.GetFullExceptionString(ex), 0);
                return ds;
            }
        }

        /// <summary>
        /// With a table name, returns that table's row count from SMO metadata; with an empty name,
        /// the database size as SMO reports it, cast to int. A missing table, or a missing database
        /// without a table name, gives 0; a missing database with a table name throws on the Tables
        /// lookup and gives -1, as does any connection error. The finally block disconnects on
        /// every path.
        /// </summary>
        public int CheckSize(string localserver, string database, string TableName)
        {
            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(localserver);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[database];
                if (TableName.Length > 0)
                {
                    Table sTable = sDatabase.Tables[TableName];
                    if (sTable != null)
                        return Convert.ToInt32(sTable.RowCount);
                    else
                        return 0;
                }
                else
                {
                    if (sDatabase != null)
                        return Convert.ToInt32(sDatabase.Size);
                    else
                        return 0;
                }
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("CheckSize", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return -1;
            }
            finally
            {
                if (connection.IsOpen)
                    connection.Disconnect();
            }
        }
        /// <summary>
        /// True unless the server's edition string contains Express Edition; a blank name or any
        /// failure gives false, so callers fall back to the Express size limit. A null name throws
        /// at Trim, before the try block.
        /// </summary>
        public bool SQLServerType(string sqlserver)
        {
            bool returnValue = false;
            if (string.IsNullOrEmpty(sqlserver.Trim()))
                return returnValue;

            ServerConnection connection = new ServerConnection();
            try
            {
                connection = GetDBConnection(sqlserver);
                Server sServer = new Server(connection);
                returnValue = sServer.Information.Edition.Contains("Express Edition") ? false : true;
                connection.Disconnect();
                return returnValue;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("SQLServerType", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return returnValue = false;
            }
        }
        /// <summary>
        /// Scheduled copy of the live configuration database's data into the configuration archive:
        /// each table except guiplugins and DBAudit, compared case-insensitively, is emptied at the
        /// destination and queued for an SMO data-only transfer, with destination triggers off
        /// during the copy. On an exception triggers are switched back on through
        /// ReEnableAllDBTriggers and false is returned.
        /// </summary>
        bool ArchiveConfigurationData()
        {
            bool bSuccess = false;
            if (string.IsNullOrEmpty(ArchiveSettings.ConfigSourceServer))
            {
                ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", "Config Source Server is empty.", 1);
                return bSuccess;
            }

            ServerConnection connection = new ServerConnection();
            try
            {
                connection = GetDBConnection(ArchiveSettings.ConfigSourceServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[ArchiveSettings.ConfigSourceDatabase];
                string msg = "Midnight auto archive of Live Configuration started to Server " + ArchiveSettings.ConfigSourceServer + " - Database : " + ArchiveSettings.ConfigSourceDatabase;
                ClientData.LogAudit("AutoArchive", msg);
                if (sDatabase != null)
                {
                    Transfer myTransfer = new Transfer(sDatabase);

                    myTransfer.CopyAllObjects = false;
                    myTransfer.CopySchema = false;
                    myTransfer.CopyData = true;

                    // Triggers are disabled before the deletes so they do not fire on the mass
                    // delete or the incoming rows; the matching enable runs after TransferData, or
                    // in the catch block.
                    EnableAllDBTriggers(ArchiveSettings.ConfigArchiveServer, ArchiveSettings.ConfigArchiveDatabase, false);

                    for (int i = 0; i < sDatabase.Tables.Count; i++)
                    {
                        if (!string.Compare("guiplugins", sDatabase.Tables[i].Name, true).Equals(0))    // Exclude the Plugins table 
                        {
                            if (!string.Compare("DBAudit", sDatabase.Tables[i].Name, true).Equals(0))   // Exclude the the DBAudit table
                            {
                                // Only tables emptied successfully are queued, so a failed delete
                                // leaves that table's archive contents as they were instead of
                                // adding rows on top of them.
                                if (DeleteDestinationData(ArchiveSettings.ConfigArchiveServer, ArchiveSettings.ConfigArchiveDatabase, sDatabase.Tables[i].Name))
                                {
                                    myTransfer.ObjectList.Add(sDatabase.Tables[i]);
                                }
                            }
                        }
                    }

                    myTransfer.Options.ClusteredIndexes = true;
                    myTransfer.Options.DriAll = false;
                    myTransfer.Options.Indexes = false;
                    myTransfer.Options.Triggers = true;
                    myTransfer.Options.IncludeIfNotExists = true;
                    myTransfer.Options.DriDefaults = false;
                    myTransfer.Options.DriAllKeys = false;
                    myTransfer.Options.WithDependencies = false;
                    myTransfer.DestinationServer = ArchiveSettings.ConfigArchiveServer;
                    myTransfer.DestinationDatabase = ArchiveSettings.ConfigArchiveDatabase;
                    myTransfer.DestinationLogin = ArchiveSettings.ConfigSourceUserName;
                    myTransfer.DestinationPassword = ArchiveSettings.ConfigSourcePassword;
                    // Follows whatever authentication GetDBConnection ended up with for the
                    // source, so a fallback to Windows authentication carries over to the
                    // destination.
                    myTransfer.DestinationLoginSecure = connection.LoginSecure;
                    myTransfer.DropDestinationObjectsFirst = false;
                    string appStartPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    // The transfer script is written next to the assembly, and
                    // ContinueScriptingOnError lets scripting continue past errors.
                    myTransfer.Options.FileName = appStartPath + @"\ConfigurationData.sql";
                    myTransfer.Options.ContinueScriptingOnError = true;
                    ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", "Auto Archive of Configuration Started", 1);
                    myTransfer.TransferData();
                    EnableAllDBTriggers(ArchiveSettings.ConfigArchiveServer, ArchiveSettings.ConfigArchiveDatabase, true);
                    ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", "Auto Archive of Configuration Ended", 1);

                    bSuccess = true;
                }
                else
                {
                    bSuccess = false;
                    ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", ArchiveSettings.ConfigSourceDatabase + " not found on " + ArchiveSettings.ConfigSourceServer, 0);
                }

                sServer = null;
                connection.Disconnect();
                msg = "Midnight auto archive of Live Configuration " + (bSuccess ? "completed" : "failed !");
                ClientData.LogAudit("AutoArchive", msg);
                return bSuccess;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", ExceptionHelper.GetFullExceptionString(ex), 0);
                ReEnableAllDBTriggers(ArchiveSettings.ConfigArchiveServer, ArchiveSettings.ConfigArchiveDatabase);
                connection.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Runs sp_MSForEachTable in the named database through a server-qualified name, with ?
        /// replaced by each table name, to enable or disable every trigger. Exceptions are not
        /// caught here: the finally block disposes the command and disconnects, and the error
        /// reaches the caller.
        /// </summary>
        public static void EnableAllDBTriggers(string sServer, string Database, bool isEnable)
        {

            ServerConnection connection = new ServerConnection();
            connection = GetDBConnection(sServer);

            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.CommandText = @"[" + sServer + "].[" + Database + "].sys.sp_MSForEachTable";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = connection.SqlConnectionObject;
                if (isEnable)
                {
                    cmd.Parameters.AddWithValue("@command1", "ALTER TABLE ? ENABLE TRIGGER ALL");
                }
                else
                {
                    cmd.Parameters.AddWithValue("@command1", "ALTER TABLE ? DISABLE TRIGGER ALL");
                }

                int val = cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Dispose();
                connection.Disconnect();
            }
        }

        /// <summary>
        /// Called from catch blocks; logging and swallowing its own failure keeps a trigger
        /// re-enable error from escaping the handler that called it.
        /// </summary>
        private static void ReEnableAllDBTriggers(string sServer, string Database)
        {
            try
            {
                EnableAllDBTriggers(sServer, Database, true);
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("EnableAllDBTriggers", ExceptionHelper.GetFullExceptionString(ex), 0);
            }
        }

        /// <summary>
        /// Manual copy of the listed dbo tables from the live configuration database to a chosen
        /// destination after emptying each destination table; unlike the scheduled copy, tables are
        /// transferred whether or not the delete succeeded, indexes are included and triggers are
        /// not. Destination triggers are off during the copy and switched back on after success or
        /// failure.
        /// </summary>
        public bool ArchiveConfigurationTable(string destinationServer, string destinationDatabase, ArrayList destinationTable)
        {
            bool bSuccess = false;
            ServerConnection connection = new ServerConnection();
            try
            {
                connection = GetDBConnection(ArchiveSettings.ConfigSourceServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[ArchiveSettings.ConfigSourceDatabase];

                if (sDatabase != null)
                {
                    EnableAllDBTriggers(destinationServer, destinationDatabase, false);

                    Transfer myTransfer = new Transfer(sDatabase);
                    myTransfer.CopyAllObjects = false;
                    myTransfer.CopySchema = false;
                    myTransfer.CopyData = true;

                    foreach (string tables in destinationTable)
                    {
                        DeleteDestinationData(destinationServer, destinationDatabase, tables);
                        myTransfer.ObjectList.Add(sDatabase.Tables[tables, "dbo"]);
                    }

                    myTransfer.Options.ClusteredIndexes = true;
                    myTransfer.Options.DriAll = false;
                    myTransfer.Options.Indexes = true;
                    myTransfer.Options.Triggers = false;
                    myTransfer.Options.IncludeIfNotExists = true;
                    myTransfer.Options.DriDefaults = false;
                    myTransfer.Options.DriAllKeys = false;
                    myTransfer.Options.WithDependencies = false;
                    myTransfer.DestinationServer = destinationServer;
                    myTransfer.DestinationDatabase = destinationDatabase;
                    myTransfer.DestinationLogin = ArchiveSettings.ConfigSourceUserName;
                    myTransfer.DestinationPassword = ArchiveSettings.ConfigSourcePassword;
                    myTransfer.DestinationLoginSecure = connection.LoginSecure;
                    myTransfer.DropDestinationObjectsFirst = false;
                    // A relative file name, so the script goes to the process's current directory.
                    myTransfer.Options.FileName = @"ConfigurationData.sql";
                    myTransfer.Options.ContinueScriptingOnError = true;

                    ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", "Manual Archive of Configuration Started", 1);

                    myTransfer.TransferData();

                    EnableAllDBTriggers(destinationServer, destinationDatabase, true);
                    ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", "Manual Archive of Configuration Ended", 1);
                    bSuccess = true;
                }
                else
                {
                    bSuccess = false;
                    ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", ArchiveSettings.ConfigSourceDatabase + " not found on " + ArchiveSettings.ConfigSourceServer, 0);
                }

                sServer = null;
                connection.Disconnect();
                return bSuccess;
            }
            catch (Microsoft.SqlServer.Management.Common.SqlServerManagementException ssmex)
            {
                // SMO errors whose inner SqlException carries the license error code get an
                // explanatory line prepended; other SMO errors are logged as they are.
                string msg = string.Empty;
                if (ssmex.InnerException != null && ssmex.InnerException is SqlException)
                {
                    if (((SqlException)ssmex.InnerException).ErrorCode == -2146232060)
                    {	// Code for license error
                        msg = "Data size exceeded the SQL Express license limit, Full SQL Server is required to continue the operation." + Environment.NewLine;
                    }
                }
                ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", msg + ExceptionHelper.GetFullExceptionString(ssmex), 0);
                ReEnableAllDBTriggers(destinationServer, destinationDatabase);
                connection.Disconnect();
                return false;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", ExceptionHelper.GetFullExceptionString(ex), 0);
                ReEnableAllDBTriggers(destinationServer, destinationDatabase);
                connection.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Copies the listed dbo tables from a source database to the destination, first deleting
        /// each table's rows in the live configuration database named in ArchiveSettings,
        /// independent of the destination parameters. IncludeIfNotExists is off here, unlike the
        /// archive direction, and triggers at the destination are off during the copy.
        /// </summary>
        public bool RestoreConfigurationTable(string SourceServer, string SourceDatabase, string destinationServer, string destinationDatabase, ArrayList destinationTable)
        {
            bool bSuccess = false;
            ServerConnection connection = new ServerConnection();

            try
            {
                // An empty configured user name triggers a reload from the settings file before
                // connecting; a null name throws here and ends in the catch block.
                if (ArchiveSettings.ConfigSourceUserName.Length < 1)//use System settings
                    LoadSettingsFile();

                connection = GetDBConnection(SourceServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[SourceDatabase];

                if (sDatabase != null)
                {
                    Transfer myTransfer = new Transfer(sDatabase);
                    myTransfer.CopyAllObjects = false;
                    myTransfer.CopySchema = false;
                    myTransfer.CopyData = true;

                    EnableAllDBTriggers(destinationServer, destinationDatabase, false);

                    foreach (string tables in destinationTable)
                    {
                        DeleteSourceData(tables);
                        myTransfer.ObjectList.Add(sDatabase.Tables[tables, "dbo"]);
                    }

                    myTransfer.Options.ClusteredIndexes = true;
                    myTransfer.Options.DriAll = false;
                    myTransfer.Options.Indexes = true;
                    myTransfer.Options.Triggers = false;
                    myTransfer.Options.IncludeIfNotExists = false;
                    myTransfer.Options.DriDefaults = false;
                    myTransfer.Options.DriAllKeys = false;
                    myTransfer.Options.WithDependencies = false;
                    myTransfer.DestinationServer = destinationServer;
                    myTransfer.DestinationDatabase = destinationDatabase;
                    myTransfer.DestinationLogin = ArchiveSettings.ConfigSourceUserName;
                    myTransfer.DestinationPassword = ArchiveSettings.ConfigSourcePassword;
                    myTransfer.DestinationLoginSecure = connection.LoginSecure;
                    myTransfer.DropDestinationObjectsFirst = false;
                    myTransfer.Options.FileName = @"ConfigurationData.sql";
                    myTransfer.Options.ContinueScriptingOnError = true;

                    myTransfer.TransferData();

                    EnableAllDBTriggers(destinationServer, destinationDatabase, true);

                    bSuccess = true;
                }
                else
                {
                    bSuccess = false;
                    ArchiveSettings.WriteToEventLog("RestoreConfigurationData", SourceDatabase + " not found on " + SourceServer, 0);
                }

                sServer = null;
                connection.Disconnect();
                return bSuccess;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("RestoreConfigurationData", ExceptionHelper.GetFullExceptionString(ex), 0);
                ReEnableAllDBTriggers(destinationServer, destinationDatabase);
                connection.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Empties one table at the destination through a server-qualified name on an SMO
        /// connection; true only if the database exists and the delete ran, false for a missing
        /// database or any error.
        /// </summary>
        private bool DeleteDestinationData(string destinationServer, string destinationDatabase, string tablename)
        {
            bool bSuccess = false;
            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(destinationServer);
                if (connection != null)
                {
                    Server sServer = new Server(connection);
                    Database sDatabase = sServer.Databases[destinationDatabase];

                    if (sDatabase != null)
                    {
                        SqlCommand cmd = new SqlCommand("delete from [" + destinationServer + "].[" + destinationDatabase + "].[dbo].[" + tablename + "]", connection.SqlConnectionObject);
                        int val = cmd.ExecuteNonQuery();
                        bSuccess = true;
                    }

                    sServer = null;
                }

                connection.Disconnect();

                return bSuccess;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("DeleteDestinationData", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Empties one table in the configured live configuration database with a 60-second
        /// timeout; returns false when that database is missing or the delete fails.
        /// </summary>
        private bool DeleteSourceData(string tablename)
        {
            bool bSuccess = false;
            ServerConnection connection = new ServerConnection();

            try
            {
                connection = GetDBConnection(ArchiveSettings.ConfigSourceServer);
                Server sServer = new Server(connection);
                Database sDatabase = sServer.Databases[ArchiveSettings.ConfigSourceDatabase];

                if (sDatabase != null)
                {
                    SqlCommand cmd = new SqlCommand("DELETE FROM [" + ArchiveSettings.ConfigSourceDatabase + "].[dbo].[" + tablename + "]", connection.SqlConnectionObject);
                    cmd.CommandTimeout = 60;
                    int val = cmd.ExecuteNonQuery();
                    bSuccess = true;
                }

                sServer = null;
                connection.Disconnect();

                return bSuccess;
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("DeleteSourceData", ExceptionHelper.GetFullExceptionString(ex), 0);
                connection.Disconnect();
                return false;
            }
        }

    }
}
