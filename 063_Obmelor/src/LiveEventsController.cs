/*
 * Serves the live-events screens: it pulls event, alert, response and lookup data through
 * ClientData, turns raw alert records and DataRows into WebAlertData objects, and sorts and
 * serializes them to JSON. The operator table is loaded once in the constructor, and later
 * operator-name lookups read that copy. Per-operator settings (event count, auto-ack time,
 * operator id) are found by matching LoginUserName in LoginOperatorsList. Every conversion path
 * that ends in SetTimeFormat reads the TimeFormat property, so callers should set TimeFormat
 * before converting alerts. Most fetch wrappers log any exception and return an empty DataSet
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telratix.Common;
using System.Globalization;
using System.Threading;
using ExtendedControls.Controls;
using CardAccess.Settings;

/// <summary>
/// Each instance holds its own snapshot of the operator table and its own TimeFormat, so settings
/// made on one instance do not affect another.
/// </summary>
public class LiveEventsController : BaseController
{
    /// <summary>
    /// Snapshot of all operators, filled once when the instance is built; GetLocalOperatorName and
    /// ResetRetainEventsCount read it by OperatorID and never refresh it.
    /// </summary>
    private DataTable tblOperators;

    public LiveEventsController()
    {
        // The operator table is loaded here, before any login name is known, so it holds every
        // operator rather than only the logged-in one.
        tblOperators = new EventsController().GetAllOperators;
    }

    /// <summary>
    /// Chaining to this() loads the operator table first and then records the login name that the
    /// EventCount, AutoAckTime and CurrentOperatorId lookups match against.
    /// </summary>
    public LiveEventsController(string loginUserName) : this()
    {
        LoginUserName = loginUserName;
    }

    /// <summary>
    /// Gets the top events.
    /// </summary>
    /// <returns></returns>
    public DataSet GetTopEvents(Guid pOperatorId, Guid pAckOper = default(Guid), bool byAcknowledge = false)
    {
        string fileErrorString = string.Empty;
        try
        {
            var result = new DataSet();
            // The row count comes from EventCount, so it follows the logged-in operator's setting
            // or falls back to 10; the data layer fills fileErrorString, which is only logged.
            result = ClientData.TopEvents(EventCount, pOperatorId, ref fileErrorString, pAckOper, byAcknowledge);
            return result;
        }
        catch (Exception ex)
        {
            Logger.LogToFile("GetTopEvents " + fileErrorString + " " + ex.Message);
            // On failure the caller gets a new empty DataSet rather than an exception, so callers
            // must check for tables before indexing.
            return new DataSet();
        }
    }

    /// <summary>
    /// Gets the live events data.
    /// </summary>
    /// <returns></returns>
    public DataSet GetLiveEventsData(Guid pOperatorId, bool isGlobalAdmin, int cat, int status)
    {
        try
        {
            string fileErrorString = String.Empty;
            // Unlike GetTopEvents, no row count is passed here, and the error string filled by the
            // data layer is not logged.
            return ClientData.LiveEventsData(pOperatorId, isGlobalAdmin, cat, status, ref fileErrorString);
        }
        catch (Exception ex)
        {
            Logger.LogToFile("LiveEventsData " + ex.Message);
            return new DataSet();
        }
    }

    /// <summary>
    /// Gets the events of an event class.
    /// </summary>
    /// <returns></returns>
    public DataSet ShowEventsByEventClass(Guid pOperatorId, int pCat, int pStatus, bool isGlobalAdmin)
    {
        try
        {
            string fileErrorString = String.Empty;
            // Passes EventCount as the row limit, the same way GetTopEvents does; the log text on
            // failure reads "LiveEventsData", the same as the previous method.
            return ClientData.ShowEventsByEventClass(EventCount, pOperatorId, pCat, pStatus, ref fileErrorString, isGlobalAdmin);
        }
        catch (Exception ex)
        {
            Logger.LogToFile("LiveEventsData " + ex.Message);
            return new DataSet();
        }
    }

    /// <summary>
    /// Gets the Show This Events.
    /// </summary>
    /// <returns></returns>
    public DataSet GetShowTHISEvents(Guid pOperatorId, int count, int pCat, int pStatus, bool isGlobalAdmin, Guid caObjectId = default(Guid))
    {
        var errorString = "";
        try
        {
            var result = new DataSet();
            // Only errorString is logged on failure, not the exception message, so an exception
            // thrown before the data layer writes errorString leaves an empty log text.
            result = ClientData.ShowTHISEvents(pOperatorId, count, pCat, pStatus, ref errorString, isGlobalAdmin, caObjectId);
            return result;
        }
        catch (Exception)
        {
            Logger.LogToFile("GetShowTHISEvents " + errorString);
            return new DataSet();
        }
    }

    /// <summary>
    /// Gets the Show This Events.
    /// </summary>
    /// <returns></returns>
    public DataSet GetShowTHISEvents(Guid pOperatorId, int count, long badge, int facility, bool isGlobalAdmin)
    {
        var errorString = "";
        try
        {
            var result = new DataSet();
            // This overload filters by badge and facility number instead of category and status;
            // the caller supplies the row count.
            result = ClientData.ShowTHISEvents(pOperatorId, count, ref errorString, badge, facility, isGlobalAdmin);
            return result;
        }
        catch (Exception)
        {
            Logger.LogToFile("GetShowTHISEvents " + errorString);
            return new DataSet();
        }
    }

    /// <summary>
    /// Gets the Show Auto Acknowledge All Events.
    /// </summary>
    /// <returns></returns>
    public DataSet GetShowAutoAcknowledgeAllEvents(Guid pOperatorId, int count)
    {
        var errorString = "";
        try
        {
            var result = new DataSet();
            // Same log-and-return-empty pattern as the other fetch wrappers; count is passed
            // straight through.
            result = ClientData.AutoAckedEvents(pOperatorId, count, ref errorString);
            return result;
        }
        catch (Exception)
        {
            Logger.LogToFile("GetShowAutoAcknowledgeAllEvents " + errorString);
            return new DataSet();
        }
    }

    /// <summary>
    /// Gets the event response information.
    /// </summary>
    /// <returns></returns>
    public DataSet GetEventResponseInformation(Guid seqNo)
    {
        DataSet dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
        QueryParamList paramList = new QueryParamList();
        // The sequence number is bound as a typed Guid parameter of the "geteventresponse" query.
        paramList.AddParam("EventSeqNo", DbType.Guid, seqNo);
        dataSet = ClientData.GetLiveEventResultSet("geteventresponse", paramList);
        return dataSet;
    }

    /// <summary>
    /// Gets the operator responses.
    /// </summary>
    /// <returns></returns>
    public DataSet GetOperResps()
    {

        DataSet dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
        QueryParamList paramList = new QueryParamList();
        // Uses CurrentOperatorId, which is Guid.Empty when LoginUserName matches no logged-in
        // operator, so the grid then queries for that empty id.
        paramList.AddParam("OperatorID", DbType.Guid, CurrentOperatorId);
        dataSet = ClientData.GetResultSet("operatorresponsegrid", paramList);
        return dataSet;

    }

    /// <summary>
    /// Gets the name of the local operator.
    /// </summary>
    /// <param name="operatorid">The operatorid.</param>
    /// <returns></returns>
    public string GetLocalOperatorName(Guid operatorid, int Arch)
    {
        // Only the low four bits of Arch pick the text, so higher bits are ignored: Arch 0x12
        // masks to 0x02 and gives the auto-acked text, 0x14 masks to 0x04 and gives the "un-acked
        // by" text plus the operator name, and 0x06 masks to 0x06 and falls to the plain name.
        switch (Arch & 15)
        {
            case 0x02:
                return LanguageLoader.GetText("String_AutoAcked");
            case 0x04:
                // The prefix and the name are joined with one space; the name falls back to the
                // "unseen" text when the operator is not in the table.
                return LanguageLoader.GetText("String_UnAckedBy") + " " + GetLocalOperatorName(operatorid);
            default:
                return GetLocalOperatorName(operatorid);
        }
    }

    /// <summary>
    /// Gets the name of the local operator.
    /// </summary>
    /// <param name="operatorid">The operatorid.</param>
    /// <returns></returns>
    public string GetLocalOperatorName(Guid operatorid)
    {
        if (tblOperators != null)
        {
            // The filter is built by inserting the Guid's string form into a DataTable.Select
            // expression against the snapshot taken in the constructor.
            var rows = tblOperators.Select("OperatorID='" + operatorid + "'");
            if (rows != null && rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    // The loop returns on its first pass, so the result is always column 1 of the
                    // first matching row.
                    return rows[i][1].ToString();
                }
            }
        }

        // Returned both when the snapshot is null and when no row matches the id.
        return LanguageLoader.GetText("String_Unseen");
    }

    /// <summary>
    /// Gets the event count.
    /// </summary>
    /// <value>
    /// The event count.
    /// </value>
    public int EventCount
    {
        get
        {
            // The operator is matched by login name; the first match wins if the list holds more
            // than one entry for that name.
            var oper =
                LoginOperatorsList.Where(l => l.OperatorLoginName == LoginUserName).FirstOrDefault();
            if (oper != null)
            {
                // A stored count of zero is treated as unset, so both a zero count and an unknown
                // operator give 10 rows.
                if (!oper.EventCount.Equals(0))
                    return oper.EventCount;
                return 10;
            }
            return 10;
        }
    }

    /// <summary>
    /// Gets the AutoAckTime.
    /// </summary>
    /// <value>
    /// The auto acknowledge time.
    /// </value>
    public int AutoAckTime
    {
        get
        {
            var oper =
                LoginOperatorsList.Where(l => l.OperatorLoginName == LoginUserName).FirstOrDefault();
            // Unlike EventCount, a stored zero is returned as it is; only a missing operator gives
            // 9999.
            if (oper != null)
                return oper.AutoAckTime;
            return 9999;
        }
    }

    public DataSet GetPendingAlerts(Guid pOperatorId, bool isGlobalAdmin, int count)
    {
        string errorString = "";
        try
        {
            var result = new DataSet();
            // Same log-and-return-empty pattern; the error string is filled but only the exception
            // message is logged.
            result = ClientData.TopPendingEvents(pOperatorId, isGlobalAdmin, count, ref errorString);
            return result;
        }
        catch (Exception ex)
        {
            Logger.LogToFile("GetPendingAlerts " + ex.Message);
            return new DataSet();
        }
    }

    public DataSet GetPendingAlerts(Guid pOperatorId, bool isGlobalAdmin, int count, int cat, int status)
    {
        string errorString = "";
        try
        {
            var result = new DataSet();
            // This overload also filters by category and status; otherwise it behaves like the one
            // above.
            result = ClientData.TopPendingEvents(pOperatorId, isGlobalAdmin, count, cat, status, ref errorString);
            return result;
        }
        catch (Exception ex)
        {
            Logger.LogToFile("GetPendingAlerts " + ex.Message);
            return new DataSet();
        }
    }

    /// <summary>
    /// Non Pending Events grid Sorting 
    /// </summary>
    /// <param name="lstPendingAlertData"></param>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <returns></returns>
    public List<WebAlertData> PerformEventGridColumnSorting(List<WebAlertData> lstPendingAlertData, string sortType, int columnIndex)
    {
        List<WebAlertData> sortAlertData = null;
        // Any sortType other than exactly "asc" (case-sensitive) sorts descending, and a null
        // sortType throws here.
        if (sortType.Equals("asc"))
        {
            // Indexes 15 to 22 are the event grid's sortable columns; any other index leaves the
            // result null, so the caller receives null rather than the unsorted list. OrderBy is
            // stable, so rows with equal keys keep their input order.
            if (columnIndex.Equals(15))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aClass).ToList();
            else if (columnIndex.Equals(16))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aDescription).ToList();
            else if (columnIndex.Equals(17))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aName).ToList();
            else if (columnIndex.Equals(18))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aEDate).ToList();
            else if (columnIndex.Equals(19))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aAckTStamp).ToList();
            else if (columnIndex.Equals(20))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aAckOpr).ToList();
            else if (columnIndex.Equals(21))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aPriority).ToList();
            else if (columnIndex.Equals(22))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.UTCOffset).ToList();
        }
        else
        {
            if (columnIndex.Equals(15))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aClass).ToList();
            else if (columnIndex.Equals(16))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aDescription).ToList();
            else if (columnIndex.Equals(17))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aName).ToList();
            else if (columnIndex.Equals(18))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aEDate).ToList();
            else if (columnIndex.Equals(19))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aAckTStamp).ToList();
            else if (columnIndex.Equals(20))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aAckOpr).ToList();
            else if (columnIndex.Equals(21))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aPriority).ToList();
            else if (columnIndex.Equals(22))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.UTCOffset).ToList();
        }

        // Example: columnIndex 18 with "asc" orders by aEDate, the display-adjusted date, not by
        // UTCDate.
        return sortAlertData;
    }

    /// <summary>
    /// Pending Alert grid Sorting 
    /// </summary>
    /// <param name="lstPendingAlertData"></param>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <returns></returns>
    public List<WebAlertData> PerformAlertGridColumnSorting(List<WebAlertData> lstPendingAlertData, string sortType, int columnIndex)
    {
        List<WebAlertData> sortAlertData = null;
        // Same "asc" test as the event grid; any other value sorts descending.
        if (sortType.Equals("asc"))
        {
            // The pending-alert grid numbers its columns from 14 to 19 and has no acknowledge
            // timestamp or operator columns, so index 15 here means description while 15 in the
            // event grid means class; unmatched indexes return null.
            if (columnIndex.Equals(14))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aClass).ToList();
            else if (columnIndex.Equals(15))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aDescription).ToList();
            else if (columnIndex.Equals(16))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aName).ToList();
            else if (columnIndex.Equals(17))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aEDate).ToList();
            else if (columnIndex.Equals(18))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.aPriority).ToList();
            else if (columnIndex.Equals(19))
                sortAlertData = lstPendingAlertData.OrderBy(o => o.UTCOffset).ToList();
        }
        else
        {
            if (columnIndex.Equals(14))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aClass).ToList();
            else if (columnIndex.Equals(15))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aDescription).ToList();
            else if (columnIndex.Equals(16))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aName).ToList();
            else if (columnIndex.Equals(17))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aEDate).ToList();
            else if (columnIndex.Equals(18))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.aPriority).ToList();
            else if (columnIndex.Equals(19))
                sortAlertData = lstPendingAlertData.OrderByDescending(o => o.UTCOffset).ToList();
        }

        return sortAlertData;
    }
    /// <summary>
    /// Archive Response grid Sorting 
    /// </summary>
    /// <param name="lstArchiveResponses"></param>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <returns></returns>
    public List<ArchiveResponses> PerformArchiveEventResponseGridColumnSorting(List<ArchiveResponses> lstArchiveResponses, string sortType, int columnIndex)
    {
        List<ArchiveResponses> sortArchiveResponses = null;
        // The archive response grid uses indexes 0 to 2; anything else returns null.
        if (sortType.Equals("asc"))
        {
            if (columnIndex.Equals(0))
                sortArchiveResponses = lstArchiveResponses.OrderBy(o => o.Operator).ToList();
            else if (columnIndex.Equals(1))
                sortArchiveResponses = lstArchiveResponses.OrderBy(o => o.WorkstationName).ToList();
            else if (columnIndex.Equals(2))
                sortArchiveResponses = lstArchiveResponses.OrderBy(o => o.EventResponseDateTime).ToList();
        }
        else
        {
            if (columnIndex.Equals(0))
                sortArchiveResponses = lstArchiveResponses.OrderByDescending(o => o.Operator).ToList();
            else if (columnIndex.Equals(1))
                sortArchiveResponses = lstArchiveResponses.OrderByDescending(o => o.WorkstationName).ToList();
            else if (columnIndex.Equals(2))
                sortArchiveResponses = lstArchiveResponses.OrderByDescending(o => o.EventResponseDateTime).ToList();
        }

        return sortArchiveResponses;
    }

    /// <summary>
    /// Gets the time format.
    /// Format:
    ///    0 for Local Time
    ///    1 for Workstation Time
    ///    2 for UTC Time
    /// </summary>
    /// <value>
    /// The time Format.
    /// </value>
    public int TimeFormat { get; set; }

    /// <summary>
    /// Sets the time format.
    /// </summary>
    /// <param name="wad">The wad.</param>
    public void SetTimeFormat(WebAlertData wad)
    {
        try
        {
            // Events are passed to TranslateEvent only when the current UI culture's LCID differs
            // from 1033; the time shift below runs in every case.
            if (Thread.CurrentThread.CurrentUICulture.LCID != 1033)
                TranslateEvent(wad);
            // The shifts read only the UTC fields and the entry's own offset, so they must be set
            // before this call; the display fields aEDate and aAckTStamp are overwritten each
            // time.
            int entryOffset = wad.UTCOffset;
            DateTime entryUTCDate = wad.UTCDate;
            DateTime entryUTCTStamp = wad.UTCAckTStamp;
            switch (TimeFormat)
            {
                case 0:
                    // Local time: the UTC value is shifted by MiscUtils.GetUTCOffset in minutes.
                    wad.aEDate = entryUTCDate.AddMinutes(MiscUtils.GetUTCOffset);
                    wad.aAckTStamp = entryUTCTStamp.AddMinutes(MiscUtils.GetUTCOffset);
                    break;
                case 1:
                    // Workstation time: the entry's own offset in minutes is used, e.g. a UTCDate
                    // of 12:00 with UTCOffset -300 shows 07:00.
                    wad.aEDate = entryUTCDate.AddMinutes(entryOffset);
                    wad.aAckTStamp = entryUTCTStamp.AddMinutes(entryOffset);
                    break;
                case 2:
                    wad.aEDate = entryUTCDate;
                    wad.aAckTStamp = entryUTCTStamp;
                    break;
                // An unknown TimeFormat returns early and leaves the display dates as they were
                // set before the call.
                default:
                    return;
            }
        }
        catch (Exception ex)
        {
            // Errors are only logged, so the alert may keep translated text but unshifted dates.
            Logger.LogToFile("SetTimeFormat " + ex.Message);
        }
    }

    /// <summary>
    /// gets the current operator's uniqueidentifier
    /// </summary>
    public override Guid CurrentOperatorId
    {
        get
        {
            // Matched by login name like EventCount; returns Guid.Empty when no logged-in operator
            // matches, which then flows into every query that uses this id.
            var oper =
              LoginOperatorsList.Where(l => l.OperatorLoginName == LoginUserName).FirstOrDefault();
            if (oper != null)
                return oper.OperatorId;
            return Guid.Empty;
        }
    }

    /// <summary>
    /// Converts the ca alert data to web alert data.
    /// </summary>
    /// <param name="alertData">The alert data.</param>
    /// <returns></returns>
    public WebAlertData ConvertCaAlertDataToWebAlertData(caAlertData alertData)
    {
        string strguid = alertData.aSeqNo;
        // Braces are stripped before parsing; a malformed sequence number throws here, and this
        // method does not catch it.
        strguid = MiscUtils.StripCharSet(new char[] { '{', '}' }, strguid);
        WebAlertData wad = new WebAlertData();
        wad.aSeqNo = Guid.Parse(strguid);
        wad.aClass = alertData.aClass;
        // UTCDate keeps the raw event date that SetTimeFormat shifts from; aEDate is only a
        // starting value that SetTimeFormat replaces.
        wad.aEDate = wad.UTCDate = alertData.aEDate;
        wad.aDescription = alertData.aDescription;
        wad.acaObjectID = alertData.acaObjectID;
        wad.aPriority = alertData.aPriority;
        wad.aName = alertData.aName;
        wad.aBadge = alertData.aBadge;
        wad.aFacNo = alertData.aFacNo;
        wad.aStatus = alertData.aStatus;
        wad.aTag = alertData.aTag;
        wad.EventChangeType = (int)alertData.EventChangeType;
        wad.aRespReq = alertData.aRespReq;
        wad.aPnlNo = alertData.aPnlNo;
        wad.aPending = alertData.aPending;
        wad.aHasPhoto = alertData.aHasPhoto;
        wad.aCat = alertData.aCat;
        wad.aArch = alertData.aArch;
        // This second assignment replaces the unstripped id set a few lines above, so the stored
        // object id has no braces.
        wad.acaObjectID = MiscUtils.StripCharSet(new char[] { '{', '}' }, alertData.acaObjectID);
        wad.alsObmelorConnection = alertData.aIsObmelorConnection;
        wad.aServerId = alertData.aServerId;
        wad.aDeviceType = alertData.aDeviceType;
        wad.aDeviceNo = alertData.aDeviceNo;
        wad.aHasVideo = alertData.aHasVideo;
        // The acknowledging operator field arrives as a string and must parse as a Guid; the
        // display name then depends on the low bits of Arch as in GetLocalOperatorName.
        wad.aAckOpr = GetLocalOperatorName(new Guid(alertData.aAckOpr), alertData.aArch);
        // The acknowledge time arrives as an OLE Automation date and is clamped so it is never
        // earlier than the event date: an event at 10:05 with an ack value that converts to 10:00
        // gets 10:05.
        DateTime wadAckTStamp = DateTime.FromOADate(alertData.aAckTStamp);
        if (DateTime.Compare(alertData.aEDate, wadAckTStamp) > 0)
            wadAckTStamp = alertData.aEDate;
        wad.UTCAckTStamp = wadAckTStamp;
        wad.UTCOffset = alertData.UTCOffset;
        // Must run last, after UTCDate, UTCAckTStamp and UTCOffset are set, because it derives the
        // display dates from them.
        SetTimeFormat(wad);
        return wad;
    }

    /// <summary>
    /// converts WebAlertInfo to json string
    /// </summary>
    /// <param name="alertData">WebAlertInfo Object</param>
    /// <returns>json string</returns>
    public string GetJsonString(WebAlertData alertData)
    {
        // This changes the passed object: the object id loses its braces and becomes lower case
        // before it is serialized.
        alertData.acaObjectID = MiscUtils.StripCharSet(new char[] { '{', '}' }, alertData.acaObjectID).ToLower();
        CultureInfo culture = CultureInfo.GetCultureInfo(LanguageId);
        // Dates are written with the short date pattern plus the long time pattern of the culture
        // named by LanguageId, so the JSON date text differs between languages.
        JsonConverter[] converters = { new IsoDateTimeConverter { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern } };
        string serializedAlertData = JsonConvert.SerializeObject(alertData, converters);
        return serializedAlertData;
    }

    /// <summary>
    /// Moves the alert to events.
    /// </summary>
    /// <param name="alertData">The alert data.</param>
    /// <param name="response">The response.</param>
    /// <returns></returns>
    public string MoveAlertToEvents(WebAlertData alertData, string response, ref bool pSendBroadcast)
    {
        var qParams = new QueryParamList();
        // The sequence number is sent as a string, unlike GetEventResponseInformation, which binds
        // it as a Guid.
        qParams.AddParam("EventSeqNo", DbType.String, alertData.aSeqNo.ToString());
        qParams.AddParam("EventResponse", DbType.String, response);
        qParams.AddParam("Arch", DbType.Int32, alertData.aArch);
        // aAckTStamp is the display-adjusted acknowledge time from SetTimeFormat, not
        // UTCAckTStamp.
        qParams.AddParam("AckTStamp", DbType.DateTime, alertData.aAckTStamp);
        // The data layer sets pSendBroadcast and returns a result string that is passed straight
        // back to the caller.
        return ClientData.MoveAlertToEvents(CurrentOperatorId, qParams, ref pSendBroadcast);

    }

    /// <summary>
    /// Inserts the event response.
    /// </summary>
    /// <param name="alertData"></param>
    /// <param name="response"></param>
    /// <returns></returns>
    public string InsertEventResponse(WebAlertData alertData, string response)
    {
        try
        {
            // The value read from the settings' WorkstationName is stored as the workstation
            // number, while the WorkstationName parameter comes from the alert itself.
            string currentWorkstationNumber = ClientData.Settings.WorkstationName;
            var qParams = new QueryParamList();
            qParams.AddParam("EventSeqNo", DbType.String, alertData.aSeqNo.ToString());
            qParams.AddParam("EventResponse", DbType.String, response);
            qParams.AddParam("EventDescription", DbType.String, alertData.aDescription);
            qParams.AddParam("EventLocation", DbType.String, alertData.aName);
            qParams.AddParam("EventEventType", DbType.String, alertData.aClass);
            // The event date stored is the display-adjusted aEDate, but the response time below is
            // always UTC now, so the two may be in different time bases.
            qParams.AddParam("EventEDate", DbType.DateTime, alertData.aEDate);
            qParams.AddParam("EventPriority", DbType.Int32, alertData.aPriority);
            qParams.AddParam("EventArch", DbType.Int32, alertData.aArch);
            qParams.AddParam("Operator", DbType.String, LoginUserName);
            qParams.AddParam("WorkstationName", DbType.String, alertData.WorkstationName);
            qParams.AddParam("WorkstationNumber", DbType.String, currentWorkstationNumber);
            qParams.AddParam("EventResponseDatetime", DbType.DateTime, DateTime.UtcNow);
            return ClientData.InsertEventResponse(qParams);
        }
        catch (Exception)
        {
            // Any failure is rethrown unchanged, so callers must handle exceptions here, unlike
            // the fetch wrappers above.
            throw;
        }
    }

    /// <summary>
    /// Gets the data for filters.
    /// </summary>
    /// <returns></returns>
    public DataSet GetEventsFilterData()
    {
        DataSet dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
        QueryParamList paramList = new QueryParamList();
        // No parameters are bound; the query returns the category and class definitions used to
        // build the filters.
        dataSet = ClientData.GetLiveEventResultSet("eventclasscategorydefs", paramList);
        return dataSet;
    }

    /// <summary>
    /// Gets the Event Class Name By Id
    /// </summary>
    /// <param name="CatId"></param>
    /// <returns></returns>
    public DataSet GetEventClassNameById(int CatId)
    {
        DataSet dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
        QueryParamList paramList = new QueryParamList();
        // The category id is bound as Int32 to the "eventclassnamebyid" query.
        paramList.AddParam("CategoryID", DbType.Int32, CatId);
        dataSet = ClientData.GetLiveEventResultSet("eventclassnamebyid", paramList);
        return dataSet;
    }
    /// <summary>
    /// Gets the badging photo.
    /// </summary>
    /// <returns></returns>
    public DataSet GetBadgingPhoto(long badgeNo, int facilityNo)
    {
        // Badge and facility number together identify the card holder whose photo is fetched.
        return ClientData.GetPhoto(badgeNo, facilityNo);
    }

    /// <summary>
    /// Gets the menu key.
    /// </summary>
    /// <param name="cat">The cat.</param>
    /// <param name="status">The status.</param>
    /// <returns></returns>
    public string GetMenuKey(int cat, int status)
    {
        // The menu key is looked up from the event's category and status pair.
        return ClientData.GetMenuKey(cat, status);
    }

    /// <summary>
    /// Gets the response schedule.
    /// </summary>
    /// <returns></returns>
    public int RespSchedule
    {
        get
        {
            // Each read calls the data layer again; nothing is cached.
            return ClientData.RespSchedule();
        }
    }

    public bool ExistsSchedule(DateTime dtAlert)
    {
        DateTime dateToCheck;
        // With UTC display (TimeFormat 2), the time is shifted by the local offset before
        // comparing, so the schedule is checked against local time. The day of week is also
        // taken from the shifted time.
        if (TimeFormat == 2)
            dateToCheck = dtAlert.AddMinutes(MiscUtils.GetUTCOffset);
        else
            dateToCheck = dtAlert;
        // Going from DayOfWeek to its name and back gives the enum's own number, Sunday 0 through
        // Saturday 6, which is the scale DayFrom and DayTo are compared on.
        int currentDay = (int)Enum.Parse(typeof(DayOfWeek), dateToCheck.DayOfWeek.ToString());
        // The response schedule id is fetched fresh and its timezone rows loaded; a non-null
        // DataSet is assumed to have at least one table.
        DataSet ds = ClientData.GetTimezone(ClientData.RespSchedule());
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                int dayFrom = Convert.ToInt32(dr["DayFrom"].ToString());
                int dayTo = Convert.ToInt32(dr["DayTo"].ToString());
                DateTime timeFrom = DateTime.Parse(dr["TimeFrom"].ToString());
                DateTime timeTo = DateTime.Parse(dr["TimeTo"].ToString());
                // Day bounds are inclusive and tested as a plain range, so a row with DayFrom
                // greater than DayTo never matches.
                if ((currentDay >= dayFrom && currentDay <= dayTo))
                {
                    if (TimeSpan.Compare(dateToCheck.TimeOfDay, timeFrom.TimeOfDay) >= 0)
                    {
                        // A TimeTo of midnight means open until the end of the day: with DayFrom
                        // 1, DayTo 5, 08:00 to 00:00, a Wednesday alert at 23:30 matches.
                        if ((TimeSpan.Compare(dateToCheck.TimeOfDay, timeTo.TimeOfDay) <= 0) || (TimeSpan.Compare(TimeSpan.Zero, timeTo.TimeOfDay) == 0))
                            return true;
                    }
                }
            }
        }
        // Returned when there are no rows or no row covers the day and time.
        return false;
    }

    public bool CheckDeviceInPartition(Guid deviceId)
    {
        // The check is done for the current operator, so a Guid.Empty operator id is passed when
        // the login name is not found.
        return ClientData.DeviceInPartition(deviceId, CurrentOperatorId);
    }

    public DataSet GetAccessGroupUsages(long pBadgeNo, int pFacilityNo)
    {
        QueryParamList qParams = new QueryParamList();
        qParams.AddParam("Badge", DbType.Int64, pBadgeNo);
        qParams.AddParam("Facility", DbType.Int32, pFacilityNo);
        // The badge and facility pair is bound as Int64 and Int32 to the "ShowAccessGroupList"
        // query.
        return ClientData.GetResultSet("ShowAccessGroupList", qParams); ;
    }
    public DataTable GetAccessList(int pPnlNo, int pRdrNo)
    {
        string filestring = null;
        // The error string filled by the data layer is discarded.
        return ClientData.ShowAccessListData(CurrentOperatorId, pPnlNo, pRdrNo, ref filestring);
    }
    public string GetShowTHISJsonData(DataSet dsTopEvents, string sortType, int columnIndex, int count)
    {
        var pendingAlertData = new List<WebAlertData>();
        // With no data the list stays empty and still goes through sorting and serialization
        // below.
        if (MiscUtils.GotData(dsTopEvents) && dsTopEvents.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow row in dsTopEvents.Tables[0].Rows)
            {
                try
                {
                    // Rows are de-duplicated by SeqNo: the first row with a given sequence number
                    // is kept and later ones are ignored.
                    WebAlertData wad = pendingAlertData.Where(w => w.aSeqNo.Equals(Guid.Parse(row["SeqNo"].ToString()))).FirstOrDefault();
                    if (wad == null)
                    {
                        wad = new WebAlertData();
                        wad.aSeqNo = Guid.Parse(row["SeqNo"].ToString());
                        wad.aPriority = MiscUtils.CheckIntNull("Priority", row);
                        wad.aCat = MiscUtils.CheckIntNull("Cat", row);
                        wad.aPnlNo = MiscUtils.CheckIntNull("PnlNo", row);
                        wad.aEDate = Convert.ToDateTime(row["EDate"].ToString());
                        wad.UTCDate = Convert.ToDateTime(row["EDate"].ToString());
                        wad.aDeviceNo = MiscUtils.CheckIntNull("DeviceNo", row);
                        wad.aStatus = MiscUtils.CheckIntNull("Status", row);
                        wad.aFacNo = MiscUtils.CheckIntNull("FacNo", row);
                        wad.aBadge = MiscUtils.CheckInt64Null("Badge", row);
                        wad.aClass = MiscUtils.CheckNull("Class", row);
                        wad.aDescription = MiscUtils.CheckNull("Description", row);
                        // A nonzero count picks the "Name" and "AckOpr" columns; a count of zero
                        // picks "Location" and "Operator" instead, so the two DataSet shapes must
                        // match that flag.
                        wad.aName = MiscUtils.CheckNull(count != 0 ? "Name" : "Location", row);
                        wad.aArch = MiscUtils.CheckIntNull("Arch", row);
                        string aOpr = count != 0 ? row["AckOpr"].ToString() : row["Operator"].ToString();
                        var operatorId = new Guid(aOpr);
                        wad.aAckOpr = GetLocalOperatorName(operatorId, MiscUtils.CheckIntNull("Arch", row));
                        // The acknowledge timestamp is taken as it is, with no clamp to the event
                        // date, unlike the caAlertData conversions.
                        wad.UTCAckTStamp = Convert.ToDateTime(row["AckTstamp"].ToString());
                        wad.aRespReq = MiscUtils.CheckBooleanNull("RespReq", row);
                        wad.acaObjectID = MiscUtils.CheckNull("caObjectID", row);
                        wad.aTag = MiscUtils.CheckIntNull("Tag", row);
                        wad.aHasPhoto = MiscUtils.CheckBooleanNull("HasPhoto", row);
                        wad.aHasVideo = MiscUtils.CheckBooleanNull("HasVideo", row);
                        wad.aPending = MiscUtils.CheckBooleanNull("Pending", row);
                        wad.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", row);
                        // Needs UTCDate, UTCAckTStamp and UTCOffset set first, and the current
                        // TimeFormat decides the shown dates.
                        SetTimeFormat(wad);
                        pendingAlertData.Add(wad);
                    }
                }
                catch (Exception ex)
                {
                    // A bad row is logged and skipped, and the loop goes on with the next row.
                    Logger.LogToFile("GetLiveEventsData " + ex.Message);
                }
            }

        }
        // Uses the event grid's indexes 15 to 22; an unmatched index makes the list null, which
        // serializes as the JSON text "null".
        pendingAlertData = PerformEventGridColumnSorting(pendingAlertData, sortType, columnIndex);
        // Here the date format is the fixed LanguageHelper global format, not the culture format
        // that GetJsonString uses.
        JsonConverter[] converters1 = { new IsoDateTimeConverter { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND } };
        var serializedAlertData = JsonConvert.SerializeObject(pendingAlertData, converters1);
        return serializedAlertData;
    }
    /// <summary>
    /// Resets the number of records to be retained on load
    /// </summary>
    /// <param name="pOperatorId">The p operator id.</param>
    public void ResetRetainEventsCount(Guid pOperatorId)
    {
        // Unlike the other lookups, this one matches by operator id, not by login name.
        var oper =
            LoginOperatorsList.Where(l => l.OperatorId.Equals(pOperatorId))
                .FirstOrDefault();
        if (oper != null && tblOperators != null)
        {
            var rows = tblOperators.Select("OperatorID='" + pOperatorId + "'");
            if (rows != null && rows.Length > 0)
                oper.EventCount = MiscUtils.CheckIntNull("EventCount", rows[0]);
        }
    }

    public int GetNonPendingEventsCount()
    {
        string fileErrorString = string.Empty;
        try
        {
            return ClientData.GetNonPendingCount(ref fileErrorString);
        }
        catch (Exception ex)
        {
            Logger.LogToFile("GetNonPendingEventsCount " + fileErrorString + " " + ex.Message);
            // -1 marks failure, so callers can tell it apart from a real count of zero.
            return -1;
        }
    }

    public Guid GetPanelGuid(int pnlNo)
    {
        string errorString = null;
        // The error string is discarded; whatever the data layer returns is passed through.
        return ClientData.GetPanelGuid(pnlNo, ref errorString);
    }

    public bool GetUseBadging()
    {
        
        // Read straight from the static workstation settings on each call.
        return WorkstationSettings.UseBadging;
    }

    /// <summary>
    /// Unlike ConvertCaAlertDataToWebAlertData, this static copy does not strip braces, keeps
    /// aAckOpr as the raw id string and never calls SetTimeFormat, so aEDate and aAckTStamp stay as
    /// received.
    /// </summary>
    public static WebAlertData GetConvertedWebAlertData(caAlertData alertData)
    {
        WebAlertData wad = new WebAlertData();
        try
        {
            // No brace stripping here, so a braced sequence number has to be one Guid.Parse
            // accepts.
            wad.aSeqNo = Guid.Parse(alertData.aSeqNo);
            wad.aClass = alertData.aClass;
            wad.aDescription = alertData.aDescription;
            wad.aEDate = alertData.aEDate;
            wad.aAckTStamp = DateTime.FromOADate(alertData.aAckTStamp);
            wad.aName = alertData.aName;
            wad.aPriority = alertData.aPriority;
            wad.aBadge = alertData.aBadge;
            wad.aFacNo = alertData.aFacNo;
            wad.aStatus = alertData.aStatus;
            wad.aTag = alertData.aTag;
            wad.EventChangeType = (int)alertData.EventChangeType;
            wad.aRespReq = alertData.aRespReq;
            wad.aPnlNo = alertData.aPnlNo;
            wad.aPending = alertData.aPending;
            wad.aHasPhoto = alertData.aHasPhoto;
            wad.aCat = alertData.aCat;
            wad.aArch = alertData.aArch;
            wad.UTCDate = alertData.aEDate;
            wad.UTCOffset = alertData.UTCOffset;
            wad.acaObjectID = alertData.acaObjectID;
            wad.aDeviceType = alertData.aDeviceType;
            wad.aDeviceNo = alertData.aDeviceNo;
            wad.aAckOpr = alertData.aAckOpr;
            wad.aHasVideo = alertData.aHasVideo;
            wad.aServerId = alertData.aServerId;
            wad.alsObmelorConnection = alertData.aIsObmelorConnection;
            // The same clamp as the instance converter: UTCAckTStamp is never earlier than the
            // event date.
            DateTime wadAckTStamp = DateTime.FromOADate(alertData.aAckTStamp);
            if (DateTime.Compare(alertData.aEDate, wadAckTStamp) > 0)
                wadAckTStamp = alertData.aEDate;
            wad.UTCAckTStamp = wadAckTStamp;
        }
        catch (Exception)
        { }
        return wad;
    }
}
