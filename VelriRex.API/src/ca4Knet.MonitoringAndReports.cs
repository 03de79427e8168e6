/*
 * Enriches raw monitoring alerts and answers badge, anti-passback and report queries for the
 * partial ca4Knet class. PostEventEX is the main path. For an alert whose description is the fixed
 * GUID-shaped string, it loads the badge holder and the reader, builds a response bitmask with
 * GetReaderREsponseBit and classifies the event through SetClassDescText. It then sets priority,
 * pending and archive state and maps the class ID to a status, which may disable the badge, before
 * sending the alert to the server. GetBadgeAPBTAInStatus answers anti-passback checks from the
 * InList table. The remaining methods build SQL and return DataTable or DataSet results.
 */
namespace VelriRex.API
{
    using BL.ClientDataHandler;
    using KnownObjects;
    using KnownObjects.API;
    using KnownObjects.entities;
    using Languages;
    using Messaging;
    using Messaging.Common;
    using Telratix.Common;
    using Telratix.NetworkUtils;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public partial class ca4Knet
    {
        #region monitoring
        /// <summary>
        /// Rewrites alertData in place and returns the server's send result. It returns false
        /// without sending when the alert is still category 0 with the GUID-shaped marker
        /// description after enrichment. That happens when no badge row or reader row was found, or
        /// when the alert never qualified for enrichment.
        /// </summary>
        private bool PostEventEX(caAlertData alertData, SystemSettingsClass systemSettings, Guid ObjectId)
        {
            bool retVal = false;
            Guid PersonId = Guid.Empty;
            string name = string.Empty;
            string onlineInfo = string.Empty;
            // Receives the PriorityIndex chosen by SetClassDescText and selects which priority
            // column and response bit apply in the two switches below.
            int evStatus = 0;
            // These masks use the same bit layout GetReaderREsponseBit builds from the reader's
            // Resp* columns, so each test against resp checks one reader response flag.
            int Forced = 1;
            int OTL = 2;
            int Duress = 4;
            int Track = 8;
            int VoidBadge = 0x10;
            int APBViolate = 0x20;
            int OtherDeny = 0x40;
            int Bypass1 = 0x80;
            int FreeAccess = 0x100;
            int ManualDC = 0x200;
            int CommonCode = 0x400;
            int validbit = 0x800;


            try
            {
                // Holds the incoming status, because aStatus is overwritten by class IDs and then
                // by looked-up status values further down.
                int evClass = alertData.aStatus;
                bool track = false;
                int resp = 0;
                // Enrichment runs only for a real badge number with category 0, a positive status
                // and the marker description. Other alerts go straight to the send at the bottom.
                if (alertData.aBadge > 0 && alertData.aCat==0 && alertData.aStatus>0 && alertData.aDescription.Equals("AAAAAAAA-AAAA-AAAA-AAAA-AAAAAAAAAAAA"))
                {
                    QueryParamList q = new QueryParamList();
                    q.AddParam("Badge", DbType.Int64, alertData.aBadge);
                    q.AddParam("Facility", DbType.Int64, alertData.aFacNo);

                    string sql = @"select Badge, Facility, LastName+', '+FrstName as Name, b.Enabled,b.Track, b.ActvDate, b.ExprDate, p.PersonId, b.APBSet, b.Pin, b.MApbExempt, b.HolidayCalendar,b.UseCount,b.APBArea,b.caObjectID,p.ADIdentifer from Person as p inner join Badge as b on p.PersonID = b.PersonID where b.badge = @Badge and b.Facility = @Facility";
                    // Returns the person and badge row for this badge and facility; only Rows[0]
                    // is read.
                    DataSet ds = ClientData.SqlQuery(sql, q);
                    string sql1 = " SELECT r.ReaderName AS Description, r.Enabled,  r.Type, r.APBEntry, r.APBExit, r.APBType , " +
                                  " r.RespForcedDoor, r.RespOTL, r.RespDuress,  r.RespTrackedBadge, r.RespVoidBadge, " +
                                  " r.RespAPBViolate,r.RespOtherDenied, r.RespBypass, r.RespFreeAccess, r.RespManualDoorCtrl,  r.RespCommonCode, " +
                                  " r.RespValidAccess, rp.ValidPrior, r.caObjectID, r.Sensor, r.Bypass, r.Strike, r.TAAPBType, r.LockCtl, " +
                                  " r.APBOvr, r.BadgeUseRegister, r.Ctz, r.Cctz, r.Cytz, r.Keypad, r.NoDuress, r.DegrSchedule, r.CatCode, r.CatFilter, r.TZOvr, p.PanelType " +

                                  " FROM Reader r " +
                                  " INNER JOIN ReaderPriority rp ON r.pnlref = rp.pnlref and r.rdrno = rp.rdrno " +
                                  " INNER JOIN Panel p ON p.PnlNo = r.PnlRef " +
                                  " WHERE r.PnlRef = @PnlRef AND r.RdrNo = @RdrNo ";
                    // q is replaced here with the panel and reader parameters, and the same list
                    // is reused for GetReaderPriority below, so these must stay the last
                    // parameters added to q.
                    q = new QueryParamList();
                    q.AddParam("PnlRef", DbType.Int32, alertData.aPnlNo);
                    q.AddParam("RdrNo", DbType.Int32, alertData.aDeviceNo);
                    DataSet rdrDs = ClientData.SqlQuery(sql1, q);

                    if (MiscUtils.GotData(ds))
                    {
                        // If PersonId is null or empty, PersonId stays Guid.Empty and
                        // CheckHasPhoto returns false without querying.
                        string pid = MiscUtils.CheckStringNull("PersonId", ds.Tables[0].Rows[0]);
                        if (!string.IsNullOrEmpty(pid))
                            PersonId = new Guid(pid);

                        bool hasPhoto = CheckHasPhoto(PersonId);
                        alertData.aHasPhoto = hasPhoto;
                        //A PIN event shows the key icon rather than a photo
                        if (alertData.aHasPhoto && evClass == 64)
                            alertData.aHasPhoto = false;

                        track = MiscUtils.CheckBooleanNull("Track", ds.Tables[0].Rows[0]);
                        name = MiscUtils.CheckStringNull("Name", ds.Tables[0].Rows[0]);


                        if (MiscUtils.GotData(rdrDs))
                        {
                            // Bitmask of the reader's response-required flags, for example 0x81
                            // when only forced-door and bypass responses are enabled.
                            resp = GetReaderREsponseBit(rdrDs);

                            // Initial pending state. It is replaced in the keypad branch and can
                            // only be raised in the card branch, so it survives there unless a
                            // later rule changes it.
                            if (evClass == 8 || Array.IndexOf(AccessType, alertData.aStatus) < 0)
                            {
                                alertData.aPending = true;
                                alertData.aArch = 0;
                            }
                            else
                            {
                                alertData.aPending = false;
                                alertData.aArch = 2;
                            }

                            // Reuses q, the PnlRef and RdrNo parameters, to fetch the
                            // per-event-type priority columns for this reader.
                            DataSet dsResp = ClientData.GetResultSet("GetReaderPriority", q);
                            bool CytzRsp = false;
                            // The keypad path is considered only for evClass 64 on a reader whose
                            // Keypad flag is set; otherwise CytzRsp stays false and the card
                            // branch runs.
                            if (evClass == 64)
                                if (MiscUtils.CheckBooleanNull("Keypad", rdrDs.Tables[0].Rows[0])) //Check KeypadReader
                                {
                                    int cytz = MiscUtils.CheckIntNull("Cytz", rdrDs.Tables[0].Rows[0]); //Card TimeZone is => 0, then continue
                                    if (cytz > 0) CytzRsp = true; //By Default CYTZ = 1, Card TZ Valid TZ only
                                    #region Keypad Schedule OverRide
                                    DataTable DT = GetScheduleChanges();
                                    if (DT != null && DT.Rows.Count > 0)
                                    {
                                        // Only active schedule changes with FieldNo 2 can override
                                        // the Cytz result, and only when at least one such row
                                        // exists.
                                        DataRow[] result = DT.Select("Active =1 AND FieldNo = 2");
                                        if (result != null && result.Count() > 0)
                                        {
                                            // Stops at the first schedule that ScheduleIsValid
                                            // accepts. If none is valid, the last iteration leaves
                                            // CytzRsp false even when Cytz was positive.
                                            foreach (DataRow item in result)
                                            {
                                                int Schedule = MiscUtils.NullableIntToInt(item["Schedule"]);
                                                if (ScheduleIsValid(Schedule, alertData.aPnlNo))
                                                {
                                                    CytzRsp = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    CytzRsp = false;
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }

                            if (CytzRsp)
                            {
                                // Classifies against category 5. If no definition matches, aStatus
                                // becomes 27 and evStatus 5, which the switch below maps to the
                                // PIN priority and the CommonCode bit.
                                SetClassDescText(evClass, new int[] { 5 }, ref alertData, 27, 5, ref evStatus);
                                alertData.aCat = 5;
                                alertData.aBadge = 0;
                                alertData.aPending = false;
                                // Moves the reader label into the description, for example panel
                                // 3, device 2, name "Door" gives "3-2Door". Setting aCat to 5
                                // above keeps the final marker check from suppressing the send.
                                alertData.aDescription = string.Format(@"{0}-{1}{2}", alertData.aPnlNo, alertData.aDeviceNo, alertData.aName);
                                // aName is cleared first, so it stays empty when the panel table
                                // has no row for this panel number.
                                DataTable DT = GetPanels();
                                if (DT != null && DT.Rows.Count > 0)
                                {
                                    alertData.aName = string.Empty;
                                    var result = DT.Select("PnlNo = " + alertData.aPnlNo);
                                    if (result != null && result.Count() > 0)
                                        alertData.aName = result[0]["Device Name"].ToString();
                                }


                                QueryParamList qq = new QueryParamList();
                                qq.AddParam("EventClassID", DbType.Int32, alertData.aStatus);
                                // Converts the EventClassID set by SetClassDescText into its
                                // Status value from the event database; without a row, the class
                                // ID is kept.
                                DataSet dsStatus = ClientData.ExecuteSqlQueryToEventDB(@"SELECT Status FROM EventClassDefs WHERE EventClassID = @EventClassID", qq);
                                if (MiscUtils.GotData(dsStatus))
                                {
                                    alertData.aStatus = MiscUtils.NullableIntToInt(dsStatus.Tables[0].Rows[0]["Status"]);
                                }

                                // Each priority defaults to the incoming aPriority and is replaced
                                // only when GetReaderPriority returns a row.
                                int byPriorcy = alertData.aPriority;
                                int frPriorcy = alertData.aPriority;
                                int otPriorcy = alertData.aPriority;
                                int freeaPriorcy = alertData.aPriority;
                                int manuPriorcy = alertData.aPriority;
                                int pinPriorcy = alertData.aPriority;
                                if (MiscUtils.GotData(dsResp))
                                {
                                    byPriorcy = MiscUtils.CheckIntNull("BypPrior", dsResp.Tables[0].Rows[0]);
                                    frPriorcy = MiscUtils.CheckIntNull("FDPrior", dsResp.Tables[0].Rows[0]);
                                    otPriorcy = MiscUtils.CheckIntNull("OTLPrior", dsResp.Tables[0].Rows[0]);
                                    freeaPriorcy = MiscUtils.CheckIntNull("FreePrior", dsResp.Tables[0].Rows[0]);
                                    manuPriorcy = MiscUtils.CheckIntNull("ManPrior", dsResp.Tables[0].Rows[0]);
                                    pinPriorcy = MiscUtils.CheckIntNull("PINPrior", dsResp.Tables[0].Rows[0]);
                                }
                                // evStatus is the PriorityIndex of the matched event class; each
                                // index selects one priority column and one response bit, and
                                // unknown values fall back to forced door.
                                switch (evStatus)
                                {
                                    case 0: //Bypass
                                        alertData.aPriority = byPriorcy;
                                        alertData.aRespReq = ((resp & Bypass1) != 0);
                                        break;
                                    case 1: //For Forced
                                        alertData.aPriority = frPriorcy;
                                        alertData.aRespReq = ((resp & Forced) != 0);
                                        break;
                                    case 2: //For OTL 
                                        alertData.aPriority = otPriorcy;
                                        alertData.aRespReq = ((resp & OTL) != 0);
                                        break;
                                    case 3://FreeAccess
                                        alertData.aPriority = freeaPriorcy;
                                        alertData.aRespReq = ((resp & FreeAccess) != 0);
                                        break;
                                    case 4://ManualDC
                                        alertData.aPriority = manuPriorcy;
                                        alertData.aRespReq = ((resp & ManualDC) != 0);
                                        break;
                                    case 5://Pin
                                        alertData.aPriority = pinPriorcy;
                                        alertData.aRespReq = ((resp & CommonCode) != 0);
                                        break;
                                    default:
                                        alertData.aPriority = frPriorcy;
                                        alertData.aRespReq = ((resp & Forced) != 0);
                                        break;
                                }
                                // Here pending simply follows response-required, and the archive
                                // flag is 0 for pending alerts and 2 otherwise.
                                alertData.aPending = alertData.aRespReq;
                                if (alertData.aPending)
                                    alertData.aArch = 0;
                                else
                                    alertData.aArch = 2;
                            }
                            else
                            {
                                // Card event path: classifies against category 2, with the same 27
                                // and 5 fallback, which lands in case 5 with the other-denied
                                // priority and bit.
                                SetClassDescText(evClass, new int[] { 2 }, ref alertData, 27, 5, ref evStatus);
                                // The person name becomes the description and the panel-device
                                // label moves into aName, the reverse of the keypad branch.
                                alertData.aDescription = name;
                                alertData.aName = string.Format(@"{0}-{1}{2}", alertData.aPnlNo, alertData.aDeviceNo, alertData.aName);
                                //Pending Card Alert
                                if (MiscUtils.GotData(ds) && evClass == 16)
                                {
                                    // The panel type picks between two language texts for the
                                    // class; aStatus 54 then goes through the same track
                                    // adjustment and status lookup as other class IDs.
                                    int panelType = MiscUtils.CheckIntNull("PanelType", rdrDs.Tables[0].Rows[0]);
                                    alertData.aClass = (panelType > 100) ? LanguageLoader.GetText("BADGE_VIOLATE_VOID_at_Lock") : LanguageLoader.GetText("sBVAP");
                                    alertData.aStatus = 54;
                                    alertData.aPending = true;
                                }


                                int validPriorcy = alertData.aPriority;
                                int duPriorcy = alertData.aPriority;
                                int othPriorcy = alertData.aPriority;
                                int vPriorcy = alertData.aPriority;
                                int apbPriorcy = alertData.aPriority;
                                int pinPriorcy = alertData.aPriority;
                                int trkPriorcy = alertData.aPriority;
                                if (MiscUtils.GotData(dsResp))
                                {
                                    validPriorcy = MiscUtils.CheckIntNull("ValidPrior", dsResp.Tables[0].Rows[0]);
                                    duPriorcy = MiscUtils.CheckIntNull("DuPrior", dsResp.Tables[0].Rows[0]);
                                    othPriorcy = MiscUtils.CheckIntNull("OTHPrior", dsResp.Tables[0].Rows[0]);
                                    vPriorcy = MiscUtils.CheckIntNull("VPrior", dsResp.Tables[0].Rows[0]);
                                    apbPriorcy = MiscUtils.CheckIntNull("APBPrior", dsResp.Tables[0].Rows[0]);
                                    pinPriorcy = MiscUtils.CheckIntNull("PINPrior", dsResp.Tables[0].Rows[0]);
                                    trkPriorcy = MiscUtils.CheckIntNull("TrkPrior", dsResp.Tables[0].Rows[0]);
                                }
                                switch (evStatus)
                                {
                                    case 0: //valid
                                        alertData.aPriority = validPriorcy;
                                        alertData.aRespReq = ((resp & validbit) != 0);
                                        break;
                                    case 1: //Duress
                                        alertData.aPriority = duPriorcy;
                                        alertData.aRespReq = ((resp & Duress) != 0);
                                        break;
                                    case 2: //For OTL 
                                        alertData.aPriority = othPriorcy;
                                        alertData.aRespReq = ((resp & OtherDeny) != 0);
                                        break;
                                    case 3://For Void
                                        alertData.aPriority = vPriorcy;
                                        alertData.aRespReq = ((resp & VoidBadge) != 0);
                                        break;
                                    case 4://For APBViolate
                                        alertData.aPriority = apbPriorcy;
                                        // For index 4 the response flag is set only when evClass
                                        // exceeds 27; otherwise aRespReq keeps whatever value the
                                        // alert arrived with.
                                        if (evClass > 27)
                                        {
                                            alertData.aRespReq = ((resp & APBViolate) != 0);
                                        }
                                        break;
                                    case 6:
                                        alertData.aPriority = pinPriorcy;
                                        alertData.aRespReq = ((resp & OtherDeny) != 0);
                                        break;
                                    case 5:
                                        alertData.aPriority = othPriorcy;
                                        alertData.aRespReq = ((resp & OtherDeny) != 0);
                                        break;
                                    default:
                                        alertData.aPriority = othPriorcy;
                                        alertData.aRespReq = ((resp & OtherDeny) != 0);
                                        break;
                                }
                                // Response-required can only raise pending here; it never clears
                                // the value set earlier.
                                if (alertData.aRespReq)
                                    alertData.aPending = alertData.aRespReq;


                                // A tracked badge appends the tracked text, moves to the next
                                // class ID, uses the tracking priority and Track bit, and is
                                // forced pending and unarchived.
                                if (track)
                                {
                                    alertData.aClass = string.Format("{0} {1}", alertData.aClass, LanguageLoader.GetText("sBTrk"));
                                    // Incremented before the EventClassDefs lookup below, so the
                                    // tracked variant's Status is the one stored.
                                    alertData.aStatus += 1;
                                    alertData.aPriority = trkPriorcy;
                                    alertData.aRespReq = ((resp & Track) != 0);
                                    alertData.aPending = true;
                                    alertData.aArch = 0;
                                }

                                // Auto-acknowledge runs last among the pending rules and overrides
                                // tracking. It applies when the alert's priority number is above
                                // AutoAckPriority, for example threshold 3 and priority 5, or when
                                // the reader has TZOvr set.
                                if ((systemSettings.UseAutoAck &&
                                    systemSettings.AutoAckPriority < alertData.aPriority) || MiscUtils.CheckBooleanNull("TZOvr", rdrDs.Tables[0].Rows[0]))
                                {

                                    alertData.aPending = false;
                                    alertData.aArch = 2;
                                }
                                QueryParamList qqq = new QueryParamList();
                                qqq.AddParam("EventClassID", DbType.Int32, alertData.aStatus);
                                DataSet dsStatus = ClientData.ExecuteSqlQueryToEventDB(@"SELECT Status FROM EventClassDefs WHERE EventClassID = @EventClassID", qqq);
                                if (MiscUtils.GotData(dsStatus))
                                {
                                    alertData.aStatus = MiscUtils.NullableIntToInt(dsStatus.Tables[0].Rows[0]["Status"]);
                                }



                                bool rebuildCache = false;
                                // Reader type, badge-use register and badge enabled state drive
                                // the badge-disable step that follows.
                                int rdrType = MiscUtils.CheckIntNull("Type", rdrDs.Tables[0].Rows[0]);
                                int badgeUseRegister = MiscUtils.CheckIntNull("BadgeUseRegister", rdrDs.Tables[0].Rows[0]);
                                bool badgeEnabled = MiscUtils.CheckBooleanNull("Enabled", ds.Tables[0].Rows[0]);

                                if (rdrType == 2) // for an entrance reader
                                {
                                    string personGuid = MiscUtils.CheckStringNull("PersonId", ds.Tables[0].Rows[0]);
                                    // Guid.Parse needs a parseable PersonId; an exception here
                                    // propagates out of PostEventEX through the catch. The negated
                                    // enabled flag is passed as the last argument.
                                    rebuildCache = PerformBadgeValidator((ushort)alertData.aFacNo, (ulong)alertData.aBadge,
                                        Guid.Parse(personGuid), !badgeEnabled);

                                    // Holds when CheckNull returns null for ExprDate; or when the
                                    // mapped status is in AccessType, the badge is disabled and
                                    // UseHostTz is true; or when the status is in AccessType, the
                                    // badge is enabled and the reader's BadgeUseRegister is
                                    // nonzero; or when the validator requested a rebuild.
                                    if (!((Array.IndexOf(AccessType, alertData.aStatus) < 0 || badgeEnabled || !Convert.ToBoolean(systemSettings.UseHostTz)) && MiscUtils.CheckNull("ExprDate", ds.Tables[0].Rows[0]) != null)
                                        || (Array.IndexOf(AccessType, alertData.aStatus) >= 0 && badgeEnabled && Convert.ToBoolean(badgeUseRegister))
                                        || rebuildCache)
                                    {
                                        QueryParamList qp = new QueryParamList();
                                        qp.AddParam("Facility", DbType.Int32, alertData.aFacNo);
                                        qp.AddParam("Badge", DbType.Int64, alertData.aBadge);
                                        // The disable date is written before the badge event is
                                        // sent, and both use the alert's current facility, badge
                                        // and mapped status.
                                        ClientData.GetResultSet("SetBadgeDisableDate", qp);
                                        ClientData.SendBadgeEvent(alertData.aBadge, alertData.aFacNo, alertData.aStatus);
                                    }

                                    if (rebuildCache)
                                    {
                                        // After a rebuild the event is reclassified with panel
                                        // status 22 for an enabled badge or 6 for a disabled one.
                                        // The defaults are -1, so an unmatched class leaves
                                        // aStatus -1.
                                        SetClassDescText(badgeEnabled ? 22 : 6,
                                            new int[] { 2 }, ref alertData, -1, -1, ref evStatus);

                                        // Repeats the card-branch priority mapping; index 2, 5 and
                                        // unknown indexes all use the other-denied priority.
                                        alertData.aPriority = evStatus == 0 ? validPriorcy : evStatus == 1 ? duPriorcy : evStatus == 3 ? vPriorcy
                                            : evStatus == 4 ? apbPriorcy : evStatus == 6 ? pinPriorcy : othPriorcy;

                                        if (MiscUtils.CheckBooleanNull("Track", ds.Tables[0].Rows[0]))
                                            alertData.aClass = string.Format("{0} {1}", alertData.aClass, LanguageLoader.GetText("sBTrk"));
                                        // aStatus now holds the raw EventClassID from
                                        // SetClassDescText, not a looked-up Status, so this
                                        // compares against a class ID.
                                        if (alertData.aStatus == 23)
                                            alertData.aPending = true;
                                    }
                                }
                            }
                        }


                        // Appended whenever a badge row was found, even when the reader lookup
                        // failed and nothing else changed.
                        alertData.aClass = alertData.aClass + " (M)";
                    }
                }
                // An alert still carrying category 0 and the marker description is dropped here
                // and false is returned.
                if (alertData.aCat == 0 && alertData.aDescription.Equals("AAAAAAAA-AAAA-AAAA-AAAA-AAAAAAAAAAAA"))
                    return retVal;
                retVal = _alertSubscriber.SendToServer((int)EventMessages.OBJ_ALERT_DATA, "", alertData);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retVal;
        }

        /// <summary>
        /// Returns true when the badge should be treated as an anti-passback or time-attendance
        /// violation at this reader. isSameReader is only ever set to true, so the caller must
        /// initialize it.
        /// </summary>
        public bool GetBadgeAPBTAInStatus(long Badge, int Facility, int PanelNo, int ReaderNo, int ReaderABPType, bool APBOvr, ref bool isSameReader)
        {
            string trace = string.Format(@"GetBadgeAPBTAInStatus --> Badge:{0}, Facility:{1}, Panel:{2}, Reader:{3} ReaderABPType:{4}, APBOvr:{5}",
                Badge, Facility, PanelNo, ReaderNo, ReaderABPType, APBOvr);
            LogData(trace);

            bool ret = false;
            try
            {
                // When apiReady is false, or the badge has no InList row, the result is false.
                if (apiReady)
                {
                    #region inlist stuff
                    DataRow[] InArray = null;
                    // Reads the badge's InList rows from the event database; the APBIn and TAin
                    // flags come only from the first row.
                    string sql = string.Format(@"SELECT InListID, Name, PersonID, Badge, Facility, Reader, PnlNo, RdrNo, APBArea, APBIn, TAin, PanelTime, UTCOffset, ZoneId FROM [dbo].[InList] WHERE Badge={0} and Facility={1}", Badge, Facility);
                    DataSet ILs = ClientData.ExecuteSqlQueryToEventDB(sql, null);
                    if (MiscUtils.GotData(ILs))
                    {
                        bool isAPBIn = MiscUtils.CheckBooleanNull("APBIn", ILs.Tables[0].Rows[0]);
                        bool isTAApBIn = MiscUtils.CheckBooleanNull("TAin", ILs.Tables[0].Rows[0]);
                        bool sameReader = false;
                        // The same-reader check needs positive panel and reader numbers and
                        // matches any InList row for the badge, not only the first.
                        if (PanelNo > 0 && ReaderNo > 0)
                        {
                            InArray = ILs.Tables[0].Select("PnlNo =" + PanelNo + " and RdrNo = " + ReaderNo);
                            if (InArray.Length != 0)
                                sameReader = isSameReader = true;
                        }

                        //There are outstanding violations
                        if (isAPBIn || isTAApBIn)
                        {
                            // A repeat at the same reader is a violation unless the reader allows
                            // APB override.
                            if (sameReader)
                            {
                                if (!APBOvr)
                                {
                                    ret = true;
                                }
                            }
                            else
                            {
                                // At a different reader only the APB flag counts, for reader APB
                                // types 0 and 1. A badge marked only TAin, or a reader of any
                                // other type, passes.
                                if ((ReaderABPType == 1 && isAPBIn))
                                {
                                    ret = true;
                                }
                                else if (ReaderABPType == 0 && isAPBIn) //No Type APBEntry=0
                                {
                                    ret = true;
                                }
                            }
                        }
                        //There are no outstanding violations, but this
                        //reader is an "Entry" reader with APBEntry violation prevention.
                        else if (ReaderABPType == 1)
                        {
                            // With no outstanding flags, an entry-type reader (type 1) still
                            // reports a violation and marks isSameReader.
                            isSameReader = true;
                            ret = true;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Logs the final result for every call, including the apiReady false path, but not
            // when an exception is rethrown.
            WriteResultLog("GetBadgeAPBTAInStatus", ret.ToString());
            return ret;
        }


        /// <summary>
        /// Packs the twelve Resp* columns of the first reader row into bits 0x1 through 0x800 and
        /// returns 0 for an empty result. A DBNull in any of these columns makes the bool cast
        /// throw.
        /// </summary>
        private int GetReaderREsponseBit(DataSet ds)
        {
            int ret = 0;
            if (MiscUtils.GotData(ds))
            {
                if ((bool)ds.Tables[0].Rows[0]["RespForcedDoor"])
                    ret = 1;


                // The query selects RespOTL; DataTable column lookup falls back to a
                // case-insensitive match, so "RespOtl" resolves to it.
                if ((bool)ds.Tables[0].Rows[0]["RespOtl"])
                    ret = ret | 2;

                if ((bool)ds.Tables[0].Rows[0]["RespDuress"])
                    ret = ret | 4;

                if ((bool)ds.Tables[0].Rows[0]["RespTrackedBadge"])
                    ret = ret | 8;

                if ((bool)ds.Tables[0].Rows[0]["RespVoidBadge"])
                    ret = ret | 0x10;

                if ((bool)ds.Tables[0].Rows[0]["RespApbViolate"])
                    ret = ret | 0x20;

                if ((bool)ds.Tables[0].Rows[0]["RespOtherDenied"])
                    ret = ret | 0x40;

                if ((bool)ds.Tables[0].Rows[0]["RespBypass"])
                    ret = ret | 0x80;

                if ((bool)ds.Tables[0].Rows[0]["RespFreeAccess"])
                    ret = ret | 0x100;

                if ((bool)ds.Tables[0].Rows[0]["RespManualDoorCtrl"])
                    ret = ret | 0x200;

                if ((bool)ds.Tables[0].Rows[0]["RespCommonCode"])
                    ret = ret | 0x400;

                if ((bool)ds.Tables[0].Rows[0]["RespValidAccess"])
                    ret = ret | 0x800;
            }
            return ret;
        }

        /// <summary>
        /// Returns whether the GetPhoto procedure returns any data for the person. The result only
        /// reports that a photo exists and loads nothing into the alert.
        /// </summary>
        private bool CheckHasPhoto(Guid personId)
        {
            bool ret = false;
            try
            {
                // Guid.Empty stands for no person and skips the database call.
                if (personId == Guid.Empty)
                    return false;

                QueryParamList p = new QueryParamList();
                p.AddParam("PersonID", DbType.Guid, personId);

                DataSet DS = ClientData.GetResultSet("GetPhoto", p);
                if (MiscUtils.GotData(DS))
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }
        /// <summary>
        /// Finds the first event class definition in the given categories whose PanelStatus equals
        /// pPanelStatus and copies its translated class name, translated description, class ID and
        /// PriorityIndex into the alert. It returns true on a match.
        /// </summary>
        private bool SetClassDescText(int pPanelStatus, int[] pEventClassCatIDs, ref caAlertData pAlertData, int pDefaultStatus, int pDefaultPriorityIndex, ref int _param2)
        {
            try
            {
                // The definitions are fetched again on every call, so each PostEventEX can load
                // them up to twice.
                var mydata = ClientData.GetLiveEventResultSet(@"eventclassdefs", null);
                if (MiscUtils.GotData(mydata))
                {
                    // Rows with a null PanelStatus are skipped. A null EventClassCategoryID makes
                    // Field<int> throw, and the swallowed exception leads to the fallback below.
                    var matchedClass = from DataRow item in mydata.Tables[0].Select()
                                       where pEventClassCatIDs.Contains(item.Field<int>("EventClassCategoryID"))
                                           && item.Field<int?>("PanelStatus") != null && item.Field<int>("PanelStatus").Equals(pPanelStatus)
                                       select item;
                    var mydt = matchedClass.FirstOrDefault();
                    if (mydt != null)
                    {
                        pAlertData.aClass = LanguageLoader.GetText(mydt["LangEventClassName"].ToString());
                        pAlertData.aDescription = LanguageLoader.GetText(mydt["LangEventDescription"].ToString());
                        pAlertData.aStatus = Convert.ToInt32(mydt["EventClassID"]);
                        // PriorityIndex becomes -1 when the matched row has no value, which every
                        // switch in PostEventEX sends to its default case.
                        _param2 = MiscUtils.CheckIntNull("PriorityIndex", mydt, -1);
                        return true;
                    }
                }
            }
            catch (Exception) { }

            // Fallback for no match or any exception: a trouble class with an unknown description.
            pAlertData.aClass = LanguageLoader.GetText("sPTrouble");
            // The description is built before aStatus is replaced, so it shows the original
            // status, for example "(64)" followed by the default status set on the next line.
            pAlertData.aDescription = string.Format("{0} ({1})", LanguageLoader.GetText("Zenmezo_Unknown"), pAlertData.aStatus.ToString());
            pAlertData.aStatus = pDefaultStatus;
            _param2 = pDefaultPriorityIndex;
            return false;
        }
        #endregion

        #region IPI4K
        /// <summary>
        /// Returns the first table of the ApiPersonalReport result filtered by the caller's where
        /// clause, or null when apiReady is false or no table comes back.
        /// </summary>
        public DataTable GetPersonalReport(string whereClause)
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    string currentFrom = null;
                    // currentFrom is passed by reference and its returned value is not used here.
                    DataSet ds = ClientData.GetWhereResultSet("ApiPersonalReport", whereClause, ref currentFrom, false);

                    if (MiscUtils.GotTable(ds))
                        dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Builds one query over the Event table in the named server and database, joined to Badge
        /// and Person. It filters by the given readers and an inclusive day range, and returns the
        /// first result table or null.
        /// </summary>
        public DataTable GetTimeAttendanceReport(DataTable readerList, DateTime dateFrom, DateTime dateTo, string extraWhereClause, string orderingColumns,
            string eventServer, string eventDatabase)
        {
            DataTable ret = null;
            try
            {
                if (apiReady)
                {
                    // Without readers, or without an event server and database name, the method
                    // returns null without querying.
                    if (readerList == null || readerList.Rows.Count == 0)
                    {
                        return ret;
                    }

                    if (string.IsNullOrEmpty(eventServer) || string.IsNullOrEmpty(eventDatabase))
                    {
                        return ret;
                    }

                    string selectClause = @"SELECT B.caObjectID, E.Name AS ReaderName, E.Name, E.FacNo, P.LastName, E.PnlNo, E.DeviceNo, E.EDate, E.Status, P.frstName, B.Badge, B.UTCOffSet";
                    // Doubling "]" escapes the names for the bracket-quoted four-part name.
                    string fromClause = string.Format(@"FROM [{0}].[{1}].dbo.Event E {2}INNER JOIN  Badge B ON E.Badge = B.Badge AND E.FacNo = B.Facility {3}INNER JOIN Person P ON P.PersonID = B.PersonID",
                        eventServer.Replace("]", "]]"), eventDatabase.Replace("]", "]]"), Environment.NewLine, Environment.NewLine);
                    string whereClause = @"WHERE E.Cat IN(0,8) AND ( (E.Status BETWEEN 5 AND 12) OR (E.Status BETWEEN 5 AND 20) OR (E.Status BETWEEN 40 AND 43) )";

                    // Builds an OR of parameterized panel/reader pairs. Two rows give "((PnlNo =
                    // @PnlNo1 AND DeviceNo = @DeviceNo1) OR (PnlNo = @PnlNo2 AND DeviceNo =
                    // @DeviceNo2))", and each row must supply PanelNo and ReaderNo columns.
                    string whereReadClause = "(";
                    int ctr = 0;
                    QueryParamList readerParams = new QueryParamList();
                    foreach (DataRow row in readerList.Rows)
                    {
                        ctr += 1;
                        whereReadClause += string.Format("(PnlNo = @PnlNo{0} AND DeviceNo = @DeviceNo{0})", ctr);
                        readerParams.AddParam("PnlNo" + ctr, DbType.Int32, MiscUtils.CheckNull("PanelNo", row));
                        readerParams.AddParam("DeviceNo" + ctr, DbType.Int32, MiscUtils.CheckNull("ReaderNo", row));

                        // " OR " follows every row except the last, so a single reader produces
                        // one bare pair.
                        if (readerList.Rows.Count > 1 && readerList.Rows.Count != ctr)
                        {
                            whereReadClause += " OR ";
                        }

                    }

                    whereClause += Environment.NewLine + " AND " + whereReadClause + ")";

                    // CONVERT style 101 strips the time from EDate, and both bounds are formatted
                    // with the invariant culture as MM/dd/yyyy, so both end days are included
                    // whole.
                    whereClause += string.Format(@" AND CAST(CONVERT(VARCHAR, E.EDate, 101) AS DATETIME) BETWEEN '{0}' AND '{1}'",
                            dateFrom.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), dateTo.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                    // extraWhereClause and orderingColumns are inserted as given. Ordering
                    // defaults to Badge when none is passed.
                    if (!string.IsNullOrEmpty(extraWhereClause))
                    {
                        whereClause += string.Format(@" AND {0}", extraWhereClause);
                    }

                    string sql = string.Format("{0}{1}{2}{3}{4}{5}ORDER BY {6}", selectClause, Environment.NewLine, fromClause, Environment.NewLine, whereClause, Environment.NewLine, string.IsNullOrEmpty(orderingColumns) ? @"Badge" : orderingColumns);
                    DataSet ds = ClientData.SqlQuery(sql, readerParams);

                    if (MiscUtils.GotTable(ds))
                        ret = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        public List<BadgeA> GetBadgeA(BadgeFilter bf)
        {
            List<BadgeA> badgels = null;
            DataSet ds = GetBadgeADS(bf);
            // Maps the table named "badge", which GetBadgeADS renames, into a list of BadgeA.
            badgels = DAL.CreateListFromTable<BadgeA>(ds.Tables["badge"]);
            return badgels;
        }

        /// <summary>
        /// Returns every badge with its person, company and department, optionally restricted to
        /// one company name. The first table is always renamed "badge" for callers that look it up
        /// by name.
        /// </summary>
        public DataSet GetBadgeADS(BadgeFilter bf)
        {
            DataSet ds = new DataSet(); ;
            try
            {
                DataTable dt = new DataTable();
                QueryParamList q = new QueryParamList();
                string andExpiredBadge = @" ";
                // "where 1=1" lets each optional filter be appended as an "and" clause; the left
                // joins keep badges with no company or department.
                string sql = @"
SELECT P.PersonID, B.Badge, B.Facility, B.Pin, B.Enabled, B.ActvDate, B.ExprDate, B.VehicleTag, B.APBArea, B.APBSet, B.BadgeType, P.LastName, P.FrstName, P.MiddleName,
ci.CompanyID,ci.CompanyName, di.DepartmentName from Person p join Badge b
	on p.PersonID = b.PersonID left join CompanyInfo ci 
	on p.CompanyID = ci.CompanyID left join DepartmentInfo di
	on p.DeptID = di.DepartmentID
" + andExpiredBadge + @"
where 1=1
";

                // A null filter or an empty company name returns all badges.
                if (bf != null && !string.IsNullOrEmpty(bf.CompanyName))
                {
                    sql += @"
and ci.CompanyName = @CompanyName
";
                    q.AddParam("CompanyName", DbType.String, bf.CompanyName);
                }

                ds = ClientData.SqlQuery(sql, q);

                ds.Tables[0].TableName = "badge";

            }
            catch (Exception ex)
            {
                throw ex;

            }
            return ds;
        }
        /// <summary>
        /// Returns two tables from one batch: "badge" holds the matching badges, and "userFields"
        /// holds every user field of those badges. Both statements share the same parameter list.
        /// </summary>
        public DataSet GetBadgeBDS(BadgeFilter bf)
        {
            DataSet ds = new DataSet();
            string sqlf = "";
            try
            {
                QueryParamList q = new QueryParamList();
                string andExpiredBadge = @" ";
                // DISTINCT is needed because the user-field joins repeat a badge once per user
                // field.
                string sqlBadgeFilter = @"
SELECT DISTINCT P.PersonID, B.Badge, B.Facility, B.Pin, B.Enabled, B.ActvDate, B.ExprDate, B.VehicleTag, B.APBArea, B.APBSet, B.BadgeType, P.LastName, P.FrstName, P.MiddleName, 
ci.CompanyID,ci.CompanyName, di.DepartmentName from Person p join Badge b
	on p.PersonID = b.PersonID left join CompanyInfo ci 
	on p.CompanyID = ci.CompanyID left join DepartmentInfo di
	on p.DeptID = di.DepartmentID left join UserFields uf
	on b.Badge=uf.Badge and b.Facility=uf.Facility left join UserFieldDef ufd 
	on uf.UserFieldID = ufd.UserFieldID
" + andExpiredBadge + @"
where 1=1
";





                if (bf != null && !string.IsNullOrEmpty(bf.CompanyName))
                {
                    sqlBadgeFilter += @" 
 and ci.CompanyName = @CompanyName
";
                    q.AddParam("CompanyName", DbType.String, bf.CompanyName);
                }

                // Name and value filters apply to the same joined user-field row, so with both set
                // a badge matches only if one of its fields has that name and that value.
                if (bf != null && !string.IsNullOrEmpty(bf.UserFieldName))
                {
                    sqlBadgeFilter += @" 
  and ufd.UserFieldName = @UserFieldName
";
                    q.AddParam("UserFieldName", DbType.String, bf.UserFieldName);
                }

                if (bf != null && !string.IsNullOrEmpty(bf.UserFieldValue))
                {
                    sqlBadgeFilter += @"
 and uf.UserFieldValue = @UserFieldValue
";
                    q.AddParam("UserFieldValue", DbType.String, bf.UserFieldValue);
                }

                // Operators without admin partition see only people linked through
                // devicepartitions to a partition assigned to their operator ID.
                if (!Oper.AdminPartition)
                {
                    sqlBadgeFilter = string.Format(@"{0}
AND EXISTS (SELECT 1 FROM OperatorPartitions AS op JOIN devicepartitions AS dp 
        ON op.PartitionId= dp.Partitionid 
        WHERE dp.caObjectID = b.PersonID AND op.OperatorID =  '{1}') ", sqlBadgeFilter, Oper.OperatorId);
                }

                // Wraps the complete filtered badge query, operator restriction included, and
                // joins UserFields again, so all fields of a matching badge are returned, not just
                // the one that matched.
                string sql1 = @"select uf.Badge, uf.Facility, uf.UserFieldID, uf.UserFieldValue from (" + sqlBadgeFilter + @"

) as badgeB join UserFields uf 
on badgeB.badge = uf.badge  and badgeB.Facility = uf.Facility
";
                // Statement order fixes table order: the badge query comes first and the
                // user-field query second, which the renaming below depends on.
                sqlf = @"
" + sqlBadgeFilter + @" 
" + sql1;
                ds = ClientData.SqlQuery(sqlf, q);

                ds.Tables[0].TableName = "badge";
                ds.Tables[1].TableName = "userFields";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        #endregion
    }
}
