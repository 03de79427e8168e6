/*
 * Builds report and in-list data sets from configured SQL text, and removes a badge from the
 * in-list. Most report methods first store the operator (and usually the partition) in instance
 * fields and call makeQuery for the report name. They then take a query from _SQL, append optional
 * panel segments split on the "1Sep" marker plus partition filters, rewrite time columns for the
 * operator's culture and 12/24-hour setting, fill a "{0}" UTC offset slot, and run the result
 * through GetReportData. The composite report reuses four other report methods and merges their
 * first tables, while the in-list readers put a bracketed event database name in place of the
 * EVENT_DB_NAME token. Errors are caught and logged, so callers get an empty or null result, or an
 * error text from RemoveBadgeFromInlist, rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using VelriRex.KnownObjects;
using CardAccess.Settings;
using VelriRex.Logging;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// Base database handler for a server manager.
    /// </summary>
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region Report Methods
        /// <summary>
        /// Get data specific to Telratix panel report
        /// </summary>
        /// <param name="nPanelID">Panel ID</param>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="partitionID">Partition ID</param>
        /// <returns></returns>
        public DataSet GetDataForTelratixPanelReport(string reportName, int nPanelID, Guid operatorID, Guid partitionID)
        {
            // Created before the try, so a failure anywhere below still returns a DataSet holding
            // whichever tables were added before the exception.
            DataSet dsReport = new DataSet();

            try
            {
                // The operator and partition are kept in shared instance fields that every report
                // call overwrites; mPartitionID must be set here because the partition check below
                // reads the field, not the argument.
                mOperatorId = operatorID;
                mPartitionID = partitionID;
                makeQuery(reportName);

                int manualPriv = 0;

                QueryParamList queryParameters = new QueryParamList();
                // The configured text is cut at each "1Sep" marker: segment 0 is the base query
                // and segment 1 a panel filter used only for a specific panel. For example
                // nPanelID 12 gives base + " " + segment 1 with PanelID bound to 12, while -1
                // keeps the base query and so covers every panel.
                string[] queries = _SQL[ "qReport5" ].Split( new string[] { "1Sep" }, StringSplitOptions.None );
                string query = queries[0];

                if (nPanelID > -1)
                { 
                    query += " " + queries[1];
                    queryParameters.AddParam( OracleParamFix("PanelID"), System.Data.DbType.Int32, nPanelID );
                }

                // An empty partition GUID selects AddPartition and any other value selects
                // AddPartitionID; both extend the query text and its parameter list by reference,
                // keyed on the caObjectID column.
                if (mPartitionID.Equals(Guid.Empty))
                    AddPartition("caObjectID", ref query, ref queryParameters);
                else
                    AddPartitionID("caObjectID", ref query, ref queryParameters);

                // Only the first result table is used; ManualPrivFrom is added as an extra column
                // that the loop below fills with a readable privilege source.
                DataTable panelTable = GetReportData(query,queryParameters).Tables[0];
                panelTable.Columns.Add("ManualPrivFrom");

                foreach (DataRow row in panelTable.Rows)
                {
                    // Rows with a null ManualPriv keep ManualPrivFrom unset. A value of 0 becomes
                    // "All" and any other number n becomes "Priv n", so 3 gives "Priv 3".
                    if (row["ManualPriv"] == DBNull.Value)
                        continue;

                    manualPriv = Convert.ToInt32(row["ManualPriv"]);
                    if (manualPriv.Equals(0))
                        row["ManualPrivFrom"] = "All";
                    else
                        row["ManualPrivFrom"] = "Priv " + manualPriv.ToString();

                }

                // Adds a detached copy of the panel rows. The same table is copied again below as
                // "TelratixZone", so the report gets two tables with identical data.
                dsReport.Tables.Add(panelTable.DefaultView.ToTable());

                //get relay data
                QueryParamList queryParameters2 = new QueryParamList();
                // The relay query follows the same split rule but uses a fresh parameter list, so
                // the first query's PanelID and partition parameters are not carried over; no
                // partition filter is added to this query.
                queries = _SQL["qReport8"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
                query = queries[0];

                if (nPanelID > -1)
                {
                    query += " " + queries[1];
                    queryParameters2.AddParam(OracleParamFix("PanelID"), System.Data.DbType.Int32, nPanelID);
                }

                DataTable relayTable = GetReportData(query, queryParameters2).Tables[0];
                // The name is set on the fetched table and kept by Copy, so the table added to the
                // report is called TELRATIXRelayTable.
                relayTable.TableName = "TELRATIXRelayTable";

                dsReport.Tables.Add(relayTable.Copy());

                // The final table order is the unnamed panel copy, the relay table, then
                // TelratixZone.
                dsReport.Tables.Add(panelTable.DefaultView.ToTable("TelratixZone"));

            }
            catch (Exception ex)
            {
                // When Log is null the error is dropped without a trace and the partly filled
                // DataSet is returned.
                if (Log != null)
                    Log.ErrorFormat("GetDataForTelratixPanelReport() Error: {0}", ex);
            }

            return dsReport;
        }


        /// <summary>
        /// Get data specific to Credential Activity Link Report
        /// </summary>
        /// <param name="panelIDFrom">Panel ID</param>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="TimeFormatQueryParm">Collection of parameters for time format, showing if current time format is 24h/AM-PM and UTC offset</param>
        /// <returns></returns>
        public DataSet GetDataForActivityLinkReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID,
            Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            // Stays empty if any step throws, because it is replaced by the GetReportData result
            // only as the last step.
            DataSet dsReport = new DataSet();

            try
            {
                // The culture number is taken from the operator and inserted as the style argument
                // of SQL Server CONVERT for the date part of LastEdited.
                string operatorCulture = GetCultureNumberForSQLServer(operatorID).ToString();

                mOperatorId = operatorID;
                mPartitionID = partitionID;
                makeQuery(reportName);

                QueryParamObj utcOffsetParam = new QueryParamObj();
                QueryParamObj is24HourFormatParam = new QueryParamObj();

                // Both entries are read by name from the caller's list: UTCOffset selects where
                // the offset comes from and is24HourFormat selects the time style.
                utcOffsetParam = TimeFormatQueryParm.Item("UTCOffset");
                is24HourFormatParam = TimeFormatQueryParm.Item("is24HourFormat");

                // Segment 1 holds a panel-range filter and segment 2 a single-panel filter. A full
                // range wins: panelIDFrom 3, panelIDTo 7 and selectedPanelID 5 use the range,
                // panelIDFrom -1 with selectedPanelID 5 uses segment 2 with PanelID 5, and all -1
                // keeps the base query.
                string[] queries = _SQL[ "qReport6" ].Split(new string[] { "1Sep" }, StringSplitOptions.None);
                QueryParamList queryParameters = new QueryParamList();

                string query = queries[0];
                if (panelIDFrom > -1 && panelIDTo > -1)
                {
                    query += " " + queries[1];
                    queryParameters.AddParam(OracleParamFix("PanelIDFrom"), System.Data.DbType.Int32, panelIDFrom);
                    queryParameters.AddParam(OracleParamFix("PanelIDTo"), System.Data.DbType.Int32, panelIDTo);
                }
                else if (selectedPanelID > -1)
                {
                    query += " " + queries[2];
                    queryParameters.AddParam(OracleParamFix("PanelID"), System.Data.DbType.Int32, selectedPanelID);
                }

                if (mPartitionID.Equals(Guid.Empty))
                    AddPartition("caObjectID", ref query, ref queryParameters);
                else
                    AddPartitionID("caObjectID", ref query, ref queryParameters);

                // LASTEDITED is replaced by an expression that formats the date part in the
                // operator's culture style and the time part with SQL Server style 126 (24-hour
                // hh:mi:ss from position 12 of the 19-character ISO text) or style 100 (hh:mi with
                // AM/PM from position 12 of the mon dd yyyy text). Both shift LastEdited by "{0}"
                // minutes, which is filled in below.
                if (query.Contains("LASTEDITED"))
                {
                    // The flag's value goes through Convert.ToBoolean, so it may hold a bool or
                    // any value that converts to one.
                    if (Convert.ToBoolean(is24HourFormatParam.ParamValue))
                        query = query.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), "+ operatorCulture +") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                    else
                        query = query.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + operatorCulture + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");

                }

                // string.Format fills every "{0}". Option 0 uses the server offset from
                // MiscUtils.GetUTCOffset, option 1 inserts the UTCOffset column to give
                // DATEADD(MINUTE, UTCOffset, LastEdited), and any other value inserts 0, so times
                // are not shifted. Format runs even when no token was replaced.
                if (utcOffsetParam.ParamValue.Equals(0)) //get UTCOffset from Server
                    query = string.Format(query, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (utcOffsetParam.ParamValue.Equals(1)) //get UTCOffset from table field
                    query = string.Format(query, "UTCOffset");
                else
                    query = string.Format(query, 0);

                // The whole GetReportData result, with all its tables, is returned to the caller.
                dsReport = GetReportData(query, queryParameters);
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForActivityLinkReport() Error: {0}", ex);
            }

            return dsReport;
        }

        /// <summary>
        /// Get data specific to Category Counters Report
        /// </summary>
        /// <param name="panelIDFrom">Panel ID</param>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="TimeFormatQueryParm">Collection of parameters for time format, showing if current time format is 24h/AM-PM and UTC offset</param>
        /// <returns></returns>
        public DataSet GetDataForCategoryCountersReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID,
            Guid operatorID, QueryParamList TimeFormatQueryParm)
        {
            DataSet dsReport = new DataSet();

            try
            {
                string operatorCulture = GetCultureNumberForSQLServer(operatorID).ToString();
                // Unlike the activity link report, no partition is stored or applied here; only
                // the operator field is set before makeQuery.
                mOperatorId = operatorID;
                makeQuery(reportName);

                string[] queries = _SQL[ "qReport7" ].Split(new string[] { "1Sep" }, StringSplitOptions.None);
                QueryParamList queryParameters = new QueryParamList();

                QueryParamObj utcOffsetParam = new QueryParamObj();
                QueryParamObj is24HourFormatParam = new QueryParamObj();

                utcOffsetParam = TimeFormatQueryParm.Item("UTCOffset");
                is24HourFormatParam = TimeFormatQueryParm.Item("is24HourFormat");

                string query = queries[0];
                // The same precedence applies as in the activity link report: a full panel range
                // uses segment 1, otherwise a selected panel uses segment 2, otherwise the base
                // query runs alone.
                if (panelIDFrom > -1 && panelIDTo > -1)
                {
                    query += " " + queries[1];

                    queryParameters.AddParam(OracleParamFix("PanelIDFrom"), System.Data.DbType.Int32, panelIDFrom);
                    queryParameters.AddParam(OracleParamFix("PanelIDTo"), System.Data.DbType.Int32, panelIDTo);
                }
                else if(selectedPanelID > -1)
                {
                    query += " " + queries[2];

                    queryParameters.AddParam(OracleParamFix("PanelID"), System.Data.DbType.Int32, selectedPanelID);
                }

                if (query.Contains("LASTEDITED"))
                {
                    // The rewrite matches the activity link report, but the source column is
                    // CC.LastUpdated, still exposed under the alias LastEdited.
                    if (Convert.ToBoolean(is24HourFormatParam.ParamValue))
                        query = query.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, CC.LastUpdated), " + operatorCulture + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, CC.LastUpdated), 126), 12, 19) AS LastEdited");
                    else
                        query = query.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, CC.LastUpdated), " + operatorCulture + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, CC.LastUpdated), 100), 12, 19) AS LastEdited");
                }

                // With option 1 the offset comes from CC.UTCOffset, which matches the CC alias
                // used in the rewritten time expression.
                if (utcOffsetParam.ParamValue.Equals(0)) //get UTCOffset from Server
                    query = string.Format(query, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (utcOffsetParam.ParamValue.Equals(1)) //get UTCOffset from table field
                    query = string.Format(query, "CC.UTCOffset");
                else
                    query = string.Format(query, 0);

                dsReport = GetReportData(query, queryParameters);
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForCategoryCountersReport() Error: {0}", ex);
            }

            return dsReport;
        }

        /// <summary>
        /// Get data specific to Holidays Report
        /// </summary>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="TimeFormatQueryParam">Collection of parameters for time format, showing if current time format is 24h/AM-PM and UTC offset</param>
        /// <param name="partitionID">Partition ID</param>
        /// <returns></returns>
        public DataSet GetDataForHolidaysReport(string reportName, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid partitionID)
        {
            DataSet dsReport = new DataSet();

            try
            {
                string operatorCulture = GetCultureNumberForSQLServer(operatorID).ToString();

                mOperatorId = operatorID;
                mPartitionID = partitionID;
                makeQuery(reportName);

                QueryParamList queryParameters = new QueryParamList();

                QueryParamObj is24HourFormatParam = new QueryParamObj();
                QueryParamObj utcOffsetParam = new QueryParamObj();

                is24HourFormatParam = TimeFormatQueryParam.Item("is24HourFormat");
                utcOffsetParam = TimeFormatQueryParam.Item("UTCOffset");

                // The holidays query is used whole; no "1Sep" segments are read.
                string query = _SQL["qReport1"];

                // Both rewrites happen only when LASTEDIT is present, so a query without that
                // token keeps V.Schedule as written. The schedule becomes the date in the
                // operator's culture style followed by from and to times in style 126 or 100. Only
                // LastEdit is shifted by the UTC offset; the schedule times are not.
                if (query.Contains("LASTEDIT"))
                {
                    if (Convert.ToBoolean(is24HourFormatParam.ParamValue))
                    {
                        query = query.Replace("LASTEDIT", "CONVERT(char(11), DATEADD(MINUTE, {0}, V.LastEdit), " + operatorCulture + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, V.LastEdit), 126), 12, 19) AS LastEdit");

                        query = query.Replace("V.Schedule", "CONVERT(char(11), V.SDate, "+operatorCulture+") + SUBSTRING(CONVERT(CHAR(19), V.FromTime, 126), 12, 19) + ' - ' + SUBSTRING(CONVERT(CHAR(19), V.ToTime, 126), 12, 19) AS Schedule");
                    }
                    else
                    {
                        query = query.Replace("LASTEDIT", "CONVERT(char(11), DATEADD(MINUTE, {0}, V.LastEdit), " + operatorCulture + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, V.LastEdit), 100), 12, 19) AS LastEdit");

                        query = query.Replace("V.Schedule", "CONVERT(char(11), V.SDate, " + operatorCulture + ") + SUBSTRING(CONVERT(CHAR(19), V.FromTime, 100), 12, 19) + ' - ' + SUBSTRING(CONVERT(CHAR(19), V.ToTime, 100), 12, 19) AS Schedule");
                    }
                }

                // Format runs before AddPartitionID in this method, so the partition text appended
                // afterwards is not passed through string.Format.
                if (utcOffsetParam.ParamValue.Equals(0)) //get UTCOffset from Server
                    query = string.Format(query, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (utcOffsetParam.ParamValue.Equals(1)) //get UTCOffset from table field
                    query = string.Format(query, "UTCOffset");
                else
                    query = string.Format(query, 0);

                // The partition filter is applied even when the partition GUID is empty; this
                // method never switches to AddPartition.
                AddPartitionID("caObjectID", ref query, ref queryParameters);

                dsReport = GetReportData(query, queryParameters);
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForHolidaysReport() Error: {0}", ex);
            }

            return dsReport;
        }

        /// <summary>
        /// Get data specific to Composite Report
        /// </summary>
        /// <param name="panelIDFrom">Panel ID</param>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="TimeFormatQueryParm">Collection of parameters for time format, showing if current time format is 24h/AM-PM and UTC offset</param>
        /// <returns></returns>
        public DataSet GetDataForCompositeReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID, 
            Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID, string LiveEventSvr, string EventDBName)
        {
            DataSet dsReport = new DataSet();

            try
            {
                mOperatorId = operatorID;
                QueryParamObj utcOffsetParam = new QueryParamObj();
                QueryParamObj is24HourFormatParam = new QueryParamObj();

                utcOffsetParam = TimeFormatQueryParm.Item("UTCOffset");
                is24HourFormatParam = TimeFormatQueryParm.Item("is24HourFormat");

                // The panel data acts as a gate: when the first table is missing or empty the
                // method returns null, and no reader, input or relay query runs.
                DataSet panelDS = GetDataForPanelReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, comPortID, dialUpNodeID, operatorID, TimeFormatQueryParm, partitionID, LiveEventSvr, EventDBName);
                DataTable panelTable = null;

                if (panelDS != null && panelDS.Tables.Count > 0)
                {
                    // DefaultView.ToTable gives a detached copy, so reusing panelDS for the next
                    // report does not change it.
                    panelTable = panelDS.Tables[0].DefaultView.ToTable("PanelTable");
                }

                if (panelTable == null || panelTable.Rows.Count.Equals(0))
                    return null;

                panelTable.TableName = "PanelTable";
                
                panelDS = null;
                // panelDS is reused for each further report; only its first table is copied and
                // renamed, and a missing result leaves that table null.
                panelDS = GetDataForReaderReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, false, operatorID, TimeFormatQueryParm, partitionID);
                DataTable readerTable = null;

                if (panelDS != null && panelDS.Tables.Count > 0)
                {
                    readerTable = panelDS.Tables[0].DefaultView.ToTable("ReaderTable");
                }
                if (readerTable != null)
                    readerTable.TableName = "ReaderTable";

                
                panelDS = null;
                panelDS = GetDataForInputReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, operatorID, TimeFormatQueryParm, partitionID);
                DataTable inputTable = null;

                if (panelDS != null && panelDS.Tables.Count > 0)
                {
                    inputTable = panelDS.Tables[0].DefaultView.ToTable("InputTable");
                }

                if (inputTable != null)
                    inputTable.TableName = "InputTable";

                panelDS = null;
                panelDS = GetDataForRelayReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, operatorID, TimeFormatQueryParm, partitionID);
                DataTable relayTable = null;

                if (panelDS != null && panelDS.Tables.Count > 0)
                {
                    relayTable = panelDS.Tables[0].DefaultView.ToTable("RelayTable");
                }
                if (relayTable != null)
                    relayTable.TableName = "RelayTable";

                // Tables are added in the order panel, input, reader, relay, which differs from
                // the order they were fetched; each is copied again from its default view.
                dsReport.Tables.AddRange(new DataTable[] {  panelTable.DefaultView.ToTable("PanelTable"),
                                                            inputTable.DefaultView.ToTable("InputTable"),
                                                            readerTable.DefaultView.ToTable("ReaderTable"),
                                                            relayTable.DefaultView.ToTable("RelayTable")});
            }
            catch(Exception ex)
            {
                // An exception after the gate returns the DataSet as it stood, which is empty
                // because tables are added only in the final step.
                if (Log != null)
                    Log.ErrorFormat("GetDataForCompositeReport() Error: {0}", ex);
            }

            return dsReport;
        }

        /// <summary>
        /// Get data specific to Time Schedules Report
        /// </summary>
        /// <param name="is24HourFormat">Collection of parameters for time format, showing if current time format is 24h/AM-PM and UTC offset</param>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="UTCOffset">UTC offset of operator</param>
        /// <param name="partitionID">Partition ID</param>
        /// <returns></returns>
        public DataSet GetDataForTimeSchedulesReport(string reportName, bool is24HourFormat, Guid operatorID, int UTCOffset, Guid partitionID)
        {
            DataSet dsReport = new DataSet();

            try
            {
                string operatorCulture    = GetCultureNumberForSQLServer(operatorID).ToString();

                mOperatorId = operatorID;
                mPartitionID = partitionID;
                makeQuery(reportName);

                QueryParamList queryParameters = new QueryParamList();

                // Trim removes surrounding whitespace from the configured text before the time
                // rewrite and partition text are applied.
                string query = _SQL["qReport1"].Trim();

                // The token here is LastEdited in mixed case, and Contains and Replace are
                // case-sensitive, so only that exact casing is rewritten.
                if (query.Contains("LastEdited"))
                {
                    if (is24HourFormat)
                        query = query.Replace("LastEdited", "CONVERT(char(11), DATEADD(MINUTE, {0}, V.LastEdited), " + operatorCulture + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, V.LastEdited), 126), 12, 19) AS LastEdited");
                    else
                        query = query.Replace("LastEdited", "CONVERT(char(11), DATEADD(MINUTE, {0}, V.LastEdited), " + operatorCulture + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, V.LastEdited), 100), 12, 19) AS LastEdited");
                }

                // The partition text is added before string.Format in this method, so it passes
                // through Format along with the rest of the query.
                if (mPartitionID.Equals(Guid.Empty))
                    AddPartition("V.caObjectID", ref query, ref queryParameters);
                else
                {
                    AddPartitionID("V.caObjectID", ref query, ref queryParameters);
                }

                // UTCOffset arrives as a plain int rather than a list entry, but the three cases
                // are the same: 0 for the server offset, 1 for the UTCOffset column, and any other
                // value for 0 minutes.
                if (UTCOffset.Equals(0)) //get UTCOffset from Server
                    query = string.Format(query, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.Equals(1)) //get UTCOffset from table field
                    query = string.Format(query, "UTCOffset");
                else
                    query = string.Format(query, 0);

                dsReport = GetReportData(query, queryParameters);

                DataRow row = null;
                // Index 0 is blank so a null day maps to an empty label; 1 to 7 map Monday to
                // Sunday and 8 maps to Holiday. For example DayFrom 3 becomes "Wednesday".
                string[] days = { "", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday", "Holiday" };
                byte iDays = 0;

                // No result or no rows returns null rather than an empty DataSet, so callers must
                // handle both. The first table is renamed so that it can be read and later removed
                // by name.
                if (dsReport != null && dsReport.Tables[0] != null && dsReport.Tables[0].Rows.Count > 0)
                {
                    dsReport.Tables[0].TableName = "TimeSchedules";
                    // Every column of the replacement table is a string, so formatted day names
                    // and times fit whatever the source types are; values are copied field by
                    // field.
                    DataTable dt = new DataTable("TimeSchedules");
                    dt.Columns.Add("TzNum", typeof(string));
                    dt.Columns.Add("TimeSchedule", typeof(string));
                    dt.Columns.Add("DayFrom", typeof(string));
                    dt.Columns.Add("DayTo", typeof(string));
                    dt.Columns.Add("TimeFrom", typeof(string));
                    dt.Columns.Add("TimeTo", typeof(string));
                    dt.Columns.Add("LastEdited", typeof(string));
                    dt.Columns.Add("UTCOffset", typeof(string));

                    foreach (DataRow item in dsReport.Tables["TimeSchedules"].Rows)
                    {
                        row             = dt.NewRow();
                        row["TzNum"]    = item["TzNum"].ToString();
                        row["TimeSchedule"] = item["TimeSchedule"] as string;
                        // A null DayFrom or DayTo becomes byte 0 and so the blank label.
                        iDays = item.IsNull("DayFrom") ? (byte)0 : Convert.ToByte( item["DayFrom"] );
                        row["DayFrom"]  = days[iDays];
                        iDays           = item.IsNull("DayTo") ? (byte)0 : Convert.ToByte( item["DayTo"] );
                        row["DayTo"]    = days[iDays].ToString();
                        // Null times become DBNull.Value.ToString(); other times are cast to
                        // DateTime and formatted as "HH:mm", e.g. 14:30, or "hh:mm tt", e.g. 02:30
                        // PM, using the current culture's AM/PM designator.
                        if (is24HourFormat)
                        {
                            row["TimeFrom"] = item.IsNull("TimeFrom") ? DBNull.Value.ToString() : ( (DateTime)item["TimeFrom"] ).ToString("HH:mm");
                            row["TimeTo"] = item.IsNull("TimeTo") ? DBNull.Value.ToString() : ((DateTime)item["TimeTo"]).ToString("HH:mm");
                        }
                        else
                        {
                            row["TimeFrom"] = item.IsNull("TimeFrom") ? DBNull.Value.ToString() : ((DateTime)item["TimeFrom"]).ToString("hh:mm tt");
                            row["TimeTo"] = item.IsNull("TimeTo") ? DBNull.Value.ToString() : ((DateTime)item["TimeTo"]).ToString("hh:mm tt");
                        }
                        // LastEdited is already formatted by the SQL expression; both values are
                        // copied as text.
                        row["LastEdited"] = item["LastEdited"].ToString();
                        row["UTCOffset"] = item["UTCOffset"].ToString();
                        dt.Rows.Add(row);
                    }

                    // The source table is removed before the new table with the same name is
                    // added, because a DataSet cannot hold two tables named alike.
                    dsReport.Tables.Remove("TimeSchedules");
                    dsReport.Tables.Add(dt);
                }
                else
                    return null;
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForTimeSchedulesReport() Error: {0}", ex);
            }

            return dsReport;
        }
        #endregion Report Methods

        #region InList Methods

        /// <summary>
        /// Remove a badge from InList
        /// </summary>
        /// <param name="pBadge">Badge ID</param>
        /// <param name="pFacility">Badge Facility</param>
        /// <param name="pCompanyNumber">Company Number</param>
        /// <param name="pOperatorId">Operator ID</param>
        /// <param name="pWorkstationId">Operator Workstation ID</param>
        /// <returns></returns>
        public string RemoveBadgeFromInlist(long pBadge, int pFacility, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            // Returns an empty string on success. Otherwise it returns an error text. Each step
            // runs only if the previous
            // one left res empty, so a failure stops the later updates and no audit is written.
            string res = string.Empty;

            try
            {
                StringBuilder sb = null;
                DbCommand cmd = null;

                // The first two statements run against the live configuration database for the
                // company number; the delete later switches to the live event database.
                Database db = GetLiveConfigDb(pCompanyNumber);
                sb = new StringBuilder();

                // Sets APBSet to 3 for the badge unless it is already 2. The DbNeutralParm
                // placeholders must carry the same names as the AddInParameter calls that bind
                // badge and facility.
                sb.Append("UPDATE Badge Set APBSet = 3 WHERE APBSet <> 2");
                sb.Append(" AND Facility=");
                sb.Append(DbNeutralParm("Facility"));
                sb.Append(" AND Badge=");
                sb.Append(DbNeutralParm("Badge"));

                // Each statement gets a new command, so both parameters are bound again at every
                // step.
                cmd = db.GetSqlStringCommand(sb.ToString());

                db.AddInParameter(cmd, "Badge", DbType.Int64, pBadge);
                db.AddInParameter(cmd, "Facility", DbType.Int32, pFacility);

                try
                {
                    // Each execute has its own catch, so a failure stores the full message in res
                    // and is logged with its step number instead of reaching the outer catch.
                    db.ExecuteNonQuery(cmd);
                }
                catch (Exception ex)
                {
                    res = GetFullErrorMessage(ex);
                    if (Log != null)
                        Log.ErrorFormat("RemoveBadgeFromInlist() : 1 Error: {0}", ex);
                }

                if (string.IsNullOrEmpty(res))
                {
                    sb = new StringBuilder();

                    // Sets APBArea to 255 for the badge whatever its APBSet value.
                    sb.Append("UPDATE Badge Set APBArea = 255 ");
                    sb.Append(" WHERE Facility=");
                    sb.Append(DbNeutralParm("Facility"));
                    sb.Append(" AND Badge=");
                    sb.Append(DbNeutralParm("Badge"));

                    cmd = db.GetSqlStringCommand(sb.ToString());

                    db.AddInParameter(cmd, "Badge", DbType.Int64, pBadge);
                    db.AddInParameter(cmd, "Facility", DbType.Int32, pFacility);
                    try
                    {
                        db.ExecuteNonQuery(cmd);
                    }
                    catch (Exception ex)
                    {
                        res = GetFullErrorMessage(ex);
                        if (Log != null)
                            Log.ErrorFormat("RemoveBadgeFromInlist() : 2 Error: {0}", ex);
                    }
                }

                if (string.IsNullOrEmpty(res))
                {
                    sb = new StringBuilder();

                    sb.Append("DELETE FROM INLIST  ");
                    sb.Append(" WHERE Facility=");
                    sb.Append(DbNeutralParm("Facility"));
                    sb.Append(" AND Badge=");
                    sb.Append(DbNeutralParm("Badge"));

                    // db is reassigned here, so this command and its parameters go to the event
                    // database.
                    db = GetLiveEventDb(pCompanyNumber);

                    cmd = db.GetSqlStringCommand(sb.ToString());

                    db.AddInParameter(cmd, "Badge", DbType.Int64, pBadge);
                    db.AddInParameter(cmd, "Facility", DbType.Int32, pFacility);

                    try
                    {
                        db.ExecuteNonQuery(cmd);
                    }
                    catch (Exception ex)
                    {
                        res = GetFullErrorMessage(ex);
                        if (Log != null)
                            Log.ErrorFormat("RemoveBadgeFromInlist() : 3 Error: {0}", ex);
                    }
                }

                // The steps do not share a transaction: if the delete fails, both badge updates
                // stay applied and the caller gets the prefixed error text.
                if (!string.IsNullOrEmpty(res))
                {
                    res = "Error removing badge from Inlist" + Environment.NewLine + res;
                }
                else
                {
                    // The audit entry uses two localized texts, the second followed by a space and
                    // the badge number, so badge 1234 ends in " 1234".
                    LogAudit(VelriRex.Languages.LanguageLoader.GetText("Report_InList"),
                        VelriRex.Languages.LanguageLoader.GetText("String_ManuallyRemovedBadge") + " " + pBadge.ToString(),
                        pCompanyNumber, pOperatorId, pWorkstationId);
                }
            }
            catch(Exception ex)
            {
                // Catches failures outside the step catches, such as getting a database or writing
                // the audit; a failed audit therefore reports an error even though all three
                // statements ran.
                res = "Error removing badge from Inlist" + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("RemoveBadgeFromInlist() : 4 Error: {0}", ex);
            }

            return res;
        }

        /// <summary>
        /// Queries User Field table to get user field value.
        /// </summary>
        /// <param name="inlist"></param>
        /// <param name="UserFieldNameValue"></param>
        /// <param name="isFromUserFieldTable"></param>
        /// <returns></returns>
        public DataTable GetUserField(DataTable inlist, string UserFieldNameValue, bool isFromUserFieldTable, Guid operatorID)
        {
            DataSet ds = null;
            try
            {
                mOperatorId = operatorID;
                QueryParamList parms = new QueryParamList();
                string pIn = " IN ( ";
                string query = string.Empty;

                // Each PersonID is placed inline in quotes, with single quotes doubled. For rows A
                // and B the loop builds " IN ( 'A', 'B', ", then the last two characters are cut
                // and " ) " is added, giving " IN ( 'A', 'B' ) ".
                foreach (DataRow row in inlist.Rows)
                {
                    pIn = pIn + "'" + row["PersonID"].ToString().Replace("'", "''") + "', ";
                }
                pIn = pIn.Substring(0, pIn.Length - 2);
                pIn += " ) ";

                // When the user field table is not used, UserFieldNameValue selects a built-in
                // person attribute: "-1" for department, "-2" for location, "-3" for the
                // supervisor's last and first name from a self-join, and "-4" for company. Any
                // other value leaves the query empty.
                if (!isFromUserFieldTable)
                {
                    switch (UserFieldNameValue)
                    {
                        case "-1":
                            query = "SELECT PersonID, DepartmentName AS Department FROM Person P LEFT JOIN DepartmentInfo D ON P.DeptID = D.DepartmentID WHERE PersonID " + pIn;
                            break;
                        case "-2":
                            query = "SELECT PersonID, Location AS Location FROM Person P LEFT JOIN LocationInfo L ON P.LocationID = L.LocationID WHERE PersonID " + pIn;
                            break;
                        case "-4":
                            query = "SELECT PersonID, CompanyName AS Company FROM Person P LEFT JOIN CompanyInfo C ON P.CompanyID = C.CompanyID WHERE PersonID " + pIn;
                            break;
                        case "-3":
                            query = "SELECT P.PersonID, S.LastName + ',' + S.FrstName AS Supervisor FROM Person P LEFT JOIN Person S ON P.SupervisorID = S.PersonID WHERE P.PersonID " + pIn;
                            break;
                    }
                }
                else
                {
                    // When the user field table is used, the value is the user field ID, placed
                    // inline in quotes with single quotes doubled.
                    query = "SELECT PersonID, UserFieldValue FROM UserFields WHERE UserFieldID = '" + (UserFieldNameValue ?? string.Empty).Replace("'", "''") + "' AND PersonID " + pIn;
                }

                // parms stays empty, because every value is already part of the SQL text.
                ds = GetReportData(query, parms);
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetUserField() Error: {0}", ex);
            }

            // ds stays null if building or running the query threw, and an empty table is then
            // returned.
            return (ds != null && ds.Tables.Count > 0) ? ds.Tables[0] : new DataTable();
        }


        /// <summary>
        /// Query live_event db (if panel selection is All, query live_config db) to get Inlist of selected panel.
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="fieldID"></param>
        /// <param name="fields"></param>
        /// <param name="filtercode"></param>
        /// <param name="liveEvtDBName"></param>
        /// <returns></returns>
        public DataSet GetInListFor(string reportName, int fieldID, DataTable fields, int filtercode, string liveEvtDBName, Guid operatorID, Guid partitionID)
        {
            DataSet ds = new DataSet();

            try
            {
                mOperatorId = operatorID;
                mPartitionID = partitionID;
                makeQuery(reportName);

                QueryParamList parms = new QueryParamList();
                string query = "";

                // Rows.Find searches the primary key of fields, so that table needs one. fieldID 1
                // is relabeled "All" so that it takes the all-panels query.
                DataRow panelSelected = fields.Rows.Find(fieldID);
                if (fieldID == 1) panelSelected["Text"] = "All";
                if (panelSelected == null) return null;

                string apbFilter = "";
                // Codes 1 to 4 append a condition on TAIn, APBArea or APBIn; any other code adds
                // nothing.
                switch (filtercode)
                {
                    case 1:  //TIMED/APB FILTER
                        apbFilter = " and TAIn=1 ";
                        break;
                    case 2: //APB/ATD FILTER
                        apbFilter = " and APBArea > 0 ";
                        break;
                    case 3: //INLIST FILTER
                        apbFilter = " and APBIn=1 ";
                        break;
                    case 4: //Badge APB Area filter
                        apbFilter = " and (APBIn=1 or APBArea > 0) ";
                        break;
                }

                // Branches are tried in order and compare prefixes ignoring case. A Text starting
                // with "All" uses qReport1 with no parameters, a Text0 starting with "RDR" uses
                // qReport2 with FieldOne and FieldTwo, "APB AREA" uses qReport3 with FieldOne, and
                // any other non-empty Text uses qReport4 with FieldOne.
                if (panelSelected["Text"].ToString().StartsWith("All", StringComparison.CurrentCultureIgnoreCase))
                {
                    query = _SQL[ "qReport1" ];
                }
                else if (panelSelected["Text0"].ToString().StartsWith("RDR", StringComparison.CurrentCultureIgnoreCase))
                {
                    query = _SQL[ "qReport2" ];

                    parms.AddParam(OracleParamFix("fieldOne"), System.Data.DbType.String, panelSelected["FieldOne"].ToString());
                    parms.AddParam(OracleParamFix("fieldTwo"), System.Data.DbType.String, panelSelected["FieldTwo"].ToString());
                }
                else if (panelSelected["Text0"].ToString().StartsWith("APB AREA", StringComparison.CurrentCultureIgnoreCase))
                {
                    query = _SQL[ "qReport3" ];
                    parms.AddParam(OracleParamFix("fieldOne"), System.Data.DbType.String, panelSelected["FieldOne"].ToString());
                }
                else if (!(string.IsNullOrEmpty(panelSelected["Text"].ToString())))
                {
                    query = _SQL[ "qReport4" ];
                    parms.AddParam(OracleParamFix("fieldOne"), System.Data.DbType.String, panelSelected["FieldOne"].ToString());
                }

                query += apbFilter;

                // Comparing the GUID strings has the same effect as comparing with Guid.Empty: the
                // empty partition goes to AddPartition and any other to AddPartitionID, both keyed
                // on P.PersonId.
                if (partitionID.ToString().Equals(Guid.Empty.ToString()))
                {
                    AddPartition("P.PersonId", ref query, ref parms);
                }
                else
                {
                    AddPartitionID("P.PersonId", ref query, ref parms);
                }

                // The name is bracketed before it replaces every EVENT_DB_NAME token, so "event
                // db" becomes "[event db]".
                string eventDB = BracketDbName(liveEvtDBName);
                if (!string.IsNullOrEmpty(eventDB) && query.IndexOf("EVENT_DB_NAME") >= 0)
                {
                    query = query.Replace("EVENT_DB_NAME", eventDB);
                }

                ds = GetReportData(query, parms);
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetInListFor() Error: {0}", ex);
            }

            // An error returns an empty DataSet, but no row matching fieldID returns null.
            return ds;
        }

        /// <summary>
        /// Returns the all-panels in-list for a role, limited to persons whose device partition is
        /// one of the role's partitions and only while the role holds the reports UI plugin named
        /// in the text. No operator or partition field is set, and apbFilter stays empty.
        /// </summary>
        public DataSet GetInListFor(string reportName, string liveEvtDBName, Guid roleID)
        {
            DataSet ds = new DataSet();

            try
            {
                makeQuery(reportName);

                QueryParamList parms = new QueryParamList();
                string query = "";

                string apbFilter = "";

                query = _SQL[ "qReport1" ];

                query += apbFilter;
                query += " and exists(select 1 from roleplugins as r inner join guiplugins g on r.pluginid = g.pluginid  INNER JOIN RolePartitions AS RP ON R.RoleID = RP.RoleID  INNER JOIN DevicePartitions AS DP ON RP.PartitionID = DP.PartitionID where g.pluginassembly = 'CardAccess.ReportsUI.dll' and r.roleid= '";

                // The role GUID is concatenated in its default string form between the quotes, and
                // the exists subquery is closed.
                query = query + roleID + "' AND DP.caObjectID = P.PersonID)";

                string eventDB = BracketDbName(liveEvtDBName);
                if (!string.IsNullOrEmpty(eventDB) && query.IndexOf("EVENT_DB_NAME") >= 0)
                {
                    query = query.Replace("EVENT_DB_NAME", eventDB);
                }

                ds = GetReportData(query, parms);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetInListFor() Error: {0}", ex);
            }

            return ds;
        }



        /// <summary>
        /// Query live_event to get Inlist.
        /// </summary>
        /// <param name="liveEvtDBName"></param>
        /// <returns></returns>
        public DataSet GetInList(string liveEvtDBName)
        {
            // Unlike the report methods this starts as null, so a failure returns null instead of
            // an empty DataSet.
            DataSet ds = null;

            try
            {
                //query is db neutral.  set parameters as native
                string query = string.Empty;
                bool outBool = false;

                // The query text is looked up by key as a database-neutral query for the
                // configured database technology.
                query = xmlRdr.GetQueryStringDBNeutral("qInListReport1", ref query, ref outBool, this.Settings.DatabaseTechnology);
                QueryParamList parms = new QueryParamList();

                string eventDB = liveEvtDBName;
                if (!string.IsNullOrEmpty(eventDB) && query.IndexOf("EVENT_DB_NAME") >= 0)
                {
                    // The raw name is checked before bracketing, so an empty name leaves the
                    // EVENT_DB_NAME token in place.
                    query = query.Replace("EVENT_DB_NAME", BracketDbName(eventDB));
                }

                string errorMsg = string.Empty;
                ds = SqlQuery(query, parms, 0, ref errorMsg);
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetInList() Error: {0}", ex);
            }

            return ds;
        }

        /// <summary>
        /// Follows the same flow as GetInList, but reads the query keyed GetInListForOperator and
        /// binds the operator GUID as OperatorID; a failure returns null.
        /// </summary>
        public DataSet GetInListForOperator(string liveEvtDBName, Guid operatorID)
        {
            DataSet ds = null;

            try
            {
                //query is db neutral.  set parameters as native
                string query = string.Empty;
                bool outBool = false;

                query = xmlRdr.GetQueryStringDBNeutral("GetInListForOperator", ref query, ref outBool, this.Settings.DatabaseTechnology);
                QueryParamList parms = new QueryParamList();
                parms.AddParam("OperatorID", DbType.Guid, operatorID);

                string eventDB = BracketDbName(liveEvtDBName);
                if (!string.IsNullOrEmpty(eventDB) && query.IndexOf("EVENT_DB_NAME") >= 0)
                {
                    query = query.Replace("EVENT_DB_NAME", eventDB);
                }

                string errorMsg = string.Empty;
                ds = SqlQuery(query, parms, 0, ref errorMsg);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetInList() Error: {0}", ex);
            }

            return ds;
        }

        /// <summary>
        /// Query live_event to get Inlist with panel and reader.
        /// </summary>
        /// <param name="liveEvtDBName"></param>
        /// <returns></returns>
        public DataSet GetInListWithPanelReader(string liveEvtDBName)
        {
            DataSet ds = null;

            try
            {
                //query is db neutral.  set parameters as native
                string query = string.Empty;
                bool outBool = false;

                // Reads the qInListReport5 query; as in GetInList, an empty name leaves the token
                // untouched.
                query = xmlRdr.GetQueryStringDBNeutral("qInListReport5", ref query, ref outBool, this.Settings.DatabaseTechnology);

                QueryParamList parms = new QueryParamList();

                string eventDB = liveEvtDBName;
                if (!string.IsNullOrEmpty(eventDB) && query.IndexOf("EVENT_DB_NAME") >= 0)
                {
                    query = query.Replace("EVENT_DB_NAME", BracketDbName(eventDB));
                }

                string errorMsg = string.Empty;
                ds = SqlQuery(query, parms, 0, ref errorMsg);
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetInList() Error: {0}", ex);
            }

            return ds;
        }

        /// <summary>
        /// Wraps a database name in square brackets and doubles any "]" inside. A name already in
        /// brackets is unwrapped and unescaped first so it is not wrapped twice: "evt" gives
        /// "[evt]", and "[a]]b]" becomes "a]b" and then "[a]]b]". A null name gives "[]".
        /// </summary>
        private static string BracketDbName(string name)
        {
            name = name ?? string.Empty;
            if (name.Length > 1 && name.StartsWith("[") && name.EndsWith("]"))
                name = name.Substring(1, name.Length - 2).Replace("]]", "]");
            return "[" + name.Replace("]", "]]") + "]";
        }
        #endregion InList Methods
        
    }
}
