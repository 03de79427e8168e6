/*
 * Drives a page that creates or edits one zone record through a controller object kept in session
 * under "Controller". OnInit either makes a new controller or takes back the one from session. On
 * the first request, Page_Load then either loads an existing object named in the query string or
 * creates a new one, and controls are bound to the controller's write data. Save copies the
 * controls and the event-definition grid into that write data and saves it. It then sends a coded
 * message, updates partition membership, clears the session controller and returns to the browser
 * page. A FieldSecurity object built during init lives in ViewState and is applied whenever
 * bindings are set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using Infragistics.Web.UI.GridControls;
using Telratix.Common;

public partial class Configuration_TELRATIX_TELRATIXZonesInsertUpdate : BasePage
{
    /// <summary>
    /// Name of the static-data table that feeds the event-definitions grid. Grid setup, sorting and
    /// saving all read this same table.
    /// </summary>
    private const string EventDefinitionsGridTable = "napcozoneeventdefgrid1";

    /// <summary>
    /// Created fresh on the first request and stored in session. Later postbacks reuse the session
    /// instance, so edits held in it survive between requests.
    /// </summary>
    private TELRATIXZonesController _controller;
    private string _deviceNameRequired = string.Empty;
    private string _save = string.Empty;
    private string _cancel = string.Empty;
    private string deleteDetailPrompt = string.Empty;

    public string DeviceNameRequired
    {
        get { return _deviceNameRequired; }
    }

    public string Save
    {
        get { return _save; }
    }

    public string Cancel
    {
        get { return _cancel; }
    }

    public string DeleteDetailPrompt
    {
        get { return deleteDetailPrompt; }
        set { deleteDetailPrompt = value; }
    }

    public string NullValueCheck { get; set; }

    public string EmptyRowTemplateMsg
    {
        get { return LanguageLoader.GetText("Mapping_SearchResult"); }
    }

    public TELRATIXZonesController Controller
    {
        get { return _controller; }
    }

    /// <summary>
    /// Screen key used both for FieldSecurity and for the security-level lookup in Page_Load.
    /// </summary>
    private static string SecreenName
    {
        get { return "TELRATIX Zones"; }
    }

    /// <summary>
    /// Postbacks and requests of type AjaxPanelUsersDelete reuse the session controller. Any other
    /// request builds a new controller, which replaces whatever was in session, and subscribes
    /// SetDataBindings to its setDataBindings event.
    /// </summary>
    private void SetUpData()
    {
        if (Page.IsPostBack)
        {
            FillControllerFromSession();
            return;
        }

        if (Request.QueryString["Type"] == "AjaxPanelUsersDelete")
        {
            FillControllerFromSession();
            return;
        }

        _controller = new TELRATIXZonesController();
        Session["Controller"] = _controller;
        _controller.setDataBindings += SetDataBindings;
    }

    /// <summary>
    /// When session has no controller of the right type, the user is sent to login and _controller
    /// stays null. This is why Save checks for null first.
    /// </summary>
    private void FillControllerFromSession()
    {
        if (Session["Controller"] != null && Session["Controller"] is TELRATIXZonesController)
        {
            _controller = (TELRATIXZonesController)Session["Controller"];
            return;
        }

        ((MasterPage)Master).redirectToLogin();
    }

    /// <summary>
    /// Called only from Page_PreRender on the first request, so later postbacks do not reset these
    /// texts. The device-name message combines three texts into "failed: name required" form.
    /// </summary>
    private void SetLanguageResource()
    {
        deleteDetailPrompt = LanguageLoader.GetText("String_DeleteDetailPrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        _deviceNameRequired = string.Format("{0}: {1}",
            LanguageLoader.GetText("String_ValidationFailed"),
            LanguageLoader.GetText("String_Device_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        grpBoxGeneral.Text = LanguageLoader.GetText("String_General");
        grpBoxDVR.Text = LanguageLoader.GetText("String_DVR");
        lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        lblAlarmPanel.Text = LanguageLoader.GetText("String_Alarm_Panel");
        chkConfigured.Text = LanguageLoader.GetText("TelratixZoneView_Configured");
        lblZoneNo.Text = LanguageLoader.GetText("TelratixZoneView_Zone_Number");
        lnkApplyToAll.Text = LanguageLoader.GetText("String_ApplytoAll");
        tbPanel.Tabs[0].Text = LanguageLoader.GetText("String_General");
        tbPanel.Tabs[1].Text = LanguageLoader.GetText("String_EventDefinitions");
    }

    /// <summary>
    /// Does nothing until the controller has business data with WriteData. It binds five controls
    /// to columns of the main table and loads the partition list. It also records the checked
    /// partition ids on the controller, so an update can later compare old and new membership.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null)
        {
            return;
        }

        BusinessLayerClass businessLayer = _controller.bc;
        string mainTable = _controller.bc.WriteData.MainTable;

        SetUpControls(txtDeviceName, businessLayer, mainTable, "ZoneName");
        SetUpControls(cboAlarmPanel, businessLayer, mainTable, "AlarmPanelID");
        SetUpControls(neZoneNo, businessLayer, mainTable, "ZoneNumber");
        SetUpControls(cboArea, businessLayer, mainTable, "AreaNumber");
        SetUpControls(chkConfigured, businessLayer, mainTable, "ZoneConfigured");

        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        SetupEventDefinitionsGrid(EventDefinitionsGridTable);

        FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
            fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
            fieldSecurity.ApplySubPrivilegeLevelSecurity();
        }

        // Set last, after security is applied, so zone number and alarm panel end up read-only
        // whatever the security settings leave.
        neZoneNo.Enabled = cboAlarmPanel.Enabled = false;
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// SetUpData must run here, before Page_Load, because Page_Load and the event handlers use
    /// _controller. Security keys are built only on the first request and then carried in
    /// ViewState.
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
        // Device type 32 is also the literal passed to UpdateTelratixDeviceStatus when saving.
        ScreenDeviceType = 32;

        (Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label).Text = Title =
            LanguageLoader.GetText("String_TELRATIX_Zones") + " " +
            LanguageLoader.GetText("String_Insert") + "/" +
            LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/telratix_new.ico");

        if (!IsPostBack)
        {
            LoadWorkstationSystemSettings();

            // Both redirects pass true, which ends the response, so the rest of the method does
            // not run for those cases.
            if (!ClientData.UseTelratix())
            {
                Response.Redirect("~/Access/Personnel/PersonnelSearch.aspx", true);
            }
            else if (Request.QueryString.Count == 0)
            {
                Response.Redirect("TELRATIXZonesBrowser.aspx", true);
            }

            FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;

            // Edit path: caObjectID must parse as a Guid, or new Guid throws. alarmPanelId and
            // zoneNumber must also be present, because ToString on a missing value throws. Only
            // the new-object path below calls SetDataBindings directly.
            if (Request.QueryString["caObjectID"] != null)
            {
                Guid objectId = new Guid(Request.QueryString["caObjectID"].ToString());
                Controller.CurrentObjectId = objectId;
                CurrentObjectId = objectId;
                _controller.PnlNo = Convert.ToInt32(Request.QueryString["alarmPanelId"].ToString());
                _controller.ZENMEZONo = Convert.ToInt32(Request.QueryString["zoneNumber"].ToString());
                _controller.LoadObjectFromId(CurrentObjectId);

                if (fieldSecurity != null)
                {
                    fieldSecurity.AddingNew = false;
                }
            }
            else
            {
                if (fieldSecurity != null)
                {
                    fieldSecurity.AddingNew = true;
                }

                Guid objectId = _controller.CreateNewDevice();
                Controller.CurrentObjectId = objectId;
                CurrentObjectId = objectId;
                SetDataBindings();
            }
        }

        // Runs on every request. Levels 4 and 99 always disable the toolbar. Level 5 disables it
        // only when editing, so level 5 while AddingNew is true leaves it enabled.
        int securityLevel = GetSecurityLevel(SecreenName, CurrentObjectId.ToString(), ScreenDeviceType);
        if (securityLevel == 4 || securityLevel == 99 || (!AddingNew && securityLevel == 5))
        {
            ConfigurationEditorToolBar1.EnableDisableButton(false);
        }
    }

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
        {
            return;
        }

        // At least one partition must be selected before anything is written.
        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("OperatorView_AtLeastOnePartition"));
            return;
        }

        List<Guid> checkedPartitionIds = GetCheckedPartitionIDs(cboPartitionGroup);
        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string errorMessage = null;

        // An exception while copying controls, such as a non-numeric priority, is shown as a
        // message and nothing is saved.
        try
        {
            BindDataFromControls(writeData);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        // On failure SaveChanges fills errorMessage, which is shown below.
        if (_controller.SaveChanges(writeData, ref errorMessage))
        {
            if (chkConfigured.Checked)
            {
                // The status update happens only when Configured is ticked. Panel and zone come
                // from the query string captured on load, or from whatever the controller set for
                // a new zone.
                ClientData.UpdateTelratixDeviceStatus(32, _controller.PnlNo, _controller.ZENMEZONo, 0);
            }

            NotifyTelratixServer(_controller.PnlNo);

            // A new record is added to the checked partitions. If that returns a message, the page
            // stops before redirecting and the session controller is kept. An existing record
            // compares the checked ids with those recorded in SetDataBindings.
            if (AddingNew)
            {
                string partitionMessage = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionIds);
                if (!string.IsNullOrEmpty(partitionMessage))
                {
                    ShowMessage(partitionMessage);
                    return;
                }
            }
            else
            {
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionIds, Controller.LoadedCheckedPartitionIds);
            }

            // The session controller is removed so the next visit starts fresh. Session["IU"] is
            // set for the browser page. The redirect passes false, so the request is not aborted,
            // and the explicit return skips the error message.
            clearSessions();
            Session["IU"] = true;
            Response.Redirect("TELRATIXZonesBrowser.aspx", false);
            return;
        }

        ShowMessage(errorMessage);
    }

    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        // Reloads the same URL without the session controller, so SetUpData builds a new
        // controller and unsaved edits are dropped.
        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    protected void grdEventDefinitions_OnInitializeRow(object sender, RowEventArgs e)
    {
        // All columns are hidden first and only the five event-definition columns are shown again.
        HideAllColumns(e.Row);
        initializeEventDefinitionsGrid(e.Row, "StatusCode", "GenerateEvent", "Event_Priority", "ResponseRequired", "EventMessage");
    }

    protected void lnkApplyToAll_OnClick(object sender, EventArgs e)
    {
        // Only ticks the GenerateEvent checkbox in item 1 of each row and never unticks it. The
        // data table changes only when Save reads these checkboxes.
        foreach (GridRecord row in grdEventDefinitions.Rows)
        {
            System.Web.UI.WebControls.CheckBox chkGenerateEvent =
                row.Items[1].FindControl("chkGenerateEvent") as System.Web.UI.WebControls.CheckBox;
            if (chkGenerateEvent != null && !chkGenerateEvent.Checked)
            {
                chkGenerateEvent.Checked = true;
            }
        }
    }

    protected void grdEventDefinitions_ColumnSorted(object sender, SortingEventArgs e)
    {
        // Rebinds the grid from a DataView over the static table, using the grid's current sort
        // expression. If the table is absent, nothing happens.
        DataTable gridTable = _controller.bc.StaticData.Data.Tables[EventDefinitionsGridTable];
        if (gridTable != null)
        {
            DataView sortedView = new DataView(gridTable) { Sort = grdEventDefinitions.Behaviors.Sorting.Sort };
            grdEventDefinitions.ClearDataSource();
            grdEventDefinitions.DataSource = sortedView;
            grdEventDefinitions.DataBind();
        }
    }

    private void NotifyTelratixServer(int PanelNo)
    {
        // The subscriber is activated just for this single send and then deactivated. The message
        // string is "3|0|" plus the panel number, so panel 7 gives "3|0|7".
        SubscriberObject subscriber = new SubscriberObject("BelmeTro_Zone") { Active = true };
        caCodedMessageData message = new caCodedMessageData();
        message.CodedMessageId = 30001;
        message.CodedMessageStr = "3|0|" + PanelNo.ToString();
        subscriber.SendToServer(1234, "", message);
        subscriber.Active = false;
    }

    private void SetupEventDefinitionsGrid(string tableName)
    {
        // The grid is bound only when static data holds more than one table and the named table
        // has rows. Otherwise the grid keeps no data source.
        if (_controller.bc.StaticData.Data.Tables.Count > 1 &&
            _controller.bc.StaticData.Data.Tables[tableName].Rows.Count > 0)
        {
            SetGridDataSource(tableName);
            grdEventDefinitions.DataBind();
        }
    }

    private void SetGridDataSource(string tableName)
    {
        grdEventDefinitions.DataSource = _controller.bc.StaticData.Data;
        grdEventDefinitions.DataMember = tableName;
        // StatusCode is the row key, the same column SaveEventDef uses to match rows.
        grdEventDefinitions.DataKeyFields = "StatusCode";
    }

    /// <summary>
    /// The five columns are shown in this order, with pixel widths 90, 110, 110, 135 and 200.
    /// </summary>
    private void initializeEventDefinitionsGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4)
    {
        ShowEventDefinitionColumn(gr, column0, "String_StatusCode", 90, 0);
        ShowEventDefinitionColumn(gr, column1, "String_GenerateEvent", 110, 1);
        ShowEventDefinitionColumn(gr, column2, "String_Event_Priority", 110, 2);
        ShowEventDefinitionColumn(gr, column3, "String_ResponseRequired", 135, 3);
        ShowEventDefinitionColumn(gr, column4, "String_EventMessage", 200, 4);
    }

    /// <summary>
    /// A column key that is not found in the row is silently skipped.
    /// </summary>
    private static void ShowEventDefinitionColumn(GridRecord gr, string columnKey, string captionKey, int width, int visibleIndex)
    {
        GridRecordItem item = gr.Items.FindItemByKey(columnKey);
        if (item == null)
        {
            return;
        }

        item.Column.Hidden = false;
        item.Column.Header.Text = LanguageLoader.GetText(captionKey);
        item.Column.Width = System.Web.UI.WebControls.Unit.Pixel(width);
        item.Column.VisibleIndex = visibleIndex;
    }

    /// <summary>
    /// All values go into row 0 of the main table. Alarm panel and area are written only when an
    /// item is selected, otherwise the earlier value stays.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string mainTable = writeData.MainTable;

        writeData.Data.Tables[mainTable].Rows[0]["ZoneName"] = txtDeviceName.Text;
        if (cboAlarmPanel.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["AlarmPanelID"] = cboAlarmPanel.SelectedValue;
        }
        writeData.Data.Tables[mainTable].Rows[0]["ZoneNumber"] = neZoneNo.Value;
        if (cboArea.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["AreaNumber"] = cboArea.SelectedValue;
        }
        writeData.Data.Tables[mainTable].Rows[0]["ZoneConfigured"] = chkConfigured.Checked;

        SaveEventDef(writeData.Data.Tables["napcopanelzoneEventDef"], _controller.bc.StaticData.Data.Tables[EventDefinitionsGridTable]);
    }

    /// <summary>
    /// Works in two passes. The first copies each grid row's checkboxes and priority into the
    /// matching row of the grid's static table. The second copies each static row into the
    /// write-data row with the same status code. Note that Event_Priority maps to EventPriority.
    /// Rows with no match are skipped in either pass.
    /// </summary>
    private void SaveEventDef(DataTable pDt, DataTable pGridDt)
    {
        try
        {
            foreach (GridRecord row in grdEventDefinitions.Rows)
            {
                string statusCode = row.Items[0].Value.ToString();
                DataRow[] gridRows = pGridDt.Select("StatusCode = '" + EscapeFilterValue(statusCode) + "'");
                if (gridRows.Length != 0)
                {
                    bool generateEvent = false;
                    System.Web.UI.WebControls.CheckBox chkGenerateEvent =
                        row.Items[1].FindControl("chkGenerateEvent") as System.Web.UI.WebControls.CheckBox;
                    if (chkGenerateEvent != null)
                    {
                        generateEvent = chkGenerateEvent.Checked;
                    }

                    bool responseRequired = false;
                    System.Web.UI.WebControls.CheckBox chkResponseRequired =
                        row.Items[3].FindControl("chkResponseRequired") as System.Web.UI.WebControls.CheckBox;
                    if (chkResponseRequired != null)
                    {
                        responseRequired = chkResponseRequired.Checked;
                    }

                    gridRows[0]["GenerateEvent"] = generateEvent;
                    // Convert.ToInt32 turns a null priority into 0, and throws on non-numeric
                    // text, which the Save handler reports.
                    gridRows[0]["Event_Priority"] = Convert.ToInt32(row.Items[2].Value);
                    gridRows[0]["ResponseRequired"] = responseRequired;
                }
            }

            foreach (DataRow gridRow in pGridDt.Rows)
            {
                string statusCode = MiscUtils.CheckNull("statuscode", gridRow);
                DataRow[] eventDefRows = pDt.Select("statuscode = '" + EscapeFilterValue(statusCode) + "'");
                if (eventDefRows.Length != 0)
                {
                    eventDefRows[0]["GenerateEvent"] = MiscUtils.CheckBooleanNull("GenerateEvent", gridRow);
                    eventDefRows[0]["EventPriority"] = MiscUtils.CheckIntNull("Event_Priority", gridRow);
                    eventDefRows[0]["ResponseRequired"] = MiscUtils.CheckBooleanNull("ResponseRequired", gridRow);
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Doubles single quotes so the value stays one string literal in a DataTable.Select filter.
    /// For example, a'b becomes a''b. Null is returned unchanged.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    private void clearSessions()
    {
        // Removes only the controller and leaves other session keys, such as "IU", in place.
        Session.Remove("Controller");
    }

    /// <summary>
    /// Each label and its input share a key, so they are secured together. The object is stored in
    /// ViewState, so it must be serializable and it is read back in Page_Load and SetDataBindings.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity { ScreenKey = SecreenName };
        fieldSecurity.SetSecurityKey(grdEventDefinitions, "Event Definitions");
        fieldSecurity.SetSecurityKey(lnkApplyToAll, "Apply to All");
        fieldSecurity.SetSecurityKey(lblAlarmPanel, "Alarm Panel");
        fieldSecurity.SetSecurityKey(cboAlarmPanel, "Alarm Panel");
        fieldSecurity.SetSecurityKey(lblDeviceName, "Device Name");
        fieldSecurity.SetSecurityKey(txtDeviceName, "Device Name");
        fieldSecurity.SetSecurityKey(lblZoneNo, "Zone Number");
        fieldSecurity.SetSecurityKey(neZoneNo, "Zone Number");
        fieldSecurity.SetSecurityKey(chkConfigured, "Configured");
        fieldSecurity.SetSecurityKey(lblArea, "Alarm Panel Group");
        fieldSecurity.SetSecurityKey(cboArea, "Alarm Panel Group");
        fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");
        ViewState["fieldSecurity"] = fieldSecurity;
    }
}
