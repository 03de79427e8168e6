/*
 * Serves the status page's script calls as ASMX web methods. Most of them create a fresh
 * StatusController for the one request and drop it afterward, so no controller state is shared
 * between calls. The Load methods pass the caller's time format and login name to the controller,
 * fetch a table or a prepared list, convert tables to FrameClass lists, and return Json.NET text
 * whose dates follow the culture given by the controller's LanguageId. Command methods forward to
 * the controller and return its message text. A lockdown or threat-level request that comes back
 * with no message also sends a coded message for the area.
 */
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;

using System;
using System.Data;
using System.Web.Services;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class StatusWebService : System.Web.Services.WebService
{
    public StatusWebService()
    {
    }

    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }

    /// <summary>
    /// Loads every category through EventCats.AllDevices and converts the table directly, without
    /// the DoChangeTimeFormat pass that the by-category and TELRATIX loaders apply.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string LoadDeviceStatus(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };

        DataTable deviceStatusTable = statusController.GetDeviceStatus(EventCats.AllDevices, sortType, columnIndex);

        List<FrameClass> deviceStatusData = statusController.DeviceStatusConvertDataTableToListObject(deviceStatusTable);

        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        // LanguageId is treated as a culture identifier, and an identifier with no culture throws
        // CultureNotFoundException. Dates use short date then long time, so 1033 (en-US) gives the
        // format "M/d/yyyy h:mm:ss tt".
        return JsonConvert.SerializeObject(deviceStatusData, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
    }


    /// <summary>
    /// Fetches rows for the requested category, then keeps only rows whose Type column equals
    /// eventCats, so the int must match the stored Type values.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string LoadDeviceStatusByCat(string sortType, int columnIndex, int eventCats, int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;

        DataTable deviceStatusTable = statusController.GetDeviceStatus((EventCats)eventCats, sortType, columnIndex);

        if (deviceStatusTable != null && deviceStatusTable.Rows.Count > 0)
        {


            // The filter expression is built by concatenation; eventCats 3 gives "Type =3".
            DataRow[] selectedRows = deviceStatusTable.Select("Type =" + eventCats);
            // CopyToDataTable throws InvalidOperationException on an empty row set, so an empty
            // match returns an empty string before reaching it.
            if (selectedRows.Length == 0)
                return string.Empty;
            DataTable selectedDataTable = selectedRows.CopyToDataTable();

            // Adds an int UTCOffset column, with DBNull in every cell, when the copied rows lack
            // one; this happens before the time-format pass and the conversion read the table.
            if (!selectedDataTable.Columns.Contains("UTCOffset"))
            {
                selectedDataTable.Columns.Add("UTCOffset", typeof(int));
            }

            statusController.DoChangeTimeFormat(selectedDataTable);

            List<FrameClass> deviceStatusData = statusController.DeviceStatusConvertDataTableToListObject(selectedDataTable);

            var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
            return JsonConvert.SerializeObject(deviceStatusData, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });

        }

        // A null or empty source table yields an empty string, not a JSON array, unlike
        // LoadDeviceStatus, which serializes even an empty list.
        return string.Empty;

        
    }

    /// <summary>
    /// Forwards panel number, device type and device number to the controller and returns nothing
    /// to the caller.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public void RemoveDeviceEntry(int PnlNo, int DeviceType, int DeviceNo)
    {
        StatusController statusController = new StatusController();
        statusController.RemoveDeviceEntry(PnlNo, DeviceType, DeviceNo);
    }
  
    [WebMethod(EnableSession = true)]
    public void RequestStatus(bool isWireless)
    {
        StatusController statusController = new StatusController();
        statusController.RequestStatus(isWireless);
    }

    /// <summary>
    /// Passes the gateway's COM number with the wireless flag; no result comes back.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public void RequestStatusBySelectedGateway(bool isWireless, int comNo)
    {
        StatusController statusController = new StatusController();
        statusController.RequestStatusBySelectedGateway(isWireless, comNo);
    }
  
    /// <summary>
    /// InitPanelStatus runs before GetPanelStatus, and both run before TblPanelStatus is read.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string LoadPanelStatus(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController();
        statusController.TimeFormat = timeFormat;
        statusController.LoginUserName = operatorLoginName;
      
        statusController.InitPanelStatus();

        statusController.GetPanelStatus();

        if (statusController.TblPanelStatus != null)
        {       
            // The sort string is the mapped column name and sortType joined by one space, so a
            // column "X" with "DESC" gives "X DESC". The sort is applied only when the table
            // exists.
            string column = statusController.GetPanelStatusSortingColumn(columnIndex);
            statusController.TblPanelStatus.DefaultView.Sort = string.Format("{0} {1}", column, sortType);
        }

        // DefaultView.ToTable copies the rows in the view's sort order, so the JSON list follows
        // the requested sort.
        List<FrameClass> panelStatusData = statusController.PanelStatusConvertDataTableToListObject(statusController.TblPanelStatus.DefaultView.ToTable());

        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        return JsonConvert.SerializeObject(panelStatusData, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
    }

    [WebMethod(EnableSession = true)]
    public string LoadLockdownStatus(int timeFormat, string operatorLoginName)
    {
        // The controller returns a ready FrameClassList, so no table conversion happens here;
        // LoadFirstInStatus and LoadThreatLevelStatus work the same way.
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };
        string resultJson= string.Empty;

        FrameClassList data=statusController.LoadLockdownStatus();
        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        return JsonConvert.SerializeObject(data, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
    }

    /// <summary>
    /// Has no EnableSession, so session state is unavailable during this call. The answer is the
    /// Active value of the last row whose LockoutArea equals areaNo, or false when no row matches
    /// or the first table is empty.
    /// </summary>
    [WebMethod]
    public bool GetActiveThreatLevel(int areaNo)
    {
        bool isActive = false;
        StatusController statusController = new StatusController();


        DataSet ds = statusController.GetActiveThreatLevel();
        foreach (DataRow area in ds.Tables[0].Rows)
        {
            DataRow[] filteredArea = ds.Tables[0].Select("LockoutArea =" + areaNo);

            if (filteredArea.Length > 0)
            {
                foreach (DataRow row in filteredArea)
                {
                    // Each matching row overwrites isActive, so when several rows share the area,
                    // the last one decides.
                    isActive = Telratix.Common.MiscUtils.CheckBooleanNull("Active", row);
                }
            }
        }

        return isActive;
    }

    /// <summary>
    /// When RequestLockDown returns null or empty, coded message 61 is also sent for the area; the
    /// controller's result is returned as it is, null included.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string DoRequestLockDown(bool pIsLockDown, int pArea, bool actByOpr)
    {
        StatusController statusController = new StatusController();
        string result = statusController.RequestLockDown(pIsLockDown, pArea, actByOpr);

        if (string.IsNullOrEmpty(result))
        {
            statusController.SendCodedMessage(pArea, 61);
        }

        return result;
    }

    [WebMethod(EnableSession = true)]
    public string LoadFirstInStatus(int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };
        string resultJson = string.Empty;

        FrameClassList data = statusController.LoadFirstInStatus();
        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        return JsonConvert.SerializeObject(data, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
    }

    /// <summary>
    /// Null from the controller becomes an empty string, and no coded message is sent for this
    /// request.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string DoRequestAPBAreaLockDown(int pArea, bool pIsLockDown)
    {
        StatusController statusController = new StatusController();
        string result = statusController.RequestAPBAreaLockDown(pArea, pIsLockDown);

        if (!string.IsNullOrEmpty(result))
        {
            return result;
        }

        return string.Empty;
    }

    [WebMethod(EnableSession = true)]
    public string LoadThreatLevelStatus(int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };
        string resultJson = string.Empty;

        FrameClassList data = statusController.LoadThreatLevelStatus();
        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        return JsonConvert.SerializeObject(data, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
    }

    /// <summary>
    /// The arguments reach RequestThreatLevel in the opposite order, pActive before pArea.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string DoRequestThreatLevel(int pArea, bool pActive)
    {
        StatusController statusController = new StatusController();
        var result = statusController.RequestThreatLevel(pActive, pArea);

        if (string.IsNullOrEmpty(result))
        {
            // Only the low 12 bits of the area go into message 60: 4097 & 4095 gives 1, while 4095
            // stays 4095.
            statusController.SendCodedMessage((pArea & 4095), 60);
        }

        // Null becomes an empty string; any non-empty text from the controller is returned
        // unchanged.
        if (!string.IsNullOrEmpty(result))
        {
            return result;
        }

        return string.Empty;
    }

    /// <summary>
    /// The table is fetched for all devices with the caller's sort arguments, and
    /// DoChangeTimeFormat edits it in place before the conversion to FrameClass objects.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string LoadTELRATIXStatus(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };
        string sortString = string.Empty; 
        DataTable dataTable = statusController.GetTelratixStatusData(EventCats.AllDevices, sortType, columnIndex, ref sortString);

        statusController.DoChangeTimeFormat(dataTable);

        List<FrameClass> panelStatusData = statusController.TelratixStatusConvertDataTableToListObject(dataTable);

        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        return JsonConvert.SerializeObject(panelStatusData, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
    }

    /// <summary>
    /// The controller receives the sort arguments and returns a FrameClassList of gateways, so this
    /// method only serializes it.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string LoadWirelessLockStatus(string sortType, int columnIndex, int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };

        FrameClassList data =statusController.GetWirelessGatewaysWithStatus(sortType, columnIndex);


        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        return JsonConvert.SerializeObject(data, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
       
    }

    /// <summary>
    /// Json.NET writes the dictionary as a JSON object keyed by its strings, each value an integer.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string GetLocateTimes(int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };
        Dictionary<string, int> locateTimes=statusController.GetLocateTimes();

        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        return JsonConvert.SerializeObject(locateTimes, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
    }


    /// <summary>
    /// Time format and login name are set before the locate request, and the controller's text is
    /// returned unchanged.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string DoLocateSelectedLock(int comPort, int pnlRef, int locateTime, int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };
       return statusController.DoLocateSelectedLock(comPort, pnlRef, locateTime);
    }

    /// <summary>
    /// Serializes the DeviceTypesList from GetTreeViewDeviceControls with the same culture-based
    /// date settings as the other loaders.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string LoadtreeViewDeviceControls(int timeFormat, string operatorLoginName)
    {
        StatusController statusController = new StatusController { TimeFormat = timeFormat, LoginUserName = operatorLoginName };

        string resultJson = string.Empty;

        DeviceTypesList data = statusController.GetTreeViewDeviceControls();
        var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(statusController.LanguageId);
        return JsonConvert.SerializeObject(data, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = cultureInfo.DateTimeFormat.ShortDatePattern + " " + cultureInfo.DateTimeFormat.LongTimePattern } });
    }


   
}
