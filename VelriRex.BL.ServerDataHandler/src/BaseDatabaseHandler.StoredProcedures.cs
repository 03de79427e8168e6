/*
 * Runs named queries, stored procedures and small fixed SQL lookups against the configuration,
 * live-event and com databases through Enterprise Library Database objects. Query text comes from
 * XML readers via QueryStringProvider. Stored procedures are called by name with QueryParamList
 * entries; on Oracle the stored-procedure methods prefix names through OracleParamFix, and most of
 * them send Guid values as strings. Output and input/output values are written back into the same
 * QueryParamObj instances the caller passed in. Most methods catch and log their own exceptions
 * and signal failure through an error string, a null or empty result or -1, while the transaction
 * variant and OracleExecuteScalarFix rethrow.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using CardAccess.Settings;
using OleDbClient = System.Data.OleDb;

namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region Private Helpers

        /// <summary>
        /// method for executing a queryname from live event database
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="db"></param>        
        /// <returns></returns>
        private DataSet GetLiveEventDbQueryEx(string queryName, QueryParamList queryParams, Database db, ref string pErrString, string pWhere)
        {
            // Stays null when the query name yields no text, so callers get null rather than an
            // empty DataSet in that case. Once created, it is returned even if loading later
            // throws, possibly only partly filled.
            DataSet ds = null;
            // Set by GetQueryString through its ref argument and handed to AddWhereClause, which
            // decides how pWhere is joined to the stored query text.
            bool hasWhereClause = false;

            // get query string from xml
            string queryString = String.Empty;
            try
            {
                // Looks the query up in the live-event XML reader for the configured database
                // technology. pErrString is passed by ref, so any text GetQueryString writes there
                // reaches the caller even when no exception occurs.
                queryString = QueryStringProvider.GetQueryString(queryName, xmlLiveEventRdr, ref pErrString, ref hasWhereClause, Settings.DatabaseTechnology);
                if (!String.IsNullOrEmpty(queryString))
                {
                    ds = new DataSet();
                    // The command text is the StringBuilder that AddWhereClause returns, built
                    // from pWhere, the flag and the query text, not queryString alone.
                    StringBuilder whereClause = AddWhereClause(pWhere, hasWhereClause, ref queryString);

                    DbCommand dbCommand = db.GetSqlStringCommand(whereClause.ToString());

                    // The full description of the call is only built when debug logging is on, so
                    // normal runs skip this string work.
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        StringBuilder logMessage = new StringBuilder("GetLiveEventDbQueryEx(): ");
                        // DB
                        if (db != null)
                        {
                            // Uses the connection string without credentials, so the user name and
                            // password do not reach the log.
                            logMessage.AppendFormat("Database: {0}", db.ConnectionStringWithoutCredentials);
                        }
                        // Qyery Name
                        logMessage.AppendFormat("{0} Executing Query: '{1}'", Environment.NewLine, queryName);

                        // parameters
                        if (queryParams != null && queryParams.Count > 0)
                        {
                            logMessage.AppendFormat(" With following parameters: ", Environment.NewLine);
                            foreach (QueryParamObj param in queryParams)
                            {
                                // Writes one line per parameter with its name, DbType and value as
                                // formatted by ToString.
                                logMessage.AppendFormat("{0} Name: {1}, Type: {2}, Value: {3}", Environment.NewLine, param.ParamName, param.DBType, param.ParamValue);
                            }
                        }

                        Log.Debug(logMessage.ToString());
                    }

                    // Add parameters, if any
                    if (queryParams != null)
                    {
                        foreach (QueryParamObj param in queryParams)
                        {
                            // On an Oracle database a Guid parameter is sent as DbType.String
                            // holding the Guid's ToString text. A null ParamValue here throws and
                            // ends in the catch below.
                            if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase && param.DBType == System.Data.DbType.Guid)
                            {
                                db.AddInParameter(dbCommand, param.ParamName, DbType.String, param.ParamValue.ToString());
                            }
                            else
                            {
                                // Other parameters keep their own DbType and value, and names are
                                // used as given, without the Oracle "p_" prefix that the
                                // stored-procedure methods add.
                                db.AddInParameter(dbCommand, param.ParamName, param.DBType, param.ParamValue);
                            }
                        }
                    }

                    // Builds a script-like echo of the bound parameters and writes it to the
                    // console on every call, whatever the log level.
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < dbCommand.Parameters.Count; i++)
                    {
                        // Compares the DbType name in lower case and quotes String and Guid
                        // values. For example, a String parameter X with value abc prints set X =
                        // 'abc', while an Int32 parameter Y with value 5 prints set Y = 5.
                        if (dbCommand.Parameters[i].DbType.ToString().ToLower() == "string" || dbCommand.Parameters[i].DbType.ToString().ToLower() == "guid")
                            sb.AppendFormat("set {0} = '{1}'", dbCommand.Parameters[i].ParameterName, dbCommand.Parameters[i].Value).AppendLine();
                        else
                            sb.AppendFormat("set {0} = {1}", dbCommand.Parameters[i].ParameterName, dbCommand.Parameters[i].Value).AppendLine();
                    }
                    Console.Write(sb.ToString());

                    // load the dataset with the requested data
                    db.LoadDataSet(dbCommand, ds, queryName);
                    // Runs after LoadDataSet has filled a table named after queryName, and applies
                    // RemoveTimezoneForDataSet to the loaded data before it is returned.
                    ds.RemoveTimezoneForDataSet();
                    // Binary remoting format makes the DataSet serialize in binary rather than XML
                    // when it is passed on.
                    ds.RemotingFormat = SerializationFormat.Binary;
                }
            }

            catch (Exception ex)
            {
                // The error text replaces whatever pErrString held and joins the query name with
                // GetFullErrorMessage of the exception. ds may still be non-null at this point.
                pErrString = "Error executing " + queryName + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetLiveEventDbQueryEx(): {0}", pErrString);
            }

            return ds;
        }

        /// <summary>
        /// method for executing a queryname from live Event database
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="queryParams"></param>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public DataSet GetLiveEventDBQuery(string queryName, QueryParamList queryParams, int pCompanyNumber, ref string pErrString)
        {
            // Picks the live-event Database for pCompanyNumber and delegates, passing the caller's
            // error string through.
            return GetLiveEventDbQueryEx(queryName, queryParams, GetLiveEventDb(pCompanyNumber), ref pErrString);
        }
        #endregion

        #region public Methods

        /// <summary>
        /// Overload for queries that take no parameters.
        /// </summary>
        public DbDataReader GetDBQueryReader(string queryName, int pCompanyNumber)
        {
            return GetDBQueryReader(queryName, null, pCompanyNumber);
        }

        /// <summary>
        /// Runs query text from xmlRdr against the live-configuration database. The reader is
        /// opened with CloseConnection, so the caller owns it and releases the connection by
        /// disposing it. On any error the method logs and returns null.
        /// </summary>
        public DbDataReader GetDBQueryReader(string queryName, QueryParamList queryParams, int pCompanyNumber)
        {
            DbDataReader resultReader = null;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                string queryString = null;
                bool hasWhereClause = false;

                // The third argument is GetQueryString's ref text output. Here it lands in the
                // local queryString and is not read again, and hasWhereClause is not used either,
                // so no where clause is appended.
                DbCommand dbCommand = db.GetSqlStringCommand(QueryStringProvider.GetQueryString(queryName, xmlRdr, ref queryString, ref hasWhereClause, Settings.DatabaseTechnology));
                // If the command carries no connection, a new one is created and then opened,
                // because ExecuteReader on a DbCommand requires an open connection.
                if (dbCommand.Connection == null) dbCommand.Connection = db.CreateConnection();
                if (dbCommand.Connection.State != ConnectionState.Open) dbCommand.Connection.Open();
                // Add parameters, if any
                if (queryParams != null)
                {
                    foreach (QueryParamObj param in queryParams)
                    {
                        // Parameters keep their own names and DbTypes, with no Oracle renaming or
                        // Guid conversion.
                        db.AddInParameter(dbCommand, param.ParamName, param.DBType, param.ParamValue);
                    }
                }
                // SingleResult asks for only the first result set, and CloseConnection ties the
                // connection's lifetime to the reader.
                resultReader = dbCommand.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.CloseConnection);

                // Do not close main connection!! 
            }

            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetDBQueryReader() Error: {0}", ex);
            }

            return resultReader;
        }

        /// <summary>
        /// Runs the procedure against liveConfigDB. The error text is dropped, so a failure shows
        /// only as an empty DataSet.
        /// </summary>
        public DataSet GetConfigSPResultSet(string storedProcName, QueryParamList spParams)
        {
            return GetSPResultSetEx(storedProcName, spParams, liveConfigDB);
        }

        /// <summary>
        /// Runs the procedure against comDB. As with the config variant, the error text is dropped.
        /// </summary>
        public DataSet GetComSPResultSet(string storedProcName, QueryParamList spParams)
        {
            return GetSPResultSetEx(storedProcName, spParams, comDB);
        }

        /// <summary>
        /// Works like the previous overload but reports the exception message through errString on
        /// failure.
        /// </summary>
        public DataSet GetComSPResultSet(string storedProcName, QueryParamList spParams, ref string errString)
        {
            return GetSPResultSetEx(storedProcName, spParams, comDB, ref errString);
        }
        /// <summary>
        /// method for executing stored procedure and returning data in a dataset
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="spParams"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        protected DataSet GetSPResultSetEx(string storedProcName, QueryParamList spParams, Database db)
        {
            // Local holder for the error text, which this overload discards.
            string errString = string.Empty;
            return GetSPResultSetEx(storedProcName, spParams, db, ref errString);
        }
        protected DataSet GetSPResultSetEx(string storedProcName, QueryParamList spParams, Database db, ref string pErrString)
        {
            // Created up front so that a failure returns an empty DataSet rather than null.
            DataSet ds = new DataSet();
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    StringBuilder logMessage = new StringBuilder("GetSPResultSetEx(): ");
                    // DB
                    if (db != null)
                    {
                        logMessage.AppendFormat("Database: {0}", db.ConnectionStringWithoutCredentials);
                    }
                    // SP Name
                    logMessage.AppendFormat("{0}Executing Stored Procedure: '{1}'", Environment.NewLine, storedProcName);

                    // parameters
                    if (spParams != null && spParams.Count > 0)
                    {
                        logMessage.AppendFormat(" With following parameters: ", Environment.NewLine);
                        foreach (QueryParamObj param in spParams)
                        {
                            logMessage.AppendFormat("{0} Name: {1}, Type: {2}, Value: {3}", Environment.NewLine, param.ParamName, param.DBType, param.ParamValue);
                        }
                    }

                    Log.Debug(logMessage.ToString());
                }

                DbCommand dbCommand;

                dbCommand = db.GetStoredProcCommand(storedProcName);
                // Uses three times the configured AstaADOCommandTimeout, in seconds as ADO.NET
                // CommandTimeout expects. For example, a setting of 30 gives 90 seconds.
                dbCommand.CommandTimeout = settings.AstaADOCommandTimeout * 3;

                // Add parameters, if any
                if (spParams != null)
                {
                    foreach (QueryParamObj param in spParams)
                    {
                        // On Oracle, Guid values are sent as strings from ToString. All names pass
                        // through OracleParamFix, so CardId becomes p_CardId on Oracle and stays
                        // CardId elsewhere.
                        if (param.DBType == DbType.Guid && db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase)
                        {
                            db.AddInParameter(dbCommand, OracleParamFix(db, param), DbType.String, param.ParamValue.ToString());
                        }
                        else
                        {
                            db.AddInParameter(dbCommand, OracleParamFix(db, param), param.DBType, param.ParamValue);
                        }
                    }
                }
                // ExecuteDataSet replaces the pre-made DataSet only on success, and each result
                // set of the procedure becomes a table.
                ds = db.ExecuteDataSet(dbCommand);
                ds.RemoveTimezoneForDataSet();
                ds.RemotingFormat = SerializationFormat.Binary;
            }

            catch (Exception ex)
            {
                // Only the top-level exception message is reported to the caller, while the full
                // exception goes to the log below.
                pErrString = ex.Message;

                if (Log != null)
                {
                    StringBuilder logMessage = new StringBuilder("GetSPResultSetEx(): ");

                    // DB
                    if (db != null)
                    {
                        logMessage.AppendFormat("Database: {0}", db.ConnectionStringWithoutCredentials);
                    }

                    // SP Name
                    logMessage.AppendFormat("{0}Error while Executing Stored Procedure: '{1}'", Environment.NewLine, storedProcName);

                    // Parameters
                    if (spParams != null && spParams.Count > 0)
                    {
                        logMessage.AppendFormat("{0}With following parameters: ", Environment.NewLine);
                        foreach (QueryParamObj param in spParams)
                        {
                            logMessage.AppendFormat("{0} Name: {1}, Type: {2}, Value: {3}", Environment.NewLine, param.ParamName, param.DBType, param.ParamValue);
                        }
                    }

                    // Message
                    logMessage.AppendFormat("{0}{0}Error: {1}", Environment.NewLine, ex);

                    // The built message is itself passed as the format string.
                    Log.ErrorFormat(logMessage.ToString());
                }
            }

            return ds;
        }

        /// <summary>
        /// Return result parameters of the executed SP, if any
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="spParams"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        protected static QueryParamList GetSPResultParams(string storedProcName, QueryParamList spParams, Database db)
        {
            // Holds the same QueryParamObj instances as spParams for Output and InputOutput
            // entries, so writing their values also updates the caller's list. It is empty if
            // there are no such parameters.
            QueryParamList paramsResult = new QueryParamList();
            try
            {
                DbCommand dbCommand;

                // The procedure runs under the command's default timeout, because none is set
                // here.
                dbCommand = db.GetStoredProcCommand(storedProcName);
                if (spParams != null)
                {
                    foreach (QueryParamObj param in spParams)
                    {
                        // Add if the param dir is input
                        if (param.ParamDirection == ParameterDirection.Input)
                            db.AddInParameter(dbCommand, OracleParamFix(db, param), param.DBType, param.ParamValue);
                        else if (param.ParamDirection == ParameterDirection.InputOutput)
                            db.AddParameter(dbCommand, OracleParamFix(db, param), param.DBType, ParameterDirection.InputOutput, null, DataRowVersion.Current, param.ParamValue);
                        else if (param.ParamDirection == ParameterDirection.Output)
                            db.AddOutParameter(dbCommand, OracleParamFix(db, param), param.DBType, param.ParamLen);
                        // Only parameters whose values come back are collected. Input entries are
                        // sent but not returned, and entries with any other direction, such as
                        // ReturnValue, are neither bound nor returned.
                        if (param.ParamDirection == ParameterDirection.Output || param.ParamDirection == ParameterDirection.InputOutput)
                            paramsResult.Add(param);
                    }
                }
                // Executes without reading rows. Each collected parameter is then read back by the
                // name OracleResultParamFix gives: p_ plus the name on Oracle, @ plus the name
                // elsewhere, so Count is looked up as @Count.
                db.ExecuteNonQuery(dbCommand);

                // Get result parameters, if any
                foreach (QueryParamObj resultParam in paramsResult)
                    resultParam.ParamValue = dbCommand.Parameters[OracleResultParamFix(db, resultParam)].Value;
            }
            catch (Exception ex)
            {
                // After a failure the returned list may hold parameters whose values were never
                // updated.
                if (Log != null) Log.ErrorFormat("GetSPResultParams() Error: {0}", ex);
            }

            return paramsResult;
        }

        /// <summary>
        /// method for executing a sp and returning a scalar value
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="db"></param>
        /// <param name="spParams"></param>
        /// <returns></returns>
        private object GetSPScalarResult(string storedProcName, QueryParamList spParams, Database db)
        {
            // Stays null when there is no Output parameter, when spParams is null, or when
            // execution fails.
            object scalarResult = null;
            try
            {
                string dbResultParamName = null;
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);

                // Uses the same tripled timeout as GetSPResultSetEx.
                dbCommand.CommandTimeout = settings.AstaADOCommandTimeout * 3;

                // Add parameters, if any
                if (spParams != null)
                {
                    foreach (QueryParamObj param in spParams)
                    {
                        // Every Output parameter is bound as Int32 with size 0, whatever its own
                        // DbType. If several are present, only the name of the last one is kept
                        // and read back.
                        if (param.ParamDirection == ParameterDirection.Output)
                        {
                            dbResultParamName = OracleParamFix(db, param);
                            db.AddOutParameter(dbCommand, dbResultParamName, DbType.Int32, 0);
                        }
                        else
                        {
                            // Input-side parameters follow the same Oracle Guid-to-string rule as
                            // the other methods.
                            if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase && param.DBType == System.Data.DbType.Guid)
                            {
                                db.AddInParameter(dbCommand, OracleParamFix(db, param), DbType.String, param.ParamValue.ToString());
                            }
                            else
                            {
                                db.AddInParameter(dbCommand, OracleParamFix(db, param), param.DBType, param.ParamValue);
                            }
                        }
                    }
                }

                db.ExecuteNonQuery(dbCommand);

                // dbResultParamName is only set inside the spParams loop, so a non-null name
                // already implies spParams was present.
                if (spParams != null && dbResultParamName != null)
                {
                    // The value is looked up under the same adjusted name used when binding.
                    scalarResult = db.GetParameterValue(dbCommand, dbResultParamName);
                }
            }
            catch (Exception ex)
            {
                // Logs the database, procedure name, parameters and full exception, then falls
                // through to return null.
                StringBuilder logMessage = new StringBuilder("GetSPScalarResult(): ");
                // DB
                if (db != null)
                {
                    logMessage.AppendFormat("Database: {0}", db.ConnectionStringWithoutCredentials);
                }
                // SP Name
                logMessage.AppendFormat("{0}Error while executing Stored Procedure: '{1}'", Environment.NewLine, storedProcName);

                // parameters
                if (spParams != null && spParams.Count > 0)
                {
                    logMessage.AppendFormat("{0} With following parameters: ", Environment.NewLine);
                    foreach (QueryParamObj param in spParams)
                    {
                        logMessage.AppendFormat("{0} Name: {1}, Type: {2}, Value: {3}", Environment.NewLine, param.ParamName, param.DBType, param.ParamValue);
                    }
                }

                // error
                logMessage.AppendFormat("{0}{0}Error: {1}", Environment.NewLine, ex);

                Log.ErrorFormat(logMessage.ToString());
            }
            return scalarResult;
        }

        /// <summary>
        /// Execute Stored Proc IN/OUT extened implementation
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="spParams"></param>
        /// <returns></returns>
        public string ComDBExecStoredProcInOut(string storedProcName, ref QueryParamList spParams)
        {
            // Runs against comDB and passes the list by ref. Returns an empty string on success
            // and the full error message on failure.
            return DBExecStoredProcInOutEx(storedProcName, ref spParams, comDB);
        }

        string DBExecStoredProcInOutEx(string storedProcName, ref QueryParamList spParams, Database db)
        {
            // A timeout of 0 keeps the command's default, because the next overload only applies
            // values above zero.
            return DBExecStoredProcInOutEx(storedProcName, ref spParams, db, 0);
        }
        string DBExecStoredProcInOutEx(string storedProcName, ref QueryParamList spParams, Database db, int pCommandTimeout)
        {
            // Stays empty on success. On failure it holds ExceptionHelper.GetFullErrorMessage of
            // the exception.
            string errString = String.Empty;
            try
            {
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                if (pCommandTimeout > 0)
                {
                    dbCommand.CommandTimeout = pCommandTimeout;
                }
                if (spParams != null)
                {

                    foreach (QueryParamObj param in spParams)
                    {
                        // On Oracle, a Guid parameter is always bound as an InputOutput string,
                        // even when its ParamDirection is Output.
                        if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase && param.DBType == System.Data.DbType.Guid)
                        {
                            db.AddParameter(dbCommand, OracleParamFix(db, param), DbType.String, ParameterDirection.InputOutput, null, DataRowVersion.Current, param.ParamValue.ToString());
                        }
                        else
                        {
                            if (param.ParamDirection == ParameterDirection.Output)
                            {
                                // Output parameters are bound with ParamLen as size, as nullable,
                                // with zero precision and scale, no source column and a DBNull
                                // starting value; their ParamValue is not sent.
                                db.AddParameter(dbCommand, OracleParamFix(db, param), param.DBType, param.ParamLen, ParameterDirection.Output, true, 0, 0, string.Empty, DataRowVersion.Default, System.DBNull.Value);
                            }
                            else
                            {
                                // Every other direction, Input included, is bound as InputOutput
                                // with its current value, so all parameters can be read back after
                                // the call.
                                db.AddParameter(dbCommand, OracleParamFix(db, param), param.DBType, ParameterDirection.InputOutput, null, DataRowVersion.Current, param.ParamValue);
                            }
                        }
                    }
                }

                db.ExecuteNonQuery(dbCommand);

                if (spParams != null)
                {
                    foreach (QueryParamObj param in spParams)
                    {
                        // Overwrites every ParamValue with the command's value after execution,
                        // using the same adjusted name. On Oracle a Guid entry therefore receives
                        // the value of the string parameter bound for it.
                        param.ParamValue = db.GetParameterValue(dbCommand, OracleParamFix(db, param));
                    }
                }
            }

            catch (Exception ex)
            {
                errString = VelriRex.KnownObjects.ExceptionHelper.GetFullErrorMessage(ex);

                // The procedure name is concatenated into the format string itself.
                if (Log != null) Log.ErrorFormat("DBExecStoredProcInOutEx() StoredProcName: " + storedProcName + " Error: {0}", ex);
            }
            return errString;
        }


        /// <summary>
        /// Execute Stored Proc IN/OUT extened implementation
        /// </summary>
        /// <param name="pStoredProcName"></param>
        /// <param name="pParams"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public string DBExecLiveEventsSPInOut(string pStoredProcName, QueryParamList pParams, int pCompanyNumber)
        {
            string errorString = null;
            Database db = GetLiveEventDb(pCompanyNumber);
            // pParams is a by-value argument here, so only the QueryParamObj instances inside it
            // carry results back. errorString is null on success and holds the exception message
            // on failure.
            errorString = DBExecSPInOutEx(pStoredProcName, ref pParams, db, 0);
            return errorString;
        }
        public string DBExecConfigSPInOut(string pStoredProcName, ref QueryParamList pParams, int pCompanyNumber)
        {
            string errorString = null;
            // Same flow as the live-event variant, but against the company's live-configuration
            // database and with the list passed by ref.
            Database db = GetLiveConfigDb(pCompanyNumber);
            errorString = DBExecSPInOutEx(pStoredProcName, ref pParams, db, 0);
            return errorString;
        }
        string DBExecSPInOutEx(string storedProcName, ref QueryParamList spParams, Database db, int pCommandTimeout)
        {
            // Null on success, unlike DBExecStoredProcInOutEx, which returns an empty string.
            string errString = null;
            try
            {
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                if (pCommandTimeout > 0)
                {
                    dbCommand.CommandTimeout = pCommandTimeout;
                }
                if (spParams != null)
                {
                    foreach (QueryParamObj param in spParams)
                    {
                        // Unlike DBExecStoredProcInOutEx, each parameter is bound with its own
                        // ParamDirection and without a size. Oracle Guid values still go as
                        // strings.
                        if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase && param.DBType == System.Data.DbType.Guid)
                        {
                            db.AddParameter(dbCommand, OracleParamFix(db, param), DbType.String, param.ParamDirection, null, DataRowVersion.Current, param.ParamValue.ToString());
                        }
                        else
                        {
                            db.AddParameter(dbCommand, OracleParamFix(db, param), param.DBType, param.ParamDirection, null, DataRowVersion.Current, param.ParamValue);
                        }
                    }
                }

                db.ExecuteNonQuery(dbCommand);

                if (spParams != null)
                {
                    foreach (QueryParamObj param in spParams)
                    {
                        // Reads back every parameter, Input ones included, replacing each
                        // ParamValue with the command's value after execution.
                        param.ParamValue = db.GetParameterValue(dbCommand, OracleParamFix(db, param));
                    }
                }
            }
            catch (Exception ex)
            {
                errString = ex.Message;

                if (Log != null) Log.ErrorFormat("DBExecSPInOutEx() StoredProcName: " + storedProcName + " Error: {0}", ex);
            }

            return errString;
        }

        /// <summary>
        /// Runs inside pTransaction and rethrows after logging, so the failure reaches the caller
        /// that owns the transaction. Results are written back into the parameters only on success.
        /// </summary>
        void DBExecStoredProcInOutExInTran(string storedProcName, ref QueryParamList spParams, Database db, int pCommandTimeout, DbTransaction pTransaction)
        {
            try
            {
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                // A value of zero is applied here too, and a CommandTimeout of 0 in ADO.NET means
                // no time limit. A negative value keeps the default.
                if (pCommandTimeout >= 0)
                {
                    dbCommand.CommandTimeout = pCommandTimeout;
                }
                if (spParams != null)
                {
                    foreach (QueryParamObj param in spParams)
                    {
                        if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase && param.DBType == System.Data.DbType.Guid)
                        {
                            db.AddParameter(dbCommand, OracleParamFix(db, param), DbType.String, ParameterDirection.InputOutput, null, DataRowVersion.Current, param.ParamValue.ToString());
                        }
                        else
                        {
                            // All parameters are bound as InputOutput regardless of
                            // ParamDirection, so Output entries also send their current value.
                            db.AddParameter(dbCommand, OracleParamFix(db, param), param.DBType, ParameterDirection.InputOutput, null, DataRowVersion.Current, param.ParamValue);
                        }
                    }
                }

                // Executes on the transaction's connection, so the procedure's work commits or
                // rolls back with pTransaction.
                db.ExecuteNonQuery(dbCommand, pTransaction);

                if (spParams != null)
                {
                    foreach (QueryParamObj param in spParams)
                    {
                        param.ParamValue = db.GetParameterValue(dbCommand, OracleParamFix(db, param));
                    }
                }
            }

            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("DBExecStoredProcInOutExInTran() StoredProcName: " + storedProcName + " Error: {0}", ex);
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Fix parameter name for a specified db
        /// </summary>
        /// <param name="db"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        static string OracleParamFix(Database db, QueryParamObj obj)
        {
            string paramName = string.Empty;

            try
            {
                // For example, ParamName CardNo becomes p_CardNo on an Oracle database and stays
                // CardNo on any other. If reading obj throws, for instance when obj is null, the
                // empty name is returned.
                if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase)
                {
                    paramName = "p_" + obj.ParamName;
                }
                else
                {
                    paramName = obj.ParamName;
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("OracleParamFix() Error: {0}", ex);
            }
            return paramName;
        }

        static string OracleResultParamFix(Database db, QueryParamObj obj)
        {
            string paramName = string.Empty;

            try
            {
                if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase)
                {
                    paramName = "p_" + obj.ParamName;
                }
                else
                    paramName = "@" + obj.ParamName;
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("OracleResultParamFix() Error: {0}", ex);
            }
            return paramName;
        }

        /// <summary>
        /// Returns the first column of the first row. On Oracle this goes through a data reader
        /// that stops after one row; elsewhere ExecuteScalar does it. No row yields null and a NULL
        /// value yields DBNull. Errors are logged and rethrown to the caller's own handler.
        /// </summary>
        static object OracleExecuteScalarFix(Database db, DbCommand cmd)
        {
            object scResult = null;

            try
            {
                if (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase)
                {
                    // The using block disposes the reader even though the loop breaks after the
                    // first row.
                    using (IDataReader result = db.ExecuteReader(cmd))
                    {
                        while (result.Read())
                        {
                            scResult = result.GetValue(0);
                            break;
                        }
                    }
                }
                else
                {
                    scResult = db.ExecuteScalar(cmd);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("OracleExecuteScalarFix() Error: {0}", ex);
                throw;
            }
            return scResult;
        }

        /// <summary>
        /// Lists the online user databases on a named server, queried through the configuration
        /// database, into a table named RemoteDatabases. On failure it returns an empty DataSet.
        /// </summary>
        public DataSet GetRemoteDatabases(string pServerName, int pCompanyNumber)
        {
            DataSet ds = new DataSet();
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                // Closing brackets are doubled for the bracketed name and single quotes for the
                // N'...' literal, so a]b'c becomes a]]b''c. A null name becomes empty.
                string serverName = (pServerName ?? string.Empty).Replace("]", "]]").Replace("'", "''");
                // Reads [server].master.sys.databases through sp_executesql, keeping only
                // databases in the ONLINE state and excluding master, msdb, model and tempdb.
                string sQuery = "exec sp_executesql N'Select name from [" + serverName + "].master.sys.databases Where state_desc=''ONLINE'' AND name <>''master'' and name <> ''msdb'' and name<>''model'' and name<>''tempdb'''";
                DbCommand dbCommand = db.GetSqlStringCommand(sQuery);
                db.LoadDataSet(dbCommand, ds, "RemoteDatabases");
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetRemoteDatabases() Error: {0}", ex);
            }
            return ds;
        }

        /// <summary>
        /// Return the parameters of the C//A 3.0 version procedure in the given db, if any
        /// </summary>
        /// <param name="pServer">server of the database</param>
        /// <param name="pDatabase">database to check</param>
        /// <returns>procedure parameters table, empty on error</returns>
        private System.Data.DataTable IsCardAccess30Database(string pServer, string pDatabase)
        {
            // Name of the procedure whose parameter metadata is requested.
            string param = "ca_sp_DatabaseVersion";
            try
            {
                // The outer try turns any failure, including a failed Open, into an empty
                // DataTable, and the inner finally closes the connection either way.
                OleDbClient.OleDbConnection conn = new OleDbClient.OleDbConnection();

                DataTable prms = null;

                try
                {
                    string constr = string.Empty;

                    // An empty DatabaseUserName selects Windows integrated security. Otherwise the
                    // configured user and password go into the OLE DB connection string.
                    if (this.settings.DatabaseUserName.Length == 0)
                    {
                        // Trusted connection
                        constr = string.Format("Provider=SQLOLEDB;Data Source={0};Initial Catalog={1};Integrated Security=SSPI;", pServer, pDatabase);
                    }
                    else
                    {
                        // Non Trusted connection
                        constr = string.Format("Provider=SQLOLEDB;Data Source={0};Password={1};User ID={2};Initial Catalog={3}", pServer, this.settings.DatabasePassword, this.settings.DatabaseUserName, pDatabase);
                    }

                    conn.ConnectionString = constr;

                    conn.Open();

                    // The restrictions follow OLE DB's catalog, schema, procedure name and
                    // parameter name order, so only this procedure's parameters come back, one row
                    // each.
                    prms = conn.GetOleDbSchemaTable(OleDbClient.OleDbSchemaGuid.Procedure_Parameters, new object[] { null, null, param, null });
                }
                finally
                {
                    conn.Close();
                }

                return prms;
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Get database version
        /// </summary>
        /// <param name="pCompanyNumber">Company number of config DB (just use the config string)</param>
        /// <param name="pDatabaseName">database name</param>
        /// <returns></returns>
        public QueryParamList Get30DatabaseVersion(string pServerName, string pDatabaseName, int pCompanyNumber)
        {
            // Returned with both output values on success, or null when the probe finds too few
            // parameters. After an exception it may be returned with values that were never read.
            QueryParamList paramList = new QueryParamList();

            try
            {
                // Builds a SQL Server Database from GetConnString with the configured credentials
                // rather than using the company database. pCompanyNumber is not used.
                Database db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(GetConnString(pServerName, pDatabaseName, this.settings.DatabaseUserName, this.settings.DatabasePassword));
                DataTable prm = IsCardAccess30Database(pServerName, pDatabaseName);

                // The procedure is only called when there are more than two parameter rows. The
                // empty table from a failed probe has zero rows, so it takes the null branch.
                if (prm.Rows.Count > 2)
                {
                    // Both outputs are Int32 and start at 0. Their names already carry the @ and
                    // are used as given.
                    paramList.AddParam("@caDBVersion", DbType.Int32, 0);
                    paramList.AddParam("@CaDbType", DbType.Int32, 0);

                    DbCommand dbCommand = db.GetStoredProcCommand("ca_sp_DatabaseVersion");
                    foreach (QueryParamObj param in paramList)
                    {
                        db.AddParameter(dbCommand, param.ParamName, DbType.Int32, ParameterDirection.Output, null, DataRowVersion.Current, param.ParamValue);
                    }
                    db.ExecuteNonQuery(dbCommand);

                    foreach (QueryParamObj param in paramList)
                    {
                        // Values are read back by the same names into the list's own objects.
                        param.ParamValue = db.GetParameterValue(dbCommand, param.ParamName);
                    }
                }
                else
                {
                    paramList = null;
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("Get30DatabaseVersion() Error: {0}", ex);
            }
            return paramList;
        }
        /// <summary>
        /// Finds the lowest panel number above pPnlNo whose panel has fewer than 8 readers. A panel
        /// with no readers qualifies, because the HAVING subquery returns no row for it.
        /// </summary>
        protected int GetNextPanelForReader(int pPnlNo, int pCompanyNumber)
        {
            int result = -1;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sqlText = new StringBuilder();
                sqlText.Append(" select min(p.pnlno) as nextpnl ");
                sqlText.Append(" from panel p ");
                // DbNeutralParm supplies the placeholder for pnlNo that matches the parameter
                // added below.
                sqlText.Append(" where pnlno > " + DbNeutralParm("pnlNo"));
                sqlText.Append(" and not exists(");
                sqlText.Append(" select 1 ");
                sqlText.Append(" from reader r ");
                sqlText.Append(" where p.pnlno=r.pnlref");
                sqlText.Append(" having count(*) >= 8)");

                DbCommand dbCommand = db.GetSqlStringCommand(sqlText.ToString());
                db.AddInParameter(dbCommand, "pnlno", DbType.Int32, pPnlNo);
                // For example, pPnlNo 3, with panel 4 holding 8 readers and panel 5 holding 2,
                // gives 5. When no panel qualifies, min returns NULL, which arrives as DBNull and
                // leaves -1; errors also leave -1.
                object objResult = OracleExecuteScalarFix(db, dbCommand);
                if (objResult != System.DBNull.Value)
                {
                    result = Convert.ToInt32(objResult);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetNextPanelForReader() Error: {0}", ex);
            }
            return result;
        }
        /// <summary>
        /// Reads the LockType of one panel. Returns -1 when the panel does not exist, its LockType
        /// is NULL, or the query fails.
        /// </summary>
        public int GetLockType(int pPnlno, int pCompanyNumber)
        {
            int result = -1;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sqlText = new StringBuilder();
                sqlText.Append(" select LockType from Panel where PnlNo = " + DbNeutralParm("PnlNo"));

                DbCommand dbCommand = db.GetSqlStringCommand(sqlText.ToString());
                db.AddInParameter(dbCommand, "PnlNo", DbType.Int32, pPnlno);
                // A missing row comes back as null and a NULL column as DBNull, so both are
                // checked.
                object objResult = OracleExecuteScalarFix(db, dbCommand);
                if (objResult != null && objResult != System.DBNull.Value)
                {
                    result = Convert.ToInt32(objResult);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetLockType() Error: {0}", ex);
            }
            return result;
        }
        /// <summary>
        /// Returns 0 for a role without privileges, because count(*) always returns one row. -1
        /// only appears on failure.
        /// </summary>
        public int GetPrivilegeCount(Guid pRoleId, int pCompanyNumber)
        {
            int result = -1;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sqlText = new StringBuilder();
                sqlText.Append(" select count(*) from RolePrivileges where RoleID = " + DbNeutralParm("RoleID"));

                DbCommand dbCommand = db.GetSqlStringCommand(sqlText.ToString());
                // Binds the role id as a Guid on every database, without the Oracle string
                // conversion used by the stored-procedure methods.
                db.AddInParameter(dbCommand, "RoleID", DbType.Guid, pRoleId);
                object objResult = OracleExecuteScalarFix(db, dbCommand);
                if (objResult != System.DBNull.Value)
                {
                    result = Convert.ToInt32(objResult);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetPrivilegeCount() Error: {0}", ex);
            }
            return result;
        }
        /// <summary>
        /// Looks up the zoneid whose standardname equals StandardName under the database's own
        /// comparison rules. Returns -1 when nothing matches or the query fails.
        /// </summary>
        public int GetTimeZoneId(int pCompanyNumber, string StandardName)
        {
            int result = -1;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                string sqlText = "SELECT zoneid from zones where standardname = " + DbNeutralParm("StandardName");

                DbCommand dbCommand = db.GetSqlStringCommand(sqlText);
                // A null StandardName is sent as an empty string rather than as a NULL parameter.
                db.AddInParameter(dbCommand, "StandardName", DbType.String, StandardName ?? string.Empty);
                object objResult = OracleExecuteScalarFix(db, dbCommand);
                if (objResult != null && objResult != System.DBNull.Value)
                {
                    result = Convert.ToInt32(objResult);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetTimeZoneId() Error: {0}", ex);
            }
            return result;
        }
    }
}
