/*
 * Fills the live events and pending alerts page with text and operator settings on the first
 * request. It sets the master page heading and icon and captions two Infragistics group boxes. It
 * stores dozens of public string properties, each a localized text looked up by resource key
 * through VelriRex.Languages.LanguageLoader.GetText. When the session holds a current operator, a
 * LiveEventsController built from that operator's login name supplies the event count and
 * auto-acknowledge time, RequiredAutoAck is derived from that time, and the operator's language id
 * is copied. Postbacks skip all of this.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class View_LiveEvents : BasePage
{
    // Properties
    protected Infragistics.WebUI.Misc.WebGroupBox groupLiveEvents;
    /// <summary>
    /// Both Infragistics group boxes, groupLiveEvents above and this one, only get captions in
    /// Page_Load on the first load; this class does nothing else with them.
    /// </summary>
    protected Infragistics.WebUI.Misc.WebGroupBox groupPendingAlerts;
    /// <summary>
    /// Number of events reported by LiveEventsController for the session's operator; Page_Load sets
    /// it only on a first load with an operator in session, otherwise it stays 0.
    /// </summary>
    public int EventCount
    {
        get;
        set;
    }

    /// <summary>
    /// Taken from the request's authenticated identity, which is a different source from the
    /// session operator's login name that the controller is built with.
    /// </summary>
    public string OperatorLoginName
    {
        get;
        set;
    }

    /// <summary>
    /// Copied unchanged from LiveEventsController; RequiredAutoAck is derived from it.
    /// </summary>
    public int AutoAckTime
    {
        get;
        set;
    }

    /// <summary>
    /// Derived rather than loaded: Page_Load sets it from AutoAckTime, and it stays false when no
    /// operator is in session.
    /// </summary>
    public bool RequiredAutoAck
    {
        get;
        set;
    }

    /// <summary>
    /// From here down to NotAvailable, each string property holds one localized text that Page_Load
    /// sets from a resource key on the first load; none has an initializer, so each is null until
    /// then.
    /// </summary>
    public string EventBrowse
    {
        get;
        set;
    }

    public string EventTrack
    {
        get;
        set;
    }

    public string DisableAlerts
    {
        get;
        set;
    }

    public string EnableAlerts
    {
        get;
        set;
    }

    public string EventsFilter
    {
        get;
        set;
    }

    public string EventsRespond
    {
        get;
        set;
    }

    public string EventsMap
    {
        get;
        set;
    }

    public string EventsControl
    {
        get;
        set;
    }

    public string EventsRecent
    {
        get;
        set;
    }

    public string EventsPhoto
    {
        get;
        set;
    }

    public string EventsViewRecord
    {
        get;
        set;
    }

    public string EventsShowAll
    {
        get;
        set;
    }

    public string EventsShowAutoAckAll
    {
        get;
        set;
    }

    public string EventsExcept
    {
        get;
        set;
    }

    public string ValidBadge
    {
        get;
        set;
    }

    public string AlertsPendingFilter
    {
        get;
        set;
    }

    public string AlertsAckAlert
    {
        get;
        set;
    }

    public string AlertsAck1All
    {
        get;
        set;
    }

    /// <summary>
    /// Column header texts for the event and alert grids, filled in the GridView headers block of
    /// Page_Load.
    /// </summary>
    public string ClassHeaderText
    {
        get;
        set;
    }

    public string DescriptionHeaderText
    {
        get;
        set;
    }

    public string LocationHeaderText
    {
        get;
        set;
    }

    public string PanelDateTimeHeaderText
    {
        get;
        set;
    }

    public string AcknowledgeAtHeaderText
    {
        get;
        set;
    }

    public string OperatorHeaderText
    {
        get;
        set;
    }

    public string PriorityHeaderText
    {
        get;
        set;
    }

    public string UtcOffsetHeaderText
    {
        get;
        set;
    }

    public string AlertDateTimeHeaderText
    {
        get;
        set;
    }

    public string ShowThis
    {
        get;
        set;
    }

    public string ShowUsage
    {
        get;
        set;
    }

    public string ShowAccessList
    {
        get;
        set;
    }

    public string ShowClassFilter
    {
        get;
        set;
    }

    public string AutoShowOff
    {
        get;
        set;
    }

    public string AutoShowAll
    {
        get;
        set;
    }

    public string AutoShowThisArea
    {
        get;
        set;
    }

    public string PhotoShowOn
    {
        get;
        set;
    }

    public string PhotoShowThis
    {
        get;
        set;
    }

    // Pagination
    public string First
    {
        get;
        set;
    }

    public string Prev
    {
        get;
        set;
    }

    public string Next
    {
        get;
        set;
    }

    public string Last
    {
        get;
        set;
    }

    // End of pagination

    public string Filter
    {
        get;
        set;
    }

    public string DisableAlertMessage
    {
        get;
        set;
    }

    /// <summary>
    /// The only property built from two resource keys rather than one; see the Concat call in
    /// Page_Load.
    /// </summary>
    public string Loading
    {
        get;
        set;
    }

    public string EventResponse
    {
        get;
        set;
    }

    public string RecentResponses
    {
        get;
        set;
    }

    public string EventAcknowledge
    {
        get;
        set;
    }

    public string EventType
    {
        get;
        set;
    }

    public string PanelDateTime
    {
        get;
        set;
    }

    public string AcknowledgeStatus
    {
        get;
        set;
    }

    public string Acknowledged
    {
        get;
        set;
    }

    public string Pending
    {
        get;
        set;
    }

    public string Workstation
    {
        get;
        set;
    }

    public string RespondedOn
    {
        get;
        set;
    }

    public string ResponseMessage
    {
        get;
        set;
    }

    public string Acknowledge
    {
        get;
        set;
    }

    public string WorkstationName
    {
        get;
        set;
    }

    public string MapViewer
    {
        get;
        set;
    }

    public string PreviewPrint
    {
        get;
        set;
    }

    public string Close
    {
        get;
        set;
    }

    public string BadgeHolder
    {
        get;
        set;
    }

    public string TimeSchedule
    {
        get;
        set;
    }

    public string AccessGroup
    {
        get;
        set;
    }

    public string ReaderName
    {
        get;
        set;
    }

    public string ForReader
    {
        get;
        set;
    }

    public string BadgeholdersHavingAccess
    {
        get;
        set;
    }

    public string PhotoViewer
    {
        get;
        set;
    }

    public string ReaderAccessList
    {
        get;
        set;
    }

    public string DeviceName
    {
        get;
        set;
    }

    public string EventCountText
    {
        get;
        set;
    }

    public string PendingAlertCountText
    {
        get;
        set;
    }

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

    public string MinEightChars
    {
        get;
        set;
    }

    public string Alert
    {
        get;
        set;
    }

    public string ArchiveInformation
    {
        get;
        set;
    }

    public string NotAvailable
    {
        get;
        set;
    }

    /// <summary>
    /// Copied from the session's CurrentOperatorClass; it stays 0 when no operator is stored in
    /// session.
    /// </summary>
    public int LanguageId { get; set; }

    /// <summary>
    /// All work sits inside the IsPostBack check, so this method sets none of the properties or
    /// captions on a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The chained assignment gives the page Title and the master page's PageName label the
            // same localized text.
            Master.PageName.Text = Title = VelriRex.Languages.LanguageLoader.GetText("String_EventsPendingAlerts");

            // ResolveClientUrl turns the application-relative icon path into a URL the browser can
            // resolve from this page.
            Master.ImagePageName.ImageUrl = ResolveClientUrl("Images/Grid.ico");
            // A Unit built from an int is measured in pixels, so the page icon is 46 pixels wide.
            Master.ImagePageName.Width = new System.Web.UI.WebControls.Unit(46);

            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // The current thread's UI culture name, for example en-US, is stored in session under
            // the exact key CurrentCulutre; any code reading it must use that same key.
            Session["CurrentCulutre"] = ci.Name;

            // To Grid
            EventBrowse = VelriRex.Languages.LanguageLoader.GetText("String_Browse");
            EventTrack = VelriRex.Languages.LanguageLoader.GetText("Links_Track");
            
            OperatorLoginName = Context.User.Identity.Name;
            
            // Each GetText call maps one resource key to text in the current language. Keys and
            // properties are paired one to one, so a new label needs both a property and a line
            // here.
            EventsFilter = VelriRex.Languages.LanguageLoader.GetText("EventGridView_FilterEvents");
            EventsRespond = VelriRex.Languages.LanguageLoader.GetText("EventGridView_Respond");
            EventsMap = VelriRex.Languages.LanguageLoader.GetText("String_Map");
            EventsControl = VelriRex.Languages.LanguageLoader.GetText("String_Control");
            EventsRecent = VelriRex.Languages.LanguageLoader.GetText("String_Recent");
            EventsPhoto = VelriRex.Languages.LanguageLoader.GetText("String_Photo");
            EventsViewRecord = VelriRex.Languages.LanguageLoader.GetText("EventGridView_ViewRecord");
            EventsShowAll = VelriRex.Languages.LanguageLoader.GetText("String_Show_All");
            EventsShowAutoAckAll = VelriRex.Languages.LanguageLoader.GetText("EventGridView_AutoAckAll");
            EventsExcept = VelriRex.Languages.LanguageLoader.GetText("String_Except");
            ValidBadge = VelriRex.Languages.LanguageLoader.GetText("Data_Valid_Badge");
            // End events grid

            // Alerts
            AlertsPendingFilter = VelriRex.Languages.LanguageLoader.GetText("AlertGridView_Filter");
            // Alert grid texts; DisableAlerts and EnableAlerts are declared among the event
            // properties further up but are filled here.
            AlertsAckAlert = VelriRex.Languages.LanguageLoader.GetText("AlertGridView_AckAlert");
            AlertsAck1All = VelriRex.Languages.LanguageLoader.GetText("AlertGridView_AckAll");
            DisableAlerts = VelriRex.Languages.LanguageLoader.GetText("AlertGridView_DisableAlerts");
            EnableAlerts = VelriRex.Languages.LanguageLoader.GetText("AlertGridView_EnableAlerts");
            // End alerts

            // GridView headers
            ClassHeaderText = VelriRex.Languages.LanguageLoader.GetText("String_Class");
            DescriptionHeaderText = VelriRex.Languages.LanguageLoader.GetText("String_Description");
            LocationHeaderText = VelriRex.Languages.LanguageLoader.GetText("String_Location");
            PanelDateTimeHeaderText = VelriRex.Languages.LanguageLoader.GetText("String_PanelDateTime");
            AcknowledgeAtHeaderText = VelriRex.Languages.LanguageLoader.GetText("String_AcknowledgedAt");
            OperatorHeaderText = VelriRex.Languages.LanguageLoader.GetText("String_Operator");
            PriorityHeaderText = VelriRex.Languages.LanguageLoader.GetText("String_Priority");
            UtcOffsetHeaderText = VelriRex.Languages.LanguageLoader.GetText("EventsGrid_UTCOffset");
            AlertDateTimeHeaderText = VelriRex.Languages.LanguageLoader.GetText("AlertGridView_Alert_DateTime");
            // End

            // Buttons
            ShowThis = VelriRex.Languages.LanguageLoader.GetText("String_ShowThis");
            ShowUsage = VelriRex.Languages.LanguageLoader.GetText("String_ShowUsage");
            ShowAccessList = VelriRex.Languages.LanguageLoader.GetText("String_Show_Access_List");
            ShowClassFilter = VelriRex.Languages.LanguageLoader.GetText("String_Show_Filter");
            AutoShowOff = VelriRex.Languages.LanguageLoader.GetText("String_AutoShowOff");
            AutoShowAll = VelriRex.Languages.LanguageLoader.GetText("String_AutoShowAll");
            AutoShowThisArea = VelriRex.Languages.LanguageLoader.GetText("String_AutoShowThisArea");
            PhotoShowOn = VelriRex.Languages.LanguageLoader.GetText("String_PhotoShowOn");
            PhotoShowThis = VelriRex.Languages.LanguageLoader.GetText("String_PhotoShowThis");
            Filter = VelriRex.Languages.LanguageLoader.GetText("String_Filter");
            DisableAlertMessage = VelriRex.Languages.LanguageLoader.GetText("DisableAlertMessage");
            // string.Concat joins the two looked-up texts with a single space, so if either text
            // is empty the result begins or ends with that space.
            Loading = string.Concat(VelriRex.Languages.LanguageLoader.GetText("PluginLoading"), " ",
            VelriRex.Languages.LanguageLoader.GetText("String_please_wait"));
            // End

            // Event Response
            EventResponse = VelriRex.Languages.LanguageLoader.GetText("Mapping_EventResponse");
            RecentResponses = VelriRex.Languages.LanguageLoader.GetText("Mapping_RecentResponses");
            EventAcknowledge = VelriRex.Languages.LanguageLoader.GetText("GridView_Event_Acknowledge");
            EventType = VelriRex.Languages.LanguageLoader.GetText("String_Event_Type");
            PanelDateTime = VelriRex.Languages.LanguageLoader.GetText("String_Panel_Date_Time");
            AcknowledgeStatus = VelriRex.Languages.LanguageLoader.GetText("String_AcknowledgeStatus");
            Acknowledged = VelriRex.Languages.LanguageLoader.GetText("String_Acknowledged");
            Pending = VelriRex.Languages.LanguageLoader.GetText("String_Pending");
            Workstation = VelriRex.Languages.LanguageLoader.GetText("String_Workstation");
            RespondedOn = VelriRex.Languages.LanguageLoader.GetText("String_Responded_On");
            ResponseMessage = VelriRex.Languages.LanguageLoader.GetText("Mapping_ResponseMessage");
            Acknowledge = VelriRex.Languages.LanguageLoader.GetText("String_Acknowledge");
            WorkstationName = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_Workstation_Name");
            // End

            // To Map Viewer
            MapViewer = VelriRex.Languages.LanguageLoader.GetText("String_Map_Viewer");
            PreviewPrint = VelriRex.Languages.LanguageLoader.GetText("ShowUsageView_Print");
            Close = VelriRex.Languages.LanguageLoader.GetText("String_Close");

            BadgeHolder = VelriRex.Languages.LanguageLoader.GetText("String_BadgeHolder");
            TimeSchedule = VelriRex.Languages.LanguageLoader.GetText("String_TimeSchedule");
            AccessGroup = VelriRex.Languages.LanguageLoader.GetText("String_AccessGroup");
            ReaderName = VelriRex.Languages.LanguageLoader.GetText("String_ReaderName");
            // End Map Viewer

            // Control
            ForReader = VelriRex.Languages.LanguageLoader.GetText("AccessGroupsView_ForReader");
            BadgeholdersHavingAccess = VelriRex.Languages.LanguageLoader.GetText("AccessGroupsView_BadgeholdersHavingAccess");
            // End Control

            // To Photo Viewer
            PhotoViewer = VelriRex.Languages.LanguageLoader.GetText("String_Photo_Viewer");
            ReaderAccessList = VelriRex.Languages.LanguageLoader.GetText("Report_Badges_ReaderAccessList");
            DeviceName = VelriRex.Languages.LanguageLoader.GetText("String_Device_Name");
            // End Photo Viewer

            // Pagination
            First = VelriRex.Languages.LanguageLoader.GetText("String_First");
            Prev = VelriRex.Languages.LanguageLoader.GetText("String_Prev");
            Next = VelriRex.Languages.LanguageLoader.GetText("String_Next");
            Last = VelriRex.Languages.LanguageLoader.GetText("String_Last");
            // End Pagination

            // Pages Counts
            EventCountText = VelriRex.Languages.LanguageLoader.GetText("EventGridView_EventCount");
            PendingAlertCountText = VelriRex.Languages.LanguageLoader.GetText("AlertGridView_PendingAlertCount");
            // End 

            groupLiveEvents.Text = VelriRex.Languages.LanguageLoader.GetText("String_LiveEvents");
            // Unlike the properties, the two group boxes get their captions directly as control
            // Text.
            groupPendingAlerts.Text = VelriRex.Languages.LanguageLoader.GetText("String_Alerts");

            AsUTC = VelriRex.Languages.LanguageLoader.GetText("String_AsUTC");
            AsReported = VelriRex.Languages.LanguageLoader.GetText("String_AsReported");
            AsLocalTime = VelriRex.Languages.LanguageLoader.GetText("String_AsLocalTime");
                
            MinEightChars = VelriRex.Languages.LanguageLoader.GetText("String_Please_enter_8_characters");
            Alert = VelriRex.Languages.LanguageLoader.GetText("String_Alert");
            ArchiveInformation = VelriRex.Languages.LanguageLoader.GetText("String_Archive_Information");

            NotAvailable = VelriRex.Languages.LanguageLoader.GetText("String_Not_Available");

            // Operator-dependent values are filled only when a CurrentOperator entry exists.
            // Otherwise EventCount, AutoAckTime and LanguageId keep 0 and RequiredAutoAck stays
            // false.
            if (System.Web.HttpContext.Current.Session["CurrentOperator"] != null)
            {
                // The as cast gives null for a value of another type, so the block relies on the
                // session entry being a CurrentOperatorClass.
                VelriRex.KnownObjects.CurrentOperatorClass currentOperator =
                    System.Web.HttpContext.Current.Session["CurrentOperator"] as
                        VelriRex.KnownObjects.CurrentOperatorClass;
                // The controller is built from the session operator's login name, not from
                // OperatorLoginName. Its EventCount and AutoAckTime are read right after
                // construction.
                LiveEventsController controller = new LiveEventsController(currentOperator.OperatorLoginName);
                this.EventCount = controller.EventCount;
                this.AutoAckTime = controller.AutoAckTime;
                // Both bounds are exclusive. An AutoAckTime of 1 or 60 makes this true, while 0, a
                // negative value, 999 or 1200 make it false.
                this.RequiredAutoAck = controller.AutoAckTime > 0 && controller.AutoAckTime < 999;
                // LanguageId comes from the session operator, while every text above comes from
                // LanguageLoader, which is called without any language id.
                this.LanguageId = currentOperator.LanguageId;
            }
        }
    }
}
