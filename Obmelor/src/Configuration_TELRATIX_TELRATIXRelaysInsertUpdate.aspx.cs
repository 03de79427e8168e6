/*
 * Creates or edits one relay record and keeps its controller in session between requests. On the
 * first request SetUpData builds a new controller and stores it under "Controller"; postbacks read
 * that same instance back, so edits survive between requests. Page_Load chooses the update or
 * insert path from the query string. On the insert path it binds controls directly through
 * SetDataBindings, which is also subscribed to the controller's setDataBindings delegate. Saving
 * copies control and grid values into the controller's write data, saves it, updates partition
 * membership and notifies a server. It then removes the session controller and redirects to the
 * browser page.
 */
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.ListControls;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;

public class Configuration_TELRATIX_TELRATIXRelaysInsertUpdate : BasePage
{
    protected System.Web.UI.UpdatePanel upEditorToolbar;
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    protected WebTab tbPanel;
    protected Label lblDeviceName;
    protected WebTextEditor txtDeviceName;
    protected Label lblPartitionGroup;
    protected WebDropDown cboPartitionGroup;
    protected Label lblAlarmPanel;
    protected WebDropDown cboAlarmPanel;
    protected Label lblRelayNo;
    protected WebNumericEditor neRelayNo;
    protected System.Web.UI.WebControls.CheckBox chkConfigured;
    protected WebDataGrid grdEventDefinitions;
    protected NumericEditorProvider neEvent_Priority;

    /// <summary>
    /// Localized strings exposed through the read-only properties below. They are filled only by
    /// SetLanguageResource, which runs on non-postback requests, so on a postback they stay empty.
    /// </summary>
    private string _deviceNameRequired = string.Empty;
    private string _save = string.Empty;
    private string _cancel = string.Empty;
    private string deleteDetailPrompt = string.Empty;

    public string DeviceNameRequired
    {
        get
        {
            return _deviceNameRequired;
        }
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
    public string DeleteDetailPrompt
    {
        get
        {
            return deleteDetailPrompt;
        }
        set
        {
            deleteDetailPrompt = value;
        }
    }

    /// <summary>
    /// Filled with the localized select message in SetLanguageResource.
    /// </summary>
    public string NullValueCheck { get; set; }

    /// <summary>
    /// Looks up the text again on every read instead of caching it.
    /// </summary>
    public string EmptyRowTemplateMsg
    {
        get { return LanguageLoader.GetText("Mapping_SearchResult"); }
    }
    /// <summary>
    /// The session-held controller. It is null until SetUpData runs in OnInit, and the Controller
    /// property returns this same instance.
    /// </summary>
    TELRATIXRelaysController _controller;

    public TELRATIXRelaysController Controller
    {
        get { return this._controller; }
    }

    /// <summary>
    /// Reuses the controller already in session on postbacks and on requests whose Type query value
    /// is "AjaxPanelUsersDelete". Only a plain first request creates a controller, stores it in
    /// session and subscribes SetDataBindings. That means the subscription is made only when the
    /// controller is created.
    /// </summary>
    void SetUpData()
    {
        if (this.Page.IsPostBack)
        {
            FillControllerFromSession();
            return;
        }

        if (Request.QueryString["Type"] == "AjaxPanelUsersDelete")
        {
            FillControllerFromSession();
            return;
        }

        _controller = new TELRATIXRelaysController();
        Session["Controller"] = _controller;
        _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
    }

    /// <summary>
    /// Sends the user to login through the master page when the session entry is missing or of
    /// another type. In that case _controller is not assigned, and the save handler checks for
    /// that.
    /// </summary>
    void FillControllerFromSession()
    {
        if (Session["Controller"] != null && Session["Controller"] is TELRATIXRelaysController)
        {
            _controller = (TELRATIXRelaysController)Session["Controller"];
            return;
        }

        ((MasterPage)Master).redirectToLogin();
    }

    /// <summary>
    /// Requires tbPanel to have at least two tabs, because it writes the headers at indexes 0 and
    /// 1.
    /// </summary>
    void SetLanguageResource()
    {
        deleteDetailPrompt = LanguageLoader.GetText("String_DeleteDetailPrompt");

        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");

        // Builds the text as "<validation failed>: <device name> <is required>" from the three
        // looked-up strings.
        _deviceNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_Device_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        lblAlarmPanel.Text = LanguageLoader.GetText("String_Alarm_Panel");
        chkConfigured.Text = LanguageLoader.GetText("TelratixRelayView_Configured");
        lblRelayNo.Text = LanguageLoader.GetText("String_Relay_Number");

        tbPanel.Tabs[0].Text = LanguageLoader.GetText("String_General");
        tbPanel.Tabs[1].Text = LanguageLoader.GetText("String_EventDefinitions");
    }

    /// <summary>
    /// Does nothing until write data has been loaded. Otherwise it binds four main-table columns by
    /// name, loads the partition selection for ScreenDeviceType and the current object, binds the
    /// event definitions grid from static data, and then applies field security.
    /// </summary>
    void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null)
        {
            return;
        }

        BusinessLayerClass dc = _controller.bc;
        DataSet ds = _controller.bc.WriteData.Data;
        string tn = _controller.bc.WriteData.MainTable;

        SetUpControls(txtDeviceName, dc, tn, "RelayName");
        SetUpControls(cboAlarmPanel, dc, tn, "AlarmPanelID");
        SetUpControls(neRelayNo, dc, tn, "RelayNumber");
        SetUpControls(chkConfigured, dc, tn, "RelayConfigured");
        // Relies on ScreenDeviceType already being set. Page_Load assigns it before either of the
        // paths that load or create a record.
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        // Keeps the partitions checked at load time on the controller. On an update, save passes
        // them to UpdatePartitionNoIds together with the new selection.
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        SetupEventDefinitionsGrid("napcorelayeventdefgrid1");

        FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fs != null)
        {
            fs.ApplySecurity();
            // CheckedPartitionList is assigned after ApplySecurity and before
            // ApplySubPrivilegeLevelSecurity, so only the sub-privilege pass runs with the loaded
            // partitions set.
            fs.CheckedPartitionList = LoadedCheckedPartitionList;
            fs.ApplySubPrivilegeLevelSecurity();
        }

        // The relay number is always read-only here, yet BindDataFromControls still writes
        // neRelayNo.Value back into the row.
        neRelayNo.Enabled = false;
    }

    /// <summary>
    /// Sets localized text only on the first request. On postbacks the labels and tab headers keep
    /// the text carried in view state.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (this.Page.IsPostBack == false)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// The controller must exist before Page_Load and the toolbar handlers run, which is why
    /// SetUpData runs in OnInit. Security keys are built only once and kept in ViewState.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();

        if (!IsPostBack)
        {
            SetSecurityKeys();
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on every request, postbacks included.
        ScreenDeviceType = 33;

        Label pageName = this.Page.Master.FindControl("pageName") as Label;
        pageName.Text = Title = LanguageLoader.GetText("String_TELRATIX_Relays") + " " +
                                LanguageLoader.GetText("String_Insert") + "/" +
                                LanguageLoader.GetText("Mapping_Update");

        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/telratix_new.ico");

        // Both redirects pass true, which ends the response. The remaining code here therefore
        // runs only when UseTelratix is true and the query string is not empty.
        if (!IsPostBack)
        {
            LoadWorkstationSystemSettings();

            if (!ClientData.UseTelratix())
            {
                Response.Redirect("~/Access/Personnel/PersonnelSearch.aspx", true);
            }
            else if (Request.QueryString.Count == 0)
            {
                Response.Redirect("TELRATIXRelaysBrowser.aspx", true);
            }

            FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;
            // Update path. When caObjectID is present, alarmPanelId and relayNumber must also be
            // present and numeric, and caObjectID must be a valid Guid; otherwise the parsing
            // lines throw.
            if (Request.QueryString["caObjectID"] != null)
            {
                Controller.CurrentObjectId = this.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.PnlNo = Convert.ToInt32(Request.QueryString["alarmPanelId"].ToString());
                _controller.ZENMEZONo = Convert.ToInt32(Request.QueryString["relayNumber"].ToString());

                _controller.LoadObjectFromId(CurrentObjectId);
                if (fs != null)
                {
                    fs.AddingNew = false;
                }
            }
            else
            {
                if (fs != null)
                {
                    fs.AddingNew = true;
                }

                // Insert path. The controller creates the new device and returns its id, and the
                // controls are then bound explicitly.
                Controller.CurrentObjectId = this.CurrentObjectId = _controller.CreateNewDevice();
                SetDataBindings();
            }
        }

        // Evaluated on every request. Levels 4 and 99 always disable the toolbar buttons, and
        // level 5 disables them only when not adding: for example, level 5 with AddingNew true
        // leaves them enabled.
        int securityLevel = BasePage.GetSecurityLevel(SecreenName, CurrentObjectId.ToString(), ScreenDeviceType);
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
    /// Returns quietly if there is no controller, and refuses to save with no partition selected.
    /// Errors from copying control values are shown as messages instead of saving. After a
    /// successful save it updates the device status only when Configured is checked, notifies the
    /// server, and then adds or updates partition membership.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, System.EventArgs e)
    {
        if (_controller == null)
        {
            return;
        }

        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("OperatorView_AtLeastOnePartition"));
            return;
        }

        // The checked partition ids are read before binding and used only after a successful save.
        List<Guid> checkedPartitionIDs = GetCheckedPartitionIDs(cboPartitionGroup);

        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string errorMessage = null;

        try
        {
            BindDataFromControls(writeData);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        if (_controller.SaveChanges(writeData, ref errorMessage))
        {
            if (chkConfigured.Checked)
            {
                ClientData.UpdateTelratixDeviceStatus(33, _controller.PnlNo, _controller.ZENMEZONo, 0);
            }

            NotifyTelratixServer(_controller.PnlNo);

            // On insert, a non-empty message from AddToPartition stops here. The session
            // controller is then not cleared, and the user stays on the page.
            if (AddingNew)
            {
                string message = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionIDs);
                if (string.IsNullOrEmpty(message) == false)
                {
                    ShowMessage(message);
                    return;
                }
            }
            else
            {
                // On an update, passes the loaded partition ids saved in SetDataBindings along
                // with the new selection.
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionIDs, Controller.LoadedCheckedPartitionIds);
            }

            clearSessions();

            // Sets the session flag "IU" before redirecting to the browser page.
            Session["IU"] = true;
            // Passing false means the response is not ended; the redirect is sent once the request
            // finishes.
            Response.Redirect("TELRATIXRelaysBrowser.aspx", false);
        }
        else
        {
            ShowMessage(errorMessage);
        }
    }

    /// <summary>
    /// Removes the session controller and reloads the same URL. The reload is a new request, so
    /// SetUpData creates a fresh controller and Page_Load reloads from the query string.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        Response.Redirect(this.Page.Request.Url.ToString());
    }

    protected void grdEventDefinitions_OnInitializeRow(object sender, RowEventArgs e)
    {
        HideAllColumns(e.Row);
        // After HideAllColumns, only the five named columns are made visible and formatted.
        initializeEventDefinitionsGrid(e.Row, "StatusCode", "GenerateEvent", "Event_Priority", "ResponseRequired", "EventMessage");
    }

    /// <summary>
    /// Sorts by building a DataView over the static grid table with the grid's current sort
    /// expression, then rebinding. It does nothing if that table is absent.
    /// </summary>
    protected void grdEventDefinitions_ColumnSorted(object sender, SortingEventArgs e)
    {
        DataTable dt = _controller.bc.StaticData.Data.Tables["napcorelayeventdefgrid1"];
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
    /// Adds the caObjectId of each row in the named write table to the checked partitions. Returns
    /// the message from the last row processed, or empty when the table has no rows.
    /// </summary>
    string AddPartitionData(string pTableName)
    {
        List<Guid> checkedPartitionIDs = GetCheckedPartitionIDs(cboPartitionGroup);
        string errorMessage = string.Empty;

        foreach (DataRow row in _controller.bc.WriteData.Data.Tables[pTableName].Rows)
        {
            errorMessage = BaseController.AddToPartition(new Guid(row["caObjectId"].ToString()), checkedPartitionIDs);
        }

        return errorMessage;
    }

    /// <summary>
    /// Turns the subscriber on only for the single send and then off again. The message string ends
    /// with the panel number: for panel 7 it is "4|0|7".
    /// </summary>
    void NotifyTelratixServer(int PanelNo)
    {
        SubscriberObject so = new SubscriberObject("BelmeTro_Relay");
        so.Active = true;
        caCodedMessageData cod = new caCodedMessageData();
        cod.CodedMessageId = 30001;
        cod.CodedMessageStr = "4|0|" + PanelNo.ToString();
        so.SendToServer(1234, "", cod);
        so.Active = false;
    }

    /// <summary>
    /// Binds the grid only when static data holds more than one table and the named table exists
    /// with rows. The relay-control list is translated in place, and it is bound to the grid's
    /// ddlRelayControl provider only if that provider exists.
    /// </summary>
    void SetupEventDefinitionsGrid(string tableName)
    {
        if (_controller.bc.StaticData.Data.Tables.Count > 1 && _controller.bc.StaticData.Data.Tables[tableName] != null && _controller.bc.StaticData.Data.Tables[tableName].Rows.Count > 0)
        {
            SetGridDataSource(tableName);
            this.grdEventDefinitions.DataBind();

            DataTable dt = Controller.bc.StaticData.Data.Tables["relaycontrollist1"];

            VelriRex.Languages.LanguageLoader.TranslateTable(dt, "List", "DisplayMember");

            var ddlRelayControl = (Infragistics.Web.UI.GridControls.DropDownProvider)this.grdEventDefinitions.EditorProviders["ddlRelayControl"];

            if (ddlRelayControl != null)
            {
                ddlRelayControl.EditorControl.DropDownContainerWidth = Unit.Pixel(100);
                ddlRelayControl.EditorControl.DataSource = dt;
                ddlRelayControl.EditorControl.TextField = "DisplayMember";
                ddlRelayControl.EditorControl.ValueField = "ValueMember";
                ddlRelayControl.EditorControl.DataBind();
            }
        }
    }

    void SetGridDataSource(string tableName)
    {
        this.grdEventDefinitions.DataSource = _controller.bc.StaticData.Data;
        this.grdEventDefinitions.DataMember = tableName;
        // StatusCode is also the key SaveEventDef uses to match grid records to table rows.
        this.grdEventDefinitions.DataKeyFields = "StatusCode";
    }

    /// <summary>
    /// Each column found by its key is unhidden, given a localized header and a fixed pixel width,
    /// and placed at VisibleIndex 0 to 4 in argument order. Keys that are not found are skipped.
    /// Because this runs for every row, the same column settings are applied again for each row.
    /// </summary>
    void initializeEventDefinitionsGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4)
    {
        GridRecordItem objectItem = gr.Items.FindItemByKey(column0);
        if (objectItem != null)
        {
            objectItem.Column.Hidden = false;
            objectItem.Column.Header.Text = LanguageLoader.GetText("String_StatusCode");
            objectItem.Column.Width = Unit.Pixel(90);
            objectItem.Column.VisibleIndex = 0;
        }

        objectItem = gr.Items.FindItemByKey(column1);
        if (objectItem != null)
        {
            objectItem.Column.Hidden = false;
            objectItem.Column.Header.Text = LanguageLoader.GetText("String_GenerateEvent");
            objectItem.Column.Width = Unit.Pixel(110);
            objectItem.Column.VisibleIndex = 1;
        }

        objectItem = gr.Items.FindItemByKey(column2);
        if (objectItem != null)
        {
            objectItem.Column.Hidden = false;
            objectItem.Column.Header.Text = LanguageLoader.GetText("String_Event_Priority");
            objectItem.Column.Width = Unit.Pixel(110);
            objectItem.Column.VisibleIndex = 2;
        }

        objectItem = gr.Items.FindItemByKey(column3);
        if (objectItem != null)
        {
            objectItem.Column.Hidden = false;
            objectItem.Column.Header.Text = LanguageLoader.GetText("String_ResponseRequired");
            objectItem.Column.Width = Unit.Pixel(135);
            objectItem.Column.VisibleIndex = 3;
        }

        objectItem = gr.Items.FindItemByKey(column4);
        if (objectItem != null)
        {
            objectItem.Column.Hidden = false;
            objectItem.Column.Header.Text = LanguageLoader.GetText("String_EventMessage");
            objectItem.Column.Width = Unit.Pixel(200);
            objectItem.Column.VisibleIndex = 4;
        }
    }

    #region Save
    /// <summary>
    /// Always writes to row 0 of the main table, so that table must have at least one row. The
    /// alarm panel is overwritten only when an item is selected; otherwise the loaded value stays.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        var tableName = writeData.MainTable;
        writeData.Data.Tables[tableName].Rows[0]["RelayName"] = txtDeviceName.Text;

        if (cboAlarmPanel.SelectedItem != null)
        {
            writeData.Data.Tables[tableName].Rows[0]["AlarmPanelID"] = cboAlarmPanel.SelectedValue;
        }

        writeData.Data.Tables[tableName].Rows[0]["RelayNumber"] = neRelayNo.Value;
        writeData.Data.Tables[tableName].Rows[0]["RelayConfigured"] = chkConfigured.Checked;
        SaveEventDef(writeData.Data.Tables["napcopanelrelayEventDef"], _controller.bc.StaticData.Data.Tables["napcorelayeventdefgrid1"]);
    }

    /// <summary>
    /// Works in two passes. First, each grid record's StatusCode (item 0) finds its row in the
    /// static grid table, and the GenerateEvent and ResponseRequired checkboxes (items 1 and 3)
    /// plus the priority (item 2) are copied into it. Second, each static row is copied into the
    /// write table by status code, with Event_Priority written to the EventPriority column.
    /// </summary>
    void SaveEventDef(DataTable pDt, DataTable pGridDt)
    {
        try
        {
            foreach (GridRecord record in this.grdEventDefinitions.Rows)
            {
                string code = ((ControlDataItem)record.Items[0]).Value.ToString();
                DataRow[] pDr = pGridDt.Select("StatusCode = '" + code + "'");
                if (pDr.Length > 0)
                {
                    bool generateEvent = false;
                    var control = ((ControlDataItem)record.Items[1]).FindControl("chkGenerateEvent") as System.Web.UI.WebControls.CheckBox;
                    // A missing checkbox leaves the value false.
                    if (control != null)
                        generateEvent = control.Checked;
                    bool responseRequired = false;
                    var control2 = ((ControlDataItem)record.Items[3]).FindControl("chkResponseRequired") as System.Web.UI.WebControls.CheckBox;
                    if (control2 != null)
                        responseRequired = control2.Checked;

                    pDr[0]["GenerateEvent"] = generateEvent;
                    // A non-numeric priority throws here. The exception is rethrown and
                    // ConfigurationEditorToolBar1_OnSave shows it as a message.
                    pDr[0]["Event_Priority"] = Convert.ToInt32(((ControlDataItem)record.Items[2]).Value);
                    pDr[0]["ResponseRequired"] = responseRequired;
                }
            }

            foreach (DataRow row in pGridDt.Rows)
            {
                string code = MiscUtils.CheckNull("statuscode", row);

                DataRow[] napcorelayeventdefDataRow = pDt.Select("statuscode = '" + code + "'");
                // Static rows with no matching write row are skipped.
                if (napcorelayeventdefDataRow.Length > 0)
                {
                    napcorelayeventdefDataRow[0]["GenerateEvent"] = MiscUtils.CheckBooleanNull("GenerateEvent", row);
                    napcorelayeventdefDataRow[0]["EventPriority"] = MiscUtils.CheckIntNull("Event_Priority", row);
                    napcorelayeventdefDataRow[0]["ResponseRequired"] = MiscUtils.CheckBooleanNull("ResponseRequired", row);
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
    #endregion
    #region Button Events

    /// <summary>
    /// Runs the same save path as the toolbar's save handler.
    /// </summary>
    protected void lnkTest_Click(object sender, EventArgs e)
    {
        ConfigurationEditorToolBar1_OnSave(sender, e);
    }
    #endregion

    #region Misc function

    /// <summary>
    /// Once the controller is removed, the next plain request builds a new one. A postback with no
    /// controller goes to login instead.
    /// </summary>
    void clearSessions()
    {
        Session.Remove("Controller");
    }

    /// <summary>
    /// Used as the screen key both for GetSecurityLevel and for the field security object.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "TELRATIX Relays";
        }
    }

    /// <summary>
    /// Each label and its editor are registered under the same key. The grid is registered as a
    /// whole under a single key.
    /// </summary>
    void SetSecurityKeys()
    {
        FieldSecurity fsInsert = new FieldSecurity();
        fsInsert.ScreenKey = SecreenName;

        fsInsert.SetSecurityKey(grdEventDefinitions, "Event Definitions");

        fsInsert.SetSecurityKey(lblAlarmPanel, "Alarm Panel");
        fsInsert.SetSecurityKey(cboAlarmPanel, "Alarm Panel");
        fsInsert.SetSecurityKey(lblDeviceName, "Device Name");
        fsInsert.SetSecurityKey(txtDeviceName, "Device Name");
        fsInsert.SetSecurityKey(lblRelayNo, "Relay Number");
        fsInsert.SetSecurityKey(neRelayNo, "Relay Number");
        fsInsert.SetSecurityKey(chkConfigured, "Relay Configured");
        fsInsert.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fsInsert.SetSecurityKey(cboPartitionGroup, "Partition Groups");
        ViewState["fieldSecurity"] = fsInsert;
    }
    #endregion
}
