/*
 * Shows a paged, searchable grid of input records and serves an AJAX delete request on the same
 * page. Page_Load handles a request whose query has Type=AjaxDelete by deleting through
 * InputController and ending the response; for any other request it sets the search controls and
 * the toolbar buttons from the security level. The grid's custom data binding event copies the
 * paging and sort state, then SetDataBindings picks rows by the mode kept in
 * Session["DeviceSearchType"], which the search handlers set. Each load path stores the sorted
 * table in Session["InputTime"]; GetData formats that table and the delete path prunes it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Infragistics.Web.UI.GridControls;
using System.Web.Services;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;


public partial class Configuration_Input_InputsBrowser : BasePage
{
    /// <summary>
    /// These texts stay empty until SetLanguageResource runs, which Page_Load does only on the
    /// first request, so on postbacks the public properties below return empty strings.
    /// </summary>
    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;
    /// <summary>
    /// Created in the delete path, by SetUpData when still null, and replaced by a fresh instance
    /// every time SetDataBindings runs.
    /// </summary>
    private InputController _Controller;

    public string DeletePrompt
    {
        get { return this.deletePrompt; }
        set { this.deletePrompt = value; }
    }

    public string NullValueCheck
    {
        get { return this.nullValueCheck; }
        set { this.nullValueCheck = value; }
    }

    public string SelectRowMessage
    {
        get { return this.selectRowMessage; }
        set { this.selectRowMessage = value; }
    }

    public string SuccessMessage
    {
        get { return this.successMessage; }
        set { this.successMessage = value; }
    }

    public string CollapseMessage
    {
        get { return this.collapseMessage; }
        set { this.collapseMessage = value; }
    }

    public string ExpandMessage
    {
        get { return this.expandMessage; }
        set { this.expandMessage = value; }
    }

    /// <summary>
    /// Loads every localized message in one pass; the advanced search panel caption is taken from
    /// ExpandMessage right after this call.
    /// </summary>
    private void SetLanguageResource()
    {
        this.deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        this.nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        this.selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        // The ":# " text is kept as a literal between the two localized parts.
        this.successMessage = LanguageLoader.GetText("String_Input") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        // The collapse and expand texts share the advanced-search caption and three spaces, and
        // differ only in the header text that follows.
        this.collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        this.expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ((Label)Page.Master.FindControl("pageName")).Text = Title = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Inputs.ico");
        // The AJAX delete path never renders the page, because Response.End below stops the
        // request whether or not the delete ran.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            // Screen device type 3 matches the ScreenDeviceType set for normal loads; with an
            // object id, GetSecurityLevel swaps in SecurityExceptionLevel when that object has a
            // positive restriction level.
            int deleteSecurityLevel = GetSecurityLevel(Request.QueryString["caObjectID"], 3);
            // The delete runs only when an id is given and the level is none of 4, 6 or 99; a
            // missing id skips the restriction lookup and the delete alike.
            if (Request.QueryString["caObjectID"] != null && deleteSecurityLevel != 4 && deleteSecurityLevel != 6 && deleteSecurityLevel != 99)
            {
                _Controller = new InputController();
                // GuidConverter parses the id text, and a malformed value throws before anything
                // is deleted.
                Guid itemId = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // PnlRef and InpNo are set on the controller only when present and must be set
                // before DeleteItem; a non-numeric value makes Convert.ToInt32 throw.
                if (Request.QueryString["PnlRef"] != null)
                    _Controller.PnlRef = Convert.ToInt32(Request.QueryString["PnlRef"]);
                if (Request.QueryString["InpNo"] != null)
                    _Controller.InpNo = Convert.ToInt32(Request.QueryString["InpNo"]);
                _Controller.DeleteItem(itemId);

                #region Remove Last Edit Time
                // Removes the deleted item from the table cached by formatedResultSet, so the
                // cached last-edit list no longer holds it; only the first matching row is
                // removed.
                if (Session["InputTime"] != null)
                {
                    var curTimeList = (DataTable)Session["InputTime"];
                    var curRows = curTimeList.Select("caObjectID = '" + itemId + "'");
                    if (curRows.Length > 0)
                    {
                        curRows[0].Delete();
                        // AcceptChanges commits the deletion so the row leaves the Rows collection
                        // instead of staying there marked Deleted.
                        curTimeList.AcceptChanges();
                    }
                }
                #endregion
            }

            Response.End();
        }
        
        QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("String_ID");

        #region Assigning Values Dispalyed the top of ResultBar

        // Set before SetUpData and the first-load block, which hands this same value to the
        // advanced search control.
        ScreenDeviceType = 3;

        #endregion Assigning Values Dispalyed the top of ResultBar

        SetUpData();

        if (!IsPostBack)
        {
            ucAdvancedSearch.ScreenDeviceType = this.ScreenDeviceType;
            SetLanguageResource();
            SearchPanel.Groups[0].Text = ExpandMessage;
        }

        // Edit and Delete start disabled on every load, postbacks included.
        InputToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit").Enabled = false;
        InputToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete").Enabled = false;
        // An empty id gives the screen-wide level with no per-object restriction check; levels 4
        // and 6 also disable New.
        var securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        InputToolbar.SecurityLevel = securityLevel;
        if (securityLevel == 4 || securityLevel == 6)
            InputToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;

        // New stays disabled while no panel is configured, whatever the security level allows.
        if (!PanelController.IsAnyPanelConfigured())
        {
            InputToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;
        }

        InputGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// Keeps an existing controller, such as the one made by the delete path, and creates one only
    /// when none exists.
    /// </summary>
    private void SetUpData()
    {
        if (_Controller == null)
            _Controller = new InputController();
    }

    /// <summary>
    /// Builds the current page of the grid: fetch rows for the active search mode, sort them by
    /// Sort, cache and time-format them, then slice out one page. With PageIndex 2 and PageSize 15
    /// the slice skips 30 rows and takes rows 31 to 45.
    /// </summary>
    private void SetDataBindings()
    {
        _Controller = new InputController();
        DataTable dataTable = new DataTable();
        DataView dataView = new DataView();
        DataTable dataPage = new DataTable();
        string searchFilter = string.Empty;
        int totalItemCount = 0;

        // With no mode in the session yet, the None branch loads the full list.
        var deviceSearchType = Session["DeviceSearchType"] == null ? Obmelor.Web.Enums.DeviceSearchType.None : (Obmelor.Web.Enums.DeviceSearchType)Session["DeviceSearchType"];
        switch (deviceSearchType)
        {
            case Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch:

                dataTable = _Controller.GetGridData().Tables[0];

                // Sorting through a DataView and calling ToTable turns the sort order into the row
                // order of a new table, which the Skip/Take paging below relies on.
                var dvSorted = new DataView(dataTable) { Sort = Sort };
                dataTable = dvSorted.ToTable();

                // The table is cached and time-formatted before the quick filter is applied, so
                // Session["InputTime"] holds every row, not just the matches.
                formatedResultSet(dataTable);

                GetData();
                dataView = new DataView(dataTable);

                searchFilter = QuickSearch1.QuickSearchString;
                if (!string.IsNullOrEmpty(searchFilter))
                {
                    // The quick search string is used as a DataView RowFilter expression; this
                    // branch has no catch around it, so an expression the DataView rejects throws.
                    dataView.RowFilter = searchFilter;

                    if (dataView != null)
                    {
                        totalItemCount = dataView.ToTable().Rows.Count;
                        if (totalItemCount > 0)
                        {
                            // When the page index runs past the filtered rows, the first page is
                            // shown instead: with 20 matches and PageIndex 3, skipping 45 leaves
                            // nothing, so rows 1 to 15 are used.
                            if (dataView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).FirstOrDefault() != null)
                                dataPage = dataView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).CopyToDataTable();
                            else
                                dataPage = dataView.ToTable().AsEnumerable().Skip(0).Take(this.PageSize).CopyToDataTable();
                        }
                        // With no matches, dataPage stays the empty table created at the top, so
                        // the grid shows its empty-row message.
                        dataView = new DataView(dataPage);
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    // Unlike the filtered branch, this one has no first-page fallback, so a page
                    // index past the end leaves an empty view.
                    totalItemCount = dataTable.Rows.Count;
                    if (dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).FirstOrDefault() != null)
                        dataPage = dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).CopyToDataTable();
                    dataView = new DataView(dataPage);
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.QuickShowAll:

                dataTable = _Controller.GetGridData().Tables[0];

                var dvAll = new DataView(dataTable) { Sort = Sort };
                dataTable = dvAll.ToTable();

                formatedResultSet(dataTable);

                GetData();
                totalItemCount = dataTable.Rows.Count;

                if (dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).FirstOrDefault() != null)
                    dataPage = dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).CopyToDataTable();

                dataView = new DataView(dataPage);

                // With both quick search fields empty, the search and show-all buttons are
                // disabled and the button text asks for search criteria.
                if (String.IsNullOrEmpty(QuickSearch1.DeviceID) && String.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                    break;
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch:

                searchFilter = ucAdvancedSearch.AdvancedSearchString;
                string name = _Controller.GetDataItemName;
                string lastKey = null;
                // GetWhereResultSet takes lastKey by reference; it starts as null with isBackward
                // false, so each call asks for the result set from the start.
                Boolean isBackward = false;
                if (!string.IsNullOrEmpty(searchFilter))
                {
                    try
                    {
                        // If this call throws InvalidExpressionException, dataTable keeps the
                        // empty table created at the top, and the steps below run on it and show
                        // zero rows.
                        dataTable = _Controller.GetWhereResultSet(name, searchFilter, ref lastKey, isBackward).Tables[0];

                        var dvAdvSearch = new DataView(dataTable) { Sort = Sort };
                        dataTable = dvAdvSearch.ToTable();
                    }
                    catch (InvalidExpressionException)
                    {
                    }
                    if (dataTable != null)
                    {
                        formatedResultSet(dataTable);
                        GetData();
                        totalItemCount = dataTable.Rows.Count;
                        if (totalItemCount > 0)
                        {
                            if (dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).FirstOrDefault() != null)
                                dataPage = dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).CopyToDataTable();
                            else
                                dataPage = dataTable.AsEnumerable().Skip(0).Take(this.PageSize).CopyToDataTable();
                        }

                        dataView = new DataView(dataPage);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced filter loads the full list, the same as show-all but
                    // without touching the quick search buttons.
                    dataTable = _Controller.GetGridData().Tables[0];

                    var dataViewAll = new DataView(dataTable) { Sort = Sort };
                    dataTable = dataViewAll.ToTable();

                    formatedResultSet(dataTable);

                    GetData();
                    totalItemCount = dataTable.Rows.Count;

                    if (dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).FirstOrDefault() != null)
                        dataPage = dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).CopyToDataTable();

                    dataView = new DataView(dataPage);
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.None: // for default load in case there is query string in url
                dataTable = _Controller.GetGridData().Tables[0];

                var dataView1 = new DataView(dataTable) { Sort = Sort };
                dataTable = dataView1.ToTable();

                // A link with both fromLiveEvent and caObjectId narrows the list to that object;
                // if no row matches, the full list is kept.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    var fromLiveEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    var caObjectId = Request.QueryString["caObjectId"].ToString();
                    // The match is an ordinal string comparison of caObjectId, so the id in the
                    // query must have the same text and case as the column value.
                    var retRows = dataTable
                      .AsEnumerable()
                      .Where(x => x["caObjectId"].ToString() == caObjectId);
                    if (retRows.Any())
                    {
                        dataTable = retRows.CopyToDataTable();
                    }

                }

                formatedResultSet(dataTable);
                GetData();
                totalItemCount = dataTable.Rows.Count;

                if (dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).FirstOrDefault() != null)
                    dataPage = dataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(this.PageSize).CopyToDataTable();
                dataView = new DataView(dataPage);
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }
        // The grid gets only the current page, while TotalRowCount carries the full count for the
        // pager; with exactly 15 rows and page size 15, paging stays off.
        InputGrid.DataSet = dataView;
        InputGrid.TotalRowCount = totalItemCount;
        InputGrid.EnabledPaging = totalItemCount > this.PageSize;
    }

    /// <summary>
    /// Adds a UTCTime column filled from "Last Edit" and stores the table as Session["InputTime"].
    /// Columns.Add throws on a table that already has UTCTime, and a DBNull "Last Edit" makes
    /// Convert.ToDateTime throw; each caller passes a new table from DataView.ToTable.
    /// </summary>
    private void formatedResultSet(DataTable ds)
    {
        var newColumn = new DataColumn("UTCTime", typeof(System.DateTime));
        ds.Columns.Add(newColumn);
        foreach (DataRow dr in ds.Rows)
            dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
        Session["InputTime"] = ds;
    }

    /// <summary>
    /// Applies the time format to the cached table; a missing SelectedIndex converts to 0 through
    /// Convert.ToInt16, and the client UTC offset comes from the quick search control.
    /// </summary>
    private void GetData()
    {
        if (Session["InputTime"] != null)
        {
            var lastEdittimeList = (DataTable)Session["InputTime"];
            DoSetTimeFormat(lastEdittimeList, (int)Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }

    protected void QuickSearch1_TimeFormat(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Hides every column of the row and then shows only the keys passed to initializeGrid, so a
    /// data column not named there stays hidden.
    /// </summary>
    protected void InputGrid_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        InputGrid.HideAllColumns(e.Row);
        // These keys must match the column names of the bound table; a missing key is skipped, not
        // reported.
        initializeGrid(e.Row, "Input",
                            "Device Name",
                            "Enabled",
                            "NormOpen",
                            "Supervised",
                            "No Xact",
                            "Console Relay",
                            "Enable Tz",
                            "Delay",
                            "Dialup",
                            "Last Edit");
        InputGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Copies the grid's page index and sort into page state before SetDataBindings reads them; the
    /// page size is fixed at 15 for every binding.
    /// </summary>
    protected void InputGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid dataGrid = InputGrid.ConfigGrid;

        PageIndex = dataGrid.Behaviors.Paging.PageIndex;
        Sort = dataGrid.Behaviors.Sorting.Sort;
        KeepGridPageIndex(dataGrid, "InpGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    protected void InputGrid_SelectedRowsChange(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Each search handler only records the mode and resets to page 0; the rows are loaded later
    /// when the grid's custom data binding event calls SetDataBindings.
    /// </summary>
    protected void QuickSearch1_ApplySearch(object sender, System.EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch;
        InputGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, System.EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickShowAll;
        InputGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch;
        InputGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }
    /// <summary>
    /// Each argument position has a fixed caption and visible index, so the caption follows the
    /// position rather than the key: passing the keys in another order gives columns the wrong
    /// headers.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10)
    {
        GridRecordItem gri;
        //column0
        gri = (GridRecordItem)gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("String_Input");
            ((ControlDataField)gri.Column).VisibleIndex = 0;
        }
        //column1
        gri = (GridRecordItem)gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("String_Device_Name");
            ((ControlDataField)gri.Column).VisibleIndex = 1;
        }
        //column2
        gri = (GridRecordItem)gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("String_Enabled");
            ((ControlDataField)gri.Column).VisibleIndex = 2;
        }
        //column3
        gri = (GridRecordItem)gr.Items.FindItemByKey(column3);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("InputView_NormOpen");
            ((ControlDataField)gri.Column).VisibleIndex = 3;
        }
        //column4
        gri = (GridRecordItem)gr.Items.FindItemByKey(column4);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("String_Supervised");
            ((ControlDataField)gri.Column).VisibleIndex = 4;
        }
        //column5
        gri = (GridRecordItem)gr.Items.FindItemByKey(column5);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("InputView_No_Xact");
            ((ControlDataField)gri.Column).VisibleIndex = 5;
        }
        //column6
        gri = (GridRecordItem)gr.Items.FindItemByKey(column6);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("InputView_Console_Relay");
            ((ControlDataField)gri.Column).VisibleIndex = 6;
        }
        //column7
        gri = (GridRecordItem)gr.Items.FindItemByKey(column7);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("InputView_Enable_Tz");
            ((ControlDataField)gri.Column).VisibleIndex = 7;
        }
        //column8
        gri = (GridRecordItem)gr.Items.FindItemByKey(column8);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("InputView_Delay");
            ((ControlDataField)gri.Column).VisibleIndex = 8;
        }
        //column9
        gri = (GridRecordItem)gr.Items.FindItemByKey(column9);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("String_Dialup");
            ((ControlDataField)gri.Column).VisibleIndex = 9;
        }
        //column10
        gri = (GridRecordItem)gr.Items.FindItemByKey(column10);
        if (gri != null)
        {
            ((ControlDataField)gri.Column).Hidden = false;
            ((FieldCaption)gri.Column.Header).Text = LanguageLoader.GetText("String_Last_Edit");
            ((ControlDataField)gri.Column).VisibleIndex = 10;
        }
    }

    private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType
    {
        get;
        set;
    }

    /// <summary>
    /// The screen name passed to the base GetSecurityLevel overload to get the level for this
    /// screen.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Inputs";
        }
    }

    /// <summary>
    /// Exposed as a page method that client script can call; also used by Page_Load for the delete
    /// check and the toolbar state.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        var securityLevel = GetSecurityLevel(SecreenName);

        ///Check restriction level by device id 
        if (!string.IsNullOrEmpty(caObjectId))
        {
            var restrictedLevel = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictedLevel > 0)
            {
                // Any positive restriction level on the object replaces the screen level with
                // SecurityExceptionLevel, however high the screen level was.
                securityLevel = SecurityExceptionLevel;
            }
        }

        return securityLevel;
    }
}
