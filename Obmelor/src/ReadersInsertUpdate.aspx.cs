/*
 * Drives a web form that creates or edits one reader, with a ReaderController kept in session as
 * the state shared between requests. OnInit reuses the session controller on postbacks or creates
 * one on a first request, and Page_Load then loads the object named by caObjectID or creates a new
 * device and binds it. SetDataBindings fills the controls from the controller's write data and
 * caches the panel and schedule lookups in session for postback rebinding. Client callbacks answer
 * panel changes and reader-number checks, and elevator relay and floor choices live in session per
 * access group. Saving validates, copies the controls back through BindDataFromControls, saves,
 * updates partitions and access groups, then redirects.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using System.Data;
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using System.Linq;
using System.Collections;
using Infragistics.Web.UI.GridControls;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Infragistics.Web.UI.LayoutControls;
using System.Web.Services;
using Telratix.Common;
using Languages = VelriRex.Languages;

public partial class Configuration_Readers_ReadersInsertUpdate : BasePage, ICallbackEventHandler
{
    #region Variable Declaration Section 

    // STRING VARIABLE DECLARATION
    string _cfmMsg = string.Empty;
    /// <summary>
    /// Like the other message strings in this region, this holds text only on a first request, when
    /// Page_PreRender calls SetLanguageResource. A postback builds a new page object in which it
    /// starts as an empty string again.
    /// </summary>
    string taerrMsg = string.Empty;
    string readerExistMessage = string.Empty;
    public string _panelNameRequired = string.Empty;
    public string _readerNameRequired = string.Empty;
    public string _readerMultiBadge = string.Empty;
    string _validCommonCode = string.Empty;
    string _save = string.Empty;
    string _cancel = string.Empty;

    /// <summary>
    /// The confirmation text joins two resource strings with a single space. It is read-only here
    /// and is filled only by SetLanguageResource.
    /// </summary>
    public string CFMMsg
    {
        get
        {
            return _cfmMsg;
        }
    }
    public string TAerrMsg
    {
        get
        {
            return taerrMsg;
        }
    }

    /// <summary>
    /// Unlike CFMMsg and TAerrMsg, the validation and message strings from here down have setters,
    /// so other code can replace the text after SetLanguageResource has filled it.
    /// </summary>
    public string ReaderExistMessage
    {
        get { return readerExistMessage; }
        set { readerExistMessage = value; }
    }

    public string PanelNameRequired
    {
        get { return _panelNameRequired; }
        set { _panelNameRequired = value; }
    }
    public string ReaderNameRequired
    {
        get { return _readerNameRequired; }
        set { _readerNameRequired = value; }
    }

    public string ReaderMultiBadge
    {
        get { return _readerMultiBadge; }
        set { _readerMultiBadge = value; }
    }

    public string ValidCommonCode
    {
        get { return _validCommonCode; }
        set { _validCommonCode = value; }
    }


    public string Save
    {
        get
        {
            return _save;
        }
    }
    public string Cancel
    {
        get
        {
            return _cancel;
        }
    }

    /// <summary>
    /// These panel types count as legacy in ResetControlsForLegacyOrGenOne, which tests membership
    /// with Array.IndexOf. Any panel type not listed counts as a newer generation, so adding a type
    /// here hides the vehicle tag link for that type.
    /// </summary>
    private int[] _LegacyPanels = new int[] { 1, 2, 4 };
    #endregion

    #region "Private variables"

    // controller object
    ReaderController _controller = null;

    /// <summary>
    /// This holds the second field of the callback argument. RaiseCallbackEvent sets it and
    /// neReaderNo_Check reads it in the same callback request. A value of 1 means a panel change,
    /// and any other value means a reader-number check.
    /// </summary>
    int _CallBackIndex;

    // used in callback event
    int callback_ReaderNo;
    /// <summary>
    /// This is the reader number the client had before the one being tested. neReaderNo_Check uses
    /// it to rebuild the device defaults when the new number is already taken.
    /// </summary>
    int old_callback_ReaderNo;

    /// <summary>
    /// BindDataFromControls sets this from the chosen source item, and AssignReaderToAG uses it and
    /// then clears it during the same save request. A null or "0" value means there is nothing to
    /// assign.
    /// </summary>
    private string savedAssignReaderToAG;
    /// <summary>
    /// This records whether the reader was new when the source was captured, so AssignReaderToAG
    /// can pass Insert or Update to the controller.
    /// </summary>
    private bool wasAddingNewAssignReaderToAG;

    /// <summary>
    /// This is loaded from Session["previousSelectedValue"] in the elevator-server handler. A page
    /// field does not survive a postback, so session holds the real value between requests.
    /// </summary>
    private int _previousSelectedValue;

    #endregion

    #region Public properties

    /// <summary>
    /// Instance of controller.
    /// </summary>
    public ReaderController Controller
    {
        // This is null until SetUpData runs in OnInit, and it stays null on a postback that found
        // no controller in session.
        get { return _controller; }
    }

    /// <summary>
    /// This maps an access group number, as a string, to a comma-joined list of relay values, such
    /// as "3" to "1,4". CheckRelays fills it and stores it in session, and later handlers read the
    /// session copy rather than this field.
    /// </summary>
    private Hashtable elevHash = new Hashtable();
    /// <summary>
    /// This maps a relay value to the index of its item in clbElevators, both as strings.
    /// SetRelayCheckBoxes uses it to tick the right list items.
    /// </summary>
    private Hashtable relayHash = new Hashtable();
    /// <summary>
    /// This maps an access group number to "^"-joined floor entries in the "[floor, mask]" form
    /// that CheckFloors builds and SetElevFloorHash updates.
    /// </summary>
    private Hashtable elevFloorHash = new Hashtable();
    /// <summary>
    /// This is loaded from Session["floorHash"], and the code only tests whether it is non-empty
    /// before it applies floor entries.
    /// </summary>
    private Hashtable floorHash = new Hashtable();
    Hashtable reverseFloorHash = new Hashtable();

    /// <summary>
    /// This method will help in filling the controller object.
    /// </summary>
    private void SetUpData()
    {
        // set up controller
        if (Page.IsPostBack)
        {
            // On a postback the controller must already be in session. If it is missing or has the
            // wrong type, the master page's redirectToLogin is called and _controller stays null.
            if (Session["Controller"] != null && Session["Controller"] is ReaderController)
            {
                // The same controller instance is reused on every postback, so edits to its write
                // data persist between requests until clearSessions removes it.
                _controller = (ReaderController)Session["Controller"];
            }
            else
            {
                ((MasterPage)Master).redirectToLogin();
            }
        }
        else
        {
            // A first request always starts a fresh controller and replaces any controller an
            // earlier visit left in session.
            _controller = new ReaderController();
            //add our session state variable
            Session["Controller"] = _controller;
            // The data-binding callback is attached only once, when the controller is created.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    /// <summary>
    /// OnInit
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        // The base Init runs first, and then SetUpData. Everything after this, including the combo
        // Init handlers, can rely on _controller being set.
        base.OnInit(e);
        // This must run before setComboInitializeEevet and before any code reads Controller,
        // because those read the controller from this field.
        SetUpData();
        // The Init handlers rebind combo items from session lookups so drop-downs keep their items
        // on postbacks.
        setComboInitializeEevet();

        // Field security is built once, on the first request, and stored in ViewState. Later
        // postbacks read it back from ViewState instead of rebuilding it.
        if (!IsPostBack)
        {
            SetSecurityKeys();
        }
    }

    /// <summary>
    /// This binds the panel combo and six of the schedule combos from the session lookups.
    /// cboEnabledTimeSchedule is not bound here and gets its source only in
    /// SetDropDownDataBindings.
    /// </summary>
    private void setComboInitializeEevet()
    {
        cboPanelType_InitializeDataSource(cboPanelType, EventArgs.Empty);
        ComboTimeZone_InitializeDataSource(CboCardOnlyTimeSchedule, EventArgs.Empty);
        ComboTimeZone_InitializeDataSource(CboFreeAccessTimeSchedule, EventArgs.Empty);
        ComboTimeZone_InitializeDataSource(CboDegradeModeTimeSchedule, EventArgs.Empty);
        ComboTimeZone_InitializeDataSource(cbocardpinSchedule_doorcontrol, EventArgs.Empty);
        ComboTimeZone_InitializeDataSource(cboCommonCodeSchedule_doorControl, EventArgs.Empty);
        ComboTimeZone_InitializeDataSource(CboOTLEnabledScheduled, EventArgs.Empty);
    }

    /// <summary>
    /// The sender is cast to WebDropDown. A sender of another type, or no schedule lookup in
    /// session, leaves the combo untouched.
    /// </summary>
    private void ComboTimeZone_InitializeDataSource(object sender, EventArgs e)
    {
        WebDropDown combo = sender as WebDropDown;

        // SetDataBindings stores this lookup after OnInit has already run. On a first request this
        // therefore binds only if an earlier page left the lookup in session.
        if (Session["mtimezonlookup"] != null && combo != null)
        {
            // Binding uses the DefaultView of table 0, so any sort or filter on that view carries
            // into the combo items.
            combo.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0].DefaultView;
            combo.DataBind();
        }
    }

    /// <summary>
    /// The sender is ignored, and cboPanelType is always the combo that gets bound.
    /// </summary>
    private void cboPanelType_InitializeDataSource(object sender, EventArgs e)
    {
        // Panel
        if (Session["panellookup"] != null)
        {
            cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0].DefaultView;
            cboPanelType.DataBind();
        }
    }

    /// <summary>
    /// PreRender runs after Page_Load, so on a first request the texts are set after
    /// SetDataBindings has chosen what is visible. These texts are not set again on postbacks.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
            // The descriptions are for the controller's current panel, which on a new reader is
            // the panel preselected in SetDataBindings.
            DisplayCatCounterDescriptions(_controller.PnlRef, this.gboCategoryCounters);
        }
    }

    private void SetLanguageResource()
    {
        // The confirmation is two resource texts joined by one space, so the text order depends on
        // both resource entries.
        _cfmMsg = Languages.LanguageLoader.GetText("ReaderView_AssignReaderToAG1") + " " + Languages.LanguageLoader.GetText("ReaderView_AssignReaderToAG2");
        taerrMsg = Languages.LanguageLoader.GetText("ReaderView_CannotUseTA");
        readerExistMessage = Languages.LanguageLoader.GetText("ReaderView_ReaderExists");
        // The result has the shape "<validation failed>: <panel name> <is required>", with the
        // second part built from two resource texts joined by a space.
        _panelNameRequired = string.Format("{0}: {1}", Languages.LanguageLoader.GetText("String_ValidationFailed"), Languages.LanguageLoader.GetText("String_Panel_Name") + " " + Languages.LanguageLoader.GetText("String_IsRequired"));
        _readerNameRequired = string.Format("{0}: {1}", Languages.LanguageLoader.GetText("String_ValidationFailed"), Languages.LanguageLoader.GetText("String_ReaderName") + " " + Languages.LanguageLoader.GetText("String_IsRequired"));
        _readerMultiBadge = Languages.LanguageLoader.GetText("ReaderView_MultiBadge");
        _validCommonCode = Languages.LanguageLoader.GetText("String_Enter_Valid_Common_Code");
        _save = Languages.LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = Languages.LanguageLoader.GetText("String_Toolbar_Cancel");

        SetLangaugeGeneralTab();
        SetLanguageDoorControlTab();
        SetLanguageOptionsTab();
        SetLanguageCategoryCounters();
        SetLanguagePrioritiesTab();
        SetLanguageElevatorAccess();
        SetLanguageMap();
        SetLanguageLocationRemarks();
    }

    private void SetLanguageElevatorAccess()
    {
        // Tab texts are set by fixed position: 0 General, 1 Door Control, 2 Options, 3 Category
        // Counters, 4 Priorities, 5 Elevator Access, 6 Maps, 7 Location and Remarks. Page_Load,
        // SetupElevUI and SetLockNetPanelType hide tabs by these same indexes, so reordering tabs
        // in the markup means changing every index.
        tbReader.Tabs[5].Text = Languages.LanguageLoader.GetText("ReaderView_ElevatorAccess");

        // The elevator tab strip has two tabs, relays at index 0 and floors at index 1.
        // SetupElevGrid and BindDataFromControls test these indexes too.
        tbElevatorAccess.Tabs[0].Text = Languages.LanguageLoader.GetText("ElevatorFloorView_RelayCallButtons");
        tbElevatorAccess.Tabs[1].Text = Languages.LanguageLoader.GetText("ElevatorFloorView_FloorAccess");
        grpRelaycallButtons.GroupingText = Languages.LanguageLoader.GetText("ReaderView_RelayCallButtons");
        pnlFloorList.GroupingText = Languages.LanguageLoader.GetText("ElevatorFloorView_FloorsList");

        PanelDEC.GroupingText = Languages.LanguageLoader.GetText("String_DEC_Configuration");
        lblEleServer.Text = Languages.LanguageLoader.GetText("ElevatorFloorView_ElevServer");
        chkGenerateAlert.Text = Languages.LanguageLoader.GetText("ElevatorFloorView_GenerateAlert");
        chkDECReader.Text = Languages.LanguageLoader.GetText("String_DEC_Reader");

    }
    private void SetLanguageCategoryCounters()
    {
        tbReader.Tabs[3].Text = Languages.LanguageLoader.GetText("String_Category_Counters");
        grpCategoryCountControl.Text = Languages.LanguageLoader.GetText("String_CategoryCountControl");
        rdoDoNotModifyCategoryCounter.Text = Languages.LanguageLoader.GetText("ReaderView_DoNotModifyCategoryCounter");
        rdoIncrementCategoryCounter.Text = Languages.LanguageLoader.GetText("ReaderView_IncrementCategoryCounter");
        rdoDecrementCategoryCounter.Text = Languages.LanguageLoader.GetText("ReaderView_DecrementCategoryCounter");
        rdoIncrementDenyAfterHighSetpoint.Text = Languages.LanguageLoader.GetText("ReaderView_IncrementDenyAfterHighSetpoint");
        grpCategoryFilter.Text = Languages.LanguageLoader.GetText("String_CategoryFilter");
        rdoNoBadgeMatchRequired.Text = Languages.LanguageLoader.GetText("ReaderView_NoBadgeMatchRequired");
        rdoBadgeMatchonAllCategories.Text = Languages.LanguageLoader.GetText("ReaderView_BadgeMatchonALLCategories");
        rdoBadgeMatchonAnyCategories.Text = Languages.LanguageLoader.GetText("ReaderView_BadgeMatchonAnyCategories");
        gboCategoryCounters.Text = Languages.LanguageLoader.GetText("String_Category_Counters");
        chkCategory1.Text = Languages.LanguageLoader.GetText("String_Category1");
        chkCategory2.Text = Languages.LanguageLoader.GetText("String_Category2");
        chkCategory3.Text = Languages.LanguageLoader.GetText("String_Category3");
        chkCategory4.Text = Languages.LanguageLoader.GetText("String_Category4");
        chkCategory5.Text = Languages.LanguageLoader.GetText("String_Category5");
        chkCategory6.Text = Languages.LanguageLoader.GetText("String_Category6");
        chkCategory7.Text = Languages.LanguageLoader.GetText("String_Category7");
        chkCategory8.Text = Languages.LanguageLoader.GetText("String_Category8");
        chkCategory9.Text = Languages.LanguageLoader.GetText("String_Category9");
        chkCategory10.Text = Languages.LanguageLoader.GetText("String_Category10");
        chkCategory11.Text = Languages.LanguageLoader.GetText("String_Category11");
        chkCategory12.Text = Languages.LanguageLoader.GetText("String_Category12");
        chkCategory13.Text = Languages.LanguageLoader.GetText("String_Category13");
        chkCategory14.Text = Languages.LanguageLoader.GetText("String_Category14");
        chkCategory15.Text = Languages.LanguageLoader.GetText("String_Category15");
        chkCategory16.Text = Languages.LanguageLoader.GetText("String_Category16");
        lblReaderName.Text = Languages.LanguageLoader.GetText("String_ReaderName");
        lblBypassInput.Text = Languages.LanguageLoader.GetText("ReaderView_BypassInput");
        sd.Text = Languages.LanguageLoader.GetText("String_Forced_Door");
        lblTrackedBadge1.Text = Languages.LanguageLoader.GetText("ReaderView_TrackedBadge");
        lblEnabledTimeSchedule.Text = Languages.LanguageLoader.GetText("ReaderView_EnableFilterSchedule");
    }

    private void SetLanguageMap()
    {
        tbReader.Tabs[6].Text = Languages.LanguageLoader.GetText("String_Maps");
        lblMapName.Text = Languages.LanguageLoader.GetText("ReadOnlyMapViewWithDetails_FacilityMapForThisDevice");
        lblMapDescription.Text = Languages.LanguageLoader.GetText("ReadOnlyMapViewWithDetails_MapDescription");
    }

    private void SetLanguageLocationRemarks()
    {
        tbReader.Tabs[7].Text = Languages.LanguageLoader.GetText("String_LocationRemarks");
        lblLocation.Text = Languages.LanguageLoader.GetText("String_Location");
        lblRemarks.Text = Languages.LanguageLoader.GetText("String_Remarks");
    }

    private void SetLanguageOptionsTab()
    {
        tbReader.Tabs[2].Text = Languages.LanguageLoader.GetText("String_Options");
        grpDoors.Text = Languages.LanguageLoader.GetText("String_Doors");
        lblShuntRelay.Text = Languages.LanguageLoader.GetText("String_ShuntRelay");
        lblDoorstrikeTime.Text = Languages.LanguageLoader.GetText("ReaderView_DoorStrikeTime");
        lblIntrusionDelay.Text = Languages.LanguageLoader.GetText("ReaderView_IntrusionDelay");
        lblStillOpenDelay.Text = Languages.LanguageLoader.GetText("ReaderView_StillOpenDelay");
        lblRepeatStillOpenAlert.Text = Languages.LanguageLoader.GetText("ReaderView_RepeatStillOpenAlert");
        lblOTLEnabledScheduled.Text = Languages.LanguageLoader.GetText("ReaderView_OTLEnableSchedule");
        lblLockControl.Text = Languages.LanguageLoader.GetText("ReaderView_LockControl");
        // The resource stores a doubled ampersand, and the label shows it as a single "&".
        lblTimeAttendanceType.Text = Languages.LanguageLoader.GetText("ReaderView_TimeAttendanceType").Replace("&&", "&");
        lblTwoPersonReaderType.Text = Languages.LanguageLoader.GetText("ReaderView_TwoPersonReaderType");
        lblMultiBadgeReadTimeOut.Text = Languages.LanguageLoader.GetText("ReaderView_MultiBadgeReadTimeout");
        grpAPBControl.Text = Languages.LanguageLoader.GetText("String_APBControl");
        lblStdApbType.Text = Languages.LanguageLoader.GetText("ReaderView_APBType");
        lblAPBEntrytoArea.Text = Languages.LanguageLoader.GetText("String_APBEntryToArea");
        lblAPBExitfromArea.Text = Languages.LanguageLoader.GetText("ReaderView_APBExitArea");
        lblChkApbViolateOverride.Text = Languages.LanguageLoader.GetText("String_APBViolateOverride");
        lblDurationUseTime.Text = Languages.LanguageLoader.GetText("ReaderView_DurationUseTime");
        grpOTLControl.Text = Languages.LanguageLoader.GetText("ReaderView_OTL");
        grpOTLEnable.Text = Languages.LanguageLoader.GetText("ReaderView_OTLEnable");
        rdAlways.Text = Languages.LanguageLoader.GetText("ReaderView_Always");
        rdOneTime.Text = Languages.LanguageLoader.GetText("ReaderView_OneTime");
        rdNever.Text = Languages.LanguageLoader.GetText("ReaderView_Never");
        // Gen2 controls
        lblVehicleTagAupertermReaderLink.Text = Languages.LanguageLoader.GetText("ReaderView_VehicleTag1");
    }

    private void SetLanguageDoorControlTab()
    {
        tbReader.Tabs[1].Text = Languages.LanguageLoader.GetText("String_DoorControl");
        grpDoorControls.Text = Languages.LanguageLoader.GetText("ReaderView_DoorControls");
        lblCardOnlyTimeSchedule.Text = Languages.LanguageLoader.GetText("ReaderView_CardOnlyTimeSchedule");
        lblFreeAccessTimeSchedule.Text = Languages.LanguageLoader.GetText("ReaderView_FreeAccessTimeSchedule");
        lblDegradeModeTimeSchedule.Text = Languages.LanguageLoader.GetText("ReaderView_DegradeModeTimeSchedule");
        lblDoorSensorInput.Text = Languages.LanguageLoader.GetText("ReaderView_DoorSensorInput");
        lblDoorStrikeRelay.Text = Languages.LanguageLoader.GetText("ReaderView_DoorStrikeRelay");
        grpKeypadSetting.Text = Languages.LanguageLoader.GetText("ReaderView_KeypadSettings");
        chkKeypadEnabled.Text = Languages.LanguageLoader.GetText("ReaderView_KeypadEnabled");
        chkDisableDure_doorControl.Text = Languages.LanguageLoader.GetText("ReaderView_DisableDuress");
        lblCommonCode.Text = Languages.LanguageLoader.GetText("String_CommonCode");
        // This label's resource also doubles the ampersand. The security key for the same control
        // keeps the doubled form, as set in SetSecurityKeys.
        lblCardpinSchedule.Text = Languages.LanguageLoader.GetText("ReaderView_CardPinSchedule").Replace("&&", "&");
        lblCommoncodeSchedule_doorControl.Text = Languages.LanguageLoader.GetText("ReaderView_CommonCodeSchedule");
        chkRemoteBypassLocksDoor.Text = Languages.LanguageLoader.GetText("String_Remote_Bypass_Lock_Door");
    }

    private void SetLanguagePrioritiesTab()
    {
        tbReader.Tabs[4].Text = Languages.LanguageLoader.GetText("String_Priorities");
        grpMiscellaneousPriorities.Text = Languages.LanguageLoader.GetText("ReaderView_MiscPriorities");
        grpPrioritySettings.Text = Languages.LanguageLoader.GetText("ReaderView_PrioritySettings");
        lblOtherDenied.Text = Languages.LanguageLoader.GetText("ReaderView_OtherDenied");
        lblAPBViolate.Text = Languages.LanguageLoader.GetText("ReaderView_APBViolate");
        lblVoidBadge.Text = Languages.LanguageLoader.GetText("ReaderView_VoidBadge");

        lblDures.Text = Languages.LanguageLoader.GetText("Data_Duress");
        lblOpenTooLong.Text = Languages.LanguageLoader.GetText("String_OpenTooLong");

        lblPriority.Text = Languages.LanguageLoader.GetText("String_Priority");
        lblBypass.Text = Languages.LanguageLoader.GetText("ReaderView_Bypass");

        lblManualControlPrivillege.Text = Languages.LanguageLoader.GetText("String_ManualControlPrivilege");
        lblValidAccess.Text = Languages.LanguageLoader.GetText("ReaderView_ValidAccess");

        lblCommmoncode.Text = Languages.LanguageLoader.GetText("String_CommonCode");
        lblManualDoorControl.Text = Languages.LanguageLoader.GetText("String_ManualDoorControl");
        lblFreeAccess.Text = Languages.LanguageLoader.GetText("String_Free_Access");

        lblPriority_miscellaneous.Text = Languages.LanguageLoader.GetText("String_Priority");
        lblRequiresAlertResponse.Text = Languages.LanguageLoader.GetText("String_AlertRequireResponse");
        lblRequiresAlertResponse_miscellaneous.Text = Languages.LanguageLoader.GetText("String_AlertRequireResponse");

        lblActiveConsoleRelay.Text = Languages.LanguageLoader.GetText("String_ActivateConsoleRelay");
        lblEnableOperatorAcknowledge.Text = Languages.LanguageLoader.GetText("WebReader_MiscellOperAckMessage");
    }

    private void SetLangaugeGeneralTab()
    {
        tbReader.Tabs[0].Text = Languages.LanguageLoader.GetText("String_General");
        lblPanel.Text = Languages.LanguageLoader.GetText("String_Panel");
        lblReaderNo.Text = Languages.LanguageLoader.GetText("ReaderView_ReaderNo");
        lblMaxShunTime.Text = Languages.LanguageLoader.GetText("String_MaxShuntTime");
        lblAssignToAccessGroupfromReaders.Text = Languages.LanguageLoader.GetText("ReaderView_AssigntoAccessGrp");
        grpReaderType.Text = Languages.LanguageLoader.GetText("String_ReaderType");
        rdBadgeValidator.Text = Languages.LanguageLoader.GetText("ReaderView_BadgeViolator");
        rdElevator.Text = Languages.LanguageLoader.GetText("ReaderView_Elevator");
        rdDoor.Text = Languages.LanguageLoader.GetText("String_Door");
        rdWirelessLock.Text = Languages.LanguageLoader.GetText("ReaderView_Wireless");
        pnlInputDesignation.GroupingText = Languages.LanguageLoader.GetText("ReaderView_Input_Designation");
        rbWirelessNone.Text = Languages.LanguageLoader.GetText("String_None");
        rbWirelessDoorContact.Text = Languages.LanguageLoader.GetText("String_Contact");
        rbWirelessBypass.Text = Languages.LanguageLoader.GetText("ReaderView_Bypass");
        chkAlarmShuntReader.Text = Languages.LanguageLoader.GetText("String_AlarmShuntReader");
        chkBadgeUseController.Text = Languages.LanguageLoader.GetText("ReaderView_BadgeUsageRegister");
        chkDisableArchitectBtn.Text = Languages.LanguageLoader.GetText("String_Disable_Architect_Button");
        ChkTimeScheduleViolateOverride.Text = Languages.LanguageLoader.GetText("ReaderView_TimeScheduleViolateOverride");
        chkNoTransactionforValid.Text = Languages.LanguageLoader.GetText("ReaderView_NoTransactionforValid");
        chkEscortEnabled.Text = Languages.LanguageLoader.GetText("ReaderView_EscortEnabled");
        chkReportAccessAfterOpen.Text = Languages.LanguageLoader.GetText("ReaderView_ReportAccessAfterOpen");
        ChkBypassUnlocks.Text = Languages.LanguageLoader.GetText("ReaderView_BypassUnlocks");
        chkReportBypass_general.Text = Languages.LanguageLoader.GetText("ReaderView_ReportBypass");
        chkEnabled_general.Text = Languages.LanguageLoader.GetText("String_Enabled");
        lblShuntUnit.Text = Languages.LanguageLoader.GetText("String_Minutes");
        chkNoSound.Text = Languages.LanguageLoader.GetText("ReaderView_NoSound");
        chkDoubleReadUnlock.Text = Languages.LanguageLoader.GetText("ReaderView_DoubleReadunlock");
        lblPartitionGroup.Text = Languages.LanguageLoader.GetText("String_Partitions");
        chkLockSoundClickEnabled.Text = Languages.LanguageLoader.GetText("String_Lock_Sound_Click_Enabled");
        chkDoubleTapMode.Text = Languages.LanguageLoader.GetText("String_Double_Tap_Mode");

        lblBluetoothMac.Text = Languages.LanguageLoader.GetText("String_Bluetooth_Mac");

        // One localised "Yes" text is shared by every acknowledge and response checkbox on the
        // priorities tab.
        var strYes = Languages.LanguageLoader.GetText("String_Yes");
        chkYesAPBViolate.Text = strYes;
        chkYesAPBViolate1.Text = strYes;
        chkYesForcedDoor1.Text = strYes;
        chkYesForcedDoor2.Text = strYes;
        chkYesOtherDenied1.Text = strYes;
        chkYesOtherDenied2.Text = strYes;
        chkYesVoidBadge1.Text = strYes;
        chkYesVoidBadge2.Text = strYes;
        chkYesTrackedBadge1.Text = strYes;
        chkYesTrackedBadge2.Text = strYes;
        chkYesDures.Text = strYes;
        chkyesDures1.Text = strYes;
        chkYESOpenTooLong1.Text = strYes;
        chkYESOpenTooLong2.Text = strYes;
        chkYesBypass1.Text = strYes;
        chkyesBypass2.Text = strYes;
        chkYesTrackedBadge1.Text = strYes;
        chkYesTrackedBadge2.Text = strYes;
        chkYesValidAccess1.Text = strYes;
        chkYesValidAccess2.Text = strYes;
        chkCommomCode2.Text = strYes;
        chkYesCommomCode.Text = strYes;
        chkYesManualDoorControl.Text = strYes;
        chkYesManualDoorControl2.Text = strYes;
        chkYesFreeAccess.Text = strYes;
        chkYesFreeAccess1.Text = strYes;
    }
    #endregion

    #region"Data Binding Section" 

    /// <summary>
    /// This runs only on postbacks, from Page_Load. Tables are assigned directly, not their
    /// DefaultView, and SetDropDownField sets the display and value fields for each combo.
    /// </summary>
    private void SetDropDownDataBindings()
    {

        // Panel
        if (Session["panellookup"] != null)
        {
            // The panel lookup is the unlocked set cached by SetDataBindings, so a postback shows
            // the same panels as the first request.
            cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0];
            SetDropDownField(cboPanelType);
        }
        // Time Zone
        if (Session["mtimezonlookup"] != null)
        {
            CboCardOnlyTimeSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(CboCardOnlyTimeSchedule);
            CboFreeAccessTimeSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(CboFreeAccessTimeSchedule);
            CboDegradeModeTimeSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(CboDegradeModeTimeSchedule);
            cbocardpinSchedule_doorcontrol.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cbocardpinSchedule_doorcontrol);
            cboCommonCodeSchedule_doorControl.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboCommonCodeSchedule_doorControl);
            CboOTLEnabledScheduled.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(CboOTLEnabledScheduled);
            // cboEnabledTimeSchedule gets its source only here, unlike the six schedule combos
            // that the Init handlers also bind.
            cboEnabledTimeSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboEnabledTimeSchedule);
        }
    }

    private void SetDataBindings()
    {
        // Binding is skipped until the controller holds write data.
        if (_controller.bc == null || _controller.bc.WriteData == null)
        {
            return;
        }

        // The device type is set to 2 here for partition loading. Page_Load sets 1 for the
        // security level check.
        ScreenDeviceType = 2;

        // These locals alias the controller's business layer object, data set and main table name
        // for the many bindings below.
        BusinessLayerClass bc = _controller.bc;
        DataSet ds = _controller.bc.WriteData.Data;
        string mainTable = _controller.bc.WriteData.MainTable;

        // Each SetUpControls call pairs a control with a column. BindDataFromControls writes the
        // same column names back, so a renamed column must change in both places.
        SetUpControls(txtReaderName, bc, mainTable, "ReaderName");

        // Panel dropdown
        SetDropDownPagingSetting(cboPanelType);

        // Get Complete lookup
        DataSet ds1 = _controller.DelayLookup_DataSet("panellookupwithoutlock");
        // The full panel lookup is kept in session so postback Init handlers can rebind the panel
        // combo.
        Session["panellookup"] = ds1;

        // The combo is filled from the lookup and set from PnlRef in the main table, with
        // PnlRefText named as the text column from the readerlookupjoin1 table.
        DoComboEditor(bc, ds1.Tables[0], "DisplayMember", "ValueMember", "PnlRef", cboPanelType, mainTable, "readerlookupjoin1", "PnlRefText");
        // Paging stays enabled only when the bound list spans more than one page. The same pattern
        // repeats for each schedule combo below.
        cboPanelType.EnablePaging = cboPanelType.PageCount > 1;

        // Partitions load for device type 2, set above, and for the current object. The ids found
        // checked are then copied to the controller.
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        // The save later passes these ids to UpdatePartitionNoIds for an existing reader, so they
        // must reflect the state before any user changes.
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        // The source list for copying access groups from another reader comes from the controller,
        // and only its assignagfromreader table is used.
        DataSet AGRDS = _controller.DelayLookup_DataSet("assignagfromreader");

        DoComboEditor(AGRDS.Tables["assignagfromreader"], "DisplayMember", "ValueMember", cboAssignToaccessGroupFromReader);
        // The first item is preselected on every bind, so no earlier choice carries over into a
        // fresh bind.
        cboAssignToaccessGroupFromReader.SelectedItemIndex = 0;

        SetUpControls(neReaderNo, bc, mainTable, "RdrNo");

        SetUpControls(txtMaxShuntTime, bc, mainTable, "ShuntTime");

        // The general-tab checkboxes are bound to boolean columns of the main table. Each one has
        // a matching write-back in BindDataFromControls.
        SetUpControls(chkEnabled_general, bc, mainTable, "Enabled");
        SetUpControls(chkAlarmShuntReader, bc, mainTable, "ExtShunt");
        SetUpControls(chkBadgeUseController, bc, mainTable, "BadgeUseRegister");
        SetUpControls(chkDisableArchitectBtn, bc, mainTable, "DisableArchitectBtn");
        SetUpControls(ChkTimeScheduleViolateOverride, bc, mainTable, "TZOvr");
        SetUpControls(chkNoTransactionforValid, bc, mainTable, "NoXact");
        SetUpControls(chkEscortEnabled, bc, mainTable, "Escort");
        SetUpControls(chkReportAccessAfterOpen, bc, mainTable, "OpnWait");
        SetUpControls(ChkBypassUnlocks, bc, mainTable, "BypUnlock");
        SetUpControls(chkReportBypass_general, bc, mainTable, "RptByp");
        SetUpControls(chkNoSound, bc, mainTable, "NoSound");
        SetUpControls(chkDoubleReadUnlock, bc, mainTable, "DoubleReadFA");
        SetUpControls(chkLockSoundClickEnabled, bc, mainTable, "LockSoundClickEnabled");
        SetUpControls(chkDoubleTapMode, bc, mainTable, "DoubleTapMode");
        // The EAC address is bound for every reader, but it is shown only for panel types 16 and
        // 18, as decided after the new-reader block.
        SetUpControls(neLockEACAddr, bc, mainTable, "AperioAddr");
        SetUpControls(txtBluetoothMac, bc, mainTable, "BluetoothMac");

        // Schedules are fetched once and translated in the "List" group before being cached, so
        // every schedule combo and every postback rebind shows translated text.
        DataSet ds10 = _controller.DelayLookup_DataSet("mtimezonlookup");
        Languages.LanguageLoader.TranslateTable(ds10.Tables[0], "List", "DisplayMember");
        // Translated schedules are cached for the same postback rebinding as the panel lookup.
        Session["mtimezonlookup"] = ds10;


        SetDropDownPagingSetting(CboCardOnlyTimeSchedule);
        // The card-only schedule is bound to Ctz. Its text column is CtzText in the
        // readerlookupjoin1 join table.
        DoComboEditor(bc, ds10.Tables[0], "DisplayMember", "ValueMember", "Ctz", CboCardOnlyTimeSchedule, mainTable
            , "readerlookupjoin1", "CtzText");
        CboCardOnlyTimeSchedule.EnablePaging = CboCardOnlyTimeSchedule.PageCount > 1;

        SetDropDownPagingSetting(CboFreeAccessTimeSchedule);
        DoComboEditor(bc, ds10.Tables[0], "DisplayMember", "ValueMember", "Fatz", CboFreeAccessTimeSchedule, mainTable
            , "readerlookupjoin1", "FatzText");
        CboFreeAccessTimeSchedule.EnablePaging = CboFreeAccessTimeSchedule.PageCount > 1;

        SetDropDownPagingSetting(CboDegradeModeTimeSchedule);
        DoComboEditor(bc, ds10.Tables[0], "DisplayMember", "ValueMember", "DegrSchedule", CboDegradeModeTimeSchedule
            , mainTable, "readerlookupjoin1", "DegrScheduleText");
        CboDegradeModeTimeSchedule.EnablePaging = CboDegradeModeTimeSchedule.PageCount > 1;

        // The door devices are bound from the stored row. For a new reader, PreAssignDoorDevices
        // later overwrites the sensor, bypass and strike values.
        SetUpControls(neDoorSensorInput, bc, mainTable, "Sensor");
        SetUpControls(neBypassInput, bc, mainTable, "Bypass");
        SetUpControls(neDoorStrikeRelay, bc, mainTable, "Strike");
        SetUpControls(chkKeypadEnabled, bc, mainTable, "Keypad");
        SetUpControls(chkDisableDure_doorControl, bc, mainTable, "NoDuress");
        // The common code is converted to hex for display only once it is bound. The save code
        // reverses it.
        if (neCommonCode_doorcontrol != null)
        {
            SetUpControls(neCommonCode_doorcontrol, bc, mainTable, "Cyph");
            // The common code is stored as an integer but edited as hexadecimal. For example, 4660
            // shows as "1234" and 65535 shows as "FFFF". The four-character limit keeps it at most
            // 0xFFFF.
            var cyph = Convert.ToInt32(neCommonCode_doorcontrol.Text);
            neCommonCode_doorcontrol.Text = String.Format("{0:X}", cyph);
            neCommonCode_doorcontrol.MaxLength = 4;

            SetDropDownPagingSetting(cbocardpinSchedule_doorcontrol);
            DoComboEditor(bc, ds10.Tables[0], "DisplayMember", "ValueMember", "Cctz", cbocardpinSchedule_doorcontrol, mainTable, "readerlookupjoin1", "CctzText");
            cbocardpinSchedule_doorcontrol.EnablePaging = cbocardpinSchedule_doorcontrol.PageCount > 1;

            SetDropDownPagingSetting(cboCommonCodeSchedule_doorControl);
            DoComboEditor(bc, ds10.Tables[0], "DisplayMember", "ValueMember", "Cytz", cboCommonCodeSchedule_doorControl, mainTable, "readerlookupjoin1", "CytzText");
            cboCommonCodeSchedule_doorControl.EnablePaging = cboCommonCodeSchedule_doorControl.PageCount > 1;
        }
        SetUpControls(chkRemoteBypassLocksDoor, bc, mainTable, "BypassLocks");

        // These option values are plain numbers in the main table. Dst is stored encoded and is
        // decoded later by BindDoorStrikeTimeDropDown.
        SetUpControls(neShuntRelay, bc, mainTable, "Shunt");
        SetUpControls(neDoorStrikeTime, bc, mainTable, "Dst");
        SetUpControls(neIntrusionDelay, bc, mainTable, "Fdd");
        SetUpControls(neStillOpenDelay, bc, mainTable, "Otl");
        SetUpControls(neRepeatStillOpenAlert, bc, mainTable, "RepeatOTL");
        SetDropDownPagingSetting(CboOTLEnabledScheduled);
        DoComboEditor(bc, ds10.Tables[0], "DisplayMember", "ValueMember", "OTLSchedule", CboOTLEnabledScheduled, mainTable, "readerlookupjoin1", "OTLScheduleText");
        CboOTLEnabledScheduled.EnablePaging = CboOTLEnabledScheduled.PageCount > 1;

        // Fixed option lists come through DelayLookup_ListSet and are translated before binding,
        // so the combo text follows the current language.
        DataSet ds2 = _controller.DelayLookup_ListSet("lockcontrollist");
        Languages.LanguageLoader.TranslateTable(ds2.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, ds2.Tables[0], "DisplayMember", "ValueMember", "LockCtl", CboLockControl, mainTable, "readerlookupjoin1", "LockCtlText");

        // The list variable ds2 is reused for each lookup, and each combo is bound before the
        // variable is replaced.
        ds2 = _controller.DelayLookup_ListSet("taapbtypelist");
        Languages.LanguageLoader.TranslateTable(ds2.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, ds2.Tables[0], "DisplayMember", "ValueMember", "TAAPBType", cboTimeAttendanceType, mainTable, "readerlookupjoin1", "TAAPBTypeText");

        ds2 = _controller.DelayLookup_ListSet("twopersonreadertypelist");
        Languages.LanguageLoader.TranslateTable(ds2.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, ds2.Tables[0], "DisplayMember", "ValueMember", "ManRule", cboTwoPersonReaderType, mainTable, "readerlookupjoin1", "ManRuleText");

        SetUpControls(neMultiBadgeReadTimeOut, bc, mainTable, "TagTimeout");

        ds2 = _controller.DelayLookup_ListSet("apbtypelist");
        // This list is translated under the ValueMember group, while the other lists in this
        // method use List or String.
        Languages.LanguageLoader.TranslateTable(ds2.Tables[0], "ValueMember", "DisplayMember");
        DoComboEditor(bc, ds2.Tables[0], "DisplayMember", "ValueMember", "APBType", CboStdApbType, mainTable, "readerlookupjoin1", "APBTypeText");

        // One area lookup feeds both the entry and the exit combos. Both get a 300 pixel
        // drop-down, wider than the combo itself.
        ds2 = _controller.DelayLookup_DataSet("apbareaslookup");
        Languages.LanguageLoader.TranslateTable(ds2.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, ds2.Tables[0], "DisplayMember", "ValueMember", "APBEntry", cboAPBEntrytoArea, mainTable, "readerlookupjoin1", "APBEntryText");
        cboAPBEntrytoArea.DropDownContainerWidth = new Unit(300);
        DoComboEditor(bc, ds2.Tables[0], "DisplayMember", "ValueMember", "APBExit", cboAPBExitfromArea, mainTable, "readerlookupjoin1", "APBExitText");
        cboAPBExitfromArea.DropDownContainerWidth = new Unit(300);

        SetUpControls(ChkApbViolateOverride, bc, mainTable, "APBOvr");
        SetUpControls(neDurationUseTime, bc, mainTable, "DurUse");

        // The device limits for the panel must be loaded before SetupNewGeneration, which reads
        // DevLimits.Generation.
        _controller.PopulateDevLimits(_controller.PnlRef, GroupType.Door);
        SetupNewGeneration();
        // This must follow the Dst binding above, because it decodes the bound strike time into a
        // number and a unit.
        BindDoorStrikeTimeDropDown();
        // For a new reader the defaults set in the AddingNew block below overwrite what this
        // selects, because that block runs afterwards.
        SetupCatCountRadioButtons();
        SetupCategories();

        // This schedule uses the same cached schedule table as the door-control combos.
        SetDropDownPagingSetting(cboEnabledTimeSchedule);
        DoComboEditor(bc, ds10.Tables[0], "DisplayMember", "ValueMember", "CatSchedule", cboEnabledTimeSchedule, mainTable
            , "readerlookupjoin1", "CatScheduleText");
        cboEnabledTimeSchedule.EnablePaging = cboEnabledTimeSchedule.PageCount > 1;

        // Each priority group binds three columns: a flag on the main table, a priority number on
        // readerpriority, and a second flag on the main table. The save writes the same three
        // back.
        SetUpControls(chkYesForcedDoor2, bc, mainTable, "CRForced");
        SetUpControls(neForcedDoor, bc, "readerpriority", "FDPrior");
        SetUpControls(chkYesForcedDoor1, bc, mainTable, "RespForcedDoor");

        SetUpControls(chkYesOtherDenied2, bc, mainTable, "CRDenied");
        SetUpControls(neOtherDenied, bc, "readerpriority", "OTHPrior");
        SetUpControls(chkYesOtherDenied1, bc, mainTable, "RespOtherDenied");


        SetUpControls(chkYesAPBViolate1, bc, mainTable, "RespAPBViolate");
        SetUpControls(neAPBViolate, bc, "readerpriority", "APBPrior");
        SetUpControls(chkYesAPBViolate, bc, mainTable, "CRApb");

        SetUpControls(chkYesVoidBadge2, bc, mainTable, "CRVoid");
        SetUpControls(neVoidBadge, bc, "readerpriority", "VPrior");
        SetUpControls(chkYesVoidBadge1, bc, mainTable, "RespVoidBadge");

        SetUpControls(chkYesTrackedBadge2, bc, mainTable, "CRTrack");
        SetUpControls(neTrackedBadge, bc, "readerpriority", "TrkPrior");
        SetUpControls(chkYesTrackedBadge1, bc, mainTable, "RespTrackedBadge");

        SetUpControls(chkYesDures, bc, mainTable, "CRDuress");
        SetUpControls(neDures, bc, "readerpriority", "DuPrior");
        SetUpControls(chkyesDures1, bc, mainTable, "RespDuress");

        SetUpControls(chkYESOpenTooLong2, bc, mainTable, "CROtl");
        SetUpControls(neOpenTooLong, bc, "readerpriority", "OTLPrior");
        SetUpControls(chkYESOpenTooLong1, bc, mainTable, "RespOTL");

        // For bypass, valid access, common code, manual door control and free access, the column
        // names pair Ack and Resp flags with the priority number. The save keeps these exact
        // checkbox-to-column pairings.
        SetUpControls(chkyesBypass2, bc, mainTable, "RespBypass");
        SetUpControls(neBypass, bc, "readerpriority", "BypPrior");
        SetUpControls(chkYesBypass1, bc, mainTable, "AckBypass");

        SetUpControls(chkYesValidAccess1, bc, mainTable, "AckValidAccess");
        SetUpControls(neValidAccess, bc, "readerpriority", "ValidPrior");
        SetUpControls(chkYesValidAccess2, bc, mainTable, "RespValidAccess");

        SetUpControls(chkYesCommomCode, bc, mainTable, "AckCommonCode");
        SetUpControls(neCommonCode, bc, "readerpriority", "PINPrior");
        SetUpControls(chkCommomCode2, bc, mainTable, "RespCommonCode");

        SetUpControls(chkYesManualDoorControl, bc, mainTable, "AckManualDoorCtrl");
        SetUpControls(neManualDoorControl, bc, "readerpriority", "ManPrior");
        SetUpControls(chkYesManualDoorControl2, bc, mainTable, "RespManualDoorCtrl");

        SetUpControls(chkYesFreeAccess, bc, mainTable, "RespFreeAccess");
        SetUpControls(neFreeAccess, bc, "readerpriority", "FreePrior");
        SetUpControls(chkYesFreeAccess1, bc, mainTable, "AckFreeAccess");

        SetUpControls(txtLocation, bc, mainTable, "Location");
        SetUpControls(txtRemarks, bc, mainTable, "Remarks");

        // The manual privilege list is translated under the String group before binding.
        ds2 = _controller.DelayLookup_ListSet("manprivlist");
        Languages.LanguageLoader.TranslateTable(ds2.Tables[0], "String", "DisplayMember");
        DoComboEditor(bc, ds2.Tables[0], "DisplayMember", "ValueMember", "ManualPriv", cboManualControlPrivillege, mainTable, "readerlookupjoin1", "ManualPrivText");
        SetupPriorityChecks();
        SetUpControls(chkGenerateAlert, bc, mainTable, "GenerateAlert");
        SetUpControls(chkDECReader, bc, mainTable, "DecReader");



        // Elevator servers are listed for the current operator. A null result leaves ddEleServer
        // unbound, and the session value stored at the end then falls back to "0".
        DataTable dt = GetElevServerLookup();
        if (dt != null)
        {
            DoComboEditor(bc, dt, mainTable, "ElevServerId", ddEleServer);
        }

        // The panel type is read from the controller's PnlRef. For a new reader it is read again
        // after the first panel is preselected.
        var panelType = GetPanelColumn("PanelType");

        // AddingNew is cleared on the controller here. The reader number and panel stay editable
        // only during this first bind.
        if (AddingNew)
        {
            neReaderNo.ReadOnly = false;
            _controller.AddingNew = false;
            cboPanelType.Enabled = true;
            neReaderNo.Enabled = true;
            rdDoor.Checked = true;
            rdoBadgeMatchonAllCategories.Checked = true;
            rdoDoNotModifyCategoryCounter.Checked = true;

            // The first panel is preselected, and its next free reader number is fetched.
            // GetNextPrimary may change pnlref, which then becomes the controller's panel.
            if (cboPanelType.Items.Count > 0)
            {
                // Preselecting index 0 makes the first listed panel the default for a new reader.
                cboPanelType.SelectedItemIndex = 0;
                cboPanelType.Enabled = true;

                // The panel combo's value is its panel reference, parsed as an integer for
                // GetNextPrimary.
                int pnlref = int.Parse(cboPanelType.SelectedValue);

                // The next free reader number for that panel fills the reader-number editor.
                // PreAssignDoorDevices then derives the sensor, bypass and strike defaults from
                // it.
                neReaderNo.Value = _controller.GetNextPrimary(ref pnlref);
                _controller.PnlRef = pnlref;
                panelType = GetPanelColumn("PanelType");

                // This applies the same above-100 rule as the panel-change callback, with the
                // branches written the other way round. Types up to 100 get NotGenerationOne.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Type"] = panelType <= 100 ? (int)GenerationOneReaderType.NotGenerationOne
                                                                                                                        : (int)GenerationOneReaderType.BadgeAndPin;
            }
            // This runs only for a new reader and uses the number just placed in neReaderNo.
            PreAssignDoorDevices();
        }

        // The EAC address applies only to panel types 16 and 18. BindDataFromControls uses the
        // same types to decide EAC-lock behaviour.
        switch (panelType)
        {
            case 16:
            case 18:
                // Panel types 16 and 18 show the EAC address, and every other type, including -1
                // for an unknown panel, hides it.
                lblLockEACAddr.Visible = neLockEACAddr.Visible = true;
                break;
            default:
                lblLockEACAddr.Visible = neLockEACAddr.Visible = false;
                break;
        }

        // Gen2 controls
        var whereString = string.Empty;

        // The vehicle tag reader list is filtered to the panel's other readers by
        // SetParameterWhereString. A null filter is passed on when no panel or reader number is
        // set.
        ds2 = _controller.GetWhereResultSet("vehicletagreaderlookup", SetParameterWhereString(), ref whereString, false);
        Languages.LanguageLoader.TranslateTable(ds2.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, ds2.Tables[0], "DisplayMember", "ValueMember", "TAType", cboVehicleTagAupertermReaderLink, mainTable, "readerlookupjoin1", "TATypeText");

        // This runs after the vehicle tag combo is bound, so the legacy-panel and tag-type rule
        // has the last say over that control's visibility.
        ResetControlsForLegacyOrGenOne();

        // The security object was stored in ViewState by SetSecurityKeys during OnInit of the
        // first request.
        FieldSecurity fsObj = ViewState["fieldSecurity"] as FieldSecurity;
        if (fsObj != null)
        {
            fsObj.ApplySecurity();
            // The checked partitions are handed over before sub-privilege security is applied,
            // because that step is given the partition list.
            fsObj.CheckedPartitionList = LoadedCheckedPartitionList;
            fsObj.ApplySubPrivilegeLevelSecurity();
        }
        DataTable table = bc.WriteData.Data.Tables[mainTable];
        if (table.Rows.Count > 0)
        {
            // Type BadgeAndPin marks a lock reader. The lock layout is applied before field
            // security and privilege checks.
            CheckReaderType(MiscUtils.CheckIntNull("Type", table.Rows[0]) == (int)GenerationOneReaderType.BadgeAndPin);
            // This does its work only for non-lock readers, so it runs after CheckReaderType has
            // set the lock layout.
            HideControlsForSDCReader(MiscUtils.CheckIntNull("Type", table.Rows[0]) == (int)GenerationOneReaderType.BadgeAndPin);
        }
        if (IsMappingEnabled)
        {
            // The map shows the device for the selected panel and reader number, so it runs after
            // the new-reader defaults are in place.
            DisplayFacilityMap();
            // fsObj is dereferenced here without the null check used earlier, so mapping needs
            // field security in ViewState.
            if (fsObj.SecurityLevels != null && fsObj.SecurityLevels.ContainsKey("Map Viewer"))
            {
                HtmlGenericControl img = map_cell_image.FindControl("map_image") as HtmlGenericControl;
                if (img != null)
                {
                    FieldSecurityLevel level = fsObj.SecurityLevels["Map Viewer"];
                    SetSecurityToHtmlControl(level, img);
                }
            }
            // Sub-privilege rules are applied to the map cell whether or not a map viewer level is
            // found.
            ApplySubPrivLevel(map_cell_image);
        }

        // Reader type radios are set from the stored Type, and SetupElevUI below relies on
        // rdElevator being set here first.
        SetupRadioButtons(_controller.PnlRef);
        LoadAccessGroupGrid();
        LoadFloorAccessGroupGrid();
        // SetupElevUI shows the elevator tab only when rdElevator is checked, so it must follow
        // SetupRadioButtons.
        SetupElevUI();

        if (!AddingNew)
        {
            // An existing reader's panel and number are locked, because they identify the record
            // being edited.
            neReaderNo.Enabled = cboPanelType.Enabled = false;
        }

        // Field-security visibility is applied last so it overrides the layout choices made above.
        // The lock flag decides if double tap follows Double Read Unlock.
        ApplyControlsPrivAfter(MiscUtils.CheckIntNull("Type", table.Rows[0]) == (int)GenerationOneReaderType.BadgeAndPin);
        // "0" is stored when no elevator server is chosen. The server-change handler treats 0 as
        // the first choice.
        Session["previousSelectedValue"] = !string.IsNullOrEmpty(ddEleServer.SelectedValue.ToString()) ? ddEleServer.SelectedValue : "0";
    }

    private DataTable ThreatLevelCategories
    {
        get
        {
            // This returns table 0 of the threatlevelcategories lookup through GetTableZero.
            return GetTableZero("threatlevelcategories");
        }
    }

    private DataTable CategoryCounters(int pPnlNo)
    {
        // This returns table 0 of the category counter lookup filtered by the panel number.
        return GetTableZero("categorycounterlookup", "PnlNo", pPnlNo);
    }

    private void SetupCategories()
    {
        // Clear all the checkboxes
        for (int i = 1; i <= 16; i++)
        {
            // The boxes are found by name, from chkCategory1 to chkCategory16, so the markup ids
            // must keep that pattern.
            CheckBox chkBox = gboCategoryCounters.FindControl("chkCategory" + i.ToString()) as CheckBox;
            if (chkBox != null)
            {
                chkBox.Enabled = true;
                chkBox.Checked = false;
            }
        }

        // Rows with PnlRef 0 are treated as placeholder rows and removed before the boxes are
        // checked.
        DataTable dtCategories = _controller.ReaderCategories;
        if (dtCategories == null)
        {
            return;
        }
        // Remove "Dummy" rows
        foreach (DataRow row in dtCategories.Select())
        {
            // Select() returns a snapshot array, so rows can be deleted while looping. A row in
            // the Added state is removed outright by Delete.
            if (Convert.ToInt32(row["PnlRef"]) == 0)
            {
                row.Delete();
            }
        }
        // Check appropriate categories
        if (dtCategories != null && dtCategories.Rows.Count > 0)
        {
            // Select() with no arguments returns current rows only, so rows deleted above are
            // skipped here even though Rows.Count still counts them.
            foreach (DataRow row in dtCategories.Select())
            {
                // CatNumber picks the box by name, so category 3 ticks chkCategory3.
                int catNum = MiscUtils.CheckIntNull("CatNumber", row);
                CheckBox chkBox = gboCategoryCounters.FindControl("chkCategory" + catNum.ToString()) as CheckBox;
                chkBox.Checked = (chkBox != null); // If we found the checkbox
            }
        }
    }

    private void SaveCategories(DataTable dt)
    {
        if (dt != null)
        {
            // Each of the 16 boxes is checked against the reader's category rows. The table is
            // changed in place and is saved with the rest of the write data.
            for (int i = 1; i <= 16; i++)
            {
                CheckBox chkBox = gboCategoryCounters.FindControl("chkCategory" + i.ToString()) as CheckBox;
                if (chkBox != null)
                {
                    // A checked box adds a row only if its category is missing, so repeated saves
                    // do not duplicate rows. Unchecking marks all matching rows deleted.
                    DataRow[] catRows = dt.Select("CatNumber = " + i.ToString());
                    if (chkBox.Checked)
                    {
                        int qty = catRows.Length;
                        if (qty.Equals(0))
                        {
                            // A new row takes the controller's PnlRef and RdrNo.
                            // BindDataFromControls updates PnlRef just before it calls this.
                            DataRow dr = dt.NewRow();
                            dr["CatNumber"] = i;
                            dr["PnlRef"] = _controller.PnlRef;
                            dr["RdrNo"] = _controller.RdrNo;
                            dt.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        if (catRows.Length > 0)
                        {
                            // Delete this entry
                            foreach (DataRow catRow in catRows)
                            {
                                catRow.Delete();
                            }
                        }
                    }
                }
            }
        }
    }

    private DataTable ResetCategories(DataTable dt)
    {
        // The argument is replaced at once, so the passed table is never read. The result is a
        // fresh categorycounterlookup table with ValueMember and DisplayMember columns.
        dt = new DataTable("categorycounterlookup");

        DataColumn column = new DataColumn();
        column.DataType = System.Type.GetType("System.Int32");
        column.ColumnName = "ValueMember";
        dt.Columns.Add(column);

        column = new DataColumn();
        column.DataType = System.Type.GetType("System.String");
        column.ColumnName = "DisplayMember";
        dt.Columns.Add(column);

        string s = null;
        for (int i = 1; i <= 16; i++)
        {
            DataRow row = dt.NewRow();
            row["ValueMember"] = i;
            // The display text is the localised category word followed by the number, so row 3
            // reads as that word plus "3", with no space between.
            s = Languages.LanguageLoader.GetText("String_Category") + i.ToString();
            // Category 16 carries an extra label suffix.
            if (i == 16) { s += " " + Languages.LanguageLoader.GetText("String_2Man"); }
            row["DisplayMember"] = s;
            dt.Rows.Add(row);
        }

        return dt;
    }

    /// <summary>
    /// The lock model decides which option groups show. Basic models hide OTL, lock control and
    /// intrusion delay. Architect models add the architect button. Models that set visible false
    /// also hide the keypad group.
    /// </summary>
    private void CheckReaderType(bool isLock)
    {
        // visible drives only the keypad group and is applied after the switch. Lock models that
        // hide the keypad set it to false.
        bool visible = true;
        chkReportAccessAfterOpen.Visible = true;
        // All gen-2 boxes are hidden first. The lock branches call SetVisibleGen2Controls(true) to
        // show them again where they apply.
        SetVisibleGen2Controls(false);
        chkDoubleReadUnlock.Visible = true;
        // The input designation panel and remote bypass show only for locks, and the standard
        // controls show only for non-locks.
        pnlInputDesignation.Visible = chkRemoteBypassLocksDoor.Visible = isLock;
        pnlStandardControls.Visible = !isLock;
        chkDisableArchitectBtn.Visible = false;
        lblBluetoothMac.Visible = txtBluetoothMac.Visible = true;
        if (isLock)
        {
            lblVehicleTagAupertermReaderLink.Visible = cboVehicleTagAupertermReaderLink.Visible = false;
            // The lock type comes from the selected panel, so this assumes cboPanelType has a
            // numeric selected value whenever isLock is true.
            var lockType = ClientData.GetLockType(Convert.ToInt32(cboPanelType.SelectedValue));
            var matchingLockType = AlarmLockToTallatraMapping.Instance.GetLockTypeMapping(lockType);
            // An unmapped lock type gives an empty string, which falls to the default case and
            // leaves the base lock settings.
            var matchingLockTypeString = matchingLockType == null ? string.Empty : matchingLockType.Input.LockTypeString;

            // Locks hide the Bluetooth MAC by default. SetLockNetPanelType shows it again for its
            // lock type.
            lblBluetoothMac.Visible = txtBluetoothMac.Visible = false;

            switch (matchingLockTypeString)
            {
                // General lock types
                case "CPDL6300":
                case "CPL1300":
                case "CPDL1300":
                case "CPDL6100":
                case "CDL6100":
                case "CPDL6500":
                case "CETPDLN":
                case "CETDLN":
                    // These lock types get the basic layout, which hides OTL control, lock
                    // control, intrusion delay and the door-contact input option.
                    SetLockBasicType();
                    break;
                case "CPL6100":
                case "CPL6500":
                case "CETPLN":
                    // These types get the same basic layout, and the keypad group is also hidden.
                    SetLockBasicType();
                    visible = false;
                    break;
                case "CCABL1":
                case "CN95_JT90":
                case "CN90_JT90":
                case "CN95_JT78":
                case "CN90_JT78":
                case "CN95_IS90":
                case "CN90_IS90":
                case "CN95_IS78":
                case "CN90_IS78":
                    // These types get the advanced layout plus the architect-specific changes, and
                    // they keep the keypad group.
                    SetArchitechLockType(matchingLockTypeString);
                    visible = true;
                    break;
                case "CN95_JT12":
                case "CN90_JT12":
                case "CN95_JTAB":
                case "CN90_JTAB":
                case "CN95_JT34":
                case "CN90_JT34":
                case "CN95_IS12":
                case "CN90_IS12":
                case "CN95_ISAB":
                case "CN90_ISAB":
                case "CN95_IS34":
                case "CN90_IS34":
                    // These types get the architect layout without the keypad group.
                    SetArchitechLockType(matchingLockTypeString);
                    visible = false;
                    break;
                case "CPDL7100":
                case "CPDL6200":
                case "CPDL6600":
                    // The advanced layout shows the gen-2 boxes and the report-after-open option
                    // and keeps the keypad group.
                    SetLockAdvanceType();
                    break;
                case "CETPLNRX":
                case "CETPLNiRx":
                    SetLockAdvanceType();
                    visible = false;
                    break;
                case "CPDL8600":
                case "CETPDNRX":
                case "CPL6200":
                case "CPL6600":
                case "CPL8200":
                case "CPL8600":
                case "CPDL8200":
                    SetLockAdvanceType();
                    break;
                case "CNetPanel":
                    // The net-panel layout depends on the reader number and shows the Bluetooth
                    // MAC again.
                    SetLockNetPanelType();
                    break;
                default:
                    break;
            }
        }
        // The keypad group is set once after the switch, so every branch only sets the flag.
        grpKeypadSetting.Visible = visible;
        // The APB duration fields and their minutes label are hidden for every lock.
        lblDurationUseTime.Visible = neDurationUseTime.Visible = lblminutes_apbcontrol.Visible = !isLock;

        // Console relay boxes and the gen-1 options apply only to non-lock readers.
        HideConsoleRelays(!isLock);
        Gen1(!isLock);

    }

    private void SetArchitechLockType(string lockTypeString)
    {
        // The advanced layout is applied first, so the hides that follow are not undone by it.
        SetLockAdvanceType();
        // Architect lock types hide the shunt relay and the bypass input option and show the
        // architect button.
        lblShuntRelay.Visible = neShuntRelay.Visible = false;
        rbWirelessBypass.Visible = false;
        SetN90LockTypeSpecific(lockTypeString);
        chkDisableArchitectBtn.Visible = true;
    }

    private void SetN90LockTypeSpecific(string lockTypeString)
    {
        switch (lockTypeString)
        {
            case "CN90_JT90": break;
            case "CN90_JT78": break;
            case "CN90_JT12": break;
            case "CN90_JTAB": break;
            case "CN90_JT34": break;
            case "CN90_IS90": break;
            case "CN90_IS78": break;
            case "CN90_IS12": break;
            case "CN90_ISAB": break;
            case "CN90_IS34": break;
            default: break;
        }
    }

    private void HideControlsForSDCReader(bool isLock)
    {
        if (!isLock)
        {
            // The panel type comes from the controller's panel, and 17 marks an SDC panel.
            int panelType = GetPanelColumn("PanelType");

            bool sdcPanelType = panelType == 17;

            // On SDC panels (type 17), reader 2 hides the door devices, timers and forced-door
            // settings. All readers on SDC panels hide the console-relay boxes.
            bool controlVisible = !sdcPanelType || !(Convert.ToInt32(neReaderNo.Value) == 2);

            lblFreeAccessTimeSchedule.Visible = CboFreeAccessTimeSchedule.Visible = controlVisible;
            lblDoorSensorInput.Visible = neDoorSensorInput.Visible = controlVisible;
            lblDoorStrikeRelay.Visible = neDoorStrikeRelay.Visible = controlVisible;
            lblShuntRelay.Visible = neShuntRelay.Visible = controlVisible;
            lblLockControl.Visible = CboLockControl.Visible = controlVisible;
            lblIntrusionDelay.Visible = neIntrusionDelay.Visible = lblSeconds1.Visible = controlVisible;
            lblMultiBadgeReadTimeOut.Visible = neMultiBadgeReadTimeOut.Visible = lblSeconds3.Visible = controlVisible;
            lblStillOpenDelay.Visible = neStillOpenDelay.Visible = lblseconds2.Visible = controlVisible;
            lblRepeatStillOpenAlert.Visible = neRepeatStillOpenAlert.Visible = lblminutes.Visible = controlVisible;
            lblOTLEnabledScheduled.Visible = CboOTLEnabledScheduled.Visible = controlVisible;
            // chkYesForcedDoor2 is set again two lines below, so on SDC panels it is hidden for
            // every reader number.
            sd.Visible = neForcedDoor.Visible = chkYesForcedDoor1.Visible = chkYesForcedDoor2.Visible = controlVisible;
            lblActiveConsoleRelay.Visible = !sdcPanelType;
            chkYesForcedDoor2.Visible = !sdcPanelType;
            chkYESOpenTooLong2.Visible = !sdcPanelType;
            chkYesDures.Visible = !sdcPanelType;
            chkYesTrackedBadge2.Visible = !sdcPanelType;
            chkYesVoidBadge2.Visible = !sdcPanelType;
            chkYesAPBViolate.Visible = !sdcPanelType;
            chkYesOtherDenied2.Visible = !sdcPanelType;


            // This repeats the EAC address rule from SetDataBindings for non-lock readers, so the
            // rule holds after this method runs.
            bool eacReader = (panelType == 16 || panelType == 18);

            lblLockEACAddr.Visible = neLockEACAddr.Visible = eacReader;
        }
    }

    private void HideConsoleRelays(bool b)
    {
        // Passing true shows these boxes and passing false hides them. CheckReaderType passes
        // !isLock, so locks hide them.
        lblActiveConsoleRelay.Visible = b;
        chkYesForcedDoor2.Visible = b;
        chkYESOpenTooLong2.Visible = b;
        chkYesDures.Visible = b;
        chkYesTrackedBadge2.Visible = b;
        chkYesVoidBadge2.Visible = b;
        chkYesAPBViolate.Visible = b;
        chkYesOtherDenied2.Visible = b;
    }

    private int GetPanelColumn(string pColName)
    {
        // -1 is returned when the panel is not found or the panel reference is 0 with delayed
        // lookups. Checks such as == 17 or > 100 then fail, and the non-lock layout applies.
        int retVal = -1;

        int panelRef = 0;
        panelRef = _controller.PnlRef;

        // With delayed lookups the controller queries one panel column. Otherwise the panel table
        // preloaded in static data is scanned.
        if (_controller.DelayedLookups)
        {
            if (panelRef != 0)
            {
                retVal = _controller.GetPanelColumn(panelRef, pColName);
            }
        }
        else
        {
            foreach (DataRow row in _controller.bc.StaticData.Data.Tables["panellookup1"].Rows)
            {
                // The first row whose ValueMember equals the panel reference supplies the column,
                // read with CheckIntNull.
                if (Convert.ToInt32(row["ValueMember"]) == panelRef)
                {
                    retVal = MiscUtils.CheckIntNull(pColName, row);
                    break;
                }
            }
        }
        return retVal;
    }

    private void ApplyControlsPrivAfter(bool isLock)
    {
        // Each key names a security entry, and the list holds every control shown or hidden with
        // it. A label, its editor and its unit label therefore move together.
        Dictionary<string, List<WebControl>> dicSecurityGroups =
                      new Dictionary<string, List<WebControl>>()
                                  {
                {"gboKeypadSettings", new List<WebControl>(){grpKeypadSetting}},
                {"chkAlarmShuntReader", new List<WebControl>(){chkAlarmShuntReader}},
                {"chkBadgeUseController", new List<WebControl>(){chkBadgeUseController}},
                {"chkDisableArchitectBtn", new List<WebControl>(){chkDisableArchitectBtn}},
                {"chkReportAccessAfterOpen", new List<WebControl>(){chkReportAccessAfterOpen}},
                {"chkEscortEnabled", new List<WebControl>(){chkEscortEnabled}},
                {"chkDoubleReadUnlock", new List<WebControl>(){chkDoubleReadUnlock}},
                {"chkNoSound", new List<WebControl>(){chkNoSound}},
                {"lblFreeAccessTimeSchedule", new List<WebControl>(){lblFreeAccessTimeSchedule, CboFreeAccessTimeSchedule}},
                {"lblDoorSensorInput", new List<WebControl>(){lblDoorSensorInput, neDoorSensorInput}},
                {"lblDoorStrikeRelay", new List<WebControl>(){lblDoorStrikeRelay, neDoorStrikeRelay}},
                {"lblShuntRelay", new List<WebControl>(){lblShuntRelay, neShuntRelay}},
                {"lblLockControl", new List<WebControl>(){lblLockControl, CboLockControl}},
                 {"lblIntrusionDelay", new List<WebControl>(){lblIntrusionDelay,neIntrusionDelay,lblSeconds1}},
                {"lblMultiBadgeReadTimeout", new List<WebControl>(){lblMultiBadgeReadTimeOut,neMultiBadgeReadTimeOut,lblSeconds3}},
                {"lblStillOpenDelay", new List<WebControl>(){lblStillOpenDelay,neStillOpenDelay,lblseconds2}},
                {"lblRepeatStillOpenAlert", new List<WebControl>(){lblRepeatStillOpenAlert,neRepeatStillOpenAlert,lblminutes}},
                {"lblOTLEnabledScheduled", new List<WebControl>(){lblOTLEnabledScheduled,CboOTLEnabledScheduled}},
                {"lblForcedDoor", new List<WebControl>(){sd,neForcedDoor,chkYesForcedDoor1,chkYesForcedDoor2}},
            };

        // The keys name security entries. Each maps to the controls that appear or disappear
        // together.
        ApplyControlsPriv(dicSecurityGroups, SecreenName);

        // Sound click follows the visibility of No Sound after field security is applied. For
        // locks, double tap follows Double Read Unlock the same way.
        chkLockSoundClickEnabled.Visible = chkNoSound.Visible;
        // For locks, double tap follows Double Read Unlock's final visibility after field
        // security. For non-locks it keeps whatever CheckReaderType set.
        if (isLock)
        {
            chkDoubleTapMode.Visible = chkDoubleReadUnlock.Visible;
        }

    }

    /// <summary>
    /// This runs only for a new reader. It fills the door devices from the reader number chosen for
    /// the first panel.
    /// </summary>
    private void PreAssignDoorDevices()
    {
        // The reader number comes from the editor that SetDataBindings just filled from
        // GetNextPrimary.
        var readerNum = Convert.ToInt32(neReaderNo.Value);
        neDoorSensorInput.Value = GetDoorSensorInput(readerNum);
        neBypassInput.Value = GetBypassInput(readerNum);
        neDoorStrikeRelay.Value = GetDoorStrikeRelay(readerNum);
    }

    /// <summary>
    /// Each reader gets two inputs. Reader n uses input 2n-1 for the door sensor and 2n for bypass,
    /// so reader 3 uses 5 and 6.
    /// </summary>
    private int GetDoorSensorInput(int readerNum) { return ((readerNum - 1) * 2) + 1; }
    /// <summary>
    /// Reader 1 gets bypass input 2, and reader 3 gets input 6.
    /// </summary>
    private int GetBypassInput(int readerNum) { return readerNum * 2; }
    /// <summary>
    /// The strike relay follows the same odd-numbered pattern, so reader 3 defaults to relay 5.
    /// </summary>
    private int GetDoorStrikeRelay(int readerNum) { return ((readerNum - 1) * 2) + 1; }

    #endregion

    #region Paging Event Section (Combobox paging)
    protected void chkYesBypass1_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void chkYesFreeAccess1_CheckedChanged(object sender, EventArgs e)
    {
    }

    protected void chkYesManualDoorControl_CheckedChanged(object sender, EventArgs e)
    {
    }

    protected void chkYesCommomCode_CheckedChanged(object sender, EventArgs e)
    {
    }

    protected void chkYesValidAccess1_CheckedChanged(object sender, EventArgs e)
    {
    }

    protected void rbWirelessInput_CheckedChanged(object sender, EventArgs e)
    {
        // Choosing a wireless input hides the open-wait, OTL and intrusion delay settings.
        // Choosing none shows them again.
        bool b = !((RadioButton)sender).Checked;
        chkReportAccessAfterOpen.Visible = b;
        grpOTLControl.Visible = b;
        lblIntrusionDelay.Visible = lblSeconds1.Visible = neIntrusionDelay.Visible = b;
    }
    #endregion

    #region Public Methods Section



    #region Elevator Section
    public void SetupElevGrid()
    {
        // The page-level tables are cleared, and CheckRelays and CheckFloors below rebuild them
        // and replace their session copies.
        this.elevHash.Clear();
        this.elevFloorHash.Clear();
        this.relayHash.Clear();
        this.floorHash.Clear();

        // Both tabs stay as designed when there are no access groups.
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null && _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
        {
            // The relay list must be built first, because CheckRelays ticks items through the
            // relayHash built here.
            SetupRelayCheckList();
            CheckRelays();
            // The relay tab is the editable one by default and the floor tab is disabled.
            // BindDataFromControls uses the floor tab's Enabled flag to decide whether floors are
            // saved.
            tbElevatorAccess.Tabs[0].Enabled = true;
            tbElevatorAccess.Tabs[1].Enabled = false;

            // OTIS control switches to floor access. The relay tab is disabled and the floor tab
            // becomes the only editable one.
            if (HasConfiguredOTISEleControl())
            {
                // Selecting index 1 opens the floor tab.
                tbElevatorAccess.SelectedIndex = 1;
                tbElevatorAccess.Tabs[0].Enabled = false;
                tbElevatorAccess.Tabs[1].Enabled = true;
                // The floor tree must exist before CheckFloors ticks its nodes.
                SetupFloorCheckList();
                CheckFloors();
            }
        }
    }

    private void LoadAccessGroupGrid()
    {

        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null)
        {
            // The old source is cleared before binding so rows from an earlier bind do not remain.
            GridAccessGroup.ClearDataSource();
            GridAccessGroup.DataSource = _controller.bc.StaticData.Data.Tables["elevlookup1"].DefaultView;
            GridAccessGroup.DataBind();

            // Selecting the first row, if there is one, and storing index 0 keeps the grid and the
            // checkbox state in step on first display.
            if (GridAccessGroup.Rows.Count > 0)
            {
                GridAccessGroup.Behaviors.Selection.SelectedRows.Add(GridAccessGroup.Rows[0]);
            }
            // Session index 0 is stored even when the grid is empty, and the relay-change handler
            // reads it as the current access group.
            Session["RowSelectionIndex"] = 0;
        }
    }

    protected void GridAccessGroup_OnRowSelectionChanged(object sender, SelectedRowEventArgs e)
    {
        // The grid is bound to elevlookup1's default view, so the selected row index is used as a
        // row index into that table.
        var RowIndex = GridAccessGroup.Behaviors.Selection.SelectedRows[0].Index;

        // This index is stored for clbElevators_OnSelectedIndexChanged, which has no grid row of
        // its own to consult.
        Session["RowSelectionIndex"] = RowIndex;

        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null && _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
        {
            // The relay list is redrawn for the newly selected access group from the session relay
            // table.
            SetRelayCheckBoxes(_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[RowIndex]["AgNo"].ToString());
        }
    }

    protected void clbElevators_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Row 0 is the default when no selection has been stored yet.
        int RowIndex = 0;

        if (Session["RowSelectionIndex"] != null)
        {
            RowIndex = Convert.ToInt32(Session["RowSelectionIndex"]);
        }
        // The grid selection saved in session says which access group the changed relay boxes
        // belong to. It defaults to the first row.
        SetElevRelayHash(_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[RowIndex]["AgNo"].ToString());
    }

    private void CheckRelays()
    {
        ArrayList values = new ArrayList();
        // -1 is a sentinel that differs from any group number. The first row always opens a new
        // run, and the empty values list stores nothing for the sentinel.
        int accGroup = -1;

        foreach (DataRow row in _controller.bc.StaticData.Data.Tables["elevaglookup1"].Rows)
        {
            // For example, rows (3,1), (3,4) and (5,2) as (group, relay) store "1,4" for group 3
            // and "2" for group 5.
            if (accGroup != Convert.ToInt32(row["AccGroup"]))
            {
                if (values.Count > 0)
                {
                    // The relays of one access group are joined as "1,4,7". The key is the group
                    // number as a string, which is how every later lookup reads it.
                    this.elevHash[accGroup.ToString()] = string.Join(",", (string[])values.ToArray(Type.GetType("System.String")));
                }
                accGroup = Convert.ToInt32(row["AccGroup"]);
                values.Clear();
            }
            values.Add(row["RelayNumber"].ToString());
        }
        // The last run has no following group change, so it is stored after the loop.
        if (values.Count > 0)
        {
            this.elevHash[accGroup.ToString()] = string.Join(",", (string[])values.ToArray(Type.GetType("System.String")));
        }
        // The table goes to session because relay changes on later postbacks update this same
        // table.
        Session["elevHash"] = this.elevHash;

        DataTable dt = _controller.bc.StaticData.Data.Tables["elevlookup1"];

        // The first access group's relays are shown, matching the first grid row that
        // LoadAccessGroupGrid selects.
        if (dt.Rows.Count > 0)
        {
            SetRelayCheckBoxes(dt.Rows[0]["AgNo"].ToString());
        }
    }

    private void SetupRelayCheckList()
    {
        Hashtable reverseRelayHash = new Hashtable();
        // The counter is the item's position in clbElevators, because items are added in the same
        // order.
        int pipCtr = 0;

        clbElevators.Items.Clear();
        foreach (DataRow row in _controller.bc.StaticData.Data.Tables["elevrelaylookup1"].Rows)
        {
            // For example, if the third row has ValueMember 7, relayHash maps "7" to "2" and
            // reverseRelayHash maps "2" to "7".
            clbElevators.Items.Add(row["DisplayMember"].ToString());
            // relayHash maps a relay value to its list index, and reverseRelayHash maps the index
            // back. Both go to session because postbacks rebuild this page object.
            this.relayHash[row["ValueMember"].ToString()] = pipCtr.ToString();
            reverseRelayHash[pipCtr.ToString()] = row["ValueMember"].ToString();
            // Session is rewritten on every pass, and after the loop it holds the full tables.
            Session["reverseRelayHash"] = reverseRelayHash;
            Session["relayHash"] = this.relayHash;
            pipCtr++;
        }
    }

    private void SetRelayCheckBoxes(string grpNum)
    {
        // All items are cleared first, so only relays of the given group end up selected.
        UnCheckAll();
        string[] relays;

        // The session table is used, because it holds the edits made on earlier postbacks.
        elevHash = (Hashtable)Session["elevHash"];

        if (elevHash[grpNum] != null)
        {
            relayHash = (Hashtable)Session["relayHash"];

            // The stored text is a comma list, and empty parts are skipped below.
            relays = elevHash[grpNum].ToString().Split(',');
            foreach (string s in relays)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    // A relay in the group list that is missing from relayHash gives a null index.
                    // Convert.ToInt32 turns null into 0, which selects the first item.
                    clbElevators.Items[Convert.ToInt32(this.relayHash[s])].Selected = true;
                }
            }
        }
    }

    private void SetElevRelayHash(string grpNum)
    {
        ArrayList vals = new ArrayList();
        Hashtable reverseRelayHash = (Hashtable)Session["reverseRelayHash"];
        // The list is walked by index, and reverseRelayHash turns each selected index back into
        // its relay value.
        for (int i = 0; i < clbElevators.Items.Count; i++)
        {
            if (clbElevators.Items[i].Selected)
            {
                // The selected list indexes are turned back into relay values, so the stored list
                // does not depend on the order of the items.
                vals.Add(reverseRelayHash[i.ToString()].ToString());
            }
        }

        elevHash = (Hashtable)Session["elevHash"];
        // With nothing selected the group gets an empty string, and SaveElev adds no rows for it.
        // The session table is changed in place.
        elevHash[grpNum] = string.Join(",", (string[])vals.ToArray(Type.GetType("System.String")));
    }

    private void UnCheckAll()
    {
        clbElevators.ClearSelection();
    }

    private void UnCheckAllFloors()
    {
        // Only second-level nodes, the door check boxes, are cleared. The floor nodes themselves
        // have no check box.
        for (int i = 0; i < trvFloor.Nodes.Count; i++)
        {
            foreach (TreeNode tn in trvFloor.Nodes[i].ChildNodes)
            {
                tn.Checked = false;
            }
        }
    }

    private void SetFloorCheckBoxes(string grpNum)
    {
        UnCheckAllFloors();
        string[] floors;
        string[] floorDetails;

        // The session copy is used because SetElevFloorHash updates it on each tree change.
        elevFloorHash = (Hashtable)Session["elevFloorHash"];

        if (elevFloorHash[grpNum] != null)
        {
            floorHash = (Hashtable)Session["floorHash"];
            // Entries are split on '^', the separator that CheckFloors and SetElevFloorHash join
            // with.
            floors = elevFloorHash[grpNum].ToString().Split(new char[] { '^' });

            foreach (string floor in floors)
            {
                // Nothing is ticked unless floorHash is non-empty. PopulateTreeView fills it when
                // the tree is built, so an empty tree ticks nothing.
                if (!string.IsNullOrEmpty(floor) && floorHash != null && floorHash.Count > 0)
                {
                    // Each entry is the text of a KeyValuePair, such as "[5, 3]". Stripping the
                    // brackets and splitting on the comma gives floor 5 and door mask 3.
                    // Convert.ToInt32 accepts the leading space before 3.
                    floorDetails = floor.Replace("[", "")
                                    .Replace("]", "")
                                    .Split(new char[] { ',' });
                    int floorNumber = Convert.ToInt32(floorDetails[0]);
                    // The floor entry's second part is a door bit mask. Bit 0x01 is the front door
                    // and bit 0x02 is the rear door, so a value of 3 checks both nodes for that
                    // floor.
                    bool hasFrontDoor = (Convert.ToInt32(floorDetails[1]) & 0x01) == 0x01;
                    bool hasRearDoor = (Convert.ToInt32(floorDetails[1]) & 0x02) == 0x02;
                    // Each entry scans every door node, matching values such as "5FrontDoor" and
                    // "5RearDoor".
                    for (int i = 0; i < trvFloor.Nodes.Count; i++)
                    {
                        foreach (TreeNode tn in trvFloor.Nodes[i].ChildNodes)
                        {
                            if (tn.Value == (floorNumber + "FrontDoor") && hasFrontDoor)
                            {
                                tn.Checked = true;
                            }
                            if (tn.Value == (floorNumber + "RearDoor") && hasRearDoor)
                            {
                                tn.Checked = true;
                            }
                        }
                    }
                }
            }
        }
    }

    private void CheckFloors()
    {
        Dictionary<string, int> DefaultArray = new Dictionary<string, int>();
        int accGroup = -1;

        foreach (DataRow row in _controller.bc.StaticData.Data.Tables["elevagfloorlookup1"].Rows)
        {
            // Rows for one access group must come in a single consecutive run. When AccGroup
            // changes, the finished run is stored. A group that appears again later would
            // overwrite its earlier entry.
            if (accGroup != Convert.ToInt32(row["AccGroup"]))
            {
                if (DefaultArray.Count > 0)
                {
                    // string.Join over a Dictionary joins the KeyValuePair texts, so the result
                    // looks like "[5, 1]^[6, 3]". SetFloorCheckBoxes, SaveElevFloors and the
                    // server-change check all parse this exact shape.
                    this.elevFloorHash[accGroup.ToString()] = string.Join("^", DefaultArray);
                }
                accGroup = Convert.ToInt32(row["AccGroup"]);
                DefaultArray.Clear();
            }
            // Dictionary.Add throws if the same floor appears twice within one access group.
            DefaultArray.Add(MiscUtils.CheckIntNull("FloorNumber", row).ToString(), MiscUtils.CheckIntNull("DoorType", row));
        }
        if (DefaultArray.Count > 0)
        {
            this.elevFloorHash[accGroup.ToString()] = string.Join("^", DefaultArray);
        }
        Session["elevFloorHash"] = this.elevFloorHash;

        // As with relays, the first access group's floors are shown, matching the first selected
        // row of grdFloorAccess.
        DataTable dt = _controller.bc.StaticData.Data.Tables["elevlookup1"];

        if (dt.Rows.Count > 0)
        {
            SetFloorCheckBoxes(dt.Rows[0]["AgNo"].ToString());
        }
    }

    private void SetupFloorCheckList()
    {
        // The floor tree is rebuilt for the chosen elevator server. Server value, server facility
        // and then floors are matched in that order, and any miss leaves the tree empty.
        Hashtable reverseFloorHash = new Hashtable();
        trvFloor.Nodes.Clear();

        if (ddEleServer.SelectedItem != null)
        {
            var dt = GetElevServerLookup();

            if (dt != null)
            {
                // This finds the chosen server's row, whose ElevFacilityId selects the floors
                // below.
                var dr = dt.Select("ValueMember = " + ddEleServer.SelectedValue);
                if (dr != null && dr.Length != 0)
                {
                    var elevfloordt = _controller.bc.StaticData.Data.Tables["elevfloorlookup1"];
                    if (elevfloordt != null)
                    {
                        // Floors are taken from the static floor table for that facility only.
                        dr = elevfloordt.Select("ElevFacilityId = " + MiscUtils.CheckIntNull("ElevFacilityId", dr[0]));
                        if (dr != null && dr.Length != 0)
                        {
                            DataTable dtParent = new DataTable();
                            // CopyToDataTable builds a new table of just the matched floor rows
                            // for PopulateTreeView.
                            dtParent = dr.CopyToDataTable();
                            // Parent id 0 makes every row a top-level floor node.
                            PopulateTreeView(dtParent, 0, null);
                            // The tree is fully expanded so the door check boxes are visible at
                            // once.
                            trvFloor.ExpandAll();
                        }
                    }
                }
            }
        }
    }

    private void PopulateTreeView(DataTable dtParent, int parentId, TreeNode treeNode)
    {
        Dictionary<string, int> DefaultArray = new Dictionary<string, int>();
        Hashtable reverseFloorHash = new Hashtable();

        foreach (DataRow row in dtParent.Rows)
        {
            // The floor node's text and value come from DisplayMember and ValueMember. Its value
            // is the floor number that door-node values start with.
            TreeNode child = new TreeNode
            {
                Text = row["DisplayMember"].ToString(),
                Value = row["ValueMember"].ToString()
            };
            // Only top-level floors are added. A floor gets a front or rear child node only when
            // its row flags that door, and node values are "<floor>FrontDoor" and
            // "<floor>RearDoor".
            if (parentId == 0)
            {
                trvFloor.Nodes.Add(child);

                if (Telratix.Common.MiscUtils.CheckBooleanNull("FrontDoor", row))
                {
                    TreeNode grandChild = new TreeNode
                    {
                        Text = VelriRex.Languages.LanguageLoader.GetText("String_Front_Door"),
                        Value = child.Value + "FrontDoor".ToString(),
                        ShowCheckBox = true
                    };
                    child.ChildNodes.Add(grandChild);
                }
                if (Telratix.Common.MiscUtils.CheckBooleanNull("RearDoor", row))
                {
                    TreeNode grandChild = new TreeNode
                    {
                        Text = VelriRex.Languages.LanguageLoader.GetText("String_Rear_Door"),
                        Value = child.Value + "RearDoor".ToString(),
                        ShowCheckBox = true
                    };
                    child.ChildNodes.Add(grandChild);
                }

                // Each floor is added with a door mask of 0. Dictionary.Add throws if the same
                // floor value appears twice.
                DefaultArray.Add(Telratix.Common.MiscUtils.CheckIntNull("ValueMember", row).ToString(), 0);
                // The session floorHash maps each floor value to the joined defaults built so far.
                // The code checks it only for being non-empty.
                reverseFloorHash[Telratix.Common.MiscUtils.CheckIntNull("ValueMember", row).ToString()] = string.Join("^", DefaultArray);
                // The session table is rewritten on each row, and after the loop it holds every
                // floor.
                Session["floorHash"] = reverseFloorHash;
            }
        }


    }

    private void LoadFloorAccessGroupGrid()
    {

        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null)
        {
            // The floor grid binds the same access group table as the relay grid but keeps its own
            // selection index in session.
            grdFloorAccess.ClearDataSource();
            grdFloorAccess.DataSource = _controller.bc.StaticData.Data.Tables["elevlookup1"].DefaultView;
            grdFloorAccess.DataBind();

            if (grdFloorAccess.Rows.Count > 0)
            {
                grdFloorAccess.Behaviors.Selection.SelectedRows.Add(grdFloorAccess.Rows[0]);
            }
            // Index 0 is stored even for an empty grid, so the floor handlers start with the first
            // access group.
            Session["FloorRowSelectionIndex"] = 0;
        }
    }

    private void SetElevFloorHash(string grpNum)
    {
        Dictionary<string, int> DefaultArray = new Dictionary<string, int>();
        for (int i = 0; i < trvFloor.Nodes.Count; i++)
        {
            // The mask is rebuilt for each floor from its door nodes.
            int doorType = 0;
            foreach (TreeNode tn in trvFloor.Nodes[i].ChildNodes)
            {
                // The front door sets the value to 1 and the rear door adds 2. Both checked gives
                // 3, which matches the mask that SetFloorCheckBoxes reads back.
                if (tn.Value == trvFloor.Nodes[i].Value + "FrontDoor" && tn.Checked) { doorType = 1; }
                if (tn.Value == trvFloor.Nodes[i].Value + "RearDoor" && tn.Checked) { doorType += 2; }
            }
            // Floors with no door checked are left out, so an access group with nothing checked is
            // stored as an empty string.
            if (doorType > 0)
            {
                // For example, floor 5 with both doors checked adds "[5, 3]" to the joined text.
                DefaultArray.Add(trvFloor.Nodes[i].Value.ToString(), doorType);
            }
            elevFloorHash = (Hashtable)Session["elevFloorHash"];
            // The session table is updated in place, so the floor selection survives to the next
            // postback and is what SaveElevFloors writes.
            elevFloorHash[grpNum] = string.Join("^", DefaultArray);
        }
    }

    private DataTable GetElevServerLookup()
    {
        var parameters = new QueryParamList();
        // The lookup is filtered by the current operator's id.
        parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        var result = ClientData.GetResultSet("elevserverlookup", parameters);
        // GotData decides whether a usable result came back. Otherwise null is returned, and
        // callers skip server handling.
        if (MiscUtils.GotData(result))
        {
            return result.Tables[0];
        }
        return null;
    }

    protected void grdFloorAccess_OnRowSelectionChanged(object sender, SelectedRowEventArgs e)
    {
        // The selected floor-grid row picks the access group whose floors are shown.
        var RowIndex = grdFloorAccess.Behaviors.Selection.SelectedRows[0].Index;

        Session["FloorRowSelectionIndex"] = RowIndex;
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null && _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
        {
            // AgNo is read as an integer and turned back into text, giving the same key form as
            // the relay code uses.
            SetFloorCheckBoxes(MiscUtils.CheckIntNull("AgNo", _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[RowIndex]).ToString());
        }
    }

    protected void trvFloor_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        // Page_Load makes clicks in the tree call firetvFloorCheckChanged, which raises this
        // event. The floor state of the selected group is then written to session.
        if (grdFloorAccess.Behaviors.Selection.SelectedRows[0] != null)
        {
            var RowIndex = grdFloorAccess.Behaviors.Selection.SelectedRows[0].Index;

            // The selected row's access group receives the whole tree's current state, not just
            // the node that changed.
            SetElevFloorHash(_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[RowIndex]["AgNo"].ToString());
        }
    }

    protected void SetupElevUI()
    {
        SetupElevGrid();

        // The door strike label is set again here on every call to SetupElevUI.
        lblDoorstrikeTime.Text = Languages.LanguageLoader.GetText("ReaderView_DoorStrikeTime");
        // The elevator tab is shown only when the Elevator reader type is checked.
        if (!rdElevator.Checked)
        {
            tbReader.Tabs[5].Hidden = true;
        }
        else
        {
            tbReader.Tabs[5].Hidden = false;
        }
    }
    #endregion

    #region"Readers way of doing things Section"
    private void SetupNewGeneration()
    {
        // With no device limits loaded, these controls keep their current visibility.
        if (_controller.DevLimits != null)
        {
            // Repeat-OTL and the OTL schedule show only for panels of generation 2 or above.
            bool gen2 = _controller.DevLimits.Generation > 1;
            lblRepeatStillOpenAlert.Visible = gen2;
            neRepeatStillOpenAlert.Visible = gen2;
            lblminutes.Visible = gen2;
            lblOTLEnabledScheduled.Visible = gen2;
            CboOTLEnabledScheduled.Visible = gen2;
        }
    }

    private void SetupCatCountRadioButtons()
    {
        // The radios are set from the first row of the main table, and nothing changes when the
        // table is empty.
        DataSet ds = _controller.bc.WriteData.Data;

        if (ds.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            string catRowCode;
            // Category count control
            catRowCode = ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["CatCode"].ToString();
            // Values are compared as text, so a null CatCode becomes "" and leaves every radio as
            // it was.
            switch (catRowCode)
            {
                case "0":
                    rdoDoNotModifyCategoryCounter.Checked = true;
                    break;
                case "1":
                    rdoIncrementCategoryCounter.Checked = true;
                    break;
                case "2":
                    rdoDecrementCategoryCounter.Checked = true;
                    break;
                case "3":
                    rdoIncrementDenyAfterHighSetpoint.Checked = true;
                    break;
            }
            // Category filter
            catRowCode = ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["CatFilter"].ToString();
            // CatFilter 0 means match all categories, 1 any category and 2 no match required. The
            // save writes the same numbers back.
            switch (catRowCode)
            {
                case "0":
                    rdoBadgeMatchonAllCategories.Checked = true;
                    break;
                case "1":
                    rdoBadgeMatchonAnyCategories.Checked = true;
                    break;
                case "2":
                    rdoNoBadgeMatchRequired.Checked = true;
                    break;
            }
        }
    }


    private void SetupRadioButtons(int pnlRef)
    {
        DataSet ds = _controller.bc.WriteData.Data;
        if (ds.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            string name;
            // Reader Type
            name = ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Type"].ToString();
            // Type 0 is Door, 1 Elevator, 2 Badge Validator and 3 Wireless Lock, the same numbers
            // BindDataFromControls writes.
            switch (name)
            {
                case "0":
                    rdDoor.Checked = true;
                    break;
                case "1":
                    rdElevator.Checked = true;
                    break;
                case "2":
                    rdBadgeValidator.Checked = true;
                    break;
                case "3":
                    // Type 3 is a wireless lock. Door and badge-validator types are disabled so
                    // the type cannot be changed.
                    rdWirelessLock.Visible = true;
                    rdWirelessLock.Checked = true;
                    rdDoor.Enabled = rdBadgeValidator.Enabled = !rdWirelessLock.Checked;
                    break;
            }

            // Input Designation
            name = ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Sensor"].ToString();
            // For non-lock readers Sensor holds an input number, so these radios may be ticked by
            // coincidence. The input designation panel is shown only for locks.
            switch (name)
            {
                case "0":
                    rbWirelessNone.Checked = true;
                    break;
                case "1":
                    rbWirelessDoorContact.Checked = true;
                    break;
                case "2":
                    rbWirelessBypass.Checked = true;
                    break;
            }

            // OTL
            name = ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["NoOTL"].ToString();
            // NoOTL 0 is Always, 1 One Time and 2 Never, matching the noOtl values chosen in
            // BindDataFromControls.
            switch (name)
            {
                case "0":
                    rdAlways.Checked = true;
                    break;
                case "1":
                    rdOneTime.Checked = true;
                    break;
                case "2":
                    rdNever.Checked = true;
                    break;
            }

            // The elevator option stays in the page but is hidden with CSS on non-elevator panels,
            // so its radio state still posts back.
            if (IsElevator(pnlRef))
            {
                rdElevator.Style.Add("display", "block");
            }
            else
            {
                rdElevator.Style.Add("display", "none");
            }
        }
    }

    private bool IsElevator(int pnlRef)
    {
        bool panelIsElevator = false;
        // The panel configuration is fetched each time this is called. The callback path also
        // calls it for every panel change.
        DataSet ds = ClientData.GetPanelConfig(pnlRef);
        if (ds != null)
        {
            // The first config row decides. A null data set means not an elevator.
            panelIsElevator = Convert.ToBoolean(ds.Tables[0].Rows[0]["Elevators"]);
        }
        return panelIsElevator;
    }

    private void SetupPriorityChecks()
    {
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = Title = Languages.LanguageLoader.GetText("String_Reader") + " " + Languages.LanguageLoader.GetText("String_Insert") + "/" + Languages.LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Reader.ico");
        // Device type 1 is set early. SetDataBindings changes ScreenDeviceType to 2 when it runs
        // during this request.
        ScreenDeviceType = 1;

        if (!IsPostBack)
        {
            // The tree check box change is forwarded by client script, because TreeView checks do
            // not post back themselves.
            trvFloor.Attributes.Add("onclick", "firetvFloorCheckChanged(event)");
            // The category counters tab shows only when the system settings enable category
            // counters.
            tbReader.Tabs[3].Hidden = !ClientData.SystemSettings().UseCatCounters;
            // The elevator tab starts hidden, and SetupElevUI shows it for elevator readers.
            tbReader.Tabs[5].Hidden = true;
            tbReader.Tabs[6].Hidden = !IsMappingEnabled;

            FieldSecurity fsObj = ViewState["fieldSecurity"] as FieldSecurity;
            // A caObjectID in the query string means edit mode. Otherwise a new device is created
            // and bound at once.
            if (Request.QueryString["caObjectID"] != null)
            {
                // The query string value must be a valid GUID, or the Guid constructor throws.
                Guid objectId = new Guid(Request.QueryString["caObjectID"].ToString());
                Controller.CurrentObjectId = objectId;
                CurrentObjectId = objectId;
                // The controller is prepared for edit mode and then loads the object.
                // SetDataBindings is not called directly on this path, unlike the new-device path.
                _controller.InitializeControllerForEditMode(CurrentObjectId);
                _controller.LoadObjectFromId(CurrentObjectId);
                if (fsObj != null)
                {
                    fsObj.AddingNew = false;
                }
            }
            else
            {
                if (fsObj != null)
                {
                    fsObj.AddingNew = true;
                }
                // The new device's id becomes the current object id on both the controller and the
                // page before binding.
                Guid objectId = _controller.CreateNewDevice();
                Controller.CurrentObjectId = objectId;
                CurrentObjectId = objectId;
                SetDataBindings();
            }
        }
        else
        {
            // On postbacks the combos are given their lookup tables again from session.
            SetDropDownDataBindings();
        }

        // The returned script text is not kept. The page relies on the registration this call
        // performs so client callbacks can reach RaiseCallbackEvent.
        Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");
        // Clicking escort runs the client function that sets the multi-badge read timeout.
        chkEscortEnabled.Attributes.Add("onClick", "Javascript:SetMultiBadgeReadTimeOutValue()");

        // The level combines the screen's level with any restriction on the current object, as
        // GetSecurityLevel shows.
        int securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);
        // Level 4, the restricted level 99, or level 5 when editing an existing reader disables
        // the save toolbar.
        if (securityLevel == 4 || securityLevel == 99 || (!AddingNew && securityLevel == 5))
        {
            ConfigurationEditorToolBar1.EnableDisableButton(false);
        }
    }

    private void ResetControlsForLegacyOrGenOne()
    {
        // Panel types 1, 2 and 4 are legacy. The vehicle tag link shows only for other panels, and
        // only when the system tag type is 1.
        bool newGenerationPanel = !string.IsNullOrEmpty(cboPanelType.SelectedValue) && Array.IndexOf(_LegacyPanels, GetPanelColumn("PanelType")) < 0;
        // For example, panel type 2 is legacy and hides the link. Panel type 17 shows it when the
        // system TagType is 1. With no panel selected it stays hidden.
        lblVehicleTagAupertermReaderLink.Visible = cboVehicleTagAupertermReaderLink.Visible = newGenerationPanel && _controller.SystemSettings.TagType.Equals(1);
    }

    #region Callback Section
    public int callback_panelref
    {
        // The value is kept in ViewState so it survives postbacks, and it is read back by parsing
        // its text form.
        get { return Convert.ToInt32(ViewState["callback_panelref"].ToString()); }
        set { ViewState["callback_panelref"] = value; }
    }

    public int CallBackIndex
    {
        get { return _CallBackIndex; }
        set { _CallBackIndex = value; }
    }

    public void RaiseCallbackEvent(string eventArgument)
    {
        // The argument is comma separated. For a panel change it is "pnlRef,1". For a
        // reader-number check it is "newReaderNo,index,oldReaderNo". A missing field throws
        // IndexOutOfRange.
        string[] args = eventArgument.Split(',');
        CallBackIndex = Convert.ToInt32(args[1]);
        // Index 1 only records the new panel. neReaderNo_Check then computes the next reader
        // number for that panel.
        if (CallBackIndex == 1)
        {
            // The controller is in session, so the new panel is still there for neReaderNo_Check
            // and for later postbacks.
            _controller.PnlRef = Convert.ToInt32(args[0]);
            return;
        }
        // The number to test and the previous number are kept only for this request's
        // GetCallbackResult.
        callback_ReaderNo = Convert.ToInt32(args[0]);
        old_callback_ReaderNo = Convert.ToInt32(args[2]);
    }

    public string GetCallbackResult()
    {
        // ASP.NET calls this after RaiseCallbackEvent in the same callback request, so the fields
        // set there are available. The returned string goes to the client callback function.
        return neReaderNo_Check();
    }

    protected string neReaderNo_Check()
    {
        string retVal = null;
        // The SDC flag comes from the controller's panel, which RaiseCallbackEvent has already
        // updated for a panel change.
        bool sdcPanelType = GetPanelColumn("PanelType") == 17;

        if (CallBackIndex == 1)
        {
            int pnlRef = _controller.PnlRef;
            // GetNextPrimary may change the local pnlRef, and that changed value is used for the
            // elevator check below.
            int nextReaderNo = _controller.GetNextPrimary(ref pnlRef);
            // Panel types above 100 are locks. Switching panels resets the reader Type so lock
            // panels default to BadgeAndPin.
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Type"] = GetPanelColumn("PanelType") > 100 ? (int)GenerationOneReaderType.BadgeAndPin
                                                                                                                                   : (int)GenerationOneReaderType.NotGenerationOne;
            // The reply is "readerNo,1,elevatorFlag,sensor,bypass,strike,isSdc". The second field,
            // 1, marks a panel-change reply for the client script.
            string format = IsElevator(pnlRef) ? "{0},1,1,{1},{2},{3},{4}" : "{0},1,0,{1},{2},{3},{4}";
            // For example, next reader 3 on a non-elevator, non-SDC panel gives
            // "3,1,0,5,6,5,False". bool.ToString produces the capitalised True or False.
            retVal = string.Format(format, nextReaderNo.ToString(), GetDoorSensorInput(nextReaderNo), GetBypassInput(nextReaderNo), GetDoorStrikeRelay(nextReaderNo), sdcPanelType.ToString());
        }
        else
        {
            int pnlRef = _controller.PnlRef;
            int readerNo = callback_ReaderNo;
            // ReaderExists checks the controller's current panel, which a panel-change callback
            // may have set earlier.
            if (ReaderController.ReaderExists(pnlRef, readerNo))
            {
                // The leading 1 means the number is taken on this panel. The device defaults are
                // rebuilt from the previous reader number, so the client can restore them.
                retVal = string.Format("1,2,0,{0},{1},{2},{3}", GetDoorSensorInput(old_callback_ReaderNo), GetBypassInput(old_callback_ReaderNo), GetDoorStrikeRelay(old_callback_ReaderNo), sdcPanelType.ToString());
            }
            else
            {
                // Storing the accepted number means new category rows and the server-assignment
                // checks use it.
                _controller.RdrNo = readerNo;
                // The leading 0 means the number is free. The new number becomes the controller's
                // RdrNo, and its default inputs and relay are returned.
                retVal = string.Format("0,2,0,{0},{1},{2},{3}", GetDoorSensorInput(readerNo), GetBypassInput(readerNo), GetDoorStrikeRelay(readerNo), sdcPanelType.ToString());
            }
        }
        return retVal;
    }
    #endregion

    #region Save Section
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        // _controller is null only when SetUpData found no session controller. Checks then run in
        // order, duplicate number, device limit, source schedules, MAC, bound schedules, and any
        // failure shows a message and stops the save.
        if (_controller == null)
        {
            return;
        }

        // The duplicate check runs only for new readers. An edited reader keeps its own number.
        int readerNo = Convert.ToInt32(neReaderNo.Value);
        if (AddingNew && ReaderController.ReaderExists(_controller.PnlRef, readerNo))
        {
            ShowMessage(Languages.LanguageLoader.GetText("ReaderView_ReaderExists"));
            return;
        }

        // The device limit check runs for new and edited readers alike, using the panel and number
        // as they stand now.
        if (!_controller.CheckDeviceLimits(_controller.PnlRef, readerNo))
        {
            ShowMessage(Languages.LanguageLoader.GetText("ReaderView_PanelFull"));
            return;
        }

        // The access group value has the form "panel-...". The panel part is checked for its
        // schedule count before any data is bound.
        int? assignPanelNo = GetPanelNoFromAssignToAG();
        // A source access group whose panel already has too many schedules stops the save, and the
        // method has shown its own message.
        if (assignPanelNo.HasValue && CheckExistsReaderScheduleAssignedCount(assignPanelNo.Value))
        {
            return;
        }
        // An invalid MAC stops the save, and CheckValidMacString has already shown the message and
        // focused the field.
        if (!CheckValidMacString())
        {
            return;
        }

        // The write data belongs to the session controller, so bound values persist if a later
        // check fails.
        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string errorMessage = null;
        // Controls are copied into the row before the panel schedule count check, because that
        // check reads the bound data.
        BindDataFromControls(writeData);

        // This check reads the values just bound, so it must follow BindDataFromControls.
        if (_controller.CheckScheduleAssignedCount(_controller.PnlRef))
        {
            ShowMessage(Languages.LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
            return;
        }

        // Partitions and the access group assignment run only after a successful save, and the
        // session is cleared before redirecting.
        if (_controller.SaveChanges(writeData, ref errorMessage))
        {
            // The partitions checked in the combo are read after the save succeeds.
            List<Guid> partitionIds = GetCheckedPartitionIDs(cboPartitionGroup);
            if (AddingNew)
            {
                // A new reader is added to each checked partition, and any message returned is
                // shown before the redirect.
                string partitionMessage = BaseController.AddToPartition(Controller.CurrentObjectId, partitionIds);
                if (!string.IsNullOrEmpty(partitionMessage))
                {
                    ShowMessage(partitionMessage);
                }
            }
            else
            {
                // An existing reader's partitions are updated from the loaded and the now-checked
                // id lists.
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, partitionIds, Controller.LoadedCheckedPartitionIds);
            }
            // This must follow SaveChanges. It copies access groups from the chosen source reader
            // onto the saved one.
            AssignReaderToAG();
            // The session is cleared before redirecting, so the browser page and any next visit
            // start without this controller.
            clearSessions();
            Session["IU"] = true;
            Response.Redirect("ReadersBrowser.aspx");
            return;
        }
        // On failure the controller stays in session with the bound values, so the user can
        // correct them and save again.
        ShowMessage(errorMessage);
    }

    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        // Clearing session first and then reloading the same URL, query string included, makes the
        // page start over with a fresh controller and discard unsaved edits.
        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    protected void AssignReaderToAG()
    {
        // Nothing happens for a null, empty or "0" value, and the field is still cleared below.
        if (!string.IsNullOrEmpty(savedAssignReaderToAG) && !savedAssignReaderToAG.Equals("0"))
        {
            // The progress message is shown before the lookup and the assignment run.
            ShowMessage(Languages.LanguageLoader.GetText("ReaderView_AssignReaderToAG3"));
            // The source list is fetched again to map the stored value to a panel and reader.
            DataTable agTable = _controller.DelayLookup_DataSet("assignagfromreader").Tables["assignagfromreader"];
            int sourcePnlRef = -1;
            int sourceRdrNo = -1;
            // The first row whose ValueMember equals the saved value supplies the source panel and
            // reader.
            foreach (DataRow row in agTable.Rows)
            {
                if (row["ValueMember"].ToString().Equals(savedAssignReaderToAG))
                {
                    sourcePnlRef = Convert.ToInt32(row["PnlRef"]);
                    sourceRdrNo = Convert.ToInt32(row["RdrNo"]);
                    break;
                }
            }

            // The source is found by matching the stored drop-down value. If nothing matches,
            // -1/-1 is passed on.
            string result = _controller.AssignReaderToAG(sourcePnlRef, sourceRdrNo, wasAddingNewAssignReaderToAG ? EditType.Insert : EditType.Update);
            if (!string.IsNullOrEmpty(result))
            {
                // A non-empty result from the controller is shown after a localised heading on a
                // new line.
                ShowMessage(Languages.LanguageLoader.GetText("ReaderView_AssignReaderToAG4") + Environment.NewLine + result);
            }
        }
        // Cleared so a later save does not repeat the assignment.
        savedAssignReaderToAG = null;
    }

    private int? GetPanelNoFromAssignToAG()
    {
        int? panelNo = null;
        // A null selection or the value "0" gives null, so the schedule check is skipped.
        if (cboAssignToaccessGroupFromReader.SelectedItem != null && !cboAssignToaccessGroupFromReader.SelectedValue.Equals("0"))
        {
            // Only values with a dash yield a panel number. "0" means nothing is chosen.
            string[] parts = cboAssignToaccessGroupFromReader.SelectedValue.ToString().Trim().Split('-');
            if (parts != null && parts.Length > 1)
            {
                // For example, "12-3" gives panel 12, while a value without a dash gives null. A
                // non-numeric first part makes Convert throw.
                panelNo = Convert.ToInt32(parts[0].Trim());
            }
        }
        return panelNo;
    }

    private bool CheckExistsReaderScheduleAssignedCount(int pnlno)
    {
        bool retVal = false;
        // Any exception here makes the method return false, so the save carries on.
        try
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("pPanelNo", DbType.Int32, pnlno);
            // The assigned schedules of the source panel are fetched, and the reader's row for the
            // selected panel is then looked up.
            DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", parameters);
            if (MiscUtils.GotData(ds) && !string.IsNullOrEmpty(cboPanelType.SelectedValue))
            {
                int panelRef = Convert.ToInt32(cboPanelType.SelectedValue);
                // The filter uses the write data's panel key column with the selected panel
                // reference.
                DataRow[] rows = Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Select(Controller.bc.WriteData.PanelKeyName + "=" + panelRef);
                if (rows != null && rows.Length > 0)
                {
                    // ModifyAssignedSch is given the source panel, the schedule set and the
                    // reader's row before the row count is checked.
                    Controller.ModifyAssignedSch(pnlno, ds, rows[0]);
                    // The ModifyAssignedSch result is compared against a limit of 254 rows. Above
                    // it the save is refused with the schedule message.
                    if (ds.Tables[0].Rows.Count > 254)
                    {
                        retVal = true;
                        ShowMessage(Languages.LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
                    }
                }
            }
        }
        catch (Exception)
        {
            retVal = false;
        }
        return retVal;
    }

    protected void cboPanelType_SelectedRowChanged(object sender, EventArgs e)
    {
    }

    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string mainTable = writeData.MainTable;
        // The panel type is read from the controller's panel before the selected combo value is
        // copied into PnlRef below.
        int panelType = GetPanelColumn("PanelType");

        int pnlRef = _controller.PnlRef;
        if (cboPanelType.SelectedItem != null)
        {
            // A selected panel in the combo becomes the controller's panel, which later calls such
            // as SaveCategories and the schedule check use.
            pnlRef = Convert.ToInt32(cboPanelType.SelectedValue);
            _controller.PnlRef = pnlRef;
        }
        // The reader number from the editor is written into the priority and elevator key columns
        // below.
        int rdrNo = Convert.ToInt32(neReaderNo.Value);

        DataTable table;
        if (writeData.Data.Tables["ReaderPriority"] != null)
        {
            table = writeData.Data.Tables["ReaderPriority"];
            if (table.Rows.Count > 0)
            {
                // Only the first priority row gets the new keys.
                table.Rows[0]["PnlRef"] = pnlRef;
                table.Rows[0]["RdrNo"] = rdrNo;
            }
        }
        if (writeData.Data.Tables["ElevAg"] != null)
        {
            table = writeData.Data.Tables["ElevAg"];
            foreach (DataRow elevRow in table.Rows)
            {
                table.Rows[0]["PnlRef"] = pnlRef;
                table.Rows[0]["RdrRef"] = rdrNo;
            }
        }
        if (writeData.Data.Tables["ElevAgFloors"] != null)
        {
            table = writeData.Data.Tables["ElevAgFloors"];
            foreach (DataRow floorRow in table.Rows)
            {
                table.Rows[0]["PnlRef"] = pnlRef;
                table.Rows[0]["RdrRef"] = rdrNo;
            }
        }

        // All main-table columns are written to the first row of the main table.
        DataRow row = writeData.Data.Tables[mainTable].Rows[0];

        if (AddingNew)
        {
            // Keys are written only for a new reader. An edited reader keeps the panel and number
            // it was loaded with.
            row["RdrNo"] = neReaderNo.Value;
            if (cboPanelType.SelectedItem != null)
            {
                row["PnlRef"] = cboPanelType.SelectedValue;
            }
            else
            {
                row["PnlRef"] = _controller.PnlRef;
            }
        }

        // EAC locks with an address ignore some of the door settings
        bool eacLock = (panelType == 16 || panelType == 18) && Convert.ToInt32(neLockEACAddr.Value) > 0;

        row["ReaderName"] = txtReaderName.Text;
        // Shunt time is kept only when alarm shunt is checked. An empty editor saves 0.
        row["ShuntTime"] = chkAlarmShuntReader.Checked ? (txtMaxShuntTime.Value ?? 0) : 0;
        row["Enabled"] = chkEnabled_general.Checked;
        // For example, panel type 16 with address 3 makes eacLock true, so ExtShunt, Escort and
        // DoubleReadFA save false whatever the boxes show. Address 0 leaves them as checked.
        row["ExtShunt"] = !eacLock && chkAlarmShuntReader.Checked;
        row["BadgeUseRegister"] = chkBadgeUseController.Checked;
        row["DisableArchitectBtn"] = chkDisableArchitectBtn.Checked;
        row["TZOvr"] = ChkTimeScheduleViolateOverride.Checked;
        row["NoXact"] = chkNoTransactionforValid.Checked;
        row["Escort"] = !eacLock && chkEscortEnabled.Checked;
        row["OpnWait"] = chkReportAccessAfterOpen.Checked;
        row["BypUnlock"] = ChkBypassUnlocks.Checked;
        row["RptByp"] = chkReportBypass_general.Checked;
        row["NoSound"] = chkNoSound.Checked;
        row["LockSoundClickEnabled"] = chkLockSoundClickEnabled.Checked;
        row["DoubleReadFA"] = !eacLock && chkDoubleReadUnlock.Checked;
        row["DoubleTapMode"] = chkDoubleTapMode.Checked;
        // An empty EAC address editor saves 0.
        row["AperioAddr"] = neLockEACAddr.Value ?? 0;
        // An empty MAC editor value saves as database null rather than an empty string.
        row["BluetoothMac"] = (object)txtBluetoothMac.Value ?? DBNull.Value;

        // Reader Type
        if (rdDoor.Checked)
        {
            // If no type radio is checked, Type keeps the value already in the row, such as the
            // one set by the panel-change callback.
            row["Type"] = 0;
        }
        if (rdElevator.Checked)
        {
            row["Type"] = 1;
        }
        if (rdBadgeValidator.Checked)
        {
            row["Type"] = 2;
        }
        if (rdWirelessLock.Checked)
        {
            row["Type"] = 3;
        }

        // Priorities
        DataTable priorityTable = writeData.Data.Tables["readerpriority"];
        // Priority values are written only when a readerpriority row exists. The flags on the main
        // row are written either way.
        bool hasPriority = priorityTable.Rows.Count > 0;

        // Each priority group writes its two flags to the main row and its priority number to the
        // priority row, pairing checkboxes with the columns used in SetDataBindings.
        row["CRForced"] = chkYesForcedDoor2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["FDPrior"] = neForcedDoor.Value; }
        row["RespForcedDoor"] = chkYesForcedDoor1.Checked;

        row["CRDenied"] = chkYesOtherDenied2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["OTHPrior"] = neOtherDenied.Value; }
        row["RespOtherDenied"] = chkYesOtherDenied1.Checked;

        row["CRApb"] = chkYesAPBViolate.Checked;
        if (hasPriority) { priorityTable.Rows[0]["APBPrior"] = neAPBViolate.Value; }
        row["RespAPBViolate"] = chkYesAPBViolate1.Checked;

        row["CRVoid"] = chkYesVoidBadge2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["VPrior"] = neVoidBadge.Value; }
        row["RespVoidBadge"] = chkYesVoidBadge1.Checked;

        row["CRTrack"] = chkYesTrackedBadge2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["TrkPrior"] = neTrackedBadge.Value; }
        row["RespTrackedBadge"] = chkYesTrackedBadge1.Checked;

        row["CRDuress"] = chkYesDures.Checked;
        if (hasPriority) { priorityTable.Rows[0]["DuPrior"] = neDures.Value; }
        row["RespDuress"] = chkyesDures1.Checked;

        row["CROtl"] = chkYESOpenTooLong2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["OTLPrior"] = neOpenTooLong.Value; }
        row["RespOTL"] = chkYESOpenTooLong1.Checked;

        row["RespBypass"] = chkyesBypass2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["BypPrior"] = neBypass.Value; }
        row["AckBypass"] = chkYesBypass1.Checked;

        row["RespValidAccess"] = chkYesValidAccess2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["ValidPrior"] = neValidAccess.Value; }
        row["AckValidAccess"] = chkYesValidAccess1.Checked;

        row["RespCommonCode"] = chkCommomCode2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["PINPrior"] = neCommonCode.Value; }
        row["AckCommonCode"] = chkYesCommomCode.Checked;

        row["RespManualDoorCtrl"] = chkYesManualDoorControl2.Checked;
        if (hasPriority) { priorityTable.Rows[0]["ManPrior"] = neManualDoorControl.Value; }
        row["AckManualDoorCtrl"] = chkYesManualDoorControl.Checked;

        row["RespFreeAccess"] = chkYesFreeAccess.Checked;
        if (hasPriority) { priorityTable.Rows[0]["FreePrior"] = neFreeAccess.Value; }
        row["AckFreeAccess"] = chkYesFreeAccess1.Checked;

        // When a combo has no selected item, its column keeps the value already in the row.
        if (cboManualControlPrivillege.SelectedItem != null)
        {
            row["ManualPriv"] = cboManualControlPrivillege.SelectedValue;
        }

        // Door control
        if (CboCardOnlyTimeSchedule.SelectedItem != null)
        {
            row["Ctz"] = CboCardOnlyTimeSchedule.SelectedValue;
        }
        if (CboFreeAccessTimeSchedule.SelectedItem != null)
        {
            // An EAC lock saves "0" for the free-access schedule whatever is selected.
            row["Fatz"] = eacLock ? "0" : CboFreeAccessTimeSchedule.SelectedValue;
        }
        if (CboDegradeModeTimeSchedule.SelectedItem != null)
        {
            row["DegrSchedule"] = CboDegradeModeTimeSchedule.SelectedValue;
        }
        // Lock panels save the input-designation choice, and other panels save the door sensor
        // input number.
        row["Sensor"] = GetSensorType();
        // The bypass input number is saved for every reader type.
        row["Bypass"] = neBypassInput.Value;
        // An EAC lock saves 0 for the strike relay.
        row["Strike"] = eacLock ? 0 : neDoorStrikeRelay.Value;
        row["Keypad"] = chkKeypadEnabled.Checked;
        row["NoDuress"] = chkDisableDure_doorControl.Checked;
        if (neCommonCode_doorcontrol != null)
        {
            string commonCode = Convert.ToString(neCommonCode_doorcontrol.Value);
            if (string.IsNullOrEmpty(commonCode))
            {
                commonCode = "0";
            }
            // The text is parsed back from base 16, so "1234" is saved as 4660. An empty editor
            // saves 0. Text that is not hex makes Convert throw.
            row["Cyph"] = Convert.ToInt32(commonCode, 16);
            if (cbocardpinSchedule_doorcontrol.SelectedItem != null)
            {
                row["Cctz"] = cbocardpinSchedule_doorcontrol.SelectedValue;
            }
            if (cboCommonCodeSchedule_doorControl.SelectedItem != null)
            {
                row["Cytz"] = cboCommonCodeSchedule_doorControl.SelectedValue;
            }
        }
        row["BypassLocks"] = chkRemoteBypassLocksDoor.Checked;

        // Options
        row["Shunt"] = neShuntRelay.Value;
        // Index 0 is seconds and is saved as entered. Index 1 is minutes and is encoded by adding
        // 59.
        if (cbosecondminute.SelectedItemIndex == 0)
        {
            row["Dst"] = neDoorStrikeTime.Value;
        }
        else
        {
            // Minutes are stored above 59. For example, 1 minute is saved as 60 and 3 minutes as
            // 62. Values 0 to 59 mean seconds.
            row["Dst"] = int.Parse(neDoorStrikeTime.Value.ToString()) + 59;
        }
        row["Fdd"] = neIntrusionDelay.Value;
        row["Otl"] = neStillOpenDelay.Value;
        // An empty repeat-OTL editor saves 0 rather than null.
        row["RepeatOTL"] = neRepeatStillOpenAlert.Value ?? 0;
        if (CboOTLEnabledScheduled.SelectedItem != null)
        {
            row["OTLSchedule"] = CboOTLEnabledScheduled.SelectedValue;
        }
        if (CboLockControl.SelectedItem != null)
        {
            // An EAC lock saves "0" for lock control.
            row["LockCtl"] = eacLock ? "0" : CboLockControl.SelectedValue;
        }
        // An empty text value saves null even when an item is still selected.
        if (cboTimeAttendanceType.SelectedItem != null && !string.IsNullOrEmpty(cboTimeAttendanceType.CurrentValue))
        {
            row["TAAPBType"] = cboTimeAttendanceType.SelectedValue;
        }
        else
        {
            row["TAAPBType"] = DBNull.Value;
        }
        if (cboTwoPersonReaderType.SelectedItem != null)
        {
            // An EAC lock saves "0" for the two-person rule.
            row["ManRule"] = eacLock ? "0" : cboTwoPersonReaderType.SelectedValue;
        }
        row["TagTimeout"] = neMultiBadgeReadTimeOut.Value;
        if (CboStdApbType.SelectedItem != null)
        {
            row["APBType"] = CboStdApbType.SelectedValue;
        }
        if (cboAPBEntrytoArea.SelectedItem != null)
        {
            row["APBEntry"] = cboAPBEntrytoArea.SelectedValue;
        }
        if (cboAPBExitfromArea.SelectedItem != null)
        {
            row["APBExit"] = cboAPBExitfromArea.SelectedValue;
        }
        row["APBOvr"] = ChkApbViolateOverride.Checked;
        row["DurUse"] = neDurationUseTime.Value;
        if (cboVehicleTagAupertermReaderLink.SelectedItem != null)
        {
            row["TAType"] = cboVehicleTagAupertermReaderLink.SelectedValue;
        }

        // Location and remarks are saved as the text boxes' text.
        row["Location"] = txtLocation.Text;
        row["Remarks"] = txtRemarks.Text;

        // Categories
        SaveCategories(writeData.Data.Tables["ReaderCategories"]);
        if (cboEnabledTimeSchedule.SelectedItem != null)
        {
            row["CatSchedule"] = cboEnabledTimeSchedule.SelectedValue;
        }

        // Elevator
        row["DecReader"] = chkDECReader.Checked;
        // The elevator flags and server are saved for every reader type, while the relay and floor
        // rows depend on the checks below.
        row["GenerateAlert"] = chkGenerateAlert.Checked;
        if (ddEleServer.SelectedItem != null)
        {
            row["ElevServerId"] = ddEleServer.SelectedValue;
        }

        // Relay rows are rebuilt only for elevator readers. For any other type, all existing
        // elevag rows are marked deleted.
        if (rdElevator.Checked)
        {
            // SaveElev rebuilds the relay rows from the session table for every access group.
            SaveElev();
        }
        else
        {
            // For other reader types every elevag row is marked deleted, so saving removes any
            // earlier relay assignments.
            for (int i = 0; i <= _controller.bc.WriteData.Data.Tables["elevag"].Rows.Count - 1; i++)
            {
                _controller.bc.WriteData.Data.Tables["elevag"].Rows[i].Delete();
            }
        }

        // Floor rows follow the floor tab being enabled. SetupElevGrid enables that tab only for
        // OTIS elevator control.
        if (tbElevatorAccess.Tabs[1].Enabled)
        {
            // SaveElevFloors rebuilds floor rows from the session floor table.
            SaveElevFloors();
        }
        else
        {
            // When the floor tab is disabled, every floor row is marked deleted.
            for (int i = 0; i <= _controller.bc.WriteData.Data.Tables["ElevAgFloors"].Rows.Count - 1; i++)
            {
                _controller.bc.WriteData.Data.Tables["ElevAgFloors"].Rows[i].Delete();
            }
        }

        // A value of -1 is saved if no count-control radio is checked.
        int catCode = -1;
        if (rdoDoNotModifyCategoryCounter.Checked)
        {
            catCode = 0;
        }
        else if (rdoIncrementCategoryCounter.Checked)
        {
            catCode = 1;
        }
        else if (rdoDecrementCategoryCounter.Checked)
        {
            catCode = 2;
        }
        else if (rdoIncrementDenyAfterHighSetpoint.Checked)
        {
            catCode = 3;
        }
        // CatCode 0 means do not modify, 1 increment, 2 decrement and 3 increment and deny after
        // the high setpoint.
        row["CatCode"] = catCode;

        int catFilter = -1;
        if (rdoBadgeMatchonAllCategories.Checked)
        {
            catFilter = 0;
        }
        else if (rdoBadgeMatchonAnyCategories.Checked)
        {
            catFilter = 1;
        }
        else if (rdoNoBadgeMatchRequired.Checked)
        {
            catFilter = 2;
        }
        row["CatFilter"] = catFilter;

        // Any state other than Always or One Time saves 2, including no selection at all.
        int noOtl;
        if (rdAlways.Checked)
        {
            noOtl = 0;
        }
        else if (rdOneTime.Checked)
        {
            noOtl = 1;
        }
        else
        {
            noOtl = 2;
        }
        row["NoOTL"] = noOtl;

        // The UTC offset is written on every save.
        row["UTCOffset"] = MiscUtils.GetUTCOffset;

        // Only the item whose text matches the typed value and which is activated is remembered.
        // AssignReaderToAG then acts on it after a successful save.
        if (cboAssignToaccessGroupFromReader.SelectedItem != null)
        {
            foreach (DropDownItem item in cboAssignToaccessGroupFromReader.SelectedItems)
            {
                if (item.Text.Equals(cboAssignToaccessGroupFromReader.CurrentValue) && item.Activated)
                {
                    savedAssignReaderToAG = item.Value;
                    wasAddingNewAssignReaderToAG = AddingNew;
                }
            }
        }
    }

    private void SaveElev()
    {
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null)
        {
            // Existing rows are marked deleted first, and then the full set is rebuilt from the
            // session relay table. The saved data therefore always mirrors the current selection.
            DataTable elevAg = _controller.bc.WriteData.Data.Tables["elevag"];
            for (int i = 0; i <= elevAg.Rows.Count - 1; i++)
            {
                elevAg.Rows[i].Delete();
            }

            // The keys come from the main row, which already holds the new reader's panel and
            // number.
            DataRow mainRow = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0];
            int pnlRef = Convert.ToInt32(mainRow["PnlRef"]);
            int rdrNo = Convert.ToInt32(mainRow["RdrNo"]);

            foreach (DataRow agRow in _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows)
            {
                int agNo = Convert.ToInt32(agRow["AgNo"]);
                // The session table is read inside the loop, and every access group in elevlookup1
                // is checked for an entry.
                elevHash = (Hashtable)Session["elevHash"];
                if (elevHash[agNo.ToString()] != null)
                {
                    // The session entry for each access group is a comma list of relay values.
                    // Empty parts are skipped, so a group with no relays adds no rows.
                    foreach (string relay in elevHash[agNo.ToString()].ToString().Split(','))
                    {
                        if (!string.IsNullOrEmpty(relay))
                        {
                            DataRow newRow = elevAg.NewRow();
                            newRow["PnlRef"] = pnlRef;
                            newRow["RdrRef"] = rdrNo;
                            newRow["AccGroup"] = agNo;
                            // For example, entry "1,4" for group 3 adds two rows: group 3 with
                            // relay 1 and group 3 with relay 4.
                            newRow["RelayNumber"] = Convert.ToInt32(relay);
                            elevAg.Rows.Add(newRow);
                        }
                    }
                }
            }
            // The workstation name is stamped on the main row only when relay rows are rebuilt.
            mainRow["LastWorkStation"] = ClientData.WorkStationName;
        }
    }

    private void SaveElevFloors()
    {
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null)
        {
            // Floor rows follow the same pattern as relay rows: every row is deleted, then rows
            // are rebuilt from the session entries.
            DataTable elevAgFloors = _controller.bc.WriteData.Data.Tables["ElevAgFloors"];
            for (int i = 0; i <= elevAgFloors.Rows.Count - 1; i++)
            {
                elevAgFloors.Rows[i].Delete();
            }

            DataRow mainRow = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0];
            int pnlRef = Convert.ToInt32(mainRow["PnlRef"]);
            int rdrNo = Convert.ToInt32(mainRow["RdrNo"]);

            foreach (DataRow agRow in _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows)
            {
                int agNo = Convert.ToInt32(agRow["AgNo"]);
                elevFloorHash = (Hashtable)Session["elevFloorHash"];
                if (elevFloorHash[agNo.ToString()] != null)
                {
                    foreach (string floor in elevFloorHash[agNo.ToString()].ToString().Split('^'))
                    {
                        // For example, "[5, 3]" becomes "5" and " 3", which gives floor 5 and door
                        // type 3.
                        string[] floorDetails = floor.Replace("[", "").Replace("]", "").Split(',');
                        // Entries with a zero door mask are skipped. An empty string splits to one
                        // empty entry, and the IsNullOrEmpty test drops it.
                        if (!string.IsNullOrEmpty(floor) && Convert.ToInt32(floorDetails[1]) > 0)
                        {
                            DataRow newRow = elevAgFloors.NewRow();
                            newRow["PnlRef"] = pnlRef;
                            newRow["RdrRef"] = rdrNo;
                            newRow["AccGroup"] = agNo;
                            newRow["FloorNumber"] = Convert.ToInt32(floorDetails[0]);
                            newRow["DoorType"] = Convert.ToInt32(floorDetails[1]);
                            elevAgFloors.Rows.Add(newRow);
                        }
                    }
                }
            }
            // The workstation stamp is written here too, so a floor-only save also records it.
            mainRow["LastWorkStation"] = ClientData.WorkStationName;
        }
    }

    private void clearSessions()
    {
        // The session lookups and controller are removed so the next visit starts a fresh
        // controller.
        Session.Remove("panellookup");
        Session.Remove("mtimezonlookup");
        Session.Remove("Controller");
        Session.Remove("DeviceSearchType");
    }

    private void DisplayFacilityMap()
    {
        // With no panel selected there is no device to place on a map.
        if (string.IsNullOrEmpty(cboPanelType.SelectedValue))
        {
            return;
        }

        // A device type of 5 selects reader devices in the map lookup.
        int deviceType = 5;
        int pnlRef = Convert.ToInt32(cboPanelType.SelectedValue);
        int rdrNo = Convert.ToInt32(neReaderNo.Value);
        // The image goes into map_cell_image, and FacilityMapDS is read afterwards for the map's
        // name and description.
        ShowFacilityMapImageWithDevice(deviceType, pnlRef, rdrNo, map_cell_image);

        DataSet mapData = FacilityMapDS;
        // Only the first map row is shown, and an empty or missing result leaves the text boxes as
        // they are.
        if (mapData != null && mapData.Tables.Count > 0 && mapData.Tables[0].Rows.Count > 0)
        {
            txtFacilityMap.Text = Convert.ToString(mapData.Tables[0].Rows[0]["MapName"]);
            txtMapDescription.Text = Convert.ToString(mapData.Tables[0].Rows[0]["MapDescription"]);
        }
    }

    private void BindDoorStrikeTimeDropDown()
    {
        string minutes = Languages.LanguageLoader.GetText("String_Minutes");
        string seconds = Languages.LanguageLoader.GetText("String_Seconds");

        // The order gives seconds index 0 and minutes index 1. The save reads index 0 as seconds,
        // so the order must stay.
        cbosecondminute.DataSource = new string[] { seconds, minutes };
        cbosecondminute.DataBind();
        cbosecondminute.DropDownContainerWidth = cbosecondminute.Width;
        // The drop-down is as wide as the combo and 75 pixels tall, enough for its two items.
        cbosecondminute.DropDownContainerHeight = Unit.Pixel(75);

        // This decodes the stored strike time. A value of 60 or more is minutes plus 59, so 62
        // shows as 3 with the minutes unit. Below 60 it is seconds.
        int strikeTime = neDoorStrikeTime.Value == null ? 0 : int.Parse(neDoorStrikeTime.Value.ToString());
        // For example, a stored 62 shows as 3 with minutes selected, and a stored 45 shows as 45
        // with seconds.
        if (strikeTime >= 60)
        {
            // This must run before any save, because the save adds 59 back when the minutes unit
            // is selected. Changing only one side breaks the round trip.
            neDoorStrikeTime.Value = strikeTime - 59;
            cbosecondminute.SelectedItemIndex = 1;
        }
        else
        {
            cbosecondminute.SelectedItemIndex = 0;
        }

        // The unit labels beside the other timers share the same localised words.
        lblminutes.Text = minutes;
        lblminutes_apbcontrol.Text = minutes;
        lblSeconds1.Text = seconds;
        lblseconds2.Text = seconds;
        lblSeconds3.Text = seconds;
    }
    #endregion

    private static string SecreenName
    {
        get
        {
            // This one key names the screen for field security and for the screen-level security
            // lookup.
            return "Readers";
        }
    }

    private void SetSecurityKeys()
    {
        // Each SetSecurityKey pairs a control with a named entry. Controls given the same name,
        // such as a label, its editor and unit label, are secured together.
        FieldSecurity objScreenSecurity = new FieldSecurity();
        objScreenSecurity.ScreenKey = SecreenName;

        objScreenSecurity.SetSecurityKey(lblReaderName, "Device Name");
        objScreenSecurity.SetSecurityKey(txtReaderName, "Device Name");

        objScreenSecurity.SetSecurityKey(grpKeypadSetting, "Keypad Settings");
        objScreenSecurity.SetSecurityKey(lblCommmoncode, "Common Code");
        objScreenSecurity.SetSecurityKey(neCommonCode_doorcontrol, "Common Code");
        objScreenSecurity.SetSecurityKey(lblCommoncodeSchedule_doorControl, "Common Code Schedule");
        objScreenSecurity.SetSecurityKey(cboCommonCodeSchedule_doorControl, "Common Code Schedule");
        objScreenSecurity.SetSecurityKey(chkDisableDure_doorControl, "Disable Duress");
        objScreenSecurity.SetSecurityKey(chkKeypadEnabled, "Keypad Enabled");
        // The key keeps the doubled ampersand exactly as written, while the label's display text
        // uses a single one.
        objScreenSecurity.SetSecurityKey(lblCardpinSchedule, "Card&&Pin Schedule");
        objScreenSecurity.SetSecurityKey(cbocardpinSchedule_doorcontrol, "Card&&Pin Schedule");

        objScreenSecurity.SetSecurityKey(grpDoorControls, "Door Controls");
        objScreenSecurity.SetSecurityKey(lblDoorSensorInput, "Door Sensor Input");
        objScreenSecurity.SetSecurityKey(neDoorSensorInput, "Door Sensor Input");
        objScreenSecurity.SetSecurityKey(lblBypassInput, "Bypass Input");
        objScreenSecurity.SetSecurityKey(neBypassInput, "Bypass Input");
        objScreenSecurity.SetSecurityKey(lblDoorStrikeRelay, "Door Strike Relay");
        objScreenSecurity.SetSecurityKey(neDoorStrikeRelay, "Door Strike Relay");
        objScreenSecurity.SetSecurityKey(lblDegradeModeTimeSchedule, "Degrade Mode Time Schedule");
        objScreenSecurity.SetSecurityKey(CboDegradeModeTimeSchedule, "Degrade Mode Time Schedule");
        objScreenSecurity.SetSecurityKey(lblFreeAccessTimeSchedule, "Free Access Time Schedule");
        objScreenSecurity.SetSecurityKey(CboFreeAccessTimeSchedule, "Free Access Time Schedule");
        objScreenSecurity.SetSecurityKey(lblCardOnlyTimeSchedule, "Card Only Time Schedule");
        objScreenSecurity.SetSecurityKey(CboCardOnlyTimeSchedule, "Card Only Time Schedule");
        objScreenSecurity.SetSecurityKey(lblVehicleTagAupertermReaderLink, "Vehicle Tag Superterm Reader Link");
        objScreenSecurity.SetSecurityKey(cboVehicleTagAupertermReaderLink, "Vehicle Tag Superterm Reader Link");

        objScreenSecurity.SetSecurityKey(grpAPBControl, "APB Control");
        objScreenSecurity.SetSecurityKey(lblDurationUseTime, "Duration Use Time");
        objScreenSecurity.SetSecurityKey(neDurationUseTime, "Duration Use Time");
        objScreenSecurity.SetSecurityKey(lblminutes_apbcontrol, "Duration Use Time");
        objScreenSecurity.SetSecurityKey(lblAPBExitfromArea, "APB Exit from Area");
        objScreenSecurity.SetSecurityKey(cboAPBExitfromArea, "APB Exit from Area");
        objScreenSecurity.SetSecurityKey(lblAPBEntrytoArea, "APB Entry to Area");
        objScreenSecurity.SetSecurityKey(cboAPBEntrytoArea, "APB Entry to Area");
        objScreenSecurity.SetSecurityKey(lblChkApbViolateOverride, "APB Violate Override");
        objScreenSecurity.SetSecurityKey(ChkApbViolateOverride, "APB Violate Override");
        objScreenSecurity.SetSecurityKey(lblStdApbType, "Std APB Type");
        objScreenSecurity.SetSecurityKey(CboStdApbType, "Std APB Type");

        objScreenSecurity.SetSecurityKey(grpDoors, "Doors");
        objScreenSecurity.SetSecurityKey(lblIntrusionDelay, "Intrusion Delay");
        objScreenSecurity.SetSecurityKey(neIntrusionDelay, "Intrusion Delay");
        objScreenSecurity.SetSecurityKey(lblSeconds1, "Intrusion Delay");
        objScreenSecurity.SetSecurityKey(lblDoorstrikeTime, "Door Strike Time");
        objScreenSecurity.SetSecurityKey(neDoorStrikeTime, "Door Strike Time");
        objScreenSecurity.SetSecurityKey(cbosecondminute, "Door Strike Time");
        objScreenSecurity.SetSecurityKey(lblTwoPersonReaderType, "Two Person Reader Type");
        objScreenSecurity.SetSecurityKey(cboTwoPersonReaderType, "Two Person Reader Type");
        objScreenSecurity.SetSecurityKey(lblTimeAttendanceType, "Time && Attendance Type");
        objScreenSecurity.SetSecurityKey(cboTimeAttendanceType, "Time && Attendance Type");
        objScreenSecurity.SetSecurityKey(lblLockControl, "Lock Control");
        objScreenSecurity.SetSecurityKey(CboLockControl, "Lock Control");
        objScreenSecurity.SetSecurityKey(lblMultiBadgeReadTimeOut, "Multi Badge Read Timeout");
        objScreenSecurity.SetSecurityKey(neMultiBadgeReadTimeOut, "Multi Badge Read Timeout");
        objScreenSecurity.SetSecurityKey(lblSeconds3, "Multi Badge Read Timeout");
        objScreenSecurity.SetSecurityKey(lblRepeatStillOpenAlert, "Repeat Still Open Alert");
        objScreenSecurity.SetSecurityKey(neRepeatStillOpenAlert, "Repeat Still Open Alert");
        objScreenSecurity.SetSecurityKey(lblminutes, "Repeat Still Open Alert");
        objScreenSecurity.SetSecurityKey(lblStillOpenDelay, "Still Open Delay");
        objScreenSecurity.SetSecurityKey(neStillOpenDelay, "Still Open Delay");
        objScreenSecurity.SetSecurityKey(lblseconds2, "Still Open Delay");
        objScreenSecurity.SetSecurityKey(lblOTLEnabledScheduled, "OTL Enable Schedule");
        objScreenSecurity.SetSecurityKey(CboOTLEnabledScheduled, "OTL Enable Schedule");
        objScreenSecurity.SetSecurityKey(lblShuntRelay, "Shunt Relay");
        objScreenSecurity.SetSecurityKey(neShuntRelay, "Shunt Relay");

        // Each category box has its own entry, so categories can be secured one by one.
        objScreenSecurity.SetSecurityKey(chkCategory16, "Category 16");
        objScreenSecurity.SetSecurityKey(chkCategory15, "Category 15");
        objScreenSecurity.SetSecurityKey(chkCategory14, "Category 14");
        objScreenSecurity.SetSecurityKey(chkCategory13, "Category 13");
        objScreenSecurity.SetSecurityKey(chkCategory12, "Category 12");
        objScreenSecurity.SetSecurityKey(chkCategory11, "Category 11");
        objScreenSecurity.SetSecurityKey(chkCategory10, "Category 10");
        objScreenSecurity.SetSecurityKey(chkCategory9, "Category 9");
        objScreenSecurity.SetSecurityKey(chkCategory8, "Category 8");
        objScreenSecurity.SetSecurityKey(chkCategory7, "Category 7");
        objScreenSecurity.SetSecurityKey(chkCategory6, "Category 6");
        objScreenSecurity.SetSecurityKey(chkCategory5, "Category 5");
        objScreenSecurity.SetSecurityKey(chkCategory4, "Category 4");
        objScreenSecurity.SetSecurityKey(chkCategory3, "Category 3");
        objScreenSecurity.SetSecurityKey(chkCategory2, "Category 2");
        objScreenSecurity.SetSecurityKey(chkCategory1, "Category 1");

        objScreenSecurity.SetSecurityKey(grpCategoryFilter, "Category Filter");
        objScreenSecurity.SetSecurityKey(rdoBadgeMatchonAllCategories, "Badge Match on ALL Categories");
        objScreenSecurity.SetSecurityKey(lblEnabledTimeSchedule, "Enable Filter by Schedule");
        objScreenSecurity.SetSecurityKey(cboEnabledTimeSchedule, "Enable Filter by Schedule");

        objScreenSecurity.SetSecurityKey(rdoBadgeMatchonAnyCategories, "Badge Match on Any Category");
        objScreenSecurity.SetSecurityKey(rdoNoBadgeMatchRequired, "No Badge Match Required");

        objScreenSecurity.SetSecurityKey(grpCategoryCountControl, "Category Count Control");
        objScreenSecurity.SetSecurityKey(rdoIncrementDenyAfterHighSetpoint, "Increment && Deny After Count Reached");
        objScreenSecurity.SetSecurityKey(rdoDecrementCategoryCounter, "Decrement Category Counter");
        objScreenSecurity.SetSecurityKey(rdoIncrementCategoryCounter, "Increment Category Counter");
        objScreenSecurity.SetSecurityKey(rdoDoNotModifyCategoryCounter, "Do Not Modify Category Counter");

        objScreenSecurity.SetSecurityKey(lblManualControlPrivillege, "Manual Control Privilege");
        objScreenSecurity.SetSecurityKey(cboManualControlPrivillege, "Manual Control Privilege");

        // Miscellaneous Priorities start
        objScreenSecurity.SetSecurityKey(grpMiscellaneousPriorities, "Miscellaneous Priorities");

        objScreenSecurity.SetSecurityKey(lblValidAccess, "Valid Access");
        objScreenSecurity.SetSecurityKey(chkYesValidAccess1, "Valid Access");
        objScreenSecurity.SetSecurityKey(neValidAccess, "Valid Access");
        objScreenSecurity.SetSecurityKey(chkYesValidAccess2, "Valid Access");

        objScreenSecurity.SetSecurityKey(lblCommmoncode, "Common Code");
        objScreenSecurity.SetSecurityKey(neCommonCode, "Common Code");
        objScreenSecurity.SetSecurityKey(lblCommonCode, "Common Code");
        objScreenSecurity.SetSecurityKey(chkYesCommomCode, "Common Code");

        objScreenSecurity.SetSecurityKey(lblManualDoorControl, "Manual Door Control");
        objScreenSecurity.SetSecurityKey(chkYesManualDoorControl, "Manual Door Control");
        objScreenSecurity.SetSecurityKey(neManualDoorControl, "Manual Door Control");
        objScreenSecurity.SetSecurityKey(chkYesManualDoorControl2, "Manual Door Control");

        objScreenSecurity.SetSecurityKey(lblFreeAccess, "Free Access");
        objScreenSecurity.SetSecurityKey(chkYesFreeAccess1, "Free Access");
        objScreenSecurity.SetSecurityKey(neFreeAccess, "Free Access");
        objScreenSecurity.SetSecurityKey(chkYesFreeAccess, "Free Access");

        objScreenSecurity.SetSecurityKey(lblBypass, "Bypass");
        objScreenSecurity.SetSecurityKey(chkYesBypass1, "Bypass");
        objScreenSecurity.SetSecurityKey(neBypass, "Bypass");
        objScreenSecurity.SetSecurityKey(chkyesBypass2, "Bypass");
        objScreenSecurity.SetSecurityKey(lblEnableOperatorAcknowledge, "Enable Operator Acknowledge");

        objScreenSecurity.SetSecurityKey(lblRequiresAlertResponse_miscellaneous, "Requires Alert Response");
        // Miscellaneous Priorities ends

        objScreenSecurity.SetSecurityKey(grpPrioritySettings, "Priority settings");

        objScreenSecurity.SetSecurityKey(lblOpenTooLong, "Open Too Long");
        objScreenSecurity.SetSecurityKey(neOpenTooLong, "Open Too Long");
        objScreenSecurity.SetSecurityKey(chkYESOpenTooLong1, "Open Too Long");
        objScreenSecurity.SetSecurityKey(chkYESOpenTooLong2, "Open Too Long");

        objScreenSecurity.SetSecurityKey(sd, "Forced Door");
        objScreenSecurity.SetSecurityKey(neForcedDoor, "Forced Door");
        objScreenSecurity.SetSecurityKey(chkYesForcedDoor1, "Forced Door");
        objScreenSecurity.SetSecurityKey(chkYesForcedDoor2, "Forced Door");

        objScreenSecurity.SetSecurityKey(lblOtherDenied, "Other Denied");
        objScreenSecurity.SetSecurityKey(neOtherDenied, "Other Denied");
        objScreenSecurity.SetSecurityKey(chkYesOtherDenied1, "Other Denied");
        objScreenSecurity.SetSecurityKey(chkYesOtherDenied2, "Other Denied");

        objScreenSecurity.SetSecurityKey(lblAPBViolate, "APB Violate");
        objScreenSecurity.SetSecurityKey(neAPBViolate, "APB Violate");

        objScreenSecurity.SetSecurityKey(lblVoidBadge, "Void Badge");
        objScreenSecurity.SetSecurityKey(neVoidBadge, "Void Badge");
        objScreenSecurity.SetSecurityKey(chkYesVoidBadge1, "Void Badge");
        objScreenSecurity.SetSecurityKey(chkYesVoidBadge2, "Void Badge");

        objScreenSecurity.SetSecurityKey(lblTrackedBadge1, "Tracked Badge");
        objScreenSecurity.SetSecurityKey(neTrackedBadge, "Tracked Badge");
        objScreenSecurity.SetSecurityKey(chkYesTrackedBadge1, "Tracked Badge");
        objScreenSecurity.SetSecurityKey(chkYesTrackedBadge2, "Tracked Badge");

        objScreenSecurity.SetSecurityKey(lblDures, "Duress");
        objScreenSecurity.SetSecurityKey(neDures, "Duress");
        objScreenSecurity.SetSecurityKey(chkyesDures1, "Duress");
        objScreenSecurity.SetSecurityKey(chkYesDures, "Duress");

        objScreenSecurity.SetSecurityKey(clbElevators, "Elevator Access");
        objScreenSecurity.SetSecurityKey(lblEleServer, "Elevator Server");
        objScreenSecurity.SetSecurityKey(ddEleServer, "Elevator Server");
        objScreenSecurity.SetSecurityKey(chkGenerateAlert, "Generate Alert");

        objScreenSecurity.SetSecurityKey(lblRemarks, "Remarks");
        objScreenSecurity.SetSecurityKey(txtRemarks, "Remarks");

        objScreenSecurity.SetSecurityKey(lblLocation, "Location");
        objScreenSecurity.SetSecurityKey(txtLocation, "Location");

        objScreenSecurity.SetSecurityKey(lblPanel, "Panel");
        objScreenSecurity.SetSecurityKey(cboPanelType, "Panel");

        objScreenSecurity.SetSecurityKey(lblReaderNo, "Reader #");
        objScreenSecurity.SetSecurityKey(neReaderNo, "Reader #");

        objScreenSecurity.SetSecurityKey(grpReaderType, "Reader Type");
        objScreenSecurity.SetSecurityKey(rdBadgeValidator, "Badge Validator");
        objScreenSecurity.SetSecurityKey(rdElevator, "Elevator");
        objScreenSecurity.SetSecurityKey(rdDoor, "Door");

        objScreenSecurity.SetSecurityKey(lblAssignToAccessGroupfromReaders, "Assign to Access Group from Reader");
        objScreenSecurity.SetSecurityKey(cboAssignToaccessGroupFromReader, "Assign to Access Group from Reader");


        objScreenSecurity.SetSecurityKey(chkNoTransactionforValid, "No Transaction for Valid");
        objScreenSecurity.SetSecurityKey(chkEscortEnabled, "Escort Enabled");
        objScreenSecurity.SetSecurityKey(chkReportAccessAfterOpen, "Report Access After Open");
        objScreenSecurity.SetSecurityKey(ChkBypassUnlocks, "Bypass Unlocks");
        objScreenSecurity.SetSecurityKey(chkReportBypass_general, "Report Bypass");
        objScreenSecurity.SetSecurityKey(chkEnabled_general, "Enabled");
        objScreenSecurity.SetSecurityKey(chkNoSound, "No Sound");
        objScreenSecurity.SetSecurityKey(chkDoubleReadUnlock, "Double Read Holds Unlocked");
        objScreenSecurity.SetSecurityKey(chkAlarmShuntReader, "Alarm Shunt Reader");
        objScreenSecurity.SetSecurityKey(ChkTimeScheduleViolateOverride, "Time Schedule Violate Override");
        objScreenSecurity.SetSecurityKey(chkBadgeUseController, "Badge Use Limit Controller");
        objScreenSecurity.SetSecurityKey(chkDisableArchitectBtn, "Disable Architect Button");
        objScreenSecurity.SetSecurityKey(lblMaxShunTime, "Max Shunt Time");
        objScreenSecurity.SetSecurityKey(txtMaxShuntTime, "Max Shunt Time");
        objScreenSecurity.SetSecurityKey(lblShuntUnit, "Max Shunt Time");
        objScreenSecurity.SetSecurityKey(chkRemoteBypassLocksDoor, "Remote Bypass Lock Door");
        objScreenSecurity.SetSecurityKey(txtFacilityMap, "Facility Map for This Device");
        objScreenSecurity.SetSecurityKey(lblMapName, "Facility Map for This Device");
        objScreenSecurity.SetSecurityKey(lblMapDescription, "Map Description");
        objScreenSecurity.SetSecurityKey(txtMapDescription, "Map Description");

        objScreenSecurity.SetSecurityKey(gboCategoryCounters, "Category Count Control");
        objScreenSecurity.SetSecurityKey(grpOTLControl, "OTL Alert Control");

        objScreenSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        objScreenSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");

        // Sound click shares the No Sound entry and double tap shares the Double Read entry,
        // matching ApplyControlsPrivAfter, where their visibility follows those boxes.
        objScreenSecurity.SetSecurityKey(chkLockSoundClickEnabled, "No Sound");
        objScreenSecurity.SetSecurityKey(chkDoubleTapMode, "Double Read Holds Unlocked");
        objScreenSecurity.SetSecurityKey(txtBluetoothMac, "BluetoothMac");
        // SetDataBindings and Page_Load read this object back from ViewState on the same and later
        // requests.
        ViewState["fieldSecurity"] = objScreenSecurity;
    }
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // The screen-level security for Readers is the starting value.
        int retVal = GetSecurityLevel(SecreenName);
        // Any restriction on an existing object overrides the screen level with 99, so that object
        // is read-only.
        if (!string.IsNullOrEmpty(caObjectId) && GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            // this can never be edited
            retVal = SecurityExceptionLevel;
        }
        return retVal;
    }

    private int GetSensorType()
    {
        int retVal = 0;
        // Lock panels are the types above 100. Their sensor value is the input-designation choice:
        // 0 none, 1 door contact, 2 bypass. Other panels store the sensor input number.
        if (GetPanelColumn("PanelType") > 100) // if lock
        {
            if (rbWirelessDoorContact.Checked)
            {
                retVal = 1;
            }
            else if (rbWirelessBypass.Checked)
            {
                retVal = 2;
            }
        }
        else
        {
            // For non-lock panels the editor's number is saved as the sensor input.
            retVal = Convert.ToInt32(neDoorSensorInput.Value);
        }

        return retVal;
    }

    #region Helpers for readability
    private void SetVisibleGen2Controls(bool val)
    {
        // The sound, double read and double tap boxes all take the passed visibility.
        chkNoSound.Visible = val;
        chkDoubleReadUnlock.Visible = val;
        // Sound click follows No Sound, which was set on the line above.
        chkLockSoundClickEnabled.Visible = chkNoSound.Visible;
        chkDoubleTapMode.Visible = val;
        // Sound click is available only while No Sound is unchecked. Double tap is available only
        // while Double Read Unlock is checked.
        chkLockSoundClickEnabled.Enabled = (chkNoSound.Checked ? false : true);
        chkDoubleTapMode.Enabled = chkDoubleReadUnlock.Checked;
    }

    private void Gen1(bool val)
    {
        // true shows the alarm shunt and escort boxes. CheckReaderType passes !isLock, so locks
        // hide them.
        chkAlarmShuntReader.Visible = val;
        chkEscortEnabled.Visible = val;
    }

    private void SetLockAdvanceType()
    {
        // The advanced lock layout shows the gen-2 boxes and report-after-open and hides nothing
        // else.
        SetVisibleGen2Controls(true);
        chkReportAccessAfterOpen.Visible = true;
    }

    private void SetLockBasicType()
    {
        // Basic locks hide OTL control and lock control and shunt the intrusion delay fields.
        grpOTLControl.Visible = false;
        SetVisibleGen2Controls(true);
        // Only the door-contact input option is hidden, and None and Bypass stay visible.
        rbWirelessDoorContact.Visible = false;
        lblLockControl.Visible = CboLockControl.Visible = false;
        lblIntrusionDelay.Visible = neIntrusionDelay.Visible = lblSeconds1.Visible = false;
    }

    private void SetLockNetPanelType()
    {
        // On a net-panel lock, reader numbers below 2 keep the standard and gen-2 options. Higher
        // numbers hide the options tab and most door settings.
        if (neReaderNo != null && Convert.ToInt32(neReaderNo.Value) < 2)
        {
            SetVisibleGen2Controls(true);
            pnlInputDesignation.Visible = false;
            pnlStandardControls.Visible = true;
            // No Sound and sound click stay hidden on this path even though the gen-2 group was
            // just shown.
            chkNoSound.Visible = false;
            chkLockSoundClickEnabled.Visible = chkNoSound.Visible;

            chkReportAccessAfterOpen.Visible = true;
            chkDoubleReadUnlock.Visible = true;
            chkDoubleTapMode.Visible = chkDoubleReadUnlock.Visible;
            chkRemoteBypassLocksDoor.Visible = true;
        }
        else
        {
            // Higher reader numbers hide the whole Options tab and the general door settings.
            tbReader.Tabs[2].Hidden = true;
            pnlInputDesignation.Visible = pnlStandardControls.Visible = chkReportBypass_general.Visible = ChkBypassUnlocks.Visible = chkNoTransactionforValid.Visible = ChkTimeScheduleViolateOverride.Visible = CboFreeAccessTimeSchedule.Visible = lblFreeAccessTimeSchedule.Visible = chkRemoteBypassLocksDoor.Visible = false;
        }

        // Both branches show the Bluetooth MAC, overriding the lock default that CheckReaderType
        // set.
        lblBluetoothMac.Visible = true;
        txtBluetoothMac.Visible = true;
    }

    private string SetParameterWhereString()
    {
        string retVal = null;
        var panelRef = 0;

        // The filter lists the panel's other readers. With no reader number or panel it is null.
        if (neReaderNo.Value != null && neReaderNo.Value != DBNull.Value)
        {
            // The number is read only when the editor has a value.
            var readNo = Convert.ToInt32(neReaderNo.Value);
            if (!string.IsNullOrEmpty(cboPanelType.SelectedValue))
            {
                panelRef = Convert.ToInt32(cboPanelType.SelectedValue);
            }
            if (panelRef > 0)
            {
                // For example, panel 4 and reader 2 give "PnlRef = 4 and RdrNo <>2", listing the
                // panel's other readers.
                retVal = string.Format("PnlRef = {0} and RdrNo <>{1}", panelRef, readNo);
            }
            return retVal;
        }
        else
        { return retVal; }
    }

    protected void ddEleServer_SelectedRowChangedEventArgs(object sender, EventArgs e)
    {
        int currentSelectedValue = 0;
        // Both tables come from session, because this handler runs on a postback with a new page
        // object.
        elevFloorHash = (Hashtable)Session["elevFloorHash"];
        floorHash = (Hashtable)Session["floorHash"];

        if (ddEleServer.CurrentValue != null)
        {
            // A non-numeric selected value leaves currentSelectedValue at 0.
            int.TryParse(ddEleServer.SelectedValue.ToString(), out currentSelectedValue);
        }

        if (ddEleServer.CurrentValue != null)
        {
            // The assignment check runs once and is used by both branches below.
            bool ElvServerAssigned = isElvServerAssigned(currentSelectedValue);
            // The previous server comes from session, where SetDataBindings or an earlier accepted
            // change stored it.
            _previousSelectedValue = Convert.ToInt32(Session["previousSelectedValue"]);
            // A stored previous value of 0 means no server was chosen yet, so only the
            // assigned-elsewhere check applies.
            if (_previousSelectedValue != 0)
            {
                if (currentSelectedValue != _previousSelectedValue)
                {
                    bool deleteFloorConfiguration = false;

                    if (ElvServerAssigned)
                    {
                        deleteFloorConfiguration = true;
                    }

                    // Any configured floor in any access group blocks the server change, as does a
                    // server already used by another reader. This keeps floor rows from pointing
                    // at another server's floors.
                    foreach (DataRow row in _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows)
                    {
                        try
                        {
                            int agNumber = MiscUtils.CheckIntNull("AgNo", row);
                            string accGroup = agNumber.ToString();

                            if (elevFloorHash[accGroup] != null)
                            {
                                // Any non-empty entry for a group counts as configured. A group
                                // stored as an empty string, as SetElevFloorHash writes when
                                // nothing is checked, does not block the change.
                                string[] floors = elevFloorHash[accGroup].ToString().Split(',');

                                foreach (string floor in floors)
                                {
                                    if (!string.IsNullOrEmpty(floor) && floorHash != null && floorHash.Count > 0)
                                    {
                                        deleteFloorConfiguration = true;
                                        break;
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                        // The loop stops at the first group that blocks the change.
                        if (deleteFloorConfiguration) break;
                    }
                    
                    if(deleteFloorConfiguration)
                    {
                        // A server used by another reader gives the assigned message, and
                        // configured floors alone give the changed message.
                        if (ElvServerAssigned)
                        {
                            ShowMessage(Languages.LanguageLoader.GetText("String_Elevator_Server_assigned"));
                        }
                        else
                        {
                            ShowMessage(Languages.LanguageLoader.GetText("ReaderView_ElevatorServerChanged"));
                        }
                        
                        // The drop-down is reset to the previous server and the floor boxes are
                        // redrawn from session, so the rejected change leaves nothing behind.
                        ddEleServer.SelectedValue = _previousSelectedValue.ToString();
                        // The floor grid's selected row decides which group's floors are redrawn.
                        int RowIndex = grdFloorAccess.Behaviors.Selection.SelectedRows[0].Index;

                        if (_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
                        {
                            var agNumber = MiscUtils.CheckIntNull("AgNo", _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[RowIndex]);
                            SetFloorCheckBoxes(agNumber.ToString());
                        }
                        return;
                    }
                    // The new server is accepted and remembered, so the next change compares
                    // against it.
                    _previousSelectedValue = currentSelectedValue;
                    Session["previousSelectedValue"] = currentSelectedValue;
                }
            }
            else
            {
                // With no previous server, only use by another reader can reject the choice.
                if (ElvServerAssigned)
                {
                    ShowMessage(Languages.LanguageLoader.GetText("String_Elevator_Server_assigned"));
                    // The rejected choice is cleared, and the combo text is set to the previous
                    // value, which is 0 on this path.
                    ddEleServer.SelectedItemIndex = -1;
                    ddEleServer.CurrentValue = _previousSelectedValue.ToString();
                    int RowIndex = grdFloorAccess.Behaviors.Selection.SelectedRows[0].Index;
                    if (_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
                    {
                        var agNumber = MiscUtils.CheckIntNull("AgNo", _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[RowIndex]);
                        SetFloorCheckBoxes(agNumber.ToString());
                    }
                    return;
                }
                // The accepted first choice becomes the stored previous value for the next change.
                _previousSelectedValue = currentSelectedValue;
                Session["previousSelectedValue"] = currentSelectedValue;
            }
        }
        // The floor tree is rebuilt for the accepted server. Rejected changes returned earlier and
        // keep the old tree.
        SetupFloorCheckList();
    }

    private bool isElvServerAssigned(int currentSelectedValue)
    {
        bool ServerAssigned = false;

        QueryParamList parameters = new QueryParamList();
        // The query is given just the server id, and the reader's own rows are excluded below.
        parameters.AddParam("ElevServerId", DbType.Int32, currentSelectedValue);

        DataSet ds = ClientData.GetResultSet("GetAssignedElevServer", parameters);
        if (MiscUtils.GotData(ds))
        {
            // A server counts as assigned when any row uses it. Rows for this same panel and
            // reader are then excluded, so re-selecting the reader's own server is allowed.
            if (ds.Tables[0].Rows.Count > 0) ServerAssigned = true;

            // For example, if the only row is panel 4 reader 2 and the controller holds panel 4
            // reader 2, the server counts as not assigned.
            if (ds.Tables[0].Select("PnlRef =" + _controller.PnlRef + " AND RdrNo =" + _controller.RdrNo).Length > 0) ServerAssigned = false;
        }

        return ServerAssigned;
    }

    [WebMethod(EnableSession = true)]
    public static int PanelType(int pnlId)
    {
        // As a page method it can be called from client script. It returns the panel type, or 0
        // when there is no controller in session or no panel data.
        int retVal = 0;
        // This answers only while a reader controller is in session. Otherwise it returns 0.
        if (HttpContext.Current.Session["Controller"] is ReaderController)
        {
            DataSet ds = ClientData.GetPanelInfo(pnlId);

            if (MiscUtils.GotData(ds))
            {
                retVal = MiscUtils.CheckIntNull("PanelType", ds.Tables[0].Rows[0]);
            }
        }
        return retVal;
    }

    [WebMethod(EnableSession = true)]
    public static bool HasConfiguredOTISEleControl()
    {
        // Server code calls this too, from SetupElevGrid. It reads the controller's panel from
        // session, so it works in both cases.
        bool retVal = false;

        ReaderController rc = HttpContext.Current.Session["Controller"] as ReaderController;
        if (rc != null)
        {
            DataSet ds = ClientData.GetPanelInfo(rc.PnlRef);

            // True only when the current panel's elevator control type is OTIS.
            if (MiscUtils.GotData(ds) && MiscUtils.CheckIntNull("EleControlType", ds.Tables[0].Rows[0]) == (int)GenerationTwoElevatorModel.Otis)
            {
                retVal = true;
            }
        }

        return retVal;
    }

    [WebMethod(EnableSession = true)]
    public static string GetCheckAssignedRelayMessage(int strikeCurrent, int shuntCurrent)
    {
        // An empty string means no clash was found.
        string retVal = string.Empty;

        ReaderController rc = HttpContext.Current.Session["Controller"] as ReaderController;
        if (rc != null)
        {
            // The comparison uses the values in the controller's main row, as loaded or last
            // bound, rather than the saved database row.
            DataRow row = rc.bc.WriteData.Data.Tables[rc.bc.WriteData.MainTable].Rows[0];
            int strikeCurrentInDB = MiscUtils.NullableIntToInt(row["Strike"]);
            int shuntCurrentInDB = MiscUtils.NullableIntToInt(row["Shunt"]);

            // Only a changed, non-zero strike relay is checked. A value equal to the saved one
            // returns no warning.
            if (strikeCurrent != 0 && strikeCurrent != strikeCurrentInDB)
            {
                // The tuple holds the reader number, shunt and strike of a reader using that relay
                // on the panel, or -1 for each when there is none.
                var result = CheckAssignedRelay(strikeCurrent, rc.PnlRef, rc.RdrNo);
                var RdrNo = result.Item1;
                var shunt = result.Item2;
                var strike = result.Item3;
                // For example, if the strike is set to 5 and reader 3 uses relay 5 as its shunt,
                // the shunt message ends with 3.
                if (shunt == strikeCurrent)
                {
                    retVal = Languages.LanguageLoader.GetText("String_Reader_Assigned_ShuntRelay") + RdrNo;
                }
                else if (strike == strikeCurrent && RdrNo != rc.RdrNo)
                {
                    retVal = Languages.LanguageLoader.GetText("String_Reader_Assigned_StrikeRelay") + RdrNo;
                }
            }

            // The shunt relay is checked the same way, and only when it is non-zero and differs
            // from the row's value.
            if (shuntCurrent != 0 && shuntCurrent != shuntCurrentInDB)
            {
                var result = CheckAssignedRelay(shuntCurrent, rc.PnlRef, rc.RdrNo);
                var RdrNo = result.Item1;
                var shunt = result.Item2;
                var strike = result.Item3;
                if (shunt == shuntCurrent && RdrNo != rc.RdrNo)
                {
                    // When both strike and shunt clash, the second message is appended using the
                    // "And" text, so one string reports both.
                    retVal = (string.IsNullOrEmpty(retVal) ? Languages.LanguageLoader.GetText("String_Reader_Assigned_ShuntRelay") + RdrNo
                        : retVal + " " + Languages.LanguageLoader.GetText("String_Reader_Assigned_ShuntRelay_And") + RdrNo);
                }
                else if (strike == shuntCurrent)
                {
                    retVal = (string.IsNullOrEmpty(retVal) ? Languages.LanguageLoader.GetText("String_Reader_Assigned_StrikeRelay") + RdrNo
                        : retVal + " " + Languages.LanguageLoader.GetText("String_Reader_Assigned_StrikeRelay_And") + RdrNo);
                }
            }
        }
        return retVal;
    }

    private static Tuple<int, int, int> CheckAssignedRelay(int RelayNo, int pnlRef, int rdrNo)
    {
        QueryParamList parameters = new QueryParamList();
        // Rows are matched by panel and relay number, and the result says which reader uses the
        // relay as shunt or strike.
        parameters.AddParam("PnlRef", DbType.Int32, pnlRef);
        parameters.AddParam("RelNo", DbType.Int32, RelayNo);

        DataSet ds = ClientData.GetResultSet("RelayAssignedInReader", parameters);
        // -1 for each value means no reader on the panel uses the relay.
        int RdrNoInDB = -1;
        int shuntInDB = -1;
        int strikeInDB = -1;

        if (MiscUtils.GotData(ds))
        {
            DataRow[] rows = ds.Tables[0].Select();
            // With several matches, this reader's own row is excluded so the reply names another
            // reader. A single row is used as is.
            if (ds.Tables[0].Rows.Count > 1)
            {
                rows = ds.Tables[0].Select("RdrNo <> " + rdrNo);
            }

            if (rows != null && rows.Length > 0)
            {
                DataRow row = rows[0];
                RdrNoInDB = MiscUtils.CheckIntNull("RdrNo", row);
                shuntInDB = MiscUtils.CheckIntNull("Shunt", row);
                strikeInDB = MiscUtils.CheckIntNull("Strike", row);
            }
        }
        return new Tuple<int, int, int>(RdrNoInDB, shuntInDB, strikeInDB);
    }

    protected void chkNoSound_CheckedChanged(object sender, EventArgs e)
    {
        // Checking No Sound also clears sound click, so a hidden choice cannot be saved as on.
        if (chkNoSound.Checked) { chkLockSoundClickEnabled.Checked = false; }
        chkLockSoundClickEnabled.Enabled = (chkNoSound.Checked ? false : true);
    }

    protected void chkDoubleReadUnlock_CheckedChanged(object sender, EventArgs e)
    {
        // Unchecking Double Read Unlock also clears double tap, and double tap stays enabled only
        // while Double Read Unlock is checked.
        if (!chkDoubleReadUnlock.Checked) { chkDoubleTapMode.Checked = false; }
        chkDoubleTapMode.Enabled = chkDoubleReadUnlock.Checked;
    }

    public bool CheckValidMacString()
    {
        // An empty MAC is valid, and BindDataFromControls saves a null editor value as database
        // null.
        if (!string.IsNullOrEmpty(txtBluetoothMac.Text))
        {
            // A MAC must be exactly 8 hexadecimal characters. An empty field passes, and it saves
            // as null.
            if (!Regex.IsMatch(txtBluetoothMac.Text, @"\A\b[0-9a-fA-F]+\b\Z") || (txtBluetoothMac.Text.ToString()).Length != 8)
            {
                ShowMessage(Languages.LanguageLoader.GetText("String_Enter_Valid_MAC_Code"));
                // Focus returns to the MAC box so the user can correct it. For example, "00A1B2C3"
                // passes, while a seven-character value or one with a dash fails.
                txtBluetoothMac.Focus();
                return false;
            }
        }
        return true;
    }
    #endregion
    #endregion
}
