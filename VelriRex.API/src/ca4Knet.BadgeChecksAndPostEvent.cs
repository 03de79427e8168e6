/*
 * Decides the panel status for a badge read and posts alert events. BadgeCheckAPB reads the
 * reader's anti-passback and timed-attendance settings and the badge's flags, handles first-in
 * control for schedule-locked areas, and computes PanelStatus. When requested, it also writes the
 * in/out list, resets the badge's APB state, broadcasts the change and raises area link alerts.
 * BadgeLockdownThreatLevelCheck sets PanelStatus for readers in an active lockdown area by
 * matching badge categories through ThreatLevelCategoryCheck. Both methods report only through
 * their ref PanelStatus and isBypassCategory arguments. PostEvent builds a caAlertData and sends
 * it either through PostEventEX with freshly loaded system settings or straight through
 * _alertSubscriber.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.WirelessLocks.Core;
using VelriRex.Messaging;
using VelriRex.Messaging.Common;

namespace VelriRex.API
{
    public partial class ca4Knet
    {
        /// <summary>
        /// Check to see if there is an APB restriction for the specified badge/panel/reader
        /// </summary>
        /// <param name="dsBadge">The caObject dataset of the badge holder</param>
        /// <param name="dsReader">The caObject dataset of the reader</param>
        /// <param name="panelNo">The panel #</param>
        /// <param name="readerNo">The reader #</param>
        /// <param name="doDBUpdate">Perform the in/out list update or not</param>
        /// <param name="PanelStatus">Receives the resulting panel status</param>
        /// <param name="isBypassCategory">Set when first-in control releases an area lockdown</param>
        private void BadgeCheckAPB(DataSet dsBadge, DataSet dsReader, int panelNo, int readerNo, bool doDBUpdate, ref int PanelStatus, ref bool isBypassCategory)
        {
            string txt = string.Format("BadgeCheckAPB --> Panel:{0}, Reader:{1}, doDBUpdate:{2}", panelNo, readerNo, doDBUpdate);
            LogData(txt);

            bool doPanel = false;
            int apbIn = 0;
            int taaSide = -1;
            int broadcast = (int)APBRestrction.BR_XREC;
            bool restrictedIn = false, restrictedOut = false, taaRestrictedIn = false, taaRestrictedOut = false;
            bool hitApb = false;
            bool doApb = false;
            // Every reader setting comes from the first row of the reader dataset, so it must hold
            // at least one row, or Rows[0] throws before anything is logged beyond the entry line.
            int APBType = MiscUtils.NullableIntToInt(dsReader.Tables[0].Rows[0]["APBType"]);
            int APBEntryStatus = MiscUtils.NullableIntToInt(dsReader.Tables[0].Rows[0]["APBEntry"]);
            int APBExitStatus = MiscUtils.NullableIntToInt(dsReader.Tables[0].Rows[0]["ApbExit"]);
            bool APBOverRide = MiscUtils.NullableBitToBit(dsReader.Tables[0].Rows[0]["APBOvr"]);
            bool badgeUseRegister = MiscUtils.NullableBitToBit(dsReader.Tables[0].Rows[0]["BadgeUseRegister"]);
            int fatz = MiscUtils.NullableIntToInt(dsReader.Tables[0].Rows[0]["Fatz"]);
            string decription = string.Empty;

            // APB evaluation runs when the type is below 2 or when either area number is set. For
            // example, APBType 3 with APBEntry 0 and ApbExit 0 leaves doApb false, so only the
            // timed-attendance switch below can change PanelStatus.
            if ((APBType < 2 || APBEntryStatus > 0 || APBExitStatus > 0))
                doApb = true;

            long badge = MiscUtils.CheckInt64Null("Badge", dsBadge.Tables[0].Rows[0]);
            int facility = MiscUtils.NullableIntToInt(dsBadge.Tables[0].Rows[0]["Facility"]);
            // PersonId must hold text that Guid.Parse accepts, or this throws and the check ends
            // here.
            Guid personId = Guid.Parse(MiscUtils.CheckStringNull("PersonId", dsBadge.Tables[0].Rows[0]));
            string name = MiscUtils.CheckStringNull("Name", dsBadge.Tables[0].Rows[0]);
            // The ALP path is chosen only when the badge's APBSet value equals exactly 2.
            bool useAlp = MiscUtils.NullableIntToInt(dsBadge.Tables[0].Rows[0]["APBSet"]) == 2;
            bool FirstInControl = MiscUtils.CheckBooleanNull("FirstInControl", dsBadge.Tables[0].Rows[0]);
            bool MApbExempt = MiscUtils.CheckBooleanNull("MApbExempt", dsBadge.Tables[0].Rows[0]);

            // The returned value seeds doPanel, and hitApb reports through the ref whether this
            // read hit an APB condition. The switches below may then force doPanel to true or
            // false.
            doPanel = GetBadgeAPBTAInStatus(badge, facility, panelNo, readerNo, APBType, APBOverRide, ref hitApb);

            #region First In Control
            bool firstInActive = false;
            // The first-in lookup is keyed by the entry area number, even when only an exit area
            // is configured.
            QueryParamList firstInParam = new QueryParamList();
            firstInParam.AddParam("areano", DbType.Int32, APBEntryStatus);
            DataSet dsFirstIn = ClientData.GetResultSet("getfirstinforschedlock", firstInParam);
            if (MiscUtils.GotData(dsFirstIn))
                firstInActive = MiscUtils.CheckBooleanNull("Active", dsFirstIn.Tables[0].Rows[0]);

            // The first-in branch needs both a positive Fatz value on the reader and an active
            // first-in record.
            if (fatz > 0 && firstInActive)
            {
                // Entry areas 239 through 254 qualify. For a badge with FirstInControl, the
                // lockdown request is made with the second argument false, a coded message and a
                // broadcast follow, and evaluation continues below with the bypass flag set.
                if (APBEntryStatus > 238 && APBEntryStatus < 255 && FirstInControl)
                {
                    ClientData.RequestAPBAreaLockDown(APBEntryStatus, false, true);
                    SendCodedMessage(APBEntryStatus, 62);
                    ClientData.BroadcastOtherZenmezoRequest(1, 0, 29, 2, 0, APBEntryStatus, 0L, 1, false, false);
                    isBypassCategory = true;
                }
                else
                {
                    // In every other case with an active first-in record, the read ends here with
                    // status 0. The APB and TA switches, the in-list update and the result log are
                    // all skipped.
                    PanelStatus = 0;
                    return;
                }
            }
            else if (APBExitStatus > 246 && APBExitStatus < 255 && !firstInActive && FirstInControl)
            {
                // Exit areas 247 through 254 qualify, but only when no first-in record is active.
                // The lockdown request passes true as its second argument, and the broadcast
                // passes 1 where the entry case passes 0.
                ClientData.RequestAPBAreaLockDown(APBExitStatus, true, true);
                SendCodedMessage(APBExitStatus, 62);
                ClientData.BroadcastOtherZenmezoRequest(1, 0, 29, 2, 1, APBExitStatus, 0L, 1, false, false);
                isBypassCategory = true;
            }
            #endregion

            if (doApb)
            {
                switch (APBType)
                {
                    // An exit reader records the read as an out (apbIn 1). With ALP or override, a
                    // hit reports bypassed only when override is set, so an ALP hit without
                    // override still gives NEGATIVE_APB_OUT. Without either, a hit gives 96.
                    case (int)APBSide.APB_EXIT:
                        broadcast = (int)APBRestrction.BR_WOUT;
                        restrictedOut = true;
                        apbIn = 1;
                        doPanel = true;
                        if (useAlp || APBOverRide) //alp,when ther is no alp and overridde proceed validating area no
                            PanelStatus = ((hitApb && APBOverRide) ? (int)APBStatus.BYPASSED_APB_OUT : (int)APBStatus.NEGATIVE_APB_OUT);
                        else
                            PanelStatus = ((hitApb) ? 96 : (int)APBStatus.NEGATIVE_APB_OUT);
                        break;
                    // The entrance case mirrors the exit case but records an in (apbIn 0) and uses
                    // the entrance statuses.
                    case (int)APBSide.APB_ENTRANCE:
                        broadcast = (int)APBRestrction.BR_WIN;
                        restrictedIn = true;
                        apbIn = 0;
                        doPanel = true;
                        if (useAlp || APBOverRide)
                            PanelStatus = (hitApb && APBOverRide) ? (int)APBStatus.BYPASSED_APB_IN : (int)APBStatus.POSITIVE_APB_IN;
                        else
                            PanelStatus = (hitApb) ? 96 : (int)APBStatus.POSITIVE_APB_IN;
                        break;
                    // A reader for both sides keeps broadcast at BR_XREC and apbIn at 0. Without
                    // ALP, a hit gives 96.
                    case (int)APBSide.APB_BOTH:
                        PanelStatus = (int)APBStatus.TAILGATE_IN;
                        doPanel = true;
                        if (!useAlp)
                            PanelStatus = (hitApb) ? 96 : (int)APBStatus.TAILGATE_IN;
                        // A both-sides reader with only an entry area configured turns a 96 hit
                        // back into TAILGATE_IN. For example, entry 5, exit 0 and a hit end as
                        // TAILGATE_IN.
                        if (APBEntryStatus > 0 && APBExitStatus == 0 && hitApb && PanelStatus == 96)
                            PanelStatus = (int)APBStatus.TAILGATE_IN;
                        break;
                }
            }
            int taa = MiscUtils.NullableIntToInt(dsReader.Tables[0].Rows[0]["TAAPBType"]);
            // This switch runs whether or not doApb is set, and any case it matches overwrites the
            // broadcast and PanelStatus chosen above. taaSide stays -1 when no TA type matches.
            switch (taa)
            {
                case (int)APBTimedSide.TAAPB_OUT:
                case (int)APBTimedSide.TAAPB_ANY_OUT:
                    taaRestrictedOut = true;
                    taaSide = 1;
                    doPanel = true;
                    broadcast = (int)APBRestrction.BR_WOUT;
                    // A TA read keeps 96 only on the plain APB path, that is with doApb set, no
                    // ALP, no override and a hit. In every other case the plain TA_OUT status
                    // replaces the APB status.
                    if (useAlp || APBOverRide || !doApb)
                        PanelStatus = (int)TAWrite.TA_OUT;
                    else if (doApb)
                        PanelStatus = ((hitApb) ? 96 : (int)TAWrite.TA_OUT);
                    break;
                case (int)APBTimedSide.TAAPB_IN:
                    taaRestrictedIn = true;
                    taaSide = 0;
                    doPanel = true;
                    broadcast = (int)APBRestrction.BR_WIN;
                    if (useAlp || APBOverRide || !doApb)
                        PanelStatus = (int)TAWrite.TA_IN;
                    else if (doApb)
                        PanelStatus = ((hitApb) ? 96 : (int)TAWrite.TA_IN);
                    break;
            }

            // Status 96 always blocks the in/out list write, the badge reset, the broadcasts and
            // the area alerts below.
            if (PanelStatus == 96)
                doPanel = false;

            if (doDBUpdate)
            {
                if (doPanel)
                {
                    // These read the same reader columns as APBEntryStatus and APBExitStatus
                    // above.
                    int APBArea = MiscUtils.NullableIntToInt(dsReader.Tables[0].Rows[0]["APBEntry"]);
                    int APBExitArea = MiscUtils.NullableIntToInt(dsReader.Tables[0].Rows[0]["APBExit"]);
                    int AreaCntSwitch = 0;
                    // The parameter list is borrowed from a shared pool and handed back right
                    // after UpdateInlist. For that reason the area queries below build their own
                    // lists instead of reusing it.
                    QueryParamList param = QueryParamListStack.DequeueQueryParamList();
                    param.AddParam("@Facility", DbType.Int32, facility);
                    param.AddParam("@Badge", DbType.Int64, badge);
                    param.AddParam("@Name", DbType.String, name);
                    param.AddParam("@Reader", DbType.String, MiscUtils.CheckStringNull("Description", dsReader.Tables[0].Rows[0]));
                    param.AddParam("@PnlNo", DbType.Int32, panelNo);
                    param.AddParam("@RdrNo", DbType.Int32, readerNo);
                    param.AddParam("@APBArea", DbType.Int32, APBArea);
                    param.AddParam("@APBIn", DbType.Int32, apbIn);
                    param.AddParam("@TAIn", DbType.Int32, taaSide);
                    param.AddParam("@PersonId", DbType.Guid, personId);
                    // The panel time is the host's local clock, and the UTC offset and zone are
                    // sent as 0.
                    param.AddParam("@PanelTime", DbType.DateTime, DateTime.Now.ToLocalTime());
                    param.AddParam("@utcOffset", DbType.Int32, 0);
                    param.AddParam("@ZoneId", DbType.Int32, 0);
                    // An empty result means the update succeeded. Only that case allows the
                    // broadcasts and area alerts, while the badge reset below runs either way.
                    string err = ClientData.UpdateInlist(param);
                    QueryParamListStack.EnqueueQueryParamList(param);

                    if (!useAlp)
                    {
                        // Without ALP, the reset mode comes from the reader layout. With no areas
                        // and no TA, an exit read (apbIn 1) gives mode 0 and any other read gives
                        // mode 1, with area 0. Both-sides readers use mode 3, and single-side
                        // readers with an area and no TA use the apbIn mode. Combinations matching
                        // no branch, such as TA with only one area, reset nothing.
                        if (APBArea == 0 && APBExitArea == 0 && taa == 0)
                            ResetBadgeAPB((ulong)badge, (ushort)facility, (ushort)(apbIn == 1 ? 0 : 1), 0, false);
                        else if ((APBArea > 0 || APBExitArea > 0) && APBType == (int)APBSide.APB_BOTH && taa == 0)
                            ResetBadgeAPB((ulong)badge, (ushort)facility, (ushort)3, (ushort)APBArea, true);
                        else if ((APBArea > 0 && APBExitArea > 0) && APBType == (int)APBSide.APB_BOTH && taa > 0)
                            ResetBadgeAPB((ulong)badge, (ushort)facility, (ushort)3, (ushort)APBArea, true);
                        else if ((APBArea > 0 || APBExitArea > 0) && APBType < (int)APBSide.APB_BOTH && taa == 0)
                            ResetBadgeAPB((ulong)badge, (ushort)facility, (ushort)(apbIn == 1 ? 0 : 1), (ushort)APBArea, true);
                    }

                    else
                    {
                        // With ALP, the reset always uses mode 2 with the entry area, whatever the
                        // reader type.
                        ResetBadgeAPB((ulong)badge, (ushort)facility, (ushort)2, (ushort)APBArea, true);
                    }

                    if (string.IsNullOrEmpty(err))
                    {
                        if (!useAlp)
                        {
                            // A both-sides reader with an entry area replaces the broadcast value
                            // with 148. Otherwise the value chosen above is ORed with 128 when
                            // there is no entry area and with 144 when there is one.
                            if (APBType == (int)APBSide.APB_BOTH && APBArea > 0)
                                broadcast = 148;
                            else
                            {
                                if (APBArea == 0)
                                    broadcast = broadcast | 128;
                                else
                                    broadcast = broadcast | 144;
                            }
                            ApbBroadcast apbBroadcast = new ApbBroadcast(0, badge, facility, broadcast, APBArea, 1);
                            ClientData.SendZenmezoApbBroadcast(apbBroadcast);
                            // The same broadcast is sent twice; the second call passes true to the
                            // alternate target of SendZenmezoApbBroadcast.
                            ClientData.SendZenmezoApbBroadcast(apbBroadcast, true);
                        }

                        // Area alerts are checked only when the reader has an entry area, even
                        // though the second check looks at the exit area.
                        if (APBArea != 0)
                        {
                            #region Area Alerts
                            string strSql = "select Description,AlertOn,LinkVacant,LinkOccupied,AreaCountUp,LinkOnCountUp,AreaCountDown,LinkOnCountDown,caObjectID FROM APBAreas WHERE AreaNo = @AreaNo";
                            DataSet ds;
                            // CheckAPBLinks returns bit fields. The bits under mask 3 describe the
                            // entry area, and a value of 1 there selects the vacant status,
                            // otherwise occupied. The bits under mask 12 describe the exit area,
                            // and a value of 4 selects the vacant status.
                            AreaCntSwitch = ClientData.CheckAPBLinks(APBArea, APBExitArea, ref err);
                            if (AreaCntSwitch != 0 && (AreaCntSwitch & 3) != 0)
                            {
                                param = new QueryParamList();
                                param.AddParam("AreaNo", DbType.Int32, APBArea);
                                ds = VelriRex.BL.ClientDataHandler.ClientData.SqlQuery(strSql, param);
                                if (MiscUtils.GotData(ds))
                                {
                                    // The status changes only when the area row has a non-empty
                                    // Description.
                                    decription = MiscUtils.CheckStringNull("Description", ds.Tables[0].Rows[0]);
                                    if (!string.IsNullOrEmpty(decription))
                                        PanelStatus = (AreaCntSwitch & 3) == 1 ? (int)APBStatus.APB_LINK_ON_VACANT : (int)APBStatus.APB_LINK_ON_OCC;

                                }
                            }
                            // This check runs after the entry check, so when both fire its status
                            // wins. For example, a value of 6 first sets APB_LINK_ON_OCC (6 & 3 =
                            // 2) and then APB_LINK_OUT_VACANT (6 & 12 = 4).
                            if (AreaCntSwitch != 0 && (AreaCntSwitch & 12) != 0)
                            {
                                param = new QueryParamList();
                                param.AddParam("AreaNo", DbType.Int32, APBExitArea);
                                ds = VelriRex.BL.ClientDataHandler.ClientData.SqlQuery(strSql, param);
                                if (MiscUtils.GotData(ds))
                                {
                                    string decriptionEntry = MiscUtils.CheckStringNull("Description", ds.Tables[0].Rows[0]);
                                    if (!string.IsNullOrEmpty(decriptionEntry))
                                        PanelStatus = (AreaCntSwitch & 12) == 4 ? (int)APBStatus.APB_LINK_OUT_VACANT : (int)APBStatus.APB_LINK_OUT_OCC;
                                }
                            }

                            #endregion
                        }
                    }
                }
            }
            // Reached on every path except the first-in early return.
            WriteResultLog("BadgeCheckAPB", PanelStatus.ToString());
        }

        /// <summary>
        /// Check to see if there is an Lockdown ThreatLevel restriction for the specified badge/panel/reader
        /// </summary>
        /// <param name="panelNo">The panel #</param>
        /// <param name="readerNo">The reader #</param>
        /// <param name="Badge">The badge #</param>
        /// <param name="Facility">The badge facility</param>
        /// <param name="PanelStatus">Updates status of card reader as a result of badging</param>
        /// <param name="isBypassCategory">sets if Apb bypassed for the active threat level cat#</param>
        private void BadgeLockdownThreatLevelCheck(int panelNo, int readerNo, long Badge, int Facility, ref int PanelStatus, ref bool isBypassCategory)
        {
            string txt = string.Format("BadgeLockdownThreatLevelCheck --> Panel:{0}, Reader:{1}, Badge:{2}, Facility:{3}", panelNo, readerNo, Badge, Facility);
            LogData(txt);

            QueryParamList param = new QueryParamList();
            param.AddParam("PnlRef", DbType.Int32, panelNo);
            param.AddParam("RdrNo", DbType.Int32, readerNo);
            string err = string.Empty;

            // The query returns a row only when this panel and reader belong to an area whose
            // lockdown is active. Otherwise PanelStatus and the flag stay untouched and nothing is
            // logged.
            string query = " Select top 1 1 from LockdownAreas L inner join MLockdownAreas ML on Ml.AreaNo=L.AreaNo where L.RdrNo = @RdrNo and L.PnlRef = @PnlRef and ML.Active=1";
            DataSet ds = VelriRex.BL.ClientDataHandler.ClientData.SqlQuery(query, param, ref err);
            if (MiscUtils.GotData(ds))
            {
                DataSet dsThreatLevel = ClientData.GetResultSet("activethreatlevel");
                if (MiscUtils.GotData(dsThreatLevel))
                {
                    // Only the first active threat level row is ever evaluated, because both
                    // outcomes below break out of the loop.
                    foreach (DataRow dr in dsThreatLevel.Tables[0].Rows)
                    {
                        int LockdownID = MiscUtils.CheckIntNull("LockdownID", dr);
                        // DenyAccess is read as an integer, so any nonzero value counts as true.
                        bool denyAccess = Convert.ToBoolean(MiscUtils.NullableIntToInt(dr["DenyAccess"]));
                        bool denyAccessForCat = ThreatLevelCategoryCheck(Badge, Facility, LockdownID);
                        // A category match on a level that does not deny access gives status 1.
                        if (denyAccessForCat && !denyAccess)
                        {
                            PanelStatus = 1;
                            isBypassCategory = true;//will bypass API validation for APB and Threst level
                            break;
                        }

                        // A denying level with no category match also gives 1. Both matched with
                        // denying, and neither, give 241. Every evaluated row sets the bypass
                        // flag.
                        PanelStatus = (denyAccess && (!denyAccessForCat)) ? 1 : 241;
                        isBypassCategory = true;
                        break;
                    }
                }
                // When no active threat level rows come back, PanelStatus keeps its incoming value
                // but the result is still logged.
                WriteResultLog("BadgeLockdownThreatLevelCheck", PanelStatus.ToString());
            }
        }
        /// <summary>
        /// Check to see if the badge holder alloed to access based on category set on Active threat level at panel
        /// </summary>
        /// <param name="Badge">Badge number</param>
        /// <param name="Facility">Badge facility code</param>
        /// <param name="LockdownId">LockdownID</param>
        /// <returns>Returns true, if the badge holder's category is listed for the active thret level</returns>
        private bool ThreatLevelCategoryCheck(long Badge, int Facility, int LockdownId)
        {
            bool allowed = false;
            #region Get Badge Category detail
            string query = "SELECT Badge, Facility, CatNumber from BadgeCategories WHERE Badge=@Badge AND Facility=@Facility";
            QueryParamList param = new QueryParamList();
            param.AddParam("Badge", DbType.Int64, Badge);
            param.AddParam("Facility", DbType.Int32, Facility);
            // This lists every category number assigned to the badge. A badge without categories
            // yields an empty set and so never matches.
            DataSet badgeCat = VelriRex.BL.ClientDataHandler.ClientData.SqlQuery(query, param);
            #endregion
            #region Get lockdown Category
            query = "SELECT LockdownID, CatNumber from ActiveThreatLevel WHERE LockdownID=@LockdownID";
            param = new QueryParamList();
            param.AddParam("LockdownID", DbType.Int32, LockdownId);
            DataSet grantedCatNos = VelriRex.BL.ClientDataHandler.ClientData.SqlQuery(query, param);
            #endregion
            // No category rows for the lockdown means false, whatever the badge holds.
            if (MiscUtils.GotData(grantedCatNos))
            {
                // Field<int> needs non-null CatNumber values, and a null throws.
                var badgeCatNo = badgeCat.Tables[0].AsEnumerable().Select(r => r.Field<int>("CatNumber"));
                var lockReaderCatNo = grantedCatNos.Tables[0].AsEnumerable().Select(r => r.Field<int>("CatNumber"));
                // Any shared category number grants the match. For example, badge categories {3,
                // 7} and lockdown categories {7, 9} intersect in {7}, which returns true.
                IEnumerable<int> result = lockReaderCatNo.Intersect(badgeCatNo);
                allowed = result.Count() > 0 ? true : false;
            }
            return allowed;
        }

        #region PostEvent
        /// <summary>
        /// Posts an event with no panel, device, badge or facility (all 0), status 1 and a new
        /// object id. The device lookup below therefore searches for panel 0.
        /// </summary>
        public bool PostEvent(int Cat, string Class, string Description, string Name, bool Pending = false, int Priority = 40, bool RespReq = false)
        {
            return this.PostEvent(Cat, Class, Description, Name, 0, 0, 0, 0, 1, Pending, Priority, RespReq, Guid.NewGuid());
        }

        /// <summary>
        /// Returns true only after the alert was handed off. It returns false when the API is not
        /// ready or no alert subscriber exists, and exceptions are rethrown to the caller.
        /// </summary>
        public bool PostEvent(int Cat, string Class, string Description, string Name, int PanelNo, int DeviceNo, long Badge, int Facility, int Status, bool Pending, int Priority, bool RespReq, Guid ObjectId = new Guid())
        {
            bool flag = false;
            if (apiReady)
            {
                try
                {
                    bool isThreatLevelDevice = false;
                    // Panel status rows decide which delivery route is used.
                    DataTable deviceStatus = GetDeviceStatus((int)EventCats.CatPnl);

                    if ((deviceStatus != null) && (deviceStatus.Rows.Count > 0))
                    {
                        DataRow[] rows = deviceStatus.Select("PanelNo = " + PanelNo);
                        if (rows.Length != 0)
                        {
                            // When several rows share the panel number, the last one decides. A
                            // panel counts as a threat-level device when its Version is non-empty.
                            foreach (DataRow row in rows)
                            {
                                string version = string.Empty;
                                isThreatLevelDevice = string.IsNullOrEmpty(MiscUtils.CheckStringNull("Version", row)) ? false : true;
                            }
                        }
                    }

                    if (isThreatLevelDevice)
                    {
                        // Settings are reloaded from ClientData on every threat-level post, which
                        // also refreshes the shared SystemSettings values.
                        SystemSettingsClass systemSettings = this.LoadSystemSettings();
                        // An inactive subscriber is switched on before posting, and a missing
                        // subscriber skips the post and leaves the result false.
                        if ((_alertSubscriber != null) && !_alertSubscriber.Active)
                            _alertSubscriber.Active = true;

                        if ((_alertSubscriber != null) && _alertSubscriber.Active)
                        {
                            if (_alertSubscriber != null)
                            {
                                // Post Thread Level Alert
                                VelriRex.Messaging.caAlertData alertObj = new caAlertData
                                {
                                    //Post the values of the alert
                                    aSeqNo = "{" + Guid.NewGuid().ToString() + "}",
                                    aPriority = Priority,
                                    aCat = Cat,
                                    aPnlNo = PanelNo,
                                    aEDate = DateTime.UtcNow,
                                    aClass = Class,
                                    aDeviceNo = DeviceNo,
                                    aDescription = Description,
                                    aName = Name,
                                    aArch = 0,
                                    aRespReq = RespReq,
                                    aPending = RespReq | Pending,
                                    aAckOpr = Guid.Empty.ToString(),
                                    aAckTStamp = DateTime.UtcNow.ToOADate(),
                                    aTag = 0,
                                    aHasPhoto = false,
                                    aHasVideo = false,
                                    aStatus = Status,
                                    aFacNo = Facility,
                                    aBadge = Badge,
                                    UTCOffset = MiscUtils.GetUTCOffset,
                                    acaObjectID = (ObjectId != (Guid.Empty)) ? ObjectId.ToString() : Guid.NewGuid().ToString(),
                                };

                                // A required response forces the alert pending. Pending alerts
                                // keep aArch 0, and all others are marked 2.
                                if (!alertObj.aPending)
                                {
                                    alertObj.aArch = 2;

                                    // The auto-ack condition needs auto-ack enabled, no response
                                    // required and a priority above the configured one. For
                                    // example, AutoAckPriority 30 with Priority 40 meets it.
                                    if (systemSettings.UseAutoAck)
                                    {
                                        if (!alertObj.aRespReq)
                                        {
                                            if (systemSettings.AutoAckPriority < alertObj.aPriority)
                                            {
                                                alertObj.aPending = false;
                                                alertObj.aArch = 2;
                                            }
                                        }
                                    }
                                }

                                // The result of PostEventEX becomes the return value. It receives
                                // the ObjectId as passed, which may be Guid.Empty while
                                // acaObjectID already holds a fresh id.
                                flag = PostEventEX(alertObj, systemSettings, ObjectId);
                            }
                        }
                    }
                    else
                    {
                        if ((_alertSubscriber != null) && !_alertSubscriber.Active)
                            _alertSubscriber.Active = true;

                        if ((_alertSubscriber != null) && _alertSubscriber.Active)
                        {
                            if (_alertSubscriber != null)
                            {
                                // Builds the same alert as the threat-level path. Omitting
                                // ObjectId gives Guid.Empty, which makes acaObjectID a new GUID
                                // string.
                                VelriRex.Messaging.caAlertData alertObj = new caAlertData
                                {
                                    //Post the values of the alert
                                    aSeqNo = "{" + Guid.NewGuid().ToString() + "}",
                                    aPriority = Priority,
                                    aCat = Cat,
                                    aPnlNo = PanelNo,
                                    aEDate = DateTime.UtcNow,
                                    aClass = Class,
                                    aDeviceNo = DeviceNo,
                                    aDescription = Description,
                                    aName = Name,
                                    aArch = 0,
                                    aRespReq = RespReq,
                                    aPending = RespReq | Pending,
                                    aAckOpr = Guid.Empty.ToString(),
                                    aAckTStamp = DateTime.UtcNow.ToOADate(),
                                    aTag = 0,
                                    aHasPhoto = false,
                                    aHasVideo = false,
                                    aStatus = Status,
                                    aFacNo = Facility,
                                    aBadge = Badge,
                                    UTCOffset = MiscUtils.GetUTCOffset,
                                    acaObjectID = (ObjectId != (Guid.Empty)) ? ObjectId.ToString() : Guid.NewGuid().ToString(),
                                };

                                if (!alertObj.aPending)
                                {
                                    alertObj.aArch = 2;
                                }

                                // This route ignores the system settings and sends directly to the
                                // subscriber, and success is assumed once the call returns.
                                _alertSubscriber.SendToServer(1234, "", alertObj);
                                flag = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return flag;
        }

        /// <summary>
        /// Reloads settings through ClientData, copies them into the shared SystemSettings values
        /// and returns them. It returns null when ClientData has none, and the shared values then
        /// stay as they were.
        /// </summary>
        private SystemSettingsClass LoadSystemSettings()
        {
            SystemSettingsClass systemSettings = null;
            ClientData.LoadSystemSettings();
            systemSettings = ClientData.SystemSettings();

            if (systemSettings != null)
            {
                // Several settings are stored under other names here: RespSchedule as RespSched,
                // MaxAccessGroups as AccGrpCount, UseAutoAck as AutoAck, AutoAckPriority as
                // Priority and BadgeReIssueLevel as ShowIssue.
                SystemSettings.BadgeLen = systemSettings.BadgeLen;
                SystemSettings.RespSched = systemSettings.RespSchedule;
                SystemSettings.TagType = systemSettings.TagType;
                SystemSettings.AccGrpCount = systemSettings.MaxAccessGroups;
                SystemSettings.UseMultiApb = systemSettings.UseMultiApb;
                SystemSettings.UseAlp = systemSettings.UseAlp;
                SystemSettings.AutoAck = systemSettings.UseAutoAck;
                SystemSettings.Priority = systemSettings.AutoAckPriority;
                SystemSettings.UsePIV = systemSettings.UsePIV;
                SystemSettings.PrintPriority = systemSettings.PrintPriority;
                SystemSettings.KeypadOption = systemSettings.KeypadOption;
                SystemSettings.ShowIssue = systemSettings.BadgeReIssueLevel;
                SystemSettings.CatEnable = SystemSettings.CatEnable;
                SystemSettings.UseHostTz = systemSettings.UseHostTz;
                SystemSettings.BroadcastValue = systemSettings.BroadcastValue;
            }
            return systemSettings;
        }
        #endregion PostEvent
    }
}
