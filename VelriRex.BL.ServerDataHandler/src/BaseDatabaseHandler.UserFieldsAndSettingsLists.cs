/*
 * Reads and writes rows for user-field tabs and definitions, alarm panel and event definitions,
 * anti-passback in-list entries, and several server and provider tables. Most methods pick a
 * Database from LiveConfigDB, GetLiveConfigDb or GetLiveEventDb. They build SQL either from a
 * named query that xmlRdr returns or from text whose markers come from DbNeutralParm, bind named
 * in-parameters, and run it. Failures are mostly caught inside the method and logged through Log
 * when it is set. Callers learn of a failure through the ref pErrString or a returned error
 * string, while lookups fall back to a sentinel such as -1, Int32.MinValue, false or null. The
 * three GetScalar helpers share one pattern for running a single-value query with an optional
 * QueryParamList.
 */
using System;
using System.Data;
using System.Text;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telratix.Common;
using CardAccess.Settings;
using VelriRex.Logging;
using System.Data.Common;


namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// Abstract class to run database manipulation\query logic.
    /// </summary>
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region Database Logic

        //
        // SERVER, User Fields
        //
        #region UserField

        public void UpdateUserFieldTabName(string userFieldTabName, string userFieldTabNameOriginal, ref string pErrString, int pCompanyNumber)
        {
            // Matches rows on the original tab name and writes the new one. It runs on
            // LiveConfigDB, whereas the lookups further down call GetLiveConfigDb(pCompanyNumber).
            try
            {
                Database db;
                StringBuilder sb = null;
                DbCommand cmd = null;
                bool useSP = false;

                db = LiveConfigDB;

                // The query text comes from the named entry for the configured DatabaseTechnology.
                // Its markers must use the names UserFieldTabName and UserFieldTabNameOriginal
                // that are bound below.
                string querySTR = xmlRdr.GetQueryStringDBNeutral("UpdateUserFieldTabName", ref pErrString, ref useSP, Settings.DatabaseTechnology);
                sb = new StringBuilder();
                sb.Append(querySTR);
                cmd = db.GetSqlStringCommand(sb.ToString());
                db.AddInParameter(cmd, "UserFieldTabName", DbType.String, userFieldTabName);
                db.AddInParameter(cmd, "UserFieldTabNameOriginal", DbType.String, userFieldTabNameOriginal);

                // Execution errors are caught here and only logged, so pErrString keeps whatever
                // the reader left in it. Only errors thrown while building the command reach the
                // outer handler and set pErrString.
                try
                {
                    db.ExecuteNonQuery(cmd);
                }
                catch (Exception ex)
                {

                    if (Log != null)Log.ErrorFormat("UpdateUserFieldTabName() Error: {0}", ex);
                }

            }
            catch (Exception exi)
            {
                // pErrString is overwritten, not appended to, with a heading line followed by the
                // full error message.
                pErrString = "Error UpdateUserFieldTabName " + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("UpdateUserFieldTabName() Error: {0}", GetFullErrorMessage(exi));
            }
        }

        /// <summary>
        /// Every definition is added with type 0 and length 32. The caObjectId is taken from the
        /// argument, so calling twice with the same id adds two rows that differ only in the
        /// timestamp.
        /// </summary>
        public void InsertUserFieldDef(int userFieldTabId, string userFieldName, Guid caObjectId, Guid operatorId, ref string pErrString, int pCompanyNumber)
        {
            try
            {
                // Parameters are gathered into a QueryParamList and handed to AddUserFieldDef
                // instead of being bound to a command here.
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("UserFieldTabId", DbType.Int32, userFieldTabId);
                paramList.AddParam("UserFieldName", DbType.String, userFieldName);
                paramList.AddParam("UserFieldType", DbType.Int32, 0);
                paramList.AddParam("UserFieldLength", DbType.Int32,32);
                // LastUpdated is stamped in UTC, and the object id is bound in its string form
                // rather than as a Guid, while LastOperator stays a Guid.
                paramList.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                paramList.AddParam("caObjectId", DbType.String, caObjectId.ToString());
                paramList.AddParam("LastOperator", DbType.Guid, operatorId);
                paramList.AddParam("LastWorkStation", DbType.String, Constants.MachineName);
                // pErrString is passed by reference so AddUserFieldDef can report its own errors.
                // The catch below only covers exceptions that escape that call.
                this.AddUserFieldDef(paramList, pCompanyNumber, ref pErrString);


            }
            catch (Exception exi)
            {
                pErrString = "Error InsertUserFieldDef " + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("InsertUserFieldDef() Error: {0}", GetFullErrorMessage(exi));
            }
        }

        /// <summary>
        /// Renames a field definition through the named query UpdateUserFieldName. The tab id is
        /// bound alongside both names, so only a field under that tab can match. Error handling
        /// follows UpdateUserFieldTabName: execution errors are only logged, while errors building
        /// the command overwrite pErrString.
        /// </summary>
        public void UpdateUserFieldDef(string userFieldName, string userFieldNameOriginal, int tabId, ref string pErrString, int pCompanyNumber)
        {
            try
            {
                Database db;
                StringBuilder sb = null;
                DbCommand cmd = null;
                bool useSP = false;

                db = LiveConfigDB;

                string querySTR = xmlRdr.GetQueryStringDBNeutral("UpdateUserFieldName", ref pErrString, ref useSP, Settings.DatabaseTechnology);
                sb = new StringBuilder();
                sb.Append(querySTR);
                cmd = db.GetSqlStringCommand(sb.ToString());
                db.AddInParameter(cmd, "UserFieldName", DbType.String, userFieldName);
                db.AddInParameter(cmd, "UserFieldNameOriginal", DbType.String, userFieldNameOriginal);
                db.AddInParameter(cmd, "UserFieldTabId", DbType.Int32, tabId);

                try
                {
                    db.ExecuteNonQuery(cmd);
                }
                catch (Exception ex)
                {

                    if (Log != null)Log.ErrorFormat("UpdateUserFieldTabName() Error: {0}", ex);
                }

            }
            catch (Exception exi)
            {
                pErrString = "Error UpdateUserFieldTabName " + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("UpdateUserFieldTabName() Error: {0}", GetFullErrorMessage(exi));
            }
        }


        /// <summary>
        /// Returns the single value from the named query GetMaxTabId on the company's config
        /// database. Int32.MinValue is returned when no row comes back or when an exception is
        /// thrown, and then pErrString carries the message.
        /// </summary>
        public int GetMaxTabId(ref string pErrString, int pCompanyNumber)
        {
            Database db;
            int returnVal = Int32.MinValue;
            try
            {
                bool useSP = false;
                string querySTR = xmlRdr.GetQueryStringDBNeutral("GetMaxTabId", ref pErrString, ref useSP, Settings.DatabaseTechnology);
                db = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = db.GetSqlStringCommand(querySTR);
                // objResult is null only when no row came back. A row holding a NULL value arrives
                // as DBNull.Value and passes this test.
                object objResult = db.ExecuteScalar(cmd);
                if (objResult != null)
                {
                    // TryParse sets returnVal to 0 whenever parsing fails. A DBNull result, whose
                    // ToString is empty, therefore yields 0 rather than Int32.MinValue.
                    Int32.TryParse(objResult.ToString(), out returnVal);
                }
            }
            catch (Exception ex)
            {
                pErrString = "Error GetMaxTabId " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)Log.ErrorFormat("GetMaxTabId() Error: {0}", GetFullErrorMessage(ex));
            }
            return returnVal;
        }

        /// <summary>
        /// Get FieldTabId based on FieldTabName
        /// </summary>
        /// <param name="userFieldTabName"></param>
        /// <returns></returns>
        public int GetUserFieldTabId(string userFieldTabName, ref string pErrString, int pCompanyNumber)
        {
            // ExecuteScalar gives null when no tab matches, which leaves Int32.MinValue. Otherwise
            // the first column of the first row is parsed, so a tab stored with id 7 returns 7 and
            // an unknown name returns Int32.MinValue.
            Database db;
            int returnVal = Int32.MinValue;
            try
            {
                bool useSP = false;
                string querySTR = xmlRdr.GetQueryStringDBNeutral("GetUserFieldTabId", ref pErrString, ref useSP, Settings.DatabaseTechnology);
                db = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = db.GetSqlStringCommand(querySTR);
                db.AddInParameter(cmd, "UserFieldTabName", DbType.String, userFieldTabName);
                object objResult = db.ExecuteScalar(cmd);
                if (objResult != null)
                {
                    Int32.TryParse(objResult.ToString(), out returnVal);
                }
            }
            catch (Exception ex)
            {
                pErrString = "Error GetUserFieldTabId " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)Log.ErrorFormat("GetUserFieldTabId() Error: {0}", GetFullErrorMessage(ex));
            }
            return returnVal;
        }

        #endregion

        #region GetScalar

        /// <summary>
        /// Runs a single-value query on the given database and converts the result to bool. It
        /// returns false for null, DBNull or any failure. Convert.ToBoolean turns a number into
        /// true when it is non-zero and accepts the strings True and False. Other text throws and
        /// falls to the outer handler, which logs but leaves pErrString unchanged.
        /// </summary>
        private bool GetScalarBool(Database pDb, string pSqlStr, QueryParamList pParamList, ref string pErrString)
        {
            bool boolReturn = false;
            try
            {
                // Load the Query
                DbCommand cmd = pDb.GetSqlStringCommand(pSqlStr);

                // A null list runs the query with no parameters. Each QueryParamObj is bound as an
                // in-parameter by its own name, type and value, so the names must match the
                // markers in pSqlStr.
                if (pParamList != null)
                {
                    // Load the parameters
                    foreach (QueryParamObj paramObj in pParamList)
                    {
                        pDb.AddInParameter(cmd, paramObj.ParamName, paramObj.DBType, paramObj.ParamValue);
                    }
                }

                // Only a failure while executing sets pErrString. returnVal then stays null and
                // the method returns false.
                object returnVal = null;
                try
                {
                    // Execute the query
                    returnVal = OracleExecuteScalarFix(pDb, cmd);
                }
                catch(Exception ex)
                {
                    pErrString = GetFullErrorMessage(ex);
                    if (Log != null)Log.ErrorFormat("GetScalarBool() 1 Error: {0}", ex);
                }


                // The DBNull check is needed because converting DBNull.Value to bool throws
                // instead of giving false.
                if (returnVal != null && returnVal != DBNull.Value)
                {
                    boolReturn = Convert.ToBoolean(returnVal);
                }

            }
            catch (Exception exi)
            {
                if (Log != null)Log.ErrorFormat("GetScalarBool() 2 Error: {0}", exi);
            }
            return boolReturn;
        }

        /// <summary>
        /// Returns -1 when the query yields null or DBNull, or when any step fails, so a stored -1
        /// and a missing value give the same result. A value too large for Int32, such as a long
        /// 5000000000, makes Convert.ToInt32 throw OverflowException. The outer handler logs that
        /// exception without touching pErrString.
        /// </summary>
        protected int GetScalarInt(Database pDb, string pSqlStr, QueryParamList pParamList, ref string pErrString)
        {
            int intReturn = -1;
            try
            {
                // Load the Query
                DbCommand cmd = pDb.GetSqlStringCommand(pSqlStr);

                if (pParamList != null)
                {
                    // Load the parameters
                    foreach (QueryParamObj paramObj in pParamList)
                    {
                        pDb.AddInParameter(cmd, paramObj.ParamName, paramObj.DBType, paramObj.ParamValue);
                    }
                }

                object returnVal = null;
                try
                {
                    // Execute the query
                    returnVal = OracleExecuteScalarFix(pDb, cmd);
                }
                catch (Exception ex)
                {
                    // As in GetScalarBool, only an execution failure is reported through
                    // pErrString. Conversion failures are only logged.
                    pErrString = GetFullErrorMessage(ex);
                    if (Log != null)Log.ErrorFormat("GetScalarInt() 1 Error: {0}", ex);
                }

                if (returnVal != null && returnVal != DBNull.Value)
                {
                    intReturn = Convert.ToInt32(returnVal);
                }

            }
            catch (Exception exi)
            {
                if (Log != null)Log.ErrorFormat("GetScalarInt() 2 Error: {0}", exi);
            }
            return intReturn;
        }

        /// <summary>
        /// Unlike GetScalarInt and GetScalarBool, this uses a single handler. A failure while
        /// binding, executing or converting therefore sets pErrString and returns -1.
        /// </summary>
        protected long GetScalarLong(Database pDb, string pSqlStr, QueryParamList pParamList, ref string pErrString)
        {
            long returnVal = -1;
            try
            {
                // Load the Query
                DbCommand cmd = pDb.GetSqlStringCommand(pSqlStr);

                if (pParamList != null)
                {
                    // Load the parameters
                    foreach (QueryParamObj paramObj in pParamList)
                    {
                        pDb.AddInParameter(cmd, paramObj.ParamName, paramObj.DBType, paramObj.ParamValue);
                    }
                }

                object objReturn = null;

                // Execute the query
                objReturn = OracleExecuteScalarFix(pDb, cmd);

                if (objReturn != null && objReturn != DBNull.Value)
                {
                    returnVal = Convert.ToInt64(objReturn);
                }
            }
            catch (Exception exi)
            {
                pErrString = GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("GetScalarLong() Error: {0}", exi);
            }
            return returnVal;
        }

        #endregion

        // Telratix

        #region Telratix Alarm

        private bool IsApbIn(int pCompanyNumber, long pBadge, int pFacility, Guid pPersonId, ref string pErrString)
        {
            // Reads the Badge row for this person, badge and facility from the config database. It
            // returns true only when APBSet of the first row converts to 0, and false when no row
            // is found or loading fails.
            bool isApbIn = false;
            Database dbTable = GetLiveConfigDb(pCompanyNumber);
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT PersonID, Badge, Facility, FirstInControl, APBArea, APBSet FROM Badge WHERE PersonID = ");
            sb.Append(DbNeutralParm("PersonID"));
            sb.Append(" AND Badge =");
            sb.Append(DbNeutralParm("Badge"));
            sb.Append(" AND Facility =");
            sb.Append(DbNeutralParm("Facility"));
            DbCommand cmd = dbTable.GetSqlStringCommand(sb.ToString());
            dbTable.AddInParameter(cmd, "PersonID", DbType.Guid, pPersonId);
            dbTable.AddInParameter(cmd, "Badge", DbType.Int64, pBadge);
            dbTable.AddInParameter(cmd, "Facility", DbType.Int32, pFacility);

            DataSet ds = new DataSet();
            try
            {
                dbTable.LoadDataSet(cmd, ds, "Badge");
                // Only the first row is read, even if several rows match all three keys.
                if (MiscUtils.GotData(ds))
                {
                    int apbSet = MiscUtils.NullableIntToInt(ds.Tables["Badge"].Rows[0]["APBSet"]);
                    isApbIn = apbSet == 0;
                }
            }
            catch (Exception ex)
            {
                pErrString = GetFullErrorMessage(ex);
                if (Log != null)Log.ErrorFormat("IsApbIn() Error: {0}", ex);
            }
            return isApbIn;
        }

        /// <summary>
        /// pBadge,pCardFac:to uniquely identify card in InList
        /// if apbChanged is true,then apbIn.based on Panel or apbIn True
        /// insert or update InList record.
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pBadge"></param>
        /// <param name="pFacility"></param>
        /// <param name="pPersonId"></param>
        /// <param name="pApbAreaChanged"></param>
        /// <param name="pApbChanged"></param>
        /// <param name="pApbArea"></param>
        /// <param name="pName"></param>
        /// <returns></returns>
        public string ApbAreaChanged(int pCompanyNumber,long pBadge,int pFacility,Guid pPersonId,bool pApbAreaChanged,
                    bool pApbChanged, int pApbArea,string pName)
        {
            // errString starts as null and is returned unchanged on success, so callers get null
            // rather than the empty string the other methods return. Any exception returns a
            // message headed ApbAreaChanged.
            string errString = null;
            DbConnection conn = null;
            try
            {
                StringBuilder sb = null;
                DbCommand cmd = null;
                // InList lives in the event database. IsApbIn, called below, reads the Badge table
                // from the config database through its own call, outside this transaction.
                Database dbTable = GetLiveEventDb(pCompanyNumber);

                sb = new StringBuilder();

                if (string.IsNullOrEmpty(errString))
                {
                    // Delete Any existing Record
                    sb = new StringBuilder();
                    // InList holds at most one row per Facility and Badge pair because any
                    // existing row is deleted first. The delete and insert run in one
                    // transaction, so if the insert fails, the delete is rolled back.
                    sb.Append("Delete FROM InList WHERE Facility=");
                    sb.Append(DbNeutralParm("Facility"));
                    sb.Append(" AND Badge=");
                    sb.Append(DbNeutralParm("Badge"));
                    cmd = dbTable.GetSqlStringCommand(sb.ToString());
                    dbTable.AddInParameter(cmd, "Badge", DbType.Int64, pBadge);
                    dbTable.AddInParameter(cmd, "Facility", DbType.Int32, pFacility);
                    // The connection is opened only after the delete command is built. The finally
                    // block disposes it whether or not the commit was reached.
                    conn = dbTable.CreateConnection();
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    // The delete runs inside trans, so it is not committed until the insert below
                    // has also run.
                    dbTable.ExecuteNonQuery(cmd, trans);


                    if (string.IsNullOrEmpty(errString))
                    {
                        // Insert the new record
                        sb = new StringBuilder();
                        // The Time parameter fills the PanelTime column. Reader gets the localized
                        // String_Manual_Edit text, and PnlNo and RdrNo are fixed at 0.
                        sb.Append("INSERT INTO InList (PersonId,Badge,Facility,Reader,PanelTime,PnlNo,RdrNo,APBArea,APBIn,UTCOffset,Name)VALUES(");
                        sb.Append(DbNeutralParm("PersonId"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("Badge"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("Facility"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("Reader"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("Time"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("PnlNo"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("RdrNo"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("APBArea"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("APBIn"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("UTCOffset"));
                        sb.Append(",");
                        sb.Append(DbNeutralParm("Name"));
                        sb.Append(")");
                        cmd = dbTable.GetSqlStringCommand(sb.ToString());
                        dbTable.AddInParameter(cmd, "Badge", DbType.Int64, pBadge);
                        dbTable.AddInParameter(cmd, "Facility", DbType.Int32, pFacility);
                        dbTable.AddInParameter(cmd, "PersonId", DbType.Guid, pPersonId);
                        dbTable.AddInParameter(cmd, "Reader", DbType.String, LanguageLoader.GetText("String_Manual_Edit"));
                        dbTable.AddInParameter(cmd, "Time", DbType.DateTime, DateTime.UtcNow);
                        dbTable.AddInParameter(cmd, "PnlNo", DbType.Int32, 0);
                        dbTable.AddInParameter(cmd, "RdrNo", DbType.Int32, 0);
                        dbTable.AddInParameter(cmd, "Name", DbType.String, pName);
                        // APBIn is chosen in three cases. An area change without an APB change
                        // gives true. An APB change takes the current state from IsApbIn, or false
                        // if that lookup reports an error. Neither flag set gives false. For
                        // example, with both flags true, a Badge row whose APBSet is 0 stores
                        // true.
                        bool apbIn = false;
                        if (pApbAreaChanged && !pApbChanged)
                        {
                            apbIn = true;
                        }
                        else if (pApbChanged)
                        {
                            string error = string.Empty;
                            // A separate error string keeps an IsApbIn failure out of errString.
                            // Such a failure only affects the APBIn choice and does not stop the
                            // insert.
                            bool isApbIn = IsApbIn(pCompanyNumber, pBadge, pFacility, pPersonId, ref error);
                            if(string.IsNullOrEmpty(error))
                            {
                                apbIn = isApbIn;
                            }
                        }
                        dbTable.AddInParameter(cmd, "APBArea", DbType.Int32, pApbArea);
                        dbTable.AddInParameter(cmd, "APBIn", DbType.Boolean, apbIn);
                        // UTCOffset stores the value of MiscUtils.GetUTCOffset next to the UTC
                        // PanelTime.
                        dbTable.AddInParameter(cmd, "UTCOffset", DbType.Int32, MiscUtils.GetUTCOffset);

                        dbTable.ExecuteNonQuery(cmd, trans);
                        // The commit is reached only if both ExecuteNonQuery calls succeed.
                        trans.Commit();
                    }
                }
            }
            catch (Exception exi)
            {
                errString = "ApbAreaChanged" + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("ApbAreaChanged() Error: {0}", exi);
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }

            return errString;
        }

        /// <summary>
        /// Sets the value of pMaxAreas,pMaxZones,pMaxRelays if panel type is found
        /// </summary>
        /// <param name="pPanelType"></param>
        /// <param name="pMaxAreas"></param>
        /// <param name="pMaxZones"></param>
        /// <param name="pMaxRelays"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public string TelratixAlarmPanelDef(int pPanelType, int pCompanyNumber, ref int pMaxAreas, ref int pMaxZones, ref int pMaxRelays)
        {
            // Returns an empty string on success. The ref outputs are written only when a row is
            // found, so callers keep their own defaults for an unknown panel type.
            string errString = string.Empty;
            try
            {
                DataSet dsTables = new DataSet();
                Database dbTable = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sb = new StringBuilder();
                sb.Append("select maxAreas, maxZones, maxUsers, maxRelays from telratixAlarmPanelDef where PanelType = ");
                sb.Append(DbNeutralParm("panelType"));
                DbCommand cmd = dbTable.GetSqlStringCommand(sb.ToString());
                dbTable.AddInParameter(cmd, "panelType", DbType.Int32, pPanelType);
                dbTable.LoadDataSet(cmd, dsTables, "telratixAlarmPanelDef");
                if (MiscUtils.GotData(dsTables))
                {
                    // Each value is read from the first row only.
                    pMaxAreas = MiscUtils.CheckIntNull("MaxAreas", dsTables.Tables[0].Rows[0]);
                    pMaxZones = MiscUtils.CheckIntNull("MaxZones", dsTables.Tables[0].Rows[0]);
                    pMaxRelays = MiscUtils.CheckIntNull("MaxRelays", dsTables.Tables[0].Rows[0]);
                }
            }
            catch (Exception exi)
            {
                errString = "Error retrieving Telratix Panel Definition." + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("TelratixAlarmPanelDef() Error: {0}", exi);
            }
            return errString;
        }

        /// <summary>
        /// Gets the panel definition (max areas, zones, users and relays) of the panel type
        /// </summary>
        /// <param name="pPanelType"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public DataTable TelratixAlarmPanelDef(int pPanelType, int pCompanyNumber)
        {
            // Returns the first table filled by LoadDataSet, which can hold no rows for an unknown
            // panel type. It returns null if an exception is thrown, and that error is only
            // logged.
            DataTable dataTable = null;
            try
            {
                DataSet dsTables = new DataSet();
                Database dbTable = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sb = new StringBuilder();
                sb.Append("select maxAreas, maxZones, maxUsers, maxRelays from telratixAlarmPanelDef where PanelType = ");
                sb.Append(DbNeutralParm("panelType"));
                DbCommand cmd = dbTable.GetSqlStringCommand(sb.ToString());
                dbTable.AddInParameter(cmd, "panelType", DbType.Int32, pPanelType);
                dbTable.LoadDataSet(cmd, dsTables, "telratixAlarmPanelDef");
                if (dsTables.Tables.Count > 0)
                {
                    dataTable = dsTables.Tables[0];
                }
            }
            catch (Exception exi)
            { if (Log != null)Log.ErrorFormat("TelratixAlarmPanelDef() Error: {0}", exi); }
            return dataTable;
        }

        /// <summary>
        /// Gets a list of valid eventDef
        /// </summary>
        /// <param name="pEventHandlerType"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public DataTable GetTelratixPanelEventDefs(int pEventHandlerType, int pCompanyNumber)
        {
            // Returns the status codes with their default generate, priority and response settings
            // for one handler type. The table is empty when nothing matches, and null after an
            // error, which is only logged.
            DataTable dt = null;
            try
            {
                DataSet dsTables = new DataSet();
                Database dbTable = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sb = new StringBuilder();
                sb.Append("select statusCode, defaultGenerateEvent, defaultEventPriority, defaultResponseRequired from telratixEventDef where eventHandlerType = ");
                sb.Append(DbNeutralParm("eventHandlerType"));
                DbCommand cmd = dbTable.GetSqlStringCommand(sb.ToString());
                dbTable.AddInParameter(cmd, "eventHandlerType", DbType.Int32, pEventHandlerType);
                dbTable.LoadDataSet(cmd, dsTables, "TelratixPanelEventDefs");
                if (dsTables.Tables.Count > 0)
                {
                    dt = dsTables.Tables[0];
                }
            }
            catch (Exception exi)
            {
                if (Log != null)Log.ErrorFormat("GetTelratixPanelEventDefs() Error: {0}", exi);
            }
            return dt;
        }

        //
        // Utility
        //
        private string AddTelratixWorkstations(int pTelratixWorkstationID, string pPollingUNCName, string pollingIPAddress, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            // Inserts one polling workstation row in the config database. LastWorkStation and
            // LastOperator record who made the change. Returns an empty string on success, or the
            // heading plus the full error message.
            string errString = string.Empty;
            try
            {
                StringBuilder sb = null;
                DbCommand cmd = null;
                Database dbTable = GetLiveConfigDb(pCompanyNumber);

                sb = new StringBuilder();

                // Each marker comes from DbNeutralParm with the same name that AddInParameter uses
                // below, so the two lists must stay in step when a column is added.
                sb.Append("insert into napcoworkstations(workstationID,pollingUNCName,pollingIPAddress," +
                    "LastWorkStation, LastOperator)values(");
                sb.Append(DbNeutralParm("workstationID"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("pollingUNCName"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("pollingIPAddress"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("LastWorkStation"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("LastOperator"));
                sb.Append(" )");

                cmd = dbTable.GetSqlStringCommand(sb.ToString());

                dbTable.AddInParameter(cmd, "workstationID", DbType.Int32, pTelratixWorkstationID);
                dbTable.AddInParameter(cmd, "pollingUNCName", DbType.String, pPollingUNCName);
                dbTable.AddInParameter(cmd, "pollingIPAddress", DbType.String, pollingIPAddress);
                dbTable.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationId);
                dbTable.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);

                // The affected-row count is not checked. Any database error, such as a rejected
                // duplicate key, is caught below and returned as text rather than thrown.
                dbTable.ExecuteNonQuery(cmd);
            }
            catch (Exception exi)
            {
                errString = "Error adding Telratix workstations" + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("AddTelratixWorkstations() Error: {0}", exi);
            }
            return errString;

        }
         //AD Field
        private string AddADFieldsMapping(int fieldID, string pCA4KFieldsName, string pADFieldsName,int pMappingIndex,int pUserFieldID, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            // Inserts one mapping row that links pCA4KFieldsName to pADFieldsName, together with
            // its mapping index and user field id. Errors come back as the returned string rather
            // than as an exception.
            string errString = string.Empty;
            try
            {
                StringBuilder sb = null;
                DbCommand cmd = null;
                Database dbTable = GetLiveConfigDb(pCompanyNumber);

                sb = new StringBuilder();

                sb.Append("insert into ADFieldMapping(FieldID,CA4KFieldName,ADFieldName,MappingIndex,UserFieldID," +
                    "LastWorkStation, LastOperator)values(");
                sb.Append(DbNeutralParm("FieldID"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("CA4KFieldName"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("ADFieldName"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("MappingIndex"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("UserFieldID"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("LastWorkStation"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("LastOperator"));
                sb.Append(" )");

                cmd = dbTable.GetSqlStringCommand(sb.ToString());

                // fieldID is bound as given, so the caller chooses the key value. It is not
                // generated here.
                dbTable.AddInParameter(cmd, "FieldID", DbType.Int32, fieldID);
                dbTable.AddInParameter(cmd, "CA4KFieldName", DbType.String, pCA4KFieldsName);
                dbTable.AddInParameter(cmd, "ADFieldName", DbType.String, pADFieldsName);
                dbTable.AddInParameter(cmd, "MappingIndex", DbType.Int32, pMappingIndex);
                dbTable.AddInParameter(cmd, "UserFieldID", DbType.Int32, pUserFieldID);
                dbTable.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationId);
                dbTable.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);

                dbTable.ExecuteNonQuery(cmd);
            }
            catch (Exception exi)
            {
                errString = "Error adding AD Field Mapping" + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("AddADFieldsMapping() Error: {0}", exi);
            }
            return errString;

        }

        /// <summary>
        /// Inserts a scripting server row whose id pSSID is stored in the workstationID column. It
        /// uses the same audit columns and error-string pattern as the workstation insert above.
        /// </summary>
        private string AddScriptingServers(int pSSID, string pPollingUNCName, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string errString = string.Empty;
            try
            {
                StringBuilder sb = null;
                DbCommand cmd = null;
                Database dbTable = GetLiveConfigDb(pCompanyNumber);

                sb = new StringBuilder();

                sb.Append("insert into scriptingservers(workstationID,pollingUNCName," +
                    "LastWorkStation, LastOperator)values(");
                sb.Append(DbNeutralParm("workstationID"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("pollingUNCName"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("LastWorkStation"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("LastOperator"));
                sb.Append(" )");

                cmd = dbTable.GetSqlStringCommand(sb.ToString());

                dbTable.AddInParameter(cmd, "workstationID", DbType.Int32, pSSID);
                dbTable.AddInParameter(cmd, "pollingUNCName", DbType.String, pPollingUNCName);
                dbTable.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationId);
                dbTable.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);

                dbTable.ExecuteNonQuery(cmd);
            }
            catch (Exception exi)
            {
                errString = "Error adding Scripting Server" + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("AddScriptingServers() Error: {0}", exi);
            }
            return errString;

        }

        //
        // Sms Messaging
        //

        #region Sms

        private string AddSnppProviders(int pSnppHostID, string pSnppHostName, string pSnppServer, int pSnppPort, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            // Inserts one SNPP provider with its host id, name, server and port. pSnppPort is
            // bound as Int32 with no range check here.
            string errString = string.Empty;
            try
            {
                StringBuilder sb = null;
                DbCommand cmd = null;
                Database dbTable = GetLiveConfigDb(pCompanyNumber);

                sb = new StringBuilder();

                sb.Append("insert into snppProviders(snppHostID,snppHostName,snppServer,snppPort,LastWorkStation,LastOperator)values(");
                sb.Append(DbNeutralParm("snppHostID"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("snppHostName"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("snppServer"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("snppPort"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("LastWorkStation"));
                sb.Append(" ,");
                sb.Append(DbNeutralParm("LastOperator"));
                sb.Append(" )");

                cmd = dbTable.GetSqlStringCommand(sb.ToString());

                // The host id is supplied by the caller, like the other ids inserted in this
                // region.
                dbTable.AddInParameter(cmd, "snppHostID", DbType.Int32, pSnppHostID);
                dbTable.AddInParameter(cmd, "snppHostName", DbType.String, pSnppHostName);
                dbTable.AddInParameter(cmd, "snppServer", DbType.String, pSnppServer);
                dbTable.AddInParameter(cmd, "snppPort", DbType.Int32, pSnppPort);
                dbTable.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationId);
                dbTable.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);

                dbTable.ExecuteNonQuery(cmd);
            }
            catch (Exception exi)
            {
                errString = "Error adding SNPP Providers" + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("AddSnppProviders() Error: {0}", exi);
            }
            return errString;
        }


        /// <summary>
        /// Updates every provider column, including LastWorkStation and LastOperator, on the row
        /// whose smsHostID matches.
        /// </summary>
        private string UpdateSmsProviders(int pSmsHostID, string pSmsHostName, string pSmsServer, int pSmsType, string pSmsParams, string pSmsPassword, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string errString = string.Empty;
            try
            {
                Database dbTable = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sb = new StringBuilder();
                // The parameter markers are written through DbNeutralParm, so the prefix matches
                // the configured database technology.
                sb.Append("update smsProviders set smsHostName=" + DbNeutralParm("smsHostName") + ",smsServer=" + DbNeutralParm("smsServer") + ",");
                sb.Append("smsType=" + DbNeutralParm("smsType") + ",smsParams=" + DbNeutralParm("smsParams") + ",smsPassword=" + DbNeutralParm("smsPassword") + ",");
                sb.Append("LastWorkStation=" + DbNeutralParm("LastWorkStation") + ",LastOperator=" + DbNeutralParm("LastOperator") + " ");
                sb.Append("where smsHostID=" + DbNeutralParm("smsHostID"));

                DbCommand cmd = dbTable.GetSqlStringCommand(sb.ToString());

                dbTable.AddInParameter(cmd, "smsHostID", DbType.Int32, pSmsHostID);
                dbTable.AddInParameter(cmd, "smsHostName", DbType.String, pSmsHostName);
                dbTable.AddInParameter(cmd, "smsServer", DbType.String, pSmsServer);
                dbTable.AddInParameter(cmd, "smsType", DbType.Int32, pSmsType);
                dbTable.AddInParameter(cmd, "smsParams", DbType.String, pSmsParams);
                dbTable.AddInParameter(cmd, "smsPassword", DbType.String, pSmsPassword);
                dbTable.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationId);
                dbTable.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);

                // The affected-row count is ignored, so an unknown smsHostID returns an empty
                // string just as a successful update does.
                dbTable.ExecuteNonQuery(cmd);
            }
            catch (Exception exi)
            {
                // Only an exception, such as a failed connection or a rejected value, produces the
                // error text.
                errString = "Error updating SMS Providers" + Environment.NewLine + GetFullErrorMessage(exi);
                if (Log != null)Log.ErrorFormat("UpdateSmsProviders() Error: {0}", exi);
            }
            return errString;
        }

        #endregion
        #endregion

        #endregion
    }
}
