using System;
using System.Data;
using Telratix.Common;
using VelriRex.ArchiveDataAccess;
using VelriRex.KnownObjects;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// Class responsible for execution of all stored procedures
    /// </summary>
    public partial class ServerDatabaseHandler : BaseDatabaseHandler
    {

        private const int cTelratixPanelEventTypeHandler = 1;
        private const int cTelratixAreaEventTypeHandler = 2;
        private const int cTelratixZoneEventTypeHandler = 3;
        private const int cTelratixRelayEventTypeHandler = 4;

        #region Workstation Stored Procedures

        private object _objLockUpdateComBadge = new object();
        public ServerDatabaseHandler() { }
        /// <summary>Initializing ServerDatabaseHandler. Must always use this verion in case of running in standalone process. </summary>
        /// <param name="logConnStr">Logs connection string</param>
        public ServerDatabaseHandler(bool logConnStr) : base(logConnStr) {}

        /// <summary>
        /// Get workstation settings
        /// </summary>
        /// <param name="pUNCName">Workstation UNC Name</param>
        /// <returns>Dataset containing workstation settings</returns>
        public DataSet GetWorkStationSettings(string pUNCName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("workstationname", DbType.String, pUNCName);
            // The trailing 0 is passed through to GetDBQuery, and most other calls here leave it
            // out.
            return GetDBQuery("workstationsettings", lstParams, 0);
        }

        /// <summary>
        /// Get ZenmezoNo based on workstation UNC
        /// </summary>
        /// <param name="UNCName">UNC Name</param>
        /// <returns>Dataset containing ZenmezoNo </returns>
        public DataSet GetZenmezoNoFromUNC(string UNCName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("UNCName", DbType.String, UNCName);
            return GetDBQuery("ZenmezoNoFromUNC", lstParams);
        }

        /// <summary>
        /// Get panel Local Time by zone id
        /// </summary>
        /// <param name="zoneid">zoneid of panel</param>
        /// <returns>Date of panel time</returns>
        public DateTime GetPanelLocalTime(int zoneid)
        {
            try
            {
                QueryParamList lstParams = new QueryParamList();
                lstParams.AddParam("@ZoneId", DbType.Int32, zoneid);

                DataSet lPnlDts = this.GetDBQuery("GetPanelLocalTime", lstParams);
                // If the procedure returns no row, or the call throws, the server's local time is
                // returned instead of the panel's. A caller cannot tell the fallback from a real
                // panel time.
                if (lPnlDts != null && lPnlDts.Tables.Count > 0 && lPnlDts.Tables[0].Rows.Count > 0)
                {
                    return Convert.ToDateTime(lPnlDts.Tables[0].Rows[0]["PnlTime"]);
                }
                else
                    return DateTime.Now;
            }
            catch (Exception ex)
            {
                // The exception is logged and then swallowed, and the caller gets DateTime.Now.
                if (Log != null) Log.ErrorFormat("GetPanelLocalTime() Error: {0}", ex);
                return DateTime.Now;
            }

        }

        /// <summary>
        /// Get all com port details present in workstation
        /// </summary>
        /// <param name="pZENMEZONo">Workstation ID</param>
        /// <returns>Dataset containing all port details</returns>
        public DataSet GetCom(int pZENMEZONo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            return GetDBQuery("com", lstParams);
        }

        /// <summary>
        /// Gets the panel config.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <returns></returns>
        public DataSet GetPanelConfig(int pPnlNo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetDBQuery("panel", lstParams);
        }

        /// <summary>
        /// Get com port details, panel details
        /// </summary>
        /// <param name="pZENMEZONo">Workstation ID</param>
        /// <returns>details of com, panels</returns>
        public DataSet GetComXPanelByCluster(int pZENMEZONo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            return GetDBQuery("comxpanelbycluster", lstParams);
        }

        /// <summary>
        /// Get Panel and com details by Panel No
        /// </summary>
        /// <param name="pZENMEZONo">Workstation ID</param>
        /// <param name="pPnlNo">Panel Id</param>
        /// <returns>Panel and port details</returns>
        public DataSet GetComXPnlByClstrPnlNo(int pZENMEZONo, int pPnlNo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetDBQuery("comxpanelbyclusterpnlno", lstParams);
        }

        /// <summary>
        /// Get panels details and com details by port Id
        /// </summary>
        /// <param name="pZENMEZONo">Workstation ID</param>
        /// <param name="pComNo">Port ID</param>
        /// <returns>Panel details, port details</returns>
        public DataSet GetGetPanelByComNo(int pZENMEZONo, int pComNo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            lstParams.AddParam("ComNo", DbType.Int32, pComNo);
            return GetDBQuery("panelbycomno", lstParams);
        }

        public DataSet GetComByZenmezoPort(int pZENMEZONo, int pComNo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            lstParams.AddParam("ComPort", DbType.Int32, pComNo);
            return GetDBQuery("GetComByZenmezoPort", lstParams);
        }

        ///<summary>
        /// Get list of reader in a port and it's status
        ///</summary>
        ///<param name="pZENMEZONo">Workstation No</param>
        ///<param name="pComNo">Port No</param>
        ///<returns>list of reader and their status</returns>
        public DataSet GetLockWithStatusByComNo(int pZENMEZONo, int pComNo, Guid pOperatorId)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            lstParams.AddParam("ComNo", DbType.Int32, pComNo);
            lstParams.AddParam("OperatorID", DbType.Guid, pOperatorId);
            return GetDBQuery("LockWithStatusByComNo", lstParams);
        }

        ///<summary>
        /// Get status of Lock device
        ///</summary>
        ///<param name="pOperatorId">Operator Id</param>
        ///<returns>status of lock</returns>
        public DataSet GetLockDeviceStatus(Guid pOperatorId)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("OperatorID", DbType.Guid, pOperatorId);
            return GetDBQuery("LockDeviceStatus", lstParams);
        }

        /// <summary>
        /// Gets the panel by zenmezo no.
        /// </summary>
        /// <param name="pZENMEZONo">The p ZENMEZO no.</param>
        /// <returns></returns>
        public DataSet GetPanelByZenmezoNo(int pZENMEZONo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            return GetDBQuery("PanelByZenmezoNo", lstParams);
        }

        /// <summary>
        /// Gets the panel download data by badge.
        /// </summary>
        /// <param name="paramLst">The query parameters.</param>
        /// <returns></returns>
        public DataSet GetPanelDownloadDataByBadge(QueryParamList paramLst)
        {
            return GetDBQuery("getpaneldownloaddatadybadge", paramLst);
        }

        ///<summary>
        /// Get panel and port details by panel number
        ///</summary>
        ///<param name="pPnlNo">Panel No</param>
        ///<returns>panel and port details</returns>
        public DataSet GetPanelXComByPanelNo(int pPnlNo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetDBQuery("panelxcombypanelno", lstParams);
        }

        /// <summary>
        /// Gets the panel X com by cluster.
        /// </summary>
        /// <param name="pZENMEZONo">The p ZENMEZO no.</param>
        /// <returns></returns>
        public DataSet GetPanelXComByCluster(int pZENMEZONo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            return GetDBQuery("panelxcombycluster", lstParams);
        }

        public DataSet GetComServer(int pZENMEZONo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            return GetDBQuery("comserver", lstParams);
        }

        public void DeleteComServer(int pZENMEZONo, int pComId)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("WorkstationID", DbType.Int32, pZENMEZONo);
            lstParams.AddParam("ComID", DbType.Int32, pComId);
            DBExecCommand("deletecomserver", lstParams);
        }

        ///<summary>
        /// Download badges to a reader or panel
        /// </summary>
        /// <param name="pMethod">Method</param>
        ///<param name="pPnlNo">Panel No</param>
        ///<param name="pBadge">Badge</param>
        ///<param name="pFacility">Facility</param>
        ///<returns>Data Set</returns>////
        public DataSet DownloadBadges(int pMethod, int pPnlNo, long pBadge, int pFacility)
        {
            var lstParams = new QueryParamList();
            lstParams.AddParam("Method", DbType.Int32, pMethod);
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            lstParams.AddParam("Badge", DbType.Int64, pBadge);
            lstParams.AddParam("Facility", DbType.Int32, pFacility);
            DataSet dts = GetDBQuery("downloadbadges", lstParams);
            // The rows are re-sorted by facility and then badge, so callers can depend on that
            // order whatever order the stored procedure returns. ToTable copies the sorted view,
            // and the copy then replaces the original first table, so it is always at index 0.
            if (MiscUtils.GotData(dts))
            {
                DataView dv = dts.Tables[0].DefaultView;
                dv.Sort = "facility,badge";
                // DataView sort strings list columns separated by commas. The default direction is
                // ascending, so "facility,badge" sorts by facility first and then by badge.
                DataTable sortedDt = dv.ToTable();
                // The unsorted table is removed before the sorted copy is added, so the sorted
                // copy becomes the only table at index 0. This holds only when the DataSet has a
                // single table, because Add puts the copy after any tables that are left.
                dts.Tables.RemoveAt(0);
                dts.Tables.Add(sortedDt);
            }
            return dts;
        }

        ///<summary>
        /// This function does equivalent of GetPanelDwonloadData() but in the returned table
        ///badges tables are grouped together such that all from the same agno will be together
        ///</summary>
        public DataSet DownloadBadgesRawDs(int method, int pnlNo, long badge, int facility, ref String pErrString)
        {
            DataSet ds = new DataSet();
            String query = @"
declare @UTCDate datetime
set @UTCDate=GETUTCDATE()

--do equivalent of ca_vw_PanelDownload
SELECT       
b.Badge,
b.Facility,  
b.Pin, 
b.Issue, 
b.Enabled, 
b.Track, 
b.Resident, 
b.InitLoad, 
b.Shunt, 
b.DurUse, 
b.Escort, 
b.AccessTime, 
b.ActvDate,
b.ExprDate,
b.UseCount, 
b.VehicleTag,
b.MApbExempt,
b.FirstInControl, 
ISNULL(PH.PanelCalendarNo, 0) AS HolidayCalendar, 
p.PnlNo, 
b.APBSet, 
b.APBArea,
0 as AGroupNo, 
--b.HolidayCalendar AS HolCalendar, 
b.Series, 
b.AgencyCode,
b.SiteNo, 
b.PersPIVId,
b.OrgCategory,
b.OrgId, 
b.OrgAssoc, 
b.BadgeType, 
b.UTCOffset,
b.Flag,
a.Agno, 
ba.AGroupActivationDate, --
ba.AGroupExpirationDate, --
ba.AGSeq, 
--p.ZENMEZONo,   
p.Enabled as pEnabled,
z.UTCBias,
z.dBias,
z.dStart, 
z.sStart,   
s.UseHostTz,
v.categories,
0 as aGroup1,
0 as aGroup2,
0 as aGroup3,
0 as aGroup4,
0 as aGroup5,
0 as aGroup6,
0 as aGroup7,
0 as aGroup8,
0 as aGroup9,
0 as aGroup10,
0 as aGroup11,
0 as aGroup12,
0 as aGroup13,
0 as aGroup14,
0 as aGroup15,
0 as aGroup16,
@UTCDate as UtcDate
FROM         dbo.Panel p with (nolock) JOIN  
             dbo.AccGrp AS a with (nolock) ON p.PnlNo = a.PnlRef JOIN  
             dbo.BadgeAccess AS ba with (nolock) ON a.Agno = ba.AGroupNo JOIN  
             dbo.Badge AS b with (nolock) ON ba.Badge = b.Badge AND ba.Facility = b.Facility JOIN  
             dbo.Zones AS z with (nolock) ON z.ZoneId = p.ZoneId LEFT OUTER JOIN  
             dbo.SystemSettings AS s with (nolock) ON s.SysId = 0  
    LEFT JOIN PanelHoliday AS PH with (nolock) ON PH.PanelNo = p.PnlNo AND PH.LocalCalendarNo = b.HolidayCalendar  
    left join  ca_vw_getBadgeCategories v with(nolock)  on b.Badge=v.badge and b.Facility=v.Facility
";
            // The SQL text is assembled in three parts: the shared select, a where clause picked
            // by method, then the order by. Methods 1 and 2 share one filter, so both return every
            // enabled badge for the panel. Method 5 omits the enabled check so a disabled badge
            // can still be sent to the panel. Any other method value adds no where clause, and the
            // query returns every panel's rows.
            switch (method)
            {
                case 1:        //all
                case 2:        //just this panel number
                    query += @"
where b.enabled =1 and p.pnlNo=@PnlNo
 ";
                    break;
                case 3:         //specific badge
                    query += @"
where b.enabled =1 and p.pnlNo=@PnlNo and b.badge=@badge and b.facility=@facility
 ";
                    break;
                case 4:         //init load
                    query += @"
where b.enabled =1 and p.pnlNo=@PnlNo and InitLoad=1
 ";
                    break;
                case 5:         //specific badge that might be disabled
                    query += @"
where p.pnlNo=@PnlNo and b.badge=@badge and b.facility=@facility
 ";
                    break;
            }
            // The order by is appended last because it has to follow whichever where clause was
            // added. Rows are grouped by panel, then facility, then badge.
            query += @" 
 order by pnlno, facility, badge
";

            // All three parameters are always added, even when the chosen where clause does not
            // use @badge or @facility, so the same list works for every method. Each is passed as
            // a string and converted by the server when it is compared with the column.
            var lstParams = new QueryParamList();
            lstParams.AddParam("PnlNo", DbType.String, pnlNo);
            lstParams.AddParam("badge", DbType.String, badge);
            lstParams.AddParam("facility", DbType.String, facility);

            ds = SqlQuery(query, lstParams, 0, ref pErrString);
            return ds;
        }

        ///<summary>
        /// Get the enabled badges with access to a panel, together with the panel's access groups
        ///</summary>
        public DataSet GetPanelUsagesRawDS(int pnlNo, Guid pOperatorId, ref String pErrString)
        {
            DataSet ds = new DataSet();
            String query = @"
declare @UTCDate datetime
set @UTCDate=GETUTCDATE()

SELECT    
b.PersonID,
b.Badge,
b.Facility,  
b.Enabled, 
b.ActvDate,
b.ExprDate,
ISNULL(PH.PanelCalendarNo, 0) AS HolidayCalendar, 
p.PnlNo, 
b.UTCOffset,
b.Flag,
ag.Agno, 
ba.AGroupActivationDate, --
ba.AGroupExpirationDate, --
p.ZENMEZONo,   
p.Enabled as pEnabled,
z.UTCBias,
z.dBias,
z.dStart, 
z.sStart,   
s.UseHostTz,
@UTCDate as UtcDate,
null as flag2
FROM dbo.Panel p with (nolock) JOIN  
dbo.AccGrp AS ag with (nolock) ON p.PnlNo = ag.PnlRef JOIN  
dbo.BadgeAccess AS ba with (nolock) ON ag.Agno = ba.AGroupNo JOIN  
dbo.Badge AS b with (nolock) ON ba.Badge = b.Badge AND ba.Facility = b.Facility JOIN  
dbo.Zones AS z with (nolock) ON z.ZoneId = p.ZoneId LEFT OUTER JOIN  
dbo.SystemSettings AS s with (nolock) ON s.SysId = 0  
LEFT JOIN PanelHoliday AS PH with (nolock) ON PH.PanelNo = p.PnlNo AND PH.LocalCalendarNo = b.HolidayCalendar  
left join  ca_vw_getBadgeCategories v with(nolock)  on b.Badge=v.badge and b.Facility=v.Facility
where p.PnlNo=@PanelID  and b.Enabled=1
order by pnlno, badge, facility 

select *
from AccGrp
Inner Join MAccGrp on MAccGrp.AgrpNo=AccGrp.Agno
Where PnlRef = @PanelID 
";

            var lstParams = new QueryParamList();
            lstParams.AddParam("PanelID", DbType.String, pnlNo);
            // The panel number is passed as a string parameter and converted by the server when it
            // is compared with PnlNo.
            ds = SqlQuery(query, lstParams, 0, ref pErrString);
            return ds;
        }


        ///<summary>
        /// Get Panel Zone Setting for converting to local utc time
        ///</summary>
        ///<param name="pnlNo">Panel No</param>
        ///<param name="pErrString">Error String</param>
        public DataSet GetPanelZoneDS(int pnlNo, ref String pErrString)
        {
            DataSet ds = new DataSet();
            String query = @"
select GETUTCDATE() as UtcDate, UTCBias, dBias, dStart, sStart from Panel p join Zones z
on p.ZoneId = z.ZoneId
where p.pnlNo=@pnlNo
";

            var lstParams = new QueryParamList();
            lstParams.AddParam("PnlNo", DbType.String, pnlNo);
            ds = SqlQuery(query, lstParams, 0, ref pErrString);
            return ds;
        }

        ///<summary>
        /// Update Workstation Setting
        ///</summary>
        public String UpdateWorkStationSettings(QueryParamList pList)
        {
            return DBExecCommand("UpdateWorkstationSettings", pList);
        }

        #endregion


        #region Live Event Stored Procedures

        /// <summary>
        /// Insert or Update data into comdatabase
        /// </summary>
        /// <param name="pZENMEZONo">Workstasion ID</param>
        /// <param name="pSvrName">Server Name</param>
        /// <param name="pDBName">Database Name</param>
        /// <param name="pPnlNo">Panel ID</param>
        public string UpdateComDB(int pZENMEZONo, string pSvrName, string pDBName, int pPnlNo)
        {
            string errorReturned = string.Empty;
            try
            {
                var server = this.Settings.LiveEventsServer;
                var database = this.Settings.LiveEventsDatabase;
                //If not the LiveEvents server, need to make sure that linked server on LiveEvents has been created
                if (String.Compare(server, pSvrName, true) != 0)
                {
                    // Link server on far away database
                    QueryParamList lstParams1 = new QueryParamList();
                    lstParams1.AddParam("servername", DbType.String, server);
                    errorReturned = ComDBExecStoredProc("ca_sp_AddLinkServer", ref lstParams1);
                }
                // Each step runs only if the step before it returned an empty error string. The
                // live events database is updated only after the main database update succeeds,
                // and the first error returned stops the rest.
                if (string.IsNullOrEmpty(errorReturned))
                {
                    QueryParamList lstParams = new QueryParamList();
                    lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
                    lstParams.AddParam("SvrName", DbType.String, pSvrName);
                    lstParams.AddParam("DBName", DbType.String, pDBName);
                    lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);

                    errorReturned = DBExecStoredProc("ca_sp_UpdateComDB", lstParams, 0);
                    if (string.IsNullOrEmpty(errorReturned))
                    {
                        // The same parameter list is passed to the live events procedure, so both
                        // databases get identical values.
                        errorReturned = DBExecLiveEventsStoredProc("ca_sp_UpdateComDB", lstParams, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned, so a failed update does not read as success.
                errorReturned = ex.Message;
                if (Log != null) Log.ErrorFormat("UpdateComDB() Error: {0}", ex);
            }
            return errorReturned;
        }

        /// <summary>
        /// Get data for update comdb
        /// </summary>
        public DataSet GetDataForUpdateComDB(string pQueryString, int pZENMEZONo, int pPnlNo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetDBQuery(pQueryString, lstParams);
        }

        /// <summary>
        /// Get event data for update comdb
        /// </summary>
        public DataSet GetLiveEventDataForUpdateComDB(string pQueryString, int pZENMEZONo, int pPnlNo)
        {
            string errReturned = string.Empty;
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetLiveEventDBQuery(pQueryString, lstParams, 0, ref errReturned);
        }

        public void UpdateDatabaseList(string pSvrName, string pDBName, int pZENMEZONo, int pDbType)
        {
            try
            {
                QueryParamList lstParams = new QueryParamList();
                // Type 1 takes its date range from the event database. If that lookup finds no
                // rows, dateFrom and dateTo are not added, and the procedure runs without them.
                // Every other type uses the current UTC time for both dates.
                if (pDbType == 1) // DbTypeArchive
                {
                    DataAccessClass objDB = new DataAccessClass();
                    DataSet dsLog = objDB.GetEventDatabaseEventDate(pSvrName, pDBName);
                    // Only Tables[0] is checked. A non-null DataSet that has no tables would throw
                    // here, and the catch below would log the exception.
                    if (dsLog != null && dsLog.Tables[0].Rows.Count > 0)
                    {
                        lstParams.AddParam("dateFrom", DbType.DateTime, dsLog.Tables[0].Rows[0]["DateFrom"]);
                        lstParams.AddParam("dateTo", DbType.DateTime, dsLog.Tables[0].Rows[0]["DateTo"]);
                    }
                }
                else
                {
                    lstParams.AddParam("dateFrom", DbType.DateTime, DateTime.UtcNow);
                    lstParams.AddParam("dateTo", DbType.DateTime, DateTime.UtcNow);
                }
                lstParams.AddParam("Server", DbType.String, pSvrName);
                lstParams.AddParam("dbname", DbType.String, pDBName);
                lstParams.AddParam("ZenmezoNo", DbType.Int32, pZENMEZONo);
                lstParams.AddParam("dbtype", DbType.Int32, pDbType);

                DBExecStoredProc("ca_sp_AddToDatabaseList", lstParams);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("UpdateDatabaseList() Error: {0}", ex);
            }
        }

        public void RemoveFromDatabaseList(int pZENMEZONo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZenmezoNo", DbType.Int32, pZENMEZONo);
            // Type 2 is passed as a fixed value, so this overload removes only live database
            // entries for the workstation.
            lstParams.AddParam("dbtype", DbType.Int32, 2); // For this one we delete only Live databases from the DatabaseList
            DBExecStoredProc("ca_sp_RemoveFromDatabaseList", lstParams);
        }

        public void RemoveFromDatabaseList(string pServerName, string pDatabaseName, int pdbtype)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("@ServerName", DbType.String, pServerName);
            lstParams.AddParam("@DatabaseName", DbType.String, pDatabaseName);
            lstParams.AddParam("@dbType", DbType.Int32, pdbtype);
            DBExecCommand("removefromdatabaselist", lstParams);
        }

        public DataSet GetLinkServers()
        {
            return GetDBQuery("getlinkservers");
        }

        public DataSet GetDatabases(string pServerName, int pCompanyNumber)
        {
            return GetRemoteDatabases(pServerName, pCompanyNumber);
        }

        /// <summary>
        /// Get database version
        /// </summary>
        public QueryParamList GetDatabaseVersion(string pServerName, string pDatabaseName)
        {
            return Get30DatabaseVersion(pServerName, pDatabaseName, 0);
        }

        ///<summary>
        /// Update Panel table on linked server
        ///</summary>
        ///<param name="pPnlNo">Panel No</param>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdatePanel(int pPnlNo, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdatePanel", lstParams);
        }

        ///<summary>
        /// Update relay table on linked server
        ///</summary>
        ///<param name="pPnlRef">Panel No</param>
        ///<param name="pRelNo">Relay No</param>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdateRelay(int pPnlRef, int pRelNo, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lstParams.AddParam("RelNo", DbType.Int32, pRelNo);
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdateRelay", lstParams);
        }

        ///<summary>
        /// UpdateReader table on linked server
        ///</summary>
        ///<param name="pPnlRef">Panel No</param>
        ///<param name="pRdrNo">Reader No</param>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdateReader(int pPnlRef, int pRdrNo, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lstParams.AddParam("RdrNo", DbType.Int32, pRdrNo);
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdateReader", lstParams);
        }

        ///<summary>
        /// Update com port in linked server
        ///</summary>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdateComDvr(string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdateComDvrInfo", lstParams);
        }

        ///<summary>
        /// Update MActiveLinks in linked server
        ///</summary>
        ///<param name="pPnlRef">Panel No</param>
        ///<param name="pProgNo">Program No</param>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdateMActiveLinks(int pPnlRef, int pProgNo, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lstParams.AddParam("ProgNo", DbType.Int32, pProgNo);
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdateMActiveLinks", lstParams);
        }

        ///<summary>
        /// Update link in linked server
        ///</summary>
        ///<param name="pPnlRef">Panel No</param>
        ///<param name="pProgNo">Program No</param>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdateLink(int pPnlRef, int pProgNo, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lstParams.AddParam("ProgNo", DbType.Int32, pProgNo);
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdateLink", lstParams);
        }


        ///<summary>
        /// Update Input table in linked server
        ///</summary>
        ///<param name="pPnlRef">Panel No</param>
        ///<param name="pInpNo">Input No</param>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdateInput(int pPnlRef, int pInpNo, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lstParams.AddParam("InpNo", DbType.Int32, pInpNo);
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdateInput", lstParams);
        }

        ///<summary>
        /// Update Shunt Input in linked server
        ///</summary>
        public string UpdateShuntInput(int pPnlRef, int pInpNo, string pLiveDB, string pLiveServer, int pEnable, int pCompanyNo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lstParams.AddParam("InpNo", DbType.Int32, pInpNo);
            // Enable is added as a string parameter even though its value is an int.
            lstParams.AddParam("Enable", DbType.String, pEnable);
            lstParams.AddParam("LiveDB", DbType.String, pLiveDB);
            lstParams.AddParam("LiveServer", DbType.String, pLiveServer);
            return DBExecStoredProc("ca_sp_UpdateShuntInput", lstParams, pCompanyNo);
        }
        ///<summary>
        /// Update Category Counters
        ///</summary>
        ///<param name="pPnlNo">Panel No</param>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdateCategoryCounters(int pPnlNo, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdateCategoryCounters", lstParams);
        }

        /// <summary>
        /// Update the badge in comdb
        /// </summary>
        /// <param name="pFacility">Facility number.</param>
        /// <param name="pBadge">Badge number</param>
        /// <param name="pSvrName">Server Name</param>
        /// <param name="pDBName">Database Name</param>
        public void UpdateBadge(int pFacility, long pBadge, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("Facility", DbType.Int32, pFacility);
            lstParams.AddParam("Badge", DbType.Int64, pBadge);
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            DBExecStoredProc("ca_sp_UpdateBadge", lstParams);
        }

        ///<summary>
        /// Update APB Area in comdb
        ///</summary>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        ///<param name="pAreaNo">APB Area No</param>
        public void UpdateAPBAreas(string pSvrName, String pDBName, int pAreaNo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            lstParams.AddParam("AreaNo", DbType.Int32, pAreaNo);
            DBExecStoredProc("ca_sp_UpdateAPBArea", lstParams);
        }

        ///<summary>
        /// Update badges in comdb
        ///</summary>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database Name</param>
        public void UpdateComBadge(string pSvrName, String pDBName)
        {
            // The lock makes calls to UpdateComBadge on the same handler instance run one at a
            // time. It does not stop calls made through other handler instances.
            lock (_objLockUpdateComBadge)
            {
                QueryParamList lstParams = new QueryParamList();
                lstParams.AddParam("SvrName", DbType.String, pSvrName);
                lstParams.AddParam("DBName", DbType.String, pDBName);
                DBExecStoredProc("ca_sp_UpdateComBadge", lstParams);
            }
        }

        ///<summary>
        /// Update comdb by command
        ///</summary>
        ///<param name="pPnlNo">Panel ID</param>
        ///<param name="pOperation">Operation ID</param>
        ///<param name="pIsDelete">Delete or Not</param>
        ///<param name="pKey1">Key 1</param>
        ///<param name="pKey2">Key 2</param>
        ///<param name="pKey3">Key 3</param>
        ///<param name="pKey4">Key 4</param>
        ///<param name="pSvrName">Server Name</param>
        ///<param name="pDBName">Database name</param>
        public void UpdateComDbByCommand(int pPnlNo, int pOperation, bool pIsDelete, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5, string pSvrName, String pDBName)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("SvrName", DbType.String, pSvrName);
            lstParams.AddParam("DBName", DbType.String, pDBName);
            lstParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            lstParams.AddParam("Operation", DbType.Int32, pOperation);
            lstParams.AddParam("IsDelete", DbType.Boolean, pIsDelete);
            lstParams.AddParam("Val1", DbType.Int32, pKey1);
            lstParams.AddParam("Val2", DbType.Int32, pKey2);
            lstParams.AddParam("Val3", DbType.Int32, pKey3);
            lstParams.AddParam("Val4", DbType.Int64, pKey4);
            lstParams.AddParam("Val5", DbType.Int32, pKey5);
            DBExecStoredProc("ca_sp_UpdateComDbByCommand", lstParams);
        }

        ///<summary>
        /// Update Shunt Groups
        ///<param name="pCompanyNumber">Company number</param>
        ///<param name="pActive">Active or not</param>
        ///<param name="pShuntId">Shunt ID</param>
        ///<param name="pLastOperator">Last operator ID</param>
        ///<param name="pLastWorkStation">Last workstation name</param>
        ///</summary>
        public string UpdateShuntGroup(int pCompanyNumber, int pActive, int pShuntId, Guid pLastOperator, string pLastWorkStation)
        {
            string returnString = null;
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("Active", DbType.Int16, pActive);
            lstParams.AddParam("LastOperator", DbType.Guid, pLastOperator);
            lstParams.AddParam("LastWorkStation", DbType.String, pLastWorkStation);
            lstParams.AddParam("ShuntId", DbType.Int32, pShuntId);
            // The update runs through the mshuntupdate command with these four parameters. The
            // company number is not passed.
            return returnString = DBExecCommand("mshuntupdate", lstParams);
        }

        #endregion

        #region StatusTable related Stored Procedures

        /// <summary>
        /// delete the status of a work station
        /// </summary>
        /// <param name="pZENMEZONo">Workstation ID</param>
        public void DeleteStatus(int pZENMEZONo)
        {
            QueryParamList lstParams = new QueryParamList();
            lstParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            LiveEventsExecStoredProc("ca_sp_DeleteStatusTable", ref lstParams);
        }

        public void DeleteStatus(int pPanelNo, int pType, int pDeviceNo, int pCompanyNumber)
        {
            BaseDeleteStatus(pPanelNo, pType, pDeviceNo, pCompanyNumber);
        }

        ///<summary>
        /// Updates status of device (panel/input/output) into the status table
        /// This method updates the panel online/offline status.
        ///</summary>
        public void UpdateStatusPanelInfo(QueryParamList statusProps)
        {
            LiveEventsExecStoredProc("ca_sp_UpdateStatusPanelInfoTable", ref statusProps);
        }

        ///<summary>
        /// Updates status of device (panel/input/output) into the status table
        ///</summary>
        public void UpdateStatus(QueryParamList statusProps)
        {
            LiveEventsExecStoredProc("ca_sp_UpdateStatusTable", ref statusProps);
        }

        public void UpdatePanelType(QueryParamList paramLst)
        {
            DBExecCommand("UpdatePanelType", paramLst);
        }

        #endregion
    }
}
