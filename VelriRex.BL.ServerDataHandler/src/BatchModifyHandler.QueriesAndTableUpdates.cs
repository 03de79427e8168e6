/*
 * Builds and runs the SQL for a batch change to badge and person records. Every query joins Person
 * to Badge and keeps only persons whose ID appears as a caObjectID in devicepartitions for a
 * partition linked to @OperatorId in OperatorPartitions. The query builders append optional
 * filters for badge range, access group, person and badge criteria. The executing methods then
 * bind parameters whose names must match the placeholders those filters use: "crit" plus the
 * criterion name, critBadgeLo/critBadgeHi, OperatorId and, for dates, the bare ActvDate/ExprDate.
 * Every command runs on the caller's DbTransaction, and GetAllBadges also fills the class's badge,
 * facility and person list fields in batches of up to 1000.
 */
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using VelriRex.Logging;

namespace VelriRex.BL.ServerDataHandler
{
    public partial class BatchModifyHandler
    {

        public Guid AdminId { get; set; }

        /// <summary>
        /// Returns the caObjectID, badge and facility of every badge row that passes the batch
        /// filters for this operator; the text and the parameter bindings are built from the same
        /// conditions, so a filter added to one half must be added to the other.
        /// </summary>
        private DataSet GetChangeCount(Microsoft.Practices.EnterpriseLibrary.Data.Database pDb, BatchModifyData pBatchModifyData, DbTransaction pTransaction)
        {
            DataSet rDs = new DataSet();
            try
            {
                // A BadgeHigh of zero means no range filter, and BadgeLow is then ignored; this
                // one flag drives both the range text here and the critBadgeLo/critBadgeHi binding
                // below, which keeps them in step.
                bool hasBadgeCriteria = (pBatchModifyData.BadgeHigh != 0);

                StringBuilder lSqlStmt = new StringBuilder();
                // The WHERE repeats the join condition so that every later fragment, each starting
                // with "and", has a condition to attach to.
                lSqlStmt.Append("SELECT b.caObjectID, b.badge, b.facility " + Environment.NewLine)
                        .Append(Environment.NewLine + " from person p")
                        .Append(Environment.NewLine + "inner join badge b on p.personid = b.personid")
                        .Append(Environment.NewLine + "where b.personid = p.personid")
                        .Append(Environment.NewLine + "and p.personid in(SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join " +
                            " devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorId)");

                if (hasBadgeCriteria)
                {
                    lSqlStmt.Append(Environment.NewLine + "and b.badge >= " + dbNeutralParm("critBadgeLo"))
                            .Append(Environment.NewLine + "and b.badge <= " + dbNeutralParm("critBadgeHi"));
                }

                #region AccessCritParams

                // Each access entry names a sequence slot and carries a group number: ParamName
                // "AGroupNo3" with ParamValue 12 adds an EXISTS that needs a badgeaccess row for
                // the same badge and facility with AGSeq = 3 and AGroupNo = 12. Several positive
                // entries are ANDed, so a badge must hold all of them. The numbers go into the
                // text after Convert.ToInt32 rather than as parameters.
                if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0)
                {
                    StringBuilder lAccessClause = new StringBuilder();
                    StringBuilder lAccessClauseBody = new StringBuilder();

                    foreach (QueryParamObj lAcessParam in pBatchModifyData.AccessCritParamList)
                    {
                        if (Convert.ToInt32(lAcessParam.ParamValue) > 0) //Conditionally add access crit clause only if -1 is not selected
                        {
                            // Stripping "AGroupNo" must leave only digits, or Convert.ToInt32
                            // throws and the method logs and rethrows.
                            Int32 lAGSeqNo = Convert.ToInt32(lAcessParam.ParamName.Replace("AGroupNo", ""));

                            // Every entry with a positive value adds its own EXISTS clause.
                            lAccessClause.Clear();
                            {
                                lAccessClause.Append(" and exists(" + Environment.NewLine);
                                lAccessClause.Append(" select 1 from badgeaccess ba where b.badge = ba.badge " + Environment.NewLine);
                                lAccessClause.Append(" and b.facility = ba.facility ");
                                lAccessClause.Append(" and AGSeq = ");
                                lAccessClause.Append(lAGSeqNo);
                                lAccessClause.Append(" and ");
                                lAccessClause.Append("AGroupNo = ");
                                lAccessClause.Append(Convert.ToInt32(lAcessParam.ParamValue).ToString());
                                lAccessClause.Append(" AND b.Badge = ba.Badge)");

                                lSqlStmt.Append(lAccessClause.ToString());
                            }
                        }
                    }
                }
                #endregion

                // Each criterion in this list is bound later as a parameter named "crit" plus its
                // ParamName, and the alias tells BuildWhereClause which table's columns to use.
                if (pBatchModifyData.PersonCritParamList.Count > 0)
                {
                    lSqlStmt.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
                }

                if (pBatchModifyData.BadgeCritParamList.Count > 0)
                {
                    lSqlStmt.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));

                    #region LongDateTime

                    // for LongDateTime data types...
                    QueryParamObj lQueryParam = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ActvDate").
                        FirstOrDefault();
                    // An activation date criterion keeps only badges that expire after it:
                    // DATEDIFF(MINUTE, ExprDate, @ActvDate) < 0 means ExprDate is later. If
                    // ExprDate is two days after @ActvDate, the result is -2880 and the row stays.
                    // A null ExprDate is replaced by @ActvDate + 1, one day later, so badges with
                    // no expiry pass.
                    if (lQueryParam != null && !lQueryParam.ParamValue.Equals(System.DBNull.Value))
                    {
                        lSqlStmt.Append(" AND (DATEDIFF(MINUTE, ISNULL(b.ExprDate, @ActvDate + 1), @ActvDate) < 0) ");
                    }
                    lQueryParam = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ExprDate").
                        FirstOrDefault();
                    if (lQueryParam != null && !lQueryParam.ParamValue.Equals(System.DBNull.Value))
                    {
                        // An expiry date criterion keeps only badges that start before it:
                        // DATEDIFF(MINUTE, ActvDate, @ExprDate) > 0. A null ActvDate becomes
                        // @ExprDate - 1, which is one day earlier, so the row passes.
                        lSqlStmt.Append(" AND (DATEDIFF(MINUTE, ISNULL(b.ActvDate, @ExprDate - 1), @ExprDate) > 0) ");
                    }

                    #endregion
                }

                if (!string.IsNullOrEmpty(lSqlStmt.ToString()))
                {
                    DbCommand lDbCommand = pDb.GetSqlStringCommand(lSqlStmt.ToString());

                    // The date conditions above use the unprefixed names @ActvDate and @ExprDate,
                    // so those two values are bound here under their bare names as well as with
                    // the "crit" prefix in the loop further down.
                    if (pBatchModifyData.BadgeCritParamList != null)
                    {
                        QueryParamObj lQueryParam = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ActvDate").
                            FirstOrDefault();
                        if (lQueryParam != null && !lQueryParam.ParamValue.Equals(System.DBNull.Value))
                        {
                            pDb.AddInParameter(lDbCommand, lQueryParam.ParamName, lQueryParam.DBType, lQueryParam.ParamValue);
                        }
                        lQueryParam = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ExprDate").
                            FirstOrDefault();
                        if (lQueryParam != null && !lQueryParam.ParamValue.Equals(System.DBNull.Value))
                        {
                            pDb.AddInParameter(lDbCommand, lQueryParam.ParamName, lQueryParam.DBType, lQueryParam.ParamValue);
                        }
                    }

                    if (pBatchModifyData.PersonCritParamList != null)
                    {
                        foreach (QueryParamObj lSearchCriteria in pBatchModifyData.PersonCritParamList)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }

                    if (pBatchModifyData.BadgeCritParamList != null)
                    {
                        foreach (QueryParamObj lSearchCriteria in pBatchModifyData.BadgeCritParamList)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }

                    if (hasBadgeCriteria)
                    {
                        pDb.AddInParameter(lDbCommand, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                        pDb.AddInParameter(lDbCommand, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                    }

                    if (pBatchModifyData.OperatorId != null)
                    {
                        pDb.AddInParameter(lDbCommand, "OperatorId", DbType.Guid, pBatchModifyData.OperatorId);
                    }

                    // Running on the caller's transaction lets the query see changes made earlier
                    // in the same transaction.
                    rDs = pDb.ExecuteDataSet(lDbCommand, pTransaction);
                }
            }
            catch (Exception ex)
            {
                // Logging and rethrowing leaves the caller's transaction handling to decide on
                // rollback.
                if (Log != null)
                    Log.ErrorFormat("GetChangeCount() Error: {0}", ex);
                throw;
            }
            return rDs;
        }

        /// <summary>
        /// Returns a SQL query that will select the distinct person IDs of users who have more than 1 facility/badge record
        /// Still allows for selection of proper partitions as well.
        /// </summary>
        /// <param name="pBatchModifyData"></param>
        /// <returns></returns>
        private StringBuilder GetSelectQueryStringForSuppBadge(BatchModifyData pBatchModifyData)
        {
            // Counting the joined rows per person in HAVING count(*) > 1 keeps persons with two or
            // more badge rows. No parameters are bound here, so whoever runs the query must bind
            // @OperatorId.
            var sql = new StringBuilder();

            sql.Append("SELECT p.personid FROM Person p INNER JOIN Badge b ON p.personid = b.personid ")
                .Append(Environment.NewLine + "WHERE b.personid = p.personid ")
                .Append(Environment.NewLine + "AND p.personid IN (SELECT devicepartitions.caObjectID FROM OperatorPartitions INNER JOIN devicepartitions ON devicepartitions.PartitionId = OperatorPartitions.Partitionid WHERE OperatorPartitions.OperatorID = @OperatorId)")
                .Append(Environment.NewLine + "GROUP BY p.PersonID HAVING count(*) > 1 ");

            return sql;
        }

        /// <summary>
        /// Returns a SQL query fragment used to build a full query later
        /// </summary>
        /// <param name="pBatchModifyData"></param>
        /// <returns></returns>
        private StringBuilder GetWhereClause(BatchModifyData pBatchModifyData)
        {
            // Returns only filter text, each condition starting with AND, for a query that already
            // has a WHERE and the aliases p and b. The badge range is added only when BadgeHigh is
            // above zero, so whatever binds critBadgeLo/critBadgeHi must use the same test.
            StringBuilder lSqlStmt = new StringBuilder();
            if (pBatchModifyData.BadgeHigh > 0)
            {
                lSqlStmt.Append(Environment.NewLine + "AND b.badge >= " + dbNeutralParm("critBadgeLo"))
                        .Append(Environment.NewLine + "AND b.badge <= " + dbNeutralParm("critBadgeHi"));
            }
            #region AccessCritParams
            // Here every access value goes into one IN list, with no AGSeq check and no skipping
            // of values of zero or below. Values 5 and 7 give "aGroupNo IN (5,7 ))", so a badge
            // passes if it holds any one of them.
            if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0)
            {
                lSqlStmt.Append(" AND EXISTS (" + Environment.NewLine);
                lSqlStmt.Append(" SELECT 1 from badgeaccess ba WHERE b.badge = ba.badge " + Environment.NewLine);
                lSqlStmt.Append(" AND b.facility = ba.facility AND aGroupNo IN (");
                StringBuilder lAccessClauseBody = new StringBuilder();
                foreach (QueryParamObj lAcessParam in pBatchModifyData.AccessCritParamList)
                {
                    // A comma is written only before the second and later values, so the list has
                    // no leading comma.
                    if (!string.IsNullOrEmpty(lAccessClauseBody.ToString()))
                    {
                        lAccessClauseBody.Append(",");
                    }
                    lAccessClauseBody.Append(Convert.ToInt32(lAcessParam.ParamValue).ToString());
                }
                lSqlStmt.Append(lAccessClauseBody.ToString() + " ))");
            }
            #endregion
            if (pBatchModifyData.PersonCritParamList.Count > 0)
            {
                lSqlStmt.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
            }

            if (pBatchModifyData.BadgeCritParamList.Count > 0)
            {
                lSqlStmt.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
            }

            return lSqlStmt;
        }

        /// <summary>
        /// Gets the SQL query that selects the badge and person IDs of the batch to be deleted
        /// </summary>
        /// <param name="pBatchModifyData"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private StringBuilder GetDeletedQueryString(BatchModifyData pBatchModifyData, string tableName)
        {
            // An empty or null tableName gives a SELECT of badge, facility and personid. Any other
            // name gives "DELETE tableName" over the same joins and filters. The name is written
            // into the text as it stands, not bound as a parameter.
            StringBuilder lStrSQL = new StringBuilder(); //utilize .append
            if (string.IsNullOrEmpty(tableName))
            {
                lStrSQL.Append("SELECT b.badge AS badge, b.facility AS facility, p.personid AS personid ");
            }
            else
            {
                lStrSQL.Append(string.Format("DELETE {0} ", tableName));
            }

            lStrSQL.Append(Environment.NewLine + "FROM Person p")
                .Append(Environment.NewLine + "INNER JOIN Badge b ON p.personid = b.personid")
                .Append(Environment.NewLine + "WHERE b.personid = p.personid");

            // Only badgephoto gets this extra condition, which ties its personid to the person row
            // being matched.
            if (tableName == "badgephoto")
            {
                lStrSQL.Append(Environment.NewLine + string.Format("AND {0}.personid = p.personid", tableName));
            }

            lStrSQL.Append(Environment.NewLine + "AND p.personid IN (SELECT devicepartitions.caObjectID FROM OperatorPartitions INNER JOIN devicepartitions ON devicepartitions.PartitionId = OperatorPartitions.Partitionid WHERE OperatorPartitions.OperatorID = @OperatorId)");

            // The badge range uses the BadgeHigh > 0 test, and GetAllBadges binds the range under
            // the same test, so the placeholders and parameters stay in step.
            if (pBatchModifyData.BadgeHigh > 0)
            {
                lStrSQL.Append(Environment.NewLine + "AND b.badge >= " + dbNeutralParm("critBadgeLo"));
                lStrSQL.Append(Environment.NewLine + "AND b.badge <= " + dbNeutralParm("critBadgeHi"));
            }

            #region AccessCritParams
            // Like GetWhereClause, this puts every access value into one IN list, so a badge with
            // any one of the listed groups passes.
            if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0)
            {
                lStrSQL.Append(" AND EXISTS (" + Environment.NewLine);
                lStrSQL.Append(" SELECT 1 from badgeaccess ba WHERE b.badge = ba.badge " + Environment.NewLine);
                lStrSQL.Append(" AND b.facility = ba.facility AND aGroupNo IN (");
                StringBuilder lAccessClauseBody = new StringBuilder();
                foreach (QueryParamObj lAcessParam in pBatchModifyData.AccessCritParamList)
                {
                    if (!string.IsNullOrEmpty(lAccessClauseBody.ToString()))
                    {
                        lAccessClauseBody.Append(",");
                    }
                    lAccessClauseBody.Append(Convert.ToInt32(lAcessParam.ParamValue).ToString());
                }
                lStrSQL.Append(lAccessClauseBody.ToString() + " ))");
            }
            #endregion
            if (pBatchModifyData.PersonCritParamList.Count > 0)
            {
                lStrSQL.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
            }

            if (pBatchModifyData.BadgeCritParamList.Count > 0)
            {
                lStrSQL.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
            }

            return lStrSQL;
        }

        /// <summary>
        /// Runs the SELECT form of GetDeletedQueryString and returns how many badge rows matched.
        /// Errors are logged but not rethrown: the caller gets zero if the query fails, or the full
        /// row count if the failure happens while the lists are being built.
        /// </summary>
        private Int64 GetAllBadges(Microsoft.Practices.EnterpriseLibrary.Data.Database pDb, BatchModifyData pBatchModifyData, DbTransaction pTransaction)
        {
            Int64 rBadgeCount = 0;
            try
            {
                StringBuilder lSqlStmt = GetDeletedQueryString(pBatchModifyData, String.Empty);
                DataSet rDs = null;

                if (!string.IsNullOrEmpty(lSqlStmt.ToString()))
                {
                    DbCommand lDbCommand = pDb.GetSqlStringCommand(lSqlStmt.ToString());
                    if (pBatchModifyData.PersonCritParamList != null)
                    {
                        foreach (QueryParamObj lSearchCriteria in pBatchModifyData.PersonCritParamList)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }
                    if (pBatchModifyData.BadgeCritParamList != null)
                    {
                        foreach (QueryParamObj lSearchCriteria in pBatchModifyData.BadgeCritParamList)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }
                    if (pBatchModifyData.BadgeHigh > 0)
                    {
                        pDb.AddInParameter(lDbCommand, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                        pDb.AddInParameter(lDbCommand, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                    }
                    if (pBatchModifyData.OperatorId != null)
                    {
                        pDb.AddInParameter(lDbCommand, "OperatorId", DbType.Guid, pBatchModifyData.OperatorId);
                    }
                    rDs = pDb.ExecuteDataSet(lDbCommand, pTransaction);
                    // The match count is the number of rows in the first result table, with one
                    // row per badge record, so a person with two badges counts twice.
                    if (rDs.Tables.Count > 0)
                    {
                        rBadgeCount = rDs.Tables[0].Rows.Count;

                        if (rBadgeCount > 0)
                        {
                            // The three list fields are replaced only when rows exist. With no
                            // matches they keep whatever an earlier call left in them, or stay
                            // null.
                            _badgeBuilderList = new List<StringBuilder>();
                            _facilityBulderList = new List<StringBuilder>();
                            _personBuilderList = new List<StringBuilder>();

                            StringBuilder sbBadges = new StringBuilder();
                            StringBuilder sbFacilities = new StringBuilder();
                            StringBuilder sbPersons = new StringBuilder();
                            // i counts rows from 1, and a batch closes on every 1000th row and on
                            // the last row: 2500 rows give batches of 1000, 1000 and 500, with the
                            // same row positions in all three lists.
                            long i = 1;

                            foreach (DataRow dr in rDs.Tables[0].Rows)
                            {
                                sbBadges.Append(dr["badge"].ToString() + ", ");
                                sbFacilities.Append(dr["facility"].ToString() + ", ");
                                sbPersons.Append("'" + dr["personid"].ToString() + "', ");
                                if (i % 1000 == 0 || i == rBadgeCount)
                                {
                                    // Each value is followed by ", ", and removing one character
                                    // at Length - 2 drops only the final comma, which leaves a
                                    // trailing space: "1, 2, 3 ". Person IDs are wrapped in single
                                    // quotes so the batch reads as a list of strings.
                                    sbBadges.Remove(sbBadges.Length - 2, 1);
                                    _badgeBuilderList.Add(sbBadges);

                                    sbFacilities.Remove(sbFacilities.Length - 2, 1);
                                    _facilityBulderList.Add(sbFacilities);

                                    sbPersons.Remove(sbPersons.Length - 2, 1);
                                    _personBuilderList.Add(sbPersons);

                                    //Clear buffer
                                    sbBadges = new StringBuilder();
                                    sbFacilities = new StringBuilder();
                                    sbPersons = new StringBuilder();
                                }
                                i += 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetAllBadges() Error: {0}", ex);
            }
            return rBadgeCount;
        }

        /// <summary>
        /// Build the SQL update statement -- modifies column X to become value Y where condition
        /// </summary>
        /// <param name="pTableName"></param>
        /// <param name="pQueryParamList"></param>
        /// <param name="pBatchModifyData"></param>
        /// <param name="pAccessGroupJoinParams"></param>
        /// <param name="pUserfieldsJoinParams"></param>
        private void UpdateTable(Microsoft.Practices.EnterpriseLibrary.Data.Database pDb, string pTableName, BatchModifyData pBatchModifyData, QueryParamList pQueryParamList, QueryParamList pAccessGroupJoinParams, QueryParamList pUserfieldsJoinParams, DbTransaction pTransaction, string existingBadges = null, DataSet BadgeExists = null)
        {
            // Runs one UPDATE built by GenerateUpdateSQLB, which is told only whether access group
            // or user field join parameters exist. existingBadges and BadgeExists are passed
            // through to it unchanged. New column values in pQueryParamList are bound under their
            // own names, while filters and join parameters get the "crit" prefix.
            string lSqlStatement = null;

            try
            {
                bool lAccessGroupJoin = false;
                if (pAccessGroupJoinParams != null && pAccessGroupJoinParams.Count > 0)
                {
                    lAccessGroupJoin = true;
                }
                bool lUserfieldsJoin = false;
                if (pUserfieldsJoinParams != null && pUserfieldsJoinParams.Count > 0)
                {
                    lUserfieldsJoin = true;
                }

                lSqlStatement = GenerateUpdateSQLB(pTableName, pQueryParamList, pBatchModifyData, lAccessGroupJoin, lUserfieldsJoin, existingBadges, BadgeExists);

                if (!string.IsNullOrEmpty(lSqlStatement))
                {
                    DbCommand lDbCommand = pDb.GetSqlStringCommand(lSqlStatement);

                    if (pQueryParamList != null)
                    {
                        foreach (QueryParamObj lQueryParam in pQueryParamList)
                        {
                            pDb.AddInParameter(lDbCommand, lQueryParam.ParamName, lQueryParam.DBType, lQueryParam.ParamValue);
                        }
                    }

                    if (pBatchModifyData.PersonCritParamList != null)
                    {
                        foreach (QueryParamObj lSearchCriteria in pBatchModifyData.PersonCritParamList)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }

                    // This criteria block is skipped for an empty list as well as a null one. The
                    // date values are bound a second time under their bare names because the date
                    // conditions use @ActvDate and @ExprDate.
                    if (pBatchModifyData.BadgeCritParamList != null && pBatchModifyData.BadgeCritParamList.Count > 0)
                    {
                        foreach (QueryParamObj lSearchCriteria in pBatchModifyData.BadgeCritParamList)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                        QueryParamObj lQueryParam = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ActvDate").
                            FirstOrDefault();
                        if (lQueryParam != null && !lQueryParam.ParamValue.Equals(System.DBNull.Value))
                        {
                            pDb.AddInParameter(lDbCommand, lQueryParam.ParamName, lQueryParam.DBType, lQueryParam.ParamValue);
                        }
                        lQueryParam = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ExprDate").
                            FirstOrDefault();
                        if (lQueryParam != null && !lQueryParam.ParamValue.Equals(System.DBNull.Value))
                        {
                            pDb.AddInParameter(lDbCommand, lQueryParam.ParamName, lQueryParam.DBType, lQueryParam.ParamValue);
                        }
                    }

                    if (pAccessGroupJoinParams != null && pAccessGroupJoinParams.Count > 0)
                    {
                        foreach (QueryParamObj lSearchCriteria in pAccessGroupJoinParams)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }
                    if (pUserfieldsJoinParams != null && pUserfieldsJoinParams.Count > 0)
                    {
                        foreach (QueryParamObj lSearchCriteria in pUserfieldsJoinParams)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }

                    // The range is bound when either bound is nonzero, so BadgeLow 100 with
                    // BadgeHigh 0 still binds both values.
                    if (pBatchModifyData.BadgeLow != 0 || pBatchModifyData.BadgeHigh != 0)
                    {
                        pDb.AddInParameter(lDbCommand, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                        pDb.AddInParameter(lDbCommand, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                    }

                    // OperatorId and LastWorkStation are bound every time, with no null check.
                    pDb.AddInParameter(lDbCommand, "OperatorId", DbType.Guid, pBatchModifyData.OperatorId);
                    pDb.AddInParameter(lDbCommand, "LastWorkStation", DbType.String, pBatchModifyData.LastWorkStation);

                    pDb.ExecuteNonQuery(lDbCommand, pTransaction);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateTable() Error: {0}", ex);
                // Rethrowing after logging lets the caller's transaction see the failure.
                throw;
            }
        }

        /// <summary>
        /// Runs one DELETE from GenerateDeleteSQL, which receives the table name, index and batch
        /// data. The parameters are bound the same way as in UpdateTable, except that the bare date
        /// parameters and LastWorkStation are not bound here.
        /// </summary>
        private void DeleteTable(int index, Microsoft.Practices.EnterpriseLibrary.Data.Database pDb, string pTableName, BatchModifyData pBatchModifyData,
            QueryParamList pQueryParamList, QueryParamList pAccessGroupJoinParams, QueryParamList pUserfieldsJoinParams, DbTransaction pTransaction)
        {
            try
            {
                string lSqlStatement = null;
                bool lAccessGroupJoin = false;
                if (pAccessGroupJoinParams != null && pAccessGroupJoinParams.Count > 0)
                {
                    lAccessGroupJoin = true;
                }
                bool lUserfieldsJoin = false;
                if (pUserfieldsJoinParams != null && pUserfieldsJoinParams.Count > 0)
                {
                    lUserfieldsJoin = true;
                }

                lSqlStatement = GenerateDeleteSQL(pTableName, index, pBatchModifyData);

                if (!string.IsNullOrEmpty(lSqlStatement))
                {
                    DbCommand lDbCommand = pDb.GetSqlStringCommand(lSqlStatement);

                    if (pQueryParamList != null)
                    {
                        foreach (QueryParamObj lQueryParam in pQueryParamList)
                        {
                            pDb.AddInParameter(lDbCommand, lQueryParam.ParamName, lQueryParam.DBType, lQueryParam.ParamValue);
                        }
                    }
                    if (pBatchModifyData.PersonCritParamList != null)
                    {
                        foreach (QueryParamObj lSearchCriteria in pBatchModifyData.PersonCritParamList)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }
                    if (pBatchModifyData.BadgeCritParamList != null)
                    {
                        foreach (QueryParamObj lSearchCriteria in pBatchModifyData.BadgeCritParamList)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }
                    if (pAccessGroupJoinParams != null && pAccessGroupJoinParams.Count > 0)
                    {
                        foreach (QueryParamObj lSearchCriteria in pAccessGroupJoinParams)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }
                    if (pUserfieldsJoinParams != null && pUserfieldsJoinParams.Count > 0)
                    {
                        foreach (QueryParamObj lSearchCriteria in pUserfieldsJoinParams)
                        {
                            pDb.AddInParameter(lDbCommand, "crit" + lSearchCriteria.ParamName, lSearchCriteria.DBType, lSearchCriteria.ParamValue);
                        }
                    }
                    // Here the range is bound only when BadgeHigh is nonzero, a different test
                    // from the one UpdateTable uses.
                    if (pBatchModifyData.BadgeHigh != 0)
                    {
                        pDb.AddInParameter(lDbCommand, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                        pDb.AddInParameter(lDbCommand, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                    }
                    // When Item finds no Facility criterion, critFacility is bound from the
                    // batch's own Facility. When the criterion exists, the crit loop above has
                    // already added critFacility, so binding it here would add it twice.
                    QueryParamObj lFacilityParam = pBatchModifyData.BadgeCritParamList.Item("Facility");
                    if (lFacilityParam == null)
                    {
                        pDb.AddInParameter(lDbCommand, "critFacility", DbType.Int32, pBatchModifyData.Facility);
                    }
                    if (pBatchModifyData.OperatorId != null)
                    {
                        pDb.AddInParameter(lDbCommand, "OperatorId", DbType.Guid, pBatchModifyData.OperatorId);
                    }

                    // The delete runs on the caller's transaction, and an error is logged and
                    // rethrown so the caller can roll back.
                    pDb.ExecuteNonQuery(lDbCommand, pTransaction);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("DeleteTable() Error: {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// This method inserts or updates panel holiday based on access groups
        /// </summary>
        /// <param name="pBatchModifyData"></param>
        private void InsertUpdatePanelHoliday(BatchModifyData pBatchModifyData, Database pDB, DbTransaction transaction, DataSet dsExistingBadges = null)
        {
            // With no BaseDatabaseHandler the method does nothing, because the panel lookup needs
            // it.
            if (BaseDatabaseHandler == null) { return; }

            // Errors here are logged and not rethrown, so a failed panel update does not stop the
            // caller or its transaction.
            try
            {
                List<Int32> accessGroupnoList = new List<Int32>();

                //get a list of all access groups with the selected badge
                for (long i = pBatchModifyData.BadgeLow; i <= pBatchModifyData.BadgeHigh; i++)
                {
                    DataSet badgeAccessDs = GetBadgeAccess(i, pBatchModifyData.Facility, pDB, transaction);
                    if (Telratix.Common.MiscUtils.GotData(badgeAccessDs))
                    {
                        foreach (DataRow accesRow in badgeAccessDs.Tables[0].Rows)
                        {
                            Int32 accessGroup = Telratix.Common.MiscUtils.CheckIntNull("AGroupNo", accesRow);
                            // The Contains check keeps each access group number once, whichever
                            // badge it was found on.
                            if (!accessGroupnoList.Contains(accessGroup))
                            {
                                accessGroupnoList.Add(accessGroup);
                            }
                        }
                    }
                }

                //get all panels associated with these access groups and insert their panel/holiday relations
                if (accessGroupnoList != null && accessGroupnoList.Count > 0)
                {
                    string errorMessage = string.Empty;
                    // The distinct group numbers are passed as one comma-separated string, such as
                    // "5,7", along with CompanyNumber to find the panels that use any of those
                    // groups.
                    string accessGroupList = string.Join(",", accessGroupnoList);
                    DataSet panelNoDs = BaseDatabaseHandler.GetPanelNosByAccessGroup(CompanyNumber, accessGroupList, ref errorMessage);

                    if (Telratix.Common.MiscUtils.GotData(panelNoDs))
                    {
                        foreach (DataRow panelRow in panelNoDs.Tables[0].Rows)
                        {
                            // Each panel row's PnlRef becomes the panel number, and the stored
                            // procedure runs once per panel on the same connection and
                            // transaction.
                            int panelNo = Telratix.Common.MiscUtils.NullableIntToInt(panelRow["PnlRef"]);

                            bool hasChanged = false;

                            QueryParamList queryParams = new QueryParamList();
                            queryParams.AddParam("pPanelNo", DbType.Int32, panelNo);
                            queryParams.AddParam("LastWorkstation", DbType.String, pBatchModifyData.LastWorkStation);
                            // hasChanged is always sent as false.
                            queryParams.AddParam("hasChanged", DbType.Boolean, hasChanged);

                            DBExecStoredProc("ca_sp_InsertUpdatePanelHoliday", queryParams, pDB, transaction);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("InsertUpdatePanelHoliday() Error: {0}", ex);
            }
        }
    }
}
