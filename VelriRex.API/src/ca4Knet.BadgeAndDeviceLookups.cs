/*
 * Builds read-only lookup tables for the API layer. These cover badge searches with optional
 * filters, badge holders in a partition, a single badge widened with access-group and user-field
 * columns, and badge searches by any named column. They also cover device, area and event lookups
 * run as named result sets, plus small fixed lists for selection boxes. Every database call goes
 * through ClientData.SqlQuery or ClientData.GetResultSet, and the first table of the result is
 * returned, or null when there is none. GetBadgeInfoByField calls GetBadgeInfo once per match, and
 * GetBadgeInfo runs BuildAGForExport and then BuildUserFieldsForExport on its first row. All
 * methods except BadgeAllInfo do their work only when apiReady is set.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.KnownObjects.API;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace VelriRex.API
{
    public partial class ca4Knet
    {
        #region APIs

        /// <summary>
        /// Runs one SELECT over badges and their persons, with a WHERE clause made from whichever
        /// filter fields are set. Each set field adds an AND-joined condition and a matching named
        /// parameter. Unlike the other lookups here, it runs without checking apiReady.
        /// </summary>
        public DataTable BadgeAllInfo(BadgeFilter badgeFilter)
        {
            DataTable dTab = null;
            try
            {
                StringBuilder sqlQry = new StringBuilder();
                QueryParamList query = new QueryParamList();
                // AG1 to AG16 come from the per-badge access view, and ISNULL turns a missing view
                // row or an empty slot into 0.
                sqlQry.Append(@"SELECT DISTINCT B.Badge, B.Facility, P.FrstName AS FirstName, P.LastName, P.MiddleName, P.Gender, B.Enabled, B.Track, B.Pin, B.PIVI, B.Issue, B.Resident, B.InitLoad, B.Shunt," +
                            @"B.DurUse, B.Escort, B.AccessTime, B.ActvDate, B.ExprDate, B.UseCount, B.FirstInControl, B.APBArea, B.APBSet, B.HolidayCalendar, B.MApbExempt, P.PersonID, " +
                            @"ISNULL(CI.CompanyID, 0) AS CompanyNo, CI.CompanyName," +
                            @"ISNULL(DI.DepartmentID, 0) AS DepartmentNo, DI.DepartmentName, P.License, B.caObjectID" +
                            @", ISNULL(vb.accessgroup1,0) AS AG1, ISNULL(vb.accessgroup2,0) AS AG2, ISNULL(vb.accessgroup3,0) AS AG3, ISNULL(vb.accessgroup4,0) AS AG4, ISNULL(vb.accessgroup5,0) AS AG5, ISNULL(vb.accessgroup6,0) AS AG6, ISNULL(vb.accessgroup7,0) AS AG7, ISNULL(vb.accessgroup8,0) AS AG8, ISNULL(vb.accessgroup9,0) AS AG9, ISNULL(vb.accessgroup10,0) AS AG10, " +
                            @"ISNULL(vb.accessgroup11,0) AS AG11, ISNULL(vb.accessgroup12,0) AS AG12, ISNULL(vb.accessgroup13,0) AS AG13, ISNULL(vb.accessgroup14,0) AS AG14, ISNULL(vb.accessgroup15,0) AS AG15, ISNULL(vb.accessgroup16,0) AS AG16 ");

                // The panel-list column is optional, so callers that don't need it avoid a
                // correlated subquery for every result row.
                if (badgeFilter.ShowPanelsNo)
                {
                    // FOR XML PATH('') joins the distinct panel refs into one string like ",3,7",
                    // and STUFF removes the first character, leaving "3,7".
                    sqlQry.Append(@", STUFF((SELECT DISTINCT ',' + CAST(AG.PnlRef as varchar(10)) FROM AccGrp AG LEFT Join BadgeAccess BA on BA.AGroupNo = AG.Agno where Badge = B.Badge and Facility = B.Facility FOR XML PATH('')), 1, 1, '')" +
                                  " AS PanelsNo");
                }
                else
                {
                    // An empty PanelsNo column is still emitted so the result has the same columns
                    // whichever way ShowPanelsNo is set.
                    sqlQry.Append(",'' AS PanelsNo");
                }

                // BadgeAccess, AccGrp, UserFields and UserFieldDef are joined so the access-group,
                // panel and user-field filters below can refer to BA, M, UF and UFD. Because these
                // joins can repeat a badge once per access group or user field, the DISTINCT above
                // collapses the repeats.
                sqlQry.Append(@" FROM dbo.Person AS P INNER JOIN dbo.Badge AS B ON P.PersonID = B.PersonID LEFT OUTER JOIN dbo.ca_vw_BadgeAccess VB on VB.Badge = B.Badge and VB.Facility = B.Facility LEFT OUTER JOIN dbo.MHoliday AS H ON H.CalendarNo = B.HolidayCalendar LEFT OUTER JOIN dbo.CompanyInfo AS CI ON CI.CompanyID = P.CompanyID LEFT OUTER JOIN dbo.LocationInfo AS LI ON LI.LocationID = P.LocationID LEFT OUTER JOIN dbo.DepartmentInfo AS DI ON DI.DepartmentID = P.DeptID LEFT OUTER JOIN dbo.Person AS S ON P.SupervisorID = S.PersonID LEFT OUTER JOIN dbo.BadgeAccess AS BA ON BA.Badge = B.Badge AND BA.Facility = B.Facility LEFT OUTER JOIN dbo.AccGrp AS M ON M.Agno = BA.AGroupNo LEFT OUTER JOIN dbo.UserFields AS UF ON UF.PersonID = P.PersonID AND UF.Badge = B.Badge AND UF.Facility = B.Facility LEFT OUTER JOIN dbo.UserFieldDef AS UFD ON UFD.UserFieldID = UF.UserFieldID ");

                // Stays empty until a filter applies, and each condition below prefixes " AND "
                // only when something is already in it.
                var strWhereClause = string.Empty;

                // A badge number of zero or less means no badge filter.
                if (badgeFilter.Badge > 0)
                {
                    strWhereClause = @"B.Badge = @Badge";
                    query.AddParam("Badge", DbType.Int64, badgeFilter.Badge);
                }
                // Zero is a valid facility here, so only a negative value leaves the facility
                // filter off.
                if (badgeFilter.Facility >= 0)
                {
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" B.Facility = @Facility";
                    query.AddParam("Facility", DbType.Int32, badgeFilter.Facility);
                }
                // Name filters are exact equality matches, not pattern matches.
                if (!string.IsNullOrEmpty(badgeFilter.FirstName))
                {
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" P.FrstName = @FrstName";
                    query.AddParam("FrstName", DbType.String, badgeFilter.FirstName);
                }
                if (!string.IsNullOrEmpty(badgeFilter.LastName))
                {
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" P.LastName = @LastName";
                    query.AddParam("LastName", DbType.String, badgeFilter.LastName);
                }
                if (!string.IsNullOrEmpty(badgeFilter.MiddleName))
                {
                    // ISNULL lets a person with no stored middle name be compared as an empty
                    // string instead of being dropped by a NULL comparison.
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ISNULL(P.MiddleName, '') = @MiddleName";
                    query.AddParam("MiddleName", DbType.String, badgeFilter.MiddleName);
                }
                // Matches a badge that holds the group in any of its BadgeAccess rows, with ISNULL
                // mapping a badge with no access rows to 0.
                if (badgeFilter.AccessGroupNo > 0)
                {
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ISNULL(BA.AGroupNo, 0) = @AGNo";
                    query.AddParam("AGNo", DbType.Int32, badgeFilter.AccessGroupNo);
                }

                // Nullable<DateTime>.ToString() returns an empty string when there is no value, so
                // these flags are true only when a date was supplied.
                var actvDateFilter = !string.IsNullOrEmpty((badgeFilter.ActvDate).ToString());
                var exprDateFilter = !string.IsNullOrEmpty((badgeFilter.ExprDate).ToString());

                // Before comparing, the date is cut to the whole hour, so a value at 14:37 becomes
                // 14:00 of the same day.
                if (actvDateFilter)
                {
                    var dt = badgeFilter.ActvDate.Value;
                    // ExactDateTimeOnlySearch is checked before ExactDateOnlySearch, so if both
                    // are set the exact-hour match wins.
                    if (badgeFilter.ExactDateTimeOnlySearch)
                    {
                        strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ActvDate = @ActvDate";
                        query.AddParam("ActvDate", DbType.DateTime, new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 00, 00, 000));
                    }
                    else if (badgeFilter.ExactDateOnlySearch)
                    {
                        // A whole-day match is a half-open range from that midnight up to, but not
                        // including, the next midnight, so any time on the day matches.
                        strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ActvDate >= @ActvDateStart and ActvDate < @ActvDateEnd";
                        query.AddParam("ActvDateStart", DbType.DateTime, new DateTime(dt.Year, dt.Month, dt.Day, 00, 00, 00, 000));
                        query.AddParam("ActvDateEnd", DbType.DateTime, new DateTime(dt.Year, dt.Month, dt.Day, 00, 00, 00, 000).AddDays(1));
                    }
                    else
                    {
                        // With neither exact flag set, the filter finds badges active from that
                        // hour onward.
                        strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ActvDate >= @ActvDate";
                        query.AddParam("ActvDate", DbType.DateTime, new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 00, 00, 000));
                    }
                }

                // Same three modes as the activation date, applied to ExprDate with their own
                // parameter names so both filters can be used together.
                if (exprDateFilter)
                {
                    var dt = badgeFilter.ExprDate.Value;
                    if (badgeFilter.ExactDateTimeOnlySearch)
                    {
                        strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + " ExprDate = @ExprDate";
                        query.AddParam("ExprDate", DbType.DateTime, new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 00, 00, 000));
                    }
                    else if (badgeFilter.ExactDateOnlySearch)
                    {
                        strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + " ExprDate >= @ExprDateStart and ExprDate < @ExprDateEnd";
                        query.AddParam("ExprDateStart", DbType.DateTime, new DateTime(dt.Year, dt.Month, dt.Day, 00, 00, 00, 000));
                        query.AddParam("ExprDateEnd", DbType.DateTime, new DateTime(dt.Year, dt.Month, dt.Day, 00, 00, 00, 000).AddDays(1));
                    }
                    else
                    {
                        strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ExprDate >= @ExprDate";
                        query.AddParam("ExprDate", DbType.DateTime, new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 00, 00, 000));
                    }
                }

                // ISNULL keeps persons with no company row comparable as an empty name.
                if (!string.IsNullOrEmpty(badgeFilter.CompanyName))
                {
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ISNULL(CI.CompanyName, '') = @CompanyName";
                    query.AddParam("CompanyName", DbType.String, badgeFilter.CompanyName);
                }

                int companyNo = badgeFilter.CompanyNo;
                // Only a positive CompanyNo adds this filter, so zero or a negative value leaves
                // it off.
                if (!string.IsNullOrEmpty((companyNo).ToString()) && badgeFilter.CompanyNo > 0)
                {
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ISNULL(CI.CompanyID, '') = @CompanyNo";
                    query.AddParam("CompanyNo", DbType.String, badgeFilter.CompanyNo);
                }

                // A user-field filter needs both the field name and the value, and one set without
                // the other adds nothing.
                if (!string.IsNullOrEmpty(badgeFilter.UserFieldName) && !string.IsNullOrEmpty(badgeFilter.UserFieldValue))
                {
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" ISNULL(UFD.UserFieldName, '') = @UfFieldName AND ISNULL(UF.UserFieldValue, '') = @UfValue";
                    query.AddParam("UfFieldName", DbType.String, badgeFilter.UserFieldName);
                    query.AddParam("UfValue", DbType.String, badgeFilter.UserFieldValue);
                }

                // Each panel gets its own numbered parameter, so PanelsNo {4, 9} adds PnlRef0=4
                // and PnlRef1=9.
                if (badgeFilter.PanelsNo != null && badgeFilter.PanelsNo.Length > 0)
                {
                    var panelParamNames = new List<string>();
                    for (int i = 0; i < badgeFilter.PanelsNo.Length; i++)
                    {
                        panelParamNames.Add("@PnlRef" + i);
                        query.AddParam("PnlRef" + i, DbType.Int32, badgeFilter.PanelsNo[i]);
                    }
                    // With that example the condition becomes "M.PnlRef IN (@PnlRef0,@PnlRef1)",
                    // which matches a badge whose access groups reach any listed panel.
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @" M.PnlRef IN (" + string.Join(",", panelParamNames) + ")";
                }

                // An empty Guid means no partition filter.
                if (!badgeFilter.PartitionId.Equals(Guid.Empty))
                {
                    strWhereClause = strWhereClause + (string.IsNullOrEmpty(strWhereClause) ? string.Empty : " AND ") + @"P.PersonID IN ( SELECT DP.caObjectID FROM devicepartitions AS DP WHERE PartitionID = @PartitionID)";
                    query.AddParam("PartitionID", DbType.Guid, badgeFilter.PartitionId);
                }

                // When no filter was given at all, the query is limited to persons in the
                // partitions assigned to the current operator, instead of running with no WHERE
                // condition.
                if (string.IsNullOrEmpty(strWhereClause))
                {
                    strWhereClause = @" P.PersonID IN (SELECT DevicePartitions.caObjectID FROM OperatorPartitions INNER JOIN  DevicePartitions ON DevicePartitions.PartitionId = OperatorPartitions.Partitionid WHERE OperatorPartitions.OperatorID = @OperatorId) ";
                    query.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                }

                // A WHERE keyword is always appended, which works because strWhereClause is never
                // empty at this point.
                var dsResult = ClientData.SqlQuery(sqlQry.ToString() + " WHERE " + strWhereClause, query);

                // dTab stays null when the query gives back no table.
                if (MiscUtils.GotTable(dsResult))
                {
                    dTab = dsResult.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dTab;
        }

        /// <summary>
        /// Lists all badges, with company, department and AG1 to AG16 columns, for persons linked
        /// to the given partition. It returns null when apiReady is not set or no table comes back.
        /// </summary>
        public DataTable GetAllBadgeHolders(string partitionId)
        {
            DataTable dTab = null;
            try
            {
                // When apiReady is not set, the query is skipped and null is returned.
                if (apiReady)
                {
                    string qry = @"
select b.Facility, b.Badge, p.FrstName, p.LastName, p.MiddleName, p.Gender, b.Enabled, b.Track, b.Pin, b.PIVI, b.Issue, b.Resident, b.InitLoad, b.Shunt,
b.DurUse, b.Escort, b.AccessTime, b.ActvDate, b.ExprDate, b.UseCount, b.FirstInControl, b.APBArea, b.APBSet, b.HolidayCalendar, b.MApbExempt, p.PersonID ,
ISNULL(ci.CompanyID, 0) AS CompanyNo, ci.CompanyName, ISNULL(di.DepartmentID, 0) AS DepartmentNo, di.DepartmentName, p.License, b.caObjectID, ISNULL(vb.accessgroup1,0) AS AG1, 
ISNULL(vb.accessgroup2,0) AS AG2, ISNULL(vb.accessgroup3,0) AS AG3, ISNULL(vb.accessgroup4,0) AS AG4, ISNULL(vb.accessgroup5,0) AS AG5, 
ISNULL(vb.accessgroup6,0) AS AG6, ISNULL(vb.accessgroup7,0) AS AG7, ISNULL(vb.accessgroup8,0) AS AG8, ISNULL(vb.accessgroup9,0) AS AG9, 
ISNULL(vb.accessgroup10,0) AS AG10, ISNULL(vb.accessgroup11,0) AS AG11, ISNULL(vb.accessgroup12,0) AS AG12, ISNULL(vb.accessgroup13,0) AS AG13, 
ISNULL(vb.accessgroup14,0) AS AG14, ISNULL(vb.accessgroup15,0) AS AG15, ISNULL(vb.accessgroup16,0) AS AG16
from Badge as b join Person as p on b.PersonID = p.PersonID
left join CompanyInfo ci on p.CompanyID = ci.CompanyID
left join DepartmentInfo di on p.DeptID = di.DepartmentID
left Join ca_vw_BadgeAccess vb on vb.Badge = b.Badge and vb.Facility=b.Facility
where p.PersonID in ( select dp.caObjectID from devicepartitions as dp where PartitionID = @PartitionID)";
                    QueryParamList query = new QueryParamList();
                    // The partition id is uppercased and sent as a string, and a null partitionId
                    // throws before the query runs.
                    query.AddParam("PartitionID", DbType.String, partitionId.ToUpper());
                    DataSet ds = ClientData.SqlQuery(qry, query);
                    if (MiscUtils.GotTable(ds))
                    {
                        dTab = ds.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dTab;
        }

        /// <summary>
        /// Returns one badge's row widened with AG1 to AG16 and one column for each of its user
        /// fields. GetBadgeInfoByField calls it once for every match.
        /// </summary>
        public DataTable GetBadgeInfo(long Badge, int Facility)
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    // Badge and Facility are numeric parameters, so they are written straight into
                    // the SQL text.
                    string qry = "select b.Facility, b.Badge, p.FrstName, p.LastName, p.MiddleName, p.Gender, b.Enabled, b.Track, b.Pin, b.PIVI, b.Issue, b.Resident, b.InitLoad, b.Shunt, b.caObjectId," +
                        "b.DurUse, b.Escort, b.AccessTime, b.ActvDate, b.ExprDate, b.UseCount, b.FirstInControl, b.APBArea, b.APBSet, b.HolidayCalendar, b.MApbExempt, p.PersonID, ISNULL(ci.CompanyID, 0) AS CompanyNo," +
                        "ci.CompanyName, ISNULL(di.DepartmentID, 0) AS DepartmentNo, di.DepartmentName, p.License from Badge as b, Person as p " +
                        "left join CompanyInfo ci on p.CompanyID = ci.CompanyID " +
                        "left join DepartmentInfo di on p.DeptID = di.DepartmentID " +
                        "where b.PersonID = p.PersonID and b.Badge = " + Badge + " and b.Facility = " + Facility;
                    // Runs with no parameter list because the values are already part of the query
                    // text.
                    DataSet ds = ClientData.SqlQuery(qry);
                    if (MiscUtils.GotTable(ds))
                    {
                        dTab = ds.Tables[0];
                        // The AG1 to AG16 columns are added to the loaded table before
                        // BuildAGForExport writes into them, since that method assigns by column
                        // name.
                        for (int AGn = 1; AGn <= 16; AGn++) dTab.Columns.Add("AG" + (AGn).ToString());
                        // Only the first row is filled, and both helpers below depend on a row
                        // being there.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables[0].Rows[0];
                            // The badge and facility are read back from the row, while the
                            // user-field helper gets the method's arguments, and both should name
                            // the same badge.
                            BuildAGForExport(Convert.ToInt64(dr["Badge"]), Convert.ToInt32(dr["Facility"]), dr);
                            // Passing the table by ref lets the helper add columns to it and fill
                            // row 0.
                            BuildUserFieldsForExport(Badge, Facility, ref dTab);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dTab;
        }

        /// <summary>
        /// Adds one column for each user field the badge has and puts the field's value in row 0.
        /// The caller must ensure dtBadge has at least one row.
        /// </summary>
        private void BuildUserFieldsForExport(long badge, int fac, ref DataTable dtBadge)
        {
            // Facility and badge are formatted into the query text as numbers.
            string sqlQuery = string.Format("SELECT uf.PersonID, uf.UserFieldID, ud.UserFieldName, uf.UserFieldValue, ud.UserFieldLength, uf.LastUpdated " +
                                            "FROM UserFields as uf inner join UserFieldDef as ud on ud.UserFieldID = uf.UserFieldID where uf.Facility = {0} and uf.Badge = {1}",
                                            fac, badge);
            DataSet ds = ClientData.SqlQuery(sqlQuery);

            // If no table comes back, dtBadge is left as it was, with no user-field columns.
            if (MiscUtils.GotTable(ds))
            {
                string UDNo = "";
                var dtUF = ds.Tables[0];
                foreach (DataRow drUF in dtUF.Rows)
                {
                    // The column name joins the field id and name, so id 5 named "Locker" becomes
                    // "5-Locker", keeping two fields with the same name apart.
                    UDNo = drUF["UserFieldID"] + "-" + drUF["UserFieldName"];
                    dtBadge.Columns.Add(UDNo);
                    // Columns added without a type hold strings, so the value is stored converted
                    // to a string.
                    dtBadge.Rows[0][UDNo] = drUF["UserFieldValue"];
                }
            }
        }

        /// <summary>
        /// Fills AG1 to AG16 in badgeRow from the badge's BadgeAccess rows, matching each slot to
        /// the row whose AGSeq equals the slot number.
        /// </summary>
        private void BuildAGForExport(long badge, int fac, DataRow badgeRow)
        {
            // The rows are ordered by AGSeq, but the loop below does not depend on that order
            // because it searches every row for each slot.
            var ds = ClientData.SqlQuery(@"select AGSeq, AGroupNo from BadgeAccess where badge=" + badge + " and Facility=" + fac + " order by AGSeq");
            if (MiscUtils.GotTable(ds))
            {
                var dtAG = ds.Tables[0];
                var AG = string.Empty;
                // Rows AGSeq 1 → 12 and AGSeq 3 → 40 give AG1=12, AG2=0, AG3=40 and 0 for AG4 to
                // AG16, and any AGSeq above 16 is ignored.
                for (int index = 1; index <= 16; index++)
                {
                    AG = "AG" + (index).ToString();
                    // When the badge has no access rows, all 16 slots are set to 0.
                    if (dtAG != null && dtAG.Rows.Count > 0)
                    {
                        bool found = false;
                        foreach (DataRow dr in dtAG.Rows)
                        {
                            // The first row with a matching AGSeq wins, and the break stops the
                            // search for that slot.
                            if (Convert.ToInt32(dr["AGSeq"]) == index)
                            {
                                badgeRow[AG] = dr["AGroupNo"];
                                found = true;
                                break;
                            }
                        }
                        // A slot with no matching sequence is set to 0 rather than left as DBNull.
                        if (!found) badgeRow[AG] = 0;
                    }
                    else badgeRow[AG] = 0;
                }
            }
        }

        /// <summary>
        /// Finds every badge where the named column equals the given value, and returns a table of
        /// those badges in the shape GetBadgeInfo produces, with extra columns from all of them
        /// merged in. It returns null for an empty field or value, an unknown field name, a value
        /// that fails the type check, or no matches.
        /// </summary>
        public DataTable GetBadgeInfoByField(string pSearchField, string pSearchValue)
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    string qry = string.Empty;
                    string tableName = string.Empty;
                    string dataType = string.Empty;
                    // An empty field name or search value returns null before any query runs.
                    if (string.IsNullOrEmpty(pSearchField) || string.IsNullOrEmpty(pSearchValue)) return null;
                    //Get field info - table name, data type
                    if (pSearchField.ToLower() != "badge" || pSearchField.ToLower() != "facility" || pSearchField.ToLower() != "personid" || pSearchField.ToLower() != "companyid" || pSearchField.ToLower() != "Enabled")
                    {
                        // Gathers column name, table and SQL type for Person, Badge, CompanyInfo
                        // and DepartmentInfo. User-field definitions are added as rows with table
                        // "UserFields" and type nvarchar when UserFieldType is 0, int otherwise.
                        qry = "SELECT COLUMN_NAME,TABLE_NAME,DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Person' " +
                                      "UNION " +
                                      " SELECT COLUMN_NAME,TABLE_NAME,DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Badge' " +
                                      "UNION " +
                                      " SELECT UserFieldName,'UserFields',CASE WHEN UserFieldType = 0 THEN 'nvarchar' ELSE 'int' END from UserFieldDef " +
                                      "UNION " +
                                      " SELECT COLUMN_NAME,TABLE_NAME,DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'CompanyInfo' " +
                                      "UNION " +
                                      " SELECT COLUMN_NAME,TABLE_NAME,DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'DepartmentInfo'";
                        DataSet ds = ClientData.SqlQuery(qry);
                        if (MiscUtils.GotData(ds))
                        {
                            // Single quotes are doubled so the name can sit inside the
                            // DataTable.Select filter string. When several tables share the column
                            // name, the first row returned sets the table and type.
                            DataRow[] dr = ds.Tables[0].Select("COLUMN_NAME = '" + pSearchField.Replace("'", "''") + "'");
                            if (dr.Length > 0)
                            {
                                tableName = MiscUtils.CheckStringNull("TABLE_NAME", dr[0]);
                                dataType = MiscUtils.CheckStringNull("DATA_TYPE", dr[0]);
                            }
                        }
                    }
                    else
                    {
                        if (pSearchField.ToLower() == "companyid")
                            tableName = "Person";
                        else
                            tableName = "Badge";
                    }

                    // An empty table name means the field name was not found, so dTab stays null.
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        qry = null;
                        bool chkPresent = true;
                        // The value must suit the column type. int and bigint need a number. bit
                        // accepts lowercase 1, y, yes, t, true, on, 0, n, no, f, false or off.
                        // datetime needs a month/day/year form with one- or two-digit parts and a
                        // two- or four-digit year. Other types are not checked.
                        if ((dataType == "int" || dataType == "bigint") && !MiscUtils.IsNumeric(pSearchValue)) chkPresent = false;
                        else if (dataType == "bit" && !Regex.IsMatch(pSearchValue, $"^(?:(1|y(?:es)?|t(?:rue)?|on)|(0|n(?:o)?|f(?:alse)?|off))$")) chkPresent = false;
                        else if (dataType == "datetime" && !Regex.IsMatch(pSearchValue, $@"^(?<month>[0-3]?[0-9])/(?<day>[0-3]?[0-9])/(?<year>(?:[0-9]{{2}})?[0-9]{{2}})$")) chkPresent = false;

                        // A value that fails its type check leaves dTab null.
                        if (chkPresent)
                        {
                            QueryParamList query = new QueryParamList();
                            // The search value is always sent as a string parameter, whatever the
                            // column type.
                            query.AddParam("SearchValue", DbType.String, pSearchValue);
                            // For a user field, the name and the value both go in as parameters,
                            // and the join on UserFieldDef selects the field by its name.
                            if (tableName.ToLower().Equals("userfields"))
                            {
                                qry = "SELECT [Badge],[Facility] FROM [UserFields] UF INNER JOIN UserFieldDef UFD ON UFD.UserFieldID= UF.UserFieldID AND UFD.UserFieldName=@SearchField AND UF.UserFieldValue=@SearchValue";
                                query.AddParam("SearchField", DbType.String, pSearchField);
                            }
                            else if (tableName.ToLower().Equals("badge") || tableName.ToLower().Equals("person"))
                            {
                                // The alias prefix picks B or P so the column is read from the
                                // table it was found in. The field name is placed into the SQL
                                // only after it has matched a known column name or user-field
                                // name.
                                string dt = tableName.ToLower().Equals("badge") ? " B." : " P.";
                                qry = "SELECT Badge, Facility FROM Badge B INNER JOIN Person P ON P.PersonID = B.PersonID WHERE" + dt + pSearchField + " = @SearchValue";
                            }
                            else if (tableName.ToLower().Equals("companyinfo"))
                                qry = "SELECT Badge, Facility FROM Badge B INNER JOIN Person P ON P.PersonID = B.PersonID" +
                                      " INNER JOIN CompanyInfo CI ON CI.CompanyID = P.CompanyID WHERE CI." + pSearchField + " = @SearchValue";
                            else if (tableName.ToLower().Equals("departmentinfo"))
                                qry = "SELECT Badge, Facility FROM Badge B INNER JOIN Person P ON P.PersonID = B.PersonID" +
                                      " INNER JOIN DepartmentInfo DI ON DI.DepartmentID = P.DeptID WHERE DI." + pSearchField + " = @SearchValue";

                            //Get Badges and Facility - To be sure to get all person AGs
                            DataSet ds = ClientData.SqlQuery(qry, query);
                            // Holds the first row of each matching badge's GetBadgeInfo table.
                            List<object> list = new List<object>();
                            if (MiscUtils.GotData(ds))
                            {
                                // If every GetBadgeInfo call returns null, dtBadgeHolder ends up
                                // null, and so does dTab below.
                                var dtBadgeHolder = new DataTable();
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    // Each match is loaded in full through GetBadgeInfo, which
                                    // brings the access-group and user-field columns of that
                                    // badge.
                                    dtBadgeHolder = GetBadgeInfo(MiscUtils.CheckInt64Null("Badge", dr), MiscUtils.CheckIntNull("Facility", dr));
                                    if (dtBadgeHolder != null && dtBadgeHolder.Rows.Count > 0)
                                    {
                                        list.Add(dtBadgeHolder.Rows[0]);
                                    }
                                }
                                // The schema is copied from the first found badge's table. Columns
                                // of other badges are added by name as their rows are copied.
                                dTab = list.Count > 0 ? ((DataRow)list[0]).Table.Clone() : dtBadgeHolder?.Clone();
                            }

                            // Merges the rows into one table, adding any column the target lacks,
                            // so badge A with "5-Locker" and badge B with "7-Parking" give both
                            // columns, left DBNull where a badge has no such field.
                            if (list.Count > 0)
                            {
                                foreach (dynamic data in list)
                                {
                                    DataRow dataRow = (DataRow)data;
                                    // A column is added with the type it has in the source table,
                                    // so an added user-field or AG column stays a string column.
                                    foreach (DataColumn col in dataRow.Table.Columns)
                                        if (!dTab.Columns.Contains(col.ColumnName)) dTab.Columns.Add(col.ColumnName, col.DataType);
                                    DataRow dr = dTab.NewRow();
                                    // Values are copied by column name, not by position.
                                    foreach (DataColumn col in dataRow.Table.Columns) dr[col.ColumnName] = dataRow[col];
                                    dTab.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dTab;
        }

        /// <summary>
        /// Returns the events from the named result set "APIeventlookup", or null when apiReady is
        /// not set or no table comes back.
        /// </summary>
        public DataTable GetActivityLinkEvents()
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    // The lookup is run by name through ClientData, with no parameters.
                    DataSet ds = ClientData.GetResultSet("APIeventlookup");
                    if (MiscUtils.GotTable(ds))
                    {
                        dTab = ds.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dTab;
        }

        /// <summary>
        /// Returns the rows from the named result set "APBAreaLinkLookup", or null when apiReady is
        /// not set or no table comes back.
        /// </summary>
        public DataTable GetActivityLinksForAPBArea()
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APBAreaLinkLookup");
                    if (MiscUtils.GotTable(ds)) dTab = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dTab;
        }

        /// <summary>
        /// Returns areas for one alarm panel from a named result set, filtered using
        /// Oper.OperatorId. PnlNo defaults to 0 when not given.
        /// </summary>
        public DataTable GetTelratixAreaList(int PnlNo = 0)
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList queryList = new QueryParamList();
                    // Both the panel number and the operator id are passed, so the result depends
                    // on which operator is current.
                    queryList.AddParam("AlarmPanelID", DbType.Int32, PnlNo);
                    queryList.AddParam("OperatorID", DbType.Guid, Oper.OperatorId);
                    DataSet ds = ClientData.GetResultSet("APInapcoareasprivonepanelslookup", queryList);
                    if (MiscUtils.GotTable(ds))
                    {
                        dTab = ds.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dTab;
        }

        /// <summary>
        /// Returns the devices of one kind for a panel, choosing the named lookup by DeviceType.
        /// </summary>
        public DataTable GetDevicesByDeviceType(int PnlNo, int DeviceType)
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = null;
                    QueryParamList queryList = new QueryParamList();
                    queryList.AddParam("pnlref", DbType.Int32, PnlNo);

                    // 0 is readers, 1 inputs, 2 relays and 3 links. Any other value runs no
                    // lookup, so ds stays null. These codes differ from those GetMapDeviceType
                    // lists, where Input is 1.
                    switch (DeviceType)
                    {
                        case 0:
                            ds = ClientData.GetResultSet("readerlookup", queryList);
                            break;
                        case 1:
                            ds = ClientData.GetResultSet("inputlookupbypanel", queryList);
                            break;
                        case 2:
                            ds = ClientData.GetResultSet("relaylookupbypanel", queryList);
                            break;
                        case 3:
                            ds = ClientData.GetResultSet("linklookup", queryList);
                            break;
                    }

                    if (MiscUtils.GotTable(ds)) dTab = ds.Tables[0];

                    // Removes the first row whose ValueMember is 0, if there is one. The ?. skips
                    // this when no table was returned.
                    DataRow rowToBeDeleted = dTab?.Select("ValueMember = " + 0).FirstOrDefault();
                    if (rowToBeDeleted != null)
                    {
                        rowToBeDeleted.Delete();
                        // AcceptChanges commits the delete, so the row leaves the Rows collection
                        // instead of staying in it marked Deleted.
                        dTab.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dTab;
        }

        /// <summary>
        /// Builds a fixed list of five map device kinds with codes 1 to 5. No database call is
        /// made.
        /// </summary>
        public DataTable GetMapDeviceType()
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    DataRow row = null;
                    dTab = new DataTable("MapDeviceType");
                    // Columns added without a type hold strings, so codes are stored as "1" to
                    // "5".
                    dTab.Columns.Add("ValueMember");
                    dTab.Columns.Add("DisplayMember");
                    row = dTab.NewRow();
                    // Rows.Add with values sets the columns in order, first ValueMember and then
                    // DisplayMember.
                    dTab.Rows.Add(1, "Input");
                    dTab.Rows.Add(2, "Relay");
                    dTab.Rows.Add(3, "Link");
                    dTab.Rows.Add(4, "Panel");
                    dTab.Rows.Add(5, "Reader");
                }
            }
            catch (Exception)
            {
                throw;
            }

            return dTab;
        }

        /// <summary>
        /// Builds a priority list whose code and display text are both the number.
        /// </summary>
        public DataTable GetPriority()
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    DataRow row = null;
                    dTab = new DataTable("Priority");
                    dTab.Columns.Add("ValueMember");
                    dTab.Columns.Add("DisplayMember");
                    // The loop stops before 99, so the list holds 99 rows with values 0 to 98.
                    for (int i = 0; i < 99; i++)
                    {
                        row = dTab.NewRow();
                        row["ValueMember"] = i;
                        row["DisplayMember"] = i;
                        dTab.Rows.Add(row);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return dTab;
        }

        /// <summary>
        /// Builds a fixed list of thirteen video server kinds with codes 1 to 13, where each
        /// display text is used exactly as written.
        /// </summary>
        public DataTable GetDVRServerType()
        {
            DataTable dTab = null;
            try
            {
                if (apiReady)
                {
                    DataRow row = null;
                    dTab = new DataTable("DVRServerType");
                    dTab.Columns.Add("ValueMember");
                    dTab.Columns.Add("DisplayMember");
                    row = dTab.NewRow();
                    // Codes are set by position and stored as strings, because the columns have no
                    // type.
                    dTab.Rows.Add(1, "DVR caRemoteView-[Integral Server] ");
                    dTab.Rows.Add(2, "DVR caCompleteView-[SALIENT]");
                    dTab.Rows.Add(3, "DVR caVideoView-[EH Series]");
                    dTab.Rows.Add(4, "DVR caNetView-[DM Series]");
                    dTab.Rows.Add(5, "DVR caDXView-[Pelco Series]");
                    dTab.Rows.Add(6, "DVR caMilestoneView-[XProtect Series]");
                    dTab.Rows.Add(7, "DVR caDSConneXView-[Pelco DS Series]");
                    dTab.Rows.Add(8, "DVR caVideoInsight");
                    dTab.Rows.Add(9, "DVR caExacqVision");
                    dTab.Rows.Add(10, "DVR caAvigilon");
                    dTab.Rows.Add(11, "DVR caAventura");
                    dTab.Rows.Add(12, "DVR caPelcoVideoXpert");
                    dTab.Rows.Add(13, "DVR caGanzCortrolt");
                }
            }
            catch (Exception)
            {
                throw;
            }

            return dTab;
        }

        #endregion
    }
}
