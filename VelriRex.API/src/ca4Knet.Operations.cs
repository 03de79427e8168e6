using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.KnownObjects.API;
using VelriRex.KnownObjects.entities;
using VelriRex.Messaging;

namespace VelriRex.API
{
    /// <summary>
    /// The public calls of the API that its callers (the REST service, the mobile back end and the
    /// test window) make and that no other piece holds: manual controls, badge operations by
    /// parameters, in-list, APB resets and lookups. Each returns 0 (or data) on success; -1 and
    /// LastErrorStr otherwise, like the operations of the other pieces.
    /// </summary>
    public partial class ca4Knet
    {
        private int Result(string err)
        {
            lastError = err;
            return string.IsNullOrEmpty(err) ? 0 : -1;
        }

        private int Run(Func<string> operation)
        {
            if (!apiReady)
                return Result("API not ready. Log in first!");
            try
            {
                return Result(operation());
            }
            catch (Exception ex)
            {
                return Result(ex.Message);
            }
        }

        private DataTable Query(Func<DataSet> query)
        {
            if (!apiReady)
                return null;
            DataSet ds = query();
            return MiscUtils.GotTable(ds) ? ds.Tables[0] : null;
        }

        private static QueryParamList Params(params object[] nameTypeValue)
        {
            QueryParamList qpl = new QueryParamList();
            for (int i = 0; i < nameTypeValue.Length; i += 3)
                qpl.AddParam((string)nameTypeValue[i], (DbType)nameTypeValue[i + 1], nameTypeValue[i + 2]);
            return qpl;
        }

        #region Manual controls

        /// <summary>
        /// Operation 1 locks, 2 unlocks (for Time seconds when given), 3 unlocks and holds.
        /// </summary>
        public int DoorOperation(ushort Panel, ushort Door, ushort Time, ushort Operation, bool RequestStatusAfterManualControl = false)
        {
            return Run(() =>
            {
                ManualDoorControlType type = Operation == 1 ? ManualDoorControlType.Lock : Operation == 3 ? ManualDoorControlType.UnlockHold : ManualDoorControlType.Unlock;
                int cmd = (int)type;
                if (type == ManualDoorControlType.Unlock && Time > 0)
                    cmd |= 0x80;
                string err = ClientData.ManualDoorControl(Panel, Door, cmd, Time, type, ManualReaderControlType.None);
                if (string.IsNullOrEmpty(err) && RequestStatusAfterManualControl)
                    ClientData.RequestPanelStatus(Panel);
                return err;
            });
        }

        /// <summary>
        /// The door operation for a badge holder: only when the badge is valid at the reader now.
        /// </summary>
        public int DoorOperationByBadge(ushort Panel, ushort Door, long Badge, int Facility, ushort Time, ushort Operation, int PinCode = 0, bool RequestStatusAfterManualControl = false)
        {
            if (!apiReady)
                return Result("API not ready. Log in first!");
            bool isReaderOperation = false;
            int status = IsBadgeValidNow(Panel, Door, Badge, Facility, PinCode, false, ref isReaderOperation);
            if (Array.IndexOf(AccessType, status) < 0)
                return Result("Access denied (status " + status + ")");
            return DoorOperation(Panel, Door, Time, Operation, RequestStatusAfterManualControl);
        }

        /// <summary>
        /// Operation 1 momentarily on (for Seconds), 2 holds energized, 3 de-energizes.
        /// </summary>
        public int RelayOperation(ushort Panel, ushort Operation, ushort[] Relays, ushort RelayCount, ushort Seconds, bool RequestStatusAfterManualControl = false)
        {
            return Run(() =>
            {
                string err = null;
                foreach (ushort relay in (Relays ?? new ushort[0]).Take(RelayCount))
                {
                    err = ClientData.ManualRelayControl(Panel, relay, (ManualRelayControlType)Operation, Seconds);
                    if (!string.IsNullOrEmpty(err))
                        break;
                }
                if (string.IsNullOrEmpty(err) && RequestStatusAfterManualControl)
                    ClientData.RequestPanelStatus(Panel);
                return err;
            });
        }

        public int ReaderOperation(ushort Panel, ushort Reader, bool Enabled)
        {
            return Run(() => ClientData.ManualDoorControl(Panel, Reader, Enabled ? 1 : 2, 0, ManualDoorControlType.None, Enabled ? ManualReaderControlType.Enable : ManualReaderControlType.Disable));
        }

        public int PanelOperation(ushort Panel, bool Enabled)
        {
            return Run(() =>
            {
                string err = null;
                DataSet panel = ClientData.GetPanelFromNumber(Panel);
                if (!MiscUtils.GotData(panel))
                    return "Panel not Exist!";
                BusinessLayerClass bc = ClientData.GetData("Panel", Params("caObjectID", DbType.Guid, (Guid)panel.Tables[0].Rows[0]["caObjectID"]), ref err);
                if (bc == null || !string.IsNullOrEmpty(err))
                    return err ?? "Panel not Exist!";
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = Enabled;
                return ClientData.SetData(bc.WriteData);
            });
        }

        /// <summary>
        /// Operation 1 activates the link, 2 deactivates it, 3 sets it to normal.
        /// </summary>
        public int LinkOperation(ushort Panel, ushort Link, ushort Operation)
        {
            return Run(() => ClientData.ManualLinkControl(Panel, Link, (ManualLinkControlType)Operation));
        }

        public int LinkOperation(ushort Panel, ushort Link, bool Activate)
        {
            return LinkOperation(Panel, Link, (ushort)(Activate ? ManualLinkControlType.Activate : ManualLinkControlType.Deactivate));
        }

        /// <summary>
        /// Enabled runs the activity link; otherwise it is undone.
        /// </summary>
        public int ActivityLinkOperation(ushort Panel, ushort ActivityLink, bool Enabled)
        {
            return Run(() => ClientData.ManualActivityLinkControl(Panel, ActivityLink, Enabled ? 0 : 1));
        }

        public int LockdownArea(ushort AreaNo, bool LockEnable)
        {
            return Run(() =>
            {
                string err = ClientData.RequestLockDown(LockEnable, AreaNo, true);
                if (string.IsNullOrEmpty(err))
                    SendCodedMessage(AreaNo, 61);
                return err;
            });
        }

        public int LockdownAPBArea(ushort AreaNo, bool BLock)
        {
            return Run(() =>
            {
                string err = ClientData.RequestAPBAreaLockDown(AreaNo, BLock, true);
                if (string.IsNullOrEmpty(err))
                    SendCodedMessage(AreaNo, 62);
                return err;
            });
        }

        public int ThreatLevelActivate(ushort LevelNo, bool Activate)
        {
            return Run(() =>
            {
                string err = Activate ? ClientData.RequestActivateThreatLevel(LevelNo) : ClientData.RequestDeActivateThreatLevel(LevelNo);
                if (string.IsNullOrEmpty(err))
                    SendCodedMessage(LevelNo, 60);
                return err;
            });
        }

        public int ShuntGroupOperation(ushort ShuntGroupNo, ushort BActive)
        {
            return Run(() => ClientData.UpdateShuntGroup(BActive, ShuntGroupNo, 0));
        }

        public int TelratixAreaOperation(ushort Panel, ushort Areas, bool BArmDisarm)
        {
            return Run(() => ClientData.TelratixArmDisarm(Panel, Areas, BArmDisarm));
        }

        public int ExcecuteScript(ushort ScriptNo)
        {
            return Run(() => SubscriptionUtility.Instance.SendToServer(MessageIds.ExecuteScript, "Execute Script", (int)ScriptNo) ? null : "Script server not reached");
        }

        public int CategoryPresetControl(CategoryPresetControl CatPresetControl)
        {
            return Run(() =>
            {
                foreach (int panel in CatPresetControl.PanelNo ?? new int[0])
                    foreach (int cat in CatPresetControl.CategoryNo ?? new int[0])
                    {
                        string err = ClientData.ManualCategoryCounter(panel, cat, CatPresetControl.SetToValue, (SetCatCountCondition)CatPresetControl.SetCatCountCondition);
                        if (!string.IsNullOrEmpty(err))
                            return err;
                    }
                return null;
            });
        }

        /// <summary>
        /// Operation 0 adds the panel's counters, 1 deletes them, 2 updates them.
        /// </summary>
        public int CategoryCounterOperation(ushort pPanelNo, ushort pOperation, List<APICategoryCounter> aPICategoryCounters)
        {
            return Run(() =>
            {
                QueryParamList qpl = Params("PnlNo", DbType.Int32, (int)pPanelNo);
                if (pOperation == 1)
                    return DeleteItem("CategoryCounter", qpl);
                string err = null;
                BusinessLayerClass bc = pOperation == 0 ? ClientData.AddNewCategoryCounter(pPanelNo, ref err, false) : ClientData.GetData("CategoryCounter", qpl, ref err);
                if (bc == null || !string.IsNullOrEmpty(err))
                    return err ?? "Category counter not found!";
                DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                foreach (APICategoryCounter c in aPICategoryCounters ?? new List<APICategoryCounter>())
                {
                    DataRow dr = dt.Select("CatNo = " + c.CatNo).FirstOrDefault() ?? dt.Rows.Add(dt.NewRow().ItemArray);
                    dr["PnlNo"] = pPanelNo;
                    dr["CatNo"] = c.CatNo;
                    dr["Description"] = c.Description;
                    dr["LowWater"] = c.LowWater;
                    dr["HiWater"] = c.HiWater;
                    dr["EventMsg"] = c.EventMsg;
                    dr["Priority"] = c.Priority;
                    dr["RespReq"] = c.RespReq;
                }
                return ClientData.SetData(bc.WriteData);
            });
        }

        #endregion

        #region Badges

        public int BadgeOperation(ushort Facility, ulong Badge, string FirstName, string LastName, string MI, ushort[] AGNos, ushort Operation, Guid PersonId = default(Guid), int? PIN = -1)
        {
            return BadgeOperation(Facility, Badge, Facility, Badge, FirstName, LastName, MI, AGNos, Operation, PersonId, PIN);
        }

        /// <summary>
        /// Operation 0 adds, 1 deletes, 2 updates (moving the badge to NewBadge/NewFacility when they
        /// differ), 3 enables, 4 disables.
        /// </summary>
        public int BadgeOperation(ushort Facility, ulong Badge, ushort NewFacility, ulong NewBadge, string FirstName, string LastName, string MI, ushort[] AGNos, ushort Operation, Guid PersonId = default(Guid), int? PIN = -1)
        {
            if (!apiReady)
                return Result("API not ready. Log in first!");
            short[] groups = AGNos == null ? null : AccessGroups(AGNos);
            switch (Operation)
            {
                case 0:
                    return Result(InsertBadgeInfo(new BadgeInfo { Facility = Facility, Badge = (long)Badge, FirstName = FirstName, LastName = LastName, MI = MI, Enabled = 1, AGNos = groups ?? new short[0], BCategories = new short[0], PersonId = PersonId, PIN = PIN ?? -1 }));
                case 2:
                    return Result(UpdateBadgeInfo(new UpdateBadgeInfo { Facility = Facility, Badge = (long)Badge, NewFacility = NewFacility, NewBadge = NewBadge == Badge && NewFacility == Facility ? 0 : (long)NewBadge, FirstName = FirstName, LastName = LastName, MI = MI, Enabled = -1, AGNos = groups, PersonId = PersonId, PIN = PIN ?? -1 }));
                default:
                    return BadgeOperation(Facility, Badge, Operation);
            }
        }

        /// <summary>
        /// Operation 1 deletes the badge, 3 enables it, 4 disables it.
        /// </summary>
        public int BadgeOperation(ushort Facility, ulong Badge, ushort enable)
        {
            if (!apiReady)
                return Result("API not ready. Log in first!");
            if (enable == 1)
                return Result(DeleteBadge(Badge, Facility));
            if (enable == 3 || enable == 4)
            {
                BadgeEnableDisable(Facility, Badge, enable == 3);
                return Result(lastError);
            }
            return Result("Unknown badge operation " + enable);
        }

        public int PivBadgeOperation(ulong Badge, string FirstName, string LastName, string MI, ushort AgencyCode, ushort OrgCategory, ushort OrgAssoc, ushort SiteNo, ushort Issue, ushort Series, ulong PersPIVId, ushort OrgId, ushort[] AGNos, ushort Operation, Guid PersonId = default(Guid))
        {
            string pivData = string.Format("{0:X4}{1:X4}{2:X6}{3:X1}{4:X1}{5:X10}{6:X1}{7:X4}{8:X1}", AgencyCode, SiteNo, Badge, Series, Issue, PersPIVId, OrgCategory, OrgId, OrgAssoc);
            return PiviBadgeOperation(pivData, FirstName, LastName, MI, AGNos, Operation);
        }

        /// <summary>
        /// A PIV-I badge by its card data: operation 0 adds, 1 deletes, 2 updates, 3 enables, 4 disables.
        /// </summary>
        public int PiviBadgeOperation(string PivData, string FirstName, string LastName, string MI, ushort[] AGNos, ushort Operation)
        {
            AGNos = AGNos ?? new ushort[0];
            switch (Operation)
            {
                case 0: return Run(() => InsertPiviBadge(PivData, FirstName, LastName, MI, AGNos));
                case 1: return Run(() => DeletePiviBadge(PivData));
                case 2: return Run(() => UpdatePiviBadge(PivData, FirstName, LastName, MI, AGNos));
                case 3:
                case 4: return Run(() => PiviBadgeEnableDisable(PivData, Operation == 3));
                default: return Result("Unknown badge operation " + Operation);
            }
        }

        public int UpdateBadgeParams(ushort Facility, ulong Badge, DateTime ActDate, DateTime DeactDate, int Enable = -1, int Pin = -1, int Track = -1, int Escort = -1, int UseCount = -1, int Embossed = 0)
        {
            return Run(() => UpdateBadgeInfo(new UpdateBadgeInfo { Facility = Facility, Badge = (long)Badge, ActvDate = ActDate, ExprDate = DeactDate, Enabled = Enable, PIN = Pin, Track = Track, Escort = Escort, UseCount = UseCount, Embossed = Embossed }));
        }

        public int UpdateBadgeAccessGroup(ushort Facility, ulong Badge, ushort[] AGNos)
        {
            return Run(() => UpdateBadgeInfo(new UpdateBadgeInfo { Facility = Facility, Badge = (long)Badge, Enabled = -1, AGNos = AccessGroups(AGNos ?? new ushort[0]) }));
        }

        public int UpdateBadgeAccessGroup(ushort Facility, ulong Badge, ushort AGseqNo, ushort AGNo)
        {
            return UpdateBadgeAccessGroup(Facility, Badge, AGseqNo, AGNo, default(DateTime), default(DateTime));
        }

        /// <summary>
        /// Sets the access group in one sequence slot of the badge (0 empties it), with its activation and deactivation times when given.
        /// </summary>
        public int UpdateBadgeAccessGroup(ushort Facility, ulong Badge, ushort AGseqNo, ushort AGNo, DateTime AgActTime, DateTime AgDeactTime)
        {
            return Run(() =>
            {
                string err = null;
                BusinessLayerClass bc = ClientData.GetData("BadgeAccess", Params("Badge", DbType.Int64, (long)Badge, "Facility", DbType.Int32, (int)Facility), ref err);
                if (bc == null || !string.IsNullOrEmpty(err))
                    return err ?? "Badge not found!";
                DataTable dt = bc.WriteData.Data.Tables["BadgeAccess"] ?? bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                DataRow dr = dt.Select("AGSeq = " + AGseqNo).FirstOrDefault();
                if (AGNo == 0)
                    dr?.Delete();
                else
                {
                    if (dr == null)
                        AddNewAccessGroup(bc, AGNo, AGseqNo, Badge, Facility);
                    dr = dr ?? dt.Rows[dt.Rows.Count - 1];
                    dr["AGroupNo"] = AGNo;
                    if (AgActTime != default(DateTime) && dt.Columns.Contains("ActiveDate")) dr["ActiveDate"] = AgActTime.ToUniversalTime();
                    if (AgDeactTime != default(DateTime) && dt.Columns.Contains("ExpireDate")) dr["ExpireDate"] = AgDeactTime.ToUniversalTime();
                }
                return ClientData.SetData(bc.WriteData);
            });
        }

        public int UpdateBadgeCustomField(ushort Facility, ulong Badge, ushort FieldId, string FieldValue)
        {
            return Run(() =>
            {
                QueryParamList qpl = Params("Badge", DbType.Int64, (long)Badge, "Facility", DbType.Int32, (int)Facility, "UserFieldID", DbType.Int32, (int)FieldId, "UserFieldValue", DbType.String, FieldValue ?? "");
                string err = null;
                ClientData.SqlQuery("UPDATE UserFields SET UserFieldValue = @UserFieldValue, LastUpdated = GETUTCDATE() WHERE Badge = @Badge AND Facility = @Facility AND UserFieldID = @UserFieldID; " +
                    "IF @@ROWCOUNT = 0 INSERT INTO UserFields (PersonID, Badge, Facility, UserFieldID, UserFieldValue, LastUpdated) SELECT PersonID, Badge, Facility, @UserFieldID, @UserFieldValue, GETUTCDATE() FROM Badge WHERE Badge = @Badge AND Facility = @Facility", qpl, ref err);
                return err;
            });
        }

        public Image GetBadgePhoto(ushort FacilityNo, ulong BadgeNo)
        {
            DataTable dt = Query(() => ClientData.GetPhoto((long)BadgeNo, FacilityNo));
            byte[] raw = dt != null && dt.Rows.Count > 0 ? dt.Rows[0]["BadgeImage"] as byte[] : null;
            return raw == null ? null : Image.FromStream(new MemoryStream(raw));
        }

        public int UpdateBadgePhoto(ushort Facility, ulong Badge, Image photo)
        {
            return Run(() =>
            {
                DataSet badge = ClientData.GetBadgeName((long)Badge, Facility);
                if (!MiscUtils.GotData(badge))
                    return "Badge not found!";
                Guid personId = (Guid)badge.Tables[0].Rows[0]["PersonID"];
                DataSet ds = ClientData.GetPhoto(personId);
                DataRow dr = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0] : ds.Tables[0].Rows.Add(ds.Tables[0].NewRow().ItemArray);
                dr["PersonID"] = personId;
                dr["ImageTypeID"] = 0;
                dr["BadgeImage"] = ImageBytes(photo);
                return ClientData.UpdatePhoto(ds);
            });
        }

        private static byte[] ImageBytes(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        public DataTable GetBadgeByCaobjectId(Guid caObjectId)
        {
            return Query(() => ClientData.SqlQuery("SELECT b.*, p.FrstName, p.LastName, p.MiddleName FROM Badge b INNER JOIN Person p ON p.PersonID = b.PersonID WHERE b.caObjectID = @id OR p.PersonID = @id", Params("id", DbType.Guid, caObjectId)));
        }

        public List<BadgeA> GetBadgeB(BadgeFilter bf)
        {
            DataSet ds = GetBadgeBDS(bf);
            return DAL.CreateListFromTable<BadgeA>(ds?.Tables.Count > 0 ? ds.Tables[0] : null);
        }

        public DataTable GetUserFields(ushort Facility, ulong Badge)
        {
            return Query(() => ClientData.SqlQuery("SELECT uf.UserFieldID, ud.UserFieldName, uf.UserFieldValue FROM UserFields uf INNER JOIN UserFieldDef ud ON ud.UserFieldID = uf.UserFieldID WHERE uf.Badge = @Badge AND uf.Facility = @Facility",
                Params("Badge", DbType.Int64, (long)Badge, "Facility", DbType.Int32, (int)Facility)));
        }

        public DataTable GetUserFieldDef()
        {
            return Query(() => ClientData.SqlQuery("SELECT * FROM UserFieldDef ORDER BY UserFieldID"));
        }

        public DataTable GetCompanyInfo(int CompanyId)
        {
            return Query(() => ClientData.SqlQuery("SELECT * FROM CompanyInfo WHERE CompanyID = @id", Params("id", DbType.Int32, CompanyId)));
        }

        public DataTable GetDepartmentInfo(int DepartmentId)
        {
            return Query(() => ClientData.SqlQuery("SELECT * FROM DepartmentInfo WHERE DepartmentID = @id", Params("id", DbType.Int32, DepartmentId)));
        }

        public DataTable GetLocationInfo(int LocationId)
        {
            return Query(() => ClientData.SqlQuery("SELECT * FROM LocationInfo WHERE LocationID = @id", Params("id", DbType.Int32, LocationId)));
        }

        #endregion

        #region APB and in-list

        /// <summary>
        /// Resets the badge's APB state (type 0 out, 1 in, 2 ALP, 3 both) in the given area, or in
        /// its own area when none is given.
        /// </summary>
        public int ResetBadgeAPBStatus(ulong Badge, ushort Facility, ushort APBResetType, uint APBResetArea = 0)
        {
            return Run(() =>
            {
                ResetBadgeAPB(Badge, Facility, APBResetType, (ushort)APBResetArea, APBResetArea > 0);
                return ClientData.RemoveBadgeFromInlist((long)Badge, Facility, (int)APBResetArea);
            });
        }

        public int ResetGlobalAPBStatus(ushort ResetAPBArea)
        {
            return Run(() =>
            {
                ClientData.DoResetApb(ResetAPBArea, Guid.Empty);
                return null;
            });
        }

        /// <summary>
        /// Resets the area at the given time: now when the time has passed, else by a scheduled
        /// change of the area at that time.
        /// </summary>
        public int ResetGlobalAPBStatus(ushort APBResetArea, DateTime SchduleTime)
        {
            if (SchduleTime <= DateTime.Now)
                return ResetGlobalAPBStatus(APBResetArea);
            return Run(() =>
            {
                System.Threading.Timer timer = null;
                timer = new System.Threading.Timer(_ => { ClientData.DoResetApb(APBResetArea, Guid.Empty); timer.Dispose(); }, null, SchduleTime - DateTime.Now, System.Threading.Timeout.InfiniteTimeSpan);
                return null;
            });
        }

        public DataTable InlistQuery(ushort Panel, ushort Reader)
        {
            return Query(() => ClientData.ExecuteSqlQueryToEventDB("SELECT * FROM [dbo].[InList] WHERE PnlNo = @PnlNo AND RdrNo = @RdrNo", Params("PnlNo", DbType.Int32, (int)Panel, "RdrNo", DbType.Int32, (int)Reader)));
        }

        /// <summary>
        /// Counts the badges of the list that stand in the in-list at the reader; 0, or -1 when
        /// the in-list could not be read.
        /// </summary>
        public int InlistQuery(ushort Panel, ushort Reader, ulong[] BadgeList, out ushort updatedBadges)
        {
            DataTable dt = InlistQuery(Panel, Reader);
            HashSet<long> inList = new HashSet<long>(dt == null ? new long[0] : dt.Rows.Cast<DataRow>().Select(r => MiscUtils.CheckInt64Null("Badge", r)));
            updatedBadges = (ushort)(BadgeList ?? new ulong[0]).Count(b => inList.Contains((long)b));
            return dt == null ? -1 : 0;
        }

        /// <summary>
        /// The in-list, narrowed by the filter's reader, area, badges and partition when given.
        /// </summary>
        public DataTable InlistAllQuery(InListFilterParam inListFilter)
        {
            DataTable dt = Query(() => ClientData.ExecuteSqlQueryToEventDB("SELECT * FROM [dbo].[InList]", null));
            if (dt == null || inListFilter == null)
                return dt;
            var rows = dt.Rows.Cast<DataRow>().Where(r =>
                (inListFilter.PanelNo <= 0 || MiscUtils.CheckIntNull("PnlNo", r) == inListFilter.PanelNo)
                && (inListFilter.ReaderNo <= 0 || MiscUtils.CheckIntNull("RdrNo", r) == inListFilter.ReaderNo)
                && (inListFilter.AreaNo <= 0 || MiscUtils.CheckIntNull("APBArea", r) == inListFilter.AreaNo)
                && (inListFilter.BadgeList == null || inListFilter.BadgeList.Count == 0 || inListFilter.BadgeList.Any(b => b.Badge == MiscUtils.CheckInt64Null("Badge", r) && b.Facility == MiscUtils.CheckIntNull("Facility", r)))
                && (inListFilter.PartitionId == Guid.Empty || ClientData.DeviceInPartition(Guid.Parse(MiscUtils.CheckStringNull("PersonID", r)))));
            DataTable result = dt.Clone();
            foreach (DataRow r in rows)
                result.ImportRow(r);
            return result;
        }

        public DataTable InListAllQuery(InListFilterParam inListFilter)
        {
            return InlistAllQuery(inListFilter);
        }

        #endregion

        #region Schedules, partitions, operator

        /// <summary>
        /// The panel's clock: the local time of its zone.
        /// </summary>
        public DateTime GetPanelLocalTime(int PnlNo)
        {
            DataSet ds = ClientData.GetPanelInfo(PnlNo);
            return MiscUtils.GotData(ds) && ds.Tables[0].Columns.Contains("ZoneId")
                ? ClientData.GetPanelLocalTime(MiscUtils.CheckIntNull("ZoneId", ds.Tables[0].Rows[0]))
                : DateTime.Now;
        }

        public bool ScheduleIsValidNow(int sched, int panelNo)
        {
            return apiReady && ScheduleIsValid(sched, panelNo);
        }

        /// <summary>
        /// True when one of the schedules under which the badge may use the reader holds now.
        /// </summary>
        public bool IsTimeAllowed(int PnlNo, int RdrNo, long Badge, int Fac)
        {
            if (!apiReady)
                return false;
            bool holiday = false;
            return GetAllSchedulesForReader(PnlNo, RdrNo, Badge, Fac, ref holiday).Any(s => ScheduleIsValid(s, PnlNo));
        }

        /// <summary>
        /// Whether the operator holds a partition of the screen's device type.
        /// </summary>
        public bool IsHavingPartition(Guid CurrentOperatorId, int ScreenDeviceType)
        {
            DataTable dt = Query(() => ClientData.SqlQuery("SELECT COUNT(*) FROM OperatorPartitions op INNER JOIN Partition p ON p.PartitionID = op.PartitionID WHERE op.OperatorID = @OperatorID AND p.DeviceType = @DeviceType",
                Params("OperatorID", DbType.Guid, CurrentOperatorId, "DeviceType", DbType.Int32, ScreenDeviceType)));
            return dt != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Cancels a scheduled change that is running now; without keepSchdule its record goes too.
        /// </summary>
        public int CancelActiveSchduleChange(Guid schduleNo, bool keepSchdule)
        {
            return Run(() =>
            {
                QueryParamList qpl = Params("caObjectID", DbType.Guid, schduleNo);
                BusinessLayerClass bc = ClientData.GetData("ScheduledChange", qpl);
                if (bc == null || bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count == 0)
                    return "Schedule change not found!";
                DataRow dr = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                string err = ClientData.CancelActiveScheduleChange(MiscUtils.CheckIntNull("PnlNo", dr), MiscUtils.CheckIntNull("DeviceNo", dr), MiscUtils.CheckIntNull("Device", dr),
                    MiscUtils.CheckIntNull("FieldNo", dr), MiscUtils.CheckIntNull("Schedule", dr), 0);
                return string.IsNullOrEmpty(err) && !keepSchdule ? DeleteItem("ScheduledChange", qpl) : err;
            });
        }

        public bool changeOperatorPassword(string UserName, string OldPassword, string NewPassword, string ConfirmPassword)
        {
            if (string.IsNullOrEmpty(NewPassword) || NewPassword != ConfirmPassword)
            {
                lastError = "New password and confirmation do not match!";
                return false;
            }
            string hash;
            bool ok = ClientData.ChangeOperatorPassword(UserName, OldPassword, NewPassword, out hash);
            lastError = ok ? "" : "Password was not changed!";
            return ok;
        }

        public int SetLanguage(int LanguageId)
        {
            return Run(() => ClientData.SetLanguage(LanguageId));
        }

        /// <summary>
        /// The language folders under the path (e.g. "en-US"), as LanguageId (LCID) and Name.
        /// </summary>
        public DataTable GetAvailableLanguages(string LanguagesPath)
        {
            DataTable dt = new DataTable("Languages");
            dt.Columns.Add("LanguageId", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            if (Directory.Exists(LanguagesPath))
                foreach (string dir in Directory.GetDirectories(LanguagesPath))
                {
                    try
                    {
                        var culture = System.Globalization.CultureInfo.GetCultureInfo(Path.GetFileName(dir));
                        dt.Rows.Add(culture.LCID, culture.DisplayName);
                    }
                    catch (System.Globalization.CultureNotFoundException)
                    {
                    }
                }
            return dt;
        }

        public int ChangeFacilityMap(int MapNo, Image map)
        {
            return Run(() =>
            {
                string err = null;
                BusinessLayerClass bc = ClientData.GetData("FacilityMap", Params("MapId", DbType.Int32, MapNo), ref err);
                if (bc == null || !string.IsNullOrEmpty(err))
                    return err ?? "Map not found!";
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MapImage"] = ImageBytes(map);
                return ClientData.SetData(bc.WriteData);
            });
        }

        #endregion

        #region Lookups and reports

        public DataTable GetDoorsByCaObjectId(Guid caObjectId)
        {
            return Query(() => ClientData.SqlQuery("SELECT r.PnlRef AS PnlNo, r.RdrNo, r.ReaderName, r.Enabled, r.Keypad, r.Ctz, r.NoXact, r.caObjectID FROM Reader r WHERE r.caObjectID = @id", Params("id", DbType.Guid, caObjectId)));
        }

        public DataTable GetEventClassDefs()
        {
            return Query(() => ClientData.ExecuteSqlQueryToEventDB("SELECT * FROM EventClassDefs ORDER BY EventClassID", null));
        }

        public DataTable GetEventClassCategoryDefs()
        {
            return Query(() => ClientData.ExecuteSqlQueryToEventDB("SELECT * FROM EventClassCategoryDefs", null));
        }

        public DataTable GetCategoryCounters()
        {
            return GetCategoryCounter(0, 0);
        }

        public DataTable GetCategoryCounterDetails(ushort pPanelNo)
        {
            return Query(() => ClientData.GetCategoryCounters(pPanelNo));
        }

        /// <summary>
        /// The events between the two times, of the filter's badge and company when given.
        /// </summary>
        public System.Collections.IEnumerable GetEventReport(DateTime StartDate, DateTime EndDate, EventReportFilter Erf)
        {
            DataTable dt = GetEvents(StartDate, EndDate, Erf?.Badge, null);
            if (dt == null)
                return new object[0];
            bool byCompany = Erf != null && !string.IsNullOrEmpty(Erf.CompanyName) && dt.Columns.Contains("CompanyName");
            return dt.Rows.Cast<DataRow>().Where(r => !byCompany || Equals(r["CompanyName"], Erf.CompanyName))
                .Select(r => dt.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c])).ToList();
        }

        #endregion
    }

    /// <summary>
    /// Device categories of the status calls (the event categories of 034).
    /// </summary>
    public static class DevCat
    {
        public const int AccessReader = (int)EventCats.CatRdr;
    }

    /// <summary>
    /// Badge operation codes (see BadgeOperation).
    /// </summary>
    public enum KnownBadgeOperationTypes { AddOnly = 0, Delete = 1, UpdateOnly = 2, Enable = 3, Disable = 4 }
}
