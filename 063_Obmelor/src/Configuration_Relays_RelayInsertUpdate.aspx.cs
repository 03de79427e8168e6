/*
 * Serves a Web Forms page that inserts a new relay or edits an existing one, and checks relay
 * numbers through client callbacks. OnInit restores or creates the RelayController kept in
 * Session["Controller"] and reattaches the panel and schedule lookups cached in Session. On the
 * first request it also stores the field security map in ViewState. Page_Load then loads the
 * object named by the caObjectID query string or creates a new device, and SetDataBindings fills
 * the controls from the controller's WriteData row. On save, BindDataFromControls copies the
 * control values back into that row, the controller saves it, partition membership is updated, the
 * session entries are cleared and the browser is sent to the relay browser.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;
using System.Collections.Generic;
using VelriRex.BL.ClientDataHandler;
using System.Data.SqlClient;
using ASP;
using Obmelor.Web.Controllers;
using System.Web;

public class Configuration_Relays_RelayInsertUpdate : BasePage, System.Web.SessionState.IRequiresSessionState, System.Web.UI.ICallbackEventHandler
{
    #region Language Translations
    /// <summary>
    /// Holds the translated validation message for a missing relay name, built by
    /// SetLanguageResource; it stays empty until that method runs on the first request.
    /// </summary>
    private string _relayName = string.Empty;
    public string RelayName
    {
        get { return _relayName; }
    }

    /// <summary>
    /// Holds the translated "panel name is required" validation message, also filled only by
    /// SetLanguageResource.
    /// </summary>
    private string _panelNameRequired = string.Empty;
    public string PanelNameRequired
    {
        get { return _panelNameRequired; }
    }

    /// <summary>
    /// Holds the translated message for a duplicate relay, read from the Web_RelayExist text.
    /// </summary>
    private string _relayAlreadyExist = string.Empty;
    public string RelayAlreadyExist
    {
        get { return _relayAlreadyExist; }
    }

    /// <summary>
    /// Translated toolbar captions for Save and Cancel, exposed through read-only properties like
    /// the messages above.
    /// </summary>
    private string _save = string.Empty;
    public string Save
    {
        get { return _save; }
    }

    private string _cancel = string.Empty;
    public string Cancel
    {
        get { return _cancel; }
    }
    #endregion
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected System.Web.UI.UpdatePanel upConfigurationEditorToolBar;
    protected System.Web.UI.WebControls.Label lblRelayNo;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor neRelayNo;
    protected System.Web.UI.WebControls.Label lblPanel;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPanelType;
    protected System.Web.UI.WebControls.Label lblRelayName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtRelayName;
    protected System.Web.UI.WebControls.Label lblPartitionGroup;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
    protected System.Web.UI.WebControls.Label lblManualControlPrivillage;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboManualControlPrivillage;
    protected System.Web.UI.WebControls.Label lblTrackSchedule;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboTrackSchedule;
    protected System.Web.UI.WebControls.Label lblEnergizeTime;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor neEnergizeTime;
    protected System.Web.UI.WebControls.Label lblSeconds;
    protected Infragistics.WebUI.Misc.WebGroupBox Times;
    protected System.Web.UI.WebControls.CheckBox chkEnabled;
    protected System.Web.UI.WebControls.CheckBox chkoffstateEnergized;
    protected System.Web.UI.WebControls.CheckBox chkAlertOnChange;
    protected System.Web.UI.WebControls.CheckBox chkAlertRequiresResponse;
    protected System.Web.UI.WebControls.CheckBox chkDialuponChange;
    protected System.Web.UI.WebControls.Label lblAlertPriority;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor neAlertPriority;
    protected System.Web.UI.WebControls.Label lblMapName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtFacilityMap;
    protected System.Web.UI.HtmlControls.HtmlTableCell map_cell_image;
    protected System.Web.UI.WebControls.Label lblMapDescription;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtMapDescription;
    protected System.Web.UI.WebControls.Label lblLocation;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtLocation;
    protected System.Web.UI.WebControls.Label lblRemarks;
    protected System.Web.UI.WebControls.TextBox txtRemarks;
    protected Infragistics.Web.UI.LayoutControls.WebTab tbRelays;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    /// <summary>
    /// Gives typed access to the profile by casting Context.Profile to the default profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }


    /// <summary>
    /// Translates labels, tab captions and message strings only on the first request; postbacks
    /// skip it.
    /// </summary>
    protected void Page_PreRender(Object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
            SetLanguageResource();
    }
    Guid guid = Guid.Empty;

    /// <summary>
    /// The controller must exist before anything else uses it, so SetUpData runs first. The two
    /// dropdown data sources are then reattached from the session caches on every request, which
    /// gives the dropdowns their items on postbacks.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetUpData();

        cboTrackSchedule_InitializeDataSource(cboTrackSchedule, EventArgs.Empty);
        cboPanelType_InitializeDataSource(cboPanelType, EventArgs.Empty);
        // The security map is built once and kept in ViewState, so it is only created on the first
        // request.
        if (!IsPostBack)
            SetSecurityKeys();

    }
    #region Setting Languages

    /// <summary>
    /// Binds the panel dropdown to the default view of the cached panel lookup; nothing happens
    /// when that cache is absent, as on a first visit.
    /// </summary>
    void cboPanelType_InitializeDataSource(object sender, EventArgs e)
    {
        if (Session["panellookup"] != null)
            cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0].DefaultView;
    }

    /// <summary>
    /// Same as the panel dropdown, but for the cached schedule lookup under "mtimezonlookup".
    /// </summary>
    void cboTrackSchedule_InitializeDataSource(object sender, EventArgs e)
    {
        if (Session["mtimezonlookup"] != null)
            cboTrackSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0].DefaultView;
    }
    #endregion

    #region Setting default values

    /// <summary>
    /// The page's RelayController, shared across requests through Session["Controller"] and set up
    /// by SetUpData.
    /// </summary>
    private RelayController _controller;
    public RelayController Controller
    {
        get { return _controller; }
    }
    /// <summary>
    /// On a postback it takes the controller back from the session, and sends the user to login if
    /// the entry is missing or has another type. On the first request it creates a new controller,
    /// stores it, and subscribes SetDataBindings to its setDataBindings event so the controller can
    /// ask the page to rebind.
    /// </summary>
    private void SetUpData()
    {
        if (IsPostBack)
        {
            if (Session["Controller"] != null && Session["Controller"] is RelayController)
                _controller = (RelayController)Session["Controller"];
            else
                ((MasterPage)Master).redirectToLogin();
        }
        else
        {
            _controller = new RelayController();
            Session["Controller"] = _controller;
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    private void SetLanguageResource()
    {
        // Builds a message of the form "<validation failed>: <Relay> <Name> <is required>" from
        // four translated pieces.
        _relayName = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed")
             , LanguageLoader.GetText("String_Relay")
                   + " " + LanguageLoader.GetText("String_Name")
                   + " " + LanguageLoader.GetText("String_IsRequired")
            );
        _panelNameRequired = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed")
             , LanguageLoader.GetText("String_Panel_Name")
                   + " " + LanguageLoader.GetText("String_IsRequired")
            );
        _relayAlreadyExist = LanguageLoader.GetText("Web_RelayExist");
        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        tbRelays.Tabs[0].Text = LanguageLoader.GetText("String_General");
        lblPanel.Text = LanguageLoader.GetText("String_Panel");
        lblRelayNo.Text = LanguageLoader.GetText("RelayView_RelayNo");
        Times.Text = LanguageLoader.GetText("RelayView_Times");
        lblTrackSchedule.Text = LanguageLoader.GetText("String_Track_Schedule");
        lblEnergizeTime.Text = LanguageLoader.GetText("RelayView_Energize_Time");
        lblSeconds.Text = LanguageLoader.GetText("String_SecondsUpperCase");
        lblManualControlPrivillage.Text = LanguageLoader.GetText("String_ManualControlPrivilege"); ;
        lblAlertPriority.Text = LanguageLoader.GetText("String_Alert_Priority");
        chkEnabled.Text = LanguageLoader.GetText("String_Enabled");
        chkoffstateEnergized.Text = LanguageLoader.GetText("RelayView_OffStateEnergized");
        chkAlertOnChange.Text = LanguageLoader.GetText("RelayView_AlertonChange");
        chkAlertRequiresResponse.Text = LanguageLoader.GetText("String_AlertRequireResponse");
        chkDialuponChange.Text = LanguageLoader.GetText("RelayView_DialuponChange");
        tbRelays.Tabs[1].Text = LanguageLoader.GetText("String_Map");
        tbRelays.Tabs[2].Text = LanguageLoader.GetText("String_LocationRemarks");
        lblLocation.Text = LanguageLoader.GetText("String_Location");
        lblRemarks.Text = LanguageLoader.GetText("String_Remarks");
        lblRelayName.Text = LanguageLoader.GetText("String_Relay_Name");
        lblMapName.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_FacilityMapForThisDevice");
        lblMapDescription.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_MapDescription");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");

    }

    /// <summary>
    /// Runs on postbacks. It rebinds the two dropdowns to the cached lookup tables and applies the
    /// page's display/value field settings through SetDropDownField.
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
            cboTrackSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboTrackSchedule);
        }
    }

    /// <summary>
    /// Returns at once when the controller has no business object or write data yet. Otherwise it
    /// binds every editor to a column of the main table in WriteData and loads the lookups. It also
    /// applies field security, sets up the map and seeds the values that the callbacks and the save
    /// step need.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null)
            return;

        // ScreenDeviceType is set here as well as in Page_Load, because this method can run on its
        // own before that assignment.
        ScreenDeviceType = 4;

        BusinessLayerClass bc = _controller.bc;
        DataSet dsMain = _controller.bc.WriteData.Data;
        string dtMainName = _controller.bc.WriteData.MainTable;
        int localTimeZoneRef = Convert.ToInt32(dsMain.Tables[dtMainName].Rows[0]["TrackTz"]);
        SetUpControls(neRelayNo, bc, dtMainName, "RelNo");
        SetUpControls(txtRelayName, bc, dtMainName, "RelayName");
        SetDropDownPagingSetting(cboPanelType);
        // Fetches the panel list and caches it in Session["panellookup"], so OnInit and
        // SetDropDownDataBindings can rebuild the dropdown on later postbacks.
        DataSet ds = _controller.DelayLookup_DataSet("panellookupwithoutlock");
        Session["panellookup"] = ds;
        DoComboEditor(bc, ds.Tables[0], "DisplayMember", "ValueMember",
                   "PnlRef", cboPanelType, dtMainName, "relaylookupjoin1", "PnlRefText");

        // Paging stays on only when the bound list needs more than one page.
        cboPanelType.EnablePaging = cboPanelType.PageCount > 1;

        DataTable dt = _controller.GetListResultSet("manprivlist");
        // The manual privilege list is translated in place on its DisplayMember column before it
        // is bound.
        LanguageLoader.TranslateTable(dt, "List", "DisplayMember");

        DoComboEditor(bc, dt, "DisplayMember", "ValueMember",
                   "ManualPriv", cboManualControlPrivillage, dtMainName, "relaylookupjoin1", "ManualPrivText");
        // Loads the partition choices for this object and keeps the ids that were checked at load
        // time on the controller. The save step compares them with the ids checked then.
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        // The schedule lookup is translated and then cached in Session["mtimezonlookup"] for later
        // postbacks.
        DataSet dstz = _controller.DelayLookup_DataSet("mtimezonlookup");
        LanguageLoader.TranslateTable(dstz.Tables[0], "List", "DisplayMember");
        Session["mtimezonlookup"] = dstz;
        SetDropDownPagingSetting(cboTrackSchedule);
        DoComboEditor(bc, dstz.Tables[0], "DisplayMember", "ValueMember",
                    "TrackTz", cboTrackSchedule, dtMainName, "relaylookupjoin1", "TrackTzText");
        cboTrackSchedule.EnablePaging = cboTrackSchedule.PageCount > 1;

        SetUpControls(neEnergizeTime, bc, dtMainName, "RelTime");
        SetUpControls(chkEnabled, bc, dtMainName, "Enabled");
        SetUpControls(chkoffstateEnergized, bc, dtMainName, "NormOn");
        SetUpControls(chkAlertOnChange, bc, dtMainName, "XactRpt");
        SetUpControls(chkAlertRequiresResponse, bc, dtMainName, "RespReq");
        SetUpControls(chkDialuponChange, bc, dtMainName, "Dialup");
        SetUpControls(neAlertPriority, bc, dtMainName, "Priority");
        SetUpControls(txtLocation, bc, dtMainName, "Location");
        SetUpControls(txtRemarks, bc, dtMainName, "Remarks");

        // Chooses the panel number: the selected value, or else the first item's value, or else
        // "0" when the list is empty. For example, with nothing selected and a first item of "3",
        // panelReference becomes 3.
        int panelReference = Convert.ToInt32(string.IsNullOrEmpty(cboPanelType.SelectedValue) ? (cboPanelType.Items.Count > 0 ? cboPanelType.Items[0].Value : "0") : cboPanelType.SelectedValue);
        // For an existing relay, the panel record is looked up. When its PanelType is greater than
        // 100, the off-state and dialup checkboxes are hidden.
        if (!AddingNew)
        {
            DataSet panelDataSet = ClientData.GetPanelFromNumber(panelReference);
            if (null != panelDataSet && panelDataSet.Tables.Count > 0 && panelDataSet.Tables[0].Rows.Count > 0)
            {
                bool isWirelessLockPanelType = MiscUtils.CheckIntNull("PanelType", panelDataSet.Tables[0].Rows[0]) > 100;
                HideControlsForWirelessLock(isWirelessLockPanelType);
            }
        }
        // The security map built by SetSecurityKeys is read back from ViewState. General field
        // rules are applied first, then the rules that depend on the loaded checked partitions.
        FieldSecurity security = ViewState["fieldSecurity"] as FieldSecurity;
        // Setting field securities
        if (security != null)
        {
            // Apply all securities
            security.ApplySecurity();
            security.CheckedPartitionList = LoadedCheckedPartitionList;
            security.ApplySubPrivilegeLevelSecurity();
        }
        // When mapping is on, the facility map is drawn. If a "Map Viewer" level exists, it is
        // applied to the map_image element inside the map cell before the sub-privilege rules.
        if (IsMappingEnabled)
        {
            DisplayFacilityMap();
            // Apply map viewer security level
            if (security.SecurityLevels != null && security.SecurityLevels.ContainsKey("Map Viewer"))
            {
                HtmlGenericControl div = map_cell_image.FindControl("map_image") as HtmlGenericControl;
                if (div != null)
                {
                    FieldSecurityLevel mapSecurityLevel = security.SecurityLevels["Map Viewer"];
                    SetSecurityToHtmlControl(mapSecurityLevel, div);
                }
            }
            ApplySubPrivLevel(map_cell_image);
        }
        // A new relay gets an editable number and panel. The first panel is selected, and the
        // number editor is pre-filled with the next free relay number for that panel, which is
        // also stored as the controller's panel.
        if (AddingNew)
        {
            neRelayNo.ReadOnly = false;
            neRelayNo.Enabled = true;
            cboPanelType.Enabled = true;
            _controller.AddingNew = false;
            if (cboPanelType.Items.Count > 0)
            {
                cboPanelType.SelectedItemIndex = 0;
                neRelayNo.Value = _controller.GetNextPrimary(panelReference);
                _controller.PnlRef = panelReference;
            }
        }
        // The Map tab is hidden whenever mapping is disabled.
        tbRelays.Tabs[1].Hidden = !IsMappingEnabled;
        // Seeds the callback panel value so a number check made before the panel changes has a
        // panel to use.
        callback_PanelRef = _controller.PnlRef;
        Session["Relaydata"] = _controller.bc.WriteData;
    }
    #endregion

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {

        // Set the text for the lable in the master page
        Label pageNameLabel = (Label)Page.Master.FindControl("pageName");
        // Sets both the master page caption and the browser title to the translated "Relay
        // Insert/Update".
        pageNameLabel.Text = Page.Title = LanguageLoader.GetText("String_Relay") + " " + LanguageLoader.GetText("String_Insert") + "/" + LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/" + "relay.ico");

        ScreenDeviceType = 4;

        if (!Page.IsPostBack)
        {
            // An object id in the query string means edit mode; a malformed value makes the Guid
            // constructor throw. Without one, a new device is created with panel 1 as its default
            // and bound straight away.
            if (Request.QueryString["caObjectID"] != null)
            {
                CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.LoadObjectFromId(CurrentObjectId);
                FieldSecurity security = ViewState["fieldSecurity"] as FieldSecurity;
                if (security != null)
                    security.AddingNew = false;
            }
            else
            {
                FieldSecurity security = ViewState["fieldSecurity"] as FieldSecurity;
                if (security != null)
                    security.AddingNew = true;
                _controller.PnlRef = 1;
                CurrentObjectId = Controller.CurrentObjectId = _controller.CreateNewDevice();
                SetDataBindings();

            }
        }
        else
        {
            // On postbacks only the dropdowns are rebound; the controls keep their values through
            // view state.
            SetDropDownDataBindings();
        }
        Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");
        Guid objId = CurrentObjectId;
        // Toolbar buttons are turned off for read-only or access-controlled objects. They are also
        // turned off for a view-only level when editing an existing relay; a new relay keeps them
        // enabled at any other level.
        int securityLevel = GetSecurityLevel(objId.ToString(), ScreenDeviceType);
        switch (securityLevel)
        {
            case (int)VelriRex.KnownObjects.FieldSecurityLevel.ReadOnly:
            case (int)VelriRex.KnownObjects.FieldSecurityLevel.AccessControlled:
                break;
            default:
                if (AddingNew)
                {
                    return;
                }
                if (securityLevel != (int)VelriRex.KnownObjects.FieldSecurityLevel.ViewOnly)
                {
                    return;
                }
                break;
        }
        ConfigurationEditorToolBar1.EnableDisableButton(false);
    }

    /// <summary>
    /// The panel number used by client callbacks, kept in ViewState under "callback_panelref".
    /// </summary>
    public int callback_PanelRef
    {
        get { return Convert.ToInt32(ViewState["callback_panelref"].ToString()); }
        set { ViewState["callback_panelref"] = value; }
    }

    /// <summary>
    /// The relay number under check by the duplicate-number callback, kept in ViewState.
    /// </summary>
    public int callback_RelayNo
    {
        get { return Convert.ToInt32(ViewState["callback_RelayNo"].ToString()); }
        set { ViewState["callback_RelayNo"] = value; }
    }
    /// <summary>
    /// Records which kind of callback arrived: 1 asks for the next number, any other value asks
    /// whether a relay number is taken.
    /// </summary>
    private int _CallBackIndex;

    public int CallBackIndex
    {
        get { return _CallBackIndex; }
        set { _CallBackIndex = value; }
    }


    /// <summary>
    /// The argument is comma separated, and its second field selects the mode. "3,1" sets the panel
    /// to 3. "12,2,3" sets relay number 12 and panel 3 for a duplicate check.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        //reset all values and then set it on string thrown in on refreshing panel1
        string[] arrEventArgument = eventArgument.Split(',');
        CallBackIndex = Convert.ToInt32(arrEventArgument[1]);

        if (CallBackIndex == 1)
            callback_PanelRef = Convert.ToInt32(arrEventArgument[0]);
        else
        {
            callback_PanelRef = Convert.ToInt32(arrEventArgument[2]);
            callback_RelayNo = Convert.ToInt32(arrEventArgument[0]);

        }


    }

    /// <summary>
    /// Called by the callback framework after RaiseCallbackEvent; it returns the string built by
    /// neRelayNo_Check.
    /// </summary>
    public string GetCallbackResult()
    {
        return neRelayNo_Check();
    }

    /// <summary>
    /// The reply keeps the mode after a comma so the client can tell the replies apart. If the next
    /// free number for the panel is 5, mode 1 returns "5,1". Mode 2 returns "1,2" when the relay
    /// already exists and "0,2" when it does not.
    /// </summary>
    protected string neRelayNo_Check()
    {
        string result = null;
        if (CallBackIndex == 1)
            result = _controller.GetNextPrimary(Convert.ToInt32(callback_PanelRef)) + ",1";
        else
        {
            if (RelayController.Relay_Exists(callback_PanelRef, callback_RelayNo))
                result = 1 + ",2";
            else
                result = 0 + ",2";
        }
        return result;
    }

    /// <summary>
    /// Copies the form into WriteData before validating. The save stops with a message when
    /// CheckScheduleAssignedCount reports true for the controller's panel. If SaveChanges fails,
    /// its error text is shown and the session entries are kept.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
            return;
        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string errorMsg = null;

        BindDataFromControls(writeData);
        if (_controller.CheckScheduleAssignedCount(_controller.PnlRef))
        {
            ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
            return;
        }
        if (_controller.SaveChanges(writeData, ref errorMsg))
        {
            // After a successful save, the cached write data is dropped before the partition
            // membership is updated.
            Session.Remove("Relaydata");
            string results = string.Empty;
            List<Guid> checkedPartitionNoIds = GetCheckedPartitionIDs(cboPartitionGroup);
            if (AddingNew)
            {
                // A new relay is added to the checked partitions; any message returned is shown,
                // and the page stays.
                results = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionNoIds);
                if (!string.IsNullOrEmpty(results))
                {
                    ShowMessage(results);
                    return;
                }
            }
            else
            {
                // For an existing relay, the ids checked now are passed along with the ids checked
                // at load time.
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionNoIds, Controller.LoadedCheckedPartitionIds);
            }

            // Clears the cached lookups and the controller, sets the "IU" session flag, and leaves
            // for the relay browser.
            clearSessions();
            Session["IU"] = true;
            Response.Redirect("RelaysBrowser.aspx");
        }
        else
            ShowMessage(errorMsg);
    }

    /// <summary>
    /// Drops the session state and reloads the same URL as a fresh GET, so a new controller is
    /// created and the form loads again.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());

    }

    /// <summary>
    /// Relay number and panel are written only for a new relay, so an existing relay keeps both.
    /// When no panel item is selected, the controller's panel is used instead. The privilege and
    /// schedule columns change only when an item is selected. UTCOffset is refreshed on every save.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        // set values into parent table
        string dtMainName = writeData.MainTable;
        if (AddingNew)
        {
            writeData.Data.Tables[dtMainName].Rows[0]["RelNo"] = neRelayNo.Value;
            if (cboPanelType.SelectedItem != null)
                writeData.Data.Tables[dtMainName].Rows[0]["PnlRef"] = cboPanelType.SelectedValue;
            else
                writeData.Data.Tables[dtMainName].Rows[0]["PnlRef"] = _controller.PnlRef;
        }
        writeData.Data.Tables[dtMainName].Rows[0]["RelayName"] = txtRelayName.Text;
        if (cboManualControlPrivillage.SelectedItem != null)
            writeData.Data.Tables[dtMainName].Rows[0]["ManualPriv"] = cboManualControlPrivillage.SelectedValue;
        if (cboTrackSchedule.SelectedItem != null)
            writeData.Data.Tables[dtMainName].Rows[0]["TrackTz"] = cboTrackSchedule.SelectedValue;
        writeData.Data.Tables[dtMainName].Rows[0]["RelTime"] = neEnergizeTime.Value;
        writeData.Data.Tables[dtMainName].Rows[0]["Enabled"] = chkEnabled.Checked;
        writeData.Data.Tables[dtMainName].Rows[0]["NormOn"] = chkoffstateEnergized.Checked;
        writeData.Data.Tables[dtMainName].Rows[0]["XactRpt"] = chkAlertOnChange.Checked;
        writeData.Data.Tables[dtMainName].Rows[0]["RespReq"] = chkAlertRequiresResponse.Checked;
        writeData.Data.Tables[dtMainName].Rows[0]["Dialup"] = chkDialuponChange.Checked;
        writeData.Data.Tables[dtMainName].Rows[0]["Priority"] = neAlertPriority.Value;
        writeData.Data.Tables[dtMainName].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
        writeData.Data.Tables[dtMainName].Rows[0]["Location"] = txtLocation.Text;
        writeData.Data.Tables[dtMainName].Rows[0]["Remarks"] = txtRemarks.Text;
    }

    /// <summary>
    /// Passing true hides the two checkboxes and passing false shows them again.
    /// </summary>
    private void HideControlsForWirelessLock(bool b)
    {
        chkoffstateEnergized.Visible = !b;
        chkDialuponChange.Visible = !b;
    }

    /// <summary>
    /// Does nothing until a panel is selected. The panel number and relay number identify the
    /// device whose map image goes into the map cell. The map name and description then come from
    /// the first row of FacilityMapDS when it has any rows.
    /// </summary>
    private void DisplayFacilityMap()
    {
        if (string.IsNullOrEmpty(cboPanelType.SelectedValue))
            return;
        int deviceType = 2;
        int panelNumber = Convert.ToInt32(cboPanelType.SelectedValue);
        int deviceIdentifier = Convert.ToInt32(neRelayNo.Value);
        ShowFacilityMapImageWithDevice(deviceType, panelNumber, deviceIdentifier, map_cell_image);
        DataSet ds = FacilityMapDS;
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            txtFacilityMap.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapName"]);
            txtMapDescription.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapDescription"]);
        }
    }

    /// <summary>
    /// Method to clear session.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("panellookup");
        Session.Remove("mtimezonlookup");
        Session.Remove("Controller");
    }

    #endregion

    #region FieldSecuritySetup

    /// <summary>
    /// The screen key "Relays" names this screen both in the field security map and in the
    /// screen-level security lookup.
    /// </summary>
    private static string SecreenName
    {
        get { return "Relays"; }
    }

    /// <summary>
    /// Each label shares a key with its editor so both get the same rule. lblSeconds uses "Energize
    /// Time" as well. The finished map is kept in ViewState, so it has to be serializable.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity security = new FieldSecurity();
        security.ScreenKey = SecreenName;

        security.SetSecurityKey(lblRelayName, "Device Name");
        security.SetSecurityKey(txtRelayName, "Device Name");

        security.SetSecurityKey(lblRelayNo, "Relay #");
        security.SetSecurityKey(neRelayNo, "Relay #");
        security.SetSecurityKey(lblPanel, "Panel");
        security.SetSecurityKey(cboPanelType, "Panel");

        security.SetSecurityKey(lblManualControlPrivillage, "Manual Control Privilege");
        security.SetSecurityKey(cboManualControlPrivillage, "Manual Control Privilege");

        security.SetSecurityKey(Times, "Times");

        security.SetSecurityKey(lblTrackSchedule, "Track Schedule");
        security.SetSecurityKey(cboTrackSchedule, "Track Schedule");

        security.SetSecurityKey(lblEnergizeTime, "Energize Time");
        security.SetSecurityKey(neEnergizeTime, "Energize Time");
        security.SetSecurityKey(lblSeconds, "Energize Time");

        security.SetSecurityKey(chkEnabled, "Enabled");
        security.SetSecurityKey(chkoffstateEnergized, "Off-State Energized");
        security.SetSecurityKey(chkAlertOnChange, "Alert on Change");
        security.SetSecurityKey(chkAlertRequiresResponse, "Alert Requires Response");
        security.SetSecurityKey(chkDialuponChange, "Dialup on Change");

        security.SetSecurityKey(lblAlertPriority, "Alert Priority");
        security.SetSecurityKey(neAlertPriority, "Alert Priority");

        security.SetSecurityKey(lblLocation, "Location");
        security.SetSecurityKey(txtLocation, "Location");

        security.SetSecurityKey(lblRemarks, "Remarks");
        security.SetSecurityKey(txtRemarks, "Remarks");

        security.SetSecurityKey(txtFacilityMap, "Facility Map for This Device");
        security.SetSecurityKey(lblMapName, "Facility Map for This Device");

        security.SetSecurityKey(lblMapDescription, "Map Description");
        security.SetSecurityKey(txtMapDescription, "Map Description");

        // Device Partition Permission Management
        security.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        security.SetSecurityKey(cboPartitionGroup, "Partition Groups");

        ViewState["fieldSecurity"] = security;
    }

    /// <summary>
    /// Starts from the level granted for the "Relays" screen. Any object restriction level above
    /// zero for this object and device type overrides it with AccessControlled.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId))
        {
            int restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevel > 0)
                securityLevel = (int)FieldSecurityLevel.AccessControlled;
        }
        return securityLevel;
    }

    #endregion
}
