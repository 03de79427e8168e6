/*
 * Runs a browse page for reader records. It shows them in a paged, sortable grid, filters them by
 * quick or advanced search, and deletes one record when an AJAX request asks for it. Page_Load
 * either handles the delete request and ends the response, or sets up localized text, the search
 * controls, and toolbar buttons gated by security level. When the grid asks for data,
 * SetDataBindings picks its source from the search type kept in session, which the search event
 * handlers set. Each fetched table goes through formatedResultSet, which stores it in
 * Session["ReaderTime"]; GetData then formats its times, and a later delete removes its row from
 * that same session table.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;

using VelriRex.Languages;

using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;

public partial class Configuration_Readers_ReadersBrowser : BasePage
{
    #region Controls

    protected UpdatePanel WebAsyncRefreshPanel2;
    protected Configuration_UserControl_ConfigurationToolbar ReaderToolbar;
    protected Configuration_UserControl_AdvancedSearch ucAdvancedSearch;
    protected HiddenField SelectRowData;
    protected Infragistics.Web.UI.NavigationControls.WebExplorerBar SearchPanel;
    protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox4;
    protected UpdatePanel WARPAdvanced;
    protected Configuration_UserControl_QuickSearch QuickSearch1;
    protected UpdatePanel WARPGrid;
    protected Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid ReaderGrid;

    #endregion

    #region Variables
    /// <summary>
    /// Created in the delete path or by SetUpData, and replaced by a new instance on every call to
    /// SetDataBindings.
    /// </summary>
    private ReaderController _controller;

    #endregion

    #region Properties

    /// <summary>
    /// The message properties below return the fields filled by SetLanguageResource. That method
    /// runs only on the first, non-postback request, so on a postback the page instance holds
    /// String.Empty in each of them.
    /// </summary>
    public string DeletePrompt
    {
        get { return deletePrompt; }
        set { deletePrompt = value; }
    }
    public string NullValueCheck
    {
        get { return nullValueCheck; }
        set { nullValueCheck = value; }
    }
    public string SelectRowMessage
    {
        get { return selectRowMessage; }
        set { selectRowMessage = value; }
    }
    public string SelectExistMessage
    {
        get { return selectExistMessage; }
        set { selectExistMessage = value; }
    }
    public string SuccessMessage
    {
        get { return successMessage; }
        set { successMessage = value; }
    }
    public string CollapseMessage
    {
        get { return collapseMessage; }
        set { collapseMessage = value; }
    }
    public string ExpandMessage
    {
        get { return expandMessage; }
        set { expandMessage = value; }
    }

    private String deletePrompt = String.Empty;
    private String nullValueCheck = String.Empty;
    private String selectRowMessage = String.Empty;
    private String selectExistMessage = String.Empty;
    private String successMessage = String.Empty;
    private String collapseMessage = String.Empty;
    private String expandMessage = string.Empty;

    #endregion

    #region Methods

    /// <summary>
    /// Looks up each message through LanguageLoader by resource key. The success message joins the
    /// panel text, a fixed separator and the delete text. The collapse and expand messages share
    /// the advanced-search heading and differ only in their suffix.
    /// </summary>
    private void SetLanguageResource()
    {
        this.deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        this.nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        this.selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        this.selectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        this.successMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        this.collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        this.expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }

    #endregion

    #region Control Events

    /// <summary>
    /// Handles two kinds of request. An AjaxDelete request deletes one reader and ends the response
    /// before any page setup. Any other request sets up the page, and only on the first load does
    /// it set localized text, the search panel and the advanced-search fields.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ((Label)Page.Master.FindControl("pageName")).Text = Title = LanguageLoader.GetText("String_Reader") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Reader.ico");

        // Every request of this type ends at the Response.End below, even without an id, so none
        // of the page setup after this block runs for it.
        if (this.Request.QueryString["Type"] == "AjaxDelete")
        {
            if (Request.QueryString["caObjectID"] != null)
            {
                //deletes the data object specified by "caObjectID"
                _controller = new ReaderController();
                // The id is read from the query string; a string that is not a GUID makes the
                // conversion throw before any delete happens.
                var caObjectID = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // Checks the rights on this one object, using the same device type value 2 that
                // ScreenDeviceType is given for readers below.
                int deleteLevel = GetSecurityLevel(caObjectID.ToString(), 2);
                // For these levels the response ends here, so the item is neither deleted nor
                // removed from the session table.
                if (deleteLevel == 4 || deleteLevel == 6 || deleteLevel == 99)
                    Response.End();
                // The panel reference and reader number are optional; the controller fields stay
                // unset when their keys are missing.
                if (Request.QueryString["PnlRef"] != null)
                    _controller.PnlRef =  System.Convert.ToInt32(Request.QueryString["PnlRef"]);
                if (Request.QueryString["RdrNo"] != null)
                    _controller.RdrNo = System.Convert.ToInt32(Request.QueryString["RdrNo"]);
                _controller.DeleteItem(caObjectID);
                // Keeps the cached table from the last binding in step with the deletion, so a
                // later read of it no longer holds the deleted row.
                if (Session["ReaderTime"] != null)
                {
                    DataTable dt = Session["ReaderTime"] as DataTable;
                    // The GUID is quoted so the filter compares it as a string; only the first
                    // matching row is removed.
                    DataRow[] dr = dt.Select(@"caObjectID = '" + caObjectID + "'");
                    if(dr.Length > 0)
                    {
                        dr[0].Delete();
                        // AcceptChanges commits the Delete, so the row is actually dropped from
                        // the table rather than left marked as deleted.
                        dt.AcceptChanges();
                    }
                }
            }
            Response.End();
        }

        ScreenDeviceType = 2; //"Reader"
        // These steps run once per page visit; SetUpData must run first so that _controller exists
        // before its field table is handed to the advanced search control.
        if (!IsPostBack)
        {
            this.SetLanguageResource();
            SearchPanel.Groups[0].Text = ExpandMessage;
            QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Reader") + " " + LanguageLoader.GetText("String_ID");
            SetUpData();
            if (_controller != null)
            {
                ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
                ucAdvancedSearch.AdvancedSearchFields = _controller.BuildFieldColumnDataTable();
            }
        }

        #region  --------------------- Calling Other Methods -----------------------------------
        (ReaderToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit") as NavItem).Enabled = false;
        (ReaderToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete") as NavItem).Enabled = false;
        // An empty object id gives the plain screen level, with no per-object restriction. Edit
        // and Delete are disabled on every load, and New is disabled for levels 4 and 6.
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        ReaderToolbar.SecurityLevel = securityLevel;
        if (securityLevel == 4 || securityLevel == 6)
        {
            (ReaderToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew") as NavItem).Enabled = false;
        }

        // New is also disabled when no panel is configured, whatever the security level.
        if (!PanelController.IsAnyPanelConfigured())
        {
            (ReaderToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew") as NavItem).Enabled = false;
        }

        ReaderGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
        #endregion  --------------------- Calling Other Methods -----------------------------------
    }

    #region Grid Events
    protected void ReaderGrid_ActiveRowChange(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Hides every column, then shows only the eleven listed keys in that order, with localized
    /// headers. "SuppressOTLFormated" and "DoorType" are the display columns added by
    /// formatedResultSet.
    /// </summary>
    protected void ReaderGrid_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        ReaderGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row,
            "Reader", "Device Name", "Enabled", "Ext Shunt", "Escort",
            "Rpt Bypass", "Byp Unlocks", "Rpt After Open", "SuppressOTLFormated", "DoorType", "Last Edit");

        ReaderGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Runs when the grid needs data. It copies the grid's current page index and sort into page
    /// state, fixes the page size at 15, then builds the page of rows.
    /// </summary>
    protected void ReaderGrid_CustomDataBinding(object sender, Infragistics.Web.UI.GridControls.DataBindingEventArgs e)
    {
        WebDataGrid wd = ReaderGrid.ConfigGrid;
        // PageIndex and Sort must be read before SetDataBindings, which uses them for the Skip
        // offset and the DataView sort.
        this.PageIndex = wd.Behaviors.Paging.PageIndex;
        this.Sort = wd.Behaviors.Sorting.Sort;
        KeepGridPageIndex(wd, "RdrGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }
    #endregion

    /// <summary>
    /// Creates the controller if needed and subscribes SetDataBindings to its setDataBindings
    /// event, so the controller can ask for the grid to be rebuilt.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new ReaderController();
        if (_controller != null)
            _controller.setDataBindings += SetDataBindings;
    }
    /// <summary>
    /// Builds one grid page. It fetches a table for the current search type, sorts it, adds display
    /// columns, and cuts out the rows for PageIndex and PageSize. The grid gets that page as a view
    /// and the full row count for its pager. For example, PageIndex 2 and PageSize 15 skip 30 rows
    /// and take rows 30 to 44.
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new ReaderController();
        DataTable gridData = new DataTable();
        DataView dvSelectedData = new DataView();
        DataTable dtSelectedData = new DataTable();
        String txtSearchString = String.Empty;
        int dataCount = 0;
        // With no search type in session, the search type falls back to None, the plain listing.
        DeviceSearchType deviceSearchType = Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"];

        // Each branch checks for at least one row before calling CopyToDataTable, because that
        // method throws on an empty sequence. When the page holds no rows, dtSelectedData stays
        // the empty table made above.
        switch (deviceSearchType)
        {
            case DeviceSearchType.QuickApplySearch:
                gridData = _controller.GetGridData().Tables[0];
                // ToTable copies the rows in sorted order, so the Skip and Take paging below
                // follows the grid's sort.
                gridData = new DataView(gridData) { Sort = Sort }.ToTable();
                formatedResultSet(gridData);
                // GetData must follow formatedResultSet, since it formats the table that
                // formatedResultSet has just put in session.
                GetData();
                dvSelectedData = new DataView(gridData);
                txtSearchString = QuickSearch1.QuickSearchString;
                if (!String.IsNullOrEmpty(txtSearchString))
                {
                    // The quick search string is used directly as a DataView RowFilter expression
                    // over the sorted table.
                    dvSelectedData.RowFilter = txtSearchString;
                    if (dvSelectedData != null)
                    {
                        dataCount = dvSelectedData.ToTable().Rows.Count;
                        if (dataCount > 0)
                        {
                            // If the stored page index is past the end of the filtered rows (e.g.
                            // page 3 of a 20-row result), the first page is shown instead, though
                            // the page index is not changed.
                            if (dvSelectedData.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).
                                FirstOrDefault() != null)
                                dtSelectedData =
                                    dvSelectedData.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).
                                        CopyToDataTable();
                            else
                                dtSelectedData = dvSelectedData.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                        }
                        dvSelectedData = new DataView(dtSelectedData);

                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    // With no filter text, the full sorted table is paged. A page past the end
                    // leaves the grid empty instead of falling back to the first page.
                    dataCount = gridData.Rows.Count;
                    if (gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        dtSelectedData = gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    dvSelectedData = new DataView(dtSelectedData);
                }
                break;
            case DeviceSearchType.QuickShowAll:
                gridData = _controller.GetGridData().Tables[0];
                gridData = new DataView(gridData) { Sort = Sort }.ToTable();
                formatedResultSet(gridData);
                GetData();
                dataCount = gridData.Rows.Count;
                if (gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    dtSelectedData =
                        gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                dvSelectedData = new DataView(dtSelectedData);

                // When both quick search inputs are empty, the search and show-all buttons are
                // disabled, and the search button text asks for criteria.
                if (String.IsNullOrEmpty(QuickSearch1.DeviceID) && String.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;
            case DeviceSearchType.AdvancedSearch:
                txtSearchString = ucAdvancedSearch.AdvancedSearchString;
                // The advanced search runs as a where query against the controller's data item,
                // with the cache timestamp flag false.
                string dataItemName = _controller.GetDataItemName;
                string exception = null;
                bool cacheTimeStampMatch = false;
                if (!String.IsNullOrEmpty(txtSearchString))
                {
                    try
                    {
                        gridData =
                            _controller.GetWhereResultSet(dataItemName, txtSearchString, ref exception, cacheTimeStampMatch).Tables[0];
                        gridData = new DataView(gridData) { Sort = Sort }.ToTable();
                    }
                    catch(InvalidExpressionException)
                    {
                    }
                    if (gridData != null)
                    {
                        formatedResultSet(gridData);
                        GetData();
                        dataCount = gridData.Rows.Count;
                        if (dataCount > 0)
                        {
                            if (gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() !=
                                null)
                                dtSelectedData =
                                    gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            else
                                dtSelectedData = gridData.AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                        }
                        dvSelectedData = new DataView(dtSelectedData);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    gridData = _controller.GetGridData().Tables[0];
                    gridData = new DataView(gridData) { Sort = Sort }.ToTable();
                    formatedResultSet(gridData);
                    GetData();
                    dataCount = gridData.Rows.Count;
                    if (gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        dtSelectedData =
                            gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    dvSelectedData = new DataView(dtSelectedData);
                }
                break;
            case DeviceSearchType.None:
                gridData = _controller.GetGridData().Tables[0];
                gridData = new DataView(gridData) { Sort = Sort }.ToTable();

                // Both query keys must be present. The listing is then narrowed to the row whose
                // caObjectId matches; if none matches, the full table is kept. The fromLiveEvent
                // value must parse as a boolean or Convert throws.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    var isFromLiveEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    var caObjectId = Request.QueryString["caObjectId"].ToString();
                    EnumerableRowCollection<DataRow> newGridData = gridData.AsEnumerable().Where(x => x["caObjectId"].ToString() == caObjectId);


                    if (newGridData.Any())
                    {
                        gridData = newGridData.CopyToDataTable();
                    }

                }

                formatedResultSet(gridData);
                GetData();
                dataCount = gridData.Rows.Count;
                if (gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    dtSelectedData =
                        gridData.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                dvSelectedData = new DataView(dtSelectedData);
                // The show-all button is disabled in the plain listing.
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }

        #region For show all data in grid
        // The grid gets only the current page, while TotalRowCount carries the full result count
        // for its pager.
        ReaderGrid.DataSet = dvSelectedData;
        ReaderGrid.TotalRowCount = dataCount;
        // Paging turns on only when the rows exceed one page: 15 rows give a single page with no
        // pager, and 16 rows turn paging on.
        ReaderGrid.EnabledPaging = (dataCount > PageSize);
        #endregion
    }

    /// <summary>
    /// Adds a UTCTime column filled from "Last Edit". If the source columns exist, it also adds
    /// DoorType, with localized text for Type, and SuppressOTLFormated, copied from "Suppress OTL".
    /// Because it adds columns, it must get a table that lacks them, which every caller does by
    /// passing a freshly built table. The table is then stored in session, where GetData and the
    /// delete path use it.
    /// </summary>
    private void formatedResultSet(DataTable ds)
    {
        DataColumn dataColumnUTCTime = new DataColumn("UTCTime", typeof(DateTime));
        ds.Columns.Add(dataColumnUTCTime);

        #region Type , DoorType issue

        if (ds.Columns.Contains("Type"))
        {
            DataColumn dataColumnDoorType = new DataColumn("DoorType", typeof(String));
            ds.Columns.Add(dataColumnDoorType);
        }
        #endregion

        if (ds.Columns.Contains("Suppress OTL"))
        {
            DataColumn dataColumnSuppressOTLFormated = new DataColumn("SuppressOTLFormated", typeof(String));
            ds.Columns.Add(dataColumnSuppressOTLFormated);
        }
        foreach (DataRow dr in ds.Rows)
        {
            dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
            #region Type , DoorType issue
            if (ds.Columns.Contains("Type"))
            {
                // Only Type values 0 to 3 get text; any other value leaves DoorType empty for that
                // row.
                switch (dr["Type"].ToString())
                {
                    case "0":
                        dr["DoorType"] = LanguageLoader.GetText("String_Door");
                        break;
                    case "1":
                        dr["DoorType"] = LanguageLoader.GetText("ReaderView_Elevator");
                        break;
                    case "2":
                        dr["DoorType"] = LanguageLoader.GetText("ReaderView_BadgeViolator");
                        break;
                    case "3":
                        dr["DoorType"] = LanguageLoader.GetText("ReaderView_Wireless");
                        break;

                }
            }
            #endregion
            if (ds.Columns.Contains("Suppress OTL"))
            {
                dr["SuppressOTLFormated"] = dr["Suppress OTL"];
            }

        }
        // The session holds this same table object, so the time formatting in GetData applies to
        // the rows that are then paged into the grid.
        Session["ReaderTime"] = ds;
    }

    /// <summary>
    /// Formats the time columns of the session table, using the selected format index from session
    /// and the client's UTC offset from the quick search control. A missing format index converts
    /// to 0.
    /// </summary>
    private void GetData()
    {
        if (Session["ReaderTime"] != null)
        {
            DataTable gridData = (DataTable)Session["ReaderTime"];
            DoSetTimeFormat(gridData, Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }

    #region Common Event
    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {

    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The three search handlers set only the session search type and reset the grid to its first
    /// page; the rows are rebuilt when the grid next binds its data.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
        ReaderGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
        ReaderGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
        ReaderGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }
    #endregion

    /// <summary>
    /// Builds a table of searchable field names, each paired with a SearchCategoryType name as
    /// text. "[Description Text]" is bracketed because its name contains a space, which DataColumn
    /// filter expressions require. "Interactive" is listed twice, once as Boolean and once as
    /// Numeric.
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable fields = new DataTable();
        DataColumn dataColumnName = new DataColumn("Name", typeof(string));
        DataColumn dataColumnType = new DataColumn("Type", typeof(string));
        fields.Columns.Add(dataColumnName);
        fields.Columns.Add(dataColumnType);
        DataRow row = fields.NewRow();
        row["Name"] = "Address";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "AGSize";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "LastUpdated";
        row["Type"] = SearchCategoryType.Date.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "COMPort";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "CommPrior";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "CurrentPwd";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "DefaultCalendar";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "DegradeMode";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "[Description Text]";
        row["Type"] = SearchCategoryType.Text.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "DeviceID";
        row["Type"] = SearchCategoryType.Text.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "DwnLoadPrior";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Elevators";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Enabled";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Flag";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Interactive";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Location";
        row["Type"] = SearchCategoryType.Text.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "MapID";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "MaxAlp";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "MaxEvt";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "ModemPrior";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "TELRATIXPanel";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "NoFail";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Node";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "PnlRef";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "PanelType";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Passwrd";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "PwrPrior";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Interactive";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "Schedules";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        row = fields.NewRow();
        row["Name"] = "XactSize";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fields.Rows.Add(row);

        return fields;
    }

    /// <summary>
    /// Handles each of the eleven column keys the same way. If the row has that key, its column is
    /// shown with a localized header, and its visible index equals the key's position in the
    /// parameter list. A missing key is skipped, so the other columns keep their positions.
    /// </summary>
    private void initializeGrid(GridRecord gr, String column0, String column1, String column2, String column3, String column4, String column5,
        String column6, String column7, String column8, String column9, String column10)
    {
        GridRecordItem col = gr.Items.FindItemByKey(column0);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("String_Reader");
            col.Column.VisibleIndex = 0;
        }
        col = gr.Items.FindItemByKey(column1);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("String_Device_Name");
            col.Column.VisibleIndex = 1;
        }
        col = gr.Items.FindItemByKey(column2);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("String_Enable");
            col.Column.VisibleIndex = 2;
        }

        col = gr.Items.FindItemByKey(column3);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("ReaderView_Ext_Shunt");
            col.Column.VisibleIndex = 3;
        }

        col = gr.Items.FindItemByKey(column4);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("String_Escort");
            col.Column.VisibleIndex = 4;
        }

        col = gr.Items.FindItemByKey(column5);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("ReaderView_Rpt_Bypass");
            col.Column.VisibleIndex = 5;
        }

        col = gr.Items.FindItemByKey(column6);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("String_Byp_Unlocks");
            col.Column.VisibleIndex = 6;
        }

        col = gr.Items.FindItemByKey(column7);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("ReaderView_Rpt_After_Open");
            col.Column.VisibleIndex = 7;
        }

        col = gr.Items.FindItemByKey(column8);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("ReaderView_OTL");
            col.Column.VisibleIndex = 8;
        }
        col = gr.Items.FindItemByKey(column9);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("String_Type");
            col.Column.VisibleIndex = 9;
        }
        col = gr.Items.FindItemByKey(column10);
        if (col != null)
        {
            col.Column.Hidden = false;
            col.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            col.Column.VisibleIndex = 10;
        }
    }

    #endregion

    #region Public Property

    private DeviceSearchType GetDeviceSearchType { get; set; }

    #endregion

    #region WebMethods

    /// <summary>
    /// The screen name under which the reader page's security level is looked up.
    /// </summary>
    private static string SecreenName
    {
        get { return "Readers"; }
    }

    /// <summary>
    /// Starts from the level set for the Readers screen. If an object id is given and that object
    /// has a restriction level above 0, the result becomes SecurityExceptionLevel. Page_Load calls
    /// it both ways: with an empty id for the toolbar, and with the object's id before a delete.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = GetSecurityLevel(SecreenName);
        if (!String.IsNullOrEmpty(caObjectId))
        {
            int restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevel > 0)
            {
                securityLevel = SecurityExceptionLevel;
            }
        }
        return securityLevel;
    }

    /// <summary>
    /// Returns the security level for any named screen, without a per-object check.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevelByScrName(string screenName)
    {
        return GetSecurityLevel(screenName);
    }

    #endregion

}
