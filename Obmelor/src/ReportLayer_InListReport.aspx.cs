/*
 * Shows a grid of badge holders with their reader, entry time and area flags, filtered by a chosen
 * filter, partition and display mode, and turns the current list into a Crystal report preview
 * opened in a new tab. On the first request the page binds its drop-downs and fetches the list
 * through ReportController. GetInListData stores the result in session, and the user-field,
 * time-format, partition, radio, timer and refresh handlers either re-read that table or refetch
 * it, then rebind the grid through RefreshInListGrid. State that must survive postbacks lives in
 * session (the filter table, the list table and each preview's report parameters) and in view
 * state (tab count, display mode and the ID of the untranslated All filter). SetUpData must run
 * before SetUserField, because it loads the static data that the user-field list is built from.
 */
using VelriRex.Languages;
using VelriRex.Reports.Controllers;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Web.UI.GridControls;
using Telratix.Common;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;

public class ReportLayer_InListReport : BasePage
{
    /// <summary>
    /// Date-time format for the grid's Time column and the report's Time text when the 24-hour box
    /// is unchecked.
    /// </summary>
    string formatStringFor12Hours = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
    /// <summary>
    /// Derived from the same global format by upper-casing every h and dropping tt. For example,
    /// MM/dd/yyyy hh:mm:ss tt becomes MM/dd/yyyy HH:mm:ss. Trim only strips the ends, so a tt in
    /// the middle leaves its spaces behind. The value is null when the global format is empty.
    /// </summary>
    string formatStringFor24Hours = string.IsNullOrEmpty(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND) ? null : LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND.Replace("h", "H").Replace("tt", "").Trim();
    /// <summary>
    /// Session key for the filter table. SetFieldData stores it, and GetInListData passes it to the
    /// list query.
    /// </summary>
    string FieldList = "InList_FieldList";
    /// <summary>
    /// Session key for the current list table, read by the grid, user-field, time-format and
    /// partition handlers and by LinkPreview_Click.
    /// </summary>
    string InList = "InList_InList";

   
    #region Call Stack
    // Class Level Variables
    private enum CustomField
    {
        /// <summary>
        /// Negative values mark the four built-in fields. cmdUserField_SelectedIndexChanged treats
        /// exactly -1 to -4 as built-in and every other value as a query user-field ID.
        /// </summary>
        None = 0,
        Department = -1,
        Location = -2,
        Supervisor = -3,
        Company = -4
    }

    /// <summary>
    /// Screen key given to FieldSecurity in SetSecurityKeys.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Report Inlist";
        }
    }    

    /// <summary>
    /// Report parameters built by LinkPreview_Click and stored in session under a per-preview key.
    /// </summary>
    private ReportParameter rp;
    private ReportController _ReportController;
    /// <summary>
    /// Parameter data from GetInListParameterData. Its Filter and UserField tables feed the filter
    /// and user-field drop-downs, and it is only filled on the first request.
    /// </summary>
    private DataSet _StaticData;
    /// <summary>
    /// Holds whichever table a method last read from session: the filter table in GetInListData, or
    /// the list table in cmdUserField_SelectedIndexChanged.
    /// </summary>
    private DataTable _InList;
    /// <summary>
    /// Display mode 0 to 4 chosen by the radio buttons. A new page instance starts at 0, and
    /// GetInListData restores the saved value from ViewState FILTER.
    /// </summary>
    private int _filter;

    protected System.Web.UI.UpdatePanel asyncPanel;
    protected System.Web.UI.WebControls.HiddenField hfUTCOffset;
    protected System.Web.UI.WebControls.Label lblTableHeader;
    protected Infragistics.Web.UI.LayoutControls.WebTab UltraWebTab1;
    protected System.Web.UI.WebControls.LinkButton lnkPreview;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divConfiguration;
    protected System.Web.UI.Timer Timer1;
    protected Infragistics.WebUI.Misc.WebGroupBox gboSelectFilter;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboFilter;
    protected System.Web.UI.WebControls.Panel Panel4;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmdUserField;
    protected System.Web.UI.WebControls.Panel Panel3;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;
    protected System.Web.UI.WebControls.Panel pnlPartition;
    protected Infragistics.Web.UI.ListControls.WebDropDown ddlPartition;
    protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected System.Web.UI.WebControls.RadioButton rdoShowAll;
    protected System.Web.UI.WebControls.RadioButton rdoShowAPBAreasOnly;
    protected System.Web.UI.WebControls.RadioButton rdoShowAPBOnly;
    protected System.Web.UI.WebControls.RadioButton rdoShowTAOnly;
    protected System.Web.UI.WebControls.RadioButton rdoDoNotShowTA;
    protected Infragistics.Web.UI.GridControls.WebDataGrid grdBadgeHolders;
    protected System.Web.UI.WebControls.Label lblTotalBadgeHolders;
    protected System.Web.UI.WebControls.CheckBox chkAutoRefresh;
    protected Infragistics.WebUI.Misc.WebGroupBox gboReportCriteria;
    protected System.Web.UI.WebControls.Label lblReportTitle;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor tbReportTitle;
    protected System.Web.UI.WebControls.CheckBox chkReportStructure;
    protected System.Web.UI.WebControls.CheckBox chkInListGeneralReport;
    protected System.Web.UI.WebControls.CheckBox chk24HourTimeFormat;

    /// <summary>
    /// Index the next preview tab will take, kept in view state so it survives postbacks. It
    /// defaults to 1 because tab 0 is the configuration tab. LinkPreview_Click selects the new tab
    /// at this index and then increments it.
    /// </summary>
    public int TabCount
    {
        get
        {
            if (ViewState["TabCount"] != null)
            {
                return int.Parse(ViewState["TabCount"].ToString());
            }
            return 1;
        }
        set
        {
            ViewState["TabCount"] = value;
        }
    }
    private string[] previewTabs = new string[] { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4",
                                            "tabPreview5","tabPreview6","tabPreview7","tabPreview8"   
    };

    public string EmptyRowTemplateMsg { get; set; }
    #endregion 
    #region Initialization
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // Built on every request: ViewState is not yet tracked here, so the keys (which hold the
        // request's controls) are never saved with the page.
        SetSecurityKeys();
    }
    /// <summary>
    /// On the first request this binds partitions, static data, time format and user fields, then
    /// syncs the timer. On every request it applies field security and rebinds the grid from
    /// session, which happens before any postback event handler runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.AddHeader("X-XSS-Protection", "0");

        _ReportController = new ReportController();
        if (!IsPostBack)
        {
            _StaticData = new DataSet();
            SetLanguageResource();
            bool isAdmin;
            // Partitions are bound before SetUpData because the list query in GetInListData reads
            // the selected partition. Admins start on AdminPartitionId; everyone else starts on
            // the first item.
            DoComboEditor(ReportController.GetPartitionData(out isAdmin, 9), "DisplayMember", "ValueMember", ddlPartition);
            if (isAdmin)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }
            else
            {
                ddlPartition.SelectedItemIndex = 0;
            }
            // SetUpData must come before SetUserField, since it loads _StaticData, whose UserField
            // table SetUserField reads. It also runs the first list query, at a point where the
            // user-field drop-down is not yet bound.
            SetUpData();
            // The time format is selected only after the first query. That query therefore passes
            // 0 as the format when nothing is selected yet.
            cboTimeFormat.SelectedItemIndex = 0;
            SetUserField();
            cmdUserField.SelectedItemIndex = 0;
            UpdateTableheader();
            Timer1.Enabled = false;
            // 10000 ms, so auto-refresh reloads the list every 10 seconds.
            Timer1.Interval = 10000;
            // Called directly so the timer's enabled state matches the checkbox's initial value.
            chkAutoRefresh_SelectedIndexChanged(null, null);
        }

        // The security settings are built in OnInit on every request and kept in ViewState. They
        // are applied on every request so that postbacks keep the restrictions.
        FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;

        if (fs != null)
        {
            fs.ApplySecurity();
        }
        // Registers a call to the client-side endRequestHandler with every response.
        Infragistics.WebUI.Shared.CallBackManager.AddScriptBlock(this.Page, null, "<script type='text/javascript'>endRequestHandler();</script>");
        // Rebinds the grid from Session InListData on every request, so the grid has data on
        // postbacks even when no handler reloads it.
        LoadInListDataForFiltering();
    }

    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_Configuration");
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");

        Panel2.GroupingText = LanguageLoader.GetText("Report_InList_SelectFilter");
        Panel4.GroupingText = LanguageLoader.GetText("Report_InList_UserField");
        Panel3.GroupingText = LanguageLoader.GetText("String_TimeFormat");
        chkAutoRefresh.Text = LanguageLoader.GetText("Report_InList_AutoRefresh");

        ((FieldCaption)(grdBadgeHolders.Columns["Name"]).Header).Text = LanguageLoader.GetText("String_Name");
        ((FieldCaption)(grdBadgeHolders.Columns["APBArea"]).Header).Text = LanguageLoader.GetText("String_APB_Area");
        ((FieldCaption)(grdBadgeHolders.Columns["APBIn"]).Header).Text = LanguageLoader.GetText("String_APBIn");
        ((FieldCaption)(grdBadgeHolders.Columns["Time"]).Header).Text = LanguageLoader.GetText("String_Time");
        ((FieldCaption)(grdBadgeHolders.Columns["TAIn"]).Header).Text = LanguageLoader.GetText("Report_InList_TAIn");
        ((FieldCaption)(grdBadgeHolders.Columns["Reader"]).Header).Text = LanguageLoader.GetText("String_Reader");
        ((FieldCaption)(grdBadgeHolders.Columns["UTCOffset"]).Header).Text = LanguageLoader.GetText("EventsGrid_UTCOffset");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        pnlPartition.GroupingText = LanguageLoader.GetText("String_Partition");

        rdoShowAll.Text = LanguageLoader.GetText("String_Show_All");
        rdoShowAPBAreasOnly.Text = LanguageLoader.GetText("String_Show_APB_Areas_Only");
        rdoShowAPBOnly.Text = LanguageLoader.GetText("String_Show_APB_Only");
        rdoShowTAOnly.Text = LanguageLoader.GetText("String_Show_TA_Only");
        rdoDoNotShowTA.Text = LanguageLoader.GetText("String_Do_Not_Show_TA");
        EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
        chkInListGeneralReport.Text = LanguageLoader.GetText("String_Without_Reader_Group");
    }

    /// <summary>
    /// Opens the report document for the given parameters, colours sections 1, 3 and 4 through
    /// SetColor, and localizes the header text objects in section 1. The reader-name and total
    /// texts are also set to white. Each named text object must exist in section 1, because the
    /// result of the as cast is used directly.
    /// </summary>
    private void SetLanguageResourceAndColor(ReportParameter rp)
    {

        ReportFactory _rf = new ReportFactory();
        ReportDocument _rd = _rf.GetReportDocument(rp);
        ReportController _RC = new ReportController();
        // set header color
        int[] section = new int[] { 1, 3, 4 };
        Color[] _color = new Color[] { _RC.Green, _RC.White, _RC.Green };
        SetColor(ref _rd, section, _color);


        TextObject _txt = _rd.ReportDefinition.Sections[1].ReportObjects["txtReaderName"] as TextObject;
        _txt.Text = LanguageLoader.GetText("String_ReaderName");
        _txt.Color = _RC.White;

        TextObject _txtTotal = _rd.ReportDefinition.Sections[1].ReportObjects["txtTotalBadgeHoldersinreader"] as TextObject;
        _txtTotal.Text = LanguageLoader.GetText("Report_InList_TotalBadgeHoldersinreader");
        _txtTotal.Color = _RC.White;

        TextObject _txtBadgeHolderName = _rd.ReportDefinition.Sections[1].ReportObjects["txtBadgeHolderName"] as TextObject;
        _txtBadgeHolderName.Text = LanguageLoader.GetText("Report_InList_BadgeHolderName");

        TextObject _txtAPBArea = _rd.ReportDefinition.Sections[1].ReportObjects["txtAPBArea"] as TextObject;
        _txtAPBArea.Text = LanguageLoader.GetText("String_APB_Area");

        TextObject _txtAPBIN = _rd.ReportDefinition.Sections[1].ReportObjects["txtAPBIN"] as TextObject;
        _txtAPBIN.Text = LanguageLoader.GetText("String_APBIn");

        TextObject _txtTime = _rd.ReportDefinition.Sections[1].ReportObjects["txtTimeofEntry"] as TextObject;
        _txtTime.Text = LanguageLoader.GetText("Report_InList_TimeofEntry");
    }
    #endregion

    #region Properties

    #endregion

    #region Load Data

    /// <summary>
    /// Ensures a controller exists, then loads all drop-down data and the first list.
    /// </summary>
    private void SetUpData()
    {
        // Build Object
        SetObject();

        // Field Data
        SetFieldData();
    }
    /// <summary>
    /// Lazily creates the controller; one already assigned by Page_Load is kept.
    /// </summary>
    private void SetObject()
    {
        if (_ReportController == null)
        {
            _ReportController = new ReportController();
        }
    }
    private void SetUpTimeFormat()
    {
        DoComboEditor(ReportController.GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
    }
    /// <summary>
    /// Builds the user-field choices from four built-in fields plus every user field in
    /// _StaticData. The rows are sorted by display text, and a None row is then forced to index 0.
    /// </summary>
    private void SetUserField()
    {
        DataTable _dtUserField = new DataTable();
        // Both columns are untyped, so they hold strings: the enum values are stored as -4, -3, -1
        // and -2 in text form, which is what the handler's string comparisons expect.
        _dtUserField.Columns.Add("DisplayMember");
        _dtUserField.Columns.Add("ValueMember");

        DataRow _newRow = null;


        // Company
        _newRow = _dtUserField.NewRow();
        _newRow["ValueMember"] = (int)(CustomField.Company);
        _newRow["DisplayMember"] = LanguageLoader.GetText("String_Company");
        _dtUserField.Rows.Add(_newRow);

        // Supervisor
        _newRow = _dtUserField.NewRow();
        _newRow["ValueMember"] = (int)(CustomField.Supervisor);
        _newRow["DisplayMember"] = LanguageLoader.GetText("String_Supervisor");
        _dtUserField.Rows.Add(_newRow);

        // Department
        _newRow = _dtUserField.NewRow();
        _newRow["ValueMember"] = (int)(CustomField.Department);
        _newRow["DisplayMember"] = LanguageLoader.GetText("String_Dept");
        _dtUserField.Rows.Add(_newRow);

        // Location
        _newRow = _dtUserField.NewRow();
        _newRow["ValueMember"] = (int)(CustomField.Location);
        _newRow["DisplayMember"] = LanguageLoader.GetText("String_Location");
        _dtUserField.Rows.Add(_newRow);


        // User Field From query
        foreach (DataRow _dr in _StaticData.Tables["UserField"].Rows)
        {
            _newRow = _dtUserField.NewRow();
            _newRow["DisplayMember"] = _dr["UserFieldName"].ToString();
            _newRow["ValueMember"] = _dr["UserFieldID"].ToString();
            _dtUserField.Rows.Add(_newRow);
        }

        //sort data table
        var dataView = new DataView(_dtUserField) { Sort = "DisplayMember" };
        _dtUserField = dataView.ToTable();

        // Add none line
        _newRow = _dtUserField.NewRow();
        _newRow["DisplayMember"] = "None";
        _dtUserField.Rows.InsertAt(_newRow, 0);

        DoComboEditor(_dtUserField, "DisplayMember", "ValueMember", cmdUserField);
    }
    private void SetFieldData()
    {

        // Replaces _StaticData with the server's parameter data. Its Filter table is read here and
        // its UserField table in SetUserField.
        _StaticData = _ReportController.GetInListParameterData();

        // Time format
        SetUpTimeFormat();

        // The filter names are translated before binding, so the drop-down shows localized text.
        // The ID of the row whose untranslated text is "All" is kept for UpdateTableheader.
        DataRow[] _allRows = _StaticData.Tables["Filter"].Select("Text = 'All'");
        ViewState["AllFilterID"] = _allRows.Length > 0 ? _allRows[0]["ID"].ToString() : null;
        LanguageLoader.TranslateTable(_StaticData.Tables["Filter"], "List", "Text");
        // Filter
        DoComboEditor(_StaticData.Tables["Filter"], "Text", "ID", cboFilter);
        // The first filter is selected before the list is fetched, because GetInListData returns
        // early when no filter is selected.
        cboFilter.SelectedItemIndex = 0;

        //Store Filter Value
        Session[FieldList] = _StaticData.Tables["Filter"];

        // The translated filter table stored above is passed to the list query by GetInListData.
        GetInListData();
    }
    /// <summary>
    /// Runs the list query for the selected filter, the stored display mode and the selected
    /// partition. It then adds an empty UserField column, fills Time for the time format and stores
    /// the table under both session keys. Finally the user-field handler fills the column and
    /// rebinds the grid. Nothing happens when no filter is selected.
    /// </summary>
    private void GetInListData()
    {
        if (cboFilter.SelectedItem == null)
        {
            return;
        }
        _InList = Session[FieldList] as DataTable;
        int reportTypeId = Convert.ToInt32(cboFilter.SelectedValue);

        SetObject();
        // _filter is not kept between requests, so it is restored from view state; without a
        // stored value it keeps its current value.
        if (ViewState["FILTER"] != null)
        {

            _filter = Convert.ToInt32(ViewState["FILTER"].ToString());
        }
        // The controller receives the time-format and partition choices before the query runs.
        _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
        if (ddlPartition.SelectedItem != null)
        {
            _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
        }
        else
        {
            // With no partition selected, the query runs with Guid.Empty.
            _ReportController.PartitionId = Guid.Empty;
        }

        DataSet _InList1 = _ReportController.GetInListFor(reportTypeId, _InList, _filter);
        // Sorting the default view leaves Rows in query order. The grid still shows names in
        // order, because binding a DataTable uses its DefaultView.
        _InList1.Tables[0].DefaultView.Sort = "Name";

        LanguageLoader.TranslateTable(_InList1.Tables[0], "SystemSettingsView", "APBArea");

        if (_InList1 != null && _InList1.Tables.Count > 0)
        {
            // UserField starts empty on every fetch, and cmdUserField_SelectedIndexChanged fills
            // it for the selected field.
            DataColumn _col = new DataColumn("UserField");
            _InList1.Tables[0].Columns.Add(_col);
            // With no time format selected yet, 0 is passed, and SetTimeFormat changes nothing
            // unless 0 equals one of its three constants.
            DoSetTimeFormat(_InList1.Tables[0], cboTimeFormat.SelectedItem == null ? 0 : Convert.ToInt32(cboTimeFormat.SelectedValue));
            // Stored before the user-field handler runs, since that handler reads the table from
            // Session InList.
            Session[InList] = _InList1.Tables[0];

            // Need to run this to refresh user field.
            cmdUserField_SelectedIndexChanged(null, null);
        }
        if (_InList1 != null && _InList1.Tables.Count > 0)
        {
            // LoadInListDataForFiltering rebinds the grid from this key on each request.
            Session["InListData"] = _InList1.Tables[0];
        }
    }

    /// <summary>
    /// Binds the given table, sets the Time column's display format to match the 24-hour checkbox,
    /// rewrites the header and shows the row count. A null table leaves the grid untouched.
    /// </summary>
    private void RefreshInListGrid(DataTable inListDT)
    {
        if (inListDT == null)
        {
            return;
        }

        // Only the grid's predefined columns are shown; extra table columns are not turned into
        // grid columns.
        grdBadgeHolders.AutoGenerateColumns = false;

        SetGridDataSource(inListDT);
        // The format is wrapped as a composite format item, for example {0:HH:mm:ss} when the
        // 24-hour format is HH:mm:ss.
        if (chk24HourTimeFormat.Checked)
        {
            ((FormattedGridField)(BoundDataField)grdBadgeHolders.Columns[(int)FieldIndex.Time]).DataFormatString = "{0:" + formatStringFor24Hours + "}";
        }
        else
        {
            ((FormattedGridField)(BoundDataField)grdBadgeHolders.Columns[(int)FieldIndex.Time]).DataFormatString = "{0:" + formatStringFor12Hours + "}";
        }

        UpdateTableheader();
        // The total counts every row in the table, not just the visible page.
        lblTotalBadgeHolders.Text = LanguageLoader.GetText("Report_Inlist_Total_Badge_Holders") + ": " + inListDT.Rows.Count.ToString();
    }

    private void UpdateTableheader()
    {
        // For example, a filter shown as Lobby gives Badge Holders in Lobby, while the All filter
        // gives Badge Holders in Facility. The prefix and Facility are not localized.
        lblTableHeader.Text = "Badge Holders in ";
        // This compares the selected filter ID with the ID of the untranslated "All" row. Any other
        // filter's displayed text is appended to the header as it is.
        if (cboFilter.SelectedValue == ViewState["AllFilterID"] as string)
        {
            lblTableHeader.Text += "Facility";
        }
        else
        { lblTableHeader.Text = lblTableHeader.Text + cboFilter.SelectedItem.Text.ToString(); }

    }


    #endregion

    #region Events

    /// <summary>
    /// Reloads the list for the new filter, then rewrites the header after the reload.
    /// </summary>
    protected void cboFilter_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        GetInListData();
        UpdateTableheader();
    }
    /// <summary>
    /// Fills the UserField column of the session list for the selected user field and shows it as
    /// grid column 7. If None or nothing is selected, column 7 is hidden and the grid is only
    /// rebound.
    /// </summary>
    protected void cmdUserField_SelectedIndexChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        DataTable _dtUserField = null;
        string _sColumnName = string.Empty;
        _InList = Session[InList] as DataTable;
        // Index 0 is the None row from SetUserField; a negative index means nothing is selected.
        if (cmdUserField.SelectedItemIndex <= 0)
        {
            ((ControlDataField)grdBadgeHolders.Columns[7]).Hidden = true;
            RefreshInListGrid(_InList);
            return;
        }
        // The lookup is only fetched when the list has rows. Otherwise _dtUserField stays null and
        // the loop below has no rows to visit.
        if (_InList.Rows.Count > 0)
        {
            // Get Data
            SetObject();

            //  determine the type of user field
            if (cmdUserField.SelectedItem != null && (cmdUserField.SelectedItem.Value.Equals("-1") || cmdUserField.SelectedItem.Value.Equals("-2") || cmdUserField.SelectedItem.Value.Equals("-3") || cmdUserField.SelectedItem.Value.Equals("-4")))
            {
                // For example, value -1 gives the enum name Department, which becomes the column
                // read from the returned table. Query user fields are read from UserFieldValue
                // instead.
                string custom = Enum.GetName(typeof(CustomField), Convert.ToInt32(cmdUserField.SelectedItem.Value));
                // The third argument is false for built-in fields and true for query user fields.
                _dtUserField = _ReportController.GetUserField(_InList, cmdUserField.SelectedItem.Value, false);
                _sColumnName = custom;
            }
            else
            {
                _dtUserField = _ReportController.GetUserField(_InList, cmdUserField.SelectedValue.ToString(), true);
                _sColumnName = "UserFieldValue";
            }


        }

        // Each row is cleared first, then given the value from the first lookup row whose PersonID
        // text matches. Rows without a match keep the empty string, and the scan costs list rows
        // times lookup rows.
        foreach (DataRow _dr in _InList.Rows)
        {
            _dr["UserField"] = string.Empty;
            if (_dtUserField == null)
            {
                break;
            }
            foreach (DataRow _dri in _dtUserField.Rows)
            {
                if (_dr["PersonID"].ToString().Equals(_dri["PersonID"].ToString()))
                {
                    _dr["UserField"] = MiscUtils.CheckStringNull(_sColumnName, _dri);
                    break;
                }
            }
        }
        // The header and visibility of column 7 are set after rebinding, using the selected item's
        // text as the caption.
        RefreshInListGrid(_InList);

        ((FieldCaption)grdBadgeHolders.Columns[7].Header).Text = cmdUserField.SelectedItem.Text;
        ((ControlDataField)grdBadgeHolders.Columns[7]).Hidden = false;
    }
    /// <summary>
    /// Turns the refresh timer on or off to follow the checkbox. Page_Load also calls it with null
    /// arguments.
    /// </summary>
    protected void chkAutoRefresh_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (chkAutoRefresh.Checked)
        {
            Timer1.Enabled = true;
        }
        else
        {
            Timer1.Enabled = false;
        }
    }
    /// <summary>
    /// The timer is off while the list reloads; GetInListData rebinds the grid through the
    /// user-field handler.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        Timer1.Enabled = false;
        GetInListData();
        Timer1.Enabled = true;
    }
    /// <summary>
    /// Unhides the APBArea, APBIn and TAIn columns. Each display mode calls this first and then
    /// hides its own columns, so switching modes never leaves a column hidden from the previous
    /// mode.
    /// </summary>
    private void SetShowInlistGridColumn()
    {
        ControlDataField _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBArea");
        if (_col != null)
        {
            _col.Hidden = false;
        }
        _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBIn");
        if (_col != null)
        {
            _col.Hidden = false;
        }
        _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("TAIn");
        if (_col != null)
        {
            _col.Hidden = false;
        }
    }
    /// <summary>
    /// Maps the checked radio button to display mode 0 to 4, adjusts column visibility, stores the
    /// mode in view state and reloads the list. Mode 0 shows all columns, 1 hides APBArea and
    /// APBIn, 2 hides TAIn and APBIn, 3 hides TAIn and APBArea, and 4 hides TAIn. With no radio
    /// checked, the current _filter value is stored.
    /// </summary>
    protected void radioFilter_OnCheckedChanged(object sender, EventArgs e)
    {
        try
        {
            ControlDataField _col = null;
            if (rdoShowAll.Checked)
            {
                _filter = 0;
                // Show the Columns
                SetShowInlistGridColumn();
            }
            else if (rdoShowTAOnly.Checked)
            {
                _filter = 1;
                // Show the Columns
                SetShowInlistGridColumn();

                // Hide the Column
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBArea");
                if (_col != null)
                {
                    _col.Hidden = true;
                }
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBIn");
                if (_col != null)
                {
                    _col.Hidden = true;
                }
            }
            else if (rdoShowAPBAreasOnly.Checked)
            {
                _filter = 2;
                // Show the Columns
                SetShowInlistGridColumn();

                // Hide the Column
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("TAIn");
                if (_col != null)
                {
                    _col.Hidden = true;
                }
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBIn");
                if (_col != null)
                {
                    _col.Hidden = true;
                }

            }
            else if (rdoShowAPBOnly.Checked)
            {
                _filter = 3;
                // Show the Columns
                SetShowInlistGridColumn();

                // Hide the Column
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("TAIn");
                if (_col != null)
                {
                    _col.Hidden = true;
                }
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBArea");
                if (_col != null)
                {
                    _col.Hidden = true;
                }
            }
            else if (rdoDoNotShowTA.Checked)
            {
                _filter = 4;
                // Show the Columns
                SetShowInlistGridColumn();

                // Hide the Column
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("TAIn");
                if (_col != null)
                {
                    _col.Hidden = true;
                }
            }
            // Paging is reset to the first page, since the reloaded list can have a different
            // number of rows.
            grdBadgeHolders.Behaviors.Paging.PageIndex = 0;
            // Saved before GetInListData, which reads the mode back from view state.
            ViewState["FILTER"] = _filter;
            GetInListData();
            DataTable _inList = Session[InList] as DataTable;
            // The list is rebound from session after the reload. Any exception in this handler is
            // shown as a message in the async panel.
            RefreshInListGrid(_inList);
        }
        catch (Exception ex) { ShowMessage(ex.Message, asyncPanel); }
    }


    /// <summary>
    /// Recomputes Time in the session table from each row's UTCTime without re-querying, then
    /// rebinds.
    /// </summary>
    protected void cboTimeFormat_SelectedIndexChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        DataTable _iniList = Session[InList] as DataTable;
        DoSetTimeFormat(_iniList, Convert.ToInt32(cboTimeFormat.SelectedValue));
        RefreshInListGrid(_iniList);
    }
    /// <summary>
    /// Null or empty tables are left as they are.
    /// </summary>
    private void DoSetTimeFormat(DataTable dt, int nTimeFormat)
    {
        if (dt == null || dt.Rows.Count <= 0)
        {
            return;
        }

        foreach (DataRow _dr in dt.Rows)
        {
            SetTimeFormat(_dr, nTimeFormat);
        }
    }
    /// <summary>
    /// Sets Time from UTCTime for the chosen format and shows the UTCOffset column only for the
    /// as-reported format. Local time adds the controller's GetUTCOffset minutes; as-reported adds
    /// the row's UTCOffset minutes, counting a missing offset as 0; UTC copies UTCTime. For
    /// example, UTCTime 12:00 with UTCOffset -300 gives 07:00 as reported. Any other format leaves
    /// Time unchanged.
    /// </summary>
    private void SetTimeFormat(DataRow dr, int nTimeFormat)
    {

        int nOffset = dr["UTCOffset"] != DBNull.Value ? Convert.ToInt32(dr["UTCOffset"]) : 0;
        DateTime dtTmp = Convert.ToDateTime(dr["UTCTime"]);
        ControlDataField _col = null;
        switch (nTimeFormat)
        {
            case VelriRex.KnownObjects.KnownConstants.TimeZoneAsLocalTime:
                dr["Time"] = dtTmp.AddMinutes(_ReportController.GetUTCOffset);
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("UTCOffset");
                if (_col != null)
                {
                    _col.Hidden = true;
                }
                break;
            case VelriRex.KnownObjects.KnownConstants.TimeZoneAsReported:
                dr["Time"] = dtTmp.AddMinutes(nOffset);
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("UTCOffset");
                if (_col != null)
                {
                    _col.Hidden = false;
                }
                break;
            case VelriRex.KnownObjects.KnownConstants.TimeZoneAsUTC:
                dr["Time"] = dtTmp;
                _col = ((FieldCollection)grdBadgeHolders.Columns).FromKey("UTCOffset");
                if (_col != null)
                {
                    _col.Hidden = true;
                }
                break;


        }
    }
    /// <summary>
    /// Changing the partition re-queries the list, since GetInListData sends the partition to the
    /// controller.
    /// </summary>
    protected void ddlPartition_SelectedIndexChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        GetInListData();
        DataTable dtinlist = Session[InList] as DataTable;
        RefreshInListGrid(dtinlist);
    }
    /// <summary>
    /// Builds report parameters from the session list and the page options and stores them in
    /// session under a new GUID-based key. It then adds a preview tab whose content page receives
    /// that key in its query string.
    /// </summary>
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }

        #region Validations
        int nPreviewCount = 0;
        // Counts every enabled tab, the configuration tab included. A click is refused once 9 tabs
        // are enabled, which allows up to 8 previews beside an enabled configuration tab.
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
            {
                nPreviewCount++;
            }
        }

        if (nPreviewCount > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }
        #endregion

        _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
        _sreportTitle = string.Empty;

        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(string.Empty))
        {
            _sreportTitle = tbReportTitle.Text;
        }
        _bShowReportStructure = chkReportStructure.Checked;
        // Works on a copy so sorting does not change the session table's default view; ToTable
        // then yields the rows in name order.
        DataView dtView = (Session[InList] as DataTable).Copy().DefaultView;
        dtView.Sort = "Name ASC";
        DataSet dataSet = new DataSet();
        dataSet.Tables.Add(PrepairedData(dtView.ToTable()));
        // The click stops here when IsDataExist reports no data for the prepared set.
        if (!IsDataExist(dataSet, asyncPanel))
        {
            return;
        }
        // APBIn and TAIn are translated in the report copy only; the grid keeps the raw values.
        LanguageLoader.TranslateTable(dataSet.Tables[0], "String", "APBIn");
        LanguageLoader.TranslateTable(dataSet.Tables[0], "String", "TAIn");

        rp = new ReportParameter();
        rp.ReportData = dataSet;
        rp.UserField = cmdUserField.SelectedItemIndex;
        // With None selected, no formula field is set. Otherwise the localized String_ text for
        // the item is used, falling back to the item's string form when the lookup gives null or
        // empty.
        if (cmdUserField.SelectedItemIndex <= 0)
        {
            rp.ReportFormulaFields = string.Empty;
        }
        else
        {
            string formulaFieldName = LanguageLoader.GetText("String_" + cmdUserField.SelectedItem.ToString());
            rp.ReportFormulaFields = string.IsNullOrEmpty(formulaFieldName) ? cmdUserField.SelectedItem.ToString() : formulaFieldName;
        }

        rp.ReportTitle = _sreportTitle;
        
        // The report shows UTC offsets only when the time format is as-reported, matching the
        // grid's UTCOffset column.
        rp.UTCOffset = Convert.ToInt32(cboTimeFormat.SelectedValue) == VelriRex.KnownObjects.KnownConstants.TimeZoneAsReported;
        Guid _tabId = Guid.NewGuid();
        string _ReportKey = "ReportDocument" + _tabId.ToString();
        rp.ReportDllName = "VelriRex.Reports";
        // The checkbox picks either the general template without reader groups or the standard
        // template, and the same flag is passed as chkFilterVal.
        rp.ReportTemplateName = chkInListGeneralReport.Checked ? "VelriRex.Reports.InList.CrystalTemplate.InListGeneralReport" : "VelriRex.Reports.InList.CrystalTemplate.InListReport";
        rp.ReportName = ReportName.InList;
        rp.ShowReportStructure = chkReportStructure.Checked;
        rp.chkFilterVal = chkInListGeneralReport.Checked;
        // The print time is the server's current time, in the report format that matches the
        // 24-hour choice.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND)
                                                              : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.DeviceName = cmdUserField.SelectedItem.ToString();

        // The key is unique per preview, so earlier previews keep their own parameters.
        Session[_ReportKey] = rp;
        Infragistics.Web.UI.LayoutControls.ContentTabItem _Tabs = new Infragistics.Web.UI.LayoutControls.ContentTabItem();
        _Tabs.Key = "key" + TabCount;
        // The tab caption embeds a close button that passes the tab key to the client-side
        // closeTab.
        _Tabs.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + _Tabs.Key + "&quot;)' ontouchend='closeTab(&quot;" + _Tabs.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(_Tabs);
        _Tabs.ContentPane.ContentUrl = "ReportViewer.aspx?Name=" + _ReportKey;
        _Tabs.CssClass = "iPadScroll";

        // Selects the new tab, then advances TabCount for the next preview.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;
        return;
    }
    /// <summary>
    /// Reloads the list, then re-runs the user-field handler to refill the UserField column and
    /// rebind.
    /// </summary>
    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        GetInListData();

        cmdUserField_SelectedIndexChanged(sender, null);
    }
    /// <summary>
    /// Copies the sorted list into a report table whose Time is text in the chosen 12- or 24-hour
    /// format, so the report shows the same format as the grid. Each source row must hold a
    /// DateTime in Time for the cast.
    /// </summary>
    private DataTable PrepairedData(DataTable dataSet)
    {

        DataTable _dt = new DataTable("InList");
        _dt.Columns.Add("Name", typeof(string));
        _dt.Columns.Add("Reader", typeof(string));
        _dt.Columns.Add("Time", typeof(string));
        _dt.Columns.Add("APBArea", typeof(string));
        _dt.Columns.Add("APBIn", typeof(string));
        _dt.Columns.Add("TAIn", typeof(string));
        _dt.Columns.Add("UTCOffset", typeof(int));
        _dt.Columns.Add("UserField", typeof(string));
        DataRow _newRow = null;


        foreach (DataRow dr in dataSet.Rows)
        {
            _newRow = _dt.NewRow();
            _newRow["Name"] = dr["Name"].ToString();
            _newRow["Reader"] = dr["Reader"].ToString();
            if (chk24HourTimeFormat.Checked)
            {
                _newRow["Time"] = ((DateTime)dr["Time"]).ToString(formatStringFor24Hours);
            }
            else
            {
                _newRow["Time"] = ((DateTime)dr["Time"]).ToString(formatStringFor12Hours);
            }
            _newRow["APBArea"] = dr["APBArea"].ToString();
            _newRow["APBIn"] = dr["APBIn"].ToString();
            // TAIn, UTCOffset and UserField are copied as raw values, so DBNull stays DBNull.
            _newRow["TAIn"] = dr["TAIn"];
            _newRow["UTCOffset"] = dr["UTCOffset"];
            _newRow["UserField"] = dr["UserField"];
            _dt.Rows.Add(_newRow);
        }

        return _dt;
    }
    /// <summary>
    /// Rebinds the grid from Session InListData and updates the Time format and the total, without
    /// touching the header. It returns when nothing has been stored under that key.
    /// </summary>
    private void LoadInListDataForFiltering()
    {
        DataTable inListDT = Session["InListData"] as DataTable;
        if (inListDT == null)
        {
            return;
        }
        SetGridDataSource(inListDT);
        if (chk24HourTimeFormat.Checked)
        {
            ((FormattedGridField)(BoundDataField)grdBadgeHolders.Columns[(int)FieldIndex.Time]).DataFormatString = "{0:" + formatStringFor24Hours + "}";
        }
        else
        {
            ((FormattedGridField)(BoundDataField)grdBadgeHolders.Columns[(int)FieldIndex.Time]).DataFormatString = "{0:" + formatStringFor12Hours + "}";
        }

        lblTotalBadgeHolders.Text = LanguageLoader.GetText("Report_Inlist_Total_Badge_Holders") + ": " + inListDT.Rows.Count.ToString();
    }

    /// <summary>
    /// Binding happens only for a non-null table; a null table leaves the previous data source in
    /// place.
    /// </summary>
    private void SetGridDataSource(DataTable inListDT)
    {
        if ((inListDT != null))
        {
            grdBadgeHolders.DataSource = inListDT;
            grdBadgeHolders.DataBind();
        }
    }

    #endregion

    #region Security

    /// <summary>
    /// Pairs each listed control with a named key under the screen key. Panel2 and cboFilter share
    /// one key, as do Panel4 and cmdUserField.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = ReportLayer_InListReport.SecreenName;

        fs.SetSecurityKey(grdBadgeHolders, "Badge Holders in Facility");
        fs.SetSecurityKey(cboFilter, "Select Filter");
        fs.SetSecurityKey(Panel2, "Select Filter");
        fs.SetSecurityKey(Panel4, "User Field");
        fs.SetSecurityKey(cmdUserField, "User Field");
        fs.SetSecurityKey(chkAutoRefresh, "Auto Refresh");
        fs.SetSecurityKey(gboReportCriteria, "Report Criteria");
 
        ViewState["fieldSecurity"] = fs;

    }

    #endregion

    #region Nested Content
    #endregion

}
