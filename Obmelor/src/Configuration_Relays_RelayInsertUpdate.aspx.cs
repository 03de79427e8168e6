/*
 * Code-behind for a page that creates or edits one relay record, binds its fields to editors, and
 * answers client callbacks that suggest or check relay numbers. A RelayController is created on
 * the first request and kept in Session["Controller"]; each postback restores it from there or
 * calls the master page's redirectToLogin. On the first request Page_Load either loads an existing
 * object from the caObjectID query value or creates a new device, and SetDataBindings fills the
 * editors from row 0 of the controller's main table, caching the panel and schedule lookups in
 * Session for later postbacks. Saving copies the editors back into that row, saves through the
 * controller, updates partition membership, clears the cached Session entries and redirects to the
 * relay browser.
 */
using System;
using System.Collections.Generic;
using VelriRex.KnownObjects;
using System.Data;
using VelriRex.Languages;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI.WebControls;
using Telratix.Common;
using System.Web.UI;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using VelriRex.BL.ClientDataHandler;


public partial class Configuration_Relays_RelayInsertUpdate : BasePage, System.Web.UI.ICallbackEventHandler
{
    /// <summary>
    /// This and the next four string fields hold localized texts that SetLanguageResource fills on
    /// the first request only; nothing stores them between requests, so on a postback they keep
    /// their empty initial value. Each is exposed through a get-only property.
    /// </summary>
    private string _relayName = string.Empty;

    public string RelayName
    {
        get
        { return _relayName; }
    }
    private string _panelNameRequired = string.Empty;

    public string PanelNameRequired
    {
        get
        { return _panelNameRequired; }
    }
    private string _relayAlreadyExist = string.Empty;

    public string RelayAlreadyExist
    {
        get
        { return _relayAlreadyExist; }
    }

    private string _save = string.Empty;

    public string Save
    {
        get
        { return _save; }
    }

    private string _cancel = string.Empty;

    public string Cancel
    {
        get
        { return _cancel; }
    }

    #region Event Handlers

    #region Page Events
    /// <summary>
    /// PreRender runs after Page_Load, so on the first request the localized captions are set after
    /// the data bindings are done.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
            SetLanguageResource();
    }

    /// <summary>
    /// Order matters: SetUpData must run first so _controller is set before anything uses it. The
    /// two drop-downs then get their data sources from the Session lookups on every request. The
    /// field security map is built only on the first request.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();



        cboTrackSchedule_InitializeDataSource(cboTrackSchedule, EventArgs.Empty);
        cboPanelType_InitializeDataSource(cboPanelType, EventArgs.Empty);
        if (!IsPostBack)
            SetSecurityKeys();




    }

    /// <summary>
    /// Binds the panel drop-down to the default view of the first table in the Session
    /// "panellookup" DataSet. It does nothing until SetDataBindings has stored that DataSet, so on
    /// the first request of a new page the combo gets no source here.
    /// </summary>
    void cboPanelType_InitializeDataSource(object sender, EventArgs e)
    {
        if (Session["panellookup"] != null)
        {
            cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0].DefaultView;
        }
    }

    /// <summary>
    /// Same as the panel handler, for the "mtimezonlookup" DataSet and the track schedule
    /// drop-down.
    /// </summary>
    void cboTrackSchedule_InitializeDataSource(object sender, EventArgs e)
    {
        if (Session["mtimezonlookup"] != null)
        {
            cboTrackSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0].DefaultView;
        }
    }

    /// <summary>
    /// Controller shared across requests through Session["Controller"]; SetUpData sets it before
    /// the rest of the page reads it.
    /// </summary>
    private RelayController _controller;

    public RelayController Controller
    {
        get
        { return _controller; }
    }

    /// <summary>
    /// On a postback the controller must already be in Session; otherwise redirectToLogin is called
    /// and _controller stays null, which ConfigurationEditorToolBar1_OnSave checks for. On the
    /// first request a new controller replaces any earlier one in Session, and its setDataBindings
    /// event is wired to SetDataBindings. The handler is attached only here, so postbacks that
    /// restore the controller do not attach it again.
    /// </summary>
    private void SetUpData()
    {



        if (IsPostBack)
        {
            if (Session["Controller"] != null &&
                        Session["Controller"] is RelayController)
            {
                _controller = (RelayController)Session["Controller"];
            }
            else
            {
                ((MasterPage)Master).redirectToLogin();

            }
        }
        else
        {
            _controller = new RelayController();
            Session["Controller"] = _controller;
            Controller.setDataBindings += new Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
        }

    }

    /// <summary>
    /// Each validation text has the form "&lt;validation failed&gt;: &lt;words&gt;", built from
    /// separate resource keys; for example, the relay-name text joins the Relay, Name and
    /// IsRequired texts with spaces. The tab captions need tabs 0, 1 and 2 to exist on tbRelays.
    /// </summary>
    private void SetLanguageResource()
    {
        _relayName = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_Relay") + " " + LanguageLoader.GetText("String_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        _panelNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_Panel_Name") + " " + LanguageLoader.GetText("String_IsRequired"));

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
        lblManualControlPrivillage.Text = LanguageLoader.GetText("String_ManualControlPrivilege");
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
    /// Postback counterpart of the init-time binding: it assigns the lookup tables themselves
    /// rather than their views and lets SetDropDownField configure each combo. If a Session entry
    /// is missing, that combo is left as it was.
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
    /// Runs only when the controller has a business object with write data, and every field reads
    /// row 0 of the main table, so that row must exist. The panel and schedule lookups are fetched
    /// fresh and cached in Session so that later postbacks can rebind the combos without asking the
    /// controller. The manual-privilege and schedule lists have their DisplayMember column
    /// translated before binding.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc != null && _controller.bc.WriteData != null)
        {

            // Set before LoadPartitionts reads it; Page_Load sets the same value.
            ScreenDeviceType = 4;

            BusinessLayerClass bl = _controller.bc;

            DataSet ds = _controller.bc.WriteData.Data;
            string mainTable = _controller.bc.WriteData.MainTable;

            int trackTz = Convert.ToInt32(ds.Tables[mainTable].Rows[0]["TrackTz"]); 
            SetUpControls(neRelayNo, bl, mainTable, "RelNo");
            SetUpControls(txtRelayName, bl, mainTable, "RelayName");
            SetDropDownPagingSetting(cboPanelType);
            DataSet panellookup = _controller.DelayLookup_DataSet("panellookupwithoutlock");
            Session["panellookup"] = panellookup;
            DoComboEditor(bl, panellookup.Tables[0], "DisplayMember", "ValueMember", "PnlRef", cboPanelType, mainTable, "relaylookupjoin1", "PnlRefText");
            // Paging is switched on only when the bound list spans more than one page.
            cboPanelType.EnablePaging = (cboPanelType.PageCount > 1);

            DataTable dtManPrvList = _controller.GetListResultSet("manprivlist");
            LanguageLoader.TranslateTable(dtManPrvList, "List", "DisplayMember");
            DoComboEditor(bl, dtManPrvList, "DisplayMember", "ValueMember", "ManualPriv", cboManualControlPrivillage, mainTable, "relaylookupjoin1", "ManualPrivText");
            LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
            // Keeps the partition IDs checked at load time on the controller, so a later save can
            // compare them with the new selection in UpdatePartitionNoIds.
            _controller.LoadedCheckedPartitionIds = this.LoadedCheckedPartitionIds;
            DataSet mtimezonlookup = _controller.DelayLookup_DataSet("mtimezonlookup"); LanguageLoader.TranslateTable(mtimezonlookup.Tables[0], "List", "DisplayMember");
            Session["mtimezonlookup"] = mtimezonlookup;
            SetDropDownPagingSetting(cboTrackSchedule);
            DoComboEditor(bl, mtimezonlookup.Tables[0], "DisplayMember", "ValueMember", "TrackTz", cboTrackSchedule, mainTable, "relaylookupjoin1", "TrackTzText");
            cboTrackSchedule.EnablePaging = (cboTrackSchedule.PageCount > 1);
            SetUpControls(neEnergizeTime, bl, mainTable, "RelTime");
            SetUpControls(chkEnabled, bl, mainTable, "Enabled");
            SetUpControls(chkoffstateEnergized, bl, mainTable, "NormOn");
            SetUpControls(chkAlertOnChange, bl, mainTable, "XactRpt");
            SetUpControls(chkAlertRequiresResponse, bl, mainTable, "RespReq");
            SetUpControls(chkDialuponChange, bl, mainTable, "Dialup");
            SetUpControls(neAlertPriority, bl, mainTable, "Priority");
            SetUpControls(txtLocation, bl, mainTable, "Location");
            SetUpControls(txtRemarks, bl, mainTable, "Remarks");

            // Picks the panel ID used below: the selected value, else the first item's value, else
            // "0". For example, with nothing selected and a first item valued "3", panelId is 3;
            // with an empty list it is 0. Convert.ToInt32 throws if the chosen value is not
            // numeric.
            var sltVal = (string.IsNullOrEmpty(cboPanelType.SelectedValue)) ? (cboPanelType.Items.Count > 0 ? cboPanelType.Items[0].Value : "0") : cboPanelType.SelectedValue;
            int panelId = Convert.ToInt32(sltVal);
            // For an existing relay the panel record is looked up. A PanelType above 100 (e.g.
            // 120) makes b true and hides the off-state-energized and dial-up checkboxes, while
            // 100 or less shows them. A null or empty result leaves the controls as they are.
            if (!AddingNew)
            {
                DataSet ds1 = ClientData.GetPanelFromNumber(panelId);
                if (ds1 != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                {
                    bool b = Convert.ToInt32(MiscUtils.CheckIntNull("PanelType", ds1.Tables[0].Rows[0])) > 100;
                    HideControlsForWirelessLock(b);
                }

            }

            // The FieldSecurity stored by SetSecurityKeys is applied after all bindings, so it
            // acts on the bound controls. The partition list must be set before
            // ApplySubPrivilegeLevelSecurity runs.
            FieldSecurity security = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (security != null)
             {             
                security.ApplySecurity();
                security.CheckedPartitionList = LoadedCheckedPartitionList;
                security.ApplySubPrivilegeLevelSecurity();
            }
            // The map image gets the "Map Viewer" security level only when the security map has
            // that key and the cell holds a map_image element.
            if (IsMappingEnabled)
            {
                DisplayFacilityMap();
                if (security != null && security.SecurityLevels != null && security.SecurityLevels.ContainsKey("Map Viewer"))
                {
                    HtmlGenericControl lbldetails = map_cell_image.FindControl("map_image") as HtmlGenericControl;
                    if (lbldetails != null)
                    {
                        FieldSecurityLevel securityLevel = security.SecurityLevels["Map Viewer"];
                        SetSecurityToHtmlControl(securityLevel, lbldetails);
                    }
                }

                ApplySubPrivLevel(map_cell_image);
            }


            // For a new relay, the relay number and panel become editable, the first panel is
            // selected and the relay number is prefilled with the next free number for panelId.
            // The controller's AddingNew flag is reset to false. With an empty panel list, the
            // number and the controller's PnlRef stay unchanged.
            if (AddingNew)
            {
                neRelayNo.ReadOnly = false;
                neRelayNo.Enabled = true; cboPanelType.Enabled = true;
                _controller.AddingNew = false;
                if (cboPanelType.Items.Count > 0)
                {
                    cboPanelType.SelectedItemIndex = 0;
                    neRelayNo.Value = _controller.GetNextPrimary(panelId);
                    _controller.PnlRef = panelId;

                }

            }

            // The map tab is shown only when mapping is enabled. The controller's panel is stored
            // in ViewState as the default for callbacks. The write data is kept in
            // Session["Relaydata"], which a successful save removes.
            tbRelays.Tabs[1].Hidden = !IsMappingEnabled;
            callback_PanelRef = _controller.PnlRef;
            Session["Relaydata"] = _controller.bc.WriteData;
        }
    }




    /// <summary>
    /// The title and icon are set on every request. On the first request the caObjectID query value
    /// decides between edit and insert: a present value is parsed as a Guid (a malformed value
    /// throws FormatException) and loaded by the controller. Otherwise a new device is created with
    /// panel reference 1 and bound directly. Postbacks only rebind the drop-downs.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        ((Label)(this.Page.Master.FindControl("pageName"))).Text = this.Title = LanguageLoader.GetText("String_Relay") + " " + LanguageLoader.GetText("String_Insert") + "/" + LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/relay.ico");
        ScreenDeviceType = 4;
        if (!this.Page.IsPostBack)
        {
            FieldSecurity security = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (Request.QueryString["caObjectID"] != null)
            {
                Guid id = new Guid(Request.QueryString["caObjectID"].ToString());
                CurrentObjectId = Controller.CurrentObjectId = id;
                _controller.LoadObjectFromId(CurrentObjectId);
                if (security != null)
                {
                    security.AddingNew = false;
                }



            }
            else
            {
                if (security != null)
                {
                    security.AddingNew = true;
                }


                _controller.PnlRef = 1;
                Guid guid = Controller.CurrentObjectId = _controller.CreateNewDevice();
                CurrentObjectId = guid;

                // The insert path calls SetDataBindings itself; the edit path does not call it
                // here.
                SetDataBindings();

            }
        }
        else
        {
            SetDropDownDataBindings();
        }

        // The returned script string is discarded. The call is made so the page emits the client
        // callback support that the ClientCallback handler relies on.
        this.Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");


        // The toolbar buttons are disabled for levels 4 and 99 in every case, and for level 5 only
        // when editing an existing relay; any other level leaves them untouched. For example,
        // level 5 while adding a new relay keeps the buttons as they are.
        int securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);
        switch (securityLevel)
        {
            case 4:
            case 99:
                ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
            default:
                if (!AddingNew && securityLevel == 5)
                    ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
        }

    }


    /// <summary>
    /// Panel number kept in ViewState for the callback check. The getter calls ToString on the
    /// stored value, so the key must first be set by SetDataBindings or RaiseCallbackEvent.
    /// </summary>
    public int callback_PanelRef
    {
        get
        {
            return (Convert.ToInt32(ViewState["callback_panelref"].ToString()));
        }
        set
        {
            ViewState["callback_panelref"] = value;
        }
    }

    /// <summary>
    /// Relay number for the existence check; only RaiseCallbackEvent sets it, and it must be set
    /// before it is read.
    /// </summary>
    public int callback_RelayNo
    {
        get
        {
            return (Convert.ToInt32(ViewState["callback_RelayNo"].ToString()));
        }
        set
        {
            ViewState["callback_RelayNo"] = value;
        }
    }
    /// <summary>
    /// Held only in a field: within one callback request, RaiseCallbackEvent sets it and
    /// GetCallbackResult reads it on the same page instance, so it need not survive between
    /// requests.
    /// </summary>
    private int _CallBackIndex;

    public int CallBackIndex
    {
        get
        {
            return _CallBackIndex;
        }
        set
        {
            _CallBackIndex = value;
        }
    }

    /// <summary>
    /// The argument is comma-separated, and field 1 picks the mode. Mode 1 expects "panel,1"; for
    /// example, "7,1" sets the panel to 7. Any other mode expects "relayNo,mode,panel"; for
    /// example, "12,2,7" sets relay number 12 on panel 7. Missing or non-numeric fields throw.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        string[] callBackvalues = eventArgument.Split(',');
        CallBackIndex = Convert.ToInt32(callBackvalues[1]);
        if (CallBackIndex == 1)//pnlref
        {
            callback_PanelRef = Convert.ToInt32(callBackvalues[0]);

        }
        else
        {
            callback_PanelRef = Convert.ToInt32(callBackvalues[2]);
            callback_RelayNo = Convert.ToInt32(callBackvalues[0]);

        }

    }

    /// <summary>
    /// Returns the reply that neRelayNo_Check builds from the values RaiseCallbackEvent just
    /// stored.
    /// </summary>
    public string GetCallbackResult()
    {
        return (neRelayNo_Check());


    }
    #endregion


    /// <summary>
    /// The reply has the form "value,mode". Mode 1 returns the next free relay number on the panel,
    /// e.g. "5,1". Every other mode returns "1,2" when the panel already has that relay number and
    /// "0,2" when it does not, so the second field is 2 whatever mode value was sent.
    /// </summary>
    protected string neRelayNo_Check()
    {

        string CBstring = null;
        if (CallBackIndex == 1)
        {
            CBstring = _controller.GetNextPrimary(Convert.ToInt32(callback_PanelRef)).ToString() + ",1";
        }
        else
        {
            if (RelayController.Relay_Exists(callback_PanelRef, callback_RelayNo))
            {
                CBstring = "1,2";
            }
            else
            { CBstring = "0,2"; }

        }
        return CBstring;
    }

    /// <summary>
    /// The editors are copied into the write data first, so both the schedule-count check and the
    /// save see the entered values. A true schedule-count check shows a message and stops without
    /// saving. After a successful save, a new relay is added to the checked partitions; an error
    /// there is shown and stops before Session is cleared and before the redirect. An existing
    /// relay has its partitions updated against the IDs loaded earlier.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {

        if (_controller == null)
            return;

        BusinessLayerDataClass writeData = _controller.bc.WriteData;

        string message = null;

        BindDataFromControls(writeData);

        if (_controller.CheckScheduleAssignedCount(_controller.PnlRef))
        {
            ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));

            return;
        }

        if (_controller.SaveChanges(writeData, ref message))
        {

            Session.Remove("Relaydata");
            string error_msg = string.Empty;

            List<Guid> sensorCheckedPartitionIds = GetCheckedPartitionIDs(cboPartitionGroup);
            if (AddingNew)
            {
                error_msg = Obmelor.Web.Controllers.BaseController.AddToPartition(Controller.CurrentObjectId, sensorCheckedPartitionIds);
                if (!string.IsNullOrEmpty(error_msg))
                {
                    ShowMessage(error_msg);
                    return;
                }
            }
            else
            {
                Obmelor.Web.Controllers.BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, sensorCheckedPartitionIds, Controller.LoadedCheckedPartitionIds);
            }
            clearSessions();

            Session["IU"] = true;
            Response.Redirect("RelaysBrowser.aspx");
            return;

        }
        // Reached only when SaveChanges returns false; shows the message it returned through the
        // ref parameter.
        ShowMessage(message);
    }

    /// <summary>
    /// Clears the cached controller and lookups, then reloads the same URL, so the next request is
    /// a first request and starts again from the stored data.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {

        clearSessions();
        Response.Redirect(this.Page.Request.Url.ToString());
    }
    #endregion
    #region Private methods

    private System.Guid guid = System.Guid.Empty;

    /// <summary>
    /// Writes into row 0 of the main table. The relay number and panel are written only for a new
    /// relay; with no panel item selected, the panel falls back to the controller's PnlRef. Manual
    /// privilege and track schedule are written only when an item is selected; otherwise the row
    /// keeps its earlier value. UTCOffset is refreshed on every call.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string mainTable = writeData.MainTable;

        if (AddingNew)
        {
            writeData.Data.Tables[mainTable].Rows[0]["RelNo"] = neRelayNo.Value;
            if (cboPanelType.SelectedItem != null)
                writeData.Data.Tables[mainTable].Rows[0]["PnlRef"] = cboPanelType.SelectedValue;
            else
                writeData.Data.Tables[mainTable].Rows[0]["PnlRef"] = _controller.PnlRef;
        }

        writeData.Data.Tables[mainTable].Rows[0]["RelayName"] = txtRelayName.Text;
        if (cboManualControlPrivillage.SelectedItem != null)
            writeData.Data.Tables[mainTable].Rows[0]["ManualPriv"] = cboManualControlPrivillage.SelectedValue;

        if (cboTrackSchedule.SelectedItem != null)
            writeData.Data.Tables[mainTable].Rows[0]["TrackTz"] = cboTrackSchedule.SelectedValue;

        writeData.Data.Tables[mainTable].Rows[0]["RelTime"] = neEnergizeTime.Value;
        writeData.Data.Tables[mainTable].Rows[0]["Enabled"] = chkEnabled.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["NormOn"] = chkoffstateEnergized.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["XactRpt"] = chkAlertOnChange.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["RespReq"] = chkAlertRequiresResponse.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["Dialup"] = chkDialuponChange.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["Priority"] = neAlertPriority.Value;
        writeData.Data.Tables[mainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

        writeData.Data.Tables[mainTable].Rows[0]["Location"] = txtLocation.Text;
        writeData.Data.Tables[mainTable].Rows[0]["Remarks"] = txtRemarks.Text;


    }

    /// <summary>
    /// True hides the off-state-energized and dial-up checkboxes; false shows them.
    /// </summary>
    private void HideControlsForWirelessLock(bool b)
    {
        chkoffstateEnergized.Visible = !b;

        chkDialuponChange.Visible = !b;
    }

    /// <summary>
    /// Needs a selected panel; otherwise nothing is shown. The map image is requested with the
    /// selected panel ID and the relay number. The name and description are then taken from the
    /// first row of FacilityMapDS when it has one; otherwise the text boxes keep their content.
    /// </summary>
    private void DisplayFacilityMap()
    {
        if (String.IsNullOrEmpty(cboPanelType.SelectedValue))
        {
            return;
        }
        int type = 2;
        int id = System.Convert.ToInt32(cboPanelType.SelectedValue);
        int deviceId = System.Convert.ToInt32(neRelayNo.Value);
        ShowFacilityMapImageWithDevice(type, id, deviceId, map_cell_image);
        DataSet ds = FacilityMapDS;
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            txtFacilityMap.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapName"]);
            txtMapDescription.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapDescription"]);
        }
    }

    /// <summary>
    /// Removes the Session entries shared by this page's requests; Session["Relaydata"] is not
    /// among them.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("panellookup");
        Session.Remove("mtimezonlookup");
        Session.Remove("Controller");
    }

    #region Setting Security

    /// <summary>
    /// Screen key shared by SetSecurityKeys and GetSecurityLevel.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Relays";
        }
    }

    /// <summary>
    /// Maps each label and its editor to the same field key, so both follow one security setting;
    /// the energize-time key covers the label, the editor and the seconds label. The map is stored
    /// in ViewState, and Page_Load and SetDataBindings read it back later in the same request.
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
        security.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        security.SetSecurityKey(cboPartitionGroup, "Partition Groups");



        this.ViewState["fieldSecurity"] = security;



    }

    /// <summary>
    /// Gets the security level.
    /// </summary>
    /// <param name="caObjectId">The ca object id.</param>
    /// <param name="screenDeviceType">Type of the screen device.</param>
    /// <returns></returns>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen's level and replaces it with SecurityExceptionLevel when the
        // object's restriction level is above 0. An empty object ID skips the restriction check.
        int securityLevel = GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            int restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);

            if (restrictionLevel > 0)
                securityLevel = SecurityExceptionLevel;
        }

        return securityLevel;
    }

    #endregion
    #endregion
}
