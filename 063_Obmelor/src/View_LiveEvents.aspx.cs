/*
 * Code-behind for a page that shows live events and pending alerts. On the first, non-postback
 * request, Page_Load fills a long set of public string properties with localized text looked up by
 * key through LanguageLoader. It also titles the master page and the two group controls, and
 * records the UI culture name in session. When the session holds a current operator, a
 * LiveEventsController built from that operator's login name supplies the event count and
 * auto-acknowledge time, and RequiredAutoAck is derived from the latter.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.UI.WebControls;

using VelriRex.KnownObjects;
using VelriRex.Languages;

public partial class View_LiveEvents : BasePage
{
    /// <summary>
    /// Filled from the controller only when the session holds a current operator; otherwise it
    /// stays 0.
    /// </summary>
    public int EventCount { get; set; }
    /// <summary>
    /// Taken from the authenticated request identity, while the controller below is built from the
    /// login name stored on the session operator.
    /// </summary>
    public string OperatorLoginName { get; set; }
    /// <summary>
    /// Copied from the controller; RequiredAutoAck is derived from its range.
    /// </summary>
    public int AutoAckTime { get; set; }
    /// <summary>
    /// True only when AutoAckTime lies strictly between 0 and 999, so 0, negatives and 999 or above
    /// all give false.
    /// </summary>
    public bool RequiredAutoAck { get; set; }
    /// <summary>
    /// This and the following string properties each hold one localized text, set once in Page_Load
    /// from a fixed resource key. A page object is created per request and nothing sets them on
    /// postback, so on postbacks they are null.
    /// </summary>
    public string EventBrowse { get; set; }
    public string EventTrack { get; set; }
    public string DisableAlerts { get; set; }
    public string EnableAlerts { get; set; }
    public string EventsFilter { get; set; }
    public string EventsRespond { get; set; }
    public string EventsMap { get; set; }
    public string EventsControl { get; set; }
    public string EventsRecent { get; set; }
    public string EventsPhoto { get; set; }
    public string EventsViewRecord { get; set; }
    public string EventsShowAll { get; set; }
    public string EventsShowAutoAckAll { get; set; }
    public string AlertsPendingFilter { get; set; }
    public string AlertsAckAlert { get; set; }
    public string AlertsAck1All { get; set; }
    public string ClassHeaderText { get; set; }
    public string DescriptionHeaderText { get; set; }
    public string LocationHeaderText { get; set; }
    public string PanelDateTimeHeaderText { get; set; }
    public string AcknowledgeAtHeaderText { get; set; }
    public string OperatorHeaderText { get; set; }
    public string PriorityHeaderText { get; set; }
    public string UtcOffsetHeaderText { get; set; }
    public string AlertDateTimeHeaderText { get; set; }
    public string ShowThis { get; set; }
    public string ShowUsage { get; set; }
    public string ShowAccessList { get; set; }
    public string ShowClassFilter { get; set; }
    public string AutoShowOff { get; set; }
    public string AutoShowAll { get; set; }
    public string AutoShowThisArea { get; set; }
    public string PhotoShowOn { get; set; }
    public string PhotoShowThis { get; set; }
    public string First { get; set; }
    public string Prev { get; set; }
    public string Next { get; set; }
    public string Last { get; set; }
    public string Filter { get; set; }
    public string DisableAlertMessage { get; set; }
    public string Loading { get; set; }
    public string EventResponse { get; set; }
    public string RecentResponses { get; set; }
    public string EventAcknowledge { get; set; }
    public string EventType { get; set; }
    public string PanelDateTime { get; set; }
    public string AcknowledgeStatus { get; set; }
    public string Acknowledged { get; set; }
    public string Workstation { get; set; }
    public string RespondedOn { get; set; }
    public string ResponseMessage { get; set; }
    public string Acknowledge { get; set; }
    public string WorkstationName { get; set; }
    public string MapViewer { get; set; }
    public string PreviewPrint { get; set; }
    public string Close { get; set; }
    public string BadgeHolder { get; set; }
    public string TimeSchedule { get; set; }
    public string AccessGroup { get; set; }
    public string ReaderName { get; set; }
    public string ForReader { get; set; }
    public string BadgeholdersHavingAccess { get; set; }
    public string PhotoViewer { get; set; }
    public string ReaderAccessList { get; set; }
    public string DeviceName { get; set; }
    public string EventCountText { get; set; }
    public string PendingAlertCountText { get; set; }
    public string AsUTC { get; set; }
    public string AsReported { get; set; }
    public string AsLocalTime { get; set; }
    public string MinEightChars { get; set; }
    public string Alert { get; set; }
    public string ArchiveInformation { get; set; }
    public string NotAvailable { get; set; }
    /// <summary>
    /// Comes from the session operator, not from the thread culture, and remains 0 when there is no
    /// session operator.
    /// </summary>
    public int LanguageId { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Every assignment below sits inside this check, so a postback leaves all of the page's
        // properties at their defaults.
        if (!IsPostBack)
        {
            // Hard cast: the page's master must be this MasterPage type, or an
            // InvalidCastException is thrown before any text is loaded.
            MasterPage master = (MasterPage)Master;
            // The chained assignment gives the browser title and the master's page-name label the
            // same localized text.
            master.PageName.Text = Title = LanguageLoader.GetText("String_EventsPendingAlerts");
            master.ImagePageName.ImageUrl = ResolveClientUrl("Images/Grid.ico");
            // Unit(int) is a pixel unit, so the header icon is 46 pixels wide.
            master.ImagePageName.Width = new Unit(46);

            // The request thread's UI culture is read here, and its name (for example en-US) is
            // stored in session under the key exactly as spelled. Any code reading it back must
            // use the same key.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            Session["CurrentCulutre"] = culture.Name;

            EventBrowse = LanguageLoader.GetText("String_Browse");
            EventTrack = LanguageLoader.GetText("Links_Track");
            OperatorLoginName = Context.User.Identity.Name;
            EventsFilter = LanguageLoader.GetText("EventGridView_FilterEvents");
            EventsRespond = LanguageLoader.GetText("EventGridView_Respond");
            EventsMap = LanguageLoader.GetText("String_Map");
            EventsControl = LanguageLoader.GetText("String_Control");
            EventsRecent = LanguageLoader.GetText("String_Recent");
            EventsPhoto = LanguageLoader.GetText("String_Photo");
            EventsViewRecord = LanguageLoader.GetText("EventGridView_ViewRecord");
            EventsShowAll = LanguageLoader.GetText("String_Show_All");
            EventsShowAutoAckAll = LanguageLoader.GetText("EventGridView_AutoAckAll");
            AlertsPendingFilter = LanguageLoader.GetText("AlertGridView_Filter");
            AlertsAckAlert = LanguageLoader.GetText("AlertGridView_AckAlert");
            AlertsAck1All = LanguageLoader.GetText("AlertGridView_AckAll");
            DisableAlerts = LanguageLoader.GetText("AlertGridView_DisableAlerts");
            EnableAlerts = LanguageLoader.GetText("AlertGridView_EnableAlerts");
            ClassHeaderText = LanguageLoader.GetText("String_Class");
            DescriptionHeaderText = LanguageLoader.GetText("String_Description");
            LocationHeaderText = LanguageLoader.GetText("String_Location");
            PanelDateTimeHeaderText = LanguageLoader.GetText("String_PanelDateTime");
            AcknowledgeAtHeaderText = LanguageLoader.GetText("String_AcknowledgedAt");
            OperatorHeaderText = LanguageLoader.GetText("String_Operator");
            PriorityHeaderText = LanguageLoader.GetText("String_Priority");
            UtcOffsetHeaderText = LanguageLoader.GetText("EventsGrid_UTCOffset");
            AlertDateTimeHeaderText = LanguageLoader.GetText("AlertGridView_Alert_DateTime");
            ShowThis = LanguageLoader.GetText("String_ShowThis");
            ShowUsage = LanguageLoader.GetText("String_ShowUsage");
            ShowAccessList = LanguageLoader.GetText("String_Show_Access_List");
            ShowClassFilter = LanguageLoader.GetText("String_Show_Filter");
            AutoShowOff = LanguageLoader.GetText("String_AutoShowOff");
            AutoShowAll = LanguageLoader.GetText("String_AutoShowAll");
            AutoShowThisArea = LanguageLoader.GetText("String_AutoShowThisArea");
            PhotoShowOn = LanguageLoader.GetText("String_PhotoShowOn");
            PhotoShowThis = LanguageLoader.GetText("String_PhotoShowThis");
            Filter = LanguageLoader.GetText("String_Filter");
            DisableAlertMessage = LanguageLoader.GetText("DisableAlertMessage");
            // Joins two localized texts with one space: the loading text followed by the
            // please-wait text.
            Loading = string.Format("{0} {1}", LanguageLoader.GetText("PluginLoading"), LanguageLoader.GetText("String_please_wait"));
            EventResponse = LanguageLoader.GetText("Mapping_EventResponse");
            RecentResponses = LanguageLoader.GetText("Mapping_RecentResponses");
            EventAcknowledge = LanguageLoader.GetText("GridView_Event_Acknowledge");
            EventType = LanguageLoader.GetText("String_Event_Type");
            PanelDateTime = LanguageLoader.GetText("String_Panel_Date_Time");
            AcknowledgeStatus = LanguageLoader.GetText("String_AcknowledgeStatus");
            Acknowledged = LanguageLoader.GetText("String_Acknowledged");
            Workstation = LanguageLoader.GetText("String_Workstation");
            RespondedOn = LanguageLoader.GetText("String_Responded_On");
            ResponseMessage = LanguageLoader.GetText("Mapping_ResponseMessage");
            Acknowledge = LanguageLoader.GetText("String_Acknowledge");
            WorkstationName = LanguageLoader.GetText("SystemSettings_Workstation_Name");
            MapViewer = LanguageLoader.GetText("String_Map_Viewer");
            PreviewPrint = LanguageLoader.GetText("ShowUsageView_Print");
            Close = LanguageLoader.GetText("String_Close");
            BadgeHolder = LanguageLoader.GetText("String_BadgeHolder");
            TimeSchedule = LanguageLoader.GetText("String_TimeSchedule");
            AccessGroup = LanguageLoader.GetText("String_AccessGroup");
            ReaderName = LanguageLoader.GetText("String_ReaderName");
            ForReader = LanguageLoader.GetText("AccessGroupsView_ForReader");
            BadgeholdersHavingAccess = LanguageLoader.GetText("AccessGroupsView_BadgeholdersHavingAccess");
            PhotoViewer = LanguageLoader.GetText("String_Photo_Viewer");
            ReaderAccessList = LanguageLoader.GetText("Report_Badges_ReaderAccessList");
            DeviceName = LanguageLoader.GetText("String_Device_Name");
            First = LanguageLoader.GetText("String_First");
            Prev = LanguageLoader.GetText("String_Prev");
            Next = LanguageLoader.GetText("String_Next");
            Last = LanguageLoader.GetText("String_Last");
            EventCountText = LanguageLoader.GetText("EventGridView_EventCount");
            PendingAlertCountText = LanguageLoader.GetText("AlertGridView_PendingAlertCount");
            // These two set control text directly instead of going through page properties.
            groupLiveEvents.Text = LanguageLoader.GetText("String_LiveEvents");
            groupPendingAlerts.Text = LanguageLoader.GetText("String_Alerts");
            AsUTC = LanguageLoader.GetText("String_AsUTC");
            AsReported = LanguageLoader.GetText("String_AsReported");
            AsLocalTime = LanguageLoader.GetText("String_AsLocalTime");
            MinEightChars = LanguageLoader.GetText("String_Please_enter_8_characters");
            Alert = LanguageLoader.GetText("String_Alert");
            ArchiveInformation = LanguageLoader.GetText("String_Archive_Information");
            NotAvailable = LanguageLoader.GetText("String_Not_Available");

            // Without this session entry the controller is never created, and EventCount,
            // AutoAckTime, RequiredAutoAck and LanguageId keep their defaults.
            if (HttpContext.Current.Session["CurrentOperator"] != null)
            {
                CurrentOperatorClass currentOperator = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
                // EventCount and AutoAckTime are read from the controller right after
                // construction.
                LiveEventsController controller = new LiveEventsController(currentOperator.OperatorLoginName);
                EventCount = controller.EventCount;
                AutoAckTime = controller.AutoAckTime;
                // Worked values: AutoAckTime 30 gives true, 0 gives false and 999 gives false.
                RequiredAutoAck = controller.AutoAckTime > 0 && controller.AutoAckTime < 999;
                LanguageId = currentOperator.LanguageId;
            }
        }
    }
}
