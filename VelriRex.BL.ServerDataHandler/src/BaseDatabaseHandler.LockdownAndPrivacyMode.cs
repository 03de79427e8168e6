/*
 * Works on a company's live configuration database to copy a reference reader's access group time
 * zones onto another reader, set lockdown, APB and threat level flags, check whether badges or
 * category counters exist, delete a badge with audit trail rows, and read privacy mode badge data.
 * Most public methods catch exceptions, log them when Log is set and return an error string that
 * is null on success, so callers check the return value rather than catching. Threat level
 * activation passes into the private ExecLockDown overload, which reads the area's ActiveByOper
 * flag before it calls the public overload that writes MLockdownAreas. DeleteBadge writes audit
 * fields and reads a personnel snapshot before it runs the delete procedure, because the audit
 * rows written afterwards are built from that snapshot.
 */
namespace VelriRex.BL.ServerDataHandler
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    using VelriRex.KnownObjects;
    using VelriRex.Languages;
    using CardAccess.Settings;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using Telratix.Common;
    using System.Collections.Generic;

    /// <summary>
    /// Abstract base class of the server data handlers that read and write the access control database.
    /// </summary>
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        /// <summary>
        /// This method assigns reader to a selected access group
        /// </summary>
        /// <param name="pCompanyNumber">Company number</param>
        /// <param name="pPnlRef">Panel</param>
        /// <param name="pRdrNo">Reader to be modified</param>
        /// <param name="pRefPnlRef">Reference Panel</param>
        /// <param name="pRefRdrNo">Reference reader</param>
        /// <param name="pEditType">Edit type - Assign or replace</param>
        /// <param name="pOperatorId">Operator ID</param>
        /// <param name="dsAG">dataset of the assigned Access group</param>
        /// <returns> string (null= no error, or error text)</returns>
        public string AssignReaderToAG(int pCompanyNumber, int pPnlRef, int pRdrNo, int pRefPnlRef, int pRefRdrNo, EditType pEditType, Guid pOperatorId, ref DataSet dsAG)
        {
            // errMessage also acts as the control flag: each later step runs only while it is null
            // or empty, so the first failure skips the remaining steps and is returned.
            string errMessage = null;
            try
            {
                StringBuilder sbSql = null;
                DbCommand dbCommand = null;
                QueryParamList paramList = null;

                //Live db
                Database dBase = GetLiveConfigDb(pCompanyNumber);

                //First delete the reader from Access group if it being replaced.
                if (pEditType.Equals(EditType.Update))
                {
                    // In the Update (replace) case, the reader's current groups are first read
                    // into dsAG so the caller gets the old assignment back. The reader number
                    // picks the column: pRdrNo 3 builds "select AgNo, Tz3 as tz from AccGrp where
                    // PnlRef = ... and Tz3 > 0". The alias tz lets later code read dr["tz"]
                    // whatever the reader number is.
                    sbSql = new StringBuilder();
                    sbSql.Append("select AgNo, Tz");
                    sbSql.Append(pRdrNo.ToString());
                    sbSql.Append(" as tz from AccGrp where PnlRef = ");
                    sbSql.Append(DbNeutralParm("PnlRef"));
                    sbSql.Append(" and Tz");
                    sbSql.Append(pRdrNo.ToString());
                    sbSql.Append(" > 0");
                    paramList = new QueryParamList();
                    paramList.AddParam("Pnlref", DbType.Int32, pPnlRef);

                    dsAG = GetSQLQuery(sbSql.ToString(), paramList, dBase, ref errMessage);

                    // This clears the reader's column on every access group row of the panel, not
                    // only on the rows read above, so the reader is unassigned from all groups
                    // before the reference groups are copied.
                    sbSql = new StringBuilder();
                    sbSql.Append("UPDATE AccGrp SET Tz");
                    sbSql.Append(pRdrNo.ToString());
                    sbSql.Append("=0 WHERE PnlRef=");
                    sbSql.Append(DbNeutralParm("PnlRef"));
                    dbCommand = dBase.GetSqlStringCommand(sbSql.ToString());
                    dBase.AddInParameter(dbCommand, "PnlRef", DbType.Int32, pPnlRef);
                    try
                    {
                        dBase.ExecuteNonQuery(dbCommand);
                    }
                    catch (Exception excError)
                    {
                        // When this fails, errMessage is set and the copy step below is skipped,
                        // but dsAG already holds the old rows read above.
                        errMessage = "Error Removing reader from Access Group" + Environment.NewLine + GetFullErrorMessage(excError);
                    }
                }

                // Also entered for the assign edit type, where nothing was removed first.
                if (string.IsNullOrEmpty(errMessage))
                {
                    // so now get the AG of the reference reader.
                    sbSql = new StringBuilder();
                    // Same query shape for the reference reader on the reference panel. Its rows
                    // are the access groups and time zones to copy onto pRdrNo of pPnlRef.
                    sbSql.Append("select AgNo, Tz");
                    sbSql.Append(pRefRdrNo.ToString());
                    sbSql.Append(" as tz from AccGrp where PnlRef = ");
                    sbSql.Append(DbNeutralParm("PnlRef"));
                    sbSql.Append(" and Tz");
                    sbSql.Append(pRefRdrNo.ToString());
                    sbSql.Append(" > 0");
                    paramList = new QueryParamList();
                    paramList.AddParam("Pnlref", DbType.Int32, pRefPnlRef);
                    DataSet dsLocalAg = GetSQLQuery(sbSql.ToString(), paramList, dBase, ref errMessage);



                    // When the reference reader belongs to at least one group, its rows replace
                    // dsAG as the result handed back to the caller.
                    if (string.IsNullOrEmpty(errMessage) && dsLocalAg.Tables.Count > 0 && dsLocalAg.Tables[0].Rows.Count > 0)
                    {
                        dsAG = dsLocalAg;
                        // Both loops below read AgNo again from each row.
                        string AgNo = dsLocalAg.Tables[0].Rows[0]["AgNo"].ToString();

                        // Check if this AG for this panel is already there.
                        sbSql = new StringBuilder();
                        // Reads every access group that already has a row for the target panel, so
                        // that each copied group is either updated in place or inserted.
                        sbSql.Append("select AgNo from AccGrp where PnlRef = ");
                        sbSql.Append(DbNeutralParm("PnlRef"));
                        paramList = new QueryParamList();
                        paramList.AddParam("Pnlref", DbType.Int32, pPnlRef);
                        // When the target panel has no access group rows yet, the else branch
                        // below inserts a row for every reference group.
                        DataSet dsExAG = SqlQuery(sbSql.ToString(), paramList, pCompanyNumber, ref errMessage);

                        //if this selected AG > 0, then see if this combo really exists
                        if (string.IsNullOrEmpty(errMessage) && dsExAG.Tables.Count > 0 && dsExAG.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsLocalAg.Tables[0].Rows)
                            {
                                AgNo = dr["AgNo"].ToString();

                                // DataTable.Select with a filter such as "AgNo=5". A match means
                                // the target panel already has a row for that group.
                                DataRow[] agrows = dsExAG.Tables[0].Select("AgNo=" + AgNo);

                                sbSql = new StringBuilder();
                                if (agrows.Length > 0)
                                {
                                    // Copies the reference time zone into the target reader's
                                    // column. A reference row with AgNo 5 and tz 2, with pRdrNo 3
                                    // and pPnlRef 10, gives "update AccGrp set tz3 = 2 where AgNo
                                    // = 5 and PnlRef = 10". The values are written straight into
                                    // the SQL text.
                                    sbSql.Append("update AccGrp set tz");
                                    sbSql.Append(pRdrNo.ToString());
                                    sbSql.Append(" = ");
                                    sbSql.Append(dr["tz"].ToString());
                                    sbSql.Append(" where AgNo = ");
                                    sbSql.Append(AgNo);
                                    sbSql.Append(" and PnlRef = ");
                                    sbSql.Append(pPnlRef.ToString());
                                }
                                else
                                {
                                    // New row for a group the panel lacks, with LastUpdated set by
                                    // the database through GETUTCDATE(). Unlike the insert in the
                                    // other branch, no operator or UTC offset is stored.
                                    sbSql.Append("insert into AccGrp (AgNo, PnlRef, Tz");
                                    sbSql.Append(pRdrNo.ToString());
                                    sbSql.Append(", LastUpdated) values (");
                                    sbSql.Append(AgNo);
                                    sbSql.Append(",");
                                    sbSql.Append(pPnlRef.ToString());
                                    sbSql.Append(",");
                                    sbSql.Append(dr["tz"].ToString());
                                    sbSql.Append(", GETUTCDATE())"); 
                                }
                                dbCommand = dBase.GetSqlStringCommand(sbSql.ToString());

                                try
                                {
                                    dBase.ExecuteNonQuery(dbCommand);
                                }
                                catch (Exception excError)
                                {
                                    // The first failing group stops the loop. Groups already
                                    // written stay written, because each command here runs on its
                                    // own and this method opens no transaction.
                                    errMessage = LanguageLoader.GetText("String_ErrorAssigningAG") + Environment.NewLine + GetFullErrorMessage(excError);
                                }
                                if (!string.IsNullOrEmpty(errMessage))
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The target panel has no rows, so every reference group is inserted.
                            // This insert also records the operator id and the UTC offset.
                            foreach (DataRow dr in dsLocalAg.Tables[0].Rows)
                            {
                                AgNo = dr["AgNo"].ToString();

                                sbSql = new StringBuilder();
                                sbSql.Append("insert into AccGrp (AgNo, PnlRef, Tz");
                                sbSql.Append(pRdrNo.ToString());
                                sbSql.Append(",LastUpdated, LastOperator, UTCOffset) values (");
                                sbSql.Append(AgNo);
                                sbSql.Append(", ");
                                sbSql.Append(pPnlRef.ToString());
                                sbSql.Append(", ");
                                // This inserts the reference reader's time zone into the Tz
                                // column, as the update path does.
                                sbSql.Append(DbNeutralParm("Tz"));
                                sbSql.Append(", GETUTCDATE(), '");
                                sbSql.Append(pOperatorId.ToString());
                                sbSql.Append("', ");
                                // The offset from MiscUtils.GetUTCOffset is written into the
                                // insert as text.
                                sbSql.Append(Telratix.Common.MiscUtils.GetUTCOffset.ToString());
                                sbSql.Append(")");
                                dbCommand = dBase.GetSqlStringCommand(sbSql.ToString());
                                // Convert.ToInt32 would throw on DBNull, but the reference query
                                // only returns rows whose Tz column is greater than 0, so tz holds
                                // a number here.
                                dBase.AddInParameter(dbCommand, "Tz", DbType.Int32, Convert.ToInt32(dr["tz"]));

                                try
                                {
                                    dBase.ExecuteNonQuery(dbCommand);
                                }
                                catch (Exception excError)
                                {
                                    errMessage = LanguageLoader.GetText("String_ErrorAssigningAG") + Environment.NewLine + GetFullErrorMessage(excError);
                                }
                                if (!string.IsNullOrEmpty(errMessage))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the reference reader has no groups or its query failed. Any
                        // old rows in dsAG from the replace step get tz 0, and AcceptChanges makes
                        // them read as unchanged, so the caller sees the reader in no group.
                        if (dsAG != null && dsAG.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsAG.Tables[0].Rows)
                            {
                                dr["tz"] = 0;

                            }
                            dsAG.Tables[0].AcceptChanges();
                        }
                    }

                    // The panel time schedule is refreshed whenever the removal step succeeded,
                    // even when a group write above failed.
                    bool Is2DaysGreater = false;
                    InsertUpdatePanelTimeSchdule(pCompanyNumber, pPnlRef, string.Empty, ref Is2DaysGreater);
                }

            }
            catch (Exception excError)
            {
                // Exceptions are logged and their text is returned to the caller.
                errMessage = LanguageLoader.GetText("String_ErrorAssigningAG") + Environment.NewLine + GetFullErrorMessage(excError);
                if (Log != null) Log.ErrorFormat("AssignReaderToAG() Error: {0}", excError);
            }

            // null means every step succeeded. Otherwise it holds the first error text.
            return errMessage;
        }

        /// <summary>
        /// Sets an area's lockdown only when ActiveByOper is zero or missing for that area. An area
        /// whose lockdown an operator switched on is left as it is. Unlike the public overloads,
        /// this method raises errors as exceptions.
        /// </summary>
        private void ExecLockDown(bool pLockDown, int pArea, Guid pOperatorId, bool actByOper, bool isThreatLevel, int pCompanyNumber)
        {
            try
            {
                DbCommand dbCommand = null;
                Database dBase = GetLiveConfigDb(pCompanyNumber);
                int ActByOper_TL = 0;


                // The area number is formatted into the SQL text inside quotes.
                string sql = string.Format("select ActiveByOper from MLockdownAreas where AreaNo = '{0}'", pArea);
                DataSet data = new DataSet();
                dbCommand = dBase.GetSqlStringCommand(sql);
                dBase.LoadDataSet(dbCommand, data, "Mlda");

                // If GotData reports no row, ActByOper_TL stays 0 and the update below still runs
                // for the area number.
                if (MiscUtils.GotData(data))
                {
                    ActByOper_TL = MiscUtils.CheckIntNull("ActiveByOper", data.Tables[0].Rows[0]);
                }

                // Convert.ToBoolean on an int is false only for 0, so an ActiveByOper of 1, or any
                // other nonzero value, skips the update.
                if (Convert.ToBoolean(ActByOper_TL) == false)
                {
                    string lockDownError = ExecLockDown(pLockDown, pArea, pOperatorId, false, pCompanyNumber);
                    if (!string.IsNullOrEmpty(lockDownError))
                    {
                        // Turns the public overload's error string into an exception, so that
                        // ExecThreatLevel's inner catch can report it.
                        throw new InvalidOperationException(lockDownError);
                    }
                }

            }
            catch (Exception excError)
            {
                if (Log != null) Log.ErrorFormat("ExecLockDown() Error: {0}", excError);
                // Logs the error and rethrows it with its original stack. The caller,
                // ExecThreatLevel, catches it and turns it into a returned message.
                throw;
            }
        }

        /// <summary>
        /// Exec lock down from threat level area
        /// </summary>
        /// <param name="pLockDown">Lock down status</param>
        /// <param name="pArea">Lock down area</param>
        /// <param name="pOperatorId">Operator ID</param>
        /// <param name="pCompanyNumber">Company number</param>
        /// <returns>string error message</returns>
        public string ExecLockDown(bool pLockDown, int pArea, Guid pOperatorId, bool actByOper, int pCompanyNumber)
        {
            // Writes Active, LastOperator and ActiveByOper for one area, with true as 1 and false
            // as 0. pLockDown true, actByOper false and area 4 give "Set Active = 1, ...
            // ActiveByOper=0 WHERE AreaNo=4". An area with no row raises no error, because the
            // affected row count is not checked.
            string errMessage = null;
            try
            {
                DbCommand dbCommand = null;
                Database dBase = GetLiveConfigDb(pCompanyNumber);
                dbCommand = dBase.GetSqlStringCommand(string.Format("Update MLockdownAreas Set Active = {0}, LastOperator ='{1}', ActiveByOper={2} WHERE AreaNo={3}",
                    pLockDown ? 1 : 0, pOperatorId, Convert.ToInt32(actByOper), pArea));
                dBase.ExecuteNonQuery(dbCommand);
            }
            catch (Exception excError)
            {
                errMessage = "Error executing lockdown " + Environment.NewLine + GetFullErrorMessage(excError);
                if (Log != null) Log.ErrorFormat("ExecLockDown() Error: {0}", excError);
            }

            return errMessage;
        }

        /// <summary>
        /// Exec lock down from APB area, Mark APB list in lockdown
        /// </summary>
        /// <param name="pLockDown">Lock down status</param>
        /// <param name="pArea">Lock down area</param>
        /// <param name="pOperatorId">Operator ID</param>
        /// <param name="pCompanyNumber">Company number</param>
        /// <returns>string error message</returns>
        public string ExecAPBLockDown(bool pLockDown, int pAreaNo, Guid pOperatorId, string pWorkstationId, int pCompanyNumber)
        {
            string errMessage = null;
            DbCommand dbCommand = null;
            try
            {
                Database dBase = GetLiveConfigDb(pCompanyNumber);
                // The placeholders are out of order on purpose: {3} takes the workstation
                // parameter marker and {2} the area number. The workstation id travels as a bound
                // parameter, with null replaced by an empty string.
                dbCommand = dBase.GetSqlStringCommand(string.Format("Update apbareas set active = {0}, LastOperator='{1}', LastWorkstation = {3} where areano = {2}",
                    pLockDown ? 1 : 0, pOperatorId, pAreaNo, DbNeutralParm("LastWorkstation")));
                dBase.AddInParameter(dbCommand, "LastWorkstation", DbType.String, pWorkstationId ?? string.Empty);

                dBase.ExecuteNonQuery(dbCommand);
            }
            catch (Exception excError)
            {
                errMessage = "Error executing APB lockdown " + Environment.NewLine + GetFullErrorMessage(excError);
                // This log entry records the built message text, not the exception object as the
                // other methods do.
                if (Log != null)
                    Log.ErrorFormat("ExecAPBLockDown() Error: {0}", errMessage);
            }

            return errMessage;
        }

        /// <summary>
        /// Exec Execute threat level
        /// </summary>
        /// <param name="pActivate">1 = activated, 0 =Deactivated</param>
        /// <param name="pThreatLevel">Activated level</param>
        /// <param name="pCompanyNumber">Company number</param>
        /// <returns>string error message</returns>
        public string ExecThreatLevel(bool pActivate, ref int pThreatLevel, int pCompanyNumber, string pWorkstationId, Guid pOperatorId)
        {
            string errMessage = null;
            DbCommand dbCommand = null;
            // The database is fetched outside the try, so a failure here reaches the caller as an
            // exception and not as a returned string.
            Database dBase = GetLiveConfigDb(pCompanyNumber);
            try
            {
                // The Decimal formats as "1" or "0" in the SQL text.
                Decimal active = pActivate ? 1 : 0;
                //Update active flag
                dbCommand = dBase.GetSqlStringCommand(string.Format("Update MActiveThreatLevel set active = {3}, LastWorkstation = {1}, LastOperator='{2}' where lockdownid ={0}",
                    pThreatLevel, DbNeutralParm("LastWorkstation"), pOperatorId, active));
                dBase.AddInParameter(dbCommand, "LastWorkstation", DbType.String, pWorkstationId ?? string.Empty);

                // The threat level flag is written before the lockdown step. If the step below
                // fails, the flag stays changed and the method returns the inner error message.
                dBase.ExecuteNonQuery(dbCommand);

                #region code to Exec Threat level lockdown
                /* code to Exec Threat level lockdown starts */
                try
                {
                    // Reads the lockout area linked to this threat level, with the id formatted
                    // inside quotes.
                    string sql = string.Format("select LockoutArea from MActiveThreatLevel where LockdownID = '{0}'", pThreatLevel);
                    DataSet threatLevelData = new DataSet();
                    dbCommand = dBase.GetSqlStringCommand(sql);
                    dBase.LoadDataSet(dbCommand, threatLevelData, "lda");

                    if (MiscUtils.GotData(threatLevelData))
                    {
                        int iArea = MiscUtils.CheckIntNull("LockoutArea", threatLevelData.Tables[0].Rows[0]);
                        // Applies the same activate flag to the first row's area through the
                        // private overload, which leaves the area alone when an operator activated
                        // it.
                        ExecLockDown(pActivate, iArea, pOperatorId, false, true, pCompanyNumber);
                    }
                    /* code to Exec Threat level lockdown ends */
                }
                catch (Exception excError)
                {
                    // Only this message is returned when the lockdown step fails. The outer catch
                    // is not reached, because the inner catch handles the exception.
                    errMessage = "Error updating related Lockdown area status " + Environment.NewLine + GetFullErrorMessage(excError);
                    if (Log != null) Log.ErrorFormat("Error updating related Lockdown area status Error: {0}", excError);
                }
                #endregion
            }
            catch (Exception excError)
            {
                errMessage = "Error executing Threat Level " + Environment.NewLine + GetFullErrorMessage(excError);
                if (Log != null) Log.ErrorFormat("ExecThreatLevel() Error: {0}", excError);
            }

            return errMessage;
        }

        /// <summary>
        /// Convenience overload with no parameters that discards the error text and keeps only the
        /// Guid.
        /// </summary>
        private Guid GetScalarGuid(int pCompanyNumber, string sqlStr)
        {
            string errString = null;

            return GetScalarGuid(pCompanyNumber, sqlStr, null, ref errString);
        }

        private Guid GetScalarGuid(int pCompanyNumber, string sqlStr, QueryParamList paramList, ref string pErrString)
        {
            // Returns Guid.Empty when there is no row, when the value is DBNull or empty text, or
            // when any error occurs. Only execution errors reach pErrString. A failure to build
            // the Guid is only logged.
            Guid guidTemp = Guid.Empty;

            try
            {
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand command = database.GetSqlStringCommand(sqlStr);
                if (paramList != null)
                {
                    foreach (QueryParamObj qObj in paramList)
                    {
                        database.AddInParameter(command, qObj.ParamName, qObj.DBType, qObj.ParamValue);
                    }
                }

                object scalarResult = null;
                try
                {
                    // Runs the command through OracleExecuteScalarFix, as every scalar read in
                    // this file does.
                    scalarResult = OracleExecuteScalarFix(database, command);
                }
                catch (Exception excError)
                {
					pErrString = GetFullErrorMessage(excError);
                }
                string resultString = null;
                if (scalarResult != DBNull.Value && scalarResult != null)
                {
                    resultString = scalarResult.ToString();
                }

                if (string.IsNullOrEmpty(resultString))
                {
                    guidTemp = new Guid();
                    guidTemp = Guid.Empty;
                }
                else
                {
                    // new Guid(string) throws FormatException on text that is not in GUID form.
                    // The outer catch logs it, and the method returns Guid.Empty.
                    guidTemp = new Guid(resultString);
                }
            }
            catch (Exception excError)
            {
                if (Log != null) Log.ErrorFormat("GetScalarGuid() Error: {0}", excError);
            }

            return guidTemp;
        }

        /// <summary>
        /// Badge exists
        /// </summary>
        /// <param name="pBadge">badge number</param>
        /// <param name="pFacility">facility code</param>
        /// <param name="pCompanyNumber">Company number</param>
        /// <returns>bool - true, false</returns>
        public bool BadgeExists(long pBadge, int pFacility, string PIVBadge, int pCompanyNumber)
        {
            bool bBadgeExists = false;
            try
            {
                Database dBase = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sbSQL = new StringBuilder();
                // T-SQL IF with @ parameter names. When PIVBadge is anything but "0", only the
                // PIVI column is searched. With "0", the badge and facility pair is searched. All
                // three parameters are bound in both cases.
                sbSQL.Append(@"if @PIVI <>'0'  select 1 from Badge where PIVI =@PIVI else select 1 from badge where badge = @badge and facility = @facility");

                DbCommand dbCommand = dBase.GetSqlStringCommand(sbSQL.ToString());
                dBase.AddInParameter(dbCommand, "badge", DbType.Int64, pBadge);
                dBase.AddInParameter(dbCommand, "facility", DbType.Int32, pFacility);
                dBase.AddInParameter(dbCommand, "PIVI", DbType.String, PIVBadge);

                object scalarResult = OracleExecuteScalarFix(dBase, dbCommand);
                // Any non-null scalar counts as a found row. Errors are logged and the method
                // reports false.
                bBadgeExists = scalarResult != null;
            }
            catch (Exception excError)
            {
                if (Log != null) Log.ErrorFormat("BadgeExists() Error: {0}", excError);
            }

            return bBadgeExists;
        }

        /// <summary>
        /// Category Counter exists.
        /// </summary>
        /// <param name="panel">Panel number.</param>
        /// <param name="pCompanyNumber">Company number.</param>
        /// <returns>Returns true if category counters exist for the panel. Other wise false.</returns>
        public bool CategoryCounterExists(int panel, int pCompanyNumber)
        {
            var categoryCountersExists = false;
            try
            {
                var dBase = GetLiveConfigDb(pCompanyNumber);
                var sbSql = new StringBuilder();
                sbSql.Append("select 1 from categorycounters where pnlno = ");
                // Uses the parameter marker from DbNeutralParm, like the other portable queries
                // here, not the literal @ syntax used in BadgeExists.
                sbSql.Append(this.DbNeutralParm("pnlno"));

                var dbCommand = dBase.GetSqlStringCommand(sbSql.ToString());
                dBase.AddInParameter(dbCommand, "pnlno", DbType.Int32, panel);

                var scalarResult = OracleExecuteScalarFix(dBase, dbCommand);
                categoryCountersExists = scalarResult != null;
            }
            catch (Exception excError)
            {
                if (Log != null) Log.ErrorFormat("CategoryCounterExists() Error: {0}", excError);
            }

            return categoryCountersExists;
        }

        /// <summary>
        /// This methodd deletes the selected badge
        /// </summary>
        /// <param name="pParamList">Param list</param>
        /// <param name="pCompanyNumber">Company number</param>
        /// <param name="pBadgeObjectId">CaobjectID of badge</param>
        /// <param name="pOperatorId">Operator ID</param>
        /// <returns>error message</returns>
        public string DeleteBadge(QueryParamList pParamList, int pCompanyNumber, Guid pBadgeObjectId, Guid pOperatorId, string pWorkstationId)
        {

            // Work runs strictly in order: audit fields first, then the personnel snapshot, then
            // the delete procedure, then audit trail rows from the snapshot. Any error before the
            // delete leaves the badge in place.
            string errMessage = null;

            try
            {
                // Stamps operator and workstation on the badge row first. A failure here stops the
                // method before anything is deleted.
                errMessage = SetAuditFields2(pCompanyNumber, pOperatorId, pWorkstationId, "Badge", pBadgeObjectId);
                if (string.IsNullOrEmpty(errMessage))
                {
                    QueryParamList paramList = new QueryParamList();
                    // With a null pParamList, nothing below runs and the badge is not deleted. The
                    // method then returns the result of the audit step above, which is null on
                    // success.
                    if (pParamList != null)
                    {
                        //AuditBadgeAccess
                        GetParamsFromParams("Facility", pParamList, paramList);
                        // Builds a list holding only Facility and Badge to select the badge's
                        // access rows.
                        GetParamsFromParams("Badge", pParamList, paramList);

                        DataSet data = GetBadgeAccess(paramList, pCompanyNumber, ref errMessage);

                        if (string.IsNullOrEmpty(errMessage))
                        {
                            if (data != null)
                            {
                                // Stamps audit fields on each access row by its caObjectId. new
                                // Guid throws on text that is not a GUID, and the outer catch only
                                // logs, so an exception returns whatever errMessage held at that
                                // point, often null.
                                foreach (DataRow row in data.Tables[0].Rows)
                                {
                                    errMessage = SetAuditFields2(pCompanyNumber, pOperatorId, pWorkstationId, "BadgeAccess", new Guid(row["caObjectId"].ToString()));
                                    if (!string.IsNullOrEmpty(errMessage))
                                    {
                                        break;
                                    }
                                }
                            }
                            if (string.IsNullOrEmpty(errMessage))
                            {
                                //AuditUserFields
                                GetParamsFromParams("PersonID", pParamList, paramList);

                                DataSet dataUserFields = GetBadgeUserFields(paramList, pCompanyNumber, ref errMessage);
                                if (string.IsNullOrEmpty(errMessage))
                                {
                                    if (dataUserFields != null)
                                    {
                                        foreach (DataRow row in dataUserFields.Tables[0].Rows)
                                        {
                                            errMessage = SetAuditFields2(pCompanyNumber, pOperatorId, pWorkstationId, "UserFields", new Guid(row["caObjectId"].ToString()));
                                            if (!string.IsNullOrEmpty(errMessage))
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    if (string.IsNullOrEmpty(errMessage))
                                    {
                                        // audit
                                        string tmpErrMsg = null;
                                        // A separate list for the snapshot read, so the lists
                                        // above stay as they were.
                                        QueryParamList tmpParams = new QueryParamList();
                                        GetParamsFromParams("Facility", pParamList, tmpParams);
                                        GetParamsFromParams("Badge", pParamList, tmpParams);
                                        GetParamsFromParams("PersonID", pParamList, tmpParams);

                                        var tmpId = Guid.Empty;
                                        var tmpIdGuid = new Guid(tmpId.ToString());
                                        // Passes Guid.Empty as caObjectID together with the
                                        // facility, badge and person id.
                                        tmpParams.AddParam("caObjectID", DbType.Guid, tmpIdGuid);
                                        tmpParams.AddParam("AgNo", DbType.Int32, -1); //AGNo is the trace column

                                        // Reads the personnel data before deleting, because its
                                        // original LastUpdated values are needed for the audit
                                        // trail afterwards. Its error goes to tmpErrMsg, so a
                                        // failed read does not stop the delete. It only skips the
                                        // audit rows.
                                        BusinessLayerClass BLC = GetData("Personnel", tmpParams, pCompanyNumber, ref tmpErrMsg, pOperatorId, false, false);


                                        //go ahead and delete the record
                                        errMessage = DBExecStoredProc("ca_sp_DeleteBadge", pParamList, pCompanyNumber);

                                        //update the audit-trail
                                        if (string.IsNullOrEmpty(errMessage) && BLC.BusinessLayerOk && MiscUtils.GotTable(BLC.WriteData.Data))
                                        {
                                            // The badge's audit row id. BadgeAccess audit rows are
                                            // written only when this is positive, and they are
                                            // linked to it as their parent.
                                            int badgeAdtId = -1;
                                            if (BLC.WriteData.Data.Tables["Badge"].Rows.Count > 0)
                                            {
                                                // The DataRowVersion.Original value of LastUpdated
                                                // is formatted as year-month-day with 24-hour time
                                                // and milliseconds. The cast to DateTime throws if
                                                // the value is DBNull.
                                                badgeAdtId = UpdateDBAudit(ref tmpErrMsg, "D", "Badge", ((DateTime)BLC.WriteData.Data.Tables["Badge"].Rows[0]["LastUpdated", DataRowVersion.Original]).ToString("yyyy-MM-dd HH:mm:ss.fff"), pOperatorId.ToString(), null, 0);

                                                if (badgeAdtId > 0)
                                                {
                                                    // Audit errors land in tmpErrMsg and never change
                                                    // the returned message.
                                                    foreach (DataRow dr in BLC.WriteData.Data.Tables["BadgeAccess"].Rows)
                                                    {
                                                        UpdateDBAudit(ref tmpErrMsg, "D", "BadgeAccess", ((DateTime)dr["LastUpdated", DataRowVersion.Original]).ToString("yyyy-MM-dd HH:mm:ss.fff"), pOperatorId.ToString(), badgeAdtId, 0);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excError)
            {
                if (Log != null) Log.ErrorFormat("DeleteBadge() Error: {0}", excError);
            }

            return errMessage;
        }
        /// <summary>
        /// Copies one named parameter, with its type and value, from pParamList into paramList
        /// under the same name. A null source list or a missing name leaves the target unchanged.
        /// </summary>
        private static void GetParamsFromParams(string pParmName, QueryParamList pParamList, QueryParamList paramList)
        {
            if (pParamList != null)
            {
                QueryParamObj qObj = pParamList.Item(pParmName);
                if (qObj != null)
                {
                    paramList.AddParam(pParmName, qObj.DBType, qObj.ParamValue);
                }
            }
        }

        /// <summary>
        /// This method fetches the value of a param from the param list
        /// </summary>
        /// <param name="pParmName">Param name</param>
        /// <param name="pParamList">param list</param>
        /// <returns>Returns the parm value</returns>
        private object GetParamsValue(string pParmName, QueryParamList pParamList)
        {
            // Returns null in three cases: the list is null, the name is missing, or the stored
            // value is null. A caller cannot tell these cases apart.
            object ParamValue = null;
            if (pParamList != null)
            {
                QueryParamObj qObj = pParamList.Item(pParmName);
                if (qObj != null)
                {
                    ParamValue = qObj.ParamValue;
                }
            }
            return ParamValue;

        }
        /// <summary>
        /// Get Access group object id
        /// </summary>
        /// <param name="pCompanyNumber">Company number</param>
        /// <param name="pAGroupNo">Access group Number</param>
        /// <param name="pErrString">Error string</param>
        /// <returns>Access group object id</returns>
        public Guid GetAccessGroupGuid(int pCompanyNumber, int pAGroupNo, ref string pErrString)
        {
            // Returns Guid.Empty when no group has this number. Execution errors are passed back
            // through pErrString.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select caObjectId from mAccGrp where AgrpNo = ");
            sbSql.Append(DbNeutralParm("AgrpNo"));

            QueryParamList qParList = new QueryParamList();
            qParList.AddParam("AgrpNo", DbType.Int32, pAGroupNo);

            return GetScalarGuid(pCompanyNumber, sbSql.ToString(), qParList, ref pErrString);

        }

        public DataSet GetPrivacyModeDataForPersonnelView(Guid personId, int pCompanyNumber)
        {
            // The error text from GetDBQueryEx is discarded here, so the caller sees only the
            // returned DataSet.
            string errorMessage = null;
            QueryParamList qpList = new QueryParamList();
            qpList.AddParam("PersonID", DbType.Guid, personId);
            return GetDBQueryEx("GetPrivacyModeDataForPersonnelView", qpList, GetLiveConfigDb(pCompanyNumber), ref errorMessage, Guid.Empty);
        }

        /// <summary>
        /// Method used to fetch the disabled/enabled badges of a person whose privacy mode is enabled.
        /// </summary>
        /// <param name="personObjectId">person's objectId.</param>
        /// <param name="pCompanyNumber">Company Number.</param>
        /// <returns>Returns a list of <see cref="PrivacyPersonnelData"/> containing  person and his/her badges information.</returns>
        public List<PrivacyPersonnelData> GetPrivacyModeDisabledBadges(Guid personObjectId, int pCompanyNumber)
        {
            // Builds a list of persons, each with a list of badges. It merges the disabled or
            // enabled badges from one procedure with the deleted badges from a second one.
            string errorMessage = null;
            QueryParamList qpList = new QueryParamList();
            qpList.AddParam("@PersonId", DbType.Guid, personObjectId);
            // The current UTC time goes to the procedure as its badge disabled date argument.
            qpList.AddParam("@utcBadgeDisabledDate", DbType.DateTime2, DateTime.UtcNow);

            DataSet dsData = GetSPResultSetEx("ca_sp_PrivacyModeDisabledBadges", qpList, GetLiveConfigDb(pCompanyNumber));

            List<PrivacyPersonnelData> privacyModePersonnelDataList = new List<PrivacyPersonnelData>();
            if (MiscUtils.GotData(dsData))
            {
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    // new Guid throws on text that is not in GUID form. This method catches
                    // nothing, so the exception reaches the caller.
                    Guid personId = new Guid(MiscUtils.CheckNull("PersonID", row));
                    Guid badgeCaObjectId = new Guid(MiscUtils.CheckNull("BadgeCaObjectId", row));
                    long badgeNo = MiscUtils.NullableLongToLong(row["Badge"]);
                    int facilityNo = MiscUtils.NullableIntToInt(row["Facility"]);
                    int totalBadges = MiscUtils.NullableIntToInt(row["TotalBadgeCount"]);
                    bool badgeEnabled = MiscUtils.NullableBitToBit(row["Enabled"]);
                    DateTime badgeDisabledDate = DateTime.MinValue;
                    // When the text does not parse, TryParse leaves the date at DateTime.MinValue.
                    DateTime.TryParse(MiscUtils.CheckNull("BadgeDisabledDate", row), out badgeDisabledDate);
                    string personLastName = MiscUtils.CheckNull("LastName", row);
                    string personFirstName = MiscUtils.CheckNull("FrstName", row);
                    int privacyModeStatus = MiscUtils.CheckIntNull("PrivacyModeStatus", row);

                    // The first row for a person creates the entry with that row's name, disabled
                    // date and status. Later rows for the same person only add badges, so the
                    // values from the first row win.
                    PrivacyPersonnelData personPrivacyModeData = privacyModePersonnelDataList.FirstOrDefault(x => x.PersonID == personId);

                    if (personPrivacyModeData == null)
                    {
                        personPrivacyModeData = new PrivacyPersonnelData(personId, personLastName, personFirstName, badgeDisabledDate, privacyModeStatus);
                        privacyModePersonnelDataList.Add(personPrivacyModeData); // add new person to the list
                    }
                    // Badges are deduplicated by number and facility.
                    PrivacyBadgeData badgeData = personPrivacyModeData.Badges.FirstOrDefault(x => x.Badge == badgeNo && x.Facility == facilityNo);
                    if (badgeData == null)
                    {
                        badgeData = new PrivacyBadgeData(badgeNo, facilityNo, badgeEnabled, badgeCaObjectId);
                        personPrivacyModeData.Badges.Add(badgeData);
                    }
                }
            }

            // Deleted badges are merged into persons found by the first procedure. Rows for any
            // other person are skipped.
            qpList = new QueryParamList();
            qpList.AddParam("PersonID", DbType.Guid, personObjectId);
            DataSet dsDeletedBadges = GetSPResultSetEx("ca_sp_PrivacyModeGetDeletedBadges", qpList, GetLiveConfigDb(pCompanyNumber));
            if (MiscUtils.GotData(dsDeletedBadges))
            {
                foreach (DataRow row in dsDeletedBadges.Tables[0].Rows)
                {
                    Guid personId = new Guid(MiscUtils.CheckNull("PersonID", row));
                    PrivacyPersonnelData PrivacyPersonnelData = privacyModePersonnelDataList.FirstOrDefault(x => x.PersonID == personId);

                    if (PrivacyPersonnelData == null)
                    {
                        continue;
                    }
                    
                    Guid badgeCaObjectId = new Guid(MiscUtils.CheckNull("BadgeCaObjectId", row));
                    long badgeNo = MiscUtils.NullableLongToLong(row["Badge"]);
                    int facilityNo = MiscUtils.NullableIntToInt(row["Facility"]);
                    int totalBadges = MiscUtils.NullableIntToInt(row["TotalBadgeCount"]);
                    bool badgeEnabled = MiscUtils.NullableBitToBit(row["Enabled"]);
                    DateTime badgeDisabledDate = DateTime.MinValue;
                    DateTime.TryParse(MiscUtils.CheckNull("BadgeDisabledDate", row), out badgeDisabledDate);
                    string personLastName = MiscUtils.CheckNull("LastName", row);
                    string personFirstName = MiscUtils.CheckNull("FrstName", row);
                    int privacyModeStatus = MiscUtils.CheckIntNull("PrivacyModeStatus", row);

                    // The same badge and facility pair is never added twice, so a deleted badge
                    // already listed by the first procedure keeps its first entry.
                    PrivacyBadgeData badgeData = PrivacyPersonnelData.Badges.FirstOrDefault(x => x.Badge == badgeNo && x.Facility == facilityNo);
                    if (badgeData == null)
                    {
                        badgeData = new PrivacyBadgeData(badgeNo, facilityNo, badgeEnabled, badgeCaObjectId);
                        PrivacyPersonnelData.Badges.Add(badgeData);
                    }
                }
            }
            // An empty list when neither procedure returned data.
            return privacyModePersonnelDataList;
        }

        /// <summary>
        /// Marks the badges as disabled with the current server time.
        /// </summary>
        /// <param name="personId">The person Id.</param>
        public DataSet SetPrivacyModeDisableDate(Guid personId, int pCompanyNumber)
        {
            // Returns the procedure's result set as it is, and does not check it for errors.
            QueryParamList utcDateParamList = new QueryParamList();
            utcDateParamList.AddParam("PersonID", DbType.Guid, personId);
            return GetSPResultSetEx("ca_sp_PrivacyModeSetDisableDate", utcDateParamList, GetLiveConfigDb(pCompanyNumber));
        }
    }
}
