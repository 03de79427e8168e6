/*
 * Exposes session-enabled ASMX script methods that feed a browser event and alert grid, plus
 * access-list reports. Most methods build a new LiveEventsController, set its login name and time
 * format, fetch a DataSet, and map each row to WebAlertData, skipping sequence numbers already in
 * the list. They then sort through the controller and serialize to JSON with a fixed date pattern,
 * while the access-list methods return DataSet XML instead. The two list fields hold the rows
 * being built and are replaced by the sorted or paged result. Session holds the cached operator
 * responses, and report parameters are stored there under generated keys that are returned to the
 * caller.
 */
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Messaging;
using VelriRex.Messaging.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Script.Services;
using System.Web.Services;
using Logger = VelriRex.InfoLogger.Logger;


[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class EventsWebService : WebService
{

    #region constant variable initalization

    /// <summary>
    /// Rows per page for the live events grid and the access list. Page N covers items N*50 through
    /// N*50+49, so page 0 is the first 50 items.
    /// </summary>
    private const int PAGE_SIZE = 50;
    /// <summary>
    /// Passed as the third argument of both GetPendingAlerts calls.
    /// </summary>
    private const int THOUSAND_RECORDS = 1000;
    /// <summary>
    /// Upper bound on the alerts returned by both offline pending methods. The cap is applied
    /// before sorting, so it keeps the first 99 in mapped order, not the first 99 after sorting.
    /// </summary>
    private const int EVENT_COUNT_NINETY_NINE = 99;

    #endregion

    #region local variable intialization

    /// <summary>
    /// Collects mapped event rows for the live, top, class and auto-acknowledge methods. Lookups by
    /// aSeqNo against it make the first row with a given sequence number win. Each of those methods
    /// replaces the list with the sorted result it returns, which is also paged for live events.
    /// </summary>
    List<WebAlertData> lstAlertData = new List<WebAlertData>();

    /// <summary>
    /// Pending-alert counterpart of lstAlertData: it is used for the same first-wins lookup by
    /// aSeqNo and is replaced by the capped and sorted result.
    /// </summary>
    List<WebAlertData> lstPendingAlertData = new List<WebAlertData>();

    #endregion

    // Readonly array used to map a device code and status to a prefix text.
    private readonly object[,] LockSpecificTextMapping = new object[,]
      {
             { 4, 6 ,"String_Firmware"},
            { 4, 7, "String_Firmware"},
              { 4,8,"String_Firmware"},
              { 4,9,"String_Firmware"},
             { 4, 10 ,"String_Firmware"}



      };

    #region "Constructor"

    public EventsWebService()
    {
    }

    #endregion

    #region "Cosever Related Methods"

    #region Culture

    /// <summary>
    /// Gets the culture of United States and not the system culture as Server Datetime Culture does not need to be dependent on the current running system culture.
    /// Its necessary to always generate Server datetime in United States Format for Server datetime operation to produce same result as expected.
    /// </summary>
    /// <returns>CultureInfo of United States format</returns>
    private CultureInfo GetUSCulture()
    {
        // LCID 1033 is en-US. The fixed culture keeps ParseExact in AcknowledgeAlert independent
        // of the thread culture, which other methods in this class can change.
        return new CultureInfo(1033);
    }

    /// <summary>
    /// Sets the current culture on thread.
    /// </summary>
    private void SetCurrentCulture()
    {
        // The session key is read exactly as spelled here. A missing session, a missing key or a
        // non-string value leaves the thread culture unchanged.
        if (Session != null && Session["CurrentCulutre"] != null)
        {
            String culture = Session["CurrentCulutre"] as String;

            if (culture != null)
            {
                // new CultureInfo throws CultureNotFoundException for an unknown name, and nothing
                // here catches it.
                CultureInfo currentCulture = new CultureInfo(culture);

                // Both culture and UI culture are set, so formatting and resource lookup follow
                // the same session value.
                Thread.CurrentThread.CurrentCulture = currentCulture;
                Thread.CurrentThread.CurrentUICulture = currentCulture;
            }
        }
    }

    #endregion

    #region HelloWorld

    /// <summary>
    /// Check the simple operation of Web Service
    /// </summary>
    /// <returns>response 'Hellow World'</returns>
    [WebMethod(EnableSession = true)]
    public string HelloWorld()
    {
        // Returns a constant string. The call touches no controller, database or session data.
        return "Hello World";
    }

    #endregion

    #region GetTopEvents

    /// <summary>
    /// Gets the latest 50 events from eventview.
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="timeFormat"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetTopEvents(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        // GetTopEvents and ShowEventsByEventClass differ only in the controller query. Both hand
        // the DataSet to GetSerializeObjectString, which maps, dedupes, sorts and serializes
        // without paging.
        var controler = new LiveEventsController();
        // TimeFormat and LoginUserName are set before any query. The same controller later formats
        // each row inside GetSerializeObjectString.
        controler.TimeFormat = timeFormat;
        controler.LoginUserName = operatorLoginName;
        DataSet dsTopEvents = controler.GetTopEvents(controler.CurrentOperatorId, default(Guid), false);

        return GetSerializeObjectString(dsTopEvents, controler, sortType, columnIndex);
    }

    #endregion

    #region ShowEventsByEventClass

    /// <summary>
    /// Shows the Event Class.
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="timeFormat"></param>
    /// <param name="cat"></param>
    /// <param name="status"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string ShowEventsByEventClass(string sortType, int columnIndex, int timeFormat, string operatorLoginName, int cat, int status)
    {
        var controler = new LiveEventsController();
        controler.TimeFormat = timeFormat;
        controler.LoginUserName = operatorLoginName;
        // Unlike GetTopEvents, this query filters by category and status and also passes the
        // global-admin flag.
        DataSet dsTopEvents = controler.ShowEventsByEventClass(controler.CurrentOperatorId, cat, status, controler.IsGlobalAdmin);

        return GetSerializeObjectString(dsTopEvents, controler, sortType, columnIndex);
    }

    #endregion

    #region GetLiveEventsData

    /// <summary>
    /// Gets the live events data for specific page index for grid paging and sorting given the sort type and column
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="timeFormat"></param>
    /// <param name="pageIndex"></param>
    /// <param name="cat"></param>
    /// <param name="status"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetLiveEventsData(string sortType, int columnIndex, int timeFormat, string operatorLoginName, int pageIndex, int cat, int status, bool showAutoAckAll)
    {

        // Total reported to the client's pager. It counts the rows that passed the Arch filter,
        // before paging, less any row whose mapping throws.
        int RecordCount = 0;

        var controler = new LiveEventsController();
        controler.LoginUserName = operatorLoginName;

        controler.TimeFormat = timeFormat;
        DataSet dsLiveEvents = controler.GetLiveEventsData(controler.CurrentOperatorId, controler.IsGlobalAdmin, cat, status);

        // GotData is checked before Tables[0] is touched. With no rows the method still sorts,
        // pages and serializes the list field, so an empty list gives a zero count and an empty
        // page.
        if (MiscUtils.GotData(dsLiveEvents) && dsLiveEvents.Tables[0].Rows.Count > 0)
        {
            DataRow[] tempRows;

            // With showAutoAckAll set, only rows whose Arch equals 2 or 16386 are kept. Otherwise
            // Select() with no filter returns every row.
            if (showAutoAckAll)
            {
                tempRows = dsLiveEvents.Tables[0].Select("Arch = 2 OR Arch = 16386");
            }
            else
            {
                tempRows = dsLiveEvents.Tables[0].Select();
            }
            try
            {
                #region Populating lstAlertData to maximise performance

                RecordCount = tempRows.Length;

                foreach (DataRow repRow in tempRows)
                {
                    // This per-row try lets one bad row be logged and skipped while the rest still
                    // load. The other mapping loops in this class have only the outer try, so
                    // there the first failure ends the loop.
                    try
                    {
                    // Guid.Parse throws on a missing or malformed SeqNo, and that exception lands
                    // in the row catch below.
                    Guid seqNo = Guid.Parse(repRow["SeqNo"].ToString());
                    // This is a linear search per row, so mapping n rows costs up to about n*n/2
                    // comparisons. A repeated SeqNo keeps the first row's values.
                    var tempAlertData = lstAlertData.Where(w => w.aSeqNo.Equals(seqNo)).FirstOrDefault();

                    if (tempAlertData == null)
                    {
                        tempAlertData = new WebAlertData();

                        #region Mapping RepRow to tempAlertData

                        tempAlertData.aSeqNo = seqNo;
                        tempAlertData.aPriority = MiscUtils.CheckIntNull("Priority", repRow);
                        tempAlertData.aCat = MiscUtils.CheckIntNull("Cat", repRow);
                        tempAlertData.aPnlNo = MiscUtils.CheckIntNull("PnlNo", repRow);
                        // A null EDate leaves aEDate and UTCDate at their defaults. A value that
                        // will not convert is dropped silently rather than failing the row.
                        if (!repRow.IsNull("EDate"))
                        {
                            try
                            {
                                tempAlertData.aEDate = Convert.ToDateTime(repRow["EDate"]);
                                tempAlertData.UTCDate = Convert.ToDateTime(repRow["EDate"]);
                            }
                            catch (Exception)
                            {

                            }
                        }
                        tempAlertData.aDeviceNo = MiscUtils.CheckIntNull("DeviceNo", repRow);
                        tempAlertData.aStatus = MiscUtils.CheckIntNull("Status", repRow);
                        tempAlertData.aFacNo = MiscUtils.CheckIntNull("FacNo", repRow);
                        tempAlertData.aBadge = MiscUtils.CheckInt64Null("Badge", repRow);
                        tempAlertData.aClass = MiscUtils.CheckNull("Class", repRow);
                        tempAlertData.aDescription = MiscUtils.CheckNull("Description", repRow);
                        tempAlertData.aName = MiscUtils.CheckNull("Location", repRow);
                        tempAlertData.aArch = MiscUtils.CheckIntNull("Arch", repRow);
                        // This query supplies the acknowledging operator in the Operator column.
                        // new Guid throws on null or malformed text, which fails the row.
                        Guid operatorGuid = new Guid(repRow["Operator"].ToString());
                        tempAlertData.aAckOpr = controler.GetLocalOperatorName(operatorGuid, MiscUtils.CheckIntNull("Arch", repRow));
                        if (!repRow.IsNull("AckTstamp"))
                        {
                            try
                            {
                                tempAlertData.UTCAckTStamp = Convert.ToDateTime(repRow["AckTstamp"]);
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        tempAlertData.aRespReq = MiscUtils.CheckBooleanNull("RespReq", repRow);
                        tempAlertData.acaObjectID = MiscUtils.CheckNull("caObjectID", repRow);
                        tempAlertData.aTag = MiscUtils.CheckIntNull("Tag", repRow);
                        tempAlertData.aHasPhoto = MiscUtils.CheckBooleanNull("HasPhoto", repRow);
                        tempAlertData.aHasVideo = MiscUtils.CheckBooleanNull("HasVideo", repRow);
                        tempAlertData.aPending = MiscUtils.CheckBooleanNull("Pending", repRow);
                        tempAlertData.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", repRow);

                        // Applies the controller's TimeFormat to the mapped row. It is called only
                        // after every date field and UTCOffset have been assigned.
                        controler.SetTimeFormat(tempAlertData);
                        #endregion

                        lstAlertData.Add(tempAlertData);
                    }
                    }
                    catch (Exception rowEx)
                    {
                        // Keeps the pager total in step with what actually loaded. For example,
                        // 120 filtered rows with 2 that throw leave RecordCount at 118.
                        RecordCount--;
                        Logger.LogToFile("GetLiveEventsData " + rowEx.Message);
                    }

                }

                #endregion
            }
            catch (Exception ex)
            {
                Logger.LogToFile("GetLiveEventsData " + ex.Message);
            }
        }

        // Sorting runs on the full list before paging. Page 1 therefore holds items 50 to 99 of
        // the sorted order, not of the query order.
        lstAlertData = controler.PerformEventGridColumnSorting(lstAlertData, sortType, columnIndex);

        // Pages are zero-based: pageIndex 2 skips 100 items and takes up to 50. A page past the
        // end yields an empty list while MemberCountX still reports the total.
        lstAlertData = lstAlertData.Skip(pageIndex * PAGE_SIZE).Take(PAGE_SIZE).ToList();
        // MemberCountX is the total and MemberListX only the current page. The converter writes
        // every DateTime with the global date-hour-minute-second pattern.
        return JsonConvert.SerializeObject(new { MemberCountX = RecordCount, MemberListX = lstAlertData },
          new JsonConverter[] { new IsoDateTimeConverter() { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND } });
    }

    #endregion

    #region Show This Events

    /// <summary>
    /// Method to show this evenets matching the device number of the source the existing row forms 
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="timeFormat"></param>
    /// <param name="count"></param>
    /// <param name="cat"></param>
    /// <param name="status"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetShowThisEventsData(string sortType, int columnIndex, int timeFormat, int count, int cat, int status, string caObjectId, string operatorLoginName)
    {
        // Both Show This methods share GetShowTHISJsonData for mapping and serialization. They
        // differ only in how the controller selects rows: by device object here, and by badge and
        // facility below.
        var controler = new LiveEventsController();
        controler.LoginUserName = operatorLoginName;

        controler.TimeFormat = timeFormat;

        // Guid.Parse throws on a null or malformed caObjectId. The method does not catch it, so
        // the whole call fails.
        DataSet ds = controler.GetShowTHISEvents(controler.CurrentOperatorId, count, cat, status, controler.IsGlobalAdmin, Guid.Parse(caObjectId));

        return controler.GetShowTHISJsonData(ds, sortType, columnIndex, count);
    }

    /// <summary>
    /// Method to show this evenets matching the badge and facility number of the source the existing row forms
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="timeFormat"></param>
    /// <param name="count"></param>
    /// <param name="badge"></param>
    /// <param name="facility"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetShowThisEventsCatData(string sortType, int columnIndex, int timeFormat, int count, long badge, int facility, string operatorLoginName)
    {
        var controler = new LiveEventsController();
        controler.LoginUserName = operatorLoginName;

        controler.TimeFormat = timeFormat;

        // This overload of GetShowTHISEvents takes badge and facility instead of category, status
        // and object ID.
        DataSet ds = controler.GetShowTHISEvents(controler.CurrentOperatorId, count, badge, facility, controler.IsGlobalAdmin);

        return controler.GetShowTHISJsonData(ds, sortType, columnIndex, count);
    }

    #endregion

    #region ShowAutoAcknowledgeAllEvents

    /// <summary>
    /// Method to show the AutoAcknowledge All Events
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="timeFormat"></param>
    /// <param name="count"></param>
    /// <param name="operatorLoginName"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string ShowAutoAcknowledgeAllEvents(string sortType, int columnIndex, int timeFormat, int count, string operatorLoginName)
    {
        // count is passed to the query, and it also decides which column names the rows below are
        // read with.
        var controler = new LiveEventsController();
        controler.LoginUserName = operatorLoginName;

        controler.TimeFormat = timeFormat;

        DataSet dsTopEvents = controler.GetShowAutoAcknowledgeAllEvents(controler.CurrentOperatorId, count);

        if (MiscUtils.GotData(dsTopEvents) && dsTopEvents.Tables[0].Rows.Count > 0)
        {
            try
            {
                #region Populating lstAlertData to maximise performance

                // All rows are processed inside one try, so the first row that throws ends the
                // loop. Rows mapped before it are still sorted and returned.
                foreach (DataRow repRow in dsTopEvents.Tables[0].Rows)
                {
                    Guid seqNo = Guid.Parse(repRow["SeqNo"].ToString());
                    var tempAlertData = lstAlertData.Where(w => w.aSeqNo.Equals(seqNo)).FirstOrDefault();

                    if (tempAlertData == null)
                    {
                        tempAlertData = new WebAlertData();

                        #region Mapping RepRow to tempAlertData

                        tempAlertData.aSeqNo = seqNo;
                        tempAlertData.aPriority = MiscUtils.CheckIntNull("Priority", repRow);
                        tempAlertData.aCat = MiscUtils.CheckIntNull("Cat", repRow);
                        tempAlertData.aPnlNo = MiscUtils.CheckIntNull("PnlNo", repRow);
                        if (!repRow.IsNull("EDate"))
                        {
                            try
                            {
                                tempAlertData.aEDate = Convert.ToDateTime(repRow["EDate"]);
                                tempAlertData.UTCDate = Convert.ToDateTime(repRow["EDate"]);
                            }
                            catch (Exception)
                            {

                            }
                        }
                        tempAlertData.aDeviceNo = MiscUtils.CheckIntNull("DeviceNo", repRow);
                        tempAlertData.aStatus = MiscUtils.CheckIntNull("Status", repRow);
                        tempAlertData.aFacNo = MiscUtils.CheckIntNull("FacNo", repRow);
                        tempAlertData.aBadge = MiscUtils.CheckInt64Null("Badge", repRow);
                        tempAlertData.aClass = MiscUtils.CheckNull("Class", repRow);
                        tempAlertData.aDescription = MiscUtils.CheckNull("Description", repRow);
                        // When count is 0, rows are read from Location, Operator and Ack_DateTime.
                        // Any other count reads Name, AckOpr and AckTstamp instead.
                        tempAlertData.aName = MiscUtils.CheckNull((count == 0) ? "Location" : "Name", repRow);
                        tempAlertData.aArch = MiscUtils.CheckIntNull("Arch", repRow);
                        Guid operatorGuid = new Guid((count == 0) ? repRow["Operator"].ToString() : repRow["AckOpr"].ToString());
                        tempAlertData.aAckOpr = controler.GetLocalOperatorName(operatorGuid, MiscUtils.CheckIntNull("Arch", repRow));
                        // There is no null check here. A null value becomes an empty string that
                        // Convert.ToDateTime cannot parse, so the outer catch ends the loop at
                        // that row.
                        tempAlertData.UTCAckTStamp = Convert.ToDateTime((count == 0) ? repRow["Ack_DateTime"].ToString() : repRow["AckTstamp"].ToString());
                        tempAlertData.aRespReq = MiscUtils.CheckBooleanNull("RespReq", repRow);
                        tempAlertData.acaObjectID = MiscUtils.CheckNull("caObjectID", repRow);
                        tempAlertData.aTag = MiscUtils.CheckIntNull("Tag", repRow);
                        tempAlertData.aHasPhoto = MiscUtils.CheckBooleanNull("HasPhoto", repRow);
                        tempAlertData.aHasVideo = MiscUtils.CheckBooleanNull("HasVideo", repRow);
                        tempAlertData.aPending = MiscUtils.CheckBooleanNull("Pending", repRow);
                        tempAlertData.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", repRow);
                        controler.SetTimeFormat(tempAlertData);
                        lstAlertData.Add(tempAlertData);
                        #endregion
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.LogToFile("GetLiveEventsData " + ex.Message);
            }
        }

        // There is no paging here: every mapped row is returned as a bare JSON array, not the
        // count-and-list object the live grid gets.
        lstAlertData = controler.PerformEventGridColumnSorting(lstAlertData, sortType, columnIndex);

        return JsonConvert.SerializeObject(lstAlertData, new JsonConverter[] { new IsoDateTimeConverter() { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND } });
    }

    #endregion

    #region LoadOfflinePendingAlerts

    /// <summary>
    /// Method to laod offline pending alerts.
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="timeFormat"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string LoadOfflinePendingAlerts(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        var controler = new LiveEventsController();
        controler.LoginUserName = operatorLoginName;

        controler.TimeFormat = timeFormat;
        // Pending alert rows come back with column names prefixed by "a", matching the
        // WebAlertData members, unlike the event queries above.
        DataSet dsPendingAlerts = controler.GetPendingAlerts(controler.CurrentOperatorId, controler.IsGlobalAdmin, THOUSAND_RECORDS);
        if (MiscUtils.GotData(dsPendingAlerts) && dsPendingAlerts.Tables[0].Rows.Count > 0)
        {
            try
            {
                #region Populating lstAlertData to maximise performance

                foreach (DataRow repRow in dsPendingAlerts.Tables[0].Rows)
                {
                    // The row's aSeqNo is parsed again for every list item compared and once more
                    // below. A malformed value throws and ends the loop through the outer catch.
                    var tempAlertData = lstPendingAlertData.Where(w => w.aSeqNo.Equals(Guid.Parse(repRow["aSeqNo"].ToString()))).FirstOrDefault();

                    if (tempAlertData == null)
                    {
                        tempAlertData = new WebAlertData();

                        #region Mapping RepRow to tempAlertData

                        tempAlertData.aSeqNo = Guid.Parse(repRow["aSeqNo"].ToString());
                        tempAlertData.aPriority = MiscUtils.CheckIntNull("aPriority", repRow);
                        tempAlertData.aCat = MiscUtils.CheckIntNull("aCat", repRow);
                        tempAlertData.aPnlNo = MiscUtils.CheckIntNull("aPnlNo", repRow);
                        if (!repRow.IsNull("aEDate"))
                        {
                            try
                            {
                                tempAlertData.aEDate = Convert.ToDateTime(repRow["aEDate"]);
                                tempAlertData.UTCDate = Convert.ToDateTime(repRow["aEDate"]);
                            }
                            catch (Exception)
                            {

                            }
                        }
                        tempAlertData.aDeviceNo = MiscUtils.CheckIntNull("aDeviceNo", repRow);
                        tempAlertData.aStatus = MiscUtils.CheckIntNull("aStatus", repRow);
                        tempAlertData.aFacNo = MiscUtils.CheckIntNull("aFacNo", repRow);
                        tempAlertData.aBadge = MiscUtils.CheckInt64Null("aBadge", repRow);
                        tempAlertData.aClass = MiscUtils.CheckNull("aClass", repRow);
                        tempAlertData.aDescription = MiscUtils.CheckNull("aDescription", repRow);
                        tempAlertData.aName = MiscUtils.CheckNull("aName", repRow);
                        tempAlertData.aArch = MiscUtils.CheckIntNull("aArch", repRow);
                        if (!repRow.IsNull("aAckTstamp"))
                        {
                            try
                            {
                                tempAlertData.UTCAckTStamp = Convert.ToDateTime(repRow["aAckTstamp"]);
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                        tempAlertData.aRespReq = MiscUtils.CheckBooleanNull("aRespReq", repRow);
                        tempAlertData.acaObjectID = MiscUtils.CheckNull("acaObjectID", repRow);
                        tempAlertData.aTag = MiscUtils.CheckIntNull("aTag", repRow);
                        tempAlertData.aHasPhoto = MiscUtils.CheckBooleanNull("aHasPhoto", repRow);
                        tempAlertData.aHasVideo = MiscUtils.CheckBooleanNull("aHasVideo", repRow);
                        tempAlertData.aPending = MiscUtils.CheckBooleanNull("aPending", repRow);
                        // UTCOffset is the only column in this mapping read without the "a"
                        // prefix.
                        tempAlertData.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", repRow);

                        #endregion

                        controler.SetTimeFormat(tempAlertData);

                        lstPendingAlertData.Add(tempAlertData);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.LogToFile("LoadOfflinePendingAlerts " + ex.Message);
            }
        }

        // The cap is applied before sorting. For example, with 150 mapped alerts the first 99 in
        // query order are kept, then sorted, and MemberCountX reports 99.
        lstPendingAlertData = lstPendingAlertData.Take(EVENT_COUNT_NINETY_NINE).ToList();
        lstPendingAlertData = controler.PerformAlertGridColumnSorting(lstPendingAlertData, sortType, columnIndex);

        return JsonConvert.SerializeObject(new { MemberCountX = lstPendingAlertData.Count, MemberListX = lstPendingAlertData },
          new JsonConverter[] { new IsoDateTimeConverter() { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND } });
    }

    #endregion

    #region LoadOfflinePendingAlertsByEventClass

    /// <summary>
    /// Method to laod offline pending alerts.
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="timeFormat"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string LoadOfflinePendingAlertsByEventClass(string sortType, int columnIndex, int timeFormat, string operatorLoginName, int cat, int status)
    {
        var controler = new LiveEventsController();
        controler.LoginUserName = operatorLoginName;


        controler.TimeFormat = timeFormat;
        // Same flow as LoadOfflinePendingAlerts, except the query also receives category and
        // status and the result is filtered by status below.
        DataSet dsPendingAlerts = controler.GetPendingAlerts(controler.CurrentOperatorId, controler.IsGlobalAdmin, THOUSAND_RECORDS, cat, status);
        if (MiscUtils.GotData(dsPendingAlerts) && dsPendingAlerts.Tables[0].Rows.Count > 0)
        {
            try
            {
                #region Populating lstAlertData to maximise performance

                foreach (DataRow repRow in dsPendingAlerts.Tables[0].Rows)
                {
                    var tempAlertData = lstPendingAlertData.Where(w => w.aSeqNo.Equals(Guid.Parse(repRow["aSeqNo"].ToString()))).FirstOrDefault();

                    if (tempAlertData == null)
                    {
                        tempAlertData = new WebAlertData();

                        #region Mapping RepRow to tempAlertData

                        tempAlertData.aSeqNo = Guid.Parse(repRow["aSeqNo"].ToString());
                        tempAlertData.aPriority = MiscUtils.CheckIntNull("aPriority", repRow);
                        tempAlertData.aCat = MiscUtils.CheckIntNull("aCat", repRow);
                        tempAlertData.aPnlNo = MiscUtils.CheckIntNull("aPnlNo", repRow);
                        if (!repRow.IsNull("aEDate"))
                        {
                            try
                            {
                                tempAlertData.aEDate = Convert.ToDateTime(repRow["aEDate"]);
                                tempAlertData.UTCDate = Convert.ToDateTime(repRow["aEDate"]);
                            }
                            catch (Exception)
                            {

                            }
                        }
                        tempAlertData.aDeviceNo = MiscUtils.CheckIntNull("aDeviceNo", repRow);
                        tempAlertData.aStatus = MiscUtils.CheckIntNull("aStatus", repRow);
                        tempAlertData.aFacNo = MiscUtils.CheckIntNull("aFacNo", repRow);
                        tempAlertData.aBadge = MiscUtils.CheckInt64Null("aBadge", repRow);
                        tempAlertData.aClass = MiscUtils.CheckNull("aClass", repRow);
                        tempAlertData.aDescription = MiscUtils.CheckNull("aDescription", repRow);
                        tempAlertData.aName = MiscUtils.CheckNull("aName", repRow);
                        tempAlertData.aArch = MiscUtils.CheckIntNull("aArch", repRow);
                        if (!repRow.IsNull("aAckTstamp"))
                        {
                            try
                            {
                                tempAlertData.UTCAckTStamp = Convert.ToDateTime(repRow["aAckTstamp"]);
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                        tempAlertData.aRespReq = MiscUtils.CheckBooleanNull("aRespReq", repRow);
                        tempAlertData.acaObjectID = MiscUtils.CheckNull("acaObjectID", repRow);
                        tempAlertData.aTag = MiscUtils.CheckIntNull("aTag", repRow);
                        tempAlertData.aHasPhoto = MiscUtils.CheckBooleanNull("aHasPhoto", repRow);
                        tempAlertData.aHasVideo = MiscUtils.CheckBooleanNull("aHasVideo", repRow);
                        tempAlertData.aPending = MiscUtils.CheckBooleanNull("aPending", repRow);
                        tempAlertData.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", repRow);

                        controler.SetTimeFormat(tempAlertData);
                        #endregion

                        lstPendingAlertData.Add(tempAlertData);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.LogToFile("LoadOfflinePendingAlerts " + ex.Message);
            }
        }

        // A status of 0 or more keeps only alerts with exactly that aStatus before the cap of 99.
        // A value of -1 or lower skips the filter and acts as any status.
        if (status > -1)
        {
            lstPendingAlertData = lstPendingAlertData.Where(wh => wh.aStatus.Equals(status)).Take(EVENT_COUNT_NINETY_NINE).ToList();
        }
        else
        {
            lstPendingAlertData = lstPendingAlertData.Take(EVENT_COUNT_NINETY_NINE).ToList();
        }


        // MemberCountX is taken from the list that the controller's sort returns, after the status
        // filter and the cap have been applied.
        lstPendingAlertData = controler.PerformAlertGridColumnSorting(lstPendingAlertData, sortType, columnIndex);

        return JsonConvert.SerializeObject(new { MemberCountX = lstPendingAlertData.Count, MemberListX = lstPendingAlertData },
          new JsonConverter[] { new IsoDateTimeConverter() { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND } });
    }


    #endregion

    #region AcknowledgeAlert

    /// <summary>
    /// Method to acknowleddge the live alerts and move the live alert to events 
    /// </summary>
    /// <param name="alertData"></param>
    [WebMethod(EnableSession = true)]
    public void AcknowledgeAlert(WebAlertData alertData, bool isAlert, bool timeout, string eventMessage, string operatorLoginName, string aEDate)
    {
        try
        {
            // The acknowledgement runs in this order: fill in a default message, set Arch and the
            // UTC acknowledgement time, store a typed response, move the alert to events, then
            // rebroadcast. Any failure text stops the chain and is raised.
            CultureInfo cultureInfo = this.GetUSCulture();
            String response = null;
            bool isTotalResponse = false;

            // Blank means null or empty. A blank request inserts no response row and only passes
            // the localized default text as the message to MoveAlertToEvents.
            bool isBlankResponse = string.IsNullOrEmpty(eventMessage);
            if (isBlankResponse)
            {
                if (timeout)
                {
                    eventMessage = LanguageLoader.GetText("String_UnAcked");
                }
                else
                {
                    eventMessage = LanguageLoader.GetText("String_Acknowledged");
                }
            }

            // Arch becomes 4 on timeout and 1 otherwise. This value travels with alertData to the
            // insert, the move and ReBroadcast.
            if (timeout)
            {
                alertData.aArch = 4;  //unack'd
            }
            else
            {
                alertData.aArch = 1;  //ack'd
            }

            // Set to the current UTC time, overwriting any acknowledgement time the client sent.
            alertData.aAckTStamp = DateTime.UtcNow;

            try
            {
                // aEDate must match the global date-hour-minute-second pattern under en-US. A null
                // or empty string keeps the client's aEDate, and a parse failure is swallowed with
                // the same result.
                if (!String.IsNullOrEmpty(aEDate))
                {
                    alertData.aEDate = DateTime.ParseExact(aEDate, LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND, cultureInfo);
                }
            }
            catch (Exception)
            {
            }

            // The controller is created only after alertData is prepared, and its login name is
            // set before any database call.
            var controler = new LiveEventsController();
            controler.LoginUserName = operatorLoginName;

            // InsertEventResponse returns null or empty on success and error text otherwise. The
            // move below runs only when that text is empty.
            if (!isBlankResponse)
            {
                response = controler.InsertEventResponse(alertData, eventMessage);
            }
            if (string.IsNullOrEmpty(response))
            {
                // When isAlert is false nothing is moved or rebroadcast, although a typed message
                // still has its response inserted.
                if (isAlert)
                {
                    // MoveAlertToEvents follows the same contract, where empty means success. Only
                    // success leads to ReBroadcast.
                    response = controler.MoveAlertToEvents(alertData, eventMessage, ref isTotalResponse);
                    if (string.IsNullOrEmpty(response))
                    {
                        // The broadcast carries the Arch just set and the controller's current
                        // operator id.
                        ReBroadcast(alertData, alertData.aArch, controler.CurrentOperatorId);
                    }
                }
            }
            // The insert and the move return their failure as text; it is raised so the client is told.
            if (!string.IsNullOrEmpty(response))
                throw new InvalidOperationException(response);
        }
        catch (Exception ex)
        {
            // The exception is logged and rethrown, so both controller failure text and unexpected
            // exceptions reach the caller as a failed call.
            Logger.LogToFile("AcknowledgeAlert " + ex.Message);
            throw;
        }
    }

    #endregion

    #region GetOperResponse

    /// <summary>
    /// Gets the archive responses.
    /// </summary>
    /// <returns>List of archive responses</returns>
    [WebMethod(EnableSession = true)]
    public ArchiveResponses[] GetOperResponse(string operatorLoginName, string resp)
    {
        // An empty array, not null, is returned when nothing matches or when anything throws,
        // because the catch below is empty.
        List<ArchiveResponses> archiveList = new List<ArchiveResponses>();
        try
        {
            var controler = new LiveEventsController();
            controler.LoginUserName = operatorLoginName;


            DataSet dsOperResponse = null;
            // An empty search refreshes the cached response list from the database. A non-empty
            // search reuses the session copy and loads it only when it is missing, so repeated
            // searches after a refresh do not query again.
            if (string.IsNullOrEmpty(resp))
            {
                dsOperResponse = controler.GetOperResps();
                // The DataSet is cached in session under OPER_RESPS for later searches from the
                // same session.
                Session["OPER_RESPS"] = dsOperResponse;
            }
            else
            {
                if (Session["OPER_RESPS"] == null)
                {
                    dsOperResponse = controler.GetOperResps();
                    Session["OPER_RESPS"] = dsOperResponse;
                }
                else
                    dsOperResponse = Session["OPER_RESPS"] as DataSet;
            }

            if (MiscUtils.GotData(dsOperResponse))
            {
                // The search text is escaped and wrapped in %, so it matches anywhere in Response
                // Text. For example, it's 50% becomes LIKE '%it''s 50[%]%'. An empty search gives
                // '%%', which matches every non-null text.
                DataRow[] operResponseRows = dsOperResponse.Tables[0].Select("[Response Text] LIKE '%" + EscapeLikeValue(resp) + "%'");

                foreach (DataRow row in operResponseRows)
                {
                    ArchiveResponses archiveResp = new ArchiveResponses();
                    archiveResp.EventResponse = MiscUtils.CheckNull("Response Text", row);

                    archiveList.Add(archiveResp);
                }
            }
        }
        catch (Exception ex)
        {

        }

        return archiveList.ToArray();
    }

    /// <summary>
    /// Escapes a value for use inside a LIKE filter expression of a DataTable.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string EscapeLikeValue(string value)
    {
        // Null and empty input both give an empty string, so the caller can always embed the
        // result in a filter.
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }

        StringBuilder escaped = new StringBuilder(value.Length);
        foreach (char ch in value)
        {
            // In a DataTable LIKE pattern, brackets, % and * act as wildcard or escape characters.
            // Each one is wrapped as [c] so it is matched literally: [ becomes [[] and * becomes
            // [*].
            switch (ch)
            {
                case '[':
                case ']':
                case '%':
                case '*':
                    escaped.Append('[').Append(ch).Append(']');
                    break;
                // A single quote would end the string literal in the filter expression, so it is
                // doubled rather than bracketed.
                case '\'':
                    escaped.Append("''");
                    break;
                default:
                    escaped.Append(ch);
                    break;
            }
        }
        return escaped.ToString();
    }

    #endregion

    /// <summary>
    /// To Convert an array of datetime string paramenter into US Culture from Non US culture
    /// </summary>
    /// <param name="dates"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public String[] ConvertToUSCulture(List<String> dates)
    {
        // Parses each non-empty input with the current UI culture and formats every result under
        // en-US. Null or empty entries are dropped, so the output can be shorter than the input
        // and positions may shift.
        List<DateTime> convertedDates = new List<DateTime>();

        // The expected input format comes from CurrentUICulture, so whatever UI culture the thread
        // holds at this point decides it.
        CultureInfo curCulture = CultureInfo.CurrentUICulture;

        foreach (String tempDate in dates)
        {
            if (!String.IsNullOrEmpty(tempDate))
            {
                // The input must match the short date pattern, a space and the long time pattern
                // exactly, apart from the extra inner whitespace that is allowed. For example,
                // dd/MM/yyyy HH:mm:ss needs the day first. ParseExact throws FormatException on a
                // mismatch and nothing catches it, so one bad date fails the whole call.
                DateTime tempDateTime = DateTime.ParseExact(tempDate.Trim(),
                    curCulture.DateTimeFormat.ShortDatePattern + " " + curCulture.DateTimeFormat.LongTimePattern,
                    curCulture.DateTimeFormat, DateTimeStyles.AllowInnerWhite);

                convertedDates.Add(tempDateTime);
            }
        }

        // The thread culture stays en-US for the rest of the request, not just for the formatting
        // below.
        CultureInfo en_us = new CultureInfo("en-US");
        Thread.CurrentThread.CurrentCulture = en_us;
        Thread.CurrentThread.CurrentUICulture = en_us;

        List<String> convertedDateStrings = new List<String>();

        foreach (DateTime tempDate in convertedDates)
        {
            // ToString() with no format uses the en-US general pattern: month first, 12-hour time
            // with AM/PM.
            convertedDateStrings.Add(tempDate.ToString());
        }

        return convertedDateStrings.ToArray();
    }

    /// <summary>
    /// ReBroadcast of Alert.
    /// </summary>
    /// <param name="_alertData">The alert data.</param>
    /// <param name="arch">The arch.</param>
    /// <param name="operatorId">The operator id.</param>
    public void ReBroadcast(WebAlertData _alertData, int arch, Guid operatorId)
    {
        // Copies the acknowledged web alert into a caAlertData and sends it to all listeners as an
        // Update change through a named subscriber.
        caAlertData _localAlertData = new caAlertData();
        // The sequence number and the operator id are both sent as braced GUID text.
        _localAlertData.aSeqNo = "{" + _alertData.aSeqNo.ToString() + "}";
        _localAlertData.aClass = _alertData.aClass;
        _localAlertData.aDescription = _alertData.aDescription;
        _localAlertData.aEDate = _alertData.aEDate;
        // The acknowledgement time is sent as an OLE Automation date, a double that counts days
        // plus a fraction of a day.
        _localAlertData.aAckTStamp = _alertData.aAckTStamp.ToOADate();
        _localAlertData.aName = _alertData.aName;
        _localAlertData.aPriority = _alertData.aPriority;
        _localAlertData.aBadge = _alertData.aBadge;
        _localAlertData.aStatus = _alertData.aStatus;
        _localAlertData.aTag = _alertData.aTag;
        _localAlertData.aRespReq = _alertData.aRespReq;
        _localAlertData.aPnlNo = _alertData.aPnlNo;
        _localAlertData.aHasPhoto = _alertData.aHasPhoto;
        _localAlertData.aCat = _alertData.aCat;
        _localAlertData.UTCOffset = _alertData.UTCOffset;
        _localAlertData.acaObjectID = _alertData.acaObjectID;
        _localAlertData.aDeviceType = _alertData.aDeviceType;
        _localAlertData.aDeviceNo = _alertData.aDeviceNo;
        _localAlertData.aHasVideo = _alertData.aHasVideo;
        _localAlertData.aServerId = _alertData.aServerId;
        _localAlertData.aIsObmelorConnection = _alertData.alsObmelorConnection;
        // The arch argument overrides alertData.aArch, and aPending is forced to false whatever
        // the incoming alert held.
        _localAlertData.aArch = arch;
        _localAlertData.aPending = false;
        _localAlertData.aAckOpr = "{" + operatorId.ToString() + "}";
        _localAlertData.UTCOffset = _alertData.UTCOffset;
        _localAlertData.EventChangeType = caAlertData.ChangeType.Update;
        // A new subscriber named CardAccess_AlertsGrid is created and made active for each
        // broadcast before it sends.
        SubscriberObject _subScriberOnClient = new SubscriberObject("CardAccess_AlertsGrid");
        _subScriberOnClient.Active = true;
        _subScriberOnClient.SendToServer(MessageIds.BroadcastAll, "", _localAlertData);

    }

    #region GetEventsFilterData

    /// <summary>
    /// Get Filter Data for datagrid
    /// </summary>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetEventsFilterData()
    {
        // Builds the filter tree as JSON: one entry per event class category, each holding its
        // event classes sorted by description. Each category costs one extra query.
        List<EventClassCategoryDefs> responseData = new List<EventClassCategoryDefs>();

        var controler = new LiveEventsController();

        DataSet dsFilterData = controler.GetEventsFilterData();

        if (MiscUtils.GotData(dsFilterData))
        {
            foreach (DataRow dr in dsFilterData.Tables[0].Rows)
            {
                EventClassCategoryDefs eventClassCategoryDefs = new EventClassCategoryDefs();
                // The category ID and object ID are read by position (columns 0 and 2), while the
                // name is read by field name.
                eventClassCategoryDefs.EventClassCatID = Convert.ToInt32(dr[0]);
                eventClassCategoryDefs.EventClassCatName = LanguageLoader.GetText(Convert.ToString(dr[Objects.EventClassCategory.Fields.LangEventClassCatName.ToString()]));
                // When the translation comes back blank, the raw category name is shown with a "
                // *nt" suffix.
                if (string.IsNullOrWhiteSpace(eventClassCategoryDefs.EventClassCatName))
                {
                    eventClassCategoryDefs.EventClassCatName = dr["EventClassCatName"].ToString() + " *nt";
                }
                eventClassCategoryDefs.caObjectID = dr[2].ToString();

                DataSet dsEventClass = controler.GetEventClassNameById(eventClassCategoryDefs.EventClassCatID);

                if (MiscUtils.GotData(dsEventClass))
                {
                    List<EventClassDefs> EventClassDefsTemp = new List<EventClassDefs>();

                    foreach (DataRow drEventClass in dsEventClass.Tables[0].Rows)
                    {
                        EventClassDefs eventClassDefs = new EventClassDefs();
                        // Status and DeviceCode are read by field name first because the prefix
                        // below needs them. They are assigned again later from columns 3 and 4.
                        eventClassDefs.Status = Convert.ToInt32(drEventClass[Objects.EventClass.Fields.Status.ToString()]);
                        eventClassDefs.DeviceCode = Convert.ToInt32(drEventClass[Objects.EventClass.Fields.DeviceCode.ToString()]);
                        eventClassDefs.EventClassID = Convert.ToInt32(drEventClass[0]);
                        eventClassDefs.EventClassName = drEventClass[1].ToString();


                        // The prefix comes from LockSpecificTextMapping. Device code 4 with a
                        // status from 6 through 10 gets the localized String_Firmware text plus "
                        // - "; every other pair gets nothing.
                        eventClassDefs.EventDescription = AddPrefix(eventClassDefs.DeviceCode, eventClassDefs.Status) + LanguageLoader.GetText(Convert.ToString(drEventClass[Objects.EventClass.Fields.LangEventDescription.ToString()]));
                        // A prefixed description always contains " - ", so the raw-description
                        // fallback applies only when there is no prefix and the translation is
                        // blank.
                        if (string.IsNullOrWhiteSpace(eventClassDefs.EventDescription))
                        {
                            eventClassDefs.EventDescription = drEventClass[Objects.EventClass.Fields.EventDescription.ToString()].ToString() + " *nt";
                        }
                        eventClassDefs.Status = Convert.ToInt32(drEventClass[3]);
                        eventClassDefs.DeviceCode = Convert.ToInt32(drEventClass[4]);
                        eventClassDefs.EventClassCategoryID = Convert.ToInt32(drEventClass[5]);
                        EventClassDefsTemp.Add(eventClassDefs);
                    }

                    // Classes are ordered by their final description text, prefix included, so
                    // prefixed entries group by their prefix.
                    foreach (EventClassDefs eventClassDefs in EventClassDefsTemp.OrderBy(od => (od.EventDescription)).ToList())
                    {
                        eventClassCategoryDefs._Eventclassdefs.Add(eventClassDefs);
                    }
                }

                responseData.Add(eventClassCategoryDefs);
            }
        }

        return JsonConvert.SerializeObject(responseData);
    }

    private string AddPrefix(int pDeviceCode, int pStatus)
    {
        return GetTextByCatAndStatus(pDeviceCode, pStatus, LockSpecificTextMapping);
    }

    /// <summary>
    /// Scans a three-column table for the first row whose column 0 equals the device code and whose
    /// column 1 equals the status, then returns the localized column 2 text followed by " - ". For
    /// example, (4, 8) matches the third row, while (4, 5) or (3, 6) matches none and returns an
    /// empty string.
    /// </summary>
    private static String GetTextByCatAndStatus(int pDeviceCode, int pStatus, object[,] pArray)
    {
        String text = String.Empty;
        // GetLength(0) is the row count. Every row must have three columns, because indexes 0 to 2
        // are read below.
        int rows = pArray.GetLength(0);
        
        for (int i = 0; i < rows; i++)
        {
            if (Convert.ToInt32(pArray[i, 0]) == pDeviceCode)
            {
                if (Convert.ToInt32(pArray[i, 1]) == pStatus)
                {
                    // break keeps the first match if the table ever holds duplicate pairs.
                    text = LanguageLoader.GetText(Convert.ToString(pArray[i, 2])) + " - ";
                    break;
                }
            }
        }
        return text;
    }

    #endregion

    #region GetEventResponseInformation

    /// <summary>
    /// Gets the archive responses.
    /// </summary>
    /// <returns>List of archive responses</returns>
    [WebMethod(EnableSession = true)]
    public string GetEventResponseInformation(string sortType, int columnIndex, int timeFormat, string seqNo, string operatorLoginName)
    {
        List<ArchiveResponses> archiveList = new List<ArchiveResponses>();
        var controler = new LiveEventsController();
        controler.LoginUserName = operatorLoginName;
        controler.TimeFormat = timeFormat;
        // Guid.Parse runs outside the try, so a malformed seqNo fails the whole call.
        DataSet dsArchiveRespInformation = controler.GetEventResponseInformation(Guid.Parse(seqNo));
        if (MiscUtils.GotData(dsArchiveRespInformation) && dsArchiveRespInformation.Tables[0].Rows.Count > 0)
        {
            try
            {
                #region Populating lstAlertData to maximise performance

                // Each response row becomes an ArchiveResponses entry. A row that throws ends the
                // loop, and entries already added are still sorted and returned.
                foreach (DataRow repRow in dsArchiveRespInformation.Tables[0].Rows)
                {
                    var tempAlertData = lstAlertData.Where(w => w.aSeqNo.Equals(repRow["SeqNo"].ToString())).FirstOrDefault();

                    if (tempAlertData == null)
                    {
                        ArchiveResponses archiveResp = new ArchiveResponses();

                        archiveResp.EventResponseId = MiscUtils.CheckNull("EventResponseId", repRow);
                        archiveResp.EventResponse = MiscUtils.CheckNull("EventResponse", repRow);
                        archiveResp.EventSeqNo = MiscUtils.CheckNull("EventSeqNo", repRow);
                        archiveResp.EventDescription = MiscUtils.CheckNull("EventDescription", repRow);
                        archiveResp.EventLocation = MiscUtils.CheckNull("EventLocation", repRow);
                        archiveResp.EventEventType = MiscUtils.CheckNull("EventEventType", repRow);
                        // EventEDate is converted from its string form, so a null value throws and
                        // stops the loop at that row.
                        archiveResp.EventEDate = Convert.ToDateTime(repRow["EventEDate"].ToString());
                        archiveResp.EventPriority = MiscUtils.CheckIntNull("EventPriority", repRow);
                        archiveResp.Operator = MiscUtils.CheckNull("Operator", repRow);
                        archiveResp.WorkstationName = MiscUtils.CheckNull("WorkstationName", repRow);
                        archiveResp.WorkstationNumber = MiscUtils.CheckNull("WorkstationNumber", repRow);
                        // The response time goes through the DateTime overload of SetTimeFormat,
                        // and its return value is what gets stored.
                        archiveResp.EventResponseDateTime = controler.SetTimeFormat(Convert.ToDateTime(repRow["EventResponseDateTime"].ToString()));

                        archiveList.Add(archiveResp);

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.LogToFile("SetupData " + ex.Message);
            }
        }

        // Sorting uses the archive response overload, and nothing here is paged.
        archiveList = controler.PerformArchiveEventResponseGridColumnSorting(archiveList, sortType, columnIndex);

        return JsonConvert.SerializeObject(archiveList,
                    new JsonConverter[] { new IsoDateTimeConverter() { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND } });
    }

    #endregion

    #region GetMenuKey

    /// <summary>
    /// Get Menu Key based on selected event alarm state
    /// </summary>
    /// <param name="cat"></param>
    /// <param name="status"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetMenuKey(string cat, string status)
    {
        LiveEventsController controler = new LiveEventsController();
        // Convert.ToInt32 gives 0 for a null string and throws FormatException for non-numeric
        // text.
        return controler.GetMenuKey(Convert.ToInt32(cat), Convert.ToInt32(status));
    }

    #endregion

    #region WillOpenAlertResponseWindow
    /// <summary>
    /// Opens the alert response window.
    /// </summary>
    /// <param name="aEDate">An e date.</param>
    [WebMethod(EnableSession = true)]
    public bool WillOpenAlertResponseWindow(int timeFormat, string aEDate)
    {
        bool val = false;
        var controler = new LiveEventsController();

        controler.TimeFormat = timeFormat;

        // A RespSchedule of 0 always opens the window. A positive value opens it only if a
        // schedule exists for the event date, and a negative value never opens it.
        if (controler.RespSchedule == 0)
        {
            val = true;
        }



        // The && means aEDate is parsed only when a schedule applies. Convert.ToDateTime uses the
        // thread culture, so the string must match that culture.
        if (controler.RespSchedule > 0 && controler.ExistsSchedule(Convert.ToDateTime(aEDate)))
        {
            val = true;
        }



        return val;
    }

    #endregion

    #region GetAccessGroupUsages

    /// <summary>
    /// Method to get the access group usage.
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="badgeNo"></param>
    /// <param name="facilityNo"></param>
    /// <param name="operatorLoginName"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetAccessGroupUsages(string sortType, int columnIndex, string badgeNo, string facilityNo, string operatorLoginName)
    {
        // This controller is built through the constructor that takes the login name, rather than
        // by setting LoginUserName.
        var controler = new LiveEventsController(operatorLoginName);
        DataSet reportDs = controler.GetAccessGroupUsages(Convert.ToInt64(badgeNo), Convert.ToInt32(facilityNo));

        if (MiscUtils.GotData(reportDs) && reportDs.Tables[0].Rows.Count > 0)
        {
            // Column 0 sorts by COL1, column 1 by COL2, and any other index by Description.
            // sortType is appended as given, so it must be a valid DataView direction such as ASC
            // or DESC.
            string sortExpression = "Description ASC";
            if (columnIndex == 0)
            {
                sortExpression = "COL1 " + sortType;
            }
            else if (columnIndex == 1)
            {
                sortExpression = "COL2 " + sortType;
            }
            else
            {
                sortExpression = "Description " + sortType;
            }

            reportDs.Tables[0].DefaultView.Sort = sortExpression;

            string reportDetails;
            using (StringWriter sw = new StringWriter())
            {
                // ToTable copies the rows in the view's sort order, and that copy is written out
                // as XML data without a schema.
                reportDs.Tables[0].DefaultView.ToTable().WriteXml(sw);
                reportDetails = sw.ToString();
            }

            return reportDetails;
        }

        // An empty string, not an empty XML document, tells the client there is no data.
        return "";
    }

    #endregion

    #region GetAccessList

    /// <summary>
    /// Method to show the access list.
    /// </summary>
    /// <param name="sortType"></param>
    /// <param name="columnIndex"></param>
    /// <param name="reader"></param>
    /// <param name="pnl"></param>
    /// <param name="operatorLoginName"></param>
    /// <param name="pageIndex"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetAccessList(string sortType, int columnIndex, string reader, string pnl, string operatorLoginName, int pageIndex)
    {
        // Sorts the whole access list, cuts out one page of 50, and returns XML holding that page
        // plus a Pager table with the total row count.
        var controler = new LiveEventsController(operatorLoginName);
        DataTable accessList = controler.GetAccessList(Convert.ToInt32(pnl), Convert.ToInt32(reader));
        if (accessList != null && accessList.Rows.Count > 0)
        {
            // The total is taken before paging so the client can size its pager.
            int RecordCount = accessList.Rows.Count;
            string sortExpression = "DisplayMember3 ASC";
            if (columnIndex == 0)
            {
                sortExpression = "DisplayMember1 " + sortType;
            }
            else if (columnIndex == 1)
            {
                sortExpression = "DisplayMember2 " + sortType;
            }
            else
            {
                sortExpression = "DisplayMember3 " + sortType;
            }

            accessList.DefaultView.Sort = sortExpression;

            

            //Page Index 
            DataTable sortedList = accessList.DefaultView.ToTable();
            // For example, 120 rows with pageIndex 2 skip 100 and keep 20, while pageIndex 3 keeps
            // none.
            List<DataRow> pageRows = sortedList.AsEnumerable().Skip(pageIndex * PAGE_SIZE).Take(PAGE_SIZE).ToList();
            // CopyToDataTable throws on an empty sequence, so an empty page becomes a schema-only
            // clone of the sorted table.
            accessList = pageRows.Count > 0 ? pageRows.CopyToDataTable() : sortedList.Clone();


            string reportDetails;
            using (StringWriter sw = new StringWriter())
            {
                // The page is copied into a table named ShowAccessList, which becomes the element
                // name in the XML.
                DataTable dt = accessList.DefaultView.ToTable("ShowAccessList");

                var ds = new DataSet
                {
                    Tables = { dt }
                };


                #region Paging Section

                // A one-row Pager table carries RecordCount alongside the page. For example, it
                // holds 120 even when the page holds 20 rows.
                DataTable pagerTables = new DataTable("Pager");

                pagerTables.Columns.Add("RecordCount");

                pagerTables.Rows.Add();

                pagerTables.Rows[0]["RecordCount"] = RecordCount;


                #endregion

                ds.Tables.Add(pagerTables);

                ds.WriteXml(sw);
                reportDetails = sw.ToString();
            }

            return reportDetails;
        }

        return "";
    }

    #endregion

    #region GetFormatedAlert

    /// <summary>
    /// Method to get the formated alert details.
    /// </summary>
    /// <param name="alertData"></param>
    /// <param name="timeFormat"></param>
    /// <param name="operatorLoginName"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetFormatedAlert(WebAlertData alertData, int timeFormat, string operatorLoginName)
    {
        // The alert is formatted only if the operator may see it: it has no object ID, its device
        // is in the operator's partition, or it is a system-category event. Otherwise an empty
        // string is returned.
        var controler = new LiveEventsController(operatorLoginName);
        controler.TimeFormat = timeFormat;

        //should the currently logged in operator see this device at all
        if (alertData.acaObjectID == null
            || controler.CheckDeviceInPartition(Guid.Parse(alertData.acaObjectID))
            || alertData.aCat == (int)EventCats.CatSystem
            )
        {
            // Braces are stripped from the object ID, passing { and } as the set, before it is
            // serialized back.
            alertData.acaObjectID = MiscUtils.StripCharSet(new char[] { '{', '}' }, alertData.acaObjectID);
            // aAckOpr arrives as GUID text and leaves as a display name. new Guid accepts the text
            // with or without braces and throws on anything else.
            alertData.aAckOpr = controler.GetLocalOperatorName(new Guid(alertData.aAckOpr), alertData.aArch);
            controler.SetTimeFormat(alertData);

            return JsonConvert.SerializeObject(alertData, new JsonConverter[] { new IsoDateTimeConverter() { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND } });
        }
        else
        {
            return string.Empty;
        }
    }

    #endregion

    #region ResetRetainEventCount

    /// <summary>
    /// Method to reset the number of off line pending events to zero.
    /// </summary> 
    /// <param name="operatorLoginName"></param> 
    [WebMethod(EnableSession = true)]
    public void ResetRetainEventCount(string operatorLoginName)
    {
        var controler = new LiveEventsController();
        controler.LoginUserName = operatorLoginName;
        // Resets the count for the controller's current operator once LoginUserName has been set.
        controler.ResetRetainEventsCount(controler.CurrentOperatorId);
    }

    #endregion

    #region GetNonPendingEventsCount

    /// <summary>
    /// Method to get non pending event count.
    /// </summary>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public int GetNonPendingEventsCount()
    {
        var controler = new LiveEventsController();
        return controler.GetNonPendingEventsCount();
    }
    #endregion

    /// <summary>
    /// Gets the serialize object string.
    /// </summary>
    /// <param name="dsTopEvents">The ds top events.</param>
    /// <param name="controler">The controler.</param>
    /// <param name="sortType">Type of the sort.</param>
    /// <param name="columnIndex">Index of the column.</param>
    /// <returns></returns>
    private string GetSerializeObjectString(DataSet dsTopEvents, LiveEventsController controler, string sortType, int columnIndex)
    {
        // Shared by GetTopEvents and ShowEventsByEventClass. It maps each row, sorts, and returns
        // a bare JSON array with no paging or count.
        if (MiscUtils.GotData(dsTopEvents) && dsTopEvents.Tables[0].Rows.Count > 0)
        {
            try
            {
                #region Populating lstAlertData to maximise performance

                // One try spans the whole loop, so the first row that throws ends mapping. Rows
                // mapped before it are still returned.
                foreach (DataRow repRow in dsTopEvents.Tables[0].Rows)
                {
                    Guid seqNo = Guid.Parse(repRow["SeqNo"].ToString());
                    var tempAlertData = lstAlertData.Where(w => w.aSeqNo.Equals(seqNo)).FirstOrDefault();

                    if (tempAlertData == null)
                    {
                        tempAlertData = new WebAlertData();

                        #region Mapping RepRow to tempAlertData

                        tempAlertData.aSeqNo = seqNo;
                        tempAlertData.aPriority = MiscUtils.CheckIntNull("Priority", repRow);
                        tempAlertData.aCat = MiscUtils.CheckIntNull("Cat", repRow);
                        tempAlertData.aPnlNo = MiscUtils.CheckIntNull("PnlNo", repRow);
                        if (!repRow.IsNull("EDate"))
                        {
                            try
                            {
                                tempAlertData.aEDate = Convert.ToDateTime(repRow["EDate"]);
                                tempAlertData.UTCDate = Convert.ToDateTime(repRow["EDate"]);
                            }
                            catch (Exception)
                            {

                            }
                        }
                        tempAlertData.aDeviceNo = MiscUtils.CheckIntNull("DeviceNo", repRow);
                        tempAlertData.aStatus = MiscUtils.CheckIntNull("Status", repRow);
                        tempAlertData.aFacNo = MiscUtils.CheckIntNull("FacNo", repRow);
                        tempAlertData.aBadge = MiscUtils.CheckInt64Null("Badge", repRow);
                        tempAlertData.aClass = MiscUtils.CheckNull("Class", repRow);
                        tempAlertData.aDescription = MiscUtils.CheckNull("Description", repRow);
                        // These queries supply the location in Name and the operator in AckOpr,
                        // unlike GetLiveEventsData, which reads Location and Operator.
                        tempAlertData.aName = MiscUtils.CheckNull("Name", repRow);
                        tempAlertData.aArch = MiscUtils.CheckIntNull("Arch", repRow);
                        Guid operatorGuid = new Guid(repRow["AckOpr"].ToString());
                        tempAlertData.aAckOpr = controler.GetLocalOperatorName(operatorGuid, MiscUtils.CheckIntNull("Arch", repRow));
                        if (!repRow.IsNull("AckTstamp"))
                        {
                            try
                            {
                                tempAlertData.UTCAckTStamp = Convert.ToDateTime(repRow["AckTstamp"]);
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                        tempAlertData.aRespReq = MiscUtils.CheckBooleanNull("RespReq", repRow);
                        tempAlertData.acaObjectID = MiscUtils.CheckNull("caObjectID", repRow);
                        tempAlertData.aTag = MiscUtils.CheckIntNull("Tag", repRow);
                        tempAlertData.aHasPhoto = MiscUtils.CheckBooleanNull("HasPhoto", repRow);
                        tempAlertData.aHasVideo = MiscUtils.CheckBooleanNull("HasVideo", repRow);
                        tempAlertData.aPending = MiscUtils.CheckBooleanNull("Pending", repRow);
                        tempAlertData.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", repRow);
                        controler.SetTimeFormat(tempAlertData);

                        #endregion

                        lstAlertData.Add(tempAlertData);
                    }

                }

                #endregion
            }
            catch (Exception ex)
            {
                Logger.LogToFile("SetupData " + ex.Message);
            }
        }
        lstAlertData = controler.PerformEventGridColumnSorting(lstAlertData, sortType, columnIndex);
        CultureInfo currLangCulture = CultureInfo.GetCultureInfo(controler.LanguageId);

        return JsonConvert.SerializeObject(lstAlertData,
            new JsonConverter[] { new IsoDateTimeConverter() { DateTimeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND } });
    }

    /// <summary>
    /// Gets the panel unique identifier.
    /// </summary>
    /// <param name="pnlNo">The PNL no.</param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string GetPanelGuid(int pnlNo)
    {
        var controler = new LiveEventsController();
        // Returns the GUID's default text form: 32 hex digits with hyphens and no braces.
        return controler.GetPanelGuid(pnlNo).ToString();
    }

    /// <summary>
    /// Gets the use badging.
    /// </summary>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public bool GetUseBadging()
    {
        var controler = new LiveEventsController();
        return controler.GetUseBadging();
    }

    /// <summary>
    /// Gets the badging photo.
    /// </summary>
    /// <param name="badgeNo">The badge no.</param>
    /// <param name="facNo">The fac no.</param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public bool GetBadgingPhoto(long badgeNo, int facNo)
    {
        // Reports only whether a photo record exists: true when the result has a first table with
        // at least one row.
        bool val = false;

        var controler = new LiveEventsController();
        DataSet ds = controler.GetBadgingPhoto(badgeNo, facNo);

        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            val = true;
        }

        return val;
    }

    /// <summary>
    /// Preview Print Access List Report.
    /// </summary>
    /// <param name="reportTitle"></param>
    /// <param name="badgeNo"></param>
    /// <param name="facilityNo"></param>
    /// <param name="deviceName"></param>
    /// <param name="operatorLoginName"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string PreviewPrintAccessListReport(string reportTitle, string badgeNo, string facilityNo, string deviceName, string operatorLoginName)
    {
        string sessionId = string.Empty;
        try
        {
            // Builds the report parameters, stores them in session under a new key, and returns
            // that key. An empty string means there was no data or something failed.
            var controler = new LiveEventsController(operatorLoginName);
            DataSet reportDs = controler.GetAccessGroupUsages(Convert.ToInt64(badgeNo), Convert.ToInt32(facilityNo));

            if (MiscUtils.GotData(reportDs))
            {
                var reportParameter = new ReportParameter();
                reportParameter.ReportData = reportDs;
                reportParameter.ReportTitle = reportTitle;
                reportParameter.Badge = badgeNo;
                reportParameter.Facility = facilityNo;
                reportParameter.DeviceName = deviceName;

                // A fresh GUID in the key keeps repeated previews in one session from overwriting
                // each other.
                Guid guid = Guid.NewGuid();
                sessionId = "ReportDocument" + guid.ToString();
                reportParameter.ReportDllName = "VelriRex.Reports";
                reportParameter.ReportTemplateName = "VelriRex.Reports.ShowUsage.ShowAccessList";
                reportParameter.ReportName = ReportName.ShowAccessList;
                // The print time is server local time in a month-first 24-hour pattern. The / and
                // : in it take the current culture's separators.
                reportParameter.PrintDateTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                Session[sessionId] = reportParameter;
            }

        }
        catch (Exception ex)
        {
            // Any exception yields an empty key, and nothing is logged.
            sessionId = string.Empty;
        }

        return sessionId;
    }

    /// <summary>
    /// Preview Print Access Group List Report.
    /// </summary>
    /// <param name="reportTitle"></param>
    /// <param name="pnlNo"></param>
    /// <param name="deviceNo"></param>
    /// <param name="deviceName"></param>
    /// <param name="operatorLoginName"></param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public string PreviewPrintAccessGroupListReport(string reportTitle, string pnlNo, string deviceNo, string deviceName, string operatorLoginName)
    {
        string sessionId = string.Empty;
        try
        {
            var controler = new LiveEventsController(operatorLoginName);
            DataTable accessList = controler.GetAccessList(Convert.ToInt32(pnlNo), Convert.ToInt32(deviceNo));

            // Only null is rejected here, so an empty access list still produces a report key,
            // unlike the usage report, which requires data through GotData.
            if (accessList != null)
            {
                DataSet printDs = new DataSet();
                // A DataTable can belong to only one DataSet. If the table already has one, Add
                // throws and the catch returns an empty key.
                printDs.Tables.Add(accessList);

                var reportParameter = new ReportParameter();
                reportParameter.ReportData = printDs;
                reportParameter.ReportTitle = reportTitle;
                reportParameter.DeviceName = deviceName;

                Guid guid = Guid.NewGuid();
                sessionId = "ReportDocument" + guid.ToString();
                reportParameter.ReportDllName = "VelriRex.Reports";
                reportParameter.ReportTemplateName = "VelriRex.Reports.ShowUsage.AccessGroupUsage";
                reportParameter.ReportName = ReportName.AccessGroupUsage;
                reportParameter.PrintDateTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                Session[sessionId] = reportParameter;
            }

        }
        catch (Exception ex)
        {
            // Failures are not logged; the caller sees only the empty key.
            sessionId = string.Empty;
        }

        return sessionId;
    }

    #endregion

}
