/*
 * Saves edited rows of DataTables back to the configuration database, resolves or creates company,
 * department and location lookup rows, reads and writes global variables, and queues, reads and
 * clears per-host communication cache rows. The three Save methods walk each row's RowState, hand
 * it to an add, update or delete helper, and stop at the first non-empty error string. Most
 * methods get their Database from GetLiveConfigDb(pCompanyNumber), while CommunCache and
 * DeleteCommunCache use company 0. Failures are mostly reported as a returned or ref error string
 * built by GetFullErrorMessage and logged through Log when it is set. The report path shares the
 * reportDataColl and _SQL fields between makeQuery and SqlReportQuery, so makeQuery must run
 * before the dictionary is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

using Telratix.Common;
using VelriRex.KnownObjects;
using System.Xml;
using CardAccess.Settings;
using VelriRex.Logging;


namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region SMS / Email Definitions Functions
        /// <summary>
        /// Returns an empty string when every pending row was written, otherwise the first error
        /// met. A null pData throws inside the try and comes back as the "Error Saving SMS
        /// Providers" message. Audit rows are linked to the instance's ParentAuditId.
        /// </summary>
        public string SaveSmsProviders(DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            // Starts empty so that a table with only Unchanged or Detached rows reports success.
            string strErrString = string.Empty;

            try
            {
                foreach (DataRow row in pData.Rows)
                {
                    // Added and Modified rows share the same field extraction and differ only in
                    // the helper and the audit action code they use.
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                    {
                        int smsHostID = Telratix.Common.MiscUtils.CheckIntNull("smsHostID", row);
                        string smsHostName = Telratix.Common.MiscUtils.CheckNull("smsHostName", row);
                        string smsServer = Telratix.Common.MiscUtils.CheckNull("smsServer", row);
                        int smsType = Telratix.Common.MiscUtils.CheckIntNull("smsType", row);
                        string smsParams = Telratix.Common.MiscUtils.CheckNull("smsParams", row);
                        string smsPassword = Telratix.Common.MiscUtils.CheckNull("smsPassword", row);

                        // Added rows go to AddSmsProviders with audit code "I"; Modified rows go
                        // to UpdateSmsProviders with audit code "U". Both are keyed by the row's
                        // smsHostID.
                        if (row.RowState == DataRowState.Added)
                        {
                            strErrString = AddSmsProviders(smsHostID, smsHostName, smsServer, smsType, smsParams, smsPassword, pCompanyNumber, pOperatorId, pWorkstationId);
                            // The audit entry is written after the add call and names the
                            // smsProviders table and the smsHostID key column.
                            UpdateDBAuditByParentAuditId("I", "smsProviders", "smsHostID", smsHostID.ToString(), ParentAuditId, pCompanyNumber);
                        }
                        else
                        {
                            strErrString = UpdateSmsProviders(smsHostID, smsHostName, smsServer, smsType, smsParams, smsPassword, pCompanyNumber, pOperatorId, pWorkstationId);
                            UpdateDBAuditByParentAuditId("U", "smsProviders", "smsHostID", smsHostID.ToString(), ParentAuditId, pCompanyNumber);
                        }
                    }
                    else if (row.RowState == DataRowState.Deleted)
                    {
                        // Reading a Deleted row's current version throws, so caObjectID and
                        // smsHostID come from DataRowVersion.Original. A caObjectID that is not a
                        // valid Guid throws here and ends the whole save in the outer catch.
                        Guid caObjectID = new Guid(row["caObjectID", DataRowVersion.Original].ToString());
                        // Audit fields are set for the object before it is deleted. The delete and
                        // its "D" audit entry run only when this call returned no error.
                        strErrString = SetAuditFields(pCompanyNumber, pOperatorId, pWorkstationId, "smsProviders", caObjectID);
                        if (string.IsNullOrEmpty(strErrString))
                        {
                            int id = Convert.ToInt32(row["smsHostID", DataRowVersion.Original]);
                            strErrString = DeleteSmsProviders(id, pCompanyNumber);
                            UpdateDBAuditByParentAuditId("D", "smsProviders", "smsHostID", id.ToString(), ParentAuditId, pCompanyNumber);
                        }
                    }
                    // The loop ends at the first failing row. It opens no transaction of its own,
                    // so rows handled before that point are not undone here.
                    if (!string.IsNullOrEmpty(strErrString))
                    {
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception replaces any error string an earlier row set, and the full
                // exception chain is appended.
                strErrString = "Error Saving SMS Providers" + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SaveSmsProviders() Error: {0}", ex);
            }

            return strErrString;
        }


        /// <summary>
        /// Deletes by smsHostID. Returns null on success rather than an empty string, which the
        /// caller's IsNullOrEmpty test treats the same way.
        /// </summary>
        private string DeleteSmsProviders(int pSmsHostID, int pCompanyNumber)
        {
            StringBuilder sb = null;
            DbCommand cmd = null;
            string strErrString = null;

            try
            {
                Database configDB = GetLiveConfigDb(pCompanyNumber);
                sb = new StringBuilder();
                sb.Append("delete smsProviders where smsHostID = ");
                // The placeholder is built for the name "smsHostID", which must match the
                // parameter name added below so that the value binds.
                sb.Append(DbNeutralParm("smsHostID"));
                cmd = configDB.GetSqlStringCommand(sb.ToString());
                configDB.AddInParameter(cmd, "smsHostID", DbType.Int32, pSmsHostID);
                configDB.ExecuteNonQuery(cmd);
            }
            catch (Exception error)
            {
                strErrString = "Error deleting SMS Providers" + Environment.NewLine + GetFullErrorMessage(error);
                if (Log != null) Log.ErrorFormat("DeleteSmsProviders() Error: {0}", error);
            }
            return strErrString;
        }
        #endregion // SMS / Email Message Definition Functions

        #region Message Templates Functions
        /// <summary>
        /// Follows the same RowState pattern as SaveSmsProviders, but writes no audit fields or
        /// audit entries. Deletes are keyed only by templateID.
        /// </summary>
        public string SaveMessageTemplates(DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string strErrString = string.Empty;

            try
            {
                // A null table is skipped and reported as success with an empty string.
                if (pData != null)
                {
                    foreach (DataRow row in pData.Rows)
                    {
                        if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                        {
                            int templateID = Telratix.Common.MiscUtils.CheckIntNull("templateID", row);
                            string subject = Telratix.Common.MiscUtils.CheckNull("subject", row);
                            string body = Telratix.Common.MiscUtils.CheckNull("body", row);
                            bool allowSNPP = Telratix.Common.MiscUtils.CheckBooleanNull("allowSNPP", row);
                            bool allowEmail = Telratix.Common.MiscUtils.CheckBooleanNull("allowEmail", row);
                            bool allowSMS = Telratix.Common.MiscUtils.CheckBooleanNull("allowSMS", row);
                            // The include value is read as an integer and passed to the add or
                            // update helper together with the three allow flags.
                            int include = Telratix.Common.MiscUtils.CheckIntNull("include", row);

                            // Added rows are inserted and Modified rows are updated. Each helper's
                            // return replaces strErrString before the break check below.
                            if (row.RowState == DataRowState.Added)
                                strErrString = AddMessageTemplates(templateID, subject, body, allowSNPP, allowEmail, allowSMS, include, pCompanyNumber);
                            else
                                strErrString = UpdateMessageTemplates(templateID, subject, body, allowSNPP, allowEmail, allowSMS, include, pCompanyNumber);
                        }
                        else
                        {
                            // Deleted rows must be read through the Original version, because
                            // their current values are no longer accessible.
                            if (row.RowState == DataRowState.Deleted)
                            {
                                int id = Convert.ToInt32(row["templateID", DataRowVersion.Original]);
                                strErrString = DeleteMessageTemplates(id, pCompanyNumber);
                            }
                        }
                        if (!string.IsNullOrEmpty(strErrString))
                        {
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                strErrString = "Error Saving Message Templates" + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SaveMessageTemplates() Error: {0}", ex);
            }

            return strErrString;
        }
        #endregion

        #region Custom Menus Functions
        /// <summary>
        /// Only Added and Deleted rows trigger a database call here. Rows in any other state leave
        /// strErrString as it was, so the loop moves on.
        /// </summary>
        public string SaveCustomMenus(DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string strErrString = string.Empty;

            try
            {
                foreach (DataRow row in pData.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        // A new menu entry is built from just its display name and application
                        // path, plus the operator and workstation that made it.
                        string DisplayName = Telratix.Common.MiscUtils.CheckNull("DisplayName", row);
                        string ApplicationPath = Telratix.Common.MiscUtils.CheckNull("ApplicationPath", row);
                        strErrString = AddCustomMenus(DisplayName, ApplicationPath, pCompanyNumber, pOperatorId, pWorkstationId);
                    }
                    else if (row.RowState == DataRowState.Deleted)
                    {
                        // The Original version supplies the caObjectID of a deleted row. The same
                        // Guid both stamps the audit fields and identifies the row to delete.
                        Guid caObjectID = new Guid(row["caObjectID", DataRowVersion.Original].ToString());
                        // The audit fields are stamped on CustomMenuSettings first, and the delete
                        // runs only when that stamping returned no error.
                        strErrString = SetAuditFields(pCompanyNumber, pOperatorId, pWorkstationId, "CustomMenuSettings", caObjectID);
                        if (string.IsNullOrEmpty(strErrString))
                        {
                            strErrString = DeleteCustomMenus(caObjectID, pCompanyNumber);
                        }
                    }
                    if (!string.IsNullOrEmpty(strErrString))
                    {
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                strErrString = "Error Saving Custom Menus" + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SaveCustomMenus() Error: {0}", ex);
            }

            return strErrString;
        }
        #endregion // Custom Menus

        #region Global Variables Functions
        /// <summary>
        /// Returns the value as text, or an empty string when no row is found, the value is DBNull,
        /// or an error occurs. Callers must check pErrString to tell an empty value from a failure.
        /// The SQL text is looked up by the name "GetGlobalVariables" for the configured
        /// DatabaseTechnology, and that lookup can also set pErrString.
        /// </summary>
        public string GetGlobalVariable(string variableName, ref string pErrString, int pCompanyNumber)
        {
            try
            {
                bool bHadSpParameters = false;
                string strSql = xmlRdr.GetQueryStringDBNeutral("GetGlobalVariables", ref pErrString, ref bHadSpParameters,
                                                this.Settings.DatabaseTechnology);

                Database configDB = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = configDB.GetSqlStringCommand(strSql);
                // The stored query text must use a placeholder named VariableName for this
                // parameter to bind.
                configDB.AddInParameter(cmd, "VariableName", DbType.String, variableName);
                object oResult = null;

                // The scalar is fetched through OracleExecuteScalarFix instead of calling
                // ExecuteScalar on the Database directly.
                oResult = OracleExecuteScalarFix(configDB, cmd);

                // Both DBNull and null count as "no value" and fall through to the empty-string
                // return.
                if (oResult != DBNull.Value && oResult != null)
                {
                    return oResult.ToString();
                }
            }
            catch (System.Exception ex)
            {
                pErrString = "Error Getting GetGlobalVariable" + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetGlobalVariable() Error: {0}", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes a global variable with the query stored under "SetGlobalVariable". Nothing is
        /// returned, and failures show only in pErrString.
        /// </summary>
        public void SetGlobalVariable(string variableName, string variableValue, ref string pErrString, int pCompanyNumber)
        {
            try
            {
                bool bHadSpParameters = false;
                string strSql = xmlRdr.GetQueryStringDBNeutral("SetGlobalVariable", ref pErrString, ref bHadSpParameters,
                                                this.Settings.DatabaseTechnology);
                Database configDB = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = configDB.GetSqlStringCommand(strSql);
                // The named query is bound with three separate name parameters and two separate
                // value parameters that carry the same values. Each placeholder in the stored text
                // therefore needs its own matching parameter name.
                configDB.AddInParameter(cmd, "VarName1", DbType.String, variableName);
                configDB.AddInParameter(cmd, "VarName2", DbType.String, variableName);
                configDB.AddInParameter(cmd, "VarName3", DbType.String, variableName);
                configDB.AddInParameter(cmd, "VarValue1", DbType.String, variableValue);
                configDB.AddInParameter(cmd, "VarValue2", DbType.String, variableValue);

                OracleExecuteScalarFix(configDB, cmd);
            }
            catch (System.Exception ex)
            {
                pErrString = "Error Setting SetGlobalVariable" + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SetGlobalVariable() Error: {0}", ex);
            }
        }

        #endregion // Global Variables Functions

        #region  Auto Add Lookup fields

        //if any lookup items do not exists, AutoAdd them, setting the Card parameters
        string AutoAddLookupFields(BusinessLayerDataClass pWriteData, int pCompanyNumber, string pTable, DbTransaction pTransaction)
        {
            // Runs only when pTable equals the main table name, compared case-insensitively. Each
            // AutoAddLookupHash key is a column name whose value is display text. The lookup id is
            // found or created inside pTransaction and written into the first row of the main
            // table. Exceptions are only logged, so the return holds just the error text
            // CheckAddLookup reported.
            string errstr = string.Empty;

            try
            {
                if (string.Compare(pTable, pWriteData.MainTable, true).Equals(0))
                {
                    if (pWriteData.AutoAddLookupHash.Count > 0)
                    {
                        // The keys are copied into a list first, so the loop body does not
                        // enumerate the hashtable's live key collection.
                        ArrayList alKeys = new ArrayList(pWriteData.AutoAddLookupHash.Keys);
                        if (alKeys != null)
                        {
                            foreach (string key in alKeys)
                            {
                                // The hash value is turned into text with ToString, so a null
                                // value for a key throws and ends the loop in the outer catch.
                                string pDispValue = pWriteData.AutoAddLookupHash[key].ToString();
                                // Every key writes into row 0 of the main table. Other rows are
                                // never touched.
                                DataRow dr = pWriteData.Data.Tables[pWriteData.MainTable].Rows[0];
                                // Keys with empty display text are skipped and their column is
                                // left unchanged.
                                if (dr != null && !string.IsNullOrEmpty(pDispValue))
                                {
                                    int pNewId = -1;
                                    if (CheckAddLookup(key, pDispValue, ref pNewId, pCompanyNumber, ref errstr, pTransaction))
                                    {
                                        //set the value back into the card                                
                                        try
                                        {
                                            // The id is assigned only when the original value is
                                            // DBNull or differs. For example, original 7 and new
                                            // id 7 leaves the row untouched, while original 7 and
                                            // new id 9 sets 9. Reading Original on a newly Added
                                            // row throws, and so does a value that won't convert
                                            // to Int32, so the catch assigns the id
                                            // unconditionally.
                                            if (Convert.IsDBNull(dr[key, DataRowVersion.Original]) || !(Convert.ToInt32(dr[key, DataRowVersion.Original])).Equals(pNewId))
                                            {
                                                dr[key] = pNewId;
                                            }
                                        }
                                        catch
                                        {
                                            dr[key] = pNewId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AutoAddLookupFields() Error: {0}", ex);
            }
            return errstr;
        }

        #endregion //Auto Add Lookup fields

        #region Lookup fields

        /// <summary>
        /// Maps companyid, deptid or locationid (in any letter case) to its lookup table. Any other
        /// name gives an empty string. A null name throws on ToLower, and the exception is logged
        /// before the empty string is returned.
        /// </summary>
        string LookupTable(string pColName)
        {
            string tableName = string.Empty;
            try
            {
                switch (pColName.ToLower())
                {
                    case "companyid":
                        tableName = "CompanyInfo";
                        break;

                    case "deptid":
                        tableName = "DepartmentInfo";
                        break;

                    case "locationid":
                        tableName = "LocationInfo";
                        break;
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("LookupTable() Error: {0}", ex);
            }
            return tableName;
        }

        /// <summary>
        /// Gives the column holding the display text for the same three lookup columns, for example
        /// "deptid" gives "DepartmentName". Unknown names give an empty string.
        /// </summary>
        string DescriptionColumn(string pColName)
        {
            string descColumn = string.Empty;
            try
            {
                switch (pColName.ToLower())
                {
                    case "companyid":
                        descColumn = "CompanyName";
                        break;

                    case "deptid":
                        descColumn = "DepartmentName";
                        break;

                    case "locationid":
                        descColumn = "Location";
                        break;
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("DescriptionColumn() Error: {0}", ex);
            }
            return descColumn;
        }
        /// <summary>
        /// Gives the key column of each lookup table. For companyid the returned name stays
        /// lowercase, while the others map to DepartmentID and LocationID.
        /// </summary>
        string IDColumn(string pColName)
        {
            string idcolumn = string.Empty;
            try
            {
                switch (pColName.ToLower())
                {
                    case "companyid":
                        idcolumn = "companyid";
                        break;

                    case "deptid":
                        idcolumn = "DepartmentID";
                        break;

                    case "locationid":
                        idcolumn = "LocationID";
                        break;
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("IDColumn() Error: {0}", ex);
            }
            return idcolumn;
        }

        /// <summary>
        /// Wraps CheckAddLookup in its own connection and transaction. It commits only when the
        /// check succeeded with an empty error string, and otherwise rolls back. Returns an empty
        /// string on success; pNewId holds the existing or newly created id.
        /// </summary>
        public string DoCheckAddLookup(string pColName, string pDisplayName, ref int pNewId, int pCompanyNumber)
        {
            string strErrString = string.Empty;
            using (DbConnection con = GetLiveConfigDb(pCompanyNumber).CreateConnection())
            {
                DbTransaction pTransaction = null;

                try
                {
                    con.Open();
                    pTransaction = con.BeginTransaction();
                    // The transaction is passed down so that any insert made by AddNewLookup runs
                    // inside it and is undone by the rollback below.
                    if (CheckAddLookup(pColName, pDisplayName, ref pNewId, pCompanyNumber, ref strErrString, pTransaction))
                    {
                        if (!string.IsNullOrEmpty(strErrString))
                        {
                            try { pTransaction.Rollback(); }
                            catch (Exception) { }
                        }
                        else pTransaction.Commit();
                    }
                    else
                    {
                        // A false result can come without error text, for example when
                        // CheckAddLookup caught and only logged an exception, so a generic message
                        // is supplied.
                        if (string.IsNullOrEmpty(strErrString))
                        {
                            strErrString = "Error Adding Lookup Data";
                        }
                        // Rollback failures are swallowed so the error explaining why the lookup
                        // failed is the one returned.
                        try { pTransaction.Rollback(); }
                        catch (Exception) { }
                    }
                }
                catch (System.Exception ex)
                {
                    strErrString = "Error Adding Lookup Data" + Environment.NewLine + GetFullErrorMessage(ex);
                    if (Log != null) Log.ErrorFormat("DoCheckAddLookup() Error: {0}", ex);
                    // pTransaction is still null if opening the connection or starting the
                    // transaction threw, so the rollback is guarded.
                    try { if(pTransaction!=null) pTransaction.Rollback(); }
                    catch (Exception) { }
                }
                con.Close();
            }
            return strErrString;
        }

        /// <summary>
        /// Builds "select &lt;id&gt; from &lt;table&gt; where &lt;desc&gt; = &lt;param&gt;" from
        /// the three mapping methods and treats a GetScalarInt result of -1 as "not found". For
        /// example, LocationID with display "Lobby" selects LocationID from LocationInfo where
        /// Location matches "Lobby", and inserts a row if -1 comes back. Returns true for an
        /// existing id or a successful insert, and false on any error.
        /// </summary>
        public bool CheckAddLookup(string pColName, string pDisplayName, ref int pNewId, int pCompanyNumber, ref string pErrString, DbTransaction pTransaction)
        {
            bool retVal = false;
            try
            {
                string TableName = LookupTable(pColName);
                string DescCol = DescriptionColumn(pColName);
                string IDColumn = this.IDColumn(pColName);

                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("select");
                sbSql.AppendLine(IDColumn);
                sbSql.AppendLine("from");
                sbSql.AppendLine(TableName);
                sbSql.AppendLine("where");
                sbSql.Append(DescCol);
                sbSql.Append("=");
                sbSql.Append(DbNeutralParm(DescCol));

                // The parameter is named after the description column so that it matches the
                // DbNeutralParm(DescCol) placeholder appended above.
                QueryParamList pList = new QueryParamList();
                pList.AddParam(DescCol, DbType.String, pDisplayName);

                // Any error text from the select skips the insert and leaves retVal false.
                pNewId = GetScalarInt(GetLiveConfigDb(pCompanyNumber), sbSql.ToString(), pList, ref pErrString);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (pNewId.Equals(-1))
                    {
                        pNewId = AddNewLookup(TableName, DescCol, IDColumn, pDisplayName, pCompanyNumber, pTransaction, ref pErrString);
                        // An insert counts as successful only with a non-negative id and no error
                        // text from AddNewLookup.
                        retVal = pNewId > -1 && string.IsNullOrEmpty(pErrString);
                    }
                    else
                    {
                        retVal = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("CheckAddLookup() Error: {0}", ex);
            }
            return retVal;
        }
        /// <summary>
        /// Inserts a lookup row inside pTransaction with the id, the display text and LastUpdated
        /// set to the current UTC time. The id comes from GetNextPrimary before the try, so an
        /// exception there propagates to the caller. The id is returned even if the insert failed;
        /// the failure is signalled only through pErrString.
        /// </summary>
        private int AddNewLookup(string pTableName, string pDescCol, string pColName, string pDisplayName, int pCompanyNumber, DbTransaction pTransaction, ref string pErrString)
        {
            int pPrimaryID = GetNextPrimary(pTableName, pColName, pCompanyNumber);
            try
            {
                Database configDb = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("insert into");
                sb.AppendLine(pTableName);
                sb.AppendLine("(");
                sb.Append(pColName);
                sb.Append(",");
                sb.Append(pDescCol);
                sb.AppendLine(",LastUpdated)values(");
                sb.AppendLine(DbNeutralParm(pColName));
                sb.Append(",");
                sb.Append(DbNeutralParm(pDescCol));
                sb.Append(",");
                sb.Append(DbNeutralParm("LastUpdated"));
                sb.AppendLine(")");
                DbCommand cmd = configDb.GetSqlStringCommand(sb.ToString());

                // Here pColName is the key column name from IDColumn. It serves as both the column
                // and the parameter name, matching the placeholder built above.
                configDb.AddInParameter(cmd, pColName, DbType.Int32, pPrimaryID);
                configDb.AddInParameter(cmd, pDescCol, DbType.String, pDisplayName);
                configDb.AddInParameter(cmd, "LastUpdated", DbType.DateTime, DateTime.UtcNow);
                configDb.ExecuteNonQuery(cmd, pTransaction);
            }
            catch (System.Exception ex)
            {
                pErrString = "Error Adding to Lookup Table " + pTableName + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("AddNewLookup() Error: {0}", ex);
            }
            return pPrimaryID;
        }

        #endregion //Lookup fields

        #region Error Handling
        /// <summary>
        /// Joins the message of the exception and each InnerException in turn, one per line. Only
        /// the outermost call adds a header with the type name, source, help link and stack trace,
        /// followed by "Details:". For example, an outer exception "x" wrapping an inner "y" gives
        /// that header, then "x", a newline and "y". A null exception gives an empty string.
        /// </summary>
        static string GetFullErrorMessage(Exception ex, bool bIsOuterException)
        {
            if (ex == null) return string.Empty;

            string errStr = string.Empty;
            try
            {
                if (bIsOuterException)
                {
                    errStr += string.Format("Exception Name: {0}{1}Source: {2}{1}Help: {3}{1}Stack Trace: {4}{1}Details:{1}", ex.GetType().FullName,
                                    Environment.NewLine, ex.Source, ex.HelpLink, ex.StackTrace);
                }

                errStr += ex.Message;

                if (ex.InnerException != null)
                    errStr += string.Format("{0}{1}", Environment.NewLine, GetFullErrorMessage(ex.InnerException, false));
            }
            catch (System.Exception ex1)
            {
                if (Log != null) Log.ErrorFormat("GetFullErrorMessage() Error: {0}", ex1);
            }
            return errStr;
        }
        /// <summary>
        /// Treats the given exception as the outermost, so the result starts with the header.
        /// </summary>
        static string GetFullErrorMessage(Exception ex)
        {
            return GetFullErrorMessage(ex, true);
        }
        #endregion //Error Handling

        #region COM Server and Caching
        /// <summary>
        /// Runs two statements in one command and loads both result sets into the returned DataSet,
        /// the first under the table name Coms. The first set lists every MCOM row with
        /// ClientAppType 1, plus distinct MCOM hosts linked to a com row of Type 10, reported with
        /// that type. The second lists panels. An error returns the DataSet in whatever state
        /// loading reached.
        /// </summary>
        public DataSet ComServerList(int pCompanyNumber)
        {
            DataSet com = new DataSet();
            try
            {
                Database configDB = GetLiveConfigDb(pCompanyNumber);
                string sql = @"(select UNCName, ZENMEZONo, 1 as ClientAppType from MCOM) union (select distinct mc.UNCName, mc.ZENMEZONo, c.Type as ClientAppType from com as c, mcom as mc where c.Type = 10 and c.ZENMEZONo = mc.ZENMEZONo); ";
                sql += @"SELECT ZENMEZONo, PnlNo, PanelType FROM  Panel ";
                DbCommand cmd = configDB.GetSqlStringCommand(sql);

                configDB.LoadDataSet(cmd, com, "Coms");
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("ComServerList() Error: {0}", ex);
            }
            return com;
        }

        /// <summary>
        /// Queues one call for a host. A single command deletes any existing row that has the same
        /// host, ZENMEZONo, PnlNo, operation, delete flag and five keys, then inserts a fresh row
        /// stamped with the current UTC time, so repeating a call replaces the earlier entry
        /// instead of adding a duplicate. Returns null on success.
        /// </summary>
        public string QueueHostCall(string pHost, int pZENMEZONo, int pPnlNo, int pOperation, int pKey1,
                                    int pKey2, int pKey3, long pKey4, int pKey5, bool pIsDelete, bool pSendToAllPanels, CommunicationMetadata communicationMetadata, int pCompanyNumber)
        {
            string strErrString = null;
            try
            {
                Database configDB = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("DELETE from CommunCache where UNCName = @UNCName AND ZENMEZONo = @ZENMEZONo AND PnlNo = @PnlNo AND Operation = @Operation AND IsDelete = @IsDelete AND Key1 = @Key1 AND Key2 = @Key2 AND Key3 = @Key3 AND Key4 = @Key4 AND Key5 = @Key5 ");
                sb.AppendLine(" INSERT INTO CommunCache ( UNCName,ZENMEZONo,PnlNo,Operation,IsDelete,Key1,Key2,Key3,Key4,Key5,TimeStamp,SendToAllPanels, MetadataType, Metadata) VALUES (");
                sb.Append(DbNeutralParm("UNCName"));
                sb.Append("," + DbNeutralParm("ZENMEZONo"));
                sb.Append("," + DbNeutralParm("PnlNo"));
                sb.Append("," + DbNeutralParm("Operation"));
                sb.Append("," + DbNeutralParm("IsDelete"));
                sb.Append("," + DbNeutralParm("Key1"));
                sb.Append("," + DbNeutralParm("Key2"));
                sb.Append("," + DbNeutralParm("Key3"));
                sb.Append("," + DbNeutralParm("Key4"));
                sb.Append("," + DbNeutralParm("Key5"));
                sb.Append("," + DbNeutralParm("TimeStamp"));
                sb.Append("," + DbNeutralParm("SendToAllPanels"));
                sb.Append("," + DbNeutralParm("MetadataType"));
                sb.Append("," + DbNeutralParm("Metadata"));
                sb.Append(")");

                DbCommand cmd = configDB.GetSqlStringCommand(sb.ToString());
                configDB.AddInParameter(cmd, "UNCName", DbType.String, pHost);
                configDB.AddInParameter(cmd, "ZENMEZONo", DbType.Int32, pZENMEZONo);
                configDB.AddInParameter(cmd, "PnlNo", DbType.Int32, pPnlNo);
                configDB.AddInParameter(cmd, "Operation", DbType.Int32, pOperation);
                configDB.AddInParameter(cmd, "IsDelete", DbType.Boolean, pIsDelete);
                configDB.AddInParameter(cmd, "Key1", DbType.Int32, pKey1);
                configDB.AddInParameter(cmd, "Key2", DbType.Int32, pKey2);
                configDB.AddInParameter(cmd, "Key3", DbType.Int32, pKey3);
                configDB.AddInParameter(cmd, "Key4", DbType.Int64, pKey4);
                configDB.AddInParameter(cmd, "Key5", DbType.Int32, pKey5);
                configDB.AddInParameter(cmd, "TimeStamp", DbType.DateTime, DateTime.UtcNow);
                configDB.AddInParameter(cmd, "SendToAllPanels", DbType.Boolean, pSendToAllPanels);
                //we need to have some default value in database.
                string metadataType = string.Empty;
                string metadata = string.Empty;
                if (communicationMetadata != null)
                {
                    metadataType = communicationMetadata.GetType().ToString();
                    metadata = MetadataSerializer.Serialize(communicationMetadata);
                }

                configDB.AddInParameter(cmd, "MetadataType", DbType.String, metadataType);
                // The serialized metadata is passed with DbType.Xml, matching the Metadata column
                // it fills.
                configDB.AddInParameter(cmd, "Metadata", DbType.Xml, metadata);


                using (DbConnection con = configDB.CreateConnection())
                {
                    con.Open();
                    // The delete and insert run in one Serializable transaction on their own
                    // connection, so both statements commit together or not at all.
                    DbTransaction tran = con.BeginTransaction(IsolationLevel.Serializable);
                    try
                    {
                        configDB.ExecuteNonQuery(cmd, tran);
                        tran.Commit();
                    }
                    catch (System.Exception exc1)
                    {
                        strErrString = "Error Caching Host Call ExecuteNonQuery " + Environment.NewLine + GetFullErrorMessage(exc1);
                        if (Log != null) Log.ErrorFormat("QueueHostCall() ExecuteNonQuery Error: {0}", exc1);
                        try
                        {
                            tran.Rollback();
                        }
                        catch (System.Exception exc2)
                        {
                            // If the rollback also fails, its message replaces the execution
                            // error.
                            strErrString = "Rollback Error Caching Host Call " + Environment.NewLine + GetFullErrorMessage(exc2);
                            if (Log != null) Log.ErrorFormat("QueueHostCall() Rollback Error: {0}", exc2);
                        }
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                strErrString = "Error Caching Host Call " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("QueueHostCall() Error: {0}", ex);
            }
            return strErrString;
        }


        /// <summary>
        /// Returns the queued rows for one host, oldest first by TimeStamp, from company 0's
        /// database. The store client type gets rows with ZENMEZONo above 5000 and every other type
        /// gets rows below 5000, so a ZENMEZONo of exactly 5000 matches neither. For example, 13000
        /// goes to the store client and 4999 to the others.
        /// </summary>
        public DataSet CommunCache(string pUNCName, ClientAppType clientType)
        {
            DataSet cache = new DataSet();
            try
            {
                Database configDB = GetLiveConfigDb(0);
                StringBuilder sb = new StringBuilder();
                // The NOLOCK hint lets this read go ahead without waiting for the Serializable
                // transactions that QueueHostCall opens.
                sb.Append("select ZENMEZONo,PnlNo,Operation,IsDelete,Key1,Key2,Key3,Key4,Key5,TimeStamp,SendToAllPanels from CommunCache WITH (NOLOCK) where UNCName =");
                sb.AppendLine(DbNeutralParm("UNCName"));

                // Match the cached communications to the client application type (MCOM = 5000 series, Telratix Stores = 13000).
                string alarmPanelSeriesCompare = ((int)clientType == (int)ClientAppType.TELRATIX_STORE) ? " > " : " < ";
                sb.Append(" and ZENMEZONo " + alarmPanelSeriesCompare + 5000.ToString());

                sb.Append("order by TimeStamp");
                DbCommand cmd = configDB.GetSqlStringCommand(sb.ToString());

                configDB.AddInParameter(cmd, "UNCName", DbType.String, pUNCName);
                configDB.LoadDataSet(cmd, cache, "CommunCache");
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("CommunCache() Error: {0}", ex);
            }
            return cache;
        }

        /// <summary>
        /// Deletes the same host and ZENMEZONo range that CommunCache reads, using the same
        /// comparison. Rows queued between a read and this delete are removed too. Returns null on
        /// success.
        /// </summary>
        public string DeleteCommunCache(string pUNCName, ClientAppType clientType)
        {
            string strErrString = null;
            Database configDB = GetLiveConfigDb(0);
            DbConnection con = configDB.CreateConnection();
            // The connection is opened before the try, so a failure to open it throws to the
            // caller instead of becoming an error string.
            con.Open();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("delete CommunCache where UNCName =");
                sb.Append(DbNeutralParm("UNCName"));

                // Match the cached communications to the client application type (MCOM = 5000 series, Telratix Stores = 13000).
                string alarmPanelSeriesCompare = ((int)clientType == (int)ClientAppType.TELRATIX_STORE) ? " > " : " < ";
                sb.Append(" and ZENMEZONo " + alarmPanelSeriesCompare + 5000.ToString());

                DbCommand cmd = configDB.GetSqlStringCommand(sb.ToString());

                configDB.AddInParameter(cmd, "UNCName", DbType.String, pUNCName);
                configDB.ExecuteNonQuery(cmd);
            }
            catch (System.Exception ex)
            {
                strErrString = "Error Clearing Cache " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeleteCommunCache() Error: {0}", ex);
            }
            finally
            {
                con.Close();
            }
            return strErrString;
        }
        #endregion //COM Server and Caching

        #region DVR Methods

        /// <summary>
        /// Get the UTC time and Offset for CA server
        /// </summary>
        /// <param name="pDVRId"></param>
        /// <param name="pTime">Local DateTime on the DVR</param>
        /// <param name="pUTCTime"></param>
        /// <param name="pUTCOffset"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public string GetDVRServerUTCTime(Guid pDVRId, DateTime pTime, ref DateTime pUTCTime, ref int pUTCOffset, int pCompanyNumber)
        {
            // Passes the DVR's local event time and its id, as a string, to
            // ca_sp_DVRGetServerUTCTime. The first row's first column fills pUTCTime and its
            // second column fills pUTCOffset. Both ref values keep their incoming contents when no
            // row comes back. Returns an empty string or the full error text.
            string errString = string.Empty;

            try
            {
                Database configDB = GetLiveConfigDb(pCompanyNumber);
                DataSet ds = new DataSet();
                // Each placeholder is built with the same name as the parameter bound below:
                // EventTime first, then DVRId.
                string sql = string.Format("exec ca_sp_DVRGetServerUTCTime " + DbNeutralParm("EventTime") + " ," + DbNeutralParm("DVRId"));
                DbCommand cmd = configDB.GetSqlStringCommand(sql);

                configDB.AddInParameter(cmd, "DVRId", DbType.String, pDVRId.ToString());
                configDB.AddInParameter(cmd, "EventTime", DbType.DateTime, pTime);
                configDB.LoadDataSet(cmd, ds, "DVRTime");

                if (MiscUtils.GotData(ds))
                {
                    pUTCTime = Convert.ToDateTime(ds.Tables[0].Rows[0][0]);
                    pUTCOffset = Convert.ToInt32(ds.Tables[0].Rows[0][1]);
                }
            }
            catch (System.Exception ex)
            {
                errString = GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetDVRServerUTCTime() Error: {0}", ex);
            }
            return errString;
        }
        #endregion // DVR Methods

        #region Badge Designer methods

        /// <summary>
        /// Function to check whether a badge template exists.
        /// </summary>
        /// <returns>true if exists, false otherwise.</returns>
        public bool GetBadgeTemplateName(string pFormat_Name, int pCompanyNumber, ref string pErrString)
        {
            // Returns true when the query stored under "GetBadgeTemplateName" returns data for the
            // format name. A query failure is caught locally and written to pErrString, and the
            // check below still runs on the null result.
            bool badgeExists = false;

            try
            {
                DataSet dsResult = null;
                Database configDB;
                bool bHadSpParameters = false;
                string strSql = "";
                strSql = xmlRdr.GetQueryStringDBNeutral("GetBadgeTemplateName", ref pErrString, ref bHadSpParameters,
                                                this.Settings.DatabaseTechnology);
                configDB = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = configDB.GetSqlStringCommand(strSql);
                configDB.AddInParameter(cmd, "Format_Name", DbType.String, pFormat_Name);
                try
                {
                    // The inner catch keeps a query failure from reaching the outer handler, so it
                    // is recorded in pErrString and not only logged.
                    dsResult = configDB.ExecuteDataSet(cmd);
                }
                catch (System.Exception ex)
                {
                    pErrString = "Error Updating Badge Enable " + Environment.NewLine + GetFullErrorMessage(ex);
                }
                if (MiscUtils.GotData(dsResult))
                    badgeExists = true;
                else
                    badgeExists = false;
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetBadgeTemplateName() Error: {0}", ex);
            }

            return badgeExists;
        }

        #endregion // Badge Designer methods

        #region Messages Events Methods

        #region Recurring Event messages methods methods

        /// <summary>
        /// Reads the hour from the first row of ca_sp_MidnightHour. Returns 0 both when there is no
        /// data and on error, so a real hour of 0 can't be told apart from a failure.
        /// </summary>
        public int GetMidnightHour(int pCompanyNumber)
        {
            int midnighthour = 0;

            try
            {
                Database configDB = GetLiveConfigDb(pCompanyNumber);
                DataSet ds = new DataSet();
                string sql = string.Format("exec ca_sp_MidnightHour");
                DbCommand cmd = configDB.GetSqlStringCommand(sql);

                configDB.LoadDataSet(cmd, ds, "ExecTime");

                if (MiscUtils.GotData(ds))
                {
                    // ADO.NET names an unnamed result column "Column1", so the value is looked up
                    // under that name.
                    midnighthour = Convert.ToInt32(ds.Tables[0].Rows[0]["Column1"]);
                }
            }
            catch (System.Exception ex)
            {
                midnighthour = 0;
                if (Log != null) Log.ErrorFormat("GetMidnightHour() Error: {0}", ex);
            }
            return midnighthour;
        }
        #endregion Recurring Event messages methods methods

        #endregion // Messages Events Methods

        #region Dynamic Reporting
        /// <summary>
        /// Loads the lookup entries for the report into the shared reportDataColl and copies into
        /// _SQL every key that is "qReport" plus exactly one trailing character. For example,
        /// "qReport1" is copied because its first seven characters are "qReport", while "qReport12"
        /// is not. An empty key makes Substring throw, which is logged and ends the scan.
        /// </summary>
        private void makeQuery(string reportName)
        {
            try
            {
                reportDataColl = new SortedDictionary<string, string>();
                _SQL = new Dictionary<string, string>();
                reportDataColl = xmlRdr.GetReportLookups(reportName);

                foreach (string keyName in reportDataColl.Keys)
                {
                    // Dropping the last character and comparing the rest to "qReport" is what
                    // selects the one-suffix keys.
                    if (keyName.Substring(0, keyName.Length - 1).Equals("qReport"))
                    {
                        if (!_SQL.ContainsKey(keyName))
                            _SQL.Add(keyName, reportDataColl[keyName]);
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("makeQuery() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Runs every report lookup entry that is not a one-suffix qReport key and adds each
        /// result's first table to the returned DataSet under the entry's key. Tables arrive in the
        /// sorted key order. The shared mOperatorId is set before AddOperatorIDToParam fills the
        /// parameter list that every query uses. Errors are logged and the partly filled DataSet is
        /// returned.
        /// </summary>
        public DataSet SqlReportQuery(string reportName, Guid OperatorId, string EventDBName, int pCompanyNumber, ref string pErrString)
        {
            DataSet ds = new DataSet();
            try
            {
                mOperatorId = OperatorId;

                QueryParamList pList = new QueryParamList();
                AddOperatorIDToParam(ref pList);

                makeQuery(reportName);

                // Iterates over a copy, so the loop does not enumerate the shared reportDataColl
                // field directly.
                SortedDictionary<string, string> dictionary = new SortedDictionary<string, string>(reportDataColl);
                foreach (string keyName in dictionary.Keys)
                {
                    if (!keyName.Substring(0, keyName.Length - 1).Equals("qReport"))
                    {
                        string query = dictionary[keyName];

                        // The EVENT_DB_NAME marker is replaced textually with the event database
                        // name before the query runs.
                        if (query.IndexOf("EVENT_DB_NAME") >= 0)
                        {
                            query = query.Replace("EVENT_DB_NAME", EventDBName);
                        }

                        // The same parameter list and error string are passed to every query, so a
                        // later query can overwrite an error set by an earlier one.
                        DataSet _tmpDs = SqlQuery(query, pList, pCompanyNumber, ref pErrString);

                        if (_tmpDs.Tables.Count > 0)
                        {
                            // ToTable makes a new, detached copy named after the key. A DataTable
                            // can belong to only one DataSet, and the key name keeps each table's
                            // name unique within the result.
                            ds.Tables.Add(_tmpDs.Tables[0].DefaultView.ToTable(keyName));
                            ds.RemotingFormat = SerializationFormat.Binary;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("SqlReportQuery() Error: {0}", ex);
            }
            return ds;
        }
        #endregion Dynamic Reporting
    }
}
