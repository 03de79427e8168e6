/*
 * Moves business-layer data between DataSets and the live configuration, live event and comdb
 * databases through the Enterprise Library Database API. Reads go through GetData,
 * GetLiveEventData and GetEvents, which pack a QueryParamList and hand it to a loader or query
 * helper together with the database chosen for a company number. SetData saves one
 * BusinessLayerDataClass inside a single transaction, calling DoSetData per table in a fixed
 * order: the main table, then master tables, then the rest. Only after a clean commit does it call
 * DoUpdateDBAudit, which writes audit rows under one parent audit id. The stored-procedure helpers
 * share one Oracle rule, '@' in names becomes ':' and Guid values are sent as strings, and most
 * methods log their own exceptions and report failure through an error string instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Media;
using System.Text;
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Data;
using CardAccess.Settings;
using VelriRex.Logging;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using Telratix.Common;

namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region Base Methods

        /// <summary>
        /// Fetches event rows by passing every filter, plus the live configuration server and
        /// database names from Settings, as named parameters to the "GetEvents" query on the
        /// company's live event database. The optional Guid arguments default to Guid.Empty, and
        /// pQueryType is sent as its integer value. When GotTable reports a table, the first table
        /// is renamed to pReturnTableName if one is given and the timezone step is applied. On an
        /// exception pErrString is set and logged, and whatever DataSet was last assigned is
        /// returned: the empty one created at the start if the query itself threw.
        /// </summary>
        private DataSet GetEvents(int count, int cat, int status, long pBadge, int pFacility, int pCompanyNumber,
            Guid pCurrentOperator, bool pending, string pSelectQuery, string pQueryTableName, string pReturnTableName,
            string pOrderBy, EventQueryType pQueryType, ref string pErrString, Guid pObjectId = new Guid(), Guid pAckOper = new Guid())
        {
            var rtnDataSet = new DataSet();
            try
            {
                var lParams = new QueryParamList();
                lParams.AddParam("SvrName", DbType.String, Settings.LiveConfigurationServer);
                lParams.AddParam("DBName", DbType.String, Settings.LiveConfigurationDatabase);
                lParams.AddParam("OperatorID", DbType.Guid, pCurrentOperator);
                lParams.AddParam("AckOperatorID", DbType.Guid, pAckOper);
                lParams.AddParam("SelectQuery", DbType.String, pSelectQuery);
                lParams.AddParam("TableName", DbType.String, pQueryTableName);
                lParams.AddParam("IsPending", DbType.Boolean, pending);
                lParams.AddParam("Count", DbType.Int32, count);
                lParams.AddParam("Cat", DbType.Int32, cat);
                lParams.AddParam("Status", DbType.Int32, status);
                lParams.AddParam("OrderBy", DbType.String, pOrderBy);
                lParams.AddParam("caObjectId", DbType.Guid, pObjectId);
                lParams.AddParam("Badge", DbType.Int64, pBadge);
                lParams.AddParam("Facility", DbType.Int32, pFacility);
                lParams.AddParam("Type", DbType.Int32, Convert.ToInt32(pQueryType));
                rtnDataSet = GetLiveEventDBQuery("GetEvents", lParams, pCompanyNumber, ref pErrString);
                if (rtnDataSet.GotTable())
                {
                    if (!string.IsNullOrEmpty(pReturnTableName))
                        rtnDataSet.Tables[0].TableName = pReturnTableName;
                    rtnDataSet.RemoveTimezoneForDataSet();
                }
            }
            catch (Exception ex)
            {
                pErrString = "GetEvents Error: " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("GetEvents() Error: {0}", pErrString);
            }
            return rtnDataSet;
        }

        protected string DbNeutralParm(string pParmName)
        {
            //i dont think i want to 'symbol' these, since there are db facing objects which explicitly take
            //the name as passed to stored procedures, which could break it. 
            var rtnStr = pParmName;
            if (doMSSQL())
                rtnStr = "@" + pParmName;
            else
                rtnStr = ":" + pParmName;

            return rtnStr;
        }

        /// <summary>
        /// Removes the Status rows matching one panel, type and device from the company's live
        /// event database, with the three integers written straight into the SQL text. Any
        /// exception is logged and swallowed, so callers get no signal that the delete failed.
        /// </summary>
        protected void BaseDeleteStatus(int pPanelNo, int pType, int pDeviceNo, int pCompanyNumber)
        {
            try
            {
                var liveDB = GetLiveEventDb(pCompanyNumber);
                var ourSql = new StringBuilder();
                ourSql.Append("DELETE FROM Status WHERE Panel=" + pPanelNo +
                    " AND Type=" + pType +
                    " AND Device=" + pDeviceNo);

                System.Data.Common.DbCommand cmd = liveDB.GetSqlStringCommand(ourSql.ToString());
                liveDB.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("BaseDeleteStatus() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Runs a stored procedure, building the command from spParams, then copies InputOutput
        /// values back into the same parameter objects once the procedure has run. Because the
        /// Oracle adjustments assign to each element, the caller's list is left with ':' names and
        /// string-typed Guid values after the call. Failures are only logged and nothing is
        /// returned, so a failed run shows only as unchanged output values.
        /// </summary>
        protected void LiveEventsExecStoredProc(string storedProcName, ref QueryParamList spParams)
        {
            try
            {
                var results = new DataSet();
                // Reads the liveEventsDB member, so unlike most methods here the target database
                // does not depend on a company number.
                var  liveEventsDb = liveEventsDB;
                var dbCommand = liveEventsDb.GetStoredProcCommand(storedProcName);

                if (spParams != null)
                {
                    foreach (var param in spParams)
                    {
                        // Oracle binds with ':' rather than '@', and Guid values are sent in their
                        // string form; a null ParamValue on a Guid parameter throws at ToString
                        // and ends the call in the catch below.
                        if (liveEventsDb is OracleDatabase)
                        {
                            if (param.ParamName.IndexOf('@') > -1)
                                param.ParamName = param.ParamName.Replace('@', ':');

                            if (param.DBType == DbType.Guid)
                            {
                                param.DBType = DbType.String;
                                param.ParamValue = param.ParamValue.ToString();
                            }
                        }

                        // Only InputOutput is treated specially; parameters marked Output or
                        // ReturnValue fall into the else branch and are added as plain inputs.
                        if (param.ParamDirection == ParameterDirection.InputOutput)
                        {
                            liveEventsDb.AddParameter(dbCommand, param.ParamName, param.DBType, ParameterDirection.InputOutput, null,
                                DataRowVersion.Current, param.ParamValue);
                        }
                        else
                        {
                            liveEventsDb.AddInParameter(dbCommand, param.ParamName, param.DBType, param.ParamValue);
                        }
                    }
                }
                liveEventsDb.ExecuteNonQuery(dbCommand);

                //get any output param values
                if (spParams != null)
                {
                    // Values are read back by the name used when adding, which for Oracle is the
                    // already rewritten ':' name.
                    foreach (var param in spParams)
                        if (param.ParamDirection == ParameterDirection.InputOutput)
                            param.ParamValue = liveEventsDb.GetParameterValue(dbCommand, param.ParamName);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("LiveEventsExecStoredProc() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Same parameter handling as LiveEventsExecStoredProc, but against comDB, and only the
        /// execution is guarded: an exception while building parameters reaches the caller. Returns
        /// an empty string on success, or a message with the procedure name and the full error
        /// text. Output values are read back even after a failed execution.
        /// </summary>
        public string ComDBExecStoredProc(string storedProcName, ref QueryParamList spParams)
        {
            var errStr = string.Empty;
            var results = new DataSet();
            var comdb = comDB;
            var dbCommand = comdb.GetStoredProcCommand(storedProcName);

            if (spParams != null)
            {
                foreach (var param in spParams)
                {
                    if (comdb is OracleDatabase)
                    {
                        if (param.ParamName.IndexOf('@') > -1)
                            param.ParamName = param.ParamName.Replace('@', ':');

                        if (param.DBType == DbType.Guid)
                        {
                            param.DBType = DbType.String;
                            param.ParamValue = param.ParamValue.ToString();
                        }
                    }

                    if (param.ParamDirection == ParameterDirection.InputOutput)
                    {
                        comdb.AddParameter(dbCommand, param.ParamName, param.DBType, ParameterDirection.InputOutput, null,
                            DataRowVersion.Current, param.ParamValue);
                    }
                    else
                    {
                        comdb.AddInParameter(dbCommand, param.ParamName, param.DBType, param.ParamValue);
                    }
                }
            }
            try
            {
                comdb.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                errStr = "Error executing Stored Procedure " + storedProcName + 
                Environment.NewLine + GetFullErrorMessage(ex);
            }

            //get any output param values
            if (spParams != null)
            {
                foreach (var param in spParams)
                    if (param.ParamDirection == ParameterDirection.InputOutput)
                        param.ParamValue = comdb.GetParameterValue(dbCommand, param.ParamName);
            }
            return errStr;
        }

        /// <summary>
        /// Discards the error text; this overload and the next two fill in defaults, no delayed
        /// lookups and lookups loaded, on the way to the full overload.
        /// </summary>
        public BusinessLayerClass GetData(string pName, QueryParamList pParamLst, int pCompanyNumber, Guid pOperatorId)
        {
            string errStr = null;
            return GetData(pName, pParamLst, pCompanyNumber, ref errStr, pOperatorId);
        }

        public BusinessLayerClass GetData(string pName, QueryParamList pParamLst, int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            return GetData(pName, pParamLst, pCompanyNumber, ref pErrString, pOperatorId, false);
        }

        public BusinessLayerClass GetData(string pName, QueryParamList pParamLst, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            return GetData(pName, pParamLst, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups, true);
        }
        /// <summary>
        /// Every GetData overload ends here, loading pName from the company's live configuration
        /// database with the xmlRdr reader.
        /// </summary>
        public BusinessLayerClass GetData(string pName, QueryParamList pParamLst, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, bool pLoadLookups)
        {
            return LoadData(pName, pParamLst, ref pErrString, pOperatorId, GetLiveConfigDb(pCompanyNumber), xmlRdr, pDelayLookups, pLoadLookups);
        }

        /// <summary>
        /// Counterpart of GetData for the company's live event database and the xmlLiveEventRdr
        /// reader, with lookups always loaded at once and never delayed.
        /// </summary>
        public BusinessLayerClass GetLiveEventData(string pName, QueryParamList pParamLst, int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            return LoadData(pName, pParamLst, ref pErrString, pOperatorId, GetLiveEventDb(pCompanyNumber), xmlLiveEventRdr, false, true);
        }


        /// <summary>
        /// audits any/all changed 'header' tables with their parent ID being the audit ID of the main modified/added/deleted table
        /// </summary>
        public int DoUpdateDBAudit(BusinessLayerDataClass pWriteData, DataSet dsAudit, ArrayList pChangedTables, DateTime pLastUpdated, Guid pOperatorId, bool deleted)
        {
            //the 'parent' id of any child header tables
            ParentAuditId = -1;
            // ParentAuditId is a class member reset to -1 above; the first audit row written for
            // the main table takes the id UpdateDBAudit returns, and every later row, including
            // all rows of other tables, is linked to it. The method returns that id, or -1 when
            // nothing set it. dsAudit is expected to be the copy taken before saving, so its
            // RowState values still describe the pending changes.
            try
            {
                string strError = string.Empty;

                // Moves the main table to the front so the parent id exists before any other table
                // is audited; for example ["UserFields","Badge"] with main table "Badge" becomes
                // ["Badge","UserFields"]. An index of 0 needs no move, and -1 leaves the list as
                // it is.
                if (pChangedTables.IndexOf(pWriteData.MainTable) > 0)
                {
                    pChangedTables.Remove(pWriteData.MainTable);
                    pChangedTables.Insert(0, pWriteData.MainTable);
                }

                var primaryTableDeleted = false;

                foreach (string tblName in pChangedTables)
                {
                    DataTable tbl = null;
                    if (tblName.Equals(pWriteData.MainTable))
                    {
                        tbl = dsAudit.Tables[tblName];
                        if (tbl != null && tbl.Rows.Count > 0)
                        {
                            foreach (DataRow row in tbl.Rows)
                            {
                                try
                                {
                                    // Deleted rows keep only their Original version, so the
                                    // timestamp is read from there; it also overwrites
                                    // pLastUpdated, which later non-deleted rows and other tables
                                    // then use.
                                    if (row.RowState == DataRowState.Deleted)
                                    {
                                        primaryTableDeleted = true;
                                        pLastUpdated = (DateTime)row["LastUpdated", DataRowVersion.Original];

                                        // Only the first audited row creates the parent with a
                                        // null parent id; later main-table rows point at it.
                                        if (ParentAuditId == -1)
                                        {
                                            ParentAuditId = UpdateDBAudit(ref strError, "D", tblName, ((DateTime)row["LastUpdated", DataRowVersion.Original]).ToString("yyyy-MM-dd HH:mm:ss.fff"),
                                            pOperatorId.ToString(), null);
                                        }
                                        else
                                        {
                                            UpdateDBAudit(ref strError, "D", tblName, ((DateTime)row["LastUpdated", DataRowVersion.Original]).ToString("yyyy-MM-dd HH:mm:ss.fff"),
                                            pOperatorId.ToString(), ParentAuditId);
                                        }
                                    }
                                    else
                                    {
                                        // Every other row state, Unchanged included, is audited as
                                        // an insert unless the deleted flag is set. With deleted
                                        // set and no timestamp passed in, the row's Original
                                        // LastUpdated is used; an Added row has no Original
                                        // version, so that read throws and the inner catch skips
                                        // the row.
                                        if (deleted && pLastUpdated == DateTime.MinValue)
                                        {
                                            pLastUpdated = (DateTime)row["LastUpdated", DataRowVersion.Original];
                                        }

                                        if (ParentAuditId == -1)
                                        {
                                            ParentAuditId = UpdateDBAudit(ref strError, deleted ? "D" : "I", tblName, pLastUpdated.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                                            pOperatorId.ToString(), null);
                                        }
                                        else
                                        {
                                            UpdateDBAudit(ref strError, deleted ? "D" : "I", tblName, pLastUpdated.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                                            pOperatorId.ToString(), ParentAuditId);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    //continue on parsing other igetting db index - no actual error to end user
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-main tables are audited only when MasterTableArray is set, and each
                        // row is linked to the main table's audit id.
                        if (pWriteData.MasterTableArray != null)
                        {
                            if (pWriteData.MasterTableArray.IndexOf(tblName) > -1 || pWriteData.MasterTableArray.IndexOf(tblName) < 0)
                            {
                                // A parent id below 1 means the main table produced no audit row,
                                // and break stops auditing all remaining tables, not just this
                                // one.
                                if (ParentAuditId < 1)
                                    break;

                                tbl = dsAudit.Tables[tblName];
                                if (tbl != null && tbl.Rows.Count > 0)
                                {
                                    foreach (DataRow row in tbl.Rows)
                                    {
                                        try
                                        {
                                            if (row.RowState == DataRowState.Deleted)
                                            {
                                                UpdateDBAudit(ref strError, "D", tblName, ((DateTime)row["LastUpdated", DataRowVersion.Original]).ToString("yyyy-MM-dd HH:mm:ss.fff"),
                                                pOperatorId.ToString(), ParentAuditId);
                                            }
                                            else
                                            {
                                                if (deleted && pLastUpdated == DateTime.MinValue)
                                                {
                                                    pLastUpdated = (DateTime)row["LastUpdated", DataRowVersion.Original];
                                                }

                                                // Once any main-table row was found deleted,
                                                // surviving rows of the other tables are audited as
                                                // deletes too.
                                                if (primaryTableDeleted)
                                                {
                                                    UpdateDBAudit(ref strError, "D", tblName, pLastUpdated.ToString("yyyy-MM-dd HH:mm:ss.fff"), pOperatorId.ToString(), ParentAuditId);
                                                }
                                                else
                                                {
                                                    UpdateDBAudit(ref strError, deleted ? "D" : "I", tblName, pLastUpdated.ToString("yyyy-MM-dd HH:mm:ss.fff"), pOperatorId.ToString(), ParentAuditId);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            //continue on parsing other igetting db index - no actual error to end user
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("DoUpdateDBAudit() Error: {0}", ex);
            }
            return ParentAuditId;
        }

        /// <summary>
        /// Saves every changed table of pWriteData to the company's live configuration database in
        /// one transaction, and returns an empty string on success or an error message otherwise.
        /// Each table that had changes is appended to pChangedTables, which the caller owns and
        /// which is only added to here. When isValid rejects the data, no connection is opened and
        /// whatever isValid left in rtnStr is returned; an exception outside the transaction block
        /// is logged and the current rtnStr is returned.
        /// </summary>
        public string SetData(BusinessLayerDataClass pWriteData, int pCompanyNumber, BadgeCollection pBadgeList, Guid pOperatorId, string pWorkstationId, ArrayList pChangedTables)
        {

            string rtnStr = "";

            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.Debug("SetData() Started");

                if (isValid(pWriteData, ref rtnStr))
                {
                    var liveConfigDB = GetLiveConfigDb(pCompanyNumber);
                    // The connection is opened here, not left to the Database helpers, so that
                    // every DoSetData call can share the one transaction.
                    using (System.Data.Common.DbConnection conn = liveConfigDB.CreateConnection())
                    {
                        conn.Open();

                        // Mark the begining of the transaction
                        System.Data.Common.DbTransaction trans = conn.BeginTransaction();

                        string currentTable = null;

                        try
                        {
                            // One UTC timestamp is passed to SetLastUpdated, to every DoSetData
                            // call and to the audit, so all of them carry the same value.
                            var saveDateTime = DateTime.Now.ToUniversalTime();
                            // The copy is taken before any table is saved, because the adapter
                            // update marks saved rows as unchanged, after which RowState would no
                            // longer show what was added or deleted; DataSet.Copy keeps the row
                            // states.
                            DataSet dsAudit = pWriteData.Data.Copy();
                            SetLastUpdated(dsAudit, saveDateTime);

                            // The main table is saved first and alone; break ends the scan at its
                            // first match, so a TableArray without the main table saves nothing in
                            // this pass.
                            foreach (string table in pWriteData.TableArray)
                            {
                                if (table.Equals(pWriteData.MainTable))
                                {
                                    currentTable = table;

                                    if (DoSetData(pWriteData, pCompanyNumber,
                                        liveConfigDB, table, pBadgeList, pOperatorId, pWorkstationId, saveDateTime, ref rtnStr, trans))
                                    {
                                        pChangedTables.Add(table);
                                    }

                                    break;
                                }
                            }

                            // save all master tables
                            if (string.IsNullOrEmpty(rtnStr))
                            {
                                // Second pass saves the tables listed in MasterTableArray; unlike
                                // the last pass, it does not break after a table reports an error.
                                foreach (string table in pWriteData.TableArray)
                                {
                                    if (!table.Equals(pWriteData.MainTable))
                                    {
                                        if (pWriteData.MasterTableArray != null)
                                        {
                                            if (pWriteData.MasterTableArray.IndexOf(table) > -1)
                                            {
                                                currentTable = table;
                                                if (DoSetData(pWriteData, pCompanyNumber, liveConfigDB, table, pBadgeList, pOperatorId, pWorkstationId, saveDateTime, ref rtnStr, trans))
                                                {
                                                    pChangedTables.Add(table);
                                                }
                                            }
                                        }
                                    }
                                }

                                // save all other tables
                                if (string.IsNullOrEmpty(rtnStr))
                                {
                                    // Last pass saves the remaining tables and stops at the first
                                    // error. This pass and the previous one both require
                                    // MasterTableArray, so when it is null only the main table is
                                    // saved.
                                    foreach (string table in pWriteData.TableArray)
                                    {
                                        if (!table.Equals(pWriteData.MainTable))
                                        {
                                            if (pWriteData.MasterTableArray != null)
                                            {
                                                if (pWriteData.MasterTableArray.IndexOf(table) < 0)
                                                {
                                                    currentTable = table;
                                                    if (DoSetData(pWriteData, pCompanyNumber, liveConfigDB, table, pBadgeList, pOperatorId, pWorkstationId, saveDateTime, ref rtnStr, trans))
                                                    {
                                                        pChangedTables.Add(table);
                                                    }

                                                    if (!string.IsNullOrEmpty(rtnStr))
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Commit happens only if no table reported an error. DoSetData catches
                            // its own exceptions and reports them in rtnStr, so a table that threw
                            // on update causes a rollback.
                            if (string.IsNullOrEmpty(rtnStr))
                                trans.Commit();
                            else
                            {
                                try
                                {
                                    trans.Rollback();
                                }
                                catch (Exception ex)
                                {
                                    if (Log != null)
                                        Log.ErrorFormat("SetData() 1 Rollback Error: {0}", ex);
                                }
                            }
                            //lets create a base audit trail order to avoid any hashing/inclusion subtleties in the future
                            //i dont want any tables listed as master tables handled is any special way, other than their
                            //table ID/Guid naming being passed to the stored procedure...
                            // The main table stays first as the parent of the changed tables'
                            // audit rows, even when only a child table changed.
                            var auditTables = new ArrayList(pChangedTables);
                            if (auditTables.Count > 0 && !auditTables.Contains(pWriteData.MainTable))
                                auditTables.Insert(0, pWriteData.MainTable);
                            // Auditing runs only when every save succeeded, after the commit, so
                            // its writes are outside the transaction.
                            if (string.IsNullOrEmpty(rtnStr))
                                DoUpdateDBAudit(pWriteData, dsAudit, auditTables, saveDateTime, pOperatorId, false);
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the save block lands here; currentTable names the
                            // last table started (a null value concatenates as empty text), and a
                            // failed rollback appends its own message.
                            rtnStr = "Error saving " + currentTable + 
                                Environment.NewLine + GetFullErrorMessage(ex);
                            try
                            {
                                trans.Rollback();
                            }
                            catch (Exception ex1)
                            {
                                rtnStr += " Rollback Error " + Environment.NewLine +
                                    GetFullErrorMessage(ex1);
                            }
                        }

                        // Close the database connection
                        conn.Close();
                    }
                }

                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("SetData() completed. errStr: {0}", rtnStr);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("SetData() Error: {0}", ex);
            }
            return rtnStr;
        }

        /// <summary>
        /// Saves one table through the adapter update inside pTransaction and returns whether the
        /// table had pending changes. That result stays true even when the save fails, because
        /// failures are reported through errString. Before saving, it queues changed badges, stamps
        /// LastUpdated and the operator and workstation columns, and runs any child-table delete
        /// procedure. It then builds insert, update and delete commands from the table's key and
        /// field lists.
        /// </summary>
        private bool DoSetData(BusinessLayerDataClass pWriteData, int pCompanyNumber, Database db, string table,
            BadgeCollection pBadgeList, Guid pOperatorId, string pWorkstationId,
            DateTime pLastUpdated, ref string errString, System.Data.Common.DbTransaction pTransaction)
        {
            long acctBadge = 0;
            int acctFacility = 0;
            var sql = string.Empty;

            // sql starts as a bare label and is replaced by the three command texts once they
            // exist, so the error log shows how far the method got.
            sql = String.Format("{0} DataProcess: ", Environment.NewLine);

            var IsTableChanged = false;

            try
            {
                var dtChanges = pWriteData.Data.Tables[table].GetChanges();
                IsTableChanged = (dtChanges != null && dtChanges.Rows.Count > 0);
                if (IsTableChanged)
                {
                    // Every changed badge row is queued, including deleted rows. For a deleted
                    // row, the Original version is read, since the Current version would throw.
                    if (pBadgeList != null && table.ToLower().Equals("badge"))
                    {
                        var badgeTable = pWriteData.Data.Tables["badge"];
                        if (badgeTable != null)
                        {
                            foreach (DataRow row in dtChanges.Rows)
                            {
                                var version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                                acctBadge = Convert.ToInt64(row["badge", version]);
                                acctFacility = Convert.ToInt32(row["facility", version]);
                                pBadgeList.AddBadge(acctBadge, acctFacility);
                            }
                        }
                    }

                    var badgeData = pWriteData.Data.Tables[table];
                    if (badgeData != null)
                    {
                        // Walks the live table rather than dtChanges because GetChanges returns a
                        // copy, and only edits made to the real rows reach the database.
                        foreach (DataRow row in badgeData.Rows)
                        {
                            if (row.RowState.Equals(DataRowState.Modified) ||
                                row.RowState.Equals(DataRowState.Added))
                            {
                                // Only Added and Modified rows get the new LastUpdated, since
                                // writing to a Deleted row would throw.
                                if (row.Table.Columns.Contains("LastUpdated"))
                                {
                                    row["LastUpdated"] = pLastUpdated;
                                    row.EndEdit();
                                }
                            }

                            if (row.Table.Columns.Contains("LastOperator") && row.Table.Columns.Contains("LastWorkstation"))
                            {
                                // Deleted rows cannot be edited, so operator and workstation are
                                // recorded through SetAuditFields2 for the badge, badgeaccess and
                                // userfields tables and through SetAuditFields for all others. The
                                // call is keyed by the row's Original caObjectId, or by Guid.Empty
                                // when the table has no such column.
                                if (row.RowState.Equals(DataRowState.Deleted))
                                {
                                    var objectId = Guid.Empty;
                                    if (row.Table.Columns.Contains("caObjectId"))
                                    {
                                        objectId = new Guid(row["caObjectId", DataRowVersion.Original].ToString());
                                    }
                                    if (table.ToLower() == "badge" || table.ToLower() == "badgeaccess" || table.ToLower() == "userfields")
                                        SetAuditFields2(pCompanyNumber, pOperatorId, pWorkstationId, table, objectId);
                                    else
                                        SetAuditFields(pCompanyNumber, pOperatorId, pWorkstationId, table, objectId);
                                }
                                else if (!row.RowState.Equals(DataRowState.Unchanged))
                                {
                                    var bModified = false;
                                    // Each field is written only when it differs, compared
                                    // case-insensitively as text, so a row that already holds the
                                    // right values is not touched.
                                    if (row.IsNull("LastOperator") || string.Compare(row["LastOperator"].ToString(), pOperatorId.ToString(), true) != 0)
                                    {
                                        row["LastOperator"] = pOperatorId;
                                        bModified = true;
                                    }

                                    if (row.IsNull("LastWorkstation") || string.Compare(row["LastWorkstation"].ToString(), pWorkstationId, true) != 0)
                                    {
                                        row["LastWorkstation"] = pWorkstationId;
                                        bModified = true;
                                    }

                                    if (bModified)
                                    {
                                        row.EndEdit();
                                        bModified = false;
                                    }
                                }
                            }
                        }
                    }

                    //if there is a child table that needs to be deleted via stored procedure before saving...
                    errString = DeleteChildTable(pWriteData, pCompanyNumber, table, pOperatorId, pWorkstationId, pTransaction);

                    // DeleteChildTable's result replaces errString, and the save below runs only
                    // when that result is null or empty.
                    if (string.IsNullOrEmpty(errString))
                    {
                        AutoAddLookupFields(pWriteData, pCompanyNumber, table, pTransaction);
                        // FieldListHash holds the table's columns as one comma-separated string,
                        // split here into names for the insert parameters and also passed whole to
                        // the insert builder.
                        var fieldList = pWriteData.FieldListHash[table].ToString().Split(new[] { ',' });
                        var refreshColList = new ArrayList();
                        var identityList = new ArrayList();

                        //identity columns have to be refreshed after update/save for the foreign key columns
                        //on child tables to be save
                        foreach (var fld in pWriteData.FieldList)
                        {
                            // Identity names are gathered from all of pWriteData.FieldList, not
                            // only from this table's fields.
                            if (fld.Identity)
                            {
                                identityList.Add(fld.FieldName);
                            }
                        }
                        System.Data.Common.DbCommand ourCommand = null,
                            updateCommand = null, deleteCommand = null;
                        // Without a key list for the table nothing is written, yet the method
                        // still reports the table as changed.
                        var lKeyList = pWriteData.TablePrimaryKeyList.Item(table).KeyList;
                        if (lKeyList != null)
                        {
                            // A null update statement leaves ourCommand null, and the adapter
                            // update then receives no update command.
                            var tempSql = SqlBuilder.BuildUpdateStatement(db, lKeyList, table,
                                refreshColList, pWriteData.Data.Tables[table], identityList);
                            if (tempSql != null)
                            {
                                ourCommand = db.GetSqlStringCommand(tempSql);
                            }
                            // Despite its name, updateCommand holds the insert statement and is
                            // passed in the insert position of UpdateDataSet, whose order is
                            // insert, update, delete; ourCommand holds the update.
                            updateCommand = db.GetSqlStringCommand(
                                                SqlBuilder.BuildInsertStatement(db, fieldList,
                                                              pWriteData.FieldListHash[table].ToString(), table, identityList));
                            deleteCommand = db.GetSqlStringCommand(SqlBuilder.BuildDeleteStatement(db, lKeyList, table));

                            SqlBuilder.AddDBDeleteParams(db, deleteCommand, lKeyList);
                            SqlBuilder.AddDBInsertParams(db, updateCommand, table, pWriteData.FieldList, fieldList);
                            SqlBuilder.AddDBUpdateParams(db, ourCommand, table, pWriteData.FieldList,
                                                                lKeyList, refreshColList);

                            sql = string.Format("{0} insertCommand: {1}{0} updateCommand: {2}{0} deleteCommand: {3}",
                                Environment.NewLine,
                                (updateCommand == null ? string.Empty : updateCommand.CommandText),
                                (ourCommand == null ? string.Empty : ourCommand.CommandText),
                                (deleteCommand == null ? string.Empty : deleteCommand.CommandText));

                            db.UpdateDataSet(pWriteData.Data, table, updateCommand, ourCommand, deleteCommand, pTransaction);
                            // CallBack is set after any table is sent to the adapter update, and
                            // is never cleared here.
                            pWriteData.CallBack = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errString = "Error saving " + table + Environment.NewLine + GetFullErrorMessage(ex);
                string rowStr = string.Empty;

                try
                {
                    // Dumps every row's values for the log. ItemArray throws on a Deleted row, and
                    // the empty catch then drops the dump so the original error is still logged.
                    rowStr = string.Join(
                        Environment.NewLine,
                        pWriteData.Data.Tables[table].Rows
                        .OfType<DataRow>()
                        .Select(x => string.Join(" ; ", x.ItemArray))
                        );
                }
                catch
                {
                }
                if (Log != null)
                    Log.ErrorFormat("DoSetData() Error: {0}{1}{2}", ex, sql, rowStr);
            }

            return IsTableChanged;
        }

        /// <summary>
        /// When table is pWriteData.ChildTable, compared case-insensitively, runs
        /// ChildDeleteProcName in pTransaction once per Deleted row, passing the row's Original key
        /// values plus LastOperator and LastWorkStation. After a successful call the row's deletion
        /// is rejected, which restores it to Unchanged, so the adapter update that follows issues
        /// no DELETE of its own for it. Returns null when nothing failed and stops at the first
        /// error string from the procedure; exceptions are only logged.
        /// </summary>
        private string DeleteChildTable(BusinessLayerDataClass pWriteData, int pCompanyNumber, string table, Guid pOperatorId, string pWorkstationId, System.Data.Common.DbTransaction pTransaction)
        {
            string strError = null;

            try
            {

                if (!string.IsNullOrEmpty(pWriteData.ChildTable))
                {
                    if (table.ToLower().Equals(pWriteData.ChildTable.ToLower()))
                    {
                        foreach (DataRow row in pWriteData.Data.Tables[table].Rows)
                        {
                            if (row.RowState == DataRowState.Deleted)
                            {
                                var lKeyList = pWriteData.TablePrimaryKeyList.Item(table).KeyList;
                                if (lKeyList != null)
                                {
                                    var lParams = new QueryParamList();
                                    foreach (var key in lKeyList)
                                    {
                                        // Key values are converted by type: Int32 through Convert,
                                        // Guid parsed from text, and anything else sent as a
                                        // string under its declared DbType.
                                        if (key.KeyType == DbType.Int32)
                                        {
                                            lParams.AddParam(key.KeyName, key.KeyType, Convert.ToInt32(row[key.KeyName, DataRowVersion.Original]));
                                        }
                                        else
                                        {
                                            if (key.KeyType == DbType.Guid)
                                            {
                                                var lGuid = new Guid(row[key.KeyName, DataRowVersion.Original].ToString());
                                                lParams.AddParam(key.KeyName, key.KeyType, lGuid);
                                            }
                                            else
                                                lParams.AddParam(key.KeyName, key.KeyType, row[key.KeyName, DataRowVersion.Original].ToString());
                                        }
                                    }
                                    // Set the LastOperator and LastWorkStation variables
                                    lParams.AddParam("LastOperator", DbType.Guid, pOperatorId);
                                    lParams.AddParam("LastWorkStation", DbType.String, pWorkstationId);
                                    strError = DBExecStoredProcInTran(pWriteData.ChildDeleteProcName, lParams, pCompanyNumber, pTransaction);

                                    // On error the row keeps its Deleted state and the loop ends,
                                    // leaving later deleted rows unprocessed; DoSetData then skips
                                    // the save of this table.
                                    if (!string.IsNullOrEmpty(strError))
                                    {
                                        break;
                                    }
                                    //get rid of any deleted rows in this table
                                    row.RejectChanges();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("DeleteChildTable() Error: {0}", ex);
            }

            return strError;
        }

        #endregion


        #region Data Index Methods

        //this is 'single facility' 'single table' version. for multi-facility or child table, use the overloads
        public int GetNextPrimary(string tableName, string keyName, int pCompanyNumber)
        {
            // Defaults are a start value of 1, no parent key name and a parent value of 0.
            return GetNextPrimary(tableName, keyName, 1, string.Empty, 0, pCompanyNumber);
        }

        //single facility, child table - singles facility environments are deprecated, but someone may be using it with child tables
        public int GetNextPrimary(string tableName, string keyName, int keyValue, int pCompanyNumber)
        {
            return GetNextPrimary(tableName, keyName, keyValue, string.Empty, 0, pCompanyNumber);
        }

        public int GetNextPrimary(string tableName, string keyName, string parentKeyName, int parentKeyValue, int pCompanyNumber)
        {
            return GetNextPrimary(tableName, keyName, 1, parentKeyName, parentKeyValue, pCompanyNumber);
        }

        /// <summary>
        /// Passes the table name, both key names, the parent value and the start value to the
        /// ca_sp_GetFirstAvailableDevice procedure through NextPrimary and returns its result. When
        /// an exception occurs it is logged and -1 is returned.
        /// </summary>
        public int GetNextPrimary(string tableName, string keyName, int keyValue, string parentKeyName, int parentKeyValue, int pCompanyNumber)
        {
            var retVal = -1;
            try
            {
                var storedProcName = "ca_sp_GetFirstAvailableDevice";
                var param1 = new QueryParamObj("TableName", tableName);//TableName
                var param2 = new QueryParamObj("Key1Name", keyName);//Key1Name
                var param3 = new QueryParamObj("Key2Name", parentKeyName);//Key2Name
                var param4 = new QueryParamObj("Key2", parentKeyValue);
                var param5 = new QueryParamObj("initValue", keyValue);//initValue
                var lParams = new QueryParamList {param1, param2, param3, param4, param5};

                retVal = NextPrimary(storedProcName, pCompanyNumber, lParams);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetNextPrimary() Error: {0}", ex);
            }

            return retVal;
        }

        #endregion

        /// <summary>
        /// Uses company 0 and discards the returned error string.
        /// </summary>
        public void DBExecStoredProc(string storedProcName, QueryParamList spParams)
        {
            DBExecStoredProc(storedProcName, spParams, 0);
        }

        /// <summary>
        /// Runs a stored procedure on the company's live configuration database in its own
        /// Serializable transaction, committing on success and rolling back on failure. Returns
        /// null on success, where ComDBExecStoredProc returns an empty string, so callers should
        /// test with string.IsNullOrEmpty. This helper converts Oracle Guid values at the call
        /// without assigning to the parameter objects, and passes each name through OracleParamFix.
        /// </summary>
        public string DBExecStoredProc(string storedProcName, QueryParamList spParams, int pCompanyNumber)
        {
            string errStr = null;
            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);
                var dbCommand = db.GetStoredProcCommand(storedProcName);
                // The timeout is three times the configured ADO command timeout; a setting of 30
                // seconds, for example, gives 90.
                dbCommand.CommandTimeout = settings.AstaADOCommandTimeout * 3;
                if (spParams != null)
                {
                    foreach (var param in spParams)
                    {
                        if (db is OracleDatabase && param.DBType == DbType.Guid)
                        {
                            db.AddInParameter(dbCommand, OracleParamFix(db, param), DbType.String, param.ParamValue.ToString());
                        }
                        else
                        {
                            db.AddInParameter(dbCommand, OracleParamFix(db, param),
                                              param.DBType, param.ParamValue);
                        }
                    }
                }

                using (var conn = db.CreateConnection())
                {
                    conn.Open();

                    // Mark the begining of the transaction
                    var trans =
                        conn.BeginTransaction(IsolationLevel.Serializable);

                    try
                    {
                        db.ExecuteNonQuery(dbCommand, trans);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        errStr = "Error executing Stored Procedure " + storedProcName +
                        Environment.NewLine + GetFullErrorMessage(ex);
                        if (Log != null)
                            Log.ErrorFormat("DBExecStoredProc() ExecuteNonQuery StoredProcName: " + storedProcName + " Error: {0}", errStr);
                        try
                        {
                            trans.Rollback();
                        }
                        catch (Exception ex1)
                        {
                            // A rollback failure replaces the execution error in errStr, so only
                            // the rollback message is returned.
                            errStr = "Rollback Error executing Stored Procedure " + storedProcName +
                            Environment.NewLine + GetFullErrorMessage(ex1);
                            if (Log != null)
                                Log.ErrorFormat("DBExecStoredProc() Rollback Error: {0}", errStr);
                        }
                    } 
                    finally
                    {
                        // The connection is closed whether or not the procedure succeeded; the
                        // using block disposes it as well.
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                errStr = "Error executing Stored Procedure " + storedProcName +
                Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("DBExecStoredProc() StoredProcName: " + storedProcName + " Error: {0}", errStr);
            }

            return errStr;
        }
    }
}
