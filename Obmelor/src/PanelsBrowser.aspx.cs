/*
 * Serves a browser page that lists panels in a paged, sortable grid, with quick search, advanced
 * search and an Ajax delete that the page answers on its own request. Search buttons store a
 * one-shot search type in session and reset the grid to page one. The grid's custom data binding
 * then reads the page index and sort, and SetDataBindings fetches rows from a PanelController,
 * filters them for that search, adds a UTCTime column, stores the full table in
 * Session["PersonalTime"] and hands one page to the grid. The Ajax delete removes the item and its
 * row from that same session table. Levels from GetSecurityLevel gate the delete and the toolbar
 * buttons.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using Obmelor.Web.Enums;
using VelriRex.Languages;
using Obmelor.Web.Controllers;

public partial class Configuration_Panels_PanelsBrowser : BasePage
{
    #region Private Declarations

    /// <summary>
    /// Built per request: the Ajax delete and SetUpData each create one, and SetDataBindings
    /// replaces it with a fresh instance every time it runs.
    /// </summary>
    private Obmelor.Web.Controllers.PanelController _controller;
    /// <summary>
    /// Backing field for DeletePrompt; it and the other message fields stay empty unless
    /// SetLanguageResource runs, and that happens only on the first, non-postback load.
    /// </summary>
    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string selectExistMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;

    #endregion Private Declarations

    #region Public Properties

    public string DeletePrompt { get { return deletePrompt; } set { deletePrompt = value; } }
    public string NullValueCheck { get { return nullValueCheck; } set { nullValueCheck = value; } }
    public string SelectRowMessage { get { return selectRowMessage; } set { selectRowMessage = value; } }
    public string SelectExistMessage { get { return selectExistMessage; } set { selectExistMessage = value; } }
    public string SuccessMessage { get { return successMessage; } set { successMessage = value; } }
    public string CollapseMessage { get { return collapseMessage; } set { collapseMessage = value; } }
    public string ExpandMessage { get { return expandMessage; } set { expandMessage = value; } }
   
    #endregion Public Properties

    #region Private Proerties
    private DeviceSearchType GetDeviceSearchType { get; set; }
    /// <summary>
    /// Screen key passed to the base GetSecurityLevel overload to get the screen-wide permission.
    /// </summary>
    private static string SecreenName { get { return "Panels"; } }
    #endregion Private Proerties

    #region Page Events
    /// <summary>
    /// Fills the message properties from localized resources; CollapseMessage and ExpandMessage
    /// share the advanced-search prefix and differ only in their trailing text.
    /// </summary>
    private void SetLanguageResource()
    {
        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SelectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        SelectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        SuccessMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        CollapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        ExpandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        ((Label)Page.Master.FindControl("pageName")).Text = Title = LanguageLoader.GetText("String_Panel") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Panel.ico");

        // An Ajax delete request is answered here and goes no further through the page lifecycle,
        // because this branch ends with Response.End.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            if (Request.QueryString["caObjectID"] != null)
            {
                _controller = new PanelController();
                // GuidConverter throws on a value that isn't a GUID, so a malformed id fails
                // before any security check.
                Guid guid = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // Gets this item's level with screen device type 4; if the item has a restriction
                // level above zero, the result is SecurityExceptionLevel instead of the screen
                // level.
                int deleteLevel = GetSecurityLevel(guid.ToString(), 4);
                // For levels 4, 6 and 99, Response.End ends the request here, so DeleteItem below
                // is not reached.
                if (deleteLevel == 4 || deleteLevel == 6 || deleteLevel == 99)
                    Response.End();
                _controller.DeleteItem(guid);

                #region Cleanup Session Data
                // Session["PersonalTime"] holds the full table from the last grid binding;
                // dropping the deleted row keeps it in step with the data without a rebind.
                if (Session["PersonalTime"] != null)
                {
                    DataTable dt = Session["PersonalTime"] as System.Data.DataTable;
                    // The filter compares caObjectID with the GUID's string form. Only the first
                    // match is deleted, and AcceptChanges then removes that row from the table
                    // rather than leaving it marked Deleted.
                    DataRow[] row = dt.Select("caObjectID = '" + guid + "'");
                    if (row.Length > 0)
                    {
                        row[0].Delete();
                        dt.AcceptChanges();
                    }
                }
                #endregion Cleanup Session Data
            }
            Response.End();
        }

        // Set before the security lookup and before the advanced search control reads it, since
        // both use it.
        ScreenDeviceType = 4;

        if (!IsPostBack)
        {
            SetLanguageResource();
            // The search panel header starts out with the expand text.
            SearchPanel.Groups[0].Text = ExpandMessage;

            QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Panel") + " " + LanguageLoader.GetText("String_ID");

            // Only hooks SetDataBindings to the controller's event; the grid's rows are loaded in
            // pnlGrid_CustomDataBinding.
            SetUpData();
            ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
            // The advanced search field list is built once, on the first load.
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
        }

        // Disable Toolbar Buttons
        ((NavItem)pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled =
            ((NavItem)pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;

        // An empty id skips the per-item restriction check, so this is the screen-wide level only.
        int securityPermit = GetSecurityLevel(string.Empty, ScreenDeviceType);

        // Update Tool bar Status
        pnlToolbar.SecurityLevel = securityPermit;

        // disable new button if needed
        if (securityPermit == 4 || securityPermit == 6)
            ((NavItem)pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;

        pnlGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// Creates a controller if there is none and subscribes SetDataBindings to its setDataBindings
    /// event; it runs only on the first load.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new PanelController();
        }

        if (_controller != null)
        {
            _controller.setDataBindings += SetDataBindings;
        }
    }
    #endregion Page Events

    #region Page methods
    /// <summary>
    /// Builds one page of grid rows. It reads and clears the one-shot search type, fetches and
    /// sorts the full table, narrows it for the search, runs formatedResultSet and GetData, then
    /// slices out the page. PageIndex, PageSize and Sort must already be set, as
    /// pnlGrid_CustomDataBinding does. When no rows fall on the page, pagedTable stays the empty
    /// table created here.
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new Obmelor.Web.Controllers.PanelController();
        DataTable originalDataSet = new DataTable();

        DataView resultView = new DataView();
        DataTable pagedTable = new DataTable();
        string whereClause = string.Empty;
        int recodCount = 0;

        // Clearing the session value makes each search type one-shot: any later binding without a
        // new search event, such as a page change or sort, takes the None branch.
        DeviceSearchType searchType = Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"];
        Session["DeviceSearchType"] = null;

        switch (searchType)
        {
            case DeviceSearchType.QuickApplySearch:
                originalDataSet = _controller.GetGridData().Tables[0];
                // A DataView with the grid's Sort expression, followed by ToTable, yields a new
                // sorted table; the same step follows every fetch below.
                originalDataSet = new DataView(originalDataSet) { Sort = Sort }.ToTable();
                // formatedResultSet gets the whole sorted table, not the page, because GetData and
                // the Ajax delete work on the session table it stores.
                formatedResultSet(originalDataSet);
                GetData();
                resultView = new DataView(originalDataSet);
                whereClause = QuickSearch1.QuickSearchString;
                if (!string.IsNullOrEmpty(whereClause))
                {
                    // The quick search string is applied as a DataView RowFilter expression over
                    // the full table, so the count below is the filtered total.
                    resultView.RowFilter = whereClause;
                    if (resultView != null)
                    {
                        recodCount = resultView.ToTable().Rows.Count;

                        // Example: with 40 matches, PageSize 15 and PageIndex 2, Skip(30) takes
                        // rows 31 to 40. With only 20 matches, page 2 would be empty, so the first
                        // 15 rows are shown instead. With 0 matches, pagedTable stays empty.
                        if (recodCount > 0)
                            if (resultView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                            {
                                pagedTable = resultView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            }
                            else
                            {
                                pagedTable = resultView.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                            }

                        resultView = new DataView(pagedTable);
                        // A filtered result enables both quick search buttons and restores the
                        // normal search button text.
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    recodCount = originalDataSet.Rows.Count;
                    // In this branch and the other unfiltered ones, a page index past the end
                    // gives an empty grid rather than falling back to page one.
                    if (originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    {
                        pagedTable = originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    }
                    resultView = new DataView(pagedTable);
                }
                break;

            case DeviceSearchType.QuickShowAll:
                originalDataSet = _controller.GetGridData().Tables[0];
                originalDataSet = new DataView(originalDataSet) { Sort = Sort }.ToTable();
                formatedResultSet(originalDataSet);
                GetData();
                recodCount = originalDataSet.Rows.Count;
                if (originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                {
                    pagedTable = originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                }

                resultView = new DataView(pagedTable);
                // With no device id and no description entered, both buttons are disabled and the
                // search button text asks for criteria.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;

            case DeviceSearchType.AdvancedSearch:
                // An empty advanced search string falls through to the unfiltered list in the else
                // branch.
                whereClause = ucAdvancedSearch.AdvancedSearchString;
                string deviceTable = _controller.GetDataItemName;
                string errMsg = null;
                bool useBaseClausePrefix = false;
                if (!string.IsNullOrEmpty(whereClause))
                {
                    // If an InvalidExpressionException is thrown, it is swallowed and
                    // originalDataSet keeps its earlier value. When the query itself throws, that
                    // is the empty table created at the start, and the grid shows no rows.
                    try
                    {
                        originalDataSet = _controller.GetWhereResultSet(deviceTable, whereClause, ref errMsg, useBaseClausePrefix).Tables[0];
                        originalDataSet = new DataView(originalDataSet) { Sort = Sort }.ToTable();
                    }
                    catch (System.Data.InvalidExpressionException)
                    {
                    }

                    if (originalDataSet != null)
                    {
                        formatedResultSet(originalDataSet);
                        GetData();
                        recodCount = originalDataSet.Rows.Count;

                        if (recodCount > 0)
                            if (originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                            {
                                pagedTable = originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            }
                            else
                            {
                                pagedTable = originalDataSet.AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                            }

                        resultView = new DataView(pagedTable);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    originalDataSet = _controller.GetGridData().Tables[0];
                    originalDataSet = new DataView(originalDataSet) { Sort = Sort }.ToTable();
                    formatedResultSet(originalDataSet);
                    GetData();
                    recodCount = originalDataSet.Rows.Count;
                    if (originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    {
                        pagedTable = originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    }
                    resultView = new DataView(pagedTable);
                }
                break;
            case DeviceSearchType.None:

                originalDataSet = _controller.GetGridData().Tables[0];

                originalDataSet = new DataView(originalDataSet) { Sort = Sort }.ToTable();

                // When the page is opened from a live event with an id, the list narrows to rows
                // whose caObjectId text equals that id; if no row matches, the full list is kept.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    string caObjectId = Request.QueryString["caObjectId"].ToString();

                    var linqQuery =
                    from u in originalDataSet.AsEnumerable()
                    where u["caObjectId"].ToString() == caObjectId
                    select u;

                    if (linqQuery.Any())
                    {
                        originalDataSet = linqQuery.CopyToDataTable();
                    }
                }

                formatedResultSet(originalDataSet);
                GetData();

                recodCount = originalDataSet.Rows.Count;
                if (originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                {
                    pagedTable = originalDataSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                }
                resultView = new DataView(pagedTable);

                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }

        // The grid gets only the page, while TotalRowCount carries the full count for its pager.
        pnlGrid.DataSet = resultView;
        pnlGrid.TotalRowCount = recodCount;
        // Paging turns on only when the rows exceed one page: 15 rows with PageSize 15 stay
        // unpaged, and 16 rows enable paging.
        pnlGrid.EnabledPaging = recodCount > PageSize ? true : false;
    }
    /// <summary>
    /// Adds a DateTime UTCTime column filled from each row's Last Edit value, then stores the table
    /// in Session["PersonalTime"] for GetData and the Ajax delete. The table must not already have
    /// a UTCTime column, or Add throws; each caller passes a table freshly built by ToTable or
    /// CopyToDataTable.
    /// </summary>
    private void formatedResultSet(DataTable dt)
    {
        DataColumn nlast = new DataColumn("UTCTime", typeof(System.DateTime));
        dt.Columns.Add(nlast);

        foreach (DataRow dr in dt.Rows)
        {
            dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
        }

        Session["PersonalTime"] = dt;

    }
    /// <summary>
    /// Passes the session table to the base DoSetTimeFormat, along with the format index from
    /// Session["SelectedIndex"] and the client's UTC offset from QuickSearch1; a missing
    /// SelectedIndex converts to 0.
    /// </summary>
    private void GetData()
    {
        if (Session["PersonalTime"] != null)
        {
            DataTable dt = (DataTable)Session["PersonalTime"];
            DoSetTimeFormat(dt, Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }
    #endregion PageMethods

    #region Grid Events

    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Hides every column, then reveals the eleven listed keys and sizes them equally; the hide
    /// must come first, because initializeGrid only unhides.
    /// </summary>
    protected void pnlGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        pnlGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "Panel", "Device Name", "Pnl Address", "Enable", "Workstation", "ComPort", "Is Interactive", "No Repeat Fail", "Buffer Size", "Dialup Node", "Last Edit");
        pnlGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Copies the grid's page index and sort into the page's properties before SetDataBindings
    /// reads them; PageSize is fixed at 15 here.
    /// </summary>
    protected void pnlGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid grid = pnlGrid.ConfigGrid;
        PageIndex = grid.Behaviors.Paging.PageIndex;
        Sort = grid.Behaviors.Sorting.Sort;

        KeepGridPageIndex(grid, "PnlGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    protected void pnlGrid_SelectedRowsChange(object sender, EventArgs e)
    {

    }

    #endregion Grid Events

    #region Events

    /// <summary>
    /// Each search event stores its search type for the next binding and resets the grid to page
    /// one, so a new search never opens on a page past its results.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    #endregion Events

    #region Private Methods

    /// <summary>
    /// Builds the Name/Type list of searchable fields for the advanced search control; each Type is
    /// the name of a SearchCategoryType value: Numeric, Date, Boolean or Text.
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable dt = new DataTable();
        DataColumn name = new DataColumn("Name", typeof(string));
        DataColumn type = new DataColumn("Type", typeof(string));
        dt.Columns.Add(name);
        dt.Columns.Add(type);

        DataRow dr = dt.NewRow();
        dr["Name"] = "Address";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "AGSize";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "LastUpdated";
        dr["Type"] = SearchCategoryType.Date.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "COMPort";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "CommPrior";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "CurrentPwd";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "DefaultCalendar";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "DegradeMode";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        // Bracketed because the field name contains a space.
        dr["Name"] = "[Description Text]";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "DeviceID";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "DwnLoadPrior";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Elevators";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Enabled";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Flag";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Interactive";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Location";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "MapID";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "MaxAlp";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "MaxEvt";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "ModemPrior";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "TELRATIXPanel";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "NoFail";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Node";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "PnlNo";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "PanelType";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Passwrd";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "PwrPrior";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Interactive";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Schedules";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "XactSize";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        return dt;
    }

    #endregion Private Methods

    #region WebMethod
    /// <summary>
    /// Static page method, so client script can call it as well as server code. It starts from the
    /// screen-wide level for "Panels"; a non-empty id whose restriction level is above zero
    /// replaces that with SecurityExceptionLevel. An empty id returns the screen level unchanged.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityPermit = GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId) &&
            0 < GetRestrictionLevel(screenDeviceType, caObjectId))
        {
            securityPermit = SecurityExceptionLevel;
        }

        return securityPermit;
    }
    #endregion WebMethod

    /// <summary>
    /// For each key found in the row, unhides that column, sets a localized header and gives it the
    /// visible index of its argument position, from 0 to 10. Headers come from fixed resource keys
    /// chosen by position, not from the key passed in. Keys that are absent from the row are
    /// skipped.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10)
    {
        GridRecordItem item = gr.Items.FindItemByKey(column0);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Panel");
            item.Column.VisibleIndex = 0;
        }

        item = gr.Items.FindItemByKey(column1);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Device_Name");
            item.Column.VisibleIndex = 1;
        }

        item = gr.Items.FindItemByKey(column2);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("PanelView_Pnl_Address");
            item.Column.VisibleIndex = 2;
        }

        item = gr.Items.FindItemByKey(column3);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Enable");
            item.Column.VisibleIndex = 3;
        }

        item = gr.Items.FindItemByKey(column4);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Workstation");
            item.Column.VisibleIndex = 4;
        }

        item = gr.Items.FindItemByKey(column5);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_ComPort");
            item.Column.VisibleIndex = 5;
        }

        item = gr.Items.FindItemByKey(column6);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("PanelView_Is_Interactive");
            item.Column.VisibleIndex = 6;
        }

        item = gr.Items.FindItemByKey(column7);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("PanelView_No_Repeat_Fail");
            item.Column.VisibleIndex = 7;
        }

        item = gr.Items.FindItemByKey(column8);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("PanelView_Buffer_Size");
            item.Column.VisibleIndex = 8;
        }

        item = gr.Items.FindItemByKey(column9);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("PanelView_Dialup_Node");
            item.Column.VisibleIndex = 9;
        }

        item = gr.Items.FindItemByKey(column10);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            item.Column.VisibleIndex = 10;
        }
    }
}
