/*
 * Shows relays in a paged, sortable grid, deletes a relay on an AJAX query-string request, and
 * enables or disables toolbar buttons by the user's security level. Session["DeviceSearchType"]
 * picks the data source: the quick-search and advanced-search events only store the mode and reset
 * the page to 0. The grid's custom data binding then reads the paging and sort state and calls
 * SetDataBindings. That method loads rows from RelayController, adds a UTCTime column, caches the
 * table in Session["RelayTime"], formats its times and hands the grid one page of rows. The AJAX
 * delete removes the same relay from that cached table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;
using System.Web.Services;

using VelriRex.Languages;

using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;

public partial class Configuration_Relays_RelaysBrowser : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Variables

    /// <summary>
    /// These six texts are filled only by SetLanguageResource, which runs on the first load, so on
    /// a postback they keep their empty defaults.
    /// </summary>
    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the profile.
    /// </summary>
    /// <value>The profile.</value>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        // Hides the inherited Profile with the same context object cast to DefaultProfile.
        get { return (System.Web.Profile.DefaultProfile)(this.Context.Profile); }
    }

    /// <summary>
    /// Gets the application instance.
    /// </summary>
    /// <value>The application instance.</value>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
    }

    /// <summary>
    /// Gets or sets the delete prompt.
    /// </summary>
    /// <value>The delete prompt.</value>
    public string DeletePrompt
    {
        get { return deletePrompt; }
        set { deletePrompt = value; }
    }

    /// <summary>
    /// Gets or sets the null value check.
    /// </summary>
    /// <value>The null value check.</value>
    public string NullValueCheck
    {
        get { return nullValueCheck; }
        set { nullValueCheck = value; }
    }

    /// <summary>
    /// Gets or sets the select row message.
    /// </summary>
    /// <value>The select row message.</value>
    public string SelectRowMessage
    {
        get { return selectRowMessage; }
        set { selectRowMessage = value; }
    }

    /// <summary>
    /// Gets or sets the success message.
    /// </summary>
    /// <value>The success message.</value>
    public string SuccessMessage
    {
        get { return successMessage; }
        set { successMessage = value; }
    }

    /// <summary>
    /// Gets or sets the collapse message.
    /// </summary>
    /// <value>The collapse message.</value>
    public string CollapseMessage
    {
        get { return collapseMessage; }
        set { collapseMessage = value; }
    }

    /// <summary>
    /// Gets or sets the expand message.
    /// </summary>
    /// <value>The expand message.</value>
    public string ExpandMessage
    {
        get { return expandMessage; }
        set { expandMessage = value; }
    }


    #endregion

    /// <summary>
    /// Builds the localized messages from language keys; the success message joins the panel text
    /// and the delete text with the literal ":# " between them.
    /// </summary>
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        successMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The master page's "pageName" label and the browser title get the same "Relay Browser"
        // text.
        var l = this.Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label;
        l.Text = Title = LanguageLoader.GetText("String_Relay") + " " + LanguageLoader.GetText("String_Browser");

        MasterPage imgRelay = (MasterPage)Master;
        imgRelay.ImagePageName.ImageUrl = this.ResolveClientUrl("Images/relay.ico");

        // An AJAX delete is answered and ended here, so none of the page setup below runs for it.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            // Deleted only at a level that allows it: not 4 or 6, where the page also turns its New off, nor a relay restricted to the operator.
            int deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), 4);
            if (Request.QueryString["caObjectID"] != null && deleteLevel != 4 && deleteLevel != 6 && deleteLevel != SecurityExceptionLevel)
            {
                _Controller = new RelayController();
                // GuidConverter turns the query-string text into a Guid; text that is not a valid
                // Guid makes the conversion throw.
                var id = (Guid)(new GuidConverter()).ConvertFromString(Request.QueryString["caObjectID"].ToString());
                _Controller.DeleteItem(id);

                // Keeps the table cached by formatedResultSet in step with the store.
                // AcceptChanges removes the deleted row outright, so it does not stay behind in
                // the Deleted state.
                if (Session["RelayTime"] != null)
                {
                    var dt = (Session["RelayTime"] as DataTable);
                    var result = dt.Select("caObjectID = '" + id + "'");
                    if (result.Length > 0)
                    {
                        result[0].Delete();
                        dt.AcceptChanges();
                    }
                }
            }
            // Ends the response with an empty body whether or not the delete ran.
            Response.End();
        }

        // Set before the first-load block because it is passed to the advanced search control and
        // used for the screen-level security check below.
        ScreenDeviceType = 4;

        if (!IsPostBack)
        {
            ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
            SetLanguageResource();
            SearchPanel.Groups[0].Text = ExpandMessage;
            QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Relay") + " " + LanguageLoader.GetText("String_ID");
            SetUpData();
        }

        ((NavItem)RelayToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((NavItem)RelayToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;

        // An empty id makes GetSecurityLevel return the screen-level value only, with no per-relay
        // restriction check.
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        RelayToolbar.SecurityLevel = securityLevel;

        // Levels 4 and 6 cannot create relays; Edit and Delete were already turned off just above
        // on every request.
        if (securityLevel == 4 || securityLevel == 6)
            ((NavItem)RelayToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;

        // New also stays off until at least one panel is configured, whatever the security level.
        if (!PanelController.IsAnyPanelConfigured())
            ((NavItem)RelayToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;

        RelayGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// SetUpData creates this controller and SetDataBindings replaces it with a new one on each
    /// binding.
    /// </summary>
    private RelayController _Controller = null;

    /// <summary>
    /// Runs on the first load only and subscribes SetDataBindings to the controller's
    /// setDataBindings delegate.
    /// </summary>
    private void SetUpData()
    {
        if (_Controller == null)
            _Controller = new RelayController();

        if (_Controller != null)
            _Controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
    }

    /// <summary>
    /// Handles the Click event of the btnDelete control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Builds the grid's current page. Every branch sorts with Sort, caches and formats times
    /// through formatedResultSet and GetData, and counts the rows. It then takes rows
    /// PageIndex*PageSize to PageIndex*PageSize+PageSize-1 into ds. For example, PageIndex 2 and
    /// PageSize 15 skip 30 rows and take rows 31 to 45.
    /// </summary>
    private void SetDataBindings()
    {
        _Controller = new RelayController();
        DataTable _result = new DataTable();
        DataTable ds = new DataTable();
        DataView _dView = new DataView();

        string _filter_string = string.Empty;
        int intItemCount = 0;

        // With no mode stored in session yet, the page shows the full list through the None
        // branch.
        switch (Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"])
        {
            case DeviceSearchType.QuickApplySearch:
                // ToTable on the sorted view yields a new table, so the UTCTime column can be
                // added to it.
                _result = _Controller.GetGridData().Tables[0];
                _result = new DataView(_result) { Sort = Sort }.ToTable();
                formatedResultSet(_result);
                GetData();
                _dView = new DataView(_result);

                // The quick-search string is applied as a DataView RowFilter expression on the
                // sorted rows.
                _filter_string = QuickSearch1.QuickSearchString;
                if (!string.IsNullOrEmpty(_filter_string))
                {
                    _dView.RowFilter = _filter_string;
                    if (_dView != null)
                    {
                        // The filtered row count is the total shown by the pager. When the page
                        // index is past the filtered rows, the first page is shown: 20 matches
                        // with PageIndex 2 skip 30 rows and find nothing, so rows 1 to 15 are
                        // used.
                        intItemCount = _dView.ToTable().Rows.Count;
                        if (intItemCount > 0)
                            if (_dView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                ds = _dView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            else
                                ds = _dView.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();


                        _dView = new DataView(ds);

                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                    else { }
                }
                else
                {
                    // Without a filter, a page past the end leaves ds as the empty table created
                    // above, so the grid shows no rows.
                    intItemCount = _result.Rows.Count;

                    if (_result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        ds = _result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                    _dView = new DataView(ds);
                }
                break;
            case DeviceSearchType.QuickShowAll:
                _result = _Controller.GetGridData().Tables[0];
                _result = new DataView(_result) { Sort = Sort }.ToTable();
                formatedResultSet(_result);
                GetData();

                intItemCount = _result.Rows.Count;

                if (_result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    ds = _result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();


                _dView = new DataView(ds);

                // When no device ID and no description were entered, both buttons are turned off
                // and the button text asks for search criteria.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                else
                {
                }
                break;
            case DeviceSearchType.AdvancedSearch:
                // The advanced filter string is passed to the controller's where-query for this
                // controller's data item name.
                _filter_string = ucAdvancedSearch.AdvancedSearchString;
                var dataItemName = _Controller.GetDataItemName;
                string totalCount = null;
                bool existsInHierarchyTable = false;

                if (!string.IsNullOrEmpty(_filter_string))
                {
                    // If GetWhereResultSet throws InvalidExpressionException, _result stays the
                    // empty table created above, so the grid binds zero rows and the session cache
                    // holds that empty table. If the sort throws instead, the unsorted result is
                    // kept.
                    try
                    {
                        _result = _Controller.GetWhereResultSet(dataItemName, _filter_string, ref totalCount, existsInHierarchyTable).Tables[0];
                        _result = new DataView(_result) { Sort = Sort }.ToTable();
                    }
                    catch (InvalidExpressionException) { }

                    if (_result != null)
                    {
                        formatedResultSet(_result);
                        GetData();
                        intItemCount = _result.Rows.Count;
                        if (intItemCount > 0)
                            if (_result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                ds = _result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            else
                                ds = _result.AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();

                        _dView = new DataView(ds);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced filter falls back to the full, unfiltered list.
                    _result = _Controller.GetGridData().Tables[0];
                    _result = new DataView(_result) { Sort = Sort }.ToTable();

                    formatedResultSet(_result);
                    GetData();
                    intItemCount = _result.Rows.Count;

                    if (_result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        ds = _result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                    _dView = new DataView(ds);
                }
                break;
            case DeviceSearchType.None:
                // This is the default view. A link from the Live Event Viewer narrows it to the
                // relay whose caObjectId text matches, and the full list stays when none match.
                _result = _Controller.GetGridData().Tables[0];
                _result = new DataView(_result) { Sort = Sort }.ToTable();

                // When a user is in the Live Event Viewer and they click a CA Object Link, then fromLiveEvent and caObjectId will be in the query string.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    // Convert.ToBoolean accepts only "true" or "false" text, in any case, and
                    // throws on other text.
                    var fromLiveEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    var caObjectId = Request.QueryString["caObjectId"].ToString();
                    var results = _result.AsEnumerable().Where(x => x["caObjectId"].ToString() == caObjectId);

                    if (results.Any())
                        _result = results.CopyToDataTable();
                }

                formatedResultSet(_result);
                GetData();
                intItemCount = _result.Rows.Count;

                if (_result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    ds = _result.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                _dView = new DataView(ds);
                // Show All is off in this mode because the full list is already shown.
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }

        // The grid gets only the current page, but the total count drives the pager. Paging turns
        // on only past one page: with PageSize 15, 15 rows leave it off and 16 turn it on.
        RelayGrid.DataSet = _dView;
        RelayGrid.TotalRowCount = intItemCount;
        RelayGrid.EnabledPaging = intItemCount > PageSize;

    }

    /// <summary>
    /// Adds a DateTime column UTCTime copied from each row's "Last Edit" and caches the table in
    /// Session["RelayTime"] for GetData and the AJAX delete. A value Convert.ToDateTime cannot
    /// convert, such as DBNull, throws. Adding the column to a table that already has it would also
    /// throw, so callers pass freshly built tables.
    /// </summary>
    private void formatedResultSet(DataTable ds)
    {
        var newCol = new DataColumn("UTCTime", typeof(DateTime));
        ds.Columns.Add(newCol);

        foreach (DataRow r in ds.Rows)
            r["UTCTime"] = Convert.ToDateTime(r["Last Edit"]);

        Session["RelayTime"] = ds;
    }

    /// <summary>
    /// Gets the data.
    /// </summary>
    private void GetData()
    {
        // Reformats the cached table's times with the session's selected format index and the
        // client's UTC offset from the quick-search control. A missing index converts to 0.
        if (Session["RelayTime"] != null)
        {
            DataTable dtTable = (DataTable)Session["RelayTime"];
            DoSetTimeFormat(dtTable, (int)Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }

    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// All columns are hidden first, then initializeGrid shows the ten listed ones, so any other
    /// column in the result stays hidden.
    /// </summary>
    protected void RelayGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        RelayGrid.HideAllColumns(e.Row);

        initializeGrid(e.Row, "Panel/Relay", "Device Name", "Enable", "Report Activity",
                "Dial On Change", "Normally Energized", "Energize Time",
                "Track Schedule", "Alert Priority", "Last Edit");

        RelayGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Paging index and sort are read from the grid before SetDataBindings, because the page slice
    /// and the sort use them. The page size is fixed at 15 rows.
    /// </summary>
    protected void RelayGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid GridPanel = RelayGrid.ConfigGrid;
        PageIndex = GridPanel.Behaviors.Paging.PageIndex;
        Sort = GridPanel.Behaviors.Sorting.Sort;
        KeepGridPageIndex(GridPanel, "RelGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    /// <summary>
    /// Only stores the search mode and returns to page 0. The grid's own binding then reloads the
    /// data, so the new result starts on its first page.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
        var pagedGrid = RelayGrid.ConfigGrid;
        pagedGrid.Behaviors.Paging.PageIndex = 0;
    }


    /// <summary>
    /// Same as the advanced filter handler, but stores the quick-search mode.
    /// </summary>
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
        var pagedGrid = RelayGrid.ConfigGrid;
        pagedGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Stores the show-all mode and returns to page 0 the same way.
    /// </summary>
    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
        var pagedGrid = RelayGrid.ConfigGrid;
        pagedGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Looks up each key on the row and skips any key the row lacks. Headers come from language
    /// resources, not from the keys, and the parameter order fixes each column's position, 0 to 9.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3,
        string column4, string column5, string column6, string column7, string column8, string column9)
    {
        var gridItem = gr.Items.FindItemByKey(column0);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            // The first header joins the localized panel and relay texts with "/".
            gridItem.Column.Header.Text = LanguageLoader.GetText("String_Panel") + "/" + LanguageLoader.GetText("String_Relay");
            gridItem.Column.VisibleIndex = 0;

        }

        gridItem = gr.Items.FindItemByKey(column1);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("String_Device_Name");
            gridItem.Column.VisibleIndex = 1;
        }

        gridItem = gr.Items.FindItemByKey(column2);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("String_Enable");
            gridItem.Column.VisibleIndex = 2;
        }

        gridItem = gr.Items.FindItemByKey(column3);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("String_Report_Activity");
            gridItem.Column.VisibleIndex = 3;
        }

        gridItem = gr.Items.FindItemByKey(column4);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("RelayView_Dial_On_Change");
            gridItem.Column.VisibleIndex = 4;
        }

        gridItem = gr.Items.FindItemByKey(column5);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("RelayView_Normally_Energized");
            gridItem.Column.VisibleIndex = 5;
        }

        gridItem = gr.Items.FindItemByKey(column6);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("RelayView_Energize_Time");
            gridItem.Column.VisibleIndex = 6;
        }

        gridItem = gr.Items.FindItemByKey(column7);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("String_Track_Schedule");
            gridItem.Column.VisibleIndex = 7;
        }

        gridItem = gr.Items.FindItemByKey(column8);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("String_Alert_Priority");
            gridItem.Column.VisibleIndex = 8;
        }

        gridItem = gr.Items.FindItemByKey(column9);
        if (gridItem != null)
        {
            gridItem.Column.Hidden = false;
            gridItem.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            gridItem.Column.VisibleIndex = 9;
        }
    }

    #region Properties
    /// <summary>
    /// Gets the type of the get device search.
    /// </summary>
    /// <value>
    /// The type of the get device search.
    /// </value>
    private DeviceSearchType GetDeviceSearchType
    {
        get;
        set;
    }

    /// <summary>
    /// Gets the name of the secreen.
    /// </summary>
    /// <value>The name of the secreen.</value>
    private static string SecreenName
    {
        // Screen name used for the screen-level security lookup in GetSecurityLevel.
        get { return "Relays"; }
    }

    /// <summary>
    /// Gets the security level.
    /// </summary>
    /// <returns></returns>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // The screen-level value is the starting point; a per-relay restriction can only replace
        // it.
        int securityLevel = GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            // Any restriction level above 0 for the given object returns SecurityExceptionLevel in
            // place of the screen level. Page_Load then treats that value like levels 4 and 6 and
            // refuses the AJAX delete.
            var restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevel > 0)
                securityLevel = SecurityExceptionLevel;            
        }

        return securityLevel;
    }
    #endregion
}
