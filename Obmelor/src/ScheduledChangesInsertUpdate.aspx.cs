/*
 * Code-behind for a page that creates or edits one scheduled change: a record that assigns a new
 * time schedule to one field of one reader, input, relay or link within an effective date range.
 * OnInit restores or creates a ScheduledChangesController in Session["Controller"], and Page_Load
 * either loads the record named by the caObjectID query string or creates a new one, with
 * SetDataBindings filling the controls from the controller's main-table row 0. Choosing a device
 * cascades into the item and field combos, and their lookups are cached in Session ("ItemList",
 * "mtimezonlookup") so postbacks can rebind them. On save, BindDataFromControls writes the
 * controls back into that row, the schedule count and duplicate checks run, the controller saves,
 * partitions are updated, and the page clears its session keys and redirects to the list page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using Telratix.Common;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;

public partial class ManualControl_ScheduledChangesInsertUpdate : BasePage
{
    /// <summary>
    /// The message fields are filled only by SetLanguageResource, which runs on the first request,
    /// so on a postback they and the properties that return them are empty strings.
    /// </summary>
    string _description = string.Empty;
    string _dateFrom = string.Empty;
    string _dateTo = string.Empty;
    string _NoFieldItemIsSelected = string.Empty;
    string _save = string.Empty;
    string _cancel = string.Empty;
    string _dateRangeMsg = string.Empty;
    string _schChangeExists = string.Empty;
    /// <summary>
    /// Created on the first request and kept in Session["Controller"] so that every postback works
    /// on the same instance; its bc.WriteData main table row 0 is the record being edited.
    /// </summary>
    private ScheduledChangesController _controller;

    #region properties
    public string Description
    {
        get { return _description; }
    }

    public string DateFrom
    {
        get { return _dateFrom; }
    }

    public string DateTo
    {
        get { return _dateTo; }
    }

    public string NoFieldItemIsSelected
    {
        get { return _NoFieldItemIsSelected; }
    }

    public string Save
    {
        get { return _save; }
    }

    public string Cancel
    {
        get { return _cancel; }
    }

    public string DateRangeMsg
    {
        get { return _dateRangeMsg; }
    }

    /// <summary>
    /// Set from the language resources in SetLanguageResource; unlike the other messages it has a
    /// public setter and no backing field.
    /// </summary>
    public string NoDeviceNameIsSelected { get; set; }

    public ScheduledChangesController Controller
    {
        get { return _controller; }
    }
    #endregion properties

    #region event handler
    /// <summary>
    /// Localised text is applied only on the first request, after Page_Load has bound the data.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (Page.IsPostBack == false)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// SetUpData has to run here, before Page_Load, because Page_Load and the event handlers all go
    /// through Controller and _controller.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();

        // The FieldSecurity object built here is kept in ViewState, so later requests read it back
        // instead of rebuilding it.
        if (IsPostBack == false)
            SetSecurityKeys();

    }

    /// <summary>
    /// The page title is put together from three resource strings, for example "Scheduled Changes
    /// Insert/Update" in English.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        (this.Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label).Text = this.Title = LanguageLoader.GetText("String_Scheduled_Changes") + " " + LanguageLoader.GetText("String_Insert") + "/" +
            LanguageLoader.GetText("Mapping_Update");
        (Master as MasterPage).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/SchTime.ico");
        // Set on every request because GetSecurityLevel below and the partition loading in
        // SetDataBindings both read it.
        ScreenDeviceType = (int)ACScreenDeviceType.ScheduledChangesBtn;

        if (!Page.IsPostBack)
        {
            deFrom.EditModeFormat = deTo.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            var fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;

            // Edit path: new Guid throws a FormatException if caObjectID is not a well-formed
            // GUID.
            if (Request.QueryString["caObjectID"] != null)
            {
                Controller.CurrentObjectId = CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                // SetDataBindings is not called directly in this branch; it is subscribed to the
                // controller's setDataBindings event in SetUpData.
                _controller.LoadObjectFromId(CurrentObjectId);

                if (fieldSecurity != null) fieldSecurity.AddingNew = false;
                lblActivatedMsg.Visible = false;
                // An already active change is shown read-only: the toolbar buttons and the whole
                // tab are disabled and the warning label is shown with its own CSS class.
                if (MiscUtils.CheckBooleanNull("IsActive", Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]))
                {
                    ConfigurationEditorToolBar1.EnableDisableButton(false);
                    tbScheduledChanges.Enabled = false;
                    lblActivatedMsg.Visible = true;
                    lblActivatedMsg.Attributes.Add("class", "scheduled-changes-activated-msg");
                }
            }
            else
            {
                if (fieldSecurity != null) fieldSecurity.AddingNew = true;
                // New-record path: the id from CreateNewDevice is given to both the controller and
                // the page, and the security check below and the partition calls use it.
                Controller.CurrentObjectId = CurrentObjectId = _controller.CreateNewDevice();

                SetDataBindings();
            }
        }
        else
        {
            // On a postback, a client script that posts the event argument "JS_CALL_cboDevice"
            // reruns the device cascade. Any other postback only reattaches the cached lookups, so
            // the combos keep their items.
            if (Request.Params[postEventArgumentID] != null && Request.Params[postEventArgumentID].Equals("JS_CALL_cboDevice"))
                cboDevice_SelectionChanged(null, null);
            else
                SetDropDownDataBindings();
        }
        // The security check runs on every request, after either branch has set CurrentObjectId.
        var aCObjectID = CurrentObjectId;
        var securityLevel = GetSecurityLevel(aCObjectID.ToString(), ScreenDeviceType);
        switch (securityLevel)
        {
            // ReadOnly and ReadOnlyLocked always disable the toolbar. ReadOnlyForExistingRow
            // disables it only when an existing record is being edited, so a new record can still
            // be saved.
            case (int)ACIneterlockSecurityLevel.ReadOnly:
            case (int)ACIneterlockSecurityLevel.ReadOnlyLocked:
                ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
            default:
                if (!AddingNew && securityLevel == (int)ACIneterlockSecurityLevel.ReadOnlyForExistingRow)
                    ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
        }
    }

    /// <summary>
    /// Save runs in a fixed order: copy the controls into row 0, read the derived keys back out,
    /// reject when the schedule count is exceeded or the change already exists, save, then handle
    /// partitions and leave the page.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        // Without a controller (for example when SetUpData redirected to login) nothing is saved.
        if (_controller == null)
        {
            return;
        }

        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string outMsg = null;
        var mainTable = _controller.bc.WriteData.MainTable;
        // This has to come before the reads below, because PnlNo and DeviceNo are only worked out
        // inside BindDataFromControls from the cached item list.
        BindDataFromControls(writeData);
        var pPnlNo = MiscUtils.CheckIntNull("PnlNo", writeData.Data.Tables[mainTable].Rows[0]);
        var pDevNo = MiscUtils.CheckIntNull("DeviceNo", writeData.Data.Tables[mainTable].Rows[0]);
        var pScheduleNo = MiscUtils.CheckIntNull("Schedule", writeData.Data.Tables[mainTable].Rows[0]);

        var pstartDate = MiscUtils.CheckNull("StartDate", writeData.Data.Tables[mainTable].Rows[0]);
        var pEndDate = MiscUtils.CheckNull("EndDate", writeData.Data.Tables[mainTable].Rows[0]);
        // caObjectId is read from the first table of the data set, not from the table named by
        // MainTable.
        var caObjectId = MiscUtils.CheckStringNull("caObjectId", writeData.Data.Tables[0].Rows[0]);

        // CheckScheduleAssignedCount is given only the panel number; a true result stops the save
        // and shows the limit message.
        if (_controller.CheckScheduleAssignedCount(pPnlNo))
        {
            ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
            return;
        }

        // The duplicate check uses the combos' current text for item and field, not their selected
        // values, together with the panel, device, schedule and the two date strings.
        if (IsScheduleChangeExists(pPnlNo, pDevNo, cboDeviceType.CurrentValue, cboField.CurrentValue, pScheduleNo, pstartDate, pEndDate, caObjectId))
        {
            SetDataBindings();  // Reset the screen data
            ShowMessage(LanguageLoader.GetText("ScheduledChangeView_exists"));
            return;
        }

        // On failure SaveChanges leaves its reason in outMsg, and the else branch shows it.
        if (_controller.SaveChanges(ref outMsg))
        {
            Session.Remove("ScheduledChangesData");

            var panelListchanged = string.Empty;                        // Partition feature
            var checkedPartitionIDs = GetCheckedPartitionIDs(cboPartitionGroup);
            // A new record is added to the checked partitions. A non-empty result string is shown
            // and returns before the redirect, so the session keys stay in place even though the
            // record is already saved.
            if (AddingNew)
            {
                panelListchanged = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionIDs);
                if (!string.IsNullOrEmpty(panelListchanged))
                {
                    ShowMessage(panelListchanged);
                    return;
                }
            }
            else
            {
                // An existing record's partitions are updated by comparing the checked ids with
                // the ids captured when SetDataBindings loaded the page.
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionIDs, Controller.LoadedCheckedPartitionIds);  // Partition feature
            }
            clearSessions();

            // Session["IU"] is set just before the redirect to ScheduledChanges.aspx.
            Session["IU"] = true;
            Response.Redirect("ScheduledChanges.aspx");
        }
        else
        {
            ShowMessage(outMsg);
        }
    }

    /// <summary>
    /// The session keys are cleared before redirecting to the same URL, query string included. The
    /// new request is not a postback, so SetUpData builds a fresh controller and the record is
    /// reloaded, or a new one is created.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    /// <summary>
    /// Besides handling the combo event, this is called with null arguments from SetDataBindings
    /// and Page_Load, so it must not use sender or e. It clears both child combos, sets the item
    /// label, and passes a table name and device number to the partition lookup.
    /// </summary>
    protected void cboDevice_SelectionChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        cboDeviceType.Items.Clear();
        cboField.Items.Clear();

        string dtName = null;
        var dtNo = 0;
        var selectedDeviceNo = -1;

        // When nothing is selected, selectedDeviceNo stays -1 and no case matches, so
        // LoadPartitionToCombo receives a null name and 0.
        if (!string.IsNullOrEmpty(cboDevice.SelectedValue))
            selectedDeviceNo = Convert.ToInt32(cboDevice.SelectedValue);

        switch (selectedDeviceNo)
        {
            case (int)ACSchedChangeDeviceType.Reader:
                lblDeviceType.Text = LanguageLoader.GetText("String_Reader");
                dtName = "Reader";
                dtNo = (int)ACSchedChangeDeviceNo.Reader;
                break;

            case (int)ACSchedChangeDeviceType.Input:
                lblDeviceType.Text = LanguageLoader.GetText("String_Input");
                dtName = "Input";
                dtNo = (int)ACSchedChangeDeviceNo.Input;
                break;

            case (int)ACSchedChangeDeviceType.Output:
                lblDeviceType.Text = LanguageLoader.GetText("String_Relay");
                dtName = "Relay";
                dtNo = (int)ACSchedChangeDeviceNo.Output;
                break;

            case (int)ACSchedChangeDeviceType.Link:
                lblDeviceType.Text = LanguageLoader.GetText("String_Link");
                dtName = "Link";
                dtNo = (int)ACSchedChangeDeviceNo.Link;
                break;
        }
        LoadPartitionToCombo(dtName, dtNo);
        // The empty-selection fallback here is 0, not -1 as above.
        PopulateItemAndField(string.IsNullOrEmpty(cboDevice.SelectedValue) ? 0 : Convert.ToInt32(cboDevice.SelectedValue));
    }

    /// <summary>
    /// When no partition is selected, Guid.Empty is passed, and PopulateItemByPartition then uses
    /// the unfiltered lookups.
    /// </summary>
    protected void cboPartition_SelectionChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        var pDevice = string.IsNullOrEmpty(cboDevice.SelectedValue) ? 0 : Convert.ToInt32(cboDevice.SelectedValue);
        Guid partitionID = Guid.Empty;
        if (cboPartition.SelectedItem != null)
            partitionID = Guid.Parse(cboPartition.SelectedValue.ToString());
        PopulateItemByPartition(pDevice, partitionID);
        // The first item of the reloaded list is selected.
        cboDeviceType.SelectedItemIndex = 0;
    }

    /// <summary>
    /// Fills the partition filter combo from the "OperatorAssignPartition" result set for the
    /// current operator. When no rows come back, the combo keeps its earlier data source. Unlike
    /// PopulateItemByPartition, no DataBind is called here.
    /// </summary>
    private void LoadPartitionToCombo(String dtName, Int32 dtNo)
    {
        var data = new DataSet();
        var parameters = new QueryParamList();
        parameters.AddParam("TableName", DbType.String, dtName);
        parameters.AddParam("DeviceType", DbType.Int32, dtNo);
        parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);

        data = ClientData.GetResultSet("OperatorAssignPartition", parameters);
        if (MiscUtils.GotData(data))
        {
            var temp = data.Tables[0];
            LanguageHelper.SetLookupDisplayMember(ref temp, "PartitionID", "PartitionName", "0");

            cboPartition.DataSource = temp;
            cboPartition.TextField = "PartitionName";
            cboPartition.ValueField = "PartitionID";

            cboPartition.SelectedItemIndex = 0;
        }
    }


    /// <summary>
    /// Set up all the objects and data need on the page
    /// </summary>
    private void SetUpData()
    {
        // On a postback the controller must already be in the session. If it is missing or of
        // another type, the master page redirects to login.
        if (Page.IsPostBack)
        {
            if (Session["Controller"] != null && Session["Controller"] is ScheduledChangesController)
            {
                _controller = (ScheduledChangesController)Session["Controller"];
            }
            else
            {
                (Master as MasterPage).redirectToLogin();
            }
        }
        else
        {
            // Every first request stores a new controller under the same session key, replacing
            // any earlier one.
            _controller = new ScheduledChangesController();
            Session["Controller"] = _controller;

            // The event handler is attached only here, when the controller is created.
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    /// <summary>
    /// Each validation message is built as "&lt;ValidationFailed&gt;: &lt;field&gt;
    /// &lt;IsRequired&gt;". The date-range message and the toolbar texts are used as they are.
    /// </summary>
    private void SetLanguageResource()
    {
        _description = string.Format(LanguageLoader.GetText("String_ValidationFailed") + ": {0}", LanguageLoader.GetText("String_Description") + " " + LanguageLoader.GetText("String_IsRequired"));
        _dateFrom = string.Format(LanguageLoader.GetText("String_ValidationFailed") + ": {0}", LanguageLoader.GetText("String_Start_Date") + " " + LanguageLoader.GetText("String_IsRequired"));
        _dateTo = string.Format(LanguageLoader.GetText("String_ValidationFailed") + ": {0}", LanguageLoader.GetText("String_End_Date") + " " + LanguageLoader.GetText("String_IsRequired"));
        _NoFieldItemIsSelected = string.Format(LanguageLoader.GetText("String_ValidationFailed") + ": {0}", LanguageLoader.GetText("ScheduledChangeView_NoFieldItemIsSelected"));
        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        _dateRangeMsg = LanguageLoader.GetText("ScheduledChange_Effective_Date_Range_Msg");

        // General tab
        tbScheduledChanges.Tabs[0].Text = LanguageLoader.GetText("String_General");
        lblDescription.Text = LanguageLoader.GetText("String_Description");
        grpDeviceToChange.Text = LanguageLoader.GetText("ScheduledChangeView_DeviceToChange");
        lblDevice.Text = LanguageLoader.GetText("String_Device");
        lblPartitionFilter.Text = LanguageLoader.GetText("String_Partition_Filter");
        lblField.Text = LanguageLoader.GetText("String_Field");
        grpChangeToMadge.Text = LanguageLoader.GetText("ScheduledChangeView_ChangeToBeMade");
        lblNewTimeSchedule.Text = LanguageLoader.GetText("ScheduledChangeView_NewTimeSchedule");
        grEffectiveDateRange.Text = LanguageLoader.GetText("ScheduledChangeView_EffectiveDateRange");
        lblFrom.Text = LanguageLoader.GetText("String_From");
        lblStartDay.Text = LanguageLoader.GetText("ScheduledChangeView_StartOfDay");
        lblTo.Text = LanguageLoader.GetText("String_To");
        lblEndDay.Text = LanguageLoader.GetText("ScheduledChangeView_EndOfDay");

        NoDeviceNameIsSelected = LanguageLoader.GetText("ScheduledChangeView_NoDeviceNameIsSelected");
        lblActivatedMsg.Text = LanguageLoader.GetText("ScheduledChangeView_Warning");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
    }

    /// <summary>
    /// Used on ordinary postbacks to attach the lookups cached by SetDataBindings and the Populate
    /// methods to their combos again. A missing session key leaves that combo as it is.
    /// </summary>
    private void SetDropDownDataBindings()
    {
        if (Session["mtimezonlookup"] != null)
        {
            cboNewTimeSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboNewTimeSchedule);
        }

        if (Session["ItemList"] != null)
        {
            cboDeviceType.DataSource = ((DataSet)Session["ItemList"]).Tables[0];
            SetDropDownField(cboDeviceType);
        }
    }

    /// <summary>
    /// Builds the four device types as an in-memory lookup. ValueMember holds the
    /// ACSchedChangeDeviceType value that the switches in this page test.
    /// </summary>
    private void SetupDeviceTableList()
    {
        var deviceTable = new DataTable("deviceTable");
        var dataColumn = new DataColumn { DataType = Type.GetType("System.Int32"), ColumnName = "ValueMember", ReadOnly = false };
        deviceTable.Columns.Add(dataColumn);

        dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "DisplayMember", ReadOnly = false };
        deviceTable.Columns.Add(dataColumn);

        deviceTable.PrimaryKey = new[] { deviceTable.Columns["ValueMember"] };
        DataRow newRow;

        newRow = deviceTable.NewRow(); newRow["ValueMember"] = (int)ACSchedChangeDeviceType.Reader; newRow["DisplayMember"] = LanguageLoader.GetText("String_Reader");
        deviceTable.Rows.Add(newRow);
        newRow = deviceTable.NewRow(); newRow["ValueMember"] = (int)ACSchedChangeDeviceType.Input; newRow["DisplayMember"] = LanguageLoader.GetText("String_Input");
        deviceTable.Rows.Add(newRow);
        newRow = deviceTable.NewRow(); newRow["ValueMember"] = (int)ACSchedChangeDeviceType.Output; newRow["DisplayMember"] = LanguageLoader.GetText("String_Relay");
        deviceTable.Rows.Add(newRow);
        newRow = deviceTable.NewRow(); newRow["ValueMember"] = (int)ACSchedChangeDeviceType.Link; newRow["DisplayMember"] = LanguageLoader.GetText("String_Link");
        deviceTable.Rows.Add(newRow);

        // The list is sorted by the localised display text, so the order of the devices depends on
        // the language.
        deviceTable = new DataView(deviceTable) { Sort = "DisplayMember" }.ToTable();
        cboDevice.DataSource = deviceTable;
        cboDevice.TextField = "DisplayMember";
        cboDevice.ValueField = "ValueMember";
        // SetDataBindings overwrites this default straight away with the row's stored Device
        // value.
        cboDevice.SelectedValue = ((int)ACSchedChangeDeviceType.Reader).ToString(); // set up the default value of cboDevice to be select the reader
    }

    /// <summary>
    /// Chooses one lookup per device type, with a separate partition-filtered variant that also
    /// takes a PartitionID parameter. Unlike PopulateItemAndField, the display text is not
    /// translated, and paging comes from SetDropDownPagingSetting instead of a fixed page size.
    /// </summary>
    private void PopulateItemByPartition(int pDevice, Guid PartitionID)
    {
        cboDeviceType.DataSource = null;
        cboDeviceType.Items.Clear();
        String privEnabledLookup = null;
        String messageLevel = string.Empty;

        var parameters = new QueryParamList();
        parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

        DataSet data = null;
        if (PartitionID.Equals(Guid.Empty))
        {
            switch (pDevice)
            {
                case (int)ACSchedChangeDeviceType.Reader:
                    privEnabledLookup = "readerscprivenabledlookup";
                    break;
                case (int)ACSchedChangeDeviceType.Input:
                    privEnabledLookup = "inputprivenabledlookup";
                    break;
                case (int)ACSchedChangeDeviceType.Output:
                    privEnabledLookup = "relayscprivenabledlookup";
                    break;
                case (int)ACSchedChangeDeviceType.Link:
                    privEnabledLookup = "linkscprivenabledlookup";
                    break;
            }
            data = ClientData.GetResultSet(privEnabledLookup, parameters, ref messageLevel);
        }
        else
        {
            switch (pDevice)
            {
                case (int)ACSchedChangeDeviceType.Reader:
                    privEnabledLookup = "readerscprivenabledPartitionlookup";
                    break;
                case (int)ACSchedChangeDeviceType.Input:
                    privEnabledLookup = "inputprivenabledPartitionlookup";
                    break;
                case (int)ACSchedChangeDeviceType.Output:
                    privEnabledLookup = "relayscprivPartitionenabledlookup";
                    break;
                case (int)ACSchedChangeDeviceType.Link:
                    privEnabledLookup = "linkscprivpartitionenabledlookup";
                    break;
            }
            parameters.AddParam("PartitionID", DbType.Guid, PartitionID);
            data = ClientData.GetResultSet(privEnabledLookup, parameters, ref messageLevel);
        }

        // Only a non-empty result replaces Session["ItemList"]. That cache is what
        // BindDataFromControls searches for PnlNo and DeviceNo, so the combo and the cache are
        // kept in step here.
        if (MiscUtils.GotData(data))
        {
            SetDropDownPagingSetting(cboDeviceType);

            Session["ItemList"] = data;
            cboDeviceType.DataSource = data.Tables[0];
            cboDeviceType.TextField = "DisplayMember";
            cboDeviceType.ValueField = "ValueMember";

            cboDeviceType.DataBind();
        }
    }

    /// <summary>
    /// Resets both child combos, then builds the field list for the device and loads the operator's
    /// items of that type. If pDevice matches no case, data stays null and both combos are left
    /// empty.
    /// </summary>
    private void PopulateItemAndField(int pDevice)
    {
        cboDeviceType.DataSource = null;
        cboDeviceType.Items.Clear();

        cboField.DataSource = null;
        cboField.Items.Clear();

        var parameters = new QueryParamList();
        parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet data = null;

        switch (pDevice)
        {
            case (int)ACSchedChangeDeviceType.Reader:
                data = ClientData.GetResultSet("readerscprivenabledlookup", parameters);
                SetupReaderFieldTableList();
                break;
            case (int)ACSchedChangeDeviceType.Input:
                SetupInputFieldTableList();
                data = ClientData.GetResultSet("inputprivenabledlookup", parameters);
                break;
            case (int)ACSchedChangeDeviceType.Output:
                SetupRelayFieldTableList();
                data = ClientData.GetResultSet("relayscprivenabledlookup", parameters);
                break;
            case (int)ACSchedChangeDeviceType.Link:
                SetupLinkFieldTableList();
                data = ClientData.GetResultSet("linkscprivenabledlookup", parameters);
                break;
        }

        if (MiscUtils.GotData(data))
        {
            // DisplayMember is translated before the table is cached, and BindDataFromControls
            // matches on that translated text.
            LanguageLoader.TranslateTable(data.Tables[0], "List", "DisplayMember");
            cboDeviceType.PageSize = 100;
            Session["ItemList"] = data;
            cboDeviceType.DataSource = data.Tables[0];
            cboDeviceType.TextField = "DisplayMember";
            cboDeviceType.ValueField = "ValueMember";
            cboDeviceType.DataBind();
            // Selects the item whose value is "0" after binding.
            cboDeviceType.SelectedValue = "0";
        }
    }

    /// <summary>
    /// Field lists for links: each row pairs a Fieldname code with an ACSchedChangeLinkReaderField
    /// value and localised text.
    /// </summary>
    private void SetupLinkFieldTableList()
    {
        var linkFieldTable = new DataTable("linkFieldTable");
        var dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "Fieldname", ReadOnly = false };

        linkFieldTable.Columns.Add(dataColumn);
        dataColumn = new DataColumn { DataType = Type.GetType("System.Int32"), ColumnName = "ValueMember", ReadOnly = false };
        linkFieldTable.Columns.Add(dataColumn);

        dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "DisplayMember", ReadOnly = false };
        linkFieldTable.Columns.Add(dataColumn);
        // Create a primary key

        linkFieldTable.PrimaryKey = new[] { linkFieldTable.Columns["ValueMember"] };
        DataRow newRow;

        // Data for LinkScReader attributes

        newRow = linkFieldTable.NewRow(); newRow["Fieldname"] = "ETz"; newRow["ValueMember"] = (int)ACSchedChangeLinkReaderField.LinkScReader_EnableTimeScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("String_Enable_Schedule");
        linkFieldTable.Rows.Add(newRow);
        newRow = linkFieldTable.NewRow(); newRow["Fieldname"] = "TrkTz"; newRow["ValueMember"] = (int)ACSchedChangeLinkReaderField.LinkScReader_TrackTimeScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("String_Track_Schedule");
        linkFieldTable.Rows.Add(newRow);
        // Sorting by display text means the item at index 0 below depends on the language.
        linkFieldTable = new DataView(linkFieldTable) { Sort = "DisplayMember" }.ToTable();

        cboField.DataSource = linkFieldTable;
        cboField.TextField = "DisplayMember";
        cboField.ValueField = "ValueMember";
        cboField.SelectedItemIndex = 0;
    }

    /// <summary>
    /// The relay field list has a single row, so index 0 is always its tracking schedule.
    /// </summary>
    private void SetupRelayFieldTableList()
    {
        var relayFieldTable = new DataTable("relayFieldTable");
        var dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "Fieldname", ReadOnly = false };
        relayFieldTable.Columns.Add(dataColumn);

        dataColumn = new DataColumn { DataType = Type.GetType("System.Int32"), ColumnName = "ValueMember", ReadOnly = false };
        relayFieldTable.Columns.Add(dataColumn);

        dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "DisplayMember", ReadOnly = false };
        relayFieldTable.Columns.Add(dataColumn);

        // Create a primary key
        relayFieldTable.PrimaryKey = new[] { relayFieldTable.Columns["ValueMember"] };
        DataRow newRow;

        // Data for RelayScReader attributes

        newRow = relayFieldTable.NewRow(); newRow["Fieldname"] = "TrackTz"; newRow["ValueMember"] = (int)ACSchedChangeRelayField.RelayScReader_TrackingTimeScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("String_Track_Schedule");
        relayFieldTable.Rows.Add(newRow);


        relayFieldTable = new DataView(relayFieldTable) { Sort = "DisplayMember" }.ToTable();

        cboField.DataSource = relayFieldTable;
        cboField.TextField = "DisplayMember";
        cboField.ValueField = "ValueMember";
        cboField.SelectedItemIndex = 0;
    }

    /// <summary>
    /// The input field list has a single row, so index 0 is always its enable schedule.
    /// </summary>
    private void SetupInputFieldTableList()
    {
        var inputFieldTable = new DataTable("inputFieldTable");
        var dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "Fieldname", ReadOnly = false };
        inputFieldTable.Columns.Add(dataColumn);

        dataColumn = new DataColumn { DataType = Type.GetType("System.Int32"), ColumnName = "ValueMember", ReadOnly = false };
        inputFieldTable.Columns.Add(dataColumn);

        dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "DisplayMember", ReadOnly = false };
        inputFieldTable.Columns.Add(dataColumn);

        // Create a primary key
        inputFieldTable.PrimaryKey = new[] { inputFieldTable.Columns["ValueMember"] };
        DataRow newRow;

        // Data for InputScReader attributes

        newRow = inputFieldTable.NewRow(); newRow["Fieldname"] = "InpTz"; newRow["ValueMember"] = (int)ACSchedChangeInputField.Input_InputTimeScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("String_Enable_Schedule");
        inputFieldTable.Rows.Add(newRow);


        inputFieldTable = new DataView(inputFieldTable) { Sort = "DisplayMember" }.ToTable();

        cboField.DataSource = inputFieldTable;
        cboField.TextField = "DisplayMember";
        cboField.ValueField = "ValueMember";
        cboField.SelectedItemIndex = 0;
    }

    /// <summary>
    /// The reader field list has five schedule fields, sorted by localised text before binding.
    /// </summary>
    private void SetupReaderFieldTableList()
    {
        var readerFieldTable = new DataTable("readerFieldTable");
        var dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "Fieldname", ReadOnly = false };
        readerFieldTable.Columns.Add(dataColumn);

        dataColumn = new DataColumn { DataType = Type.GetType("System.Int32"), ColumnName = "ValueMember", ReadOnly = false };
        readerFieldTable.Columns.Add(dataColumn);

        dataColumn = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = "DisplayMember", ReadOnly = false };
        readerFieldTable.Columns.Add(dataColumn);

        // Create a primary key
        readerFieldTable.PrimaryKey = new[] {readerFieldTable.Columns["ValueMember"]};
        DataRow newRow;

        // Data for ReaderScReader attributes

        newRow = readerFieldTable.NewRow(); newRow["Fieldname"] = "Ctz"; newRow["ValueMember"] = (int)ACSchedChangeReaderField.ReaderScReader_CardOnlyScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("ScheduledChangeView_CardOnlySchedule");
        readerFieldTable.Rows.Add(newRow);
        newRow = readerFieldTable.NewRow(); newRow["Fieldname"] = "Cctz"; newRow["ValueMember"] = (int)ACSchedChangeReaderField.ReaderScReader_CardAndPINScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("ScheduledChangeView_CardAndPINSchedule");
        readerFieldTable.Rows.Add(newRow);
        newRow = readerFieldTable.NewRow(); newRow["Fieldname"] = "Cytz"; newRow["ValueMember"] = (int)ACSchedChangeReaderField.ReaderScReader_CommonCodeOnlyScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("ScheduledChangeView_CommonCodeOnlySchedule");
        readerFieldTable.Rows.Add(newRow);
        newRow = readerFieldTable.NewRow(); newRow["Fieldname"] = "Fatz"; newRow["ValueMember"] = (int)ACSchedChangeReaderField.ReaderScReader_FreeAccessScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("ScheduledChangeView_FreeAccessSchedule");
        readerFieldTable.Rows.Add(newRow);
        newRow = readerFieldTable.NewRow(); newRow["fieldname"] = "DegrSchedule"; newRow["ValueMember"] = (int)ACSchedChangeReaderField.ReaderScReader_DegradeModeScheduleNo; newRow["DisplayMember"] = LanguageLoader.GetText("ScheduledChangeView_DegradeModeSchedule");
        readerFieldTable.Rows.Add(newRow);

        readerFieldTable = new DataView(readerFieldTable) { Sort = "DisplayMember" }.ToTable();

        cboField.DataSource = readerFieldTable;
        cboField.TextField = "DisplayMember";
        cboField.ValueField = "ValueMember";
        cboField.SelectedItemIndex = 0;
    }

    /// <summary>
    /// Returns silently when the controller has no business object or write data yet. Otherwise it
    /// fills the controls from main-table row 0, caches the lookups and applies security.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null)
        {
            return;
        }

        ScreenDeviceType = (int)ACScreenDeviceType.ScheduledChangesBtn;
        var businessLayerClass = _controller.bc;
        var data = _controller.bc.WriteData.Data;
        var mainTable = _controller.bc.WriteData.MainTable;

        if (MiscUtils.GotData(data))
        {
            // Called with false before the dates are shown. BindDataFromControls calls it with
            // true just before saving.
            ConvertScheActExpUTC(data, false);

            SetUpControls(txtDescription, businessLayerClass, mainTable, "Description");
            SetUpControls(deFrom, businessLayerClass, mainTable, "StartDate");
            SetUpControls(deTo, businessLayerClass, mainTable, "EndDate");
            // The device combo must be built before the row's Device value can be selected in it.
            SetupDeviceTableList();

            DataRow dr = data.Tables[mainTable].Rows[0];
            cboDevice.SelectedValue = MiscUtils.CheckIntNull("Device", dr).ToString();
            // This has to run before the item and field selections below, because the cascade
            // clears and refills cboDeviceType and cboField.
            cboDevice_SelectionChanged(null, null); // Update the item while the value has been updated.
            cboDeviceType.SelectedValue = MiscUtils.CheckNull("DeviceNo", dr);
            // The item is matched again by its stored text (FieldIn holds SelectedItem.Text from
            // BindDataFromControls). When several items share that text, the first one wins.
            cboDeviceType.CurrentValue = MiscUtils.CheckNull("FieldIn", dr);
            if (cboDeviceType?.Items?.Count > 0 && !string.IsNullOrEmpty(cboDeviceType.CurrentValue))
            {
                var foundItem = cboDeviceType.Items.Cast<DropDownItem>().Where(d => d.Text == cboDeviceType.CurrentValue).FirstOrDefault();
                if (foundItem != null)
                    cboDeviceType.SelectedItemIndex = cboDeviceType.Items.IndexOf(foundItem);
            }
            // The field is restored from FieldNo, and its shown text from ValueIn.
            cboField.SelectedValue = MiscUtils.CheckNull("FieldNo", dr);
            cboField.CurrentValue = MiscUtils.CheckNull("ValueIn", dr);
            // The schedule lookup is cached so that SetDropDownDataBindings can reattach it on
            // postbacks.
            var result = BaseController.GetDelayedLookupResultSet("mtimezonlookup");
            LanguageLoader.TranslateTable(result.Tables[0], "List", "DisplayMember");
            Session["mtimezonlookup"] = result;

            SetDropDownPagingSetting(cboNewTimeSchedule);
            DoComboEditor(businessLayerClass, result.Tables[0], "DisplayMember", "ValueMember", "Schedule", cboNewTimeSchedule, mainTable, "schedeventlookupjoin1", "scheduleText");
            // Paging is switched on only when the schedules fill more than one page.
            cboNewTimeSchedule.EnablePaging = (cboNewTimeSchedule.PageCount > 1);

            // Security is applied after the controls are bound, so the values just set are subject
            // to it.
            var fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
            if (fieldSecurity != null)
            {
                fieldSecurity.ApplySecurity();
                fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
                fieldSecurity.ApplySubPrivilegeLevelSecurity(); // Set object level access right
            }

            Session["ScheduledChangesData"] = _controller.bc.WriteData;

            // Partition feature
            LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
            // These ids are stored on the controller because the page instance doesn't survive to
            // the save postback, and OnSave compares against them.
            _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;
        }
    }

    /// <summary>
    /// Copies the editors into row 0. Schedule defaults to 0, and Device and FieldNo are
    /// overwritten only when something is selected. PnlNo and DeviceNo are reset to 0 and then
    /// looked up in the cached item list by the selected item's text.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        var mainTable = writeData.MainTable;

        writeData.Data.Tables[mainTable].Rows[0]["Description"] = txtDescription.Text;
        // An empty date picker reports DateTime.MinValue, which is stored as DBNull.
        writeData.Data.Tables[mainTable].Rows[0]["StartDate"] = (deFrom.Date == DateTime.MinValue) ? DBNull.Value : (object)deFrom.Value;
        writeData.Data.Tables[mainTable].Rows[0]["EndDate"] = (deTo.Date == DateTime.MinValue) ? DBNull.Value : (object)deTo.Value;
        writeData.Data.Tables[mainTable].Rows[0]["Schedule"] = 0;
        if (cboNewTimeSchedule.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Schedule"] = (object)cboNewTimeSchedule.SelectedValue;
        }
        if (cboDevice.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Device"] = (object)cboDevice.SelectedValue;
        }
        if (cboField.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["FieldNo"] = (object)cboField.SelectedValue;
        }

        writeData.Data.Tables[mainTable].Rows[0]["PnlNo"] = writeData.Data.Tables[mainTable].Rows[0]["DeviceNo"] = 0;
        if (cboDeviceType.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["FieldIn"] = (object)cboDeviceType.SelectedItem.Text;
        }

        writeData.Data.Tables[mainTable].Rows[0]["ValueIn"] = (object)cboField.CurrentValue;

        // The offset is stored negated: if GetUTCOffset returns 60, -60 is written.
        writeData.Data.Tables[mainTable].Rows[0]["UTCOffset"] = (object)(-1 * MiscUtils.GetUTCOffset);

        if (cboDeviceType.SelectedItem != null && Session["ItemList"] != null)
        {
            DataTable dt = ((DataSet)(Session["ItemList"])).Tables[0];
            if (dt != null & dt.Rows.Count > 0)
            {
                // Single quotes are doubled for the DataTable filter syntax: an item shown as
                // Lobby's Door becomes DisplayMember = 'Lobby''s Door'.
                var dataRow = dt.Select("DisplayMember = '" + cboDeviceType.SelectedItem.Text.Replace("'", "''") + "'").FirstOrDefault();
                if (dataRow != null)
                {
                    writeData.Data.Tables[mainTable].Rows[0]["PnlNo"] = Convert.ToInt32(dataRow["PnlRef"].ToString());
                    writeData.Data.Tables[mainTable].Rows[0]["DeviceNo"] = Convert.ToInt32(dataRow["ValueMember"].ToString());
                }
            }
        }

        // Active means now lies inside the range, both ends included, using local time before the
        // UTC conversion below. For example, start yesterday and end tomorrow gives true.
        if ((DateTime)writeData.Data.Tables[mainTable].Rows[0]["StartDate"] <= DateTime.Now && (DateTime)writeData.Data.Tables[mainTable].Rows[0]["EndDate"] >= DateTime.Now)
        {
            writeData.Data.Tables[mainTable].Rows[0]["IsActive"] = true;
        }
        else
        {
            writeData.Data.Tables[mainTable].Rows[0]["IsActive"] = false;
        }
        ConvertScheActExpUTC(writeData.Data, true);
    }

    /// <summary>
    /// Removes the page's cached lookups and the controller. "ScheduledChangesData" is removed
    /// separately in OnSave.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("panellookup");
        Session.Remove("mtimezonlookup");
        Session.Remove("ItemList");
        Session.Remove("Controller");
    }
    #endregion event handler

    #region private
    /// <summary>
    /// One name is used both as the FieldSecurity screen key and for the screen-level security
    /// lookup.
    /// </summary>
    private static String SecreenName => "Schedule Changes";

    /// <summary>
    /// A label and its editor share a key, so security treats each pair as one field. The object is
    /// kept in ViewState for Page_Load and SetDataBindings.
    /// </summary>
    private void SetSecurityKeys()
    {
        var fieldSecurity = new FieldSecurity { ScreenKey = SecreenName };
        fieldSecurity.SetSecurityKey(txtDescription, "Description");
        fieldSecurity.SetSecurityKey(lblDescription, "Description");

        fieldSecurity.SetSecurityKey(grpDeviceToChange, "Device to Change");
        fieldSecurity.SetSecurityKey(grbPartitions, "Partition");
        fieldSecurity.SetSecurityKey(lblPartitionFilter, "Partition");
        fieldSecurity.SetSecurityKey(cboPartition, "Partition");
        fieldSecurity.SetSecurityKey(lblField, "Field");
        fieldSecurity.SetSecurityKey(cboField, "Field");
        fieldSecurity.SetSecurityKey(gbItem, "Device List Group");
        fieldSecurity.SetSecurityKey(lblDeviceType, "Device List");
        fieldSecurity.SetSecurityKey(cboDeviceType, "Device List");
        fieldSecurity.SetSecurityKey(cboDevice, "Device");
        fieldSecurity.SetSecurityKey(lblDevice, "Device");
        fieldSecurity.SetSecurityKey(grpChangeToMadge, "Change to be Made");

        fieldSecurity.SetSecurityKey(grEffectiveDateRange, "Effective Date Range");
        fieldSecurity.SetSecurityKey(lblTo, "To");
        fieldSecurity.SetSecurityKey(deTo, "To");
        fieldSecurity.SetSecurityKey(lblEndDay, "To");
        fieldSecurity.SetSecurityKey(lblFrom, "From");
        fieldSecurity.SetSecurityKey(deFrom, "From");
        fieldSecurity.SetSecurityKey(lblStartDay, "From");
        fieldSecurity.SetSecurityKey(lblNewTimeSchedule, "New Time Schedule");
        fieldSecurity.SetSecurityKey(cboNewTimeSchedule, "New Time Schedule");
        fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Group");
        fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Group");
        ViewState["fieldSecurity"] = fieldSecurity;
    }

    /// <summary>
    /// Starts from the screen-level security, and any restriction level above 0 on the object
    /// forces ReadOnlyLocked. Callers pass Guid.ToString(), which is never empty, so the
    /// restriction check always runs.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int objectLevelSecLevel = GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId) && (GetRestrictionLevel(screenDeviceType, caObjectId) > 0))
        {
            objectLevelSecLevel = (int)ACIneterlockSecurityLevel.ReadOnlyLocked;
        }
        return objectLevelSecLevel;
    }
    #endregion private

    #region webmethod
    /// <summary>
    /// Page method for client-side date checks. The month arguments are zero-based (0 is January)
    /// and minutes and seconds are 0. It returns true when the start is not in the future or is not
    /// before the end, and false otherwise.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static bool CheckEffectiveDateRange(int fromDateDay, int fromDateMon, int fromDateYear, int fromDateHour, int toDateDay, int toDateMon, int toDateYear, int toDateHour)
    {
        try
        {
            DateTime fromDate = new DateTime(fromDateYear, fromDateMon + 1, fromDateDay, fromDateHour, 0, 0);
            DateTime toDate = new DateTime(toDateYear, toDateMon + 1, toDateDay, toDateHour, 0, 0);

            if (fromDate <= DateTime.Now)
            {
                return true;
            }

            // Equal dates count as true here, just as a start after the end does.
            if (DateTime.Compare(fromDate, toDate) >= 0)
            {
                return true;
            }
        }
        catch (Exception)
        {
            // Impossible components, such as month 1 with day 30 (30 February), make the
            // constructor throw, and the result is false.
            return false;
        }

        return false;
    }
    #endregion webmethod

    /// <summary>
    /// The two date strings from the row are parsed with Convert.ToDateTime (current culture) and
    /// passed to ClientData in universal time.
    /// </summary>
    private Boolean IsScheduleChangeExists(int pPnlNo, int pDevNo, String pItem, String pField, int pScheduleNo, String pstartDate, String pEndDate, String caObjectId)
    {
        return ClientData.IsScheduleChangeExists(pPnlNo, pDevNo, pItem, pField, pScheduleNo, Convert.ToDateTime(pstartDate).ToUniversalTime(), Convert.ToDateTime(pEndDate).ToUniversalTime(), caObjectId);
    }
}
