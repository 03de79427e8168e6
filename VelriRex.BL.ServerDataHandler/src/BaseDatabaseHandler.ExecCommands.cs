/*
 * Runs commands that change data on the live configuration, live events and comDB databases, loads
 * rows in bulk, deletes screen records with auditing, and checks write data against field rules.
 * Most wrappers turn a query name into SQL through QueryStringProvider (using xmlRdr and
 * Settings.DatabaseTechnology), or take SQL text or a procedure name directly. They bind each
 * QueryParamList item, sending Guids as strings on Oracle, run ExecuteNonQuery, and return null on
 * success or an error message that they also log through Log. The two bulk methods run a delete
 * and an SqlBulkCopy in one transaction. DeleteData chains GetData, SetAuditFields, and then
 * either a delete procedure or SetData, and reports panel, ZENMEZO and key values back through
 * DeleteDataClass.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Telratix.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Principal;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using CardAccess.Settings;
using VelriRex.Languages;
using VelriRex.InfoLogger;

namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region ADO HANDLER METHODS
        /// <summary>
        /// Builds a stored-procedure command on the company's live configuration database and runs
        /// it inside a transaction the caller owns, so the caller must commit or roll back. This is
        /// the one wrapper here that does not turn errors into a message. Any failure reaches the
        /// caller, including ToString on a null Oracle Guid value. It returns null whenever it
        /// finishes. Parameter names go through OracleParamFix in both branches.
        /// </summary>
        public string DBExecStoredProcInTran(string storedProcName, QueryParamList spParams, int pCompanyNumber, DbTransaction pTransaction)
        {
            string xReturnStr = null;
            Database db = GetLiveConfigDb(pCompanyNumber);
            DbCommand dbCmd = db.GetStoredProcCommand(storedProcName);
            if (spParams != null)
            {
                foreach (QueryParamObj queryParamItem in spParams)
                {
                    // On Oracle, Guid parameters are sent as their string form with DbType.String.
                    // On other providers the item's DbType is used as given.
                    if (db is OracleDatabase && queryParamItem.DBType == DbType.Guid)
                    {
                        //Oracle has no Guid type
                        db.AddInParameter(dbCmd, OracleParamFix(db, queryParamItem), DbType.String, queryParamItem.ParamValue.ToString());
                    }
                    else
                    {
                        db.AddInParameter(dbCmd, OracleParamFix(db, queryParamItem), queryParamItem.DBType, queryParamItem.ParamValue);
                    }
                }
            }
            // The catch rethrows the same exception with its stack trace intact, so the caller's
            // transaction handling sees the original error.
            try
            {
                db.ExecuteNonQuery(dbCmd, pTransaction);
            }
            catch
            {
                throw;
            }
            return xReturnStr;
        }

        /// <summary>
        /// Wrapper for the database.ExecuteNonQuery
        /// </summary>
        public string DBExecLiveEventsStoredProc(string storedProcName, QueryParamList spParams, int pCompanyNumber)
        {
            // Runs the procedure on the company's live events database without a transaction. It
            // returns null on success. On failure it returns "Error executing Stored Procedure",
            // the procedure name, a newline and GetFullErrorMessage's text, and logs the
            // exception. Failures include opening the database or binding a parameter, because
            // every step sits inside the try.
            string xReturnStr = null;
            try
            {

                Database db = GetLiveEventDb(pCompanyNumber);
                DbCommand dbCmd = db.GetStoredProcCommand(storedProcName);
                if (spParams != null)
                {
                    foreach (QueryParamObj queryParamItem in spParams)
                    {
                        if (db is OracleDatabase && queryParamItem.DBType == DbType.Guid)
                        {
                            //Oracle has no Guid type
                            db.AddInParameter(dbCmd, OracleParamFix(db, queryParamItem), DbType.String, queryParamItem.ParamValue.ToString());
                        }
                        else
                        {
                            // Only the Oracle Guid branch passes the name through OracleParamFix.
                            // Other parameters keep ParamName as given.
                            db.AddInParameter(dbCmd, queryParamItem.ParamName, queryParamItem.DBType, queryParamItem.ParamValue);
                        }
                    }
                }
                db.ExecuteNonQuery(dbCmd);

            }
            catch (Exception ex)
            {
                xReturnStr = "Error executing Stored Procedure " + storedProcName + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DBExecLiveEventsStoredProc() StoredProcName: " + storedProcName + " Error: {0}", ex);
            }

            return xReturnStr;
        }

        /// <summary>
        /// Wrapper for the database DBExecCommand
        /// </summary>
        public string DBExecCommandInTranaction(string queryName, QueryParamList spParams)
        {
            // Resolves queryName to SQL against the shared liveConfigDB, binds the parameters, and
            // runs the command through ExecuteUpdateTransaction instead of a plain
            // ExecuteNonQuery. Only a thrown exception changes the result, which then becomes its
            // message. Problems reported back through invalidString are logged, but the method
            // still returns null.
            string xReturnStr = null;
            try
            {
                Database xDB = liveConfigDB;
                string invalidString = null;
                bool sqlError = false;
                // invalidString and sqlError are passed by ref. The same invalidString then goes
                // to ExecuteUpdateTransaction, so the check after that call sees whatever either
                // call left in it.
                DbCommand xDBCmd = xDB.GetSqlStringCommand(QueryStringProvider.GetQueryString(queryName, xmlRdr, ref invalidString, ref sqlError, this.Settings.DatabaseTechnology));
                if (spParams != null)
                {
                    foreach (QueryParamObj queryParamItem in spParams)
                    {
                        if (xDB is OracleDatabase && queryParamItem.DBType == DbType.Guid)
                        {
                            //Oracle has no Guid type
                            xDB.AddInParameter(xDBCmd, OracleParamFix(xDB, queryParamItem), DbType.String, queryParamItem.ParamValue.ToString());
                        }
                        else
                        {
                            xDB.AddInParameter(xDBCmd, queryParamItem.ParamName, queryParamItem.DBType, queryParamItem.ParamValue);
                        }
                    }
                }
                bool Success = ExecuteUpdateTransaction(xDB, xDBCmd, ref invalidString);
                if (!string.IsNullOrEmpty(invalidString) )
                {
                    // for now just log it
                    if (Log != null) Log.ErrorFormat("DBExecCommandInTranaction() Error: {0} QueryName : {1}", invalidString, queryName);
                }
            }
            catch (Exception Ex)
            {
                xReturnStr = Ex.Message;
                if (Log != null) Log.ErrorFormat("DBExecCommandInTranaction() Error: {0} QueryName : {1}", xReturnStr, queryName);
            }

            return xReturnStr;
        }

        /// <summary>
        /// Wrapper for the database DBExecCommand
        /// </summary>
        public string DBExecCommand(string queryName, QueryParamList spParams)
        {
            // Uses the shared liveConfigDB field rather than a company-specific database.
            return DBExecCommandEx(queryName, spParams, liveConfigDB);
        }

        /// <summary>
        /// Same path as the overload above, but on GetLiveConfigDb(pCompanyNumber), so each
        /// company's commands reach that company's configuration database.
        /// </summary>
        public string DBExecCommand(string queryName, QueryParamList spParams, int pCompanyNumber)
        {
            return DBExecCommandEx(queryName, spParams, GetLiveConfigDb(pCompanyNumber));
        }

        public string DBExecCommandInTranaction(string queryName, QueryParamList spParams, int pCompanyNumber)
        {
            // Company-specific twin of the parameterless DBExecCommandInTranaction. It takes the
            // same steps and returns the same way, but the database comes from
            // GetLiveConfigDb(pCompanyNumber). A change to one overload usually belongs in the
            // other.
            string xReturnStr = null;
            try
            {
                Database xDB = GetLiveConfigDb(pCompanyNumber);
                string invalidString = null;
                bool sqlError = false;
                DbCommand xDBCmd = xDB.GetSqlStringCommand(QueryStringProvider.GetQueryString(queryName, xmlRdr, ref invalidString, ref sqlError, this.Settings.DatabaseTechnology));
                if (spParams != null)
                {
                    foreach (QueryParamObj queryParamItem in spParams)
                    {
                        if (xDB is OracleDatabase && queryParamItem.DBType == DbType.Guid)
                        {
                            //Oracle has no Guid type
                            xDB.AddInParameter(xDBCmd, OracleParamFix(xDB, queryParamItem), DbType.String, queryParamItem.ParamValue.ToString());
                        }
                        else
                        {
                            xDB.AddInParameter(xDBCmd, queryParamItem.ParamName, queryParamItem.DBType, queryParamItem.ParamValue);
                        }
                    }
                }
                bool Success = ExecuteUpdateTransaction(xDB, xDBCmd, ref invalidString);
                if (!string.IsNullOrEmpty(invalidString))
                {
                    // for now just log it
                    if (Log != null) Log.ErrorFormat("DBExecCommandInTranaction() Error: {0} QueryName : {1}", invalidString, queryName);
                }
            }
            catch (Exception Ex)
            {
                xReturnStr = Ex.Message;
                if (Log != null) Log.ErrorFormat("DBExecCommandInTranaction() Error: {0} QueryName : {1}", xReturnStr, queryName);
            }

            return xReturnStr;
        }

        /// <summary>
        /// Wrapper for the comDB DBExecCommand
        /// </summary>
        public string ComDBExecCommand(string queryName, QueryParamList spParams)
        {
            // Sends a named query to comDB through DBExecCommandEx. The result follows that
            // method's rule: null on success, the exception message on failure.
            return DBExecCommandEx(queryName, spParams, comDB);
        }

        /// <summary>
        /// use when sending updated data to ComDB (System Events)
        /// </summary>
        public string UpdateComDBBulkData(DataRow[] drs, string tableName, string delQuery, QueryParamList delParamLst)
        {
            // Replaces data in comDB's tableName in one Serializable SqlTransaction: first the
            // named delete query, then a bulk copy of drs. Because both steps share the
            // transaction, a failed copy also undoes the delete. It returns null on success or the
            // last error message. The SqlConnection is built from comDB's connection string, so
            // comDB must be a SQL Server database.
            string xReturnStr = null;
            try
            {
                // For the Badge table, null first and last names become empty strings before the
                // copy. These are the caller's own DataRow objects, so they keep the change. If
                // drs is null here, the loop throws and the outer catch reports the error.
                if (tableName == "Badge")
                {
                    foreach (DataRow dr in drs)
                    {
                        if (dr["FrstName"] is DBNull) dr["FrstName"] = "";
                        if (dr["LastName"] is DBNull) dr["LastName"] = "";
                    }
                }
                using (SqlConnection xCon = new SqlConnection(comDB.ConnectionString))
                {
                    xCon.Open();
                    // Serializable isolation holds the locks taken by the delete until commit, so
                    // other transactions cannot change the affected range between the delete and
                    // the load.
                    SqlTransaction SqlTrans = xCon.BeginTransaction(IsolationLevel.Serializable);
                    try
                    {
                        string invalidString = null;
                        bool sqlError = false;
                        string xQuery = QueryStringProvider.GetQueryString(delQuery, xmlRdr, ref invalidString, ref sqlError, this.Settings.DatabaseTechnology);
                        SqlCommand xDbCmd = new SqlCommand(xQuery, xCon, SqlTrans);
                        // Delete parameters are built directly as SqlParameter from each item's
                        // DbType. There is no Oracle Guid branch because this path only runs on
                        // SQL Server.
                        if (delParamLst != null)
                        {
                            SqlParameter xParam = null;
                            foreach (QueryParamObj queryParamItem in delParamLst)
                            {
                                xParam = new SqlParameter(queryParamItem.ParamName, queryParamItem.DBType) { Value = queryParamItem.ParamValue };
                                xDbCmd.Parameters.Add(xParam);
                            }
                        }
                        xDbCmd.ExecuteNonQuery();
                        // With null or empty drs, the delete is still committed. Example: an empty
                        // array with a delete query that matches the whole table commits an empty
                        // table.
                        if (drs != null && drs.Length > 0)
                        {
                            // CheckConstraints makes the server enforce the destination's
                            // constraints during the copy. A violation throws, and the catch below
                            // rolls back the delete together with any copied rows.
                            SqlBulkCopy bulkCopy = new SqlBulkCopy(xCon, SqlBulkCopyOptions.CheckConstraints, SqlTrans) { DestinationTableName = tableName };
                            bulkCopy.WriteToServer(drs);
                            bulkCopy.Close();
                        }
                        SqlTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The original error is logged first. If the rollback then fails, its
                        // message replaces the original one as the return value.
                        xReturnStr = ex.Message;
                        if (Log != null) Log.ErrorFormat("UpdateComDBBulkData() Inner Error: {0} Table : {1}", xReturnStr, tableName);
                        try
                        {
                            SqlTrans.Rollback();
                        }
                        catch (Exception rex)
                        {
                            xReturnStr = rex.Message;
                            if (Log != null) Log.ErrorFormat("UpdateComDBBulkData() Inner Rollback Error: {0} Table : {1}", xReturnStr, tableName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                xReturnStr = ex.Message;
                if (Log != null) Log.ErrorFormat("UpdateComDBBulkData() Error: {0} Table : {1}", xReturnStr, tableName);
            }
            return xReturnStr;
        }

        /// <summary>
        /// Events-database counterpart of UpdateComDBBulkData: an optional delete by query name,
        /// then a bulk copy of pTable into pTableName, in one transaction on a connection created
        /// from liveEventsDB. The connection and transaction are cast to SqlConnection and
        /// SqlTransaction for SqlBulkCopy, so liveEventsDB must be SQL Server. A failed cast lands
        /// in the inner catch like any other error and rolls back. It returns null on success or
        /// the error message.
        /// </summary>
        public string UpdateEventDBBulkData(DataTable pTable, string pTableName, string pDelQuery, QueryParamList pDelParamLst)
        {
            string xReturnStr = null;

            try
            {
                using (DbConnection xCon = liveEventsDB.CreateConnection())
                {
                    xCon.Open();
                    // This transaction covers both the delete and the bulk copy below, so a
                    // failed load also rolls back the delete.
                    DbTransaction SqlTrans = xCon.BeginTransaction();

                    try
                    {
                        // pDelQuery is a query name, and it runs against the events database. A
                        // failed delete throws, so the load does not go ahead.
                        if (!String.IsNullOrWhiteSpace(pDelQuery))
                        {
                            string invalidString = null;
                            bool sqlError = false;
                            // The delete command is built and run through liveEventsDB but bound
                            // to SqlTrans, so it runs on xCon inside the same transaction as the
                            // copy. Parameters bind by ParamName with no Oracle Guid handling.
                            DbCommand xDbCmd = liveEventsDB.GetSqlStringCommand(QueryStringProvider.GetQueryString(pDelQuery, xmlRdr, ref invalidString, ref sqlError, this.Settings.DatabaseTechnology));
                            if (pDelParamLst != null)
                                foreach (QueryParamObj queryParamItem in pDelParamLst)
                                    liveEventsDB.AddInParameter(xDbCmd, queryParamItem.ParamName, queryParamItem.DBType, queryParamItem.ParamValue);
                            liveEventsDB.ExecuteNonQuery(xDbCmd, SqlTrans);
                        }

                        // A null or empty pTable skips the copy, but the delete still commits.
                        // Select() with no arguments returns current rows only, so rows marked
                        // Deleted are not copied. TableLock takes a bulk update lock on the
                        // destination, and FireTriggers lets its insert triggers run.
                        if (pTable != null && pTable.Rows.Count > 0)
                        {
                            SqlBulkCopy bulkCopy = new SqlBulkCopy((SqlConnection)xCon, SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.FireTriggers, (SqlTransaction)SqlTrans);
                            bulkCopy.DestinationTableName = pTableName;
                            bulkCopy.WriteToServer(pTable.Select());
                        }

                        SqlTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Only a failed rollback is logged here. The original error goes back to
                        // the caller as the return value with no log entry from this method.
                        xReturnStr = ex.Message;
                        try
                        {
                            SqlTrans.Rollback();
                        }
                        catch (Exception rex)
                        {
                            xReturnStr = rex.Message;
                            if (Log != null) Log.ErrorFormat("UpdateEventDBBulkData() Rollback Error: {0} Table : {1}", xReturnStr, pTableName);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                xReturnStr = ex.Message;
                if (Log != null) Log.ErrorFormat("UpdateEventDBBulkData() Error: {0} Table : {1}", xReturnStr, pTableName);
            }

            return xReturnStr;
        }

        /// <summary>
        /// common code for 2 preceeding methods
        /// </summary>        
        private string DBExecCommandEx(string queryName, QueryParamList spParams, Database db)
        {
            // Shared body for the query-name wrappers, used by both DBExecCommand overloads and by
            // ComDBExecCommand. It resolves the name to SQL, binds parameters with the Oracle Guid
            // conversion, and runs ExecuteNonQuery on db without a transaction. It returns null,
            // or the exception message after logging it together with the query name.
            string xReturnStr = null;
            try
            {
                string invalidString = null;
                bool sqlError = false;
                DbCommand xDBCmd = db.GetSqlStringCommand(QueryStringProvider.GetQueryString(queryName, xmlRdr, ref invalidString, ref sqlError, this.Settings.DatabaseTechnology));
                if (spParams != null)
                {
                    foreach (QueryParamObj queryParamItem in spParams)
                    {
                        if (db is OracleDatabase && queryParamItem.DBType == DbType.Guid)
                        {
                            //Oracle has no Guid type
                            db.AddInParameter(xDBCmd, OracleParamFix(db, queryParamItem), DbType.String, queryParamItem.ParamValue.ToString());
                        }
                        else
                        {
                            db.AddInParameter(xDBCmd, queryParamItem.ParamName, queryParamItem.DBType, queryParamItem.ParamValue);
                        }
                    }
                }
                db.ExecuteNonQuery(xDBCmd);
            }
            catch (Exception ex)
            {
                xReturnStr = ex.Message;
                if (Log != null) Log.ErrorFormat("DBExecCommandEx() Error: {0} QueryName : {1}", xReturnStr, queryName);
            }

            return xReturnStr;
        }

        /// <summary>
        /// Runs caller-supplied parameterized SQL text, not a query name, on the shared
        /// liveConfigDB.
        /// </summary>
        public string DBExecParamSqlEx(string ParamSql, QueryParamList spParams)
        {
            return DBExecParamSqlEx(ParamSql, spParams, liveConfigDB);
        }

        private string DBExecParamSqlEx(string ParamSql, QueryParamList spParams, Database db)
        {
            // Same steps as DBExecCommandEx, except the SQL text is used exactly as given with no
            // QueryStringProvider lookup. On failure the log entry includes that SQL text, and the
            // exception message is returned.
            string xReturnStr = null;
            try
            {
                DbCommand xDBCmd = db.GetSqlStringCommand(ParamSql);
                if (spParams != null)
                {
                    foreach (QueryParamObj queryParamItem in spParams)
                    {
                        if (db is OracleDatabase && queryParamItem.DBType == DbType.Guid)
                        {
                            //Oracle has no Guid type
                            db.AddInParameter(xDBCmd, OracleParamFix(db, queryParamItem), DbType.String, queryParamItem.ParamValue.ToString());
                        }
                        else
                        {
                            db.AddInParameter(xDBCmd, queryParamItem.ParamName, queryParamItem.DBType, queryParamItem.ParamValue);
                        }
                    }
                }
                db.ExecuteNonQuery(xDBCmd);
            }
            catch (Exception ex)
            {
                xReturnStr = ex.Message;
                if (Log != null) Log.Error("DBExecParamSqlEx() Error: " + ex.Message + " | ParamSql1: " + ParamSql);
            }

            return xReturnStr;
        }

        public string DBExecRawQueryCommand(string queryString, QueryParamList spParams)
        {
            // Sends the SQL text unchanged to the private overload on liveConfigDB.
            return DBExecRawQueryCommand(queryString, spParams, liveConfigDB);
        }

        /// <summary>
        /// Wrapper for the database DBExecCommand
        /// </summary>
        private string DBExecRawQueryCommand(string queryString, QueryParamList spParams, Database db)
        {
            // Takes the same steps as DBExecParamSqlEx. The only difference is that the log entry
            // carries the whole exception instead of the SQL text.
            string xReturnStr = null;
            try
            {
                DbCommand xDBCmd = db.GetSqlStringCommand(queryString);
                if (spParams != null)
                {
                    foreach (QueryParamObj queryParamItem in spParams)
                    {
                        if (db is OracleDatabase && queryParamItem.DBType == DbType.Guid)
                        {
                            //Oracle has no Guid type
                            db.AddInParameter(xDBCmd, OracleParamFix(db, queryParamItem), DbType.String, queryParamItem.ParamValue.ToString());
                        }
                        else
                        {
                            db.AddInParameter(xDBCmd, queryParamItem.ParamName, queryParamItem.DBType, queryParamItem.ParamValue);
                        }
                    }
                }
                db.ExecuteNonQuery(xDBCmd);
            }
            catch (Exception Ex)
            {
                xReturnStr = Ex.Message;
                if (Log != null) Log.ErrorFormat("DBExecRawQueryCommand() Error: {0}", Ex);
            }

            return xReturnStr;
        }
        #endregion

        #region DELETE DATA
        /// <summary>
        /// Loads the screen's record through GetData, stamps audit fields on every row that has a
        /// caObjectID, records panel and ZENMEZO numbers in pDeleteDataClass, and then deletes, either
        /// through the screen's delete procedure or by marking rows deleted and saving through
        /// SetData.
        /// </summary>
        public string DeleteData(string pName, QueryParamList pParamLst, int pCompanyNumber,
            DeleteDataClass pDeleteDataClass, Guid pOperatorId,
            string pWorkstationId, ArrayList pDeletedTables, ref DataSet dsPnlNos,
            ref string strAGNos)
        {
            // Returns null when every step succeeds, otherwise the first message a later step
            // leaves in xReturnStr. pDeleteDataClass is written right after GetData succeeds, so
            // callers pass an instance. The panel and ZENMEZO numbers it collects let the caller
            // notify hardware about the deleted record.
            string xReturnStr = null;

            try
            {
                // An empty screen name ends the method with this message, before anything is read
                // or deleted.
                if (String.IsNullOrEmpty(pName))
                {
                    xReturnStr = "Screen Name not Passed to Business Layer";
                }
                else
                {
                    // GetData loads the screen's record selected by pParamLst. Deletion goes ahead
                    // only if it returns a class and leaves xReturnStr empty; otherwise GetData's
                    // message is returned.
                    BusinessLayerClass xBLC = GetData(pName, pParamLst, pCompanyNumber, ref xReturnStr, pOperatorId, false, false);
                    if (xBLC != null && String.IsNullOrEmpty(xReturnStr))
                    {
                        // The copy is taken before any row is deleted, so the caller still has the
                        // record's values after the delete.
                        pDeleteDataClass.BlcWriteData = xBLC.WriteData.Data.Copy();

                        if (pDeleteDataClass.BlcWriteData.GotTable() && pDeleteDataClass.BlcWriteData.Tables.Contains("BadgeAccess"))
                        {
                            // Collects the distinct access group numbers from BadgeAccess as a
                            // comma list. Example: AGroupNo values 3, 5, 3 give "3,5", which
                            // GetPanelNosByAccessGroup uses to fill dsPnlNos.
                            List<int> list = pDeleteDataClass.BlcWriteData.Tables["BadgeAccess"].AsEnumerable().Select(r => Convert.ToInt32(r["AGroupNo"])).Distinct().ToList();
                            strAGNos = string.Join(",", list);

                            if (!string.IsNullOrWhiteSpace(strAGNos))
                            {
                                dsPnlNos = GetPanelNosByAccessGroup(pCompanyNumber, strAGNos, ref xReturnStr);
                            }
                        }

                        // Each row that has a caObjectID gets its audit fields stamped through
                        // SetAuditFields before the delete, so the change is recorded against this
                        // operator and workstation. Rows with a null caObjectID are skipped.
                        foreach (DataTable tb in xBLC.WriteData.Data.Tables)
                        {
                            if (tb.Columns.IndexOf("caObjectId") > -1)
                            {
                                foreach (DataRow dr in tb.Rows)
                                {
                                    if (dr["caObjectID"] == DBNull.Value)
                                        continue;

                                    Guid xObjectID = new Guid(dr["caObjectID"].ToString());
                                    xReturnStr = SetAuditFields(pCompanyNumber, pOperatorId, pWorkstationId, tb.TableName, xObjectID);
                                    if (!String.IsNullOrEmpty(xReturnStr))
                                    {
                                        // The break ends only the row loop of the current table.
                                        break;
                                    }
                                }
                            }
                        }
                        if (String.IsNullOrEmpty(xReturnStr))
                        {
                            if (pDeleteDataClass != null)
                            {
                                pDeleteDataClass.PnlValueName = xBLC.WriteData.PanelKeyName;
                                pDeleteDataClass.PnlValueTableName = xBLC.WriteData.PanelKeyTable;
                                pDeleteDataClass.ZENMEZONoValueName = xBLC.WriteData.ZENMEZONoColumnName;
                                pDeleteDataClass.ZENMEZONoValueTableName = xBLC.WriteData.ZENMEZONoTable;

                                // Panel and ZENMEZO numbers are read from the first row only, and
                                // only when MainTable has rows. MainTable must name a table in the
                                // set for this lookup to succeed.
                                if (xBLC.WriteData.Data.Tables.Count > 0 && xBLC.WriteData.Data.Tables[xBLC.WriteData.MainTable].Rows.Count > 0)
                                {
                                    if (!String.IsNullOrEmpty(pDeleteDataClass.PnlValueName))
                                    {
                                        string tn = String.Empty;
                                        if (!String.IsNullOrEmpty(xBLC.WriteData.PanelKeyTable))
                                        {
                                            // The panel key's own table is used when WriteData
                                            // names one; otherwise the panel key column is looked
                                            // up in MainTable.
                                            tn = xBLC.WriteData.PanelKeyTable;
                                        }
                                        else
                                        {
                                            tn = xBLC.WriteData.MainTable;
                                        }

                                        if (xBLC.WriteData.Data.Tables[tn].Rows.Count > 0)
                                        {
                                            DataRow dr = xBLC.WriteData.Data.Tables[tn].Rows[0];
                                            // Example: if PanelKeyName is "PanelNo" and that cell
                                            // holds 4, PnlNo becomes 4. A parameter of the same
                                            // name further down replaces this value.
                                            pDeleteDataClass.PnlNo = Convert.ToInt32(dr[pDeleteDataClass.PnlValueName]);

                                            // The screen name comparison ignores case, so "panel"
                                            // and "PANEL" also match.
                                            if (string.Compare("Panel", pName, true) == 0)
                                            {
                                                try
                                                {
                                                    // Panel screens also carry zenmezoNo. A missing or
                                                    // non-numeric value is ignored, and ZenmezoNo keeps its
                                                    // earlier value.
                                                    pDeleteDataClass.ZenmezoNo = Convert.ToInt32(dr["zenmezoNo"]);
                                                }
                                                catch
                                                {
                                                }
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // The ZENMEZO number is used only when no panel key is set.
                                        if (!String.IsNullOrEmpty(pDeleteDataClass.ZENMEZONoValueName))
                                        {
                                            if (!string.IsNullOrEmpty(pDeleteDataClass.ZENMEZONoValueTableName))
                                            {
                                                // If ZENMEZONoValueTableName is empty, no ZENMEZO
                                                // number is read, even when a column name is set.
                                                pDeleteDataClass.ZenmezoNo = Convert.ToInt32(xBLC.WriteData.Data.Tables[pDeleteDataClass.ZENMEZONoValueTableName].Rows[0][pDeleteDataClass.ZENMEZONoValueName]);
                                                //include uncname if exists. needed for time zone handling
                                                if (xBLC.WriteData.Data.Tables[pDeleteDataClass.ZENMEZONoValueTableName].Columns.Contains("UNCName"))
                                                    pDeleteDataClass.UNCName = Telratix.Common.MiscUtils.CheckNull("UNCName", xBLC.WriteData.Data.Tables[pDeleteDataClass.ZENMEZONoValueTableName].Rows[0]);

                                            }
                                        }
                                    }
                                }
                            }

                            // When the screen has a delete procedure, it removes the record using
                            // the same pParamLst that loaded it. The audit is then written from a
                            // copy taken before the call, and only if the procedure returned no
                            // message.
                            if (!string.IsNullOrEmpty(xBLC.StaticData.DeleteProcName))
                            {
                                pDeletedTables.Add(xBLC.WriteData.MainTable);
                                DataSet copy = xBLC.WriteData.Data.Copy();
                                xReturnStr = DBExecStoredProc(xBLC.StaticData.DeleteProcName, pParamLst, pCompanyNumber);
                                if (String.IsNullOrEmpty(xReturnStr))
                                    DoUpdateDBAudit(xBLC.WriteData, copy, xBLC.WriteData.TableArray, DateTime.MinValue, pOperatorId, true);
                            }
                            else
                            {
                                //default methodology (no storedproc), some calling methods like SetupLine.cs depend on previously set pDeleteDataClass.ZenmezoNo
                                foreach (DataTable tb in xBLC.WriteData.Data.Tables)
                                {
                                    // Without a procedure, every row of the main table (name
                                    // compared without case) is marked Deleted, and SetData writes
                                    // those deletions. Other tables in the set go to SetData with
                                    // their rows unchanged.
                                    if (String.Compare(tb.TableName, xBLC.WriteData.MainTable, true) == 0)
                                    {
                                        foreach (DataRow dr in tb.Rows)
                                        {
                                            dr.Delete();
                                        }
                                        break;
                                    }
                                }
                                xReturnStr = SetData(xBLC.WriteData, pCompanyNumber, null, pOperatorId, pWorkstationId, pDeletedTables);
                            }
                            if (pDeleteDataClass != null)
                            {
                                // Callback, operation and the all-panels flag are copied even if
                                // the delete step returned a message.
                                pDeleteDataClass.CallBack = xBLC.WriteData.ZenmezoCallBack;
                                pDeleteDataClass.Operation = xBLC.WriteData.Operation;
                                pDeleteDataClass.SendToAllPanels = xBLC.WriteData.SendToAllPanels;
                            }
                        }

                        // Key values are read from the parameters that loaded the record, whether
                        // or not the delete succeeded. Key1Value and PnlNo go through
                        // Convert.ToInt32 and Key4Value through Convert.ToInt64. PnlNo set here
                        // replaces the value read from the row above.
                        if (pParamLst != null && pParamLst.Count > 0)
                        {
                            QueryParamObj xItem = null;
                            if (!string.IsNullOrEmpty(xBLC.WriteData.Key1Name))
                            {
                                if (pParamLst != null)
                                {
                                    xItem = pParamLst.Item(xBLC.WriteData.Key1Name);
                                }
                                if (xItem != null)
                                {
                                    if (pDeleteDataClass != null)
                                    {
                                        pDeleteDataClass.Key1Value = Convert.ToInt32(xItem.ParamValue);
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(xBLC.WriteData.Key4Name))
                            {
                                if (pParamLst != null)
                                {
                                    xItem = pParamLst.Item(xBLC.WriteData.Key4Name);
                                }
                                if (xItem != null)
                                {
                                    if (pDeleteDataClass != null)
                                    {
                                        pDeleteDataClass.Key4Value = Convert.ToInt64(xItem.ParamValue);
                                        pDeleteDataClass.Key4Name = xBLC.WriteData.Key4Name;
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(xBLC.WriteData.PanelKeyName))
                            {
                                if (pParamLst != null)
                                {
                                    xItem = pParamLst.Item(xBLC.WriteData.PanelKeyName);
                                }
                                if (xItem != null)
                                {
                                    if (pDeleteDataClass != null)
                                    {
                                        pDeleteDataClass.PnlNo = Convert.ToInt32(xItem.ParamValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // A thrown exception is logged, and the method returns whatever xReturnStr held at
                // that moment.
                if (Log != null) Log.ErrorFormat("DeleteData() Error: {0}", Ex);
            }
            return xReturnStr;
        }

        private string SetAuditFields(int pCompanyNumber, Guid pOperatorId, string pWorkstationId, string pTableName, Guid pObjectID)
        {
            // Sets LastWorkStation and LastOperator for one object in the named table through
            // ca_sp_SetAuditFields on the company's database. It returns that call's message, or
            // null.
            string xReturnStr = null;

            QueryParamList XpParamLst = new QueryParamList();
            XpParamLst.AddParam("caObjectID", DbType.Guid, pObjectID);
            XpParamLst.AddParam("TableName", DbType.String, pTableName);
            XpParamLst.AddParam("LastWorkStation", DbType.String, pWorkstationId);
            XpParamLst.AddParam("LastOperator", DbType.Guid, pOperatorId);
            xReturnStr = DBExecStoredProc("ca_sp_SetAuditFields", XpParamLst, pCompanyNumber);

            return xReturnStr;
        }

        private string SetAuditFields2(int pCompanyNumber, Guid pOperatorId, string pWorkstationId, string pTableName, Guid pObjectID)
        {
            string xReturnStr = "";
            string strSQL = "";
            try
            {
                string OPid = pOperatorId.ToString();
                string WKSid = pWorkstationId == null ? null : pWorkstationId.Replace("'", "''");
                int flag2 = 2;
                strSQL = string.Format("\r\nupdate {0}\r\nset LastOperator='{1}',\r\nLastWorkStation='{2}',\r\nflag2={3}\r\nwhere caObjectID='{4}'\r\n", pTableName, OPid, WKSid, flag2, pObjectID.ToString());
                string outStr = null;
                SqlQuery(strSQL, null, 0, ref outStr);
                xReturnStr = outStr;
            }
            catch (Exception Ex)
            {
                xReturnStr = Ex.Message;
            }

            return xReturnStr;
        }

        /// <summary>
        /// Deletes a COM port of an ZENMEZO through a stored procedure and passes the operator and
        /// workstation for auditing.
        /// </summary>
        public string DeleteComPort(int pZENMEZONo, int pComPort, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            // The empty starting value is always replaced by DBExecStoredProc's result. The
            // procedure receives the operator and workstation along with the ZENMEZO number and
            // port.
            string xReturnStr = "";
            QueryParamList XpParamLst = new QueryParamList();
            XpParamLst.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            XpParamLst.AddParam("ComPort", DbType.Int32, pComPort);
            XpParamLst.AddParam("LastWorkStation", DbType.String, pWorkstationId);
            XpParamLst.AddParam("LastOperator", DbType.Guid, pOperatorId);

            xReturnStr = DBExecStoredProc("ca_sp_DeleteComPort", XpParamLst, pCompanyNumber);

            return xReturnStr;
        }

        private void GetSQL(ArrayList pSqlArray, SqlXmlReader pXmlReader, BusinessLayerClass pBLC)
        {
            // Appends one SQL string per WriteData.TableArray entry, in the same order, so
            // pSqlArray[i] belongs to TableArray[i]. Each string comes from pXmlReader using
            // tableKeyList and the configured DatabaseTechnology. On an exception it logs and
            // leaves pSqlArray holding the strings added before the failure.
            try
            {
                for (int xIndex = 0; xIndex < pBLC.WriteData.TableArray.Count; xIndex++)
                {
                    pSqlArray.Add(pXmlReader.GetSqlString((string)pBLC.WriteData.TableArray[xIndex], this.tableKeyList, pBLC, this.Settings.DatabaseTechnology));
                }
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("GetSQL() Error: {0}", Ex);
            }
        }
        #endregion

        #region VALIDATION
        private static DataTable BuildDataTable(string table, ArrayList valList, ArrayList dispList)
        {
            // Builds a two-column table with an Int32 ValueMember as primary key and a
            // DisplayMember. It pairs valList[i] with dispList[i], so valList needs at least as
            // many entries as dispList. A duplicate value breaks the key and throws; that error is
            // logged, and the table is returned with the rows added so far. Example: valList {1,
            // 2} and dispList {"Yes", "No"} give two rows.
            DataTable xDt = new DataTable(table);
            try
            {
                DataColumn xDc = new DataColumn();
                xDc.DataType = System.Type.GetType("System.Int32");
                xDc.ColumnName = "ValueMember";
                xDt.Columns.Add(xDc);

                xDc = new DataColumn();
                xDc.DataType = System.Type.GetType("System.String");
                xDc.ColumnName = "DisplayMember";
                xDc.ReadOnly = false;
                xDt.Columns.Add(xDc);

                DataRow dr;
                xDt.PrimaryKey = new DataColumn[] { xDt.Columns["ValueMember"] };
                int xIndex = 0;
                foreach (string displaymember in dispList)
                {
                    dr = xDt.NewRow();
                    dr["ValueMember"] = Convert.ToInt32(valList[xIndex]);
                    // Display text goes through LanguageLoader.PrefixOrString with the "List"
                    // prefix before it is stored.
                    dr["DisplayMember"] = LanguageLoader.PrefixOrString("List", displaymember);
                    xDt.Rows.Add(dr);
                    xIndex = xIndex + 1;
                }
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("BuildDataTable() Error: {0}", Ex);
            }
            return xDt;
        }

        static private bool isValid(BusinessLayerDataClass writeData, ref string errStr)
        {
            // Checks the first row of each write table against its FieldList rules and collects
            // one localized message per failed rule. Tables are reached by position in Data.Tables
            // but rules by name from TableArray, so Data.Tables[i] must be the table named
            // TableArray[i]. It returns true when no rule failed.
            ArrayList outArray = new ArrayList();
            string[] xColList;
            Boolean xOk = true;
            try
            {
                DataRow dr; int xTableIndex = 0;
                foreach (string tablename in writeData.TableArray)
                {
                    xColList = writeData.FieldListHash[tablename].ToString().Split(',');
                    if (writeData.Data.Tables[xTableIndex].Rows.Count > 0)
                    {
                        dr = writeData.Data.Tables[xTableIndex].Rows[0];
                        // A first row marked Deleted is not checked, and cells holding DBNull skip
                        // every rule.
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            foreach (string colname in xColList)
                            {
                                FieldObj xFieldObj = writeData.FieldList.Item(colname, tablename);
                                if (xFieldObj != null && dr[colname] != DBNull.Value)
                                {
                                    if (xFieldObj.NotNull)
                                    {
                                        if (dr[colname] == null) outArray.Add(colname + LanguageLoader.GetText("String_IsRequired"));
                                    }
                                    // A Min or Max of -99 means no bound. For these checks the
                                    // cell must convert to Int32. Example: Min 1 and a value of 0
                                    // adds the column name, the "cannot be less than" text and
                                    // "1".
                                    if (xFieldObj.Min != -99)
                                    {
                                        int xLen = xFieldObj.Min;
                                        if (Convert.ToInt32(dr[colname]) < xLen)
                                            outArray.Add(colname + " " + LanguageLoader.GetText("String_CannotBeLessThan")
                                                + " " + xLen.ToString());
                                    }

                                    if (xFieldObj.Max != -99)
                                    {
                                        int xLen = xFieldObj.Max;
                                        if (Convert.ToInt32(dr[colname]) > xLen)
                                            outArray.Add(colname + " " + LanguageLoader.GetText("String_CannotBeGreaterThan")
                                                + " " + xLen.ToString());
                                    }

                                    // A Len of 0 means no length limit. Otherwise the cell's text
                                    // length is compared: Len 10 with a 12-character value fails.
                                    if (xFieldObj.Len != 0)
                                    {
                                        int xLen = xFieldObj.Len;
                                        if (dr[colname].ToString().Length > xLen)
                                            outArray.Add(colname + " " + LanguageLoader.GetText("String_CannotBeLargerThan")
                                                + " " + xLen.ToString());
                                    }


                                }
                            }
                        }
                    }
                    xTableIndex++;
                }
                StringBuilder sb = new StringBuilder();
                foreach (string errstr in outArray)
                    sb.Append("\n" + errstr);
                // Every message starts with "\n", so two failures give a string beginning with a
                // newline, one message per line.
                errStr = sb.ToString();
                xOk = (outArray.Count == 0);
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("isValid() Error: {0}", Ex);
            }
            return xOk;
        }
        #endregion
    }
}
