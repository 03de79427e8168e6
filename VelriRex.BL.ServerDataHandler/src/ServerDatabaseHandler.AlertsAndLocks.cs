/*
 * These members of the server database handler serve alert, lock, panel and gateway code. Most
 * build a QueryParamList from their arguments and hand it to an inherited helper, either as a
 * named query (GetDBQuery) or as a command or stored procedure (DBExecCommand and the DBExec*
 * executors). Methods that return a string treat null or empty as success and anything else as
 * error text. The boolean existence checks mostly catch exceptions, log them and return false.
 * UpdateInlist chains two stored procedures: a lookup in the configuration database, then an
 * update in the live events database. GetLocksChanged and CheckSchedUpdates also write a
 * lock-changed flag after their read, so they are not pure lookups.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telratix.Common;

namespace VelriRex.BL.ServerDataHandler
{
    public partial class ServerDatabaseHandler : BaseDatabaseHandler
    {
        #region Alert BL Methods

        public string UpdateInlist(QueryParamList pParamlist, int pCompanyNumber)
        {
            string retVal = null;
            var paramList = new QueryParamList();
            try
            {
            
        // Each call copies a named parameter into the lookup list. The last three are InputOutput
        // so the procedure can return resolved values in them.
        GetParamsFromParams("PnlNo", "PnlNo", pParamlist, paramList);
        GetParamsFromParams("PanelTime", "PanelTime", pParamlist, paramList, ParameterDirection.InputOutput);
        GetParamsFromParams("utcoffset", "utcoffset", pParamlist, paramList, ParameterDirection.InputOutput);
        GetParamsFromParams("ZoneID", "ZoneID", pParamlist, paramList, ParameterDirection.InputOutput);

        // The list is passed by ref, so after this call its InputOutput parameters hold the
        // procedure's outputs. The returned text decides at the check below whether the update
        // runs at all.
        retVal = DBExecConfigSPInOut("ca_sp_GetInListDetails", ref paramList, pCompanyNumber);

        // These values are read from the caller's list only for the log line. They are read before
        // the block below overwrites utcOffset, ZoneID and PanelTime, so the log shows the values
        // as supplied.
        var badgeObj = pParamlist.Item("@badge");
        var panelObj = pParamlist.Item("@PnlNo");
        var timeObj = pParamlist.Item("@panelTime");
        var zoneObj = pParamlist.Item("@ZoneID");
        var apbAreaObj = pParamlist.Item("@APBArea");
        var apbInObj = pParamlist.Item("@APBIn");

        // The format string uses a 12-hour clock with an AM/PM designator, so the logged time does
        // not look like 24-hour time.
        var tempTime = Convert.ToDateTime(timeObj.ParamValue);
        // Placeholders 0 to 13 match the fourteen arguments one to one: the leading CRLF, six
        // label and value pairs, and the trailing CRLF. Any Convert.ToInt32 here throws on DBNull
        // or non-numeric values, which sends control to the catch.
        string logMsg = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}", "\r\n",
        "UpdateInlist - badge: ", Convert.ToInt32(badgeObj.ParamValue),
        "; \r\nPnlNo:  ", Convert.ToInt32(panelObj.ParamValue),
        "; \r\nZoneId: ", Convert.ToInt32(zoneObj.ParamValue),
        "; \r\nAPBArea:  ", Convert.ToInt32(apbAreaObj.ParamValue),
        "; \r\nAPBIn: ", Convert.ToInt32(apbInObj.ParamValue),
        "; \r\npanelTime: ", tempTime.ToString("MM/dd/yyyy hh:mm:ss tt"), "\r\n");

        Log.Info(logMsg);

        // The update runs only when the lookup reported no error. Otherwise the lookup's error
        // text is returned unchanged.
        if (string.IsNullOrEmpty(retVal))
        {
            // These values are read from the lookup list, not the caller's, because only the
            // lookup list received the procedure's outputs.
            int utcOffset = Convert.ToInt32(paramList.Item("utcOffset").ParamValue);
            int zone = Convert.ToInt32(paramList.Item("ZoneID").ParamValue);
            DateTime paneltime = Convert.ToDateTime(paramList.Item("PanelTime").ParamValue);

            string serverName = Settings.LiveConfigurationServer;
            string databaseName = Settings.LiveConfigurationDatabase;

            // The resolved values replace the caller-supplied ones so that ca_sp_UpdateInlist
            // works with the configuration database's offset, zone and panel time.
            pParamlist.Item("@utcOffset").ParamValue = utcOffset;
            pParamlist.Item("@ZoneID").ParamValue = zone;
            pParamlist.Item("@PanelTime").ParamValue = paneltime;
            
            // This result replaces retVal. A failure in the update is therefore what the caller
            // sees, even though the lookup succeeded.
            retVal = DBExecLiveEventsStoredProc("ca_sp_UpdateInlist", pParamlist, pCompanyNumber);
            Log.Info(string.Format("UpdateInlist - after ca_sp_GetInListDetails - utcoffset: {0}; panelTime: {1}; badge: {2}", utcOffset, paneltime, Convert.ToInt32(badgeObj.ParamValue)));
        }
            }
            catch (Exception ex)
            {
                // Any exception is logged; retVal keeps the lookup's error text if there was one,
                // otherwise it is set to the exception message.
                if (string.IsNullOrEmpty(retVal))
                    retVal = ex.Message;
                if (Log != null)
                    Log.ErrorFormat("UpdateInlist() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Acknowledges one alert through ca_sp_ASTA_Ack_one. It maps the caller's parameters onto
        /// the procedure's names (for example EventResponse and Actions, EventSeqNo and SeqNo) and
        /// adds the operator id as AckOpr. pSendBroadcast is set only when the procedure returns no
        /// error text; otherwise it keeps the caller's value. An exception is only logged, and the
        /// method then returns whatever retVal held. That is null if the throw came before the
        /// procedure returned.
        /// </summary>
        public string MoveAlertToEvents(QueryParamList pParamlist, int pCompanyNumber, Guid pOperatorId, ref bool pSendBroadcast)
        {
            string retVal = null;
            try
            {
                var paramList = new QueryParamList();

                GetParamsFromParams("EventResponse", "Actions", pParamlist, paramList);
                GetParamsFromParams("Arch", "Arch", pParamlist, paramList);
                GetParamsFromParams("EventSeqNo", "SeqNo", pParamlist, paramList);
                GetParamsFromParams("AckTStamp", "AckTStamp", pParamlist, paramList);
                paramList.AddParam("AckOpr", DbType.Guid, pOperatorId, ParameterDirection.Input);

                // The parameter is seeded with 0 and marked InputOutput so the procedure can
                // report whether a broadcast is needed. It is read back below.
                paramList.AddParam("SendBroadcast", DbType.Boolean, 0, ParameterDirection.InputOutput);

                retVal = DBExecLiveEventsSPInOut("ca_sp_ASTA_Ack_one", paramList, pCompanyNumber);

                if (string.IsNullOrEmpty(retVal))
                {
                    // The output value goes through Convert.ToBoolean, so a numeric 0 or 1 from
                    // the database also works.
                    pSendBroadcast = Convert.ToBoolean(paramList.Item("SendBroadcast").ParamValue);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("MoveAlertToEvents() Error: {0}", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Acknowledges alerts in bulk through ca_sp_ASTA_AckAll in the live events database. It
        /// passes the archive value, the response text, the max-hit flag, the count, the operator
        /// and the live configuration database name as parameters. Exceptions are logged and not
        /// returned, so a thrown error yields a null result, the same as success.
        /// </summary>
        public string MoveAllAlertToEvents(int pArch, string response, bool isMaxHit, int count, int pCompanyNumber, Guid pOperatorId)
        {
            string retVal = null;
            try
            {
                var paramList = new QueryParamList();
                paramList.AddParam("AckOpr", DbType.Guid, pOperatorId);
                paramList.AddParam("Arch", DbType.Int32, pArch);

                paramList.AddParam("Action", DbType.String, response);

                paramList.AddParam("IsMaxHit", DbType.Boolean, isMaxHit);
                paramList.AddParam("Count", DbType.Int32, count);

                paramList.AddParam("liveConfigDB", DbType.String, Settings.LiveConfigurationDatabase);
                retVal = DBExecLiveEventsStoredProc("ca_sp_ASTA_AckAll", paramList, pCompanyNumber);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("MoveAllAlertToEvents() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// pCompanyNumber is not used here. The list is passed by ref to the helper: changes to
        /// parameters inside the same list object reach the caller, but a list the helper assigns
        /// back stays local to this method.
        /// </summary>
        public string AddNewEvent(QueryParamList paramlist, int pCompanyNumber)
        {
            return ComDBExecStoredProcInOut("ca_sp_ASTA_AddEvent", ref paramlist);
        }

        /// <summary>
        /// Counts Event rows whose Seqno matches, in the company's live events database, and
        /// returns the count through result. The method returns null on success and the exception
        /// message on failure, in which case result keeps its incoming value. GetLiveEventDb and
        /// command creation run outside the try, so failures there propagate to the caller instead
        /// of becoming error text.
        /// </summary>
        public string CheckForAlert(string seqNo, ref int result, int companyNumber)
        {
            string retVal = null;

            Database database = GetLiveEventDb(companyNumber);

            // The sequence number is bound as a parameter, not concatenated into the SQL. A null
            // seqNo is sent as an empty string, which gives a count rather than a null-parameter
            // error.
            DbCommand command = database.GetSqlStringCommand("SELECT COUNT(*) FROM Event WHERE Seqno = @Seqno");
            database.AddInParameter(command, "@Seqno", DbType.String, seqNo ?? string.Empty);
            try
            {
                // COUNT(*) yields an int from SQL Server, so the direct unboxing cast matches the
                // scalar's type.
                result = (int)database.ExecuteScalar(command);
            }
            catch (Exception ex)
            {
                retVal = ex.Message;
                if (Log != null)
                    Log.ErrorFormat("CheckForAlert() Error: {0}", ex);
            }
            return retVal;
        }

        #endregion

        #region Gateway Worker Service BL Calls
        /// <summary>
        /// The caller's list is passed through unchanged, so the caller must supply whatever
        /// parameters the comgrid query expects.
        /// </summary>
        public DataSet GetMCom(QueryParamList param)
        {
            return GetDBQuery("comgrid", param);
        }

        public DataSet GetPanelsForCom(int pCom, int pZENMEZONo)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ComPort", DbType.Int32, pCom);
            paramList.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            // The port and cluster parameters built above filter the query.
            return GetDBQuery("getpanelsforcom", paramList);
        }

        public DataSet GetSystemForAlert()
        {
            return GetDBQuery("getsystemforalert", null);
        }

        /// <summary>
        /// The badge is sent as Int64, so badge numbers above the Int32 range are carried without
        /// truncation.
        /// </summary>
        public DataSet GetBadgeName(long pBadge, int pFacility)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("Badge", DbType.Int64, pBadge);
            paramList.AddParam("Facility", DbType.Int32, pFacility);
            return GetDBQuery("getbadgename", paramList);
        }

        public DataSet GetLockForAlert(string lockid)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("LockId", DbType.String, lockid);
            return GetDBQuery("GetLockForAlert", paramList);
        }

        public DataSet GetReaderForAlert(int panel, int reader)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlRef", DbType.Int32, panel);
            paramList.AddParam("RdrNo", DbType.Int32, reader);
            return GetDBQuery("getreaderforalert", paramList);
        }

        public DataSet GetRelayForAlert(int panel, int relay)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlRef", DbType.Int32, panel);
            paramList.AddParam("RelNo", DbType.Int32, relay);
            return GetDBQuery("getrelayforalert", paramList);
        }

        public DataSet GetCategoryCounterForAlert(int panel, int cat)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlNo", DbType.Int32, panel);
            paramList.AddParam("CatNo", DbType.Int32, cat);
            return GetDBQuery("getcategorycounterforalert", paramList);
        }

        /// <summary>
        /// Unlike the neighbouring lookups, this runs the configuration stored procedure
        /// ca_sp_GetAreaNameAndSet via GetConfigSPResultSet. It passes the area number and the
        /// boolean flag as activate.
        /// </summary>
        public DataSet GetAreaNameAndActivate(int apbArea, bool yes)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("area", DbType.Int32, apbArea);
            paramList.AddParam("activate", DbType.Boolean, yes);
            return GetConfigSPResultSet("ca_sp_GetAreaNameAndSet", paramList);
        }

        /// <summary>
        /// The schedule number is sent under the parameter name TzNo.
        /// </summary>
        public DataSet GetTimezone(int sched)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("TzNo", DbType.Int32, sched);
            return GetDBQuery("GetTimezone", paramList);
        }
        public DataSet GetAllTimeSchedules()
        {
            return GetDBQuery("GetAllTimeSchedules", null);
        }

        public DataSet GetBadgeFormats()
        {
            return GetDBQuery("GetbadgeFormats", null);
        }

        public DataSet GetFacilitys(int pnlno)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlRef", DbType.Int32, pnlno);
            return GetDBQuery("GetFacilitys", paramList);
        }

        public DataSet GetHolidays()
        {
            return GetDBQuery("GetHolidays", null);
        }

        public DataSet GetAGForPanel(int pnlno)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlRef", DbType.Int32, pnlno);
            return GetDBQuery("GetAGForPanel", paramList);
        }

        public DataSet GetCategoryCounters(int pnlno)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlNo", DbType.Int32, pnlno);
            return GetDBQuery("GetCategoryCounters", paramList);
        }

        /// <summary>
        /// The area argument is sent as APBEntry, so it is matched as an entry area together with
        /// the cluster number.
        /// </summary>
        public DataSet GetApbLocks(int ZENMEZONo, int area)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            paramList.AddParam("APBEntry", DbType.Int32, area);
            return GetDBQuery("GetApbLocks", paramList);
        }

        public DataSet GetApbAreaLocks(int ZENMEZONo)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            return GetDBQuery("GetApbAreaLocks", paramList);
        }


        public DataSet GetAllApbLocks(int ZENMEZONo)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            return GetDBQuery("GetAllApbLocks", paramList);
        }

        /// <summary>
        /// Reads the changed locks for a panel. Only if rows came back does it run ResetLockChanged
        /// with the same PnlNo and NewWeek parameters, pairing the read with a reset. The reset's
        /// returned text is discarded, so a failed reset is invisible to the caller, and the rows
        /// are returned either way.
        /// </summary>
        public DataSet GetLocksChanged(int pnlno, bool newweek)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlNo", DbType.Int32, pnlno);
            paramList.AddParam("NewWeek", DbType.Boolean, newweek);
            DataSet recs = GetDBQuery("GetLocksChanged", paramList);
            if (recs.GotData()) DBExecCommand("ResetLockChanged", paramList);
            return recs;
        }

        public DataSet GetLockIPs(int cluster)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ZENMEZONo", DbType.Int32, cluster);
            return GetDBQuery("GetLockPIs", paramList);
        }

        /// <summary>
        /// Level is sent as LockdownID here, but as ThreatNo in GetThreatLocksInArea below.
        /// </summary>
        public DataSet GetLocksAndThreatCats(int ZENMEZONo, int Level)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            paramList.AddParam("LockdownID", DbType.Int32, Level);
            return GetDBQuery("GetLocksAndThreatCats", paramList);
        }

        public DataSet GetThreatLocksInArea(int ZENMEZONo, int Level)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            paramList.AddParam("ThreatNo", DbType.Int32, Level);
            return GetDBQuery("GetThreatLocksInArea", paramList);
        }

        public DataSet GetLocksWithApbEntry(int apbarea)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ApbEntry", DbType.Int32, apbarea);
            return GetDBQuery("GetLocksWithApbEntry", paramList);
        }

        public DataSet GetLocksWithApbExit(int apbarea)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ApbExit", DbType.Int32, apbarea);
            return GetDBQuery("GetLocksWithApbExit", paramList);
        }

        /// <summary>
        /// Reads the lock for a panel and inspects only the first row. It runs SetLockChanged when
        /// LockUpdateSchedule is above 1 and LockChanged is null or false. For example, a schedule
        /// of 2 with LockChanged DBNull sets the flag. A schedule of 1, or LockChanged already
        /// true, leaves it alone. Cast or command errors are logged, and the rows are returned
        /// regardless.
        /// </summary>
        public DataSet CheckSchedUpdates(int pnlno)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlNo", DbType.Int32, pnlno);
            DataSet recs = GetDBQuery("GetSelectedLock", paramList);

            if (recs.GotData())
            {
                DataRow row = recs.Tables[0].Rows[0];
                try
                {
                    // The DBNull test comes first, so the short-circuiting || never casts DBNull
                    // to bool. A null or non-int LockUpdateSchedule still throws, and the catch
                    // below handles it.
                    if ((int)row["LockUpdateSchedule"] > 1 &&
                    (row["LockChanged"] == DBNull.Value || !((bool)row["LockChanged"])))
                    {
                        DBExecCommand("SetLockChanged", paramList);
                    }
                }
                catch (Exception ex)
                {
                    if (Log != null)
                        Log.ErrorFormat("CheckSchedUpdates() Error: {0}", ex);
                }
            }
            return recs;
        }

        /// <summary>
        /// Runs the same GetSelectedLock query as CheckSchedUpdates but never touches the
        /// lock-changed flag.
        /// </summary>
        public DataSet GetLockForGateway(int pnlno)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlNo", DbType.Int32, pnlno);
            return GetDBQuery("GetSelectedLock", paramList);
        }

        public DataSet LockAddressForGateway(int comport, int hcsno)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ComPort", DbType.Int32, comport);
            paramList.AddParam("ZENMEZONo", DbType.Int32, hcsno);
            return GetDBQuery("LockAddressForGateway", paramList);
        }

        public DataSet GetLockFromLockId(string lockid)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("LockId", DbType.String, lockid);
            return GetDBQuery("GetLockFromLockId", paramList);
        }

        public DataSet GetNewLock(int Cluster, int ComPort, int LockAddress)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("ZENMEZONo", DbType.Int32, Cluster);
            paramList.AddParam("ComPort", DbType.Int32, ComPort);
            paramList.AddParam("Address", DbType.Int32, LockAddress);
            return GetDBQuery("GetNewLock", paramList);
        }

        public DataSet GetPanelFromNumber(int pnlno)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlNo", DbType.Int32, pnlno);
            return GetDBQuery("GetPanelFromNumber", paramList);
        }

        public DataSet GetRelayForDownload(int pnlno, int relno)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlNo", DbType.Int32, pnlno);
            paramList.AddParam("RelNo", DbType.Int32, relno);
            return GetDBQuery("GetRelayForDownload", paramList);
        }

        #endregion

        #region Page BL Methods
        public DataSet GetNextPanel()
        {
            return GetDBQuery("GetNextPanel", null);
        }
        #endregion

        #region Get Panel Status Methods - From LiveEvent Database

        public DataSet GetLockStatus(int comport, int pnlno)
        {
            QueryParamList list = new QueryParamList();
            list.AddParam("ComPort", DbType.Int32, comport);
            list.AddParam("PnlRef", DbType.Int32, pnlno);
            return GetDBQuery("GetLockStatus", list);
        }

        /// <summary>
        /// Queries the company's live events database rather than the default one. The error text
        /// returned through result is discarded, so a caller only sees whatever data set the helper
        /// returns.
        /// </summary>
        public DataSet GetPanelStatus(int hcsno, int pnlno, int companyNumber)
        {
            var result = "";
            QueryParamList list = new QueryParamList();
            list.AddParam("Hcsno", DbType.Int32, hcsno);
            list.AddParam("PnlRef", DbType.Int32, pnlno);
            return GetLiveEventDBQuery("GetPanelStatus", list, companyNumber, ref result);
        }

        public DataSet GetAllPanelsStatus(int hcsno, int companyNumber)
        {
            string result = "";
            var list = new QueryParamList();
            list.AddParam("Hcsno", DbType.Int32, hcsno);
            return GetLiveEventDBQuery("GetAllPanelsStatus", list, companyNumber, ref result);
        }

        public DataSet GetLocksStatusByComPort(int comport)
        {
            var qpl = new QueryParamList();
            qpl.AddParam("ComPort", DbType.Int32, comport);
            return GetDBQuery("GetLocksStatusByComPort", qpl);
        }

        public DataSet GetAllWirelessComPorts(QueryParamList qpl)
        {
            return GetDBQuery("GetAllWirelessComPorts", qpl);
        }

        /// <summary>
        /// Picks the query by parameter count. Exactly one parameter uses the by-cluster variant,
        /// and any other count, including zero, uses the general query. For example, a list holding
        /// only a cluster number goes to GetWirelessComPortsByZenmezo.
        /// </summary>
        public DataSet GetWirelessComPorts(QueryParamList qpl)
        {
            if (qpl.Count == 1)
            {
                return GetDBQuery("GetWirelessComPortsByZenmezo", qpl);               
            }
            return GetDBQuery("GetWirelessComPorts", qpl);        
        }

        public DataSet GetWirelessGatewaysWithStatus(QueryParamList qpl)
        {           
            return GetDBQuery("GetWirelessGatewaysWithStatus", qpl);
        }

        public DataSet GetWirelessGatewaysStatusWithPartition(string pPartitionID)
        {
            QueryParamList list = new QueryParamList();
            list.AddParam("PartitionID", DbType.String, pPartitionID);
            return GetDBQuery("GetWirelessGatewaysStatusWithPartition", list);
        }

        /// <summary>
        /// The workstation argument is sent as ZENMEZONo, the same name other methods use for the
        /// cluster number.
        /// </summary>
        public DataSet GetLocksInComPort(int port, int workstation)
        {
            QueryParamList searchkeys = new QueryParamList();
            searchkeys.AddParam("ComPort", DbType.Int32, port);
            searchkeys.AddParam("ZENMEZONo", DbType.Int32, workstation);
            return GetDBQuery("GetLocksInComPort", searchkeys);
        }

        public DataSet GetUnAssignedlock(int hcsno)
        {
            QueryParamList searchkeys = new QueryParamList();
            searchkeys.AddParam("ZENMEZONo", DbType.Int32, hcsno);
            return GetDBQuery("GetUnAssignedLock", searchkeys);
        }

        public DataSet GetUnAssignedComPorts(int hcsno)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("ZENMEZONo", DbType.Int32, hcsno);
            return GetDBQuery("GetUnAssignedComPorts", parameters);
        }

        #endregion Get Panel Status Methods - From LiveEvent Database

        #region Methods supporting gateway

        public DataSet GetLocksForCom(int comport, int hcsno)
        {
            QueryParamList paramlist = new QueryParamList();
            paramlist.AddParam("ComPort", DbType.Int32, comport);
            paramlist.AddParam("ZENMEZONo", DbType.Int32, hcsno);
            return GetDBQuery("GetLocksForCom", paramlist);
        }

        public DataSet LockExists(int address, int hcsno, int comport)
        {
            QueryParamList paramlist = new QueryParamList();
            paramlist.AddParam("Address", DbType.Int32, address);
            paramlist.AddParam("ZENMEZONo", DbType.Int32, hcsno);
            paramlist.AddParam("ComPort", DbType.Int32, comport);
            return GetDBQuery("LockExists", paramlist);
        }

        public DataSet LockGuidExistsByLockId(string pLockId)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("LockId", DbType.String, pLockId);
            return GetDBQuery("LockGuidExistsByLockId", paramList);
        }

        public DataSet GetComFromMac(string MACAddress)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("MACAddress", DbType.String, MACAddress);
            return GetDBQuery("GetComFromMac", paramList);
        }

        public string SaveComFromMac(QueryParamList param, int pCompanyNumber)
        {
            return DBExecCommand("SaveComFromMac", param, pCompanyNumber);
        }


        public DataSet GetComFromComPort(int comport, int ZENMEZONo)
        {
            var paramlist = new QueryParamList();
            paramlist.AddParam("ComPort", DbType.Int32, comport);
            paramlist.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            return GetDBQuery("GetComFromComPort", paramlist);
        }


        /// <summary>
        /// An rf of 0 means every repeater on that cluster and port, and rfAddress is not added.
        /// Any other value, for example 5, adds rfAddress 5 and queries that single repeater.
        /// </summary>
        public DataSet GetRepeaterStatus(int hcsno, int comport, int rf)
        {
            QueryParamList paramlist = new QueryParamList();
            paramlist.AddParam("Cluster", DbType.Int32, hcsno);
            paramlist.AddParam("ComPort", DbType.Int32, comport);
            if (rf == 0)
            {
                return GetDBQuery("GetAllRepeaterStatus", paramlist);
            }
            paramlist.AddParam("rfAddress", DbType.Int32, rf);
            return GetDBQuery("GetRepeaterStatus", paramlist);
        }

        public DataSet GetGatewayStatus(string macaddress)
        {
            QueryParamList paramlist = new QueryParamList();
            paramlist.AddParam("MACAddress", DbType.String, macaddress);
            return GetDBQuery("GetGatewayStatus", paramlist);
        }

        public DataSet StatusForAllGateways()
        {
            return GetDBQuery("StatusForAllGateways", null);
        }

        /// <summary>
        /// Returns true when the query yields data. Exceptions are logged and give false, so false
        /// can mean either not found or a failed query.
        /// </summary>
        public bool ReaderExists(int pnl, int rdr, int pCompanyNumber)
        {
            bool recExists = false;
            try
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("PnlRef", DbType.Int32, pnl);
                paramList.AddParam("RdrNo", DbType.Int32, rdr);
                DataSet recs = GetDBQuery("ReaderExists", paramList);
                recExists = recs.GotData();
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("ReaderExists() Error: {0}", ex);
            }
            return recExists;
        }

        /// <summary>
        /// Runs the FloorExists query with the floor, elevator facility, object id and addingNew
        /// flag. When adding, any data counts as a match. When editing, the first table must also
        /// contain at least one row. Exceptions are logged and give false.
        /// </summary>
        public bool FlowNumberExists(int floorNo, int elevatorFacility, Guid caObjectId, bool addingNew, int pCompanyNumber)
        {
            bool recExists = false;
            try
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("FloorNumber", DbType.Int32, floorNo);
                paramList.AddParam("ElevFacilityId", DbType.Int32, elevatorFacility);
                paramList.AddParam("caObjectId", DbType.Guid, caObjectId);
                paramList.AddParam("addingNew", DbType.Boolean, addingNew);
                DataSet recs = GetDBQuery("FloorExists", paramList);
                if (addingNew)
                {
                    recExists = recs.GotData();
                }
                else
                {
                    if (recs.GotData())
                    {
                        recExists = recs.Tables[0].Rows.Count > 0;

                    }
                }

            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("FloorExists() Error: {0}", ex);
            }
            return recExists;
        }

        /// <summary>
        /// Matches on server IP, server type and workstation name together. A failure is logged and
        /// reported as false.
        /// </summary>
        public bool ElevatorServerExists(string pServerIp, string pWorkStationName, int pServerType, int pCompanyNumber)
        {
            bool recExists = false;
            try
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("ServerIP", DbType.String, pServerIp);
                paramList.AddParam("ServerType", DbType.Int32, pServerType);
                paramList.AddParam("WorkstationName", DbType.String, pWorkStationName);
                DataSet recs = GetDBQuery("ElevServerExists", paramList);
                recExists = recs.GotData();
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("ElevatorServerExists() Error: {0}", ex);
            }
            return recExists;
        }

        /// <summary>
        /// Unlike the checks above, this has no try, so query exceptions reach the caller. A null
        /// result gives false, but a data set with no tables would throw on Tables[0].
        /// </summary>
        public bool PanelExists(int pnl)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlNo", DbType.Int32, pnl);
            DataSet recs = GetDBQuery("PanelExists", paramList);
            return recs != null && recs.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Returns whether any lock holds this address on the given port and cluster. There is no
        /// exception handling here.
        /// </summary>
        public bool LockAddressAssigned(int address, int comport, int hcsno)
        {
            QueryParamList searchkeys = new QueryParamList();
            searchkeys.AddParam("Address", DbType.Int32, address);
            searchkeys.AddParam("ComPort", DbType.Int32, comport);
            searchkeys.AddParam("ZENMEZONo", DbType.Int32, hcsno);
            DataSet recs = GetDBQuery("LockAddressAssigned", searchkeys);
            return recs.GotData();
        }

        /// <summary>
        /// Returns true when the address, port and cluster combination conflicts. When adding, any
        /// existing row is a conflict. When editing, it is a conflict only if none of the rows
        /// belongs to pnl. For example, editing panel 7 with a row for panel 7 gives false, while
        /// rows only for panel 9 give true. Errors are logged and give false.
        /// </summary>
        public bool CheckPanelByAddressComZenmezo(int pnl, int address, int comport, int hcsno, bool addingNew)
        {
            bool retVal = false;
            try
            {
                QueryParamList searchkeys = new QueryParamList();
                searchkeys.AddParam("Address", DbType.Int32, address);
                searchkeys.AddParam("ComPort", DbType.Int32, comport);
                searchkeys.AddParam("ZENMEZONo", DbType.Int32, hcsno);
                DataSet recs = GetDBQuery("LockAddressAssigned", searchkeys);
                if (recs.GotData())
                {
                    if (addingNew) retVal = true;
                    if (!addingNew)
                    {
                        // The filter is built from an int, so the DataTable.Select expression is
                        // always a plain numeric comparison.
                        DataRow[] rows = recs.Tables[0].Select("PnlNo = " + pnl);
                        retVal = (rows == null || rows.Length == 0);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("CheckPanelByAddressComZenmezo() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// This and the following writers pass the caller's list and company number straight to
        /// DBExecCommand under a named command and return its error text, with null or empty
        /// meaning success.
        /// </summary>
        public string InsertLockStatus(QueryParamList param, int pCompanyNumber)
        {
            return DBExecCommand("insertlockstatus", param, pCompanyNumber);
        }

        public string UpdateLockStatus(QueryParamList param, int pCompanyNumber)
        {
            return DBExecCommand("updatelockstatus", param, pCompanyNumber);
        }

        public string UpdateLockStatusBattery(QueryParamList param, int pCompanyNumber)
        {
            return DBExecCommand("UpdateLockStatusBattery", param, pCompanyNumber);
        }

        public string DeleteLockStatusByPanel(QueryParamList param, int pCompanyNumber)
        {
            return DBExecCommand("deletelockstatusbypanel", param, pCompanyNumber);
        }

        public string AddNewLock(QueryParamList param, int pCompanyNumber)
        {
            return DBExecCommand("addnewlock", param, pCompanyNumber);
        }

        /// <summary>
        /// The caller must supply every parameter the replacelockrecord command expects. Nothing is
        /// added here.
        /// </summary>
        public string ReplaceLockRecord(QueryParamList param, int CompanyNumber)
        {
            return DBExecCommand("replacelockrecord", param, CompanyNumber);
        }

        #endregion
    }
}
