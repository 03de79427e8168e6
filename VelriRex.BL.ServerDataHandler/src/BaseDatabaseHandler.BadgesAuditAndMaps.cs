/*
 * Runs badge, access-group, batch-modify, audit, dataset-update and map-configuration operations
 * against the per-company database returned by GetLiveConfigDb. Most methods build SQL inline with
 * DbNeutralParm placeholders, or look up a named query through xmlRdr or QueryStringProvider for
 * Settings.DatabaseTechnology, then bind typed parameters through the Enterprise Library Database
 * and execute. Failures are mostly caught and logged through Log when it is set, then reported
 * through a returned string or a ref error string; UpdateDataSet instead rethrows, and a few
 * methods only log. BatchModify hands its work to a BatchModifyHandler on a separate thread and
 * joins that thread at once, so it still blocks its caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

using VelriRex.KnownObjects;
using VelriRex.Logging;
using CardAccess.Settings;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// This is a base databse handler has settings etc.
    /// </summary>
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        /// <summary>
        /// Gets number of badge in access group.
        /// </summary>
        /// <param name="pAGrpNo">
        /// access group number.
        /// </param>
        /// <returns>
        /// number of badge in access group.
        /// </returns>
        public int GetBadgeCount( int pAGrpNo , int pCompanyNumber)
        {
            // Stays 0 when the query fails or returns DBNull, so the caller cannot tell an error
            // from an empty group.
            int list = 0;
            try
            {


                var db = this.GetLiveConfigDb(pCompanyNumber);

                var sb = new StringBuilder();

                // Counts join rows, so a badge is counted once for each matching badgeaccess row
                // it has in the group; only enabled badges count.
                sb.Append(" select count(*) from badge b ");
                sb.Append(" inner join badgeaccess a on b.badge= a.badge and b.facility = a.facility ");
                // The placeholder name here and the parameter added below must both be aGrpNo, or
                // the value is not bound.
                sb.Append(" where b.enabled = 1 and a.aGroupNo = " + DbNeutralParm( "aGrpNo" ));

                System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sb.ToString());
                db.AddInParameter(cmd, "aGrpNo", System.Data.DbType.Int32, pAGrpNo);

                object zObj = OracleExecuteScalarFix(db, cmd);
                // DBNull is skipped explicitly; a plain null result would still give 0 through
                // Convert.ToInt32.
                if ( !ReferenceEquals(zObj, DBNull.Value) )
                {
                    list = Convert.ToInt32(zObj);
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed and the method returns the initial 0.
                if (Log != null) Log.ErrorFormat("GetBadgeCount() Error: {0}", ex);
            }

            return list;
        }

        /// <summary>
        /// Returns dataset with badge FK
        /// </summary>
        /// <param name="queryParams">parameters should be Bandge (to be passed as string) and FacilityCode (to be passed as byte)</param>
        private DataSet GetBadgeAccess(QueryParamList queryParams, int pCompanyNumber, ref string pErrString)
        {
            // Obtained outside the try, so a failure to get the database reaches the caller
            // instead of pErrString.
            Database db = this.GetLiveConfigDb(pCompanyNumber);
            // Stays null if the failure happens before the DataSet is created; a failure inside
            // LoadDataSet returns an empty DataSet instead.
            DataSet ds = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" select caObjectId from badgeAccess b ");
                // Each QueryParamObj is bound by its ParamName, so the list must supply parameters
                // named Badge and facility to match these placeholders.
                sb.Append(" where b.badge = " + DbNeutralParm("Badge"));
                sb.Append("   and b.facility = " + DbNeutralParm("facility"));

                if (!String.IsNullOrEmpty(sb.ToString()))
                {
                    ds = new DataSet();
                    DbCommand cmd = db.GetSqlStringCommand(sb.ToString());
                    if (queryParams != null)
                    {
                        foreach (QueryParamObj qP in queryParams)
                        {
                            db.AddInParameter(cmd, qP.ParamName, qP.DBType, qP.ParamValue);
                        }
                    }
                    // Fills a table named BadgeAccess holding only the caObjectId column of the
                    // matching rows.
                    db.LoadDataSet(cmd, ds, "BadgeAccess");
                }
            }
            catch (Exception ex)
            {
                // The caller gets the full message text in pErrString; ds may be null or an empty
                // DataSet at this point.
                pErrString = GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetBadgeAccess() Error: {0}", ex);
            }

            return ds;
        }


        #region  Get User fields
        /// <summary>
        /// Returns dataset with the user fields object ids of a badge
        /// </summary>
        /// <param name="queryParams">parameters should be Bandge (to be passed as string), FacilityCode (to be passed as byte) and Personid</param>
        private DataSet GetBadgeUserFields(QueryParamList queryParams, int pCompanyNumber, ref string pErrString)
        {
            // As in GetBadgeAccess, this call sits outside the try, so a failure here propagates.
            Database db = this.GetLiveConfigDb(pCompanyNumber);
            DataSet ds = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" select caObjectId from UserFields u ");
                sb.Append(" where u.badge = " + DbNeutralParm("Badge"));
                sb.Append("   and u.facility = " + DbNeutralParm("facility"));
                // The match needs all three of badge, facility and Personid, so queryParams must
                // supply Badge, facility and Personid.
                sb.Append("   and u.Personid = " + DbNeutralParm("Personid"));

                if (!String.IsNullOrEmpty(sb.ToString()))
                {
                    ds = new DataSet();
                    DbCommand cmd = db.GetSqlStringCommand(sb.ToString());
                    if (queryParams != null)
                    {
                        foreach (QueryParamObj qP in queryParams)
                        {
                            db.AddInParameter(cmd, qP.ParamName, qP.DBType, qP.ParamValue);
                        }
                    }
                    // Result table is named UserFields and holds the caObjectId values.
                    db.LoadDataSet(cmd, ds, "UserFields");
                }
            }
            catch (Exception ex)
            {
                pErrString = GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetBadgeUserFields() Error: {0}", ex);
            }

            return ds;
        }
        #endregion 

        /// <summary>
        /// Removes dedicated access group.
        /// </summary>
        /// <param name="pGroupNo">
        /// The p group no.
        /// </param>
        /// <returns>
        /// error string if error happened.
        /// </returns>
        public string RemoveDedicatedAccessGroup(int pGroupNo, int pCompanyNumber)
        {
            // Elevator rows are deleted first, in their own command with no shared transaction.
            // Their error text becomes the initial result. The maccgrp delete still runs after
            // that failure, and its own error replaces the text if it also fails.
            string Error = this.RemoveAccessGroupFromElevatorAG(pGroupNo, pCompanyNumber);

            try
            {
                Database db = this.GetLiveConfigDb(pCompanyNumber);
                StringBuilder sql = new StringBuilder();
                DbCommand dbCommand = null;
                
                // AppendLine puts the placeholder on the next line, which SQL treats as ordinary
                // whitespace.
                sql.AppendLine("delete maccgrp where AgrpNo=");
                sql.AppendLine(DbNeutralParm("AgrpNo"));
                dbCommand  = db.GetSqlStringCommand(sql.ToString());
                if (db is SqlDatabase)
                    db.AddInParameter(dbCommand , "AgrpNo", System.Data.DbType.Int32, pGroupNo);
                else
                    db.AddInParameter(dbCommand, "AgrpNo", System.Data.DbType.Int32, pGroupNo);
                db.ExecuteNonQuery(dbCommand );
            }
            catch (Exception exc)
            {
                string txtType = "Deleting";
                Error = "Error " + txtType + "  Dedicated Access " + Environment.NewLine + GetFullErrorMessage(exc);
                if (Log != null) Log.ErrorFormat("RemoveDedicatedAccessGroup() Error: {0}", exc);
            }

            // Null only when both deletes succeeded.
            return Error;
        }

        /// <summary>
        /// Deletes every ElevAg row whose AccGroup equals pGroupNo. Returns null on success or an
        /// error text on failure; RemoveDedicatedAccessGroup calls it first.
        /// </summary>
        public string RemoveAccessGroupFromElevatorAG(int pGroupNo, int pCompanyNumber)
        {
            string Error = null;
            try
            {
                Database db = this.GetLiveConfigDb(pCompanyNumber);
                StringBuilder sql = new StringBuilder();
                DbCommand dbCommand = null;
                
                sql.AppendLine("delete From ElevAg where AccGroup=");
                sql.AppendLine(DbNeutralParm("AccGroup"));
                dbCommand  = db.GetSqlStringCommand(sql.ToString());
                if (db is SqlDatabase)
                    db.AddInParameter(dbCommand , "AccGroup", System.Data.DbType.Int32, pGroupNo);
                else
                    db.AddInParameter(dbCommand, "AccGroup", System.Data.DbType.Int32, pGroupNo);

                db.ExecuteNonQuery(dbCommand );
            }
            catch (Exception exc)
            {
                Error = "Error Deleting AG from ElevAg " + Environment.NewLine + GetFullErrorMessage(exc);
                if (Log != null) Log.ErrorFormat("RemoveAccessGroupFromElevatorAG() Error: {0}", exc);
            }

            return Error;
        }

        /// <summary>
        /// Inserts a new maccgrp row when pIsNew is set, otherwise renames the existing one and
        /// refreshes its audit columns. Returns null on success or an error text on failure; newId
        /// is written only on the insert path.
        /// </summary>
        public string SetDedicatedAccessGroupName(bool pIsNew, string pGroupName, int pGroupNo, int pCompanyNumber, string pWorkstationId, Guid pOperatorId, ref Guid newId)
        {
            string Error = null;
            try
            {
                Database db = this.GetLiveConfigDb(pCompanyNumber);
                StringBuilder sql = new StringBuilder();
                //note added  LastUpdated and utcoffset
                DbCommand dbCommand = null;
                if (pIsNew)
                {
                    // PointAccess is fixed to 1 on insert, and LastUpdated is taken from the
                    // server's GetUTCDate() instead of a bound parameter.
                    sql.AppendLine("insert into  maccgrp( AgrpNo, Description, PointAccess, LastUpdated, caObjectID, LastOperator, LastWorkStation, UTCOffset ) values( ");
                    sql.AppendLine(DbNeutralParm("AgrpNo"));
                    sql.AppendLine(",");
                    sql.AppendLine(DbNeutralParm("Description"));
                    sql.AppendLine(",1,GetUTCDate(),");
                    sql.AppendLine(DbNeutralParm("caObjectId"));
                    sql.AppendLine(",");
                    sql.AppendLine(DbNeutralParm("LastOperator"));
                    sql.AppendLine(",");
                    sql.AppendLine(DbNeutralParm("LastWorkStation"));
                    sql.AppendLine(",");
                    sql.AppendLine(DbNeutralParm("UTCOffset"));
                    sql.AppendLine(")");

                    dbCommand = db.GetSqlStringCommand(sql.ToString());
                    // Assigned before execution, so if the insert fails the ref still holds a
                    // newly generated Guid that no row carries.
                    newId = Guid.NewGuid();
                    // SqlDatabase receives the operator and object ids as Guid parameters; other
                    // providers receive them as strings from Guid.ToString(), the 36-character
                    // dashed form.
                    if (db is SqlDatabase)
                    {
                        db.AddInParameter(dbCommand, "AgrpNo", System.Data.DbType.Int32, pGroupNo);
                        db.AddInParameter(dbCommand, "Description", System.Data.DbType.String, pGroupName);
                        db.AddInParameter(dbCommand, "LastOperator", System.Data.DbType.Guid, pOperatorId);
                        db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkstationId);
                        db.AddInParameter(dbCommand, "caObjectId", System.Data.DbType.Guid, newId);
                        db.AddInParameter(dbCommand, "UTCOffset", System.Data.DbType.Int32, Telratix.Common.MiscUtils.GetUTCOffset);
                    }
                    else
                    {
                        db.AddInParameter(dbCommand, "AgrpNo", System.Data.DbType.Int32, pGroupNo);
                        db.AddInParameter(dbCommand, "Description", System.Data.DbType.String, pGroupName);
                        db.AddInParameter(dbCommand, "LastOperator", System.Data.DbType.String, pOperatorId.ToString());
                        db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkstationId);
                        db.AddInParameter(dbCommand, "caObjectId", System.Data.DbType.String, newId.ToString());
                        db.AddInParameter(dbCommand, "UTCOffset", System.Data.DbType.Int32, Telratix.Common.MiscUtils.GetUTCOffset);
                    }
                }
                else
                {
                    // The update path leaves caObjectId and PointAccess untouched and changes only
                    // the description and the audit columns.
                    sql.Append("update maccgrp set Description = ");
                    sql.AppendLine(DbNeutralParm("Description"));
                    sql.AppendLine(",LastUpdated = GETUTCDATE()");
                    sql.AppendLine(",LastOperator =");
                    sql.AppendLine(DbNeutralParm("LastOperator"));
                    sql.AppendLine(",LastWorkStation=");
                    sql.AppendLine(DbNeutralParm("LastWorkStation"));
                    sql.AppendLine(",UTCOffset=");
                    sql.AppendLine(DbNeutralParm("UTCOffset"));
                    // The affected row count is not checked, so an unknown AGrpNo updates nothing
                    // and still returns null.
                    sql.Append(" where AGrpNo = ");
                    sql.AppendLine(DbNeutralParm("AgrpNo"));
                    dbCommand = db.GetSqlStringCommand(sql.ToString());
                    if (db is SqlDatabase)
                    {
                        db.AddInParameter(dbCommand, "AgrpNo", System.Data.DbType.Int32, pGroupNo);
                        db.AddInParameter(dbCommand, "Description", System.Data.DbType.String, pGroupName);
                        db.AddInParameter(dbCommand, "LastOperator", System.Data.DbType.Guid, pOperatorId);
                        db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkstationId);
                        db.AddInParameter(dbCommand, "UTCOffset", System.Data.DbType.Int32, Telratix.Common.MiscUtils.GetUTCOffset);
                    }
                    else
                    {
                        db.AddInParameter(dbCommand, "AgrpNo", System.Data.DbType.Int32, pGroupNo);
                        db.AddInParameter(dbCommand, "Description", System.Data.DbType.String, pGroupName);
                        db.AddInParameter(dbCommand, "LastOperator", System.Data.DbType.String, pOperatorId.ToString());
                        db.AddInParameter(dbCommand, "LastWorkStation", System.Data.DbType.String, pWorkstationId);
                        db.AddInParameter(dbCommand, "UTCOffset", System.Data.DbType.Int32, Telratix.Common.MiscUtils.GetUTCOffset);
                    }
                }
                db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception exc)
            {
                // The message verb follows pIsNew: Adding for the insert path, Modifying for the
                // update path.
                string txtType = pIsNew ? "Adding" : "Modifying";
                Error = "Error " + txtType + "  Dedicated Access " + Environment.NewLine + GetFullErrorMessage(exc);
                if (Log != null) Log.ErrorFormat("SetDedicatedAccessGroupName() Error: {0}", exc);
            }

            return Error;
        }


        public string SingleFieldBatchModify(int pCompanyNumber, SingleFieldBatchModifyType bmType, int keyValue, string newValue)
        {
            // Starts as an empty string rather than null, so success here returns "" unlike the
            // other methods in this class.
            string Error = string.Empty;

            StringBuilder sb = null;
            System.Data.Common.DbCommand cmd = null;
            // Outside the try, so a failure to get the database is thrown to the caller.
            Database db = this.GetLiveConfigDb(pCompanyNumber);

            sb = new StringBuilder();
            // Names come from the enum member name; for example, Department gives table
            // DepartmentInfo, key DepartmentID and column DepartmentName, while Facility gives
            // FacilityInfo, FacilityID and column Facility.
            string tableName = bmType.ToString() + "Info";
            string keyFieldName = bmType.ToString() + "ID";
            string fieldName = bmType.ToString();

            try
            {
                

                // A non-empty newValue renames the row; a null or empty value deletes it instead.
                if (!String.IsNullOrEmpty(newValue))
                {
                    // Only Facility keeps the bare member name as its column; every other member
                    // gets the Name suffix.
                    if (!bmType.Equals(SingleFieldBatchModifyType.Facility)) { fieldName += "Name"; }
                    sb.Append("update ");
                    sb.Append(tableName);
                    sb.Append(" set ");
                    sb.Append(fieldName);
                    sb.Append(" = ");
                    sb.Append(DbNeutralParm("newValue"));
                    sb.Append(" where ");
                    sb.Append(keyFieldName);
                    sb.Append(" = ");
                    sb.Append(DbNeutralParm("keyValue"));
                    cmd = db.GetSqlStringCommand(sb.ToString());
                    db.AddInParameter(cmd, "keyValue", System.Data.DbType.Int32, keyValue);
                    db.AddInParameter(cmd, "newValue", System.Data.DbType.String, newValue);
                }
                else
                {
                    sb.Append("Delete from ");
                    sb.Append(tableName);
                    sb.Append(" where ");
                    sb.Append(keyFieldName);
                    sb.Append(" = ");
                    sb.Append(DbNeutralParm("keyValue"));
                    cmd = db.GetSqlStringCommand(sb.ToString());
                    db.AddInParameter(cmd, "keyValue", System.Data.DbType.Int32, keyValue);
                }
                int rowsAffected = db.ExecuteNonQuery(cmd);
                // Person references are cleared only after a delete that removed at least one row;
                // a rename never touches Person.
                if (string.IsNullOrEmpty(newValue) && rowsAffected > 0)
                {
                    sb = new StringBuilder();
                    // The trigger is disabled and re-enabled in the same batch, so clearing the
                    // references does not fire tr_Update_Person.
                    sb.Append("ALTER TABLE Person DISABLE TRIGGER tr_Update_Person ");
                    sb.Append("\n");
                    sb.Append("update ");
                    sb.Append("Person");
                    sb.Append(" set ");
                    // For Department the Person column is DeptID instead of the derived
                    // DepartmentID; for example, Facility clears Person.FacilityID.
                    if (!bmType.Equals(SingleFieldBatchModifyType.Department)) sb.Append(keyFieldName);
                    else sb.Append("DeptID");
                    sb.Append(" = ");
                    sb.Append("NULL");
                    sb.Append(" where ");
                    if (!bmType.Equals(SingleFieldBatchModifyType.Department)) sb.Append(keyFieldName);
                    else sb.Append("DeptID");
                    sb.Append(" = ");
                    sb.Append(DbNeutralParm("keyValue"));
                    sb.Append("\n");
                    sb.Append("ALTER TABLE Person ENABLE TRIGGER tr_Update_Person");

                    cmd = db.GetSqlStringCommand(sb.ToString());
                    db.AddInParameter(cmd, "keyValue", System.Data.DbType.Int32, keyValue);
                    db.ExecuteNonQuery(cmd);
                }
            }
            catch (Exception exc)
            {
                // The message names the derived table, for example DepartmentInfo.
                Error = "Error batch modifying " + tableName + Environment.NewLine + GetFullErrorMessage(exc);
                if (Log != null) Log.ErrorFormat("SingleFieldBatchModify() Error: {0}", exc);
            }
            return Error;
        }

        public void BatchModify(BatchModifyData pBatchModifyData, int pCompanyNumber, ref string pErrString, ref bool pNotifyZenmezo, ref Int64 pChangeCount, ref Int64 pNewCount, ref Int64 finalChangeCount, ref Int64 finalNewCount, INotifyBatchProgress batchProcess)
        {
            try
            {
                // The handler receives all of its state and delegates before its thread starts,
                // and reads them on that thread.
                BatchModifyHandler batchHdlr = new BatchModifyHandler();

                Database db = this.GetLiveConfigDb(pCompanyNumber);
                // These subscriptions let the handler build placeholders and run stored procedures
                // through this instance, in its transactional form.
                batchHdlr.DBNeutralParm += this.DbNeutralParm;
                batchHdlr.DBExecStoredProcInOutExtended += this.DBExecStoredProcInOutExInTran;
                batchHdlr.BaseDatabaseHandler = this;
                batchHdlr.BatchModifyData = pBatchModifyData;
                batchHdlr.DB = db;
                batchHdlr.NotifyZenmezo = pNotifyZenmezo;
                batchHdlr.ChangeCount = pChangeCount;
                batchHdlr.NewCount = pNewCount;
                // Passed to the handler as its command timeout; for ADO.NET commands a value of 0
                // means wait without limit.
                batchHdlr.CommandTimeOut = 0;
                batchHdlr.CompanyNumber = pCompanyNumber;
                batchHdlr.AdminId = this.GetAdminId(pCompanyNumber);
                // batchProcess is dereferenced here, so a null value raises an exception that the
                // catch below reports through pErrString.
                batchHdlr.BatchList = batchProcess.BatchList;
                // Progress notifications are wired only when the caller asks for change
                // notifications.
                if (batchProcess.SendNotificationForChanges)
                    batchHdlr.BatchProgressAction += batchProcess.Notify;
                Thread thread = new Thread(batchHdlr.UpdateBadgeRange);

                thread.Start();
                // Join blocks until UpdateBadgeRange returns, so the separate thread does not make
                // this call asynchronous.
                thread.Join();

                // The ref arguments are overwritten only after the thread completes. If an
                // exception is thrown earlier, the counts keep the values passed in.
                pNotifyZenmezo = batchHdlr.NotifyZenmezo;
                pChangeCount = batchHdlr.ChangeCount;
                pNewCount = batchHdlr.NewCount;

                // The handler's own error text replaces pErrString, and the final counts are
                // copied back with it.
                pErrString = batchHdlr.ErrString;
                finalNewCount = batchHdlr.FinalNewCount;
                finalChangeCount = batchHdlr.FinalChangeCount;
            }
            catch (Exception exc)
            {
                pErrString = GetFullErrorMessage(exc);
                if (Log != null) Log.ErrorFormat("BatchModify() Error: {0}", exc);
            }
        }

        #region Audit functions
        /// <summary>
        /// Calls ca_sp_LogAudit with the table name, description, operator and workstation, and
        /// returns whatever DBExecStoredProc returns for that call.
        /// </summary>
        public string LogAudit(string pTableName, string pDescription, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            QueryParamList sPList = new QueryParamList();
            sPList.AddParam("TableName", System.Data.DbType.String, pTableName);
            sPList.AddParam("Description", System.Data.DbType.String, pDescription);
            sPList.AddParam("OperatorID", System.Data.DbType.Guid, pOperatorId);
            sPList.AddParam("WorkstationId", System.Data.DbType.String, pWorkstationId);
            return DBExecStoredProc("ca_sp_LogAudit", sPList, pCompanyNumber);
        }

        /// <summary>
        /// Each time a inserted, updated or deleted is done need to log an audit. So will update the record, with parent auditid as well.
        /// This can be used for null parent auditid.
        /// </summary>
        private void UpdateDBAuditByParentAuditId(string actions, string TableName, string KeyFieldName, string KeyFieldValue, int ParentAuditId, int pCompanyNumber)
        {
            // The parameter names must match those of ca_sp_UpdateDBAuditByParentAuditId;
            // ParentAuditId is always passed as an Int32.
            QueryParamList sPList = new QueryParamList();
            sPList.AddParam("Actions", System.Data.DbType.String, actions);
            sPList.AddParam("TableName", System.Data.DbType.String, TableName);
            sPList.AddParam("KeyFieldName", System.Data.DbType.String, KeyFieldName);
            sPList.AddParam("KeyFieldValue", System.Data.DbType.String, KeyFieldValue);
            sPList.AddParam("ParentAuditId", System.Data.DbType.Int32, ParentAuditId);

            try
            {
                object zObj = GetSPScalarResult("ca_sp_UpdateDBAuditByParentAuditId", sPList, this.GetLiveConfigDb(pCompanyNumber));
            }
            catch (Exception ex)
            {
                // The error is only logged; the caller gets no indication that the audit update
                // failed.
                if (Log != null) Log.ErrorFormat("UpdateDBAuditByParentAuditId() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Will log DBaudit for table and accuation, and return parent AuditId.
        /// </summary>
        private Int32 UpdateDBAudit(ref string pErrString, string actions, string TableName, string LastUpdated, string OperatorId, int? AuditId, int pCompanyNumber = 0)
        {
            // -1 is the sentinel for a failed call or a result that is not an integer.
            int parentAuditId = -1;
            try
            {
                QueryParamList sPList = new QueryParamList();
                sPList.AddParam("Actions", System.Data.DbType.String, actions);
                sPList.AddParam("TableName", System.Data.DbType.String, TableName);
                sPList.AddParam("LastUpdated", System.Data.DbType.String, LastUpdated);
                sPList.AddParam("LastOperator", System.Data.DbType.String, OperatorId);
                // AuditId is added only when supplied, so the procedure sees no AuditId parameter
                // otherwise.
                if (AuditId.HasValue) sPList.AddParam("AuditId", System.Data.DbType.Int32, AuditId.Value);
                // Registered as an output parameter with initial value -1, but the method takes
                // its result from the scalar value, not from this parameter.
                sPList.AddParam("ParentAuditId", System.Data.DbType.Int32, -1, System.Data.ParameterDirection.Output);

                object zObj = GetSPScalarResult("ca_sp_UpdateDBAudit", sPList, this.GetLiveConfigDb(pCompanyNumber));

                // For example, a scalar of 42 gives 42, while null or a text such as "abc" gives
                // -1.
                if (zObj == null) parentAuditId = -1;
                else
                {
                    if ( !int.TryParse(zObj.ToString(), out parentAuditId))
                    {
                        parentAuditId = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the top-level message is kept here, unlike the GetFullErrorMessage text
                // used elsewhere in this class.
                pErrString = ex.Message;
                parentAuditId = -1;
                if (Log != null) Log.ErrorFormat("UpdateDBAudit() Error: {0}", ex);
            }

            return parentAuditId;
        }
        #endregion

        #region DataSets handling

        /// <summary>
        /// Update dataset subclasses will overload to add neccesary treatment
        /// </summary>
        protected void UpdateDataSet(DataSet pDataSet,
            string pTableName,
            string pSelectName,
            string pInsertName,
            string pUpdateName,
            string pDeleteName,
            int pCompanyNumber,
            System.Data.Common.DbConnection connection,
            Database db,
            System.Data.Common.DbTransaction transaction)
        {
            try
            {
                DbDataAdapter adapter = db.GetDataAdapter();
                string errString = null;
                bool obsolete = false;

                // Each of the four commands is looked up by name for the configured database
                // technology.
                string selectStr =  QueryStringProvider.GetQueryString(pSelectName, this.xmlRdr, ref errString, ref obsolete, this.Settings.DatabaseTechnology);
                string insertStr = QueryStringProvider.GetQueryString(pInsertName, this.xmlRdr, ref errString, ref obsolete, this.Settings.DatabaseTechnology);
                string updateStr = QueryStringProvider.GetQueryString(pUpdateName, this.xmlRdr, ref errString, ref obsolete, this.Settings.DatabaseTechnology);
                string deleteStr = QueryStringProvider.GetQueryString(pDeleteName, this.xmlRdr, ref errString, ref obsolete, this.Settings.DatabaseTechnology);
                
                adapter.SelectCommand = db.GetSqlStringCommand(selectStr);
                adapter.InsertCommand = db.GetSqlStringCommand(insertStr);
                adapter.UpdateCommand = db.GetSqlStringCommand(updateStr);
                adapter.DeleteCommand = db.GetSqlStringCommand(deleteStr);

                // All four commands use the caller's connection and transaction, so the adapter's
                // writes commit or roll back with the caller's work; the caller owns opening the
                // connection and ending the transaction.
                adapter.SelectCommand.Connection = connection;
                adapter.InsertCommand.Connection = connection;
                adapter.UpdateCommand.Connection = connection;
                adapter.DeleteCommand.Connection = connection;

                adapter.SelectCommand.Transaction = transaction;
                adapter.InsertCommand.Transaction = transaction;
                adapter.UpdateCommand.Transaction = transaction;
                adapter.DeleteCommand.Transaction = transaction;


                // pDataSet.Tables[pTableName] must exist; a missing table makes AddParameters
                // throw, and the catch below logs and rethrows that exception.
                AddParameters(pDataSet.Tables[pTableName], adapter, db);

                // Added, modified and deleted rows of the named table are sent through the insert,
                // update and delete commands respectively.
                adapter.Update(pDataSet, pTableName);
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown to the caller.
                if (Log != null) Log.ErrorFormat("UpdateDataSet() Error: {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// Adds one parameter per column to each of the four adapter commands. Each parameter is
        /// named after its column and reads the column's Current value, so the looked-up queries
        /// must use column names as parameter names.
        /// </summary>
        private void AddParameters(DataTable pDataTable, DbDataAdapter pDataAdapter, Database db)
        {

            foreach (DataColumn col in pDataTable.Columns)
            {
                System.Data.DbType type;
                // An Object-typed column also passes this test, because Object is assignable from
                // Guid, and is bound as Guid.
                if (col.DataType.IsAssignableFrom(typeof(Guid)))
                {
                    type = System.Data.DbType.Guid;
                }
                else if (col.DataType.IsAssignableFrom(typeof(byte[])))
                    type = DbType.Binary;
                else
                    type = (System.Data.DbType)Enum.Parse(typeof(System.Data.DbType), col.DataType.Name);

                db.AddInParameter(pDataAdapter.SelectCommand, col.ColumnName, type, col.ColumnName, DataRowVersion.Current);

                db.AddInParameter(pDataAdapter.InsertCommand, col.ColumnName, type, col.ColumnName, DataRowVersion.Current);

                db.AddInParameter(pDataAdapter.UpdateCommand, col.ColumnName, type, col.ColumnName, DataRowVersion.Current);

                db.AddInParameter(pDataAdapter.DeleteCommand, col.ColumnName, type, col.ColumnName, DataRowVersion.Current);
            }
        }

       


        #endregion

        #region Configurator stuff
        public void RenameMap(string mapName, Guid mapUID, ref string errString, int companyNumber)
        {
            bool Obsolete = false;
            // The lookup, the database and the command are set up outside the try, so failures
            // there propagate; only execution is guarded. The lookup may also write errString
            // through its ref.
            string sQuery = xmlRdr.GetQueryStringDBNeutral("MapRename", ref errString, ref Obsolete, this.Settings.DatabaseTechnology);
            Database db = this.GetLiveConfigDb(companyNumber);
            System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sQuery);
            db.AddInParameter(cmd, "MapName", System.Data.DbType.String, mapName);
            db.AddInParameter(cmd, "MapUID", System.Data.DbType.Guid, mapUID);

            try
            {
                // The scalar result is discarded; the call serves only to execute the command.
                OracleExecuteScalarFix(db, cmd);
            }
            catch (Exception exc)
            {
                errString = "Error Setting RenameMap" + Environment.NewLine + GetFullErrorMessage(exc);
                if (Log != null) Log.ErrorFormat("RenameMap() Error: {0}", exc);
            }
        }


        public void UpdateThreatLevel(int level, ref string errString, int companyNumber)
        {
            try
            {
                bool Obsolete = false;
                // Unlike RenameMap, the query lookup here is inside the try, so its failures are
                // caught too.
                string sQuery = this.xmlRdr.GetQueryStringDBNeutral("ThreatLevelUpdate", ref errString, ref Obsolete, this.Settings.DatabaseTechnology);
                Database db = this.GetLiveConfigDb(companyNumber);
                System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sQuery);
                db.AddInParameter(cmd, "Level", System.Data.DbType.Int32, level);
                OracleExecuteScalarFix(db, cmd);
            }
            catch (Exception exc)
            {
                errString = "Error Setting UpdateThreatLevel" + Environment.NewLine + GetFullErrorMessage(exc);
                if (Log != null) Log.ErrorFormat("UpdateThreatLevel() Error: {0}", exc);
            }
        }

        public void UpdateMapSettinsOpetator(ref string errString, int companyNumber, TimeSpan toolTipInterval, bool manualControlDblClick, bool closeAlert, string theme, int? statusUpdateInterval, Guid operatorId)
        {
            try
            {
                bool Obsolete = false;
                string sQuery = this.xmlRdr.GetQueryStringDBNeutral("UpdateMapSettings", ref errString, ref Obsolete, this.Settings.DatabaseTechnology);
                Database db = this.GetLiveConfigDb(companyNumber);
                System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sQuery);
                
                // Formatted as hours:minutes:seconds with no zero padding and no days; for
                // example, 1h 5m 3s gives "1:5:3", and 1 day 2 hours gives "2:0:0".
                db.AddInParameter(cmd, "ToolTipInterval", System.Data.DbType.String, toolTipInterval.Hours+":"+toolTipInterval.Minutes+":"+toolTipInterval.Seconds);
                db.AddInParameter(cmd, "ManualControlDblClick", System.Data.DbType.Boolean, manualControlDblClick);
                db.AddInParameter(cmd, "CloseAlert", System.Data.DbType.Boolean, closeAlert);
                db.AddInParameter(cmd, "Theme", System.Data.DbType.String, theme);
                // A missing interval is stored as a database null.
                if (!statusUpdateInterval.HasValue)
                {
                    db.AddInParameter(cmd, "StatusUpdateInterval", System.Data.DbType.Int32, DBNull.Value);
                }
                else
                {
                    db.AddInParameter(cmd, "StatusUpdateInterval", System.Data.DbType.Int32, statusUpdateInterval);
                }
                db.AddInParameter(cmd, "OperatorId", System.Data.DbType.Guid, operatorId);
                OracleExecuteScalarFix(db, cmd);
            }
            catch (Exception exc)
            {
                errString = "Error Setting RenameMap" + Environment.NewLine + GetFullErrorMessage(exc);
                if (Log != null) Log.ErrorFormat("UpdateMapSettinsOpetator() Error: {0}", exc);
            }
        }

        #region Methods for Auditing in Mapping
        private void SetMappingAuditFields(DataSet data, int pCompanyNumber, Guid pOperatorId, string workStationId)
        {
            try
            {
                // Only the Map table is processed; without it the method does nothing.
                DataTable table = data.Tables["Map"];

                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // Added and modified rows get LastUpdated set to the current UTC time;
                        // this keeps them in the Added or Modified state.
                        if (row.RowState.Equals(DataRowState.Modified) || row.RowState.Equals(DataRowState.Added))
                        {
                            if (row.Table.Columns.Contains("LastUpdated"))
                            {
                                row["LastUpdated"] = DateTime.UtcNow;
                                row.EndEdit();   
                            }
                        }
                        // Operator and workstation handling needs both columns present.
                        if (row.Table.Columns.Contains("LastOperator") && row.Table.Columns.Contains("LastWorkstation"))
                        {
                            // A deleted row cannot be read at its Current version, so its id is
                            // read from the Original version and passed to SetAuditFields.
                            // Guid.Empty is passed when there is no caObjectId column.
                            if (row.RowState.Equals(DataRowState.Deleted))
                            {
                                Guid id = Guid.Empty;
                                if (row.Table.Columns.Contains("caObjectId"))
                                {
                                    // A value that does not parse as a Guid throws here, and the
                                    // outer catch then stops processing of the remaining rows.
                                    id = new Guid(row["caObjectId", DataRowVersion.Original].ToString());
                                }
                                this.SetAuditFields(pCompanyNumber, pOperatorId, workStationId, "Map", id);
                            }
                            else
                            {
                                if (!row.RowState.Equals(DataRowState.Unchanged))
                                {
                                    bool markToSave = false;
                                    // Case-insensitive text compare; the operator is written only
                                    // when it differs, so a matching row is left as it is.
                                    if (!String.Compare(row["LastOperator"].ToString(), pOperatorId.ToString(), true).Equals(0))
                                    {
                                        row["LastOperator"] = pOperatorId;
                                        markToSave = true;
                                    }

                                    // The explicit DBNull test matters: DBNull's text is "", so
                                    // with an empty workStationId the compare alone would see ""
                                    // equal to "" and leave the null in place.
                                    if (row["LastWorkstation"].Equals(DBNull.Value) || !String.Compare(row["LastWorkstation"].ToString(), workStationId, true).Equals(0))
                                    {
                                        row["LastWorkstation"] = workStationId;
                                        markToSave = true;
                                    }
                                    if (markToSave)
                                    {
                                        row.EndEdit();
                                        markToSave = false;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are only logged; rows handled before the failure keep their changes.
                if (Log != null) Log.ErrorFormat("SetMappingAuditFields() Error: {0}", exc);
            }
        }
        #endregion
        #endregion

    }
}
