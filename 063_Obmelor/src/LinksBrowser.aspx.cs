/*
 * Serves the links browser page: it loads link records from a LinkController, filters, sorts and
 * pages them into a grid, and handles deletes requested through the query string. The chosen
 * search mode is kept in Session["DeviceSearchType"] by the search event handlers, and
 * SetDataBindings reads it on every bind to decide between the full set, a quick-search row filter
 * and an advanced-search query. Each bind also stores the unpaged, sorted table in
 * Session["LinkTime"], which the delete request later uses to find the PnlRef and ProgNo of the
 * row to delete. Security levels from GetSecurityLevel decide which toolbar buttons stay enabled
 * and whether a delete goes ahead.
 */
using System;
using System.Data;
using System.Linq;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using Infragistics.Web.UI.GridControls;
using Infragistics.WebUI.Misc;
using System.Web;
using Obmelor.Web.Enums;
using System.Web.UI;
using Infragistics.Web.UI.NavigationControls;
using System.Web.UI.WebControls;
using System.Web.Services;

public partial class Configuration_Links_LinksBrowser : BasePage
{
    #region Properties

    /// <summary>
    /// Created in the delete branch of Page_Load and in SetUpData, and replaced by a new instance
    /// at the start of every SetDataBindings call.
    /// </summary>
    private LinkController _controller;

    /// <summary>
    /// Wrapper to the Profile to remove "this".
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        // Casts the context profile on each read, so a profile of another type throws
        // InvalidCastException here.
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Wrapper to the Application object to remove "this".
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        // Casts the context application instance on each read, so it throws InvalidCastException
        // if the application is not of the generated global_asax type.
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// This and the following message fields are reset to empty on every request and filled only by
    /// SetLanguageResource, which runs on the first load and not on postbacks.
    /// </summary>
    string deletePrompt = string.Empty;
    public string DeletePrompt
    {
        get { return deletePrompt; }
        set { deletePrompt = value; }
    }

    string nullValueCheck = string.Empty;
    public string NullValueCheck
    {
        get { return nullValueCheck; }
        set { nullValueCheck = value; }
    }

    string selectRowMessage = string.Empty;
    public string SelectRowMessage
    {
        get { return selectRowMessage; }
        set { selectRowMessage = value; }
    }

    string selectExistMessage = string.Empty;
    public string SelectExistMessage
    {
        get { return selectExistMessage; }
        set { selectExistMessage = value; }
    }

    string successMessage = string.Empty;
    public string SuccessMessage
    {
        get { return successMessage; }
        set { successMessage = value; }
    }

    string collapseMessage = string.Empty;
    public string CollapseMessage
    {
        get { return collapseMessage; }
        set { collapseMessage = value; }
    }    

    string expandMessage = string.Empty;
    public string ExpandMessage
    {
        get { return expandMessage; }
        set { expandMessage = value; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Fills the message properties from the language loader. The success, collapse and expand
    /// messages are built by joining two lookups with literal separators, so they depend on both
    /// resource keys.
    /// </summary>
    private void SetLanguageResource()
    {
        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SelectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        SelectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        // The literal " :# " text sits between the panel label and the delete message exactly as
        // written.
        SuccessMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        CollapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        ExpandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }


    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Set the Page Title
        Label lbl = Master.FindControl("pageName") as Label;
        // Both the master page label and the browser title get the same joined "link browser"
        // text, and lbl must exist on the master page or this line throws.
        lbl.Text = Page.Title = LanguageLoader.GetText("String_Link") + " " + LanguageLoader.GetText("String_Browser");
        MasterPage masterPage = (MasterPage)Master;
        masterPage.ImagePageName.ImageUrl = this.ResolveClientUrl(@"Images/Link.ico");
        // A request with Type=AjaxDelete only deletes and then ends, so none of the binding and
        // toolbar code below runs for it.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            if (Request.QueryString["caObjectID"] != null)
            {
                _controller = new LinkController();
                // GuidConverter throws on a value that is not a valid GUID, so a malformed
                // caObjectID fails the request before any lookup.
                Guid caObjectID = (Guid)(new System.ComponentModel.GuidConverter()).ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // Passes 5, the same screen device type the page sets on itself below, so the
                // restriction check matches the one used for the browser screen.
                int deleteSecurityLevel = GetSecurityLevel(caObjectID.ToString(), 5);
                // Levels 4, 6 and 99 block the delete, and without a table stored in
                // Session["LinkTime"] by an earlier bind there is nothing to look the row up in.
                if (deleteSecurityLevel != 4 && deleteSecurityLevel != 6 && deleteSecurityLevel != 99 && Session["LinkTime"] != null)
                {
                    DataTable table = Session["LinkTime"] as DataTable;
                    // Looks the id up in the table from the last bind, so only a link that was in
                    // the last bound result set can be deleted.
                    DataRow[] rows = table.Select("caObjectID = '" + caObjectID + "'");
                    if (rows.Length > 0)
                    {
                        // The controller needs the panel reference and program number of the row
                        // set before DeleteItem is called, and both columns must hold integer text
                        // or int.Parse throws.
                        _controller.PnlRef = int.Parse(rows[0]["PnlRef"].ToString());
                        _controller.ProgNo = int.Parse(rows[0]["ProgNo"].ToString());
                        _controller.DeleteItem(caObjectID);
                        // Removing the row and accepting changes keeps the session copy in step
                        // with the deletion, so a second request for the same id finds no row and
                        // does nothing.
                        rows[0].Delete();
                        table.AcceptChanges();
                    }
                }

            }
            // Response.End stops the page here by throwing ThreadAbortException, so the delete
            // response body is empty.
            Response.End();
        }

        // Must be set before SetDataBindings and the advanced search setup below, which both read
        // it.
        ScreenDeviceType = 5;

        // Runs on every request, including postbacks, so the controller event is wired before any
        // grid event handler fires.
        SetUpData();

        if (!IsPostBack)
        {
            SetLanguageResource();
            SetDataBindings();

            ucAdvancedSearch.ScreenDeviceType = this.ScreenDeviceType;
            // The advanced search control receives the list of searchable fields and their types
            // only on the first load.
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();

            SearchPanel.Groups[0].Text = ExpandMessage;
            QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Link") + " " + LanguageLoader.GetText("String_ID");
        }

        // Set the button enabled state.
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit").Enabled = false;
        // Edit and delete start disabled on every request; nothing in this code enables them
        // again.
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete").Enabled = false;

        // An empty object id means only the screen-wide level is read, with no restriction check.
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        pnlToolbar.SecurityLevel = securityLevel;
        // Levels 4 and 6 disable the New button, as does having no configured panel below, so
        // either condition alone is enough.
        if (securityLevel == 4 || securityLevel == 6)
            pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;

        if (!PanelController.IsAnyPanelConfigured())
            pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;

        linkGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// Wires SetDataBindings to the controller's setDataBindings event. SetDataBindings later
    /// replaces _controller, so the subscription stays on the instance held at this point.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new LinkController();
        }

        if (_controller != null)
        {
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    /// <summary>
    /// Builds the grid data for the current search mode and page. Every branch that loads data
    /// sorts it by Sort, runs formatedResultSet then GetData on the full table, counts the rows,
    /// and copies one page of PageSize rows starting at PageIndex * PageSize into dt. rowCount is
    /// always the unpaged total, used by the grid for paging.
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new LinkController();
        DataTable configResultSet = new DataTable();
        DataView resultSet = new DataView();
        DataTable dt = new DataTable();
        string whereClause = string.Empty;
        int rowCount = 0;

        // With no mode in session the full list is shown, the same as on a first visit.
        DeviceSearchType deviceSearchType = (Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"]);

        switch (deviceSearchType)
        {
            case DeviceSearchType.QuickApplySearch:
                {
                    configResultSet = _controller.GetGridData().Tables[0];
                    // Sorting through a DataView and ToTable yields a new sorted table; an empty
                    // Sort keeps the controller's order.
                    configResultSet = new DataView(configResultSet) { Sort = Sort }.ToTable();
                    formatedResultSet(configResultSet);
                    GetData();

                    resultSet = new DataView(configResultSet);

                    // The quick search string is applied directly as a DataView RowFilter on the
                    // full sorted table.
                    whereClause = QuickSearch1.QuickSearchString;

                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        resultSet.RowFilter = whereClause;
                        if (resultSet != null)
                        {
                            // Counts the filtered rows before paging, so the grid's total reflects
                            // the filter, not one page.
                            rowCount = resultSet.ToTable().Rows.Count;

                            if (rowCount > 0)
                            {
                                // If the current page lies past the filtered rows it falls back to
                                // the first page. For example, 20 matches with PageSize 15 and
                                // PageIndex 2 skips 30 rows, finds none, and shows rows 1 to 15
                                // instead.
                                if (resultSet.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                    dt = resultSet.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();  
                                else
                                    dt = resultSet.ToTable().AsEnumerable().Skip(0 * PageSize).Take(PageSize).CopyToDataTable();
                                resultSet = new DataView(dt);
                                QuickSearch1.ShowAllButtonEnabled = true;
                                QuickSearch1.SearchButtonEnabled = true;
                                QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                            }
                        }
                    }
                    else
                    {
                        // With no quick search string the full table is paged, and a page past the
                        // end leaves dt empty instead of falling back.
                        rowCount = configResultSet.Rows.Count;
                        if (configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                            dt = configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                        resultSet = new DataView(dt);
                    }
                    break;
                }

            case DeviceSearchType.QuickShowAll:
                {
                    configResultSet = _controller.GetGridData().Tables[0];
                    configResultSet = new DataView(configResultSet) { Sort = Sort }.ToTable();
                    formatedResultSet(configResultSet);
                    GetData();

                    rowCount = configResultSet.Rows.Count;

                    if (configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        dt = configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    resultSet = new DataView(dt);
                    // When both quick search inputs are empty the search and show-all buttons are
                    // disabled and the search button text asks for criteria.
                    if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                    {
                        QuickSearch1.SearchButtonEnabled = false;
                        QuickSearch1.ShowAllButtonEnabled = false;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                    }
                    break;
                }
            case DeviceSearchType.AdvancedSearch:
                {
                    // The advanced search string is handed to the controller as a where clause
                    // against the table named by GetDataItemName.
                    whereClause = ucAdvancedSearch.AdvancedSearchString;
                    string tableName = _controller.GetDataItemName;
                    string includedArtifactsName = null;
                    bool isCriteria = false;

                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        // An InvalidExpressionException from the query is caught, leaving
                        // configResultSet as the empty table created above, so the grid binds with
                        // zero rows.
                        try
                        {
                            configResultSet = _controller.GetWhereResultSet(tableName, whereClause, ref includedArtifactsName, isCriteria).Tables[0];
                            configResultSet = new DataView(configResultSet) { Sort = Sort }.ToTable();
                        }
                        catch (InvalidExpressionException)
                        {
                            
                        }

                        if (configResultSet != null)
                        {
                            formatedResultSet(configResultSet);
                            GetData();
                            rowCount = configResultSet.Rows.Count;

                            if (rowCount > 0)
                            {
                                // Same first-page fallback as in the quick search branch when the
                                // page index runs past the results.
                                if (configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                    dt = configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable(); 
                                else
                                    dt = configResultSet.AsEnumerable().Skip(0 * PageSize).Take(PageSize).CopyToDataTable();

                                resultSet = new DataView(dt);
                                QuickSearch1.ShowAllButtonEnabled = true;
                            }
                        }
                    }
                    else
                    {
                        // An empty advanced search string shows the full list, paged without the
                        // fallback.
                        configResultSet = _controller.GetGridData().Tables[0];
                        configResultSet = new DataView(configResultSet) { Sort = Sort }.ToTable();
                        formatedResultSet(configResultSet);
                        GetData();
                        rowCount = configResultSet.Rows.Count;
                        if (configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                            dt = configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                        resultSet = new DataView(dt);
                    }
                    break;
                }
            case DeviceSearchType.None:
                {
                    configResultSet = _controller.GetGridData().Tables[0];
                    configResultSet = new DataView(configResultSet) { Sort = Sort }.ToTable();
                    //added for - fromLiveEvent="true" and caObjectId EQ "xxxxxxx-xxxx-xxxx-xxxx-xxxxxxxx"   ::links
                    if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                    {
                        // Convert.ToBoolean throws on text other than true or false, so
                        // fromLiveEvent must hold one of those.
                        bool key = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                        string value = Request.QueryString["caObjectId"].ToString();
                        var linkData = from x in configResultSet.AsEnumerable() where (x["caObjectId"].ToString() == value) select x;
                        if (linkData.Any())
                            configResultSet = linkData.CopyToDataTable();
                    }

                    formatedResultSet(configResultSet);
                    GetData();
                    rowCount = configResultSet.Rows.Count;
                    if (configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        dt = configResultSet.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    resultSet = new DataView(dt);
                    // In the plain listing there is no filter to clear, so show-all is disabled.
                    QuickSearch1.ShowAllButtonEnabled = false;
                    break;
                }
        }

        linkGrid.DataSet = resultSet;
        linkGrid.TotalRowCount = rowCount;
        // Paging is turned on only when the total exceeds one page: with PageSize 15, 15 rows show
        // without paging and 16 rows turn it on.
        linkGrid.EnabledPaging = rowCount > PageSize;
    }

    /// <summary>
    /// Adds a UTCTime column holding the parsed "Last Edit" value of each row, then stores the
    /// table in Session["LinkTime"] for the delete branch and GetData. The column is added without
    /// a check, so it must run once per freshly loaded table; "Last Edit" must convert to DateTime
    /// for every row.
    /// </summary>
    private void formatedResultSet(DataTable ds)
    {
        DataColumn utcTimeColumn = new DataColumn("UTCTime", typeof(System.DateTime));
        ds.Columns.Add(utcTimeColumn);

        foreach (DataRow row in ds.Rows)
        {
            row["UTCTime"] = Convert.ToDateTime(row["Last Edit"]);
        }
        Session["LinkTime"] = ds;
    }

    /// <summary>
    /// Applies DoSetTimeFormat to the table stored by formatedResultSet, using the selected index
    /// from session and the client's UTC offset from the quick search control. A missing
    /// SelectedIndex converts to 0.
    /// </summary>
    private void GetData()
    {
        if (Session["LinkTime"] != null)
        {
            System.Data.DataTable ds = (System.Data.DataTable)Session["LinkTime"];
            DoSetTimeFormat(ds, Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset); 
        }
    }

    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
        
    }

    /// <summary>
    /// Runs for each row: all columns are hidden first, then only the twelve listed keys are shown
    /// with localized headers and fixed positions, then the visible columns get equal widths.
    /// </summary>
    protected void linkGrid_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        linkGrid.HideAllColumns(e.Row);

        initializeGrid(e.Row, "Panel Prog", "Device Name", "Enabled", "Dial On Active", "Report Activity", "Lnk Panel", "Lnk Prog",
                "Enable Schedule", "Track Schedule", "Event Priority", "Resp Req", "Last Edit");

        linkGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Takes the grid's current page index and sort before rebinding, fixes the page size at 15,
    /// and rebuilds the data through SetDataBindings, so paging and sorting in the grid always come
    /// from these two values.
    /// </summary>
    protected void linkGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid theGrid = linkGrid.ConfigGrid;

        this.PageIndex = theGrid.Behaviors.Paging.PageIndex;
        this.Sort = theGrid.Behaviors.Sorting.Sort;
        KeepGridPageIndex(theGrid, "LnkGridPageIndex");
        this.PageSize = 15;       
        SetDataBindings();
    }

    /// <summary>
    /// Only records the search mode and resets to the first page; the filtered rows come from the
    /// next SetDataBindings call, which reads the mode from session.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
        WebDataGrid theGrid = linkGrid.ConfigGrid;
        theGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Records quick search as the mode and resets to the first page so the filtered results start
    /// at page one.
    /// </summary>
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
        WebDataGrid theGrid = linkGrid.ConfigGrid;
        theGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Records show-all as the mode and resets to the first page; SetDataBindings then pages the
    /// full list.
    /// </summary>
    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
        WebDataGrid theGrid = linkGrid.ConfigGrid;
        theGrid.Behaviors.Paging.PageIndex = 0;
    }

    #endregion
    #region NewAdvancedSearch2012_11_01

    /// <summary>
    /// Builds the Name and Type table that describes each field the advanced search can filter on,
    /// one row per field, with Type holding the SearchCategoryType name as text (Date, Text,
    /// Boolean or Numeric). The names are kept exactly as written, including the brackets around
    /// "[Description Text]", since the search control works with them as given.
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable fieldColumnTable = new DataTable();
        
        DataColumn nameColumn = new DataColumn("Name", typeof(System.String));
        DataColumn typeColumn = new DataColumn("Type", typeof(System.String));
        fieldColumnTable.Columns.Add(nameColumn);
        fieldColumnTable.Columns.Add(typeColumn);

        DataRow row = fieldColumnTable.NewRow();
        row["Name"] = "LastUpdated";
        row["Type"] = SearchCategoryType.Date.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "[Description Text]";
        row["Type"] = SearchCategoryType.Text.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "DeviceID";
        row["Type"] = SearchCategoryType.Text.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Dialup";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Enabled";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "ETz";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Flag";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Inp1";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Inp2";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Inp3";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Inp4";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Inp5";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "LnkPnl";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "LnkProg";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Location";
        row["Type"] = SearchCategoryType.Text.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "ManualPriv";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "MapID";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Off1";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Off2";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Off3";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Off4";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Off5";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "On1";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "On2";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "On3";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "On4";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "On5";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "PnlRef";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Priority";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "ProgNo";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "RespReq";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "RptXact";
        row["Type"] = SearchCategoryType.Boolean.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Status";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Trk1";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Trk2";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Trk3";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Trk4";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "Trk5";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        row = fieldColumnTable.NewRow();
        row["Name"] = "TrkTZ";
        row["Type"] = SearchCategoryType.Numeric.ToString();
        fieldColumnTable.Rows.Add(row);

        return fieldColumnTable;
    }
    #endregion
    #region Copied from getGridColumns
    /// <summary>
    /// Shows the column for each of the twelve keys in argument order, giving it a localized header
    /// and a visible index from 0 for column0 up to 11 for column11. A key missing from the row is
    /// skipped, leaving that column hidden and its index unused.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3,
                            string column4, string column5, string column6, string column7, string column8,
                            string column9, string column10, string column11)
    {
        GridRecordItem pdata = gr.Items.FindItemByKey(column0);
        if (pdata != null)
        {
            pdata.Column.Hidden = false;
            pdata.Column.Header.Text = LanguageLoader.GetText("LinkView_Panel_Prog");
            pdata.Column.VisibleIndex = 0;
        }

        GridRecordItem dnp = gr.Items.FindItemByKey(column1);
        if (dnp != null)
        {
            dnp.Column.Hidden = false;
            dnp.Column.Header.Text = LanguageLoader.GetText("String_Device_Name");
            dnp.Column.VisibleIndex = 1;
        }

        GridRecordItem en = gr.Items.FindItemByKey(column2);
        if (en != null)
        {
            en.Column.Hidden = false;
            en.Column.Header.Text = LanguageLoader.GetText("String_Enabled");
            en.Column.VisibleIndex = 2;
        }

        GridRecordItem dona = gr.Items.FindItemByKey(column3);
        if (dona != null)
        {
            dona.Column.Hidden = false;
            dona.Column.Header.Text = LanguageLoader.GetText("WebLink_Dial_On_Active");
            dona.Column.VisibleIndex = 3;
        }

        GridRecordItem ra = gr.Items.FindItemByKey(column4);
        if (ra != null)
        {
            ra.Column.Hidden = false;
            ra.Column.Header.Text = LanguageLoader.GetText("String_Report_Activity");
            ra.Column.VisibleIndex = 4;
        }

        GridRecordItem lp = gr.Items.FindItemByKey(column5);
        if (lp != null)
        {
            lp.Column.Hidden = false;
            lp.Column.Header.Text = LanguageLoader.GetText("LinkView_Lnk_Panel");
            lp.Column.VisibleIndex = 5;
        }

        GridRecordItem lpr = gr.Items.FindItemByKey(column6);
        if (lpr != null)
        {
            lpr.Column.Hidden = false;
            lpr.Column.Header.Text = LanguageLoader.GetText("LinkView_Lnk_Prog");
            lpr.Column.VisibleIndex = 6;
        }

        GridRecordItem es = gr.Items.FindItemByKey(column7);
        if (es != null)
        {
            es.Column.Hidden = false;
            es.Column.Header.Text = LanguageLoader.GetText("String_Enable_Schedule");
            es.Column.VisibleIndex = 7;
        }

        GridRecordItem trks = gr.Items.FindItemByKey(column8);
        if (trks != null)
        {
            trks.Column.Hidden = false;
            trks.Column.Header.Text = LanguageLoader.GetText("String_Track_Schedule");
            trks.Column.VisibleIndex = 8;
        }

        GridRecordItem eventp = gr.Items.FindItemByKey(column9);
        if (eventp != null)
        {
            eventp.Column.Hidden = false;
            eventp.Column.Header.Text = LanguageLoader.GetText("String_Event_Priority");
            eventp.Column.VisibleIndex = 9;
        }

        GridRecordItem respR = gr.Items.FindItemByKey(column10);
        if (respR != null)
        {
            respR.Column.Hidden = false;
            respR.Column.Header.Text = LanguageLoader.GetText("LinkView_Resp_Req");
            respR.Column.VisibleIndex = 10;
        }

        GridRecordItem le = gr.Items.FindItemByKey(column11);
        if (le != null)
        {
            le.Column.Hidden = false;
            le.Column.Header.Text = LanguageLoader.GetText("String_LastEdited");
            le.Column.VisibleIndex = 11;
        }
    }
    #endregion
    #region -- Security Privileges --
        /// <summary>
        /// The screen name passed to BasePage.GetSecurityLevel to read the level for this page.
        /// </summary>
        private static string SecreenName
        {
            get
            {
                return "Links";
            }
        }

        /// <summary>
        /// As a static WebMethod on the page it can also be called from client script. It returns
        /// the screen-wide level, and when an object id is given and its restriction level for the
        /// device type is above 0, it returns SecurityExceptionLevel instead.
        /// </summary>
        [WebMethod]
        public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
        {
            int securityLevel = BasePage.GetSecurityLevel(SecreenName);
            if (!string.IsNullOrEmpty(caObjectId))
            {
                int restrictionLevel = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
                if (restrictionLevel > 0)
                    securityLevel = SecurityExceptionLevel;
            }
            return securityLevel;
        }
    #endregion
}
