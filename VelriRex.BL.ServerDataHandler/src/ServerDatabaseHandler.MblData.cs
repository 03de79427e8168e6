using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Telratix.Common;
using VelriRex.KnownObjects;
using VelriRex.Reports.LargeDataHelper;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// The IMainBusinessLayer members that the data handler holds under another name or form.
    /// </summary>
    public partial class ServerDatabaseHandler
    {
        #region Nodes, panels and devices
        public DataSet WorkStationSettings(string pUNCName) => GetWorkStationSettings(pUNCName);
        public DataSet Com(int pCluster) => GetCom(pCluster);
        public DataSet PanelConfig(int pPnlNo) => GetPanelConfig(pPnlNo);
        public DataSet ComXPanelByCluster(int pCluster) => GetComXPanelByCluster(pCluster);
        public DataSet ComXPanelByClusterPanelNo(int pCluster, int pPnlNo) => GetComXPnlByClstrPnlNo(pCluster, pPnlNo);
        public DataSet GetPanelByComNo(int pZENMEZONo, int pComNo) => GetGetPanelByComNo(pZENMEZONo, pComNo);
        public DataSet PanelXComByPanelNo(int pPnlNo) => GetPanelXComByPanelNo(pPnlNo);
        public DataSet PanelXComByCluster(int pCluster) => GetPanelXComByCluster(pCluster);
        public DataSet ComServer(int pCluster) => GetComServer(pCluster);
        public DataSet HolidayInfo(int pGrp, int pHol, int pPnlNo) => GetHolidayInfo(pGrp, pHol, pPnlNo);
        public DataSet SystemInfo(int pSysId) => GetSystemInfo(pSysId);
        public DataSet Phones(int pNodeId, int pCluster) => GetPhones(pNodeId, pCluster);
        public DataSet PanelForNode(int pNode) => GetPanelForNode(pNode);
        public DataSet ReaderInfo(int pPnlRef, int pRdrNo) => GetReaderInfo(pPnlRef, pRdrNo);
        public DataSet PanelInfo(int pPnlRef) => GetPanelInfo(pPnlRef);
        public DataSet InputInfo(int pPnlRef, int pInpNo) => GetInputInfo(pPnlRef, pInpNo);
        public DataSet RelayInfo(int pPnlRef, int pRelNo) => GetRelayInfo(pPnlRef, pRelNo);
        public DataSet LinkInfo(int pPnlRef, int pProgNo) => GetLinkInfo(pPnlRef, pProgNo);
        public DataSet RemoteLink(int pPnlRef, int pProgNo) => GetRemoteLink(pPnlRef, pProgNo);
        public DataSet GlobalActiveLinks(int pPnlRef, int pProgNo, int pCluster) => GetGlobalActiveLinks(pPnlRef, pProgNo, pCluster);
        public DataSet DialupCount(int pVal1) => GetDialupCount(pVal1);
        public DataSet DialupInfo(int pNodeId, int pCluster) => GetDialupInfo(pNodeId, pCluster);
        public DataSet DialupDevice(int pNodeId, int pCluster) => GetDialupDevice(pNodeId, pCluster);
        public DataSet NodeInfo(int pCluster) => GetNodeInfo(pCluster);
        public DataSet SchedChgEnd(DateTime pEndDate) => GetSchedChgEnd(pEndDate);
        public DataSet SchedChgStart(DateTime pStartDate) => GetSchedChgStart(pStartDate);
        public DataSet ServerVal2Equal(int pVal2) => GetServerVal2Equal(pVal2);
        public DataSet ServerVal2NotEqual(int pVal2) => GetServerVal2NotEqual(pVal2);
        public DataSet NextServer() => GetNextServer;
        public DataSet ServerNot16() => GetServerNot16;
        public DataSet GetUnAssignedLock(int hcsno) => GetUnAssignedlock(hcsno);
        public DataSet LockGuidExistsByLockId(string pLockId, int pCompanyNumber) => LockGuidExistsByLockId(pLockId);
        public DataSet getPanelUsagesRawDS(int pPnlNo, Guid pOperatorId, ref string pErrString) => GetPanelUsagesRawDS(pPnlNo, pOperatorId, ref pErrString);
        public bool LinkExists(int pPnlNo, int pProgNo, int pCompanyNumber) => LinkExist(pPnlNo, pProgNo, pCompanyNumber);
        public int AccGrpMax(int pPnlNo, int pCompanyNumber) => GetAccGrpMax(pPnlNo, pCompanyNumber);
        public int AccGrpCount(int pPnlNo, int pCompanyNumber) => GetAccGrpCount(pPnlNo, pCompanyNumber);
        public DevLimitsClass DevLimits(int pPnlNo, GroupType pGroup, int pCompanyNumber) => GetDevLimits(pPnlNo, pGroup, pCompanyNumber);
        public Guid PanelGuid(int pCompanyNumber, int pPnlNo, ref string pErrString) => GetPanelGuid(pCompanyNumber, pPnlNo, ref pErrString);
        public int GetNewPanelType() => GetNextPrimary("PanelType", "PanelType", 0);
        public void ActualInitParams(int panel, ref string xactBuffSize, ref string maxAccessGrps, ref string maxActivityLinks, int pCompanyNumber)
            => GetActualInitParams(panel, ref xactBuffSize, ref maxAccessGrps, ref maxActivityLinks, pCompanyNumber);
        public void UpdateShuntInput(int pPnlRef, int pInpNo, int pEnable, int pZenmezoNo, int pCompanyNo) => UpdateShuntInput(pPnlRef, pInpNo, pEnable);
        public string UpdateShuntGroup(int pCompanyNumber, int Active, int ShuntId, long pBadge, Guid LastOperator, string LastWorkStation)
            => UpdateShuntGroup(pCompanyNumber, Active, ShuntId, LastOperator, LastWorkStation);
        public bool UpdateMapDisplayIcon(DataSet ds, ref string pErrString, int pCompanyNumber) => UpdateDisplayIcon(ds, pCompanyNumber, ref pErrString);
        public DataSet GetLockdownAreaCounts(int pCompantNumber) => GetDBQuery("LockdownAreaCounts", null, pCompantNumber);

        /// <summary>The lookup of one kind of device (the catalogue's "&lt;type&gt;lookup"), of one panel when given.</summary>
        public DataSet DeviceLookupList(DeviceType dt) => DeviceLookupList(dt, 0);
        public DataSet DeviceLookupList(DeviceType dt, int PnlRef)
        {
            var param = new QueryParamList();
            if (PnlRef > 0) param.AddParam("PnlRef", DbType.Int32, PnlRef);
            return GetDBQuery(dt.ToString().ToLowerInvariant() + "lookup", param);
        }

        public CompanyCollection CompanyList() => GetCompanyList;

        public CoreObjectDefCollection CoreObjectDefList()
        {
            var defs = new CoreObjectDefCollection();
            DataSet ds = GetDBQuery("CoreObjectDefs");
            if (ds.GotData())
                foreach (DataRow row in ds.Tables[0].Rows)
                    defs.Add(new CoreObjectDef { ObjectType = MiscUtils.CheckIntNull("ObjectType", row), ObjectTypeName = MiscUtils.CheckNull("ObjectTypeName", row), ParentObjectType = MiscUtils.CheckIntNull("ParentObjectType", row) });
            return defs;
        }

        public List<ThreatLevelList> GetActiveThreatLevel(int pCompanyNumber, Guid pOperatorId)
        {
            DataSet ds = GetThreatLevels();
            return ds.GotData() ? ds.Tables[0].Rows.Cast<DataRow>().Select(r => new ThreatLevelList { Level = MiscUtils.CheckIntNull("LockdownID", r) }).ToList() : new List<ThreatLevelList>();
        }

        public void ScheduleChangeIsActive(string pWorkstationID, DateTime pServiceDate, int panelId) => ChangeIsActive(pWorkstationID, pServiceDate, panelId);
        public DataTable ShowAccessListData(int pPnlNo, int pRdrNo, int pCompanyNumber, ref string pErrString, Guid pOperatorId) => AccessGroupData(pPnlNo, pRdrNo, pCompanyNumber, ref pErrString);

        /// <summary>The schedule's rows, when the operator's partitions hold it.</summary>
        public DataTable TimeScheduleData(int pTimeZone, int CompanyNumber, Guid pOperatorId, ref string pTimeZoneDescription)
        {
            if (!TimeZoneInPartition(pTimeZone, CompanyNumber, pOperatorId, ref pTimeZoneDescription)) return null;
            DataSet ds = GetTimezone(pTimeZone);
            return ds.GotData() ? ds.Tables[0] : null;
        }

        /// <summary>What uses a schedule: ValueMember is the kind of user, DisplayMember names it.</summary>
        public DataTable ScheduleUsages(int pTimeZone, bool pHeaders, int pCompanyNumber, Guid pOperatorId)
        {
            var param = new QueryParamList();
            param.AddParam("TzNo", DbType.Int32, pTimeZone);
            DataSet ds = GetDBQuery("ScheduleUsages", param, pCompanyNumber, pOperatorId);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }
        #endregion

        #region Events
        public DataSet TopEvents(int count, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString, Guid pAckOper = default(Guid), bool byAcknowledge = false)
            => TopEvents(count, pCompanyNumber, pCurrentOperator, isGlobalAdmin, ref pErrString, false, pAckOper, byAcknowledge);
        public DataSet TopPendingEvents(int count, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString)
            => TopEvents(count, pCompanyNumber, pCurrentOperator, isGlobalAdmin, ref pErrString, true);
        public DataSet TopPendingEvents(int count, int pCat, int pStatus, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString)
            => TopEvents(count, pCat, pStatus, pCompanyNumber, pCurrentOperator, isGlobalAdmin, ref pErrString, true);
        public DataSet MappingPendingEvents(int count, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString)
            => MappingPendingEvents(count, pCompanyNumber, pCurrentOperator, isGlobalAdmin, ref pErrString, true);
        public int GetPendingCount(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString) => GetPendingCount(pCompanyNumber, pCurrentOperator, isGlobalAdmin, ref pErrString, true);
        public int GetNonPendingCount(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString) => GetPendingCount(pCompanyNumber, pCurrentOperator, isGlobalAdmin, ref pErrString, false);
        public int GetNonPendingCount2(int pCompanyNumber, Guid pCurrentOperator, ref string pErrString) => GetPendingCount(pCompanyNumber, pCurrentOperator, false, ref pErrString, false);
        public string EventClassName(int pDevCode, int pStatus, int pCompanyNumber, ref string pErrString) => GetEventClassName(pDevCode, pStatus, pCompanyNumber, ref pErrString);
        public DataSet EventClassNameById(string queryName, QueryParamList paramList, int pCompanyNumber, ref string pErrString) => GetDBQuery(queryName, paramList, pCompanyNumber, ref pErrString, Guid.Empty);
        public string AddNewEvent(ref QueryParamList paramlist, int pCompanyNumber) => ComDBExecStoredProcInOut("ca_sp_ASTA_AddEvent", ref paramlist);
        public string RemoveBadgeFromInlist(long pBadge, int pFacility, int pCompanyNumber, Guid pOperatorId, string pWorkstationId, int pAreaNo)
            => RemoveBadgeFromInlist(pBadge, pFacility, pCompanyNumber, pOperatorId, pWorkstationId);
        public DataTable ShowEvents(ShowEventType pShowEventType, long pBadge, int pFacility, int pPnlNo, int pDeviceNo, int pTimeFormat, int pCompanyNumber, int pRdSearch, ref string pErrString, bool isShowUsage, Guid operatorId)
            => ShowEvents(pShowEventType, pBadge, pFacility, pPnlNo, pDeviceNo, pTimeFormat, pCompanyNumber, pRdSearch, ref pErrString, operatorId);
        public DataSet GetLiveEventResultSet(string queryName, QueryParamList paramList, int pCompanyNumber, ref string pErrString) => GetLiveEventDBQuery(queryName, paramList, pCompanyNumber, ref pErrString);
        public DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, bool altDB, string server, string database, BadgeFilterClass filter, string arcServer, string arcDatabase, string customOrderBy = "", string customFinalOrderBy = "")
            => GetLiveEventPagedQueryResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, string.Empty, altDB, server, database, filter, arcServer, arcDatabase, customOrderBy, customFinalOrderBy);
        public DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, bool altDB, BadgeFilterClass filter)
            => GetLiveEventPagedQueryResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, altDB, string.Empty, string.Empty, filter, string.Empty, string.Empty);
        public int GetLiveEventPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, bool altDB, BadgeFilterClass filter)
        {
            string arcServer = string.Empty, arcDatabase = string.Empty;
            return GetLiveEventPagedQueryResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, pPagedQueryName, altDB, string.Empty, string.Empty, filter, ref arcServer, ref arcDatabase);
        }

        public void DoBadgeExpirations(int pCompanyNumber) => DoBadgeExpirations(pCompanyNumber, DateTime.Now, 0);
        #endregion

        #region Queries
        public DataSet GetResultSet(string queryName) => GetDBQuery(queryName);
        public DataSet GetResultSet(string queryName, Guid pOperatorId) => GetDBQuery(queryName, pOperatorId);
        public DataSet GetResultSet(string queryName, int pCompanyNumber, Guid pOperatorId) => GetDBQuery(queryName, pCompanyNumber, pOperatorId);
        public DataSet GetResultSet(string queryName, QueryParamList paramList, Guid pOperatorId) => GetDBQuery(queryName, paramList, pOperatorId);
        public DataSet GetResultSet(string queryName, QueryParamList paramList, int pCompanyNumber, Guid pOperatorId) => GetDBQuery(queryName, paramList, pCompanyNumber, pOperatorId);
        public DataSet GetResultSet(string queryName, QueryParamList paramList, ref string pErrString, Guid pOperatorId) => GetDBQuery(queryName, paramList, ref pErrString, pOperatorId);
        public DataSet GetResultSet(string queryName, QueryParamList paramList, int pCompanyNumber, ref string pErrString, Guid pOperatorId)
            => GetDBQuery(queryName, paramList, pCompanyNumber, ref pErrString, pOperatorId);

        /// <summary>The query's rows in the order orderBy names (a DataView sort: "Column [ASC|DESC], ...").</summary>
        public DataSet GetResultSet(string queryName, QueryParamList paramList, string orderBy, ref string pErrString, int pCompanyNumber, Guid pOperatorId)
        {
            DataSet ds = GetDBQuery(queryName, paramList, pCompanyNumber, ref pErrString, pOperatorId);
            if (string.IsNullOrEmpty(orderBy) || ds == null || ds.Tables.Count == 0) return ds;
            DataTable table = ds.Tables[0];
            table.DefaultView.Sort = orderBy;
            DataTable sorted = table.DefaultView.ToTable();
            ds.Tables.Remove(table);
            ds.Tables.Add(sorted);
            return ds;
        }

        public DataSet GetDelayedLookupResultSet(string queryName, int pCompanyNumber, Guid pOperatorId) => GetDelayedLookupResultSet(queryName, pCompanyNumber, pOperatorId, false, null);
        public DataSet GetDelayedLookupResultSet(string queryName, int pCompanyNumber, Guid pOperatorId, bool pCustomPartitioning) => GetDelayedLookupResultSet(queryName, pCompanyNumber, pOperatorId, pCustomPartitioning, null);
        public DataSet GetDelayedLookupResultSet(string queryName, int pCompanyNumber, Guid pOperatorId, bool pCustomPartitioning, QueryParamList paramList)
            => GetDelayedLookupDBQuery(queryName, pCompanyNumber, pOperatorId, lookupHash, pCustomPartitioning, paramList);

        /// <summary>The notification table of a lookup, as the delayed lookups record it.</summary>
        public void SetLookupHash(string pLookup, string pNotification) => lookupHash[pLookup] = pNotification;

        public Collection<string> QueryParamNames(string queryName, int pCompanyNumber) => GetDBQueryParamNames(queryName, pCompanyNumber);
        public DataSet SqlQuery(string pQuery, QueryParamList paramList, ref string pErrString) => SqlQuery(pQuery, paramList, 0, ref pErrString);
        public DataSet SqlQuery(string pQuery, ref string pErrString) => SqlQuery(pQuery, null, 0, ref pErrString);
        public DataSet SqlQuery(string pQuery) => SqlQuery(pQuery, null);
        public DataSet SqlQuery(string pQuery, QueryParamList paramList)
        {
            string errString = null;
            return SqlQuery(pQuery, paramList, 0, ref errString);
        }

        /// <summary>The query's DataSet, compressed (052's AdoNetHelper).</summary>
        public byte[] SqlQueryOptimized(string pQuery, QueryParamList paramList) => AdoNetHelper.SerializeDataSet(SqlQuery(pQuery, paramList));

        /// <summary>The compressed result is kept under the session id and read back packet by packet.</summary>
        public long SqlQueryChunkReturnNumberOfPacket(string pQuery, QueryParamList paramList, Guid sessionid, out long totalNumberOfByte)
        {
            var transfer = new ChunkWiseTransferHelper(sessionid) { Data = SqlQueryOptimized(pQuery, paramList) ?? new byte[0], NextPacketNumber = 1 };
            totalNumberOfByte = transfer.Data.Length;
            return transfer.NumberOFPacket;
        }

        public byte[] SqlQueryChunkGetNextPacket(Guid sessionid) => new ChunkWiseTransferHelper(sessionid).Nextpacket;
        public DataSet ExecuteSqlQueryToEventDB(string pQuery, QueryParamList paramList, ref string errString) => ExecuteSqlQueryToEventDB(pQuery, paramList, 0, ref errString);

        public string LiveEventDBName() => Settings.LiveEventsDatabase;
        public void LiveConfigDBSettings(ref string pServerName, ref string pDatabaseName) { pServerName = Settings.LiveConfigurationServer; pDatabaseName = Settings.LiveConfigurationDatabase; }
        public void LiveConfigDBUsrPsw(ref string pUser, ref string pPass) { pUser = Settings.DatabaseUserName; pPass = Settings.DatabasePassword; }
        public void LiveEventDBSettings(ref string pServerName, ref string pDatabaseName) { pServerName = Settings.LiveEventsServer; pDatabaseName = Settings.LiveEventsDatabase; }

        /// <summary>True when the test query through that linked server fails.</summary>
        public bool LinkedServerWillFail(string comDBServer)
        {
            string errString = null;
            return !TestQuery(comDBServer, ref errString, 0);
        }

        public int NextPrimary(string tableName, string keyName, int pCompanyNumber) => GetNextPrimary(tableName, keyName, pCompanyNumber);
        public int NextPrimary(string tableName, string keyName, int keyValue, int pCompanyNumber) => GetNextPrimary(tableName, keyName, keyValue, pCompanyNumber);
        public int NextPrimary(string tableName, string keyName, string parentKeyName, int parentKeyValue, int pCompanyNumber) => GetNextPrimary(tableName, keyName, parentKeyName, parentKeyValue, pCompanyNumber);
        public string CheckAddLookup(string pColName, string pDisplayName, ref int pNewId, int pCompanyNumber) => DoCheckAddLookup(pColName, pDisplayName, ref pNewId, pCompanyNumber);

        public int CheckAPBLinks(int pAreaIn, int pAreaOut, int pCompanyNumber, ref string pErrString)
        {
            int occupied = 0, vacant = 0, countUp = 0, countDown = 0;
            return CheckAPBLinks(pAreaIn, pAreaOut, pCompanyNumber, ref pErrString, ref occupied, ref vacant, ref countUp, ref countDown);
        }

        DataSet IMainBusinessLayer.GetReaderCategories(int pnlNo, int RdrNo, int pCompanyNumber, ref string pErrString)
        {
            string errString;
            DataSet ds = GetReaderCategories(pnlNo, RdrNo, pCompanyNumber, out errString);
            pErrString = errString;
            return ds;
        }

        public void SqlXmlPathName(ref Color _Green, ref Color _White, ref Color _DarkBlue) => SqlXmlPathName(XmlFileName, ref _Green, ref _White, ref _DarkBlue);
        public DataTable BuildFieldColumnDataTable(string tableName) => BuildFieldColumnDataTable(tableName, XmlFileName);
        public DataTable BuildFieldColumnDataTableForAdvanceSearch(string tablename) => BuildFieldColumnDataTableForAdvanceSearch(tablename, XmlFileName);
        #endregion

        #region Reports
        public DataSet GetReportLookUpData(string reportName, Guid operatorID) => GetReportParameterData(reportName, operatorID);
        public DataSet GetActivityLinksParameterData(string reportName, Guid operatorID) => GetReportParameterData(reportName, operatorID);
        public DataSet GetTimeAndAttendanceParameterData(string query, Guid paramList)
        {
            string errString = null;
            return GetTimeAndAttendanceParameterData(query, paramList, Settings.LiveEventsDatabase, 0, ref errString);
        }

        private DataSet GetReportParameterData(string reportName, Guid operatorID)
        {
            string errString = null;
            return SqlReportQuery(reportName, operatorID, Settings.LiveEventsDatabase, 0, ref errString);
        }

        public DataSet GetDataForPanelReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID)
            => GetDataForPanelReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, comPortID, dialUpNodeID, operatorID, TimeFormatQueryParm, partitionID, Settings.LiveEventsServer, Settings.LiveEventsDatabase);
        public DataSet GetDataForCompositeReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID)
            => GetDataForCompositeReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, comPortID, dialUpNodeID, operatorID, TimeFormatQueryParm, partitionID, Settings.LiveEventsServer, Settings.LiveEventsDatabase);
        public DataSet GetDataForHolidaysReport(string reportName, Guid operatorID, QueryParamList TimeFormatQueryParam) => GetDataForHolidaysReport(reportName, operatorID, TimeFormatQueryParam, Guid.Empty);
        public void UpdateTemplate(QueryParamList paramLst) => DBExecStoredProc("ca_sp_UpdateTemplate", paramLst);

        public DataSet GetSystemHealthResult(SystemHealthReportSchema schema) => GetSystemHealthReportData(schema.QueryString);

        /// <summary>
        /// The report's schema file beside the server: Query elements (Index, Name, DateRange, the
        /// SQL as text) and Criteria elements (Name, Type, Required) holding Item elements (Index,
        /// DeviceCode, Marked, QIndex, QName, Name, Description). Null when it cannot be read.
        /// </summary>
        public SystemHealthReportSchema GetSystemHealthReportSchema(string fileName)
        {
            try
            {
                XElement root = XDocument.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileName)).Root;
                var schema = new SystemHealthReportSchema(fileName);
                foreach (XElement q in root.Elements("Query"))
                    schema.QueryList.Add(new ReportQuery((int)q.Attribute("Index"), (string)q.Attribute("Name"), (bool?)q.Attribute("DateRange") ?? false, q.Value));
                foreach (XElement c in root.Elements("Criteria"))
                {
                    var criteria = new ReportCriteria((string)c.Attribute("Name"), (CriteriaType)Enum.Parse(typeof(CriteriaType), (string)c.Attribute("Type")), (bool?)c.Attribute("Required") ?? false);
                    foreach (XElement i in c.Elements("Item"))
                    {
                        var item = new ReportItem(criteria, (int)i.Attribute("Index"), (int?)i.Attribute("DeviceCode") ?? -1, (bool?)i.Attribute("Marked") ?? false,
                            (int?)i.Attribute("QIndex") ?? -1, (string)i.Attribute("QName"), (string)i.Attribute("Name"), (string)i.Attribute("Description"));
                        item.Query = schema.QueryList.FirstOrDefault(q => q.Index == item.QIndex);
                        item.Query?.ItemList.Add(item);
                        criteria.ItemList.Add(item);
                    }
                    schema.CriteriaList.Add(criteria);
                }
                return schema;
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetSystemHealthReportSchema({0}) Error: {1}", fileName, ex);
                return null;
            }
        }
        #endregion

        #region Writing data
        /// <summary>
        /// Saves the data; then, when the screen's data asks for it and sendToPanels is set, each
        /// changed row that the panels hold goes to the com servers as the screen's operation, with
        /// the keys the data names (read from the row, else from the key's table), and the row with
        /// the screen's other tables as its data. A screen that names no panel but holds a badge's
        /// access groups (Personnel) sends it to the panels of those groups, those it had before included.
        /// </summary>
        public string SetData(BusinessLayerDataClass pWriteData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId, ref ArrayList pChangedTables, bool sendToPanels = true)
        {
            CallBackRequiredMetadata changes = null;
            List<int> accessGroups = null;
            try
            {
                if (sendToPanels && pWriteData.ZenmezoCallBack) changes = pWriteData.GetChanges();
                if (changes != null && string.IsNullOrEmpty(pWriteData.PanelKeyName)) accessGroups = GetAllAccessGroupForTheBadge(pWriteData, true);
            }
            catch (Exception ex) { if (Log != null) Log.ErrorFormat("SetData() GetChanges Error: {0}", ex); }
            string errString = SetData(pWriteData, pCompanyNumber, null, pOperatorId, pWorkstationId, pChangedTables);
            if (!string.IsNullOrEmpty(errString)) return errString;
            NotifyObmelorGuis(pChangedTables);
            if (changes == null || changes.ChanagedData == null) return errString;
            DataSet badgePanels = accessGroups != null && accessGroups.Count > 0 ? GetPanelNosByAccessGroup(pCompanyNumber, string.Join(",", accessGroups), ref errString) : null;
            foreach (int index in changes.CallbackRequiredByRow.Keys)
            {
                DataRow row = changes.ChanagedData.Rows[index];
                bool deleted = row.RowState == DataRowState.Deleted;
                Func<string, string, long> key = (name, table) => KeyValue(pWriteData, row, deleted, name, table);
                DataTable rowTable = changes.ChanagedData.Clone();
                rowTable.ImportRow(row);
                // with the screen's other tables, which the com server's copy reads too (a reader's ReaderPriority)
                var rowData = new DataSet { Tables = { rowTable } };
                foreach (DataTable other in pWriteData.Data.Tables)
                    if (other.TableName != rowTable.TableName) rowData.Tables.Add(other.Copy());
                foreach (int pnlNo in Panels(badgePanels, (int)key(pWriteData.PanelKeyName, pWriteData.PanelKeyTable)))
                    errString += InvokeZenmezoCallBack(pCompanyNumber, pnlNo, deleted, pWriteData.Operation,
                        (int)key(pWriteData.Key1Name, pWriteData.Key1Table), (int)key(pWriteData.Key2Name, pWriteData.Key2Table), (int)key(pWriteData.Key3Name, pWriteData.Key3Table),
                        key(pWriteData.Key4Name, pWriteData.Key4Table), (int)key(pWriteData.Key5Name, pWriteData.Key5Table), pWriteData.SendToAllPanels,
                        new CommunicationMetadata { RequireDownload = true, NewData = rowData });
            }
            foreach (OverrideKeyValues keys in pWriteData.OverrideKeyValuesList)
                errString += InvokeZenmezoCallBack(pCompanyNumber, 0, false, keys.Operation, keys.Key1, keys.Key2, keys.Key3, keys.Key4, keys.Key5, pWriteData.SendToAllPanels, null);
            return errString;
        }

        /// <summary>A key the callback carries: from the changed row, else from the first row of its table; -1 when it holds no number.</summary>
        private static long KeyValue(BusinessLayerDataClass pWriteData, DataRow row, bool deleted, string name, string table)
        {
            DataTable keyTable = string.IsNullOrEmpty(table) ? null : pWriteData.Data.Tables[table];
            object value = string.IsNullOrEmpty(name) ? null : row.Table.Columns.Contains(name) ? row[name, deleted ? DataRowVersion.Original : DataRowVersion.Current]
                : keyTable != null && keyTable.Rows.Count > 0 && keyTable.Columns.Contains(name) ? keyTable.Rows[0][name] : null;
            long key;
            return long.TryParse(Convert.ToString(value), out key) ? key : -1;
        }

        /// <summary>Deletes the screen's record and tells the com servers when the screen's data asks for it, with the deleted data.</summary>
        public string DeleteData(string pName, QueryParamList pParamLst, int pCompanyNumber, Guid pOperatorId, string pWorkstationId, ref ArrayList pDeletedTables)
        {
            var deleted = new DeleteDataClass();
            DataSet panels = null;
            string accessGroups = null;
            string errString = DeleteData(pName, pParamLst, pCompanyNumber, deleted, pOperatorId, pWorkstationId, pDeletedTables, ref panels, ref accessGroups);
            if (!string.IsNullOrEmpty(errString)) return errString;
            NotifyObmelorGuis(pDeletedTables);
            if (!deleted.CallBack) return errString;
            // a badge's screen (Personnel): to the panels of its access groups, which the delete read before it ran
            foreach (int pnlNo in Panels(string.IsNullOrEmpty(deleted.PnlValueName) ? panels : null, deleted.PnlNo))
                errString += InvokeZenmezoCallBack(pCompanyNumber, deleted.ZenmezoNo, pnlNo, true, deleted.Operation, deleted.Key1Value, -1, -1, deleted.Key4Value, -1, deleted.SendToAllPanels,
                    new CommunicationMetadata { RequireDownload = true, NewData = deleted.BlcWriteData });
            return errString;
        }

        /// <summary>The panels (PnlRef) of a badge's access groups, else the one panel the screen names.</summary>
        private static IEnumerable<int> Panels(DataSet accessGroupPanels, int pnlNo)
            => accessGroupPanels.GotData() ? accessGroupPanels.Tables[0].Rows.Cast<DataRow>().Select(r => MiscUtils.CheckIntNull("PnlRef", r)).Distinct() : new[] { pnlNo };

        /// <summary>After a batch that changed what the panels hold, every panel downloads its badges again.</summary>
        public void BatchModify(BatchModifyData pBatchModifyData, int pCompanyNumber, ref string pErrString, ref long pChangeCount, ref long pNewCount, ref long finalChangeCount, ref long finalNewCount, INotifyBatchProgress batchProcess)
        {
            bool notifyZenmezo = false;
            BatchModify(pBatchModifyData, pCompanyNumber, ref pErrString, ref notifyZenmezo, ref pChangeCount, ref pNewCount, ref finalChangeCount, ref finalNewCount, batchProcess);
            if (notifyZenmezo) PanelDownload(0, PanelDownloadType.Badges, pCompanyNumber, 0, 0);
        }

        /// <summary>The access groups of the badge's changed BadgeAccess rows, or of all of them when the badge number changed.</summary>
        public List<int> GetAllAccessGroupForTheBadge(BusinessLayerDataClass pWriteData, bool isBadgeNumberChanged)
        {
            DataTable access = pWriteData.Data.Tables["BadgeAccess"];
            if (access == null) return new List<int>();
            return access.Rows.Cast<DataRow>().Where(r => isBadgeNumberChanged || r.RowState != DataRowState.Unchanged)
                .Select(r => Convert.ToInt32(r["AGroupNo", r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current])).Distinct().ToList();
        }

        public string UpdateBadgeAccessKeys(int pCompanyNumber, long badge, long oldBadge, int facility, int oldFacility, List<int> lstOldAGNos = null)
            => UpdateBadgeAccessKeys(pCompanyNumber, badge, oldBadge, facility, oldFacility);
        public string AssignReaderToAG(int pCompanyNumber, int pPnlRef, int pRdrNo, int pRefPnlref, int pRefRdrNo, EditType pEditType, Guid pOperatorId)
        {
            DataSet accessGroups = null;
            return AssignReaderToAG(pCompanyNumber, pPnlRef, pRdrNo, pRefPnlref, pRefRdrNo, pEditType, pOperatorId, ref accessGroups);
        }

        public string SetDedicatedAccessGroupName(bool pIsNew, string pGroupName, int pGroupNo, int pCompanyNumber, string pWorkstationId, Guid pOperatorId)
        {
            Guid newId = Guid.Empty;
            return SetDedicatedAccessGroupName(pIsNew, pGroupName, pGroupNo, pCompanyNumber, pWorkstationId, pOperatorId, ref newId);
        }

        public void CheckPrivacyData(int pCompanyNumber, Guid personId, Guid pOperatorId, string pWorkstationId, ref bool isEventTableUpdated) => CheckPrivacyData(personId, pCompanyNumber, ref isEventTableUpdated);
        public void AddUserFieldTab(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString) => AddUserFieldTab(pList, pCompanyNumber, ref pErrString);
        public void UpdateUserFieldTab(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString) => UpdateUserFieldTab(pList, pCompanyNumber, ref pErrString);
        public void DeleteUserFieldTab(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString) => DeleteUserFieldTab(pList, pCompanyNumber, ref pErrString);
        public void AddUserFieldDef(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString) => AddUserFieldDef(pList, pCompanyNumber, ref pErrString);
        public void UpdateUserFieldDef(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString) => UpdateUserFieldDef(pList, pCompanyNumber, ref pErrString);
        public void DeleteUserFieldDef(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString) => DeleteUserFieldDef(pList, pCompanyNumber, ref pErrString);
        public void DeleteUserField(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString) => DeleteUserField(pList, pCompanyNumber, ref pErrString);
        public int UpdateWorkstationStatus(int pCompanyNumber, WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int wsType)
            => SetWorkstationSlot(pCompanyNumber, workstationStatus, pUNCName, pCurrentOperator, wsType);
        public int UpdateWorkstationStatusAsHost(int pCompanyNumber, WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int wsType)
            => SetWorkstationSlotAsHost(pCompanyNumber, workstationStatus, pUNCName, pCurrentOperator, wsType);
        public int InsertUpdateStationWeb(int pCompanyNumber, int netStationID, int device, string pUNCName, WorkstationStatus workstationStatus, string pCurrentOperator)
            => InsertUpdateStation(pCompanyNumber, netStationID, device, pUNCName, workstationStatus, pCurrentOperator);
        #endregion
    }
}
