/*
 * Creates or edits one scheduled-change record, which sets a chosen schedule field on a reader,
 * input, relay or link to a new time schedule over a date range. A ScheduledChangesController kept
 * in Session["Controller"] holds the record's DataSet across postbacks. OnInit restores or creates
 * it, Page_Load loads a record by caObjectID or creates one, and SetDataBindings pushes the row
 * into the controls. Cascading drop-downs are rebuilt from lookups, with the item list cached in
 * Session["ItemList"]. On save, BindDataFromControls writes the controls back, duplicate checks
 * run, the controller saves, partitions are updated and the page redirects.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using Telratix.Common;
using Obmelor.Web.Controllers;
public partial class ManualControl_ScheduledChangesInsertUpdate : BasePage {
    /// <summary>
    /// Assigned only in SetUpData. It stays null on a postback whose session has no controller,
    /// which is why the save handler checks it first.
    /// </summary>
    private ScheduledChangesController _controller;
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected global::System.Web.UI.UpdatePanel upConfigurationEditorToolBar;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtDescription;
    protected global::System.Web.UI.WebControls.Label lblDevice;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboDevice;
    protected global::System.Web.UI.WebControls.Label lblPartitionFilter;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartition;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grbPartitions;
    protected global::System.Web.UI.WebControls.Label lblDeviceType;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboDeviceType;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gbItem;
    protected global::System.Web.UI.WebControls.Label lblField;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboField;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpDeviceToChange;
    protected global::System.Web.UI.WebControls.Label lblNewTimeSchedule;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboNewTimeSchedule;
    protected global::System.Web.UI.WebControls.Label lblFrom;
    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker deFrom;
    protected global::Infragistics.Web.UI.EditorControls.WebMonthCalendar FromDateCalendarView;
    protected global::System.Web.UI.WebControls.Label lblStartDay;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker deTo;
    protected global::System.Web.UI.WebControls.Label lblEndDay;
    protected global::Infragistics.Web.UI.EditorControls.WebMonthCalendar ToDateCalendarView;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grEffectiveDateRange;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpChangeToMadge;
    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
    protected global::System.Web.UI.WebControls.Label lblActivatedMsg;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbScheduledChanges;
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    /// <summary>
    /// This and the string properties below return fields that SetLanguageResource fills only on
    /// the first, non-postback request. On a postback they return string.Empty.
    /// </summary>
    public string Description {
        get { return _description; }
    }

    public string DateFrom {
        get { return _dateFrom; }
    }

    public string DateTo {
        get { return _dateTo; }
    }

    public string NoFieldItemIsSelected {
        get { return _NoFieldItemIsSelected; }
    }

    public string Save {
        get { return _save; }
    }

    public string Cancel {
        get { return _cancel; }
    }

    public string DateRangeMsg {
        get { return _dateRangeMsg; }
    }

    /// <summary>
    /// Set in SetLanguageResource together with the other texts, so it is likewise only filled on
    /// the first request.
    /// </summary>
    public string NoDeviceNameIsSelected { get; set; }

    public ScheduledChangesController Controller {
        get { return _controller; }
    }

    /// <summary>
    /// PreRender runs after Page_Load, so the localized captions are applied after the
    /// first-request data binding has finished.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e) {
        if (!Page.IsPostBack)
            SetLanguageResource();
    }

    /// <summary>
    /// SetUpData must run here, before Page_Load, because Page_Load and the event handlers read
    /// Controller. Security keys are built once and then carried in ViewState.
    /// </summary>
    protected override void OnInit(EventArgs e) {
        base.OnInit(e);
        SetUpData();
        if (!IsPostBack)
            SetSecurityKeys();
    }

    /// <summary>
    /// Detaches this page's handler so the controller kept in Session does not hold a delegate to a
    /// finished page instance. Subscription happens only on the first request, and removing a
    /// handler that is not attached is harmless.
    /// </summary>
    protected override void OnUnload(EventArgs e) {
        if (_controller != null)
            _controller.setDataBindings -= SetDataBindings;
        base.OnUnload(e);
    }

    protected void Page_Load(object sender, EventArgs e) {
        Label pageNameLabel = Page.Master.FindControl("pageName") as Label;
        string pageTitle = LanguageLoader.GetText("String_Scheduled_Changes") + " " + LanguageLoader.GetText("String_Insert") + "/" + LanguageLoader.GetText("Mapping_Update");
        Title = pageTitle;
        pageNameLabel.Text = pageTitle;
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/SchTime.ico");
        // Set before the security check at the end of this method, which passes it to the
        // restriction lookup.
        ScreenDeviceType = 37;

        if (!Page.IsPostBack) {
            deFrom.EditModeFormat = deTo.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
            // Existing record: the query string value is parsed as a Guid, so a malformed value
            // throws a FormatException here.
            if (Request.QueryString["caObjectID"] != null) {
                CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.LoadObjectFromId(CurrentObjectId);
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = false;
                lblActivatedMsg.Visible = false;
                // An existing record whose row is flagged IsActive is shown read-only. The toolbar
                // and the tab are disabled and the warning label is made visible.
                if (MiscUtils.CheckBooleanNull("IsActive", Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0])) {
                    ConfigurationEditorToolBar1.EnableDisableButton(false);
                    tbScheduledChanges.Enabled = false;
                    lblActivatedMsg.Visible = true;
                    lblActivatedMsg.Attributes.Add("class", "scheduled-changes-activated-msg");
                }
            } else {
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = true;
                // New record: the controller creates the object and its id, and the new row is
                // bound straight away.
                CurrentObjectId = Controller.CurrentObjectId = _controller.CreateNewDevice();
                SetDataBindings();
            }
        } else if (Request.Params[postEventArgumentID] != null && Request.Params[postEventArgumentID].Equals("JS_CALL_cboDevice")) {
            cboDevice_SelectionChanged(null, null);
        } else {
            // On any other postback, the time schedule and item drop-downs get their data sources
            // back from the Session caches.
            SetDropDownDataBindings();
        }

        // Runs on every request after the branches above, so it can disable the toolbar even when
        // the record is otherwise editable. Level 5 blocks only edits of existing records, while
        // levels 4 and 99 block both edits and inserts.
        int securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);
        if (securityLevel == 4 || securityLevel == 99 || (!AddingNew && securityLevel == 5))
            ConfigurationEditorToolBar1.EnableDisableButton(false);
    }

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e) {
        if (_controller == null)
            return;

        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string errorMessage = null;
        string mainTable = _controller.bc.WriteData.MainTable;
        // PnlNo and DeviceNo are read after BindDataFromControls, so they hold the values just
        // picked on screen. StartDate comes from the picker, as binding turns the row's dates to UTC.
        BindDataFromControls(writeData);
        int panelNo = MiscUtils.CheckIntNull("PnlNo", writeData.Data.Tables[mainTable].Rows[0]);
        int deviceNo = MiscUtils.CheckIntNull("DeviceNo", writeData.Data.Tables[mainTable].Rows[0]);
        string startDate = deFrom.Date.ToString();

        // If this returns true the save stops and the controls are reloaded from the row.
        bool exists = Controller.CheckScheduleAssignedCount(panelNo);
        if (exists) {
            SetDataBindings();
            ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
            return;
        }

        // An existing match blocks only inserts. An update proceeds even when the check finds a
        // match.
        int scheduleNo = MiscUtils.CheckIntNull("Schedule", writeData.Data.Tables[mainTable].Rows[0]);
        // Item and field are compared by the text currently shown in the combos, not by their
        // values. The start date is converted to UTC inside IsScheduleChangeExists.
        exists = IsScheduleChangeExists(panelNo, deviceNo, cboDeviceType.CurrentValue, cboField.CurrentValue, scheduleNo, startDate);
        if (exists && AddingNew) {
            SetDataBindings();
            ShowMessage(LanguageLoader.GetText("ScheduledChangeView_exists"));
            return;
        }

        // SaveChanges fills errorMessage by reference when it fails. That message is shown at the
        // end of the method.
        if (_controller.SaveChanges(ref errorMessage)) {
            Session.Remove("ScheduledChangesData");
            string partitionMessage = string.Empty;
            List<Guid> checkedPartitionIds = GetCheckedPartitionIDs(cboPartitionGroup);
            // For a new record, a non-empty message from AddToPartition is shown and the redirect
            // is skipped, although the record itself has already been saved.
            if (AddingNew) {
                partitionMessage = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionIds);
                if (!string.IsNullOrEmpty(partitionMessage))
                {
                    ShowMessage(partitionMessage);
                    return;
                }
            } else {
                // For an update, the ids currently checked are passed along with the ids captured
                // when SetDataBindings loaded the partitions.
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionIds, Controller.LoadedCheckedPartitionIds);
            }
            // Clears the caches and the controller so the list page starts fresh.
            // Response.Redirect(string) ends the response, so the return after it is not normally
            // reached.
            clearSessions();
            Session["IU"] = true;
            Response.Redirect("ScheduledChanges.aspx");
            return;
        }

        ShowMessage(errorMessage);
    }

    /// <summary>
    /// Drops all cached state, including the controller, then reloads the same URL with its query
    /// string. The next GET therefore reloads the stored record or creates a new one, discarding
    /// unsaved edits.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e) {
        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    /// <summary>
    /// Maps the device index to a caption, a device table name and a device type number, then
    /// reloads partitions, items and fields. For example, "2" gives the Relay caption, table
    /// "Relay" and type 4. An empty or unknown value leaves the table name null and the type 0.
    /// </summary>
    protected void cboDevice_SelectionChanged(object sender, DropDownSelectionChangedEventArgs e) {
        cboDeviceType.Items.Clear();
        cboField.Items.Clear();
        string deviceTableName = null;
        int deviceTypeNo = 0;
        int device = -1;
        if (!string.IsNullOrEmpty(cboDevice.SelectedValue))
            device = Convert.ToInt32(cboDevice.SelectedValue);

        switch (device) {
            case 0:
                lblDeviceType.Text = LanguageLoader.GetText("String_Reader");
                deviceTableName = "Reader";
                deviceTypeNo = 2;
                break;
            case 1:
                lblDeviceType.Text = LanguageLoader.GetText("String_Input");
                deviceTableName = "Input";
                deviceTypeNo = 3;
                break;
            case 2:
                lblDeviceType.Text = LanguageLoader.GetText("String_Relay");
                deviceTableName = "Relay";
                deviceTypeNo = 4;
                break;
            case 3:
                lblDeviceType.Text = LanguageLoader.GetText("String_Link");
                deviceTableName = "Link";
                deviceTypeNo = 5;
                break;
        }

        LoadPartitionToCombo(deviceTableName, deviceTypeNo);
        // Here an empty selection is passed as 0 (reader), whereas the switch above used -1 for
        // it.
        PopulateItemAndField(string.IsNullOrEmpty(cboDevice.SelectedValue) ? 0 : Convert.ToInt32(cboDevice.SelectedValue));
    }

    /// <summary>
    /// With no partition selected, partitionId stays Guid.Empty and the item list is loaded
    /// unfiltered. Guid.Parse throws if the value is not a Guid.
    /// </summary>
    protected void cboPartition_SelectionChanged(object sender, DropDownSelectionChangedEventArgs e) {
        int device = string.IsNullOrEmpty(cboDevice.SelectedValue) ? 0 : Convert.ToInt32(cboDevice.SelectedValue);
        Guid partitionId = Guid.Empty;
        if (cboPartition.SelectedItem != null)
            partitionId = Guid.Parse(cboPartition.SelectedValue.ToString());
        PopulateItemByPartition(device, partitionId);
        // After the rebind, the first item becomes selected.
        cboDeviceType.SelectedItemIndex = 0;
    }

    /// <summary>
    /// Lists the partitions assigned to the current operator for one device table and type. When
    /// the result set has no data, the combo keeps whatever it was bound to before.
    /// </summary>
    private void LoadPartitionToCombo(string dtName, int dtNo) {
        QueryParamList parameters = new QueryParamList();
        parameters.AddParam("TableName", DbType.String, dtName);
        parameters.AddParam("DeviceType", DbType.Int32, dtNo);
        parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet partitions = ClientData.GetResultSet("OperatorAssignPartition", parameters);
        if (MiscUtils.GotData(partitions)) {
            DataTable partitionTable = partitions.Tables[0];
            LanguageHelper.SetLookupDisplayMember(ref partitionTable, "PartitionID", "PartitionName", "0");
            cboPartition.DataSource = partitionTable;
            cboPartition.TextField = "PartitionName";
            cboPartition.ValueField = "PartitionID";
            cboPartition.SelectedItemIndex = 0;
        }
    }

    /// <summary>
    /// On a postback, the controller must already be in Session. Otherwise the user is sent to the
    /// login page and _controller remains null. A first request always creates a new controller,
    /// replacing any controller held in Session.
    /// </summary>
    private void SetUpData() {
        if (Page.IsPostBack) {
            if (Session["Controller"] != null && Session["Controller"] is ScheduledChangesController) {
                _controller = (ScheduledChangesController)Session["Controller"];
                return;
            }
            ((MasterPage)Master).redirectToLogin();
            return;
        }

        _controller = new ScheduledChangesController();
        Session["Controller"] = _controller;
        _controller.setDataBindings += SetDataBindings;
    }

    /// <summary>
    /// Each validation message is built as "&lt;ValidationFailed text&gt;: &lt;field text&gt;
    /// &lt;IsRequired text&gt;". Captions are set on labels and group boxes only here, on the first
    /// request.
    /// </summary>
    private void SetLanguageResource() {
        _description = string.Format(LanguageLoader.GetText("String_ValidationFailed") + ": {0}", LanguageLoader.GetText("String_Description") + " " + LanguageLoader.GetText("String_IsRequired"));
        _dateFrom = string.Format(LanguageLoader.GetText("String_ValidationFailed") + ": {0}", LanguageLoader.GetText("String_Start_Date") + " " + LanguageLoader.GetText("String_IsRequired"));
        _dateTo = string.Format(LanguageLoader.GetText("String_ValidationFailed") + ": {0}", LanguageLoader.GetText("String_End_Date") + " " + LanguageLoader.GetText("String_IsRequired"));
        _NoFieldItemIsSelected = string.Format(LanguageLoader.GetText("String_ValidationFailed") + ": {0}", LanguageLoader.GetText("ScheduledChangeView_NoFieldItemIsSelected"));
        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        _dateRangeMsg = LanguageLoader.GetText("ScheduledChange_Effective_Date_Range_Msg");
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
    /// Only reattaches the cached tables and applies SetDropDownField. It issues no new queries, so
    /// the data shown is what the last lookup stored in Session.
    /// </summary>
    private void SetDropDownDataBindings() {
        if (Session["mtimezonlookup"] != null) {
            cboNewTimeSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboNewTimeSchedule);
        }
        if (Session["ItemList"] != null) {
            cboDeviceType.DataSource = ((DataSet)Session["ItemList"]).Tables[0];
            SetDropDownField(cboDeviceType);
        }
    }

    /// <summary>
    /// Builds the four device kinds with fixed values 0 to 3 and localized names. Because the rows
    /// are sorted by name, the display order depends on the language while the values stay the
    /// same. ValueMember is the primary key, so a repeated value would throw on Rows.Add.
    /// </summary>
    private void SetupDeviceTableList() {
        DataTable deviceTable = new DataTable("deviceTable");
        DataColumn column = new DataColumn();
        column.DataType = typeof(int);
        column.ColumnName = "ValueMember";
        column.ReadOnly = false;
        deviceTable.Columns.Add(column);

        column = new DataColumn();
        column.DataType = typeof(string);
        column.ColumnName = "DisplayMember";
        column.ReadOnly = false;
        deviceTable.Columns.Add(column);

        deviceTable.PrimaryKey = new DataColumn[] { deviceTable.Columns["ValueMember"] };

        DataRow row = deviceTable.NewRow();
        row["ValueMember"] = 0;
        row["DisplayMember"] = LanguageLoader.GetText("String_Reader");
        deviceTable.Rows.Add(row);

        row = deviceTable.NewRow();
        row["ValueMember"] = 1;
        row["DisplayMember"] = LanguageLoader.GetText("String_Input");
        deviceTable.Rows.Add(row);

        row = deviceTable.NewRow();
        row["ValueMember"] = 2;
        row["DisplayMember"] = LanguageLoader.GetText("String_Relay");
        deviceTable.Rows.Add(row);

        row = deviceTable.NewRow();
        row["ValueMember"] = 3;
        row["DisplayMember"] = LanguageLoader.GetText("String_Link");
        deviceTable.Rows.Add(row);

        // DataView.ToTable returns a new sorted table, which is then bound instead of the
        // original.
        deviceTable = new DataView(deviceTable) { Sort = "DisplayMember" }.ToTable();
        cboDevice.DataSource = deviceTable;
        cboDevice.TextField = "DisplayMember";
        cboDevice.ValueField = "ValueMember";
        cboDevice.SelectedValue = "0";
    }

    /// <summary>
    /// Loads the device items for one device kind. With Guid.Empty it uses the same unfiltered
    /// lookups as PopulateItemAndField. Otherwise it uses the partition variants with an extra
    /// PartitionID parameter. A pDevice outside 0 to 3 leaves lookupName null.
    /// </summary>
    private void PopulateItemByPartition(int pDevice, Guid PartitionID) {
        cboDeviceType.DataSource = null;
        cboDeviceType.Items.Clear();
        string lookupName = null;
        string errorMessage = string.Empty;
        QueryParamList parameters = new QueryParamList();
        parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet items = null;

        if (PartitionID.Equals(Guid.Empty)) {
            switch (pDevice) {
                case 0:
                    lookupName = "readerscprivenabledlookup";
                    break;
                case 1:
                    lookupName = "inputprivenabledlookup";
                    break;
                case 2:
                    lookupName = "relayscprivenabledlookup";
                    break;
                case 3:
                    lookupName = "linkscprivenabledlookup";
                    break;
            }
            items = ClientData.GetResultSet(lookupName, parameters, ref errorMessage);
        } else {
            switch (pDevice) {
                case 0:
                    lookupName = "readerscprivenabledPartitionlookup";
                    break;
                case 1:
                    lookupName = "inputprivenabledPartitionlookup";
                    break;
                case 2:
                    lookupName = "relayscprivPartitionenabledlookup";
                    break;
                case 3:
                    lookupName = "linkscprivpartitionenabledlookup";
                    break;
            }
            parameters.AddParam("PartitionID", DbType.Guid, PartitionID);
            items = ClientData.GetResultSet(lookupName, parameters, ref errorMessage);
        }

        // On success the result replaces Session["ItemList"], which BindDataFromControls later
        // searches for PnlRef. With no data, the combo stays empty and the previous cached list
        // remains.
        if (MiscUtils.GotData(items)) {
            SetDropDownPagingSetting(cboDeviceType);
            Session["ItemList"] = items;
            cboDeviceType.DataSource = items.Tables[0];
            cboDeviceType.TextField = "DisplayMember";
            cboDeviceType.ValueField = "ValueMember";
            cboDeviceType.DataBind();
        }
    }

    /// <summary>
    /// Resets both the item combo and the field combo. It then builds the field list for the device
    /// kind and loads that kind's items. Any pDevice outside 0 to 3 leaves both combos empty.
    /// </summary>
    private void PopulateItemAndField(int pDevice) {
        cboDeviceType.DataSource = null;
        cboDeviceType.Items.Clear();
        cboField.DataSource = null;
        cboField.Items.Clear();
        QueryParamList parameters = new QueryParamList();
        parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet items = null;
        string lookupName = null;

        switch (pDevice) {
            case 0:
                lookupName = "readerscprivenabledlookup";
                items = ClientData.GetResultSet(lookupName, parameters);
                SetupReaderFieldTableList();
                break;
            case 1:
                SetupInputFieldTableList();
                lookupName = "inputprivenabledlookup";
                items = ClientData.GetResultSet(lookupName, parameters);
                break;
            case 2:
                SetupRelayFieldTableList();
                lookupName = "relayscprivenabledlookup";
                items = ClientData.GetResultSet(lookupName, parameters);
                break;
            case 3:
                SetupLinkFieldTableList();
                lookupName = "linkscprivenabledlookup";
                items = ClientData.GetResultSet(lookupName, parameters);
                break;
        }

        // Item names are translated before binding and caching, so the cached DisplayMember
        // matches the text that BindDataFromControls looks up.
        if (MiscUtils.GotData(items)) {
            LanguageLoader.TranslateTable(items.Tables[0], "List", "DisplayMember");
            SetDropDownPagingSetting(cboDeviceType);
            Session["ItemList"] = items;
            cboDeviceType.DataSource = items.Tables[0];
            cboDeviceType.TextField = "DisplayMember";
            cboDeviceType.ValueField = "ValueMember";
            cboDeviceType.DataBind();
            cboDeviceType.SelectedValue = "0";
        }
    }

    /// <summary>
    /// Each field row holds a column name, the number stored in the record's FieldNo and a
    /// localized caption. Links get two fields, relays and inputs one each, and readers five
    /// (values 0 to 4).
    /// </summary>
    private void SetupLinkFieldTableList() {
        DataTable fieldTable = CreateFieldTable("linkFieldTable");
        AddFieldRow(fieldTable, "ETz", 0, LanguageLoader.GetText("String_Enable_Schedule"));
        AddFieldRow(fieldTable, "TrkTz", 1, LanguageLoader.GetText("String_Track_Schedule"));
        BindFieldTable(fieldTable);
    }

    private void SetupRelayFieldTableList() {
        DataTable fieldTable = CreateFieldTable("relayFieldTable");
        AddFieldRow(fieldTable, "TrackTz", 0, LanguageLoader.GetText("String_Track_Schedule"));
        BindFieldTable(fieldTable);
    }

    private void SetupInputFieldTableList() {
        DataTable fieldTable = CreateFieldTable("inputFieldTable");
        AddFieldRow(fieldTable, "InpTz", 0, LanguageLoader.GetText("String_Enable_Schedule"));
        BindFieldTable(fieldTable);
    }

    private void SetupReaderFieldTableList() {
        DataTable fieldTable = CreateFieldTable("readerFieldTable");
        AddFieldRow(fieldTable, "Ctz", 0, LanguageLoader.GetText("ScheduledChangeView_CardOnlySchedule"));
        AddFieldRow(fieldTable, "Cctz", 1, LanguageLoader.GetText("ScheduledChangeView_CardAndPINSchedule"));
        AddFieldRow(fieldTable, "Cytz", 2, LanguageLoader.GetText("ScheduledChangeView_CommonCodeOnlySchedule"));
        AddFieldRow(fieldTable, "Fatz", 3, LanguageLoader.GetText("ScheduledChangeView_FreeAccessSchedule"));
        AddFieldRow(fieldTable, "DegrSchedule", 4, LanguageLoader.GetText("ScheduledChangeView_DegradeModeSchedule"));
        BindFieldTable(fieldTable);
    }

    /// <summary>
    /// ValueMember is the primary key, so calling AddFieldRow twice with the same value throws a
    /// ConstraintException.
    /// </summary>
    private static DataTable CreateFieldTable(string tableName) {
        DataTable fieldTable = new DataTable(tableName);
        DataColumn column = new DataColumn();
        column.DataType = typeof(string);
        column.ColumnName = "Fieldname";
        column.ReadOnly = false;
        fieldTable.Columns.Add(column);

        column = new DataColumn();
        column.DataType = typeof(int);
        column.ColumnName = "ValueMember";
        column.ReadOnly = false;
        fieldTable.Columns.Add(column);

        column = new DataColumn();
        column.DataType = typeof(string);
        column.ColumnName = "DisplayMember";
        column.ReadOnly = false;
        fieldTable.Columns.Add(column);

        fieldTable.PrimaryKey = new DataColumn[] { fieldTable.Columns["ValueMember"] };
        return fieldTable;
    }

    private static void AddFieldRow(DataTable fieldTable, string fieldName, int value, string displayText) {
        DataRow row = fieldTable.NewRow();
        row["Fieldname"] = fieldName;
        row["ValueMember"] = value;
        row["DisplayMember"] = displayText;
        fieldTable.Rows.Add(row);
    }

    /// <summary>
    /// The sorted copy is bound, and its first row is selected. After sorting, that row is the
    /// alphabetically first caption, not necessarily value 0.
    /// </summary>
    private void BindFieldTable(DataTable fieldTable) {
        fieldTable = new DataView(fieldTable) { Sort = "DisplayMember" }.ToTable();
        cboField.DataSource = fieldTable;
        cboField.TextField = "DisplayMember";
        cboField.ValueField = "ValueMember";
        cboField.SelectedItemIndex = 0;
    }

    /// <summary>
    /// The order of steps matters. Dates are converted before the controls read them. The device is
    /// set and its cascade run before DeviceNo and FieldNo are selected, because the cascade clears
    /// and rebuilds those combos. The method returns early when no business layer or write data
    /// exists.
    /// </summary>
    private void SetDataBindings() {
        if (_controller.bc == null || _controller.bc.WriteData == null)
            return;

        ScreenDeviceType = 37;
        BusinessLayerClass businessLayer = _controller.bc;
        DataSet data = _controller.bc.WriteData.Data;
        string mainTable = _controller.bc.WriteData.MainTable;

        if (MiscUtils.GotData(data)) {
            // Called with false here and with true at the end of BindDataFromControls, the two
            // directions of the row's date conversion.
            ConvertScheActExpUTC(data, false);
            SetUpControls(txtDescription, businessLayer, mainTable, "Description");
            SetUpControls(deFrom, businessLayer, mainTable, "StartDate");
            SetUpControls(deTo, businessLayer, mainTable, "EndDate");
            SetupDeviceTableList();
            cboDevice.SelectedValue = MiscUtils.CheckIntNull("Device", data.Tables[mainTable].Rows[0]).ToString();
            cboDevice_SelectionChanged(null, null);
            cboDeviceType.SelectedValue = MiscUtils.CheckIntNull("DeviceNo", data.Tables[mainTable].Rows[0]).ToString();
            // After the value is selected, the displayed text is overwritten with the FieldIn and
            // ValueIn texts stored in the row.
            cboDeviceType.CurrentValue = MiscUtils.CheckNull("FieldIn", data.Tables[mainTable].Rows[0]);
            cboField.SelectedValue = MiscUtils.CheckIntNull("FieldNo", data.Tables[mainTable].Rows[0]).ToString();
            cboField.CurrentValue = MiscUtils.CheckNull("ValueIn", data.Tables[mainTable].Rows[0]);

            DataSet timeSchedules = BaseController.GetDelayedLookupResultSet("mtimezonlookup");
            LanguageLoader.TranslateTable(timeSchedules.Tables[0], "List", "DisplayMember");
            // Cached so that SetDropDownDataBindings can reattach the table on later postbacks
            // without a new lookup.
            Session["mtimezonlookup"] = timeSchedules;
            SetDropDownPagingSetting(cboNewTimeSchedule);
            DoComboEditor(businessLayer, timeSchedules.Tables[0], "DisplayMember", "ValueMember", "Schedule", cboNewTimeSchedule, mainTable, "schedeventlookupjoin1", "scheduleText");
            // Paging is turned on only when the schedule list needs more than one page.
            cboNewTimeSchedule.EnablePaging = cboNewTimeSchedule.PageCount > 1;

            LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
            // The ids checked at load time are kept on the controller, which lives in Session,
            // because the save handler passes them to UpdatePartitionNoIds.
            _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

            FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
            if (fieldSecurity != null) {
                fieldSecurity.ApplySecurity();
                fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
                fieldSecurity.ApplySubPrivilegeLevelSecurity();
            }

            // The bound write data is also cached in Session. The save handler removes this entry
            // after a successful save.
            Session["ScheduledChangesData"] = _controller.bc.WriteData;
        }
    }

    /// <summary>
    /// Copies every control into the single main row. An empty date picker (DateTime.MinValue)
    /// becomes DBNull, and Schedule defaults to 0 when nothing is selected.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData) {
        string mainTable = writeData.MainTable;
        DataRow row = writeData.Data.Tables[mainTable].Rows[0];
        row["Description"] = txtDescription.Text;
        row["StartDate"] = deFrom.Date == DateTime.MinValue ? DBNull.Value : (object)deFrom.Value;
        row["EndDate"] = deTo.Date == DateTime.MinValue ? DBNull.Value : (object)deTo.Value;
        row["Schedule"] = 0;
        if (cboNewTimeSchedule.SelectedItem != null)
            row["Schedule"] = cboNewTimeSchedule.SelectedValue;
        if (cboDevice.SelectedItem != null)
            row["Device"] = cboDevice.SelectedValue;
        if (cboField.SelectedItem != null)
            row["FieldNo"] = cboField.SelectedValue;
        // Both numbers are reset to 0 and are filled only when the selected item's text is found
        // in the cached item list. Otherwise they stay 0.
        row["PnlNo"] = row["DeviceNo"] = 0;
        if (cboDeviceType.SelectedItem != null)
            row["FieldIn"] = cboDeviceType.SelectedItem.Text;
        row["ValueIn"] = cboField.CurrentValue;
        // Stores the negated offset, so a value of 120 is saved as -120.
        row["UTCOffset"] = -1 * MiscUtils.GetUTCOffset;

        if (cboDeviceType.SelectedItem != null && Session["ItemList"] != null) {
            DataTable itemTable = ((DataSet)Session["ItemList"]).Tables[0];
            if (itemTable != null & itemTable.Rows.Count > 0) {
                // Doubling single quotes keeps the filter expression valid. A caption containing
                // 'A' is searched as ''A''. The first matching row supplies the panel reference
                // and the device number.
                DataRow item = itemTable.Select("DisplayMember = '" + cboDeviceType.SelectedItem.Text.Replace("'", "''") + "'").FirstOrDefault();
                if (item != null) {
                    row["PnlNo"] = Convert.ToInt32(item["PnlRef"].ToString());
                    row["DeviceNo"] = Convert.ToInt32(item["ValueMember"].ToString());
                }
            }
        }

        // IsActive is true only when both dates are set and the current local time lies between
        // them, inclusive. A missing end date gives false. The comparison uses local times because
        // the UTC conversion happens afterwards.
        if (row["StartDate"] is DateTime && row["EndDate"] is DateTime && (DateTime)row["StartDate"] <= DateTime.Now && (DateTime)row["EndDate"] >= DateTime.Now)
            row["IsActive"] = true;
        else
            row["IsActive"] = false;

        // Runs last, so every check above sees the picker values in local time.
        ConvertScheActExpUTC(writeData.Data, true);
    }

    /// <summary>
    /// Removes the lookup caches and the controller. "ScheduledChangesData" is not removed here;
    /// the save handler removes it separately.
    /// </summary>
    private void clearSessions() {
        Session.Remove("panellookup");
        Session.Remove("mtimezonlookup");
        Session.Remove("ItemList");
        Session.Remove("Controller");
    }

    /// <summary>
    /// Used both as the key for the screen's security level and as the FieldSecurity screen key.
    /// </summary>
    private static string SecreenName {
        get { return "Schedule Changes"; }
    }

    /// <summary>
    /// Ties each control to a named security key. Each label shares its key with its input, so both
    /// are governed together. The object is kept in ViewState and later applied in SetDataBindings.
    /// </summary>
    private void SetSecurityKeys() {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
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
    /// Returns the screen's security level, replaced by SecurityExceptionLevel when the object has
    /// a restriction level above 0. Page_Load passes a Guid string here, which is never empty, so
    /// the restriction lookup always runs from there.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType) {
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId)) {
            int restrictionLevel = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevel > 0)
                securityLevel = SecurityExceptionLevel;
        }
        return securityLevel;
    }

    /// <summary>
    /// Exposed as a page method that client script can call, with session state enabled. It returns
    /// true when the start is now or earlier, or when the start is not before the end. It returns
    /// false for a valid future range and also when a date cannot be built. Months arrive
    /// zero-based, so fromDateMon 0 becomes month 1. Equal start and end hours on the same day give
    /// Compare 0, hence true. Day 31 with month value 1 (February) throws, and the exception is
    /// swallowed into false.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static bool CheckEffectiveDateRange(int fromDateDay, int fromDateMon, int fromDateYear, int fromDateHour, int toDateDay, int toDateMon, int toDateYear, int toDateHour) {
        try {
            DateTime fromDate = new DateTime(fromDateYear, fromDateMon + 1, fromDateDay, fromDateHour, 0, 0);
            DateTime toDate = new DateTime(toDateYear, toDateMon + 1, toDateDay, toDateHour, 0, 0);
            if (fromDate <= DateTime.Now)
                return true;
            if (DateTime.Compare(fromDate, toDate) >= 0)
                return true;
        } catch (Exception) {
        }
        return false;
    }

    private bool IsScheduleChangeExists(int pPnlNo, int pDevNo, string pItem, string pField, int pScheduleNo, string pstartDate) {
        // The start date string is parsed with the current culture and then converted to UTC
        // before the existing changes are queried.
        return ClientData.IsScheduleChangeExists(pPnlNo, pDevNo, pItem, pField, pScheduleNo, Convert.ToDateTime(pstartDate).ToUniversalTime());
    }

    /// <summary>
    /// Backing fields for the message properties. They stay empty until SetLanguageResource runs on
    /// the first request.
    /// </summary>
    private string _description = string.Empty;
    private string _dateFrom = string.Empty;
    private string _dateTo = string.Empty;
    private string _NoFieldItemIsSelected = string.Empty;
    private string _save = string.Empty;
    private string _cancel = string.Empty;
    private string _dateRangeMsg = string.Empty;
}
