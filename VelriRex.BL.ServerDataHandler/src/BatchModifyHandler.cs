/*
 * Builds SQL Server script text for batch changes to person, badge and related rows, limited to
 * persons reachable through the operator's partitions. Column names are checked against letters,
 * digits and underscore before being spliced in. Criterion values become either placeholders
 * returned by the dbNeutralParm delegate or quoted literals. GeneratePrivacyModeUpdateSQL and
 * GenerateUpdateSQL compose the helpers into one script: an optional DevicePartitions
 * delete-and-insert when an include partition is set, then an UPDATE of the given table (or a
 * SELECT of badge and facility for BadgeAccess) with joins and filters taken from the
 * BatchModifyData lists. The caller must bind @OperatorId, @LastWorkStation, @ActvDate, @ExprDate
 * and every name passed to dbNeutralParm before running the text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using KnownObjects = VelriRex.KnownObjects;
using Telratix.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using VelriRex.KnownObjects;
using VelriRex.ArchiveDataAccess;
using VelriRex.InfoLogger;
using System.Linq;


namespace VelriRex.BL.ServerDataHandler
{
    public partial class BatchModifyHandler
    {
        #region FieldMembers
        #region Const
        const int DELETE_BATCH_COUNT = 1000;
        #endregion
        #region SubClassMembers
        private string SinglePersonId = null;
        private int commandTimeOut;
        /// <summary>
        /// Called with a parameter name, it returns the text written into the SQL for that
        /// parameter. It must be assigned before any Build or Generate method runs, because
        /// invoking a null delegate throws NullReferenceException.
        /// </summary>
        private DBNeutralParmType dbNeutralParm;
        private DBExecStoredProcInOutExtendedType dbExecStoredProcInOutExtended;
        private List<StringBuilder> _badgeBuilderList;
        private List<StringBuilder> _facilityBulderList;
        private List<StringBuilder> _personBuilderList;
        #endregion SubClassMembers

        #region DataMembers

        private KnownObjects.BatchModifyData batchModifyData;
        private BaseDatabaseHandler baseDatabaseHandler;
        private Microsoft.Practices.EnterpriseLibrary.Data.Database db;
        private bool notifyZenmezo;
        private long changeCount, newCount;
        private string errString;
        private int companyNumber;

        #endregion DataMembers

        #endregion FieldMembers

        #region FieldProperties
        public int CommandTimeOut
        {
            get { return commandTimeOut; }
            set { commandTimeOut = value; }
        }
        public DBNeutralParmType DBNeutralParm
        {
            get { return dbNeutralParm; }
            set { dbNeutralParm = value; }
        }
        public DBExecStoredProcInOutExtendedType DBExecStoredProcInOutExtended
        {
            get { return dbExecStoredProcInOutExtended; }
            set { dbExecStoredProcInOutExtended = value; }
        }
        #endregion FieldProperties

        #region FieldMethods

        /// <summary>
        /// Guards every column name that is concatenated into SQL. Null, empty, or any character
        /// other than a letter, digit or underscore throws ArgumentException. For example,
        /// "caObjectId2" passes, but "Badge Lo", "b.Badge" and "x'--" throw. char.IsLetterOrDigit
        /// also accepts non-ASCII letters.
        /// </summary>
        private static string CheckColumnName(string pName)
        {
            if (string.IsNullOrEmpty(pName) || !pName.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                throw new ArgumentException("Invalid column name: " + pName);
            }
            return pName;
        }

        /// <summary>
        /// Numeric type codes are written bare using the invariant culture, so 1.5 stays "1.5"
        /// under any thread culture. All other types, including bool, char, DateTime and Guid, are
        /// wrapped in single quotes with inner quotes doubled, so O'Neil becomes 'O''Neil'. A null
        /// pValue throws at GetType.
        /// </summary>
        private static string FormatSqlLiteral(object pValue)
        {
            switch (Type.GetTypeCode(pValue.GetType()))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return Convert.ToString(pValue, System.Globalization.CultureInfo.InvariantCulture);
                default:
                    return "'" + Convert.ToString(pValue, System.Globalization.CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// Each criterion adds a line " AND alias.column = placeholder". The result therefore
        /// starts with AND and must follow an existing WHERE. An empty list returns an empty
        /// string. For example, ParamName "facility" with alias "b" yields " AND b.facility = "
        /// followed by dbNeutralParm("critfacility").
        /// </summary>
        private string BuildWhereClause(KnownObjects.QueryParamList pQueryParamList, string pAlias)
        {
            StringBuilder sbRet = new StringBuilder();

            foreach (KnownObjects.QueryParamObj aQueryParamObj in pQueryParamList)
            {
                string paramName = CheckColumnName(aQueryParamObj.ParamName);
                // Any name beginning with caObjectId compares the caObjectId column. The name is
                // validated before this rename.
                if (paramName.StartsWith("caObjectId"))
                {
                    paramName = "caObjectId";
                }

                // The placeholder is built from "crit" plus the original name, not the renamed
                // column. So caObjectId1 and caObjectId2 bind as separate parameters
                // critcaObjectId1 and critcaObjectId2 against the same column.
                sbRet.Append(Environment.NewLine + " AND " + pAlias + "." + paramName + " = " + dbNeutralParm("crit" + aQueryParamObj.ParamName));
            }
            return sbRet.ToString();
        }

        /// <summary>
        /// Matches BuildWhereClause, except the values are written into the SQL as literals instead
        /// of placeholders. A null ParamValue throws NullReferenceException in each branch.
        /// </summary>
        private string BuildWhereWithValuesClause(KnownObjects.QueryParamList pQueryParamList, string pAlias)
        {
            StringBuilder sbRet = new StringBuilder();

            foreach (KnownObjects.QueryParamObj aQueryParamObj in pQueryParamList)
            {
                string paramName = CheckColumnName(aQueryParamObj.ParamName);
                if (paramName.StartsWith("caObjectId"))
                {
                    paramName = "caObjectId";
                }
                if (aQueryParamObj.DBType == DbType.String)
                {
                    // String values are quoted with embedded single quotes doubled, so the value
                    // cannot close the literal early.
                    sbRet.Append(Environment.NewLine + " AND " + pAlias + "." + paramName + " = '" + aQueryParamObj.ParamValue.ToString().Replace("'", "''") + "'");
                }
                else if (aQueryParamObj.DBType == DbType.Guid)
                {
                    // The value is parsed and written back in Guid's standard hyphenated form, so
                    // only hex digits and hyphens reach the SQL. A value that is not a Guid throws
                    // FormatException.
                    sbRet.Append(Environment.NewLine + " AND " + pAlias + "." + paramName + " = '" + Guid.Parse(aQueryParamObj.ParamValue.ToString()).ToString() + "'");
                }
                else
                {
                    // Every other DbType falls through to FormatSqlLiteral, which picks bare or
                    // quoted output from the runtime type of the value, not from DBType.
                    sbRet.Append(Environment.NewLine + " AND " + pAlias + "." + paramName + " = " + FormatSqlLiteral(aQueryParamObj.ParamValue));
                }
            }

            return sbRet.ToString();
        }

        /// <summary>
        /// Produces "column = placeholder" pairs for a SET clause. Pairs are separated by a newline
        /// and comma, and the first pair gets no leading comma. The placeholder uses the bare
        /// parameter name without the crit prefix. This lets a new value and a criterion on the
        /// same column bind separately. An empty list returns an empty string.
        /// </summary>
        private string BuildUpdateStatement(KnownObjects.QueryParamList pQueryParamList)
        {
            StringBuilder sbRet = new StringBuilder();

            foreach (KnownObjects.QueryParamObj aQueryParamObj in pQueryParamList)
            {
                if (!string.IsNullOrEmpty(sbRet.ToString()))
                {
                    sbRet.Append(Environment.NewLine + " , ");
                }
                sbRet.Append(CheckColumnName(aQueryParamObj.ParamName) + " = " + dbNeutralParm(aQueryParamObj.ParamName));
            }

            return sbRet.ToString();
        }

        /// <summary>
        /// Returns an empty string when pUpdateParams is empty, so no partition change or update is
        /// generated in that case. Otherwise it emits the partition block when an include partition
        /// is set, then the main UPDATE or SELECT with its joins and filters.
        /// </summary>
        private string GeneratePrivacyModeUpdateSQL(string pTableName, KnownObjects.QueryParamList pUpdateParams, KnownObjects.BatchModifyData pBatchModifyData,
                                                    bool pAccessGroupUpdate, bool pUserfieldsUpdate)
        {
            StringBuilder sbRet = new StringBuilder();

            if (pUpdateParams.Count > 0)
            {
                // A non-zero BadgeHigh switches on the badge range filter, and for Add also the
                // name filters, on the main statement further down.
                bool Is_Single = Convert.ToBoolean(pBatchModifyData.BadgeHigh != 0);
                // With a non-empty include partition, the script first deletes this person's
                // DevicePartitions rows for persons in the badge range that the operator can see.
                // It then inserts the include partition for every person in the range who lacks
                // it. The delete and insert are separate statements in the same batch.
                if(!pBatchModifyData.IncludePartitoinID.Equals(Guid.Empty))
                {
                    sbRet.Append("Delete from DevicePartitions" + Environment.NewLine);
                    sbRet.Append("where caObjectID in " + Environment.NewLine);
                    sbRet.Append("(" + Environment.NewLine);
                    sbRet.Append("select p.PersonID FROM Person p inner join Badge b on b.PersonID = p.PersonID where p.PersonID in ( SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorId)" + Environment.NewLine);
                    // For Add on any table other than Badge, only persons whose last name is
                    // Unassigned are detached.
                    if (BatchModifyData.BatchModifyType == BatchModifyType.Add && !pTableName.Equals("Badge"))
                        sbRet.Append(Environment.NewLine + "and p.LASTNAME = 'Unassigned'");
                    sbRet.Append("and b.Badge >= " + dbNeutralParm("critBadgeLo") + Environment.NewLine);
                    sbRet.Append("and b.Badge <= " + dbNeutralParm("critBadgeHi") + Environment.NewLine);
                    sbRet.Append(")" + Environment.NewLine);
                    // When the operator is AdminId, rows in every partition except the operator's
                    // primary ones are deleted. For any other operator, only rows in the
                    // operator's non-primary partitions are deleted.
                    if (AdminId == pBatchModifyData.OperatorId)
                    {
                        sbRet.Append("and PartitionID not in (Select PartitionID From OperatorPartitions Where OperatorID = @OperatorId and IsPrimaryPartition = 1)" + Environment.NewLine);
                    }
                    else
                    {
                        sbRet.Append("and PartitionID in (Select PartitionID From OperatorPartitions Where OperatorID = @OperatorId and IsPrimaryPartition = 0)" + Environment.NewLine);
                    }
                    sbRet.Append(Environment.NewLine);

                    sbRet.Append("insert into DevicePartitions (PartitionID,caObjectID)" + Environment.NewLine);
                    // The partition Guid is written as a quoted literal from Guid's own ToString,
                    // so it holds only hex digits and hyphens.
                    sbRet.Append("select distinct '" + pBatchModifyData.IncludePartitoinID + "', p.PersonID FROM Person p" + Environment.NewLine);
                    sbRet.Append("inner join Badge b on b.PersonID = p.PersonID" + Environment.NewLine);
                    sbRet.Append("where" + Environment.NewLine);
                    sbRet.Append("b.Badge >= " + dbNeutralParm("critBadgeLo") + Environment.NewLine);
                    sbRet.Append("and b.Badge <= " + dbNeutralParm("critBadgeHi") + Environment.NewLine);
                    // For Add on non-Badge tables, the first and last name from PersonParamList
                    // narrow which persons receive the partition. Quotes in the names are doubled.
                    if (BatchModifyData.BatchModifyType == BatchModifyType.Add && !pTableName.Equals("Badge"))
                    {
                        if (pBatchModifyData.PersonParamList != null)
                        {
                            var fr = pBatchModifyData.PersonParamList.Item("frstname");
                            if (fr != null)
                            {
                                var parmValue = fr.ParamValue.ToString().Replace("'", "''");
                                sbRet.Append(Environment.NewLine + "AND p.FRSTNAME = '" + parmValue + "'");
                            }
                            var ln = pBatchModifyData.PersonParamList.Item("lastname");
                            if (ln != null)
                            {
                                var parmValue = ln.ParamValue.ToString().Replace("'", "''");
                                sbRet.Append(Environment.NewLine + "AND p.LASTNAME = '" + parmValue + "'");
                            }
                        }

                    }
                    // NOT EXISTS skips persons already in the partition, and DISTINCT collapses a
                    // person with several badges in range into one row. Without either, duplicate
                    // PartitionID and caObjectID pairs would be inserted.
                    sbRet.Append("AND NOT EXISTS" + Environment.NewLine);
                    sbRet.Append("(select 1 FROM DevicePartitions AS dp WHERE b.PersonID = dp.caObjectID AND '" + pBatchModifyData.IncludePartitoinID + "' = dp.PartitionID)" + Environment.NewLine);
                    sbRet.Append(Environment.NewLine);
                }

                // BadgeAccess is not updated here. Instead, a SELECT of Badge and facility is
                // emitted with the same FROM and WHERE, so the result lists the matching badges.
                if (!pTableName.Equals("BadgeAccess"))
                {
                    sbRet.Append("Update " + pTableName + " set " + Environment.NewLine);
                    sbRet.Append(BuildUpdateStatement(pUpdateParams));
                    // LastOperator and LastWorkStation are stamped on every updated row from
                    // @OperatorId and @LastWorkStation. These names are literal here, not produced
                    // by dbNeutralParm.
                    sbRet.Append(",LastOperator=@OperatorId, LastWorkStation=@LastWorkStation");
                }
                else
                {
                    sbRet.Append("Select Badge,facility");
                }

                sbRet.Append(Environment.NewLine + " from person p");
                sbRet.Append(Environment.NewLine + "inner join badge b on p.personid = b.personid");
                if (pAccessGroupUpdate)
                {
                    // The access-group join keeps only badges that have a BadgeAccess row at the
                    // sequence bound to critAGSeq.
                    sbRet.Append(Environment.NewLine + "inner join badgeaccess a on a.badge = b.badge and a.facility = b.facility and a.AGSeq =" + dbNeutralParm("critAGSeq"));
                }

                if (pUserfieldsUpdate)
                {
                    // The user-field join keeps only badges that have a UserFields row for this
                    // person with the userfieldid bound to critUserFieldID.
                    sbRet.Append(Environment.NewLine + "inner join UserFields u on u.badge = b.badge and u.facility = b.facility and u.PersonID = p.PersonID AND u.userfieldid = " + dbNeutralParm("critUserFieldID"));
                }

                sbRet.Append(Environment.NewLine + "where b.personid = p.personid");
                // Scopes the statement to persons who are in any partition assigned to the
                // operator.
                sbRet.Append(Environment.NewLine + "and p.personid in(SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorId)");

                if (Is_Single)
                {
                    if (BatchModifyData.BatchModifyType == BatchModifyType.Add && !pTableName.Equals("Badge"))
                    {
                        if (pBatchModifyData.PersonParamList != null)
                        {
                            var fr = pBatchModifyData.PersonParamList.Item("frstname");
                            if (fr != null)
                            {
                                var parmValue = fr.ParamValue.ToString().Replace("'", "''");
                                sbRet.Append(Environment.NewLine + "AND p.FRSTNAME = '" + parmValue + "'");
                            }
                            var ln = pBatchModifyData.PersonParamList.Item("lastname");
                            if (ln != null)
                            {
                                var parmValue = ln.ParamValue.ToString().Replace("'", "''");
                                sbRet.Append(Environment.NewLine + "AND p.LASTNAME = '" + parmValue + "'");
                            }
                        }
                    }

                    // Adds the facility filter only if BadgeCritParamList holds a criterion named
                    // exactly "facility", matched case-sensitively.
                    if (BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                    {
                        sbRet.Append(Environment.NewLine + "AND b.facility = " + dbNeutralParm("critFacility"));
                    }
                    // The range is inclusive at both ends. For example, critBadgeLo 100 and
                    // critBadgeHi 105 select six badge numbers.
                    sbRet.Append(Environment.NewLine + "and b.badge >= " + dbNeutralParm("critBadgeLo"));
                    sbRet.Append(Environment.NewLine + "and b.badge <= " + dbNeutralParm("critBadgeHi"));
                }


                // Requires the badge to hold at least one access group from the list. Each value
                // passes through Convert.ToInt32, so only integer text is emitted. For example,
                // values 3 and 7 give "aGroupNo in(3,7 ))". A non-numeric value throws
                // FormatException.
                if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0)
                {
                    sbRet.Append(" AND exists(" + Environment.NewLine);
                    sbRet.Append(" select 1 from badgeaccess ba where b.badge = ba.badge " + Environment.NewLine);
                    sbRet.Append(" and b.facility = ba.facility and aGroupNo in(");
                    StringBuilder sb = new StringBuilder();
                    foreach (var critParam in pBatchModifyData.AccessCritParamList)
                    {
                        if (!string.IsNullOrEmpty(sb.ToString()))
                        {
                            sb.Append(",");
                        }
                        sb.Append(Convert.ToInt32(critParam.ParamValue).ToString());
                    }
                    sbRet.Append(sb.ToString() + " ))");
                    
                }

                // PersonCritParamList and BadgeCritParamList are read without null checks, so both
                // lists must exist, even if they are empty.
                if (pBatchModifyData.PersonCritParamList.Count > 0)
                {
                    sbRet.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
                }

                if (pBatchModifyData.BadgeCritParamList.Count > 0)
                {
                    sbRet.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
                    // When an ActvDate criterion has a value, only badges whose ExprDate is after
                    // @ActvDate remain. DATEDIFF(start, end) is negative when the start is later.
                    // A null ExprDate becomes @ActvDate + 1 day, which gives -1440 minutes, so
                    // badges with no expiry pass.
                    var critCheckActvDate = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ActvDate").FirstOrDefault();
                    if (critCheckActvDate != null &&
                        !critCheckActvDate.ParamValue.Equals(DBNull.Value))
                    {

                        sbRet.Append(" AND (DATEDIFF(MINUTE, ISNULL(ExprDate, @ActvDate + 1), @ActvDate) < 0) ");
                    }

                    // When an ExprDate criterion has a value, only badges whose ActvDate is before
                    // @ExprDate remain. A null ActvDate becomes @ExprDate - 1 day, which gives
                    // +1440 minutes, so the badge passes.
                    var critCheckExprDate = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ExprDate").FirstOrDefault();
                    if (critCheckExprDate != null &&
                        !critCheckExprDate.ParamValue.Equals(DBNull.Value))
                    {
                        sbRet.Append(" AND (DATEDIFF(MINUTE, ISNULL(ActvDate, @ExprDate - 1), @ExprDate) > 0) ");
                    }
                }
            }    
            return sbRet.ToString();
        }

        /// <summary>
        /// Follows the same pattern as GeneratePrivacyModeUpdateSQL, with five differences. It also
        /// runs when only an include partition is set. existingBadges skips the partition block and
        /// excludes those badges. BadgeExists restricts the badges to a given set. Person criteria
        /// apply only to the Person table. A Badge facility change can also move the matching
        /// BadgeAccess rows.
        /// </summary>
        private string GenerateUpdateSQL(string pTableName, KnownObjects.QueryParamList pUpdateParams, KnownObjects.BatchModifyData pBatchModifyData,
                                         bool pAccessGroupUpdate, bool pUserfieldsUpdate, string existingBadges = null, DataSet BadgeExists = null)
        {
            StringBuilder sbRet = new StringBuilder();

            // The include partition is read from the batchModifyData field, while the rest of the
            // method reads pBatchModifyData. Both need to describe the same batch for the two
            // checks to agree.
            if (pUpdateParams.Count > 0 || batchModifyData.IncludePartitoinID != Guid.Empty)
            {
                bool Is_Single = Convert.ToBoolean(pBatchModifyData.BadgeHigh != 0);
                // Any non-null existingBadges, even an empty string, suppresses the partition
                // delete and insert.
                if (!pBatchModifyData.IncludePartitoinID.Equals(Guid.Empty) && existingBadges == null)
                {
                    sbRet.Append("Delete from DevicePartitions" + Environment.NewLine);
                    sbRet.Append("where caObjectID in " + Environment.NewLine);
                    sbRet.Append("(" + Environment.NewLine);
                    sbRet.Append("select p.PersonID FROM Person p inner join Badge b on b.PersonID = p.PersonID where p.PersonID in ( SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorId)" + Environment.NewLine);

                    if (BatchModifyData.BatchModifyType == BatchModifyType.Add && !pTableName.Equals("Badge"))
                        sbRet.Append(Environment.NewLine + "and p.LASTNAME = 'Unassigned'");

                    sbRet.Append("and b.Badge >= " + dbNeutralParm("critBadgeLo") + Environment.NewLine);
                    sbRet.Append("and b.Badge <= " + dbNeutralParm("critBadgeHi") + Environment.NewLine);
                   
                    // Unlike the privacy-mode variant, badge criteria here also narrow which
                    // persons lose and regain partitions.
                    if (pBatchModifyData.BadgeCritParamList != null && pBatchModifyData.BadgeCritParamList.Count > 0)
                    {
                        sbRet.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
                    }
                    sbRet.Append(")" + Environment.NewLine);
                    if (AdminId == pBatchModifyData.OperatorId)
                    {
                        sbRet.Append("and PartitionID not in (Select PartitionID From OperatorPartitions Where OperatorID = @OperatorId and IsPrimaryPartition = 1)" + Environment.NewLine);
                    }
                    else
                    {
                        sbRet.Append("and PartitionID in (Select PartitionID From OperatorPartitions Where OperatorID = @OperatorId and IsPrimaryPartition = 0)" + Environment.NewLine);
                    }
                    sbRet.Append(Environment.NewLine);
                   
                    sbRet.Append("insert into DevicePartitions (PartitionID,caObjectID)" + Environment.NewLine);
                    sbRet.Append("select distinct'" + pBatchModifyData.IncludePartitoinID + "', p.PersonID FROM Person p" + Environment.NewLine);
                    sbRet.Append("inner join Badge b on b.PersonID = p.PersonID" + Environment.NewLine);
                    sbRet.Append("where" + Environment.NewLine);
                    sbRet.Append("b.Badge >= " + dbNeutralParm("critBadgeLo") + Environment.NewLine);
                    sbRet.Append("and b.Badge <= " + dbNeutralParm("critBadgeHi") + Environment.NewLine);
                   
                    if (pBatchModifyData.BadgeCritParamList != null && pBatchModifyData.BadgeCritParamList.Count > 0)
                    {
                        sbRet.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));
                        sbRet.Append(" " + Environment.NewLine);
                    }
                    
                    if (BatchModifyData.BatchModifyType == BatchModifyType.Add && !pTableName.Equals("Badge"))
                    {
                        if (pBatchModifyData.PersonParamList != null)
                        {
                            var fr = pBatchModifyData.PersonParamList.Item("frstname");
                            if (fr != null)
                            {
                                var parmValue = fr.ParamValue.ToString().Replace("'", "''");
                                sbRet.Append(Environment.NewLine + "AND p.FRSTNAME = '" + parmValue + "'");
                            }
                            var ln = pBatchModifyData.PersonParamList.Item("lastname");
                            if (ln != null)
                            {
                                var parmValue = ln.ParamValue.ToString().Replace("'", "''");
                                sbRet.Append(Environment.NewLine + "AND p.LASTNAME = '" + parmValue + "'");
                            }
                        }

                    }
                    sbRet.Append("AND NOT EXISTS" + Environment.NewLine);
                    sbRet.Append("(select 1 FROM DevicePartitions AS dp WHERE b.PersonID = dp.caObjectID AND '" + pBatchModifyData.IncludePartitoinID + "' = dp.PartitionID)" + Environment.NewLine);
                   
                    sbRet.Append(Environment.NewLine);
               }

                if (!pTableName.Equals("BadgeAccess"))
                {
                    sbRet.Append("Update " + pTableName + " set " + Environment.NewLine);
                    
                    // If there are no update pairs, the SET clause holds only the stamp columns.
                    // This keeps the UPDATE valid when the batch only changes partitions.
                    String updatedby = BuildUpdateStatement(pUpdateParams);
                    if(!String.IsNullOrEmpty(updatedby))
                    {
                        sbRet.Append(BuildUpdateStatement(pUpdateParams));
                        sbRet.Append(",");
                    }
                    sbRet.Append("LastOperator=@OperatorId, LastWorkStation=@LastWorkStation");
                    
                }
                else
                {
                    sbRet.Append("Select Badge,facility");
                }

                sbRet.Append(Environment.NewLine + " from person p");
                sbRet.Append(Environment.NewLine + "inner join badge b on p.personid = b.personid");
                if (pAccessGroupUpdate)
                {
                    sbRet.Append(Environment.NewLine + "inner join badgeaccess a on a.badge = b.badge and a.facility = b.facility and a.AGSeq =" + dbNeutralParm("critAGSeq"));
                }

                if (pUserfieldsUpdate)
                {
                    sbRet.Append(Environment.NewLine + "inner join UserFields u on u.badge = b.badge and u.facility = b.facility and u.PersonID = p.PersonID AND u.userfieldid = " + dbNeutralParm("critUserFieldID"));
                }

                sbRet.Append(Environment.NewLine + "where b.personid = p.personid");
                sbRet.Append(Environment.NewLine + "and p.personid in(SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorId)");

                if (Is_Single)
                {
                    if (BatchModifyData.BatchModifyType == BatchModifyType.Add && !pTableName.Equals("Badge"))
                    {
                        if (pBatchModifyData.PersonParamList != null)
                        {
                            var fr = pBatchModifyData.PersonParamList.Item("frstname");
                            if (fr != null)
                            {
                                var parmValue = fr.ParamValue.ToString().Replace("'", "''");
                                sbRet.Append(Environment.NewLine + "AND p.FRSTNAME = '" + parmValue + "'");
                            }
                            var ln = pBatchModifyData.PersonParamList.Item("lastname");
                            if (ln != null)
                            {
                                var parmValue = ln.ParamValue.ToString().Replace("'", "''");
                                sbRet.Append(Environment.NewLine + "AND p.LASTNAME = '" + parmValue + "'");
                            }
                        }
                    }


                    if (BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                    {
                        sbRet.Append(Environment.NewLine + "AND b.facility = " + dbNeutralParm("critFacility"));
                    }
                    sbRet.Append(Environment.NewLine + "and b.badge >= " + dbNeutralParm("critBadgeLo"));
                    sbRet.Append(Environment.NewLine + "and b.badge <= " + dbNeutralParm("critBadgeHi"));
                    // existingBadges is inserted as given inside NOT IN, so the caller must pass a
                    // ready comma-separated list of SQL values. It applies only when BadgeHigh is
                    // non-zero.
                    if (!string.IsNullOrEmpty(existingBadges))
                    {
                        sbRet.Append(Environment.NewLine + "and b.caObjectID not in (" + existingBadges + ")");
                    }
                }

                // With access criteria, or with person criteria on the Badge table, the badges are
                // limited to the caObjectID values in the first table of BadgeExists. If
                // MiscUtils.GotData reports no data, no limit is added.
                if ((pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count > 0) || (pTableName == "Badge" && pBatchModifyData.PersonCritParamList != null && pBatchModifyData.PersonCritParamList.Count > 0))
                {
                    if (MiscUtils.GotData(BadgeExists))
                    {
                        StringBuilder sb = new StringBuilder();
                        sbRet.Append(" AND b.caObjectID IN( " + Environment.NewLine);
                        // Builds a quoted, comma-separated list with quotes doubled. For example,
                        // rows A1 and B2 give 'A1','B2'.
                        foreach (var row in BadgeExists.Tables[0].Rows)
                        {
                            if (string.IsNullOrEmpty(sb.ToString()))
                            {
                                sb.Append("'" + ((DataRow)row)["caObjectID"].ToString().Replace("'", "''") + "'");
                            }
                            else
                            {
                                sb.Append(",'" + ((DataRow)row)["caObjectID"].ToString().Replace("'", "''") + "'");
                            }
                        }
                        sbRet.Append(sb.ToString());
                        sbRet.Append(")");
                    }
                }

                // For tables other than Person, person criteria are not applied directly. On Badge
                // they act only through the BadgeExists list above.
                if (pBatchModifyData.PersonCritParamList.Count > 0 && pTableName == "Person")
                {
                    sbRet.Append(BuildWhereClause(pBatchModifyData.PersonCritParamList, "p"));
                }

                if (pBatchModifyData.BadgeCritParamList.Count > 0)
                {
                    sbRet.Append(BuildWhereClause(pBatchModifyData.BadgeCritParamList, "b"));

                    var critCheckActvDate = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ActvDate").FirstOrDefault();
                    if (critCheckActvDate != null &&
                        !critCheckActvDate.ParamValue.Equals(DBNull.Value))
                    {

                        sbRet.Append(" AND (DATEDIFF(MINUTE, ISNULL(ExprDate, @ActvDate + 1), @ActvDate) < 0) ");
                    }

                    var critCheckExprDate = pBatchModifyData.BadgeCritParamList.Where(w => w.ParamName == "ExprDate").FirstOrDefault();
                    if (critCheckExprDate != null &&
                        !critCheckExprDate.ParamValue.Equals(DBNull.Value))
                    {
                        sbRet.Append(" AND (DATEDIFF(MINUTE, ISNULL(ActvDate, @ExprDate - 1), @ExprDate) > 0) ");
                    }
                    // This applies to a Badge batch with an empty, non-null access criteria list,
                    // a "facility" criterion and IncludeFaility set. A second UPDATE then moves
                    // the BadgeAccess rows in the badge range from critFacility to the facility
                    // value, so access rows follow the badges to their new facility.
                    if (pBatchModifyData.AccessCritParamList != null && pBatchModifyData.AccessCritParamList.Count == 0 && pTableName == "Badge")
                    {
                        if (BatchModifyData.BadgeCritParamList.Where(w => w.ParamName.Equals("facility")).FirstOrDefault() != null)
                        {
                            if (pBatchModifyData.IncludeFaility)
                            {
                               

                                // AppendLine of a NewLine emits two line breaks, which separates
                                // this statement from the preceding Badge UPDATE in the same
                                // batch.
                                sbRet.AppendLine(Environment.NewLine);
                                sbRet.Append("Update BadgeAccess set Facility = ");
                                sbRet.Append(dbNeutralParm("facility"));
                                sbRet.Append(" where ");
                                sbRet.Append(Environment.NewLine + "Badge >= " + dbNeutralParm("critBadgeLo"));
                                sbRet.Append(Environment.NewLine + "and Badge <= " + dbNeutralParm("critBadgeHi"));
                                sbRet.Append(Environment.NewLine + "and Facility = " + dbNeutralParm("critFacility"));

                            }
                        }
                    }

                }
            }

            return sbRet.ToString();
        }
        #endregion FieldMethods
    }
}
