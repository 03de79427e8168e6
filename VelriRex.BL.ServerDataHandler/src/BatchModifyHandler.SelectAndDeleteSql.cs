/*
 * Builds SQL text for batch changes to people and badges, and runs one insert directly. The text
 * covers an update, optionally preceded by partition link changes, two selects of badge and
 * facility pairs, per-table deletes, and an insert into Delete_Badges for badges whose facility is
 * changing. Most builders start from person inner-joined to badge. They can add a badgeaccess join
 * on the critAGSeq slot and a UserFields join on critUserFieldID, then a badge range, name filters
 * and criteria clauses. Apart from NotifyZENMEZOFacilityChange, they return text with named
 * placeholders that the caller must bind. GenerateDeleteSQL reads _badgeBuilderList and
 * _facilityBulderList at a given index, so those lists must be filled first.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telratix.Common;
using CardAccess.Settings;
using VelriRex.Logging;

namespace VelriRex.BL.ServerDataHandler
{
    public partial class BatchModifyHandler
    {
        /// <summary>
        /// Generate Update queries for different tables
        /// </summary>
        /// <param name="pTableName">Table Name for which Update Query is Generated </param>
        /// <param name="pUpdateParams">Update parameters</param>
        /// <param name="pBatchModifyData">Batch Modify Data</param>
        /// <param name="pAccessGroupUpdate">Flag to indicate if Access Group Update</param>
        /// <param name="pUserfieldsUpdate">Flag to indicate if UserField update</param>
        /// <returns>Dynamically generated Upadte String</returns>
        private string GenerateUpdateSQLB(string pTableName, QueryParamList pUpdateParams, BatchModifyData pBatchModifyData, Boolean pAccessGroupUpdate, Boolean pUserfieldsUpdate,string existingBadges =null,DataSet BadgeExists =null)
        {
            // The returned text can hold several statements one after another: partition delete,
            // partition insert, the main update or select, and an optional BadgeAccess update.
            StringBuilder sbQuery = new StringBuilder();

            // When there are no update parameters and no partition to include, nothing is built
            // and the method returns an empty string.
            if (pUpdateParams.Count > 0 || batchModifyData.IncludePartitoinID != Guid.Empty)
            {
                // A BadgeHigh of 0 means no badge range was given, so the range filters in the
                // main statement are left out.
                bool isBadgeRange = pBatchModifyData.BadgeHigh != 0;
                #region Update Partitions
                // Partition links are rewritten only when a partition is to be included and no
                // existingBadges list was passed. The DELETE removes DevicePartitions rows for
                // people the operator can see who hold a badge in the critBadgeLo to critBadgeHi
                // range.
                if ((!pBatchModifyData.IncludePartitoinID.Equals(Guid.Empty)) && (existingBadges == null))
                {

                    sbQuery.Append("Delete from DevicePartitions" + Environment.NewLine);
                    sbQuery.Append("where caObjectID in " + Environment.NewLine);
                    sbQuery.Append("(" + Environment.NewLine);
                    sbQuery.Append(@"select p.PersonID FROM Person p inner join Badge b on b.PersonID = p.PersonID where p.PersonID in ( SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorId)" + Environment.NewLine);

                    // For a badge transfer on any table other than Badge, the subquery is limited
                    // to people whose last name is Unassigned. A newline is added first so the
                    // text does not run into the subquery line.
                    if (BatchModifyData.BatchModifyType == BatchModifyType.TransferBadge && !pTableName.Equals("Badge"))
                        sbQuery.Append(Environment.NewLine + "and p.LASTNAME = 'Unassigned'");
                    sbQuery.Append("and b.Badge >= " + dbNeutralParm("critBadgeLo") + Environment.NewLine);
                    sbQuery.Append("and b.Badge <= " + dbNeutralParm("critBadgeHi") + Environment.NewLine);

                    // The badge criteria go inside the subquery, so they narrow which people lose
                    // links, not which partitions.
                    if (pBatchModifyData.BadgeCritParamList != null && pBatchModifyData.BadgeCritParamList.Count > 0)
                    {
                        sbQuery.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
                    }
                    // Closes the IN subquery. The partition conditions after it apply to the
                    // DevicePartitions rows being deleted.
                    sbQuery.Append(")" + Environment.NewLine);
                    // For the admin operator, every link except those to the admin's primary
                    // partitions is removed. For any other operator, only links to that operator's
                    // non-primary partitions are removed.
                    if (AdminId.Equals(pBatchModifyData.OperatorId))
                    {
                        sbQuery.Append("and PartitionID not in (Select PartitionID From OperatorPartitions Where OperatorID = @OperatorId and IsPrimaryPartition = 1)" + Environment.NewLine);
                    }
                    else
                    {
                        sbQuery.Append("and PartitionID in (Select PartitionID From OperatorPartitions Where OperatorID = @OperatorId and IsPrimaryPartition = 0)" + Environment.NewLine);
                    }
                    // The blank line separates the DELETE from the INSERT so both run as one
                    // batch.
                    sbQuery.Append(Environment.NewLine);

                    // Links each matching person to IncludePartitoinID, with the Guid written into
                    // the text as a quoted literal. DISTINCT keeps a person with several badges in
                    // range to a single row.
                    sbQuery.Append("insert into DevicePartitions (PartitionID,caObjectID)" + Environment.NewLine);
                    sbQuery.Append("select distinct'" + pBatchModifyData.IncludePartitoinID + "', p.PersonID FROM Person p" + Environment.NewLine);
                    sbQuery.Append("inner join Badge b on b.PersonID = p.PersonID" + Environment.NewLine);
                    sbQuery.Append("where" + Environment.NewLine);
                    sbQuery.Append("b.Badge >= " + dbNeutralParm("critBadgeLo") + Environment.NewLine);
                    sbQuery.Append("and b.Badge <= " + dbNeutralParm("critBadgeHi") + Environment.NewLine);
                    if (pBatchModifyData.BadgeCritParamList != null && pBatchModifyData.BadgeCritParamList.Count > 0)
                    {
                        sbQuery.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
                        sbQuery.Append(" " + Environment.NewLine);
                    }

                    // The insert uses the same transfer rule, but it filters on the given first
                    // and last name rather than on Unassigned. No name filter is added when
                    // PersonParamList is null.
                    if (BatchModifyData.BatchModifyType == BatchModifyType.TransferBadge && !pTableName.Equals("Badge"))
                    {
                        if (pBatchModifyData.PersonParamList != null)
                        {

                            QueryParamObj param = pBatchModifyData.PersonParamList.Item("frstname");
                            if (param != null)
                            {
                                // Single quotes are doubled so a name such as D'Arcy stays inside
                                // the SQL literal as D''Arcy.
                                string firstname = param.ParamValue.ToString().Replace("'", "''");
                                sbQuery.Append(Environment.NewLine + "AND p.FRSTNAME = '" + firstname + "'");
                            }
                            param = pBatchModifyData.PersonParamList.Item("lastname");
                            if (param != null)
                            {
                                string lastname = param.ParamValue.ToString().Replace("'", "''");
                                sbQuery.Append(Environment.NewLine + "AND p.LASTNAME = '" + lastname + "'");
                            }
                        }
                    }


                    // Skips people already linked to the partition, so running the batch again
                    // adds no duplicate links.
                    sbQuery.Append("AND NOT EXISTS" + Environment.NewLine);
                    sbQuery.Append("(select 1 FROM DevicePartitions AS dp WHERE b.PersonID = dp.caObjectID AND '" + pBatchModifyData.IncludePartitoinID + "' = dp.PartitionID)" + Environment.NewLine);
                    sbQuery.Append(Environment.NewLine);
                }
                #endregion
                // For BadgeAccess no UPDATE is produced. A select of badge and facility with the
                // same joins and filters takes its place.
                if (!(pTableName.Equals("BadgeAccess")))
                {
                    sbQuery.Append("Update " + pTableName + " set " + Environment.NewLine);
                    // When BuildUpdateStatement yields text, a comma follows it so the audit
                    // columns come last. With no text, the SET holds only LastOperator and
                    // LastWorkStation.
                    string q = BuildUpdateStatement(pUpdateParams);
                    if (!String.IsNullOrEmpty(q))
                    {
                        sbQuery.Append(BuildUpdateStatement(pUpdateParams));
                        sbQuery.Append(",");
                    }
                    // Every generated update stamps the operator and workstation from @OperatorId
                    // and @LastWorkStation.
                    sbQuery.Append("LastOperator=@OperatorId, LastWorkStation=@LastWorkStation");
                }
                else
                {
                    sbQuery.Append("Select b.Badge,b.facility");
                }
                // This is the Transact-SQL UPDATE ... FROM form, so the joined person and badge
                // rows decide which rows are updated.
                sbQuery.Append(Environment.NewLine + " from person p");
                sbQuery.Append(Environment.NewLine + "inner join badge b on p.personid = b.personid");
                // The badgeaccess join keeps only badges that have an access entry in the
                // critAGSeq slot.
                if (pAccessGroupUpdate)
                {
                    sbQuery.Append(Environment.NewLine + "inner join badgeaccess a on a.badge = b.badge and a.facility = b.facility and a.AGSeq =" + dbNeutralParm("critAGSeq"));
                }
                if (pUserfieldsUpdate)
                {
                    // The UserFields join keeps only badges that have a user field row for
                    // critUserFieldID on the same badge, facility and person.
                    sbQuery.Append(Environment.NewLine + "inner join UserFields u on u.badge = b.badge and u.facility = b.facility and u.PersonID = p.PersonID AND u.userfieldid = " + dbNeutralParm("critUserFieldID"));
                }
                sbQuery.Append(Environment.NewLine + "where b.personid = p.personid");
                // Limits the statement to people linked through DevicePartitions to a partition of
                // the operator.
                sbQuery.Append(Environment.NewLine + "and p.personid in(SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorId)");
               

                // The name, facility, range and badge-list filters below apply only when a badge
                // range was given.
                if (isBadgeRange)
                {
                    if (BatchModifyData.BatchModifyType == BatchModifyType.TransferBadge && !pTableName.Equals("Badge"))
                    {
                        if (pBatchModifyData.PersonParamList != null)
                        {
                            
                            QueryParamObj param = pBatchModifyData.PersonParamList.Item("frstname");
                            if (param != null)
                            {
                                string firstname = param.ParamValue.ToString().Replace("'", "''");
                                sbQuery.Append(Environment.NewLine + "AND p.FRSTNAME = '" + firstname + "'");
                            }
                            param = pBatchModifyData.PersonParamList.Item("lastname");
                            if (param != null)
                            {
                                string lastname = param.ParamValue.ToString().Replace("'", "''");
                                sbQuery.Append(Environment.NewLine + "AND p.LASTNAME = '" + lastname + "'");
                            }
                        }
                    }

                    // A facility entry in the badge criteria adds an equality on critFacility
                    // alongside the range.
                    if (BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                    {
                        sbQuery.Append(Environment.NewLine + "AND b.facility = " + dbNeutralParm("critFacility"));
                    }
                    
                    sbQuery.Append(Environment.NewLine + "and b.badge >= " + dbNeutralParm("critBadgeLo"));
                    sbQuery.Append(Environment.NewLine + "and b.badge <= " + dbNeutralParm("critBadgeHi"));
                    // existingBadges is placed as-is inside NOT IN, so it must already be a
                    // comma-separated list of caObjectID literals. It is used only while
                    // changeCount is 0.
                    if ((!string.IsNullOrEmpty(existingBadges)) && (changeCount == 0))
                    {
                        sbQuery.Append(Environment.NewLine + "and b.caObjectID not in (" + existingBadges + ")");
                    }
                    // When changeCount is above 0 and the Person table is updated, rows are
                    // limited to the caObjectIDs in the first table of BadgeExists. Two rows with
                    // A and B give " AND b.caObjectID IN( 'A','B')". With no data in BadgeExists,
                    // nothing is added.
                    if (changeCount > 0 && pTableName == "Person")
                    {
                        if (MiscUtils.GotData(BadgeExists))
                        {
                            var strBadges = new StringBuilder();
                            sbQuery.Append(" AND b.caObjectID IN( " + Environment.NewLine);
                            foreach (DataRow row in BadgeExists.Tables[0].Rows)
                            {
                                // The first value is written without a leading comma, and each
                                // later value gets one.
                                if (string.IsNullOrEmpty(strBadges.ToString()))
                                { strBadges.Append("'" + row["caObjectID"].ToString() + "'"); }
                                else { strBadges.Append(",'" + row["caObjectID"].ToString() + "'"); };
                            }
                            sbQuery.Append(strBadges.ToString());
                            sbQuery.Append(")");
                        }
                    }


                }

                // && binds tighter than ||. The badge list is therefore applied when there are
                // access criteria, or when the table is Badge and there are person or badge
                // criteria.
                if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0 || (pTableName == "Badge"  && ((pBatchModifyData.PersonCritParamList!=null && pBatchModifyData.PersonCritParamList.Count > 0) 
                    ||(pBatchModifyData.BadgeCritParamList != null && pBatchModifyData.BadgeCritParamList.Count > 0) )))
                {
                    // This builds the same caObjectID IN list as above, from the first table of
                    // BadgeExists.
                    if (MiscUtils.GotData(BadgeExists))
                    {
                        var strBadges = new StringBuilder();
                        sbQuery.Append(" AND b.caObjectID IN( " + Environment.NewLine);
                        foreach (DataRow row in BadgeExists.Tables[0].Rows)
                        {
                            if (string.IsNullOrEmpty(strBadges.ToString()))
                            {strBadges.Append("'" + row["caObjectID"].ToString() + "'");}
                            else{strBadges.Append(",'" + row["caObjectID"].ToString() + "'");};
                        }
                        sbQuery.Append(strBadges.ToString());
                        sbQuery.Append(")");
                    }
                }
                // Person criteria are added only for the Person table. PersonCritParamList is read
                // without a null check, so it must exist.
                if (pBatchModifyData.PersonCritParamList.Count > 0 && pTableName == "Person")
                {
                    sbQuery.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
                }
                // Badge criteria apply whatever the table. BadgeCritParamList must not be null
                // here.
                if (pBatchModifyData.BadgeCritParamList.Count > 0)
                {
                    sbQuery.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));


                    // An ActvDate criterion also requires the badge's ExprDate to fall after
                    // @ActvDate. With @ActvDate 10:00 and ExprDate 09:00, DATEDIFF gives 60, which
                    // is not below 0, so the badge is excluded. A null ExprDate becomes @ActvDate
                    // + 1, a day later, so the badge passes.
                    var actdate = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ActvDate").FirstOrDefault();
                    if (actdate != null && !actdate.ParamValue.Equals(DBNull.Value))
                    {
                        sbQuery.Append(" AND (DATEDIFF(MINUTE, ISNULL(ExprDate, @ActvDate + 1), @ActvDate) < 0) ");
                    }

                    // This is the mirror check: ActvDate must fall before @ExprDate. A null
                    // ActvDate becomes @ExprDate - 1, a day earlier, so the badge passes.
                    var exprDate = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ExprDate").FirstOrDefault();
                    if (exprDate != null && !exprDate.ParamValue.Equals(DBNull.Value))
                    {
                        sbQuery.Append(" AND (DATEDIFF(MINUTE, ISNULL(ActvDate, @ExprDate - 1), @ExprDate) > 0) ");
                    }

                    // This applies for the Badge table with an empty, non-null access list and a
                    // facility criterion present.
                    if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count == 0 && pTableName == "Badge"
                        && BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                    {
                        // With IncludeFaility set, a second statement moves BadgeAccess rows in
                        // the badge range from critFacility to @facility. It filters only on badge
                        // number and old facility.
                        if (pBatchModifyData.IncludeFaility)
                        {
                            // AppendLine of a newline leaves a blank line between the main
                            // statement and the BadgeAccess update.
                            sbQuery.AppendLine(Environment.NewLine);
                            sbQuery.Append("Update BadgeAccess set Facility = ");
                            sbQuery.Append(dbNeutralParm("facility"));
                            sbQuery.Append(" where ");
                            sbQuery.Append(Environment.NewLine + "Badge >= " + dbNeutralParm("critBadgeLo"));
                            sbQuery.Append(Environment.NewLine + "and Badge <= " + dbNeutralParm("critBadgeHi"));
                            sbQuery.Append(Environment.NewLine + "and Facility = " + dbNeutralParm("critFacility"));
                        }
                    }
                }
            }

            // The result is empty when the guard at the top was not met.
            return sbQuery.ToString();
        }

        /// <summary>
        /// Returns badge and facility pairs chosen by range, names and criteria. Unlike the update,
        /// it has no operator partition filter. The access criteria become EXISTS tests on
        /// BadgeAccess, or with pAccessGroupInsert, a test that the badge has no BadgeAccess rows
        /// at all.
        /// </summary>
        private string GenerateSelectSQL(BatchModifyData pBatchModifyData, Boolean pAccessGroupUpdate, Boolean pUserfieldsUpdate, bool pAccessGroupInsert = false)
        {
            StringBuilder sbQuery = new StringBuilder();
            bool isBadgeRange = pBatchModifyData.BadgeHigh != 0;

            sbQuery.Append("select b.badge,b.facility from person p");
            sbQuery.Append(Environment.NewLine + "inner join badge b on p.personid = b.personid");

            if (pAccessGroupUpdate)
            {
                sbQuery.Append(Environment.NewLine + "inner join badgeaccess a on a.badge = b.badge and a.facility = b.facility and a.AGSeq =" + dbNeutralParm("critAGSeq"));
            }
            if (pUserfieldsUpdate)
            {
                sbQuery.Append(Environment.NewLine + "inner join UserFields u on u.badge = b.badge and u.facility = b.facility and u.PersonID = p.PersonID AND u.userfieldid = " + dbNeutralParm("critUserFieldID"));
            }
            sbQuery.Append(Environment.NewLine + "where b.personid = p.personid");
            
            if (isBadgeRange)
            {
                // The transfer name filter here does not depend on a table name. It still needs a
                // badge range and a PersonParamList.
                if (BatchModifyData.BatchModifyType == BatchModifyType.TransferBadge)
                {
                    if (pBatchModifyData.PersonParamList != null)
                    {
                        QueryParamObj param = pBatchModifyData.PersonParamList.Item("frstname");
                        if (param != null)
                        {
                            string firstname = param.ParamValue.ToString().Replace("'", "''");
                            sbQuery.Append(Environment.NewLine + "AND p.FRSTNAME = '" + firstname + "'");
                        }
                        param = pBatchModifyData.PersonParamList.Item("lastname");
                        if (param != null)
                        {
                            string lastname = param.ParamValue.ToString().Replace("'", "''");
                            sbQuery.Append(Environment.NewLine + "AND p.LASTNAME = '" + lastname + "'");
                        }
                    }
                } 

                // Both ends of the range are inclusive. With critBadgeLo 100 and critBadgeHi 105,
                // six badge numbers qualify.
                sbQuery.Append(Environment.NewLine + "and b.badge >= " + dbNeutralParm("critBadgeLo"));
                sbQuery.Append(Environment.NewLine + "and b.badge <= " + dbNeutralParm("critBadgeHi"));
            }
            if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0)
            {
                if (!pAccessGroupInsert)
                {
                    StringBuilder sbgroups = new StringBuilder();
                    foreach (QueryParamObj obj in pBatchModifyData.AccessCritParamList)
                    {

                        // The slot number is the text after AGroupNo in the parameter name, so
                        // AGroupNo3 gives slot 3. A name without a numeric suffix makes
                        // Convert.ToInt32 throw.
                        int i = Convert.ToInt32(obj.ParamName.Replace("AGroupNo", ""));
                        // Entries with a group of 0 or less are skipped. Each remaining entry adds
                        // its own EXISTS, so a badge must match every listed slot.
                        if (Convert.ToInt32(obj.ParamValue) > 0)
                        {
                            {
                                sbgroups.Append(" and exists(" + Environment.NewLine);
                                sbgroups.Append(" select 1 from BadgeAccess ba where b.Badge = ba.Badge " + Environment.NewLine);
                                sbgroups.Append(" and b.Facility = ba.Facility ");
                                sbgroups.Append(" and AGSeq = ");
                                sbgroups.Append(i);
                                sbgroups.Append(" and ");
                                sbgroups.Append("AGroupNo = ");
                                // The group number is written into the text as the integer from
                                // Convert.ToInt32. AGroupNo3 with value 12 requires a BadgeAccess
                                // row with AGSeq = 3 and AGroupNo = 12.
                                sbgroups.Append(Convert.ToInt32(obj.ParamValue).ToString());
                                sbgroups.Append(" AND b.Badge = ba.Badge)");
                            }
                        }
                    }
                    // If every entry was 0 or less, no access condition is added.
                    if (!string.IsNullOrEmpty(sbgroups.ToString())) sbQuery.Append(sbgroups.ToString());
                }
                else
                {
                    // For an insert of access groups, only badges with no BadgeAccess row at the
                    // same badge and facility are selected.
                    sbQuery.Append(" and not exists(" + Environment.NewLine);
                    sbQuery.Append(" select 1 from badgeaccess ba where b.badge = ba.badge " + Environment.NewLine);
                    sbQuery.Append(" and b.facility = ba.facility ) ");                
                }
                               
            }
            // PersonCritParamList and BadgeCritParamList are read without null checks, so both
            // must exist.
            if (pBatchModifyData.PersonCritParamList.Count > 0)
            {
                sbQuery.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
            }
            if (pBatchModifyData.BadgeCritParamList.Count > 0)
            {
                sbQuery.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
            }
            return sbQuery.ToString();
        }
        /// <summary>
        /// Has the same head and filters as GenerateSelectSQL. The access criteria are not turned
        /// into group tests here; they only switch on a filter to the caObjectIDs in BadgeExists.
        /// That filter is skipped for access group inserts, without access criteria, or when
        /// BadgeExists has no data.
        /// </summary>
        private string GenerateSQLSelect(BatchModifyData pBatchModifyData, Boolean pAccessGroupUpdate, Boolean pUserfieldsUpdate, DataSet BadgeExists = null, bool pAccessGroupInsert = false)
        {
            
            StringBuilder sbQuery = new StringBuilder();
            bool isBadgeRange = pBatchModifyData.BadgeHigh != 0;

            sbQuery.Append("select b.badge,b.facility from person p");
            sbQuery.Append(Environment.NewLine + "inner join badge b on p.personid = b.personid");
            if (pAccessGroupUpdate)
            {
                sbQuery.Append(Environment.NewLine + "inner join badgeaccess a on a.badge = b.badge and a.facility = b.facility and a.AGSeq =" + dbNeutralParm("critAGSeq"));
            }
            if (pUserfieldsUpdate)
            {
                sbQuery.Append(Environment.NewLine + "inner join UserFields u on u.badge = b.badge and u.facility = b.facility and u.PersonID = p.PersonID AND u.userfieldid = " + dbNeutralParm("critUserFieldID"));
            }
            sbQuery.Append(Environment.NewLine + "where b.personid = p.personid");


            if (isBadgeRange)
            {
                if (BatchModifyData.BatchModifyType == BatchModifyType.TransferBadge)
                {
                    if (pBatchModifyData.PersonParamList != null)
                    {
                        QueryParamObj param = pBatchModifyData.PersonParamList.Item("frstname");
                        if (param != null)
                        {
                            string firstname = param.ParamValue.ToString().Replace("'", "''");
                            sbQuery.Append(Environment.NewLine + "AND p.FRSTNAME = '" + firstname + "'");
                        }
                        param = pBatchModifyData.PersonParamList.Item("lastname");
                        if (param != null)
                        {
                            string lastname = param.ParamValue.ToString().Replace("'", "''");
                            sbQuery.Append(Environment.NewLine + "AND p.LASTNAME = '" + lastname + "'");
                        }
                    }
                }
                sbQuery.Append(Environment.NewLine + "and b.badge >= " + dbNeutralParm("critBadgeLo"));
                sbQuery.Append(Environment.NewLine + "and b.badge <= " + dbNeutralParm("critBadgeHi"));
            }
        // The BadgeExists list is used only for an access criteria run that is not an insert.
        if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0 && !pAccessGroupInsert)
            {
                if (MiscUtils.GotData(BadgeExists))
                {
                    var strBadges = new StringBuilder();
                    sbQuery.Append(" AND b.caObjectID IN( " + Environment.NewLine);
                    // Only the first table of BadgeExists is read, and each row's caObjectID
                    // becomes a quoted item in the IN list.
                    foreach (DataRow row in BadgeExists.Tables[0].Rows)
                    {
                        if (string.IsNullOrEmpty(strBadges.ToString()))
                        { strBadges.Append("'" + row["caObjectID"].ToString() + "'"); }
                        else { strBadges.Append(",'" + row["caObjectID"].ToString() + "'"); };
                    }
                    sbQuery.Append(strBadges.ToString());
                    sbQuery.Append(")");
                }
           }
            // The person and badge criteria are appended without null checks, so both lists must
            // exist.
            if (pBatchModifyData.PersonCritParamList.Count > 0)
            {
                sbQuery.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
            }
            if (pBatchModifyData.BadgeCritParamList.Count > 0)
            {
                sbQuery.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
            }
            return sbQuery.ToString();
        }

        /// <summary>
        /// Builds delete query based on database/table
        /// </summary>
        /// <param name="pTableName">Table Name for which delete query is generated</param>
        /// <param name="index">Badge Facility  counter</param>
        /// <param name="pBatchModifyData">BatchModifyData object</param>
        private string GenerateDeleteSQL(string pTableName,Int32 index, BatchModifyData pBatchModifyData)
        {

            StringBuilder sbQuery = new StringBuilder();
            // Cases maccgrp, badgeaccess, badgecategories and badge place _badgeBuilderList[index]
            // and _facilityBulderList[index] as IN lists. index must be valid for both lists.
            switch (pTableName.ToLower())
            {
                case "person":
                    // Person and badgephoto deletes come from GetDeletedQueryString with the
                    // lowercased table name.
                    sbQuery.Append(GetDeletedQueryString(pBatchModifyData, pTableName.ToLower()));
                    break;
                case "maccgrp":
                    // Deletes MAccGrp rows for the group of one BadgeAccess row among the listed
                    // badges that has pointaccess 1. A null pointaccess counts as 0. If no row
                    // qualifies, the subquery yields NULL and nothing is deleted.
                    sbQuery.Append("delete MAccGrp where agrpno = (select top 1 aGroupNo from  badgeaccess Where badge IN (");
                    sbQuery.Append(_badgeBuilderList[index] + " ) and  facility IN (");
                    sbQuery.Append(_facilityBulderList[index] + " ) and isnull(pointaccess,0)=1)");
                    break;
                case "badgeaccess":
                    sbQuery.Append("Delete badgeaccess Where badge IN (");
                    sbQuery.Append(_badgeBuilderList[index] + " ) and  facility IN (");
                    sbQuery.Append(_facilityBulderList[index] + " )");
                    break;
                case "badgecategories":
                    sbQuery.Append("Delete badgecategories Where badge IN (");
                    sbQuery.Append(_badgeBuilderList[index] + " ) and  facility IN (");
                    sbQuery.Append(_facilityBulderList[index] + " )");
                    break;
                case "badge":
                    sbQuery.Append("Delete badge Where badge IN (");
                    sbQuery.Append(_badgeBuilderList[index] + " ) and  facility IN (");
                    sbQuery.Append(_facilityBulderList[index] + " )");
                    break;
                case "supp_person":
                    // Removes every person left with no badge, not only people in this batch, so
                    // it belongs after the badge deletes.
                    sbQuery.Append(@"DELETE FROM Person WHERE NOT EXISTS (SELECT 1 FROM Badge b WHERE Person.personid = b.personid)");
                    break;
                case "supp_badge":
                    // Deletes badges of the people returned by GetSelectQueryStringForSuppBadge.
                    // The text from GetWhereClause is appended after the IN list and can refer to
                    // the alias b.
                    sbQuery.Append("Delete badge FROM badge AS b Where PersonId IN (");
                    sbQuery.Append(GetSelectQueryStringForSuppBadge(pBatchModifyData));
                    sbQuery.Append(" )");
                    sbQuery.Append(Environment.NewLine + GetWhereClause(pBatchModifyData));
                    break;
                case "badgephoto":
                    sbQuery.Append(GetDeletedQueryString(pBatchModifyData, pTableName.ToLower()));
                    break;
            }
            return sbQuery.ToString();
        }

        /// <summary>
        /// Function will notify ZENMEZO when facility code in the badge table is changed
        /// </summary>
        /// <param name="pDb"></param>
        /// <param name="pBatchModifyData"></param>
        /// <param name="pTransaction"></param>
        private void NotifyZENMEZOFacilityChange(Database pDb, BatchModifyData pBatchModifyData, DbTransaction pTransaction)
        {
            StringBuilder sbQuery = new StringBuilder();
            // param is kept for binding @newFacility. Query text is built only when param is not
            // null, so the binding below always has a value.
            QueryParamObj param = null;

            if (pBatchModifyData.BadgeParamsList.Count > 0)
            {
                param = pBatchModifyData.BadgeParamsList.Item("facility");
                if (param != null)
                {
                    #region insert into delete_badges
                    
                    sbQuery.AppendLine("INSERT INTO Delete_Badges (Badge,Facility,PnlNo)");
                    sbQuery.AppendLine("SELECT b.Badge, b.Facility,  0  ");
                    
                    sbQuery.AppendLine(" from person p");
                    sbQuery.AppendLine("inner join badge b on p.personid = b.personid");
                    sbQuery.AppendLine("where b.personid = p.personid");
                    // The range is added only when BadgeHigh is nonzero. This matches the range
                    // binding further down.
                    if (pBatchModifyData.BadgeHigh != 0)
                    {
                        sbQuery.AppendLine("and b.badge >= " + dbNeutralParm("critBadgeLo"));
                        sbQuery.AppendLine("and b.badge <= " + dbNeutralParm("critBadgeHi"));
                    }
                    // Badges already at the new facility are left out, so only entries that
                    // actually change are recorded.
                    sbQuery.AppendLine("and b.facility <> " + dbNeutralParm("newFacility"));
                   // Unlike GenerateSelectSQL, any listed group value in any slot qualifies.
                   // Values 5 and 7 give aGroupNo in(5,7), and values of 0 are included as well.
                   if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0)
                    {
                        sbQuery.AppendLine(" and exists(");
                        sbQuery.AppendLine(" select 1 from badgeaccess ba where b.badge = ba.badge ");
                        sbQuery.Append(" and b.facility = ba.facility and aGroupNo in(");
                        StringBuilder sb = new StringBuilder();
                        foreach (QueryParamObj obj in pBatchModifyData.AccessCritParamList)
                        {
                            if (!string.IsNullOrEmpty(sb.ToString()))
                            {
                                sb.Append(",");
                            }
                            // Each value is written into the text as the integer from
                            // Convert.ToInt32, separated by commas.
                            sb.Append(Convert.ToInt32(obj.ParamValue).ToString());
                        }
                        sbQuery.Append(sb.ToString() + " ))");
                    }


                    // PersonCritParamList and BadgeCritParamList must not be null, because Count
                    // is read directly.
                    if (pBatchModifyData.PersonCritParamList.Count > 0)
                    {
                        sbQuery.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
                    }
                    if (pBatchModifyData.BadgeCritParamList.Count > 0)
                    {
                        sbQuery.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
                    }
                    #endregion
                }
            }
            // The command runs only when text was built, that is, when a facility update was
            // requested.
            if (!String.IsNullOrEmpty(sbQuery.ToString()))
            {

                DbCommand dCommand = pDb.GetSqlStringCommand(sbQuery.ToString());
                // @newFacility takes the DbType and value of the facility update parameter.
                pDb.AddInParameter(dCommand, "newFacility", param.DBType, param.ParamValue);
                if (pBatchModifyData.PersonCritParamList != null)
                {
                    foreach (QueryParamObj obj in pBatchModifyData.PersonCritParamList)
                    {
                        // Each criterion is bound as crit plus its ParamName, so facility becomes
                        // critfacility.
                        pDb.AddInParameter(dCommand, "crit" + obj.ParamName, obj.DBType, obj.ParamValue);
                    }
                }
                if (pBatchModifyData.BadgeCritParamList != null)
                {
                    foreach (QueryParamObj obj in pBatchModifyData.BadgeCritParamList)
                    {
                        pDb.AddInParameter(dCommand, "crit" + obj.ParamName, obj.DBType, obj.ParamValue);
                    }
                }

                if (pBatchModifyData.BadgeHigh != 0)
                {
                    // The range bounds are bound as Int64, and only when the range was added to
                    // the text.
                    pDb.AddInParameter(dCommand, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                    pDb.AddInParameter(dCommand, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                }

                try
                {
                    // Runs in the caller's transaction, so the rows commit or roll back with the
                    // rest of the batch.
                    pDb.ExecuteNonQuery(dCommand, pTransaction);
                }
                catch (Exception ex)
                {
                    // Errors are written to Log only when it is set. The exception is not
                    // rethrown, so the batch goes on.
                    if (Log != null) Log.ErrorFormat("NotifyZENMEZOFacilityChange() Error: {0}", ex);
                }

            }

           

        }

    }

}
