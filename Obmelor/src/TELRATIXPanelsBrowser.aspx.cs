/*
 * Serves a browser page that lists panels in a paged grid and also answers script-driven delete
 * requests. A request whose query string has Type=AjaxDelete never renders: Page_Load checks the
 * caller's security level, loads the panel type's limits into a controller, deletes the record,
 * drops it from the session-cached table and ends the response. Every other request sets the
 * title, the toolbar and the search controls. The grid's CustomDataBinding event records the page
 * index, sort and page size, then calls SetDataBindings. That method reads the search mode that
 * the search event handlers left in Session["DeviceSearchType"], loads and filters the rows,
 * caches them in Session["PersonalTime"] for time formatting, and hands one page to the grid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using System.Data;

public partial class Configuration_TELRATIX_TELRATIXPanelsBrowser : BasePage
{
    /// <summary>
    /// Created in three places: the delete branch, SetUpData and SetDataBindings. Each assignment
    /// replaces the previous instance, so no controller state carries from one of these steps to
    /// the next.
    /// </summary>
    private Obmelor.Web.Controllers.TELRATIXPanelsController _controller;

    /// <summary>
    /// The delete branch runs first and ends the response. The title, toolbar and grid setup below
    /// it therefore never run for a delete call.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        (this.Page.Master.FindControl("pageName") as Label).Text = Title = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Panels")
                                                 + " " + VelriRex.Languages.LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/telratix_new.ico");
        // This branch expects three query values: caObjectID, panelType and panelNo. The condition
        // below requires all three to be present.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            // Deleted only at a level that allows it: not read only or report (4, 6), nor a record restricted to the operator (99).
            var deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), (int)DeviceListItemType.TELRATIXPanel);
            // If any check fails, nothing is deleted, but the response is still ended further
            // down, so the caller gets the same empty reply either way.
            if (deleteLevel != 4 && deleteLevel != 6 && deleteLevel != SecurityExceptionLevel &&
                Request.QueryString["caObjectID"] != null && Request.QueryString["panelType"] != null && Request.QueryString["panelNo"] != null)
            {
                // The controller is built only after all checks pass, so a rejected request never
                // loads panel limits.
                _controller = new Obmelor.Web.Controllers.TELRATIXPanelsController();
                var value = new System.Guid();
                // The id is parsed from its text form. Text that is not a GUID makes the
                // conversion throw before DeleteItem is reached.
                value = (Guid)new System.ComponentModel.GuidConverter().
                    ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // Convert.ToInt32 throws on a non-numeric panelNo, and the same holds for
                // panelType below.
                _controller.PnlNo = Convert.ToInt32(Request.QueryString["panelNo"].ToString());

                int panelType = Convert.ToInt32(Request.QueryString["panelType"].ToString());
                string errorMsg = string.Empty;
                // Looks up the definition of this panel type. Any failure comes back as text in
                // errorMsg, not as an exception.
                var dt = VelriRex.BL.ClientDataHandler.ClientData.TelratixAlarmPanelDef(panelType, ref errorMsg);
                // The four limits are set only when there is no error text and at least one row.
                // Only the first row is read. When either condition fails, the controller keeps
                // its own default limits.
                if (string.IsNullOrEmpty(errorMsg))
                {
                    if (dt.Rows.Count > 0)
                    {
                        _controller.MaxUserNo = Convert.ToInt32(dt.Rows[0]["maxUsers"]);
                        _controller.MaxArea = Convert.ToInt32(dt.Rows[0]["maxAreas"]);
                        _controller.MaxZone = Convert.ToInt32(dt.Rows[0]["maxZones"]);
                        _controller.MaxRelay = Convert.ToInt32(dt.Rows[0]["maxRelays"]);
                    }

                }
                // Runs whether or not the limits were loaded.
                _controller.DeleteItem(value);
                // Session["PersonalTime"] holds the table that formatedResultSet cached on the
                // last binding. Removing the row there keeps that cached table in step with the
                // deletion.
                if (Session["PersonalTime"] != null)
                {
                    DataTable dataTable = Session["PersonalTime"] as DataTable;
                    // Matches the Guid's default string form (lowercase, hyphenated) against the
                    // caObjectID column. Only the first match is removed.
                    DataRow[] drSearch = dataTable.Select("caObjectID = '" + value + "'");
                    if (drSearch.Length > 0)
                    {
                        drSearch[0].Delete();
                        // A DataRow marked with Delete stays in the Rows collection until
                        // AcceptChanges. This call is what actually drops it from the cached
                        // table.
                        dataTable.AcceptChanges();
                    }
                }

            }
            // Ends the request with an empty body, so the rendering steps below do not run for
            // delete calls.
            Response.End();

        }
        // Set on every request, because the security lookup and the advanced search control below
        // both read it.
        ScreenDeviceType = (int)DeviceListItemType.TELRATIXPanel;

        // On first load only: clearing the search mode makes SetDataBindings take the None branch.
        // SetLanguageResource must run before ExpandMessage is read on the next lines, or the
        // header text would be empty.
        if (!IsPostBack)
        {
            Session["DeviceSearchType"] = null;
            // A redirect with endResponse true stops the request, so a site without this feature
            // never reaches the grid setup.
            if (!VelriRex.BL.ClientDataHandler.ClientData.UseTelratix())
                Response.Redirect("~/Access/Personnel/PersonnelSearch.aspx", true);
            this.SetLanguageResource();
            SearchPanel.Groups[0].Text = ExpandMessage;
            QuickSearch1.DeviceLabelId = VelriRex.Languages.LanguageLoader.GetText("String_Panel") + " "
                                         + VelriRex.Languages.LanguageLoader.GetText("String_Number");
            // Subscribes SetDataBindings to the controller's binding callback.
            SetUpData();
            ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
            // Gives the advanced search control the list of searchable fields and their value
            // categories.
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
        }

        // Edit and Delete are disabled on every request, including postbacks, and nothing in this
        // class turns them back on.
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit").Enabled = false;
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete").Enabled = false;

        // An empty object id asks for the screen-wide level rather than the level of one record.
        var secLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        pnlToolbar.SecurityLevel = secLevel;
        // The same two levels that block deletion also disable New. Any other level leaves New
        // enabled.
        if (secLevel == 4 || secLevel == 6)
        {
            pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;
        }

        // Default text for an empty grid. The advanced search branch of SetDataBindings may
        // replace it with an error message during binding.
        pnlGrid.EmptyRowTemplateMsg = VelriRex.Languages.LanguageLoader.GetText("Mapping_SearchResult");

       
    }

    /// <summary>
    /// Reuses an existing controller when there is one, then attaches SetDataBindings to the
    /// controller's setDataBindings delegate. Because SetDataBindings assigns a new controller, the
    /// subscription stays on the instance that is current here.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new Obmelor.Web.Controllers.TELRATIXPanelsController();
        }

        if (_controller != null)
        {
            _controller.setDataBindings += new Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    #region Language Resource
    /// <summary>
    /// These properties wrap the fields below. The fields are filled only by SetLanguageResource on
    /// first load, so on postbacks every property returns an empty string.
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

    /// <summary>
    /// Each field starts as an empty string, never null, so a read before SetLanguageResource runs
    /// gives "".
    /// </summary>
    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string selectExistMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;

    /// <summary>
    /// Loads every message from the language resources. The collapse and expand texts are the
    /// advanced-search header joined by three spaces to the matching state message.
    /// </summary>
    private void SetLanguageResource()
    {
        deletePrompt = VelriRex.Languages.LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = VelriRex.Languages.LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = VelriRex.Languages.LanguageLoader.GetText("Web_SelectRowMessage");
        selectExistMessage = VelriRex.Languages.LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        successMessage = VelriRex.Languages.LanguageLoader.GetText("String_DeleteMessage");
        collapseMessage = VelriRex.Languages.LanguageLoader.GetText("Web_AdvancedSearchOptions")
                            + "   " + VelriRex.Languages.LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = VelriRex.Languages.LanguageLoader.GetText("Web_AdvancedSearchOptions")
                            + "   " + VelriRex.Languages.LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }
    #endregion

    #region Data

    /// <summary>
    /// Builds the grid source in four steps: load the table, apply Sort, cache and format it, then
    /// slice one page. Which branch runs depends on the stored search mode. For example, with 40
    /// rows, PageIndex 1 and PageSize 15, rows 16 to 30 are shown and the total count is 40.
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new Obmelor.Web.Controllers.TELRATIXPanelsController();
        DataTable gridDT = new DataTable();
        DataView dv = new DataView();
        DataTable filterDataTable = new DataTable();
        string searchString = string.Empty;
        int totalRecordCount = 0;

        // No stored mode, as after first load, falls back to None.
        Obmelor.Web.Enums.DeviceSearchType _deviceSearchType = Session["DeviceSearchType"] == null ?
            Obmelor.Web.Enums.DeviceSearchType.None : (Obmelor.Web.Enums.DeviceSearchType)Session["DeviceSearchType"];

        switch (_deviceSearchType)
        {
            case Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch:
                {
                    // Only the first table of the returned DataSet is used.
                    gridDT = _controller.GetGridData().Tables[0];
                    // A DataView with no filter, the current Sort and CurrentRows produces a
                    // sorted copy of the table through ToTable.
                    gridDT = (new DataView(gridDT, null, Sort, DataViewRowState.CurrentRows)).ToTable();
                    // formatedResultSet must run before GetData, because GetData formats the table
                    // that formatedResultSet just stored in the session.
                    formatedResultSet(gridDT);
                    GetData();
                    dv = new DataView(gridDT);
                    searchString = QuickSearch1.QuickSearchString;
                    // The quick search string is used as a DataView RowFilter expression. An empty
                    // string leaves all rows in place.
                    if (!string.IsNullOrEmpty(searchString))
                    {
                        dv.RowFilter = searchString;
                        if (dv != null)
                        {
                            // The total counts only the rows that passed the filter.
                            totalRecordCount = dv.ToTable().Rows.Count;
                            if (totalRecordCount > 0)
                            {
                                // The page is checked for rows first because CopyToDataTable
                                // throws on an empty sequence. If the page lies past the end, for
                                // example PageIndex 2 with 20 matches (Skip 30), the first 15 rows
                                // are shown instead.
                                if (dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                {
                                    filterDataTable = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                                }
                                else
                                {
                                    filterDataTable = dv.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                                }
                            }
                            // With no matches, filterDataTable is still the empty table with no
                            // columns created at the start of the method, so the grid shows its
                            // empty-row message.
                            dv = new DataView(filterDataTable);
                            QuickSearch1.ShowAllButtonEnabled = true;
                            QuickSearch1.SearchButtonEnabled = true;
                            QuickSearch1.SearchButtonText = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Search");
                        }
                    }
                    else
                    {
                        // Without a search string, an index past the last page leaves
                        // filterDataTable empty. This path has no fallback to the first page.
                        totalRecordCount = gridDT.Rows.Count;
                        if (gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        {
                            filterDataTable = gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                        }
                        dv = new DataView(filterDataTable);
                    }
                    break;
                }

            // Shows every row, paged. When the quick search fields are blank, both buttons are
            // disabled and the search button shows a prompt to enter criteria.
            case Obmelor.Web.Enums.DeviceSearchType.QuickShowAll:
                {
                    gridDT = _controller.GetGridData().Tables[0];
                    gridDT = (new DataView(gridDT, null, Sort, DataViewRowState.CurrentRows)).ToTable();
                    formatedResultSet(gridDT);
                    GetData();
                    totalRecordCount = gridDT.Rows.Count;
                    if (gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    {
                        filterDataTable = gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    }
                    dv = new DataView(filterDataTable);
                    if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                    {
                        QuickSearch1.SearchButtonEnabled = false;
                        QuickSearch1.ShowAllButtonEnabled = false;
                        QuickSearch1.SearchButtonText = VelriRex.Languages.LanguageLoader.GetText("Web_EnterSearchCriteria");
                    }
                    break;
                }

            case Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch:
                {
                    // Passed to the data layer unchanged. In this branch it keeps user-defined
                    // columns out of the search.
                    bool includeUserDefinedColumns = false;
                    // The control and the query use the same data item name, and the query uses it
                    // as the table to search.
                    ucAdvancedSearch.GetDataItemName = _controller.GetDataItemName;
                    searchString = ucAdvancedSearch.AdvancedSearchString;
                    string whereTable = _controller.GetDataItemName;
                    string errorMsg = null;
                    // An empty advanced search string loads the full list. In that case the rows
                    // are not sorted through Sort, unlike the other branches.
                    if (!string.IsNullOrEmpty(searchString))
                    {
                        try
                        {
                            // A search that the data layer rejects comes back with an error text and no table.
                            DataSet found = _controller.GetWhereResultSet(whereTable, searchString, ref errorMsg, includeUserDefinedColumns);
                            // If no table comes back, gridDT stays the empty table created at the
                            // start of the method, and the total below is zero.
                            if (found != null && found.Tables.Count > 0)
                                gridDT = (new DataView(found.Tables[0], null, Sort, DataViewRowState.CurrentRows)).ToTable();
                        }
                        catch (InvalidExpressionException ex)
                        {
                            errorMsg = ex.Message;
                        }

                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            pnlGrid.EmptyRowTemplateMsg = errorMsg;
                        }

                        // Always true here, because gridDT starts as a new table and is only ever
                        // replaced by another table.
                        if (gridDT != null)
                        {
                            formatedResultSet(gridDT);
                            GetData();
                            totalRecordCount = gridDT.Rows.Count;
                            if (totalRecordCount > 0)
                            {
                                if (gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                {
                                    filterDataTable = gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                                }
                                else
                                {
                                    filterDataTable = gridDT.AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                                }
                            }
                            dv = new DataView(filterDataTable);
                            // After an advanced search, Show All is enabled so the user can clear
                            // the filter.
                            QuickSearch1.ShowAllButtonEnabled = true;
                        }
                    }
                    else
                    {
                        gridDT = _controller.GetGridData().Tables[0];
                        formatedResultSet(gridDT);
                        GetData();
                        totalRecordCount = gridDT.Rows.Count;
                        if (gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        {
                            filterDataTable = gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                        }
                        dv = new DataView(filterDataTable);
                    }
                    break;
                }

            // The default mode, used on first load and when no search has been applied.
            case Obmelor.Web.Enums.DeviceSearchType.None:
                {
                    gridDT = _controller.GetGridData().Tables[0];
                    gridDT = (new DataView(gridDT, null, Sort, DataViewRowState.CurrentRows)).ToTable();

                    // When opened from a live event with a caObjectId, the list is narrowed to
                    // that one panel. If no row matches, the full list stays.
                    if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                    {
                        Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                        var caObjectId = Request.QueryString["caObjectId"].ToString();
                        // The comparison is on text, so the query value must match the column's
                        // string form exactly, including letter case.
                        var r = gridDT.AsEnumerable().Where(x => x["caObjectId"].ToString() == caObjectId);
                        if (r.Any())
                        {
                            gridDT = r.CopyToDataTable();
                        }
                    }
                    formatedResultSet(gridDT);
                    GetData();
                    totalRecordCount = gridDT.Rows.Count;
                    if (gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    {
                        filterDataTable = gridDT.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    }
                    dv = new DataView(filterDataTable);
                    // No filter is applied in this mode, so there is nothing for Show All to
                    // clear.
                    QuickSearch1.ShowAllButtonEnabled = false;

                    break;
                }
        }

        // The grid receives only the current page plus the full count. Paging is enabled only when
        // the count exceeds the page size: 15 rows means no paging, 16 turns it on.
        pnlGrid.DataSet = dv;
        pnlGrid.TotalRowCount = totalRecordCount;
        pnlGrid.EnabledPaging = totalRecordCount > PageSize ? true : false;
    }

    private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType { get; set; }

    /// <summary>
    /// Adds a DateTime UTCTime column copied from "Last Edit" and stores the table in the session.
    /// Adding a second UTCTime column to the same table would throw, so each binding passes a newly
    /// loaded table. A null "Last Edit" makes Convert.ToDateTime throw.
    /// </summary>
    private void formatedResultSet(DataTable dt)
    {
        DataColumn column = new DataColumn("UTCTime", typeof(DateTime));
        dt.Columns.Add(column);
        foreach(DataRow dr in dt.Rows)
        {
            dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
        }
        Session["PersonalTime"] = dt;
    }

    /// <summary>
    /// Does nothing until formatedResultSet has cached a table. A missing SelectedIndex converts to
    /// 0, and the client's UTC offset comes from the quick search control.
    /// </summary>
    private void GetData()
    {
        if (Session["PersonalTime"] != null)
        {
            DataTable dt = (DataTable)Session["PersonalTime"];
            DoSetTimeFormat(dt, (int)Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }

    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
       
    }
    #endregion

    #region PageEvents
    /// <summary>
    /// Runs for every row. All columns are hidden, then the ten listed keys are shown in the order
    /// given and resized to equal widths.
    /// </summary>
    protected void pnlGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        pnlGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "Panel Number", "Panel Name", "Panel Type", "Workstation", "Connection", "Address", "Port", "Enabled",
            "Master Program Code", "Last Edit");

        pnlGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// The grid's current page index and sort are copied into the page before SetDataBindings runs,
    /// because it slices and sorts with them. The page size is reset to 15 on every binding.
    /// </summary>
    protected void pnlGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        Infragistics.Web.UI.GridControls.WebDataGrid grid = pnlGrid.ConfigGrid;
        PageIndex = grid.Behaviors.Paging.PageIndex;
        Sort = grid.Behaviors.Sorting.Sort;
        // Keeps the grid's page index under the key "PnlGridPageIndex".
        KeepGridPageIndex(grid, "PnlGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    protected void pnlGrid_SelectedRowsChange(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// This handler and the two below only record the search mode and return to the first page. The
    /// filtering happens on the grid's next data binding.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch;
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch;
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickShowAll;
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }
    #endregion

    /// <summary>
    /// Each row pairs a searchable field name with the name of its SearchCategoryType, which is the
    /// form the advanced search control receives.
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable dt = new DataTable();
        DataColumn fieldName = new DataColumn("Name", typeof(string));
        DataColumn fieldType = new DataColumn("Type", typeof(string));
        dt.Columns.Add(fieldName);
        dt.Columns.Add(fieldType);
        

        DataRow dr = dt.NewRow();
        dr["Name"] = "Address"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "AGSize"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "LastUpdated"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Date.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "COMPort"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "CommPrior"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "CurrentPwd"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "DefaultCalendar"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "DegradeMode"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        // Written in brackets because the name contains a space.
        dr["Name"] = "[Description Text]"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "DeviceID"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "DwnLoadPrior"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Elevators"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Enabled"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Flag"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Interactive"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Location"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "MapID"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "MaxAlp"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "MaxEvt"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "ModemPrior"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "TELRATIXPanel"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "NoFail"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Node"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "PnlNo"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "PanelType"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Passwrd"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "PwrPrior"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Interactive"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "Schedules"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "XactSize"; dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString(); dt.Rows.Add(dr);
        
        return dt;
    }

    /// <summary>
    /// For each key found in the row, the column is shown, its header is set from a fixed resource
    /// key, and its position is fixed. Header and position depend on the parameter slot, not the
    /// key, so column0 always gets the panel number header at position 0. A key missing from the
    /// row is skipped without error.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9)
    {

        GridRecordItem item = gr.Items.FindItemByKey(column0);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("TelratixPanelView_Panel_Number");
            item.Column.VisibleIndex = 0;
        }
        item = gr.Items.FindItemByKey(column1);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Panel_Name");
            item.Column.VisibleIndex = 1;
        }
        item = gr.Items.FindItemByKey(column2);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Panel_Type");
            item.Column.VisibleIndex = 2;
        }
        item = gr.Items.FindItemByKey(column3);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Workstation");
            item.Column.VisibleIndex = 3;
        }
        item = gr.Items.FindItemByKey(column4);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Connection");
            item.Column.VisibleIndex = 4;
        }
        item = gr.Items.FindItemByKey(column5);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("TelratixPanelView_Address");
            item.Column.VisibleIndex = 5;
        }
        item = gr.Items.FindItemByKey(column6);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Port");
            item.Column.VisibleIndex = 6;
        }
        item = gr.Items.FindItemByKey(column7);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enabled");
            item.Column.VisibleIndex = 7;
        }
        item = gr.Items.FindItemByKey(column8);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("TelratixPanelView_Master_Program_Code");
            item.Column.VisibleIndex = 8;
        }
        item = gr.Items.FindItemByKey(column9);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Last_Edit");
            item.Column.VisibleIndex = 9;
        }
    }

    #region WebMethods

    /// <summary>
    /// A static WebMethod can be called from page script as a page method. Page_Load also calls it
    /// directly. It forwards the request together with this screen's fixed name.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        return BasePage.GetSecurityLevel(SecreenName, caObjectId, screenDeviceType);
    }

    /// <summary>
    /// The fixed screen name passed with every security lookup on this page.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "TELRATIX Panels";
        }
    }
    #endregion
}
