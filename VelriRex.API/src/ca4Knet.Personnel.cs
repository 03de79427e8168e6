/*
 * Provides personnel, badge, screen and privilege lookups for the partial ca4Knet class, plus
 * entry points that change badges, all working through ClientData. Most queries bind the current
 * operator's ID, or Guid.Empty when no operator is set. They keep only persons whose PersonID
 * appears as a caObjectID in a device partition linked to one of that operator's partitions. Most
 * lookups first check apiReady and fall back to null, 0 or -1 when it is false or no table comes
 * back. Badge changes report failure through the shared lastError field, which BadgeOperation and
 * AddBadge turn into a 0 or -1 status.
 */
namespace VelriRex.API
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.KnownObjects;
    using VelriRex.KnownObjects.API;
    using Telratix.Common;
    using System.Text;

    public partial class ca4Knet
    {
        /// <summary>
        /// Runs the APIGetAllPerson stored procedure with the operator ID and returns its first
        /// table, or null when apiReady is false or MiscUtils.GotTable rejects the result.
        /// </summary>
        public DataTable GetAllPerson()
        {
            DataTable dtAllPersons = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList pList = new QueryParamList();
                    
                    // With no current operator the parameter is Guid.Empty, so whatever the
                    // procedure returns depends on how it treats that ID.
                    pList.AddParam("OperatorID", DbType.Guid, (ClientData.CurrentOperator == null) ? Guid.Empty : ClientData.CurrentOperator.OperatorId);

                    var dtAllPersonsResult = ClientData.GetResultSet("APIGetAllPerson", pList);

                    if (MiscUtils.GotTable(dtAllPersonsResult))
                        dtAllPersons = dtAllPersonsResult.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtAllPersons;
        }

        /// <summary>
        /// Searches persons joined to their badges in the operator's partitions with a LIKE match
        /// on one chosen column, returning one row per badge, or null when not ready or no table is
        /// returned.
        /// </summary>
        public DataTable GetPersons(string filterOption,string filterText)
        {
            try
            {
                if (apiReady)
                {
                    QueryParamList pList = new QueryParamList();

                    pList.AddParam("OperatorID", DbType.Guid, (ClientData.CurrentOperator == null) ? Guid.Empty : ClientData.CurrentOperator.OperatorId);

                    // Whitespace or null text becomes an empty string, so the pattern turns into
                    // "%%" and every row in scope matches; for example, "  smith " becomes
                    // "%smith%".
                    filterText = string.IsNullOrWhiteSpace(filterText) ? "" : filterText.Trim();
                    pList.AddParam("SearchText", DbType.String, "%" + filterText + "%");

                    // The option is lowercased before the switch, so "FirstName" and "FIRSTNAME"
                    // both select P.FrstName.
                    filterOption = string.IsNullOrWhiteSpace(filterOption) ? "" : filterOption.ToLower();

                    string filterClause ;
                    // Only these fixed column expressions are concatenated into the SQL; any other
                    // option, including an empty one, falls back to P.LastName, and the user text
                    // itself only travels as the @SearchText parameter.
                    switch (filterOption)
                    {
                        case "firstname":
                            filterClause = "P.FrstName";
                            break;
                        case "badge":
                            filterClause = "B.Badge";
                            break;
                        default:
                            filterClause = "P.LastName";
                            break;
                    }

                    // The inner join drops persons who have no badge, and a person with several
                    // badges appears once per badge.
                    string Query = "SELECT P.PersonID, B.Badge, B.Facility, B.Pin, B.Enabled, B.ActvDate, B.ExprDate, B.VehicleTag, B.APBArea, B.APBSet, B.BadgeType, P.LastName, P.FrstName, P.MiddleName " +
                                   "FROM Person P INNER JOIN Badge B ON B.PersonID = p.PersonID " +
                                   "WHERE P.PersonID IN(" +
                                   "SELECT DP.caObjectID FROM OperatorPartitions OP JOIN Devicepartitions DP ON OP.PartitionID = DP.PartitionID WHERE OperatorID = @OperatorID) " +
                                   "AND " + filterClause + " LIKE @SearchText";

                    var result = ClientData.SqlQuery(Query, pList);
                    if (MiscUtils.GotTable(result))
                    { return result.Tables[0]; }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }

        /// <summary>
        /// Returns one page of the same person and badge rows as GetPersons, filtered and sorted by
        /// fixed column choices and paged with OFFSET/FETCH; null when not ready or no table comes
        /// back.
        /// </summary>
        public DataTable GetPersonsByPage(int pageSize,int  pageIndex, string sortByColum, int sortOrder,string filterOption, string filterText)
        {
            try
            {
                if (apiReady)
                {
                    QueryParamList pList = new QueryParamList();
                    pList.AddParam("OperatorID", DbType.Guid, (ClientData.CurrentOperator == null) ? Guid.Empty : ClientData.CurrentOperator.OperatorId);
                    // pageIndex is zero-based: pageSize 25 and pageIndex 2 give Offset 50 and
                    // Fetch 25, so rows 51 to 75 of the sorted result are returned.
                    pList.AddParam("Offset", DbType.Int32, pageSize * pageIndex);
                    pList.AddParam("Fetch", DbType.Int32, pageSize);

                    filterText = string.IsNullOrWhiteSpace(filterText) ? "" : filterText.Trim();
                    pList.AddParam("SearchText", DbType.String, "%" + filterText + "%");

                    filterOption = string.IsNullOrWhiteSpace(filterOption) ? "" : filterOption.ToLower();

                    string filterClause;
                    switch (filterOption)
                    {
                        case "firstname":
                            filterClause = "P.FrstName";
                            break;
                        case "badge":
                            filterClause = "B.Badge";
                            break;
                        default:
                            filterClause = "P.LastName";
                            break;
                    }

                    string orderBy;
                    // Only the value 2 means descending; 0, 1 or any other number sorts ascending.
                    string sortOrderBy = sortOrder == 2 ? "DESC" : "ASC";

                    // The sort column follows the same rule as the filter column: "firstname" and
                    // "badge" are recognised, and anything else sorts by P.LastName.
                    sortByColum = string.IsNullOrWhiteSpace(sortByColum) ? "" : sortByColum.ToLower();

                    switch (sortByColum)
                    {
                        case "firstname":
                            orderBy = "P.FrstName " + sortOrderBy;
                            break;
                        case "badge":
                            orderBy = "B.Badge " + sortOrderBy;
                            break;
                        default:
                            orderBy = "P.LastName " + sortOrderBy;
                            break;
                    }

                    // OFFSET/FETCH needs the ORDER BY clause before it, which is why a sort column
                    // is always chosen, even when the caller passes none.
                    string Query = "SELECT P.PersonID, B.Badge, B.Facility, B.Pin, B.Enabled, B.ActvDate, B.ExprDate, B.VehicleTag, B.APBArea, B.APBSet, B.BadgeType, P.LastName, P.FrstName, P.MiddleName " +
                                   "FROM Person P INNER JOIN Badge B ON B.PersonID = p.PersonID " +
                                   "WHERE P.PersonID IN(" +
                                   "SELECT DP.caObjectID FROM OperatorPartitions OP JOIN Devicepartitions DP ON OP.PartitionID = DP.PartitionID WHERE OperatorID = @OperatorID) " +
                                   "AND " + filterClause + " LIKE @SearchText " +
                                   "ORDER BY " + orderBy + " OFFSET @Offset ROWS FETCH NEXT @Fetch ROWS ONLY";

                    var result = ClientData.SqlQuery(Query, pList);
                    if (MiscUtils.GotTable(result))
                    { return result.Tables[0]; }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;

        }


        /// <summary>
        /// Returns every badge of one person, with the person's name fields and company name,
        /// provided the person lies in the operator's partitions; otherwise it returns null or an
        /// empty result.
        /// </summary>
        public DataTable GetAllBadgesByPerson(Guid PersonId)
        {
            DataTable dtAllPersons = null;

            try
            {
                if (apiReady)
                {
                    // An empty ID returns null at once, without touching the database.
                    if (PersonId == Guid.Empty)
                        return dtAllPersons;

                    QueryParamList pList = new QueryParamList();

                    pList.AddParam("OperatorID", DbType.Guid, (ClientData.CurrentOperator == null) ? Guid.Empty : ClientData.CurrentOperator.OperatorId);
                    pList.AddParam("PersonId", DbType.Guid, PersonId);

                    // The left join to CompanyInfo keeps persons who have no matching company,
                    // with CompanyName left null, while the inner join to Badge still requires at
                    // least one badge.
                    string sSQL = @"
SELECT
P.PersonID, B.Badge, B.Facility, B.Pin, B.Enabled, B.ActvDate, B.ExprDate, B.VehicleTag, B.APBArea, B.APBSet, B.BadgeType, P.LastName, P.FrstName, P.MiddleName,
ci.CompanyName
FROM Person P INNER JOIN Badge B ON B.PersonID = P.PersonID 
      left join CompanyInfo ci on p.CompanyID = ci.CompanyID
WHERE P.PersonID = @PersonId AND P.PersonID IN (SELECT DP.caObjectID FROM OperatorPartitions OP JOIN Devicepartitions DP ON OP.PartitionID = DP.PartitionID WHERE OperatorID = @OperatorID)
                    ";

                    string sErrText = string.Empty;


                    var dtAllPersonsResult = ClientData.SqlQuery(sSQL, pList, ref sErrText);

                    if (MiscUtils.GotTable(dtAllPersonsResult))
                        dtAllPersons = dtAllPersonsResult.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtAllPersons;
        }

        /// <summary>
        /// Looks up badge rows where one named column of Person or Badge equals a value, binding
        /// the value with the caller's DbType; returns null when the name or value is empty, the
        /// column cannot be resolved, or no table comes back.
        /// </summary>
        public DataTable GetAllBadgesByField(DbType dataType,string ColumnFieldName, string FieldValue)
        {
            DataTable dtAllPersons = null;

            try
            {
                if (apiReady)
                {
                    // Both the name and the value must be non-empty before any query runs.
                    if (string.IsNullOrEmpty(ColumnFieldName.ToString()) || string.IsNullOrEmpty(FieldValue.ToString()))
                        return dtAllPersons;

                    string filterClauseWithPrefix = string.Empty;
                    string sErrText = string.Empty;
                    StringBuilder sbGetData = new StringBuilder();

                    // PersonID and Enabled get fixed prefixes so that the generated WHERE clause
                    // names a single table, P for PersonID and B for Enabled.
                    if (ColumnFieldName == "PersonID")
                        filterClauseWithPrefix = "P." + ColumnFieldName;
                    else if (ColumnFieldName == "Enabled")
                        filterClauseWithPrefix = "B." + ColumnFieldName;
                    else
                    {
                        // Any other name is resolved against the database schema: the UNION lists
                        // every column of the Person and Badge tables together with the table that
                        // owns it.
                        sbGetData.AppendLine("SELECT TABLE_NAME,COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'Person'");
                        sbGetData.AppendLine("UNION");
                        sbGetData.AppendLine("SELECT TABLE_NAME,COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'Badge'");

                        var badgeData = ClientData.SqlQuery(sbGetData.ToString(), ref sErrText);

                        if (MiscUtils.GotData(badgeData))
                        {
                            // Single quotes are doubled so the name forms a valid literal in the
                            // DataTable.Select filter expression; only a name that exists as a
                            // real column produces a match.
                            var dataRows = badgeData.Tables[0].Select("COLUMN_NAME = '" + ColumnFieldName.Replace("'", "''") + "'");

                            if (dataRows.Length > 0)
                            {
                                // When the name exists in both tables, each matching row
                                // overwrites the prefix, so the last row returned decides whether
                                // B or P is used.
                                foreach (var item in dataRows)
                                {
                                    if (item["TABLE_NAME"].ToString() == "Badge")
                                        filterClauseWithPrefix = "B." + ColumnFieldName;
                                    else
                                        filterClauseWithPrefix = "P." + ColumnFieldName;
                                }
                            }
                        }
                    }

                    // An unresolved name leaves the prefix empty, and the method then returns null
                    // without running the badge query.
                    if (!string.IsNullOrEmpty(filterClauseWithPrefix))
                    {
                        QueryParamList pList = new QueryParamList();

                        pList.AddParam("OperatorID", DbType.Guid, (ClientData.CurrentOperator == null) ? Guid.Empty : ClientData.CurrentOperator.OperatorId);
                        // The value is sent as a parameter typed by dataType, so the database
                        // converts it; a value that does not fit that type surfaces as an
                        // exception, which is rethrown.
                        pList.AddParam("FieldValue", dataType, FieldValue);


                        sbGetData = new StringBuilder();
                        sbGetData.AppendLine("SELECT ");
                        sbGetData.AppendLine("P.PersonID, B.Badge, B.Facility, B.Pin, B.Enabled, B.ActvDate, B.ExprDate, B.VehicleTag, B.APBArea, B.APBSet, B.BadgeType, P.LastName, P.FrstName, P.MiddleName ");
                        sbGetData.AppendLine("FROM Person P INNER JOIN Badge B ON B.PersonID = P.PersonID ");
                        sbGetData.AppendLine("WHERE " + filterClauseWithPrefix);
                        sbGetData.Append(" = @FieldValue AND P.PersonID IN (SELECT DP.caObjectID FROM OperatorPartitions OP JOIN Devicepartitions DP ON OP.PartitionID = DP.PartitionID WHERE OperatorID = @OperatorID)");


                        var dtAllPersonsResult = ClientData.SqlQuery(sbGetData.ToString(), pList, ref sErrText);

                        if (MiscUtils.GotTable(dtAllPersonsResult))
                            dtAllPersons = dtAllPersonsResult.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtAllPersons;
        }

        /// <summary>
        /// Returns the person count and the badge count within the operator's partitions through
        /// out parameters, both from a single round trip.
        /// </summary>
        public void GetPersonnelAndBadgeCount(out int PersonnelCount,out int BadgeCount)
        {
            try
            {
                // Both counts start at -1 and keep that value when apiReady is false or no data
                // comes back, so -1 tells a caller that no count was read, as opposed to a real
                // zero.
                PersonnelCount = -1;
                BadgeCount = -1;

                if (apiReady)
                {
                    QueryParamList pList = new QueryParamList();

                    pList.AddParam("OperatorID", DbType.Guid, (ClientData.CurrentOperator == null) ? Guid.Empty : ClientData.CurrentOperator.OperatorId);

                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine(" SELECT ");
                    // Each scalar subquery repeats the partition filter on its own table, so the
                    // query yields exactly one row with the PersonCount and BadgeCount columns.
                    sb.AppendLine(" (SELECT COUNT(*) FROM Person WHERE PersonID IN (SELECT DP.caObjectID FROM OperatorPartitions OP JOIN Devicepartitions DP ON OP.PartitionID = DP.PartitionID WHERE OperatorID = @OperatorID)) AS PersonCount, ");
                    sb.AppendLine(" (SELECT COUNT(*) FROM Badge WHERE PersonID IN (SELECT DP.caObjectID FROM OperatorPartitions OP JOIN Devicepartitions DP ON OP.PartitionID = DP.PartitionID WHERE OperatorID = @OperatorID)) AS BadgeCount ");

                    string Query = sb.ToString();

                    var result = ClientData.SqlQuery(Query, pList);
                    // Row 0 is read without further checks because the two COUNT subqueries always
                    // produce a single row once data is returned.
                    if (MiscUtils.GotData(result))
                    {
                        PersonnelCount = MiscUtils.NullableIntToInt(result.Tables[0].Rows[0]["PersonCount"]);
                        BadgeCount = MiscUtils.NullableIntToInt(result.Tables[0].Rows[0]["BadgeCount"]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts rows in the Badge table whose PersonID lies in the operator's partitions, so a
        /// person with three badges adds three; returns 0 when not ready or no data comes back.
        /// </summary>
        public int GetPersonnelsCount()
        {
            try
            {
                if (apiReady)
                {
                    QueryParamList pList = new QueryParamList();

                    pList.AddParam("OperatorID", DbType.Guid, (ClientData.CurrentOperator == null) ? Guid.Empty : ClientData.CurrentOperator.OperatorId);

                    // COUNT(*) gives one unnamed column, which is why the value is read by index 0
                    // and parsed from its string form.
                    string Query = "SELECT COUNT(*) FROM Badge B WHERE B.PersonID IN (SELECT DP.caObjectID FROM OperatorPartitions OP JOIN Devicepartitions DP ON OP.PartitionID = DP.PartitionID WHERE OperatorID = @OperatorID)";

                    var result = ClientData.SqlQuery(Query, pList);
                    if (MiscUtils.GotData(result))
                    { return int.Parse(result.Tables[0].Rows[0][0].ToString()); }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return 0;
        }

        /// <summary>
        /// Finds badges whose person matches the given first and last name exactly, in the
        /// operator's partitions, with company details from a left join; returns null when not
        /// ready or no table comes back.
        /// </summary>
        public DataTable GetAllBadgesByPersonName(string FirstName,string LastName,string MiddleName="")
        {
            DataTable dtAllPersons = null;
            try
            {
                if(apiReady)
                {

                    var pList = new QueryParamList();
                    pList.AddParam("FirstName", DbType.String, FirstName);
                    pList.AddParam("LastName",DbType.String,LastName);
                    pList.AddParam("MiddleName",DbType.String,MiddleName);
                    pList.AddParam("OperatorId", DbType.Guid, (ClientData.CurrentOperator == null) ? Guid.Empty : ClientData.CurrentOperator.OperatorId);

                    // An empty MiddleName makes the CASE yield the row's own ISNULL(p.MiddleName,
                    // ''), which always equals itself, so any middle name matches; a non-empty
                    // value must equal the stored one, with a stored NULL treated as ''.
                    string sSQL = @" 
SELECT p.FrstName, p.LastName, p.MiddleName, b.PersonID, b.Badge, b.Facility, b.caObjectID, b.Enabled,
 ci.CompanyID, ci.CompanyName
 FROM Badge as b  INNER JOIN Person as p on P.PersonID = b.PersonID  
 left join CompanyInfo ci on p.CompanyID = ci.CompanyID
                                WHERE p.FrstName = @FirstName AND p.LastName =  @LastName AND ISNULL(p.MiddleName, '') = CASE WHEN @MiddleName <> '' THEN @MiddleName ELSE ISNULL(p.MiddleName, '') END  AND p.PersonID in 
 ( SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorId) 
";

                    var data = ClientData.SqlQuery(sSQL, pList);
         
                    if (MiscUtils.GotTable(data))
                        dtAllPersons = data.Tables[0];
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return dtAllPersons;
        }

        /// <summary>
        /// Runs the getscreens stored procedure without parameters, so the screen list is not
        /// limited to the current operator; returns its first table or null.
        /// </summary>
        public DataTable GetAllScreens()
        {
            DataTable dtAllPersons = null;

             try
             {
                if (apiReady)
                {
                    var allScreens = ClientData.GetResultSet("getscreens");

                    if (MiscUtils.GotTable(allScreens))
                        dtAllPersons = allScreens.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtAllPersons;
        }

        /// <summary>
        /// Returns the privilege rows of one role, or null when not ready or no table comes back.
        /// </summary>
        public DataTable GetAllPrivilegesByRoleId(Guid roleId)
        {
            DataTable dtAllPrivileges = null;

            try
            {
                if (apiReady)
                {
                    QueryParamList pList = new QueryParamList();

                    pList.AddParam("RoleID", DbType.Guid, roleId);

                    // @RoleID is applied twice: a privilege row survives only when its screen's
                    // PluginAssembly matches a guiPlugins row whose plugin is also assigned to the
                    // same role in RolePlugins.
                    string sSQL = " SELECT RP.RoleID, RP.ScreenID, RP.ScreenObjectID, RP.SecurityLevel " +
                                  "FROM RolePrivileges RP " +
                                  " INNER JOIN Screens S ON S.ScreenID = RP.ScreenID AND RP.RoleID = @RoleID " +
                                  " INNER JOIN guiPlugins GP ON GP.pluginAssembly = S.PluginAssembly " +
                                  " INNER JOIN RolePlugins R ON R.pluginId = GP.pluginId AND R.RoleID = @RoleID ";

                    string sErrText = string.Empty;

                    var dtRolePrivileges = ClientData.SqlQuery(sSQL, pList, ref sErrText);

                    if (MiscUtils.GotTable(dtRolePrivileges))
                        dtAllPrivileges = dtRolePrivileges.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtAllPrivileges;
        }

        /// <summary>
        /// Checks whether a badge edit would leave any panel, reached through the badge's access
        /// groups, with five or more distinct assigned holidays; returns true and sets lastError
        /// when it would, and false otherwise.
        /// </summary>
        private bool CheckHolidaysAssignedCount(BusinessLayerClass bc)
        {
            bool retStatus = false;
            try
            {
                if (bc != null && bc.BusinessLayerOk)
                {
                    // The access groups come from the badge data being written; with none, no
                    // panel is checked and the result stays false.
                    List<int> dtPanlRef = ClientData.GetAllAccessGroupForTheBadge(bc.WriteData, false);
                    if (dtPanlRef != null && dtPanlRef.Count > 0)
                    {
                        string TransErr = string.Empty;
                        string ids = string.Join(",", dtPanlRef);
                        // The group numbers are joined into one comma-separated string so that all
                        // panels are fetched in a single call, for example "3,7,12".
                        var dtPanelNo = VelriRex.BL.ClientDataHandler.ClientData.GetPanelNosByAccessGroup(ids, ref TransErr);
                        if (MiscUtils.GotData(dtPanelNo))
                        {
                            foreach (DataRow item in dtPanelNo.Tables[0].Rows)
                            {
                                int PanelNo = MiscUtils.NullableIntToInt(item["PnlRef"]);
                                QueryParamList pList = new QueryParamList();
                                pList.AddParam("pPanelNo", DbType.Int32, PanelNo);
                                // Each panel gets its own copy of the holiday-usage table; the
                                // edits below change only this in-memory copy, never the database.
                                var GetAssignedHolidays = ClientData.GetResultSet("GetAssingedHolidays", pList);
                                if (MiscUtils.GotData(GetAssignedHolidays))
                                {
                                    // The badge's holiday before the edit is taken out first: its
                                    // count drops by one, and the row is removed at zero, because
                                    // this badge will no longer use it.
                                    int OriginalHoliday = Convert.ToInt32(bc.WriteData.Data.Tables["Badge"].Rows[0]["HolidayCalendar", DataRowVersion.Original]);
                                    if (OriginalHoliday > 0)
                                    {
                                        DataRow[] HolidayID = GetAssignedHolidays.Tables[0].Select("Holiday=" + OriginalHoliday);
                                        if (HolidayID != null && HolidayID.Length > 0)
                                        {
                                            // The count is only decreased when it is above zero,
                                            // so a missing or zero count never becomes negative.
                                            if (MiscUtils.CheckIntNull("CntHolidayAssigned", HolidayID[0]) > 0)
                                            {
                                                (HolidayID[0])["CntHolidayAssigned"] = MiscUtils.CheckIntNull("CntHolidayAssigned", HolidayID[0]) - 1;
                                            }
                                            if (MiscUtils.CheckIntNull("CntHolidayAssigned", HolidayID[0]) == 0)
                                            {
                                                GetAssignedHolidays.Tables[0].Rows.Remove(HolidayID[0]);
                                            }
                                        }
                                    }

                                    // The holiday after the edit is then counted in: an existing
                                    // row gains one, and a holiday the panel does not yet use gets
                                    // a new row with a count of 1.
                                    int AfterEditHoliday = Convert.ToInt32(bc.WriteData.Data.Tables["Badge"].Rows[0]["HolidayCalendar", DataRowVersion.Current]);
                                    if (AfterEditHoliday > 0)
                                    {

                                        DataRow[] HolidayID = GetAssignedHolidays.Tables[0].Select("Holiday=" + AfterEditHoliday);
                                        if (HolidayID != null && HolidayID.Length > 0)
                                        {
                                            (HolidayID[0])["CntHolidayAssigned"] = MiscUtils.CheckIntNull("CntHolidayAssigned", HolidayID[0]) + 1;
                                        }
                                        else
                                        {
                                            DataRow newRow = GetAssignedHolidays.Tables[0].NewRow();
                                            newRow["PnlNo"] = PanelNo;
                                            newRow["Holiday"] = AfterEditHoliday;
                                            newRow["CntHolidayAssigned"] = 1;
                                            GetAssignedHolidays.Tables[0].Rows.Add(newRow);
                                        }
                                    }
                                    // Rows stand for distinct holidays. If a panel has holidays 1
                                    // to 4 and the badge moves from 0 to 7, a fifth row is added
                                    // and the check fails; if it moves from 2 (count 1) to 7, row
                                    // 2 is removed first and four rows remain, so it passes.
                                    if (GetAssignedHolidays.Tables[0].Rows.Count > 4)
                                    {
                                        retStatus = true;
                                        lastError = "Holiday has already been configured more then 5.";
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the check is swallowed and reported as false, the same
                // result as when no limit is hit.
                retStatus = false;
            }

            return retStatus;
        }

        /// <summary>
        /// Passes the badge number, facility and PIVI value to ClientData.BadgeExists and returns
        /// its result unchanged, without checking apiReady.
        /// </summary>
        public bool BadgeExists(Int64 Badge, ushort Facility,string PIVI)
        {
            bool retStatus = false;
            retStatus = ClientData.BadgeExists(Badge, Facility,PIVI);
            return retStatus;
        }

        /// <summary>
        /// Dispatches a badge change by operation code (0 insert, 1 delete, 2 update, 3 enable, 4
        /// disable) and returns 0 when lastError ends up empty, otherwise -1.
        /// </summary>
        public int BadgeOperation(ushort Facility, ulong Badge, string FirstName, string LastName, string MI,
            ushort AGNo1, ushort AGNo2, ushort AGNo3, ushort AGNo4, ushort AGNo5, ushort AGNo6, ushort AGNo7, ushort AGNo8,
            ushort AGNo9, ushort AGNo10, ushort AGNo11, ushort AGNo12, ushort AGNo13, ushort AGNo14, ushort AGNo15, ushort AGNo16, ushort Operation)
        {
            if (apiReady)
            {
                // Insert, delete and update store their returned error text in lastError. Enable
                // and disable do not assign lastError in this method, and neither does an unknown
                // code or a false apiReady.
                switch (Operation)
                {
                    case 0: //Added
                        {
                            lastError = InsertBadge(Facility, Badge, FirstName, LastName, MI,
                              AGNo1, AGNo2, AGNo3, AGNo4, AGNo5, AGNo6, AGNo7, AGNo8,
                              AGNo9, AGNo10, AGNo11, AGNo12, AGNo13, AGNo14, AGNo15, AGNo16);
                            break;
                        }
                    case 1: //Deleted
                        {
                            lastError = DeleteBadge(Badge, Facility);
                            break;
                        }
                    case 2: //Modified
                        {
                            lastError = UpdateBadge(Facility, Badge, FirstName, LastName, MI,
                            AGNo1, AGNo2, AGNo3, AGNo4, AGNo5, AGNo6, AGNo7, AGNo8,
                            AGNo9, AGNo10, AGNo11, AGNo12, AGNo13, AGNo14, AGNo15, AGNo16);
                            break;
                        }
                    case 3: //Enabled
                        {
                            BadgeEnableDisable(Facility, Badge, true);
                            break;
                        }
                    case 4: //Disabled
                        {
                            BadgeEnableDisable(Facility, Badge, false);
                            break;
                        }
                }
            }
            // The status is read from lastError as it stands after the switch, so in the cases
            // that leave it unassigned it reflects whatever it already held.
            return (string.IsNullOrEmpty(lastError)) ? 0 : -1;
        }

        /// <summary>
        /// Inserts the badge described by bi and returns 0 when InsertBadgeInfo reports no error
        /// text, or -1 otherwise; it does not change lastError itself.
        /// </summary>
        public int AddBadge(BadgeInfo bi)
        {
            string errText = InsertBadgeInfo(bi);
            return (string.IsNullOrEmpty(errText)) ? 0 : -1;
        }
    }
}
