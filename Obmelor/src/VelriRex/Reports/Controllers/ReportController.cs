/*
 * Supplies the data behind the reporting screens. Most public methods hand a report group name,
 * the current PartitionId and one of two time-format parameter lists to the static ClientData. The
 * event, panel, area and template methods build SQL themselves. For event reports, a query
 * template is split on a marker into numbered fragments, and those fragments are stitched around
 * literal dates, ids and device lists. A partition clause is then added, date, time-format and
 * UTC-offset markers are replaced, and the main statement and an alert-response statement run as
 * one batch. TimeFormatType, Is24HourTimeFormat and PartitionId must be set before a report method
 * runs for them to take effect. The Oracle flag and the colours are fixed at construction.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Telratix.Common;
using static Telratix.Common.MiscUtils;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using System.Globalization;
using System.Text;
using System.IO;

namespace VelriRex.Reports.Controllers
{
    /// <summary>
    /// Holds no connection of its own. Every query goes through the static ClientData, and the
    /// instance only carries the time-format, partition and colour settings applied to those
    /// queries.
    /// </summary>
    public class ReportController  
    {
        // private member variables
        private Dictionary<string, string> _SQL;
        /// <summary>
        /// Set once in SetColor when the database technology reports exactly "ORACLE". It switches
        /// parameter prefixes from @ to : and makes the partition helpers send GUID values as
        /// strings.
        /// </summary>
        private bool _OracleDB;
        /// <summary>
        /// The three colours are filled by ClientData.SqlXmlPathName during construction and
        /// exposed through the Green, White and DarkBlue properties.
        /// </summary>
        private Color _Green;
        private Color _White;
        private Color _DarkBlue;
        /// <summary>
        /// Time display code 0, 1 or 2, as listed by GetTimeFormatTypes. It is written into queries
        /// in place of TIMEFORMAT and decides whether UTCOffset returns an offset or zero.
        /// </summary>
        private int _TimeFormatType;
        /// <summary>
        /// Rebuilt on every read of TimeFormatQueryParm or TimeFormatQueryParm1, so a list already
        /// handed to a caller is not changed by a later read.
        /// </summary>
        private QueryParamList _timeFormatQueryParm;
        /// <summary>
        /// Selects the SQL Server CONVERT style used for the time part of event dates: 126 when
        /// true, 100 when false. It is also sent as the is24HourFormat parameter.
        /// </summary>
        private bool _is24HourTimeFormat;

        #region GetPartitionData
        /// <summary>
        /// Static, so it depends only on ClientData's current operator. Returns the first table of
        /// the partition lookup, or null when no table comes back or when any call throws; the
        /// exception itself is swallowed.
        /// </summary>
        public static DataTable GetPartitionData(out bool isAdmin, int screenDeviceType)
        {
            // Assigned before the try, so the out parameter has a value even when an exception is
            // swallowed below.
            isAdmin = false;
            try
            {
                Guid globalAdmin = ClientData.GetGlobalAdmin();
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                paramList.AddParam("DeviceType", DbType.Int32, screenDeviceType);

                //if we have a role of admin set the flag to true so that we can allow access to all partitions
                isAdmin = globalAdmin != Guid.Empty && ClientData.CurrentOperator.RoleId == Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139");
                 

                DataSet dsPartitions = null;
                //if were admin then get patitions without a join
                if (ClientData.CurrentOperator.RoleId == new Guid("82B19834-4EF0-405B-9AD1-23860AAF4139"))
                {
                    // Both stored procedures receive the same OperatorID and DeviceType
                    // parameters; only the procedure name differs.
                    dsPartitions = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", paramList);
                }
                else
                {
                    dsPartitions = ClientData.GetResultSet("assignedPartitionLookup", paramList);
                }

                if (MiscUtils.GotTable(dsPartitions))
                {
                    return dsPartitions.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion GetPartitionData
        #region Common Report Methods
        /// <summary>
        /// Shared entry for parameter lookups keyed by report name. GetActivityLinksParameterData,
        /// GetInListParameterData and GetDataForPersonnelReport build on the DataSet it returns.
        /// </summary>
        public DataSet GetLookkupData(string reportName)
        {            
            return ClientData.GetReportLookUpData(reportName);
        }
        #endregion Common Report Methods


        #region query methods

        /// <summary>
        /// This method passs a query and a list of parameters to the DB as the format

        /// of the query will depend on the type of database used , and some dbs cannot/should not

        /// accept a query with inbuilt params. the query MUST be written to support non-inbuilt params

        /// in other words must be be formatted to the target database to support params.

        /// the paramlist should be in the form ('@paramname', value)

        /// </summary>

        /// <param name="sSQL">the query to run</param>

        /// <param name="paramLst">the param list</param>

        /// <returns></returns>

        public DataSet GetReportData(string sSQL, QueryParamList paramLst)
        {
            return ClientData.SqlQuery(sSQL, paramLst);
        }
        /// <summary>
        /// Same contract as GetReportData, but the statement is run through
        /// ClientData.ExecuteSqlQueryToEventDB against the event database.
        /// </summary>
        public DataSet GetReportDataFromEventDB(string sSQL, QueryParamList paramLst)
        {
            return ClientData.ExecuteSqlQueryToEventDB(sSQL, paramLst);
        }

        #endregion

        #region Constructor

        string _eventDatabaseName = string.Empty;
        /// <summary>
        /// Text appended after both table names in AddPartition's subquery. AddPartition and
        /// AddPartitionID reset it to empty after each use, so any value set applies to one
        /// insertion only.
        /// </summary>
        string _ConfigDBLinkName = string.Empty;
        public ReportController(string sReportConfigPath)
        {
            
            // Both constructors come down to SetColor, which also sets the Oracle flag. Every
            // instance therefore knows its parameter prefix before any query is built.
            SetColor();
        }
        public ReportController()
        {
            SetColor();
        }

        private void SetColor()
        {
            // SqlXmlPathName writes the three colours back through ref parameters.
            ClientData.SqlXmlPathName(ref _Green, ref _White, ref _DarkBlue);

            // The comparison is exact and case-sensitive. Any other technology string leaves
            // _OracleDB false, and parameters keep the @ prefix.
            if (ClientData.GetCurrentDatabaseTechnology() == "ORACLE")
            {
                _OracleDB = true;
            }            
        }
        #endregion Constructor


        #region "Access Group Reports"
        public DataSet GetDataForAccessGroupReport(bool showAllAccessGroups, int accessGroup1, int accessGroup2)
        {
            // Passes TimeFormatQueryParm1, whose UTCOffset entry carries the TimeFormatType code
            // (0, 1 or 2) rather than an offset. The hardware reports further down pass
            // TimeFormatQueryParm, which carries the real offset.
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForAccessGroupReport(showAllAccessGroups, accessGroup1, accessGroup2, TimeFormatQueryParm1, PartitionId);
        }

        #endregion

        #region "Time & Attendance Reports"

        public DataSet GetDataForAttendanceReport(long badge, DateTime from, DateTime to, double minutes)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForAttendanceReport(badge, from, to, minutes, TimeFormatQueryParm1, PartitionId);
        }
        public DataSet GetTimeAndAttendanceParameterData()
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetTimeAndAttendanceParameterData("TimeAndAttendance");
        }
        /// <summary>
        /// Returns a one-column table holding each distinct non-empty string of columnName in
        /// first-seen order. A value that is not a string, including DBNull, reads as null and is
        /// skipped. Each candidate is checked with DataTable.Select, so the cost grows with rows
        /// times distinct values. Example: A, A, empty, B gives A then B.
        /// </summary>
        private DataTable GetDistinctData(DataTable dt, string columnName)
        {
            DataTable tempTable = new DataTable();
            tempTable.Columns.Add(columnName);
            string str = null;
            foreach (DataRow row in dt.Rows)
            {
                str = row[columnName] as string;
                // Single quotes are doubled so that a value such as ab'c forms the valid filter
                // literal columnName='ab''c'.
                if (str != null && !str.Equals("") && tempTable.Select(columnName + "='" + str.Replace("'", "''") + "'").Length == 0)
                {
                    DataRow dr = tempTable.NewRow();
                    dr[columnName] = row[columnName];
                    tempTable.Rows.Add(dr);
                }
            }
            return tempTable;
        }
        /// <summary>
        /// With includeAPB the codes 8, 9, 19 and anything above 23 count as out; without it only 8
        /// and 9 do. Example: code 24 is out only when includeAPB is true.
        /// </summary>
        private bool IsTAOut(short p, bool includeAPB)
        {
            if (includeAPB)
            {
                if (p == 8 || p == 9 || p == 19 || p > 23)
                {
                    return true;
                }
            }
            else if (p == 8 || p == 9)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// With includeAPB the codes 2, 3, 6, 7 and 18 count as in; without it only 6 and 7 do.
        /// These sets share no code with IsTAOut's, so no code is both in and out.
        /// </summary>
        private bool IsTAIn(short p, bool includeAPB)
        {
            if (includeAPB)
            {
                if (p == 2 || p == 3 || p == 6 || p == 7 || p == 18)
                {
                    return true;
                }
            }
            else if (p == 6 || p == 7)
            {
                return true;
            }
            return false;
        }
        public DataSet GetDataForTimeAndAttendanceReport(DataTable readersID, string customField, string customValue, DateTime dateFrom, DateTime dateTo, string orderByColumn, bool includeAPB, string serverName, string databaseName)
        {
            // The group name TimeAndAttendance is fixed here. The reader table, custom field
            // filter, ordering and server and database names pass through unchanged with the
            // current PartitionId.
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForTimeAndAttendanceReport("TimeAndAttendance", readersID, customField, customValue, dateFrom, dateTo, orderByColumn, includeAPB, serverName, databaseName, PartitionId);
        }
        #endregion

        #region "Activity Link Reports"

        //Purpose		:	to retrieve the parameter data retuired for ActicityLinkReport
        //Parameters	:	None
        //Return Value	:	Dataset
        public DataSet GetActivityLinksParameterData()
        {
            DataSet dsRet = GetLookkupData("ActivityLink");

            //Creating a table in dataset retuned and populating it with event id & eventname..this table will be mapped to the EventComboBox
            dsRet.Tables.Add(MakeEventDataTable());

            return dsRet;
        }

        //Purpose		:	to retrieve the data for activityLinks Report
        //Parameters	:	input the selected panelID in the treeview and eventid selected in the eventComboBox
        //Return Value	:	Dataset
        public DataSet GetDataForLinkReport(int panelID, int eventType)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForLinkReport("ActivityLink", panelID, eventType, TimeFormatQueryParm1, PartitionId);
        }

        //Purpose		:	to populate the eventtypes to a table
        //Parameters	:	None
        //Return Value	:	DataTable
        private DataTable MakeEventDataTable()
        {
            // Rows are added in display order rather than id order (ids -1, 0, 5, 1, 3, 4, 2, 11),
            // with All Events at -1 first. A combo box bound to this table shows them as listed.
            DataTable dtEvents = new DataTable("Events");
            dtEvents.Columns.Add("Event_ID", typeof(int));
            dtEvents.Columns.Add("Event_Name", typeof(string));

            DataRow dr = dtEvents.NewRow();
            dr[0] = -1;
            dr[1] = "All Events";
            dtEvents.Rows.Add(dr);

            dr = dtEvents.NewRow();
            dr[0] = 0;
            dr[1] = "Badge Reads";
            dtEvents.Rows.Add(dr);

            dr = dtEvents.NewRow();
            dr[0] = 5;
            dr[1] = "Doors";
            dtEvents.Rows.Add(dr);

            dr = dtEvents.NewRow();
            dr[0] = 1;
            dr[1] = "Inputs";
            dtEvents.Rows.Add(dr);

            dr = dtEvents.NewRow();
            dr[0] = 3;
            dr[1] = "Links";
            dtEvents.Rows.Add(dr);

            dr = dtEvents.NewRow();
            dr[0] = 4;
            dr[1] = "Panel Test Fails";
            dtEvents.Rows.Add(dr);

            dr = dtEvents.NewRow();
            dr[0] = 2;
            dr[1] = "Relays";
            dtEvents.Rows.Add(dr);

            dr = dtEvents.NewRow();
            dr[0] = 11;
            dr[1] = "Category SetPoints";
            dtEvents.Rows.Add(dr);

            return dtEvents;
        }

        #endregion

        #region "Panel Reports"

        public DataSet GetDataForReport(string reportName)
        {
            // The report name is passed as given, together with TimeFormatQueryParm1 and the
            // PartitionId. GetDataForModemReport uses this method with the name Modem.
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForReport(reportName, TimeFormatQueryParm1,PartitionId);
        }

        public DataSet GetDataForPanelReport(int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID)
        {
            // The hardware reports pass TimeFormatQueryParm. Its UTCOffset entry is the real
            // offset when TimeFormatType is 0 and zero otherwise.
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForPanelReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, comPortID, dialUpNodeID, TimeFormatQueryParm,PartitionId);
        }

        public DataSet GetDataForReaderReport(int panelIDFrom, int panelIDTo, int selectedPanelID, bool isElevatorReport)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForReaderReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, isElevatorReport, TimeFormatQueryParm,PartitionId);
        }

        public DataSet GetDataForInputReport(int panelIDFrom, int panelIDTo, int selectedPanelID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForInputReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, TimeFormatQueryParm,PartitionId);
        }

        public DataSet GetDataForRelayReport(int panelIDFrom, int panelIDTo, int selectedPanelID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForRelayReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, TimeFormatQueryParm,PartitionId);
        }

        public DataSet GetDataForCompositeReport(int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForCompositeReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, comPortID, dialUpNodeID, TimeFormatQueryParm,PartitionId);
        }

        /// <summary>
        /// Runs the hardware qReport5 template directly, limited by AddPartition to the operator's
        /// partitions. It then adds a text column ManualPrivFrom derived from ManualPriv.
        /// </summary>
        public DataSet GetDataForTelratixPanelReport()
        {
            // _SQL is replaced with the hardware query set, so any event template text it held
            // before is gone.
            _SQL = ClientData.allQueryForEvents("Hardware");
            int manualPriv = 0;
            QueryParamList paramlist = new QueryParamList();

            string sSQL = _SQL["qReport5"];           

            // An empty alias makes the partition clause test an unqualified caObjectID column. The
            // template must already contain a WHERE clause, because the clause starts with And.
            AddPartition("", ref sSQL, ref paramlist);

            DataTable dtPanels = GetReportData(sSQL, paramlist).Tables[0];
            dtPanels.Columns.Add("ManualPrivFrom");
            // ManualPriv 0 becomes All and 3 becomes Priv 3. A DBNull ManualPriv leaves
            // ManualPrivFrom empty.
            foreach (DataRow row in dtPanels.Rows)
            {
                if (row["ManualPriv"] != System.DBNull.Value)
                {
                    manualPriv = Convert.ToInt32(row["ManualPriv"]);
                    if (manualPriv.Equals(0))
                    {
                        row["ManualPrivFrom"] = "All";
                    }
                    else
                    {
                        row["ManualPrivFrom"] = "Priv " + manualPriv.ToString();
                    }
                }

            }
            DataSet ds = new DataSet();
            // DefaultView.ToTable copies the table. The copy can join the new DataSet because a
            // DataTable may belong to only one DataSet at a time.
            ds.Tables.Add(dtPanels.DefaultView.ToTable());
            return ds;
        }

        public DataSet GetDataForTelratixPanelReport(int nPanelID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForTelratixPanelReport("Hardware", nPanelID, PartitionId);
        }

        public DataSet GetDataForActivityLinkReport(int panelIDFrom, int panelIDTo, int selectedPanelID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForActivityLinkReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, TimeFormatQueryParm,PartitionId);
        }

        public DataSet GetDataForCategoryCountersReport(int panelIDFrom, int panelIDTo, int selectedPanelID)            
        {
            // Unlike the other hardware reports, this call passes no PartitionId.
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForCategoryCountersReport("Hardware", panelIDFrom, panelIDTo, selectedPanelID, TimeFormatQueryParm); 
        }
        #endregion "Panel Reports"

        #region "Links Reports"
        //genRedirect
        public DataSet GetDataForLinksReport(int? panelIDFrom, int? panelIDTo, int? linkIDFrom, int? linkIDTo, Guid linkID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForLinksReport("Links", panelIDFrom, panelIDTo, linkIDFrom, linkIDTo, linkID, TimeFormatQueryParm1, PartitionId);
        }
        //genRedirect
        public DataSet GetInListParameterData()
        {
            // Expects the InList lookup to return APBReaders and APBAreas tables. Both are merged
            // into one Filter table and then removed, so the returned DataSet holds the remaining
            // lookup tables plus Filter.
            DataSet ds = GetLookkupData("InList");
            DataTable dt = new DataTable("Filter");

            // The auto-increment primary key numbers rows from 1. All gets 1, the readers follow
            // in lookup order, then the areas.
            DataColumn spccidcol = new DataColumn("ID", typeof(Int32));
            spccidcol.AutoIncrement = true;
            spccidcol.AutoIncrementSeed = 1;
            dt.Columns.Add(spccidcol);
            dt.PrimaryKey = new DataColumn[] { spccidcol };

            DataColumn text0col = new DataColumn("Text0");
            dt.Columns.Add(text0col);

            DataColumn textcol = new DataColumn("Text");
            dt.Columns.Add(textcol);

            DataColumn fonecol = new DataColumn("FieldOne");
            dt.Columns.Add(fonecol);

            DataColumn ftwocol = new DataColumn("FieldTwo");
            dt.Columns.Add(ftwocol);

            // The All row leaves FieldOne and FieldTwo empty, which sets it apart from every
            // device row.
            DataRow row = dt.NewRow();
            row["Text0"] = "All";
            row["Text"] = "All";
            dt.Rows.Add(row);

            foreach (DataRow dr in ds.Tables["APBReaders"].Rows)
            {
                row = dt.NewRow();
                row["Text0"] = "RDR: " + dr["Description"].ToString();
                row["Text"] = "RDR: " + dr["Description"].ToString();
                // Reader rows carry the panel reference in FieldOne and the reader number in
                // FieldTwo. Area rows below fill only FieldOne, with the area number.
                row["FieldOne"] = dr["PnlRef"].ToString();
                row["FieldTwo"] = dr["RdrNo"].ToString();
                dt.Rows.Add(row);
            }
            foreach (DataRow dr in ds.Tables["APBAreas"].Rows)
            {
                row = dt.NewRow();
                row["Text0"] = "APB AREA: " + dr["Description"].ToString();
                row["Text"] = "APB AREA: " + dr["Description"].ToString();
                row["FieldOne"] = dr["AreaNo"].ToString();
                dt.Rows.Add(row);
            }

            ds.Tables.Remove("APBAreas");
            ds.Tables.Remove("APBReaders");
            ds.Tables.Add(dt);

            return ds;
        }
        //genRedirect
        public DataSet GetInListFor(int fieldID, DataTable fields, int filterCode)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetInListFor("InList", fieldID, fields, filterCode, PartitionId);
        }
        public DataTable GetUserField(DataTable inlist, string UserFieldNameValue, bool isFromUserFieldTable)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetUserField(inlist, UserFieldNameValue, isFromUserFieldTable);
        }
        #endregion "Links Reports"
        #region "Modem Reports"
        /// <summary>
        /// Gets All Modem Node Information
        /// </summary>
        /// <param name="pNodes">Node ID</param>
        /// <returns></returns>
        public DataSet GetDataForModemReport(int pNodes)
        {
            // The modem query returns every node. A positive pNodes keeps only rows whose NodeID
            // equals it, while 0 or a negative value returns the unfiltered set. Example: pNodes 7
            // applies the filter NodeID = 7.
            DataSet dsModem = GetDataForReport("Modem");
            if (pNodes > 0)
            {
                string strCondition = "NodeID = " + pNodes;
                dsModem.Tables[0].DefaultView.RowFilter = strCondition;
                DataView dView = dsModem.Tables[0].DefaultView;
                // The returned DataSet holds only the filtered copy made by ToTable. The original
                // table with all nodes is dropped together with its DataSet.
                dsModem = new DataSet();
                DataTable filterTable = dView.ToTable();
                dsModem.Tables.Add(filterTable);
            }
            return dsModem;
        }
        #endregion

        #region "Operator Reports"

        /// <summary>
        /// Returns data for operators
        /// </summary>
        /// <returns>Returns a DataSet is success,else null</returns>
        public DataSet GetDataForOperatorsReport()
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForOperatorsReport("Operators", TimeFormatQueryParm1,PartitionId);
        }

        #endregion "Operator Reports"

        #region "TimeSchedule Reports"

        public DataSet GetDataForTimeSchedulesReport(bool is24HourFormat)
        {
            // The 24-hour choice comes from the argument, not from Is24HourTimeFormat. The time
            // format travels as the raw TimeFormatType code.
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForTimeSchedulesReport("TimeSchedules", is24HourFormat, TimeFormatType, PartitionId);
        }

        #endregion "TimeSchedule Reports

        #region "Event Reports"

        //Purpose		:	return the General Event Summary and details for the particualr critertia
        //Parameters	:	EventReportCriteria, 
        //Return Value	:	Dataset
        #region GetGeneralAlternativeQuery
        private void GetGeneralAlternativeQuery(EventReportCriteria reportCriteria, string server, string liveDB, string eventDBName, ref string liveDBLink, ref string eventDBLink, ref string sFinalQuery,ref string sFinalQueryAlertResponse, ref QueryParamList paramLst, out string OrderBy)
        {
            // Builds both event statements against one alternate server from three-part
            // [server].[database].[dbo] prefixes. The main statement gets the partition clause and
            // its ORDER BY, and the alert-response statement is built with ShowAlertResponse
            // forced on. Example: server S and event database E give [S].[E].[dbo].
            liveDBLink = string.Format("[{0}].[{1}].[dbo]", server, liveDB);
            eventDBLink = string.Format("[{0}].[{1}].[dbo]", server, eventDBName);

            string sQuery = GetGeneralEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
            AddPartition("E.", ref sQuery, ref paramLst);
            sFinalQuery = string.Format("{0} {1}", sQuery, OrderBy);
            // The criteria object is changed here. GetDataForGeneralEventReport restores the
            // caller's value once building ends.
            reportCriteria.ShowAlertResponse = true;
            sFinalQueryAlertResponse = GetGeneralEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
            // The list is replaced before the second AddPartition, so exactly one OperatorID entry
            // remains, and both statements of the final batch share it.
            paramLst = new QueryParamList();
            AddPartition("E.", ref sFinalQueryAlertResponse, ref paramLst);
        }
        #endregion
        #region GetPersonnelAlternativeQuery
        /// <summary>
        /// Personnel counterpart of GetGeneralAlternativeQuery with the same steps, building from
        /// qReport2 through GetPersonnelEventQuery.
        /// </summary>
        private void GetPersonnelAlternativeQuery(EventReportCriteria reportCriteria, string server, string liveDB, string eventDBName, ref string liveDBLink, ref string eventDBLink, ref string sFinalQuery,ref string sFinalQueryAlertResponse, ref QueryParamList paramLst, out string OrderBy)
        {
            liveDBLink = string.Format("[{0}].[{1}].[dbo]", server, liveDB);
            eventDBLink = string.Format("[{0}].[{1}].[dbo]", server, eventDBName);

            string sQuery = GetPersonnelEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);            
            AddPartition("E.", ref sQuery, ref paramLst);
            sFinalQuery = string.Format("{0} {1}", sQuery, OrderBy);
            paramLst = new QueryParamList();
            reportCriteria.ShowAlertResponse = true;
            sFinalQueryAlertResponse = GetPersonnelEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
            AddPartition("E.", ref sFinalQueryAlertResponse, ref paramLst);
        }
        #endregion
        #region GetDataForGeneralEventReport
        /// <summary>
        /// Produces a DataSet with two tables: ReportData with the matching events and
        /// EventResponse with their alert responses. With alternateServerInfo it queries that one
        /// server. Otherwise it queries the configured databases and every listed database of
        /// DatabaseType 1, joined with UNION ALL.
        /// </summary>
        public DataSet GetDataForGeneralEventReport(EventReportCriteria reportCriteria, string alternateServerInfo)
        {
            // cultureNumber is the SQL Server CONVERT style that matches the operator's date
            // format. It formats the date part of every converted date column below.
            string cultureNumber = LanguageHelper.GetSQLCultureNumberByDateFormat(ClientData.GetCultureNumberForSQLServer(ClientData.CurrentOperator.OperatorId)).ToString();
            bool isOracle = ClientData.GetCurrentDatabaseTechnology() == "ORACLE";
            string eventDBName = ClientData.LiveEventDBName();
            string sliveDB = string.Empty;
            string sEventDB = string.Empty;
            string liveDBLink = string.Empty;
            string eventDBLink = string.Empty;
            string OrderBy = string.Empty;
            QueryParamList paramlist = new QueryParamList();
            string sFinalQuery = string.Empty;
            string sFinalQueryAlertResponse = string.Empty;

            // GetLiveConfigDBSettings fills the server and event database names by reference; they
            // form the default three-part prefixes.
            ClientData.GetLiveConfigDBSettings(ref sliveDB, ref sEventDB);
            eventDBLink = string.Format("[{0}].[{1}].[dbo]", sliveDB, sEventDB);
            liveDBLink = string.Format("[{0}].[{1}].[dbo]", sliveDB, eventDBName);
            bool sAlertResponse;
            // Each statement is built twice, first without and then with alert responses. The
            // caller's ShowAlertResponse is therefore saved and cleared here and restored after
            // building.
            sAlertResponse = reportCriteria.ShowAlertResponse;
            reportCriteria.ShowAlertResponse = false;

            if (!string.IsNullOrEmpty(alternateServerInfo))
            {
                // alternateServerInfo must hold server, database and event database separated by
                // commas, for example S,D,E. Fewer than three parts throws
                // IndexOutOfRangeException.
                sEventDB = alternateServerInfo.Split(',')[1];
                eventDBName = alternateServerInfo.Split(',')[2];
                sliveDB = alternateServerInfo.Split(',')[0];
                GetGeneralAlternativeQuery(reportCriteria, sliveDB, sEventDB, eventDBName, ref eventDBLink, ref liveDBLink, ref sFinalQuery, ref sFinalQueryAlertResponse, ref paramlist, out OrderBy);
            }
            else
            {
                sFinalQuery = GetGeneralEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
                // The full column expression E.caObjectID is passed here, whereas AddPartition
                // takes only the alias prefix.
                AddPartitionID("E.caObjectID", ref sFinalQuery, ref paramlist);
                reportCriteria.ShowAlertResponse = true;
                sFinalQueryAlertResponse = GetGeneralEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
                paramlist = new QueryParamList();
                 AddPartitionID("E.caObjectID", ref sFinalQueryAlertResponse, ref paramlist);
                // Alternate databases come from list 0, filtered to DatabaseType 1. Each one adds
                // another SELECT to both statements.
                DataTable dtAlternateDatabases = ClientData.GetDatabaseList(0).Tables[0];
                if (dtAlternateDatabases != null)
                {
                    dtAlternateDatabases = new DataView(dtAlternateDatabases) { RowFilter = "DatabaseType = 1" }.ToTable();
                }
                // Each pass swaps only the live database prefix, keeps the event database and
                // appends with UNION ALL. Each pass's first AddPartitionID adds a second
                // PartitionID entry, and the reset before the next leaves one. After the loop the
                // list therefore holds a single PartitionID entry.
                foreach (DataRow dr in dtAlternateDatabases.Rows)
                {
                    liveDBLink = string.Format("[{0}].[{1}].[dbo]", dr["ServerName"].ToString(), dr["DatabaseName"].ToString());

                    reportCriteria.ShowAlertResponse = false;
                    string sQuery = GetGeneralEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
                    AddPartitionID("E.caObjectID", ref sQuery, ref paramlist);
                    sFinalQuery = string.Format("{0} UNION ALL {1}", sFinalQuery, sQuery);

                    reportCriteria.ShowAlertResponse = true;
                    sQuery = GetGeneralEventQuery(reportCriteria, liveDBLink, eventDBLink, out OrderBy);
                    paramlist = new QueryParamList();
                    AddPartitionID("E.caObjectID", ref sQuery, ref paramlist);
                    sFinalQueryAlertResponse = string.Format("{0} UNION ALL {1}", sFinalQueryAlertResponse, sQuery);
                }
                // Only the main statement is wrapped and ordered, using the ORDER BY from the last
                // builder call. The alert statement stays an unordered UNION ALL.
                sFinalQuery = string.Format("SELECT * FROM ({0}) EV {1}", sFinalQuery, OrderBy);
            }

            reportCriteria.ShowAlertResponse = sAlertResponse;
            if (sFinalQuery.Contains("#OprName#"))
            {
                // Arch code 2 maps to Auto-Acked and 4 to Un-Acked. Any other code shows the
                // acknowledging operator's login, or Unseen when that login is null.
                sFinalQuery = sFinalQuery.Replace("#OprName#", "CASE WHEN E.Arch = 2 THEN 'Auto-Acked' WHEN E.Arch = 4 THEN 'Un-Acked' ELSE ISNULL(O.OperLoginName,'Unseen') END OprName");
            }
            // Date columns are rewritten only when both EVENTDATE and ACKDATE appear in the main
            // statement. The alert statement's EventResponseDateTime is rewritten inside the same
            // test, so it depends on the main statement's markers.
            if (sFinalQuery.Contains("EVENTDATE") && sFinalQuery.Contains("ACKDATE"))
            {

                if(Is24HourTimeFormat)
                {
                    // Each date becomes the date part in the culture style plus characters 12 to
                    // 19 of style 126. Style 126 gives yyyy-mm-ddThh:mi:ss, so those characters
                    // are hh:mi:ss. The {0} and TIMEFORMAT markers left in the text are filled in
                    // further down.
                    sFinalQuery = sFinalQuery.Replace("EVENTDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS Eventdate");
                    sFinalQuery = sFinalQuery.Replace("ACKDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS AckDate");
                    sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("EventResponseDateTime", "CONVERT(char(11), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS EventResponseDateTime");
                }
                else
                {                
                    // Style 100 gives mon dd yyyy hh:miAM in 19 characters. The same substring
                    // therefore yields a space, then the 12-hour time with its AM or PM suffix.
                    sFinalQuery = sFinalQuery.Replace("EVENTDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset,TIMEFORMAT), 100), 12, 19) AS Eventdate");
                    sFinalQuery = sFinalQuery.Replace("ACKDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS AckDate");
                    sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("EventResponseDateTime", "CONVERT(char(11), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS EventResponseDateTime");
                }
            }
            // TIMEFORMAT becomes the numeric TimeFormatType, for example 2, inside each
            // ca_fn_UTCDate call.
            sFinalQuery = sFinalQuery.Replace("TIMEFORMAT", TimeFormatType.ToString());
            sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("TIMEFORMAT", TimeFormatType.ToString());
            // string.Format fills every {0} with GetUTCOffset directly rather than UTCOffset, so
            // the offset is passed even when TimeFormatType is not 0. Literal braces in the
            // template text would also be read as format items.
            sFinalQuery = string.Format(sFinalQuery.Trim(), GetUTCOffset);
            sFinalQueryAlertResponse = string.Format(sFinalQueryAlertResponse.Trim(), GetUTCOffset);
            // The two statements are joined into one batch. ds is expected to hold the main rows
            // first and the alert responses second, and the table naming below relies on that
            // order.
            sFinalQuery = string.Format("{0} \n {1}", sFinalQuery.Trim(), sFinalQueryAlertResponse);
            DataSet ds = GetReportData(sFinalQuery, paramlist);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // Columns get their report names: Class becomes AlertClass, Badge BadgeNo, Name
                // Location and OprName AckOperator. The Actions rename runs only when the restored
                // ShowAlertResponse is true.
                dt.Columns["Class"].ColumnName = "AlertClass";
                dt.Columns["Description"].ColumnName = "Description";
                dt.Columns["Badge"].ColumnName = "BadgeNo";
                dt.Columns["Name"].ColumnName = "Location";
                dt.Columns["OprName"].ColumnName = "AckOperator";
                if (reportCriteria.ShowAlertResponse)
                    dt.Columns["Actions"].ColumnName = "AlertResponses";
                ds.Tables[0].TableName = "ReportData";
                // Tables[1] is read without a count check, so the batch must return its second
                // result set.
                ds.Tables[1].TableName = "EventResponse";
            }
            return ds;
        }

        /// <summary>
        /// Builds one event SELECT from the qReport1 template, split on the 1Sep marker into
        /// fragments addressed by index. Fragments are appended in a fixed pattern around values
        /// from the criteria; indices reach 40, so the template must yield at least 41 fragments.
        /// OrderBy returns ORDER BY text for SearchCriteria 0 to 5 and stays empty otherwise.
        /// </summary>
        private string GetGeneralEventQuery(EventReportCriteria reportCriteria, string eventDBLink, string liveDBLink, out string OrderBy)
        {
            OrderBy = string.Empty;
            // The query set is reloaded before the placeholders are replaced, so each call
            // substitutes the links it was given.
            _SQL = ClientData.allQueryForEvents("Events");
            if (_SQL["qReport1"].ToString().IndexOf("EVENT_DB_NAME") >= 0)
            {
                _SQL["qReport1"] = _SQL["qReport1"].ToString().Replace("EVENT_DB_NAME", eventDBLink);
            }
            if (_SQL["qReport1"].ToString().IndexOf("CONFIG_DB_NAME") >= 0)
            {
                _SQL["qReport1"] = _SQL["qReport1"].ToString().Replace("CONFIG_DB_NAME", liveDBLink);
            }
            string[] sCharactersToSplit = { "1Sep" };
            string[] sTemps = _SQL["qReport1"].ToString().Split(sCharactersToSplit, StringSplitOptions.None);
            System.Text.StringBuilder sbQueryBuilder = new System.Text.StringBuilder();
            // Alert mode starts from fragment 36 in place of fragments 0 and 2, and adds fragment
            // 37 after fragment 3.
            if (reportCriteria.ShowAlertResponse)
            {
                sbQueryBuilder.Append(sTemps[36].Trim());
            }
            else
            {
                sbQueryBuilder.Append(sTemps[0].Trim());
                sbQueryBuilder.Append(" " + sTemps[2].Trim() + " ");
            }
            sbQueryBuilder.Append(sTemps[3].Trim() + " ");
            if (reportCriteria.ShowAlertResponse)
            {
                sbQueryBuilder.Append(sTemps[37].Trim() + " ");
            }
            sbQueryBuilder.Append(" " + sTemps[7].Trim());

            // An empty category table adds fragment 8. Otherwise each key, enumerated in Hashtable
            // order, opens a group of fragment 10, the key and fragment 14, with groups joined by
            // fragment 9. Keys must be boxed ints and values int arrays or null, or the casts
            // throw.
            Hashtable htOfCategory = reportCriteria.CategoryWiseEvents;
            if (htOfCategory.Count == 0)
            {
                sbQueryBuilder.Append(" " + sTemps[8].Trim() + " ");
            }
            else
            {
                bool _IsFirst = true;
                foreach (int key in htOfCategory.Keys)
                {
                    if (!_IsFirst)
                    {
                        sbQueryBuilder.Append(" " + sTemps[9].Trim() + " ");
                    }
                    else
                    {
                        _IsFirst = false;
                    }
                    sbQueryBuilder.Append(" " + sTemps[10].Trim() + key + sTemps[14].Trim() + " ");
                    int[] value = (Int32[])htOfCategory[key];

                    // A non-empty id array adds fragment 11, then each id after fragment 12,
                    // separated by fragment 13. Example: key 5 with ids 3 and 7 gives fragment 10,
                    // 5, fragment 14, fragment 11, fragment 12 and 3, fragment 13, fragment 12 and
                    // 7, then fragment 14 twice.
                    if ((value != null) && (value.Length != 0))
                    {
                        sbQueryBuilder.Append(sTemps[11].Trim() + " ");
                        for (int i = 0; i < value.Length; i++)
                        {
                            sbQueryBuilder.Append(" " + sTemps[12].Trim() + value[i].ToString());
                            if (i != value.Length - 1)
                            {
                                sbQueryBuilder.Append(" " + sTemps[13].Trim() + " ");
                            }
                        }
                        sbQueryBuilder.Append(sTemps[14].Trim());
                    }
                    sbQueryBuilder.Append(sTemps[14].Trim());
                }
            }
            sbQueryBuilder.Append(" " + sTemps[14].Trim() + " ");

            if (reportCriteria.EventPhotos)
            {
                sbQueryBuilder.Append(" " + sTemps[15].Trim() + " ");
            }
            sbQueryBuilder.Append(" " + sTemps[16].Trim());

            
            // Dates are written as MM/dd/yyyy with the en-us culture, so the literal has the same
            // layout whatever the operator's culture.
            sbQueryBuilder.Append(reportCriteria.FromDate.ToString(@"MM/dd/yyyy", new CultureInfo("en-us")));

            sbQueryBuilder.Append(" ");
            // A contiguous range puts the hour on the start date as FromHour followed by fragment
            // 17. Otherwise fragment 18 stands in for the time.
            if (reportCriteria.FromHour > 0 && reportCriteria.IsContiguous)
            {
                sbQueryBuilder.Append(reportCriteria.FromHour);
                sbQueryBuilder.Append(sTemps[17].Trim());
            }
            else
            {
                sbQueryBuilder.Append(sTemps[18].Trim());
            }
            sbQueryBuilder.Append(sTemps[19].Trim() + "<'");
            // The end bound is exclusive. It moves to the day after ToDate when ToHour is 0, when
            // the range is not contiguous, or when ToHour is 24. Example: contiguous with FromHour
            // 8 and ToHour 17 gives FromDate 8 up to ToDate 17; ToHour 24 gives the next day with
            // fragment 18.
            if (reportCriteria.ToHour == 0 || !reportCriteria.IsContiguous || (reportCriteria.IsContiguous && reportCriteria.ToHour == 24))
                sbQueryBuilder.Append(reportCriteria.ToDate.AddDays(1).ToString(@"MM/dd/yyyy", new CultureInfo("en-us")));
            else
                sbQueryBuilder.Append(reportCriteria.ToDate.ToString(@"MM/dd/yyyy", new CultureInfo("en-us")));

            sbQueryBuilder.Append(" ");
            if (reportCriteria.ToHour > 0 && reportCriteria.ToHour < 24 && reportCriteria.IsContiguous)
            {
                sbQueryBuilder.Append(reportCriteria.ToHour);
                sbQueryBuilder.Append(sTemps[17].Trim());
            }
            else
            {
                sbQueryBuilder.Append(sTemps[18].Trim());
            }
            sbQueryBuilder.Append(sTemps[14].Trim() + sTemps[14].Trim());

            // Non-contiguous ranges span whole days, and positive hours are appended separately.
            // FromHour goes after fragment 20, and ToHour after fragment 21 and a literal <.
            if (reportCriteria.FromHour > 0 && !reportCriteria.IsContiguous)
            {
                sbQueryBuilder.Append(sTemps[20].Trim());
                sbQueryBuilder.Append(reportCriteria.FromHour);

            }
            if (reportCriteria.ToHour > 0 && !reportCriteria.IsContiguous)
            {
                sbQueryBuilder.Append(" " + sTemps[21].Trim() + "<");
                sbQueryBuilder.Append(reportCriteria.ToHour);
            }

            // DeviceType is compared with the trimmed text of fragments 22 and 23. A match on
            // fragment 22 adds no device filter.
            if (reportCriteria.DeviceType.Equals(sTemps[22].Trim()))
            {
                sbQueryBuilder.Append(" ");
            }
            else if (reportCriteria.DeviceType.Equals(sTemps[23].Trim()))
            {
                // Fragments 40, 13, 39 and 14 are appended untrimmed around the number 4, so their
                // own spacing is kept.
                sbQueryBuilder.Append(sTemps[40] + sTemps[10].Trim() + " 4 " + sTemps[13] + sTemps[39] + sTemps[14]);
                if (reportCriteria.SelectedDevice.Length != 0)
                {
                    sbQueryBuilder.Append(" " + sTemps[25].Trim());
                    foreach (string str in reportCriteria.SelectedDevice)
                    {
                        sbQueryBuilder.Append(" " + sTemps[26].Trim());
                        sbQueryBuilder.Append(str);
                        sbQueryBuilder.Append(" " + sTemps[27].Trim() + " ");
                    }
                    // Removes three characters ending one before the end, which drops the last
                    // separator. When fragment 27 trims to two characters, say XY, the tail ' XY '
                    // becomes ' '.
                    sbQueryBuilder.Remove(sbQueryBuilder.Length - 4, 3);
                    sbQueryBuilder.Append(sTemps[14].Trim());
                }
                sbQueryBuilder.Append(sTemps[14].Trim() + " ");
            }
            else
            {
                // Other device types expect each SelectedDevice entry as two comma-separated
                // parts. Part 1 goes into the list after fragment 28 and part 0 into the list
                // after fragment 26. An entry without a comma throws IndexOutOfRangeException.
                if (reportCriteria.SelectedDevice.Length != 0)
                {
                    sbQueryBuilder.Append(" " + sTemps[25].Trim());
                    for (int i = 0; i < reportCriteria.SelectedDevice.Length; i++)
                    {
                        sbQueryBuilder.Append(" " + sTemps[28].Trim());
                        sbQueryBuilder.Append(reportCriteria.SelectedDevice[i].Split(',')[1].Trim());
                        if (i != (reportCriteria.SelectedDevice.Length - 1))
                            sbQueryBuilder.Append(" " + sTemps[27].Trim() + " ");
                    }
                    sbQueryBuilder.Append(sTemps[14].Trim());
                    sbQueryBuilder.Append(" " + sTemps[25].Trim()); 
                    for (int i = 0; i < reportCriteria.SelectedDevice.Length; i++)
                    {
                        sbQueryBuilder.Append(" " + sTemps[26].Trim());
                        sbQueryBuilder.Append(reportCriteria.SelectedDevice[i].Split(',')[0].Trim());
                        if (i != (reportCriteria.SelectedDevice.Length - 1))
                            sbQueryBuilder.Append(" " + sTemps[27].Trim() + " ");
                    }
                    sbQueryBuilder.Append(sTemps[14].Trim());
                }
            }
            if (reportCriteria.ShowAlertResponse)
            {
                sbQueryBuilder.Append(" " + sTemps[38].Trim() + " ");
            }

            // SearchCriteria 0 to 5 choose fragments 30 to 35 after fragment 29, each with a
            // leading space. Any other value leaves OrderBy empty.
            switch (reportCriteria.SearchCriteria)
            {
                case 0://Date
                    OrderBy = " " + sTemps[29].Trim() + " " + sTemps[30].Trim();
                    break;

                case 1://EventClass
                    OrderBy = " " + sTemps[29].Trim() + " " + sTemps[31].Trim();
                    break;

                case 2://EventDescription
                    OrderBy = " " + sTemps[29].Trim() + " " + sTemps[32].Trim();
                    break;

                case 3://PanelDescription
                    OrderBy = " " + sTemps[29].Trim() + " " + sTemps[33].Trim();
                    break;
                case 4://ReaderDescription
                    OrderBy = " " + sTemps[29].Trim() + " " + sTemps[34].Trim();
                    break;
                case 5://PanelReaderComponentsNo.
                    OrderBy = " " + sTemps[29].Trim() + " " + sTemps[35].Trim();
                    break;
            }
            return sbQueryBuilder.ToString();
        }
        #endregion
        #region GetDataForPersonalEventReport
        /// <summary>
        /// Personnel counterpart of GetDataForGeneralEventReport. It follows the same two-pass
        /// build, alternate database union and post-processing, but builds each statement through
        /// GetPersonnelEventQuery.
        /// </summary>
        public DataSet GetDataForPersonalEventReport(EventReportCriteria reportCriteria, string alternateServerInfo)
        {
            string cultureNumber = LanguageHelper.GetSQLCultureNumberByDateFormat(ClientData.GetCultureNumberForSQLServer(ClientData.CurrentOperator.OperatorId)).ToString();
            string eventDBName = ClientData.LiveEventDBName();
            string sliveDB = string.Empty;
            string sEventDB = string.Empty;
            string liveDBLink = string.Empty;
            string eventDBLink = string.Empty;
            string OrderBy = string.Empty;
            QueryParamList paramlist = new QueryParamList();
            string sFinalQuery = string.Empty;
            string sFinalQueryAlertResponse = string.Empty;
            ClientData.GetLiveConfigDBSettings(ref sliveDB, ref sEventDB);
            eventDBLink = string.Format("[{0}].[{1}].[dbo]", sliveDB, sEventDB);
            liveDBLink = string.Format("[{0}].[{1}].[dbo]", sliveDB, eventDBName);
            bool isOracle = ClientData.GetCurrentDatabaseTechnology() == "ORACLE";
            bool sAlertResponse;
            sAlertResponse = reportCriteria.ShowAlertResponse;
            reportCriteria.ShowAlertResponse = false;
            if (!string.IsNullOrEmpty(alternateServerInfo))
            {
                sEventDB = alternateServerInfo.Split(',')[1];
                eventDBName = alternateServerInfo.Split(',')[2];
                sliveDB = alternateServerInfo.Split(',')[0];
                GetPersonnelAlternativeQuery(reportCriteria, sliveDB, sEventDB, eventDBName, ref eventDBLink, ref liveDBLink, ref sFinalQuery, ref sFinalQueryAlertResponse, ref paramlist, out OrderBy);
            }
            else
            {
                sFinalQuery = GetPersonnelEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
                AddPartitionID("E.caObjectID", ref sFinalQuery, ref paramlist);
                reportCriteria.ShowAlertResponse = true;
                sFinalQueryAlertResponse = GetPersonnelEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
                paramlist = new QueryParamList();
                AddPartitionID("E.caObjectID", ref sFinalQueryAlertResponse, ref paramlist);
                DataTable dtAlternateDatabases = ClientData.GetDatabaseList(0).Tables[0];
                if (dtAlternateDatabases != null)
                {
                    dtAlternateDatabases = new DataView(dtAlternateDatabases) { RowFilter = "DatabaseType = 1" }.ToTable();
                }
                foreach (DataRow dr in dtAlternateDatabases.Rows)
                {
                    liveDBLink = string.Format("[{0}].[{1}].[dbo]", dr["ServerName"].ToString(), dr["DatabaseName"].ToString());
                    reportCriteria.ShowAlertResponse = false;
                    string sQuery = GetPersonnelEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);                    
                    // As in the general report, each pass adds a PartitionID entry and the list is
                    // reset before the next one. After the loop a single PartitionID entry serves
                    // the whole batch.
                    AddPartitionID("E.caObjectID", ref sQuery, ref paramlist);
                    sFinalQuery = string.Format("{0} UNION ALL {1}", sFinalQuery, sQuery);
                    paramlist = new QueryParamList();
                    reportCriteria.ShowAlertResponse = true;
                    sQuery = GetPersonnelEventQuery(reportCriteria, eventDBLink, liveDBLink, out OrderBy);
                    AddPartitionID("E.caObjectID", ref sQuery, ref paramlist);
                    sFinalQueryAlertResponse = string.Format("{0} UNION ALL {1}", sFinalQueryAlertResponse, sQuery);
                }
                // DISTINCT collapses duplicate rows across the unioned main statements. The alert
                // statement is unioned without it.
                sFinalQuery = string.Format("SELECT DISTINCT * FROM ({0}) EV {1}", sFinalQuery, OrderBy);
            }
            reportCriteria.ShowAlertResponse = sAlertResponse;

            if (sFinalQuery.Contains("#OprName#"))
            {
                sFinalQuery = sFinalQuery.Replace("#OprName#", "CASE WHEN E.Arch = 2 THEN 'Auto-Acked' WHEN E.Arch = 4 THEN 'Un-Acked' ELSE ISNULL(O.OperLoginName,'Unseen') END OprName");
            }
            if (sFinalQuery.Contains("EVENTDATE") && sFinalQuery.Contains("ACKDATE"))
            {
                if (Is24HourTimeFormat)
                {
                    sFinalQuery = sFinalQuery.Replace("EVENTDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS Eventdate");
                    sFinalQuery = sFinalQuery.Replace("ACKDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS AckDate");
                    sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("EventResponseDateTime", "CONVERT(char(11), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), 126), 12, 19) AS EventResponseDateTime");
                }
                else
                {
                    sFinalQuery = sFinalQuery.Replace("EVENTDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.EDate, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS Eventdate");
                    sFinalQuery = sFinalQuery.Replace("ACKDATE", "CONVERT(char(11), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(E.AckTStamp, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS AckDate");
                    sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("EventResponseDateTime", "CONVERT(char(11), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EP.EventResponseDateTime, {0}, E.UTCOffset, TIMEFORMAT), 100), 12, 19) AS EventResponseDateTime");
                }
            }
            sFinalQuery = sFinalQuery.Replace("TIMEFORMAT", TimeFormatType.ToString());
            sFinalQueryAlertResponse = sFinalQueryAlertResponse.Replace("TIMEFORMAT", TimeFormatType.ToString());
            sFinalQuery = string.Format(sFinalQuery.Trim(), GetUTCOffset);
            sFinalQueryAlertResponse = string.Format(sFinalQueryAlertResponse.Trim(), GetUTCOffset);
            // Unlike the general report, the alert statement is also trimmed before the two are
            // joined into one batch.
            sFinalQuery = string.Format("{0} \n {1}", sFinalQuery.Trim(), sFinalQueryAlertResponse.Trim());
            DataSet ds = GetReportData(sFinalQuery, paramlist);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                dt.Columns["Class"].ColumnName = "AlertClass";
                dt.Columns["Description"].ColumnName = "Description";
                dt.Columns["Badge"].ColumnName = "BadgeNo";
                dt.Columns["Name"].ColumnName = "Location";
                dt.Columns["OprName"].ColumnName = "AckOperator"; 
                if (reportCriteria.ShowAlertResponse)
                    dt.Columns["Actions"].ColumnName = "AlertResponses";
                ds.Tables[0].TableName = "ReportData";
                ds.Tables[1].TableName = "EventResponse";
            }
            return ds;
        }

        /// <summary>
        /// Builds one personnel event SELECT from the qReport2 template, split on 1Sep. The indices
        /// used reach 97, so the template must yield at least 98 fragments. HasVehicleTag selects a
        /// second set of head fragments and a second ORDER BY table.
        /// </summary>
        private string GetPersonnelEventQuery(EventReportCriteria reportCriteria,  string liveDBLink,string eventDBLink, out string OrderBy)
        {
            OrderBy = string.Empty;
            _SQL = ClientData.allQueryForEvents("Events");
            if (_SQL["qReport2"].ToString().IndexOf("EVENT_DB_NAME") >= 0)
            {
                _SQL["qReport2"] = _SQL["qReport2"].ToString().Replace("EVENT_DB_NAME", eventDBLink);
            }
            if (_SQL["qReport2"].ToString().IndexOf("CONFIG_DB_NAME") >= 0)
            {
                _SQL["qReport2"] = _SQL["qReport2"].ToString().Replace("CONFIG_DB_NAME", liveDBLink);
            }
            string[] sCharactersToSplit = { "1Sep" };
            string[] sTemps = _SQL["qReport2"].ToString().Split(sCharactersToSplit, StringSplitOptions.None);
            StringBuilder sbQueryBuilder = new StringBuilder();
            // Without a vehicle tag the head is fragments 0 and 1, or 92 in alert mode. Then come
            // 3, 4, 95, 96, 97 and 5, with 93 added in alert mode.
            if (!reportCriteria.HasVehicleTag)
            {
                if (reportCriteria.ShowAlertResponse)
                {
                    sbQueryBuilder.Append(sTemps[92].Trim() + " ");
                }
                else
                {
                    sbQueryBuilder.Append(sTemps[0].Trim() + " ");
                    sbQueryBuilder.Append(sTemps[1].Trim() + " ");
                }
                sbQueryBuilder.Append(sTemps[3].Trim() + " ");
                sbQueryBuilder.Append(sTemps[4].Trim() + " ");
                sbQueryBuilder.Append(sTemps[95].Trim() + " ");
                sbQueryBuilder.Append(sTemps[96].Trim() + " ");
                sbQueryBuilder.Append(sTemps[97].Trim() + " ");
                sbQueryBuilder.Append(sTemps[5].Trim() + " ");
                if (reportCriteria.ShowAlertResponse)
                {
                    sbQueryBuilder.Append(sTemps[93].Trim() + " ");
                }
            }
            else if (reportCriteria.HasVehicleTag)
            {
                // With a vehicle tag the head is fragments 14 to 16, or 92 in alert mode. Then
                // come 18 to 22, with 93 added in alert mode.
                if (reportCriteria.ShowAlertResponse)
                {
                    sbQueryBuilder.Append(sTemps[92].Trim() + " ");
                }
                else
                {
                    sbQueryBuilder.Append(sTemps[14].Trim() + " ");
                    sbQueryBuilder.Append(sTemps[15].Trim() + " ");
                    sbQueryBuilder.Append(sTemps[16].Trim() + " ");
                }
                sbQueryBuilder.Append(sTemps[18].Trim() + " ");
                sbQueryBuilder.Append(sTemps[19].Trim() + " ");
                sbQueryBuilder.Append(sTemps[20].Trim() + " ");
                sbQueryBuilder.Append(sTemps[21].Trim() + " ");
                sbQueryBuilder.Append(sTemps[22].Trim() + " ");
                if (reportCriteria.ShowAlertResponse)
                {
                    sbQueryBuilder.Append(sTemps[93].Trim() + " ");
                }
            }
            sbQueryBuilder.Append(sTemps[45].Trim() + " ");
            sbQueryBuilder.Append(sTemps[46].Trim() + " ");

            // Only category key 8 is read here; other keys are ignored. For a non-empty table
            // without key 8, the Hashtable indexer returns null, so only the category's opening
            // and closing fragments are written.
            Hashtable htOfCategory = reportCriteria.CategoryWiseEvents;
            if (htOfCategory.Count == 0)
            {
                sbQueryBuilder.Append(sTemps[47].Trim() + " ");
            }
            else
            {
                int id = 8;//for access device
                sbQueryBuilder.Append(sTemps[48].Trim() + " ");
                if (reportCriteria.HasVehicleTag)
                    sbQueryBuilder.Append(sTemps[49].Trim() + " ");
                else
                    sbQueryBuilder.Append(sTemps[50].Trim() + " ");
                int[] value = (Int32[])htOfCategory[id];

                // Example: ids 10 and 20 give fragment 51, fragment 52 and 10, fragment 53,
                // fragment 52 and 20. Fragment 54 then closes the id list and again the category.
                if ((value != null) && (value.Length != 0))
                {
                    sbQueryBuilder.Append(sTemps[51].Trim() + " ");
                    for (int i = 0; i < value.Length; i++)
                    {
                        sbQueryBuilder.Append(" " + sTemps[52].Trim() + " "+ value[i].ToString());
                        if (i != (value.Length - 1))
                        {
                            sbQueryBuilder.Append(" " + sTemps[53].Trim() + " ");
                        }
                    }
                    sbQueryBuilder.Append(sTemps[54].Trim() + " ");
                }
                sbQueryBuilder.Append(sTemps[54].Trim() + " ");
            }
            sbQueryBuilder.Append(sTemps[54].Trim() + " ");

            // ShowTracked adds fragments 55 and 56 and closes them with fragment 49.
            if (reportCriteria.ShowTracked)
            {
                sbQueryBuilder.Append(sTemps[55].Trim() + " ");
                sbQueryBuilder.Append(sTemps[56].Trim() + " ");
                sbQueryBuilder.Append(sTemps[49].Trim() + " ");
            }
            // Date and hour bounds follow the general query's scheme. Fragments 57 to 62 take the
            // place of 16 to 21, and fragment 49 is the closing piece.
            sbQueryBuilder.Append(sTemps[57].Trim() + " ");
            sbQueryBuilder.Append(reportCriteria.FromDate.ToString(@"MM/dd/yyyy", new CultureInfo("en-us")));

            sbQueryBuilder.Append(" ");
            if (reportCriteria.FromHour > 0 && reportCriteria.IsContiguous)
            {
                sbQueryBuilder.Append(reportCriteria.FromHour);
                sbQueryBuilder.Append(sTemps[58].Trim() + " ");
            }
            else
            {
                sbQueryBuilder.Append(sTemps[59].Trim() + " ");
            }
            sbQueryBuilder.Append(sTemps[60].Trim() + "<' ");
            if (reportCriteria.ToHour == 0 || !reportCriteria.IsContiguous || (reportCriteria.IsContiguous && reportCriteria.ToHour == 24))
                sbQueryBuilder.Append(reportCriteria.ToDate.AddDays(1).ToString(@"MM/dd/yyyy", new CultureInfo("en-us")));
            else
                sbQueryBuilder.Append(reportCriteria.ToDate.ToString(@"MM/dd/yyyy", new CultureInfo("en-us")));

            sbQueryBuilder.Append(" ");
            if (reportCriteria.ToHour > 0 && reportCriteria.ToHour < 24 && reportCriteria.IsContiguous)
            {
                sbQueryBuilder.Append(reportCriteria.ToHour);
                sbQueryBuilder.Append(sTemps[58].Trim() + " ");
            }
            else
            {
                sbQueryBuilder.Append(" " + sTemps[59].Trim() + " ");
            }
            sbQueryBuilder.Append(sTemps[49].Trim() + sTemps[49].Trim() + " ");

            if (reportCriteria.FromHour > 0 && !reportCriteria.IsContiguous)
            {
                sbQueryBuilder.Append(sTemps[61].Trim() + " ");
                sbQueryBuilder.Append(reportCriteria.FromHour);

            }
            if (reportCriteria.ToHour > 0 && !reportCriteria.IsContiguous)
            {
                sbQueryBuilder.Append(sTemps[62].Trim() + "< ");
                sbQueryBuilder.Append(reportCriteria.ToHour);
            }
            // Fragment 63 text means no device filter. Fragment 64 text means a plain list of
            // device values.
            if (reportCriteria.DeviceType.Equals(sTemps[63].Trim()))
            {
                sbQueryBuilder.Append("");
            }
            else if (reportCriteria.DeviceType.Equals(sTemps[64].Trim()))
            {
                if (reportCriteria.SelectedDevice.Length != 0)
                {
                    sbQueryBuilder.Append(sTemps[66].Trim() + " ");
                    foreach (string str in reportCriteria.SelectedDevice)
                    {
                        sbQueryBuilder.Append(sTemps[67].Trim() + " ");
                        sbQueryBuilder.Append(str + " ");
                        sbQueryBuilder.Append(sTemps[68].Trim() + " ");
                    }
                    // Drops the last separator as the general query does. With a two-character
                    // fragment 68, say XY, the tail ' XY ' becomes ' '.
                    sbQueryBuilder.Remove(sbQueryBuilder.Length - 4, 3);
                    sbQueryBuilder.Append(sTemps[49].Trim());
                }
            }
            else
            {
                if (reportCriteria.SelectedDevice.Length != 0)
                {
                    // Each pair becomes a bracketed group: part 0 after fragment 67, then
                    // fragments 69 and 70 and part 1, closed by fragment 49 twice. Groups are
                    // joined by fragment 71, and fragment 69 also opens the whole list.
                    sbQueryBuilder.Append(sTemps[69].Trim() + " ");
                    string com = "";
                    for (int i = 0; i < reportCriteria.SelectedDevice.Length; i++)
                    {
                        sbQueryBuilder.Append("(");
                        sbQueryBuilder.Append(sTemps[67].Trim() + " ");
                        com = reportCriteria.SelectedDevice[i].Split(',')[0].Trim();
                        sbQueryBuilder.Append(com + " ");
                        sbQueryBuilder.Append(sTemps[69].Trim() + " ");
                        sbQueryBuilder.Append(sTemps[70].Trim() + " ");
                        sbQueryBuilder.Append(reportCriteria.SelectedDevice[i].Split(',')[1].Trim());
                        sbQueryBuilder.Append(sTemps[49].Trim() + " ");
                        sbQueryBuilder.Append(sTemps[49].Trim() + " ");
                        if (i != (reportCriteria.SelectedDevice.Length - 1))
                            sbQueryBuilder.Append(sTemps[71].Trim() + " ");
                    }
                    sbQueryBuilder.Append(sTemps[49].Trim() + " ");
                }
            }
            // A badge range needs both BadgeFrom and BadgeTo other than -1. A single badge needs
            // BadgeFrom set and MatchEventRecord false, and a name match needs BadgeFrom -1 and
            // MatchEventRecord true. BadgeFrom set with MatchEventRecord true and BadgeTo -1 adds
            // no badge filter.
            if (reportCriteria.BadgeTo != -1 && reportCriteria.BadgeFrom != -1)
            {
                sbQueryBuilder.Append(sTemps[72].Trim() + " ");
                sbQueryBuilder.Append(reportCriteria.BadgeFrom.ToString());
                sbQueryBuilder.Append(sTemps[73].Trim() + "<= ");
                sbQueryBuilder.Append(reportCriteria.BadgeTo.ToString());
                sbQueryBuilder.Append(sTemps[49].Trim() + " ");
            }
            else if (reportCriteria.BadgeFrom != -1 && !reportCriteria.MatchEventRecord)
            {
                sbQueryBuilder.Append(sTemps[76].Trim() + " ");
                sbQueryBuilder.Append(reportCriteria.BadgeFrom.ToString());
                sbQueryBuilder.Append(sTemps[49].Trim() + " ");
            }
            else if (reportCriteria.BadgeFrom == -1 && reportCriteria.MatchEventRecord)
            {
                sbQueryBuilder.Append(sTemps[74].Trim());
                // Single quotes in the name are doubled, so ab'c is written as ab''c. A null name
                // appends nothing between fragments 74 and 75.
                sbQueryBuilder.Append(reportCriteria.BadgeName?.Replace("'", "''"));
                sbQueryBuilder.Append(sTemps[75].Trim() + " ");
            }
            if (reportCriteria.FacilityNo != -1)
            {
                sbQueryBuilder.Append(sTemps[77].Trim() + " ");
                sbQueryBuilder.Append(reportCriteria.FacilityNo);
                sbQueryBuilder.Append(sTemps[49].Trim() + " ");
            }
            // BadgeAdvanceSearch is appended as given between fragments 79 and 49, so it must
            // already be valid SQL text.
            if (reportCriteria.BadgeAdvanceSearch != null && !reportCriteria.BadgeAdvanceSearch.Equals(string.Empty))
            {
                sbQueryBuilder.Append(sTemps[79].Trim() + " ");
                sbQueryBuilder.Append(reportCriteria.BadgeAdvanceSearch);
                sbQueryBuilder.Append(sTemps[49].Trim() + " ");
            }
            if (reportCriteria.ShowAlertResponse)
            {
                sbQueryBuilder.Append(" "+sTemps[94].Trim() + " ");
            }
            // OrderBy here starts with fragment 80 and has no leading space. Without a vehicle
            // tag, 0 to 4 choose fragments 87, 88, 89, 91 and 90 in that order; with one, 0 to 5
            // choose 81 to 86. Other values leave OrderBy empty.
            if (!reportCriteria.HasVehicleTag)
            {
                switch (reportCriteria.SearchCriteria)
                {
                    case 0://Person
                        OrderBy = sTemps[80].Trim() + " " + sTemps[87].Trim() + " ";
                        break;

                    case 1://CardNo
                        OrderBy = sTemps[80].Trim() + " " + sTemps[88].Trim() + " ";
                        break;

                    case 2://Username
                        OrderBy = sTemps[80].Trim() + " " + sTemps[89].Trim() + " ";
                        break;

                    case 3://EventClass
                        OrderBy = sTemps[80].Trim() + " " + sTemps[91].Trim() + " ";
                        break;
                    case 4://ReaderDescription
                        OrderBy = sTemps[80].Trim() + " " + sTemps[90].Trim() + " ";
                        break;
                }
            }
            else
            {
                switch (reportCriteria.SearchCriteria)
                {
                    case 0://Plate
                        OrderBy = sTemps[80].Trim() + " " + sTemps[81].Trim() + " ";
                        break;

                    case 1://TagNbr
                        OrderBy = sTemps[80].Trim() + " " + sTemps[82].Trim() + " ";
                        break;

                    case 2://CitedBy
                        OrderBy = sTemps[80].Trim() + " " + sTemps[83].Trim() + " ";
                        break;

                    case 3://TagCode
                        OrderBy = sTemps[80].Trim() + " " + sTemps[84].Trim() + " ";
                        break;
                    case 4://ReaderName
                        OrderBy = sTemps[80].Trim() + " " + sTemps[85].Trim() + " ";
                        break;

                    case 5://EventClass
                        OrderBy = sTemps[80].Trim() + " " + sTemps[86].Trim() + " ";
                        break;
                }
            }
            return sbQueryBuilder.ToString();
        }
        #endregion
        #region Event Templates

        /// <summary>
        /// Lists templates of the given types by placing their numeric values between fragments 0
        /// and 1 of qReport3. Example: PersonalQuery and GeneralQuery give fragment 0, then 1,2,
        /// then fragment 1. At least one type is required: with none, the comma search lands inside
        /// fragment 0, and Remove throws ArgumentOutOfRangeException if fragment 0 has no comma.
        /// </summary>
        public DataTable GetTemplate(params TemplateType[] templateType)
        {
            _SQL = ClientData.allQueryForEvents("Events");
            string[] sCharactersToSplit = { "1Sep" };
            string[] sTemps = _SQL["qReport3"].ToString().Split(sCharactersToSplit, StringSplitOptions.None);
            QueryParamList paramlist = new QueryParamList();
            string sFinalQuery = sTemps[0];

            foreach (TemplateType type in templateType)
            {
                sFinalQuery += Convert.ToInt32(type).ToString() + ",";
            }
            sFinalQuery = sFinalQuery.Remove(sFinalQuery.LastIndexOf(','), 1);
            sFinalQuery += (sTemps[1]);
            // The rows are copied into a new table named after TableName.Templates.
            return GetReportData(sFinalQuery, paramlist).Tables[0].DefaultView.ToTable(TableName.Templates.ToString());
        }

        /// <summary>
        /// Saves a template and mirrors it into row. Returns row on success and null when
        /// ClientData.UpdateTemplate throws. The Data columns are written before the save, so after
        /// a failure row already holds the new data values but keeps its old name, type and other
        /// fields.
        /// </summary>
        public DataRow UpdateTemplate(string templateName, int rptType, int period, int previous, string filter, string deviceList, DataRow row, params string[] datas)
        {
            QueryParamList paramLst = new QueryParamList();
            // Parameter names always carry the @ prefix here, without OracleParamFix, and every
            // value is typed as a string, including the numeric ones.
            paramLst.AddParam("@Name", System.Data.DbType.String, templateName);
            paramLst.AddParam("@RptType", System.Data.DbType.String, rptType);
            paramLst.AddParam("@DevList", DbType.String, deviceList);
            if (rptType != 2)
            {
                paramLst.AddParam("@Period", System.Data.DbType.String, period);
                paramLst.AddParam("@Previous", System.Data.DbType.String, previous);
                paramLst.AddParam("@Filter", DbType.String, filter);
            }
            for (int i = 0; i < datas.Length; i++)
            {
                paramLst.AddParam("@Data" + (i + 1), System.Data.DbType.String, datas[i]);
                row["Data" + (i + 1)] = datas[i];
            }
            try
            {
                ClientData.UpdateTemplate(paramLst);
            }
            catch (Exception)
            {
                return null;
            }
            row["Name"] = templateName;
            row["RptType"] = rptType;
            // DevList and Filter go into the row as UTF-8 byte arrays, while the database call
            // received them as strings.
            row["DevList"] = System.Text.Encoding.UTF8.GetBytes(deviceList);
            row["Period"] = period;
            row["Previous"] = previous;
            row["Filter"] = System.Text.Encoding.UTF8.GetBytes(filter);
            // Data columns past the supplied values are cleared up to Data40. Example: three
            // values set Data1 to Data3 and clear Data4 to Data40.
            for (int i = datas.Length; i < 40; i++)
            {
                row["Data" + (i + 1)] = null;
            }
            return row;
        }

        /// <summary>
        /// Deletes through the same ClientData.UpdateTemplate call, sending the name, the type
        /// number and an OperationFlag of -99 instead of template data. Returns false if the call
        /// throws.
        /// </summary>
        public bool DeleteTemplate(string templateName, TemplateType templateType)
        {
            QueryParamList paramLst = new QueryParamList();
            paramLst.AddParam("@Name", System.Data.DbType.String, templateName);
            paramLst.AddParam("@RptType", System.Data.DbType.String, Convert.ToInt32(templateType));
            paramLst.AddParam("@OperationFlag", System.Data.DbType.String, -99);
            try
            {
                ClientData.UpdateTemplate(paramLst);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion Event Templates
        #endregion

        #region "Report Generation functions"

        /// <summary>
        /// Gets the Reader information For the Reader Access List Report
        /// </summary>
        /// <param name="panelID"></param>
        /// <param name="readerID"></param>
        /// <returns></returns>
        public DataSet GetReaderAccessListReport(int panelID, int readerID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetReaderAccessListReport("Badge", panelID, readerID,PartitionId);
        }

        /// <summary>
        /// Gets the Acces Group information for Access Group List Report
        /// </summary>
        /// <param name="agID"></param>
        /// <returns></returns>
        public DataSet GetAccessGroupListReport(int agID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetAccessGroupListReport("Badge", agID, PartitionId);
        }

        /// <summary>
        /// Gets the Badge information for BadgeHolderName Report
        /// </summary>
        /// <param name="badgeID"></param>
        /// <returns></returns>
        public DataSet GetBadgeHolderNameReport(ulong badgeID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetBadgeHolderNameReport("Badge", badgeID, PartitionId);
        }

        /// <summary>
        /// gets a personnel badges report
        /// </summary>
        /// <returns></returns>
        public DataSet GetPersonnelBadgeReport(Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetPersonnelBadgeReport("Badge", searchCriteria, additionalSearchCriteria, orderCriteria, TimeFormatQueryParm1, PartitionId);
        }

        /// <summary>
        /// gets a personnel badges report including those off partition
        /// </summary>
        /// <returns></returns>
        public DataSet GetPersonnelBadgeReportAll(Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetPersonnelBadgeReportAll("Badge", searchCriteria, additionalSearchCriteria, orderCriteria, TimeFormatQueryParm1, PartitionId);
        }
        /// <summary>
        /// gets a User Fields badges report
        /// </summary>
        /// <returns></returns>
        public DataSet GetUserFieldBadgeReport(Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetUserFieldBadgeReport("Badge", searchCriteria, additionalSearchCriteria, orderCriteria, TimeFormatQueryParm1, PartitionId);
        }
        /// <summary>
        /// gets a badges report
        /// </summary>
        /// <returns></returns>
        public DataSet GetCompressedBadgeReport(Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetCompressedBadgeReport("Badge", searchCriteria, additionalSearchCriteria, orderCriteria, TimeFormatQueryParm1, PartitionId);
        }



        /// <summary>
        /// Runs the qReport4 area access query against the live event database. It can then narrow
        /// the rows on the client by one badge property.
        /// </summary>
        public DataSet GetAreaAccessListReport(string areaName, string dateFrom, string dateTo,string badgeproperty,string propertyValue)
        {

            string cultureNumber = LanguageHelper.GetSQLCultureNumberByDateFormat(ClientData.GetCultureNumberForSQLServer(ClientData.CurrentOperator.OperatorId)).ToString();
            DataSet dsTran = null;

            _SQL = ClientData.allQueryForEvents("Events");

            string sAreaQuery = _SQL["qReport4"].ToString().Trim(); 
            string sCon = string.Empty;
            string sevendB = string.Empty;
            ClientData.GetLiveEventDBSettings(ref sCon, ref sevendB);
            // EVENTS_DB_NAME becomes the bracketed event database name. AREA_NOS is replaced by
            // areaName as given, so areaName must already be the SQL text the template expects
            // there.
            sAreaQuery = sAreaQuery.Replace("EVENTS_DB_NAME", string.Format("{0}{1}{2}", "[", sevendB, "]")).Replace("AREA_NOS", areaName);
            // Uses the same time-part choice as the event reports: style 126 for 24-hour and 100
            // otherwise, with the date part in the operator's culture style.
            if(Is24HourTimeFormat){

                sAreaQuery = sAreaQuery.Replace("EVENTDATETIME", "CONVERT(char(11), dbo.ca_fn_UTCDate(EDate, {0}, UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EDate, {0}, UTCOffset, TIMEFORMAT), 126), 12, 19) AS Edate");
            }
            else
            {
                sAreaQuery = sAreaQuery.Replace("EVENTDATETIME", "CONVERT(char(11), dbo.ca_fn_UTCDate(EDate, {0}, UTCOffset, TIMEFORMAT), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), dbo.ca_fn_UTCDate(EDate, {0}, UTCOffset, TIMEFORMAT), 100), 12, 19) AS Edate");
            }
            sAreaQuery = sAreaQuery.Replace("TIMEFORMAT", TimeFormatType.ToString());
            QueryParamList paramlist = new QueryParamList();
            // These parameter names carry no @ or : prefix, unlike those built through
            // OracleParamFix, and the date strings are passed as DbType.Date values.
            paramlist.AddParam("DateFrom", DbType.Date, dateFrom);
            paramlist.AddParam("DateTo", DbType.Date, dateTo);
            sAreaQuery = string.Format(sAreaQuery.Trim(), GetUTCOffset);
            dsTran = GetReportData(sAreaQuery, paramlist);
            // The row filter applies only when rows came back and both badgeproperty and
            // propertyValue are non-empty, and badgeproperty must name a result column. Example:
            // Dept and ab'c give the filter Dept = 'ab''c'.
            if (dsTran.GotData() && !string.IsNullOrEmpty(badgeproperty) && !string.IsNullOrEmpty(propertyValue))
            {
                string strCondition = badgeproperty + " = '" + propertyValue.Replace("'", "''") + "'";
                dsTran.Tables[0].DefaultView.RowFilter = strCondition;
                DataView dView = dsTran.Tables[0].DefaultView;
                dsTran = new DataSet();
                DataTable filterTable = dView.ToTable();
                dsTran.Tables.Add(filterTable);
            }
            return dsTran;
        }

        #endregion

        #region "System Settings Reports"

        public DataSet GetDataForSystemSettingsReport(string machineName)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForSystemSettingsReport("SystemSettings", machineName, TimeFormatQueryParm);
        }

        public DataSet GetDataForLockSettingsReport(string machineName)
        {
            // Lock settings take the machine name only, with no time format parameters.
            return VelriRex.BL.ClientDataHandler.ClientData.GetDataForLockSettingsReport("SystemSettings", machineName);
        }

        #endregion "System Settings Reports"


        #region Functions

        /// <summary>
        /// The three colour properties start with the values SetColor read at construction; setting
        /// one changes only this instance.
        /// </summary>
        public Color Green
        {
            get { return _Green; }
            set { _Green = value; }
        }
        public Color White
        {
            get { return _White; }
            set { _White = value; }
        }
        public Color DarkBlue
        {
            get { return _DarkBlue; }
            set { _DarkBlue = value; }
        }

        /// <summary>
        /// This methodinserts the partitionlist into thw sql passed to it by the user
        /// </summary>
        /// <param name="sSQL"></param>
        /// <returns></returns>         
        private void AddPartition(string sAlias, ref string sSQL,  ref QueryParamList paramLst)
        {

            // Inserts the clause before the last ORDER BY, matched case-insensitively, or appends
            // it when there is none. The clause starts with And, so sSQL must already have a WHERE
            // clause. Example with an empty alias: '... WHERE x=1 ORDER BY n' becomes '... WHERE
            // x=1 And caObjectID in (...) ORDER BY n'.
            int nIndex = sSQL.LastIndexOf(" ORDER BY", StringComparison.OrdinalIgnoreCase);
            // An object passes when any of its device partitions is assigned to the current
            // operator. _ConfigDBLinkName is appended after both table names.
            string sInsert = " And " + sAlias + "caObjectID in (SELECT devicepartitions.caObjectID FROM OperatorPartitions" + _ConfigDBLinkName.Trim() + " inner join  devicepartitions" + _ConfigDBLinkName.Trim() + " on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorID = " + OracleParamFix("OperatorID") + ")";
            // Clearing the link name after the clause is built means a value set for it applies to
            // one insertion only.
            _ConfigDBLinkName = string.Empty;
            // Each call adds one OperatorID parameter: a string on Oracle, a Guid otherwise.
            if (_OracleDB)
            {
                paramLst.AddParam(OracleParamFix("OperatorID"), DbType.String, ClientData.CurrentOperator.OperatorId.ToString()); 
            }
            else
            {
                paramLst.AddParam(OracleParamFix("OperatorID"), DbType.Guid, ClientData.CurrentOperator.OperatorId);
            }
            if (nIndex < 0)
            {
                sSQL += sInsert;
            }
            else
            {
                sSQL = sSQL.Insert(nIndex, sInsert);
            }
        }

        /// <summary>
        /// Filters by the controller's PartitionId instead of the operator. An object passes when
        /// it is assigned to that partition, or when it has no partition row at all and PartitionId
        /// equals the fixed id written in the clause. sAlias is the full column here, for example
        /// E.caObjectID. Insertion before the last ORDER BY works as in AddPartition.
        /// </summary>
        private void AddPartitionID(string sAlias, ref string sSQL,  ref QueryParamList paramLst)
        {
            int nIndex = sSQL.LastIndexOf(" ORDER BY", StringComparison.OrdinalIgnoreCase);
            string sInsert = " And  ( " +
                            " EXISTS (SELECT TOP 1 1 FROM devicepartitions WHERE PartitionID = " + OracleParamFix("PartitionID") + " AND caObjectID = " + sAlias + ") " +
                            " OR (NOT EXISTS (SELECT TOP 1 1 FROM devicepartitions WHERE caObjectID = " + sAlias + ") AND '3dc78c7b-c9ce-4485-a835-63d577f623e6' =" + OracleParamFix("PartitionID") + ") " +
                            " )";
            _ConfigDBLinkName = string.Empty;
            if (_OracleDB)
            {
                paramLst.AddParam(OracleParamFix("PartitionID"), DbType.String, PartitionId.ToString());
            }
            else
            {
                paramLst.AddParam(OracleParamFix("PartitionID"), DbType.Guid, PartitionId);
            }
            if (nIndex < 0)
            {
                sSQL += sInsert;
            }
            else
            {
                sSQL = sSQL.Insert(nIndex, sInsert);
            }
        }

        /// <summary>
        /// Adds only the OperatorID parameter, typed as in AddPartition; the statement text must
        /// already reference it.
        /// </summary>
        private void AddOperatorIDToParam( ref QueryParamList paramLst)
        {
             if (_OracleDB)
            {
                paramLst.AddParam(OracleParamFix("OperatorID"), DbType.String, ClientData.CurrentOperator.OperatorId.ToString()); 
            }
            else
            {
                paramLst.AddParam(OracleParamFix("OperatorID"), DbType.Guid, ClientData.CurrentOperator.OperatorId);
            }
        }


        private string OracleParamFix(string paramName)
        {
            string paraformated = string.Empty;
            if (_OracleDB)
            {
                paraformated = ":" + paramName;
            }
            else
            {
                paraformated = "@" + paramName;
            }
            return paraformated;
        }
        #endregion

        #region Common Report fucntions

        /// <summary>
        /// Builds the list a time format selector binds to: DisplayMember holds localised text and
        /// ValueMember the code stored in TimeFormatType. Rows appear as local time (0), UTC (2),
        /// then as reported (1), so list position does not equal the code.
        /// </summary>
        public static DataTable GetTimeFormatTypes()
        {
            // The collection initializer calls Columns.Add(name) and Columns.Add(name, type). This
            // gives a string DisplayMember column and an int ValueMember column.
            DataTable table = new DataTable
            {
                Columns = { 
                            "DisplayMember", 
                            { "ValueMember", typeof(int) }
                          },
            };
            DataRow dr = table.NewRow();
            dr["DisplayMember"] = LanguageLoader.GetText("String_AsLocalTime");
            dr["ValueMember"] = 0;
            table.Rows.Add(dr);
            dr = table.NewRow();
            dr["DisplayMember"] = LanguageLoader.GetText("String_AsUTC");
            dr["ValueMember"] = 2;
            table.Rows.Add(dr);
            dr = table.NewRow();
            dr["DisplayMember"] = LanguageLoader.GetText("String_AsReported");
            dr["ValueMember"] = 1;
            table.Rows.Add(dr);            
            return table;
        }

        /// <summary>
        /// Returns a new table from GetTimeFormatTypes on each call.
        /// </summary>
        public static DataTable GetTimeFormatType()
        {
            return GetTimeFormatTypes();
        }

        //The time format type to be sorted use 0 - LocalPcTimeAsUTC, 2 Reported As UTC
        //The TimeFormatQueryParm will create a column TimeFormatType in the query and will have value 0 or 1 or 2
        public int TimeFormatType
        {
            get { return _TimeFormatType; }
            set { _TimeFormatType = value; }
        }

        //Since group changes timeformattype and we get UTC offset, 
        //set UTC offset to 0 unless the selected timeformat is local time
        private int UTCOffset
        {
            // Example: TimeFormatType 0 returns GetUTCOffset, while 1 or 2 return 0.
            get 
            {
                if (TimeFormatType != 0) //not local time hence zero offset
                    return 0;
                else
                    return GetUTCOffset;
                
            }
        }
        /// <summary>
        /// Partition for the set operator.
        /// </summary>
        public Guid PartitionId { get; set; }

        /// <summary>
        /// TimeFormatQueryParm will create a column named TimeForamType in the executed query. THis column will have 0 or 1 or 2 as its value.
        /// Utc offset is used only when this column has 0 and local pc countrys utc offset would be added to dates
        /// </summary>
        public QueryParamList TimeFormatQueryParm
        {
            get
            {
                // The UTCOffset entry is the UTCOffset property, so it is nonzero only for local
                // time. Example: TimeFormatType 2 sends 0.
                _timeFormatQueryParm = new QueryParamList();
                _timeFormatQueryParm.AddParam("UTCOffset", DbType.Int32, UTCOffset);
                _timeFormatQueryParm.AddParam("is24HourFormat", DbType.Boolean, Is24HourTimeFormat);
                return _timeFormatQueryParm;
            }
        }
        /// <summary>
        /// TimeFormatQueryParm will create a column named TimeForamType in the executed query. THis column will have 0 or 1 or 2 as its value.
        /// Utc offset is not used (its assigned TimeFormatType value), incase of 0 - Reported as UTC incase of 1 - UTC offset is not added
        /// </summary>
        public QueryParamList TimeFormatQueryParm1
        {
            get
            {
                // Example: TimeFormatType 2 sends UTCOffset 2 here, where TimeFormatQueryParm
                // would send 0.
                _timeFormatQueryParm = new QueryParamList();
                _timeFormatQueryParm.AddParam("UTCOffset", DbType.Int32, TimeFormatType);
                _timeFormatQueryParm.AddParam("is24HourFormat", DbType.Boolean, Is24HourTimeFormat);
                return _timeFormatQueryParm;
            }
        }
        public bool Is24HourTimeFormat
        {
            get { return _is24HourTimeFormat; }
            set { _is24HourTimeFormat = value; }
        }        

        #endregion Common Report fucntions

        #region Data access for Rdlc Report

        public DataSet GetDataForPersonnelReport()
        {            
            return GetLookkupData("Personnel");
        }
       
        #endregion Data access for Rdlc Report


        #region data access for BadgeReport

        /// <summary>
        /// query out result in the form of dataset
        /// </summary>
        /// <returns></returns>
        public DataSet GetQueryResult(string query)
        {
            // Runs the statement with no parameter list, so the text itself must carry every
            // value.
            return ClientData.SqlQuery(query);
        }
        /// <summary>
        /// used for Badge Report
        /// </summary>
        /// <returns></returns>
        public int GetPersonnelTotalRows()
        {
            // The ref string starts empty and is not read afterwards. The condition 1=1 matches
            // every row.
            string cTotalPageQString = "";
            return VelriRex.BL.ClientDataHandler.ClientData.GetPagingResultRowCount(ref cTotalPageQString, "", "", "1=1", "Person", "Person.caObjectID", false);
        }

        public DataSet GetPersonnelChunkSet(int nPageSize, int nCurrentPage)
        {
            string cRecentQString = "";
            // Pages the personnelReport query with the condition 1=1; the ref string is not read
            // afterwards.
            return VelriRex.BL.ClientDataHandler.ClientData.GetPagedQueryResultSet(ref cRecentQString, nPageSize, nCurrentPage, "personnelReport", "1=1");
        }
        #endregion data access for BadgeReport

        #region data access for Report Viewer

        /// <summary>
        /// Lists report assemblies in the top level of reportLocationPath: each .dll, in any case,
        /// whose second dot-separated name part is exactly Reports. The caption is the last name
        /// part before .dll. Example: Abc.Reports.Badge.dll gives Badge, Abc.Reports.dll gives
        /// Reports, and Abc.reports.Badge.dll is skipped. A missing directory throws
        /// DirectoryNotFoundException from GetFiles.
        /// </summary>
        public DataTable GetReportList(string reportLocationPath)
        {
            DirectoryInfo dInfo = new DirectoryInfo(reportLocationPath);
            FileInfo[] FileList = dInfo.GetFiles();
            DataTable tbReports = new DataTable();
            tbReports.Columns.Add("Caption");
            tbReports.Columns.Add("ReportDllName");

            if (FileList.Length > 0)
            {
                for (int index = 0; index < FileList.Length; index++)
                {
                    if (FileList[index].Extension.Equals(".dll", StringComparison.CurrentCultureIgnoreCase))
                    {
                        string fileName = FileList[index].Name;
                        string[] assemblyNameArray = fileName.Split('.');
                        if (assemblyNameArray.Length >= 2)
                        {
                            if (assemblyNameArray[1].Equals("Reports"))
                            {
                                string caption = fileName.Substring(0, fileName.Length - 4);
                                if (caption.LastIndexOf(".") > -1)
                                {
                                    caption = caption.Substring(caption.LastIndexOf(".") + 1);
                                }
                                DataRow newRow = tbReports.NewRow();
                                newRow[0] = caption;
                                newRow[1] = fileName;
                                tbReports.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            return tbReports;
        }

        /// <summary>
        /// used for CommonReport and AssetReport
        /// </summary>
        /// <param name="caObjID"></param>
        /// <param name="pQueryname"></param>
        /// <returns></returns>
        public int GetTotalPagingRows(string caObjID, string pQueryname)
        {
            string cTotalPageQString = "";
            // Makes the same count call as GetPersonnelTotalRows, with the query name and object
            // id argument supplied by the caller.
            return VelriRex.BL.ClientDataHandler.ClientData.GetPagingResultRowCount(ref cTotalPageQString, "", "", "1=1", pQueryname, caObjID, false);
        }

        public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
        {
            string cRecentQString = "";
            // pWhere is passed through unchanged as the condition, and the ref string is not read
            // afterwards.
            return VelriRex.BL.ClientDataHandler.ClientData.GetPagedQueryResultSet(ref cRecentQString, nPageSize, nCurrentPage, pQueryName, pWhere);
        }

        #endregion

        #region for UTC time offset with minutes if timezone is present
        public int GetUTCOffset
        {
            get
            {                
                // Forwards MiscUtils.GetUTCOffset on each read. The event and area queries use it
                // directly in string.Format, while UTCOffset zeroes it for formats other than
                // local time.
                return MiscUtils.GetUTCOffset;               
            }
        }
        #endregion for UTC time offset with minutes if timezone is present
    }

    #region Enums
    public enum TemplateType
    {
        PersonalQuery = 1,
        /// <summary>
        /// GeneralQuery takes 2 by following PersonalQuery = 1. That is the number TimeAttendance
        /// sets explicitly, so GetTemplate and DeleteTemplate send 2 for either name.
        /// </summary>
        GeneralQuery,
        // The time and attendance report's templates (RptType 2, which UpdateTemplate stores without a period or filter).
        TimeAttendance = 2
    }

    #endregion Enums
}
