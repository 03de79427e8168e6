/*
 * Serves the live events and alerts screens for one logged-in operator. Most methods pass filters
 * and operator context to ClientData and hand back a DataSet, or log the exception and return an
 * empty one. The per-operator values (event count, auto-ack time, operator id) are looked up by
 * LoginUserName in BaseController.LoginOperatorsList on every read, so LoginUserName must be set
 * before they mean anything. Alert records from the service or from result rows become
 * WebAlertData: operator names are resolved from a table loaded at construction, times are shifted
 * by TimeFormat, and the list can be sorted by grid column and serialized to JSON.
 */
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using VelriRex.Paging;
using Telratix.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using System.Web.UI;

public class LiveEventsController : BaseController
{
    /// <summary>
    /// Operators table loaded once when the controller is built. GetLocalOperatorName and
    /// ResetRetainEventsCount search it by OperatorID, and both treat a null table as "no match".
    /// </summary>
    private DataTable tblOperators;

    /// <summary>
    /// Loads the operators table through EventsController, so every instance pays for that load.
    /// The other constructor chains here first, so the table is filled before LoginUserName is set.
    /// </summary>
    public LiveEventsController() 
    {
        EventsController eCntr = new EventsController();
        tblOperators = eCntr.GetAllOperators;
    }

    #region "Constructor(s)" 
    /// <summary>
    /// Use this constructor when the operator-dependent properties are needed, because EventCount,
    /// AutoAckTime and CurrentOperatorId all match on LoginUserName.
    /// </summary>
    public LiveEventsController(string loginUserName) : this()
    {
        LoginUserName = loginUserName;
    }
    #endregion

    #region "Accessible Functions"
    /// <summary>
    /// Asks for the newest EventCount events for the operator. The optional acknowledge operator
    /// and flag are passed through unchanged, and the defaults are the empty Guid and false.
    /// </summary>
    public DataSet GetTopEvents(Guid pOperatorId, Guid pAckOper = new Guid(), bool byAcknowledge = false)
    {
        string errorMsg = "";
        DataSet ds = new DataSet();
        try
        {
            ds = ClientData.TopEvents(EventCount, pOperatorId, ref errorMsg, pAckOper, byAcknowledge);
            return ds;
            
        }
        catch (Exception exception)
        {
            // ClientData may have filled errorMsg before throwing, so both that text and the
            // exception message are logged.
            Logger.LogToFile("GetTopEvents " + errorMsg + " " + exception.Message);
            return new DataSet();
        }
    }

    /// <summary>
    /// Returns the live events for one category and status. isGlobalAdmin is passed to ClientData
    /// as the scope flag, and any exception yields an empty DataSet.
    /// </summary>
    public DataSet GetLiveEventsData(Guid pOperatorId, bool isGlobalAdmin, int cat, int status)
    {
        try
        {
            String errorMsg = string.Empty;
            return (ClientData.LiveEventsData(pOperatorId, isGlobalAdmin, cat, status, ref errorMsg));
        }
        catch (Exception exception)
        {
            Logger.LogToFile("LiveEventsData " + exception.Message);
            return new DataSet();
        }
    }

    /// <summary>
    /// Same filters as GetLiveEventsData, but the result is capped at the operator's EventCount.
    /// Failures are logged under the "LiveEventsData" label too.
    /// </summary>
    public DataSet ShowEventsByEventClass(Guid pOperatorId, int pCat, int pStatus, bool isGlobalAdmin)
    {
        try
        {
            String errorMsg = string.Empty;
            return ClientData.ShowEventsByEventClass(EventCount, pOperatorId, pCat, pStatus, ref errorMsg, isGlobalAdmin);
        }
        catch (Exception exception)
        {
            Logger.LogToFile("LiveEventsData " + exception.Message);
            return new DataSet();
        }
    }

    #region SHOW_THIS
    /// <summary>
    /// Category and status form of the SHOW_THIS query. caObjectId defaults to the empty Guid when
    /// no object is given.
    /// </summary>
    public DataSet GetShowTHISEvents(Guid pOperatorId, int count, int pCat, int pStatus, bool isGlobalAdmin, Guid caObjectId = new Guid())
    {
        string errorMsg = "";
        DataSet ds = new DataSet();
        try
        {
            ds = ClientData.ShowTHISEvents(pOperatorId, count, pCat, pStatus, ref errorMsg, isGlobalAdmin, caObjectId);
            return ds;
        }
        catch (Exception exception)
        {
            // Only the text ClientData put into errorMsg is logged here, not the exception
            // message, so an exception that left errorMsg empty logs just the label.
            Logger.LogToFile("GetShowTHISEvents " + errorMsg);
            return new DataSet();
        }
    }

    /// <summary>
    /// Badge and facility form of the SHOW_THIS query. It takes the count as given instead of using
    /// EventCount.
    /// </summary>
    public DataSet GetShowTHISEvents(Guid pOperatorId, int count, long badge, int facility, bool isGlobalAdmin)
    {
        string errorMsg = "";
        DataSet ds = new DataSet();
        try
        {
            ds = ClientData.ShowTHISEvents(pOperatorId, count, ref errorMsg, badge, facility, isGlobalAdmin);
            return ds;
        }
        catch (Exception exception)
        {
            Logger.LogToFile("GetShowTHISEvents " + errorMsg);
            return new DataSet();
        }
    }

    /// <summary>
    /// Returns up to count events that were acknowledged automatically for the operator. Failures
    /// are handled like the other SHOW_THIS queries.
    /// </summary>
    public DataSet GetShowAutoAcknowledgeAllEvents(Guid pOperatorId, int count)
    {
        string errorMsg = "";
        DataSet ds = new DataSet();
        try
        {
            ds = ClientData.AutoAckedEvents(pOperatorId, count, ref errorMsg);
            return ds;
        }
        catch (Exception exception)
        {
            Logger.LogToFile("GetShowAutoAcknowledgeAllEvents " + errorMsg);
            return new DataSet();
        }
    }
    #endregion

    /// <summary>
    /// Runs the named live-event query "geteventresponse" with the event sequence number as its
    /// only parameter, and returns that query's result set.
    /// </summary>
    public DataSet GetEventResponseInformation(Guid seqNo)
    {
        DataSet dataSet = new DataSet();
        dataSet.Locale = CultureInfo.InvariantCulture;

        QueryParamList queryParams = new QueryParamList();
        queryParams.AddParam("EventSeqNo", DbType.Guid, seqNo);

        return ClientData.GetLiveEventResultSet("geteventresponse", queryParams);
    }

    /// <summary>
    /// Shifts a UTC time for display. Formats 0 and 1 both add the offset from
    /// MiscUtils.GetUTCOffset, 2 returns the time unchanged, and any other TimeFormat returns the
    /// default DateTime value.
    /// </summary>
    public DateTime SetTimeFormat(DateTime dt)
    {
        DateTime formattedDt = new DateTime();
        int utcOffset = MiscUtils.GetUTCOffset;
        switch (this.TimeFormat)
        {
            case 0: //"System Time":
                formattedDt = dt.AddMinutes(utcOffset);
                break;
            case 1: //"Panel Time"
                formattedDt = dt.AddMinutes(utcOffset);
                break;
            case 2://"Universal Time":
                formattedDt = dt;
                break;
        }
        return formattedDt;
    }

    /// <summary>
    /// Returns the response grid rows for the operator who is logged in, keyed by
    /// CurrentOperatorId. With no matching login that id is the empty Guid.
    /// </summary>
    public DataSet GetOperResps()
    {
        DataSet dataSet = new DataSet();
        dataSet.Locale = CultureInfo.InvariantCulture;

        QueryParamList queryParams = new QueryParamList();
        queryParams.AddParam("OperatorID", DbType.Guid, this.CurrentOperatorId);

        return ClientData.GetResultSet("operatorresponsegrid", queryParams);
    }

    /// <summary>
    /// Builds the "acknowledged by" text. Only the low four bits of Arch choose the case: Arch 0x12
    /// masks to 2 and reads as auto-acked, and Arch 0x14 masks to 4 and gives the unacked prefix
    /// followed by the operator's name.
    /// </summary>
    public string GetLocalOperatorName(Guid operatorid, int Arch )      
    {
        switch(Arch&0x0F)
        {
            case 2:  // auto-ack
                return LanguageLoader.GetText("String_AutoAcked");
            case 4:  // unacked by operator
                return LanguageLoader.GetText("String_UnAckedBy") + " " + GetLocalOperatorName(operatorid);
            default: // manual ack from operator
                return GetLocalOperatorName(operatorid);
        }
    }

    /// <summary>
    /// Returns the second column of the first operators row whose OperatorID matches. The loop
    /// returns on its first pass, so later matches are never read. With no table or no match it
    /// returns the localized "unseen" text.
    /// </summary>
    public string GetLocalOperatorName(Guid operatorid)
    {
        if (tblOperators != null)
        {
            // The Guid is formatted into a DataTable filter expression, so the match depends on
            // how the OperatorID column compares with that text form.
            DataRow[] rows = tblOperators.Select("OperatorID='" + operatorid + "'");
            if (rows != null && rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    return rows[i][1].ToString();
                }
            }
        }
        return LanguageLoader.GetText("String_Unseen");
    }

    /// <summary>
    /// Number of events to show for the logged-in operator. A stored count of 0, or no matching
    /// login, both give 10. For example, a stored 25 returns 25 and a stored 0 returns 10.
    /// </summary>
    public Int32 EventCount
    {
        get
        {
            var loginOperator = BaseController.LoginOperatorsList.Where(l => l.OperatorLoginName == LoginUserName).FirstOrDefault();
            if (loginOperator != null)
            {
                if (!loginOperator.EventCount.Equals(0))
                {
                    return loginOperator.EventCount;
                }
                else
                {
                    return 10;
                }
            }
            return 10;
        }
    }

    /// <summary>
    /// Auto-acknowledge time of the logged-in operator. It is 9999 when LoginUserName matches no
    /// entry, and the stored value, zero included, is returned as it is.
    /// </summary>
    public Int32 AutoAckTime
    {
        get
        {
            var loginOperator = BaseController.LoginOperatorsList.Where(l => l.OperatorLoginName == LoginUserName).FirstOrDefault();
            if (loginOperator != null)
            {
                return loginOperator.AutoAckTime;
            }
            return 9999;

        }
    }
    /// <summary>
    /// Pending alerts for the operator, capped at count, with no category or status filter.
    /// </summary>
    public DataSet GetPendingAlerts(Guid pOperatorId, bool isGlobalAdmin, Int32 count)
    {
        string errorMsg = "";
        DataSet ds = new DataSet();
        try
        {
            ds = ClientData.TopPendingEvents(pOperatorId, isGlobalAdmin, count, ref errorMsg);
            return ds;
        }
        catch (Exception exception)
        {
            Logger.LogToFile("GetPendingAlerts " + exception.Message);
            return new DataSet();
        }
    }

    /// <summary>
    /// Pending alerts filtered by category and status. Apart from that it behaves like the overload
    /// above.
    /// </summary>
    public DataSet GetPendingAlerts(Guid pOperatorId, bool isGlobalAdmin, Int32 count, int cat, int status)
    {
        string errorMsg = "";
        DataSet ds = new DataSet();
        try
        {
            ds = ClientData.TopPendingEvents(pOperatorId, isGlobalAdmin, count, cat, status, ref errorMsg);
            return ds;
        }
        catch (Exception exception)
        {
            Logger.LogToFile("GetPendingAlerts " + exception.Message);
            return new DataSet();
        }
    }
    /// <summary>
    /// Sorts event-grid rows by one of the column indexes 15 to 22. Only the exact string "asc"
    /// sorts ascending, so "ASC" or any other text sorts descending. An index outside 15–22 leaves
    /// the result null rather than returning the input list.
    /// </summary>
    public List<WebAlertData> PerformEventGridColumnSorting(List<WebAlertData> lstPendingAlertData, string sortType, int columnIndex)
    {
        List<WebAlertData> filteredData = null;

        if (sortType.Equals("asc"))
        {
            if (columnIndex.Equals(15)) //Alarm class column
            {
                // LINQ OrderBy is stable, so rows with equal keys keep their incoming order.
                filteredData = lstPendingAlertData.OrderBy(o => o.aClass).ToList();
            }
            else if (columnIndex.Equals(16)) //Description column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aDescription).ToList();
            }
            else if (columnIndex.Equals(17)) //Name column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aName).ToList();
            }
            else if (columnIndex.Equals(18)) //Date column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aEDate).ToList();
            }
            else if (columnIndex.Equals(19)) //AckDate column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aAckTStamp).ToList();
            }
            else if (columnIndex.Equals(20)) //Acked by column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aAckOpr).ToList();
            }
            else if (columnIndex.Equals(21)) //Priority column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aPriority).ToList();
            }
            else if (columnIndex.Equals(22)) //UTCOffset column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.UTCOffset).ToList();
            }
        }
        else
        {
            if (columnIndex.Equals(15)) //Alarm class column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aClass).ToList();
            }
            else if (columnIndex.Equals(16)) //Description column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aDescription).ToList();
            }
            else if (columnIndex.Equals(17)) //Name column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aName).ToList();
            }
            else if (columnIndex.Equals(18)) //Date column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aEDate).ToList();
            }
            else if (columnIndex.Equals(19)) //Ack Date column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aAckTStamp).ToList();
            }
            else if (columnIndex.Equals(20)) //Acked by column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aAckOpr).ToList();
            }
            else if (columnIndex.Equals(21)) //Priority column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aPriority).ToList();
            }
            else if (columnIndex.Equals(22)) //UTCOffset column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.UTCOffset).ToList();
            }
        }

        return filteredData;
    }

    /// <summary>
    /// Alert-grid version of the sort. It has no acknowledge-date or acknowledged-by columns, so 19
    /// sorts by priority and 20 by UTC offset, and indexes outside 15–20 return null.
    /// </summary>
    public List<WebAlertData> PerformAlertGridColumnSorting(List<WebAlertData> lstPendingAlertData, string sortType, int columnIndex)
    {
        List<WebAlertData> filteredData = null;

        if (sortType.Equals("asc"))
        {
            if (columnIndex.Equals(15)) //Alarm class column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aClass).ToList();
            }
            else if (columnIndex.Equals(16)) //Description column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aDescription).ToList();
            }
            else if (columnIndex.Equals(17)) //Name column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aName).ToList();
            }
            else if (columnIndex.Equals(18)) //Date time column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aEDate).ToList();
            }
            else if (columnIndex.Equals(19)) //Priority
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.aPriority).ToList();
            }
            else if (columnIndex.Equals(20)) //UTCOffset column
            {
                filteredData = lstPendingAlertData.OrderBy(o => o.UTCOffset).ToList();
            }
        }
        else
        {
            if (columnIndex.Equals(15)) //Alarm class column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aClass).ToList();
            }
            else if (columnIndex.Equals(16)) //Description column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aDescription).ToList();
            }
            else if (columnIndex.Equals(17)) //Name column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aName).ToList();
            }
            else if (columnIndex.Equals(18)) //Date time column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aEDate).ToList();
            }
            else if (columnIndex.Equals(19)) //Priority
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.aPriority).ToList();
            }
            else if (columnIndex.Equals(20)) //UTCOffset column
            {
                filteredData = lstPendingAlertData.OrderByDescending(o => o.UTCOffset).ToList();
            }
        }

        return filteredData;
    }

    /// <summary>
    /// Sorts archived responses by column 0 (operator), 1 (workstation) or 2 (response time). Any
    /// other index returns null, and sortType is read as in the grid sorts above.
    /// </summary>
    public List<ArchiveResponses> PerformArchiveEventResponseGridColumnSorting(List<ArchiveResponses> lstArchiveResponses, string sortType, int columnIndex)
    {
        List<ArchiveResponses> filteredData = null;
        if (sortType.Equals("asc"))
        {
            if (columnIndex.Equals(0)) //Operator column
            {
                filteredData = lstArchiveResponses.OrderBy(o => o.Operator).ToList();
            }
            else if (columnIndex.Equals(1)) //Workstation column
            {
                filteredData = lstArchiveResponses.OrderBy(o => o.WorkstationName).ToList();
            }
            else if (columnIndex.Equals(2)) //Date Time column
            {
                filteredData = lstArchiveResponses.OrderBy(o => o.EventResponseDateTime).ToList();
            }
        }
        else
        {
            if (columnIndex.Equals(0)) //Operator column
            {
                filteredData = lstArchiveResponses.OrderByDescending(o => o.Operator).ToList();
            }
            else if (columnIndex.Equals(1)) //Workstation column
            {
                filteredData = lstArchiveResponses.OrderByDescending(o => o.WorkstationName).ToList();
            }
            else if (columnIndex.Equals(2)) //Date Time column
            {
                filteredData = lstArchiveResponses.OrderByDescending(o => o.EventResponseDateTime).ToList();
            }
        }

        return filteredData;
    }

    /// <summary>
    /// Display time mode read by both SetTimeFormat overloads and ExistsSchedule: 0 and 1 are local
    /// modes and 2 is universal time, as the case comments show.
    /// </summary>
    public int TimeFormat
    {
        get;
        set;
    }

    /// <summary>
    /// Fills the display fields aEDate and aAckTStamp from the stored UTCDate and UTCAckTStamp, so
    /// those UTC fields must be set before this is called. With a TimeFormat outside 0–2, the
    /// display fields keep whatever they held.
    /// </summary>
    public void SetTimeFormat(WebAlertData wad)
    {
        try
        {
            // LCID 1033 is en-US. Only other UI cultures get the event text translated.
            if (Thread.CurrentThread.CurrentUICulture.LCID != 1033)
            {
                BaseController.TranslateEvent(wad);
            }

            int utcOffset = wad.UTCOffset;
            System.DateTime eDate = wad.UTCDate;
            System.DateTime ackDate = wad.UTCAckTStamp;
            switch (TimeFormat)
            {
                case 0: //"System Time":
                    wad.aEDate = eDate.AddMinutes(MiscUtils.GetUTCOffset);
                    wad.aAckTStamp = ackDate.AddMinutes(MiscUtils.GetUTCOffset);
                    break;
                case 1: //"Panel Time"
                    // Panel time uses the event's own offset in minutes. For example, UTCDate
                    // 12:00 with UTCOffset -300 shows 07:00.
                    wad.aEDate = eDate.AddMinutes(utcOffset);
                    wad.aAckTStamp = ackDate.AddMinutes(utcOffset);
                    break;
                case 2://"Universal Time":
                    wad.aEDate = eDate;
                    wad.aAckTStamp = ackDate;
                    break;
            }
        }
        catch (Exception exception)
        {
            // Failures are logged and swallowed, so the caller gets the object back with its
            // display fields partly set or untouched.
            Logger.LogToFile("SetTimeFormat " + exception.Message);
        }
    }

    /// <summary>
    /// Operator id of the login that matches LoginUserName, or the empty Guid when none matches.
    /// Queries keyed by operator then run with that empty id.
    /// </summary>
    public override Guid CurrentOperatorId
    {
        get
        {
            var loginOperator = BaseController.LoginOperatorsList.Where(l => l.OperatorLoginName == LoginUserName).FirstOrDefault();
            if (loginOperator != null)
            {
                return loginOperator.OperatorId;
            }
            return new Guid();
        }
    }

    /// <summary>
    /// Maps a caAlertData into a WebAlertData ready for the grid. Braces are stripped before
    /// Guid.Parse and from the object id, the operator is resolved to a display name, and the
    /// acknowledge time is kept no earlier than the event time. SetTimeFormat runs last because it
    /// reads UTCDate, UTCAckTStamp and UTCOffset set just above it.
    /// </summary>
    public WebAlertData ConvertCaAlertDataToWebAlertData(caAlertData alertData)
    {
        var seq = alertData.aSeqNo;
        seq = MiscUtils.StripCharSet(new char[] { '{', '}' }, seq);

        WebAlertData wad = new WebAlertData();
        wad.aSeqNo = Guid.Parse(seq);
        wad.aClass = alertData.aClass;
        // The event time is stored both as the UTC source and as a provisional display value, and
        // SetTimeFormat replaces the display value.
        wad.aEDate = wad.UTCDate = alertData.aEDate;
        wad.aDescription = alertData.aDescription;
        wad.acaObjectID = alertData.acaObjectID;
        wad.aPriority = alertData.aPriority;
        wad.aName = alertData.aName;
        wad.aBadge = alertData.aBadge;
        wad.aFacNo = alertData.aFacNo;
        wad.aStatus = alertData.aStatus;
        wad.aTag = alertData.aTag;
        wad.EventChangeType = (Int32)alertData.EventChangeType;
        wad.aRespReq = alertData.aRespReq;
        wad.aPnlNo = alertData.aPnlNo;
        wad.aPending = alertData.aPending;
        wad.aHasPhoto = alertData.aHasPhoto;
        wad.aCat = alertData.aCat;
        wad.aArch = alertData.aArch;
        wad.acaObjectID = MiscUtils.StripCharSet(new char[] { '{', '}' }, alertData.acaObjectID);
        wad.alsObmelorConnection = alertData.aIsObmelorConnection;
        wad.aServerId = alertData.aServerId;
        wad.aDeviceType = alertData.aDeviceType;
        wad.aDeviceNo = alertData.aDeviceNo;
        wad.aHasVideo = alertData.aHasVideo;
        
        // there are two parts to the operator text
        // 1. operator (or none for auto-ack or unseen or others)
        // 2. by/un/auto-ack
        wad.aAckOpr = GetLocalOperatorName(new Guid(alertData.aAckOpr), alertData.aArch);
       

        // The acknowledge stamp comes in as an OLE Automation date number. An unacknowledged event
        // can carry a value earlier than its event time, so the stamp is raised to the event time:
        // event 10:00 with stamp 09:00 becomes 10:00.
        System.DateTime ackTstamp = System.DateTime.FromOADate(alertData.aAckTStamp);
        if ((System.DateTime.Compare(alertData.aEDate, ackTstamp)) > 0)
        {
            ackTstamp = alertData.aEDate;
        }
        wad.UTCAckTStamp = ackTstamp;
        wad.UTCOffset = alertData.UTCOffset;
        SetTimeFormat(wad);
        return wad;
    }

    /// <summary>
    /// Serializes one alert for the client. The object id is stripped of braces and lowercased on
    /// the caller's object itself, so the caller sees that change. Dates use the short date pattern
    /// plus the long time pattern of the LanguageId culture, for example "M/d/yyyy h:mm:ss tt" for
    /// en-US.
    /// </summary>
    public string GetJsonString(WebAlertData alertData)
    {
        alertData.acaObjectID = MiscUtils.StripCharSet(new char[] { '{', '}' }, alertData.acaObjectID).ToLower();
        CultureInfo culture = CultureInfo.GetCultureInfo(this.LanguageId);
        return JsonConvert.SerializeObject(alertData, new IsoDateTimeConverter { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern });
    }

    /// <summary>
    /// Sends the acknowledgement of one alert, with its sequence number, response text, Arch flags
    /// and acknowledge time. It runs under CurrentOperatorId, and ClientData sets pSendBroadcast to
    /// say whether other clients should be told.
    /// </summary>
    public string MoveAlertToEvents(WebAlertData alertData, String response, ref bool pSendBroadcast)
    {
        QueryParamList queryParams = new QueryParamList();
        queryParams.AddParam("EventSeqNo", DbType.String, alertData.aSeqNo.ToString());
        queryParams.AddParam("EventResponse", DbType.String, response);
        queryParams.AddParam("Arch", DbType.Int32, alertData.aArch);
        queryParams.AddParam("AckTStamp", DbType.DateTime, alertData.aAckTStamp);

        return ClientData.MoveAlertToEvents(CurrentOperatorId, queryParams, ref pSendBroadcast);
    }

    /// <summary>
    /// Records an operator response against an event, stamped with the current UTC time and
    /// LoginUserName. The alert's WorkstationName goes into the name parameter and the settings'
    /// WorkstationName goes into the number parameter.
    /// </summary>
    public string InsertEventResponse(WebAlertData alertData, String response)
    {
        try
        {
            string workstationName = ClientData.Settings.WorkstationName;
            QueryParamList queryParams = new QueryParamList();
            queryParams.AddParam("EventSeqNo", DbType.String, alertData.aSeqNo.ToString());
            queryParams.AddParam("EventResponse", DbType.String, response);
            queryParams.AddParam("EventDescription", DbType.String, alertData.aDescription);
            queryParams.AddParam("EventLocation", DbType.String, alertData.aName);
            queryParams.AddParam("EventEventType", DbType.String, alertData.aClass);
            queryParams.AddParam("EventEDate", DbType.DateTime, alertData.aEDate);
            queryParams.AddParam("EventPriority", DbType.Int32, alertData.aPriority);
            queryParams.AddParam("EventArch", DbType.Int32, alertData.aArch);
            queryParams.AddParam("Operator", DbType.String, LoginUserName);
            queryParams.AddParam("WorkstationName", DbType.String, alertData.WorkstationName);
            queryParams.AddParam("WorkstationNumber", DbType.String, workstationName);
            queryParams.AddParam("EventResponseDatetime", DbType.DateTime, DateTime.UtcNow);

            return ClientData.InsertEventResponse(queryParams);
        }
        catch (Exception)
        {
            // A bare throw rethrows with the original stack trace, so callers see the exception
            // from ClientData unchanged.
            throw;
        }
    }

    /// <summary>
    /// Loads the event class and category definitions that fill the screen's filter lists. The
    /// query takes no parameters.
    /// </summary>
    public DataSet GetEventsFilterData()
    {
        DataSet dataSet = new DataSet();
        dataSet.Locale = CultureInfo.InvariantCulture;

        QueryParamList queryParams = new QueryParamList();

        return ClientData.GetLiveEventResultSet("eventclasscategorydefs", queryParams);
    }

    /// <summary>
    /// Looks up the event class name for one category id through the "eventclassnamebyid" query.
    /// </summary>
    public DataSet GetEventClassNameById(int CatId)
    {
        DataSet dataSet = new DataSet();
        dataSet.Locale = CultureInfo.InvariantCulture;

        QueryParamList queryParams = new QueryParamList();
        queryParams.AddParam("CategoryID", DbType.Int32, CatId);

        return ClientData.GetLiveEventResultSet("eventclassnamebyid", queryParams);
    }

    /// <summary>
    /// Returns the badge photo row set for a badge and facility pair as ClientData gives it,
    /// without catching errors.
    /// </summary>
    public DataSet GetBadgingPhoto(Int64 badgeNo, Int32 facilityNo)
    {
        DataSet dsPhoto = null;
        dsPhoto = ClientData.GetPhoto(badgeNo, facilityNo);
        return dsPhoto;
    }

    public string GetMenuKey(int cat, int status)
    {
        return ClientData.GetMenuKey(cat, status);
    }

    /// <summary>
    /// Response schedule id from ClientData, read again on every access.
    /// </summary>
    public int RespSchedule
    {
        get { return ClientData.RespSchedule(); }
    }

    /// <summary>
    /// Reports whether the alert time falls inside any row of the response schedule's timezone
    /// table. A row matches when the weekday number is within DayFrom–DayTo, the time of day is at
    /// or after TimeFrom, and it is at or before TimeTo or TimeTo is midnight, which leaves the
    /// window open to the end of the day. For example, a Monday–Friday (1–5) row from 08:00 to
    /// 00:00 matches Wednesday 23:30.
    /// </summary>
    public bool ExistsSchedule(System.DateTime dtAlert)
    {
        Int32 dayFrom;
        Int32 dayTo;
        DateTime timeFrom;
        DateTime timeTo;
        DateTime newAlertTime;
        // In universal mode the incoming time is UTC, so the local offset is added to compare
        // against the schedule. The other modes pass times that are already local.
        if (TimeFormat == 2)//"Universal Time":
        {
            newAlertTime = dtAlert.AddMinutes(MiscUtils.GetUTCOffset);
        }
        else
        {
            newAlertTime = dtAlert;
        }
        // The weekday is taken from newAlertTime, so the day and the time of day come from the
        // same date. Sunday is 0 and Saturday is 6.
        int day = (int)(Enum.Parse(typeof(DayOfWeek), newAlertTime.DayOfWeek.ToString()));
        // ClientData.RespSchedule() is read again here, the same value the RespSchedule property
        // returns.
        DataSet dsTZ = ClientData.GetTimezone(ClientData.RespSchedule());
        if (dsTZ != null && dsTZ.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow row in dsTZ.Tables[0].Rows)
            {
                dayFrom = Convert.ToInt32(row["DayFrom"].ToString());
                dayTo = Convert.ToInt32(row["DayTo"].ToString());
                timeFrom = DateTime.Parse(row["TimeFrom"].ToString());
                timeTo = DateTime.Parse(row["TimeTo"].ToString());
                if (day >= dayFrom && day <= dayTo && TimeSpan.Compare(newAlertTime.TimeOfDay, timeFrom.TimeOfDay) >= 0)
                {
                    if (TimeSpan.Compare(newAlertTime.TimeOfDay, timeTo.TimeOfDay) <= 0 || TimeSpan.Compare(TimeSpan.Zero, timeTo.TimeOfDay) == 0)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Asks whether the device is in a partition the current operator may see, passing
    /// CurrentOperatorId.
    /// </summary>
    public bool CheckDeviceInPartition(Guid deviceId)
    {
        return ClientData.DeviceInPartition(deviceId, CurrentOperatorId);
    }

    /// <summary>
    /// Access groups held by a badge at a facility, from the "ShowAccessGroupList" query.
    /// </summary>
    public DataSet GetAccessGroupUsages(Int64 pBadgeNo, Int32 pFacilityNo)
    {
        QueryParamList queryParams = new QueryParamList();

        queryParams.AddParam("Badge", DbType.Int64, pBadgeNo);
        queryParams.AddParam("Facility", DbType.Int32, pFacilityNo);

        return ClientData.GetResultSet("ShowAccessGroupList", queryParams);
    }

    /// <summary>
    /// Access list of one reader on one panel, scoped to the current operator. The error text that
    /// ClientData returns is dropped.
    /// </summary>
    public DataTable GetAccessList(int pPnlNo, int pRdrNo)
    {
        string errMsg = null;
        return (ClientData.ShowAccessListData(CurrentOperatorId, pPnlNo, pRdrNo, ref errMsg));
    }

    #endregion

    #region "User Defined Functions"
    /// <summary>
    /// Turns SHOW_THIS result rows into a sorted JSON list. Rows with a SeqNo already added are
    /// skipped, so the first row for each event wins. count == 0 reads the Location and Operator
    /// columns, and any other count reads Name and AckOpr. After sorting by columnIndex, an
    /// unmatched index turns the list into null and the output is "null".
    /// </summary>
    public string GetShowTHISJsonData(DataSet dsTopEvents, string sortType, int columnIndex, int count)
    {
        System.Collections.Generic.List<WebAlertData> lstPendingAlertData = new List<WebAlertData>();
        if (MiscUtils.GotData(dsTopEvents) && dsTopEvents.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow row in dsTopEvents.Tables[0].Rows)
            {
                try
                {
                    // Finds an existing entry by linear search, so each row costs a scan of the
                    // list built so far.
                    var item = lstPendingAlertData.Where(w => w.aSeqNo.Equals(Guid.Parse(row["SeqNo"].ToString()))).FirstOrDefault();
                    if (item == null)
                    {
                        item = new WebAlertData();
                        item.aSeqNo = Guid.Parse(row["SeqNo"].ToString());
                        item.aPriority = MiscUtils.CheckIntNull("Priority", row);
                        item.aCat = MiscUtils.CheckIntNull("Cat", row);
                        item.aPnlNo = MiscUtils.CheckIntNull("PnlNo", row);
                        item.aEDate = Convert.ToDateTime(row["EDate"].ToString());
                        item.UTCDate = Convert.ToDateTime(row["EDate"].ToString());
                        item.aDeviceNo = MiscUtils.CheckIntNull("DeviceNo", row);
                        item.aStatus = MiscUtils.CheckIntNull("Status", row);
                        item.aFacNo = MiscUtils.CheckIntNull("FacNo", row);
                        item.aBadge = MiscUtils.CheckInt64Null("Badge", row);
                        item.aClass = MiscUtils.CheckNull("Class", row);
                        item.aDescription = MiscUtils.CheckNull("Description", row);
                        item.aName = MiscUtils.CheckNull(count == 0 ? "Location" : "Name", row);
                        item.aArch = MiscUtils.CheckIntNull("Arch", row);
                        
                        // there are two parts to the operator text
                        // 1. operator (or none for auto-ack or unseen or others)
                        Guid guidOper = new Guid(count == 0 ? row["Operator"].ToString() : row["AckOpr"].ToString());
                        item.aAckOpr = GetLocalOperatorName(guidOper, MiscUtils.CheckIntNull("Arch", row));

                        // Only the UTC acknowledge time is set here. Unlike the caAlertData
                        // conversion it is not raised to the event time before SetTimeFormat fills
                        // the display value.
                        item.UTCAckTStamp = Convert.ToDateTime(row["AckTstamp"].ToString());
                        item.aRespReq = MiscUtils.CheckBooleanNull("RespReq", row);
                        item.acaObjectID = MiscUtils.CheckNull("caObjectID", row);
                        item.aTag = MiscUtils.CheckIntNull("Tag", row);
                        item.aHasPhoto = MiscUtils.CheckBooleanNull("HasPhoto", row);
                        item.aHasVideo = MiscUtils.CheckBooleanNull("HasVideo", row);
                        item.aPending = MiscUtils.CheckBooleanNull("Pending", row);
                        item.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", row);

                        SetTimeFormat(item);
                        lstPendingAlertData.Add(item);
                    }
                }
                catch (Exception exception)
                {
                    // A bad row is logged and skipped, and the loop goes on with the next row.
                    Logger.LogToFile("GetLiveEventsData " + exception.Message);
                }
            }
        }

        lstPendingAlertData = PerformEventGridColumnSorting(lstPendingAlertData, sortType, columnIndex);
        // Dates are written in the fixed global pattern from LanguageHelper, not in the operator's
        // culture as GetJsonString does.
        return JsonConvert.SerializeObject(lstPendingAlertData, new IsoDateTimeConverter { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND });
    }

    /// <summary>
    /// Restores the logged-in operator's EventCount from the operators table loaded at
    /// construction. Only the first matching row is used, and nothing changes when the operator is
    /// not logged in or has no row.
    /// </summary>
    public void ResetRetainEventsCount(Guid pOperatorId)
    {
        var loggedInOperator = BaseController.LoginOperatorsList.Where(l => l.OperatorId.Equals(pOperatorId)).FirstOrDefault();
        if (loggedInOperator != null && tblOperators != null)
        {
            DataRow[] rows = tblOperators.Select("OperatorID='" + pOperatorId + "'");
            if (rows != null && rows.Length > 0)
            {
                loggedInOperator.EventCount = MiscUtils.CheckIntNull("EventCount", rows[0]);
            }
        }
    }

    public Int32 GetNonPendingEventsCount()
    {
        String errorMsg = string.Empty;
        try
        {
            return ClientData.GetNonPendingCount(ref errorMsg);
        }
        catch (Exception exception)
        {
            // -1 signals a failed count to the caller, and the exception is logged.
            Logger.LogToFile("GetNonPendingEventsCount " + errorMsg + " " + exception.Message);
            return -1;
        }
    }

    /// <summary>
    /// Maps a panel number to its panel Guid. The error text from ClientData is not kept.
    /// </summary>
    public Guid GetPanelGuid(int pnlNo)
    {
        string errorMsg = null;
        return ClientData.GetPanelGuid(pnlNo, ref errorMsg);
    }

    /// <summary>
    /// Reads the badging switch from WorkstationSettings.
    /// </summary>
    public bool GetUseBadging()
    {
        return WorkstationSettings.UseBadging;
    }

    #endregion

    #region "Pagination"

    /// <summary>
    /// Static mapping that needs no controller state. Unlike ConvertCaAlertDataToWebAlertData it
    /// keeps the raw operator value, does not strip braces and does not apply TimeFormat.
    /// aAckTStamp keeps the unadjusted OLE date, and only UTCAckTStamp is raised to the event time.
    /// </summary>
    public static WebAlertData GetConvertedWebAlertData(caAlertData alertData)
    {
        WebAlertData wad = new WebAlertData();
        try
        {
            // If parsing or any later assignment throws, the catch below drops the exception and
            // the object is returned with the remaining fields at their defaults.
            wad.aSeqNo = Guid.Parse(alertData.aSeqNo);
            wad.aClass = alertData.aClass;
            wad.aDescription = alertData.aDescription;
            wad.aEDate = alertData.aEDate;
            wad.aAckTStamp = System.DateTime.FromOADate(alertData.aAckTStamp);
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

            System.DateTime ackTstamp = System.DateTime.FromOADate(alertData.aAckTStamp);
            if ((System.DateTime.Compare(alertData.aEDate, ackTstamp)) > 0)
            {
                ackTstamp = alertData.aEDate;
            }
            wad.UTCAckTStamp = ackTstamp;
        }
        catch (Exception ex)
        {
        }
        return wad;
    }

    #endregion
}
