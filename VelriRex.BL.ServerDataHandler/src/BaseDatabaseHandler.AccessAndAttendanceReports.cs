/*
 * Builds the DataSets behind the access group, attendance, time-and-attendance parameter,
 * time-and-attendance and link reports. Each report method first stores the operator and partition
 * ids in the instance fields mOperatorId and mPartitionID. It then loads a named query set with
 * makeQuery and splits _SQL["qReport1"] on the literal "1Sep" into numbered fragments, keeping the
 * fragments that match the caller's filters. It then fills time-format and UTC-offset text and
 * adds a partition restriction before running the statement through SqlQuery. Some results are
 * post-processed: schedule names are joined onto access group rows, time-and-attendance events are
 * paired into arrival/departure rows using IsTAIn and IsTAOut, and link privileges become text.
 * Exceptions are caught and logged through Log rather than rethrown, so the caller gets whatever
 * DataSet was held at that point, often one with no tables.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using VelriRex.KnownObjects;
using CardAccess.Settings;
using VelriRex.Logging;
using Telratix.Common;



using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;


#endregion

namespace VelriRex.BL.ServerDataHandler

{    
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region Reports
        /// <summary>
        /// Returns one table named "Final Data" that holds the first nine columns of the access
        /// group query plus a "Schedule" column. It runs two queries, the access group rows
        /// (qReport1) and the timezone names (qReport2), and fills each row's schedule by looking
        /// up its timezone number in the second result.
        /// </summary>
        public DataSet GetDataForAccessGroupReport(bool showAllAccessGroups,
                                                   int accessGroup1,
                                                   int accessGroup2,
                                                   Guid OperatorID,
                                                   QueryParamList TimeFormatQueryParam,
                                                   Guid partitionID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Culture style number for the operator, placed into the SQL CONVERT call so the
                // date part of the last-edit column follows that operator's date format.
                string cultureNumberForSQL = GetCultureNumberForSQLServer(OperatorID).ToString();
                this.mOperatorId = OperatorID;
                //added for multiple tenancy.
                this.mPartitionID = partitionID;
                string strErrorString = string.Empty;
                makeQuery("AccessGroup");
                // The code below treats data[1] and data[2] as two alternative access-group
                // filters and keeps every other fragment unchanged, so the template must split
                // into at least three parts.
                string[] data = _SQL["qReport1"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
                QueryParamList paramLst = new QueryParamList();
                QueryParamObj paramObjTimeFormat = new QueryParamObj();
                QueryParamObj paramObjUTCOffset = new QueryParamObj();
                paramObjTimeFormat = TimeFormatQueryParam.Item("is24HourFormat");
                paramObjUTCOffset = TimeFormatQueryParam.Item("UTCOffset");

                string strSQL = "";
                // Filtering applies unless all groups are requested and group 1 is 0; for example,
                // showAllAccessGroups true with accessGroup1 0 takes the else branch and lists
                // every group, while showAllAccessGroups false with accessGroup1 0 still filters
                // and binds Agno1 as 0.
                if ((!showAllAccessGroups) || (!accessGroup1.Equals(0)))
                {
                    int AGrp2 = Convert.ToInt32(accessGroup2);
                    // With a second group above 0, data[1] is kept and bound with both Agno1 and
                    // Agno2, and data[2] is dropped; otherwise data[2] is kept and only Agno1 is
                    // bound.
                    if (AGrp2 > 0)
                    {
                        data[2] = "";
                        paramLst.AddParam(OracleParamFix("Agno1"), DbType.Int32, accessGroup1);
                        paramLst.AddParam(OracleParamFix("Agno2"), DbType.Int32, accessGroup2);
                    }
                    else
                    {
                        data[1] = "";
                        paramLst.AddParam(OracleParamFix("Agno1"), DbType.Int32, accessGroup1);
                    }
                }
                else
                {
                    // Both filter fragments are removed and no group parameters are added, so the
                    // query returns all access groups.
                    data[1] = "";
                    data[2] = "";
                }
                // Fragments are rejoined with a leading space each; blanked fragments leave only
                // extra spaces behind.
                foreach (string val in data)
                {
                    strSQL += " " + val;
                }
                // LASTEDIT becomes an expression that shifts MAG.LastUpdated by {0} minutes,
                // formats the date with the operator's culture style and appends the time:
                // characters 12 to 19 of SQL Server style 126 are the 24-hour hh:mi:ss, while
                // those of style 100 are the AM/PM time.
                if (strSQL.Contains("LASTEDIT"))
                {
                    /*Convert.ToBoolean for oracle*/
                    if (Convert.ToBoolean(paramObjTimeFormat.ParamValue))
                        strSQL = strSQL.Replace("LASTEDIT", "CONVERT(char(11), DATEADD(MINUTE, {0}, MAG.LastUpdated), " + cultureNumberForSQL + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, MAG.LastUpdated), 126), 12, 19) AS LastEdit");
                    else
                        strSQL = strSQL.Replace("LASTEDIT", "CONVERT(char(11), DATEADD(MINUTE, {0}, MAG.LastUpdated), " + cultureNumberForSQL + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, MAG.LastUpdated), 100), 12, 19) AS LastEdit");
                }
                // string.Format fills every {0} in the statement: a UTCOffset value of 0 inserts
                // MiscUtils.GetUTCOffset, 1 uses each row's MAG.UTCOffset column, and any other
                // value inserts 0 so times are not shifted.
                if (paramObjUTCOffset.ParamValue.Equals(0))
                    strSQL = string.Format(strSQL, MiscUtils.GetUTCOffset);
                else if (paramObjUTCOffset.ParamValue.Equals(1))
                    strSQL = string.Format(strSQL, "MAG.UTCOffset");
                else
                    strSQL = string.Format(strSQL, 0);


                DataSet PanelNames;
                DataSet TimeZoneNames;
                DataSet reportData = new DataSet();

                PanelNames = new DataSet();
                TimeZoneNames = new DataSet();
                // With no partition set, the restriction goes through AddPartition on both
                // MAG.caObjectID and P.caObjectID, the second call adding no parameters; with a
                // partition id, only MAG.caObjectID is restricted through AddPartitionID.
                if (mPartitionID.Equals(Guid.Empty))
                {
                    AddPartition("MAG.caObjectID", ref strSQL, ref paramLst);
                    AddPartition("P.caObjectID", ref strSQL);
                }
                else
                {
                    AddPartitionID("MAG.caObjectID", ref strSQL, ref paramLst);
                }
                //Get PanelNames

                PanelNames = SqlQuery(strSQL, paramLst,0, ref strErrorString);

                // The first result is copied into reportData as T1, which is reportData.Tables[0]
                // below.
                reportData.Tables.Add(PanelNames.Tables[0].DefaultView.ToTable("T1"));

                paramLst = new QueryParamList();
                // The timezone query gets a fresh list that carries only the operator id
                // parameter.
                AddOperatorIDToParam(ref paramLst);



                //Get TimeZoneNames
                TimeZoneNames = SqlQuery(_SQL["qReport2"], paramLst, 0, ref strErrorString);

                // T2 becomes reportData.Tables[1], which is searched by TzNum for each access
                // group row.
                reportData.Tables.Add(TimeZoneNames.Tables[0].DefaultView.ToTable("T2"));

                DataTable dtFinalTable = new DataTable("Final Data");

                // The first nine columns are copied by position, so the column order of the access
                // group query decides what the report shows.
                for (int i = 0; i < 9; i++)
                {
                    dtFinalTable.Columns.Add(reportData.Tables[0].Columns[i].ColumnName, reportData.Tables[0].Columns[i].DataType);
                }
                dtFinalTable.Columns.Add("Schedule");

                foreach (DataRow dr in reportData.Tables[0].Rows)
                {
                    DataRow drNew = dtFinalTable.NewRow();

                    for (int i = 0; i < 9; i++)
                    {
                        drNew[i] = dr[i];
                    }

                    //Get Schedule
                    int rdNo = 0;
                    int tzNum = 0;
                    // RdNo chooses which Tz column holds the row's timezone; for example, RdNo 2
                    // reads column Tz2. A null or empty value leaves tzNum at 0.
                    if (dr["RdNo"] != DBNull.Value)
                    {
                        rdNo = Convert.ToInt32(dr["RdNo"]);
                        if (dr["Tz" + rdNo.ToString()] != DBNull.Value && dr["Tz" + rdNo.ToString()].ToString().Length > 0)
                            tzNum = Convert.ToInt32(dr["Tz" + rdNo.ToString()]);
                    }

                    //If it returns 0 - Check if we have details
                    if (tzNum == 0 && Convert.ToInt32(dr["HasDetail"]) == 1)
                    {
                        // A row whose timezone resolves to 0 but which has detail rows is left out
                        // of the report entirely.
                        continue;

                    }
                    else
                    {

                        // The schedule is the second column of the first T2 row whose TzNum
                        // matches; if that value is not a string, "as" yields null.
                        DataRow[] drTimezone = reportData.Tables[1].Select("TzNum=" + tzNum.ToString());

                        if (drTimezone != null && drTimezone.Length > 0)
                        {
                            drNew["Schedule"] = drTimezone[0][1] as string;
                        }
                        else
                        {
                            drNew["Schedule"] = "";
                        }
                    }
                    // When both the reader and the timezone are 0, the schedule is cleared even if
                    // T2 held an entry for timezone 0.
                    if ((rdNo.Equals(0)) && (tzNum.Equals(0)))
                    {
                        drNew["Schedule"] = "";

                    }

                    dtFinalTable.Rows.Add(drNew);

                }
                // The table is attached only after every row has been processed, so an exception
                // leaves ds with no tables.
                ds.Tables.Add(dtFinalTable);
            }
            catch (Exception ex)
            {
                // Errors are only logged; when Log is null, the failure is silent.
                if (Log != null)
                    Log.ErrorFormat("GetDataForAccessGroupReport() Error: {0}", ex);
            }

            return ds;
        }


        /// <summary>
        /// Returns the attendance rows for one badge between two days, built from a fixed
        /// arrangement of qReport1 fragments. It passes minutes as a query parameter and formats
        /// the date and clock-in/clock-out columns for the operator.
        /// </summary>
        public DataSet GetDataForAttendanceReport(Int64 badge, DateTime from, DateTime to, double minutes,
            Guid OperatorID, QueryParamList TimeFormatQueryParam, Guid partitionID)
        {
            DataSet ds = new DataSet();
            
            try
            {
                string cultureNumberForSQL = GetCultureNumberForSQLServer(OperatorID).ToString();
                this.mOperatorId = OperatorID;
                //added for multiple tenancy.
                this.mPartitionID = partitionID;
                string strErrorString = string.Empty;
                string strSQL = string.Empty;
                StringBuilder sbstrSQL = new StringBuilder();

                // Bracketed three-part prefix such as [server].[database].[dbo], taken from the
                // live events settings.
                string liveEventsDB = String.Format("[{0}].[{1}].[dbo]", Settings.LiveEventsServer, Settings.LiveEventsDatabase);
                makeQuery("Attendance");
                if (_SQL["qReport1"].IndexOf("EVENT_DB_NAME") >= 0)
                {
                    // The replacement is stored back into _SQL["qReport1"], so the split below
                    // sees the events database prefix in place of the placeholder.
                    _SQL["qReport1"] = _SQL["qReport1"].Replace("EVENT_DB_NAME", liveEventsDB);
                }
                
                string[] data = _SQL["qReport1"].Split(new string[] { "1Sep" }, StringSplitOptions.None);

                QueryParamList paramLst = new QueryParamList();
                
                // The range covers whole days: from is cut to midnight, and to is moved to
                // 23:59:59 on its own day, whatever time of day each carried.
                paramLst.AddParam(OracleParamFix("badge"), DbType.Int64, badge);
                paramLst.AddParam(OracleParamFix("dateFrom"), DbType.DateTime, from.Date);
                paramLst.AddParam(OracleParamFix("dateTo"), DbType.DateTime, to.Date.Add(new TimeSpan(23, 59, 59)));
                paramLst.AddParam(OracleParamFix("minutes"), DbType.Double, minutes);
                QueryParamObj paramObjTimeFormat = new QueryParamObj();
                QueryParamObj paramObjUTCOffset = new QueryParamObj();
                paramObjTimeFormat = TimeFormatQueryParam.Item("is24HourFormat");
                paramObjUTCOffset = TimeFormatQueryParam.Item("UTCOffset");

                // Fragments are appended without separators in a fixed order that reuses fragments
                // 4 to 9 several times, so the template must split into at least 17 parts (indexes
                // 0 to 16); fewer parts throw, and the exception is logged, leaving ds empty.
                sbstrSQL.Append(data[0]);
                sbstrSQL.Append(data[2]);
                sbstrSQL.Append(data[4]);
                sbstrSQL.Append(data[5]);
                sbstrSQL.Append(data[6]);
                sbstrSQL.Append(data[7]);
                sbstrSQL.Append(data[8]);
                sbstrSQL.Append(data[10]);
                sbstrSQL.Append(data[11]);
                sbstrSQL.Append(data[5]);
                sbstrSQL.Append(data[6]);
                sbstrSQL.Append(data[7]);
                sbstrSQL.Append(data[8]);
                sbstrSQL.Append(data[12]);
                sbstrSQL.Append(data[4]);
                sbstrSQL.Append(data[5]);
                sbstrSQL.Append(data[6]);
                sbstrSQL.Append(data[7]);
                sbstrSQL.Append(data[8]);
                sbstrSQL.Append(data[9]);
                sbstrSQL.Append(data[13]);
                sbstrSQL.Append(data[11]);
                sbstrSQL.Append(data[5]);
                sbstrSQL.Append(data[6]);
                sbstrSQL.Append(data[7]);
                sbstrSQL.Append(data[8]);
                sbstrSQL.Append(data[9]);
                sbstrSQL.Append(data[14]);
                sbstrSQL.Append(data[3]);
                sbstrSQL.Append(data[5]);
                sbstrSQL.Append(data[6]);
                sbstrSQL.Append(data[15]);
                strSQL = sbstrSQL.ToString();

                // With no partition, fragment 16 is appended; otherwise an inline subquery limits
                // caObjectId to the devices of the partition, whose id is bound through
                // AddPartitionIDToParam.
                if (mPartitionID.Equals(Guid.Empty))
                {
                    
                    strSQL = strSQL + " " + data[16];
                }
                else
                {
                    strSQL = strSQL + "  And caObjectId in (SELECT caObjectID FROM devicepartitions  where PartitionID = " + OracleParamFix("PartitionID") + ")";
                    AddPartitionIDToParam(ref paramLst);
                }

                // Fragment 1 always comes last, after the partition condition.
                strSQL = strSQL + " " + data[1];



                /*Convert.ToBoolean for oracle*/
                if (Convert.ToBoolean(paramObjTimeFormat.ParamValue))
                {
                    // The placeholders [E_Date], EV.Clock_In and EV.Clock_Out become CONVERT
                    // expressions: the date uses the operator's culture style, and the times take
                    // characters 12 to 19 of style 126 (24-hour) or style 100 (AM/PM), depending
                    // on is24HourFormat.
                    strSQL = strSQL.Replace("[E_Date]", "CONVERT(char(11), EV.[EDate], " + cultureNumberForSQL + ") AS Date");
                    strSQL = strSQL.Replace("EV.Clock_In", "SUBSTRING(CONVERT(CHAR(19), EV.ClockIn, 126), 12, 19) AS ClockIn");
                    strSQL = strSQL.Replace("EV.Clock_Out", "SUBSTRING(CONVERT(CHAR(19), EV.ClockOut, 126), 12, 19)");
                }
                else
                {
                    strSQL = strSQL.Replace("[E_Date]", "CONVERT(char(11), EV.[EDate], " + cultureNumberForSQL + ") AS Date");
                    strSQL = strSQL.Replace("EV.Clock_In", "SUBSTRING(CONVERT(CHAR(19), EV.ClockIn, 100), 12, 19) AS ClockIn");
                    strSQL = strSQL.Replace("EV.Clock_Out", "SUBSTRING(CONVERT(CHAR(19), EV.ClockOut, 100), 12, 19)");
                }
                // The {0} slots receive the server offset when UTCOffset is 0, the [UTCOffset]
                // column when it is 1, and 0 for any other value.
                if (paramObjUTCOffset.ParamValue.Equals(0))
                    strSQL = string.Format(strSQL.ToString(), MiscUtils.GetUTCOffset);
                else if (paramObjUTCOffset.ParamValue.Equals(1))
                    strSQL = string.Format(strSQL.ToString(), "[UTCOffset]");
                else
                    strSQL = string.Format(strSQL.ToString(), 0);


                // The query result replaces the empty DataSet created above; on failure, that
                // empty set is returned instead.
                ds = SqlQuery(strSQL.ToString(), paramLst, 0, ref strErrorString);
            }

            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForAttendanceReport() Error: {0}", ex);
            }
            
            return ds;
        }

       


        /// <summary>
        /// Loads the parameter tables for the time-and-attendance report through SqlReportQuery. It
        /// then adds a fixed CustomFields list and a PK key column to the Readers table.
        /// </summary>
        public DataSet GetTimeAndAttendanceParameterData(string repottName, Guid operatorID, string eventDBName, int company, ref string pErrorString)
        {
            DataSet ds = null;
            try
            {
                // When SqlReportQuery returns null, the next use of ds.Tables throws, and the
                // method returns null after logging.
                ds = SqlReportQuery("TimeAndAttendance", operatorID, eventDBName, company, ref pErrorString);

                //Prepare Custom Fields Filter
                DataTable dtCustomFields = new DataTable("CustomFields");
                // Sequence is a string column, so the integer sequences added below are stored as
                // text ("0" to "8").
                dtCustomFields.Columns.Add(new DataColumn("Value", typeof(string)));
                dtCustomFields.Columns.Add(new DataColumn("Sequence", typeof(string)));
                dtCustomFields.Rows.Add(new object[] { "No Filter", 0 });
                dtCustomFields.Rows.Add(new object[] { "Company ID", 1 });
                dtCustomFields.Rows.Add(new object[] { "Location", 2 });
                dtCustomFields.Rows.Add(new object[] { "Department", 3 });
                dtCustomFields.Rows.Add(new object[] { "Supervisor", 4 });
                dtCustomFields.Rows.Add(new object[] { "Badge", 5 });
                dtCustomFields.Rows.Add(new object[] { "Facility", 6 });
                dtCustomFields.Rows.Add(new object[] { "Badge Holder Name", 7 });
                dtCustomFields.Rows.Add(new object[] { "Custom Field", 8 });

                DataView dv = dtCustomFields.DefaultView;
                // A copy of the list is added as "CustomFields", in the same order in which the
                // rows were added.
                ds.Tables.Add(dv.ToTable("CustomFields"));

                DataTable Readers = ds.Tables["Readers"];
                // Expression column computed by the DataTable from each reader row, joining
                // PnlRef, a hyphen and RdrNo; it throws when the result has no "Readers" table.
                Readers.Columns.Add("PK", typeof(string), "PnlRef + '-' +  RdrNo");
                
            }
            catch (Exception ex)
            {
                // The DataSet is returned even after an error, so it may lack the CustomFields
                // table or the PK column.
                if (Log != null)
                    Log.ErrorFormat("GetTimeAndAttendanceParameterData() Error: {0}", ex);
            }
            return ds;
        }

        /// <summary>
        /// Returns true for status 9 to 12; includeAPB widens the set to 17 to 20, 42 and 43 as
        /// well. Every other value returns false.
        /// </summary>
        private bool IsTAOut(short p, bool includeAPB)
        {
            if (includeAPB)
            {
                if (p == 9 ||
                    p == 10 ||
                    p == 11 ||
                    p == 12 ||
                    p == 17 ||
                    p == 18 ||
                    p == 19 ||
                    p == 20 ||
                    p == 42 ||
                    p == 43)
                {
                    return true;
                }
            }
            else
            {
                if (p == 9 ||
                    p == 10 ||
                    p == 11 ||
                    p == 12)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true for status 5 to 8; includeAPB widens the set to 13 to 16, 40 and 41 as
        /// well. Its values never overlap those of IsTAOut, so an event is classed as in or out but
        /// never both.
        /// </summary>
        private bool IsTAIn(short p, bool includeAPB)
        {
            if (includeAPB)
            {
                if (p == 5 ||
                    p == 6 ||
                    p == 7 ||
                    p == 8 ||
                    p == 13 ||
                    p == 14 ||
                    p == 15 || 
                    p == 16 ||
                    p == 40 ||
                    p == 41)
                {
                    return true;
                }
            }
            else
            {
                if (p == 5 ||
                    p == 6 ||
                    p == 7 ||
                    p == 8)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion


        /// <summary>
        /// Builds the time-and-attendance report by querying events for the selected readers and
        /// dates, across one or several event databases. It then pairs each person's in and out
        /// events into rows holding arrival and departure times and readers, sorted by name or
        /// badge.
        /// </summary>
        public DataSet GetDataForTimeAndAttendanceReport(string reportName,
                                                         DataTable readersID,
                                                         string customField,
                                                         string customValue,
                                                         DateTime dateFrom,
                                                         DateTime dateTo,
                                                         string orderByColumn,
                                                         bool includeAPB,
                                                         string serverName,
                                                         string databaseName,
                                                         Guid OperatorID,
                                                         Guid partitionID)
        {
            DataSet ds = new DataSet();
            
            try
            {
                this.mOperatorId = OperatorID;
                //added for multiple tenancy.
                this.mPartitionID = partitionID;
                QueryParamList paramLst = new QueryParamList();
                string strSQL = string.Empty;
                string strErrorString = null;
                string liveConfigurationServer = string.Empty;
                string liveConfigurationDatabase = string.Empty;
                string orderBy = string.Empty;
                
                
                // The template must be loaded before GetTimeANDAttendanceQuery reads
                // _SQL["qReport1"].
                makeQuery(reportName);
                if (!String.IsNullOrEmpty(serverName))
                {
                    // An explicit server is passed straight through, so serverName and
                    // databaseName must each hold two comma-separated names, the configuration one
                    // first and the events one second.
                    strSQL = GetTimeANDAttendanceQuery(readersID, customField, customValue, dateFrom, dateTo, includeAPB,
                                                        serverName, databaseName, ref paramLst, ref orderBy);
                    if (partitionID.Equals(Guid.Empty))
                    {
                        AddPartition("P.PersonID", ref strSQL, ref paramLst);
                    }
                    else
                    {
                        AddPartitionID("P.PersonID", ref strSQL, ref paramLst);
                    }

                }
                else
                {
                    // Without an explicit server, the first part queries the live configuration
                    // database paired with the live events database.
                    liveConfigurationServer = string.Format("{0},{1}", settings.LiveConfigurationServer, settings.LiveEventsServer);
                    liveConfigurationDatabase = string.Format("{0},{1}", settings.LiveConfigurationDatabase, settings.LiveEventsDatabase);

                    strSQL = GetTimeANDAttendanceQuery(readersID, customField, customValue, dateFrom, dateTo,
                        includeAPB, liveConfigurationServer, liveConfigurationDatabase, ref paramLst, ref orderBy);
                    if (partitionID.Equals(Guid.Empty))
                    {
                        AddPartition("P.PersonID", ref strSQL, ref paramLst);
                    }
                    else
                    {
                        AddPartitionID("P.PersonID", ref strSQL, ref paramLst);
                    }
                    // Each database returned by GetDataBaseList(0) adds one more part, built
                    // against that row's ServerName and DatabaseName.
                    DataTable dtDatabases = GetDataBaseList(0);
                    foreach (DataRow dr in dtDatabases.Rows)
                    {
                        // The template is reloaded before each build because the previous build
                        // overwrote its EVENT_DB_NAME and CONFIG_DB_NAME placeholders in
                        // _SQL["qReport1"].
                        makeQuery(reportName);
                        // The list is replaced on each pass, so the parameters sent to SqlQuery
                        // are those built for the last database; every part binds the same names
                        // such as dateFrom and dateTo.
                        paramLst = new QueryParamList();
                        liveConfigurationServer = string.Format("{0},{1}", settings.LiveConfigurationServer, dr["ServerName"].ToString());
                        liveConfigurationDatabase = string.Format("{0},{1}", settings.LiveConfigurationDatabase, dr["DatabaseName"].ToString());

                        string strSQL1 = GetTimeANDAttendanceQuery(readersID, customField, customValue, dateFrom, dateTo,
                            includeAPB, liveConfigurationServer, liveConfigurationDatabase, ref paramLst, ref orderBy);
                        if (partitionID.Equals(Guid.Empty))
                        {
                            AddPartition("P.PersonID", ref strSQL1, ref paramLst);
                        }
                        else
                        {
                            AddPartitionID("P.PersonID", ref strSQL1, ref paramLst);
                        }
                        // Parts are chained one by one; for example, a live part followed by two
                        // listed databases gives "live UNION ALL db1 UNION ALL db2".
                        strSQL = string.Format("{0} UNION ALL {1}", strSQL, strSQL1);
                    }
                }
                      
                                                    
                
                
                if (doMSSQL())
                {
                    
                    // The union is wrapped in the derived table AV, so the ORDER BY text returned
                    // through orderBy sorts the combined rows.
                    strSQL = string.Format("Select * FROM ( {0} ) AV {1}", strSQL, orderBy);

                    ds = SqlQuery(strSQL, paramLst, 0, ref strErrorString);
                    
                }
                else
                {
                    
                    strSQL = string.Format("Select * FROM ( {0} ) AV {1}", strSQL, orderBy);

                    ds = SqlQuery(strSQL, paramLst, 0, ref strErrorString);
                   
                }
                
                
                // Post-processing runs only when the query returned rows; otherwise, the raw
                // result is returned as it is.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = new DataTable();
                        DataColumn dcID = new DataColumn("caObjectID", typeof(string));
                        DataColumn dcBadge = new DataColumn("Badge", typeof(string));
                        DataColumn dcFullName = new DataColumn("FullName", typeof(string));
                        DataColumn dcEvDate = new DataColumn("EDate", typeof(DateTime));
                        DataColumn dcArrivedDt = new DataColumn("ArrivedDt", typeof(DateTime));
                        DataColumn dcArrivedReader = new DataColumn("ArrivedReader", typeof(string));
                        DataColumn dcLeavedDt = new DataColumn("LeavedDt", typeof(DateTime));
                        DataColumn dcLeavedReader = new DataColumn("LeavedReader", typeof(string));
                        DataColumn dcUTCOffset = new DataColumn("UTCOffset", typeof(Int32));
                        DataColumn[] cols = { dcID, dcBadge, dcFullName, dcEvDate, dcArrivedDt, dcArrivedReader, dcLeavedDt, dcLeavedReader, dcUTCOffset };

                        dt.Columns.AddRange(cols);
                        
                        DataView dv = ds.Tables[0].DefaultView;
                        // Events must be processed oldest first so that a departure can be matched
                        // to an arrival already added to dt.
                        dv.Sort = "EDate ASC";

                        foreach (DataRowView dr in dv)
                        {
                            // Each event becomes a candidate row, which is added only when it
                            // opens an arrival or is a departure left unmatched.
                            bool isNeedToAddData = false;
                            DataRow row = dt.NewRow();
                            row["caObjectID"] = dr["caObjectID"];
                            row["Badge"] = dr["Badge"];
                            row["FullName"] = dr["LastName"].ToString() + ", " + dr["FrstName"].ToString() + " (" + dr["Badge"].ToString() + ")";
                            row["EDate"] = Convert.ToDateTime(dr["EDate"]);
                            row["UTCOffset"] = dr["UTCOffset"];

                            // An in event always starts a new row with only the arrival filled.
                            if (IsTAIn(Convert.ToInt16(dr["Status"]), includeAPB)) //Check Civil Access
                            {
                                row["ArrivedDt"] = Convert.ToDateTime(dr["EDate"]);
                                row["ArrivedReader"] = " at " + dr["ReaderName"];
                                isNeedToAddData = true;
                            }
                            else if (IsTAOut(Convert.ToInt16(dr["Status"]), includeAPB)) //Check Civil Exit and Unenrolled Exit
                            {
                                bool isFind = false;

                                // The search goes backwards over dt, so the most recently added
                                // row of the same person is tried first. Only rows with an arrival
                                // earlier than this event can match; rows holding just a departure
                                // are passed over.
                                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                                {
                                    DataRow dtRow = dt.Rows[i];
                                    if ((dtRow["caObjectID"].ToString().Equals(dr["caObjectID"].ToString())) &&
                                        (dtRow["ArrivedDt"] != DBNull.Value) &&
                                        (Convert.ToDateTime(dr["EDate"]) > Convert.ToDateTime(dtRow["ArrivedDt"])))
                                    {
                                        // When the nearest matching arrival is already closed, the
                                        // search stops; for example, in at 08:00, out at 12:00 and
                                        // out at 12:05 give one row closed at 12:00 and a second
                                        // row holding only the 12:05 departure.
                                        if (dtRow["LeavedDt"] != DBNull.Value)
                                        {
                                            break;
                                        }
                                        dtRow["LeavedDt"] = dr["EDate"];
                                        dtRow["LeavedReader"] = "at " + dr["ReaderName"];
                                        isFind = true;
                                        isNeedToAddData = false;
                                        break;
                                    }

                                }

                                // An out event with no open arrival becomes its own row with only
                                // the departure filled.
                                if (!isFind)
                                {
                                    row["LeavedDt"] = Convert.ToDateTime(dr["EDate"]);
                                    row["LeavedReader"] = " at " + dr["ReaderName"];
                                    isNeedToAddData = true;
                                }

                            }
                            
                            // Events that are neither in nor out are left out of the report.
                            if (isNeedToAddData)
                            {
                                dt.Rows.Add(row);
                            }
                        }

                        // Any value other than "Name", including null, sorts by the text of Badge.
                        switch (orderByColumn)
                        {
                            case "Name":
                                dt.DefaultView.Sort = "FullName ASC";
                                break;
                            default:
                                dt.DefaultView.Sort = "Badge ASC";
                                break;
                        }

                        //Remove Earlier Data
                        ds.Tables.RemoveAt(0);

                        // The raw query table is removed and replaced with a sorted copy of the
                        // paired rows, so the caller receives only the paired data.
                        ds.Tables.Add(dt.DefaultView.ToTable());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors after the query leave the raw query result in ds.
                if (Log != null)
                    Log.ErrorFormat("GetDataForTimeAndAttendanceReport() Error: {0}", ex);
            }
                      
            return ds;
        }

        /// <summary>
        /// Builds one time-and-attendance SELECT from the fragments of qReport1 against the given
        /// configuration and events databases. It adds the date, custom field and reader filters,
        /// and returns the ORDER BY fragment through OrderBy and the parameters through paramLst.
        /// </summary>
        private string GetTimeANDAttendanceQuery(DataTable readersID,
                                               string customField,
                                               string customValue,
                                               DateTime dateFrom,
                                               DateTime dateTo,
                                               bool includeAPB,
                                               string serverName,
                                               string databaseName, ref QueryParamList paramLst, ref string OrderBy)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                
                string tzServerName = string.Empty;
                string personServerName = string.Empty;
                string tzDatabaseName = string.Empty;
                string personDatabaseName = string.Empty;

                // Each name string is read as "first,second"; a string without a comma throws, and
                // after logging the method returns an empty string.
                if (!string.IsNullOrEmpty(serverName))
                {
                    tzServerName = serverName.Split(',')[0];
                    personServerName = serverName.Split(',')[1];
                }

                if (!string.IsNullOrEmpty(databaseName))
                {
                    tzDatabaseName = databaseName.Split(',')[0];
                    personDatabaseName = databaseName.Split(',')[1];
                }

                // The first names address the configuration database and the second the events
                // database, each as a bracketed [server].[database].[dbo] prefix.
                tzDatabaseName = String.Format("[{0}].[{1}].[dbo]", tzServerName, tzDatabaseName);
                personDatabaseName = String.Format("[{0}].[{1}].[dbo]", personServerName, personDatabaseName);
                
               
                // The prefixes are written into _SQL["qReport1"] itself, which is why callers
                // reload the template before building another part.
                if (_SQL["qReport1"].IndexOf("EVENT_DB_NAME") >= 0)
                {
                    _SQL["qReport1"] = _SQL["qReport1"].Replace("EVENT_DB_NAME", personDatabaseName);
                }
                if (_SQL["qReport1"].IndexOf("CONFIG_DB_NAME") >= 0)
                {
                    _SQL["qReport1"] = _SQL["qReport1"].Replace("CONFIG_DB_NAME", tzDatabaseName);
                }
               
                // Fragment roles as used below: 0 ORDER BY, 1 trailing text, 2 name of the name
                // field, 3 name filter, 4 custom column prefix, 5 to 9 reader filter pieces, 10 to
                // 12 the base query, 13 and 14 the status selection with and without APB, and 15
                // the user field filter.
                string[] data = _SQL["qReport1"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
                
                StringBuilder readerIDToInclude = new StringBuilder();
                StringBuilder customFieldSQL = new StringBuilder();
                // The ORDER BY text is kept apart and returned through OrderBy so that the caller
                // can apply it after any UNION ALL.
                StringBuilder orderByClause = new StringBuilder(" " + data[0].Trim());
                StringBuilder readerIDList = new StringBuilder(" " + data[1].Trim());
                // As in the attendance report, the range runs from midnight of dateFrom to
                // 23:59:59 on the day of dateTo.
                paramLst.AddParam(OracleParamFix("dateFrom"), DbType.DateTime, dateFrom.Date);
                paramLst.AddParam(OracleParamFix("dateTo"), DbType.DateTime, dateTo.Date.Add(new TimeSpan(23, 59, 59)));

                
                // No custom filter is added unless both the field and the value are given.
                if ((customField != null) && (customValue != null))
                {
                    // For the name field, the value is split at its first comma; for example,
                    // "Smith, John" binds LastName "Smith" and FrstName "John". A value without a
                    // comma makes Substring throw, and the method then returns an empty string.
                    if (customField.Equals(data[2].Trim()))
                    {
                        customFieldSQL.Append(" " + data[3].Trim());
                        paramLst.AddParam(OracleParamFix("LastName"), DbType.String, customValue.Substring(0, customValue.IndexOf(',')));
                        paramLst.AddParam(OracleParamFix("FrstName"), DbType.String, customValue.Substring(customValue.IndexOf(',') + 1).Trim());
                    }
                    else if (customField.Equals("Custom Field"))
                    {
                        customFieldSQL.Append(" " + data[15].Trim());
                        paramLst.AddParam(OracleParamFix("UserFieldID"), DbType.String, customValue);
                    }
                    else if (customField.Equals("Badge") || customField.Equals("FacNo"))
                    {
                        // Only the two literal names Badge and FacNo reach this concatenation, so
                        // the column text comes from the code and not from other input.
                        customFieldSQL.Append(" AND E." + customField + "=" + OracleParamFix("CustomValue"));
                        paramLst.AddParam(OracleParamFix("CustomValue"), DbType.String, customValue);
                    }
                    else
                    {
                        // QuoteIdentifier wraps the caller's field name in square brackets and
                        // doubles any closing bracket, so the name is used only as a column
                        // identifier; the value itself is bound as a parameter.
                        using (SqlCommandBuilder identifierBuilder = new SqlCommandBuilder())
                        {
                            customFieldSQL.Append(" " + data[4].Trim() + identifierBuilder.QuoteIdentifier(customField) + "=" + OracleParamFix("CustomValue"));
                        }
                        paramLst.AddParam(OracleParamFix("CustomValue"), DbType.String, customValue);
                    }

                }

                // No reader filter is added when the table is empty, so every reader is then
                // included.
                if (readersID.Rows.Count > 0)
                    readerIDToInclude.Append(" " + data[5].Trim());
                
                foreach (DataRow dr in readersID.Rows)
                {
                    readerIDToInclude.Append(data[6].Trim() + " ");
                    readerIDToInclude.Append(Convert.ToInt32(dr["PanelID"]));
                    readerIDToInclude.Append(" " + data[7].Trim() + " ");
                    readerIDToInclude.Append(Convert.ToInt32(dr["ReaderID"]));
                    readerIDToInclude.Append(data[8].Trim());

                    // A separator goes between reader pairs, and the last pair gets fragment 8 a
                    // second time; for example, readers (1,2) and (1,3) give 5, 6 1 7 2 8, 9, 6 1
                    // 7 3 8, 8 in fragment order.
                    if (readersID.Rows[readersID.Rows.Count - 1] != dr)
                        readerIDToInclude.Append(" " + data[9].Trim() + " ");
                    else readerIDToInclude.Append(data[8].Trim());
                }

                // Final order: the base fragments, one status fragment chosen by includeAPB, the
                // reader filter, the custom field filter and then fragment 1.
                strSQL.Append(data[10].Trim() + " ");
                strSQL.Append(data[11].Trim() + " ");
                strSQL.Append(data[12].Trim() + " ");

                if (includeAPB)
                    strSQL.Append(data[13].Trim() + " ");
                else
                    strSQL.Append(data[14].Trim() + " ");
                strSQL.Append(readerIDToInclude.ToString());
                strSQL.Append(customFieldSQL.ToString());
                strSQL.Append(readerIDList.ToString());

                // OrderBy is set only when the build succeeds; after an exception, the caller's
                // value is left unchanged.
                OrderBy = orderByClause.ToString();
            }

            catch (Exception ex)
            {
                // On error, the text appended so far is returned and no exception reaches the
                // caller.
                if (Log != null) Log.ErrorFormat("GetTimeANDAttendanceQuery() Error: {0}", ex);
            }

            return strSQL.ToString();
        }




        /// <summary>
        /// Runs the given SQL with optional parameters through SqlQuery, passing null when none are
        /// given, and discards the error text it reports.
        /// </summary>
        public DataSet GetReportData(string sSQL, QueryParamList paramLst = null)
        {
            string strErrorString = string.Empty;
            return SqlQuery(sSQL, paramLst, 0, ref strErrorString);
        }
        
        /// <summary>
        /// Returns the link report rows, filtered by panel and event category when given. It
        /// formats the last-updated time for the operator and rewrites the privilege number of each
        /// row as text.
        /// </summary>
        public DataSet GetDataForLinkReport(string reportName, int panelID, int eventType, Guid operatorID,
            QueryParamList TimeFormatQueryParam, Guid partitionID)
        {
            DataSet ds = new DataSet();

            try
            {
                string cultureNumberForSQL = GetCultureNumberForSQLServer(operatorID).ToString();
                this.mOperatorId = operatorID;
                //added for multiple tenancy.
                this.mPartitionID = partitionID;
                makeQuery(reportName);
                string[] data = _SQL["qReport1"].Split(new string[] { "1Sep" }, StringSplitOptions.None);

                QueryParamList paramLst = new QueryParamList();
                QueryParamObj paramObjTimeFormat = new QueryParamObj();
                QueryParamObj paramObjUTCOffset = new QueryParamObj();
                paramObjUTCOffset = TimeFormatQueryParam.Item("UTCOffset");
                paramObjTimeFormat = TimeFormatQueryParam.Item("is24HourFormat");
                string strSQL = data[0];

                // A value of -1 means no filter; otherwise, the value is bound and the matching
                // fragment (1 for panel, 2 for event category) is appended.
                if (panelID != -1)
                {
                    paramLst.AddParam(OracleParamFix("PnlRef"), DbType.Int32, panelID);
                    strSQL = strSQL + " " + data[1];
                }
                if (eventType != -1)
                {
                    paramLst.AddParam(OracleParamFix("EventCat"), DbType.Int32, eventType);
                    strSQL = strSQL + " " + data[2];
                }
                // LASTUPDATED becomes LastUpdated shifted by {0} minutes, with the date in the
                // operator's culture style and the time taken from characters 12 to 19 of style
                // 126 (24-hour) or style 100 (AM/PM).
                if (strSQL.Contains("LASTUPDATED"))
                {
                    /*Convert.ToBoolean for oracle*/
                    if (Convert.ToBoolean(paramObjTimeFormat.ParamValue))
                        strSQL = strSQL.Replace("LASTUPDATED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastUpdated), " + cultureNumberForSQL + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastUpdated), 126), 12, 19) AS LastUpdated");
                    else
                        strSQL = strSQL.Replace("LASTUPDATED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastUpdated), " + cultureNumberForSQL + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastUpdated), 100), 12, 19) AS LastUpdated");
                }
                // The {0} slots receive the server offset for 0, the UTCOffset column for 1, and 0
                // minutes for any other value.
                if (paramObjUTCOffset.ParamValue.Equals(0))
                    strSQL = string.Format(strSQL, MiscUtils.GetUTCOffset);
                else if (paramObjUTCOffset.ParamValue.Equals(1))
                    strSQL = string.Format(strSQL, "UTCOffset");
                else
                    strSQL = string.Format(strSQL, 0);


                // The partition restriction uses caObjectID; AddPartitionID applies when a
                // partition id is set, and AddPartition when it is not.
                if (mPartitionID.Equals(Guid.Empty))
                    AddPartition("caObjectID", ref strSQL, ref paramLst);
                else
                    AddPartitionID("caObjectID", ref strSQL, ref paramLst);
                
                
                ds = GetReportData(strSQL, paramLst);

                // ManualPriv is read as an integer and written back as text: 0 becomes "All", and
                // for example 3 becomes "Priv 3".
                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    int value = Convert.ToInt32(dr["ManualPriv"]);

                    if (value.Equals(0))
                        dr["ManualPriv"] = "All";
                    else
                        dr["ManualPriv"] = "Priv " + value.ToString();
                }
                

            }

            catch (Exception ex)
            {
                // Because ds is assigned before the conversion loop, an exception partway through
                // returns the rows with only some privileges converted.
                if (Log != null)
                    Log.ErrorFormat("GetDataForLinkReport() Error: {0}", ex);
            }

            return ds;
        }

    }
}
