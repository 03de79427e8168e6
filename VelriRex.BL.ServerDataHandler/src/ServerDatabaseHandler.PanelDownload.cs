using System;
using System.Data;
using VelriRex.KnownObjects;
using CardAccess.Settings;
using VelriRex.Logging;
using System.Collections.Generic;
using Telratix.Common;
using VelriRex.InfoLogger;
using System.Data.SqlClient;
using VelriRex.Languages;

namespace VelriRex.BL.ServerDataHandler
{
	/// <summary>
    /// Data hanlder contains all data request from Host. No direct connection to Host.  
	/// </summary>
    public partial class ServerDatabaseHandler : BaseDatabaseHandler
    {
        /// <summary>
        /// Returns the event class name.
        /// </summary>
        /// <param name="pDevCode">Device code to search</param>
        /// <param name="pStatus">status to search</param>
        /// <param name="pCompanyNumber">Company to search in</param>
        /// <param name="pErrString">error string to return in case of error</param>
        /// <returns>Event class name</returns>
        public string GetEventClassName(int pDevCode, int pStatus, int pCompanyNumber, ref string pErrString)
        {
            // Stays empty only when an exception is thrown, which keeps that case apart from the
            // two fallback texts below.
            var returnvalue = string.Empty;
            try
            {
                var sqlParams = new QueryParamList();
                sqlParams.AddParam("DeviceCode", DbType.Int32, pDevCode);
                sqlParams.AddParam("Status", DbType.Int32, pStatus);
                var returnvalues = GetLiveEventDBQuery("EventClassName", sqlParams, pCompanyNumber, ref pErrString);

                // A null dataset yields "No Dataset" and a dataset without rows yields "Unknown
                // Event", so callers can tell a failed query from an unmatched device code and
                // status.
                if (returnvalues.GotData())
                    returnvalue = returnvalues.Tables[0].Rows[0]["EventClassName"].ToString();
                else
                    returnvalue = returnvalues == null ? "No Dataset" : "Unknown Event";

            }
            catch (Exception ex)
            {
                // The exception is only logged and never rethrown, so the caller gets an empty
                // string; pErrString carries only what the query itself reported.
                if (Log != null) Log.ErrorFormat("GetEventClassName() Error: {0}", ex);
            }
            return returnvalue;
        }

		#region Common stored procedures
        /// <summary>
        /// <para>Holiday check procedure</para>
        /// </summary>
        /// <param name="pFromHour">From hour to check</param>
        /// <param name="pFromMin">From minute to check</param>
        /// <param name="pEndHour">To hour to check</param>
        /// <param name="pEndMin">To minute to check</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table checkforholiday</remarks>
        public DataSet CheckForHoliday(int pFromHour,
                                    int pFromMin,
                                    int pEndHour,
                                    int pEndMin)
        {
            var sqlParams = new QueryParamList();
            // Hours and minutes are passed as separate integers, not as a time value.
            sqlParams.AddParam("FrHr", DbType.Int32, pFromHour);
            sqlParams.AddParam("FrMin", DbType.Int32, pFromMin);
            sqlParams.AddParam("EndHr", DbType.Int32, pEndHour);
            sqlParams.AddParam("EndMin", DbType.Int32, pEndMin);
            return GetDBQuery("checkforholiday", sqlParams);
        }

        /// <summary>
        /// <para>Holiday info request procedure</para>
        /// </summary>
        /// <param name="pGrp">Group number</param>
        /// <param name="pHol">Which holiday </param>
        /// <param name="pPnlNo">Panel number to which send holiday group info</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getholidayinfo</remarks>
        public DataSet GetHolidayInfo(int pGrp,
                                      int pHol,
										int pPnlNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("Grp", DbType.Int32, pGrp);
            sqlParams.AddParam("Hol", DbType.Int32, pHol);
            sqlParams.AddParam("PanelNo", DbType.Int32, pPnlNo); ;
            return GetDBQuery("getholidayinfo", sqlParams);
        }
        /// <summary>
        /// <para>System mapping procedure</para>
        /// </summary>
        /// <param name="pSysId">Systems Id</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getsysteminfo</remarks>
        public DataSet GetSystemInfo(int pSysId)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("SysId", DbType.Int32, pSysId);
            return GetDBQuery("getsysteminfo", sqlParams);
        }

        /// <summary>
        /// <para>Phone number request procedure</para>
        /// </summary>
        /// <param name="pNodeId">Network node id</param>
        /// <param name="pZENMEZONo">ZENMEZO - PC where node is connected</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getphones</remarks>
        public DataSet GetPhones(int pNodeId, int pZENMEZONo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("NodeId", DbType.Int32, pNodeId);
			sqlParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo); ;
            return GetDBQuery("getphones", sqlParams);
        }

        /// <summary>
        /// <para>Network info request procedure</para>
        /// </summary>
        /// <param name="pNode">Network node id</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table GetPanelForNode</remarks>
        public DataSet GetPanelForNode(int pNode)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("Node", DbType.Int32, pNode);
            return GetDBQuery("getpanelfornode", sqlParams);
        }

        /// <summary>
        /// <para>Reader download request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pRdrNo">Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table DownloadReaders</remarks>
        public DataSet DownloadReaders(int pPnlRef,
                                       int pRdrNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("RdrNo", DbType.Int32, pRdrNo);
            return GetDBQuery("downloadreaders", sqlParams);
        }
        /// <summary>
        /// <para>Reader config request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pRdrNo">Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getreaderinfo</remarks>
        public DataSet GetReaderInfo(int pPnlRef,
                                     int pRdrNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("RdrNo", DbType.Int32, pRdrNo);
            return GetDBQuery("getreaderinfo", sqlParams);
        }
        /// <summary>
        /// <para>Panel configuration send procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getpanelinfo</remarks>
        public DataSet GetPanelInfo(int pPnlRef)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            return GetDBQuery("getpanelinfo", sqlParams);
        }
        /// <summary>
        /// <para>Badge download request procedure</para>
        /// </summary>
        /// <param name="aBadge">Badge number</param>
        /// <param name="aFacNo">Facility number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getbadgeinfo</remarks>
        public DataSet GetBadgeInfo(long aBadge,
                                    int aFacNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("Facility", DbType.Int32, aFacNo);
            // The badge is passed as Int64, so numbers above the Int32 range are kept.
            sqlParams.AddParam("Badge", DbType.Int64, aBadge);
            return GetDBQuery("getbadgeinfo", sqlParams);
        }
        /// <summary>
        /// <para>Elevator mode request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pEleControlType">Elevator control type</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getelevcontroltype</remarks>
        public DataSet GetElevControlType(int pPnlRef,
                                         int pEleControlType)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlNo", DbType.Int32, pPnlRef);
            sqlParams.AddParam("EleControlType", DbType.Int32, pEleControlType);
            return GetDBQuery("getelevcontroltype", sqlParams);
        }
        /// <summary>
        /// <para>Elevator floors by reader request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pRdrNo">Floor Panel order number of read device</param>
        /// <param name="pBadge">Card badge number</param>
        /// <param name="pFacility">Card facility of badge number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getfloorsbyreader</remarks>
        public DataSet GetFloorsByReader(int pPnlRef,
                                        int pRdrNo,
                                         long pBadge,
                                         int pFacility)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("RdrRef", DbType.Int32, pRdrNo);
            // The badge is Int64 here too, in line with GetBadgeInfo.
            sqlParams.AddParam("Badge", DbType.Int64, pBadge);
            sqlParams.AddParam("Facility", DbType.Int32, pFacility);
            return GetDBQuery("getfloorsbyreader", sqlParams);
        }
        /// <summary>
        /// <para>Elevator info request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pRdrNo">Floor Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getelevatorInfo</remarks>
        public DataSet GetElevatorInfo(int pPnlRef,
                                         int pRdrNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("RdrRef", DbType.Int32, pRdrNo);
            return GetDBQuery("getelevatorInfo", sqlParams);
        }

        /// <summary>
        /// <para>Elevator download request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pRdrNo">Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadelevators</remarks>
        public DataSet DownloadElevators(int pPnlRef,
                                         int pRdrNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("RdrRef", DbType.Int32, pRdrNo);
            return GetDBQuery("downloadelevators", sqlParams);
        }
        /// <summary>
        /// <para>Elevator check procedure</para>
        /// </summary>
        /// <returns>Dataset</returns>
        /// <remarks>Source table checkforelevator</remarks>
        public DataSet CheckForElevator()
        {
            return GetDBQuery("checkforelevator");
        }

        /// <summary>
        /// <para>Input download request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pInpNo">Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadinputs</remarks>
        public DataSet DownloadInputs(int pPnlRef,
                                      int pInpNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("InpNo", DbType.Int32, pInpNo);
            return GetDBQuery("downloadinputs", sqlParams);
        }
        /// <summary>
        /// <para>Input config request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pInpNo">Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getinputinfo</remarks>
        public DataSet GetInputInfo(int pPnlRef,
                                    int pInpNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("InpNo", DbType.Int32, pInpNo);
            return GetDBQuery("getinputinfo", sqlParams);
        }
        /// <summary>
        /// <para>Relay download request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pRelNo">Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadrelays</remarks>
        public DataSet DownloadRelays(int pPnlRef,
                                      int pRelNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("RelNo", DbType.Int32, pRelNo);
            return GetDBQuery("downloadrelays", sqlParams);
        }
        /// <summary>
        /// <para>Relay config request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pRelNo">Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getrelayinfo</remarks>
        public DataSet GetRelayInfo(int pPnlRef,
                                    int pRelNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("RelNo", DbType.Int32, pRelNo);
            return GetDBQuery("getrelayinfo", sqlParams);
        }


        /// <summary>
        /// <para>Link download request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pProgNo">Panel order number of read device</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadlinks</remarks>
        public DataSet DownloadLinks(int pPnlRef,
                                     int pProgNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("ProgNo", DbType.Int32, pProgNo);
            return GetDBQuery("downloadlinks", sqlParams);
        }
        /// <summary>
        /// <para>Link info request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pProgNo">Panel order number of link</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getlinkinfo</remarks>
        public DataSet GetLinkInfo(int pPnlRef,
                                   int pProgNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("ProgNo", DbType.Int32, pProgNo);
            return GetDBQuery("getlinkinfo", sqlParams);
        }

        /// <summary>
        /// <para>Remote link request procedure</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pProgNo">Panel order number of link</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table GetRemoteLink</remarks>
        public DataSet GetRemoteLink(int pPnlRef,
                                   int pProgNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("ProgNo", DbType.Int32, pProgNo);
            return GetDBQuery("getremotelink", sqlParams);
        }
        /// <summary>
        /// <para>Panel send flags request</para>
        /// </summary>
        /// <param name="pPnlNo">Panel number to which send data</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table paneldownloadFlagInitLoad</remarks>
        public DataSet PanelDownloadFlagInitLoad(int pPnlNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetDBQuery("paneldownloadFlagInitLoad", sqlParams);
        }

        /// <summary>
        /// <para>Panel send enabled request</para>
        /// </summary>
        /// <param name="pPnlNo">Panel number to which send data</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table paneldownloadEnabledInitLoad</remarks>
        public DataSet PanelDownloadEnabledInitLoad(int pPnlNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetDBQuery("paneldownloadEnabledInitLoad", sqlParams);
        }

        /// <summary>
        /// <para>Panel send all relevant access groups</para>
        /// </summary>
        /// <param name="pPnlNo">Panel number to which send data</param>
        /// <param name="pAccessGroupNo">Access group number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table paneldownloadAgNoInitLoad</remarks>
        public DataSet PanelDownloadAccessGroupNoInitLoad(int pPnlNo, int pAccessGroupNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            sqlParams.AddParam("AgNo", DbType.Int32, pAccessGroupNo); ;
            return GetDBQuery("paneldownloadAgNoInitLoad", sqlParams);
        }

        /// <summary>
        /// Returns the panel download rows for a single badge and facility on one panel.
        /// </summary>
        public DataSet PanelDownloadEnabledBadgeFac(int pPnlNo, long pBadge, int pFacility)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlNo", DbType.Int32, pPnlNo);
            sqlParams.AddParam("Badge", DbType.Int64, pBadge);
            sqlParams.AddParam("Facility", DbType.Int32, pFacility);
            return GetDBQuery("paneldownloadEnabledBadgeFac", sqlParams);
        }

        /// <summary>
        /// <para>Schedule download</para>
        /// </summary>
        /// <param name="pTimeZoneNo">Tme zone number</param>
        /// <param name="pPanelNo">Panel number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadschedules</remarks>
        public DataSet DownloadSchedules(int pTimeZoneNo, int pPanelNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("TzNo", DbType.Int32, pTimeZoneNo);
			sqlParams.AddParam("PanelNo", DbType.Int32, pPanelNo);
            return GetDBQuery("downloadschedules", sqlParams);
        }

        /// <summary>
        /// Filters by time zone only, across all panels.
        /// </summary>
        public DataSet DownloadAllSchedules(int pTimeZoneNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("TzNo", DbType.Int32, pTimeZoneNo);
            return GetDBQuery("downloadallschedules", sqlParams);
        }

        /// <summary>
        /// Filters by panel only, across all time zones.
        /// </summary>
        public DataSet DownloadAllSchedulesByPanel(int pPanelNo)
        {
            var sqlParams = new QueryParamList();
			sqlParams.AddParam("PanelNo", DbType.Int32, pPanelNo);
            return GetDBQuery("DownloadAllSchedulesByPanel", sqlParams);
        }

		/// <summary>
		///  remove panel from access group
		/// </summary>
		/// <param name="pAccessGroupNo">Access group number</param>
		/// <param name="pnlRef">Panel number</param>
		public void RemovePanelFromAG(int pAccessGroupNo, int pnlRef)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("PnlRef", DbType.Int32, pnlRef);
			sqlParams.AddParam("AgNo", DbType.Int32, pAccessGroupNo);
			// Executed for its effect only; nothing is returned to the caller.
			DBExecStoredProc("ca_sp_RemovePanelFromAG", sqlParams);
		}

        /// <summary>
        /// <para>Access group data</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pAccessGroupNo">Access group number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadaccessgroups</remarks>
        public DataSet DownloadAccessGroups(int pPnlRef,
                                            int pAccessGroupNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("AgNo", DbType.Int32, pAccessGroupNo); ;
            return GetDBQuery("downloadaccessgroups", sqlParams);
        }

        /// <summary>
        /// <para>Format data</para>
        /// </summary>
        /// <param name="pFmtNo">Format number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadformat</remarks>
        public DataSet DownloadFormat(int pFmtNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("FmtNo", DbType.Int32, pFmtNo);
            return GetDBQuery("downloadformat", sqlParams);
        }

        /// <summary>
        /// <para>Facility data</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadfacility</remarks>
        public DataSet DownloadFacility(int pPnlRef)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            return GetDBQuery("downloadfacility", sqlParams);
        }

		/// <summary>
		/// <para>Get Shunt Inputs</para>
		/// </summary>
		/// <param name="pShuntId">ID of shunt rule</param>
		/// <returns>Dataset</returns>
		/// <remarks>Source table GetAlarmShuntInputs</remarks>
		public DataSet GetAlarmShuntInputs(int pShuntId)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("ShuntId", DbType.Int32, pShuntId);
			return GetDBQuery("GetAlarmShuntInputs", sqlParams);
		}

        public DataSet GetAlarmShuntInputs(int pShuntId, int ZENMEZONo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("ShuntId", DbType.Int32, pShuntId);
            sqlParams.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            // The two-argument overload calls a different procedure, which also filters by ZENMEZO.
            return GetDBQuery("GetAlarmShuntInputsForZENMEZO", sqlParams);

        }

		/// <summary>
		/// <para>Get Lockdown Area devices</para>
		/// </summary>
		/// <param name="pAreaNo">ID of LockDownArea</param>
		/// <returns>Dataset</returns>
		/// <remarks>Source table GetLockdownAreaPanels or GetLockdownAreaLocks</remarks>
		public DataSet GetLockdownAreaDevices(int pAreaNo, int pZENMEZONo, bool cicpanel)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("AreaNo", DbType.Int32, pAreaNo);
			sqlParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
			sqlParams.AddParam("Categories", DbType.Int32, 0);
			sqlParams.AddParam("DenyCategory", DbType.Boolean, 0);
			// cicpanel chooses between panel and lock devices. Categories is always 0 and
			// DenyCategory is always false from here.
			if(cicpanel)
				return GetDBQuery("GetLockdownAreaPanels", sqlParams);
			else
				return GetDBQuery("GetLockdownAreaLocks", sqlParams);
		}

		/// <summary>
		/// <para>Get First In Area Readers</para>
		/// </summary>
		/// <param name="pAreaNo">ID of the area</param>
		/// <returns>Dataset</returns>
		/// <remarks>Source table FirstInAreaReaders or FirstInAreaLockReaders</remarks>
		public DataSet GetFirstInAreaReaders(int pAreaNo, int pZENMEZONo, bool cicpanel)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("AreaNo", DbType.Int32, pAreaNo);
			sqlParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
			// cicpanel chooses between panel readers and lock readers for the same area and ZENMEZO.
			if (cicpanel)
				return GetDBQuery("FirstInAreaReaders", sqlParams);
			else
				return GetDBQuery("FirstInAreaLockReaders", sqlParams);
		}


		/// <summary>
		/// <para>Get Lockdown Area devices</para>
		/// </summary>
		/// <param name="pAreaNo">ID of LockDownArea</param>
		/// <returns>Dataset</returns>
		/// <remarks>Source table GetLockdownArea or GetMLockdownAreaLocks</remarks>
		public DataSet GetMLockdownAreaDevices(int pAreaNo, int pZENMEZONo, bool cicpanel)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("AreaNo", DbType.Int32, pAreaNo);
			sqlParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
			sqlParams.AddParam("Categories", DbType.Int32, 0);
			sqlParams.AddParam("DenyCategory", DbType.Boolean, 0);
			// Panel areas use GetLockdownArea, the same procedure as GetLockdownArea(int) below,
			// but with the ZENMEZO and category parameters added.
			if (cicpanel)
				return GetDBQuery("GetLockdownArea", sqlParams);
			else
				return GetDBQuery("GetMLockdownAreaLocks", sqlParams);
		}

		/// <summary>
		/// get threat level name
		/// </summary>
		/// <param name="pAreaNo">ID of lockdown</param>
		/// <returns>Threat level name</returns>
		public string GetThreatLevelName(int pAreaNo)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("LockdownID", DbType.Int32, pAreaNo);
			DataSet Ds = GetDBQuery("GetThreatLevelName", sqlParams);
			// Reads the first column of the first row. When there are no rows, this gives an empty
			// string rather than null.
			if (!Ds.GotData())
				return string.Empty;
			else
				return Ds.Tables[0].Rows[0][0].ToString();
		}

		/// <summary>
		/// check lock in  ADA lockdown area
		/// </summary>
		/// <param name="lckNum">Lock number</param>
		/// <param name="area">Area number</param>
		/// <returns>True if a table was returned</returns>
		public bool LockInLockdownArea(int lckNum, int area)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("PnlRef", DbType.Int32, lckNum);
			sqlParams.AddParam("APBEntry", DbType.Int32, area);
			DataSet Ds = GetDBQuery("LockInLockdownArea", sqlParams);
			// True whenever any table comes back, even one with zero rows, so only the presence of
			// a result set counts.
			if (!Ds.GotTable())
				return false;
			else
				return true;
		}


		/// <summary>
		/// <para>Get Lock Down Area name</para>
		/// </summary>
		/// <param name="pAreaNo">ID of LockDownArea</param>
		/// <returns>Area name</returns>
		/// <remarks>Source table GetLockdownAreaName</remarks>
		public string GetLockdownAreaName(int pAreaNo)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("AreaNo", DbType.Int32, pAreaNo);
			DataSet Ds = GetDBQuery("GetLockdownAreaName", sqlParams);
			// Reads the first column of the first row. When there are no rows, this gives an empty
			// string.
			if (!Ds.GotData())
				return string.Empty;
			else
				return Ds.Tables[0].Rows[0][0].ToString();
		}

		/// <summary>
		/// <para>Get active Lock Down Areas</para>
		/// </summary>
		/// <param name="pOperatorId">Operator id</param>
		/// <returns>Dataset</returns>
		/// <remarks>Source table GetActiveLockdownArea</remarks>
		public DataSet GetActiveLockdownArea(Guid pOperatorId)
		{
			var sqlParams = new QueryParamList();
			// If the Operator Is Not Specified Use the System Account
			if (pOperatorId == Guid.Empty)
			{
				// Replaces Guid.Empty, so the procedure never receives an empty operator id.
				pOperatorId = new Guid("1EEB696C-0E28-4702-8598-C379C95B45E1");
			}
			sqlParams.AddParam("OperatorId", DbType.Guid, pOperatorId);
			return GetDBQuery("GetActiveLockdownArea", sqlParams);
		}

		/// <summary>
		/// <para>Get Lock Down Area</para>
		/// </summary>
		/// <param name="pAreaNo">ID of LockDownArea</param>
		/// <returns>Dataset</returns>
		/// <remarks>Source table GetLockdownArea</remarks>
		public DataSet GetLockdownArea(int pAreaNo)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("AreaNo", DbType.Int32, pAreaNo);
			return GetDBQuery("GetLockdownArea", sqlParams);
		}

        /// <summary>
        /// <para>Active link data</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pProgNo">Active link progam number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadalp</remarks>
        public DataSet DownloadAlp(int pPnlRef,
                                   int pProgNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("ProgNo", DbType.Int32, pProgNo);
            return GetDBQuery("downloadalp", sqlParams);
        }

        /// <summary>
        /// <para>Global active link data</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pProgNo">Active link progam number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table GetGlobalActiveLinks</remarks>
        public DataSet GetGlobalActiveLinks(int pPnlRef, int pProgNo, int pZENMEZONo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("ProgNo", DbType.Int32, pProgNo);
            return GetDBQuery("GetGlobalActiveLinks", sqlParams);
        }

        /// <summary>
        /// <para>Event rules download data</para>
        /// </summary>
        /// <param name="pPnlRef">Panel number to which send data</param>
        /// <param name="pProgNo">Active link progam number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadevt</remarks>
        public DataSet DownloadEvt(int pPnlRef,
                                   int pProgNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlRef", DbType.Int32, pPnlRef);
            sqlParams.AddParam("ProgNo", DbType.Int32, pProgNo);
            return GetDBQuery("downloadevt", sqlParams);
        }

        /// <summary>
        /// <para>Category configuration request procedure</para>
        /// </summary>
        /// <param name="pPnlNo">Panel number to which send photo id data</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table downloadcat</remarks>
        public DataSet DownloadCat(int pPnlNo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("PnlNo", DbType.Int32, pPnlNo); ;
            return GetDBQuery("downloadcat", sqlParams);
        }

		/// <summary>
		/// <para>Threat level configuration request procedure</para>
		/// </summary>
		/// <returns>Dataset</returns>
		/// <remarks>Source table ActiveThreatLevels</remarks>
		public DataSet GetThreatLevels()
		{
			return GetDBQuery("ActiveThreatLevels");
		}
        #endregion

		#region "Nbr"
        /// <summary>
		///  Get dial up count  
        /// </summary>
        /// <param name="pVal1">Id of the report</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getdialupcount</remarks>
        public DataSet GetDialupCount(int pVal1)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("Val1", DbType.Int32, pVal1);
            return GetDBQuery("getdialupcount", sqlParams);
        }

        /// <summary>
        ///  Insert Dialup request  
        /// </summary>
        /// <param name="pVal1">Id of the report</param>
        /// <param name="pVal2">State level of the report (server number etc.)</param>
        /// <param name="pComId">Company Id</param>
        /// <param name="pWorkstationId">Id of the Workstation</param>
        public void InsertDialupRequest(int pVal1,
                                        int pVal2,
                                        int pComId,
                                        string pWorkstationId)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("Val1", DbType.Int32, pVal1);
            sqlParams.AddParam("Val2", DbType.Int32, pVal2);
			sqlParams.AddParam("WorkstationID", DbType.Int32, pWorkstationId);
            // Executed as a command; no result is read back.
            DBExecCommand("insertdialuprequest", sqlParams);
        }

        /// <summary>
        ///  Get dial up information  
        /// </summary>
        /// <param name="pNodeId">Node number</param>
        /// <param name="pZENMEZONo">ZENMEZO - PC where node is connected</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getdialupinfo</remarks>
        public DataSet GetDialupInfo(int pNodeId, int pZENMEZONo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("NodeID", DbType.Int32, pNodeId);
			sqlParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo); 
            return GetDBQuery("getdialupinfo", sqlParams);
        }
        /// <summary>
        ///  Get dial up device  
        /// </summary>
        /// <param name="pNodeId">Node number</param>
        /// <param name="pZENMEZONo">ZENMEZO - PC where node is connected</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getdialupdevice</remarks>
        public DataSet GetDialupDevice(int pNodeId, int pZENMEZONo)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("NodeID", DbType.Int32, pNodeId);
			sqlParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo); 
            return GetDBQuery("getdialupdevice", sqlParams);
        }
        /// <summary>
        ///  Get ZENMEZO information  
        /// </summary>
        /// <param name="pZENMEZONo">ZENMEZO - PC where node is connected</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getnodeinfo</remarks>
        public DataSet GetNodeInfo(int pZENMEZONo)
        {
            var sqlParams = new QueryParamList();
			sqlParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            return GetDBQuery("getnodeinfo", sqlParams);
        }
        /// <summary>
        /// <para>Schedule change data</para>
        /// </summary>
        /// <param name="pEndDate">Date and time</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getschedchgend</remarks>
        public DataSet GetSchedChgEnd(DateTime pEndDate)
        {
            var sqlParams = new QueryParamList();
            // Sent as DbType.DateTime, so the procedure receives the value exactly as given, with
            // no conversion to UTC.
            sqlParams.AddParam("EndDate", DbType.DateTime, pEndDate);
            return GetDBQuery("getschedchgend", sqlParams);
        }
        /// <summary>
        /// <para>Schedule change data</para>
        /// </summary>
        /// <param name="pStartDate">Date and time</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getschedchgStart</remarks>
        public DataSet GetSchedChgStart(DateTime pStartDate)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("StartDate", DbType.DateTime, pStartDate);
            return GetDBQuery("getschedchgStart", sqlParams);
        }
        /// <summary>
        /// <para>Server information</para>
        /// </summary>
        /// <param name="pVal2">Server number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getserverval2equal</remarks>
        public DataSet GetServerVal2Equal(int pVal2)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("Val2", DbType.Int32, pVal2);
            return GetDBQuery("getserverval2equal", sqlParams);
        }
        /// <summary>
        /// <para>Server information</para>
        /// </summary>
        /// <param name="pVal2">Server number</param>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getserverval2notequal</remarks>
        public DataSet GetServerVal2NotEqual(int pVal2)
        {
            var sqlParams = new QueryParamList();
            sqlParams.AddParam("Val2", DbType.Int32, pVal2);
            return GetDBQuery("getserverval2notequal", sqlParams);
        }
        /// <summary>
        /// <para>Server information</para>
        /// </summary>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getnextserver</remarks>
        public DataSet GetNextServer
        {
            get
            {
                // A property getter that runs a database query each time it is read. Cache the
                // result if it is needed more than once.
                return GetDBQuery("getnextserver");
            }
        }
        /// <summary>
        /// <para>Server information</para>
        /// </summary>
        /// <returns>Dataset</returns>
        /// <remarks>Source table getservernot16</remarks>
        public DataSet GetServerNot16
        {
            get
            {
                // Queries on every read, like GetNextServer.
                return GetDBQuery("getservernot16");
            }
        }
        #endregion

        #region SaveScreenXMLData
		/// <summary>
		/// <para>get Screen XMLdata</para>
		/// </summary>
		/// <param name="CompanyNumber">Company id</param>
		/// <param name="pOperatorId">Operator id</param>
		/// <param name="screen">screen name</param>
		/// <returns>Screen xml data</returns>
		public string GetScreenXmlData(int CompanyNumber, Guid pOperatorId, string screen)
		{
			var sqlParams = new QueryParamList();
			sqlParams.AddParam("OperatorID", DbType.Guid, pOperatorId);
			sqlParams.AddParam("Screen", DbType.String, screen);
			var returnValue = GetDBQuery("getscreenxmldata", sqlParams);
			
				// Returns null when nothing is stored for this operator and screen, unlike the
				// name lookups above, which return an empty string. A DBNull xml value converts to
				// an empty string.
				if (returnValue == null || returnValue.Tables.Count == 0 || returnValue.Tables[0].Rows.Count == 0)
					return null;
				else
					return Convert.ToString(returnValue.Tables[0].Rows[0]["xml"]);
				
		}
		/// <summary>
		/// <para>Change Screen XMLdata</para>
		/// </summary>
		/// <param name="CompanyNumber">Company id</param>
		/// <param name="pOperatorId">Operator id</param>
		/// <param name="screen">screen name</param>
		/// <param name="xml">Screen xml data</param>
		public void SaveScreenXmlData(int CompanyNumber,Guid pOperatorId, string screen, string xml)
		{
			var sqlParams = new QueryParamList();
			// These parameter names carry the @ prefix, while the query calls above pass bare
			// names.
			sqlParams.AddParam("@OperatorID", DbType.Guid, pOperatorId);
			sqlParams.AddParam("@Screen", DbType.String, screen);
			sqlParams.AddParam("@xml", DbType.String, xml);
			// Runs as a stored procedure with no result read, so the caller gets no confirmation
			// that a row was written.
			DBExecStoredProc("ca_sp_savescreenxmldata", sqlParams);
		}

        #endregion

        #region GetAllOperatorNames
        /// <summary>
        /// Gets The Names Of All the current Operators by OperatorId
        /// </summary>
        /// <param name="pCompanyNumber">Company Number to work with</param>
        /// <returns>The Operator List</returns>
        public DataSet GetAllOperatorNames(int pCompanyNumber)
        {
            try
            {
                String dummyStr = string.Empty;
                // Inline SQL instead of a stored procedure. The error text goes into dummyStr and
                // is discarded, so failures show up only as a null or empty result.
                var returnValue = SqlQuery("Select OperatorID,OperLoginName as OperatorName, EventCount from dbo.Operators",
                                   null,
                                   pCompanyNumber,
                                   ref dummyStr);
                return returnValue;
            }
            catch (Exception ex)
            {
                // On an exception, this is logged and the method falls through to return null.
                if (Log != null) Log.ErrorFormat("GetAllOperatorNames() Error: {0}", ex);
            }
            return null;
        }
        #endregion        
       
        #region Configuration stored procedure
        /// <summary>
        /// Builds an unsaved panel record: loads the Panel table with its default values, then
        /// appends one new row with its key, ZENMEZO number, COM port and timestamp set. Nothing is
        /// written to the database here; the caller saves the returned object. Returns null if
        /// loading throws. When pErrString is set, the object is returned without a new row.
        /// </summary>
        public BusinessLayerClass AddNewPanel(int pCompanyNumber, int pZENMEZONo, int pComPort, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            // The Primary Key Of The Panel Table Is Not Set As Auto Increment
            // We Need The Next Increment Counter
            var caparamOPidName = "caObjectID";
            const string caparamListTable = "Panel";
            const string caparamListProc = "PnlNo";
            const string caparamListParamPnlIDName = "ZENMEZONo";
            const string caparamListParamPortIDName = "ComPort";

            // Its Lets Get A Dummy Row First To The Panel, Get the corresponding Panel Table From The Datadictionary
            var caparamGstrOperatorIDName = new QueryParamList();
            // Lets Seet the OperationObjectid Column Name To Empty, Otherwise The ObjectsInProcess Checking Routine takes effect
            caparamGstrOperatorIDName.AddParam(caparamOPidName, DbType.Guid, new Guid());
            BusinessLayerClass returnValue = null;
            try
            {
                // Get The Panel Dummy Table With Default Values Set
                returnValue = GetData(caparamListTable, caparamGstrOperatorIDName, pCompanyNumber,
                                      ref pErrString, pOperatorId, pDelayLookups);
                // A non-empty error from GetData means the table may be incomplete, so no row is
                // added and the error goes back to the caller unchanged.
                if (String.IsNullOrEmpty(pErrString))
                {
                    // With no tables, the panel definition is missing from setup. That is reported
                    // through pErrString rather than an exception.
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Panel") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        // Set The Panel Identifier And Store The Panel In The Panel Table
                        var dt = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                        // Get A new Row
                        var testA = dt.NewRow();
                        // Set The Primary Key
                        testA[caparamListProc] = GetNextPrimary(returnValue.WriteData.MainTable, caparamListProc, pCompanyNumber);
                        testA[caparamListParamPnlIDName] = pZENMEZONo;
                        testA[caparamListParamPortIDName] = pComPort;
                        // Stored in UTC, the same as in the partition and role records below.
                        testA["LastUpdated"] = DateTime.UtcNow;
                        // Add It To The Table
                        dt.Rows.Add(testA);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Depending on where the failure happened, the caller gets
                // either null or an object without the new row.
                if (Log != null) Log.ErrorFormat("AddNewPanel() Error: {0}", ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Same flow as AddNewPanel for the Partitions table, except that no key is assigned here.
        /// The new row gets only LastUpdated, and every other column keeps the default from the
        /// loaded table.
        /// </summary>
        public BusinessLayerClass AddNewPartition(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            var caparamOPidName = "PartitionID";
            const string caparamListTable = "Partitions";

            var caparamGstrOperatorIDName = new QueryParamList();

            // Lets Seet the OperationObjectid Column Name To Empty, Otherwise The ObjectsInProcess Checking Routine takes effect
            caparamGstrOperatorIDName.AddParam(caparamOPidName, DbType.Guid, new Guid());

            BusinessLayerClass returnValue = null;
            try
            {
                // Get The Partition Dummy Table With Default Values Set
                returnValue = GetData(caparamListTable, caparamGstrOperatorIDName, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (String.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Partitions") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                        // Get A new Row
                        var testA = dt.NewRow();
                        testA["LastUpdated"] = DateTime.UtcNow;
                        // Add It To The Table
                        dt.Rows.Add(testA);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewPartition() Error: {0}", ex);
            }
            return returnValue;
        }

         /// <summary>
        /// Adds New Role
        /// </summary>
        /// <param name="pCompanyNumber">Company Number</param>
        /// <param name="pErrString">Error string holder</param>
        /// <param name="pOperatorId">ID of The logged in operator</param>
        /// <param name="pDelayLookups">Wheter we should delay lookups</param>
        public BusinessLayerClass AddNewRole(int pCompanyNumber,
                                             ref string pErrString,
                                             Guid pOperatorId,
                                             bool pDelayLookups)
        {
            var caparamOPidName = "RoleID";
            const string caparamListTable = "Roles";

            QueryParamList caparamGstrOperatorIDName = new QueryParamList();

            // Lets Seet the OperationObjectid Column Name To Empty, Otherwise The ObjectsInProcess Checking Routine takes effect
            caparamGstrOperatorIDName.AddParam(caparamOPidName, DbType.Guid, new Guid());
            
            BusinessLayerClass returnValue = null;
            try
            {
                // Get The Role Dummy Table With Default Values Set
                returnValue = GetData(caparamListTable, caparamGstrOperatorIDName, pCompanyNumber,
                                        ref pErrString, pOperatorId, pDelayLookups);
                // The row is added only when GetData reported no error.
                if (String.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_RolesScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                        // Get A new Row
                        var testA = dt.NewRow();
                        testA["LastUpdated"] = DateTime.UtcNow;
                        // Add It To The Table
                        dt.Rows.Add(testA);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewRole() Error: {0}", ex);
            }
            return returnValue;
        }
        #endregion       
    }
}
