/*
 * Exposes status screens to client script as session-enabled web methods that return JSON strings.
 * Each method builds a new StatusController. The read methods set its TimeFormat and LoginUserName
 * from the caller's arguments, ask it for device, panel, lockdown, first-in, threat-level,
 * gateway, locate-time or tree data, and serialize the result with Json.NET. Dates in that JSON
 * use the short date and long time patterns of the culture named by the controller's LanguageId.
 * The other methods forward commands such as status requests, lockdown or threat-level changes and
 * lock locate to the controller, and return its error text where it gives one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using VelriRex.KnownObjects;
using System.Globalization;
using Obmelor.Utility;
using Telratix.Common;


/// <summary>
/// ScriptService lets client script call these methods. Since each method already returns a
/// serialized string, the payload reaches the client as JSON text rather than as an object graph.
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]

public class StatusWebService : System.Web.Services.WebService
{
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public StatusWebService()
    { }

    #endregion

    /// <summary>
    /// returns hello world
    /// </summary>
    /// <returns></returns>
    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }

    /// <summary>
    /// Session state is enabled on every method except HelloWorld, so controller code running under
    /// these calls can use the caller's ASP.NET session.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string LoadDeviceStatus(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;

        // All categories are requested, and the table is converted as returned, without the
        // explicit DoChangeTimeFormat step used in LoadDeviceStatusByCat.
        DataTable dt = statusController.GetDeviceStatus(EventCats.All, sortType, columnIndex);
        List<FrameClass> DeviceStatusFrameClassList = statusController.DeviceStatusConvertDataTableToListObject(dt);
        // LanguageId names the culture whose patterns format dates. For example, "en-US" combines
        // ShortDatePattern and LongTimePattern into "M/d/yyyy h:mm:ss tt".
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        return JsonConvert.SerializeObject(DeviceStatusFrameClassList, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });
    }

    [WebMethod(EnableSession = true)]
    public string LoadDeviceStatusByCat(string sortType, int columnIndex, int eventCats, int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;

        DataTable dt = statusController.GetDeviceStatus((EventCats)eventCats, sortType, columnIndex);
        if (dt != null && dt.Rows.Count > 0)
        {
            // Rows are filtered again on the numeric Type column so only the requested category
            // remains; for example, eventCats 3 builds the filter "Type =3".
            DataRow[] catRows = dt.Select("Type =" + (int)eventCats);
            // This check must come before CopyToDataTable, which throws when given no rows; the
            // caller gets an empty string instead of JSON.
            if (catRows.Length == 0)
                return string.Empty;
            DataTable dtCat = catRows.CopyToDataTable();
            // Adds an integer UTCOffset column when the filtered copy lacks one, before the times
            // in the copy are reformatted.
            if (!dtCat.Columns.Contains("UTCOffset"))
            {
                dtCat.Columns.Add("UTCOffset", typeof(int));
            }
            statusController.DoChangeTimeFormat(dtCat);
            

            List<FrameClass> DeviceStatusFrameClassList = statusController.DeviceStatusConvertDataTableToListObject(dtCat);
            CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

            return JsonConvert.SerializeObject(DeviceStatusFrameClassList, new JsonConverter[]
            {
                new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
            });
        }
        // An empty string, not an empty JSON array, is returned when the controller gives no table
        // or no rows.
        return string.Empty;
    }



    [WebMethod(EnableSession = true)]
    public void RemoveDeviceEntry(int PnlNo, int DeviceType, int DeviceNo)
    {
        var statusController = new StatusController();
        // This command and the two status requests below return nothing, so the client receives no
        // error text from them.
        statusController.RemoveDeviceEntry(PnlNo, DeviceType, DeviceNo);
    }

    [WebMethod(EnableSession = true)]
    public void RequestStatus(bool isWireless)
    {
        var statusController = new StatusController();
        statusController.RequestStatus(isWireless);
    }

    [WebMethod(EnableSession = true)]
    public void RequestStatusBySelectedGateway(bool isWireless, int comNo)
    {
        var statusController = new StatusController();
        statusController.RequestStatusBySelectedGateway(isWireless, comNo);
    }

    #region Panel Status

    [WebMethod(EnableSession = true)]
    public string LoadPanelStatus(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();

        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;
        // These two calls run in this order before TblPanelStatus is read.
        statusController.InitPanelStatus();
        statusController.GetPanelStatus();

        if (statusController.TblPanelStatus != null)
        {
            var sortColumnName = statusController.GetPanelStatusSortingColumn(columnIndex);
            // The sort string joins the column name for the requested index with sortType; for
            // example, a column "Name" and "DESC" give "Name DESC". DefaultView.ToTable below then
            // copies the rows in that order.
            statusController.TblPanelStatus.DefaultView.Sort = string.Format("{0} {1}", sortColumnName, sortType);
        }

        List<FrameClass> panelStatusFrameClassList = statusController.PanelStatusConvertDataTableToListObject(statusController.TblPanelStatus.DefaultView.ToTable());
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        return JsonConvert.SerializeObject(panelStatusFrameClassList, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });
    }
    #endregion

    #region Lockdown Status

    [WebMethod(EnableSession = true)]
    public string LoadLockdownStatus(int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;
        string errString = string.Empty;
        FrameClassList frameClassList = statusController.LoadLockdownStatus();
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        return JsonConvert.SerializeObject(frameClassList, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });
    }

    [WebMethod(EnableSession = true)]
    public string DoRequestLockDown(bool pIsLockDown, int pArea, bool actByOpr)
    {
        var statusController = new StatusController();
        string errorMessage = statusController.RequestLockDown(pIsLockDown, pArea, actByOpr);

        // Coded message 61 for the area is sent only when the lockdown request reported no error;
        // the error text goes back to the client either way.
        if(string.IsNullOrEmpty(errorMessage))
            statusController.SendCodedMessage(pArea, 61);
        
        return errorMessage;
    }
    #endregion

    #region First In Status

    [WebMethod(EnableSession = true)]
    public string LoadFirstInStatus(int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;
        string errString = string.Empty;
        FrameClassList frameClassList = statusController.LoadFirstInStatus();
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        return JsonConvert.SerializeObject(frameClassList, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });
    }
    #endregion

    #region APB Area Lockdown Status

    [WebMethod(EnableSession = true)]
    public string DoRequestAPBAreaLockDown(int pArea, bool pIsLockDown)
    {
        var statusController = new StatusController();
        string errorMessage = statusController.RequestAPBAreaLockDown(pArea, pIsLockDown);

        // Null and empty results are both returned as an empty string.
        if (!string.IsNullOrEmpty(errorMessage))
            return errorMessage;

        return string.Empty;
    }
    #endregion

    #region Threat Level Status

    [WebMethod(EnableSession = true)]
    public string LoadThreatLevelStatus(int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;
        string errString = string.Empty;
        FrameClassList frameClassList =  statusController.LoadThreatLevelStatus();
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        return JsonConvert.SerializeObject(frameClassList, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });
    }

    [WebMethod(EnableSession = true)]
    public string DoRequestThreatLevel(int pArea, bool pActive)
    {
        var statusController = new StatusController();
        // The controller takes the active flag first and the area second, the reverse of this
        // method's parameters.
        string errorMessage = statusController.RequestThreatLevel(pActive, pArea);

        // Coded message 60 is sent only when the request succeeded, with just the low 12 bits of
        // the area; for example, 0x1005 becomes 5.
        if(string.IsNullOrEmpty(errorMessage))
            statusController.SendCodedMessage((pArea & 0x0FFF), 60);

        if (!string.IsNullOrEmpty(errorMessage))
            return errorMessage;

        return string.Empty;
    }
    #endregion

    #region Telratix Panel Status

    [WebMethod(EnableSession = true)]
    public string LoadTELRATIXStatus(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;
        var error = string.Empty;

        // Unlike LoadDeviceStatus, the time format is changed on the returned table here before it
        // is converted.
        DataTable dt = statusController.GetTelratixStatusData(EventCats.All, sortType, columnIndex, ref error);

        statusController.DoChangeTimeFormat(dt);
        List<FrameClass> TelratixFrameClassList = statusController.TelratixStatusConvertDataTableToListObject(dt);
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        return JsonConvert.SerializeObject(TelratixFrameClassList, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });
    }
    #endregion

    #region Wireless Lock Gateway

    [WebMethod(EnableSession = true)]
    public string LoadWirelessLockStatus(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;

        // Sorting by sortType and columnIndex is handed to the controller, which returns the list
        // already built.
        FrameClassList frameClassList = statusController.GetWirelessGatewaysWithStatus(sortType, columnIndex);
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        return JsonConvert.SerializeObject(frameClassList, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });
    }
    #endregion

    [WebMethod(EnableSession = true)]
    public string GetLocateTimes(int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;

        Dictionary<string, int> locateTime = statusController.GetLocateTimes();
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        // IsoDateTimeConverter affects only DateTime values, so for this dictionary of names to
        // integers it has no effect, and the output is a plain JSON object.
        return JsonConvert.SerializeObject(locateTime, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });
    }


    [WebMethod(EnableSession = true)]
    public string DoLocateSelectedLock(int comPort, int pnlRef,int locateTime, int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;

        // The controller's error string is returned unchanged.
        string error = statusController.DoLocateSelectedLock(comPort, pnlRef, locateTime);
        return error;
    }



    #region TreeView
    [WebMethod(EnableSession = true)]
    public string LoadtreeViewDeviceControls( int timeFormat, string operatorLoginName)
    {
        var statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;
        string errString = string.Empty;
        // The device tree is serialized as the controller returns it.
        DeviceTypesList DeviceList = statusController.GetTreeViewDeviceControls();
        CultureInfo culture = CultureInfo.GetCultureInfo(statusController.LanguageId);

        return JsonConvert.SerializeObject(DeviceList, new JsonConverter[]
        {
            new IsoDateTimeConverter() { DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern }
        });

    }
    #endregion TreeView

}
