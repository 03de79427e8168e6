/*
 * Drives the reader insert/update page of an ASP.NET Web Forms configuration screen. It loads one
 * reader record through a ReaderController kept in Session["Controller"], fills every tab's
 * controls from that record and its lookups, and writes the controls back into the controller's
 * WriteData before saving. On the first request SetUpData creates the controller and
 * SetDataBindings fills the controls; on postbacks the controller and the panel and time-schedule
 * lookups come back from session, so the drop-downs can be rebound in OnInit. Elevator relay and
 * floor choices per access group are kept as delimited strings in Hashtables stored in session,
 * and become elevag and ElevAgFloors rows at save time. A client callback proposes reader numbers
 * and door I/O numbers, and two static page methods check elevator control and relay conflicts
 * against the session controller.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using System.Linq;
using Infragistics.Web.UI.GridControls;
using Telratix.Common;
using Obmelor.Web.Controllers;

public partial class Configuration_Readers_ReadersInsertUpdate : BasePage, IRequiresSessionState, System.Web.UI.ICallbackEventHandler
{
    /// <summary>
    /// This and the other text fields below are filled only by SetLanguageResource, which runs
    /// during the first request's PreRender. On postbacks a new page instance is built and nothing
    /// refills them, so the public properties return empty strings there.
    /// </summary>
    private string _cfmMsg = string.Empty;
    public string CFMMsg { get { return _cfmMsg; } }
    private string taerrMsg = string.Empty;
    public string TAerrMsg { get { return taerrMsg; } }
    private string readerExistMessage = string.Empty;
    public string ReaderExistMessage
    {
        get { return readerExistMessage; }
        set { readerExistMessage = value; }
    }
    //option screen - Resource files
    public string _panelNameRequired = string.Empty;
    public string PanelNameRequired
    {
        get { return _panelNameRequired; }
        set { _panelNameRequired = value; }
    }
    public string _readerNameRequired = string.Empty;
    public string ReaderNameRequired
    {
        get { return _readerNameRequired; }
        set { _readerNameRequired = value; }
    }
    public string _readerMultiBadge = string.Empty;
    public string ReaderMultiBadge
    {
        get { return _readerMultiBadge; }
        set { _readerMultiBadge = value; }
    }
    private string _validCommonCode = string.Empty;
    public string ValidCommonCode
    {
        get { return _validCommonCode; }
        set { _validCommonCode = value; }
    }

    private string _save = string.Empty;
    public string Save { get { return _save; } }
    private string _cancel = string.Empty;
    public string Cancel { get { return _cancel; } }

    /// <summary>
    /// Per-session controller that holds the reader's WriteData and StaticData. SetUpData assigns
    /// it during OnInit, and every later handler uses it without a null check, apart from the guard
    /// at the top of the save handler.
    /// </summary>
    private ReaderController _controller;

    /// <summary>
    /// PanelType values for which ResetControlsForLegacyOrGenOne always hides the vehicle tag
    /// reader link; membership is tested with Array.IndexOf.
    /// </summary>
    private int[] _LegacyPanels = { 1, 2, 4 };

    /// <summary>
    /// Set by BindDataFromControls from the chosen "assign to access group" item and read by
    /// AssignReaderToAG later in the same save request. These are plain page fields, so they are
    /// lost once the request ends.
    /// </summary>
    private string savedAssignReaderToAG;
    private bool wasAddingNewAssignReaderToAG;
    /// <summary>
    /// Elevator server value from before the current change, reloaded from
    /// Session["previousSelectedValue"] in ddEleServer_SelectedRowChangedEventArgs.
    /// </summary>
    private int _previousSelectedValue;

    public Obmelor.Web.Controllers.ReaderController Controller
    {
        get { return _controller; }
    }

    /// <summary>
    /// On a postback the controller must already be in session under "Controller" as a
    /// ReaderController, otherwise the master page redirects to login. On the first request a new
    /// controller replaces any earlier one in session, and SetDataBindings is attached to its
    /// setDataBindings event so the controller can start binding.
    /// </summary>
    private void SetUpData()
    {
        if (this.Page.IsPostBack)
        {
            // The type test also covers the case where another page stored a different object
            // under the same "Controller" session key.
            if ((Session["Controller"] != null) && ((Session["Controller"] is Obmelor.Web.Controllers.ReaderController)))
            {
                _controller = (Obmelor.Web.Controllers.ReaderController)Session["Controller"];
            }
            else
            {
                ((MasterPage)Master).redirectToLogin();
            }
        }
        else
        {
            _controller = new Obmelor.Web.Controllers.ReaderController();
            Session["Controller"] = _controller;
            // The handler is attached only when the controller is created, not on postbacks.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetUpData();
        // The drop-downs raise their own Init before the page's OnInit, so the handlers are called
        // here to rebind them from the session lookups.
        setComboInitializeEevet();
        // Field security keys are registered once per first request and then kept in ViewState,
        // where SetDataBindings and Page_Load read them.
        if (IsPostBack == false)
            SetSecurityKeys();
    }

    /// <summary>
    /// Rebinds the panel drop-down and six of the time-schedule drop-downs from the lookups that
    /// SetDataBindings stored in session. cboEnabledTimeSchedule is not in this list; it is rebound
    /// only by SetDropDownDataBindings during Page_Load.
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
    /// Shared by the time-schedule drop-downs: binds the sender to table zero of
    /// Session["mtimezonlookup"]. It does nothing when the sender is not a WebDropDown, or when the
    /// lookup is absent, as on the first request before SetDataBindings or after clearSessions.
    /// </summary>
    void ComboTimeZone_InitializeDataSource(object sender, EventArgs e)
    {
        Infragistics.Web.UI.ListControls.WebDropDown cbo = sender as Infragistics.Web.UI.ListControls.WebDropDown;

        if (Session["mtimezonlookup"] != null && cbo != null)
        {
            cbo.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0].DefaultView;
            cbo.DataBind();
        }
    }

    /// <summary>
    /// Same pattern for the panel list using Session["panellookup"]. It always binds cboPanelType
    /// and ignores the sender.
    /// </summary>
    private void cboPanelType_InitializeDataSource(object sender, EventArgs e)
    {
        if (Session["panellookup"] != null)
        {
            cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0].DefaultView;
            cboPanelType.DataBind();
        }
    }

    /// <summary>
    /// Localized texts and the category counter descriptions are applied only on the first request;
    /// postbacks do not rerun either step. PreRender comes after SetDataBindings, so
    /// _controller.PnlRef already holds the reader's panel here.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (this.Page.IsPostBack == false)
        {
            SetLanguageResource();
            // The descriptions are drawn for the panel now held in the controller, which for a new
            // reader is the first panel chosen in SetDataBindings.
            DisplayCatCounterDescriptions(_controller.PnlRef, gboCategoryCounters);
        }
    }

    /// <summary>
    /// Builds the confirmation and validation texts exposed through the public properties, then
    /// sets the labels on every tab. Validation texts follow the pattern "&lt;validation
    /// failed&gt;: &lt;field name&gt; &lt;is required&gt;" through String.Format.
    /// </summary>
    private void SetLanguageResource()
    {
        // Two resource texts are joined with a space to make one confirmation message.
        _cfmMsg = LanguageLoader.GetText("ReaderView_AssignReaderToAG1") + ' ' + LanguageLoader.GetText("ReaderView_AssignReaderToAG2");
        taerrMsg = LanguageLoader.GetText("ReaderView_CannotUseTA");
        readerExistMessage = LanguageLoader.GetText("ReaderView_ReaderExists");
        _panelNameRequired = String.Format("{0}: {1}", VelriRex.Languages.LanguageLoader.GetText("String_ValidationFailed"),
            LanguageLoader.GetText("String_Panel_Name") + ' ' + LanguageLoader.GetText("String_IsRequired"));
        _readerNameRequired = String.Format("{0}: {1}", VelriRex.Languages.LanguageLoader.GetText("String_ValidationFailed"),
            LanguageLoader.GetText("String_ReaderName") + ' ' + LanguageLoader.GetText("String_IsRequired"));
        _readerMultiBadge = LanguageLoader.GetText("ReaderView_MultiBadge");
        _validCommonCode = LanguageLoader.GetText("String_Enter_Valid_Common_Code");
        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        SetLangaugeGeneralTab();
        SetLanguageDoorControlTab();
        SetLanguageOptionsTab();
        SetLanguageCategoryCounters();
        SetLanguagePrioritiesTab();
        SetLanguageElevatorAccess();
        SetLanguageMap();
        SetLanguageLocationRemarks();
    }

    #region language setup
    /// <summary>
    /// The tbReader tab indexes used by these methods are 0 general, 1 door control, 2 options, 3
    /// category counters, 4 priorities, 5 elevator access, 6 maps and 7 location and remarks.
    /// Page_Load, SetupElevUI and SetLockNetPanelType hide tabs by the same indexes, so a change to
    /// the tab order in the markup must be matched in all of them.
    /// </summary>
    private void SetLanguageElevatorAccess()
    {
        tbReader.Tabs[5].Text = LanguageLoader.GetText("ReaderView_ElevatorAccess");
        tbElevatorAccess.Tabs[0].Text = LanguageLoader.GetText("ElevatorFloorView_RelayCallButtons");
        tbElevatorAccess.Tabs[1].Text = LanguageLoader.GetText("ElevatorFloorView_FloorAccess");
        grpRelaycallButtons.GroupingText = LanguageLoader.GetText("ReaderView_RelayCallButtons");
        pnlFloorList.GroupingText = LanguageLoader.GetText("ElevatorFloorView_FloorsList");
        PanelDEC.GroupingText = LanguageLoader.GetText("String_DEC_Configuration");
        lblEleServer.Text = LanguageLoader.GetText("ElevatorFloorView_ElevServer");
        chkGenerateAlert.Text = LanguageLoader.GetText("ElevatorFloorView_GenerateAlert");
        chkDECReader.Text = LanguageLoader.GetText("String_DEC_Reader");
    }

    /// <summary>
    /// Besides the category tab, this also labels controls that sit on other tabs: the reader name,
    /// the bypass input, the forced-door label sd, the tracked-badge label and the filter schedule
    /// label.
    /// </summary>
    private void SetLanguageCategoryCounters()
    {
        tbReader.Tabs[3].Text = LanguageLoader.GetText("String_Category_Counters");
        grpCategoryCountControl.Text = LanguageLoader.GetText("String_CategoryCountControl");
        rdoDoNotModifyCategoryCounter.Text = LanguageLoader.GetText("ReaderView_DoNotModifyCategoryCounter");
        rdoIncrementCategoryCounter.Text = LanguageLoader.GetText("ReaderView_IncrementCategoryCounter");
        rdoDecrementCategoryCounter.Text = LanguageLoader.GetText("ReaderView_DecrementCategoryCounter");
        rdoIncrementDenyAfterHighSetpoint.Text = LanguageLoader.GetText("ReaderView_IncrementDenyAfterHighSetpoint");
        grpCategoryFilter.Text = LanguageLoader.GetText("String_CategoryFilter");
        rdoNoBadgeMatchRequired.Text = LanguageLoader.GetText("ReaderView_NoBadgeMatchRequired");
        rdoBadgeMatchonAllCategories.Text = LanguageLoader.GetText("ReaderView_BadgeMatchonALLCategories");
        rdoBadgeMatchonAnyCategories.Text = LanguageLoader.GetText("ReaderView_BadgeMatchonAnyCategories");
        gboCategoryCounters.Text = LanguageLoader.GetText("String_Category_Counters");
        chkCategory1.Text = LanguageLoader.GetText("String_Category1");
        chkCategory2.Text = LanguageLoader.GetText("String_Category2");
        chkCategory3.Text = LanguageLoader.GetText("String_Category3");
        chkCategory4.Text = LanguageLoader.GetText("String_Category4");
        chkCategory5.Text = LanguageLoader.GetText("String_Category5");
        chkCategory6.Text = LanguageLoader.GetText("String_Category6");
        chkCategory7.Text = LanguageLoader.GetText("String_Category7");
        chkCategory8.Text = LanguageLoader.GetText("String_Category8");
        chkCategory9.Text = LanguageLoader.GetText("String_Category9");
        chkCategory10.Text = LanguageLoader.GetText("String_Category10");
        chkCategory11.Text = LanguageLoader.GetText("String_Category11");
        chkCategory12.Text = LanguageLoader.GetText("String_Category12");
        chkCategory13.Text = LanguageLoader.GetText("String_Category13");
        chkCategory14.Text = LanguageLoader.GetText("String_Category14");
        chkCategory15.Text = LanguageLoader.GetText("String_Category15");
        chkCategory16.Text = LanguageLoader.GetText("String_Category16");
        lblReaderName.Text = LanguageLoader.GetText("String_ReaderName");
        lblBypassInput.Text = LanguageLoader.GetText("ReaderView_BypassInput");
        sd.Text = LanguageLoader.GetText("String_Forced_Door");
        lblTrackedBadge1.Text = LanguageLoader.GetText("ReaderView_TrackedBadge");
        lblEnabledTimeSchedule.Text = LanguageLoader.GetText("ReaderView_EnableFilterSchedule");
    }

    private void SetLanguageMap()
    {
        tbReader.Tabs[6].Text = LanguageLoader.GetText("String_Maps");
        lblMapName.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_FacilityMapForThisDevice");
        lblMapDescription.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_MapDescription");
    }

    private void SetLanguageLocationRemarks()
    {
        tbReader.Tabs[7].Text = LanguageLoader.GetText("String_LocationRemarks");
        lblLocation.Text = LanguageLoader.GetText("String_Location");
        lblRemarks.Text = LanguageLoader.GetText("String_Remarks");
    }

    private void SetLanguageOptionsTab()
    {
        tbReader.Tabs[2].Text = LanguageLoader.GetText("String_Options");
        grpDoors.Text = LanguageLoader.GetText("String_Doors");
        lblShuntRelay.Text = LanguageLoader.GetText("String_ShuntRelay");
        lblDoorstrikeTime.Text = LanguageLoader.GetText("ReaderView_DoorStrikeTime");
        lblIntrusionDelay.Text = LanguageLoader.GetText("ReaderView_IntrusionDelay");
        lblStillOpenDelay.Text = LanguageLoader.GetText("ReaderView_StillOpenDelay");
        lblRepeatStillOpenAlert.Text = LanguageLoader.GetText("ReaderView_RepeatStillOpenAlert");
        lblOTLEnabledScheduled.Text = LanguageLoader.GetText("ReaderView_OTLEnableSchedule");
        lblLockControl.Text = LanguageLoader.GetText("ReaderView_LockControl");
        // The resource text doubles the ampersand, and the label shows a single one.
        // SetSecurityKeys keeps the doubled form in its key for the same field.
        lblTimeAttendanceType.Text = LanguageLoader.GetText("ReaderView_TimeAttendanceType").Replace("&&", "&");
        lblTwoPersonReaderType.Text = LanguageLoader.GetText("ReaderView_TwoPersonReaderType");
        lblMultiBadgeReadTimeOut.Text = LanguageLoader.GetText("ReaderView_MultiBadgeReadTimeout");
        grpAPBControl.Text = LanguageLoader.GetText("String_APBControl");
        lblStdApbType.Text = LanguageLoader.GetText("ReaderView_APBType");
        lblAPBEntrytoArea.Text = LanguageLoader.GetText("String_APBEntryToArea");
        lblAPBExitfromArea.Text = LanguageLoader.GetText("ReaderView_APBExitArea");
        lblChkApbViolateOverride.Text = LanguageLoader.GetText("String_APBViolateOverride");
        lblDurationUseTime.Text = LanguageLoader.GetText("ReaderView_DurationUseTime");
        grpOTLControl.Text = LanguageLoader.GetText("ReaderView_OTL");
        grpOTLEnable.Text = LanguageLoader.GetText("ReaderView_OTLEnable");
        rdAlways.Text = LanguageLoader.GetText("ReaderView_Always");
        rdOneTime.Text = LanguageLoader.GetText("ReaderView_OneTime");
        rdNever.Text = LanguageLoader.GetText("ReaderView_Never");
        lblVehicleTagAupertermReaderLink.Text = LanguageLoader.GetText("ReaderView_VehicleTag1");
    }

    private void SetLanguageDoorControlTab()
    {
        tbReader.Tabs[1].Text = LanguageLoader.GetText("String_DoorControl");
        grpDoorControls.Text = LanguageLoader.GetText("ReaderView_DoorControls");
        lblCardOnlyTimeSchedule.Text = LanguageLoader.GetText("ReaderView_CardOnlyTimeSchedule");
        lblFreeAccessTimeSchedule.Text = LanguageLoader.GetText("ReaderView_FreeAccessTimeSchedule");
        lblDegradeModeTimeSchedule.Text = LanguageLoader.GetText("ReaderView_DegradeModeTimeSchedule");
        lblDoorSensorInput.Text = LanguageLoader.GetText("ReaderView_DoorSensorInput");
        lblDoorStrikeRelay.Text = LanguageLoader.GetText("ReaderView_DoorStrikeRelay");
        grpKeypadSetting.Text = LanguageLoader.GetText("ReaderView_KeypadSettings");
        chkKeypadEnabled.Text = LanguageLoader.GetText("ReaderView_KeypadEnabled");
        chkDisableDure_doorControl.Text = LanguageLoader.GetText("ReaderView_DisableDuress");
        lblCommonCode.Text = LanguageLoader.GetText("String_CommonCode");
        // Same ampersand handling as the time and attendance label.
        lblCardpinSchedule.Text = LanguageLoader.GetText("ReaderView_CardPinSchedule").Replace("&&", "&");
        lblCommoncodeSchedule_doorControl.Text = LanguageLoader.GetText("ReaderView_CommonCodeSchedule");
        chkRemoteBypassLocksDoor.Text = LanguageLoader.GetText("String_Remote_Bypass_Lock_Door");
    }

   
    private void SetLanguagePrioritiesTab()
    {
        tbReader.Tabs[4].Text = LanguageLoader.GetText("String_Priorities");
        grpMiscellaneousPriorities.Text = LanguageLoader.GetText("ReaderView_MiscPriorities");
        grpPrioritySettings.Text = LanguageLoader.GetText("ReaderView_PrioritySettings");
        lblOtherDenied.Text = LanguageLoader.GetText("ReaderView_OtherDenied");
        lblAPBViolate.Text = LanguageLoader.GetText("ReaderView_APBViolate");
        lblVoidBadge.Text = LanguageLoader.GetText("ReaderView_VoidBadge");
        lblDures.Text = LanguageLoader.GetText("Data_Duress");
        lblOpenTooLong.Text = LanguageLoader.GetText("String_OpenTooLong");
        lblPriority.Text = LanguageLoader.GetText("String_Priority");
        lblBypass.Text = LanguageLoader.GetText("ReaderView_Bypass");
        lblManualControlPrivillege.Text = LanguageLoader.GetText("String_ManualControlPrivilege");
        lblValidAccess.Text = LanguageLoader.GetText("ReaderView_ValidAccess");
        lblCommmoncode.Text = LanguageLoader.GetText("String_CommonCode");
        lblManualDoorControl.Text = LanguageLoader.GetText("String_ManualDoorControl");
        lblFreeAccess.Text = LanguageLoader.GetText("String_Free_Access");
        lblPriority_miscellaneous.Text = LanguageLoader.GetText("String_Priority");
        lblRequiresAlertResponse.Text = LanguageLoader.GetText("String_AlertRequireResponse");
        lblRequiresAlertResponse_miscellaneous.Text = LanguageLoader.GetText("String_AlertRequireResponse");
        lblActiveConsoleRelay.Text = LanguageLoader.GetText("String_ActivateConsoleRelay");
        lblEnableOperatorAcknowledge.Text = LanguageLoader.GetText("WebReader_MiscellOperAckMessage");
    }

    private void SetLangaugeGeneralTab()
    {
        tbReader.Tabs[0].Text = LanguageLoader.GetText("String_General");
        lblPanel.Text = LanguageLoader.GetText("String_Panel");
        lblReaderNo.Text = LanguageLoader.GetText("ReaderView_ReaderNo");
        lblMaxShunTime.Text = LanguageLoader.GetText("String_MaxShuntTime");
        lblAssignToAccessGroupfromReaders.Text = LanguageLoader.GetText("ReaderView_AssigntoAccessGrp");
        grpReaderType.Text = LanguageLoader.GetText("String_ReaderType");
        rdBadgeValidator.Text = LanguageLoader.GetText("ReaderView_BadgeViolator");
        rdElevator.Text = LanguageLoader.GetText("ReaderView_Elevator");
        rdDoor.Text = LanguageLoader.GetText("String_Door");
        rdWirelessLock.Text = LanguageLoader.GetText("ReaderView_Wireless");
        pnlInputDesignation.GroupingText = LanguageLoader.GetText("ReaderView_Input_Designation");
        rbWirelessNone.Text = LanguageLoader.GetText("String_None");
        rbWirelessDoorContact.Text = LanguageLoader.GetText("String_Contact");
        rbWirelessBypass.Text = LanguageLoader.GetText("ReaderView_Bypass");
        chkAlarmShuntReader.Text = LanguageLoader.GetText("String_AlarmShuntReader");
        chkBadgeUseController.Text = LanguageLoader.GetText("ReaderView_BadgeUsageRegister");
        ChkTimeScheduleViolateOverride.Text = LanguageLoader.GetText("ReaderView_TimeScheduleViolateOverride");
        chkNoTransactionforValid.Text = LanguageLoader.GetText("ReaderView_NoTransactionforValid");
        chkEscortEnabled.Text = LanguageLoader.GetText("ReaderView_EscortEnabled");
        chkReportAccessAfterOpen.Text = LanguageLoader.GetText("ReaderView_ReportAccessAfterOpen");
        ChkBypassUnlocks.Text = LanguageLoader.GetText("ReaderView_BypassUnlocks");
        chkReportBypass_general.Text = LanguageLoader.GetText("ReaderView_ReportBypass");
        chkEnabled_general.Text = LanguageLoader.GetText("String_Enabled");
        lblShuntUnit.Text = LanguageLoader.GetText("String_Minutes");
        chkNoSound.Text = LanguageLoader.GetText("ReaderView_NoSound");
        chkDoubleReadUnlock.Text = LanguageLoader.GetText("ReaderView_DoubleReadunlock");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        chkLockSoundClickEnabled.Text = LanguageLoader.GetText("String_Lock_Sound_Click_Enabled");
        chkDoubleTapMode.Text = LanguageLoader.GetText("String_Double_Tap_Mode");

        // Every checkbox in the priorities grid gets the same localized "Yes" label; the row
        // labels set in SetLanguagePrioritiesTab tell them apart.
        string yes = LanguageLoader.GetText("String_Yes");

        chkYesAPBViolate.Text = yes;
        chkYesAPBViolate1.Text = yes;
        chkYesForcedDoor1.Text = yes;
        chkYesForcedDoor2.Text = yes;
        chkYesOtherDenied1.Text = yes;
        chkYesOtherDenied2.Text = yes;
        chkYesVoidBadge1.Text = yes;
        chkYesVoidBadge2.Text = yes;
        chkYesTrackedBadge1.Text = yes;
        chkYesTrackedBadge2.Text = yes;
        chkYesDures.Text = yes;
        chkyesDures1.Text = yes;
        chkYESOpenTooLong1.Text = yes;
        chkYESOpenTooLong2.Text = yes;
        chkYesBypass1.Text = yes;
        chkyesBypass2.Text = yes;
        chkYesTrackedBadge1.Text = yes;
        chkYesTrackedBadge2.Text = yes;
        chkYesValidAccess1.Text = yes;
        chkYesValidAccess2.Text = yes;
        chkCommomCode2.Text = yes;
        chkYesCommomCode.Text = yes;
        chkYesManualDoorControl.Text = yes;
        chkYesManualDoorControl2.Text = yes;
        chkYesFreeAccess.Text = yes;
        chkYesFreeAccess1.Text = yes;
    }
    #endregion
    /// <summary>
    /// Postback counterpart of the first-request binding. It assigns the cached session lookups to
    /// each drop-down, including cboEnabledTimeSchedule, and lets SetDropDownField configure them.
    /// Page_Load calls it on every postback, after OnInit has already rebound most of these lists.
    /// </summary>
    private void SetDropDownDataBindings()
    {
        if (Session["panellookup"] != null)
        {
            cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0];
            SetDropDownField(cboPanelType);
        }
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

            cboEnabledTimeSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboEnabledTimeSchedule);
            
        }
    }

    /// <summary>
    /// Fills every control from the controller's WriteData and returns at once when no business
    /// layer class or write data is loaded. Along the way it fetches each lookup, caches the panel
    /// and time-schedule lookups in session for postbacks, applies the new-reader defaults, applies
    /// field security from ViewState, and finally sets visibility by reader type and privilege. It
    /// reads row 0 of the main table near its end, so the write data must hold a row.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null) return;

        // Set to 2 before partitions are loaded. Page_Load also assigns ScreenDeviceType, and the
        // later GetSecurityLevel call in Page_Load reads whichever value was set last.
        ScreenDeviceType = 2;
        BusinessLayerClass bc = _controller.bc;
        DataSet DS = _controller.bc.WriteData.Data;
        string keyName = _controller.bc.WriteData.MainTable;
        SetUpControls(txtReaderName, bc, keyName, "ReaderName");

        // Paging settings are applied before the items are bound, and EnablePaging is decided
        // after binding.
        SetDropDownPagingSetting(cboPanelType);

        // The panel lookup is cached in session so setComboInitializeEevet and
        // SetDropDownDataBindings can rebind cboPanelType on postbacks.
        DataSet ds = _controller.DelayLookup_DataSet("panellookupwithoutlock");
        Session["panellookup"] = ds;
        DoComboEditor(bc, ds.Tables[0], "DisplayMember", "ValueMember", "PnlRef", cboPanelType, keyName, "readerlookupjoin1", "PnlRefText");
        // PageCount is known only once the items are bound, so paging is switched on only when
        // there is more than one page. The same step follows each schedule drop-down below.
        cboPanelType.EnablePaging = cboPanelType.PageCount > 1;

        // Loads the partition choices for this device type and object; the ids checked at load
        // time are copied to the controller next.
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        // UpdatePartitionNoIds in the save handler compares these ids with the new selection.
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        DataSet ds1 = _controller.DelayLookup_DataSet("assignagfromreader");
        DoComboEditor(ds1.Tables["assignagfromreader"], "DisplayMember", "ValueMember", cboAssignToaccessGroupFromReader);
        // The first item is preselected. BindDataFromControls records whatever item stays
        // selected, and GetPanelNoFromAssignToAG and AssignReaderToAG treat a value of "0" as no
        // assignment.
        cboAssignToaccessGroupFromReader.SelectedItemIndex = 0;
        SetUpControls(neReaderNo, bc, keyName, "RdrNo");
        SetUpControls(txtMaxShuntTime, bc, keyName, "ShuntTime");
        SetUpControls(chkEnabled_general, bc, keyName, "Enabled");

        SetUpControls(chkAlarmShuntReader, bc, keyName, "ExtShunt");
        SetUpControls(chkBadgeUseController, bc, keyName, "BadgeUseRegister");
        SetUpControls(ChkTimeScheduleViolateOverride, bc, keyName, "TZOvr");
        SetUpControls(chkNoTransactionforValid, bc, keyName, "NoXact");
        SetUpControls(chkEscortEnabled, bc, keyName, "Escort");
        SetUpControls(chkReportAccessAfterOpen, bc, keyName, "OpnWait");
        SetUpControls(ChkBypassUnlocks, bc, keyName, "BypUnlock");
        SetUpControls(chkReportBypass_general, bc, keyName, "RptByp");
        SetUpControls(chkNoSound, bc, keyName, "NoSound");
        SetUpControls(chkDoubleReadUnlock, bc, keyName, "DoubleReadFA");
        SetUpControls(chkLockSoundClickEnabled, bc, keyName, "LockSoundClickEnabled");
        SetUpControls(chkDoubleTapMode, bc, keyName, "DoubleTapMode");

        // The schedule names are translated once, and the translated set is cached in session so
        // that postback rebinding shows the same texts.
        DataSet dsTimeZone = _controller.DelayLookup_DataSet("mtimezonlookup");
        LanguageLoader.TranslateTable(dsTimeZone.Tables[0], "List", "DisplayMember");
        Session["mtimezonlookup"] = dsTimeZone;
        SetDropDownPagingSetting(CboCardOnlyTimeSchedule);

        // Seven drop-downs share this one time-schedule table, each bound to its own main-table
        // column (Ctz, Fatz, DegrSchedule, Cctz, Cytz, OTLSchedule, CatSchedule).
        DoComboEditor(bc, dsTimeZone.Tables[0], "DisplayMember", "ValueMember", "Ctz", CboCardOnlyTimeSchedule, keyName, "readerlookupjoin1", "CtzText");
        CboCardOnlyTimeSchedule.EnablePaging = CboCardOnlyTimeSchedule.PageCount > 1;
        SetDropDownPagingSetting(CboFreeAccessTimeSchedule);

        DoComboEditor(bc, dsTimeZone.Tables[0], "DisplayMember", "ValueMember", "Fatz", CboFreeAccessTimeSchedule, keyName, "readerlookupjoin1", "FatzText");
        CboFreeAccessTimeSchedule.EnablePaging = CboFreeAccessTimeSchedule.PageCount > 1;
        SetDropDownPagingSetting(CboDegradeModeTimeSchedule);

        DoComboEditor(bc, dsTimeZone.Tables[0], "DisplayMember", "ValueMember", "DegrSchedule", CboDegradeModeTimeSchedule, keyName, "readerlookupjoin1", "DegrScheduleText");
        CboDegradeModeTimeSchedule.EnablePaging = CboDegradeModeTimeSchedule.PageCount > 1;

        SetUpControls(neDoorSensorInput, bc, keyName, "Sensor");
        SetUpControls(neBypassInput, bc, keyName, "Bypass");
        SetUpControls(neDoorStrikeRelay, bc, keyName, "Strike");
        SetUpControls(chkKeypadEnabled, bc, keyName, "Keypad");
        SetUpControls(chkDisableDure_doorControl, bc, keyName, "NoDuress");
        SetUpControls(neCommonCode_doorcontrol, bc, keyName, "Cyph");
        // The common code is stored as an integer and shown in hexadecimal: a stored 4660 is
        // displayed as 1234, and BindDataFromControls parses it back with base 16. The
        // four-character limit caps entry at FFFF, which is 65535. Convert.ToInt32 throws if the
        // bound text is not a decimal number.
        neCommonCode_doorcontrol.Text = string.Format("{0:X}", Convert.ToInt32(neCommonCode_doorcontrol.Text));
        neCommonCode_doorcontrol.MaxLength = 4;
        SetDropDownPagingSetting(cbocardpinSchedule_doorcontrol);

        DoComboEditor(bc, dsTimeZone.Tables[0], "DisplayMember", "ValueMember", "Cctz", cbocardpinSchedule_doorcontrol, keyName, "readerlookupjoin1", "CctzText");
        cbocardpinSchedule_doorcontrol.EnablePaging = cbocardpinSchedule_doorcontrol.PageCount > 1;
        SetDropDownPagingSetting(cboCommonCodeSchedule_doorControl);

        DoComboEditor(bc, dsTimeZone.Tables[0], "DisplayMember", "ValueMember", "Cytz", cboCommonCodeSchedule_doorControl, keyName, "readerlookupjoin1", "CytzText");
        cboCommonCodeSchedule_doorControl.EnablePaging = cboCommonCodeSchedule_doorControl.PageCount > 1;

        SetUpControls(chkRemoteBypassLocksDoor, bc, keyName, "BypassLocks");
        SetUpControls(neShuntRelay, bc, keyName, "Shunt");
        SetUpControls(neDoorStrikeTime, bc, keyName, "Dst");
        SetUpControls(neIntrusionDelay, bc, keyName, "Fdd");
        SetUpControls(neStillOpenDelay, bc, keyName, "Otl");
        SetUpControls(neRepeatStillOpenAlert, bc, keyName, "RepeatOTL");

        SetDropDownPagingSetting(CboOTLEnabledScheduled);
        DoComboEditor(bc, dsTimeZone.Tables[0], "DisplayMember", "ValueMember", "OTLSchedule", CboOTLEnabledScheduled, keyName, "readerlookupjoin1", "OTLScheduleText");
        CboOTLEnabledScheduled.EnablePaging = CboOTLEnabledScheduled.PageCount > 1;

        // The list sets below are each translated before binding, so the drop-downs show localized
        // names while saving the ValueMember.
        DataSet dsl = _controller.DelayLookup_ListSet("lockcontrollist");
        LanguageLoader.TranslateTable(dsl.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, dsl.Tables[0], "DisplayMember", "ValueMember", "LockCtl", CboLockControl, keyName, "readerlookupjoin1", "LockCtlText");

        dsl = _controller.DelayLookup_ListSet("taapbtypelist");
        LanguageLoader.TranslateTable(dsl.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, dsl.Tables[0], "DisplayMember", "ValueMember", "TAAPBType", cboTimeAttendanceType, keyName, "readerlookupjoin1", "TAAPBTypeText");

        dsl = _controller.DelayLookup_ListSet("twopersonreadertypelist");
        LanguageLoader.TranslateTable(dsl.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, dsl.Tables[0], "DisplayMember", "ValueMember", "ManRule", cboTwoPersonReaderType, keyName, "readerlookupjoin1", "ManRuleText");
        SetUpControls(neMultiBadgeReadTimeOut, bc, keyName, "TagTimeout");

        dsl = _controller.DelayLookup_ListSet("apbtypelist");
        // Unlike the other lists, apbtypelist passes ValueMember as the source column argument to
        // TranslateTable, where the others pass List or String.
        LanguageLoader.TranslateTable(dsl.Tables[0], "ValueMember", "DisplayMember");
        DoComboEditor(bc, dsl.Tables[0], "DisplayMember", "ValueMember", "APBType", CboStdApbType, keyName, "readerlookupjoin1", "APBTypeText");

        dsl = _controller.DelayLookup_DataSet("apbareaslookup");
        LanguageLoader.TranslateTable(dsl.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, dsl.Tables[0], "DisplayMember", "ValueMember", "APBEntry", cboAPBEntrytoArea, keyName, "readerlookupjoin1", "APBEntryText");
        // The entry and exit area drop-downs share one area lookup and both get a 300-pixel
        // container.
        cboAPBEntrytoArea.DropDownContainerWidth = new Unit(300);
        DoComboEditor(bc, dsl.Tables[0], "DisplayMember", "ValueMember", "APBExit", cboAPBExitfromArea, keyName, "readerlookupjoin1", "APBExitText");
        cboAPBExitfromArea.DropDownContainerWidth = new Unit(300);
        SetUpControls(ChkApbViolateOverride, bc, keyName, "APBOvr");
        SetUpControls(neDurationUseTime, bc, keyName, "DurUse");

        // Loads the device limits that SetupNewGeneration reads next; DevLimits.Generation decides
        // whether the repeat still-open and OTL schedule fields appear.
        _controller.PopulateDevLimits(_controller.PnlRef, GroupType.Reader);
        SetupNewGeneration();
        // Must run after neDoorStrikeTime has been bound, because it converts the stored Dst value
        // into the value and unit shown.
        BindDoorStrikeTimeDropDown();
        // Sets the category counter radios from the stored CatCode and CatFilter before the
        // new-reader branch, which can override them.
        SetupCatCountRadioButtons();
        SetupCategories();
        SetDropDownPagingSetting(cboEnabledTimeSchedule);

        DoComboEditor(bc, dsTimeZone.Tables[0], "DisplayMember", "ValueMember", "CatSchedule", cboEnabledTimeSchedule, keyName, "readerlookupjoin1", "CatScheduleText");
        cboEnabledTimeSchedule.EnablePaging = cboEnabledTimeSchedule.PageCount > 1;
        // priorities
        SetUpControls(chkYesForcedDoor2, bc, keyName, "CRForced");
        // The priority numbers come from the separate readerpriority table, while the acknowledge
        // and response checkboxes beside them come from the main reader table.
        SetUpControls(neForcedDoor, bc, "readerpriority", "FDPrior");
        SetUpControls(chkYesForcedDoor1, bc, keyName, "RespForcedDoor");
        SetUpControls(chkYesOtherDenied2, bc, keyName, "CRDenied");
        SetUpControls(neOtherDenied, bc, "readerpriority", "OTHPrior");
        SetUpControls(chkYesOtherDenied1, bc, keyName, "RespOtherDenied");
        SetUpControls(chkYesAPBViolate1, bc, keyName, "RespAPBViolate");
        SetUpControls(neAPBViolate, bc, "readerpriority", "APBPrior");
        SetUpControls(chkYesAPBViolate, bc, keyName, "CRApb");
        SetUpControls(chkYesVoidBadge2, bc, keyName, "CRVoid");
        SetUpControls(neVoidBadge, bc, "readerpriority", "VPrior");
        SetUpControls(chkYesVoidBadge1, bc, keyName, "RespVoidBadge");
        SetUpControls(chkYesTrackedBadge2, bc, keyName, "CRTrack");
        SetUpControls(neTrackedBadge, bc, "readerpriority", "TrkPrior");
        SetUpControls(chkYesTrackedBadge1, bc, keyName, "RespTrackedBadge");
        SetUpControls(chkYesDures, bc, keyName, "CRDuress");
        SetUpControls(neDures, bc, "readerpriority", "DuPrior");
        SetUpControls(chkyesDures1, bc, keyName, "RespDuress");
        SetUpControls(chkYESOpenTooLong2, bc, keyName, "CROtl");
        SetUpControls(neOpenTooLong, bc, "readerpriority", "OTLPrior");
        SetUpControls(chkYESOpenTooLong1, bc, keyName, "RespOTL");
        SetUpControls(chkyesBypass2, bc, keyName, "RespBypass");
        SetUpControls(neBypass, bc, "readerpriority", "BypPrior");
        SetUpControls(chkYesBypass1, bc, keyName, "AckBypass");
        SetUpControls(chkYesValidAccess1, bc, keyName, "AckValidAccess");
        SetUpControls(neValidAccess, bc, "readerpriority", "ValidPrior");
        SetUpControls(chkYesValidAccess2, bc, keyName, "RespValidAccess");
        SetUpControls(chkYesCommomCode, bc, keyName, "AckCommonCode");
        SetUpControls(neCommonCode, bc, "readerpriority", "PINPrior");
        SetUpControls(chkCommomCode2, bc, keyName, "RespCommonCode");
        SetUpControls(chkYesManualDoorControl, bc, keyName, "AckManualDoorCtrl");
        SetUpControls(neManualDoorControl, bc, "readerpriority", "ManPrior");
        SetUpControls(chkYesManualDoorControl2, bc, keyName, "RespManualDoorCtrl");
        SetUpControls(chkYesFreeAccess, bc, keyName, "RespFreeAccess");
        SetUpControls(neFreeAccess, bc, "readerpriority", "FreePrior");
        SetUpControls(chkYesFreeAccess1, bc, keyName, "AckFreeAccess");
        SetUpControls(txtLocation, bc, keyName, "Location");
        SetUpControls(txtRemarks, bc, keyName, "Remarks");

        dsl = _controller.DelayLookup_ListSet("manprivlist");
        LanguageLoader.TranslateTable(dsl.Tables[0], "String", "DisplayMember");
        DoComboEditor(bc, dsl.Tables[0], "DisplayMember", "ValueMember", "ManualPriv", cboManualControlPrivillege, keyName, "readerlookupjoin1", "ManualPrivText");
        SetupPriorityChecks();
        SetUpControls(chkGenerateAlert, bc, keyName, "GenerateAlert");
        SetUpControls(chkDECReader, bc, keyName, "DecReader");
        // The elevator server drop-down is bound only when the server lookup returned data.
        DataTable eleSeverLookup = GetElevServerLookup();
        if(eleSeverLookup != null)
            DoComboEditor(bc, eleSeverLookup, keyName, "ElevServerId", ddEleServer);

        // New-reader defaults: the reader number becomes editable, the panel and reader number are
        // enabled, the Door type, match-on-all-categories and do-not-modify-counter radios are
        // preselected, the first panel is chosen and the next free reader number for it is
        // proposed. _controller.AddingNew is cleared here.
        if (AddingNew)
        {
            neReaderNo.ReadOnly = false;
            _controller.AddingNew = false;
            cboPanelType.Enabled = true;
            neReaderNo.Enabled = true;
            rdDoor.Checked = true;
            rdoBadgeMatchonAllCategories.Checked = true;
            rdoDoNotModifyCategoryCounter.Checked = true;
           
            if (cboPanelType.Items.Count > 0)
            {
                cboPanelType.SelectedItemIndex = 0;
                cboPanelType.Enabled = true;
                // GetNextPrimary takes the panel reference by ref, so _controller.PnlRef receives
                // whatever value that call leaves in pnlRef.
                int pnlRef = int.Parse(cboPanelType.SelectedValue);
                
                neReaderNo.Value  = _controller.GetNextPrimary(ref pnlRef);
                _controller.PnlRef = pnlRef;
                // A PanelType above 100 makes the new reader Type 3, which CheckReaderType and
                // HideControlsForSDCReader below treat as a lock; any other panel type starts as
                // Type 0, the Door choice.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Type"] = GetPanelColumn("PanelType") > 100 ? 3 : 0;
            }
            // Proposes door sensor, bypass and strike numbers from the reader number just
            // proposed, so it must come after the GetNextPrimary call.
            PreAssignDoorDevices();

        }
        string whereString = string.Empty;
        // The vehicle tag link list is filtered to the other readers on the same panel;
        // SetParameterWhereString returns null when no panel or reader number is set.
        dsl = _controller.GetWhereResultSet("vehicletagreaderlookup", SetParameterWhereString(), ref whereString, false);
        LanguageLoader.TranslateTable(dsl.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, dsl.Tables[0], "DisplayMember", "ValueMember", "TAType", cboVehicleTagAupertermReaderLink, keyName, "readerlookupjoin1", "TATypeText");

        // Runs after the panel list is bound, because it reads cboPanelType.SelectedValue and the
        // panel's PanelType.
        ResetControlsForLegacyOrGenOne();

        // The FieldSecurity object was created by SetSecurityKeys during the first request's
        // OnInit and kept in ViewState. It is applied before the visibility rules below, so those
        // rules can hide more controls afterwards.
        FieldSecurity securityLevel = ViewState["fieldSecurity"] as FieldSecurity;
        if (securityLevel != null)
        {
            securityLevel.ApplySecurity();
            securityLevel.CheckedPartitionList = LoadedCheckedPartitionList;
            securityLevel.ApplySubPrivilegeLevelSecurity();
        }
        // Row 0 of the main table drives the type-based layout; with no rows the layout calls are
        // skipped.
        DataTable dataTable = bc.WriteData.Data.Tables[keyName];
        if (dataTable.Rows.Count > 0)
        {
            // Type 3 rows are handled as locks. CheckReaderType switches between the lock and
            // standard layouts, then HideControlsForSDCReader adjusts non-lock readers and
            // replaces the console relay visibility that CheckReaderType set.
            CheckReaderType(MiscUtils.CheckIntNull("Type", dataTable.Rows[0]) == 3);
            HideControlsForSDCReader(MiscUtils.CheckIntNull("Type", dataTable.Rows[0]) == 3);
        } 
        // Map display and its security run only when mapping is enabled. The map image element
        // inside map_cell_image takes the field level stored under "Map Viewer" when that key
        // exists.
        if (IsMappingEnabled)
        {
            DisplayFacilityMap();
            
            if (securityLevel.SecurityLevels != null && securityLevel.SecurityLevels.ContainsKey("Map Viewer"))
            {
                
                HtmlGenericControl ctrl = map_cell_image.FindControl("map_image") as HtmlGenericControl;
                if (ctrl != null)
                {
                    FieldSecurityLevel fieldLevel = securityLevel.SecurityLevels["Map Viewer"];
                    SetSecurityToHtmlControl(fieldLevel, ctrl);
                }
            }
            ApplySubPrivLevel(map_cell_image);
        }

        // The radio buttons are set from the stored Type, Sensor and NoOTL values after the
        // visibility rules. The elevator grids and the relay and floor selections are then built
        // from StaticData.
        SetupRadioButtons(_controller.PnlRef);
        // The grids must be bound before SetupElevUI, because SetupElevGrid checks the first
        // group's relays and floors while the grid selections point at row 0.
        LoadAccessGroupGrid();
        LoadFloorAccessGroupGrid();
        SetupElevUI();

        if(!AddingNew)
            neReaderNo.Enabled = cboPanelType.Enabled = false;//edit mode, reader no. and panel can't be changed!

        // Privilege-based visibility comes last so it can override the reader-type rules. It reads
        // row 0 without a row check, so the main table must hold a row here.
        ApplyControlsPrivAfter(MiscUtils.CheckIntNull("Type", dataTable.Rows[0]) == 3);

        // Records the elevator server shown at load, or "0" when none is selected, so
        // ddEleServer_SelectedRowChangedEventArgs can restore it when a change is refused.
        Session["previousSelectedValue"] = !string.IsNullOrEmpty(ddEleServer.SelectedValue.ToString()) ? ddEleServer.SelectedValue : "0";
    }

    

    private DataTable ThreatLevelCategories
    {
       get {return GetTableZero("threatlevelcategories"); }
    }

    /// <summary>
    /// Category counter lookup for one panel number, fetched through GetTableZero with the PnlNo
    /// filter.
    /// </summary>
    private DataTable CategoryCounters(int pPnlNo)
    {
        return GetTableZero("categorycounterlookup", "PnlNo", pPnlNo);
    }

    /// <summary>
    /// Resets the 16 category checkboxes, drops rows whose PnlRef is 0, then checks chkCategoryN
    /// for each remaining row's CatNumber. A CatNumber outside 1 to 16 finds no control and is
    /// ignored, and a null ReaderCategories table leaves every box unchecked.
    /// </summary>
    private void SetupCategories()
    {
        for (int i = 1; i <= 16; i++)
        {
            CheckBox chk = (gboCategoryCounters.FindControl("chkCategory" + i.ToString())) as CheckBox;
            if (chk != null)
            {
                chk.Enabled = true;
                chk.Checked = false;
            }
        }
        DataTable dt = (DataTable)_controller.ReaderCategories;
        if (dt == null) return;
        // dt.Select() returns a separate array, so rows can be deleted while the loop runs.
        foreach (DataRow dr in dt.Select())
        {
            if (Convert.ToInt32(dr["PnlRef"]) == 0)
                dr.Delete();
        }
        if (dt != null && dt.Rows.Count > 0)
        {
            foreach (DataRow dr in dt.Rows)
            {
                // Deleted rows are skipped because reading their current values throws in ADO.NET.
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                int pRef = MiscUtils.CheckIntNull("CatNumber", dr);
                CheckBox chk = (gboCategoryCounters.FindControl("chkCategory" + pRef.ToString())) as CheckBox;

                if (chk != null)
                    chk.Checked = true;
            }
        }
    }

    /// <summary>
    /// Brings the ReaderCategories table in line with the checkboxes. A checked category with no
    /// current row gets a new row for the controller's PnlRef and RdrNo, and an unchecked category
    /// has all its rows deleted. Nothing happens when the table is null.
    /// </summary>
    private void SaveCategories(DataTable dt)
    {
        if (dt != null)
        {
            for (int i = 1; i <= 16; i++)
            {
                CheckBox chk = (gboCategoryCounters.FindControl("chkCategory" + i.ToString())) as CheckBox;
                if (chk != null)
                {
                    // Select returns only current rows, so a category removed earlier in this edit
                    // and checked again gets a new row instead of having the old one restored.
                    DataRow[] drr = dt.Select("CatNumber = " + i.ToString());
                    if (chk.Checked)
                    {
                        if (drr.Length.Equals(0))
                        {
                            DataRow ischk = dt.NewRow();
                            ischk["CatNumber"] = i;
                            ischk["PnlRef"] = _controller.PnlRef;
                            ischk["RdrNo"] = _controller.RdrNo;
                            dt.Rows.Add(ischk);
                        }
                    }
                    else
                    {
                        if (drr.Length > 0)
                        {
                            foreach (DataRow dr in drr)
                                dr.Delete();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a new 16-row categorycounterlookup table with ValueMember 1 to 16 and localized
    /// names; the dt argument is replaced, not changed.
    /// </summary>
    private DataTable ResetCategories(DataTable dt)
    {
        dt = new DataTable("categorycounterlookup");
        DataColumn dc = new DataColumn();
        dc.DataType = Type.GetType("System.Int32");
        dc.ColumnName = "ValueMember";
        dt.Columns.Add(dc);

        dc = new DataColumn();
        dc.DataType = Type.GetType("System.String");
        dc.ColumnName = "DisplayMember";
        dt.Columns.Add(dc);

        string s = null;
        for (int i = 1; i <= 16; i++)
        {
            DataRow dr = dt.NewRow();
            dr["ValueMember"] = i;
            s = LanguageLoader.GetText("String_Category") + i.ToString();
            // Category 16 gets the extra String_2Man text after its number.
            if (i == 16)
                s = s + " " + LanguageLoader.GetText("String_2Man");

            dr["DisplayMember"] = s;
            dt.Rows.Add(dr);
        }
        return dt;
    }
    #region helper methods

    /// <summary>
    /// Applies the layout for a lock (Type 3) or a standard reader. The Gen2 options are hidden
    /// first; the lock type string from the panel's lock type mapping then decides which of
    /// SetLockBasicType, SetLockAdvanceType or SetLockNetPanelType shows them again and whether the
    /// keypad group stays. An unmapped or unlisted lock type keeps the reset state with the keypad
    /// shown. Console relays, duration-use time and the Gen1 checkboxes appear only for non-locks.
    /// </summary>
    private void CheckReaderType(bool isLock)
    {
        bool gb_keyPad = true;
        chkReportAccessAfterOpen.Visible = true;
        SetVisibleGen2Controls(false);
        chkDoubleReadUnlock.Visible = true;

        // Locks show the wireless input designation and remote bypass and hide the standard
        // controls panel; other readers get the opposite.
        pnlInputDesignation.Visible = chkRemoteBypassLocksDoor.Visible = isLock;
        pnlStandardControls.Visible = !isLock;

        if (isLock)
        {
            lblVehicleTagAupertermReaderLink.Visible = cboVehicleTagAupertermReaderLink.Visible = false;
            int lockType = ClientData.GetLockType(Convert.ToInt32(cboPanelType.SelectedValue));
            LockTypeMapping tmpLock = DaldeVexToTallatraMapping.Instance.GetLockTypeMapping(lockType);
            // tmpLock is null when the mapping has no entry, which gives an empty string and falls
            // to the default case.
            string lockTypeString = tmpLock == null?String.Empty:tmpLock.Input.LockTypeString;
            switch (lockTypeString)
            {
                case "CPL1300":
                case "CPDL1300":
                case "CPDL6100":
                case "CDL6100":
                case "CPDL6500":
                case "CETPDLN":
                case "CETDLN":
                    SetLockBasicType();
                    break;
                case "CPL6100":
                case "CPL6500":
                case "CETPLN":
                    SetLockBasicType();
                    gb_keyPad = false;
                    break;
                case "CN95_IS12":
                case "CN90_IS12":
                    SetLockAdvanceType();
                    gb_keyPad = false;
                    lblShuntRelay.Visible = neShuntRelay.Visible = false;
                    rbWirelessBypass.Visible = false;
                    break;
                case "CPDL7100":
                case "CPDL6200":
                case "CPDL6600":
                    SetLockAdvanceType();//new gen2
                    break;
                case "CETPLNRX":
                case "CETPLNiRx":
                    SetLockAdvanceType();//new gen2
                    gb_keyPad = false;
                    break;
                case "CPDL8600":
                case "CETPDNRX":
                case "CPL6200":
                case "CPL6600":
                case "CPL8200":
                case "CPL8600":
                case "CPDL8200":
                case "CETPDNiRX":
                    // These lock types change nothing but the keypad group, so the reset Gen2
                    // state stays hidden.
                    gb_keyPad = false;
                    break;
                case "CNetPanel":
                    SetLockNetPanelType();
                    break;
                default:
                    
                    break;
            }
            
        }
        // Applied after the switch so that each case can clear gb_keyPad first.
        grpKeypadSetting.Visible = gb_keyPad;
        lblDurationUseTime.Visible = neDurationUseTime.Visible = lblminutes_apbcontrol.Visible = !isLock;//non-lock
        HideConsoleRelays(!isLock); //non-lock
        Gen1(!isLock);
    }
    /// <summary>
    /// Acts only on non-lock readers. When the panel's PanelType is 17 and the reader number is 2,
    /// the door I/O, delay, schedule and forced-door fields are hidden. With PanelType 17 the
    /// console relay checkboxes are hidden for any reader number; for example PanelType 17 with
    /// reader 1 keeps the door fields but hides the console relays.
    /// </summary>
    private void HideControlsForSDCReader(bool isLock)
    {
        if (!isLock)
        {
            bool isKTEC = GetPanelColumn("PanelType") == 17;
            bool showDDElements = !(isKTEC && Convert.ToInt32(neReaderNo.Value) == 2);
            lblFreeAccessTimeSchedule.Visible = CboFreeAccessTimeSchedule.Visible = showDDElements;
            lblDoorSensorInput.Visible = neDoorSensorInput.Visible = showDDElements;
            lblDoorStrikeRelay.Visible = neDoorStrikeRelay.Visible = showDDElements;
            lblShuntRelay.Visible = neShuntRelay.Visible = showDDElements;
            lblLockControl.Visible = CboLockControl.Visible = showDDElements;
            lblIntrusionDelay.Visible = neIntrusionDelay.Visible = lblSeconds1.Visible = showDDElements;
            lblMultiBadgeReadTimeOut.Visible = neMultiBadgeReadTimeOut.Visible = lblSeconds3.Visible = showDDElements;
            lblStillOpenDelay.Visible = neStillOpenDelay.Visible = lblseconds2.Visible = showDDElements;
            lblRepeatStillOpenAlert.Visible = neRepeatStillOpenAlert.Visible = lblminutes.Visible = showDDElements;
            lblOTLEnabledScheduled.Visible = CboOTLEnabledScheduled.Visible = showDDElements;
            // The forced-door console relay box is set here from showDDElements and again two
            // lines down from isKTEC; the second assignment is the one that stays.
            sd.Visible = neForcedDoor.Visible = chkYesForcedDoor1.Visible = chkYesForcedDoor2.Visible = showDDElements;
            lblActiveConsoleRelay.Visible = !isKTEC;
            chkYesForcedDoor2.Visible = !isKTEC;
            chkYESOpenTooLong2.Visible = !isKTEC;
            chkYesDures.Visible = !isKTEC;
            chkYesTrackedBadge2.Visible = !isKTEC;
            chkYesVoidBadge2.Visible = !isKTEC;
            chkYesAPBViolate.Visible = !isKTEC;
            chkYesOtherDenied2.Visible = !isKTEC;
        }
    }

    /// <summary>
    /// Shows or hides the console relay column label together with its seven checkboxes.
    /// </summary>
    private void HideConsoleRelays(bool b)
    {
        lblActiveConsoleRelay.Visible = b;
        chkYesForcedDoor2.Visible = b;
        chkYESOpenTooLong2.Visible = b;
        chkYesDures.Visible = b;
        chkYesTrackedBadge2.Visible = b;
        chkYesVoidBadge2.Visible = b;
        chkYesAPBViolate.Visible = b;
        chkYesOtherDenied2.Visible = b;
    }

    /// <summary>
    /// Returns the named integer column for the panel in _controller.PnlRef, or -1 when it is not
    /// found. With delayed lookups the controller is asked, and a PnlRef of 0 returns -1 without a
    /// query; otherwise the static panellookup1 table is scanned for a matching ValueMember.
    /// </summary>
    private int GetPanelColumn(string pColName)
    {
        int p = -1;
        int pnlRef = 0;
        pnlRef = _controller.PnlRef;
        if (_controller.DelayedLookups)
        {
            if (pnlRef != 0)
                p = _controller.GetPanelColumn(pnlRef, pColName);
        }
        else
        {
            foreach (DataRow dr in _controller.bc.StaticData.Data.Tables["panellookup1"].Rows)
                if (Convert.ToInt32(dr["ValueMember"]) == pnlRef)
                {
                    p = MiscUtils.CheckIntNull(pColName, dr);
                    break;
                }
        }
        return p;
    }

    /// <summary>
    /// Maps each privilege key to the controls it governs and lets ApplyControlsPriv set them for
    /// the Readers screen. Lock sound click then copies the No Sound visibility, and for locks
    /// double tap copies the double-read visibility; SetSecurityKeys gives each pair the same key.
    /// </summary>
    private void ApplyControlsPrivAfter(bool isLock)
    {
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<WebControl>> controlCollection
            = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<WebControl>>();
        
        controlCollection.Add("gboKeypadSettings", new System.Collections.Generic.List<WebControl>() { grpKeypadSetting });
        controlCollection.Add("chkAlarmShuntReader", new System.Collections.Generic.List<WebControl>() { chkAlarmShuntReader });
        controlCollection.Add("chkBadgeUseController", new System.Collections.Generic.List<WebControl>() { chkBadgeUseController });
        controlCollection.Add("chkReportAccessAfterOpen", new System.Collections.Generic.List<WebControl>() { chkReportAccessAfterOpen });
        controlCollection.Add("chkEscortEnabled", new System.Collections.Generic.List<WebControl>() { chkEscortEnabled });
        controlCollection.Add("chkDoubleReadUnlock", new System.Collections.Generic.List<WebControl>() { chkDoubleReadUnlock });
        controlCollection.Add("chkNoSound", new System.Collections.Generic.List<WebControl>() { chkNoSound });
        controlCollection.Add("lblFreeAccessTimeSchedule", new System.Collections.Generic.List<WebControl>() { lblFreeAccessTimeSchedule, CboFreeAccessTimeSchedule });
        controlCollection.Add("lblDoorSensorInput", new System.Collections.Generic.List<WebControl>() { lblDoorSensorInput, neDoorSensorInput });
        controlCollection.Add("lblDoorStrikeRelay", new System.Collections.Generic.List<WebControl>() { lblDoorStrikeRelay, neDoorStrikeRelay });
        controlCollection.Add("lblShuntRelay", new System.Collections.Generic.List<WebControl>() { lblShuntRelay, neShuntRelay });
        controlCollection.Add("lblLockControl", new System.Collections.Generic.List<WebControl>() { lblLockControl, CboLockControl });
        controlCollection.Add("lblIntrusionDelay", new System.Collections.Generic.List<WebControl>() { lblIntrusionDelay, neIntrusionDelay, lblSeconds1 });
        controlCollection.Add("lblMultiBadgeReadTimeout", new System.Collections.Generic.List<WebControl>() { lblMultiBadgeReadTimeOut, neMultiBadgeReadTimeOut, lblSeconds3 });
        controlCollection.Add("lblStillOpenDelay", new System.Collections.Generic.List<WebControl>() { lblStillOpenDelay, neStillOpenDelay, lblseconds2 });
        controlCollection.Add("lblRepeatStillOpenAlert", new System.Collections.Generic.List<WebControl>() { lblRepeatStillOpenAlert, neRepeatStillOpenAlert, lblminutes });
        controlCollection.Add("lblOTLEnabledScheduled", new System.Collections.Generic.List<WebControl>() { lblOTLEnabledScheduled, CboOTLEnabledScheduled});
        controlCollection.Add("lblForcedDoor", new System.Collections.Generic.List<WebControl>() { sd, neForcedDoor, chkYesForcedDoor1, chkYesForcedDoor2 });
        
        ApplyControlsPriv(controlCollection, SecreenName);

        chkLockSoundClickEnabled.Visible = chkNoSound.Visible;
        if (isLock)
            chkDoubleTapMode.Visible = chkDoubleReadUnlock.Visible;
    }

    /// <summary>
    /// Fills the three door I/O fields from the reader number; reader 3 gives sensor 5, bypass 6
    /// and strike relay 5.
    /// </summary>
    private void PreAssignDoorDevices()
    {
        int readerNum = Convert.ToInt32(neReaderNo.Value);
        neDoorSensorInput.Value = GetDoorSensorInput(readerNum);
        neBypassInput.Value = GetBypassInput(readerNum);
        neDoorStrikeRelay.Value = GetDoorStrikeRelay(readerNum);
    }

    /// <summary>
    /// Odd input per reader: reader n uses (n - 1) * 2 + 1, giving 1, 3 and 5 for readers 1, 2 and
    /// 3.
    /// </summary>
    private int GetDoorSensorInput(int readerNum)
    {
        return (readerNum - 1) * 2 + 1;
    }

    /// <summary>
    /// Even input per reader: reader n uses n * 2, giving 2, 4 and 6 for readers 1, 2 and 3.
    /// </summary>
    private int GetBypassInput(int readerNum)
    {
        return readerNum * 2;
    }

    /// <summary>
    /// Same odd numbering as the sensor input, counted on relays; reader 2 gives relay 3.
    /// </summary>
    private int GetDoorStrikeRelay(int readerNum)
    {
        return (readerNum - 1) * 2 + 1;
    }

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
    /// <summary>
    /// Shared by the wireless input radios. When the sending radio becomes checked, the
    /// report-after-open checkbox, the OTL group and the intrusion delay fields are hidden; when it
    /// is unchecked they are shown.
    /// </summary>
    protected void rbWirelessInput_CheckedChanged(object sender, EventArgs e)
    {
        bool val = !(sender as RadioButton).Checked;
        chkReportAccessAfterOpen.Visible = val;

        grpOTLControl.Visible = val;
        neIntrusionDelay.Visible = lblIntrusionDelay.Visible = lblSeconds1.Visible = val;
    }
    #endregion helper methods
    #region Elevators
    /// <summary>
    /// Empties the four elevator Hashtables for this request. When elevlookup1 has access groups,
    /// it builds the relay checklist and the per-group relay choices and enables only the relay
    /// tab. If the panel reports EleControlType 1, the floor tab is selected and enabled instead,
    /// and the floor tree and per-group floor choices are built.
    /// </summary>
    public void SetupElevGrid()
    {
        elevHash.Clear();
        elevFloorHash.Clear();
        relayHash.Clear();
        floorHash.Clear();
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null
            && _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
        {
            SetupRelayCheckList();
            CheckRelays();
            tbElevatorAccess.Tabs[0].Enabled = true;
            tbElevatorAccess.Tabs[1].Enabled = false;
            if (HasConfiguredOTISEleControl())
            {
                tbElevatorAccess.SelectedIndex = 1;
                tbElevatorAccess.Tabs[0].Enabled = false;
                tbElevatorAccess.Tabs[1].Enabled = true;
                SetupFloorCheckList();
                CheckFloors();
            }

        }
    }

    private void LoadAccessGroupGrid()
    {
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null)
        {
            GridAccessGroup.ClearDataSource();
            GridAccessGroup.DataSource = _controller.bc.StaticData.Data.Tables["elevlookup1"].DefaultView;
            GridAccessGroup.DataBind();
            // The first group, if there is one, is selected by default. RowSelectionIndex is reset
            // to match.
            if (GridAccessGroup.Rows.Count > 0)
                GridAccessGroup.Behaviors.Selection.SelectedRows.Add(GridAccessGroup.Rows[0]);
            Session["RowSelectionIndex"] = 0;
        }
    }
    /// <summary>
    /// The selected row's index is used as a row index into elevlookup1, which relies on the grid
    /// showing that table's DefaultView in table order. The index is kept in session for
    /// clbElevators_OnSelectedIndexChanged.
    /// </summary>
    protected void GridAccessGroup_OnRowSelectionChanged(object sender, SelectedRowEventArgs e)
    {
        int currentIndex = GridAccessGroup.Behaviors.Selection.SelectedRows[0].Index;
        Session["RowSelectionIndex"] = currentIndex;
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null
            && _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
            SetRelayCheckBoxes(_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[currentIndex]["AgNo"].ToString());
    }

    /// <summary>
    /// Writes the current checklist state back into the relay entry of the group selected in
    /// GridAccessGroup; with no index in session the first group is used.
    /// </summary>
    protected void clbElevators_OnSelectedIndexChanged(object sender, EventArgs e)
    {

        int index = 0;
        if (Session["RowSelectionIndex"] != null)
            index = Convert.ToInt32(Session["RowSelectionIndex"]);
        SetElevRelayHash(_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[index]["AgNo"].ToString());
    }
    /// <summary>
    /// Turns elevaglookup1 rows into elevHash entries keyed by access group number, each a
    /// comma-separated list of relay numbers: rows (7, 3), (7, 5), (9, 2) give "7" → "3,5" and "9"
    /// → "2". Only consecutive rows with the same AccGroup are merged, so a group that reappears
    /// later replaces its earlier entry. The result goes to session, and the first group's relays
    /// are checked.
    /// </summary>
    private void CheckRelays()
    {
        ArrayList arList = new ArrayList();
        int currentAgNo = -1;
        DataTable dtRelays = _controller.bc.StaticData.Data.Tables["elevaglookup1"];

        foreach (DataRow dr in dtRelays.Rows)
        {
            if (currentAgNo != Convert.ToInt32(dr["AccGroup"]))
            {
                if (arList.Count > 0)
                    elevHash[currentAgNo.ToString()] = String.Join(",", (string[])(arList.ToArray(Type.GetType("System.String"))));
                currentAgNo = Convert.ToInt32(dr["AccGroup"]);
                arList.Clear();
            }
            arList.Add(dr["RelayNumber"].ToString());
        }
        if (arList.Count > 0)
            elevHash[currentAgNo.ToString()] = String.Join(",", (string[])(arList.ToArray(Type.GetType("System.String"))));
        Session["elevHash"] = elevHash;

        DataTable grpDS = _controller.bc.StaticData.Data.Tables["elevlookup1"];
        if (grpDS.Rows.Count > 0)
            SetRelayCheckBoxes(grpDS.Rows[0]["AgNo"].ToString());
    }
    /// <summary>
    /// Fills the relay checklist from elevrelaylookup1 and keeps two maps in session: relayHash
    /// turns a relay ValueMember into its list index, and the reverse map turns the index back. For
    /// example a second row with ValueMember 12 gives relayHash["12"] = "1" and rev["1"] = "12".
    /// </summary>
    private void SetupRelayCheckList()
    {
        Hashtable rev = new Hashtable();
        int displayMemberInd = 0;
        clbElevators.Items.Clear();
        foreach (DataRow dr in _controller.bc.StaticData.Data.Tables["elevrelaylookup1"].Rows)
        {
            clbElevators.Items.Add(dr["DisplayMember"].ToString());
            relayHash[dr["ValueMember"].ToString()] = (displayMemberInd).ToString();
            rev[(displayMemberInd).ToString()] = dr["ValueMember"].ToString();
            Session["reverseRelayHash"] = rev;
            Session["relayHash"] = relayHash;
            displayMemberInd++;
        }
    }
    /// <summary>
    /// Clears the checklist and selects each relay listed for grpNum in the session elevHash, using
    /// relayHash to find the list index. A relay number missing from relayHash converts from null
    /// to index 0.
    /// </summary>
    private void SetRelayCheckBoxes(string grpNum)
    {
        UnCheckAll();
        elevHash = (Hashtable)Session["elevHash"];
        if (elevHash[grpNum] != null)
        {
            relayHash = (Hashtable)Session["relayHash"];
            string[] relayArray = elevHash[grpNum].ToString().Split(',');
            foreach (string item in relayArray)
            {
                if (!String.IsNullOrEmpty(item))
                    clbElevators.Items[Convert.ToInt32(relayHash[item])].Selected = true;
            }
        }
    }
    /// <summary>
    /// Rebuilds grpNum's entry in the session elevHash from the selected checklist items, turning
    /// indexes back into relay numbers through reverseRelayHash. With nothing selected an empty
    /// string is stored.
    /// </summary>
    private void SetElevRelayHash(string grpNum)
    {
        ArrayList arList = new ArrayList();
        Hashtable reverseRelayHash = (Hashtable)Session["reverseRelayHash"];
        for (int i = 0; i < clbElevators.Items.Count; i++)
            if (clbElevators.Items[i].Selected)
                arList.Add(reverseRelayHash[(i).ToString()].ToString());

        elevHash = (Hashtable)Session["elevHash"];
        elevHash[grpNum] = String.Join(",", (string[])(arList.ToArray(Type.GetType("System.String"))));
    }
    private void UnCheckAll()
    {
        clbElevators.ClearSelection();
    }

    /// <summary>
    /// Only the child nodes, the front and rear door entries, have checkboxes, so only they are
    /// cleared.
    /// </summary>
    private void UnCheckAllFloors()
    {
        for (int i = 0; i < trvFloor.Nodes.Count; i++)
        {
            foreach (TreeNode node in trvFloor.Nodes[i].ChildNodes)
            {
                node.Checked = false;
            }
        }
    }

    /// <summary>
    /// Clears the floor tree, then checks the door nodes listed for grpNum. Entries come from
    /// String.Join over a Dictionary&lt;string,int&gt;, so each is KeyValuePair text such as "[5,
    /// 3]".
    /// </summary>
    private void SetFloorCheckBoxes(string grpNum)
    {
        UnCheckAllFloors();
        elevFloorHash = (Hashtable)Session["elevFloorHash"];
        if (elevFloorHash[grpNum] != null)
        {

            floorHash = (Hashtable)Session["floorHash"];
            string[] floorArray = elevFloorHash[grpNum].ToString().Split('^');
            foreach (string item in floorArray)
            {
                if (!String.IsNullOrEmpty(item))
                {
                    if (floorHash != null && floorHash.Count > 0)
                    {
                        // With the brackets removed, the first number is the floor, bit 1 of the
                        // second marks the front door and bit 2 the rear. "[5, 3]" checks both
                        // doors of floor 5, and "[4, 2]" only the rear door of floor 4. Nothing is
                        // checked while the session floorHash is empty.
                        string[] _temp = item.Replace("[", "").Replace("]", "").Split(',');
                        int floorNumber = Convert.ToInt32(_temp[0]);
                        bool isFront = ((Convert.ToInt32(_temp[1]) & 1) == 1);
                        bool isRear = ((Convert.ToInt32(_temp[1]) & 2) == 2);
                        for (int i = 0; i < trvFloor.Nodes.Count; i++)
                        {
                            foreach (TreeNode node in trvFloor.Nodes[i].ChildNodes)
                            {
                                if (node.Value == floorNumber.ToString() + "FrontDoor")
                                    if (isFront)
                                        node.Checked = true;
                                if (node.Value == floorNumber.ToString() + "RearDoor")
                                    if (isRear)
                                        node.Checked = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds elevFloorHash from elevagfloorlookup1 using the same run-by-run grouping as
    /// CheckRelays, but each group's value joins floor-to-DoorType pairs with "^", for example "[3,
    /// 1]^[5, 3]". A floor that appears twice within one run makes Dictionary.Add throw. The first
    /// group's floors are then checked.
    /// </summary>
    private void CheckFloors()
    {
        Dictionary<string, int> arList = new Dictionary<string, int>();
        int currentAgNo = -1;
        DataTable dtFloors = _controller.bc.StaticData.Data.Tables["elevagfloorlookup1"];

        foreach (DataRow dr in dtFloors.Rows)
        {
            if (currentAgNo != Convert.ToInt32(dr["AccGroup"]))
            {
                if (arList.Count > 0)
                    elevFloorHash[currentAgNo.ToString()] = String.Join("^", arList);
                currentAgNo = Convert.ToInt32(dr["AccGroup"]);
                arList.Clear();
            }
            arList.Add(MiscUtils.CheckIntNull("FloorNumber", dr).ToString(), MiscUtils.CheckIntNull("DoorType", dr));
        }
        if (arList.Count > 0)
            elevFloorHash[currentAgNo.ToString()] = String.Join("^", arList);
        Session["elevFloorHash"] = elevFloorHash;

        DataTable grpDS = _controller.bc.StaticData.Data.Tables["elevlookup1"];
        if (grpDS.Rows.Count > 0)
            SetFloorCheckBoxes(grpDS.Rows[0]["AgNo"].ToString());
    }

    /// <summary>
    /// Rebuilds the floor tree for the selected elevator server. The server's ElevFacilityId from
    /// the server lookup filters elevfloorlookup1, and the matching rows are copied into a table
    /// for PopulateTreeView. The tree stays empty when no server is selected or any lookup step
    /// finds nothing.
    /// </summary>
    private void SetupFloorCheckList()
    {
        Hashtable rev = new Hashtable();
        trvFloor.Nodes.Clear();
        if(ddEleServer.SelectedItem != null)
        {
            DataTable elevServer = GetElevServerLookup();
            if (elevServer != null)
            {
                DataRow[] elevServerRow = elevServer.Select("ValueMember = " + ddEleServer.SelectedValue);
                if (elevServerRow != null && elevServerRow.Length > 0)
                {
                    DataTable dtFloors = _controller.bc.StaticData.Data.Tables["elevfloorlookup1"];
                    if (dtFloors != null)
                    {
                        // The same array variable is reused, now holding the floor rows of that
                        // facility.
                        elevServerRow = dtFloors.Select("ElevFacilityId = " + MiscUtils.CheckIntNull("ElevFacilityId", elevServerRow[0]));
                        if (elevServerRow != null && elevServerRow.Length > 0)
                        {
                            DataTable dtChild = new DataTable();
                            dtChild = elevServerRow.CopyToDataTable();
                            PopulateTreeView(dtChild, 0, null);
                            trvFloor.ExpandAll();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds one top-level node per floor row, with a checkable child for the front door and for the
    /// rear door when the row allows each. A child's value is the floor value followed by
    /// "FrontDoor" or "RearDoor", the form that SetFloorCheckBoxes and SetElevFloorHash match on.
    /// Nodes are added only when parentId is 0.
    /// </summary>
    private void PopulateTreeView(DataTable dtParent, int parentId, TreeNode treeNode)
    {
        Dictionary<string, int> arList = new Dictionary<string, int>();
        Hashtable elevFloorHash = new Hashtable();
        foreach (DataRow row in dtParent.Rows)
        {
            TreeNode child = new TreeNode
            {
                Text = row["DisplayMember"].ToString(),
                Value = row["ValueMember"].ToString()
            };

            if (parentId == 0)
            {
                trvFloor.Nodes.Add(child);

                if (MiscUtils.CheckBooleanNull("FrontDoor", row))
                {
                    TreeNode Front = new TreeNode(); Front.Text = LanguageLoader.GetText("String_Front_Door"); Front.Value = child.Value + "FrontDoor".ToString(); Front.ShowCheckBox = true;
                    child.ChildNodes.Add(Front);
                }
                if (MiscUtils.CheckBooleanNull("RearDoor", row))
                {
                    TreeNode Rear = new TreeNode(); Rear.Text = LanguageLoader.GetText("String_Rear_Door"); Rear.Value = child.Value + "RearDoor".ToString(); Rear.ShowCheckBox = true;
                    child.ChildNodes.Add(Rear);
                }

                arList.Add(MiscUtils.CheckIntNull("ValueMember", row).ToString(), 0);
                // Each floor adds a key to the local table stored in Session["floorHash"]; the
                // rest of the page only tests whether that table has entries.
                elevFloorHash[MiscUtils.CheckIntNull("ValueMember", row).ToString()] = String.Join("^", arList);
                Session["floorHash"] = elevFloorHash;
            }
        }
    }

    /// <summary>
    /// Same as LoadAccessGroupGrid but for the floor grid, with its selection kept in
    /// Session["FloorRowSelectionIndex"].
    /// </summary>
    private void LoadFloorAccessGroupGrid()
    {
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null)
        {
            grdFloorAccess.ClearDataSource();
            grdFloorAccess.DataSource = _controller.bc.StaticData.Data.Tables["elevlookup1"].DefaultView;
            grdFloorAccess.DataBind();
            if (grdFloorAccess.Rows.Count > 0)
                grdFloorAccess.Behaviors.Selection.SelectedRows.Add(grdFloorAccess.Rows[0]);
            Session["FloorRowSelectionIndex"] = 0;
        }
    }

    /// <summary>
    /// Encodes the checked door nodes of the tree for grpNum: front adds 1 and rear adds 2, so both
    /// doors give 3, and floors with neither are left out. The encoded string is written into the
    /// session elevFloorHash.
    /// </summary>
    private void SetElevFloorHash(string grpNum)
    {
        Dictionary<string, int> arList = new Dictionary<string, int>();
        for (int i = 0; i < trvFloor.Nodes.Count; i++)
        {
            int door = 0;
            foreach (TreeNode node in trvFloor.Nodes[i].ChildNodes)
            {
                if (node.Value == (trvFloor.Nodes[i].Value + "FrontDoor") && node.Checked == true) door = 1;
                if (node.Value == (trvFloor.Nodes[i].Value + "RearDoor") && node.Checked == true) door += 2;
            }
            if (door > 0)
                arList.Add(trvFloor.Nodes[i].Value.ToString(), door);

            elevFloorHash = (Hashtable)Session["elevFloorHash"];
            elevFloorHash[grpNum] = String.Join("^", arList);
        }
    }

    /// <summary>
    /// Queries the elevator servers for the current operator and returns null when the result set
    /// has no data.
    /// </summary>
    private DataTable GetElevServerLookup()
    {
        QueryParamList qParams = new QueryParamList();
        qParams.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet ds = ClientData.GetResultSet("elevserverlookup", qParams);
        if (MiscUtils.GotData(ds))
            return ds.Tables[0];
        return null;
    }

    /// <summary>
    /// Refreshes the floor tree checks for the access group of the newly selected row, using the
    /// row index into elevlookup1.
    /// </summary>
    protected void grdFloorAccess_OnRowSelectionChanged(object sender, SelectedRowEventArgs e)
    {
        int currentIndex = grdFloorAccess.Behaviors.Selection.SelectedRows[0].Index;
        Session["FloorRowSelectionIndex"] = currentIndex;
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null
            && _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
            SetFloorCheckBoxes(MiscUtils.CheckIntNull("AgNo",_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[currentIndex]).ToString());
    }

    /// <summary>
    /// After a door node check changes, stores the whole tree under the access group selected in
    /// the floor grid. Page_Load attaches a client onclick function to the tree for this event.
    /// </summary>
    protected void trvFloor_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        if (grdFloorAccess.Behaviors.Selection.SelectedRows[0] != null)
        {
            int index = grdFloorAccess.Behaviors.Selection.SelectedRows[0].Index;
            SetElevFloorHash(_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[index]["AgNo"].ToString());
        }
    }

    /// <summary>
    /// Builds the elevator grids, then shows the elevator access tab only when the Elevator reader
    /// type is checked; tab 5 is the one Page_Load hides on the first request.
    /// </summary>
    protected void SetupElevUI()
    {
        SetupElevGrid();
        lblDoorstrikeTime.Text = LanguageLoader.GetText("ReaderView_DoorStrikeTime");
        if (!rdElevator.Checked)
        {
            tbReader.Tabs[5].Hidden = true;
        }
        else
        {
            tbReader.Tabs[5].Hidden = false;
        }
    }
    #endregion Elevators
    /// <summary>
    /// Shows the repeat still-open alert and the OTL enable schedule only for device generation
    /// above 1; when DevLimits is null their current visibility stays.
    /// </summary>
    private void SetupNewGeneration()
    {
        if (_controller.DevLimits != null)
        {
            bool b = _controller.DevLimits.Generation > 1;
            lblRepeatStillOpenAlert.Visible = b;
            neRepeatStillOpenAlert.Visible = b;
            lblminutes.Visible = b;
            lblOTLEnabledScheduled.Visible = b;
            CboOTLEnabledScheduled.Visible = b;
        }
    }

    /// <summary>
    /// Maps the stored CatCode 0 to 3 and CatFilter 0 to 2 onto the category radio buttons. Any
    /// other value leaves the current selection alone.
    /// </summary>
    private void SetupCatCountRadioButtons()
    {
        DataSet ds = _controller.bc.WriteData.Data;
        if (ds.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            switch (ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["CatCode"].ToString())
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
            switch (ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["CatFilter"].ToString())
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

    /// <summary>
    /// Sets the reader type, wireless sensor and OTL radios from the stored Type, Sensor and NoOTL
    /// values. Type 3 also reveals the wireless lock radio and disables the Door and Badge
    /// Validator choices. The Elevator radio is shown through CSS display only when the panel's
    /// config reports elevators.
    /// </summary>
    private void SetupRadioButtons(int pnlRef)
    {
        DataSet ds = _controller.bc.WriteData.Data;
        if (ds.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            switch (ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Type"].ToString())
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
                    rdWirelessLock.Visible = true;
                    rdWirelessLock.Checked = true;
                    rdDoor.Enabled = rdBadgeValidator.Enabled = !rdWirelessLock.Checked;
                    break;

            }

            // For non-wireless panels Sensor holds the door sensor input number (see
            // GetSensorType), so inputs 1 and 2 also select one of these radios.
            switch (ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Sensor"].ToString())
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

            switch (ds.Tables[_controller.bc.WriteData.MainTable].Rows[0]["NoOTL"].ToString())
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

            if (IsElevator(pnlRef))
                rdElevator.Style.Add("display", "block");
            else
                rdElevator.Style.Add("display", "none");
        }
    }

    /// <summary>
    /// Reads the Elevators flag from row 0 of the panel's config, or returns false when no config
    /// set is returned.
    /// </summary>
    private bool IsElevator(int pnlRef)
    {
        bool isElevator = false;
        DataSet ds = ClientData.GetPanelConfig(pnlRef);
        if (ds != null)
            isElevator = Convert.ToBoolean(ds.Tables[0].Rows[0]["Elevators"]);
        return isElevator;
    }

    private void SetupPriorityChecks()
    {
    }

    #region page init and load

    /// <summary>
    /// Sets the title and icon, then on the first request chooses edit or add. A caObjectID query
    /// string loads that reader into the controller; otherwise a new device is created and bound at
    /// once. Postbacks only rebind drop-down data sources. The save toolbar is disabled for
    /// security levels 4 and 99, and for 5 when an existing reader is being edited.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Label lbl = ((MasterPage)Master).PageName;
        String szInsert = LanguageLoader.GetText("String_Reader") + ' ' +
            LanguageLoader.GetText("String_Insert") + '/' + LanguageLoader.GetText("Mapping_Update");
        string szTitle = LanguageLoader.GetText("String_Reader") + ' ' +
            LanguageLoader.GetText("String_Insert") + '/' + LanguageLoader.GetText("Mapping_Update");
        Title = szInsert;
        lbl.Text = szTitle;
        Image imgPageName = ((MasterPage)Master).ImagePageName;
        imgPageName.ImageUrl = this.ResolveClientUrl("Images/Reader.ico");
        ScreenDeviceType = 1;
        if (!IsPostBack)
        {
            trvFloor.Attributes.Add("onclick", "firetvFloorCheckChanged(event)");
            string script = String.Empty;

            // The category counter tab follows the system setting, the elevator tab starts hidden
            // until SetupElevUI, and the maps tab follows IsMappingEnabled.
            tbReader.Tabs[3].Hidden = !ClientData.SystemSettings().UseCatCounters;
            tbReader.Tabs[5].Hidden = true;//hide elevator access
            tbReader.Tabs[6].Hidden = !IsMappingEnabled;
            FieldSecurity securityLevel = ViewState["fieldSecurity"] as FieldSecurity;
            if (Request.QueryString["caObjectID"] != null)
            {
                // SetDataBindings is not called directly in edit mode; the controller's
                // setDataBindings event, subscribed in SetUpData, is the other route to it.
                CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.InitializeControllerForEditMode(CurrentObjectId);
                _controller.LoadObjectFromId(CurrentObjectId);
                if(securityLevel != null)
                    securityLevel.AddingNew = false;
            }
            else
            {
                if (securityLevel != null)
                        securityLevel.AddingNew = true;
                CurrentObjectId = Controller.CurrentObjectId = _controller.CreateNewDevice();
                SetDataBindings();
            }

        }
        else
        {
            SetDropDownDataBindings();
        }

        // Called for its side effect of registering the client callback script; the returned
        // script text is not kept.
        Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");
        // The escort checkbox runs a client function that sets the multi-badge read timeout.
        chkEscortEnabled.Attributes.Add("onClick", "Javascript:SetMultiBadgeReadTimeOutValue()");

         // Uses CurrentObjectId and ScreenDeviceType as they stand now; in add mode
         // SetDataBindings has already set ScreenDeviceType to 2.
         int levelPrivilege = GetSecurityLevel(CurrentObjectId.ToString(), (int)ScreenDeviceType);
         if (levelPrivilege == 4 || levelPrivilege == 99 || (!AddingNew && (levelPrivilege == 5)))
        {
            ConfigurationEditorToolBar1.EnableDisableButton(false);
        }
    }
    
    /// <summary>
    /// Shows the vehicle tag reader link only when a panel is selected, its PanelType is not in
    /// _LegacyPanels, and the system TagType is 1; PanelType 4, for example, hides it for any
    /// TagType.
    /// </summary>
    private void ResetControlsForLegacyOrGenOne()
    {
        bool cond1 = !String.IsNullOrEmpty(cboPanelType.SelectedValue) && Array.IndexOf<int>(_LegacyPanels, GetPanelColumn("PanelType")) < 0;
        lblVehicleTagAupertermReaderLink.Visible = cboVehicleTagAupertermReaderLink.Visible = cond1 && _controller.SystemSettings.TagType.Equals(1);
    }
    #endregion page init and load


    #region call back event methods
    public int callback_panelref
    {
        get { return Convert.ToInt32(this.ViewState["callback_panelref"].ToString()); }
        set { this.ViewState["callback_panelref"] = value; }
    }
    public int CallBackIndex
    {
        get { return _CallBackIndex; }
        set { _CallBackIndex = value; }
    }
    private int _CallBackIndex = 0;
    /// <summary>
    /// Parses the callback argument as comma-separated values. A second value of 1 means the panel
    /// changed, and the first value becomes the controller's PnlRef. Any other second value means a
    /// reader number check: the first value is the new reader number and the third the previous
    /// one, so "5,2,3" checks reader 5 and remembers 3. GetCallbackResult answers within the same
    /// callback request.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        string[] args = eventArgument.Split(',');
        CallBackIndex = Convert.ToInt32(args[1]);
        if (CallBackIndex == 1)
        {
            _controller.PnlRef = Convert.ToInt32(args[0]);
        }
        else
        {
            callback_ReaderNo = Convert.ToInt32(args[0]);
            old_callback_ReaderNo = Convert.ToInt32(args[2]);
        }
    }

    /// <summary>
    /// Values from the latest reader-number callback, read by neReaderNo_Check; as page fields they
    /// last only for that request.
    /// </summary>
    private int callback_ReaderNo = 0;
    private int old_callback_ReaderNo = 0;


    public string GetCallbackResult()
    {
        return neReaderNo_Check();
    }
    /// <summary>
    /// Builds the comma-separated reply that the client script parses. For a panel change it holds
    /// the next reader number, 1, the elevator flag, sensor, bypass, strike and the PanelType-17
    /// flag; reader 3 on a non-elevator panel gives "3,1,0,5,6,5,False". For a reader check it
    /// starts with 1 when the number is taken and carries the previous reader's I/O numbers; a free
    /// number starts with 0, carries the new reader's numbers and becomes the controller's RdrNo.
    /// </summary>
    protected string neReaderNo_Check()
    {
        string returnString = null;
        bool isKTEC = GetPanelColumn("PanelType") == 17;
        if (CallBackIndex == 1)
        {
            int pnlRef = _controller.PnlRef;
            int nextRdrNum = _controller.GetNextPrimary(ref pnlRef);
            // A panel change also resets the record's Type to 3 for PanelType above 100 and 0
            // otherwise, the same rule SetDataBindings applies to a new reader.
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Type"] = GetPanelColumn("PanelType") > 100 ? 3 : 0;
            if (IsElevator(pnlRef))
                returnString = string.Format("{0},1,1,{1},{2},{3},{4}", nextRdrNum.ToString(), GetDoorSensorInput(nextRdrNum), GetBypassInput(nextRdrNum), GetDoorStrikeRelay(nextRdrNum), isKTEC.ToString());
            else
                returnString = string.Format("{0},1,0,{1},{2},{3},{4}", nextRdrNum.ToString(), GetDoorSensorInput(nextRdrNum), GetBypassInput(nextRdrNum), GetDoorStrikeRelay(nextRdrNum), isKTEC.ToString());
        }
        else
        {
            int pnlRef = _controller.PnlRef;
            int rdrNo = callback_ReaderNo;
            if (ReaderController.ReaderExists(pnlRef, rdrNo))
                returnString = string.Format("1,2,0,{0},{1},{2},{3}",
                    GetDoorSensorInput(old_callback_ReaderNo), GetBypassInput(old_callback_ReaderNo), GetDoorStrikeRelay(old_callback_ReaderNo), isKTEC.ToString());
            else
            {
                _controller.RdrNo = rdrNo;
                returnString = string.Format("0,2,0,{0},{1},{2},{3}", GetDoorSensorInput(rdrNo), GetBypassInput(rdrNo), GetDoorStrikeRelay(rdrNo), isKTEC.ToString());
            }
        }
        return returnString;
    }
    #endregion call back event methods
    
    #region save and cancel button event
    /// <summary>
    /// Save sequence: reject a new reader whose number is already used on the panel, check the
    /// panel's device limits, check the schedule count of the panel behind the "assign to access
    /// group" choice, copy the controls into WriteData, check this panel's schedule count, then
    /// save. On success partitions are added or updated, the reader is assigned to the chosen
    /// group, the session lookups are cleared and the browser goes to ReadersBrowser.aspx. Each
    /// failure shows a message and stays on the page.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null) return;
        int rdrNum = Convert.ToInt32(neReaderNo.Value);
        if (AddingNew && ReaderController.ReaderExists(_controller.PnlRef, rdrNum))
        {
            ShowMessage(LanguageLoader.GetText("ReaderView_ReaderExists"));
            return;
        }
        if (_controller.CheckDeviceLimits(_controller.PnlRef, rdrNum))
        {
            bool addNewReaderScheduleAssigned = false;
            // Null or a panel number of 0 or less skips the assigned-schedules check.
            int? pnlno = GetPanelNoFromAssignToAG();
            if (pnlno != null && pnlno >0)
            {
               if(CheckExistsReaderScheduleAssignedCount(Convert.ToInt32(pnlno)))
                   return;
            }

            BusinessLayerDataClass bldcWriteData = _controller.bc.WriteData;
            string message = null;
            // BindDataFromControls also records savedAssignReaderToAG, which AssignReaderToAG
            // reads after the save, so these calls must stay in this order within one request.
            BindDataFromControls(bldcWriteData);
            if (_controller.CheckScheduleAssignedCount(_controller.PnlRef))
            {
                ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
                return;
            }
            // On failure the controller fills message, which is then shown as it stands.
            if (_controller.SaveChanges(bldcWriteData, ref message))
            {           
                string errors = String.Empty;
                List<Guid> partitionNoIds = GetCheckedPartitionIDs(cboPartitionGroup);
                if (AddingNew)
                {
                    // A new reader gets its partitions added; for an existing reader the new
                    // selection is compared with the ids loaded in SetDataBindings.
                    errors = Obmelor.Web.Controllers.BaseController.AddToPartition(Controller.CurrentObjectId, partitionNoIds);
                    if (!String.IsNullOrEmpty(errors))
                        ShowMessage(errors);
                }
                else
                    Obmelor.Web.Controllers.BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, partitionNoIds, Controller.LoadedCheckedPartitionIds);
                AssignReaderToAG();//assign added reader in child/edit in AG page.
                // The session lookups and the controller are removed before the redirect, so the
                // next visit builds them again.
                clearSessions();
                Session["IU"] = true;
                Response.Redirect("ReadersBrowser.aspx");
            }
            else
            {
                ShowMessage(message);
            }
        }
        else
        {
            ShowMessage(LanguageLoader.GetText("ReaderView_PanelFull"));
        }
    }

    /// <summary>
    /// Clearing the session and reloading the same URL drops unsaved edits; the reload is not a
    /// postback, so SetUpData creates a new controller.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        Response.Redirect(this.Page.Request.Url.ToString());
    }


    /// <summary>
    /// Runs only when a group value other than "0" was recorded during binding. The target's PnlRef
    /// and RdrNo come from the assignagfromreader row with the same ValueMember, both -1 when no
    /// row matches, and the controller adds or updates the assignment depending on whether the
    /// reader was new. A non-empty reply is shown after a heading text. The recorded value is
    /// cleared at the end.
    /// </summary>
    protected void AssignReaderToAG()
    {
        if (string .IsNullOrEmpty(savedAssignReaderToAG) == false 
            && savedAssignReaderToAG.Equals("0") == false)
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ReaderView_AssignReaderToAG3"));
            DataTable dt = _controller.DelayLookup_DataSet("assignagfromreader").Tables["assignagfromreader"];
            int pnlToAssign = -1;
            int rdrToAssign = -1;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["ValueMember"].ToString().Equals(savedAssignReaderToAG))
                {
                    pnlToAssign = Convert.ToInt32(dr["PnlRef"]);
                    rdrToAssign = Convert.ToInt32(dr["RdrNo"]);
                    break;
                }
            }
            string strMsg = null;
            strMsg = _controller.AssignReaderToAG(pnlToAssign, rdrToAssign, wasAddingNewAssignReaderToAG ? EditType.Add : EditType.Update);
            if (!string.IsNullOrEmpty(strMsg))
            {
                string msgString = VelriRex.Languages.LanguageLoader.GetText("ReaderView_AssignReaderToAG4")
                        + System.Environment.NewLine + strMsg;
                ShowMessage(msgString);
            }
        }
        savedAssignReaderToAG = null;
    }

    /// <summary>
    /// Returns the number before the first '-' of the selected group value, so "12-3" gives 12. It
    /// returns null when nothing is selected, the value is "0" or there is no '-'.
    /// </summary>
    private int? GetPanelNoFromAssignToAG()
    {
        int? pnlno = null;
        if (cboAssignToaccessGroupFromReader.SelectedItem != null && cboAssignToaccessGroupFromReader.SelectedValue.Equals("0") == false)//-- addtoAG
        {
            string[] arrary = cboAssignToaccessGroupFromReader.SelectedValue.ToString().Trim().Split(("-").ToArray());
            if (arrary != null && arrary.Length > 1)
                pnlno = Convert.ToInt32(arrary[0].Trim());
        }
        return pnlno;
    }

    /// <summary>
    /// Loads the schedules already assigned on panel pnlno, lets the controller fold in the
    /// schedules of this reader's row for the selected panel, and blocks the save with a message
    /// when more than 254 rows result. Any exception returns false, so the save goes on.
    /// </summary>
    private bool CheckExistsReaderScheduleAssignedCount(int pnlno)
    {
        bool isExist = false;
        try
        {
            QueryParamList param = new QueryParamList();
            param.AddParam("pPanelNo", System.Data.DbType.Int32, pnlno);
            DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", param);
            if (MiscUtils.GotData(ds))
            {
                if (!String.IsNullOrEmpty(cboPanelType.SelectedValue))
                {
                    int pnlrefNew = Convert.ToInt32(cboPanelType.SelectedValue);
                    // Finds this reader's main row by matching the panel key column against the
                    // selected panel.
                    DataRow[] drrPanel = Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Select(Controller.bc.WriteData.PanelKeyName + "=" + pnlrefNew);
                    if(drrPanel != null && drrPanel.Length > 0)
                    {
                        Controller.ModifyAssignedSch(pnlno, ds, drrPanel[0]);
                        if (ds.Tables[0].Rows.Count > 254)
                        {
                            isExist = true;
                            ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            isExist = false;
        }
        return isExist;
    }

    #region cbo event methods
    protected void cboPanelType_SelectedRowChanged(object sender, EventArgs e)
    {

    }

    #endregion

    #endregion save and cancel button event

    #region save settings

    /// <summary>
    /// Copies every control into WriteData: row 0 of the main reader table, row 0 of
    /// readerpriority, and the ReaderPriority, ElevAg, ElevAgFloors and ReaderCategories tables.
    /// The selected panel, if any, becomes the controller's PnlRef first, so every table gets the
    /// same panel. Most drop-down columns are written only when an item is selected, so the stored
    /// value stays otherwise.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string keyName = writeData.MainTable;
        int pnlRef = _controller.PnlRef;
        if (cboPanelType.SelectedItem != null)
        {
            pnlRef = Convert.ToInt32(cboPanelType.SelectedValue);
            _controller.PnlRef = pnlRef;
        }
        int rdrNum = Convert.ToInt32(neReaderNo.Value);
        DataTable dt = null;
        if (writeData.Data.Tables["ReaderPriority"] != null)
        {
            dt = writeData.Data.Tables["ReaderPriority"];
            if (dt.Rows.Count > 0)
            {
                dt.Rows[0]["PnlRef"] = pnlRef;
                dt.Rows[0]["RdrNo"] = rdrNum;
            }
        }
        if (writeData.Data.Tables["ElevAg"] != null)
        {
            dt = writeData.Data.Tables["ElevAg"];
            # region test
            foreach (DataRow dr in dt.Rows)
            {
                dt.Rows[0]["PnlRef"] = pnlRef;
                dt.Rows[0]["RdrRef"] = rdrNum;
            }
            #endregion
        }
        if (writeData.Data.Tables["ElevAgFloors"] != null)
        {

            dt = writeData.Data.Tables["ElevAgFloors"];
            #region test
            foreach (DataRow dr in dt.Rows)
            {
                dt.Rows[0]["PnlRef"] = pnlRef;
                dt.Rows[0]["RdrRef"] = rdrNum;
            }
            #endregion
        }
        // PnlRef and RdrNo of the main row change only for a new reader; an existing reader keeps
        // its key.
        if (AddingNew)
        {
            writeData.Data.Tables[keyName].Rows[0]["RdrNo"] = neReaderNo.Value;
            if (cboPanelType.SelectedItem != null)
                writeData.Data.Tables[keyName].Rows[0]["PnlRef"] = cboPanelType.SelectedValue;
            else
                writeData.Data.Tables[keyName].Rows[0]["PnlRef"] = _controller.PnlRef;
        }

        writeData.Data.Tables[keyName].Rows[0]["ReaderName"] = txtReaderName.Text;
        // Shunt time is saved only while alarm shunt is checked; an unchecked box or an empty
        // value both store 0.
        writeData.Data.Tables[keyName].Rows[0]["ShuntTime"] = chkAlarmShuntReader.Checked ? txtMaxShuntTime.Value == null ? 0 : txtMaxShuntTime.Value : 0;
        writeData.Data.Tables[keyName].Rows[0]["Enabled"] = chkEnabled_general.Checked;

        writeData.Data.Tables[keyName].Rows[0]["ExtShunt"] = chkAlarmShuntReader.Checked;
        writeData.Data.Tables[keyName].Rows[0]["BadgeUseRegister"] = chkBadgeUseController.Checked;
        writeData.Data.Tables[keyName].Rows[0]["TZOvr"] = ChkTimeScheduleViolateOverride.Checked;
        writeData.Data.Tables[keyName].Rows[0]["NoXact"] = chkNoTransactionforValid.Checked;
        writeData.Data.Tables[keyName].Rows[0]["Escort"] = chkEscortEnabled.Checked;
        writeData.Data.Tables[keyName].Rows[0]["OpnWait"] = chkReportAccessAfterOpen.Checked;
        writeData.Data.Tables[keyName].Rows[0]["BypUnlock"] = ChkBypassUnlocks.Checked;
        writeData.Data.Tables[keyName].Rows[0]["RptByp"] = chkReportBypass_general.Checked;
        writeData.Data.Tables[keyName].Rows[0]["NoSound"] = chkNoSound.Checked;
        writeData.Data.Tables[keyName].Rows[0]["LockSoundClickEnabled"] = chkLockSoundClickEnabled.Checked;
        writeData.Data.Tables[keyName].Rows[0]["DoubleReadFA"] = chkDoubleReadUnlock.Checked;
        writeData.Data.Tables[keyName].Rows[0]["DoubleTapMode"] = chkDoubleTapMode.Checked;

        // Type follows the checked reader type radio, with later checks winning; with none checked
        // the stored Type stays.
        DataSet ds4 = writeData.Data;
        if (rdDoor.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["Type"] = 0;
        if (rdElevator.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["Type"] = 1;
        if (rdBadgeValidator.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["Type"] = 2;
        if (rdWirelessLock.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["Type"] = 3;
        writeData.Data.Tables[keyName].Rows[0]["CRForced"] = chkYesForcedDoor2.Checked;
        // Each priority number is written only when readerpriority has a row, while the matching
        // checkboxes always go to the main table.
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["FDPrior"] = neForcedDoor.Value;
        writeData.Data.Tables[keyName].Rows[0]["RespForcedDoor"] = chkYesForcedDoor1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["CRDenied"] = chkYesOtherDenied2.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["OTHPrior"] = neOtherDenied.Value;
        writeData.Data.Tables[keyName].Rows[0]["RespOtherDenied"] = chkYesOtherDenied1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["CRApb"] = chkYesAPBViolate.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["APBPrior"] = neAPBViolate.Value;
        writeData.Data.Tables[keyName].Rows[0]["RespAPBViolate"] = chkYesAPBViolate1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["CRVoid"] = chkYesVoidBadge2.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["VPrior"] = neVoidBadge.Value;
        writeData.Data.Tables[keyName].Rows[0]["RespVoidBadge"] = chkYesVoidBadge1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["CRTrack"] = chkYesTrackedBadge2.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["TrkPrior"] = neTrackedBadge.Value;
        writeData.Data.Tables[keyName].Rows[0]["RespTrackedBadge"] = chkYesTrackedBadge1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["CRDuress"] = chkYesDures.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["DuPrior"] = neDures.Value;
        writeData.Data.Tables[keyName].Rows[0]["RespDuress"] = chkyesDures1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["CROtl"] = chkYESOpenTooLong2.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["OTLPrior"] = neOpenTooLong.Value;
        writeData.Data.Tables[keyName].Rows[0]["RespOTL"] = chkYESOpenTooLong1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["RespBypass"] = chkyesBypass2.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["BypPrior"] = neBypass.Value;
        writeData.Data.Tables[keyName].Rows[0]["AckBypass"] = chkYesBypass1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["RespValidAccess"] = chkYesValidAccess2.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["ValidPrior"] = neValidAccess.Value;
        writeData.Data.Tables[keyName].Rows[0]["AckValidAccess"] = chkYesValidAccess1.Checked;

        writeData.Data.Tables[keyName].Rows[0]["RespCommonCode"] = chkCommomCode2.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["PINPrior"] = neCommonCode.Value;
        writeData.Data.Tables[keyName].Rows[0]["AckCommonCode"] = chkYesCommomCode.Checked;

        writeData.Data.Tables[keyName].Rows[0]["RespManualDoorCtrl"] = chkYesManualDoorControl2.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["ManPrior"] = neManualDoorControl.Value;
        writeData.Data.Tables[keyName].Rows[0]["AckManualDoorCtrl"] = chkYesManualDoorControl.Checked;

        writeData.Data.Tables[keyName].Rows[0]["RespFreeAccess"] = chkYesFreeAccess.Checked;
        if (writeData.Data.Tables["readerpriority"].Rows.Count > 0)
            writeData.Data.Tables["readerpriority"].Rows[0]["FreePrior"] = neFreeAccess.Value;
        writeData.Data.Tables[keyName].Rows[0]["AckFreeAccess"] = chkYesFreeAccess1.Checked;
        if (cboManualControlPrivillege.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["ManualPriv"] = cboManualControlPrivillege.SelectedValue;
        if (CboCardOnlyTimeSchedule.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["Ctz"] = CboCardOnlyTimeSchedule.SelectedValue;
        if (CboFreeAccessTimeSchedule.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["Fatz"] = CboFreeAccessTimeSchedule.SelectedValue;
        if (CboDegradeModeTimeSchedule.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["DegrSchedule"] = CboDegradeModeTimeSchedule.SelectedValue;
        // For PanelType above 100 Sensor holds the wireless input choice (0 none, 1 contact, 2
        // bypass); otherwise it holds the door sensor input number.
        writeData.Data.Tables[keyName].Rows[0]["Sensor"] = GetSensorType();
        writeData.Data.Tables[keyName].Rows[0]["Bypass"] = neBypassInput.Value;
        writeData.Data.Tables[keyName].Rows[0]["Strike"] = neDoorStrikeRelay.Value;
        writeData.Data.Tables[keyName].Rows[0]["Keypad"] = chkKeypadEnabled.Checked;
        writeData.Data.Tables[keyName].Rows[0]["NoDuress"] = chkDisableDure_doorControl.Checked;

        string t;
        if (neCommonCode_doorcontrol != null)
        {
            // The field holds hexadecimal text, so "1A" is saved as 26 and an empty value as 0;
            // text that is not hexadecimal makes Convert.ToInt32 throw.
            t = string.IsNullOrEmpty(neCommonCode_doorcontrol.Value.ToString()) ? "0" : neCommonCode_doorcontrol.Value.ToString();
            writeData.Data.Tables[keyName].Rows[0]["Cyph"] = Convert.ToInt32(t, 16);
            if (cbocardpinSchedule_doorcontrol.SelectedItem != null)
                writeData.Data.Tables[keyName].Rows[0]["Cctz"] = cbocardpinSchedule_doorcontrol.SelectedValue;
            if (cboCommonCodeSchedule_doorControl.SelectedItem != null)
                writeData.Data.Tables[keyName].Rows[0]["Cytz"] = cboCommonCodeSchedule_doorControl.SelectedValue;
        }
        writeData.Data.Tables[keyName].Rows[0]["BypassLocks"] = chkRemoteBypassLocksDoor.Checked;
        writeData.Data.Tables[keyName].Rows[0]["Shunt"] = neShuntRelay.Value;
        // Minute values are stored offset by 59, so stored values of 60 and above mean minutes: 3
        // minutes is saved as 62, and BindDoorStrikeTimeDropDown turns 62 back into 3 with minutes
        // selected. Seconds are saved as typed.
        if (cbosecondminute.SelectedItemIndex == 0)
            writeData.Data.Tables[keyName].Rows[0]["Dst"] = neDoorStrikeTime.Value;
        else
            writeData.Data.Tables[keyName].Rows[0]["Dst"] = int.Parse(neDoorStrikeTime.Value.ToString()) + 59;
        writeData.Data.Tables[keyName].Rows[0]["Fdd"] = neIntrusionDelay.Value;
        writeData.Data.Tables[keyName].Rows[0]["Otl"] = neStillOpenDelay.Value;
        // An empty repeat still-open alert value is saved as 0.
        writeData.Data.Tables[keyName].Rows[0]["RepeatOTL"] = neRepeatStillOpenAlert.Value == null ? 0 : neRepeatStillOpenAlert.Value;
        if (CboOTLEnabledScheduled.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["OTLSchedule"] = CboOTLEnabledScheduled.SelectedValue;
        if (CboLockControl.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["LockCtl"] = CboLockControl.SelectedValue;
        // The time and attendance type is set to DBNull when no item is selected or the
        // drop-down's current text is empty.
        if (cboTimeAttendanceType.SelectedItem != null && ((String.IsNullOrEmpty(cboTimeAttendanceType.CurrentValue) == false)))
            writeData.Data.Tables[keyName].Rows[0]["TAAPBType"] = cboTimeAttendanceType.SelectedValue;
        else
            writeData.Data.Tables[keyName].Rows[0]["TAAPBType"] = DBNull.Value;
        if (cboTwoPersonReaderType.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["ManRule"] = cboTwoPersonReaderType.SelectedValue;
        writeData.Data.Tables[keyName].Rows[0]["TagTimeout"] = neMultiBadgeReadTimeOut.Value;

        if (CboStdApbType.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["APBType"] = CboStdApbType.SelectedValue;
        if (cboAPBEntrytoArea.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["APBEntry"] = cboAPBEntrytoArea.SelectedValue;
        if (cboAPBExitfromArea.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["APBExit"] = cboAPBExitfromArea.SelectedValue;
        writeData.Data.Tables[keyName].Rows[0]["APBOvr"] = ChkApbViolateOverride.Checked;
        writeData.Data.Tables[keyName].Rows[0]["DurUse"] = neDurationUseTime.Value;
        if (cboVehicleTagAupertermReaderLink.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["TAType"] = cboVehicleTagAupertermReaderLink.SelectedValue;
        writeData.Data.Tables[keyName].Rows[0]["Location"] = txtLocation.Text;
        writeData.Data.Tables[keyName].Rows[0]["Remarks"] = txtRemarks.Text;
        // CatCode and CatFilter are set here and again further down, where -1 is stored when no
        // radio is checked; the later assignment is the one saved.
        if (rdoDoNotModifyCategoryCounter.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["CatCode"] = 0;
        if (rdoIncrementCategoryCounter.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["CatCode"] = 1;
        if (rdoDecrementCategoryCounter.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["CatCode"] = 2;
        if (rdoIncrementDenyAfterHighSetpoint.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["CatCode"] = 3;
        
        if (rdoBadgeMatchonAllCategories.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["CatFilter"] = 0;
        if (rdoBadgeMatchonAnyCategories.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["CatFilter"] = 1;
        if (rdoNoBadgeMatchRequired.Checked)
            ds4.Tables[writeData.MainTable].Rows[0]["CatFilter"] = 2;
        // ReaderCategories is synced with the checkboxes, using the PnlRef and RdrNo held on the
        // controller.
        SaveCategories(ds4.Tables["ReaderCategories"]);
        if (cboEnabledTimeSchedule.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["CatSchedule"] = cboEnabledTimeSchedule.SelectedValue;
        writeData.Data.Tables[keyName].Rows[0]["DecReader"] = chkDECReader.Checked;
        writeData.Data.Tables[keyName].Rows[0]["GenerateAlert"] = chkGenerateAlert.Checked;

        if(ddEleServer.SelectedItem != null)
            writeData.Data.Tables[keyName].Rows[0]["ElevServerId"] = ddEleServer.SelectedValue;
       
        // Relay rows are rebuilt from session only for elevator readers; for any other type every
        // elevag row is deleted.
        if (rdElevator.Checked)
            SaveElev();
        else
            for (int i = 0; i <= _controller.bc.WriteData.Data.Tables["elevag"].Rows.Count - 1; i++)
                _controller.bc.WriteData.Data.Tables["elevag"].Rows[i].Delete();
        
        // Floor rows are rebuilt only while the floor tab is enabled, which SetupElevGrid does for
        // panels with EleControlType 1; otherwise every ElevAgFloors row is deleted.
        if (tbElevatorAccess.Tabs[1].Enabled)
            SaveElevFloors();
        else
            for (int i = 0; i <= _controller.bc.WriteData.Data.Tables["ElevAgFloors"].Rows.Count - 1; i++)
                _controller.bc.WriteData.Data.Tables["ElevAgFloors"].Rows[i].Delete();

        int iselectedValue = -1;
        iselectedValue = -1;
        if (rdoDoNotModifyCategoryCounter.Checked)
            iselectedValue = 0;
        else if (rdoIncrementCategoryCounter.Checked)
            iselectedValue = 1;
        else if (rdoDecrementCategoryCounter.Checked)
            iselectedValue = 2;
        else if (rdoIncrementDenyAfterHighSetpoint.Checked)
            iselectedValue = 3;

        writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = iselectedValue;

        iselectedValue = -1;
        if (rdoBadgeMatchonAllCategories.Checked)
            iselectedValue = 0;
        else if (rdoBadgeMatchonAnyCategories.Checked)
            iselectedValue = 1;
        else if (rdoNoBadgeMatchRequired.Checked)
            iselectedValue = 2;
        writeData.Data.Tables[writeData.MainTable].Rows[0]["CatFilter"] = iselectedValue;

        // NoOTL is 0 for Always, 1 for One Time, and 2 when neither is checked, which covers
        // Never.
        if (rdAlways.Checked)
            iselectedValue = 0;
        else if (rdOneTime.Checked)
            iselectedValue = 1;
        else
            iselectedValue = 2;
        writeData.Data.Tables[writeData.MainTable].Rows[0]["NoOTL"] = iselectedValue;
        // The UTC offset is stamped on the main row on every save.
        writeData.Data.Tables[keyName].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

        // Records the assign-to-group choice for AssignReaderToAG: the selected item whose text
        // equals the drop-down's current text and which is activated. wasAddingNewAssignReaderToAG
        // keeps whether this save is for a new reader.
        if (cboAssignToaccessGroupFromReader.SelectedItem != null)
        {
            foreach (Infragistics.Web.UI.ListControls.DropDownItem item in cboAssignToaccessGroupFromReader.SelectedItems)
            {
                if (item.Text.Equals(cboAssignToaccessGroupFromReader.CurrentValue) && item.Activated)
                {
                    savedAssignReaderToAG = item.Value;
                    wasAddingNewAssignReaderToAG = AddingNew;
                }
            }
        }
    }

    /// <summary>
    /// Replaces every elevag row with rows built from the session elevHash: one row per relay
    /// listed for each access group in elevlookup1, keyed with the main row's PnlRef and RdrNo.
    /// Group 7 with "3,5" gives two rows with RelayNumber 3 and 5. It relies on
    /// BindDataFromControls having written the main row's keys first.
    /// </summary>
    private void SaveElev()
    {
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null)
        {
            // Rows are deleted from the end backwards, so the indexes still to visit stay valid
            // when newly added rows are removed from the collection.
            for (int i = _controller.bc.WriteData.Data.Tables["elevag"].Rows.Count - 1; i >= 0; i--)
                _controller.bc.WriteData.Data.Tables["elevag"].Rows[i].Delete();
            int currentAgNo = -1;
            int pnlNum = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["PnlRef"]);
            int rdrNum = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["RdrNo"]);
            foreach (DataRow dr in _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows)
            {
                currentAgNo = Convert.ToInt32(dr["AgNo"]);
                elevHash = (Hashtable)Session["elevHash"];
                if (elevHash[currentAgNo.ToString()] != null)
                {
                    string[] arRelay = elevHash[currentAgNo.ToString()].ToString().Split(',');
                    foreach (string ar in arRelay)
                    {
                        if (!String.IsNullOrEmpty(ar))
                        {
                            DataRow newElevDR = _controller.bc.WriteData.Data.Tables["elevag"].NewRow();
                            newElevDR["PnlRef"] = pnlNum;
                            newElevDR["RdrRef"] = rdrNum;
                            newElevDR["AccGroup"] = currentAgNo;
                            newElevDR["RelayNumber"] = Convert.ToInt32(ar);
                            _controller.bc.WriteData.Data.Tables["elevag"].Rows.Add(newElevDR);
                        }
                    }
                }
            }
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["LastWorkStation"] = ClientData.WorkStationName;
        }
    }

    /// <summary>
    /// Replaces every ElevAgFloors row with rows decoded from the session elevFloorHash: "[5, 3]"
    /// under group 7 becomes FloorNumber 5, DoorType 3, AccGroup 7. Entries with DoorType 0 are
    /// skipped, and pairs in DefaultArray are added with AccGroup 0.
    /// </summary>
    private void SaveElevFloors()
    {
        if (_controller.bc.StaticData.Data.Tables["elevlookup1"] != null)
        {
            for (int i = 0; i <= _controller.bc.WriteData.Data.Tables["ElevAgFloors"].Rows.Count - 1; i++)
                _controller.bc.WriteData.Data.Tables["ElevAgFloors"].Rows[i].Delete();
            int currentAgNo = -1;
            int pnlNum = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["PnlRef"]);
            int rdrNum = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["RdrNo"]);

            foreach (DataRow dr in _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows)
            {
                currentAgNo = Convert.ToInt32(dr["AgNo"]);
                elevFloorHash = (Hashtable)Session["elevFloorHash"];
                if (elevFloorHash[currentAgNo.ToString()] != null)
                {
                    string[] arRelay = elevFloorHash[currentAgNo.ToString()].ToString().Split(new string[] { "^" }, StringSplitOptions.None);
                    foreach (string ar in arRelay)
                    {
                        // Each entry is KeyValuePair text such as "[5, 3]"; once the brackets are
                        // removed, the part after the comma converts despite its leading space.
                        string[] _temp = ar.Replace("[", "").Replace("]", "").Split(',');
                        if (!String.IsNullOrEmpty(ar) && Convert.ToInt32(_temp[1]) > 0)
                        {
                            DataRow newElevDR = _controller.bc.WriteData.Data.Tables["ElevAgFloors"].NewRow();
                            newElevDR["PnlRef"] = pnlNum;
                            newElevDR["RdrRef"] = rdrNum;
                            newElevDR["AccGroup"] = currentAgNo;
                            newElevDR["FloorNumber"] = Convert.ToInt32(_temp[0]);
                            newElevDR["DoorType"] = Convert.ToInt32(_temp[1]);
                            _controller.bc.WriteData.Data.Tables["ElevAgFloors"].Rows.Add(newElevDR);
                        }
                    }
                }
                if(DefaultArray.Values.Count > 0)
                {
                    foreach (KeyValuePair<string, int> item in DefaultArray)
                    {
                        if (!String.IsNullOrEmpty(item.ToString()))
                        {
                            string[] _temp = item.ToString().Replace("[", "").Replace("]", "").Split(',');
                            if (Convert.ToInt32(_temp[1]) > 0)
                            {
                                DataRow newElevDR = _controller.bc.WriteData.Data.Tables["ElevAgFloors"].NewRow();
                                newElevDR["PnlRef"] = pnlNum;
                                newElevDR["RdrRef"] = rdrNum;
                                newElevDR["AccGroup"] = 0;//resetting the value to  default "0", before saving 
                                newElevDR["FloorNumber"] = Convert.ToInt32(_temp[0]);
                                newElevDR["DoorType"] = Convert.ToInt32(_temp[1]);
                                _controller.bc.WriteData.Data.Tables["ElevAgFloors"].Rows.Add(newElevDR);
                            }

                        }
                    }
                }
            }
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["LastWorkStation"] = ClientData.WorkStationName;
        }
    }
    /// <summary>
    /// Removes the lookups, the controller and the device search type from session so the next
    /// first request starts fresh; the elevator selection keys are not removed here.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("panellookup");
        Session.Remove("mtimezonlookup");
        Session.Remove("Controller");
        Session.Remove("DeviceSearchType");
    }
    #endregion save settings

    #region Facility Map

    /// <summary>
    /// Skipped when no panel is selected. It shows the facility map image for device type 5 at this
    /// panel and reader number, then fills the map name and description from the first row of
    /// FacilityMapDS when there is one.
    /// </summary>
    private void DisplayFacilityMap()
    {
        if ((String.IsNullOrEmpty(cboPanelType.SelectedValue)))
            return;

        int iDeviceType = 5;
        int pnlno = Convert.ToInt32(cboPanelType.SelectedValue);
        int readerno = Convert.ToInt32(neReaderNo.Value);

        ShowFacilityMapImageWithDevice(iDeviceType, pnlno, readerno, map_cell_image);

        DataSet dsMapData = FacilityMapDS;

        if (dsMapData != null && dsMapData.Tables.Count > 0 && dsMapData.Tables[0].Rows.Count > 0)
        {
            txtFacilityMap.Text = Convert.ToString(dsMapData.Tables[0].Rows[0]["MapName"]);
            txtMapDescription.Text = Convert.ToString(dsMapData.Tables[0].Rows[0]["MapDescription"]);
        }
    }

    #endregion

    /// <summary>
    /// Binds the strike time unit list, index 0 for seconds and 1 for minutes, and converts the
    /// stored Dst: values of 60 or more are shown minus 59 with minutes selected, so 60 shows 1
    /// minute and 59 shows 59 seconds. BindDataFromControls adds the 59 back. It also sets the
    /// seconds and minutes unit labels beside other fields.
    /// </summary>
    private void BindDoorStrikeTimeDropDown()
    {
        string minuteString = LanguageLoader.GetText("String_Minutes");
        string secondString = LanguageLoader.GetText("String_Seconds");

        string[] language = new string[2];
        language[0] = secondString;
        language[1] = minuteString;

        cbosecondminute.DataSource = language;
        cbosecondminute.DataBind();
        cbosecondminute.DropDownContainerWidth = cbosecondminute.Width;
        cbosecondminute.DropDownContainerHeight = Unit.Pixel(75);

        // An unset strike time counts as 0 seconds.
        int strikeTimeValue = neDoorStrikeTime.Value == null ? 0 : int.Parse(neDoorStrikeTime.Value.ToString());

        if (strikeTimeValue >= 60)
        {
            neDoorStrikeTime.Value = strikeTimeValue - 59;
            cbosecondminute.SelectedItemIndex = 1;
        }
        else
            cbosecondminute.SelectedItemIndex = 0;

        lblminutes.Text = minuteString;
        lblminutes_apbcontrol.Text = minuteString;
        lblSeconds1.Text = secondString;
        lblseconds2.Text = secondString;
        lblSeconds3.Text = secondString;
    }

    #region Security Settings
    private static string SecreenName
    {
        get { return "Readers"; }
    }

    /// <summary>
    /// Registers each control under a field security key for the Readers screen and keeps the
    /// object in ViewState, where SetDataBindings applies it. Controls that share a key, such as a
    /// label, its input and its unit label, are governed together; lock sound click and double tap
    /// reuse the No Sound and Double Read keys. It runs only during the first request's OnInit.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity securityLevel = new FieldSecurity();
        securityLevel.ScreenKey = SecreenName;

        securityLevel.SetSecurityKey(lblReaderName, "Device Name");
        securityLevel.SetSecurityKey(txtReaderName, "Device Name");
        securityLevel.SetSecurityKey(grpKeypadSetting, "Keypad Settings");
        securityLevel.SetSecurityKey(lblCommmoncode, "Common Code");
        securityLevel.SetSecurityKey(neCommonCode_doorcontrol, "Common Code");
        securityLevel.SetSecurityKey(lblCommoncodeSchedule_doorControl, "Common Code Schedule");
        securityLevel.SetSecurityKey(cboCommonCodeSchedule_doorControl, "Common Code Schedule");
        securityLevel.SetSecurityKey(chkDisableDure_doorControl, "Disable Duress");
        securityLevel.SetSecurityKey(chkKeypadEnabled, "Keypad Enabled");
        securityLevel.SetSecurityKey(lblCardpinSchedule, "Card&&Pin Schedule");
        securityLevel.SetSecurityKey(cbocardpinSchedule_doorcontrol, "Card&&Pin Schedule");
        securityLevel.SetSecurityKey(grpDoorControls, "Door Controls");
        securityLevel.SetSecurityKey(lblDoorSensorInput, "Door Sensor Input");
        securityLevel.SetSecurityKey(neDoorSensorInput, "Door Sensor Input");
        securityLevel.SetSecurityKey(lblBypassInput, "Bypass Input");
        securityLevel.SetSecurityKey(neBypassInput, "Bypass Input");
        securityLevel.SetSecurityKey(lblDoorStrikeRelay, "Door Strike Relay");
        securityLevel.SetSecurityKey(neDoorStrikeRelay, "Door Strike Relay");
        securityLevel.SetSecurityKey(lblDegradeModeTimeSchedule, "Degrade Mode Time Schedule");
        securityLevel.SetSecurityKey(CboDegradeModeTimeSchedule, "Degrade Mode Time Schedule");
        securityLevel.SetSecurityKey(lblFreeAccessTimeSchedule, "Free Access Time Schedule");
        securityLevel.SetSecurityKey(CboFreeAccessTimeSchedule, "Free Access Time Schedule");
        securityLevel.SetSecurityKey(lblCardOnlyTimeSchedule, "Card Only Time Schedule");
        securityLevel.SetSecurityKey(CboCardOnlyTimeSchedule, "Card Only Time Schedule");
        securityLevel.SetSecurityKey(lblVehicleTagAupertermReaderLink, "Vehicle Tag Superterm Reader Link");
        securityLevel.SetSecurityKey(cboVehicleTagAupertermReaderLink, "Vehicle Tag Superterm Reader Link");
        securityLevel.SetSecurityKey(grpAPBControl, "APB Control");
        securityLevel.SetSecurityKey(lblDurationUseTime, "Duration Use Time");
        securityLevel.SetSecurityKey(neDurationUseTime, "Duration Use Time");
        securityLevel.SetSecurityKey(lblminutes_apbcontrol, "Duration Use Time");
        securityLevel.SetSecurityKey(lblAPBExitfromArea, "APB Exit from Area");
        securityLevel.SetSecurityKey(cboAPBExitfromArea, "APB Exit from Area");
        securityLevel.SetSecurityKey(lblAPBEntrytoArea, "APB Entry to Area");
        securityLevel.SetSecurityKey(cboAPBEntrytoArea, "APB Entry to Area");
        securityLevel.SetSecurityKey(lblChkApbViolateOverride, "APB Violate Override");
        securityLevel.SetSecurityKey(ChkApbViolateOverride, "APB Violate Override");
        securityLevel.SetSecurityKey(lblStdApbType, "Std APB Type");
        securityLevel.SetSecurityKey(CboStdApbType, "Std APB Type");
        securityLevel.SetSecurityKey(grpDoors, "Doors");
        securityLevel.SetSecurityKey(lblIntrusionDelay, "Intrusion Delay");
        securityLevel.SetSecurityKey(neIntrusionDelay, "Intrusion Delay");
        securityLevel.SetSecurityKey(lblSeconds1, "Intrusion Delay");
        securityLevel.SetSecurityKey(lblDoorstrikeTime, "Door Strike Time");
        securityLevel.SetSecurityKey(neDoorStrikeTime, "Door Strike Time");
        securityLevel.SetSecurityKey(cbosecondminute, "Door Strike Time");
        securityLevel.SetSecurityKey(lblTwoPersonReaderType, "Two Person Reader Type");
        securityLevel.SetSecurityKey(cboTwoPersonReaderType, "Two Person Reader Type");
        securityLevel.SetSecurityKey(lblTimeAttendanceType, "Time && Attendance Type");
        securityLevel.SetSecurityKey(cboTimeAttendanceType, "Time && Attendance Type");
        securityLevel.SetSecurityKey(lblLockControl, "Lock Control");
        securityLevel.SetSecurityKey(CboLockControl, "Lock Control");
        securityLevel.SetSecurityKey(lblMultiBadgeReadTimeOut, "Multi Badge Read Timeout");
        securityLevel.SetSecurityKey(neMultiBadgeReadTimeOut, "Multi Badge Read Timeout");
        securityLevel.SetSecurityKey(lblSeconds3, "Multi Badge Read Timeout");
        securityLevel.SetSecurityKey(lblRepeatStillOpenAlert, "Repeat Still Open Alert");
        securityLevel.SetSecurityKey(neRepeatStillOpenAlert, "Repeat Still Open Alert");
        securityLevel.SetSecurityKey(lblminutes, "Repeat Still Open Alert");
        securityLevel.SetSecurityKey(lblStillOpenDelay, "Still Open Delay");
        securityLevel.SetSecurityKey(neStillOpenDelay, "Still Open Delay");
        securityLevel.SetSecurityKey(lblseconds2, "Still Open Delay");
        securityLevel.SetSecurityKey(lblOTLEnabledScheduled, "OTL Enable Schedule");
        securityLevel.SetSecurityKey(CboOTLEnabledScheduled, "OTL Enable Schedule");
        securityLevel.SetSecurityKey(lblShuntRelay, "Shunt Relay");
        securityLevel.SetSecurityKey(neShuntRelay, "Shunt Relay");
        securityLevel.SetSecurityKey(chkCategory16, "Category 16");
        securityLevel.SetSecurityKey(chkCategory15, "Category 15");
        securityLevel.SetSecurityKey(chkCategory14, "Category 14");
        securityLevel.SetSecurityKey(chkCategory13, "Category 13");
        securityLevel.SetSecurityKey(chkCategory12, "Category 12");
        securityLevel.SetSecurityKey(chkCategory11, "Category 11");
        securityLevel.SetSecurityKey(chkCategory10, "Category 10");
        securityLevel.SetSecurityKey(chkCategory9, "Category 9");
        securityLevel.SetSecurityKey(chkCategory8, "Category 8");
        securityLevel.SetSecurityKey(chkCategory7, "Category 7");
        securityLevel.SetSecurityKey(chkCategory6, "Category 6");
        securityLevel.SetSecurityKey(chkCategory5, "Category 5");
        securityLevel.SetSecurityKey(chkCategory4, "Category 4");
        securityLevel.SetSecurityKey(chkCategory3, "Category 3");
        securityLevel.SetSecurityKey(chkCategory2, "Category 2");
        securityLevel.SetSecurityKey(chkCategory1, "Category 1");
        securityLevel.SetSecurityKey(grpCategoryFilter, "Category Filter");
        securityLevel.SetSecurityKey(rdoBadgeMatchonAllCategories, "Badge Match on ALL Categories");
        securityLevel.SetSecurityKey(lblEnabledTimeSchedule, "Enable Filter by Schedule");
        securityLevel.SetSecurityKey(cboEnabledTimeSchedule, "Enable Filter by Schedule");
        securityLevel.SetSecurityKey(rdoBadgeMatchonAnyCategories, "Badge Match on Any Category");
        securityLevel.SetSecurityKey(rdoNoBadgeMatchRequired, "No Badge Match Required");
        securityLevel.SetSecurityKey(grpCategoryCountControl, "Category Count Control");
        securityLevel.SetSecurityKey(rdoIncrementDenyAfterHighSetpoint, "Increment && Deny After Count Reached");
        securityLevel.SetSecurityKey(rdoDecrementCategoryCounter, "Decrement Category Counter");
        securityLevel.SetSecurityKey(rdoIncrementCategoryCounter, "Increment Category Counter");
        securityLevel.SetSecurityKey(rdoDoNotModifyCategoryCounter, "Do Not Modify Category Counter");
        securityLevel.SetSecurityKey(lblManualControlPrivillege, "Manual Control Privilege");
        securityLevel.SetSecurityKey(cboManualControlPrivillege, "Manual Control Privilege");
        securityLevel.SetSecurityKey(grpMiscellaneousPriorities, "Miscellaneous Priorities");
        securityLevel.SetSecurityKey(lblValidAccess, "Valid Access");
        securityLevel.SetSecurityKey(chkYesValidAccess1, "Valid Access");
        securityLevel.SetSecurityKey(neValidAccess, "Valid Access");
        securityLevel.SetSecurityKey(chkYesValidAccess2, "Valid Access");
        securityLevel.SetSecurityKey(lblCommmoncode, "Common Code");
        securityLevel.SetSecurityKey(neCommonCode, "Common Code");
        securityLevel.SetSecurityKey(lblCommonCode, "Common Code");
        securityLevel.SetSecurityKey(chkYesCommomCode, "Common Code");
        securityLevel.SetSecurityKey(lblManualDoorControl, "Manual Door Control");
        securityLevel.SetSecurityKey(chkYesManualDoorControl, "Manual Door Control");
        securityLevel.SetSecurityKey(neManualDoorControl, "Manual Door Control");
        securityLevel.SetSecurityKey(chkYesManualDoorControl2, "Manual Door Control");
        securityLevel.SetSecurityKey(lblFreeAccess, "Free Access");
        securityLevel.SetSecurityKey(chkYesFreeAccess1, "Free Access");
        securityLevel.SetSecurityKey(neFreeAccess, "Free Access");
        securityLevel.SetSecurityKey(chkYesFreeAccess, "Free Access");
        securityLevel.SetSecurityKey(lblBypass, "Bypass");
        securityLevel.SetSecurityKey(chkYesBypass1, "Bypass");
        securityLevel.SetSecurityKey(neBypass, "Bypass");
        securityLevel.SetSecurityKey(chkyesBypass2, "Bypass");
        securityLevel.SetSecurityKey(lblEnableOperatorAcknowledge, "Enable Operator Acknowledge");
        securityLevel.SetSecurityKey(lblRequiresAlertResponse_miscellaneous, "Requires Alert Response");
        securityLevel.SetSecurityKey(grpPrioritySettings, "Priority settings");
        securityLevel.SetSecurityKey(lblOpenTooLong, "Open Too Long");
        securityLevel.SetSecurityKey(neOpenTooLong, "Open Too Long");
        securityLevel.SetSecurityKey(chkYESOpenTooLong1, "Open Too Long");
        securityLevel.SetSecurityKey(chkYESOpenTooLong2, "Open Too Long");
        securityLevel.SetSecurityKey(sd, "Forced Door");
        securityLevel.SetSecurityKey(neForcedDoor, "Forced Door");
        securityLevel.SetSecurityKey(chkYesForcedDoor1, "Forced Door");
        securityLevel.SetSecurityKey(chkYesForcedDoor2, "Forced Door");
        securityLevel.SetSecurityKey(lblOtherDenied, "Other Denied");
        securityLevel.SetSecurityKey(neOtherDenied, "Other Denied");
        securityLevel.SetSecurityKey(chkYesOtherDenied1, "Other Denied");
        securityLevel.SetSecurityKey(chkYesOtherDenied2, "Other Denied");
        securityLevel.SetSecurityKey(lblAPBViolate, "APB Violate");
        securityLevel.SetSecurityKey(neAPBViolate, "APB Violate");
        securityLevel.SetSecurityKey(lblVoidBadge, "Void Badge");
        securityLevel.SetSecurityKey(neVoidBadge, "Void Badge");
        securityLevel.SetSecurityKey(chkYesVoidBadge1, "Void Badge");
        securityLevel.SetSecurityKey(chkYesVoidBadge2, "Void Badge");
        securityLevel.SetSecurityKey(lblTrackedBadge1, "Tracked Badge");
        securityLevel.SetSecurityKey(neTrackedBadge, "Tracked Badge");
        securityLevel.SetSecurityKey(chkYesTrackedBadge1, "Tracked Badge");
        securityLevel.SetSecurityKey(chkYesTrackedBadge2, "Tracked Badge");
        securityLevel.SetSecurityKey(lblDures, "Duress");
        securityLevel.SetSecurityKey(neDures, "Duress");
        securityLevel.SetSecurityKey(chkyesDures1, "Duress");
        securityLevel.SetSecurityKey(chkYesDures, "Duress");
        securityLevel.SetSecurityKey(clbElevators, "Elevator Access");
        securityLevel.SetSecurityKey(lblEleServer, "Elevator Server");
        securityLevel.SetSecurityKey(ddEleServer, "Elevator Server");
        securityLevel.SetSecurityKey(chkGenerateAlert, "Generate Alert");
        securityLevel.SetSecurityKey(lblRemarks, "Remarks");
        securityLevel.SetSecurityKey(txtRemarks, "Remarks");
        securityLevel.SetSecurityKey(lblLocation, "Location");
        securityLevel.SetSecurityKey(txtLocation, "Location");
        securityLevel.SetSecurityKey(lblPanel, "Panel");
        securityLevel.SetSecurityKey(cboPanelType, "Panel");
        securityLevel.SetSecurityKey(lblReaderNo, "Reader #");
        securityLevel.SetSecurityKey(neReaderNo, "Reader #");
        securityLevel.SetSecurityKey(grpReaderType, "Reader Type");
        securityLevel.SetSecurityKey(rdBadgeValidator, "Badge Validator");
        securityLevel.SetSecurityKey(rdElevator, "Elevator");
        securityLevel.SetSecurityKey(rdDoor, "Door");
        securityLevel.SetSecurityKey(lblAssignToAccessGroupfromReaders, "Assign to Access Group from Reader");
        securityLevel.SetSecurityKey(cboAssignToaccessGroupFromReader, "Assign to Access Group from Reader");
        securityLevel.SetSecurityKey(chkNoTransactionforValid, "No Transaction for Valid");
        securityLevel.SetSecurityKey(chkEscortEnabled, "Escort Enabled");
        securityLevel.SetSecurityKey(chkReportAccessAfterOpen, "Report Access After Open");
        securityLevel.SetSecurityKey(ChkBypassUnlocks, "Bypass Unlocks");
        securityLevel.SetSecurityKey(chkReportBypass_general, "Report Bypass");
        securityLevel.SetSecurityKey(chkEnabled_general, "Enabled");
        securityLevel.SetSecurityKey(chkNoSound, "No Sound");
        securityLevel.SetSecurityKey(chkDoubleReadUnlock, "Double Read Holds Unlocked");
        securityLevel.SetSecurityKey(chkAlarmShuntReader, "Alarm Shunt Reader");
        securityLevel.SetSecurityKey(ChkTimeScheduleViolateOverride, "Time Schedule Violate Override");
        securityLevel.SetSecurityKey(chkBadgeUseController, "Badge Use Limit Controller");
        securityLevel.SetSecurityKey(lblMaxShunTime, "Max Shunt Time");
        securityLevel.SetSecurityKey(txtMaxShuntTime, "Max Shunt Time");
        securityLevel.SetSecurityKey(lblShuntUnit, "Max Shunt Time");
        securityLevel.SetSecurityKey(chkRemoteBypassLocksDoor, "Remote Bypass Lock Door");

        securityLevel.SetSecurityKey(txtFacilityMap, "Facility Map for This Device");
        securityLevel.SetSecurityKey(lblMapName, "Facility Map for This Device");
        securityLevel.SetSecurityKey(lblMapDescription, "Map Description");
        securityLevel.SetSecurityKey(txtMapDescription, "Map Description");
        securityLevel.SetSecurityKey(gboCategoryCounters, "Category Count Control");
        securityLevel.SetSecurityKey(grpOTLControl, "OTL Alert Control");


        securityLevel.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        securityLevel.SetSecurityKey(cboPartitionGroup, "Partition Groups");

        securityLevel.SetSecurityKey(chkLockSoundClickEnabled, "No Sound");
        securityLevel.SetSecurityKey(chkDoubleTapMode, "Double Read Holds Unlocked");
        ViewState["fieldSecurity"] = securityLevel;
    }

    /// <summary>
    /// Starts from the screen's security level; when an object id is given and its restriction
    /// level for the device type is above 0, SecurityExceptionLevel is returned instead.
    /// </summary>
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int accessLevel = BasePage.GetSecurityLevel(SecreenName);
        if (!String.IsNullOrEmpty(caObjectId))
        {

            int restrictionLevel = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevel > 0)
                accessLevel = SecurityExceptionLevel;
        }
        return accessLevel;
    }
    #endregion Security Settings

    /// <summary>
    /// Sensor value to save: for PanelType above 100 the wireless radios give 0 for none, 1 for
    /// door contact or 2 for bypass; otherwise it is the door sensor input number, for example 5.
    /// </summary>
    private int GetSensorType()
    {
        int i = 0;
        if (GetPanelColumn("PanelType") > 100)
        {
            if (rbWirelessDoorContact.Checked)
                i = 1;
            else if (rbWirelessBypass.Checked)
                i = 2;
        }
        else
            i = Convert.ToInt32(neDoorSensorInput.Value);
        return i;
    }

    /// <summary>
    /// Shows or hides the four Gen2 sound and double-read checkboxes together. Lock sound click is
    /// enabled only while No Sound is unchecked, and double tap only while double read is checked,
    /// the same rules the two CheckedChanged handlers apply.
    /// </summary>
    private void SetVisibleGen2Controls(bool b)
    {
        chkNoSound.Visible = b;
        chkDoubleReadUnlock.Visible = b;
        chkLockSoundClickEnabled.Visible = chkNoSound.Visible;
        chkDoubleTapMode.Visible = b;
        //disable hude
        chkLockSoundClickEnabled.Enabled = chkNoSound.Checked ? false : true;
        chkDoubleTapMode.Enabled = chkDoubleReadUnlock.Checked;
    }

    /// <summary>
    /// Alarm shunt and escort checkboxes; CheckReaderType shows them only for non-lock readers.
    /// </summary>
    private void Gen1(bool b)
    {
        chkAlarmShuntReader.Visible = b;
        chkEscortEnabled.Visible = b;
    }

    private void SetLockAdvanceType()
    {
        SetVisibleGen2Controls(true);
        chkReportAccessAfterOpen.Visible = true;
    }

    /// <summary>
    /// Basic lock layout: the Gen2 options are shown, but the OTL group, the door contact radio,
    /// lock control and intrusion delay are hidden.
    /// </summary>
    private void SetLockBasicType()
    {
        grpOTLControl.Visible = false;
        SetVisibleGen2Controls(true);
        rbWirelessDoorContact.Visible = false;
        lblLockControl.Visible = CboLockControl.Visible = false;
        neIntrusionDelay.Visible = lblIntrusionDelay.Visible = lblSeconds1.Visible = false;
    }
    /// <summary>
    /// For the CNetPanel lock type. Reader numbers below 2 get the standard controls and the Gen2
    /// options except No Sound and lock sound click. Higher numbers hide the options tab and the
    /// bypass, transaction, schedule override, free access and remote bypass controls.
    /// </summary>
    private void SetLockNetPanelType()
    {
        int rn = Convert.ToInt32(neReaderNo.Value);
        if (rn < 2)
        {
            SetVisibleGen2Controls(true);
            pnlInputDesignation.Visible = false;
            pnlStandardControls.Visible = true;	
            chkNoSound.Visible = false;
            chkLockSoundClickEnabled.Visible = chkNoSound.Visible;
            chkReportAccessAfterOpen.Visible = true;
            chkDoubleReadUnlock.Visible = true;
            chkDoubleTapMode.Visible = chkDoubleReadUnlock.Visible;
            chkRemoteBypassLocksDoor.Visible = true;
        }
        else
        {
            tbReader.Tabs[2].Hidden = true;
            pnlInputDesignation.Visible = pnlStandardControls.Visible =
            chkReportBypass_general.Visible = ChkBypassUnlocks.Visible =
            chkNoTransactionforValid.Visible = ChkTimeScheduleViolateOverride.Visible =
            lblFreeAccessTimeSchedule.Visible = CboFreeAccessTimeSchedule.Visible =
            lblFreeAccessTimeSchedule.Visible = CboFreeAccessTimeSchedule.Visible =
            chkRemoteBypassLocksDoor.Visible = false;
        }
    }

    /// <summary>
    /// Builds the filter for the vehicle tag reader list, meaning the other readers on the selected
    /// panel, such as "PnlRef = 3 and RdrNo &lt;&gt;2". It returns null when there is no reader
    /// number or no panel above 0 is selected.
    /// </summary>
    private string SetParameterWhereString()
    {
        string wsParamString = null;
        int panelType = 0;
        if (neReaderNo.Value != null && neReaderNo.Value != DBNull.Value)
        {
            int readerNum = Convert.ToInt32(neReaderNo.Value);
            if (!string.IsNullOrEmpty(cboPanelType.SelectedValue))
                panelType = Convert.ToInt32(cboPanelType.SelectedValue);
            if (panelType > 0)
                wsParamString = String.Format("PnlRef = {0} and RdrNo <>{1}", panelType, readerNum);
            return wsParamString;
        }
        else
        {
            return wsParamString;
        }
    }

    /// <summary>
    /// Guards elevator server changes. When a previous server is recorded and the new value
    /// differs, the change is undone with a message if the new server is assigned to another reader
    /// or any access group already has floors. When no previous server is recorded, only the
    /// assigned check applies. An undone change restores the previous value and rechecks the floors
    /// of the selected floor-grid row; an accepted one becomes the new previous value, and the
    /// floor tree is rebuilt.
    /// </summary>
    protected void ddEleServer_SelectedRowChangedEventArgs(object sender, EventArgs e)
    {
        int currentSelectedValue = 0;
        elevFloorHash = (Hashtable)Session["elevFloorHash"];
        floorHash = (Hashtable)Session["floorHash"];

        if (ddEleServer.CurrentValue != null)
            int.TryParse(ddEleServer.SelectedValue.ToString(), out currentSelectedValue);

        if (ddEleServer.CurrentValue != null)
        {
            bool isEleServerAssigned = isElvServerAssigned(currentSelectedValue);
            _previousSelectedValue = Convert.ToInt32(Session["previousSelectedValue"]);
            if (_previousSelectedValue != 0)
            {
                if (currentSelectedValue != _previousSelectedValue)
                {
                    bool isFloorConfigured = false;
                    if (isEleServerAssigned)
                        isFloorConfigured = true;
                    foreach (DataRow dr in _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows)
                    {
                        try
                        {
                            int currentAGNo = MiscUtils.CheckIntNull("AgNo", dr);
                            String key = currentAGNo.ToString();
                            if (elevFloorHash[key] != null)
                            {
                                // Any non-empty entry counts as configured as long as floorHash
                                // has entries; errors while reading an entry are swallowed.
                                string[] floorArray = elevFloorHash[key].ToString().Split(',');
                                foreach (string item in floorArray)
                                {
                                    if (!String.IsNullOrEmpty(item))
                                    {
                                        if (floorHash != null && floorHash.Count > 0)
                                        {
                                            isFloorConfigured = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                        if (isFloorConfigured)
                        {
                            break;
                        }
                    }
                    if (isFloorConfigured == true)
                    {
                        if(isEleServerAssigned)
                            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_Elevator_Server_assigned"));
                        else
                            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ReaderView_ElevatorServerChanged"));
                        // The current floor-grid selection is read directly, so this path expects
                        // a selected row in grdFloorAccess.
                        ddEleServer.SelectedValue = _previousSelectedValue.ToString();
                        
                        int currentIndex = grdFloorAccess.Behaviors.Selection.SelectedRows[0].Index;
                        if (_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
                            SetFloorCheckBoxes(MiscUtils.CheckIntNull("AgNo", _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[currentIndex]).ToString());
                        return;
                    }
                    else
                    {
                        _previousSelectedValue = currentSelectedValue;
                        Session["previousSelectedValue"] = currentSelectedValue;
                    }
                }
            }
            else
            {
                if (isEleServerAssigned)
                {
                    ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_Elevator_Server_assigned"));
                    ddEleServer.SelectedValue = _previousSelectedValue.ToString();
                    int currentIndex = grdFloorAccess.Behaviors.Selection.SelectedRows[0].Index;
                    if (_controller.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
                        SetFloorCheckBoxes(MiscUtils.CheckIntNull("AgNo", _controller.bc.StaticData.Data.Tables["elevlookup1"].Rows[currentIndex]).ToString());
                    return;
                }
                else
                {
                    _previousSelectedValue = currentSelectedValue;
                    Session["previousSelectedValue"] = currentSelectedValue;
                }
            }
        }
        SetupFloorCheckList();
    }


    /// <summary>
    /// True when the server appears in GetAssignedElevServer, except when a returned row matches
    /// this reader's own panel and reader number, which makes it false.
    /// </summary>
    private bool isElvServerAssigned(int currentSelectedValue)
    {
        bool isAssigned = false;
        QueryParamList param = new QueryParamList();       
        param.AddParam("ElevServerId", System.Data.DbType.Int32, currentSelectedValue);
        DataSet gdset = ClientData.GetResultSet("GetAssignedElevServer", param);
        if (MiscUtils.GotData(gdset))
        {
            if (gdset.Tables[0].Rows.Count > 0)                
                isAssigned = true;
            DataRow[] rowCheck = gdset.Tables[0].Select("PnlRef =" + _controller.PnlRef + "AND RdrNo =" + _controller.RdrNo);
            if(rowCheck.Length > 0)
                isAssigned = false;
        }
        return isAssigned;
    }

    /// <summary>
    /// Page method for client script. It returns true when the session controller's panel reports
    /// EleControlType 1, and false when no controller is in session or no panel info comes back.
    /// SetupElevGrid uses it to switch to floor access.
    /// </summary>
    [System.Web.Services.WebMethod(EnableSession = true)]
    public static bool HasConfiguredOTISEleControl()
    {
        bool isConfigured = false;
        ReaderController controller = HttpContext.Current.Session["Controller"] as ReaderController;
        if(controller != null)
        {
            DataSet ds = ClientData.GetPanelInfo(controller.PnlRef);
            if(MiscUtils.GotData(ds) && MiscUtils.CheckIntNull("EleControlType", ds.Tables[0].Rows[0]) == 1)
                isConfigured = true;
        }
        return isConfigured;
    }

    /// <summary>
    /// Page method that warns when a strike or shunt relay number typed on the client is already
    /// used by another reader on the panel. Zero values and values equal to the saved main row are
    /// not checked. For a strike change it reports a reader using that relay as shunt, or as strike
    /// when that reader is not this one; a shunt change is checked the other way round, and both
    /// warnings are joined with the _And texts.
    /// </summary>
    [System.Web.Services.WebMethod(EnableSession = true)]
    public static string GetCheckAssignedRelayMessage(int strikeCurrent, int shuntCurrent)
    {
        string retMsg = string.Empty;
        ReaderController controller = HttpContext.Current.Session["Controller"] as ReaderController;
        if (controller != null)
        {
            DataRow dr = controller.bc.WriteData.Data.Tables[controller.bc.WriteData.MainTable].Rows[0];
            int strikeCurrentSaved = MiscUtils.NullableIntToInt(dr["Strike"]);
            int shuntCurrentSaved = MiscUtils.NullableIntToInt(dr["Shunt"]);            
            if (strikeCurrent != 0 && strikeCurrent != strikeCurrentSaved)
            {
                Tuple<int, int, int> intts = CheckAssignedRelay(strikeCurrent, controller.PnlRef, controller.RdrNo);
                int RdrNo = intts.Item1;
                int shunt = intts.Item2;
                int strike = intts.Item3;
                 if (shunt == strikeCurrent)
                {
                    retMsg = LanguageLoader.GetText("String_Reader_Assigned_ShuntRelay") + RdrNo;
                }
                else if (strike == strikeCurrent && RdrNo != controller.RdrNo)
                {
                    retMsg = LanguageLoader.GetText("String_Reader_Assigned_StrikeRelay") + RdrNo;
                }
            }
            if (shuntCurrent != 0 && shuntCurrent != shuntCurrentSaved)
            {
                Tuple<int, int, int> intts = CheckAssignedRelay(shuntCurrent, controller.PnlRef, controller.RdrNo);
                int RdrNo = intts.Item1;
                int shunt = intts.Item2;
                int strike = intts.Item3;
                if (shunt == shuntCurrent && RdrNo != controller.RdrNo)
                {
                    retMsg = string.IsNullOrEmpty(retMsg) ? LanguageLoader.GetText("String_Reader_Assigned_ShuntRelay") + RdrNo : retMsg + " " + LanguageLoader.GetText("String_Reader_Assigned_ShuntRelay_And") + RdrNo;
                }
                else if (strike == shuntCurrent)
                {
                    retMsg = string.IsNullOrEmpty(retMsg) ? LanguageLoader.GetText("String_Reader_Assigned_StrikeRelay") + RdrNo : retMsg + " " + LanguageLoader.GetText("String_Reader_Assigned_StrikeRelay_And") + RdrNo;
                }
            }
        }
        return retMsg;
    }

    /// <summary>
    /// Looks up readers on the panel that use relay RelayNo and returns the first one's reader
    /// number, shunt and strike, or -1 for each when none is found. When several rows come back,
    /// this reader's own row is excluded first.
    /// </summary>
    private static Tuple<int, int, int> CheckAssignedRelay(int RelayNo, int pnlRef, int rdrNo)
    {
        QueryParamList param = new QueryParamList();
        param.AddParam("PnlRef", System.Data.DbType.Int32, pnlRef);
        param.AddParam("RelNo", System.Data.DbType.Int32, RelayNo);
        DataSet gdset = ClientData.GetResultSet("RelayAssignedInReader", param);
        int ReaderNo = -1;
        int Shunt = -1;
        int Strike = -1;
        if (MiscUtils.GotData(gdset))
        {
            DataRow[] dr = gdset.Tables[0].Select();
            if (gdset.Tables[0].Rows.Count > 1)
                dr = gdset.Tables[0].Select("RdrNo <> " + rdrNo);
            if (dr != null && dr.Length > 0)
            {
                DataRow drr = dr[0];
                ReaderNo = MiscUtils.CheckIntNull("RdrNo", drr);
                Shunt = MiscUtils.CheckIntNull("Shunt", drr);
                Strike = MiscUtils.CheckIntNull("Strike", drr);
            }
        }
        return new Tuple<int, int, int>(ReaderNo, Shunt, Strike);
    }

    /// <summary>
    /// Turning No Sound on also clears and disables lock sound click; turning it off enables it
    /// again.
    /// </summary>
    protected void chkNoSound_CheckedChanged(object sender, EventArgs e)
    {
        //disable hude
        if (chkNoSound.Checked)
            chkLockSoundClickEnabled.Checked = false;
        chkLockSoundClickEnabled.Enabled = chkNoSound.Checked ? false : true;
    }

    /// <summary>
    /// Turning double read off clears and disables double tap mode; turning it on enables it again.
    /// </summary>
    protected void chkDoubleReadUnlock_CheckedChanged(object sender, EventArgs e)
    {
        //disable hude
        if (!chkDoubleReadUnlock.Checked)
            chkDoubleTapMode.Checked = false;
        chkDoubleTapMode.Enabled = chkDoubleReadUnlock.Checked;
    }

    #region member Hashtables
    /// <summary>
    /// Floor-to-DoorType pairs that SaveElevFloors adds with access group 0.
    /// </summary>
    private Dictionary<string, int> DefaultArray = new System.Collections.Generic.Dictionary<string,int>();

    #endregion member Hashtables

    /// <summary>
    /// Access group number to comma-separated relay numbers, kept in Session["elevHash"] because
    /// page fields do not last past one request.
    /// </summary>
    private Hashtable elevHash = new Hashtable();

    /// <summary>
    /// Relay ValueMember to checklist index, kept in Session["relayHash"].
    /// </summary>
    private Hashtable relayHash = new Hashtable();

    /// <summary>
    /// Access group number to "^"-joined "[floor, doorType]" pairs, kept in
    /// Session["elevFloorHash"].
    /// </summary>
    private Hashtable elevFloorHash = new Hashtable();
    /// <summary>
    /// Per-floor table built by PopulateTreeView and kept in Session["floorHash"]; other code only
    /// tests whether it has entries.
    /// </summary>
    private Hashtable floorHash = new Hashtable();
    private Hashtable reverseFloorHash = new Hashtable();
}
