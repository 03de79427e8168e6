/*
 * Code-behind for a Web Forms page that creates or edits one TELRATIX area record through a
 * TELRATIXAreasController that lives in session under "Controller". OnInit restores that
 * controller on postbacks, or builds a new one on first load, before Page_Load or any event
 * handler runs. Page_Load then loads the record named in the query string, or creates a new
 * device. SetDataBindings copies row 0 of the controller's main write table into the controls,
 * fills the panel, relay, partition and event-definition lists, and applies the FieldSecurity kept
 * in ViewState. Saving runs the reverse copy through BindDataFromControls, persists through the
 * controller, notifies the server, updates partitions, clears the session entry and redirects to
 * the browser page.
 */
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Messaging;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.LayoutControls;

public partial class Configuration_TELRATIX_TELRATIXAreasInsertUpdate : BasePage
{
    #region  Variables And Properties

    /// <summary>
    /// These localized strings are filled only by SetLanguageResource, which runs on the first
    /// request alone. On postbacks they stay string.Empty, because a new page instance is built for
    /// every request.
    /// </summary>
    String _deviceNameRequired = string.Empty;
    string _save = string.Empty;
    string _cancel = string.Empty;
    string deleteDetailPrompt = string.Empty;

    /// <summary>
    /// Read-only. Holds "&lt;validation failed&gt;: &lt;device name&gt; &lt;is required&gt;" after
    /// SetLanguageResource has run, and is empty before that.
    /// </summary>
    public string DeviceNameRequired
    {
        get { return this._deviceNameRequired; }
    }

    public string Save { get { return this._save; } }
    public string Cancel { get { return this._cancel; } }

    public string DeleteDetailPrompt
    {
        get { return deleteDetailPrompt; }
        set { deleteDetailPrompt = value; }
    }

    public string NullValueCheck { get; set; }
    /// <summary>
    /// Looked up on every read instead of being cached in a field, so unlike the strings above it
    /// also has a value during postbacks.
    /// </summary>
    public string EmptyRowTemplateMsg { get { return LanguageLoader.GetText("Mapping_SearchResult"); } }

    /// <summary>
    /// Assigned in SetUpData on every request, either freshly built or taken from session. Every
    /// data method here reads and writes through it.
    /// </summary>
    TELRATIXAreasController _controller;

    public TELRATIXAreasController Controller { get { return this._controller; } }
    /// <summary>
    /// The same string is used as the screen key for GetSecurityLevel, FieldSecurity.ScreenKey and
    /// ApplyControlsPriv, so all three look up the same security entries.
    /// </summary>
    private static String SecreenName { get { return "TELRATIX Areas"; } }

    #endregion

    #region  Set Up Data

    /// <summary>
    /// Chooses where the controller comes from. A postback, or a first request with
    /// Type=AjaxPanelUsersDelete, reuses the one in session. Any other first request builds a new
    /// controller and replaces the session entry.
    /// </summary>
    private void SetUpData()
    {
        if (Page.IsPostBack)
            FillControllerFromSession();
        else
        {
            if (Request.QueryString["Type"] == "AjaxPanelUsersDelete")
            {
                FillControllerFromSession();
            }
            else
            {
                _controller = new TELRATIXAreasController();

                Session["Controller"] = (BaseController)(_controller);

                // The binding callback is attached only when the controller is created. A
                // controller reused from session keeps the handler it already had.
                _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
            }
        }
    }

    private void FillControllerFromSession()
    {
        // The type check guards the cast. A missing controller and a controller of another
        // screen's type both lead to the login redirect instead of an exception.
        if (Session["Controller"] != null && Session["Controller"] is TELRATIXAreasController)
            this._controller = (TELRATIXAreasController)(Session["Controller"]);
        else
            ((MasterPage)(this.Master)).redirectToLogin();
    }
    #endregion

    #region Set Language Resource & Bindings
    /// <summary>
    /// Called only from Page_PreRender on the first request. The tab assignments at the end assume
    /// tbPanel has at least two tabs.
    /// </summary>
    private void SetLanguageResource()
    {
        deleteDetailPrompt = LanguageLoader.GetText("String_DeleteDetailPrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        _deviceNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_Device_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        this._save = LanguageLoader.GetText("String_Toolbar_Save");
        this._cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        lblAlarmPanel.Text = LanguageLoader.GetText("String_Alarm_Panel");
        lblAreaNo.Text = LanguageLoader.GetText("String_Area_Number");
        chkConfigured.Text = LanguageLoader.GetText("String_Configured");
        lblAreaType.Text = LanguageLoader.GetText("TelratixAreaView_Area_Type");
        lblManualControlPriv.Text = LanguageLoader.GetText("String_ManualControlPrivilege");
        chkUseRelayControl.Text = LanguageLoader.GetText("TelratixAreaView_UseRelayControl");
        chkUseAccessControlPanel.Text = LanguageLoader.GetText("TelratixAreaView_UseAccessControlPanel");
        lblPanel.Text = LanguageLoader.GetText("String_Panel");
        lblRelay.Text = LanguageLoader.GetText("String_Relay");
        lnkApplyToAll.Text = LanguageLoader.GetText("String_ApplytoAll");

        tbPanel.Tabs[0].Text = LanguageLoader.GetText("String_General");
        tbPanel.Tabs[1].Text = LanguageLoader.GetText("String_EventDefinitions");
    }

    /// <summary>
    /// Returns without doing anything when the controller has no business class or no write data.
    /// Otherwise it reads row 0 of the main table, so that table must hold at least one row.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null) return;

        BusinessLayerClass blc = _controller.bc;
        DataSet ds = _controller.bc.WriteData.Data;
        string tableName = _controller.bc.WriteData.MainTable;

        SetUpControls(this.txtDeviceName, blc, tableName, "AreaName");
        SetUpControls(this.cboAlarmPanel, blc, tableName, "AlarmPanelID");
        SetUpControls(this.neAreaNo, blc, tableName, "AreaNumber");
        SetUpControls(this.chkConfigured , blc, tableName, "AreaConfigured");
        SetUpControls(this.cboAreaType, blc, tableName, "alarmAreaType");
        SetUpControls(this.cboManualControlPriv, blc, tableName, "ManualPriv");
        SetUpControls(this.chkUseRelayControl, blc, tableName, "UseRelayControl");
        SetUpControls(this.chkUseAccessControlPanel, blc, tableName, "IsAccessControlPanel");
        // The panel list has to be filled before a saved panel can be selected. SetRelays has to
        // run after that selection, because the relays it loads depend on the selected panel.
        SetPanel();
        // Only positive ids are looked up. If the id is not among the loaded items, the combo
        // keeps whatever selection it already had.
        int panelid = MiscUtils.CheckIntNull("RelayControlPanel", blc.WriteData.Data.Tables[tableName].Rows[0]);
        if (panelid > 0)
        {
            DropDownItem item = cboPanel.Items.FindItemByValue(panelid.ToString());
            if (item != null)
                cboPanel.SelectedItemIndex = item.Index;
        }

        // SetRelays empties cboRelay, so the saved relay can be selected only after this call.
        SetRelays();

        int relayid = MiscUtils.CheckIntNull("RelayControlRelay", blc.WriteData.Data.Tables[tableName].Rows[0]);
        if (relayid > 0)
        {
            DropDownItem item1 = cboRelay.Items.FindItemByValue(relayid.ToString());
            if (item1 != null)
                cboRelay.SelectedItemIndex = item1.Index;
        }

        // The partition ids that were checked at load time are stored on the controller. When an
        // existing record is saved, UpdatePartitionNoIds compares the new selection against this
        // list.
        LoadPartitionts(cboPartitionGroup, this.ScreenDeviceType, this._controller.CurrentObjectId);
        _controller.LoadedCheckedPartitionIds = this.LoadedCheckedPartitionIds;

        SetupEventDefinitionsGrid("napcoareaeventdefgrid1");

        // The FieldSecurity object was created by SetSecurityKeys on the first request and kept in
        // ViewState. If it is absent, no field-level security is applied.
        FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fs != null)
        {
            fs.ApplySecurity();
            fs.CheckedPartitionList = this.LoadedCheckedPartitionList;
            fs.ApplySubPrivilegeLevelSecurity();
        }

        // Called directly with null arguments so that the relay panel's visibility matches the
        // checkbox value that was just bound.
        chkUseRelayControl_OnCheckedChanged(null, null);

        // When an existing area is edited, the alarm panel and area number are locked. These are
        // the values that arrive as alarmPanelId and areaNumber in the query string.
        if (!AddingNew)
            cboAlarmPanel.Enabled = neAreaNo.Enabled = false;

        // Runs last so that the privilege rule for pnlAccessControl is applied after field
        // security and after the visibility toggle.
        ApplyControlsPrivAfter();
    }
    #endregion

    /// <summary>
    /// Labels are localized only on the first request. Later requests keep the text through the
    /// controls' view state, while plain fields such as _save stay empty.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// SetUpData runs here, before Page_Load and before postback event handlers, so _controller is
    /// ready for all of them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();

        if (!IsPostBack)
        {
            // The security keys are built once and carried in ViewState across postbacks.
            SetSecurityKeys();
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on every request, because GetSecurityLevel below and LoadPartitionts in
        // SetDataBindings both read it.
        this.ScreenDeviceType = (int)DeviceTypes.TELRATIX_AREAS;
        ((Label)this.Page.Master.FindControl("pageName")).Text = Title = string.Format("{0} {1}/{2}", LanguageLoader.GetText("String_TELRATIX_Areas"), LanguageLoader.GetText("String_Insert"), LanguageLoader.GetText("Mapping_Update"));
        ((MasterPage)(this.Master)).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/telratix_new.ico");
        // Both redirects pass true, which ends the response. A system without Telratix goes to
        // personnel search, and a request with no query string goes to the areas browser.
        if (!IsPostBack)
        {
            LoadWorkstationSystemSettings();
            if (!ClientData.UseTelratix())
                Response.Redirect("~/Access/Personnel/PersonnelSearch.aspx", true);
            else if (Request.QueryString.Count == 0)
                Response.Redirect("TELRATIXAreasBrowser.aspx", true);

            FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;

            // Edit path. The alarmPanelId and areaNumber query values are also required: if either
            // is missing, ToString on the null value throws, and a non-numeric value makes
            // Convert.ToInt32 throw.
            if (Request.QueryString["caObjectID"] != null)
            {
                CurrentObjectId = (Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString()));
                _controller.PnlNo = Convert.ToInt32(Request.QueryString["alarmPanelId"].ToString());
                _controller.ZENMEZONo = Convert.ToInt32(Request.QueryString["areaNumber"].ToString());
                _controller.LoadObjectFromId(CurrentObjectId);

                if (fs != null)
                    fs.AddingNew = false;
            }
            else
            {
                // New path. CreateNewDevice supplies the id, and the controls are bound at once
                // from the new write data.
                if (fs != null)
                    fs.AddingNew = true;

                CurrentObjectId = (Controller.CurrentObjectId = _controller.CreateNewDevice());
                SetDataBindings();
            }
        }

        // Evaluated on every request, postbacks included. Levels 4 and 99 always disable the
        // toolbar. Level 5 disables it only when editing, and any other level leaves it enabled.
        // For example, level 5 while adding keeps the toolbar enabled, but level 5 while editing
        // disables it.
        int level = BasePage.GetSecurityLevel(SecreenName, CurrentObjectId.ToString(), this.ScreenDeviceType);

        switch(level)
        {
            case 4:
            case 99:
                ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
            default:
                if (AddingNew)
                    break;
                
                if (level != 5)
                    break;

                ConfigurationEditorToolBar1.EnableDisableButton(false);

                break;
        }
    }

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
            return;

        // At least one partition must be selected, otherwise nothing is saved.
        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("OperatorView_AtLeastOnePartition"));
            return;
        }

        // The checked partition ids are read before saving, because the partition update after a
        // successful save needs them.
        List<Guid> tmpList = GetCheckedPartitionIDs(cboPartitionGroup);

        // If the hierarchy check fails, it has already shown its message and nothing is saved.
        if (CheckEnableDisableHierarchy(_controller.PnlNo, _controller.ZENMEZONo))
        {
            BusinessLayerDataClass bldc = _controller.bc.WriteData;
            string resultText = null;
            // Control values must be copied into the write data before SaveChanges, or the old
            // values would be saved.
            BindDataFromControls(bldc);

            if (_controller.SaveChanges(bldc, ref resultText))
            {
                if (chkConfigured.Checked)
                {
                    // A device status update is sent only when the area is marked configured.
                    ClientData.UpdateTelratixDeviceStatus((int)(DeviceTypes.TELRATIX_AREAS), _controller.PnlNo, _controller.ZENMEZONo, 0);
                }

                // The server is notified after every successful save, whether or not the area is
                // configured.
                NotifyTelratixServer(_controller.PnlNo);

                if (AddingNew)
                {
                    // If adding the new object to its partitions returns a message, the message is
                    // shown and the redirect is skipped. The record itself has already been saved,
                    // and the session controller remains.
                    string resultMsg = BaseController.AddToPartition(Controller.CurrentObjectId, tmpList);

                    if (!String.IsNullOrEmpty(resultMsg))
                    {
                        ShowMessage(resultMsg);
                        return;
                    }
                }
                else
                    BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, tmpList, Controller.LoadedCheckedPartitionIds);

                // Removing the controller before redirecting means the next page visit builds a
                // fresh one.
                clearSessions();
                Session["IU"] = true;
                // Passing false lets this request finish normally instead of ending the response
                // at once.
                Response.Redirect("TELRATIXAreasBrowser.aspx", false);
            }
            else
                ShowMessage(resultText);
        }
    }

    /// <summary>
    /// Clears the session controller and reloads the same URL with its query string. The new GET
    /// request therefore reloads the record, or creates another new device, and drops unsaved
    /// edits.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, System.EventArgs e)
    {
        clearSessions();
        Response.Redirect(this.Page.Request.Url.ToString());
    }

    /// <summary>
    /// Every column of the row is hidden first, then the six columns below are shown in a fixed
    /// order.
    /// </summary>
    protected void grdEventDefinitions_OnInitializeRow(object sender, RowEventArgs e)
    {
        HideAllColumns(e.Row);

        initializeEventDefinitionsGrid(e.Row, "StatusCode", "GenerateEvent", "Event_Priority", "ResponseRequired", "RelayControl", "EventMessage");
    }
    protected void chkUseRelayControl_OnCheckedChanged(object sender, EventArgs e)
    {
        pnlAccessControl.Visible = chkUseRelayControl.Checked;
    }

    /// <summary>
    /// The panel and relay sources depend on this checkbox: access-control panels versus TELRATIX
    /// panels.
    /// </summary>
    protected void chkUseAccessControlPanel_OnCheckedChanged(object sender, EventArgs e)
    {
        // The panel and relay sources depend on this checkbox: access-control panels versus TELRATIX
        // panels.
        SetPanel();
        SetRelays();
    }

    /// <summary>
    /// Changing the panel reloads the relay list, which also clears the relay selection.
    /// </summary>
    protected void cboPanel_OnSelectionChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        SetRelays();
    }

    /// <summary>
    /// Only ticks the Generate Event checkbox in column 1 of each row. The change reaches the data
    /// when SaveEventDef reads the same checkbox at save time.
    /// </summary>
    protected void lnkApplyToAll_OnClick(object sender, EventArgs e)
    {
        foreach (GridRecord gr in grdEventDefinitions.Rows)
        {
            CheckBox gridCheckBox = (gr.Items[1]).FindControl("chkGenerateEvent") as CheckBox;
            if (gridCheckBox != null && !gridCheckBox.Checked)
                gridCheckBox.Checked = true;
        }
    }

    protected void grdEventDefinitions_ColumnSorted(object sender, SortingEventArgs e)
    {
        // Sorting works on a new DataView over the static event-definition table, using the grid's
        // current sort expression, and then rebinds the grid. If the table is missing, nothing
        // happens.
        DataTable dt = _controller.bc.StaticData.Data.Tables["napcoareaeventdefgrid1"];

        if (dt != null)
        {
            DataView dv = new DataView(dt);

            dv.Sort = grdEventDefinitions.Behaviors.Sorting.Sort;

            grdEventDefinitions.ClearDataSource();
            grdEventDefinitions.DataSource = dv;
            grdEventDefinitions.DataBind();
        }
    }

    /// <summary>
    /// Maps the privilege key "pnlRly" to the relay control panel, so ApplyControlsPriv can enable
    /// or hide it for this screen.
    /// </summary>
    private void ApplyControlsPrivAfter()
    {
        Dictionary<string, List<WebControl>> tempDictionary = new Dictionary<string, List<WebControl>>()
        {
            {"pnlRly"         , new List<WebControl>(){pnlAccessControl}},
        };
        ApplyControlsPriv(tempDictionary, SecreenName);
    }

    /// <summary>
    /// The message depends on the checkbox: when the area is configured it shows the "enable lower"
    /// text, otherwise the "disable higher" text.
    /// </summary>
    private bool CheckEnableDisableHierarchy(int PnlRef, int AreaNum)
    {
        bool valid = _controller.CheckEnableDisableHierarchy(PnlRef, AreaNum, chkConfigured.Checked);

        if (!valid)
        {
            if (chkConfigured.Checked)
                ShowMessage(LanguageLoader.GetText("String_TelratixArea_EnableLower"));
            else
                ShowMessage(LanguageLoader.GetText("String_TelratixArea_DisableHigher"));
        }

        return valid;
    }

    /// <summary>
    /// The relay combo is cleared first so that relays of an earlier panel never remain. If no
    /// panel is selected, it stays empty.
    /// </summary>
    private void SetRelays()
    {
        cboRelay.CurrentValue = string.Empty;
        cboRelay.Items.Clear();

        if (cboPanel.SelectedItem != null)
        {
            int panelId = Convert.ToInt32(cboPanel.SelectedValue);
            DataTable dt = null ;
            if (chkUseAccessControlPanel.Checked)
            {
                dt = _controller.GetTableOneParam(panelId, "PnlRef", "relaylookupbypanel");
                if (dt != null)
                {
                    // The relay lookup for an access-control panel includes a row whose
                    // ValueMember is 0; it is removed so it cannot be picked as a relay. If that
                    // row is absent, nothing is removed.
                    DataRow zeroRow = dt.Select("ValueMember=0").FirstOrDefault();
                    // The relay lookup for an access-control panel includes a row whose
                    // ValueMember is 0; it is removed so it cannot be picked as a relay. If that
                    // row is absent, nothing is removed.
                    if (zeroRow != null)
                        dt.Rows.Remove(zeroRow);
                }
            }
            else
            {
                // TELRATIX panels use a different lookup, keyed by the AlarmPanelId parameter
                // instead of PnlRef.
                dt = _controller.GetTableOneParam(panelId, "AlarmPanelId", "napcorelaybypanellookup");
            }

            if (dt != null)
                DoComboEditor(dt, "DisplayMember", "ValueMember", cboRelay);
        }
    }

    /// <summary>
    /// Picks the panel source from static data according to the access-control checkbox. If the
    /// chosen table is missing, cboPanel keeps its previous items.
    /// </summary>
    private void SetPanel()
    {
        DataTable dt = null;
        if (chkUseAccessControlPanel.Checked)
        {
            dt = _controller.bc.StaticData.Data.Tables["panellookup8"];
        }
        else
        {
            dt = _controller.bc.StaticData.Data.Tables["napcopanellookup3"];
        }

        if (dt != null)
            DoComboEditor(dt, "DisplayMember", "ValueMember", cboPanel);
     }

    /// <summary>
    /// Adds every row's caObjectId to the checked partitions. Only the result of the last call is
    /// returned, and an empty table returns string.Empty.
    /// </summary>
    private String AddPartitionData(String pTableName)
    {
        List<Guid> tmpList = GetCheckedPartitionIDs(cboPartitionGroup);
        string result = string.Empty;

        foreach (DataRow dr in _controller.bc.WriteData.Data.Tables[pTableName].Rows)
            result = BaseController.AddToPartition(new Guid(dr["caObjectId"].ToString()), tmpList); 

        return result;
    }

    /// <summary>
    /// Opens a subscriber, sends one coded message that carries the panel number, then deactivates
    /// it. For example, panel 7 gives the message string "2|0|7".
    /// </summary>
    private void NotifyTelratixServer(int PanelNo)
    {
        SubscriberObject m_NetworkAddressChanged = new SubscriberObject("BelmeTro_Area");
        m_NetworkAddressChanged.Active = true;
        caCodedMessageData pMsg = new caCodedMessageData();
        pMsg.CodedMessageId = 30001;
        pMsg.CodedMessageStr = "2|0|" + PanelNo.ToString();
        m_NetworkAddressChanged.SendToServer(1234, "", pMsg);

        m_NetworkAddressChanged.Active = false;
    }

    /// <summary>
    /// The grid is bound only when the static dataset has more than one table and the named table
    /// has rows. Otherwise the grid keeps its earlier state.
    /// </summary>
    private void SetupEventDefinitionsGrid(String tableName)
    {
        if (_controller.bc.StaticData.Data.Tables.Count > 1)
        {
            if (_controller.bc.StaticData.Data.Tables[tableName] != null && _controller.bc.StaticData.Data.Tables[tableName].Rows.Count > 0)
            {
                SetGridDataSource(tableName);
                grdEventDefinitions.DataBind();

                DataTable dt = this.Controller.bc.StaticData.Data.Tables["relaycontrollist1"];

                // The relay-control list is translated in place before being bound to the grid's
                // drop-down editor.
                LanguageLoader.TranslateTable(dt, "List", "DisplayMember");

                DropDownProvider DDP = (DropDownProvider)grdEventDefinitions.EditorProviders["ddlRelayControl"];
                if (DDP != null)
                {
                    DDP.EditorControl.DropDownContainerWidth = Unit.Pixel(100);
                    DDP.EditorControl.DataSource = dt;
                    DDP.EditorControl.TextField = "DisplayMember";
                    DDP.EditorControl.ValueField = "ValueMember";
                    DDP.EditorControl.DataBind();
                }
            }
        }
    }

    private void SetGridDataSource(String tableName)
    {
        grdEventDefinitions.DataSource = _controller.bc.StaticData.Data;
        grdEventDefinitions.DataMember = tableName;
        // StatusCode is the key field. SaveEventDef uses it to match grid rows back to data rows.
        grdEventDefinitions.DataKeyFields = "StatusCode";
    }

    /// <summary>
    /// Each key that is found is unhidden and given a localized header, a width and a fixed
    /// position from 0 to 5. Keys that are not found are skipped. SaveEventDef relies on the first
    /// five positions when it reads gr.Items[0] through [4].
    /// </summary>
    private void initializeEventDefinitionsGrid(GridRecord gr, String column0, String column1, String column2, String column3, String column4, String column5)
    {
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_StatusCode");
            gri.Column.Width = Unit.Pixel(90);
            gri.Column.VisibleIndex = 0;
        }

        gri = gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_GenerateEvent");
            gri.Column.Width = Unit.Pixel(110);
            gri.Column.VisibleIndex = 1;
        }

        gri = gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Event_Priority");
            gri.Column.Width = Unit.Pixel(110);
            gri.Column.VisibleIndex = 2;
        }

        gri = gr.Items.FindItemByKey(column3);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_ResponseRequired");
            gri.Column.Width = Unit.Pixel(135);
            gri.Column.VisibleIndex = 3;
        }

        gri = gr.Items.FindItemByKey(column4);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_RelayControl");
            gri.Column.Width = Unit.Pixel(100);
            gri.Column.VisibleIndex = 4;
        }

        gri = gr.Items.FindItemByKey(column5);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_EventMessage");
            gri.Column.Width = Unit.Pixel(200);
            gri.Column.VisibleIndex = 5;
        }
    }
    #region Write Dataset

    /// <summary>
    /// Writes the control values into row 0 of the main table. Optional combos are written only
    /// when an item is selected, so an empty selection keeps the value already in the row.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        String tableName = writeData.MainTable;

        writeData.Data.Tables[tableName].Rows[0]["AreaName"] = txtDeviceName.Text;

        if (cboAlarmPanel.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["AlarmPanelID"] = cboAlarmPanel.SelectedValue;

        writeData.Data.Tables[tableName].Rows[0]["AreaNumber"] = neAreaNo.Value;
        writeData.Data.Tables[tableName].Rows[0]["AreaConfigured"] = chkConfigured.Checked;

        if (cboAreaType.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["alarmAreaType"] = cboAreaType.SelectedValue;

        if (cboManualControlPriv.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["ManualPriv"] = cboManualControlPriv.SelectedValue;

        writeData.Data.Tables[tableName].Rows[0]["UseRelayControl"] = chkUseRelayControl.Checked;
        writeData.Data.Tables[tableName].Rows[0]["IsAccessControlPanel"] = chkUseAccessControlPanel.Checked;

        // The relay panel and relay are reset to 0 first, so clearing either combo stores 0
        // instead of the old id.
        writeData.Data.Tables[tableName].Rows[0]["RelayControlPanel"] = 0;
        if (cboPanel.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["RelayControlPanel"] = cboPanel.SelectedValue;

        writeData.Data.Tables[tableName].Rows[0]["RelayControlRelay"] = 0;
        if (cboRelay.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["RelayControlRelay"] = cboRelay.SelectedValue;

        // Event definitions are copied into the write table from the grid's static table.
        SaveEventDef(writeData.Data.Tables["napcopanelareaEventDef"], _controller.bc.StaticData.Data.Tables["napcoareaeventdefgrid1"]);
    }

    /// <summary>
    /// Works in two passes: first from the grid's controls into the static grid table, matched by
    /// StatusCode, then from that table into the write table. Any exception ends the copy without a
    /// message, and rows already updated keep their new values.
    /// </summary>
    private void SaveEventDef(DataTable pDt, DataTable pGridDt)
    {
        try
        {

            foreach (GridRecord gr in grdEventDefinitions.Rows)
            {
                string statuscode = ((ControlDataItem)gr.Items[0]).Value.ToString();
                // Single quotes are doubled for the Select filter. A code of A'B becomes the
                // filter StatusCode = 'A''B'.
                DataRow[] gridDr = pGridDt.Select("StatusCode = '" + statuscode.Replace("'", "''") + "'");

                if (gridDr.Length > 0)
                {
                    bool generateEvent = false;
                    CheckBox gridCheckBox1 = (((ControlDataItem)gr.Items[1]).FindControl("chkGenerateEvent") as CheckBox);
                    if (gridCheckBox1 != null)
                        generateEvent = gridCheckBox1.Checked;

                    bool respReq = false;
                    CheckBox gridCheckBox2 = (((ControlDataItem)gr.Items[3]).FindControl("chkResponseRequired") as CheckBox);
                    if (gridCheckBox2 != null)
                        respReq = gridCheckBox2.Checked;


                    gridDr[0]["GenerateEvent"] = generateEvent;
                    // The cell order assumed here is the one set in
                    // initializeEventDefinitionsGrid: 0 status code, 1 generate event, 2 priority,
                    // 3 response required, 4 relay control.
                    gridDr[0]["Event_Priority"] = Convert.ToInt32(((ControlDataItem)gr.Items[2]).Value);
                    gridDr[0]["ResponseRequired"] = respReq;

                    gridDr[0]["RelayControl"] = Convert.ToInt32(((ControlDataItem)gr.Items[4]).Value);
                }
            }

            foreach (DataRow gridDr in pGridDt.Rows)
            {
                string statuscode = MiscUtils.CheckNull("statuscode", gridDr);
                // A null status code is matched as ''. The column names differ between the tables,
                // so Event_Priority maps to EventPriority and RelayControl maps to
                // RelayControlAction.
                DataRow[] dr = pDt.Select("statuscode = '" + (statuscode ?? string.Empty).Replace("'", "''") + "'");
                if (dr.Length > 0)
                {
                    dr[0]["GenerateEvent"] = MiscUtils.CheckBooleanNull("GenerateEvent", gridDr);
                    dr[0]["EventPriority"] = MiscUtils.CheckIntNull("Event_Priority", gridDr);
                    dr[0]["ResponseRequired"] = MiscUtils.CheckBooleanNull("ResponseRequired", gridDr);
                    dr[0]["RelayControlAction"] = MiscUtils.CheckIntNull("RelayControl", gridDr);
                }
            }
        }
        catch (Exception)
        { }
    }
    #endregion

    /// <summary>
    /// Only the controller entry is removed. Session["IU"] is left as it is.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("Controller");
    }
    #region Security
    /// <summary>
    /// Each label shares its key with its input, so both are secured together. The object is stored
    /// in ViewState, where SetDataBindings reads it.
    /// </summary>
    void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;

        // Event Definitions Grid
        fieldSecurity.SetSecurityKey(grdEventDefinitions, "Event Definitions");
        fieldSecurity.SetSecurityKey(lnkApplyToAll, "Apply to All");

        
        fieldSecurity.SetSecurityKey(this.lblDeviceName, "Device Name");
        fieldSecurity.SetSecurityKey(this.txtDeviceName, "Device Name");

        fieldSecurity.SetSecurityKey(lblAlarmPanel, "Alarm Panel");
        fieldSecurity.SetSecurityKey(cboAlarmPanel, "Alarm Panel");

        fieldSecurity.SetSecurityKey(lblAreaNo, "Area Number");
        fieldSecurity.SetSecurityKey(neAreaNo, "Area Number");

        fieldSecurity.SetSecurityKey(lblAreaType, "Area Type");
        fieldSecurity.SetSecurityKey(cboAreaType, "Area Type");

        fieldSecurity.SetSecurityKey(lblManualControlPriv, "Manual Control Privilege");
        fieldSecurity.SetSecurityKey(cboManualControlPriv, "Manual Control Privilege");

        fieldSecurity.SetSecurityKey(chkConfigured, "Configured");

        fieldSecurity.SetSecurityKey(chkUseRelayControl, "Use Relay Control");
        fieldSecurity.SetSecurityKey(pnlAccessControl, "Use Relay Control Group");
        fieldSecurity.SetSecurityKey(chkUseAccessControlPanel, "Use Access Control Panel");

        fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");

        this.ViewState["fieldSecurity"] = fieldSecurity;
    }
    #endregion
}
