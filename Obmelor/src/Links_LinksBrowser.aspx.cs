/*
 * Code-behind for the link browser page, which shows link records in a paged grid and serves a
 * separate AJAX delete request. Page_Load first checks the query string: when Type is AjaxDelete
 * it checks the caller's security level for one object, finds that row in the DataTable cached in
 * Session["LinkTime"], deletes it through LinkController and ends the response. Otherwise it sets
 * up the controller, localized texts and toolbar permissions, while the grid data comes from
 * SetDataBindings. SetDataBindings picks its source from Session["DeviceSearchType"], which the
 * three search handlers set, and sorts the full result. It caches that result in the session
 * through formatedResultSet, time-formats it through GetData and then copies out one page. The
 * AJAX delete can only find rows that an earlier grid bind in the same session has cached.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obmelor.Web.Controllers;
using Infragistics.Web.UI.GridControls;
using VelriRex.Languages;
using Obmelor.Web.Enums;
using System.Resources;
using Infragistics.Web.UI.NavigationControls;
using Microsoft.CSharp;
using System.Web.Services;
using Infragistics.Web.UI.EditorControls;
using System.Linq;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Data.SqlClient;
using System.Data.Common;
using VelriRex.KnownObjects;

public partial class Configuration_Links_LinksBrowser : BasePage
{
    /// <summary>
    /// These client-side message fields are filled only by SetLanguageResource, which runs on the
    /// first, non-postback load, so on postbacks they keep their String.Empty defaults.
    /// </summary>
    private string deletePrompt = String.Empty;
    private string nullValueCheck = String.Empty;
    private string selectRowMessage = String.Empty;
    private string selectExistMessage = String.Empty;
    private string successMessage = String.Empty;
    private string collapseMessage = String.Empty;
    private string expandMessage = string.Empty;
    /// <summary>
    /// This fixed screen key is passed to BasePage.GetSecurityLevel; it is static so that the
    /// static GetSecurityLevel web method can use it.
    /// </summary>
    private static string SecreenName
    {
        get { return "Links"; }
    }
    /// <summary>
    /// The AJAX delete branch creates this controller, SetUpData creates it if it is still null,
    /// and every call to SetDataBindings assigns a new instance.
    /// </summary>
    private LinkController _controller;

    #region Properties

    /// <summary>
    /// Each property below exposes one of the message fields above, which holds the localized text
    /// set by SetLanguageResource.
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


    /// <summary>
    /// Page_Load uses ExpandMessage as the initial header text of the search panel group on first
    /// load.
    /// </summary>
    public string ExpandMessage
    {
        get { return expandMessage; }
        set { expandMessage = value; }
    }

    #endregion

    #region Multi Language old
    /// <summary>
    /// Set Language Resource for Control at Client Side  (Old)
    /// </summary>
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        selectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        // The panel text, a space, the literal ":# " and the delete message are joined into one
        // string.
        successMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        // The collapse and expand messages share the advanced-search-options prefix, set off from
        // the state text by three spaces.
        collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }
    #endregion

    #region Page Life Cycle

    /// <summary>
    /// Handles two kinds of request: an AJAX delete, which stops processing once it is done, and a
    /// normal page request that builds the grid and sets the toolbar buttons from the user's
    /// security level.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        (Page.Master.FindControl("pageName") as Label).Text = Title = LanguageLoader.GetText("String_Link") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Link.ico");
        // On the AJAX delete path the response is ended below whether or not anything was deleted,
        // so the client gets an empty body in every case.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            if (Request.QueryString["caObjectID"] != null)
            {
                // The delete path needs its own controller because SetUpData is not called on this
                // branch.
                _controller = new LinkController();

                // The object id must be a GUID string; any other value makes the conversion throw.
                Guid selDeviceGuid = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // GetSecurityLevel is given the object id, so it returns the read-only level
                // whenever that object has a restriction, whatever the screen-level security is.
                int deleteSecurityLevel = GetSecurityLevel(Request.QueryString["caObjectID"].ToString(), (int)VelriRex.KnownObjects.DeviceType.Link);
                // Deleting is refused for levels 4 and 6 and for the read-only level; any other
                // level allows it.
                bool canDelete = deleteSecurityLevel != 4 && deleteSecurityLevel != 6 && deleteSecurityLevel != (int)AccessLevels.ENABLED_AND_SELECTED_OBJECT_READ_ONLY;

                // Without the cached table from an earlier bind nothing is deleted, even when the
                // user is allowed to delete.
                if (canDelete && Session["LinkTime"] != null)
                {
                    DataTable t = Session["LinkTime"] as DataTable;
                    // The select filter compares the caObjectID column with the GUID's default
                    // string form.
                    DataRow[] dr = t.Select("caObjectID = '" + selDeviceGuid + "'");

                    // When several rows match, only the first is used.
                    if (dr.Length > 0)
                    {
                        // The controller is given PnlRef and ProgNo from the cached row before
                        // DeleteItem is called; int.Parse throws if either value is empty or not
                        // numeric.
                        _controller.PnlRef = int.Parse(dr[0]["PnlRef"].ToString());
                        _controller.ProgNo = int.Parse(dr[0]["ProgNo"].ToString());
                        _controller.DeleteItem(selDeviceGuid);
                        // The row is removed from the cached table and its changes are accepted,
                        // so a repeated delete for the same id finds no row and does nothing.
                        dr[0].Delete();
                        t.AcceptChanges();
                    }
                }
            }
            // Ending the response here stops the page, so the toolbar and grid setup below runs
            // only for normal requests.
            Response.End();
        }
        else
        {
            // ScreenDeviceType must be set before SetUpData and before the screen-level
            // GetSecurityLevel call further down, because both depend on it.
            ScreenDeviceType = (int)VelriRex.KnownObjects.DeviceType.Link;
            SetUpData();
            if (!IsPostBack)
            {
                // Texts, the first data bind and the search controls are set up only once, on the
                // first load; postbacks rebind through linkGrid_CustomDataBinding.
                SetLanguageResource();
                SetDataBindings();
                ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
                // The advanced search control gets the list of field names and value types it can
                // filter on.
                ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
                SearchPanel.Groups[0].Text = ExpandMessage;
                QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Link") + " " + LanguageLoader.GetText("String_ID");
            }
        }


        //Security Level Check of User
        ((Infragistics.Web.UI.NavigationControls.NavItem)(this.pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit"))).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)(this.pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete"))).Enabled = false;

        // An empty object id means only screen-level security is checked, with no per-object
        // restriction.
        int screenSecurityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        pnlToolbar.SecurityLevel = screenSecurityLevel;
        //if any restriction on screen level then can not create link
        if (screenSecurityLevel == 4 || screenSecurityLevel == 6)
        {
            ((Infragistics.Web.UI.NavigationControls.NavItem)(this.pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew"))).Enabled = false;
        }
        // New is also disabled when no panel is configured, apart from any security restriction.
        if (!PanelController.IsAnyPanelConfigured())
        {
            ((Infragistics.Web.UI.NavigationControls.NavItem)(this.pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew"))).Enabled = false;
        }

        // This text is shown by the grid when the bound page has no rows.
        linkGrid.EmptyRowTemplateMsg = VelriRex.Languages.LanguageLoader.GetText("Mapping_SearchResult");
    }
    /// <summary>
    /// Method to Set Up the Data.
    /// </summary>
    /// 
    private void SetUpData()
    {
        // Makes sure a controller exists and attaches SetDataBindings to its setDataBindings
        // delegate, so the controller can ask the page to rebind the grid.
        if (_controller == null)
        {
            _controller = new LinkController();
        }

        if (_controller != null)
        {
            _controller.setDataBindings += new global::Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    /// <summary>
    /// Method to set the Data Binding for All the controls.
    /// </summary>
    private void SetDataBindings()
    {
        // Each bind uses a new controller rather than the one prepared by SetUpData.
        _controller = new LinkController();
        // These defaults mean that a search type matching no case below binds an empty view with a
        // total of 0.
        DataTable searchResult = new DataTable();
        DataView dataView = new DataView();
        DataTable boundTable = new DataTable();
        string quickSearchString = string.Empty;
        int resultCount = 0;

        // When no search has been chosen in this session yet, the None case applies.
        DeviceSearchType currentSearch = Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"];

        switch (currentSearch)
        {
            // Loads all link records, sorts them and caches them, then narrows them with the
            // quick-search string used as a DataView row filter.
            case DeviceSearchType.QuickApplySearch:

                searchResult = _controller.GetGridData().Tables[0];
                // The Sort value taken from the grid is applied as a DataView sort string, and
                // ToTable copies the rows out in that order.
                searchResult = new DataView(searchResult) { Sort = Sort }.ToTable();

                // The session cache holds the full sorted set, not the filtered page, so the AJAX
                // delete can find any record.
                formatedResultSet(searchResult);
                GetData();

                dataView = new DataView(searchResult);
                quickSearchString = QuickSearch1.QuickSearchString;
                if (!string.IsNullOrEmpty(quickSearchString))
                {
                    // The quick-search string is used as a DataView RowFilter expression.
                    dataView.RowFilter = quickSearchString;

                    if (dataView != null)
                    {
                        // The total count is taken after filtering and sets the grid's total and
                        // paging.
                        resultCount = dataView.ToTable().Rows.Count;

                        if (resultCount > 0)
                        {
                            // If the requested page is empty it falls back to the first page. For
                            // example, with 20 matching rows, PageSize 15 and PageIndex 2,
                            // skipping 30 rows leaves nothing, so rows 0 to 14 are bound.
                            boundTable = dataView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null ? dataView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable() : dataView.ToTable().AsEnumerable().Skip(0 * PageSize).Take(PageSize).CopyToDataTable();
                        }

                        // With zero matches the empty table created at the top of the method is
                        // bound.
                        dataView = new DataView(boundTable);

                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    // With no quick-search string the full set is paged without the first-page
                    // fallback, so an empty requested page binds an empty table.
                    resultCount = searchResult.Rows.Count;
                    // CopyToDataTable throws on an empty sequence, so the page is checked for at
                    // least one row before it is copied.
                    if (searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    {
                        boundTable = searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    }
                    dataView = new DataView(boundTable);
                }

                break;
            // Shows the whole sorted set, paged like the unfiltered quick search, and caches it in
            // the session.
            case DeviceSearchType.QuickShowAll:

                searchResult = _controller.GetGridData().Tables[0];
                searchResult = new DataView(searchResult) { Sort = Sort }.ToTable();

                formatedResultSet(searchResult);
                GetData();

                resultCount = searchResult.Rows.Count;

                if (searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                {
                    boundTable = searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                }

                dataView = new DataView(boundTable);

                // When both quick-search inputs are empty, the search and show-all buttons are
                // disabled and the button asks the user to enter criteria.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }

                break;

            // Runs the advanced search string as a where-condition against the controller's data
            // item and falls back to the full set when that string is empty.
            case DeviceSearchType.AdvancedSearch:

                quickSearchString = ucAdvancedSearch.AdvancedSearchString;
                string tableName = _controller.GetDataItemName;
                string fields = null;
                // Date filtering is always passed as off from this page.
                bool hasDateFilter = false;
                if (!String.IsNullOrEmpty(quickSearchString))
                {
                    try
                    {
                        // If InvalidExpressionException is thrown it is swallowed, and
                        // searchResult keeps its value from before the throw. If the query threw,
                        // that is the empty table created at the top of the method, so the grid
                        // shows no rows and that empty table replaces the session cache.
                        searchResult = _controller.GetWhereResultSet(tableName, quickSearchString, ref fields, hasDateFilter).Tables[0];
                        searchResult = new DataView(searchResult) { Sort = Sort }.ToTable();
                    }
                    catch (InvalidExpressionException) { }

                    if (searchResult != null)
                    {
                        formatedResultSet(searchResult);
                        GetData();
                        resultCount = searchResult.Rows.Count;

                        // As in the quick-apply case, an empty requested page falls back to the
                        // first page.
                        if (resultCount > 0)
                        {
                            if (searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                            {
                                boundTable = searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            }
                            else
                                boundTable = searchResult.AsEnumerable().Skip(0 * PageSize).Take(PageSize).CopyToDataTable();
                        }

                        dataView = new DataView(boundTable);

                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced search string loads the whole set, just as show-all does.
                    searchResult = _controller.GetGridData().Tables[0];
                    searchResult = new DataView(searchResult) { Sort = Sort }.ToTable();

                    formatedResultSet(searchResult);
                    GetData();

                    resultCount = searchResult.Rows.Count;

                    if (searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    {
                        boundTable = searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    }

                    dataView = new DataView(boundTable);
                }
                break;
            // This is the default view, which may be narrowed to one record when the page is
            // opened from a live event.
            case DeviceSearchType.None:

                searchResult = _controller.GetGridData().Tables[0];
                searchResult = new DataView(searchResult) { Sort = Sort }.ToTable();
                // Filtering happens only when both fromLiveEvent and caObjectId are in the query
                // string. fromLiveEvent must parse as a boolean or Convert.ToBoolean throws, but
                // only whether the two keys are present changes the result.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    var isFromLiveEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    string caObjectId = Request.QueryString["caObjectId"].ToString();
                    // This is an exact, case-sensitive string match against the column value. If
                    // no row matches, the full set is kept.
                    var filteredRows = searchResult.AsEnumerable().Where(x => x["caObjectId"].ToString() == caObjectId);
                    if (filteredRows.Any())
                    {
                        searchResult = filteredRows.CopyToDataTable();
                    }
                }
                // When the live-event filter matched, the session cache holds only the narrowed
                // rows, so an AJAX delete can only find those.
                formatedResultSet(searchResult);
                GetData();

                resultCount = searchResult.Rows.Count;

                if (searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                {
                    boundTable = searchResult.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                }

                dataView = new DataView(boundTable);
                QuickSearch1.ShowAllButtonEnabled = false;
                break;


        }
        // The grid receives one page of rows plus the total count. Paging turns on only when the
        // total is larger than PageSize: with 15 rows and PageSize 15 it stays off, and with 16
        // rows it turns on.
        linkGrid.DataSet = dataView;
        linkGrid.TotalRowCount = resultCount;
        linkGrid.EnabledPaging = resultCount > PageSize;
    }



    /// <summary>
    /// Adds a DateTime column UTCTime converted from "Last Edit" and caches this same table
    /// instance in Session["LinkTime"]. Each caller passes a newly copied table; adding the column
    /// a second time to the same table would throw.
    /// </summary>
    private void formatedResultSet(DataTable ds)
    {
        DataColumn lastUpdated = new DataColumn("UTCTime", typeof(DateTime));
        ds.Columns.Add(lastUpdated);
        foreach (DataRow dr in ds.Rows) dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);

        Session["LinkTime"] = ds;
    }

    /// <summary>
    /// Passes the cached table to DoSetTimeFormat, together with Session["SelectedIndex"] as Int16
    /// (0 when missing) and the client UTC offset from the quick-search control. Each caller runs
    /// it just after formatedResultSet, so it works on the table that was just cached, and the page
    /// is sliced only afterwards.
    /// </summary>
    private void GetData()
    {
        if (Session["LinkTime"] != null)
        {
            DataTable dtLink = (DataTable)Session["LinkTime"];
            DoSetTimeFormat(dtLink, Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }

    #endregion

    #region Event Handlers

    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// For each row, hides every column and then shows the twelve named columns with localized
    /// headers in a fixed order, then gives the columns equal widths.
    /// </summary>
    protected void linkGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        linkGrid.HideAllColumns(e.Row);

        initializeGrid(e.Row, "Panel Prog", "Device Name", "Enabled", "Dial On Active", "Report Activity",
            "Lnk Panel", "Lnk Prog", "Enable Schedule", "Track Schedule", "Event Priority", "Resp Req",
            "Last Edit");
        linkGrid.MakeEqualSizeColumun(e.Row);
    }

    protected void linkGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        // Reads paging and sorting from the grid before rebinding, because SetDataBindings slices
        // and sorts by PageIndex and Sort.
        Infragistics.Web.UI.GridControls.WebDataGrid c = linkGrid.ConfigGrid;

        PageIndex = c.Behaviors.Paging.PageIndex;
        Sort = c.Behaviors.Sorting.Sort;

        KeepGridPageIndex(c, "LnkGridPageIndex");

        // The page size is fixed at 15 here before the bind; the paging check and the slicing in
        // SetDataBindings both use it.
        PageSize = 15;
        SetDataBindings();
    }

    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        // The search type stays in the session across requests until another search handler
        // changes it. The page is reset to 0 so the new result opens on its first page.
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
        linkGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        // Selects the quick-search filter for the next bind and returns the grid to its first
        // page.
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
        linkGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        // Selects the unfiltered show-all view for the next bind and returns the grid to its first
        // page.
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
        linkGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }


    /// <summary>
    /// Method return the Advanced Search Device Table.
    /// </summary>
    /// 
    private DataTable BuildFieldColumnDataTable()
    {
        // Builds the two string columns Name and Type. Each row pairs a searchable field name with
        // the name of a SearchCategoryType value, in the order the rows are added below.
        DataTable fieldNameDataTable = new DataTable();
        DataColumn dataColumn;
        DataRow dataRow;

        dataColumn = new DataColumn("Name", typeof(string));
        DataColumn dataFieldNameColumn = new DataColumn("Type", typeof(string));

        fieldNameDataTable.Columns.Add(dataColumn);
        fieldNameDataTable.Columns.Add(dataFieldNameColumn);

        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "LastUpdated";
        dataRow["Type"] = SearchCategoryType.Date.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        // This field name is written in brackets because it contains a space.
        dataRow["Name"] = "[Description Text]";
        dataRow["Type"] = SearchCategoryType.Text.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "DeviceID";
        dataRow["Type"] = SearchCategoryType.Text.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Dialup";
        dataRow["Type"] = SearchCategoryType.Boolean.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Enabled";
        dataRow["Type"] = SearchCategoryType.Boolean.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "ETz";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Flag";
        dataRow["Type"] = SearchCategoryType.Boolean.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Inp1";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Inp2";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Inp3";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Inp4";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Inp5";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "LnkPnl";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "LnkProg";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Location";
        dataRow["Type"] = SearchCategoryType.Text.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "ManualPriv";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "MapID";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Off1";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Off2";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Off3";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Off4";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Off5";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "On1";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "On2";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "On3";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "On4";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "On5";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "PnlRef";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Priority";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "ProgNo";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "RespReq";
        dataRow["Type"] = SearchCategoryType.Boolean.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "RptXact";
        dataRow["Type"] = SearchCategoryType.Boolean.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Status";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Trk1";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Trk2";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Trk3";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Trk4";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "Trk5";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);
        dataRow = fieldNameDataTable.NewRow();
        dataRow["Name"] = "TrkTZ";
        dataRow["Type"] = SearchCategoryType.Numeric.ToString();
        fieldNameDataTable.Rows.Add(dataRow);

        return fieldNameDataTable;
    }
    /// <summary>
    /// used to initialize grid column.
    /// </summary>
    /// <param name="gr"></param>
    /// <param name="column0"></param>
    /// <param name="column1"></param>
    /// <param name="column2"></param>
    /// <param name="column3"></param>
    /// <param name="column4"></param>
    /// <param name="column5"></param>
    /// <param name="column6"></param>
    /// <param name="column7"></param>
    /// <param name="column8"></param>
    /// <param name="column9"></param>
    /// <param name="column10"></param>
    /// <param name="column11"></param>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11)
    {
        // Each parameter is a column key matched by position, so column0 becomes visible index 0
        // and so on up to 11. A key not found in the row is skipped, and the other columns keep
        // their place.
        GridRecordItem _gri = gr.Items.FindItemByKey(column0);// object is null in case of new record so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("LinkView_Panel_Prog");
            _gri.Column.VisibleIndex = 0;
        }
        _gri = gr.Items.FindItemByKey(column1);// object is null in case of new device so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("String_Device_Name");
            _gri.Column.VisibleIndex = 1;
        }
        _gri = gr.Items.FindItemByKey(column2);// object is null in case of new device so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("String_Enabled");
            _gri.Column.VisibleIndex = 2;
        }
        _gri = gr.Items.FindItemByKey(column3);// object is null in case of new record so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("WebLink_Dial_On_Active");
            _gri.Column.VisibleIndex = 3;
        }
        _gri = gr.Items.FindItemByKey(column4);// object is null in case of new device so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("String_Report_Activity");
            _gri.Column.VisibleIndex = 4;
        }
        _gri = gr.Items.FindItemByKey(column5);// object is null in case of new device so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("LinkView_Lnk_Panel");
            _gri.Column.VisibleIndex = 5;
        }
        _gri = gr.Items.FindItemByKey(column6);// object is null in case of new card/duress so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("LinkView_Lnk_Prog");
            _gri.Column.VisibleIndex = 6;
        }
        _gri = gr.Items.FindItemByKey(column7);// object is null in case of new record so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("String_Enable_Schedule");
            _gri.Column.VisibleIndex = 7;
        }
        _gri = gr.Items.FindItemByKey(column8);// object is null in case of new device so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("String_Track_Schedule");
            _gri.Column.VisibleIndex = 8;
        }
        _gri = gr.Items.FindItemByKey(column9);// object is null in case of new device so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("String_Event_Priority");
            _gri.Column.VisibleIndex = 9;
        }
        _gri = gr.Items.FindItemByKey(column10);// object is null in case of new device so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("LinkView_Resp_Req");
            _gri.Column.VisibleIndex = 10;
        }
        _gri = gr.Items.FindItemByKey(column11);// object is null in case of new device so null check is be used
        if (_gri != null)
        {
            _gri.Column.Hidden = false;
            (_gri.Column.Header as FieldCaption).Text = LanguageLoader.GetText("String_LastEdited");
            _gri.Column.VisibleIndex = 11;
        }
    }

    /// <summary>
    /// To get the SecurityLevel given to user
    /// </summary>
    /// <param name="caObjectId">CaObjectId of selected device</param>
    /// <returns>Security Level</returns>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // The screen-level security comes first. A non-empty object id with any restriction above
        // 0 replaces it with the read-only level, and an empty id returns the screen level
        // unchanged.
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId) && BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            securityLevel = (int)AccessLevels.ENABLED_AND_SELECTED_OBJECT_READ_ONLY;
        }

        return securityLevel;
    }

    #endregion

}
