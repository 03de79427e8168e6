/*
 * Runs a batch badge modification over a list of badge-number ranges, with one database
 * transaction per range. UpdateBadgeRange writes each batch's range into the shared
 * BatchModifyData and switches triggers off. It then dispatches on the modify type (update, add,
 * clearance-only update, delete), switches triggers back on and commits, or rolls back and records
 * the error on the batch. The helpers build and run the query for badges already at the target
 * facility, delete badge rows table by table, and report progress through BatchProgressAction in
 * step units. Per-batch counts land in NewCount and ChangeCount and are summed into the Final
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using CardAccess.Settings;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telratix.Common;

namespace VelriRex.BL.ServerDataHandler
{
    public partial class BatchModifyHandler
    {
        #region Props
        /// <summary>
        /// Shared request state. UpdateBadgeRange overwrites its BadgeLow, BadgeHigh and facility
        /// criterion for each batch, so the query builders read the current batch's values from it.
        /// </summary>
        public KnownObjects.BatchModifyData BatchModifyData
        {
            get
            {
                return batchModifyData;
            }
            set
            {
                batchModifyData = value;
            }
        }       
        
        public BaseDatabaseHandler BaseDatabaseHandler
        {
            get
            {
                return baseDatabaseHandler;
            }
            set
            {
                baseDatabaseHandler = value;
            }
        }

        /// <summary>
        /// Connection source for UpdateBadgeRange; when it is null, UpdateBadgeRange does nothing.
        /// </summary>
        public Database DB
        {
            get
            {
                return db;
            }
            set
            {
                db = value;
            }
        }

        /// <summary>
        /// Set to true when a batch makes the panel notification call. It is not reset here, so it
        /// stays true after the first batch that makes the call.
        /// </summary>
        public bool NotifyZenmezo
        {
            get
            {
                return notifyZenmezo;
            }
            set
            {
                notifyZenmezo = value;
            }
        }

        /// <summary>
        /// Badges changed in the current batch. UpdateBadgeRange writes it per batch and
        /// SetFinalCount adds it into FinalChangeCount.
        /// </summary>
        public long ChangeCount
        {
            get
            {
                return changeCount;
            }
            set
            {
                changeCount = value;
            }
        }

        /// <summary>
        /// Badges inserted in the current batch. UpdateBadgeRange writes it per batch and
        /// SetFinalCount adds it into FinalNewCount.
        /// </summary>
        public long NewCount
        {
            get
            {
                return newCount;
            }
            set
            {
                newCount = value;
            }
        }

        /// <summary>
        /// Running sum of ChangeCount over the batches that committed.
        /// </summary>
        public long FinalChangeCount { get; set; }

        public long FinalNewCount { get; set; }

        /// <summary>
        /// Holds the message of the most recent failed batch, prefixed with a newline and the batch
        /// id.
        /// </summary>
        public string ErrString
        {
            get
            {
                return errString;
            }
            set
            {
                errString = value;
            }
        }

        public int CompanyNumber
        {
            get
            {
                return companyNumber;
            }
            set
            {
                companyNumber = value;
            }
        }
        /// <summary>
        /// Badge ranges processed in list order. Each entry runs in its own transaction and gets
        /// its counts and outcome written back to it.
        /// </summary>
        public List<Batch> BatchList { get; set; }

        /// <summary>
        /// Progress callback. The int is a count of step units; the Batch is null for steps inside
        /// a batch and is set once, when that batch finishes.
        /// </summary>
        public Action<Batch, int> BatchProgressAction { get; set; }
        #endregion

        /// <summary>
        /// Deletes the selected badges' rows inside the caller's transaction and reports exactly
        /// seven progress units in total. Person-level tables are cleared first, then the
        /// access-group and category rows per badge builder, then panel holidays are updated, then
        /// BadgeAccess rows are deleted per builder.
        /// </summary>
        private void DeleteBadges(KnownObjects.BatchModifyData pBatchModifyData, Database pDb, DbTransaction pTransaction)
        {
            int completedSteps = 0;
            int logCounter = _badgeBuilderList.Count;
            // Spreads the per-builder loop over at most seven progress calls. With 10 builders the
            // step is ceil(10/7)=2, so progress fires at i=2,4,6,8,10 (five units) and the last
            // two are added at the end. With zero builders the step is 0, but the loop body never
            // runs, so no modulo by zero happens.
            int trackingSteps = Convert.ToInt32(Math.Ceiling(Math.Abs(logCounter / 7.0))); //7 steps

            List<PrivacyPersonnelData> privacyData = null;
            // A negative value means the privacy setting has not been read yet; it is read once
            // and cached in the field.
            if (_sysSettingPrivacy < 0) _sysSettingPrivacy = IsSysSettingPrivacy(pDb);
            // Privacy data is gathered before any delete, so it still sees the person rows about
            // to be removed; it is processed after all deletes finish.
            if (_sysSettingPrivacy > 0) privacyData = MakePrivacyPersonnelData(pBatchModifyData, pDb, pTransaction);

            // Photo, supplementary and person rows are deleted once with index 1, while the loops
            // below pass indexes 0 to count-1, one per builder.
            DeleteTable(1, pDb, "BadgePhoto", pBatchModifyData, pBatchModifyData.PersonParamList, null, null, pTransaction);
            DeleteTable(1, pDb, "SUPP_BADGE", pBatchModifyData, pBatchModifyData.PersonParamList, null, null, pTransaction);
            DeleteTable(1, pDb, "supp_person", pBatchModifyData, pBatchModifyData.PersonParamList, null, null, pTransaction);
            DeleteTable(1, pDb, "Person", pBatchModifyData, pBatchModifyData.PersonParamList, null, null, pTransaction);

            for (int i = 1; i <= logCounter; i++)
            {
                DeleteTable(i - 1, pDb, "MAccGrp", pBatchModifyData, pBatchModifyData.PersonParamList, null, null, pTransaction);
                DeleteTable(i - 1, pDb, "BadgeCategories", pBatchModifyData, pBatchModifyData.PersonParamList, null, null, pTransaction);

                // Fires on every multiple of the step and on the last builder. Since the step is
                // at least count/7, this happens no more than seven times.
                if (i % trackingSteps == 0 || i == logCounter)
                {
                    InvokeProgressAction(1);
                    completedSteps++;
                }
            }

            InsertUpdatePanelHoliday(pBatchModifyData, pDb, pTransaction);

            for (int i = 1; i <= logCounter; i++)
            {
                DeleteTable(i - 1, pDb, "BadgeAccess", pBatchModifyData, pBatchModifyData.PersonParamList, null, null, pTransaction);
            }

            if(_sysSettingPrivacy > 0) ProcessDeleteBadgesPrivacyMode(privacyData, pDb, pTransaction);

            // Tops the total up to seven, e.g. 7-5=2 in the ten-builder case, so every delete
            // reports the same amount of progress.
            if (completedSteps < 7)
            {
                InvokeProgressAction(7 - completedSteps);
            }
        }


        /// <summary>
        /// Adds the current NewCount and ChangeCount properties into the Final totals. The zero
        /// branch and the add branch give the same sum, e.g. 0, then 5, then 5+3=8.
        /// </summary>
        private void SetFinalCount(long newCount, long updateCount)
        {
            if (FinalNewCount == 0)
                FinalNewCount = NewCount;
            else
                FinalNewCount = FinalNewCount + NewCount;

            if (FinalChangeCount == 0)
                FinalChangeCount = ChangeCount;
            else
                FinalChangeCount = FinalChangeCount + ChangeCount;
        }

        /// <summary>
        /// Processes every batch in BatchList on one open connection, each in its own transaction,
        /// so a failing batch is rolled back and marked unsuccessful while later batches still run.
        /// Errors outside a batch, such as a connection that fails to open or a null BatchList, are
        /// logged and not rethrown.
        /// </summary>
        public void UpdateBadgeRange()
        {
            try
            {
                if (DB != null)
                {
                    CommandTimeOut = CommandTimeOut;
                    using (var connection = DB.CreateConnection())
                    {
                        connection.Open();
                        //this  history data used in logging
                        BatchModifyData.LastWorkStation = String.Empty;
                        string badgesQueryString = null;
                        DataSet existingBadges = null;

                     //iterating batch list
                    foreach (var batch in BatchList)
                    {
                        //give the current badge range as params to the existing query builder so that if we change the batchmodifydata
                        //object it should automatically get the range we are interested about                        
                        BatchModifyData.BadgeLow = batch.BatchStartNumber;
                        // A BadgeHigh of 0 or less drops the range filter from the existing-badges
                        // query, so the range only applies when the batch end number is positive.
                        BatchModifyData.BadgeHigh = batch.BatchEndNumber;

                        // Each batch gets a fresh transaction; triggers are switched off inside it
                        // and switched back on just before commit.
                        var transaction = connection.BeginTransaction();
                        try
                        {
                            FlipTriggers(transaction, false);
                            // Starts as an empty Guid and is passed by reference to the add path's
                            // InsertBadges.
                            var empOpId = new Guid(Guid.Empty.ToString());

                            switch (BatchModifyData.BatchModifyType)
                            {
                                //UPDATE
                                case VelriRex.KnownObjects.BatchModifyType.Update:
                                    // Saves the caller's facility criterion (0 if there is none),
                                    // so it can be put back after the insert-driven update swaps
                                    // in the target facility.
                                    var bkupFacility = 0;
                                    if (BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                                    {
                                        bkupFacility = Convert.ToInt32(BatchModifyData.BadgeCritParamList.Item("facility").ParamValue);
                                    }

                                    existingBadges = new DataSet();
                                    // Read before InsertBadges, so it lists only badges that were
                                    // already at the target facility in this range before the
                                    // batch adds any.
                                    existingBadges = GetExistingBadges(DB, BatchModifyData, transaction);

                                    //first we need the badge count that would be updated
                                    var changeCount = GetChangeCount(DB, BatchModifyData, transaction);

                                    badgesQueryString = null;
                                    if (existingBadges.GotData())
                                    {
                                        var existingbadgeList = new List<string>();
                                        // Builds a quoted, comma-separated id list, e.g. rows A
                                        // and B give 'A','B', which UpdateBadges receives as text.
                                        var changeCountBadgeList = existingBadges.Tables[0].AsEnumerable().Select(r => r["caObjectID"]).ToList();
                                        foreach (var badge in changeCountBadgeList)
                                        {
                                            existingbadgeList.Add("'" + badge + "'");
                                        }
                                        badgesQueryString = String.Join(",", existingbadgeList);
                                    }
                                    ////second perform the batch insert to make sure that the queries can find the right parameters
                                    NewCount = InsertBadges(BatchModifyData, DB, transaction);
                                    // The facility criterion points at the target facility only
                                    // for this update call and is restored right after.
                                    if (NewCount > 0)
                                    {

                                        if (BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                                        {
                                            BatchModifyData.BadgeCritParamList.Item("facility").ParamValue = BatchModifyData.Facility;
                                        }
                                        UpdateBadges(BatchModifyData, DB, transaction, null, badgesQueryString);
                                    }
                                    InvokeProgressAction(1);

                                    if (BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                                    {
                                        BatchModifyData.BadgeCritParamList.Item("facility").ParamValue = bkupFacility;
                                    }
                                    // This sets the field; the local changeCount is the DataSet of
                                    // rows to change, fetched before the insert.
                                    this.changeCount = 0;
                                    //third side effects
                                    if (changeCount.GotData())
                                    {
                                        if (BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                                        {
                                            BatchModifyData.BadgeCritParamList.Item("facility").ParamValue = bkupFacility;
                                        }
                                        // Counts the rows fetched before the insert; UpdateBadges
                                        // then applies the side effects to them with the original
                                        // facility criterion back in place.
                                        this.changeCount = changeCount.Tables[0].Rows.Count;
                                        UpdateBadges(BatchModifyData, DB, transaction, changeCount);
                                    }
                                    break;
                                //ADD
                                case VelriRex.KnownObjects.BatchModifyType.Add:
                                    existingBadges = new DataSet();
                                    // Same existing-badge capture as the update path, taken before
                                    // the insert.
                                    existingBadges = GetExistingBadges(DB, BatchModifyData, transaction);
                                    badgesQueryString = null;
                                    if (existingBadges.GotData())
                                    {
                                        var existingbadgeList = new List<string>();
                                        var changeCountBadgeList = existingBadges.Tables[0].AsEnumerable().Select(r => r["caObjectID"]).ToList();
                                        foreach (var badge in changeCountBadgeList)
                                        {
                                            existingbadgeList.Add("'" + badge + "'");
                                        }
                                        badgesQueryString = String.Join(",", existingbadgeList);
                                    }

                                    NewCount = InsertBadges(BatchModifyData, DB, ref empOpId, transaction);
                                    InvokeProgressAction(1);
                                    // When nothing was inserted, eight units are reported in place
                                    // of the update step.
                                    if (NewCount > 0)
                                    {                                        
                                        // Adds a facility criterion when the badge parameters
                                        // carry a facility but the criteria do not. The added
                                        // criterion stays on the shared BatchModifyData for later
                                        // batches.
                                        if (BatchModifyData.BadgeParamsList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null
                                            && BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() == null)
                                        {
                                            batchModifyData.BadgeCritParamList.AddParam("facility", DbType.Int32, BatchModifyData.Facility);
                                        }
                                        UpdateBadges(BatchModifyData, DB, transaction, null, badgesQueryString);
                                    }
                                    else
                                        InvokeProgressAction(8);
                                    break;
                                //UPDATE CLEARANCE ONLY
                                case VelriRex.KnownObjects.BatchModifyType.UpdateClearance:
                                    // Clearance-only changes touch badges that already exist; no
                                    // insert happens on this path.
                                    var changeCountSet = GetChangeCount(DB, BatchModifyData, transaction);
                                    // When the facility is included, badges already at the target
                                    // facility are removed from the change set, so only the rest
                                    // are counted and updated.
                                    if (BatchModifyData.IncludeFaility)
                                    {
                                        existingBadges = new DataSet();
                                        existingBadges = GetExistingBadges(DB, BatchModifyData, transaction);
                                        if (existingBadges.GotData())
                                        {
                                            long badge = 0;
                                            foreach (DataRow row in existingBadges.Tables[0].Rows)
                                            {
                                                badge = MiscUtils.CheckInt64Null("Badge", row);

                                                // The matches are copied to a list before Delete, so
                                                // the query is not enumerated while its rows are
                                                // being deleted.
                                                var badgesEnumerable = changeCountSet.Tables[0].AsEnumerable().Where(r => r.Field<Int64>("badge") == badge);
                                                var badgesList = badgesEnumerable.ToList();
                                                foreach (var badgeRecord in badgesList)
                                                    badgeRecord.Delete();
                                                // AcceptChanges removes the rows marked deleted. The
                                                // next pass's Field reads then never hit a deleted
                                                // row, and Rows.Count below counts only the
                                                // remaining rows.
                                                changeCountSet.AcceptChanges();
                                            }
                                        }
                                    }
                                    if (changeCountSet.GotData())
                                        this.changeCount = changeCountSet.Tables[0].Rows.Count;
                                    else
                                        this.changeCount = 0;

                                    InvokeProgressAction(1);

                                
                                    // The property returns the field that was just set above.
                                    if (ChangeCount > 0)
                                        UpdateBadges(BatchModifyData, DB, transaction, changeCountSet);
                                    else
                                    {
                                        this.changeCount = 0;
                                        InvokeProgressAction(8);
                                    }
                                    break;
                                case VelriRex.KnownObjects.BatchModifyType.Delete:
                                    // For deletes, the change count is the number of badges
                                    // GetAllBadges reports for the range.
                                    ChangeCount = GetAllBadges(DB, BatchModifyData, transaction);

                                    InvokeProgressAction(1);
                                    if (ChangeCount > 0)
                                    {
                                        //first notify the server about panel deleted badges event
                                        if (BatchModifyData.SendBadgesToPanels)
                                        {
                                            // Panels are told about the deletions before the rows
                                            // are removed. The check after the switch skips the
                                            // delete type, so this call is not repeated.
                                            CallBatchDeletedBadges(batchModifyData, DB, transaction);
                                            notifyZenmezo = true;
                                        }
                                        InvokeProgressAction(1);
                                        // DeleteBadges reports seven units, so a delete batch
                                        // reports nine in both branches: 1+1+7 or 1+8.
                                        DeleteBadges(BatchModifyData, DB, transaction);
                                    }
                                    else
                                        InvokeProgressAction(8);
                                    break;
                            }
                            // For update, add and clearance batches the panel call runs after the
                            // changes, and only if something was inserted or changed.
                            if (NewCount > 0 || ChangeCount > 0)
                            {
                                if (BatchModifyData.BatchModifyType != BatchModifyType.Delete)
                                {
                                    if (BatchModifyData.SendBadgesToPanels)
                                    {
                                        CallBatchDeletedBadges(batchModifyData, DB, transaction);
                                        notifyZenmezo = true;
                                    }
                                }
                            }

                            // Triggers are switched back on inside the transaction before it
                            // commits; the catch path only rolls back.
                            FlipTriggers(transaction, true);
                            transaction.Commit();
                            batch.NewCount = NewCount;
                            batch.ChangeCount = ChangeCount;
                            batch.IsCompleted = true;
                            batch.IsSuccessful = true;
                            // Only committed batches are added to the Final totals.
                            SetFinalCount(batch.NewCount, batch.ChangeCount);
                        }
                        catch (Exception ex)
                        {
                            // Assigned, not appended, so ErrString keeps only the latest failure.
                            ErrString = Environment.NewLine + "Batch Id: " + batch.BatchId + " - " + ex.Message;
                            batch.IsCompleted = true;
                            batch.IsSuccessful = false;
                            batch.ErrorMessage = ErrString;
                            // Discards this batch's changes; the loop then continues with the next
                            // batch.
                            transaction.Rollback();
                        }
                        finally
                        {
                            transaction.Dispose();
                            // Passing the batch makes this its completion signal, sent on success
                            // and on failure.
                            InvokeProgressAction(1, batch);
                        }
                    }
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("UpdateBadgeRange() Error: {0}", ex);
            }
        }
        /// <summary>
        /// Fetches badges in the operator's partitions and the current range that are already at
        /// BatchModifyData.Facility. Every person and badge criterion is bound as a parameter named
        /// crit plus its name, whether or not the query text uses it. A failure is logged and
        /// rethrown, so inside UpdateBadgeRange it rolls back the batch.
        /// </summary>
        private DataSet GetExistingBadges(Database pDb, KnownObjects.BatchModifyData pBatchModifyData, DbTransaction pTransaction)
        {
            var queryString = GetExistingBadgesQueryString(pBatchModifyData);
            DataSet returnDataSet = null;
            try
            {
                // Returns null when the query is empty. Execution failures are logged and rethrown.
                // Callers check with GotData.
                if (!string.IsNullOrEmpty(queryString.ToString()))
                {
                    var sqlCommand = pDb.GetSqlStringCommand(queryString.ToString());
                    if (pBatchModifyData.PersonCritParamList != null)
                    {
                        foreach (var qpo in pBatchModifyData.PersonCritParamList)
                        {
                            pDb.AddInParameter(sqlCommand, "crit" + qpo.ParamName, qpo.DBType, qpo.ParamValue);
                        }
                    }
                    if (pBatchModifyData.BadgeCritParamList != null)
                    {
                        foreach (var qpo in pBatchModifyData.BadgeCritParamList)
                        {
                            pDb.AddInParameter(sqlCommand, "crit" + qpo.ParamName, qpo.DBType, qpo.ParamValue);
                        }
                    }
                    // Range parameters are bound under the same BadgeHigh > 0 test that adds them
                    // to the query text.
                    if (pBatchModifyData.BadgeHigh > 0)
                    {
                        pDb.AddInParameter(sqlCommand, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                        pDb.AddInParameter(sqlCommand, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                    }
                    pDb.AddInParameter(sqlCommand, "OperatorId", DbType.Guid, pBatchModifyData.OperatorId);
                    // This facility parameter is the target facility from
                    // BatchModifyData.Facility, not the value from the criteria list.
                    pDb.AddInParameter(sqlCommand, "facility", DbType.Int64, pBatchModifyData.Facility);
                    returnDataSet = pDb.ExecuteDataSet(sqlCommand, pTransaction);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetExistingBadges() Error: {0}", ex);
                throw;
            }
            return returnDataSet;
        }

        /// <summary>
        /// Runs the same query as GetExistingBadges, but the facility parameter comes from the
        /// facility criterion, or is -1 if there is none; with several such criteria the last one
        /// wins. Errors are logged and swallowed, leaving a null result.
        /// </summary>
        private DataSet GetModifyExistingBadges(Database pDb, KnownObjects.BatchModifyData pBatchModifyData, DbTransaction pTransaction)
        {
            var queryString = GetExistingBadgesQueryString(pBatchModifyData);
            DataSet returnDataSet = null;
            try
            {
                int facility = -1;
                if (!string.IsNullOrEmpty(queryString.ToString()))
                {
                    var sqlCommand = pDb.GetSqlStringCommand(queryString.ToString());
                    if (pBatchModifyData.PersonCritParamList != null)
                    {
                        foreach (var qpo in pBatchModifyData.PersonCritParamList)
                        {
                            pDb.AddInParameter(sqlCommand, "crit" + qpo.ParamName, qpo.DBType, qpo.ParamValue);
                        }
                    }
                    if (pBatchModifyData.BadgeCritParamList != null)
                    {
                        foreach (var qpo in pBatchModifyData.BadgeCritParamList)
                        {
                            pDb.AddInParameter(sqlCommand, "crit" + qpo.ParamName, qpo.DBType, qpo.ParamValue);
                            if(qpo.ParamName == "facility") facility = Convert.ToInt32(qpo.ParamValue);
                        }
                    }
                    if (pBatchModifyData.BadgeHigh > 0)
                    {
                        pDb.AddInParameter(sqlCommand, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                        pDb.AddInParameter(sqlCommand, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                    }
                    pDb.AddInParameter(sqlCommand, "OperatorId", DbType.Guid, pBatchModifyData.OperatorId);
                    pDb.AddInParameter(sqlCommand, "facility", DbType.Int64, facility);
                    returnDataSet = pDb.ExecuteDataSet(sqlCommand, pTransaction);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetExistingBadges() Error: {0}", ex);
            }
            return returnDataSet;
        }

        private StringBuilder GetExistingBadgesQueryString(KnownObjects.BatchModifyData pBatchModifyData)
        {
            StringBuilder returnString = new StringBuilder();
            returnString.Append("SELECT b.caObjectID, b.badge AS badge, b.facility AS facility ");
            returnString.Append(Environment.NewLine + @"FROM Person p");
            returnString.Append(Environment.NewLine + @"INNER JOIN Badge b ON p.personid = b.personid");
            returnString.Append(Environment.NewLine + @"WHERE b.personid = p.personid");
            returnString.Append(Environment.NewLine + @"AND p.personid IN (SELECT devicepartitions.caObjectID FROM OperatorPartitions INNER JOIN devicepartitions ON devicepartitions.PartitionId = OperatorPartitions.Partitionid WHERE OperatorPartitions.OperatorID = @OperatorId)");

            if (pBatchModifyData.BadgeHigh > 0)
            {
                returnString.Append(Environment.NewLine + @"AND b.badge >= " + dbNeutralParm("critBadgeLo"));
                returnString.Append(Environment.NewLine + @"AND b.badge <= " + dbNeutralParm("critBadgeHi"));
            }
            returnString.Append(Environment.NewLine + @"AND b.Facility = " + dbNeutralParm("facility"));
            return returnString;
        }

        /// <summary>
        /// Calls ca_sp_BatchProcessFlipTriggers with the enable flag inside the given transaction.
        /// When no stored-procedure delegate is set, nothing is called.
        /// </summary>
        private void FlipTriggers(DbTransaction transaction, bool enable)
        {
            var paramList = new QueryParamList();
            paramList.AddParam("enable", DbType.Boolean, enable);

            if (DBExecStoredProcInOutExtended != null)
                DBExecStoredProcInOutExtended("ca_sp_BatchProcessFlipTriggers", ref paramList, DB, CommandTimeOut, transaction);
        }

        /// <summary>
        /// Does nothing when no callback is set; the defaults report one unit with no batch.
        /// </summary>
        private void InvokeProgressAction(int step = 1, Batch batch = null)
        {
            if (BatchProgressAction != null)
            {
                BatchProgressAction(batch, step);
            }
        }

        /// <summary>
        /// Returns the access-group rows for one badge and facility, or null after logging when the
        /// query fails.
        /// </summary>
        private DataSet GetBadgeAccess(long badge, int facility, Database pDb, DbTransaction pTransaction)
        {
            DataSet returnDataSet = null;
            try
            {
                string sqlString = @"SELECT Badge, Facility, AGroupNo FROM BadgeAccess WHERE Badge = @Badge AND Facility = @Facility";
                var command = pDb.GetSqlStringCommand(sqlString);
                pDb.AddInParameter(command, "Badge", DbType.Int64, badge);
                pDb.AddInParameter(command, "Facility", DbType.Int32, facility);
                returnDataSet = pDb.ExecuteDataSet(command, pTransaction);
            }
            catch (Exception ex)
            {

                if (Log != null) Log.ErrorFormat("GetBadgeAccess() Error: {0}", ex);
            }
            return returnDataSet;
        }
    }
}
