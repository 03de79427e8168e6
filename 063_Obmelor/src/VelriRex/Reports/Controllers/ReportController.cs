/*
 * Fetches and shapes report data, mostly by forwarding to ClientData with a report section name,
 * the instance's PartitionId and one of two time-format parameter lists. The general and personnel
 * event reports instead build their SQL here. A query template from ClientData.allQueryForEvents
 * is split on the literal marker "1Sep", and its numbered fragments are stitched around the report
 * criteria. The outer event methods then add partition filters and union extra event databases.
 * They also expand date placeholders and run the main and alert-response queries as one two-table
 * batch. TimeFormatType, Is24HourTimeFormat and PartitionId are read when each call runs, so
 * callers set them first.
 */
using VelriRex.BL.ClientDataHandler;
using CardAccess.Common;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Paging;
using Telratix.Common;
using Telratix.Enum;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.IO;
using System.Text;

namespace VelriRex.Reports.Controllers
{
    /// <summary>
    /// Per-instance report settings (database kind, colors, time format, partition) that every
    /// fetch method reads at call time.
    /// </summary>
    public class ReportController
    {
        /// <summary>
        /// Named query templates for the current report section, reloaded by each query builder
        /// from ClientData.allQueryForEvents. The event builders write database link names back
        /// into their entries before splitting them.
        /// </summary>
        private Dictionary<string, string> _SQL;

        /// <summary>
        /// Set only by SetColor. When true, parameter names get a ':' prefix and operator and
        /// partition IDs are sent as strings instead of Guids.
        /// </summary>
        private bool _OracleDB = false;

        /// <summary>
        /// Report colors filled by reference through ClientData.SqlXmlPathName in SetColor and
        /// exposed through the Green, White and DarkBlue properties.
        /// </summary>
        private System.Drawing.Color _Green;
        private System.Drawing.Color _White;
        private System.Drawing.Color _DarkBlue;

        /// <summary>
        /// Time display mode chosen by the caller; GetTimeFormatTypes offers 0, 1 and 2. Any
        /// non-zero value makes UTCOffset return 0, and the number is also spliced into SQL text
        /// wherever the TIMEFORMAT token appears.
        /// </summary>
        int _TimeFormatType = 0;

        /// <summary>
        /// Rebuilt on every read of TimeFormatQueryParm and TimeFormatQueryParm1, so a list a
        /// caller already holds is not changed by a later read.
        /// </summary>
        QueryParamList _timeFormatQueryParm;

        /// <summary>
        /// Chooses between CONVERT style 126 and style 100 when date placeholders are expanded, and
        /// is sent to the data layer as the is24HourFormat parameter.
        /// </summary>
        bool _is24HourTimeFormat = false;

        private string _eventDatabaseName = string.Empty;
        /// <summary>
        /// Appended to table names in the AddPartition restriction and reset to empty right after
        /// it is read, so any value placed here affects a single restriction only.
        /// </summary>
        private string _ConfigDBLinkName = string.Empty;

        /// <summary>
        /// Returns the partition lookup for the current operator and screen device type. The
        /// global-admin stored query runs when the operator's role equals the fixed role GUID, and
        /// the assigned-partition query runs otherwise. isAdmin needs that role match and also a
        /// GetGlobalAdmin result that differs from Guid.Empty. Any exception, or a result without a
        /// table, gives null, so callers must handle null. isAdmin stays false if the failure
        /// happens before it is assigned.
        /// </summary>
        public static DataTable GetPartitionData(out bool isAdmin, int screenDeviceType)
        {
            isAdmin = false;

            try
            {
                Guid GlobalAdmin = ClientData.GetGlobalAdmin();

                // Both stored queries receive the same two parameters, the current operator ID and
                // the screen device type.
                QueryParamList paraList = new QueryParamList();
                paraList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                paraList.AddParam("DeviceType", DbType.Int32, screenDeviceType);
                isAdmin = ((GlobalAdmin != Guid.Empty) && (ClientData.CurrentOperator.RoleId == Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139")));

                DataSet ds = null;
                if (ClientData.CurrentOperator.RoleId == Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139"))
                    ds = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", paraList);

                else ds = ClientData.GetResultSet("assignedPartitionLookup", paraList);

                // MiscUtils.GotTable guards against a null set or one without tables; only the
                // first table is returned.
                if (MiscUtils.GotTable(ds)) return ds.Tables[0];

                return null;
            }

            catch { return null; }
        }

        /// <summary>
        /// Get Live Event's look up data  
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetLookkupData(string reportName)
        {
            // Passes the report section name straight to ClientData; the returned tables feed the
            // combo boxes built by the parameter-data methods further down.
            return ClientData.GetReportLookUpData(reportName);
        }

        /// <summary>
        /// Runs SQL text with its parameter list against the main database; every query assembled
        /// locally in this class is executed through here.
        /// </summary>
        public DataSet GetReportData(string sSQL, QueryParamList paramLst)
        {
            return ClientData.SqlQuery(sSQL, paramLst);
        }

        /// <summary>
        /// Same contract as GetReportData, but ClientData executes the text against the event
        /// database.
        /// </summary>
        public DataSet GetReportDataFromEventDB(string sSQL, QueryParamList paramLst)
        {
            return ClientData.ExecuteSqlQueryToEventDB(sSQL, paramLst);
        }

        /// <summary>
        /// Both constructors do the same work: SetColor loads the colors and detects the database
        /// technology before any query is built.
        /// </summary>
        public ReportController(string sReportConfigPath)
        {
            SetColor();
        }

        public ReportController()
        {
            SetColor();
        }

        /// <summary>
        /// The colors arrive by reference from ClientData. The technology check is an exact,
        /// case-sensitive comparison with "ORACLE", so any other value keeps '@' parameter names
        /// and Guid-typed IDs.
        /// </summary>
        private void SetColor()
        {
            ClientData.SqlXmlPathName(ref _Green, ref _White, ref _DarkBlue);

            if (ClientData.GetCurrentDatabaseTechnology() == "ORACLE")
                _OracleDB = true;
        }

        /// <summary>
        /// Filtering by the two access-group numbers happens in ClientData. This method adds
        /// TimeFormatQueryParm1, which carries TimeFormatType in its UTCOffset slot, and the
        /// current PartitionId.
        /// </summary>
        public DataSet GetDataForAccessGroupReport(bool showAllAccessGroups, int accessGroup1, int accessGroup2)
        {
            return ClientData.GetDataForAccessGroupReport(showAllAccessGroups, accessGroup1, accessGroup2,
                this.TimeFormatQueryParm1, this.PartitionId);
        }

        /// <summary>
        /// Badge, date range and minutes are forwarded unchanged; only the time-format list and
        /// PartitionId are added here.
        /// </summary>
        public DataSet GetDataForAttendanceReport(long badge, DateTime from, DateTime to, double minutes)
        {
            return ClientData.GetDataForAttendanceReport(badge, from, to, minutes, this.TimeFormatQueryParm1, this.PartitionId);
        }

        /// <summary>
        /// Get data for Combo boxes of T & A Report.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetTimeAndAttendanceParameterData()
        {
            // Loads the time-and-attendance combo-box sources from the "TimeAndAttendance"
            // section.
            return ClientData.GetTimeAndAttendanceParameterData("TimeAndAttendance");
        }

        /// <summary>
        /// Returns a one-column table holding each distinct, non-empty string value of columnName
        /// in first-seen order. Non-string values, including DBNull, are skipped because the 'as
        /// string' cast yields null. For the values A, '', A, B the result rows are A and B.
        /// </summary>
        private DataTable GetDistinctData(DataTable dt, string columnName)
        {
            DataTable dtTemp = new DataTable();
            dtTemp.Columns.Add(columnName);

            string fieldValue = null;
            foreach (DataRow row in dt.Rows)
            {
                fieldValue = row[columnName] as string;
                if (fieldValue != null)
                {
                    // The duplicate test runs a Select on the table built so far, doubling single
                    // quotes so a value like O'X becomes the literal 'O''X'. Every source row
                    // therefore rescans all distinct values collected so far.
                    if (fieldValue.Equals(string.Empty) || dtTemp.Select(columnName + "='" + fieldValue.Replace("'", "''") + "'").Length > 0)
                        continue;

                    DataRow rowNew = dtTemp.NewRow();
                    rowNew[columnName] = row[columnName];
                    dtTemp.Rows.Add(rowNew);
                }
            }

            return dtTemp;
        }

        /// <summary>
        /// Decides whether a time-and-attendance event class counts as an exit. With includeAPB,
        /// the RRT, RTMS and UDF out classes count, and so does every value at or above
        /// UDF01_TA_OUT. Without it, only the RRT and RTMS out classes count.
        /// </summary>
        private bool IsTAOut(short p, bool includeAPB)
        {
            if (includeAPB)
            {
                if (p == (short)CAWConstants.TAEventClass.RRT_TA_OUT ||
                    p == (short)CAWConstants.TAEventClass.RTMS_TA_OUT ||
                    p == (short)CAWConstants.TAEventClass.UDF_TA_OUT ||
                    p >= (short)CAWConstants.TAEventClass.UDF01_TA_OUT)
                    return true;
            }

            else
                if (p == (short)CAWConstants.TAEventClass.RRT_TA_OUT ||
                    p == (short)CAWConstants.TAEventClass.RTMS_TA_OUT)
                return true;

            return false;
        }

        /// <summary>
        /// Entry counterpart of IsTAOut, but with a fixed list and no open-ended range. With
        /// includeAPB it accepts the APB, RRT, RTMS, CAPB and UDF in classes; otherwise it accepts
        /// only RRT and RTMS.
        /// </summary>
        private bool IsTAIn(short p, bool includeAPB)
        {
            if (includeAPB)
            {
                if (p == (short)CAWConstants.TAEventClass.APB_TA_IN ||
                    p == (short)CAWConstants.TAEventClass.RRT_TA_IN ||
                    p == (short)CAWConstants.TAEventClass.RTMS_TA_IN ||
                    p == (short)CAWConstants.TAEventClass.CAPB_TA_IN ||
                    p == (short)CAWConstants.TAEventClass.UDF_TA_IN)
                    return true;
            }

            else
                if (p == (short)CAWConstants.TAEventClass.RRT_TA_IN ||
                    p == (short)CAWConstants.TAEventClass.RTMS_TA_IN)
                return true;

            return false;
        }

        /// <summary>
        /// Reader IDs, the custom field filter, the date range, the sort column and the target
        /// server and database all pass through unchanged with PartitionId added.
        /// </summary>
        public DataSet GetDataForTimeAndAttendanceReport(DataTable readersID, string customField, string customValue,
            DateTime dateFrom, DateTime dateTo, string orderByColumn, bool includeAPB, string serverName, string databaseName)
        {
            // queryFilter will be built in BL based on db technology and also database link will be generated in BL and set here.
            return ClientData.GetDataForTimeAndAttendanceReport("TimeAndAttendance", readersID, customField, customValue,
                dateFrom, dateTo, orderByColumn, includeAPB, serverName, databaseName, this.PartitionId);
        }

        /// <returns>DataSet</returns>
        public DataSet GetActivityLinksParameterData()
        {
            // GetLookkupData must return a non-null set; the fixed event-type table is appended to
            // it as an extra table named "Events".
            DataSet ds = GetLookkupData("ActivityLink");

            //Since this Event types are selectable in Activity links, hard coded inputting it.
            ds.Tables.Add(MakeEventDataTable());

            return ds;
        }

        /// <returns>DataSet</returns>
        public DataSet GetDataForLinkReport(int panelID, int eventType)
        {
            // Panel and event-type filtering are done by ClientData under the "ActivityLink"
            // section, with TimeFormatQueryParm1 and PartitionId.
            return ClientData.GetDataForLinkReport("ActivityLink",
                panelID, eventType, this.TimeFormatQueryParm1, this.PartitionId);
        }

        /// <summary>
        /// Builds the selectable event-type list: a leading row with ID -1 labelled "All Events",
        /// then one row per log type, with the ID taken from the card-server LogType enum. Columns
        /// are filled by position, 0 for Event_ID and 1 for Event_Name, so the column order
        /// matters.
        /// </summary>
        private DataTable MakeEventDataTable()
        {
            DataTable eventTable = new DataTable("Events");
            eventTable.Columns.Add("Event_ID", typeof(int));
            eventTable.Columns.Add("Event_Name", typeof(string));

            DataRow dataRow = eventTable.NewRow();
            dataRow[0] = -1;
            dataRow[1] = "All Events";
            eventTable.Rows.Add(dataRow);

            dataRow = eventTable.NewRow();
            dataRow[0] = (int)Telratix.Driver.Card_Server.Constants.LogType.CardRead;
            dataRow[1] = "Badge Reads";
            eventTable.Rows.Add(dataRow);

            dataRow = eventTable.NewRow();
            dataRow[0] = (int)Telratix.Driver.Card_Server.Constants.LogType.DoorRestore;
            dataRow[1] = "Doors";
            eventTable.Rows.Add(dataRow);

            dataRow = eventTable.NewRow();
            dataRow[0] = (int)Telratix.Driver.Card_Server.Constants.LogType.InputRestore;
            dataRow[1] = "Inputs";
            eventTable.Rows.Add(dataRow);

            dataRow = eventTable.NewRow();
            dataRow[0] = (int)Telratix.Driver.Card_Server.Constants.LogType.LinkSetAlarm;
            dataRow[1] = "Links";
            eventTable.Rows.Add(dataRow);

            dataRow = eventTable.NewRow();
            dataRow[0] = (int)Telratix.Driver.Card_Server.Constants.LogType.PanelTstFail;
            dataRow[1] = "Panel Test Fails";
            eventTable.Rows.Add(dataRow);

            dataRow = eventTable.NewRow();
            dataRow[0] = (int)Telratix.Driver.Card_Server.Constants.LogType.RelaySetChg;
            dataRow[1] = "Relays";
            eventTable.Rows.Add(dataRow);

            dataRow = eventTable.NewRow();
            dataRow[0] = (int)Telratix.Driver.Card_Server.Constants.LogType.CategorySetChg;
            dataRow[1] = "Category SetPoints";
            eventTable.Rows.Add(dataRow);

            return eventTable;
        }

        /// <summary>
        /// Get data for the generic report specified. 
        /// Report name should be the same as the report name in the config file.
        /// </summary>
        /// <param name="reportName"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDataForReport(string reportName)
        {
            // Generic fetch by section name. GetDataForModemReport relies on the first table of
            // the result holding the report rows.
            return ClientData.GetDataForReport(reportName, this.TimeFormatQueryParm1, this.PartitionId);
        }

        public DataSet GetDataForPanelReport(int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID)
        {
            // The hardware reports pass TimeFormatQueryParm, whose UTCOffset entry holds the
            // computed offset. Most other reports pass TimeFormatQueryParm1, which puts
            // TimeFormatType there instead.
            return ClientData.GetDataForPanelReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID,
                comPortID, dialUpNodeID, this.TimeFormatQueryParm, this.PartitionId);
        }

        public DataSet GetDataForReaderReport(int panelIDFrom, int panelIDTo, int selectedPanelID, bool isElevatorReport)
        {
            return ClientData.GetDataForReaderReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, isElevatorReport,
                this.TimeFormatQueryParm, this.PartitionId);
        }

        public DataSet GetDataForInputReport(int panelIDFrom, int panelIDTo, int selectedPanelID)
        {
            return ClientData.GetDataForInputReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID,
                this.TimeFormatQueryParm, this.PartitionId);
        }

        public DataSet GetDataForRelayReport(int panelIDFrom, int panelIDTo, int selectedPanelID)
        {
            return ClientData.GetDataForRelayReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID,
                this.TimeFormatQueryParm, this.PartitionId);
        }

        public DataSet GetDataForCompositeReport(int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID)
        {
            return ClientData.GetDataForCompositeReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID,
                comPortID, dialUpNodeID, this.TimeFormatQueryParm, this.PartitionId);
        }

        public DataSet GetDataForTelratixPanelReport()
        {
            // Reloads the hardware section into the shared _SQL field and runs its qReport5 entry.
            // The partition restriction is added with an empty alias, so caObjectID is referenced
            // without a table prefix.
            _SQL = ClientData.allQueryForEvents("Hardware");

            int nManualPriv = 0;

            QueryParamList paraList = new QueryParamList();
            string qReport3 = _SQL["qReport5"];
            AddPartition("", ref qReport3, ref paraList);

            // paraList now carries the operator ID parameter that the restriction added by
            // AddPartition refers to.
            DataTable dt = this.GetReportData(qReport3, paraList).Tables[0];

            // ManualPrivFrom is a display column: 0 becomes "All" and any other value n becomes
            // "Priv n", so 3 gives "Priv 3". A DBNull ManualPriv leaves the new column empty.
            dt.Columns.Add("ManualPrivFrom");

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["ManualPriv"] != DBNull.Value)
                {
                    nManualPriv = Convert.ToInt32(dr["ManualPriv"]);
                    if (nManualPriv.Equals(0))
                        dr["ManualPrivFrom"] = "All";
                    else
                        dr["ManualPrivFrom"] = "Priv " + nManualPriv.ToString();

                }
            }

            // The table is copied through DefaultView.ToTable because the original still belongs
            // to the set returned by GetReportData, and a DataTable can belong to only one
            // DataSet.
            DataSet ds = new DataSet();
            ds.Tables.Add(dt.DefaultView.ToTable());
            return ds;
        }

        /// <summary>
        /// Get data for a single panel depending on the panel ID selected
        /// </summary>
        /// <param name="nPanelID"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDataForTelratixPanelReport(int nPanelID)
        {
            // Single-panel variant that passes no time-format list, only the panel ID and
            // PartitionId.
            return ClientData.GetDataForTelratixPanelReport("Hardware", nPanelID, this.PartitionId);
        }

        public DataSet GetDataForActivityLinkReport(int panelIDFrom, int panelIDTo, int selectedPanelID)
        {
            // Same panel range arguments as the other hardware reports, with TimeFormatQueryParm
            // and PartitionId.
            return ClientData.GetDataForActivityLinkReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, TimeFormatQueryParm,
                this.PartitionId);
        }

        public DataSet GetDataForCategoryCountersReport(int panelIDFrom, int panelIDTo, int selectedPanelID)
        {
            // Unlike the neighbouring hardware reports, category counters are fetched without a
            // PartitionId argument.
            return ClientData.GetDataForCategoryCountersReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, TimeFormatQueryParm);
        }

        public DataSet GetDataForLinksReport(int? panelIDFrom, int? panelIDTo, int? linkIDFrom, int? linkIDTo, Guid linkID)
        {
            // Null panel or link bounds are passed through as null; how they are treated is
            // decided by ClientData.
            return ClientData.GetDataForLinksReport("Links", panelIDFrom, panelIDTo, linkIDFrom, linkIDTo, linkID, this.TimeFormatQueryParm1,
                    this.PartitionId);
        }

        /// <returns>DataSet</returns>
        public DataSet GetInListParameterData()
        {
            // The "InList" lookup must contain APBReaders and APBAreas tables; both are read by
            // name below and then replaced by one combined table.
            DataSet dsLookup = GetLookkupData("InList");

            // Create the combined table
            DataTable combined = new DataTable("Filter");

            // Add an explicit identity/primary key column; we don't use this but
            // we need to have it to use the RelationalColumnEditor behavior
            DataColumn pk = new DataColumn("ID", typeof(int));
            // ID auto-increments from 1, so the "All" row gets 1 and each reader and area row
            // takes the next number in insertion order.
            pk.AutoIncrement = true;
            pk.AutoIncrementSeed = 1;
            combined.Columns.Add(pk);
            combined.PrimaryKey = new DataColumn[] { pk };

            // Add the text column
            DataColumn textColumn = new DataColumn("Text");
            // Text holds the label shown to the user, prefixed by the kind of entry.
            combined.Columns.Add(textColumn);

            // Add two other columns; the first to contain the primary field ID
            // value and the second to serve as a mechanism of obtaining uniqueness
            DataColumn col1 = new DataColumn("FieldOne");
            combined.Columns.Add(col1);
            DataColumn col2 = new DataColumn("FieldTwo");
            combined.Columns.Add(col2);

            // The leading "All" row leaves FieldOne and FieldTwo null.
            DataRow row = combined.NewRow();
            row["Text"] = "All";
            combined.Rows.Add(row);

            // Each reader row stores the panel reference in FieldOne and the reader number in
            // FieldTwo; the two values together identify the reader.
            foreach (DataRow dr in dsLookup.Tables["APBReaders"].Rows)
            {
                row = combined.NewRow();
                row["Text"] = "RDR: " + dr["Description"].ToString();
                row["FieldOne"] = dr["PnlRef"].ToString();
                row["FieldTwo"] = dr["RdrNo"].ToString();
                combined.Rows.Add(row);
            }

            // Area rows fill only FieldOne, with the area number, and leave FieldTwo null, which
            // is how they differ from reader rows.
            foreach (DataRow dr in dsLookup.Tables["APBAreas"].Rows)
            {
                row = combined.NewRow();
                row["Text"] = "APB AREA: " + dr["Description"].ToString();
                row["FieldOne"] = dr["AreaNo"].ToString();
                combined.Rows.Add(row);
            }

            // Callers see one "Filter" table ordered All, then readers, then areas, in place of
            // the two source tables.
            dsLookup.Tables.Remove("APBAreas");
            dsLookup.Tables.Remove("APBReaders");
            dsLookup.Tables.Add(combined);

            return dsLookup;
        }

        public DataSet GetInListFor(int fieldID, DataTable fields, int filterCode)
        {
            // The combined filter rows chosen from GetInListParameterData reach ClientData as the
            // fields table, together with the filter code and PartitionId.
            return ClientData.GetInListFor("InList", fieldID, fields, filterCode, this.PartitionId);
        }

        public DataTable GetUserField(DataTable inlist, string UserFieldNameValue, bool isFromUserFieldTable)
        {
            return ClientData.GetUserField(inlist, UserFieldNameValue, isFromUserFieldTable);
        }

        /// <summary>
        /// A pNodes value of zero or less returns the unfiltered generic "Modem" result. A positive
        /// value keeps only the rows whose NodeID equals it, so 5 gives the filter "NodeID = 5".
        /// </summary>
        public DataSet GetDataForModemReport(int pNodes)
        {
            DataSet ds = GetDataForReport("Modem");

            if (pNodes > 0)
            {
                string sFilter = "NodeID = " + pNodes;

                ds.Tables[0].DefaultView.RowFilter = sFilter;

                DataView tmpDataView = ds.Tables[0].DefaultView;
                // A new DataSet holds the filtered copy. The original table cannot join another
                // set, and ToTable copies only the rows that pass the RowFilter.
                ds = new DataSet();
                DataTable dTable = tmpDataView.ToTable();
                ds.Tables.Add(dTable);

            }
            return ds;
        }

        public DataSet GetDataForOperatorsReport()
        {
            return ClientData.GetDataForOperatorsReport("Operators", this.TimeFormatQueryParm1, this.PartitionId);
        }


        public DataSet GetDataForTimeSchedulesReport(bool is24HourFormat)
        {
            // The 24-hour flag comes from the argument here, not from Is24HourTimeFormat;
            // TimeFormatType is passed as an int.
            return ClientData.GetDataForTimeSchedulesReport("TimeSchedules", is24HourFormat, this.TimeFormatType, this.PartitionId);
        }

        /// <summary>
        /// Builds the main and alert-response queries against one explicitly named server, with no
        /// extra event databases. It uses the operator-based AddPartition filter rather than
        /// AddPartitionID and appends ORDER BY directly to the main query. liveDB becomes the
        /// configuration-side link and eventDBName the event-side link.
        /// </summary>
        private void GetGeneralAlternativeQuery(EventReportCriteria reportCriteria, string server, string liveDB, string eventDBName,
           ref string liveDBLink, ref string eventDBLink, ref string sFinalQuery, ref string sFinalQueryAlertResponse,
           ref QueryParamList paramLst, out string OrderBy)
        {
            liveDBLink = string.Format("[{0}].[{1}].[dbo]", server, liveDB);
            eventDBLink = string.Format("[{0}].[{1}].[dbo]", server, eventDBName);

            // GetGeneralEventQuery takes the event link before the configuration link.
            sFinalQuery = GetGeneralEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
            AddPartition("E.", ref sFinalQuery, ref paramLst);
            sFinalQuery = sFinalQuery + " " + OrderBy;

            // Setting ShowAlertResponse switches the builder to the alert-response fragments; the
            // caller restores the original flag afterwards.
            reportCriteria.ShowAlertResponse = true;
            sFinalQueryAlertResponse = GetGeneralEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
            // The list is replaced before the second AddPartition, so it ends with one operator
            // parameter shared by name by both statements of the batch.
            paramLst = new QueryParamList();
            AddPartition("E.", ref sFinalQueryAlertResponse, ref paramLst);
        }

        /// <summary>
        /// Personnel counterpart of GetGeneralAlternativeQuery with the same link naming and the
        /// same single shared operator parameter.
        /// </summary>
        private void GetPersonnelAlternativeQuery(EventReportCriteria reportCriteria, string server, string liveDB, string eventDBName,
          ref string liveDBLink, ref string eventDBLink, ref string sFinalQuery, ref string sFinalQueryAlertResponse,
          ref QueryParamList paramLst, out string OrderBy)
        {
            liveDBLink = string.Format("[{0}].[{1}].[dbo]", server, liveDB);
            eventDBLink = string.Format("[{0}].[{1}].[dbo]", server, eventDBName);

            // GetPersonnelEventQuery takes the configuration link before the event link, the
            // reverse order of GetGeneralEventQuery.
            sFinalQuery = GetPersonnelEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
            AddPartition("E.", ref sFinalQuery, ref paramLst);
            sFinalQuery = sFinalQuery + " " + OrderBy;

            paramLst = new QueryParamList();
            reportCriteria.ShowAlertResponse = true;
            string qSQLAlertResponse = GetPersonnelEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
            AddPartition("E.", ref qSQLAlertResponse, ref paramLst);
            sFinalQueryAlertResponse = qSQLAlertResponse;
        }

        /// <summary>
        /// Builds and runs the general event report as one batch of two statements: the event rows
        /// and the alert responses. It builds each statement twice by toggling ShowAlertResponse on
        /// the criteria object, partition-filters every branch and unions in each extra event
        /// database. It then expands the operator, date and time-format placeholders and renames
        /// result columns. Placeholder expansion must run in this order, because each step inserts
        /// tokens that the next step fills.
        /// </summary>
        public DataSet GetDataForGeneralEventReport(EventReportCriteria reportCriteria, string alternateServerInfo)
        {
            // The operator's culture number becomes the CONVERT style used for the date part of
            // every expanded date column.
            int lang = LanguageHelper.GetSQLCultureNumberByDateFormat(ClientData.GetCultureNumberForSQLServer(ClientData.CurrentOperator.OperatorId));
            string cultNumber = lang.ToString();

            bool useSQL = ClientData.GetCurrentDatabaseTechnology() != "ORACLE";

            string liveDB = ClientData.LiveEventDBName();
            string server = "";
            string inputsSQLServerName = "";
            string sFinalQuery = string.Empty;
            string sFinalQueryAlertResponse = string.Empty;
            string liveDBLink = string.Empty;
            string eventDBLink = string.Empty;
            QueryParamList paramList = new QueryParamList();

            // Fills the server and the configuration database name by reference. By default both
            // links point at that server: the configuration side at that database, the event side
            // at LiveEventDBName.
            ClientData.GetLiveConfigDBSettings(ref server, ref  inputsSQLServerName);

            liveDBLink = string.Format("[{0}].[{1}].[dbo]", server, inputsSQLServerName);
            eventDBLink = string.Format("[{0}].[{1}].[dbo]", server, liveDB);

            // The caller's flag is saved because the builders are driven by mutating
            // ShowAlertResponse. It is restored before the column renaming, which reads it.
            bool showAlertResponse = reportCriteria.ShowAlertResponse;
            reportCriteria.ShowAlertResponse = false;
            string OrderBy;

            if (!string.IsNullOrEmpty(alternateServerInfo))
            {
                // alternateServerInfo must hold at least three comma-separated parts, server,
                // configuration database and event database, or indexing throws. For "S1,Cfg,Ev"
                // the links become [S1].[Cfg].[dbo] and [S1].[Ev].[dbo].
                inputsSQLServerName = alternateServerInfo.Split(',')[1];
                liveDB = alternateServerInfo.Split(',')[2];
                server = alternateServerInfo.Split(',')[0];

                GetGeneralAlternativeQuery(reportCriteria, server, inputsSQLServerName, liveDB, ref liveDBLink, ref eventDBLink,
                    ref sFinalQuery, ref sFinalQueryAlertResponse, ref paramList, out OrderBy);
            }
            else
            {
                // Default path: the live event database branch comes first, filtered on
                // E.caObjectID with the fallback rule of AddPartitionID.
                sFinalQuery = GetGeneralEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
                AddPartitionID("E.caObjectID", ref sFinalQuery, ref paramList);

                reportCriteria.ShowAlertResponse = true;
                
                sFinalQueryAlertResponse = GetGeneralEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);

                // After this reset and re-add the list holds one partition parameter, which every
                // branch of both statements refers to by name.
                paramList = new QueryParamList();
                AddPartitionID("E.caObjectID", ref sFinalQueryAlertResponse, ref paramList);

                // Each database-list row of type 1 names another event database, whose branch is
                // appended with UNION ALL.
                DataTable dt = ClientData.GetDatabaseList(0).Tables[0];

                if (dt != null)
                    dt = new DataView(dt, "DatabaseType = 1", "", DataViewRowState.CurrentRows).ToTable();

                foreach (DataRow dataRow in dt.Rows)
                {
                    // Only the event link changes per extra database; the configuration link stays
                    // on the default server.
                    eventDBLink = string.Format("[{0}].[{1}].[dbo]", dataRow["ServerName"].ToString(), dataRow["DatabaseName"].ToString());
                    reportCriteria.ShowAlertResponse = false;
                    string qSQL = GetGeneralEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
                    AddPartitionID("E.caObjectID", ref qSQL, ref paramList);

                    // With two extra databases, the main text becomes live UNION ALL first UNION
                    // ALL second, and the alert-response text grows the same way.
                    sFinalQuery = string.Format("{0} UNION ALL {1}", sFinalQuery, qSQL);

                    reportCriteria.ShowAlertResponse = true;
                    qSQL = GetGeneralEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
                    
                    // Resetting after each alert-response branch again leaves exactly one
                    // partition parameter once the loop ends.
                    paramList = new QueryParamList();
                    AddPartitionID("E.caObjectID", ref qSQL, ref paramList);

                    sFinalQueryAlertResponse = string.Format("{0} UNION ALL {1}", sFinalQueryAlertResponse, qSQL);
                }

                // Wrapping the union in a derived table lets one ORDER BY, taken from the last
                // build, sort rows from every database together.
                sFinalQuery = string.Format("SELECT * FROM ({0}) EV {1}", sFinalQuery, OrderBy);
            }

            // Restores the caller's flag so that the column renaming below sees the original
            // request.
            reportCriteria.ShowAlertResponse = showAlertResponse;

            // Arch 2 shows 'Auto-Acked', Arch 4 shows 'Un-Acked', and any other value shows the
            // acknowledging operator's login, or 'Unseen' when no operator row joins.
            if (sFinalQuery.Contains("#OprName#"))
                sFinalQuery = sFinalQuery.Replace("#OprName#", "CASE WHEN E.Arch = 2 THEN 'Auto-Acked' WHEN E.Arch = 4 THEN 'Un-Acked' ELSE ISNULL(O.OperLoginName,'Unseen') END OprName");

            // For performance optimization to avoid LTRIM(RDTRIM) functions, moving the time stamp calculation to common place instead of repeating
            // in SQL and XML
            if (sFinalQuery.Contains("EVENTDATE") && sFinalQuery.Contains("ACKDATE"))
            {
                // Expansion happens only when the main text contains both EVENTDATE and ACKDATE,
                // and the alert-response text is changed only inside this block. Style 126 gives a
                // 24-hour hh:mi:ss time read from position 12, and style 100 a 12-hour time with
                // AM/PM. Either time is appended to the culture-styled char(11) date.
                if (Is24HourTimeFormat)
                {
                    // The inserted expressions still contain {0} and TIMEFORMAT, so these
                    // replacements must run before the TIMEFORMAT and string.Format steps below.
                    sFinalQuery = sFinalQuery.Replace("EVENTDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS Eventdate");
                    sFinalQuery = sFinalQuery.Replace("ACKDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS AckDate");

                    sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("EventResponseDateTime", "CONVERT(char(11), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS EventResponseDateTime");
                }
                else
                {
                    sFinalQuery = sFinalQuery.Replace("EVENTDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset,TIMEFORMAT), 100), 12, 19) AS Eventdate");
                    sFinalQuery = sFinalQuery.Replace("ACKDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS AckDate");

                    sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("EventResponseDateTime", "CONVERT(char(11), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS EventResponseDateTime");
                }
            }

            // TIMEFORMAT becomes the numeric TimeFormatType inside every ca_fn_UTCDate call, so
            // mode 2 turns the argument into 2.
            sFinalQuery = sFinalQuery.Replace("TIMEFORMAT", this.TimeFormatType.ToString());
            sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("TIMEFORMAT", this.TimeFormatType.ToString());

            // Every {0} receives GetUTCOffset, not the UTCOffset property. Any other brace in the
            // SQL text would make string.Format throw a FormatException.
            sFinalQuery = string.Format(sFinalQuery.Trim(), this.GetUTCOffset);
            sFinalQueryAlertResponse = string.Format(sFinalQueryAlertResponse.Trim(), this.GetUTCOffset);
            
            // The two statements are joined by a newline into one batch, so the result holds the
            // event rows in table 0 and the alert responses in table 1.
            sFinalQuery = string.Format("{0} \n {1}", sFinalQuery.Trim(), sFinalQueryAlertResponse.Trim());

            DataSet ds = GetReportData(sFinalQuery, paramList);

            /// Update the column name to be specific and not conflict with other selections
            if (ds != null && ds.Tables.Count > 0)
            {
                // The renames expect Class, Description, Badge, Name and OprName columns in the
                // first table; a missing one leaves the indexer returning null and the rename
                // throws.
                DataTable dt1 = ds.Tables[0];
                dt1.Columns["Class"].ColumnName = "AlertClass";
                dt1.Columns["Description"].ColumnName = "Description";
                dt1.Columns["Badge"].ColumnName = "BadgeNo";
                dt1.Columns["Name"].ColumnName = "Location";
                    dt1.Columns["OprName"].ColumnName = "AckOperator";
                    // Actions is renamed only when the caller asked for alert responses, judged by
                    // the flag restored above.
                    if (reportCriteria.ShowAlertResponse)
                    dt1.Columns["Actions"].ColumnName = "AlertResponses";

                // Table 1 is read whenever any table came back, so the batch must return both
                // result sets.
                ds.Tables[0].TableName = "ReportData";
                ds.Tables[1].TableName = "EventResponse";
            }


            return ds;
        }

        /// <summary>
        /// Assembles one general event SELECT from the qReport1 fragments: column head, category
        /// filter, date range, hour window, device filter and, in alert mode, the response join.
        /// The sort clause is returned separately through OrderBy so that callers can place it
        /// after a union. Every fragment is addressed by a fixed index, so the template's fragment
        /// order is part of the contract.
        /// </summary>
        private string GetGeneralEventQuery(EventReportCriteria reportCriteria, string eventDBLink, string liveDBLink, out string OrderBy)
        {         
            OrderBy = string.Empty;
            _SQL = ClientData.allQueryForEvents("Events");

            // EVENT_DB_NAME and CONFIG_DB_NAME are replaced with the bracketed server.database.dbo
            // prefixes passed in, and the result is stored back into _SQL.
            if (_SQL["qReport1"].IndexOf("EVENT_DB_NAME") >= 0)
                _SQL["qReport1"] = _SQL["qReport1"].Replace("EVENT_DB_NAME", eventDBLink);

            if (_SQL["qReport1"].IndexOf("CONFIG_DB_NAME") >= 0)
                _SQL["qReport1"] = _SQL["qReport1"].Replace("CONFIG_DB_NAME", liveDBLink);

            // Splitting on the literal "1Sep" yields the numbered fragments. The builder reads up
            // to index 40, so the template needs at least 41 pieces, or indexing throws.
            string[] lstQuery = _SQL["qReport1"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
            StringBuilder sFinalQuery = new StringBuilder();

            // Alert-response mode starts from fragment 36 and adds 37 after fragment 3; normal
            // mode starts from fragments 0 and 2.
            if (reportCriteria.ShowAlertResponse)
                sFinalQuery.Append(lstQuery[36].Trim());
            else
            {
                sFinalQuery.Append(lstQuery[0].Trim());
                sFinalQuery.Append(" " + lstQuery[2].Trim() + " ");
            }

            sFinalQuery.Append(lstQuery[3].Trim() + " ");

            if (reportCriteria.ShowAlertResponse)
                sFinalQuery.Append(lstQuery[37].Trim() + " ");

            sFinalQuery.Append(" " + lstQuery[7].Trim());
            // Keys must be ints and values int arrays or null. An empty table falls back to
            // fragment 8 in place of any category condition.
            Hashtable htData = reportCriteria.CategoryWiseEvents;
            if (htData.Count == 0)
            {
                sFinalQuery.Append(" " + lstQuery[8].Trim() + " ");
            }
            else
            {
                bool isFirstTime = true;

                // For the entry 5 → [1, 2] the output is f10 5 f14, then f11 f12 1 f13 f12 2 f14,
                // then a closing f14. Fragment 9 goes between consecutive categories, and
                // Hashtable enumeration decides their order.
                foreach (int cat in htData.Keys)
                {
                    if (!isFirstTime)
                        sFinalQuery.Append(" " + lstQuery[9].Trim() + " ");
                    else
                        isFirstTime = false;

						sFinalQuery.Append(" " + lstQuery[10].Trim() + cat + lstQuery[14].Trim() + " ");

                    int[] subCategories = (int[]) htData[cat];
                    if (subCategories != null && subCategories.Length > 0)
                    {
                        sFinalQuery.Append(lstQuery[11].Trim() + " ");

                        for (int index = 0; index < subCategories.Length; index++)
                        {
                            sFinalQuery.Append(" " + lstQuery[12].Trim() + subCategories[index].ToString());
                            if (index != subCategories.Length - 1)
                                sFinalQuery.Append(" " + lstQuery[13].Trim() + " ");
                        }

                        sFinalQuery.Append(lstQuery[14].Trim());

                    }

                    sFinalQuery.Append(lstQuery[14].Trim());
                }
            }

            // Closes the category group opened by fragment 7.
            sFinalQuery.Append(" " + lstQuery[14].Trim() + " ");

            // Fragment 15 is added only when event photos are requested.
            if (reportCriteria.EventPhotos)
                sFinalQuery.Append(" " + lstQuery[15].Trim() + " ");

            // The lower bound is fragment 16 followed by FromDate as MM/dd/yyyy in the en-US
            // culture, whatever the operator's culture, and then either the hour with fragment 17
            // or fragment 18.
            sFinalQuery.Append(" " + lstQuery[16].Trim());
            sFinalQuery.Append(reportCriteria.FromDate.ToString("MM/dd/yyyy", new CultureInfo("en-us")));
            sFinalQuery.Append(" ");

            // An hour is attached to the date only for a contiguous range with a positive
            // FromHour; FromHour 8 writes "MM/dd/yyyy 8" followed by fragment 17.
            if (reportCriteria.FromHour > 0 && reportCriteria.IsContiguous)
            {
                sFinalQuery.Append(reportCriteria.FromHour.ToString());
                sFinalQuery.Append(lstQuery[17].Trim());
            }

            else
                sFinalQuery.Append(lstQuery[18].Trim());

            // The upper bound is exclusive ('<'). When ToHour is 0 or 24, or the range is not
            // contiguous, the bound is the day after ToDate, so the whole last day is included.
            // Otherwise ToDate is used with ToHour.
            sFinalQuery.Append(lstQuery[19].Trim() + "<'");
            if (reportCriteria.ToHour == 0 || !reportCriteria.IsContiguous || (reportCriteria.IsContiguous && reportCriteria.ToHour == 24))
                sFinalQuery.Append(reportCriteria.ToDate.AddDays(1).ToString("MM/dd/yyyy", new CultureInfo("en-us")));
            else
                sFinalQuery.Append(reportCriteria.ToDate.ToString("MM/dd/yyyy", new CultureInfo("en-us")));

            sFinalQuery.Append(" ");

            // Only hours 1 to 23 of a contiguous range are attached; ToHour 24 takes fragment 18,
            // matching the next-day date chosen above.
            if (reportCriteria.ToHour > 0 && reportCriteria.ToHour < 24 && reportCriteria.IsContiguous)
            {
                sFinalQuery.Append(reportCriteria.ToHour.ToString());
                sFinalQuery.Append(lstQuery[17].Trim());
            }
            else
                sFinalQuery.Append(lstQuery[18].Trim());

            sFinalQuery.Append(lstQuery[14].Trim() + lstQuery[14].Trim());

            // A non-contiguous range applies its hours as a separate window: fragment 20 with
            // FromHour and fragment 21 with '<' ToHour, each only when that hour is positive.
            if (reportCriteria.FromHour > 0 && !reportCriteria.IsContiguous)
            {
                sFinalQuery.Append(lstQuery[20].Trim());
                sFinalQuery.Append(reportCriteria.FromHour.ToString());
            }

            if (reportCriteria.ToHour > 0 && !reportCriteria.IsContiguous)
            {
                sFinalQuery.Append(" " + lstQuery[21].Trim() + "<");
                sFinalQuery.Append(reportCriteria.ToHour.ToString());
            }

            // A DeviceType equal to fragment 22 adds no device filter at all.
            if (reportCriteria.DeviceType.Equals(lstQuery[22].Trim()))
                sFinalQuery.Append(" ");
			
            // If any device has selected : Door, filter out other events except of Panel and then filter out Door too.
            else if (reportCriteria.DeviceType.Equals(lstQuery[23].Trim()))
            {
                // Door branch: always adds the fixed category-4 condition built from fragments 40,
                // 10, 13, 39 and 14, of which only 10 is trimmed, before any per-door list.
                sFinalQuery.Append(lstQuery[40] + lstQuery[10].Trim() + " 4 " + lstQuery[13] + lstQuery[39] + lstQuery[14]);
				
                // Each selected door is written as fragment 26, the raw entry text and fragment
                // 27.
                if (reportCriteria.SelectedDevice.Length > 0)
                {
                    sFinalQuery.Append(" " + lstQuery[25].Trim());
                    foreach (string deviceType in reportCriteria.SelectedDevice)
                    {
                        //If Door - Use Panelref in query to always show Panel specific events
                        sFinalQuery.Append(" " + lstQuery[26].Trim());
                        sFinalQuery.Append(deviceType);
                        sFinalQuery.Append(" " + lstQuery[27].Trim() + " ");                      
                    }
                    // Remove(Length - 4, 3) deletes the three characters just before the final
                    // space. When trimmed fragment 27 is two characters long, this removes the
                    // separator written after the last door.
                    sFinalQuery.Remove(sFinalQuery.Length - 4, 3);
                    sFinalQuery.Append(lstQuery[14].Trim());
                }
                    // The door condition is closed whether or not any door was selected.
                    sFinalQuery.Append(lstQuery[14].Trim() + " ");
            }
            else if (reportCriteria.SelectedDevice.Length > 0)
            {
                // Other device types: each entry must be "a,b". Part b fills a list after fragment
                // 28 and part a a second list after fragment 26, both joined by fragment 27, so
                // "12,3" puts 3 in the first list and 12 in the second. An entry without a comma
                // throws on Split(',')[1].
                sFinalQuery.Append(" " + lstQuery[25].Trim());
                for (int index = 0; index < reportCriteria.SelectedDevice.Length; index++)
                {
                    sFinalQuery.Append(" " + lstQuery[28].Trim());
                            sFinalQuery.Append(reportCriteria.SelectedDevice[index].Split(',')[1].Trim());
                    if (index != reportCriteria.SelectedDevice.Length - 1)
                        sFinalQuery.Append(" " + lstQuery[27].Trim() + " ");
                }
                sFinalQuery.Append(lstQuery[14].Trim());
                        sFinalQuery.Append(" " + lstQuery[25].Trim());
                for (int index = 0; index < reportCriteria.SelectedDevice.Length; index++)
                {
                            //If Door - Use Panelref in query to always show Panel specific events
                            sFinalQuery.Append(" " + lstQuery[26].Trim());
                            sFinalQuery.Append(reportCriteria.SelectedDevice[index].Split(',')[0].Trim());
                            if (index != reportCriteria.SelectedDevice.Length - 1)
                                sFinalQuery.Append(" " + lstQuery[27].Trim() + " ");
                           
                }
                        sFinalQuery.Append(lstQuery[14].Trim());
                     
                    
            }
            // Fragment 38 closes the alert-response join.
            if (reportCriteria.ShowAlertResponse)
                sFinalQuery.Append(" " + lstQuery[38].Trim() + " ");

                // SearchCriteria values 0 to 5 select fragments 30 to 35 after fragment 29. Any
                // other value leaves OrderBy empty, and the report comes back unsorted.
                switch (reportCriteria.SearchCriteria)
                {
                    case 0:
                        //Click
                        OrderBy = " " + lstQuery[29].Trim() + " " + lstQuery[30].Trim();
                        break;
                    case 1:
                        //Time
                        OrderBy = " " + lstQuery[29].Trim() + " " + lstQuery[31].Trim();
                        break;
                    case 2:
                        //Badge
                        OrderBy = " " + lstQuery[29].Trim() + " " + lstQuery[32].Trim();
                        break;
                    case 3:
                        //DeviceType
                        OrderBy = " " + lstQuery[29].Trim() + " " + lstQuery[33].Trim();
                        break;
                    case 4:
                        //Device
                        OrderBy = " " + lstQuery[29].Trim() + " " + lstQuery[34].Trim();
                        break;
                    case 5:
                        //Event
                        OrderBy = " " + lstQuery[29].Trim() + " " + lstQuery[35].Trim();
                        break;
                }

            return sFinalQuery.ToString();
        }

        /// <summary>
        /// Personnel counterpart of GetDataForGeneralEventReport, with the same steps and ordering
        /// rules. Each branch is built by GetPersonnelEventQuery, and the alternate path goes
        /// through GetPersonnelAlternativeQuery. The same batch of event rows plus alert responses
        /// is returned, with the same column renames.
        /// </summary>
        public DataSet GetDataForPersonalEventReport(EventReportCriteria reportCriteria, string alternateServerInfo)
        {
            int lang = LanguageHelper.GetSQLCultureNumberByDateFormat(ClientData.GetCultureNumberForSQLServer(ClientData.CurrentOperator.OperatorId));
            string cultNumber = lang.ToString();

            bool useSQL = (ClientData.GetCurrentDatabaseTechnology() != "ORACLE");

            string qSQL = string.Empty;
            string liveDB = ClientData.LiveEventDBName();
            string server = "";
            string inputsSQLServerName = "";
            string sFinalQuery = string.Empty;
            string sFinalQueryAlertResponse = string.Empty;
            string liveDBLink = string.Empty;
            string eventDBLink = string.Empty;
            QueryParamList paramList = new QueryParamList();

            // The default configuration and event links are formed exactly as in the general
            // report.
            ClientData.GetLiveConfigDBSettings(ref server, ref inputsSQLServerName);

            liveDBLink = string.Format("[{0}].[{1}].[dbo]", server, inputsSQLServerName);
            eventDBLink = string.Format("[{0}].[{1}].[dbo]", server, liveDB);
            bool showAlertResponse = reportCriteria.ShowAlertResponse;
            reportCriteria.ShowAlertResponse = false;
            string OrderBy;

            if (!string.IsNullOrEmpty(alternateServerInfo))
            {
                // Same three-part server, configuration database and event database layout as the
                // general report's alternate information.
                inputsSQLServerName = alternateServerInfo.Split(',')[1];
                liveDB = alternateServerInfo.Split(',')[2];
                server = alternateServerInfo.Split(',')[0];

                GetPersonnelAlternativeQuery(reportCriteria, server, inputsSQLServerName, liveDB, ref liveDBLink, ref eventDBLink,
                    ref sFinalQuery, ref sFinalQueryAlertResponse, ref paramList, out OrderBy);
            }
            else
            {
                // The live event database branch comes first, filtered with the AddPartitionID
                // fallback rule on E.caObjectID.
                sFinalQuery = GetPersonnelEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
                AddPartitionID("E.caObjectID", ref sFinalQuery, ref paramList);

                reportCriteria.ShowAlertResponse = true;

                sFinalQueryAlertResponse = GetPersonnelEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);

                    // Rebuilding the list leaves one partition parameter, shared by name by every
                    // branch.
                    paramList = new QueryParamList();
                    AddPartitionID("E.caObjectID", ref sFinalQueryAlertResponse, ref paramList);

                DataTable dt = ClientData.GetDatabaseList(0).Tables[0];

                if (dt != null)
                    dt = new DataView(dt, "DatabaseType = 1", "", DataViewRowState.CurrentRows).ToTable();

                // Each extra type-1 database adds a branch to both statements; the list reset
                // inside the loop keeps a single partition parameter once the loop ends.
                foreach (DataRow dataRow in dt.Rows)
                {
                    eventDBLink = string.Format("[{0}].[{1}].[dbo]", dataRow["ServerName"].ToString(), dataRow["DatabaseName"].ToString());
                    reportCriteria.ShowAlertResponse = false;
                    qSQL = GetPersonnelEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
                    AddPartitionID("E.caObjectID", ref qSQL, ref paramList);
                    sFinalQuery = string.Format("{0} UNION ALL {1}", sFinalQuery, qSQL);

                    paramList = new QueryParamList();
                    reportCriteria.ShowAlertResponse = true;
                    qSQL = GetPersonnelEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
                    AddPartitionID("E.caObjectID", ref qSQL, ref paramList);
                    sFinalQueryAlertResponse = string.Format("{0} UNION ALL {1}", sFinalQueryAlertResponse, qSQL);
                }

                // One ORDER BY from the last build sorts the combined union.
                sFinalQuery = string.Format("SELECT * FROM ({0}) EV {1}", sFinalQuery, OrderBy);
            }

            reportCriteria.ShowAlertResponse = showAlertResponse;

            // Same acknowledgement-status expression as in the general report.
            if (sFinalQuery.Contains("#OprName#"))
                sFinalQuery = sFinalQuery.Replace("#OprName#", "CASE WHEN E.Arch = 2 THEN 'Auto-Acked' WHEN E.Arch = 4 THEN 'Un-Acked' ELSE ISNULL(O.OperLoginName,'Unseen') END OprName");

            // For performance optimization to avoid LTRIM(RDTRIM) functions, moving the time stamp calculation to common place instead of repeating
            // in SQL and XML
            if (sFinalQuery.Contains("EVENTDATE") && sFinalQuery.Contains("ACKDATE"))
            {
                // Same expansion and ordering constraints as the general report: the {0} and
                // TIMEFORMAT tokens inserted here are filled only by the steps that follow.
                if (Is24HourTimeFormat)
                {
                    sFinalQuery = sFinalQuery.Replace("EVENTDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS Eventdate");
                    sFinalQuery = sFinalQuery.Replace("ACKDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS AckDate");

                    sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("EventResponseDateTime", "CONVERT(char(11), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS EventResponseDateTime");
                }

                else
                {
                    sFinalQuery = sFinalQuery.Replace("EVENTDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS Eventdate");
                    sFinalQuery = sFinalQuery.Replace("ACKDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS AckDate");

                    sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("EventResponseDateTime", "CONVERT(char(11), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS EventResponseDateTime");
                }
            }

            sFinalQuery = sFinalQuery.Replace("TIMEFORMAT", this.TimeFormatType.ToString());
            sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("TIMEFORMAT", this.TimeFormatType.ToString());

            // The offset comes from GetUTCOffset, not the UTCOffset property, exactly as in the
            // general report.
            sFinalQuery = string.Format(sFinalQuery.Trim(), GetUTCOffset);
            sFinalQueryAlertResponse = string.Format(sFinalQueryAlertResponse.Trim(), GetUTCOffset);

            sFinalQuery = string.Format("{0} \n {1}", sFinalQuery.Trim(), sFinalQueryAlertResponse.Trim());

            // The batch returns the event rows and the alert responses as tables 0 and 1.
            DataSet ds = GetReportData(sFinalQuery, paramList);

            /// Update the column name to be specific and not conflict with other selections
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt1 = ds.Tables[0];
                dt1.Columns["Class"].ColumnName = "AlertClass";
                dt1.Columns["Description"].ColumnName = "Description";
                dt1.Columns["Badge"].ColumnName = "BadgeNo";
                dt1.Columns["Name"].ColumnName = "Location";
                dt1.Columns["OprName"].ColumnName = "AckOperator";
                // Actions is renamed only when alert responses were requested, using the restored
                // flag.
                if (reportCriteria.ShowAlertResponse)
                    dt1.Columns["Actions"].ColumnName = "AlertResponses";

                ds.Tables[0].TableName = "ReportData";
                ds.Tables[1].TableName = "EventResponse";
            }

            return ds;
        }

        /// <summary>
        /// Assembles one personnel event SELECT from the qReport2 fragments. A separate column head
        /// is used for vehicle-tag reports. Then come an optional tracked filter, the same date and
        /// hour rules as the general builder, a device filter, badge and facility conditions, and a
        /// free-form badge search. The sort clause is returned through OrderBy, and fragment
        /// indexes up to 97 are read.
        /// </summary>
        private string GetPersonnelEventQuery(EventReportCriteria reportCriteria, string liveDBLink, string eventDBLink, out string OrderBy)
        {
            OrderBy = string.Empty;
            _SQL = ClientData.allQueryForEvents("Events");

            // Link tokens are replaced and written back into _SQL, as in the general builder.
            if (_SQL["qReport2"].IndexOf("EVENT_DB_NAME") >= 0)
                _SQL["qReport2"] = _SQL["qReport2"].Replace("EVENT_DB_NAME", eventDBLink);

            if (_SQL["qReport2"].IndexOf("CONFIG_DB_NAME") >= 0)
                _SQL["qReport2"] = _SQL["qReport2"].Replace("CONFIG_DB_NAME", liveDBLink);

           
            // The template must split on "1Sep" into at least 98 fragments, because index 97 is
            // the highest one read.
            string[] lstQuery = _SQL["qReport2"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
            StringBuilder sFinalQuery = new StringBuilder();
           
            // Without vehicle tags, fragments 0 and 1 (or 92 in alert mode) start the head,
            // followed by 3, 4, 95, 96, 97 and 5, with 93 added in alert mode.
            if (!reportCriteria.HasVehicleTag)
            {
                if (reportCriteria.ShowAlertResponse)
                    sFinalQuery.Append(lstQuery[92].Trim() + " ");
                else
                {
                    sFinalQuery.Append(lstQuery[0].Trim() + " ");
                    sFinalQuery.Append(lstQuery[1].Trim() + " ");
                }

                sFinalQuery.Append(lstQuery[3].Trim() + " ");
                sFinalQuery.Append(lstQuery[4].Trim() + " ");
                sFinalQuery.Append(lstQuery[95].Trim() + " ");
                sFinalQuery.Append(lstQuery[96].Trim() + " ");
                sFinalQuery.Append(lstQuery[97].Trim() + " ");
                sFinalQuery.Append(lstQuery[5].Trim() + " ");

                if (reportCriteria.ShowAlertResponse)
                    sFinalQuery.Append(lstQuery[93].Trim() + " ");
            }

            else if (reportCriteria.HasVehicleTag)
            {
                // With vehicle tags, the head uses fragments 14 to 16 (or 92 in alert mode) and
                // then 18 to 22, with 93 added in alert mode.
                if (reportCriteria.ShowAlertResponse)
                    sFinalQuery.Append(lstQuery[92].Trim() + " ");
                else
                {
                    sFinalQuery.Append(lstQuery[14].Trim() + " ");
                    sFinalQuery.Append(lstQuery[15].Trim() + " ");
                    sFinalQuery.Append(lstQuery[16].Trim() + " ");
                }

                sFinalQuery.Append(lstQuery[18].Trim() + " ");
                sFinalQuery.Append(lstQuery[19].Trim() + " ");
                sFinalQuery.Append(lstQuery[20].Trim() + " ");
                sFinalQuery.Append(lstQuery[21].Trim() + " ");
                sFinalQuery.Append(lstQuery[22].Trim() + " ");

                if (reportCriteria.ShowAlertResponse)
                    sFinalQuery.Append(lstQuery[93].Trim() + " ");
            }

            else
            {
                if (reportCriteria.ShowAlertResponse)
                    sFinalQuery.Append(lstQuery[92].Trim() + " ");
                else
                {
                    sFinalQuery.Append(lstQuery[33].Trim() + " ");
                    sFinalQuery.Append(lstQuery[34].Trim() + " ");
                }
                sFinalQuery.Append(lstQuery[36].Trim() + " ");
                sFinalQuery.Append(lstQuery[37].Trim() + " ");
                sFinalQuery.Append(lstQuery[95].Trim() + " ");
                sFinalQuery.Append(lstQuery[96].Trim() + " ");
                sFinalQuery.Append(lstQuery[38].Trim() + " ");

                if (reportCriteria.ShowAlertResponse)
                    sFinalQuery.Append(lstQuery[93].Trim() + " ");
            }

            // Fragments 45 and 46 open the filter section that every variant shares.
            sFinalQuery.Append(lstQuery[45].Trim() + " ");
            sFinalQuery.Append(lstQuery[46].Trim() + " ");

            Hashtable htData = reportCriteria.CategoryWiseEvents;
            if (htData.Count == 0)
            {
                sFinalQuery.Append(lstQuery[47].Trim() + " ");
            }
            else
            {
                // Only the subcategories stored under key 8 are used, whatever other keys the
                // table holds. Without a key 8, fragment 48 and either 49 or 50 are still written,
                // but no subcategory list follows.
                int cat = 8;

                sFinalQuery.Append(lstQuery[48].Trim() + " ");

                if (reportCriteria.HasVehicleTag)
                    sFinalQuery.Append(lstQuery[49].Trim() + " ");
                else
                    sFinalQuery.Append(lstQuery[50].Trim() + " ");

                int[] subCategories = (int[])htData[cat];
                if (subCategories != null && subCategories.Length > 0)
                {
                    sFinalQuery.Append(lstQuery[51].Trim() + " ");

                    for (int index = 0; index < subCategories.Length; index++)
                    {
                        // For subcategories [1, 2] the list reads f52 1 f53 f52 2 before closing
                        // with fragment 54.
                        sFinalQuery.Append(" " + lstQuery[52].Trim() + " " + subCategories[index].ToString());
                        if (index != subCategories.Length - 1)
                            sFinalQuery.Append(" " + lstQuery[53].Trim() + " ");
                    }

                    sFinalQuery.Append(lstQuery[54].Trim() + " ");
                }

                sFinalQuery.Append(lstQuery[54].Trim() + " ");
            }

            sFinalQuery.Append(lstQuery[54].Trim() + " ");

            // Tracked-only filtering appends fragments 55, 56 and 49 after the category group.
            if (reportCriteria.ShowTracked)
            {
                sFinalQuery.Append(lstQuery[55].Trim() + " ");
                sFinalQuery.Append(lstQuery[56].Trim() + " ");
                sFinalQuery.Append(lstQuery[49].Trim() + " ");
            }

            // The lower bound follows the general builder's rules: en-US MM/dd/yyyy date, with
            // FromHour and fragment 58 for a contiguous range, else fragment 59.
            sFinalQuery.Append(lstQuery[57].Trim() + " ");
            sFinalQuery.Append(reportCriteria.FromDate.ToString("MM/dd/yyyy", new CultureInfo("en-us")));
            sFinalQuery.Append(" ");

            if (reportCriteria.FromHour > 0 && reportCriteria.IsContiguous)
            {
                sFinalQuery.Append(reportCriteria.FromHour.ToString());
                sFinalQuery.Append(lstQuery[58].Trim() + " ");
            }
            else
                sFinalQuery.Append(lstQuery[59].Trim() + " ");

            // The exclusive upper bound moves to the day after ToDate when ToHour is 0 or 24 or
            // the range is not contiguous, as in the general builder.
            sFinalQuery.Append(lstQuery[60].Trim() + "<' ");
            if (reportCriteria.ToHour == 0 || !reportCriteria.IsContiguous || (reportCriteria.IsContiguous && reportCriteria.ToHour == 24))
                sFinalQuery.Append(reportCriteria.ToDate.AddDays(1).ToString("MM/dd/yyyy", new CultureInfo("en-us")));
            else
                sFinalQuery.Append(reportCriteria.ToDate.ToString("MM/dd/yyyy", new CultureInfo("en-us")));

            sFinalQuery.Append(" ");

            if (reportCriteria.ToHour > 0 && reportCriteria.ToHour < 24 && reportCriteria.IsContiguous)
            {
                sFinalQuery.Append(reportCriteria.ToHour.ToString());
                sFinalQuery.Append(lstQuery[58].Trim() + " ");
            }
            else
                sFinalQuery.Append(" " + lstQuery[59].Trim() + " ");

            sFinalQuery.Append(lstQuery[49].Trim() + lstQuery[49].Trim() + " ");

            // A non-contiguous range adds the separate hour window with fragment 61 and FromHour,
            // then fragment 62 with '<' ToHour, each only when the hour is positive.
            if (reportCriteria.FromHour > 0 && !reportCriteria.IsContiguous)
            {
                sFinalQuery.Append(lstQuery[61].Trim() + " ");
                sFinalQuery.Append(reportCriteria.FromHour.ToString());
            }

            if (reportCriteria.ToHour > 0 && !reportCriteria.IsContiguous)
            {
                sFinalQuery.Append(lstQuery[62].Trim() + "< ");
                sFinalQuery.Append(reportCriteria.ToHour.ToString());
            }

            // A DeviceType equal to fragment 63 adds no device condition.
            if (reportCriteria.DeviceType.Equals(lstQuery[63].Trim()))
                sFinalQuery.Append("");

            else if (reportCriteria.DeviceType.Equals(lstQuery[64].Trim()))
            {
                // Door selection writes fragment 66, then f67, the raw entry and f68 per door. The
                // same three-character Remove then cuts back the text written after the last door.
                if (reportCriteria.SelectedDevice.Length > 0)
                {
                 
                    sFinalQuery.Append(lstQuery[66].Trim() + " ");
                    foreach (string deviceType in reportCriteria.SelectedDevice)
                    {
                        //If Door - Use Panelref in query to always show Panel specific events
                        sFinalQuery.Append(lstQuery[67].Trim() + " ");
                        sFinalQuery.Append(deviceType + " ");
                        sFinalQuery.Append(lstQuery[68].Trim() + " ");
                      
                    }
                    sFinalQuery.Remove(sFinalQuery.Length - 4, 3);
                    sFinalQuery.Append(lstQuery[49].Trim());
                }
            }

            else if (reportCriteria.SelectedDevice.Length > 0)
            {
                // For other device types, each "a,b" entry becomes "(" f67 a f69 f70 b f49 f49,
                // and entries are joined by fragment 71. "12,3" writes 12 after f67 and 3 after
                // f70; an entry without a comma throws.
                sFinalQuery.Append(lstQuery[69].Trim() + " ");
                string val = "";
                for (int index = 0; index < reportCriteria.SelectedDevice.Length; index++)
                {
                    //If Door - Use Panelref in query to always show Panel specific events
                    sFinalQuery.Append("(");
                    sFinalQuery.Append(lstQuery[67].Trim() + " ");
                    val = reportCriteria.SelectedDevice[index].Split(',')[0].Trim();
                    sFinalQuery.Append(val + " ");
                    sFinalQuery.Append(lstQuery[69].Trim() + " ");
                    sFinalQuery.Append(lstQuery[70].Trim() + " ");
                    sFinalQuery.Append(reportCriteria.SelectedDevice[index].Split(',')[1].Trim());
                    sFinalQuery.Append(lstQuery[49].Trim() + " ");
                    sFinalQuery.Append(lstQuery[49].Trim() + " ");

                    if (index != reportCriteria.SelectedDevice.Length - 1)
                        sFinalQuery.Append(lstQuery[71].Trim() + " ");
                }
                sFinalQuery.Append(lstQuery[49].Trim() + " ");
            }

            // -1 marks an unset badge bound. Both bounds set gives the range BadgeFrom to BadgeTo
            // inclusive. Only BadgeFrom set without MatchEventRecord gives a single badge through
            // fragment 76. No badge with MatchEventRecord matches BadgeName between fragments 74
            // and 75. Any other combination, such as only BadgeTo set, adds no badge condition.
            if (reportCriteria.BadgeTo != -1 && reportCriteria.BadgeFrom != -1)
            {
                sFinalQuery.Append(lstQuery[72].Trim() + " ");
                sFinalQuery.Append(reportCriteria.BadgeFrom.ToString());
                sFinalQuery.Append(lstQuery[73].Trim() + "<= ");
                sFinalQuery.Append(reportCriteria.BadgeTo.ToString());
                sFinalQuery.Append(lstQuery[49].Trim() + " ");
            }

            else if (reportCriteria.BadgeFrom != -1 && !reportCriteria.MatchEventRecord)
            {
                sFinalQuery.Append(lstQuery[76].Trim() + " ");
                sFinalQuery.Append(reportCriteria.BadgeFrom.ToString());
                sFinalQuery.Append(lstQuery[49].Trim() + " ");
            }

            else if (reportCriteria.BadgeFrom == -1 && reportCriteria.MatchEventRecord)
            {
                sFinalQuery.Append(lstQuery[74].Trim());
                // Single quotes in BadgeName are doubled, so A'B becomes A''B; a null name appends
                // nothing.
                sFinalQuery.Append(reportCriteria.BadgeName == null ? null : reportCriteria.BadgeName.Replace("'", "''"));
                sFinalQuery.Append(lstQuery[75].Trim() + " ");
            }

            // A facility number other than -1 adds a condition between fragments 77 and 49.
            if (reportCriteria.FacilityNo != -1)
            {
                sFinalQuery.Append(lstQuery[77].Trim() + " ");
                sFinalQuery.Append(reportCriteria.FacilityNo.ToString());
                sFinalQuery.Append(lstQuery[49].Trim() + " ");
            }

            // BadgeAdvanceSearch is appended verbatim between fragments 79 and 49, so it must
            // already be valid SQL for that position.
            if (reportCriteria.BadgeAdvanceSearch != null && !reportCriteria.BadgeAdvanceSearch.Equals(string.Empty))
            {
                sFinalQuery.Append(lstQuery[79].Trim() + " ");
                sFinalQuery.Append(reportCriteria.BadgeAdvanceSearch);
                sFinalQuery.Append(lstQuery[49].Trim() + " ");
            }


            // Fragment 94 closes the alert-response join.
            if (reportCriteria.ShowAlertResponse)
                sFinalQuery.Append(" " + lstQuery[94].Trim() + " ");

            // Vehicle-tag reports sort with fragments 81 to 86 after fragment 80. Other reports
            // use 87, 88 and 89, with DeviceType taking 91 and Device 90, and sorting by Event
            // gives an empty OrderBy.
            if (reportCriteria.HasVehicleTag)
            {
                switch (reportCriteria.SearchCriteria)
                {
                    case 0:
                        //Click
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[81].Trim() + " ";
                        break;
                    case 1:
                        //Time
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[82].Trim() + " ";
                        break;
                    case 2:
                        //Badge
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[83].Trim() + " ";
                        break;
                    case 3:
                        //DeviceType
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[84].Trim() + " ";
                        break;
                    case 4:
                        //Device
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[85].Trim() + " ";
                        break;
                    case 5:
                        //Event
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[86].Trim() + " ";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (reportCriteria.SearchCriteria)
                {
                    case 0:
                        //Click
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[87].Trim() + " ";
                        break;
                    case 1:
                        //Time
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[88].Trim() + " ";
                        break;
                    case 2:
                        //Badge
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[89].Trim() + " ";
                        break;
                    case 3:
                        //DeviceType
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[91].Trim() + " ";
                        break;
                    case 4:
                        //Device
                        OrderBy = lstQuery[80].Trim() + " " + lstQuery[90].Trim() + " ";
                        break;
                    case 5:
                        //Event
                        OrderBy = "";
                        break;

                }
            }

            return sFinalQuery.ToString();
        }

        /// <summary>
        ///This method to get Template details for Event Report
        /// </summary>
        /// <param name="templateType">Template Details required from database</param>
        /// <returns></returns>
        public DataTable GetTemplate(params TemplateType[] templateType)
        {
            // The qReport3 fragment 0 is followed by the requested template type numbers and then
            // fragment 1. Two types with values 1 and 3 give f0 + "1,3" + f1; with no types
            // nothing is inserted.
            _SQL = ClientData.allQueryForEvents("Events");

            string[] lstQuery = _SQL["qReport3"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
            QueryParamList paramList = new QueryParamList();

            string qQuery = lstQuery[0];

            foreach (TemplateType type in templateType)
                qQuery = qQuery + Convert.ToInt32(type) + ",";

            // Drops the trailing comma left by the loop, so the list ends at its last number.
            if (qQuery.EndsWith(","))
                qQuery = qQuery.Remove(qQuery.LastIndexOf(','), 1);

            qQuery += lstQuery[1];
            // The first result table is copied into a new table named after TableName.Templates,
            // detached from the query's data set.
            return GetReportData(qQuery, paramList).Tables[0].DefaultView.ToTable(TableName.Templates.ToString());
        }

        /// <summary>
        /// This Method to update Event Template
        /// Procedure to update template will acknowledge for all update and insert template
        /// </summary>
        /// <param name="templateName">Template Name</param>
        /// <param name="rptType">Event filter type</param>
        /// <param name="period">Time Interval</param>
        /// <param name="previous">Selected template time interval</param>
        /// <param name="filter">Alert Type</param>
        /// <param name="deviceList">Selected Device Ids.</param>
        /// <param name="row">
        /// Template Row already form table,
        /// null, if new template to be added to template list
        /// </param>
        /// <param name="datas">Data1 -40 </param>
        /// <returns>Updated row of Template</returns>
        public DataRow UpdateTemplate(string templateName, int rptType, int period, int previous, string filter,
            string deviceList, DataRow row, params string[] datas)
        {

            // Every value is sent as DbType.String, including the numeric type, period and
            // previous values. Inserting a new template and updating an existing one go through
            // the same ClientData.UpdateTemplate call.
            QueryParamList paramList = new QueryParamList();

            paramList.AddParam("@Name", DbType.String, templateName);
            paramList.AddParam("@RptType", DbType.String, rptType);
            paramList.AddParam("@DevList", DbType.String, deviceList);
            // Inlist templates send no period, previous or filter parameters.
            if (rptType != (int)TemplateType.Inlist)
            {
                paramList.AddParam("@Period", DbType.String, period);
                paramList.AddParam("@Previous", DbType.String, previous);
                paramList.AddParam("@Filter", DbType.String, filter);
            }
            // Each extra string becomes @Data1, @Data2 and so on, in order, and is also written
            // into row's matching DataN column before the database call. If the call then fails,
            // the row already holds the new Data values while the method returns null.
            for (int index = 0; index < datas.Length; index++)
            {
                paramList.AddParam("@Data" + (index + 1), DbType.String, datas[index]);
                if (row != null)
                    row["Data" + (index + 1)] = datas[index];
            }

            try
            {
                ClientData.UpdateTemplate(paramList);

            }
            catch (Exception)
            {
                return null;
            }

            // With a null row the method returns null even after a successful save, so success and
            // failure look the same for new templates.
            if (row == null)
                return null;

            row["Name"] = templateName;
            row["RptType"] = rptType;
            // DevList and Filter are stored in the row as UTF-8 byte arrays, not as strings.
            row["DevList"] = System.Text.Encoding.UTF8.GetBytes(deviceList);
            row["Period"] = period;
            row["Previous"] = previous;
            row["Filter"] = System.Text.Encoding.UTF8.GetBytes(filter);
            // Data columns after the supplied values are cleared up to Data40; three values leave
            // Data4 through Data40 null. The row must have columns Data1 to Data40.
            for (int index = datas.Length; index < 40; index++)
                row["Data" + (index + 1)] = null;

            return row;
        }

        /// <summary>
        /// This method to delete template
        /// </summary>
        /// <param name="templateName">Selected Template</param>
        /// <returns></returns>
        public bool DeleteTemplate(string templateName, TemplateType templateType)
        {
            // Uses the same ClientData.UpdateTemplate call as UpdateTemplate; only the extra
            // @OperationFlag parameter is added to the name and type. Any exception gives false.
            QueryParamList paramList = new QueryParamList();

            paramList.AddParam("@Name", DbType.String, templateName);
            paramList.AddParam("@RptType", DbType.String, Convert.ToInt32(templateType));
            paramList.AddParam("@OperationFlag", DbType.String, -99);

            try
            {
                ClientData.UpdateTemplate(paramList);

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public DataSet GetReaderAccessListReport(int panelID, int readerID)
        {
            // Panel and reader selection go to ClientData under the "Badge" section with
            // PartitionId and no time-format list.
            return ClientData.GetReaderAccessListReport("Badge", panelID, readerID, this.PartitionId);
        }

        public DataSet GetAccessGroupListReport(int agID)
        {
            return ClientData.GetAccessGroupListReport("Badge", agID, this.PartitionId);
        }

        public DataSet GetBadgeHolderNameReport(ulong badgeID)
        {
            return ClientData.GetBadgeHolderNameReport("Badge", badgeID, this.PartitionId);
        }

        public DataSet GetPersonnelBadgeReport(Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            // The hashtable criteria and the extra and order strings are forwarded unchanged, with
            // TimeFormatQueryParm1 and PartitionId added.
            return ClientData.GetPersonnelBadgeReport("Badge", searchCriteria, additionalSearchCriteria, orderCriteria, this.TimeFormatQueryParm1,
                this.PartitionId);
        }

        /// <summary>
        /// Uses the searchCriteria hashtable for grouping; its values are integers.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="additionalSearchCriteria"></param>
        /// <param name="orderCriteria"></param>
        /// <returns></returns>
        public DataSet GetPersonnelBadgeReportAll(Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            // notice that we are using searchCriteria hastable for grouping return type integer.
            return ClientData.GetPersonnelBadgeReportAll("Badge", searchCriteria, additionalSearchCriteria, orderCriteria,
                this.TimeFormatQueryParm1, this.PartitionId);
        }

        public DataSet GetUserFieldBadgeReport(Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            // Same forwarding pattern as the other badge reports, under the "Badge" section.
            return ClientData.GetUserFieldBadgeReport("Badge", searchCriteria, additionalSearchCriteria, orderCriteria,
                this.TimeFormatQueryParm1, this.PartitionId);
        }

        public DataSet GetCompressedBadgeReport(Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            return ClientData.GetCompressedBadgeReport("Badge", searchCriteria, additionalSearchCriteria, orderCriteria,
                this.TimeFormatQueryParm1, this.PartitionId);
        }

        /// <summary>
        /// Runs the qReport4 area access query against the live event database. It expands the
        /// EVENTDATETIME column with the same date rules as the event reports and filters by date
        /// parameters. Optionally it keeps only the rows whose named badge property equals a value.
        /// Placeholders are filled in dependency order: database and area tokens, then the date
        /// expression, then TIMEFORMAT, then {0}.
        /// </summary>
        public DataSet GetAreaAccessListReport(string areaName, string dateFrom, string dateTo, string badgeproperty, string propertyValue)
        {
            int lang = LanguageHelper.GetSQLCultureNumberByDateFormat(ClientData.GetCultureNumberForSQLServer(ClientData.CurrentOperator.OperatorId));
            string cultNumber = lang.ToString();

            DataSet dsResult = null;
            _SQL = ClientData.allQueryForEvents("Events");
            string qSQL = _SQL["qReport4"].Trim();
            string liveDB = string.Empty;
            string server = string.Empty;

            ClientData.GetLiveEventDBSettings(ref  server, ref  liveDB);

            // EVENTS_DB_NAME becomes only the bracketed database name from GetLiveEventDBSettings,
            // for example [Ev], without a server prefix.
            qSQL = qSQL.Replace("EVENTS_DB_NAME", string.Format("{0}{1}{2}", @"[", liveDB, @"]"));
            // areaName is inserted verbatim for AREA_NOS, so it must already be in the form the
            // template expects at that spot.
            qSQL = qSQL.Replace("AREA_NOS", areaName);

            // Style 126 gives a 24-hour time and style 100 a 12-hour one, appended to the
            // culture-styled date as in the event reports.
            if (Is24HourTimeFormat)
                qSQL = qSQL.Replace("EVENTDATETIME", "CONVERT(char(11), dbo.ca_fn_UTCDate(EDate, {0}, UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EDate, {0}, UTCOffset, TIMEFORMAT), 126), 12, 19) AS Edate");
            else
                qSQL = qSQL.Replace("EVENTDATETIME", "CONVERT(char(11), dbo.ca_fn_UTCDate(EDate, {0}, UTCOffset, TIMEFORMAT), " + cultNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EDate, {0}, UTCOffset, TIMEFORMAT), 100), 12, 19) AS Edate");

            qSQL = qSQL.Replace("TIMEFORMAT", TimeFormatType.ToString());
            
            QueryParamList paraList = new QueryParamList();
            // The dates arrive as strings under DbType.Date, so converting them is left to the
            // data layer.
            paraList.AddParam("DateFrom", DbType.Date, dateFrom);
            paraList.AddParam("DateTo", DbType.Date, dateTo);
            // string.Format fills {0} with GetUTCOffset; any other brace in the template text
            // would throw.
            qSQL = string.Format(qSQL.Trim(), this.GetUTCOffset);

            dsResult = GetReportData(qSQL, paraList);

            // The filter applies only when rows came back and both the property and the value are
            // non-empty. For property Dept and value A'B the filter is "Dept = 'A''B'".
            if (MiscUtils.GotData(dsResult) && !string.IsNullOrEmpty(badgeproperty) && !string.IsNullOrEmpty(propertyValue))
            {
                string strFilter = badgeproperty + " = '" + propertyValue.Replace("'", "''") + "'";
                dsResult.Tables[0].DefaultView.RowFilter = strFilter;
                DataView dtTmp = dsResult.Tables[0].DefaultView;
                // The filtered rows are copied into a new set, because the original table cannot
                // be moved between sets.
                dsResult = new DataSet();
                DataTable dTable = dtTmp.ToTable();
                dsResult.Tables.Add(dTable);
            }

            return dsResult;
        }

        public DataSet GetDataForSystemSettingsReport(string machineName)
        {
            // Report settings for one machine, formatted with TimeFormatQueryParm.
            return ClientData.GetDataForSystemSettingsReport("SystemSettings",
                machineName, this.TimeFormatQueryParm);
        }

        public DataSet GetDataForLockSettingsReport(string machineName)
        {
            return ClientData.GetDataForLockSettingsReport("SystemSettings",
                machineName);
        }

        /// <summary>
        /// The color properties expose the values loaded in SetColor and allow callers to override
        /// them.
        /// </summary>
        public System.Drawing.Color Green
        {
            get { return _Green; }
            set { _Green = value; }
        }

        public System.Drawing.Color White
        {
            get { return _White; }
            set { _White = value; }
        }

        public System.Drawing.Color DarkBlue
        {
            get { return _DarkBlue; }
            set { _DarkBlue = value; }
        }

        /// <summary>
        /// Restricts rows to objects in a partition assigned to the current operator, through an
        /// AND subquery joining OperatorPartitions and devicepartitions. The clause goes before the
        /// last " ORDER BY" (case-insensitive), or at the end when there is none, so the query must
        /// already have a WHERE clause. With alias "E.", "WHERE X ORDER BY Y" becomes "WHERE X And
        /// E.caObjectID in (...) ORDER BY Y".
        /// </summary>
        private void AddPartition(string sAlias, ref string sSQL, ref QueryParamList paramLst)
        {
            int posOfOrderby = sSQL.LastIndexOf(" ORDER BY", StringComparison.OrdinalIgnoreCase);


            string sPartitionRestriction = " And " + sAlias + "caObjectID in (SELECT devicepartitions.caObjectID" +
                " FROM OperatorPartitions" + _ConfigDBLinkName.Trim() +
                " inner join  devicepartitions" + _ConfigDBLinkName.Trim() + " on devicepartitions.PartitionId = " +
                "OperatorPartitions.Partitionid where OperatorID = " + OracleParamFix("OperatorID") + ")";
            // Reset right after use, so any link name stored here affects this one restriction
            // only.
            _ConfigDBLinkName = string.Empty;

            // The operator ID goes as a string on Oracle and as a Guid otherwise, under the name
            // produced by OracleParamFix.
            if (_OracleDB)
                paramLst.AddParam(OracleParamFix("OperatorID"), DbType.String, ClientData.CurrentOperator.OperatorId.ToString());
		    else
		    	paramLst.AddParam(OracleParamFix("OperatorID"), DbType.Guid, ClientData.CurrentOperator.OperatorId);
		    
            if (posOfOrderby < 0)
                sSQL = sSQL + sPartitionRestriction;
            else
                sSQL = sSQL.Insert(posOfOrderby, sPartitionRestriction);
        }

        /// <summary>
        /// Accepts a row when its object is mapped to the current PartitionId in devicepartitions.
        /// It also accepts a row whose object has no mapping at all, but only when the partition
        /// parameter equals the GUID literal in the clause. sAlias here is the full column
        /// reference, such as E.caObjectID, not a prefix as in AddPartition. Placement before ORDER
        /// BY follows the same rule as AddPartition.
        /// </summary>
        private void AddPartitionID(string sAlias, ref string sSQL, ref QueryParamList paramLst)
        {
            int posOfOrderby = sSQL.LastIndexOf(" ORDER BY", StringComparison.OrdinalIgnoreCase);
            string sPartitionRestriction = " And  (  EXISTS (SELECT TOP 1 1 FROM devicepartitions WHERE PartitionID = " + OracleParamFix("PartitionID") +
                " AND caObjectID = " + sAlias + ")  OR (NOT EXISTS (SELECT TOP 1 1 FROM devicepartitions WHERE caObjectID = " + sAlias +
                ") AND '3dc78c7b-c9ce-4485-a835-63d577f623e6' =" + OracleParamFix("PartitionID") + ")  )";

            _ConfigDBLinkName = string.Empty;

            // PartitionId is sent as a string on Oracle and as a Guid otherwise.
            if (_OracleDB)
                paramLst.AddParam(OracleParamFix("PartitionID"), DbType.String, this.PartitionId.ToString());
            else
                paramLst.AddParam(OracleParamFix("PartitionID"), DbType.Guid, this.PartitionId);

            if (posOfOrderby < 0)
                sSQL = sSQL + sPartitionRestriction;
            else
                sSQL = sSQL.Insert(posOfOrderby, sPartitionRestriction);
        }

        /// <summary>
        /// Adds only the operator ID parameter, typed the same way as in AddPartition, for queries
        /// that already reference it.
        /// </summary>
        private void AddOperatorIDToParam(ref QueryParamList paramLst)
        {
            if (_OracleDB)
                paramLst.AddParam(OracleParamFix("OperatorID"), DbType.String, ClientData.CurrentOperator.OperatorId.ToString());
            else
                paramLst.AddParam(OracleParamFix("OperatorID"), DbType.Guid, ClientData.CurrentOperator.OperatorId);
        }

        private string OracleParamFix(string paramName)
        {
            string sParamName = string.Empty;

            if (_OracleDB)
                sParamName = ":" + paramName;
            else
                sParamName = "@" + paramName;

            return sParamName;
        }

        /// <summary>
        /// Method to load Time Format types
        /// </summary>
        /// <returns>Datatable with Time Format type</returns>  
        public static DataTable GetTimeFormatTypes()
        {
            // Rows appear in the order local, UTC, as reported, while their values are 0, 2 and 1.
            // Consumers must therefore bind ValueMember, not the row position. Labels come from
            // LanguageLoader.
            DataTable timeFormatType = new DataTable();
            timeFormatType.Columns.Add("DisplayMember");
            timeFormatType.Columns.Add("ValueMember", typeof(int));

            DataRow row = timeFormatType.NewRow();
            row["DisplayMember"] = LanguageLoader.GetText("String_AsLocalTime");
            row["ValueMember"] = 0;
            timeFormatType.Rows.Add(row);

            row = timeFormatType.NewRow();
            row["DisplayMember"] = LanguageLoader.GetText("String_AsUTC");
            row["ValueMember"] = 2;
            timeFormatType.Rows.Add(row);

            row = timeFormatType.NewRow();
            row["DisplayMember"] = LanguageLoader.GetText("String_AsReported");
            row["ValueMember"] = 1;
            timeFormatType.Rows.Add(row);

            return timeFormatType;
        }

        /// <summary>
        /// Method to load Time Format types based on Particular Report Type
        /// </summary>
        /// <returns>Datatable with Time Format type</returns>
        public static DataTable GetTimeFormatType()
        {
            // Returns the same three-row table as GetTimeFormatTypes; no report type is taken into
            // account.
            return GetTimeFormatTypes();
        }

        public int TimeFormatType
        {
            get { return _TimeFormatType; }
            set { _TimeFormatType = value; }
        }

        /// <summary>
        /// Offset sent by TimeFormatQueryParm. It is the real offset from GetUTCOffset only in mode
        /// 0, so mode 2 gives 0 and mode 0 gives MiscUtils.GetUTCOffset.
        /// </summary>
        int UTCOffset
        {
            get
            {
                if (this.TimeFormatType != 0)
                    return 0;

                return this.GetUTCOffset;
            }
        }

        /// <summary>
        /// Read at call time by most fetches and by AddPartitionID, so it must be set before those
        /// calls.
        /// </summary>
        public Guid PartitionId
        {
            get;
            set;
        }

        // Query parameters passing the UTC offset and the 24 hour format flag.
        public QueryParamList TimeFormatQueryParm
        {
            // Builds a new list on each read, with the mode-dependent UTCOffset value and the
            // 24-hour flag; the hardware and system-settings reports use this one.
            get
            {
                _timeFormatQueryParm = new QueryParamList();
                _timeFormatQueryParm.AddParam("UTCOffset", DbType.Int32, this.UTCOffset);
                _timeFormatQueryParm.AddParam("is24HourFormat", DbType.Boolean, this.Is24HourTimeFormat);
                return _timeFormatQueryParm;
            }
        }
        /// <summary>
        /// Query parameters passing the time format type and the 24 hour format flag.
        /// </summary>
        public QueryParamList TimeFormatQueryParm1
        {
            // Uses the same parameter name, UTCOffset, but carries TimeFormatType, for example 2,
            // rather than an offset. Which list a report passes decides what the data layer
            // receives under that name.
            get
            {
                _timeFormatQueryParm = new QueryParamList();
                _timeFormatQueryParm.AddParam("UTCOffset", DbType.Int32, this.TimeFormatType);
                _timeFormatQueryParm.AddParam("is24HourFormat", DbType.Boolean, this.Is24HourTimeFormat);
                return _timeFormatQueryParm;
            }
        }

        public bool Is24HourTimeFormat
        {
            get { return _is24HourTimeFormat; }
            set { _is24HourTimeFormat = value; }
        }

        public DataSet GetDataForPersonnelReport()
        {
            // Returns the "Personnel" lookup set unchanged.
            return GetLookkupData(("Personnel"));
        }

        public DataSet GetQueryResult(string query)
        {
            // Runs SQL text without a parameter list.
            return ClientData.SqlQuery(query);
        }

        /// <summary>
        /// The total number of possible rows in a number of logs regarding personnel/people
        /// </summary>
        /// <returns>The total number as an integer</returns>
        public int GetPersonnelTotalRows()
        {
            // Counts rows of the "Person" query keyed by Person.caObjectID with the always-true
            // filter "1=1". The text returned through totalRows is discarded and only the integer
            // is returned.
            string totalRows = "";
            return ClientData.GetPagingResultRowCount(ref totalRows, "", "", "1=1", "Person", "Person.caObjectID");
        }

        /// <summary>
        /// Gets a subset of personnel from a total number
        /// </summary>
        /// <param name="nPageSize">The size of each personnel data set</param>
        /// <param name="nCurrentPage">The current page collecting for the total pages (current number * size - total)</param>
        /// <returns></returns>
        public DataSet GetPersonnelChunkSet(int nPageSize, int nCurrentPage)
        {
            string totalPages = "";
            // Fetches one page of the personnel report with no extra filter; the total-pages text
            // returned by reference is discarded.
            return ClientData.GetPagedQueryResultSet(ref totalPages, nPageSize, nCurrentPage, CAWConstants.RptNames.RPTName_PERSONNEL_REPORT, "1=1");
        }

        /// <summary>
        /// To get a list of Reports Dlls from an assigned path
        /// </summary>
        /// <returns>DataTable of all Report Dlls</returns>
        public DataTable GetReportList(string reportLocationPath)
        {
            // Lists report assemblies in the folder; GetFiles throws when the folder does not
            // exist.
            DirectoryInfo di = new DirectoryInfo(reportLocationPath);
            FileInfo[] files = di.GetFiles();

            DataTable dtReports = new DataTable();
            dtReports.Columns.Add("Caption");
            dtReports.Columns.Add("ReportDllName");
            DataRow reportRow;

            if (files.Length > 0)
            {
                for (int index = 0; index < files.Length; index++)
                {
                    // Only files with a .dll extension, compared case-insensitively, are
                    // considered.
                    if (files[index].Extension.Equals(".dll", StringComparison.CurrentCultureIgnoreCase))
                    {
                        string fileName = files[index].Name;
                        string[] reportName = fileName.Split('.');
                        // The second dot-separated segment must be exactly "Reports", a
                        // case-sensitive match. For "X.Reports.Badge.dll" the caption becomes
                        // "Badge", and for "X.Reports.dll" it becomes "Reports".
                        if (reportName.Length >= 2 && reportName[1].Equals("Reports"))
                        {
                            // Strips the four-character ".dll" suffix, then keeps the text after
                            // the last remaining dot.
                            string Caption = fileName.Substring(0, fileName.Length - 4);
                            if (Caption.LastIndexOf(".") > -1)
                                Caption = Caption.Substring(Caption.LastIndexOf(".") + 1);

                            reportRow = dtReports.NewRow();
                            reportRow[0] = Caption;
                            reportRow[1] = fileName;
                            dtReports.Rows.Add(reportRow);
                        }
                    }
                }
            }

            return dtReports;
        }

        /// <summary>
        /// For Paging.  The total number of possible rows
        /// </summary>
        /// <param name="caObjID">The object foreign key, field name</param>
        /// <param name="pQueryname">The query used to search the result</param>
        /// <returns>The total number as an integer</returns>
        public int GetTotalPagingRows(string caObjID, string pQueryname)
        {
            string totalRows = "";
            // Row count for any named paging query with the always-true filter "1=1"; caObjID
            // names the key column used for counting.
            return ClientData.GetPagingResultRowCount(ref totalRows, "", "", "1=1", pQueryname, caObjID);
        }

        /// <summary>
        /// For Paging.  Gets one page of logs
        /// </summary>
        /// <param name="nPageSize">The size of each logs data set</param>
        /// <param name="nCurrentPage">The current page collecting for the total pages (current number * size - total)</param>
        /// <param name="pQueryName">The query to use for searching the logs</param>
        /// <param name="pWhere">Any extra "where" clause, should not be "" (as opposed to null)</param>
        /// <returns>DataSet of logs</returns>
        public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
        {
            string totalPages = "";
            // pWhere is passed through as the filter; the total-pages text returned by reference
            // is discarded.
            return ClientData.GetPagedQueryResultSet(ref totalPages, nPageSize, nCurrentPage, pQueryName, pWhere);
        }

        public int GetUTCOffset
        {
            get
            {
                // Delegates to MiscUtils.GetUTCOffset on every read, with no caching here.
                return MiscUtils.GetUTCOffset;
            }
        }
    }
}
