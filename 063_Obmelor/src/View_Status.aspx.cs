/*
 * Prepares the status page on its first request. It sets the title and master-page header, records
 * the UI culture name in session, and loads localized captions through LanguageLoader.GetText into
 * public string properties. On postbacks none of this runs, so the properties keep their defaults:
 * null for every string and 0 for LanguageId. When the session holds a current operator, its
 * LanguageId is copied and a LiveEventsController is built with its login name. Each caption is
 * fetched by a fixed key, so renaming a key in the language resources needs the matching change
 * here.
 */
using System;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Services;
using System.Globalization;
using System.Threading;
using Infragistics.WebUI.Misc;
using System.Web.UI;
using VelriRex.KnownObjects;
using Languages = VelriRex.Languages;

public partial class View_Status : BasePage
{
    #region public properties

    /// <summary>
    /// Set from the authenticated request identity, not from the session operator that supplies
    /// LanguageId.
    /// </summary>
    public string OperatorLoginName
    {
        get;
        set;
    }

    /// <summary>
    /// Holds two captions joined by a single space, and is set on the first request only.
    /// </summary>
    public string Loading
    {
        get;
        set;
    }

    /// <summary>
    /// AsUTC, AsReported and AsLocalTime hold captions for the time display options; like every
    /// caption here, they stay null on postbacks.
    /// </summary>
    public string AsUTC
    {
        get;
        set;
    }

    public string AsReported
    {
        get;
        set;
    }

    public string AsLocalTime
    {
        get;
        set;
    }

    public string Refresh
    {
        get;
        set;
    }

    public string TimeFormat
    {
        get;
        set;
    }

    /// <summary>
    /// The interval option captions follow as separate properties; TwoMinutes and FiveMinutes are
    /// declared before the seconds options but are assigned after them.
    /// </summary>
    public string StatusInterval
    {
        get;
        set;
    }

    public string TwoMinutes
    {
        get;
        set;
    }

    public string FiveMinutes
    {
        get;
        set;
    }

    public string FifteenSeconds
    {
        get;
        set;
    }

    public string ThirtySeconds
    {
        get;
        set;
    }

    public string SixtySeconds
    {
        get;
        set;
    }

    public string DeviceStatus
    {
        get;
        set;
    }

    public string LockdownStatus
    {
        get;
        set;
    }

    /// <summary>
    /// Filled from String_Telratix_Status; the property keeps its upper-case spelling.
    /// </summary>
    public string TELRATIXStatus
    {
        get;
        set;
    }

    public string PanelStatus
    {
        get;
        set;
    }

    public string WirelessLocks
    {
        get;
        set;
    }

    public string DeviceControl
    {
        get;
        set;
    }

    public string DeviceFilter
    {
        get;
        set;
    }

    public string GroupName
    {
        get;
        set;
    }

    public string Description
    {
        get;
        set;
    }

    public string DeviceName
    {
        get;
        set;
    }

    public string PanelName
    {
        get;
        set;
    }

    public string PanelNo
    {
        get;
        set;
    }

    public string DeviceNo
    {
        get;
        set;
    }

    public string LastChange
    {
        get;
        set;
    }

    /// <summary>
    /// Read from an EventsGrid_ key rather than a String_ key.
    /// </summary>
    public string UtcOffsetHeaderText
    {
        get;
        set;
    }

    public string ShowMap
    {
        get;
        set;
    }

    public string RemoveDeviceEntry
    {
        get;
        set;
    }

    public string ManualControl
    {
        get;
        set;
    }

    public string MapViewer
    {
        get;
        set;
    }

    public string Close
    {
        get;
        set;
    }

    public string Panel
    {
        get;
        set;
    }

    public string Version
    {
        get;
        set;
    }

    public string COMPort
    {
        get;
        set;
    }

    public string PanelAddress
    {
        get;
        set;
    }

    public string WorkStation
    {
        get;
        set;
    }

    public string MaxCards
    {
        get;
        set;
    }

    public string CardCnt
    {
        get;
        set;
    }

    public string MaxAlp
    {
        get;
        set;
    }

    public string MaxXact
    {
        get;
        set;
    }

    public string Xacts
    {
        get;
        set;
    }

    public string MaxAg
    {
        get;
        set;
    }

    public string AGBlks
    {
        get;
        set;
    }

    public string ExpMem
    {
        get;
        set;
    }

    public string ExpIO
    {
        get;
        set;
    }

    public string ThreadCount
    {
        get;
        set;
    }

    public string PPS
    {
        get;
        set;
    }

    public string ControlledEquipment
    {
        get;
        set;
    }

    public string ControlDevice
    {
        get;
        set;
    }

    public string Number
    {
        get;
        set;
    }

    public string DeviceId
    {
        get;
        set;
    }

    public string Type
    {
        get;
        set;
    }

    public string Status
    {
        get;
        set;
    }

    public string Signal
    {
        get;
        set;
    }

    public string Location
    {
        get;
        set;
    }

    public string LastUpdated
    {
        get;
        set;
    }

    /// <summary>
    /// LocateSelectedLock, RefreshGateway, LocateTime and StatusRequestQueued, as well as Status,
    /// are all read from WL_ keys.
    /// </summary>
    public string LocateSelectedLock
    {
        get;
        set;
    }

    public string RefreshGateway
    {
        get;
        set;
    }

    public string LocateTime
    {
        get;
        set;
    }

    public string StatusRequestQueued
    {
        get;
        set;
    }

    public string LockdownArea
    {
        get;
        set;
    }

    public string FirstInArea
    {
        get;
        set;
    }

    public string ThreatLevel
    {
        get;
        set;
    }

    public string InLockdown
    {
        get;
        set;
    }

    public string ActivateLockdown
    {
        get;
        set;
    }

    public string DeActivateLockdown
    {
        get;
        set;
    }

    public string ShowDevice
    {
        get;
        set;
    }

    /// <summary>
    /// The prompt captions come in activate/deactivate pairs for lockdown, area first-in, area lock
    /// and threat level.
    /// </summary>
    public string LockdownActivatePrompt
    {
        get;
        set;
    }

    public string LockdownDeactivatePrompt
    {
        get;
        set;
    }

    /// <summary>
    /// Read from StatusView_NoAccess, one of the few StatusView_ keys used here.
    /// </summary>
    public string NoAccess
    {
        get;
        set;
    }

    public string AreaFAActivatePrompt
    {
        get;
        set;
    }

    public string AreaLockActivatePrompt
    {
        get;
        set;
    }

    public string AreaFADeactivatePrompt
    {
        get;
        set;
    }

    public string AreaLockDeactivatePrompt
    {
        get;
        set;
    }

    public string Active
    {
        get;
        set;
    }

    public string ActivateThreatLevel
    {
        get;
        set;
    }

    public string DeActivateThreatLevel
    {
        get;
        set;
    }

    public string ThreatActivatePrompt
    {
        get;
        set;
    }

    public string ThreatDeactivatePrompt
    {
        get;
        set;
    }

    /// <summary>
    /// None, All and the All* properties take their text from String_None, String_All and the
    /// String_All* keys, except AllDoorsReaders, which reads String_All_Readers.
    /// </summary>
    public string None
    {
        get;
        set;
    }

    public string All
    {
        get;
        set;
    }

    public string AllPanels
    {
        get;
        set;
    }

    public string AllDoorsReaders
    {
        get;
        set;
    }

    public string AllRelays
    {
        get;
        set;
    }

    public string AllInputs
    {
        get;
        set;
    }

    public string Gateways
    {
        get;
        set;
    }

    public string Address
    {
        get;
        set;
    }

    /// <summary>
    /// Stays 0 unless the session holds a CurrentOperator on the first request.
    /// </summary>
    public int LanguageId
    {
        get;
        set;
    }
    #endregion

    #region Events
    /// <summary>
    /// All work sits inside the first-request branch, so a postback leaves every caption and
    /// LanguageId unset.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The localized title also feeds the master page's PageName label, and the header icon
            // is given a width of 46 pixels.
            this.Title = Languages.LanguageLoader.GetText("String_Status");
            ((MasterPage)this.Master).PageName.Text = this.Title;
            ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Status.ico");
            ((MasterPage)this.Master).ImagePageName.Width = new Unit(46);

            // The session key is spelled CurrentCulutre, so any code reading it back must use
            // exactly that spelling.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            Session["CurrentCulutre"] = culture.Name;

            OperatorLoginName = Context.User.Identity.Name;
            // If PluginLoading resolves to A and String_please_wait to B, Loading becomes "A B".
            Loading = string.Format("{0} {1}", Languages.LanguageLoader.GetText("PluginLoading"), Languages.LanguageLoader.GetText("String_please_wait"));
            AsUTC = Languages.LanguageLoader.GetText("String_AsUTC");
            AsReported = Languages.LanguageLoader.GetText("String_AsReported");
            AsLocalTime = Languages.LanguageLoader.GetText("String_AsLocalTime");
            Refresh = Languages.LanguageLoader.GetText("String_Refresh");
            TimeFormat = Languages.LanguageLoader.GetText("String_TimeFormat");
            StatusInterval = Languages.LanguageLoader.GetText("String_StatusRequestInterval");
            FifteenSeconds = Languages.LanguageLoader.GetText("String_15_Seconds");
            ThirtySeconds = Languages.LanguageLoader.GetText("String_30_Seconds");
            SixtySeconds = Languages.LanguageLoader.GetText("String_60_Seconds");
            TwoMinutes = Languages.LanguageLoader.GetText("String_2_Minutes");
            FiveMinutes = Languages.LanguageLoader.GetText("String_5_Minutes");
            DeviceStatus = Languages.LanguageLoader.GetText("String_Device_Status");
            LockdownStatus = Languages.LanguageLoader.GetText("String_Lockdown_Status");
            TELRATIXStatus = Languages.LanguageLoader.GetText("String_Telratix_Status");
            PanelStatus = Languages.LanguageLoader.GetText("String_Panel_Status");
            WirelessLocks = Languages.LanguageLoader.GetText("String_Wireless_Locks");
            DeviceControl = Languages.LanguageLoader.GetText("String_Device_Control");
            // This key begins with a lowercase "string_" and is passed exactly as written.
            DeviceFilter = Languages.LanguageLoader.GetText("string_DeviceFilter");
            GroupName = Languages.LanguageLoader.GetText("StatusView_Group_Name");
            Description = Languages.LanguageLoader.GetText("String_Description");
            DeviceName = Languages.LanguageLoader.GetText("String_Device_Name");
            PanelName = Languages.LanguageLoader.GetText("String_Panel_Name");
            PanelNo = Languages.LanguageLoader.GetText("String_PanelNo");
            DeviceNo = Languages.LanguageLoader.GetText("StatusView_Dev_No");
            LastChange = Languages.LanguageLoader.GetText("String_LastChange");
            UtcOffsetHeaderText = Languages.LanguageLoader.GetText("EventsGrid_UTCOffset");
            ShowMap = Languages.LanguageLoader.GetText("Mapping_ShowMap");
            RemoveDeviceEntry = Languages.LanguageLoader.GetText("String_Remove_Device_Entry");
            ManualControl = Languages.LanguageLoader.GetText("String_ManualControl");
            MapViewer = Languages.LanguageLoader.GetText("String_Map_Viewer");
            Close = Languages.LanguageLoader.GetText("String_Close");
            Panel = Languages.LanguageLoader.GetText("String_Panel");
            Version = Languages.LanguageLoader.GetText("String_Version");
            COMPort = Languages.LanguageLoader.GetText("String_ComPort");
            PanelAddress = Languages.LanguageLoader.GetText("String_PanelAddress");
            WorkStation = Languages.LanguageLoader.GetText("String_Workstation");
            // The Zenmezo_ keys supply the panel capacity and counter captions.
            MaxCards = Languages.LanguageLoader.GetText("Zenmezo_MaxCards");
            CardCnt = Languages.LanguageLoader.GetText("Zenmezo_CardCnt");
            MaxAlp = Languages.LanguageLoader.GetText("Zenmezo_MaxAlp");
            MaxXact = Languages.LanguageLoader.GetText("Zenmezo_MaxXact");
            Xacts = Languages.LanguageLoader.GetText("Zenmezo_Xacts");
            MaxAg = Languages.LanguageLoader.GetText("Zenmezo_MaxAg");
            AGBlks = Languages.LanguageLoader.GetText("Zenmezo_AgBlks");
            ExpMem = Languages.LanguageLoader.GetText("Zenmezo_ExpMem");
            ExpIO = Languages.LanguageLoader.GetText("Zenmezo_ExpIO");
            ThreadCount = Languages.LanguageLoader.GetText("Zenmezo_ThreadCount");
            PPS = Languages.LanguageLoader.GetText("Zenmezo_PPS");
            ControlledEquipment = Languages.LanguageLoader.GetText("String_Controlled_Equipment");
            ControlDevice = Languages.LanguageLoader.GetText("String_Control_Device");
            Number = Languages.LanguageLoader.GetText("String_Number");
            DeviceId = Languages.LanguageLoader.GetText("String_Device_ID");
            Type = Languages.LanguageLoader.GetText("String_Type");
            // Status reads the WL_ variant of the status caption, not a String_ key.
            Status = Languages.LanguageLoader.GetText("WL_String_Status");
            Signal = Languages.LanguageLoader.GetText("String_Signal");
            Location = Languages.LanguageLoader.GetText("String_Location");
            LastUpdated = Languages.LanguageLoader.GetText("String_LastUpdated");

            LocateSelectedLock = Languages.LanguageLoader.GetText("WL_LocateLock");
            RefreshGateway = Languages.LanguageLoader.GetText("WL_Refresh_Gateway");
            LocateTime = Languages.LanguageLoader.GetText("WL_LocateTime");
            StatusRequestQueued = Languages.LanguageLoader.GetText("WL_String_Status_Request");

            // The lockdown and threat-level captions mix String_ and StatusView_ keys.
            LockdownArea = Languages.LanguageLoader.GetText("String_LockdownArea");
            FirstInArea = Languages.LanguageLoader.GetText("StatusView_FirstInAreas");
            ThreatLevel = Languages.LanguageLoader.GetText("String_Threat_Level");
            InLockdown = Languages.LanguageLoader.GetText("StatusView_InLockdown");
            ActivateLockdown = Languages.LanguageLoader.GetText("String_ActivateLockdownContexMenu");
            DeActivateLockdown = Languages.LanguageLoader.GetText("String_DeactivateLockdownContexMenu");
            ShowDevice = Languages.LanguageLoader.GetText("String_ShowDevice");
            LockdownActivatePrompt = Languages.LanguageLoader.GetText("String_LockdownActivatePrompt");
            LockdownDeactivatePrompt = Languages.LanguageLoader.GetText("String_LockdownDeactivatePrompt");
            NoAccess = Languages.LanguageLoader.GetText("StatusView_NoAccess");
            AreaFAActivatePrompt = Languages.LanguageLoader.GetText("String_AreaFAActivatePrompt");
            AreaLockActivatePrompt = Languages.LanguageLoader.GetText("String_AreaLockActivatePrompt");
            AreaFADeactivatePrompt = Languages.LanguageLoader.GetText("String_AreaFADeactivatePrompt");
            AreaLockDeactivatePrompt = Languages.LanguageLoader.GetText("String_AreaLockDeactivatePrompt");
            Active = Languages.LanguageLoader.GetText("String_Active");
            ActivateThreatLevel = Languages.LanguageLoader.GetText("String_ActivateThreatLevelContexMenu");
            DeActivateThreatLevel = Languages.LanguageLoader.GetText("String_DeactivateThreatLevelContexMenu");
            ThreatActivatePrompt = Languages.LanguageLoader.GetText("String_ThreatActivatePrompt");
            ThreatDeactivatePrompt = Languages.LanguageLoader.GetText("String_ThreatDeactivatePrompt");
            None = Languages.LanguageLoader.GetText("String_None");
            All = Languages.LanguageLoader.GetText("String_All");
            AllPanels = Languages.LanguageLoader.GetText("String_AllPanels");
            AllDoorsReaders = Languages.LanguageLoader.GetText("String_All_Readers");
            AllRelays = Languages.LanguageLoader.GetText("String_All_Relays");
            AllInputs = Languages.LanguageLoader.GetText("String_All_Inputs");
            // Gateways is filled from the singular String_Gateway key, and Address from
            // TelratixPanelView_Address.
            Gateways = Languages.LanguageLoader.GetText("String_Gateway");
            Address = Languages.LanguageLoader.GetText("TelratixPanelView_Address");

            // The session object must be a CurrentOperatorClass, because the as-cast gives null
            // for any other type and the next line dereferences it.
            if (HttpContext.Current.Session["CurrentOperator"] != null)
            {
                CurrentOperatorClass coc = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
                // Built with the session operator's login name, which can differ from
                // OperatorLoginName, since that property comes from the request identity.
                LiveEventsController controller = new LiveEventsController(coc.OperatorLoginName);
                LanguageId = coc.LanguageId;
            }
        }
    }
    #endregion
}
