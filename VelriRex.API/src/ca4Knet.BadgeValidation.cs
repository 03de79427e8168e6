/*
 * Decides whether a badge presented at a panel reader is granted, returning an integer panel
 * status that starts at 1 and is overwritten by each failed or special check. IsBadgeValidNow
 * loads the badge, panel, reader and active schedule-event rows, then runs a fixed chain: holiday
 * calendar, degraded mode, badge and panel enabled flags, activation and expiry dates, reader
 * schedules, anti-passback and lockdown, use counting, pass-through, keypad PIN or common code,
 * and category matching. Schedule-event rows for the reader can replace the reader's own schedule
 * numbers before those numbers are tested. Badge use counts and enabled flags are written back
 * through the person business object only when the caller passes doDBUpdate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using System.Security.Cryptography;
using System.Drawing.Imaging;

namespace VelriRex.API
{
    public partial class ca4Knet 
    {
        #region Private Methods

        #region IsBadgeValid Functions
        /// <summary>
        /// Returns the final status code. isReaderOperation is changed only on the holiday-badge
        /// and common-code paths, so the caller's incoming value is kept otherwise. Any exception
        /// from the queries or date parsing goes back to the caller, and then no status is logged.
        /// </summary>
        private int IsBadgeValidNow(int PanelNo, int ReaderNo, long Badge, int Facility, int PinCode, bool doDBUpdate, ref bool isReaderOperation)
        {
            string LogString = string.Format("IsBadgeValidNow -- > Panel:{0}, Reader:{1}, Badge:{2}, Facility:{3}, PinCode:{4}, doDBUpdate:{5}", PanelNo, ReaderNo, Badge, Facility, PinCode, doDBUpdate);
            LogData(LogString);

            Guid personId = Guid.Empty;
            string strErrMsg = string.Empty;
            //Default To 1 which is AccessValid
            int PanelStatus = 1;

            bool isTimezoneOverride = false;

            try
            {
                // A badge number of zero or less skips every query and yields 16.
                if (Badge > 0) //No badge - No need to proces
                {
                    QueryParamList dynamicParams = new QueryParamList();
                    dynamicParams.AddParam("Badge", DbType.Int64, Badge);
                    dynamicParams.AddParam("Facility", DbType.Int64, Facility);

                    //Recall: Changing this might break credential edit card info and importing Credentials features
                    string strSQLBadge = "select Badge, Facility, LastName+', '+FrstName as Name, b.Enabled,b.Track, b.ActvDate, b.ExprDate, p.PersonId, b.APBSet, b.Pin, b.MApbExempt, b.FirstInControl, b.HolidayCalendar,b.UseCount,b.APBArea,b.caObjectID,p.ADIdentifer from Person as p inner join Badge as b on p.PersonID = b.PersonID where b.badge = @Badge and b.Facility = @Facility";
                    // The badge query inner-joins Person, so a badge without a person row is
                    // treated as not found. Both the badge and panel sets are loaded before the
                    // holiday check because HolidayCalendarCheck reads the badge's HolidayCalendar
                    // column. A badge with no row passes that check and is rejected further down
                    // as not found.
                    DataSet dsBadge = ClientData.SqlQuery(strSQLBadge, dynamicParams);
                    DataSet dsPanel = ClientData.GetPanelInfo(PanelNo);

                    // A false result here ends validation with 32 before the reader or schedule
                    // events are queried.
                    if ( HolidayCalendarCheck(dsBadge,PanelNo,ReaderNo,Badge,Facility) )
                    {
                        String strSQLPanelRdr = "SELECT r.ReaderName as Description, r.Enabled, r.Type, r.APBEntry, r.APBExit, r.APBType , r.RespForcedDoor ,r.RespOTL ,r.RespDuress ,r.RespTrackedBadge ,r.RespVoidBadge ,r.RespAPBViolate ,r.RespOtherDenied ,r.RespBypass,r.RespFreeAccess ,r.RespManualDoorCtrl ,r.RespCommonCode ,r.RespValidAccess,p.ValidPrior, r.caObjectID, r.Sensor, r.Bypass, r.Strike, r.TAAPBType, r.LockCtl, r.APBOvr, r.BadgeUseRegister, r.Ctz, r.Cctz, r.Cytz, r.Cyph, r.Fatz, r.Keypad, r.NoDuress, r.DegrSchedule, r.CatCode, r.CatFilter, r.TZOvr, r.CatSchedule FROM Reader r inner join ReaderPriority p on r.pnlref = p.pnlref and r.rdrno = p.rdrno WHERE r.PnlRef = @PnlRef AND r.RdrNo = @RdrNo";
                        dynamicParams = new QueryParamList();
                        dynamicParams.AddParam("PnlRef", DbType.Int32, PanelNo);
                        dynamicParams.AddParam("RdrNo", DbType.Int32, ReaderNo);

                        // The reader query inner-joins ReaderPriority, so a reader without a
                        // priority row returns no data and ends as reader not found (16).
                        DataSet dsRdr = ClientData.SqlQuery(strSQLPanelRdr, dynamicParams);

                        // Only active events for reader devices (Device = 0) on this panel and
                        // reader are loaded. Their FieldNo column picks which reader setting each
                        // event overrides further down.
                        String strSQLSchedEvents = " SELECT StartDate, SchId, EndDate, Device, PnlNo, DeviceNo, " +
                                                   "        GroupNo, Schedule, FieldNo, Description, GroupName, " +
                                                   "        IsActive, BadgeFrom, BadgeTo, FieldIn, ValueIn, " +
                                                   "        FieldOut, ValueOut, Status " +
                                                   " FROM SchedEvent " +
                                                   " WHERE IsActive = 1 AND Device = 0 " +
                                                   "      AND PnlNo = @PnlNo AND DeviceNo = @RdrNo ";

                        dynamicParams = new QueryParamList();
                        dynamicParams.AddParam("PnlNo", DbType.Int32, PanelNo);
                        dynamicParams.AddParam("RdrNo", DbType.Int32, ReaderNo);
                        DataSet dsSchedEvents = ClientData.SqlQuery(strSQLSchedEvents, dynamicParams);

                        // This reads the first panel row before the later GotData check on
                        // dsPanel. With no panel row, degraded mode is taken as off.
                        bool DegradeControl = dsPanel.GotData() && MiscUtils.CheckBooleanNull("DegradeMode", dsPanel.Tables[0].Rows[0]);

                        // Degraded mode starts from the panel's DegradeMode flag. The reader row
                        // is required because its DegrSchedule column is read when no override
                        // event exists.
                        if (dsRdr.GotData() && DegradeControl)
                        {
                            //If operating in degraded mode, then the degrade mode sched event needs
                            // to be controlling the degradeSchedule of the reader
                            bool degradedScheduleFound = false;
                            if (dsSchedEvents.GotData())
                            {
                                LogData("ScheduleIsValid Schedule Changes Check for Degrade Mode Schedule");
                                // Events with FieldNo 4 take precedence over the reader's
                                // DegrSchedule. Once any such event exists, degraded mode holds
                                // only if at least one of their schedules is valid now. Two such
                                // events whose schedules are both outside their hours therefore
                                // turn degraded mode off.
                                DataRow[] rdrSchedRows = dsSchedEvents.Tables[0].Select("FieldNo = 4");
                                if (rdrSchedRows != null && rdrSchedRows.Count() > 0)
                                {
                                    DegradeControl = false; //Something found in specific for reader, set to false first
                                    degradedScheduleFound = true;
                                    foreach (DataRow e in rdrSchedRows)
                                    {
                                        int schedNo = e["Schedule"].NullableIntToInt();
                                        if (ScheduleIsValid(schedNo, PanelNo))
                                        {
                                            DegradeControl = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            // DegradeControl is still true from the panel flag here, and this
                            // branch can only set it true again, so it mainly logs the reader's
                            // DegrSchedule.
                            if (!degradedScheduleFound)
                            {
                                int DegrSchedule = dsRdr.Tables[0].Rows[0]["DegrSchedule"].NullableIntToInt();
                                LogData("DegrSchedule:" + DegrSchedule.ToString());
                                if (DegrSchedule > 0)
                                {
                                    if (ScheduleIsValid(DegrSchedule, PanelNo))
                                    {
                                        DegradeControl = true;
                                    }
                                }
                            }
                        }

                        // In degraded mode a disabled badge still passes this gate, but the badge
                        // row must exist. The non-short-circuit | evaluates both sides, and both
                        // are plain reads.
                        if (dsBadge.GotData() && (MiscUtils.CheckBooleanNull("Enabled", dsBadge.Tables[0].Rows[0]) | DegradeControl)) //Panel Enabled is not in Ditect, so we are not check it. Ditect has to allow Credential to be granted only with Good panel ONLY.
                        {
                            LogData("Badge Exists and Enabled");

                            if (dsPanel.GotData() && MiscUtils.CheckBooleanNull("Enabled", dsPanel.Tables[0].Rows[0]))
                            {
                                LogData("Panel Exists and Enabled");

                                //This checks Badge Activation Date and Expiration Date and Reader Time Override
                                isTimezoneOverride = dsRdr.GotData() && MiscUtils.CheckBooleanNull("TZOvr", dsRdr.Tables[0].Rows[0]);

                                string actvDate = MiscUtils.CheckStringNull("ActvDate", dsBadge.Tables[0].Rows[0]);
                                string exprDate = MiscUtils.CheckStringNull("ExprDate", dsBadge.Tables[0].Rows[0]);
                                string personNum = MiscUtils.CheckStringNull("PersonId", dsBadge.Tables[0].Rows[0]);

                                LogData("Badge Activation and Expiration Check");

                                bool badgeActExpDateAllow = true;
                                // An empty date means no bound on that side, and when both are
                                // empty the badge counts as in date. Activation must be strictly
                                // before the current UTC time and expiry strictly after it, so a
                                // badge expiring exactly now is refused. The stored strings are
                                // parsed with Convert.ToDateTime, which uses the current culture,
                                // and a value it cannot parse throws out of this method.
                                if (!(string.IsNullOrEmpty(actvDate) && string.IsNullOrEmpty(exprDate)))
                                {
                                    if (!string.IsNullOrEmpty(actvDate))
                                        badgeActExpDateAllow = Convert.ToDateTime(actvDate) < DateTime.UtcNow;
                                    if (badgeActExpDateAllow)
                                    {
                                        if(!string.IsNullOrEmpty(exprDate))
                                            badgeActExpDateAllow = Convert.ToDateTime(exprDate) > DateTime.UtcNow;
                                    }
                                }

                                LogString = string.Empty;
                                LogString = string.Format("BadgeActExpDateAllow:{0}, isDegrade:{1}, TimeOverride:{2}", badgeActExpDateAllow, DegradeControl, isTimezoneOverride);
                                LogData(LogString);
                                // Any one of in-date, degraded mode or timezone override is enough
                                // to continue. Otherwise the result is 16.
                                if (badgeActExpDateAllow | DegradeControl | isTimezoneOverride)
                                {
                                    if (dsRdr.GotData() && MiscUtils.NullableBitToBit(dsRdr.Tables[0].Rows[0]["Enabled"]))
                                    {
                                        LogData("Reader Exists and Enabled");

                                        // GetAllSchedulesForReader is skipped in degraded mode.
                                        // That leaves an empty list and HolidayBadge false, so the
                                        // count test below passes on DegradeControl alone.
                                        bool HolidayBadge = false;
                                        List<int> lstReaderSchedules = new List<int>();
                                        
                                        if(!DegradeControl)
                                             lstReaderSchedules = GetAllSchedulesForReader(PanelNo, ReaderNo, Badge, Facility, ref HolidayBadge);

                                        if (lstReaderSchedules.Count > 0 | DegradeControl)
                                        {
                                            //If DegradeMode, Don't Evaludate any of the REader Schedules. Just SKIP to Common Locks and Control

                                            bool anySchedValid = DegradeControl;
                                            if (!DegradeControl)
                                            {
                                                // Schedules are tried in list order, and the first
                                                // one ScheduleIsValid accepts ends the loop. In
                                                // degraded mode no schedule is tested at all.
                                                foreach (int dayCode in lstReaderSchedules)
                                                {
                                                    if (ScheduleIsValid(dayCode, PanelNo))
                                                    {
                                                        anySchedValid = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (anySchedValid | DegradeControl)
                                            {
                                                LogData("Shedule Valid or Degraded");

                                                // BadgeCheckAPB may change PanelStatus and sets
                                                // processBadgeEntry, which later suppresses the
                                                // category check. The lockdown check then runs on
                                                // whatever status anti-passback left.
                                                bool processBadgeEntry = false;
                                                //Check Badge Max Apb(APB Control)
                                                BadgeCheckAPB(dsBadge, dsRdr, PanelNo, ReaderNo, doDBUpdate, ref PanelStatus, ref processBadgeEntry);

                                                bool maskPanelStatus = false;
                                                //Check For LockDown
                                                BadgeLockdownThreatLevelCheck(PanelNo, ReaderNo, Badge, Facility, ref PanelStatus, ref maskPanelStatus);

                                                // In degraded mode the status from the previous two
                                                // checks is remapped once: 1 becomes 17, 3 becomes
                                                // 19, 5 becomes 21, 13 becomes 18 and 17 becomes 20,
                                                // and any other value is kept. The switch is
                                                // evaluated only once, so a 1 turned into 17 is not
                                                // moved on to 20.
                                                if (DegradeControl)
                                                {
                                                    switch (PanelStatus)
                                                    {
                                                        case 1:
                                                            PanelStatus = 17;
                                                            break;
                                                        case 3:
                                                            PanelStatus = 19;
                                                            break;
                                                        case 5:
                                                            PanelStatus = 21;
                                                            break;
                                                        case 13:
                                                            PanelStatus = 18;
                                                            break;
                                                        case 17:
                                                            PanelStatus = 20;
                                                            break;
                                                    }
                                                }

                                                // The reader row is present here because the
                                                // reader-enabled check required it. The use count is
                                                // handled before the pass-through, PIN, common-code
                                                // and category steps, so it is decremented even when
                                                // those later steps deny the badge.
                                                bool badgeUseRegister = MiscUtils.NullableBitToBit(dsRdr.Tables[0].Rows[0]["BadgeUseRegister"]);
                                                BadgeUseCountCheck(dsBadge, badgeUseRegister, PanelNo, doDBUpdate);


                                                /**************** Section for Grant Priority *************/
                                                //Degrade Check Passthru
                                                int DegrSchedule = MiscUtils.CheckIntNull("DegrSchedule", dsRdr.Tables[0].Rows[0]);
                                                // A reader DegrSchedule that is valid now grants
                                                // pass-through whether or not degraded mode is on.
                                                // Direction statuses 2 and 144 become 18, 4 and 128
                                                // become 20, and every other value, including 0 from
                                                // earlier checks, becomes 17. The keypad and
                                                // common-code checks are then skipped, but the
                                                // category check below still runs.
                                                if (DegrSchedule > 0 && ScheduleIsValid(DegrSchedule, PanelNo))
                                                {
                                                    if (PanelStatus == 2 || PanelStatus == 144) { PanelStatus = 18; }  //2:In
                                                    else if (PanelStatus == 4 || PanelStatus == 128) { PanelStatus = 20; }  //4:Out
                                                    else PanelStatus = 17; //1:Valid
                                                }
                                                else
                                                {

                                                    /******** Continue Normal Flow if not Passthru **********/

                                                    //Set Common Schedule Default
                                                    int CommonCodeSchedule = MiscUtils.CheckIntNull("Ctz", dsRdr.Tables[0].Rows[0]);

                                                    // Ctz on the reader is the default common-code
                                                    // schedule, and FieldNo 0 events replace it. The
                                                    // first listed event whose schedule is valid wins.
                                                    // If none is valid, the last listed event's schedule
                                                    // is kept anyway: with events for schedules 5 and 7
                                                    // both outside their hours, the common-code schedule
                                                    // becomes 7 and fails when it is tested again later.
                                                    if (dsSchedEvents.GotData())
                                                    {
                                                        DataRow[] rdrSchedRows = dsSchedEvents.Tables[0].Select("FieldNo = 0");
                                                        if (rdrSchedRows != null && rdrSchedRows.Count() > 0)
                                                        {
                                                            foreach (DataRow e in rdrSchedRows)
                                                            {
                                                                int schedNo = e["Schedule"].NullableIntToInt();
                                                                if (ScheduleIsValid(schedNo, PanelNo))
                                                                {
                                                                    CommonCodeSchedule = schedNo;
                                                                    break;
                                                                }
                                                                else
                                                                {
                                                                    CommonCodeSchedule = schedNo;
                                                                }
                                                            }
                                                        }
                                                    }


                                                    //When DegradeControl TimeOverride is Bypassed so it can Control the Strike/LockOut
                                                    bool keyPadEnabled = MiscUtils.NullableBitToBit(dsRdr.Tables[0].Rows[0]["Keypad"]);
                                                    // The keypad path hands every PIN and common-code
                                                    // decision to PinCommonCodeCheck, which can
                                                    // overwrite the status entirely.
                                                    if (keyPadEnabled)
                                                    {
                                                        LogData("KeyPad Enabled");
                                                        int BadgeInitialPin = MiscUtils.CheckIntNull("Pin", dsBadge.Tables[0].Rows[0]);
                                                        bool NoDuress = MiscUtils.NullableBitToBit(dsRdr.Tables[0].Rows[0]["NoDuress"]);
                                                        // Cctz, Cytz and Cyph give the reader's default
                                                        // card-only schedule, card-and-PIN schedule and
                                                        // common code. FieldNo 1 and 2 events replace the
                                                        // two schedules with the same first-valid-else-last
                                                        // rule used for the common-code schedule.
                                                        int CardOnlySchedule = MiscUtils.CheckIntNull("Cctz", dsRdr.Tables[0].Rows[0]);
                                                        int CardPinSchedule = MiscUtils.CheckIntNull("Cytz", dsRdr.Tables[0].Rows[0]);
                                                        int CommonCode = MiscUtils.CheckIntNull("Cyph", dsRdr.Tables[0].Rows[0]);
                                                        if (dsSchedEvents.GotData())
                                                        {
                                                            //CARDONLY
                                                            DataRow[] rdrSchedRows = dsSchedEvents.Tables[0].Select("FieldNo = 1");
                                                            if (rdrSchedRows != null && rdrSchedRows.Count() > 0)
                                                            {
                                                                foreach (DataRow e in rdrSchedRows)
                                                                {
                                                                    int schedNo = e["Schedule"].NullableIntToInt();
                                                                    if (ScheduleIsValid(schedNo, PanelNo))
                                                                    {
                                                                        CardOnlySchedule = schedNo;
                                                                        break;
                                                                    }
                                                                    else
                                                                    {
                                                                        CardOnlySchedule = schedNo;
                                                                    }
                                                                }
                                                            }

                                                            //CARDPIN
                                                            rdrSchedRows = dsSchedEvents.Tables[0].Select("FieldNo = 2");
                                                            if (rdrSchedRows != null && rdrSchedRows.Count() > 0)
                                                            {
                                                                foreach (DataRow e in rdrSchedRows)
                                                                {
                                                                    int schedNo = e["Schedule"].NullableIntToInt();
                                                                    if (ScheduleIsValid(schedNo, PanelNo))
                                                                    {
                                                                        CardPinSchedule = schedNo;
                                                                        break;
                                                                    }
                                                                    else
                                                                    {
                                                                        CardPinSchedule = schedNo;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // The three schedule values are passed by position,
                                                        // so they land in the callee's parameters in the
                                                        // order written here. Reordering either this call or
                                                        // the signature changes which schedule drives which
                                                        // entry mode.
                                                        PinCommonCodeCheck(Badge, BadgeInitialPin, PinCode, NoDuress,
                                                                            CommonCodeSchedule, CardOnlySchedule, CardPinSchedule, CommonCode,
                                                                            ref PanelStatus, PanelNo, ref isReaderOperation);
                                                    }
                                                    else
                                                    {
                                                        //If Common Code not on, check Schedule. Unlock on Reader Common
                                                        if (CommonCodeSchedule > 0 && !ScheduleIsValid(CommonCodeSchedule, PanelNo)) PanelStatus = 0; 
                                                    }
                                                }

                                                // Category rules are applied only to a status still
                                                // above zero, and only when anti-passback did not
                                                // set processBadgeEntry.
                                                if (PanelStatus > 0 && !processBadgeEntry)
                                                {
                                                    int CategoryCode = 0, CategoryFilter = 0;
                                                    int CategorySchedule = MiscUtils.CheckIntNull("CatSchedule", dsRdr.Tables[0].Rows[0]);
                                                    //Non-Existing Schedule is Allowed Schedule
                                                    bool isValidSchedule = false;
                                                    // A CatSchedule of zero counts as always valid, so
                                                    // the reader's category filter applies at all times.
                                                    // A set schedule applies the filter only while it is
                                                    // valid; outside it the status is kept.
                                                    if (CategorySchedule == 0 || (CategorySchedule > 0 && ScheduleIsValid(CategorySchedule, PanelNo)))
                                                        isValidSchedule = true;

                                                    if (isValidSchedule)
                                                    {
                                                        CategoryCode = MiscUtils.CheckIntNull("CatCode", dsRdr.Tables[0].Rows[0]);
                                                        CategoryFilter = MiscUtils.CheckIntNull("CatFilter", dsRdr.Tables[0].Rows[0]);
                                                        CategoryCounterCheck(PanelNo, ReaderNo, Badge, Facility, CategoryCode, CategoryFilter, ref PanelStatus);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (isTimezoneOverride)
                                                    PanelStatus = 160; //Timezone Override SUCCESS
                                                else
                                                    PanelStatus = 32; //Schedule Not Valid- if valid we proceed. CANNOT USE Excepted Validation date With this indicator due to forcing Credential Authentication Success Unable to Unlock the Reader issue ANDROID
                                            }
                                        }
                                        else
                                        {
                                            // With no reader schedules at all, a badge marked as a
                                            // holiday badge gets 64 and clears isReaderOperation.
                                            // Any other empty list gives 16.
                                            if (lstReaderSchedules.Count == 0 & HolidayBadge)
                                            {
                                                PanelStatus = 64;
                                                isReaderOperation = false; //Android Handler to pickup and handle
                                            }
                                            else PanelStatus = 16; 
                                        }
                                    }
                                    else PanelStatus = 16;         //Reader Disabled or not Found
                                }
                                else PanelStatus = 16;            //Badge Out of Date
                            }
                            else PanelStatus = 16;               //Panel Disabled or not Found
                        }
                        else PanelStatus = 16;                  //Badge not Found
                    }
                    else PanelStatus = 32;                     //Holiday Calendar not Valid
                }
                else PanelStatus = 16;                        //No Badge
            }
            catch (Exception ex)
            {
                throw ex;
            }

            LogData("IsBadgeValidNow --> Panel Status: " + PanelStatus.ToString());

            return PanelStatus;
        }

        /// <summary>
        /// Holiday Calendar
        /// Switch each other on, Toggle off, 24 hours
        /// </summary>
        /// <param name="dsBadge"></param>
        /// <param name="pnlNo"></param>
        /// <param name="rdrNo"></param>
        /// <param name="badge"></param>
        /// <param name="facility"></param>
        /// <returns></returns>
        private bool HolidayCalendarCheck(DataSet dsBadge, int pnlNo, int rdrNo, long badge, int facility)
        {
            // Returns true unless the panel's local time falls inside a holiday of the badge's
            // calendar. The reader schedules are fetched first, and if any of their timezones
            // holds a holiday day row, the check returns true at once without looking at holidays.
            // An empty badge set also returns true.
            bool isValid = true;
            string LogString = string.Format("HolidayCalendarCheck --> Panel:{0}, Reader:{1}, Badge:{2}, Facility:{3}", pnlNo, rdrNo, badge, facility);
            LogData(LogString);

            try
            {
                bool holidayBadge = false;
                List<int> lstReaderSchedules = new List<int>();
                // This is the same lookup IsBadgeValidNow repeats later. Its holidayBadge output
                // is not used here.
                lstReaderSchedules = GetAllSchedulesForReader(pnlNo, rdrNo, badge, facility, ref holidayBadge);

                //HiJack Check Schedule, if Schedule is turned on, then all HO become toggled.               
                if (lstReaderSchedules.Count > 0)
                {
                    foreach (int schedNo in lstReaderSchedules)
                    {
                        // Timezones are read one schedule at a time, and the first holiday day row
                        // found ends both loops.
                        DataSet dsTimezone = ClientData.GetTimezone(schedNo);

                        if (dsTimezone.GotData())
                        {
                            foreach (DataRow dayCodesRow in dsTimezone.Tables[0].Rows)
                            {
                                //8 = HO, Holiday
                                if (dayCodesRow["DayTo"].NullableIntToInt() == 8)
                                {
                                    WriteResultLog("HolidayCalendarCheck", isValid.ToString());
                                    return isValid;
                                }
                            }
                        }
                    }
                }
                
                string strErrMsg = string.Empty;
                // SDateFrom and SDateTo are computed in SQL from the holiday date plus hours and
                // minutes, and an end hour of zero first moves the end to the next day. A holiday
                // on date D with FrHr 8, FrMin 0, EndHr 0, EndMin 30 runs from D 08:00 to D+1
                // 00:30, while EndHr 17, EndMin 0 ends at D 17:00.
                string SqlGetHolidayPair = " SELECT CalendarNo, HolNo, SDate, FrHr, FrMin, EndHr, EndMin, "+
                                           "        DATEADD(MINUTE, FrMin, DATEADD(HOUR,FrHr, SDate)) AS SDateFrom, "+
                                           "        DATEADD(MINUTE, EndMin, DATEADD(HOUR, EndHr, CASE WHEN EndHr > 0 THEN SDate ELSE DATEADD(DAY, 1, SDate) END)) AS SDateTo " +
                                           " FROM Holiday WHERE CalendarNo = @CalendarNo ";

                if (dsBadge.GotData())
                {
                    DateTime PanelTime = GetPanelLocalTime(pnlNo); //LocalTime for Panel Date check / Not in UTC
                    
                    int BadgeCalendar = -1;
                    BadgeCalendar = MiscUtils.CheckIntNull("HolidayCalendar", dsBadge.Tables[0].Rows[0]);

                    QueryParamList dynamicParams = new QueryParamList();
                    dynamicParams.AddParam("CalendarNo", DbType.Int32, BadgeCalendar);
                    // A calendar number with no holiday rows leaves the result true.
                    DataSet dsHoliday = ClientData.SqlQuery(SqlGetHolidayPair, dynamicParams, ref strErrMsg); 

                    if (dsHoliday.GotData())
                    {
                        foreach (DataRow holid in dsHoliday.Tables[0].Rows)
                        {
                            DateTime SDateFrom = Convert.ToDateTime(holid["SDateFrom"]); //Panel Time FROM - THESE ARE Translated Date buessiness logic not UTC
                            DateTime SDateTo = Convert.ToDateTime(holid["SDateTo"]); //Panel TIME TO - THESE ARE Translated Date buessiness logic not UTC

                            // Both ends are inclusive, so a swipe at exactly the end minute is
                            // still inside the holiday. The first matching holiday stops the loop.
                            if (PanelTime >= SDateFrom && PanelTime <= SDateTo)
                            {
                                isValid = false;
                                break;
                            }

                            //Everything Fails
                            if (!isValid) { break; }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            WriteResultLog("HolidayCalendarCheck", isValid.ToString());

            return isValid;
        }
        #endregion //IsBadgeValid Functions

        /// <summary>
        /// Update Badge Enabled flag
        /// Uses DB Person Model BuLayer
        /// </summary>
        /// <returns></returns>
        private bool PerformBadgeValidator(ushort Facility, ulong Badge, Guid PersonId, bool isEnabled)
        {
            // Sets the badge's Enabled flag and saves it through ClientData.SetData. Returns true
            // only when the person object loads with no error and the save returns an empty
            // message.
            bool isBadgeUpdated = false; string strErrMsg = string.Empty;
            QueryParamList dynamicParams = new QueryParamList();
            dynamicParams.AddParam("Facility", DbType.Int32, Facility);
            dynamicParams.AddParam("Badge", DbType.Int64, Badge); //uint converted to int64 and overflows in query
            dynamicParams.AddParam("PersonID", DbType.Guid, PersonId);
            dynamicParams.AddParam("caObjectID", DbType.Guid, PersonId); //just in case
            dynamicParams.AddParam("AgNo", DbType.Int32, -1); //don't Filter Access Group
            BusinessLayerClass PropPerson = GetPersonalBc(PersonId, Badge, Facility, ref strErrMsg);

            if (PropPerson != null && string.IsNullOrEmpty(strErrMsg))
            {
                // Both the main table and the Badge table must hold at least one row, and only the
                // first row of each is changed.
                DataRow rowPerson = PropPerson.WriteData.Data.Tables[PropPerson.WriteData.MainTable].Rows[0];
                DataRow rowBadge = PropPerson.WriteData.Data.Tables["Badge"].Rows[0];

                PropPerson.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = isEnabled;
                // The chained assignment gives the person row and the badge row the same UTC
                // timestamp.
                PropPerson.WriteData.Data.Tables[PropPerson.WriteData.MainTable].Rows[0]["lastUpdated"] = PropPerson.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = DateTime.UtcNow;

                strErrMsg = ClientData.SetData(PropPerson.WriteData); 

                if (string.IsNullOrEmpty(strErrMsg))
                    isBadgeUpdated = true;
            }

            return isBadgeUpdated;
        }

        /// <summary>
        /// Picks one entry mode from the three schedules, then sets PanelStatus by comparing the
        /// entered PIN with the badge PIN or the common code. Statuses 2, 4, 144 and 128 survive
        /// the mode reset and a matching badge PIN, so direction results from earlier checks are
        /// kept.
        /// </summary>
        private void PinCommonCodeCheck(long Badge, int BadgeInitialPin, int BadgeUserPin, bool NoDuress, int CardOnlySchedule, int CardPinSchedule, int CommonCodeSchedule, int CommonCode, ref int PanelStatus, int PanelNo, ref bool isReaderOperation)
        {
            string LogString = string.Format("PinCommonCodeCheck --> Badge:{0}, BadgeInitialPin:{1}, BadgeUserPin:{2},NoDuress:{3},CardOnlySchedule:{4},CardPinSchedule:{5},CommonCodeSchedule:{6},CommonCode:{7}", Badge, BadgeInitialPin, BadgeUserPin, NoDuress, CardOnlySchedule, CardPinSchedule, CommonCodeSchedule, CommonCode);
            LogData(LogString);
            //Init Vars
            bool isCardOnly = false;
            bool isCardPin = false;
            bool isCommonCode = false;

            //ToggleConditionals
            if (CardOnlySchedule == 0 && CardPinSchedule == 0 && CommonCodeSchedule == 0)
            {
                isCardOnly = true;
            }

            // The branches are tried in order, and the first that matches sets exactly one flag. A
            // valid CardPinSchedule, or no CardPinSchedule together with a CardOnlySchedule that
            // is set but not valid, selects the isCardOnly path. A valid CardOnlySchedule selects
            // isCardPin, and a valid CommonCodeSchedule selects isCommonCode. If none matches
            // while some schedule is set, every flag stays false.
            if ((CardPinSchedule > 0 && ScheduleIsValid(CardPinSchedule, PanelNo)) ||
                (CardPinSchedule == 0 && CardOnlySchedule > 0 && !ScheduleIsValid(CardOnlySchedule, PanelNo)))
            {
                isCardOnly = true;
                isCardPin = false;
                isCommonCode = false;
            }
            else if (CardOnlySchedule > 0 && ScheduleIsValid(CardOnlySchedule, PanelNo))
            {
                isCardOnly = false;
                isCardPin = true;
                isCommonCode = false;
            }
            else if (CommonCodeSchedule > 0 && ScheduleIsValid(CommonCodeSchedule, PanelNo))
            {
                isCardOnly = false;
                isCardPin = false;
                isCommonCode = true;
            }

            //Initialize
            if (!isCardOnly && !isCardPin && !isCommonCode)
            {
                // With no mode selected, the PIN is refused with 0 and nothing is logged.
                PanelStatus = 0;
            }
            else
            {
                //CardOnly Entry
                if (PanelStatus != 2 && PanelStatus != 4 && PanelStatus != 144 && PanelStatus != 128)
                {
                    if (isCardPin) PanelStatus = 1; //Card Only Valid
                    else PanelStatus = 0; //Card Pin Invalid on the Badge User Pin, Wrong
                }


                //CommonCode Entry
                if (isCommonCode)
                {
                    // CommonCode is compared as upper-case hexadecimal text against the entered
                    // PIN's decimal text. A CommonCode of 4660 gives "1234", so an entered 1234
                    // matches, yields 64 and sets isReaderOperation. A CommonCode of 65535 gives
                    // "FFFF", which no decimal PIN can equal.
                    string commonCodeHex = CommonCode.ToString("X");
                    if (commonCodeHex == "FFFF") //Leave Open if badge userpin is on this badge
                    {
                        // For the FFFF code the badge number itself must be entered as the PIN to
                        // get 1, and otherwise the status is 16. Because FFFF never matches in the
                        // next test, the else branch keeps that 1 and turns the 16 into 0.
                        if (Badge == BadgeUserPin) PanelStatus = 1; else PanelStatus = 16;
                    }
                    if (BadgeUserPin.ToString() == commonCodeHex)
                    {
                        PanelStatus = 64; //Make it Common Code Granted 
                        isReaderOperation = true; //Indiciator for Client to initate Command
                    }
                    else
                    {
                        if (PanelStatus == 1 && commonCodeHex == "FFFF") //If Leave Open is on this badge, then it should keep it in valid status.
                        {
                            //Not Breaking Leave Open Requirements
                        }
                        else PanelStatus = 0; //Not Matching Common Codes
                    }
                }

                //Card PIN Entry
                if (isCardOnly)
                {
                    // On a match, a direction code is kept and anything else becomes 1. The early
                    // return skips the result log.
                    if (BadgeInitialPin == BadgeUserPin)
                    {
                        //CardOnly Entry
                        if (PanelStatus != 2 && PanelStatus != 4 && PanelStatus != 144 && PanelStatus != 128)
                        {
                            PanelStatus = 1; //They match
                        }
                        return;
                    }
                    else
                    {
                        // When duress is allowed, a four-digit PIN made only of the badge PIN's
                        // first digit signals duress with 8. For a badge PIN of 3579, an entered
                        // 3333 gives 8, while 3334 or 333 gives 80. With NoDuress set, every
                        // mismatch is 80.
                        if (!NoDuress)
                        {
                            string strFstCh = BadgeInitialPin.ToString().Substring(0, 1);
                            if (BadgeUserPin.ToString().All(ch => ch == Convert.ToChar(strFstCh)) && BadgeUserPin.ToString().Count() == 4)
                                PanelStatus = 8; //Duress Found
                            else PanelStatus = 80; //Invalid PIN
                        }
                        else PanelStatus = 80; // Invalid PIN All way through...
                    }
                }

                //Card, Pin is Valid //Or duress

                WriteResultLog("PinCommonCodeCheck", PanelStatus.ToString());
            }
        }

        /// <summary>
        /// Compares the badge's category numbers with the reader's and sets 216 when the reader's
        /// filter is not met; otherwise the status is untouched. Only CategoryFilter decides the
        /// rule: 0 requires every reader category on the badge, 1 requires at least one shared
        /// category, and any other value changes nothing.
        /// </summary>
        private void CategoryCounterCheck(int PanelNo, int ReaderNo, long Badge, int Facility, int CategoryCode, int CategoryFilter, ref int PanelStatus)
        {
            //NOTE: Category Max and Counters are NOT set
            //Badge Category Codes
            string categorySql = "SELECT Badge, Facility, CatNumber from BadgeCategories WHERE Badge=@Badge AND Facility=@Facility";
            QueryParamList dynamicParams = new QueryParamList();
            dynamicParams.AddParam("Badge", DbType.Int64, Badge);
            dynamicParams.AddParam("Facility", DbType.Int32, Facility);
            DataSet categoryDs = ClientData.SqlQuery(categorySql, dynamicParams);

            //Reader Category Codes
            string categoryReaderSql = "SELECT PnlRef, RdrNo, CatNumber from ReaderCategories WHERE PnlRef=@PnlRef AND RdrNo=@RdrNo";
            dynamicParams = new QueryParamList();
            dynamicParams.AddParam("PnlRef", DbType.Int32, PanelNo);
            dynamicParams.AddParam("RdrNo", DbType.Int32, ReaderNo);
            DataSet categoryReaderDs = ClientData.SqlQuery(categoryReaderSql, dynamicParams);

            // With no category rows on either side there is nothing to enforce. When only one side
            // has rows the checks below still run, so a reader with categories and a badge with
            // none fails under either filter, while a badge with categories on a reader with none
            // passes.
            if (!categoryDs.GotData() && !categoryReaderDs.GotData()) return;

            if (categoryDs.GotTable() && categoryReaderDs.GotTable())
            {
                IEnumerable<int> lstBadgeCategories = categoryDs.Tables[0].AsEnumerable().Select(r => r.Field<int>("CatNumber"));
                IEnumerable<int> lstReaderCategories = categoryReaderDs.Tables[0].AsEnumerable().Select(r => r.Field<int>("CatNumber"));

                // Under filter 0, a reader with categories 1 and 2 and a badge with only 1 gives
                // one match against two reader categories, so the status becomes 216.
                IEnumerable<int> lstBadgeCategoryMatches = lstReaderCategories.Intersect(lstBadgeCategories);

                switch (CategoryFilter)
                {
                    case 0: //ALL
                        IEnumerable<int> lstCategoryMatches = lstReaderCategories.Intersect(lstBadgeCategories);
                        if (!lstBadgeCategoryMatches.Count().Equals(lstReaderCategories.Count()))
                            PanelStatus = 216;
                        break;

                    case 1: //ANY
                        if (lstReaderCategories.Count() > 0 && !(lstBadgeCategoryMatches.Count() > 0))
                            PanelStatus = 216;
                        break;
                }
            }
        }

        /// <summary>
        /// if the reader registers badge use: decrement badge.UseCount, disable the badge when no uses are left
        /// </summary>
        /// <param name="dsBadge"></param>
        /// <param name="BadgeUseReg"></param>
        /// <param name="PanelNo"></param>
        /// <param name="doDBUpdate"></param>
        private void BadgeUseCountCheck(DataSet dsBadge, bool BadgeUseReg, int PanelNo, bool doDBUpdate)
        {
            // Works only from the badge row loaded at the start of validation, so the count it
            // decrements is the value read then. Nothing happens without a badge row or with a
            // panel number of zero or less.
            string LogString = string.Format("BadgeUseCountCheck --> BadgeUseReg:{0}, Panel:{1}, doDBUpdate:{2}", BadgeUseReg, PanelNo, doDBUpdate);
            LogData(LogString);
            if (dsBadge.GotData() && PanelNo > 0)
            {
                long Badge = MiscUtils.CheckInt64Null("Badge", dsBadge.Tables[0].Rows[0]);
                int Facility = MiscUtils.CheckIntNull("Facility", dsBadge.Tables[0].Rows[0]);
                bool isBadgeEnabled = MiscUtils.CheckBooleanNull("Enabled", dsBadge.Tables[0].Rows[0]);
                string badgeName = MiscUtils.CheckStringNull("Name", dsBadge.Tables[0].Rows[0]);
                int BadgeUseCount = MiscUtils.CheckIntNull("UseCount", dsBadge.Tables[0].Rows[0]);
                int APBArea = MiscUtils.CheckIntNull("APBArea", dsBadge.Tables[0].Rows[0]);
                string strPersonId = MiscUtils.CheckStringNull("caObjectID", dsBadge.Tables[0].Rows[0]);
                string @personIdStr = MiscUtils.CheckNull("PersonID", dsBadge.Tables[0].Rows[0]);
                Guid personId = Guid.Empty;
                // A non-empty PersonID that is not a GUID makes Guid.Parse throw, and the
                // exception leaves this method.
                if (!string.IsNullOrEmpty(personIdStr))
                {
                    personId = Guid.Parse(personIdStr); //Can't have Badges Without Persons
                }

                bool hasPhoto = CheckHasPhoto(personId);

                bool doUpdate = false;
                // Only a positive count on a reader that registers use is decremented. A count of
                // 1 becomes 0 and disables the badge, while a count of 0 is never decremented or
                // written.
                if (BadgeUseReg && BadgeUseCount > 0)
                {
                    BadgeUseCount--;
                    if (BadgeUseCount == 0) isBadgeEnabled = false; //No Use Counts Left, Disable the Badge. 
                    doUpdate = true;
                }

                // Both flags must be true to write, so with doDBUpdate false the new count is
                // computed and discarded. The first badge row of the person business object gets
                // the new count and enabled flag, and the person and badge rows get the same UTC
                // lastUpdated.
                if (doDBUpdate & doUpdate)
                { 
                    string strErrMsg = null;
                    BusinessLayerClass PropPerson = GetPersonalBc(personId, (ulong)Badge, (ushort)Facility, ref strErrMsg);
                    if (PropPerson != null && string.IsNullOrEmpty(strErrMsg))
                    {
                        DataRow rowPerson = PropPerson.WriteData.Data.Tables[PropPerson.WriteData.MainTable].Rows[0];
                        DataRow rowBadge = PropPerson.WriteData.Data.Tables["Badge"].Rows[0];

                        PropPerson.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = isBadgeEnabled;
                        PropPerson.WriteData.Data.Tables["Badge"].Rows[0]["UseCount"] = BadgeUseCount;
                        PropPerson.WriteData.Data.Tables[PropPerson.WriteData.MainTable].Rows[0]["lastUpdated"] = PropPerson.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = DateTime.UtcNow;

                        strErrMsg = ClientData.SetData(PropPerson.WriteData);
                    }
                    
                    // The logged message is whatever GetPersonalBc or SetData left in strErrMsg.
                    WriteResultLog("BadgeUseCountCheck", strErrMsg);
                }
            }
        }
        #endregion //Private Methods		
    }
}
