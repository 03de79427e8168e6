/*
 * Builds and runs SQL for the live configuration and event databases: an event history query plus
 * small reads and updates on operators, badges, counters and Telratix panels. ShowEvents assembles
 * one command from InnerSelectEvents and EventsWhereClause, optionally joined by UNION to the same
 * query against an archive database, then binds only the parameters that the where clause
 * referenced. Badge updates fetch their SQL text from xmlRdr by key and database technology, and
 * run it through ExecuteUpdateTransaction on a dedicated connection. Most methods catch their own
 * exceptions, log through Log when it is set, and report failure by a default return value plus an
 * error string.
 */
#region using
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Telratix.Common;
using VelriRex.Logging;
using VelriRex.ArchiveDataAccess;
using CardAccess.Settings;
using VelriRex.InfoLogger;
#endregion

namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region ShowEvent Stuff
        /// <summary>
        /// Returns at most the newest 1000 matching events from the live database, plus the archive
        /// when it is reachable, sorted oldest first. It returns null if loading fails or yields no
        /// table, and in that case pErrString holds the error text. pBadge and pFacility are used
        /// only for Personnel, pPnlNo and pDeviceNo only for the device and panel types, and
        /// pRdSearch only for Reader.
        /// </summary>
        public DataTable ShowEvents(ShowEventType pShowEventType, Int64 pBadge, int pFacility, int pPnlNo, int pDeviceNo, int pTimeFormat, int pCompanyNumber, int pRdSearch, ref string pErrString, Guid operatorId)
        {
            DataTable returnValue = null;
            Database db = this.GetLiveConfigDb(pCompanyNumber);

            StringBuilder sqlStr = new StringBuilder();
            // On SQL Server, TOP 1000 combines with the outer ORDER BY EDate DESC to keep the
            // newest rows. For example, with 1500 matches, the 500 oldest are dropped. The Oracle
            // branch adds no row limit here.
            if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase)
            {
                sqlStr.AppendLine("SELECT  ");
            }
            else
            {
                sqlStr.AppendLine("SELECT TOP 1000 ");
            }
            sqlStr.AppendLine("Cat");
            sqlStr.AppendLine(",EDate");
            sqlStr.AppendLine(",Status");
            sqlStr.AppendLine(",UTCOffset");
            sqlStr.AppendLine(",Class");
            sqlStr.AppendLine(",Description");
            sqlStr.AppendLine(",Name");
            sqlStr.AppendLine(",AckOpr");
            sqlStr.AppendLine(",AckTStamp");
            // The inner selects already expose EventResponse under the alias Actions, so this
            // outer cast works on that alias; the column list must stay in step with
            // InnerSelectEvents.
            sqlStr.AppendLine(",CAST(Actions as varchar(200)) AS Actions");
            sqlStr.AppendLine(",Arch");
            sqlStr.AppendLine(",'' as OperText");
            sqlStr.AppendLine("FROM ( ");
            // Server and database names come from settings and are wrapped in brackets, so
            // EscapeIdentifier doubles any ']' to keep each name inside its brackets.
            string tblPrefix = string.Format("[{0}].[{1}].[dbo].", EscapeIdentifier(this.Settings.LiveEventsServer), EscapeIdentifier(this.Settings.LiveEventsDatabase));
            // The live branch is always present, and the archive branch below is appended to it by
            // UNION. Each branch gets its own copy of the same where clause, so both branches
            // filter identically.
            InnerSelectEvents(sqlStr, string.Format("{0}Event WITH (NOLOCK) LEFT OUTER JOIN {1}EventResponse ON Seqno = EventSeqNo ", tblPrefix, tblPrefix));
            EventsWhereClause(pShowEventType, pRdSearch, sqlStr, operatorId);

            string archiveSrvr = string.Empty;
            string archiveDb = string.Empty;
            // The archive is joined only when archive settings exist and the archive answers. On
            // the live configuration server this means the database is listed in sysdatabases; on
            // another server it means TestQuery succeeds. Otherwise, only live events are
            // returned, with no error reported.
            if (GetArchiveSettings(ref archiveSrvr, ref archiveDb, pCompanyNumber))
            {
                bool attachedDabase = false;
                if (settings.LiveConfigurationServer == archiveSrvr)
                {
                    attachedDabase = isDatabaseExist(archiveSrvr, archiveDb);
                }
                else
                {
                    string debugStr = string.Empty;
                    attachedDabase = TestQuery(archiveSrvr, ref debugStr, pCompanyNumber);
                }

                if (attachedDabase)
                {
                    string eventTable = "[" + EscapeIdentifier(archiveSrvr) + "].[" + EscapeIdentifier(archiveDb) + "].dbo.Event WITH (NOLOCK)";
                    string eventResponseTable = "[" + EscapeIdentifier(archiveSrvr) + "].[" + EscapeIdentifier(archiveDb) + "].dbo.EventResponse";
                    // UNION rather than UNION ALL removes rows that are identical in every
                    // selected column, so an event present in both live and archive appears once.
                    sqlStr.AppendLine(" UNION ");
                    InnerSelectEvents(sqlStr, string.Format("{0} LEFT OUTER JOIN {1} ON Seqno = EventSeqNo", eventTable, eventResponseTable));
                    EventsWhereClause(pShowEventType, pRdSearch, sqlStr, operatorId);
                }
            }

            // The derived table must be aliased for the outer SELECT to be valid. Sorting
            // descending here picks which 1000 rows TOP keeps.
            sqlStr.AppendLine(") As ShowEvents ORDER BY EDate DESC");

            DbCommand cmd = db.GetSqlStringCommand(sqlStr.ToString());
            // Sixty seconds, because the query may span a linked archive server.
            cmd.CommandTimeout = 60;
            // This switch must bind exactly the placeholders that the second switch in
            // EventsWhereClause writes for each event type, once for the whole command, even
            // though the UNION repeats the clause. A type added to one switch but not the other
            // leaves an unbound parameter or an unused one.
            switch (pShowEventType)
            {
                case ShowEventType.None:
                    break;

                case ShowEventType.Personnel:
                    db.AddInParameter(cmd, "Badge", System.Data.DbType.Int64, pBadge);
                    db.AddInParameter(cmd, "Facility", System.Data.DbType.Int32, pFacility);
                    break;

                case ShowEventType.Input:
                case ShowEventType.Links:
                case ShowEventType.Reader:
                case ShowEventType.Relay:
                case ShowEventType.TelratixArea:
                case ShowEventType.TelratixRelay:
                case ShowEventType.TelratixZone:
                    db.AddInParameter(cmd, "PnlNo", System.Data.DbType.Int32, pPnlNo);
                    db.AddInParameter(cmd, "DeviceNo", System.Data.DbType.Int32, pDeviceNo);
                    break;

                case ShowEventType.TelratixPanel:
                case ShowEventType.Panel:
                    db.AddInParameter(cmd, "PnlNo", System.Data.DbType.Int32, pPnlNo);
                    break;

                case ShowEventType.ThreatLevel:
                    db.AddInParameter(cmd, "DeviceNo", System.Data.DbType.Int32, pDeviceNo);
                    break;
            }

            // OperatorID is bound for every call, including administrators, whose where clause
            // contains no OperatorID placeholder.
            db.AddInParameter(cmd, "OperatorID", System.Data.DbType.Guid, operatorId);

            DataSet UnknownObjDs = new DataSet();
            try
            {
                db.LoadDataSet(cmd, UnknownObjDs, "ShowEvents");
                if (UnknownObjDs != null && UnknownObjDs.Tables.Count > 0)
                {
                    UnknownObjDs.RemoveTimezoneForDataSet();

                    UnknownObjDs.RemotingFormat = SerializationFormat.Binary;

                    // The newest-first order from SQL is reversed here, so callers receive rows in
                    // ascending EDate. ToTable copies the sorted view into a new DataTable.
                    DataView dv = UnknownObjDs.Tables[0].DefaultView;
                    dv.Sort = "EDate ASC";
                    DataTable tempTable = dv.ToTable();

                    returnValue = tempTable;
                }
            }
            catch (Exception ex)
            {
                // The catch stops any database error from reaching the caller, so returnValue
                // stays null.
                pErrString = GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("ShowEvents() Error: {0}", ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Doubles each closing bracket so a name can sit inside [ ] in T-SQL. For example, "srv]x"
        /// becomes "srv]]x". A null name comes back as null.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }
        
        /// <summary>
        /// Reports whether dbName is listed in the master database of serverName. Any exception,
        /// including an unreachable server, is swallowed and gives false.
        /// </summary>
        private bool isDatabaseExist(string serverName, string dbName)
        {
            bool result = false;
            try
            {
                string err = string.Empty;
                // The server name is escaped as a bracketed identifier, and the database name is
                // embedded as a literal with single quotes doubled, for example O'Brien becomes
                // O''Brien.
                string strSql = string.Format("SELECT * FROM [{0}].master.dbo.sysdatabases WHERE name ='{1}'", EscapeIdentifier(serverName), dbName.Replace("'","''"));

                DataSet ds = SqlQuery(strSql, null, 0, ref err);
                // A true result depends only on MiscUtils.GotData accepting the returned DataSet.
                if (MiscUtils.GotData(ds))
                    result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }


        /// <summary>
        /// Appends the WHERE clause for one branch of the event query: an optional partition
        /// restriction by operator, a category filter chosen by event type, and equality tests on
        /// the device or badge placeholders. The placeholders written here must match the
        /// parameters bound in ShowEvents.
        /// </summary>
        private void EventsWhereClause(ShowEventType pShowEventType, int pRdSearch, StringBuilder sqlStr, Guid operatorId)
        {
            // The always-true condition lets every later filter start with AND, whatever
            // combination of filters is added.
            sqlStr.AppendLine("WHERE 1=1");
            // The operator is treated as an administrator when its Guid text equals ADMIN_OPER_ID,
            // ignoring case. For example, an upper-case and a lower-case rendering of the same
            // Guid both match.
            if (string.Compare(ADMIN_OPER_ID, operatorId.ToString(), true).Equals(0))
            {
                // Don't filter the report for Administrators 
            }
            else
            {
                // Non-administrators see only events whose caObjectID belongs to a partition
                // assigned to them through OperatorPartitions and devicepartitions. An operator
                // with no partitions gets no rows.
                sqlStr.AppendLine("AND (caObjectID IN (");
                sqlStr.AppendLine("SELECT dbo.devicepartitions.caObjectID FROM dbo.OperatorPartitions  inner join  dbo.devicepartitions");
                sqlStr.AppendLine("on dbo.devicepartitions.PartitionId = dbo.OperatorPartitions.Partitionid where dbo.OperatorPartitions.OperatorID = ");
                sqlStr.AppendLine(DbNeutralParm("OperatorID"));
                sqlStr.AppendLine("))");
            }
            switch (pShowEventType)
            {
                case ShowEventType.None:
                    break;

                case ShowEventType.Personnel:
                    // The Cat values are literals formatted into the SQL, not parameters, so each
                    // event type maps to a fixed set of categories.
                    sqlStr.AppendLine(string.Format("AND (Cat={0} OR Cat={1}) ", 0, 8));
                    break;

                case ShowEventType.Input:
                    sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 1));
                    break;

                case ShowEventType.Links:
                    sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 3));
                    break;

                case ShowEventType.Reader:
                    // pRdSearch picks the reader categories: 1 gives Cat 5 or 0, 2 gives Cat 0
                    // only, and any other value, including 0, gives Cat 5 only.
                    switch (pRdSearch)
                    {
                        case 1:
                            sqlStr.AppendLine(string.Format("AND (Cat={0} OR Cat={1}) ", 5, 0));
                            break;
                        case 2:
                            sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 0));
                            break;
                        default:
                            sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 5));
                            break;
                    }

                    break;

                case ShowEventType.Relay:
                    sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 2));
                    break;

                case ShowEventType.TelratixArea:
                    sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 31));
                    break;

                case ShowEventType.TelratixPanel:
                    sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 30));
                    break;

                case ShowEventType.TelratixRelay:
                    sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 33));
                    break;

                case ShowEventType.TelratixZone:
                    sqlStr.AppendLine(string.Format("AND (Cat={0}) ", 32));
                    break;

                case ShowEventType.Panel:
                    // Panel matches three categories, while TelratixPanel matches only Cat 30,
                    // although both filter on PnlNo below.
                    sqlStr.AppendLine(string.Format("AND (Cat={0} or (Cat={1}) or (Cat={2})) ", 4, 47, 7));
                    break;

                case ShowEventType.ThreatLevel:
                    sqlStr.AppendLine(string.Format("AND (cat={0}) ", 15));
                    break;
            }

            // Personnel needs both badge and facility to match, because the two
            // conditions are joined with AND.
            switch (pShowEventType)
            {
                case ShowEventType.None:
                    break;

                case ShowEventType.Personnel:
                    // Append and then AppendLine keep each condition on its own line, so the next
                    // AND starts a new line.
                    sqlStr.Append("AND Badge=");
                    sqlStr.AppendLine(DbNeutralParm("Badge"));
                    sqlStr.Append("AND Facno=");
                    sqlStr.AppendLine(DbNeutralParm("Facility"));
                    break;

                case ShowEventType.Input:
                case ShowEventType.Links:
                case ShowEventType.Reader:
                case ShowEventType.Relay:
                case ShowEventType.TelratixArea:
                case ShowEventType.TelratixRelay:
                case ShowEventType.TelratixZone:
                    sqlStr.Append("AND PnlNo=");
                    sqlStr.AppendLine(DbNeutralParm("PnlNo"));
                    sqlStr.Append("AND DeviceNo=");
                    sqlStr.AppendLine(DbNeutralParm("DeviceNo"));
                    break;

                case ShowEventType.Panel:
                case ShowEventType.TelratixPanel:
                    sqlStr.Append("AND PnlNo=");
                    sqlStr.AppendLine(DbNeutralParm("PnlNo"));
                    break;

                case ShowEventType.ThreatLevel:
                    sqlStr.Append("AND DeviceNo=");
                    sqlStr.AppendLine(DbNeutralParm("DeviceNo"));
                    break;
            }
        }

        /// <summary>
        /// Writes one SELECT branch of the event query over the given FROM expression. The
        /// tableName text is inserted as-is, so callers must escape any names in it. The column
        /// order and aliases must match the outer select in ShowEvents for the UNION and outer
        /// query to line up.
        /// </summary>
        private static void InnerSelectEvents(StringBuilder sqlStr, string tableName)
        {
            sqlStr.AppendLine("SELECT ");
            sqlStr.AppendLine("Cat");
            sqlStr.AppendLine(",EDate");
            sqlStr.AppendLine(",Status");
            sqlStr.AppendLine(",UTCOffset");
            sqlStr.AppendLine(",Class");
            sqlStr.AppendLine(",Description");
            sqlStr.AppendLine(",Name");
            sqlStr.AppendLine(",AckOpr");
            sqlStr.AppendLine(",AckTStamp");
            // Exposing EventResponse under the alias Actions gives both branches the column name
            // the outer query reads.
            sqlStr.AppendLine(",CAST(EventResponse as varchar(200)) AS Actions");
            sqlStr.AppendLine(",Arch");
            sqlStr.AppendLine(",'' as OperText");
            sqlStr.Append("FROM ");
            sqlStr.AppendLine(tableName);
        }
        #endregion

        #region GUI Helpers
        /// <summary>
        /// Looks up the login name for an operator Guid. It returns an empty string when there is
        /// no row, when the value is NULL, or when any error occurs, and errors are only logged.
        /// </summary>
        public string GetOperatorName(Guid pOperatorId, int pCompanyNumber)
        {
            string retVal = string.Empty;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sqlStr = new StringBuilder();
                sqlStr.Append(" select OperLoginName from operators where operatorid = ");
                sqlStr.Append(DbNeutralParm("operatorid"));
                DbCommand dbCmd = db.GetSqlStringCommand(sqlStr.ToString());
                db.AddInParameter(dbCmd, "operatorid", System.Data.DbType.Guid, pOperatorId);
                // OracleExecuteScalarFix is used here instead of db.ExecuteScalar, as in the other
                // scalar reads except GetOperatorViewEventCount.
                object retObj = OracleExecuteScalarFix(db, dbCmd);
                if (retObj != null)
                {
                    if (retObj != System.DBNull.Value)
                    {
                        retVal = retObj.ToString();
                    }
                }
            }
            catch (Exception ex) { if (Log != null) Log.ErrorFormat("GetOperatorName() Error: {0}", ex); }
            return retVal;
        }

        /// <summary>
        /// Returns the operator's EventCount, or 0 when the operator is not found or any error
        /// occurs.
        /// </summary>
        public int GetOperatorViewEventCount(Guid pOperatorId, int pCompanyNumber)
        {
            int retVal = 0;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sqlStr = new StringBuilder();
                sqlStr.Append(" select EventCount from operators where operatorid = ");
                sqlStr.Append(DbNeutralParm("operatorid"));
                DbCommand dbCmd = db.GetSqlStringCommand(sqlStr.ToString());
                db.AddInParameter(dbCmd, "operatorid", System.Data.DbType.Guid, pOperatorId);
                object retObj = db.ExecuteScalar(dbCmd);
                // The direct cast requires the column to come back as a boxed int. A NULL value
                // comes back as DBNull, so the cast throws, and the catch then logs and returns 0.
                if (retObj != null)
                    retVal = (int)retObj;
            }
            catch (Exception ex) { if (Log != null) Log.ErrorFormat("GetOperatorViewEventCount() Error: {0}", ex); }
            return retVal;
        }

        /// <summary>
        /// Moves every badgeaccess row keyed by the old badge and facility pair to the new pair. It
        /// returns null on success, including when no row matched, and error text on failure.
        /// </summary>
        public string UpdateBadgeAccessKeys(int pCompanyNumber, Int64 badge, Int64 oldBadge, int facility, int oldFacility)
        {
            string retVal = null;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sqlStr = new StringBuilder();
                sqlStr.Append(" update badgeaccess set badge = ");
                sqlStr.Append(DbNeutralParm("badge"));
                sqlStr.Append(" , facility = ");
                sqlStr.Append(DbNeutralParm("facility"));
                sqlStr.Append(" where badge = ");
                sqlStr.Append(DbNeutralParm("oldbadge"));
                sqlStr.Append(" and facility = ");
                sqlStr.Append(DbNeutralParm("oldfacility"));
                DbCommand dbCmd = db.GetSqlStringCommand(sqlStr.ToString());
                // The parameter order here differs from the order in the SQL text; the
                // placeholders are named, so the order here does not matter.
                db.AddInParameter(dbCmd, "badge", System.Data.DbType.Int64, badge);
                db.AddInParameter(dbCmd, "oldbadge", System.Data.DbType.Int64, oldBadge);
                db.AddInParameter(dbCmd, "facility", System.Data.DbType.Int32, facility);
                db.AddInParameter(dbCmd, "oldfacility", System.Data.DbType.Int32, oldFacility);
                db.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                retVal = "Error updating Badge Access Keys " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("UpdateBadgeAccessKeys() Error: {0}", retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Stores the operator's language and records this machine's name, from
        /// settings.LocalMachineUNCName, as LastWorkStation. It returns null on success and a
        /// message on failure.
        /// </summary>
        public string SetLanguage(int pLanguageId, Guid pOperatorId, int pCompanyNumber)
        {
            string retVal = null;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sqlStr = new StringBuilder();
                sqlStr.Append(" update operators set languageid = ");
                sqlStr.Append(DbNeutralParm("languageid"));
                sqlStr.Append(", LastWorkStation = ");
                sqlStr.Append(DbNeutralParm("lastWorkStation"));
                sqlStr.Append(" where operatorid = ");
                sqlStr.Append(DbNeutralParm("operatorid"));
                DbCommand dbCmd = db.GetSqlStringCommand(sqlStr.ToString());
                db.AddInParameter(dbCmd, "operatorid", System.Data.DbType.Guid, pOperatorId);
                db.AddInParameter(dbCmd, "Languageid", System.Data.DbType.Int32, pLanguageId);
                db.AddInParameter(dbCmd, "lastWorkStation", System.Data.DbType.String, settings.LocalMachineUNCName);

                db.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                retVal = "Error setting language " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SetLanguage() Error: {0}", retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Counts rows in InList on the live event database, not the configuration database. It
        /// returns 0 on any failure.
        /// </summary>
        public int GetInListCount(ref string pErrString, int pCompanyNumber)
        {
            int returnValue = 0;
            try
            {
                Database db = GetLiveEventDb(pCompanyNumber);

                String sqlString = "SELECT COUNT(*) FROM InList";

                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                object val = null;
                try
                {
                    // A failed scalar call is caught here, so val stays null and the method
                    // returns 0 with pErrString set. The outer catch only logs, and leaves
                    // pErrString unchanged.
                    val = OracleExecuteScalarFix(db, dbCommand);
                }
                catch (Exception ex)
                {
                    pErrString = "Error Getting InList " + Environment.NewLine + GetFullErrorMessage(ex);
                    if (Log != null) Log.ErrorFormat("GetInListCount() 1 Error: {0}", ex);
                }
                if (val != DBNull.Value && val != null)
                {
                    returnValue = Convert.ToInt32(val);
                }
            }
            catch (Exception ex) { if (Log != null) Log.ErrorFormat("GetInListCount() 2 Error: {0}", ex); }
            return returnValue;
        }

        /// <summary>
        /// Runs the "EnableBadge" statement for the badge and facility pair, stamping the current
        /// UTC time and workstation. It returns true only when ExecuteUpdateTransaction reports at
        /// least one changed row, so an unknown badge gives false.
        /// </summary>
        public bool EnableBadge(int facilityCode, long badgeNumber, ref string pErrString, int pCompanyNumber, string pWorkStation)
        {
            Database db;
            // rowsAffected starts at int.MinValue and becomes 1 only on success, so any path that
            // skips that assignment returns false.
            int rowsAffected = int.MinValue;
            try
            {
                bool debugMode = false;
                // GetQueryStringDBNeutral receives pErrString by ref, so a lookup problem can
                // leave text in it before the statement runs.
                string sqlString = xmlRdr.GetQueryStringDBNeutral("EnableBadge", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                db = GetLiveConfigDb(pCompanyNumber);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "Facility", System.Data.DbType.Int32, facilityCode);
                db.AddInParameter(dbCommand, "Badge", System.Data.DbType.Int64, badgeNumber);
                db.AddInParameter(dbCommand, "LastUpdated", System.Data.DbType.DateTime, DateTime.UtcNow);
                db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkStation);
                // Connection or open failures inside ExecuteUpdateTransaction are not caught
                // there, so they reach the catch below, which replaces pErrString instead of
                // appending to it.
                bool success = ExecuteUpdateTransaction(db, dbCommand, ref pErrString);
                if (success) rowsAffected = 1;
            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Badge Enable " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("EnableBadge() Error: {0}", ex);
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Same flow as EnableBadge, but with the "DisableBadge" statement. It returns false when
        /// no row changed or any step fails.
        /// </summary>
        public bool DisableBadge(int facilityCode, long badgeNumber, ref string pErrString, int pCompanyNumber, string pWorkStation)
        {
            Database db;
            int rowsAffected = int.MinValue;
            try
            {
                bool debugMode = false;
                string sqlString = xmlRdr.GetQueryStringDBNeutral("DisableBadge", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                db = GetLiveConfigDb(pCompanyNumber);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "Facility", System.Data.DbType.Int32, facilityCode);
                db.AddInParameter(dbCommand, "Badge", System.Data.DbType.Int64, badgeNumber);
                db.AddInParameter(dbCommand, "LastUpdated", System.Data.DbType.DateTime, DateTime.UtcNow);
                db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkStation);
                bool success = ExecuteUpdateTransaction(db, dbCommand, ref pErrString);
                if (success) rowsAffected = 1;
            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Badge Disable " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DisableBadge() Error: {0}", ex);
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Runs one non-query command on a fresh connection inside a Serializable transaction, and
        /// commits if it succeeds. It returns true only when more than zero rows were affected.
        /// </summary>
        protected bool ExecuteUpdateTransaction(Database db, DbCommand cmd, ref string pErrString)
        {
            int rowsAffected = int.MinValue;
            using (DbConnection connection = db.CreateConnection())
            {
                connection.Open();
                // The transaction is passed to db.ExecuteNonQuery, so the command runs on
                // this connection and inside this transaction.
                DbTransaction transaction = connection.BeginTransaction(IsolationLevel.Serializable);
                try
                {
                    // The rows are counted before the commit. A statement affecting zero rows is
                    // still committed, but the method returns false.
                    rowsAffected = db.ExecuteNonQuery(cmd, transaction);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    String sqlCmd = "null";
                    if (cmd != null && cmd.CommandText !=null) sqlCmd = cmd.CommandText;
                    // Errors are appended to any existing pErrString instead of replacing it, so
                    // earlier text from the query lookup is kept.
                    pErrString = pErrString + Environment.NewLine + "Error Caching Host Call ExecuteNonQuery " + Environment.NewLine + GetFullErrorMessage(ex);
                    if (Log != null) Log.ErrorFormat(String.Format("ExecuteUpdateTransaction() Error: {0} | cmd.CommandText: {1}", ex, sqlCmd));
                    try
                    {
                        // A rollback failure is only logged, so the caller still sees the original
                        // error in pErrString.
                        transaction.Rollback();
                    }
                    catch (Exception ex2)
                    {
                        if (Log != null) Log.ErrorFormat("ExecuteUpdateTransaction() Rollback Error: {0}", ex2);
                    }
                }
                finally
                {
                    // The connection is closed on both success and failure, before the using block
                    // disposes it.
                    connection.Close();
                }
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Runs the "TrackBadge" statement, which, unlike Enable and Disable, also binds the acting
        /// operator as LastOperator. It returns true only if at least one row changed.
        /// </summary>
        public bool TrackBadge(int facilityCode, long badgeNumber, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkStation)
        {
            Database db;

            int rowsAffected = int.MinValue;
            try
            {
                bool debugMode = false;
                string sqlString = xmlRdr.GetQueryStringDBNeutral("TrackBadge", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                db = GetLiveConfigDb(pCompanyNumber);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "Facility", System.Data.DbType.Int32, facilityCode);
                db.AddInParameter(dbCommand, "Badge", System.Data.DbType.Int64, badgeNumber);
                db.AddInParameter(dbCommand, "LastUpdated", System.Data.DbType.DateTime, DateTime.UtcNow);
                db.AddInParameter(dbCommand, "LastOperator", System.Data.DbType.Guid, pOperatorId);
                db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkStation);
                bool success = ExecuteUpdateTransaction(db, dbCommand, ref pErrString);
                if (success) rowsAffected = 1;
            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Badge Track " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("TrackBadge() Error: {0}", ex);
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Mirror of TrackBadge using the "UntrackBadge" statement, with the same parameters and
        /// the same true-only-when-rows-changed result.
        /// </summary>
        public bool UntrackBadge(int facilityCode, long badgeNumber, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkStation)
        {
            Database db;

            int rowsAffected = int.MinValue;
            try
            {
                bool debugMode = false;
                string sqlString = xmlRdr.GetQueryStringDBNeutral("UntrackBadge", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                db = GetLiveConfigDb(pCompanyNumber);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "Facility", System.Data.DbType.Int32, facilityCode);
                db.AddInParameter(dbCommand, "Badge", System.Data.DbType.Int64, badgeNumber);
                db.AddInParameter(dbCommand, "LastUpdated", System.Data.DbType.DateTime, DateTime.UtcNow);
                db.AddInParameter(dbCommand, "LastOperator", System.Data.DbType.Guid, pOperatorId);
                db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkStation);
                bool success = ExecuteUpdateTransaction(db, dbCommand, ref pErrString);
                if (success) rowsAffected = 1;
            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Badge UNTRACK " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("UntrackBadge() Error: {0}", ex);
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Runs the "SetBadgeAPB" statement with pAPBSetting bound as APBSet, plus the operator and
        /// workstation stamps. It returns false on error or when no row matched.
        /// </summary>
        public bool SetBadgeAPB(int facilityCode, long badgeNumber, int pAPBSetting, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkStation)
        {
            Database db;
            int rowsAffected = int.MinValue;
            try
            {
                bool debugMode = false;
                string sqlString = xmlRdr.GetQueryStringDBNeutral("SetBadgeAPB", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                db = GetLiveConfigDb(pCompanyNumber);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "Facility", System.Data.DbType.Int32, facilityCode);
                db.AddInParameter(dbCommand, "Badge", System.Data.DbType.Int64, badgeNumber);
                db.AddInParameter(dbCommand, "APBSet", System.Data.DbType.Int32, pAPBSetting);
                db.AddInParameter(dbCommand, "LastUpdated", System.Data.DbType.DateTime, DateTime.UtcNow);
                db.AddInParameter(dbCommand, "LastOperator", System.Data.DbType.Guid, pOperatorId);
                db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkStation);
                bool success = ExecuteUpdateTransaction(db, dbCommand, ref pErrString);
                if (success) rowsAffected = 1;

            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Badge APBSET " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SetBadgeAPB() Error: {0}", ex);
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Reads a named counter through the "GetCounterValue" statement. It returns 0 for no row,
        /// a NULL value, or an error, so a stored 0 cannot be told apart from those cases by the
        /// return value alone.
        /// </summary>
        public int GetCounterValue(string pCounterName, ref string pErrString, int pCompanyNumber)
        {
            int retVal = 0;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                bool debugMode = false;
                string sqlString;
                sqlString = xmlRdr.GetQueryStringDBNeutral("GetCounterValue", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "CounterName", System.Data.DbType.String, pCounterName);
                object val = null;
                val = OracleExecuteScalarFix(db, dbCommand);
                if (val != DBNull.Value && val != null)
                {
                    // The DBNull and null checks above already filter empty results before the
                    // NullableIntToInt conversion.
                    retVal = MiscUtils.NullableIntToInt(val);
                }
            }
            catch (Exception ex)
            {
                pErrString = "Error Getting CounterValue " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetCounterValue() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Writes a counter value through the "SetCounterValue" statement as a single command
        /// without an explicit transaction. It returns true only when the statement reports at
        /// least one affected row.
        /// </summary>
        public bool SetCounterValue(string pCounterName, int pCounterVal, ref string pErrString, int pCompanyNumber)
        {
            // No need to ExecuteUpdateTransaction() for setting a counter value
            int rowsAffected = int.MinValue;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                bool debugMode = false;
                string sqlString;
                sqlString = xmlRdr.GetQueryStringDBNeutral("SetCounterValue", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "CounterName", System.Data.DbType.String, pCounterName);
                db.AddInParameter(dbCommand, "CounterVal", System.Data.DbType.Int32, pCounterVal);
                rowsAffected = db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                pErrString = "Error Setting Counter Value " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SetCounterValue() Error: {0}", ex);
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Runs the "ClearCounterValue" statement for one counter name. It returns true only when
        /// the database reports at least one affected row, and false on error.
        /// </summary>
        public bool ClearCounterValue(string pCounterName, ref string pErrString, int pCompanyNumber)
        {
            // No need to ExecuteUpdateTransaction() for clearing a counter value
            int rowsAffected = int.MinValue;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                bool debugMode = false;
                string sqlString;
                sqlString = xmlRdr.GetQueryStringDBNeutral("ClearCounterValue", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);

                // The parameter is named counterName here but CounterName in the other counter
                // methods, so the placeholder spelling in the stored statement must match this
                // call.
                db.AddInParameter(dbCommand, "counterName", System.Data.DbType.String, pCounterName);

                rowsAffected = db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                pErrString = "Error Deleting from Operator Partition Table " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("ClearCounterValue() Error: {0}", ex);
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// Looks up the Telratix user number for a badge and facility on one alarm panel through
        /// the "GetTelratixUserForBadge" statement. It returns 0 when there is no match, the value
        /// is NULL, or an error occurs.
        /// </summary>
        public int GetTelratixUserForBadge(int pPanelNum, int pFacilityCode, Int64 pBadgeNum, ref string pErrString, int pCompanyNumber)
        {
            int retVal = 0;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                bool debugMode = false;
                string sqlString;
                sqlString = xmlRdr.GetQueryStringDBNeutral("GetTelratixUserForBadge", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "AlarmPanelID", System.Data.DbType.Int32, pPanelNum);
                db.AddInParameter(dbCommand, "Facility", System.Data.DbType.Int32, pFacilityCode);
                db.AddInParameter(dbCommand, "Badge", System.Data.DbType.Int64, pBadgeNum);
                object val = null;
                val = OracleExecuteScalarFix(db, dbCommand);
                if (val != DBNull.Value && val != null)
                {
                    retVal = MiscUtils.NullableIntToInt(val);
                }
            }
            catch (Exception ex)
            {
                pErrString = "Error Getting UserNumber telratixPanelUsers " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetTelratixUserForBadge() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Reads the TelratixPanel column from the first row the panel query returns. 0 means no
        /// row, a NULL column, or an error.
        /// </summary>
        public int GetTelratixLinkPanel(int pPanelNum, ref string pErrString, int pCompanyNumber)
        {
            int retVal = 0;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                bool debugMode = false;
                string sqlString;
                // The shared "panelquery" statement is loaded as a full DataSet, not as a scalar,
                // and only its TelratixPanel column is read.
                sqlString = xmlRdr.GetQueryStringDBNeutral("panelquery", ref pErrString, ref debugMode, this.Settings.DatabaseTechnology);
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "pnlNo", System.Data.DbType.Int32, pPanelNum);
                DataSet ds = new DataSet();
                db.LoadDataSet(dbCommand, ds, "Panel");
                // Rows[0] is read only after MiscUtils.GotData accepts the DataSet.
                if (MiscUtils.GotData(ds))
                {
                    ds.RemoveTimezoneForDataSet();

                    retVal = MiscUtils.CheckIntNull("TelratixPanel", ds.Tables[0].Rows[0]);
                }
            }
            catch (Exception ex)
            {
                pErrString = "Error Getting Telratix Panel Number for " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetTelratixLinkPanel() Error: {0}", ex);
            }
            return retVal;
        }
        #endregion
    }
}
