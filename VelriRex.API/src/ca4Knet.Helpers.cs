using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.KnownObjects.API;
using VelriRex.Logging;
using VelriRex.Messaging;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;

namespace VelriRex.API
{
    /// <summary>
    /// The members of ca4Knet that the other pieces call and that none of them holds: connection,
    /// alert subscriber and status polling, logging, the badge and lock helpers, and the badge
    /// validation helpers (schedules, APB codes) that follow the communications server's rules.
    /// </summary>
    public partial class ca4Knet
    {
        private static readonly ILog Log = Logger.GetLogger("VelriRex.API");

        // Statuses that count as an access (same list as the wireless alert service).
        private static readonly int[] AccessType = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 18, 20, 21, 26, 27 };

        private int BadgeOpInterval = 0;
        private string _replaceLockId;

        #region Connection, subscriber, polling

        private bool CheckMblConnection()
        {
            return ClientData.EnsureConnectionSetup(true, false);
        }

        private void StartAlertSubscriber()
        {
            if (_alertSubscriber == null)
            {
                _alertSubscriber = new SubscriberObject("VelriRex API");
                _alertSubscriber.DataEvent += AlertSubscriber_DataEvent;
            }
            if (!_alertSubscriber.Active)
                _alertSubscriber.Active = true;
        }

        /// <summary>
        /// Each alert that reaches the subscriber goes to OnEventReceived as a one-row table of its properties.
        /// </summary>
        private void AlertSubscriber_DataEvent(object sender, VelriRex.Messaging.DataEventArgs sde)
        {
            caAlertData alert = sde?.DataPacket?.DataObject as caAlertData;
            if (alert == null || OnEventReceived == null)
                return;
            DataTable dt = new DataTable("Event");
            var props = typeof(caAlertData).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            foreach (var p in props)
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            dt.Rows.Add(props.Select(p => p.GetValue(alert) ?? DBNull.Value).ToArray());
            OnEventReceived(dt);
        }

        private void SetOperatorLanguageToCulture()
        {
            try
            {
                if (Oper != null && Oper.LanguageId > 0)
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(Oper.LanguageId);
            }
            catch (CultureNotFoundException)
            {
            }
        }

        private void InitializeBadgeOpSetting()
        {
            int.TryParse(ConfigurationManager.AppSettings["BadgeOpInterval"], out BadgeOpInterval);
        }

        /// <summary>
        /// Every second the panel, lock, gateway and intrusion panel statuses are read, every five
        /// seconds the servers, stations, threat levels and lockdowns; a table that differs from the
        /// one read before goes to OnZenmezoStatusChanged.
        /// </summary>
        private void InitializeZenmezoStatusPolling()
        {
            lock (objlck)
            {
                if (isPollingInitialized)
                    return;
                isPollingInitialized = true;
                OneSecTimer = new System.Timers.Timer(1000);
                OneSecTimer.Elapsed += (s, e) => PollStatus(false);
                FiveSecTimer = new System.Timers.Timer(5000);
                FiveSecTimer.Elapsed += (s, e) => PollStatus(true);
                OneSecTimer.Start();
                FiveSecTimer.Start();
            }
        }

        private void StopPollingTimer()
        {
            lock (objlck)
            {
                OneSecTimer?.Stop();
                FiveSecTimer?.Stop();
                OneSecTimer = FiveSecTimer = null;
                isPollingInitialized = false;
            }
        }

        private void PollStatus(bool slow)
        {
            if (!apiReady || !Monitor.TryEnter(objlck))
                return;
            try
            {
                if (slow)
                {
                    CheckStatus("Server", ref lastServerStatusChecked, ref dtTempServers, GetServers);
                    CheckStatus("Station", ref lastStationChecked, ref dtTempStations, GetStations);
                    CheckStatus("ThreatLevel", ref lastThreatLevelStatusChecked, ref dtTempThreatLevelStatus, GetActiveThreatLevels);
                    CheckStatus("Lockdown", ref lastLockdownStatusChecked, ref dtTempLockdownStatus, GetLockdownStatus);
                }
                else
                {
                    CheckStatus("Panel", ref lastPanelStatusChecked, ref dtTempPanelStatus, GetPanelStatus);
                    CheckStatus("Lock", ref lastLockStatusChecked, ref dtTempLocksStatus, GetLocksStatus);
                    CheckStatus("Gateway", ref lastGatewayStatusChecked, ref dtTempWirelessGateway, GetGatewaysStatus);
                    CheckStatus("Telratix", ref lastTelratixStatusChecked, ref dtTempTelratixDeviceStatus, GetTelratixStatus);
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Status polling: " + ex.Message);
            }
            finally
            {
                Monitor.Exit(objlck);
            }
        }

        private void CheckStatus(string type, ref DateTime lastChecked, ref DataTable previous, Func<DataTable> read)
        {
            lastChecked = DateTime.Now;
            DataTable current = read();
            if (current == null)
                return;
            if (previous != null && TableText(previous) != TableText(current))
                OnZenmezoStatusChanged?.Invoke(new ZenmezoMessage(type, current, lastChecked));
            previous = current;
        }

        private static string TableText(DataTable dt)
        {
            return string.Join("\n", dt.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        #endregion

        #region Logging

        public void EnabledLogs(bool isEnabledLog)
        {
            _EnabledLog = isEnabledLog;
        }

        private void LogData(string text)
        {
            if (_EnabledLog)
                Log.Info(text);
        }

        private void WriteResultLog(string function, string result)
        {
            LogData(string.Format("{0} result --> {1}", function, result));
        }

        #endregion

        #region Badges

        private string InsertBadge(ushort Facility, ulong Badge, string FirstName, string LastName, string MI, params ushort[] AGNos)
        {
            return InsertBadgeInfo(new BadgeInfo { Facility = Facility, Badge = (long)Badge, FirstName = FirstName, LastName = LastName, MI = MI, Enabled = 1, AGNos = AccessGroups(AGNos), BCategories = new short[0] });
        }

        private string UpdateBadge(ushort Facility, ulong Badge, string FirstName, string LastName, string MI, params ushort[] AGNos)
        {
            return UpdateBadgeInfo(new UpdateBadgeInfo { Facility = Facility, Badge = (long)Badge, FirstName = FirstName, LastName = LastName, MI = MI, Enabled = -1, AGNos = AccessGroups(AGNos) });
        }

        // Access group 0 leaves its slot empty.
        private static short[] AccessGroups(ushort[] agNos)
        {
            return agNos.Where(a => a > 0).Select(a => (short)a).ToArray();
        }

        private void BadgeEnableDisable(ushort Facility, ulong Badge, bool enable)
        {
            lastError = UpdateBadgeInfo(new UpdateBadgeInfo { Facility = Facility, Badge = (long)Badge, Enabled = enable ? 1 : 0 });
        }

        private string DeleteBadge(ulong Badge, ushort Facility)
        {
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("Badge", DbType.Int64, (long)Badge);
            qpl.AddParam("Facility", DbType.Int32, (int)Facility);
            DataSet ds = ClientData.SqlQuery("SELECT PersonID, caObjectID FROM Badge WHERE Badge = @Badge AND Facility = @Facility", qpl);
            if (!MiscUtils.GotData(ds))
                return "Badge not found!";
            DataRow dr = ds.Tables[0].Rows[0];
            qpl.AddParam("PersonID", DbType.Guid, (Guid)dr["PersonID"]);
            return ClientData.DeleteBadge(qpl, (Guid)dr["caObjectID"]);
        }

        private void AddNewAccessGroup(BusinessLayerClass bc, ushort pAGNo, int pSeqNo, ulong Badge, uint Facility)
        {
            DataTable dt = bc.WriteData.Data.Tables["BadgeAccess"];
            DataRow dr = dt.NewRow();
            dr["LastUpdated"] = DateTime.UtcNow;
            dr["caObjectID"] = Guid.NewGuid();
            dr["Badge"] = Badge;
            dr["Facility"] = Facility;
            dr["PointAccess"] = false;
            dr["AGSeq"] = pSeqNo;
            dr["AGroupNo"] = pAGNo;
            dr["UTCOffset"] = MiscUtils.GetUTCOffset;
            dt.Rows.Add(dr);
        }

        private void AddNewBadgeCategory(BusinessLayerClass bc, ushort pCatNo, ulong Badge, uint Facility)
        {
            DataTable dt = bc.WriteData.Data.Tables["BadgeCategories"];
            DataRow dr = dt.NewRow();
            dr["Badge"] = Badge;
            dr["Facility"] = Facility;
            dr["CatNumber"] = pCatNo;
            dt.Rows.Add(dr);
        }

        private void AddNewReaderCategory(BusinessLayerClass bc, ushort pCatNo, int PanelNo, int ReaderNo)
        {
            DataTable dt = bc.WriteData.Data.Tables["ReaderCategories"];
            DataRow dr = dt.NewRow();
            dr["CatNumber"] = pCatNo;
            dr["PnlRef"] = PanelNo;
            dr["RdrNo"] = ReaderNo;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Fills the badge columns that may not be null, so a new badge row can be saved; the
        /// caller sets the real values afterwards.
        /// </summary>
        private void SetBadgeDefaults(DataRow dr)
        {
            foreach (string c in new[] { "Enabled", "Resident", "InitLoad" })
                dr[c] = true;
            foreach (string c in new[] { "Track", "Shunt", "DurUse", "Escort", "VehicleTag", "MApbExempt" })
                dr[c] = false;
            foreach (string c in new[] { "AccessTime", "ShuntId", "UseCount", "HolidayCalendar", "AgencyCode", "OrgCategory", "OrgAssoc", "SiteNo",
                "FirstInControl", "issue", "series", "PersPIVId", "OrgId", "TELRATIXPermissionId", "BadgeType" })
                dr[c] = 0;
            dr["APBArea"] = 255;
            dr["APBSet"] = 3;
            dr["caObjectID"] = Guid.NewGuid();
        }

        private string AddToPartitionNoId(Guid g)
        {
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("id", DbType.Guid, g);
            return ClientData.AddToPartition(Guid.Empty, qpl, ClientData.CurrentOperator.OperatorId);
        }

        private string AssignedtoPartition(Guid[] partitionIds, Guid objectId)
        {
            string err = string.Empty;
            foreach (Guid partitionId in partitionIds)
            {
                QueryParamList qpl = new QueryParamList();
                qpl.AddParam("id", DbType.Guid, objectId);
                err = ClientData.AddToPartition(partitionId, qpl, ClientData.CurrentOperator.OperatorId);
                if (!string.IsNullOrEmpty(err))
                    break;
            }
            return err;
        }

        /// <summary>
        /// The object leaves every partition it is in and joins the given ones.
        /// </summary>
        private string UpdateAssignedtoPartition(Guid[] partitionIds, Guid objectId, int objectType)
        {
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("id", DbType.Guid, objectId);
            string err = ClientData.DeletePartition(qpl, false);
            return string.IsNullOrEmpty(err) ? AssignedtoPartition(partitionIds, objectId) : err;
        }

        /// <summary>
        /// Sets the badge's APB state after a read: mode 0 out, 1 in, 2 ALP, 3 two-sided; with
        /// setArea the badge's area becomes the reader's area.
        /// </summary>
        private void ResetBadgeAPB(ulong badge, ushort facility, ushort mode, ushort area, bool setArea)
        {
            string err = string.Empty;
            ClientData.SetBadgeAPB(facility, (long)badge, mode, ref err);
            if (setArea)
            {
                QueryParamList qpl = new QueryParamList();
                qpl.AddParam("APBArea", DbType.Int32, (int)area);
                qpl.AddParam("Badge", DbType.Int64, (long)badge);
                qpl.AddParam("Facility", DbType.Int32, (int)facility);
                ClientData.SqlQuery("UPDATE Badge SET APBArea = @APBArea WHERE Badge = @Badge AND Facility = @Facility", qpl, ref err);
            }
            if (!string.IsNullOrEmpty(err))
                LogData("ResetBadgeAPB: " + err);
        }

        private void SendCodedMessage(int key, int id)
        {
            caCodedMessageData message = new caCodedMessageData();
            message.CodedMessageId = id;
            message.CodedMessageStr = key.ToString();
            SubscriptionUtility.Instance.SendToServer(1234, "", message);
        }

        #endregion

        #region Schedules

        /// <summary>
        /// True when a time block of the schedule holds the panel's local time: days from DayFrom to
        /// DayTo (Sunday 0), from FrHr:FrMin up to ToHr:ToMin, ToHr 0 meaning the end of the day.
        /// </summary>
        private bool ScheduleIsValid(int sched, int panelNo)
        {
            DataSet ds = ClientData.GetTimezone(sched);
            if (!MiscUtils.GotData(ds))
                return false;
            DateTime now = GetPanelLocalTime(panelNo);
            int day = (int)now.DayOfWeek, minute = now.Hour * 60 + now.Minute;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                int from = dr["FrHr"].NullableIntToInt() * 60 + dr["FrMin"].NullableIntToInt();
                int to = dr["ToHr"].NullableIntToInt() * 60 + dr["ToMin"].NullableIntToInt();
                if (to == 0) to = 24 * 60;
                if (day >= dr["DayFrom"].NullableIntToInt() && day <= dr["DayTo"].NullableIntToInt() && minute >= from && minute < to)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The schedules under which the badge's access groups open the reader; holidayBadge tells
        /// whether one of them holds the holiday day code (8).
        /// </summary>
        private List<int> GetAllSchedulesForReader(int panelNo, int readerNo, long badge, int facility, ref bool holidayBadge)
        {
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("PnlNo", DbType.Int32, panelNo);
            qpl.AddParam("RdrNo", DbType.Int32, readerNo);
            qpl.AddParam("Badge", DbType.Int64, badge);
            qpl.AddParam("Facility", DbType.Int32, facility);
            DataSet ds = ClientData.SqlQuery("SELECT DISTINCT v.TimeZoneID FROM ca_vw_ReaderAccessGroupTimeZone v INNER JOIN BadgeAccess ba ON ba.AGroupNo = v.AccessGroupID " +
                "WHERE ba.Badge = @Badge AND ba.Facility = @Facility AND v.PanelID = @PnlNo AND v.ReaderID = @RdrNo", qpl);
            List<int> schedules = new List<int>();
            if (MiscUtils.GotData(ds))
                schedules = ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[0].NullableIntToInt()).ToList();
            holidayBadge = schedules.Any(s => { DataSet tz = ClientData.GetTimezone(s); return tz.GotData() && tz.Tables[0].Rows.Cast<DataRow>().Any(r => r["DayTo"].NullableIntToInt() == 8); });
            return schedules;
        }

        #endregion

        #region Event and audit queries

        /// <summary>
        /// The audit rows of one database between the two dates (US text, as the caller formats
        /// them); mode 1 reads a database of this server, mode 2 one of a linked server.
        /// </summary>
        private string BuildAuditTrailSql(Guid operatorId, int mode, string server, string database, string startDate, string endDate, ref QueryParamList paramList)
        {
            paramList = new QueryParamList();
            paramList.AddParam("StartDate", DbType.DateTime, DateTime.Parse(startDate, CultureInfo.GetCultureInfo("en-US")));
            paramList.AddParam("EndDate", DbType.DateTime, DateTime.Parse(endDate, CultureInfo.GetCultureInfo("en-US")));
            string source = (mode == 2 ? "[" + server.Replace("]", "]]") + "]." : "") + "[" + database.Replace("]", "]]") + "].dbo.AuditList";
            return "SELECT * FROM " + source + " WHERE RevisionStamp BETWEEN @StartDate AND @EndDate ORDER BY RevisionStamp";
        }

        /// <summary>
        /// Keeps the archive databases whose DateFrom..DateTo span meets the requested range; a
        /// database with no dates is kept.
        /// </summary>
        private DataTable FilterOutEventDbByDates(DataTable databases, string startDate, string endDate)
        {
            CultureInfo us = CultureInfo.GetCultureInfo("en-US");
            DateTime start = DateTime.Parse(startDate, us), end = DateTime.Parse(endDate, us);
            DataTable result = databases.Clone();
            foreach (DataRow dr in databases.Rows)
            {
                bool hasDates = databases.Columns.Contains("DateFrom") && databases.Columns.Contains("DateTo");
                if (!hasDates || dr["DateFrom"] == DBNull.Value || dr["DateTo"] == DBNull.Value
                    || (Convert.ToDateTime(dr["DateFrom"]) <= end && Convert.ToDateTime(dr["DateTo"]) >= start))
                    result.ImportRow(dr);
            }
            return result;
        }

        /// <summary>
        /// The events of the live event database between two local times, of one badge when given.
        /// </summary>
        private DataSet GetHistoryEventsDS(DateTime startDate, DateTime endDate, long? badge, int? facility)
        {
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("StartDate", DbType.DateTime, startDate.AddMinutes(-MiscUtils.GetUTCOffset));
            qpl.AddParam("EndDate", DbType.DateTime, endDate.AddMinutes(-MiscUtils.GetUTCOffset));
            string sql = "SELECT *, '' AS ScrName FROM Event WHERE EDate BETWEEN @StartDate AND @EndDate";
            if (badge.HasValue)
            {
                sql += " AND Badge = @Badge";
                qpl.AddParam("Badge", DbType.Int64, badge.Value);
            }
            if (facility.HasValue)
            {
                sql += " AND Facno = @Facility";
                qpl.AddParam("Facility", DbType.Int32, facility.Value);
            }
            return ClientData.ExecuteSqlQueryToEventDB(sql + " ORDER BY EDate", qpl);
        }

        #endregion

        #region Wireless locks

        private string RemoveLock(ushort pZENMEZONo, ushort pComport, string pLockID)
        {
            ThreadSafeGateway gateway = GetGateway(pZENMEZONo, pComport);
            ThreadSafeLock lck = gateway?.Locks.FirstOrDefault(l => l.LockId == pLockID);
            if (lck == null)
                return "Lock not found!";
            bool hadError;
            gateway.RemoveLock(lck, out hadError, true);
            return hadError ? "Lock removed from the database; the gateway did not confirm." : "";
        }

        /// <summary>
        /// Searches for the lock pReplaceWithLockID; once found it takes the place of pLockID (see DoReplaceLock).
        /// </summary>
        private string ReplaceLock(ushort pZENMEZONo, ushort pComport, ushort pLockSearchNo, string pLockID, string pReplaceWithLockID, ushort pOperation)
        {
            _replaceLockId = pLockID;
            return AddLock(pZENMEZONo, pComport, pLockSearchNo, pReplaceWithLockID, pOperation);
        }

        private void DoReplaceLock(ThreadSafeLock newLock)
        {
            ThreadSafeLock old = _selectedgateway.Locks.FirstOrDefault(l => l.LockId == _replaceLockId);
            if (old != null)
            {
                bool hadError;
                _selectedgateway.RemoveLock(old, out hadError);
                newLock.LockAddress = old.LockAddress;
            }
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("LockId1", DbType.String, _replaceLockId);
            qpl.AddParam("LockId2", DbType.String, newLock.LockId);
            qpl.AddParam("PanelType", DbType.Int32, LockTypeFinder.GetLockPanelType((int)newLock.LockType));
            qpl.AddParam("LockType", DbType.Int32, (int)newLock.LockType);
            qpl.AddParam("LockAssigned", DbType.Int32, 0);
            qpl.AddParam("LockExpAddress", DbType.Int32, newLock.RepeaterAddress);
            qpl.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
            qpl.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            lastError = ClientData.ReplaceLockRecord(qpl);
            if (string.IsNullOrEmpty(lastError) && !AssignLock(new[] { newLock }))
                lastError = "Lock " + newLock.LockId + " was not assigned to the gateway";
        }

        /// <summary>
        /// Brings the panel record of an existing lock up to date (and adds its missing readers).
        /// </summary>
        private DataRow SetupExistingLockRecord(int pnlNum, ThreadSafeGateway gateway, ThreadSafeLock lck)
        {
            DataSet ds = ClientData.GetPanelFromNumber(pnlNum);
            if (!MiscUtils.GotData(ds))
                return null;
            return SetupNewLockRecord(lck.LockId, pnlNum, MiscUtils.CheckStringNull("PanelName", ds.Tables[0].Rows[0]), gateway, lck);
        }

        private ThreadSafeGateway GetGateway(ushort pZENMEZONo, ushort pComport)
        {
            QueryParamList qParams = new QueryParamList();
            qParams.AddParam("ComPort", DbType.String, pComport);
            qParams.AddParam("ZENMEZONo", DbType.String, pZENMEZONo);
            DataSet ds = ClientData.GetResultSet("GetComPortByCom", qParams);
            return MiscUtils.GotData(ds) ? new ThreadSafeGateway(ds.Tables[0].Rows[0]) : null;
        }

        #endregion
    }

    /// <summary>
    /// Operation codes of the configuration calls: 0 insert, 1 delete, 2 update.
    /// </summary>
    public static class API_Constants
    {
        public enum API_Operations { Insert = 0, Delete = 1, Update = 2 }
    }

    public enum eColumnUpdateOptions { Insert = 0, Delete = 1, Update = 2 }

    public enum Operation { Addnew = 0, Delete = 1, Edit = 2 }

    public enum EventMessages { OBJ_ALERT_DATA = MessageIds.BroadcastAll }

    /// <summary>
    /// APBType of a reader: entrance, exit, or both sides (no APB without an area).
    /// </summary>
    public enum APBSide { APB_ENTRANCE = 0, APB_EXIT = 1, APB_BOTH = 2 }

    /// <summary>
    /// TAAPBType of a reader (the timed-attendance codes of the reader report: 16 in, 32 out, 48 in/out).
    /// </summary>
    public enum APBTimedSide { TAAPB_IN = 16, TAAPB_OUT = 32, TAAPB_ANY_OUT = 48 }

    /// <summary>
    /// Panel statuses of a read that the communications server files as APB in (2), APB out (4),
    /// their overridden forms (18, 20) and a plain valid entry (1). The area link results keep the
    /// direction of the read.
    /// </summary>
    public enum APBStatus
    {
        TAILGATE_IN = 1, POSITIVE_APB_IN = 2, NEGATIVE_APB_OUT = 4, BYPASSED_APB_IN = 18, BYPASSED_APB_OUT = 20,
        APB_LINK_ON_VACANT = POSITIVE_APB_IN, APB_LINK_ON_OCC = POSITIVE_APB_IN, APB_LINK_OUT_VACANT = NEGATIVE_APB_OUT, APB_LINK_OUT_OCC = NEGATIVE_APB_OUT
    }

    /// <summary>
    /// Timed-attendance statuses that the communications server files as TA out (3) and TA in (5).
    /// </summary>
    public enum TAWrite { TA_OUT = 3, TA_IN = 5 }

    /// <summary>
    /// Direction bits of an APB broadcast; 128 (no area) or 144 (area) is added to them.
    /// </summary>
    public enum APBRestrction { BR_XREC = 1, BR_WOUT = 2, BR_WIN = 4 }

    /// <summary>
    /// Maps table rows onto objects by column and property name.
    /// </summary>
    public static class DAL
    {
        public static List<T> CreateListFromTable<T>(DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            if (table == null)
                return list;
            var props = typeof(T).GetProperties().Where(p => p.CanWrite && table.Columns.Contains(p.Name)).ToList();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (var p in props)
                {
                    if (row[p.Name] == DBNull.Value)
                        continue;
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(item, t.IsInstanceOfType(row[p.Name]) ? row[p.Name] : Convert.ChangeType(row[p.Name], t, CultureInfo.InvariantCulture));
                }
                list.Add(item);
            }
            return list;
        }
    }
}
