/*
 * Builds the status page. On the first request it sets the master page's title and icon and stores
 * the UI culture name in session. It then fills a long set of public string properties with
 * localized texts from LanguageLoader, one lookup key per property, and takes the language
 * identifier of the operator held in session. These properties are plain per-instance values, and
 * ASP.NET creates a new page object for each request, so on a postback they stay unset rather than
 * being carried over.
 */
using VelriRex.KnownObjects;

using System;
using System.Threading;
using System.Globalization;
using VelriRex.Languages;
using System.Web.Services;
using System.Web.Script.Services;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;

public class View_Status : BasePage
{
    #region -- GlobalLanguageStrings
    /// <summary>
    /// Set from the authenticated identity's name, not from LanguageLoader like the rest of this
    /// region.
    /// </summary>
    public string OperatorLoginName { get; set; }

    /// <summary>
    /// Texts for the time display modes, the refresh label and the status-request interval, plus
    /// texts named for 15, 30 and 60 seconds and 2 and 5 minutes.
    /// </summary>
    public string Loading { get; set; }
    public string AsUTC { get; set; }
    public string AsReported { get; set; }
    public string AsLocalTime { get; set; }
    public string Refresh { get; set; }
    public string TimeFormat { get; set; }
    public string StatusInterval { get; set; }
    public string TwoMinutes { get; set; }
    public string FiveMinutes { get; set; }
    public string FifteenSeconds { get; set; }
    public string ThirtySeconds { get; set; }
    public string SixtySeconds { get; set; }

    /// <summary>
    /// Headings read from the String_Device_Status, String_Lockdown_Status, String_Telratix_Status,
    /// String_Panel_Status and String_Wireless_Locks keys.
    /// </summary>
    public string DeviceStatus { get; set; }
    public string LockdownStatus { get; set; }
    public string TELRATIXStatus { get; set; }
    public string PanelStatus { get; set; }
    public string WirelessLocks { get; set; }

    /// <summary>
    /// Column and filter texts; GroupName and DeviceNo come from StatusView_ keys and
    /// UtcOffsetHeaderText from EventsGrid_UTCOffset, so not every key here uses the String_
    /// prefix.
    /// </summary>
    public string DeviceControl { get; set; }
    public string DeviceFilter { get; set; }
    public string GroupName { get; set; }
    public string Description { get; set; }
    public string DeviceName { get; set; }
    public string PanelName { get; set; }
    public string PanelNo { get; set; }
    public string DeviceNo { get; set; }
    public string LastChange { get; set; }
    public string UtcOffsetHeaderText { get; set; }

    public string ShowMap { get; set; }
    public string RemoveDeviceEntry { get; set; }
    public string ManualControl { get; set; }

    public string MapViewer { get; set; }
    public string Close { get; set; }

    /// <summary>
    /// Panel detail texts: Panel through WorkStation use String_ keys, and MaxCards through PPS use
    /// Zenmezo_ keys whose suffix matches the property name, except AGBlks, which reads
    /// Zenmezo_AgBlks.
    /// </summary>
    public string Panel { get; set; }
    public string Version { get; set; }
    public string COMPort { get; set; }
    public string PanelAddress { get; set; }
    public string WorkStation { get; set; }
    public string MaxCards { get; set; }
    public string CardCnt { get; set; }
    public string MaxAlp { get; set; }
    public string MaxXact { get; set; }
    public string Xacts { get; set; }
    public string MaxAg { get; set; }
    public string AGBlks { get; set; }
    public string ExpMem { get; set; }
    public string ExpIO { get; set; }
    public string ThreadCount { get; set; }
    public string PPS { get; set; }

    /// <summary>
    /// Status reads WL_String_Status rather than String_Status, and LocateSelectedLock,
    /// RefreshGateway, LocateTime and StatusRequestQueued also read WL_ keys.
    /// </summary>
    public string ControlledEquipment { get; set; }
    public string ControlDevice { get; set; }
    public string Number { get; set; }
    public string DeviceId { get; set; }
    public string Type { get; set; }
    public string Status { get; set; }
    public string Signal { get; set; }
    public string Location { get; set; }
    public string LastUpdated { get; set; }
    public string LocateSelectedLock { get; set; }
    public string RefreshGateway { get; set; }
    public string LocateTime { get; set; }
    public string StatusRequestQueued { get; set; }
    public string LockdownArea { get; set; }
    public string FirstInArea { get; set; }
    public string ThreatLevel { get; set; }

    /// <summary>
    /// The activate and deactivate lockdown texts read keys ending in ContexMenu, which must match
    /// the resource keys exactly as written.
    /// </summary>
    public string InLockdown { get; set; }
    public string ActivateLockdown { get; set; }
    public string DeActivateLockdown { get; set; }
    public string ShowDevice { get; set; }
    public string LockdownActivatePrompt { get; set; }
    public string LockdownDeactivatePrompt { get; set; }
    public string NoAccess { get; set; }

    /// <summary>
    /// Each activate prompt or threat-level text here has a matching deactivate counterpart, and
    /// both are assigned side by side in Page_Load.
    /// </summary>
    public string AreaFAActivatePrompt { get; set; }
    public string AreaLockActivatePrompt { get; set; }
    public string AreaFADeactivatePrompt { get; set; }
    public string AreaLockDeactivatePrompt { get; set; }
    public string Active { get; set; }
    public string ActivateThreatLevel { get; set; }
    public string DeActivateThreatLevel { get; set; }
    public string ThreatActivatePrompt { get; set; }
    public string ThreatDeactivatePrompt { get; set; }

    /// <summary>
    /// AllDoorsReaders reads String_All_Readers and Gateways reads String_Gateway, so key and
    /// property names differ here.
    /// </summary>
    public string None { get; set; }
    public string All { get; set; }
    public string AllPanels { get; set; }
    public string AllDoorsReaders { get; set; }
    public string AllRelays { get; set; }
    public string AllInputs { get; set; }
    public string Gateways { get; set; }
    public string Address { get; set; }
    /// <summary>
    /// Stays 0 unless an operator object is found in session on the first request.
    /// </summary>
    public int LanguageId { get; set; }

    protected Infragistics.WebUI.Misc.WebGroupBox groupLiveEvents;
    #endregion

    /// <summary>
    /// Runs on every request but does work only on the first one; on postback every assignment
    /// below is skipped.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The casts to MasterPage require the page's master to be of that type, or they throw
        // InvalidCastException. The page Title and the master's page-name label get the same
        // String_Status text, and the icon is set to 46 pixels wide.
        if (!IsPostBack)
        {
            ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_Status");
            ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Status.ico");
            ((MasterPage)Master).ImagePageName.Width = System.Web.UI.WebControls.Unit.Pixel(46);

            // Stores the request thread's UI culture name, such as "de-DE", under the session key
            // CurrentCulutre, spelled exactly as written.
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;
            Session["CurrentCulutre"] = cultureInfo.Name;
            // Comes from the request's authenticated user, not from the operator object in session
            // that supplies LanguageId.
            OperatorLoginName = this.Context.User.Identity.Name;
            // Joins two texts with one space; for example, "Loading" and "please wait" give
            // "Loading please wait".
            Loading = string.Format("{0} {1}", LanguageLoader.GetText("PluginLoading"), LanguageLoader.GetText("String_please_wait"));
            AsUTC = LanguageLoader.GetText("String_AsUTC");
            AsReported = LanguageLoader.GetText("String_AsReported");
            AsLocalTime = LanguageLoader.GetText("String_AsLocalTime");
            Refresh = LanguageLoader.GetText("String_Refresh");
            TimeFormat = LanguageLoader.GetText("String_TimeFormat");
            StatusInterval = LanguageLoader.GetText("String_StatusRequestInterval");
            // Assigned shortest interval first, while the declarations list the minute values
            // before the second values.
            FifteenSeconds = LanguageLoader.GetText("String_15_Seconds");
            ThirtySeconds = LanguageLoader.GetText("String_30_Seconds");
            SixtySeconds = LanguageLoader.GetText("String_60_Seconds");
            TwoMinutes = LanguageLoader.GetText("String_2_Minutes");
            FiveMinutes = LanguageLoader.GetText("String_5_Minutes");
            DeviceStatus = LanguageLoader.GetText("String_Device_Status");
            LockdownStatus = LanguageLoader.GetText("String_Lockdown_Status");
            TELRATIXStatus = LanguageLoader.GetText("String_Telratix_Status");
            PanelStatus = LanguageLoader.GetText("String_Panel_Status");
            WirelessLocks = LanguageLoader.GetText("String_Wireless_Locks");
            DeviceControl = LanguageLoader.GetText("String_Device_Control");
            DeviceFilter = LanguageLoader.GetText("string_DeviceFilter");
            GroupName = LanguageLoader.GetText("StatusView_Group_Name");
            Description = LanguageLoader.GetText("String_Description");
            DeviceName = LanguageLoader.GetText("String_Device_Name");
            PanelName = LanguageLoader.GetText("String_Panel_Name");
            PanelNo = LanguageLoader.GetText("String_PanelNo");
            DeviceNo = LanguageLoader.GetText("StatusView_Dev_No");
            LastChange = LanguageLoader.GetText("String_LastChange");
            UtcOffsetHeaderText = LanguageLoader.GetText("EventsGrid_UTCOffset");
            ShowMap = LanguageLoader.GetText("Mapping_ShowMap");
            RemoveDeviceEntry = LanguageLoader.GetText("String_Remove_Device_Entry");
            ManualControl = LanguageLoader.GetText("String_ManualControl");
            MapViewer = LanguageLoader.GetText("String_Map_Viewer");
            Close = LanguageLoader.GetText("String_Close");

            Panel = LanguageLoader.GetText("String_Panel");
            Version = LanguageLoader.GetText("String_Version");
            COMPort = LanguageLoader.GetText("String_ComPort");
            PanelAddress= LanguageLoader.GetText("String_PanelAddress"); 
            WorkStation = LanguageLoader.GetText("String_Workstation");
            MaxCards = LanguageLoader.GetText("Zenmezo_MaxCards");
            CardCnt = LanguageLoader.GetText("Zenmezo_CardCnt");
            MaxAlp = LanguageLoader.GetText("Zenmezo_MaxAlp");
            MaxXact = LanguageLoader.GetText("Zenmezo_MaxXact");
            Xacts = LanguageLoader.GetText("Zenmezo_Xacts");
            MaxAg = LanguageLoader.GetText("Zenmezo_MaxAg");
            AGBlks = LanguageLoader.GetText("Zenmezo_AgBlks");
            ExpMem = LanguageLoader.GetText("Zenmezo_ExpMem");
            ExpIO = LanguageLoader.GetText("Zenmezo_ExpIO");
            ThreadCount = LanguageLoader.GetText("Zenmezo_ThreadCount");
            PPS = LanguageLoader.GetText("Zenmezo_PPS");

            ControlledEquipment = LanguageLoader.GetText("String_Controlled_Equipment");
            ControlDevice = LanguageLoader.GetText("String_Control_Device");
            Number = LanguageLoader.GetText("String_Number");
            DeviceId = LanguageLoader.GetText("String_Device_ID");
            Type = LanguageLoader.GetText("String_Type");
            Status = LanguageLoader.GetText("WL_String_Status");
            Signal = LanguageLoader.GetText("String_Signal");
            Location = LanguageLoader.GetText("String_Location");
            LastUpdated = LanguageLoader.GetText("String_LastUpdated");
            LocateSelectedLock = LanguageLoader.GetText("WL_LocateLock");
            RefreshGateway = LanguageLoader.GetText("WL_Refresh_Gateway");
            LocateTime = LanguageLoader.GetText("WL_LocateTime");
            StatusRequestQueued = LanguageLoader.GetText("WL_String_Status_Request");
            LockdownArea = LanguageLoader.GetText("String_LockdownArea");
            FirstInArea = LanguageLoader.GetText("StatusView_FirstInAreas");
            ThreatLevel = LanguageLoader.GetText("String_Threat_Level");

            InLockdown = LanguageLoader.GetText("StatusView_InLockdown");
            ActivateLockdown = LanguageLoader.GetText("String_ActivateLockdownContexMenu");
            DeActivateLockdown = LanguageLoader.GetText("String_DeactivateLockdownContexMenu");
            ShowDevice = LanguageLoader.GetText("String_ShowDevice");
            LockdownActivatePrompt = LanguageLoader.GetText("String_LockdownActivatePrompt");
            LockdownDeactivatePrompt = LanguageLoader.GetText("String_LockdownDeactivatePrompt");
            NoAccess = LanguageLoader.GetText("StatusView_NoAccess");

            AreaFAActivatePrompt = LanguageLoader.GetText("String_AreaFAActivatePrompt");
            AreaLockActivatePrompt = LanguageLoader.GetText("String_AreaLockActivatePrompt");
            AreaFADeactivatePrompt = LanguageLoader.GetText("String_AreaFADeactivatePrompt");
            AreaLockDeactivatePrompt = LanguageLoader.GetText("String_AreaLockDeactivatePrompt");
            Active = LanguageLoader.GetText("String_Active");
            ActivateThreatLevel = LanguageLoader.GetText("String_ActivateThreatLevelContexMenu");
            DeActivateThreatLevel = LanguageLoader.GetText("String_DeactivateThreatLevelContexMenu");
            ThreatActivatePrompt = LanguageLoader.GetText("String_ThreatActivatePrompt");
            ThreatDeactivatePrompt = LanguageLoader.GetText("String_ThreatDeactivatePrompt");

            None = LanguageLoader.GetText("String_None");
            All = LanguageLoader.GetText("String_All");
            AllPanels = LanguageLoader.GetText("String_AllPanels");
            AllDoorsReaders = LanguageLoader.GetText("String_All_Readers");
            AllRelays = LanguageLoader.GetText("String_All_Relays");
            AllInputs = LanguageLoader.GetText("String_All_Inputs");
            Gateways = LanguageLoader.GetText("String_Gateway");
            Address = LanguageLoader.GetText("TelratixPanelView_Address");

            // The live-events controller is built and LanguageId is set only when an operator
            // object is in session; otherwise LanguageId keeps 0.
            if (System.Web.HttpContext.Current.Session["CurrentOperator"] != null)
            {
                // The as-cast gives null when the session entry is not a CurrentOperatorClass, so
                // the next two lines need the entry to hold that type.
                CurrentOperatorClass currentUser = System.Web.HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
                LiveEventsController liveEventsController = new LiveEventsController(currentUser.OperatorLoginName);
                LanguageId = currentUser.LanguageId;
            }
        }
    }
}
