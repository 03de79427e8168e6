/*
 * Runs a browse page that lists panel areas in a paged grid and can delete one area by a script
 * call. Page_Load handles a Type=AjaxDelete request first and ends it early; otherwise, on a first
 * visit, it loads localized texts, hooks the controller's binding callback and gives the
 * advanced-search control its field list. Each grid refresh goes through
 * gridAreas_CustomDataBinding, which records page index, sort and page size and then calls
 * SetDataBindings. SetDataBindings picks its path from Session["DeviceSearchType"], which the
 * three search handlers set, and cuts one page of rows for the grid. The table of rows last bound
 * is kept in Session["PersonalTime"] and is shared with the delete path, which can only delete an
 * area found in that table.
 */
using System;
using System.Linq;
using System.Web;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.GridControls;
using System.Data;

using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;

using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;


public class Configuration_TELRATIX_TELRATIXAreasBrowser : BasePage
{
    /// <summary>
    /// ASP.NET binds these protected fields to the markup's controls whose IDs match, so renaming
    /// one here or in the markup breaks that link.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hfUTCOffset;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;
    protected Configuration_UserControl_ConfigurationToolbar pnlToolbar;
    protected System.Web.UI.WebControls.HiddenField SelectRowData;
    protected WebExplorerBar SearchPanel;
    protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox4;
    protected System.Web.UI.UpdatePanel WARPAdvanced;
    protected Configuration_UserControl_QuickSearch QuickSearch1;
    protected System.Web.UI.UpdatePanel WARPGrid;
    protected System.Web.UI.WebControls.Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid gridAreas;
    protected Configuration_UserControl_AdvancedSearch ucAdvancedSearch;

    #region Programmatically Accessible Properties

    /// <summary>
    /// These message fields are filled only by SetLanguageResource, which runs only when the
    /// request is not a postback; on postbacks a new page instance holds the empty default.
    /// </summary>
    private string deletePrompt = string.Empty;
    public string DeletePrompt
    {
        get { return deletePrompt; }
        set { deletePrompt = value; }
    }

    private string nullValueCheck = string.Empty;
    public string NullValueCheck
    {
        get { return nullValueCheck; }
        set { nullValueCheck = value; }
    }

    private string selectRowMessage = string.Empty;
    public string SelectRowMessage
    {
        get { return selectRowMessage; }
        set { selectRowMessage = value; }
    }

    private string selectExistMessage = string.Empty;
    public string SelectExistMessage
    {
        get { return selectExistMessage; }
        set { selectExistMessage = value; }
    }

    private string successMessage = string.Empty;
    public string SuccessMessage
    {
        get { return successMessage; }
        set { successMessage = value; }
    }

    private string collapseMessage = string.Empty;
    public string CollapseMessage
    {
        get { return collapseMessage; }
        set { collapseMessage = value; }
    }

    private string expandMessage = string.Empty;
    public string ExpandMessage
    {
        get { return expandMessage; }
        set { expandMessage = value; }
    }


    private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType { get; set; }

    #endregion

    /// <summary>
    /// The controller is created in three places: SetUpData, to hook the binding callback;
    /// SetDataBindings, which makes a fresh one on every binding; and the delete path, which fills
    /// in panel limits before deleting.
    /// </summary>
    private TELRATIXAreasController _controller;

    /// <summary>
    /// Each text is looked up by key in the current language; the collapse and expand texts share
    /// the same heading and differ only in the state text after three spaces.
    /// </summary>
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        selectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        successMessage = LanguageLoader.GetText("String_DeleteMessage") + "" + "" + "";
        collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }

    /// <summary>
    /// The order matters: the AjaxDelete branch must run before any page setup because it ends the
    /// response, and ScreenDeviceType must be set before the screen-level security check near the
    /// end.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ((System.Web.UI.WebControls.Label)Page.Master.FindControl("pageName")).Text = this.Title = LanguageLoader.GetText("String_TELRATIX_Areas") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/telratix_new.ico");

        // The same variable holds two checks: first the rights on one area for a delete, then the
        // screen-wide rights that drive the toolbar.
        int securityLevel;

        #region Ajax Device Delete
        // A script call with Type=AjaxDelete gets no page markup back: whether or not the delete
        // happens, Response.End below stops the request here.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            // The area's own id and the area controller type ask for the rights on that single
            // item, not on the whole screen.
            securityLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), (int)ControllerType.TelratixArea);
            // A delete needs a level other than Read, Report or SecurityExceptionLevel, and all
            // three query values caObjectID, panelType and panelNo must be present.
            if (securityLevel != (int)SecurityType.Read && securityLevel != (int)SecurityType.Report && securityLevel != SecurityExceptionLevel &&
                Request.QueryString["caObjectID"] != null && Request.QueryString["panelType"] != null && Request.QueryString["panelNo"] != null)
            {
                _controller = new TELRATIXAreasController();
                // GuidConverter throws on text that is not a Guid, so a malformed id fails the
                // request before anything is deleted.
                Guid caObjectId = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                _controller.PnlNo = Convert.ToInt32(Request.QueryString["panelNo"].ToString());

                int panelType = Convert.ToInt32(Request.QueryString["panelType"].ToString());

                string dbConnectionError = string.Empty;
                // Reads the panel-type definition; a database failure is reported through the ref
                // string, not by an exception.
                DataTable aDeviceDataTable = ClientData.TelratixAlarmPanelDef(panelType, ref dbConnectionError);

                // The limits are copied only when there is no error text and at least one row;
                // otherwise the controller's limit properties keep whatever values it started
                // with.
                if (string.IsNullOrEmpty(dbConnectionError) && aDeviceDataTable.Rows.Count > 0)
                {
                    _controller.MaxUserNo = Convert.ToInt32(aDeviceDataTable.Rows[0]["maxUsers"]);
                    _controller.MaxArea = Convert.ToInt32(aDeviceDataTable.Rows[0]["maxAreas"]);
                    _controller.MaxZone = Convert.ToInt32(aDeviceDataTable.Rows[0]["maxZones"]);
                    _controller.MaxRelay = Convert.ToInt32(aDeviceDataTable.Rows[0]["maxRelays"]);
                }

                // Session["PersonalTime"] is the table formatedResultSet stored at the last grid
                // binding. If it is gone (for example after the session expires) or the id is not
                // in it, nothing is deleted.
                if (Session["PersonalTime"] != null)
                {

                    DataTable tablePersonalTime = Session["PersonalTime"] as DataTable;
                    // The parsed Guid is written as a quoted literal in a DataTable filter
                    // expression to find the grid row with that caObjectID.
                    var foundRows = tablePersonalTime.Select("caObjectID = '" + caObjectId + "'");
                    if (foundRows.Length > 0)
                    {
                        // The controller deletes by panel and area number; the area is the grid row's.
                        _controller.ZENMEZONo = Convert.ToInt32(foundRows[0]["AreaNumber"]);
                        _controller.DeleteItem(caObjectId);
                        // Removing the row from the session table keeps the cached grid data in
                        // step with the delete. AcceptChanges is needed because a row left in the
                        // Deleted state is still in Rows, and reading its fields throws.
                        foundRows[0].Delete();
                        tablePersonalTime.AcceptChanges();
                    }
                }

            }

            Response.End();
            
        }
        #endregion

        // Set on every request, postbacks included, because the screen security check and the
        // advanced-search control both read it.
        ScreenDeviceType = (int)ControllerType.TelratixArea;

        if (!IsPostBack)
        {
            // Clearing the mode makes a fresh visit start in the None path, the full list, instead
            // of reusing a search mode left in the session.
            Session["DeviceSearchType"] = null;


            // Redirect with endResponse true stops this request, so none of the setup below runs
            // when the feature is off.
            if (!ClientData.UseTelratix())
            {
                Response.Redirect("~/Access/Personnel/PersonnelSearch.aspx", true);
            }

            SetLanguageResource();
            
            // The advanced-search group starts with its header in the expand wording.
            SearchPanel.Groups[0].Text = ExpandMessage;
        
            QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Area_Number");
            // The callback is hooked only on first load; on postbacks, gridAreas_CustomDataBinding
            // calls SetDataBindings directly.
            SetUpData();

            ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
        }
        //setup add button
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Visible = false;
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit").Enabled = false;
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete").Visible = false;


        // An empty object id asks for the screen-wide level; the toolbar receives it so its own
        // controls can follow the same rights.
        securityLevel = GetSecurityLevel(String.Empty, ScreenDeviceType);
        pnlToolbar.SecurityLevel = securityLevel;
        if (securityLevel == (int)SecurityType.Read || securityLevel == (int)SecurityType.Report)
        {
            // read or report only level of security, disable new
            pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;
        }

        // Text the grid shows when the bound page has no rows.
        gridAreas.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
      }

    /// <summary>
    /// Hooks the controller's data binding callback up to this page.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new TELRATIXAreasController();

        if (_controller != null)
        {
            // The controller invokes SetDataBindings through this delegate when it binds.
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
        }

    }
    /// <summary>
    /// Builds the grid's data for the current mode and page. In each path it fetches rows, calls
    /// formatedResultSet and then GetData, counts rows for the pager, and copies one page. Example:
    /// PageIndex 2 and PageSize 15 skip 30 rows and take rows 31 to 45. If fewer than 31 rows
    /// exist, the quick-apply and advanced-search paths fall back to the first page; the other
    /// paths leave an empty page table while TotalRowCount still counts every row.
    /// </summary>
    private void SetDataBindings()
    {
        // Each binding works with a new controller, so nothing fetched in an earlier binding is
        // reused.
        _controller = new TELRATIXAreasController();
        DataTable aDataResultSet = new DataTable();
        DataView aDataView = new DataView();
        DataTable aPaginationTableData = new DataTable();
        string searchQuery = string.Empty;
        int resultCount = 0;

        // With no mode in the session, for example after a first load clears it, the None path
        // shows the full list.
        Obmelor.Web.Enums.DeviceSearchType deviceSearchType = (((Session["DeviceSearchType"] == null) ?
                    Obmelor.Web.Enums.DeviceSearchType.None :
                    (Obmelor.Web.Enums.DeviceSearchType)Session["DeviceSearchType"]));

        switch (deviceSearchType)
        {
            case Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch:
                aDataResultSet = _controller.GetGridData().Tables[0];
                // Sort is the grid's sort text, which CustomDataBinding captures; ToTable makes
                // that order fixed before paging.
                aDataResultSet = new DataView(aDataResultSet) { Sort = this.Sort }.ToTable();
                // formatedResultSet must run before GetData, because GetData reads the table from
                // Session["PersonalTime"], which formatedResultSet sets.
                formatedResultSet(aDataResultSet);
                GetData();
                aDataView = new DataView(aDataResultSet);
                searchQuery = QuickSearch1.QuickSearchString;
                if (!String.IsNullOrEmpty(searchQuery))
                {
                    // The quick-search text is used directly as a DataView filter expression, so
                    // it must follow DataColumn expression syntax or the filter throws.
                    aDataView.RowFilter = searchQuery;
                    //Get the result count based upon the search
                    if (aDataView != null)
                    {     
                        resultCount = aDataView.ToTable().Rows.Count;
                        if (resultCount > 0)
                        {
                            // Checks whether the requested page has any rows after filtering. A
                            // narrower result can leave the old page index past the end, and then
                            // the first page is shown instead.
                            if (((aDataView.ToTable().AsEnumerable()).Skip(this.PageIndex * this.PageSize)).Take(this.PageSize).FirstOrDefault() != null)
                            {
                                aPaginationTableData = (((aDataView.ToTable().AsEnumerable()).
                                      Skip(this.PageIndex * this.PageSize)).Take(this.PageSize)).CopyToDataTable();
                            }
                            else
                            {
                                aPaginationTableData = (((aDataView.ToTable().AsEnumerable()).Skip(0)).
                                    Take(this.PageSize)).CopyToDataTable();
                            }
                        }
                        // With zero matches this wraps the empty page table, so the grid shows its
                        // empty-row message while resultCount is 0.
                        aDataView = new DataView(aPaginationTableData);
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    // Without a search string this path pages the full sorted list and has no
                    // first-page fallback.
                    resultCount = aDataResultSet.Rows.Count;
                    if (((aDataResultSet.AsEnumerable()).Skip(this.PageIndex * this.PageSize)).Take(this.PageSize).FirstOrDefault() != null)
                    {
                        aPaginationTableData = (((aDataResultSet.AsEnumerable()).
                              Skip(this.PageIndex * this.PageSize)).Take(this.PageSize)).CopyToDataTable();
                    }
                    aDataView = new DataView(aPaginationTableData);
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.QuickShowAll:
                aDataResultSet = _controller.GetGridData().Tables[0];
                aDataResultSet = new DataView(aDataResultSet) { Sort = this.Sort }.ToTable();
                formatedResultSet(aDataResultSet);
                GetData();
                resultCount = aDataResultSet.Rows.Count;
                if (((aDataResultSet.AsEnumerable()).Skip(this.PageIndex * this.PageSize)).Take(this.PageSize).FirstOrDefault() != null)
                {
                    aPaginationTableData = (((aDataResultSet.AsEnumerable()).
                          Skip(this.PageIndex * this.PageSize)).Take(this.PageSize)).CopyToDataTable();
                }

                aDataView = new DataView(aPaginationTableData);
                // When both quick-search inputs are empty, the search and show-all buttons are
                // disabled and the search button asks for criteria.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch:

                // The advanced-search control gives a where-style condition, and the controller
                // runs it against its data item name.
                searchQuery = ucAdvancedSearch.AdvancedSearchString;
                string searchItemName = _controller.GetDataItemName;
                string sqlExpression = null;
                // Condition to check if the search is being performed for an alarm point.
                bool isAlarmPoint = false;
                if (!String.IsNullOrEmpty(searchQuery))
                {
                    // Generates the temporary data table to show as result of the search.
                    litMsg.Text = string.Empty;
                    // The data layer can reject the condition in two ways: by throwing
                    // InvalidExpressionException or by returning error text in sqlExpression. Both
                    // are HTML-encoded into litMsg, and the error text wins when both occur.
                    try
                    {
                        // A search that the data layer rejects comes back with an error text and no table.
                        DataSet found = _controller.GetWhereResultSet(searchItemName, searchQuery, ref sqlExpression, isAlarmPoint);
                        // aDataResultSet starts as an empty table, so when the search returns no
                        // table the code below binds zero rows instead of failing.
                        if (found != null && found.Tables.Count > 0)
                            aDataResultSet = new DataView(found.Tables[0]) { Sort = this.Sort }.ToTable();
                    }
                    catch (InvalidExpressionException ex)
                    {
                        litMsg.Text = HttpUtility.HtmlEncode(ex.Message);
                    }
                    if (!string.IsNullOrEmpty(sqlExpression))
                        litMsg.Text = HttpUtility.HtmlEncode(sqlExpression);
                    
                    // Condition search results are formatted and paged the same way as
                    // quick-search results, including the fallback to the first page.
                    if (aDataResultSet != null)
                    {
                        formatedResultSet(aDataResultSet);
                        GetData();
                        resultCount = aDataResultSet.Rows.Count;
                        if (resultCount > 0)
                        {
                            if (((aDataResultSet.AsEnumerable()).Skip(this.PageIndex * this.PageSize)).Take(this.PageSize).FirstOrDefault() != null)
                            {

                                aPaginationTableData = (((aDataResultSet.AsEnumerable()).
                                           Skip(this.PageIndex * this.PageSize)).Take(this.PageSize)).CopyToDataTable();
                            }
                            else
                            {
                                aPaginationTableData = (((aDataResultSet.AsEnumerable()).Skip(0)).
                                    Take(this.PageSize)).CopyToDataTable();
                            }
                        }

                        aDataView = new DataView(aPaginationTableData);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced condition lists every row in the controller's order; this
                    // path does not apply the grid's Sort.
                    aDataResultSet = _controller.GetGridData().Tables[0];
                    formatedResultSet(aDataResultSet);
                    GetData();
                    resultCount = aDataResultSet.Rows.Count;

                    if (((aDataResultSet.AsEnumerable()).Skip(this.PageIndex * this.PageSize)).Take(this.PageSize).FirstOrDefault() != null)
                    {
                        aPaginationTableData = (((aDataResultSet.AsEnumerable()).
                               Skip(this.PageIndex * this.PageSize)).Take(this.PageSize)).CopyToDataTable();
                    }
                    aDataView = new DataView(aPaginationTableData);
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.None:
                // The full sorted list, narrowed below to one row when the page is opened from a
                // live event.
                aDataResultSet = _controller.GetGridData().Tables[0];
                aDataResultSet = new DataView(aDataResultSet) { Sort = this.Sort }.ToTable();
                   // If for live events, we need to filter our results to just the one thing we were on.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    bool isFromLiveEvents = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    string caObjectId = (Request.QueryString["caObjectId"].ToString());
                    EnumerableRowCollection<DataRow> caObjectIdRow = from x in aDataResultSet.AsEnumerable()
                                                            where x["caObjectId"].ToString() == caObjectId
                                                            select x;
                    if (caObjectIdRow.Any())
                        aDataResultSet = caObjectIdRow.CopyToDataTable();
                }
                // Formatting runs after the live-event filter, so the session table then holds
                // only the narrowed rows that a later delete can find.
                formatedResultSet(aDataResultSet);
                GetData();
                resultCount = aDataResultSet.Rows.Count;
                if (((aDataResultSet.AsEnumerable()).Skip(this.PageIndex * this.PageSize)).Take(this.PageSize).FirstOrDefault() != null)
                {
                    aPaginationTableData = (((aDataResultSet.AsEnumerable()).
                                      Skip(this.PageIndex * this.PageSize)).Take(this.PageSize)).CopyToDataTable();
                }
                aDataView = new DataView(aPaginationTableData);
                // The show-all button is disabled because this path already shows everything.
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }

        // The grid receives only the current page, while the total count lets its pager work out
        // how many pages exist.
        gridAreas.DataSet = aDataView;
        gridAreas.TotalRowCount = resultCount;

    }
    /// <summary>
    /// Adds a UTCTime column that copies Last Edit for each row, then stores the table as the
    /// session's current grid data. Adding UTCTime to a table that already has it throws a
    /// duplicate-column error, and a DBNull Last Edit makes Convert.ToDateTime throw.
    /// </summary>
    private void formatedResultSet(DataTable dt)
    {
        DataColumn dc = new DataColumn("UTCTime", typeof(System.DateTime));
        dt.Columns.Add(dc);

        foreach (DataRow dr in dt.Rows)
        {
            dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);

        }
        // The delete path and GetData both read this stored table, so it must describe what the
        // grid is showing.
        Session["PersonalTime"] = dt;
    }

    /// <summary>
    /// Passes the session table to the base page's DoSetTimeFormat together with the selected
    /// format index and the client's UTC offset. When Session["SelectedIndex"] is missing,
    /// Convert.ToInt16(null) gives 0, so index 0 is used.
    /// </summary>
    private void GetData()
    {

        if (Session["PersonalTime"] != null)
        {

            DataTable ptable = (DataTable)Session["PersonalTime"];
            DoSetTimeFormat(ptable, (int)Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);

        }
    }

    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {


    }

    #region Grid Related Events
    /// <summary>
    /// OnInitializeRow event handler invoked when a grid row is initialized from idle state.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gridAreas_OnInitializeRow(object sender, RowEventArgs e)
    {
        // All columns are hidden first so that only the six keys passed below become visible;
        // reversing the order would hide them again.
        gridAreas.HideAllColumns(e.Row);
        // The keys must match the data table's column names exactly; a key not found is skipped,
        // and that column stays hidden.
        this.initializeGrid(e.Row,
            "Alarm Panel", "Area Number", "Area Name", "Area Type", "Configured", "Last Edit");
        gridAreas.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// CustomDataBinding event handler invoked when the grid control is refreshed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gridAreas_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        // Paging and sort are read from the grid before binding because SetDataBindings uses
        // PageIndex, PageSize and Sort for its page cut.
        WebDataGrid grid = gridAreas.ConfigGrid;
        this.PageIndex = grid.Behaviors.Paging.PageIndex;
        this.Sort = grid.Behaviors.Sorting.Sort;
        KeepGridPageIndex(grid, "gridAreasPageIndex");
        // The page size is fixed at 15 rows for every binding, whatever the grid's own setting.
        this.PageSize = 15;
        SetDataBindings();
    }

    #endregion //Grid Related Events

    /// <summary>
    /// SelectedRowsChange event handler invoked when a grid row is selected.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gridAreas_SelectedRowsChange(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// ApplyFilter event handler invoked when the advanced search is applied.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        // Stores the mode that SetDataBindings reads, and resets to page 0 so a new result set
        // does not open on a page past its end.
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch;
        gridAreas.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// ApplySearch event handler invoked when a quick apply search is performed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        // Selects the quick-search filter path on the next binding, starting from the first page.
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch;
        gridAreas.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// ShowAllData event handler invoked showing the complete set of data.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        // Selects the show-all path on the next binding, starting from the first page.
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickShowAll;
        gridAreas.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Builds the custom column to be shown to the users for advanced parameter display.
    /// </summary>
    /// <returns></returns>
    private DataTable BuildFieldColumnDataTable()
    {
        // Each row pairs a searchable column name with the category that the advanced-search
        // control uses to offer suitable comparisons.
        DataTable aDataTable = new DataTable();
        DataColumn aName = new DataColumn("Name", typeof(string));
        DataColumn aType = new DataColumn("Type", typeof(string));
        aDataTable.Columns.Add(aName);
        aDataTable.Columns.Add(aType);

        DataRow aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Address";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "AGSize";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);


        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "LastUpdated";
        aDataRow["Type"] = SearchCategoryType.Date;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "COMPort";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "CommPrior";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "CurrentPwd";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "DefaultCalendar";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "DegradeMode";
        aDataRow["Type"] = SearchCategoryType.Boolean;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        // Brackets let a column name that contains a space stand as one name in an expression.
        aDataRow["Name"] = "[Description Text]";
        aDataRow["Type"] = SearchCategoryType.Text;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "DeviceID";
        aDataRow["Type"] = SearchCategoryType.Text;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "DwnLoadPrior";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Elevators";
        aDataRow["Type"] = SearchCategoryType.Boolean;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Enabled";
        aDataRow["Type"] = SearchCategoryType.Boolean;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Flag";
        aDataRow["Type"] = SearchCategoryType.Boolean;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Interactive";
        aDataRow["Type"] = SearchCategoryType.Boolean;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Location";
        aDataRow["Type"] = SearchCategoryType.Text;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "MapID";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "MaxAlp";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "MaxEvt";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "ModemPrior";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "TELRATIXPanel";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "NoFail";
        aDataRow["Type"] = SearchCategoryType.Boolean;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Node";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);


        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "PnlNo";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "PanelType";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);


        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Passwrd";
        aDataRow["Type"] = SearchCategoryType.Boolean;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "PwrPrior";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Interactive";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "Schedules";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        aDataRow = aDataTable.NewRow();
        aDataRow["Name"] = "XactSize";
        aDataRow["Type"] = SearchCategoryType.Numeric;
        aDataTable.Rows.Add(aDataRow);

        return aDataTable;
    }

    /// <summary>
    /// Initialize the grid with labels on their appropriate columns.
    /// </summary>
    /// <param name="gr">GridRecord: Associated GridRecord for the WebDataGrid</param>
    /// <param name="column0">string: Alarm Panel</param>
    /// <param name="column1">string: Area Number</param>
    /// <param name="column2">string: Area Name</param>
    /// <param name="column3">string: Area Type</param>
    /// <param name="column4">string: Configured</param>
    /// <param name="column5">string: Last Edit</param>
    private void initializeGrid(GridRecord gr, string column0, string column1,string column2,
        string column3,string column4,string column5)
    {

        // Each key that exists in the row becomes visible, gets its localized caption and takes a
        // fixed position from 0 to 5, which gives the left-to-right order on screen.
        GridRecordItem tmpGRI = gr.Items.FindItemByKey(column0);
        if (tmpGRI != null)
        {
            ((ControlDataField)tmpGRI.Column).Hidden = false;
            ((FieldCaption)tmpGRI.Column.Header).Text = LanguageLoader.GetText("String_Alarm_Panel");
            ((ControlDataField)tmpGRI.Column).VisibleIndex = 0;
        }
        tmpGRI = gr.Items.FindItemByKey(column1);
        if (tmpGRI != null)
        {
            ((ControlDataField)tmpGRI.Column).Hidden = false;
            ((FieldCaption)tmpGRI.Column.Header).Text = LanguageLoader.GetText("String_Area_Number");
            ((ControlDataField)tmpGRI.Column).VisibleIndex = 1;


        }

        tmpGRI = gr.Items.FindItemByKey(column2);
        if (tmpGRI != null)
        {
            ((ControlDataField)tmpGRI.Column).Hidden = false;
            ((FieldCaption)tmpGRI.Column.Header).Text = LanguageLoader.GetText("String_Area_Name");
            ((ControlDataField)tmpGRI.Column).VisibleIndex = 2;
        }

        tmpGRI = gr.Items.FindItemByKey(column3);
        if (tmpGRI != null)
        {
            ((ControlDataField)tmpGRI.Column).Hidden = false;
            ((FieldCaption)tmpGRI.Column.Header).Text = LanguageLoader.GetText("TelratixAreaView_Area_Type");
            ((ControlDataField)tmpGRI.Column).VisibleIndex = 3;
        }

        tmpGRI = gr.Items.FindItemByKey(column4);
        if (tmpGRI != null)
        {
            ((ControlDataField)tmpGRI.Column).Hidden = false;
            ((FieldCaption)tmpGRI.Column.Header).Text = LanguageLoader.GetText("String_Configured");
            ((ControlDataField)tmpGRI.Column).VisibleIndex = 4;
        }

        tmpGRI = gr.Items.FindItemByKey(column5);
        if (tmpGRI != null)
        {
            ((ControlDataField)tmpGRI.Column).Hidden = false;
            ((FieldCaption)tmpGRI.Column.Header).Text = LanguageLoader.GetText("String_Last_Edit");
            ((ControlDataField)tmpGRI.Column).VisibleIndex = 5;
        }
    }

    #region WebMethods
    /// <summary>
    /// Screen name passed to the base security lookup alongside the item id and controller type.
    /// </summary>
    private static string SecreenName
    {
        get { return "TELRATIX Areas"; }
    }

    /// <summary>
    /// Marked as a page method so client script can ask for a security level; Page_Load also calls
    /// it directly for both the item check and the screen check.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        return BasePage.GetSecurityLevel(SecreenName, caObjectId, screenDeviceType);
    }
    #endregion

}
