/*
 * Serves the relay browser page: a paged, sortable grid of relays loaded through a
 * RelayController, with quick and advanced search, and toolbar buttons gated by security level. A
 * request carrying Type=AjaxDelete deletes one relay, removes its row from the table cached in
 * session and ends the response before anything renders. Other requests set titles and toolbar
 * state in Page_Load. The grid's custom data-binding handler copies paging and sort state into the
 * page and then calls SetDataBindings, which loads, filters and slices the rows. The search
 * handlers only record a mode in Session["DeviceSearchType"] and reset the grid to page one;
 * SetDataBindings reads that mode later to choose its query.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.Services;

using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.WebUI.Misc;

using VelriRex.Languages;
using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;

/// <summary>
///  RelayBrowser page handles all the page level events like page prerender, page init,
///  page navigation and even object data bindings and web grid customizations.
///  
/// </summary>
public partial class Configuration_Relays_RelaysBrowser : BasePage
{
    /// <summary>
    /// Stores the delete prompt message. 
    /// </summary>
    private string deletePrompt = string.Empty;

    /// <summary>
    /// Stores the Null counter error message.
    /// </summary>
    private string nullValueCheck = string.Empty;

    /// <summary>
    /// Stores the status invalid message.
    /// </summary>
    private string selectRowMessage = string.Empty;

    /// <summary>
    /// Stores the successful delete message.
    /// </summary>
    private string successMessage = string.Empty;

    /// <summary>
    /// Stores the Advanced header Collapse message.
    /// </summary>
    private string collapseMessage = string.Empty;

    /// <summary>
    /// Stores Advanced header Expand message.
    /// </summary>
    private string expandMessage = string.Empty;

    /// <summary>
    /// Returns the delete prompt message required to display in delete prompt.
    /// </summary>
    public string DeletePrompt
    {
        get { return deletePrompt; }
        set { deletePrompt = value; }
    }

    /// <summary>
    /// Returns the error string required for null value validation.
    /// </summary>
    public string NullValueCheck
    {
        get { return nullValueCheck; }
        set { nullValueCheck = value; }
    }

    /// <summary>
    ///Returns message required to display when the user didnt select the row from the reportgrid.
    /// </summary>
    public string SelectRowMessage
    {
        get { return selectRowMessage; }
        set { selectRowMessage = value; }
    }

    /// <summary>
    /// Returns the message required to display after after successfull delete operaion is complete.
    /// </summary>   
    public string SuccessMessage
    {
        get { return successMessage; }
        set { successMessage = value; }
    }

    /// <summary>
    /// Returns the message required to display in the collapse region of the report browser group box.
    /// </summary>
    public string CollapseMessage
    {
        get { return collapseMessage; }
        set { collapseMessage = value; }
    }

    /// <summary>
    ///  Returns the message required to display in the expand region of the report browser group box.
    /// </summary>
    public string ExpandMessage
    {
        get { return expandMessage; }
        set { expandMessage = value; }
    }

    /// <summary>
    /// Set language resource 
    /// </summary>
    private void SetLanguageResource()
    {
        // Instance fields start empty on every request and are filled only here, and this runs
        // only on the first load (not on postbacks), so the properties return empty strings during
        // a postback.
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        // The literal " :# " is kept between the panel text and the delete text exactly as
        // written.
        successMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        // Both messages share the advanced-options text, followed by three spaces, and differ only
        // in the collapse or expand suffix.
        collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }
    /// <summary>
    /// Page Load event
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Label pageName = this.Page.Master.FindControl("pageName") as Label;
        // One chained assignment gives the master page label and the browser title the same
        // localized text.
        pageName.Text = this.Title = (LanguageLoader.GetText("String_Relay") + ' ' + LanguageLoader.GetText("String_Browser"));

        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/relay.ico");

        // The Type value picks the path: "AjaxDelete" runs the delete branch and ends the
        // response, and any other value (or none) builds the page normally.
        string requestedDataItem = Request.QueryString["Type"];

        if (requestedDataItem == "AjaxDelete")
        {
            // Deleted only at a level that allows it: not 4 or 6, where the page also turns its New off, nor a relay restricted to the operator.
            int deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), 4);
            if (Request.QueryString["caObjectID"] != null && deleteLevel != 4 && deleteLevel != 6 && deleteLevel != SecurityExceptionLevel)
            {
                _Controller = new RelayController();

                // Parses the query-string id into a Guid, which is used for the delete call and to
                // find the cached row.
                var ObjectID = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());

                _Controller.DeleteItem(ObjectID);

                // Session["RelayTime"] holds the last table built by formatedResultSet; removing
                // the deleted relay's row here keeps that cached table in step with the store.
                if (Session["RelayTime"] != null)
                {

                    DataTable table = Session["RelayTime"] as DataTable;
                    DataRow[] dr = table.Select("caObjectID = '" + ObjectID + "'");

                    if (dr.Length > 0)
                    {
                        dr[0].Delete();
                        // AcceptChanges commits the Delete, so the row leaves the table instead of
                        // staying behind in the Deleted state.
                        table.AcceptChanges();
                    }

                }

            }


            // Ends the response here, so nothing below runs and the AJAX caller gets no page
            // markup.
            Response.End();
        }

        // Must be set before the first-load block, which hands this value to the advanced search
        // control, and before the security lookup below.
        ScreenDeviceType = 4;

        if (!Page.IsPostBack)
        {
            this.ucAdvancedSearch.ScreenDeviceType = this.ScreenDeviceType;
            SetLanguageResource();
            // Relies on SetLanguageResource on the line above having filled ExpandMessage.
            SearchPanel.Groups[0].Text = ExpandMessage; 

            QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Relay") + " " + LanguageLoader.GetText("String_ID");
            // Hooks the controller's binding delegate on the first load only; on postbacks the
            // grid handler calls SetDataBindings directly.
            SetUpData();
        }

        ((NavItem)RelayToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((NavItem)RelayToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;

        // An empty object id skips the per-relay restriction check, so this is the screen-wide
        // level for "Relays".
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        this.RelayToolbar.SecurityLevel = securityLevel;

        // Levels 4 and 6 disable New here, the same levels the delete branch refuses.
        if (securityLevel == 4 || securityLevel == 6)
        {
            ((NavItem)RelayToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }
        // New also stays disabled until at least one panel is configured, whatever the security
        // level.
        if (!Obmelor.Web.Controllers.PanelController.IsAnyPanelConfigured())
        {
            ((NavItem)RelayToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }
        RelayGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult"); 
    }

    /// <summary>
    /// Set up data binding for main Data class
    /// </summary>
    private void SetUpData()
    {
        // Reuses a controller already made in this request and creates one only when none exists.
        if (null == _Controller)
        {
            _Controller = new RelayController();
        }
        if (null != _Controller)
        {
            _Controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    /// <summary>
    /// Replaced on each call of SetDataBindings and in the delete branch, so it carries no state
    /// from one request to the next.
    /// </summary>
    private RelayController _Controller;
    protected void btnDelete_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Builds the grid's current page. It reads the search mode from session (None when unset),
    /// loads and sorts the rows, formats times through formatedResultSet and GetData, then keeps
    /// PageSize rows from PageIndex. Example: PageIndex 2 and PageSize 15 skip 30 rows and take
    /// rows 31–45. When that page is empty, the two filtered branches fall back to the first page,
    /// and the other branches leave an empty table.
    /// </summary>
    private void SetDataBindings()
    {
        _Controller = new RelayController();
        DataTable dt = new DataTable();
        DataTable dtFiltered = new DataTable();
        DataView dv = new DataView();
        string searchString = string.Empty;
        int intCount = 0;
        DeviceSearchType searchType = Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"]; ;
        switch (searchType)
        {
            case DeviceSearchType.QuickApplySearch:

                dt = _Controller.GetGridData().Tables[0];

                // Sorting goes through a DataView and ToTable so that the paging below slices rows
                // in the grid's sort order; an empty Sort keeps the stored order.
                dt = new DataView(dt) { Sort = this.Sort }.ToTable();
                // formatedResultSet must run before GetData, because GetData formats the table
                // that formatedResultSet just put in session.
                formatedResultSet(dt);
                GetData();
                // The view wraps the same table instance that was placed in session, so it sees
                // any changes GetData made.
                dv = new DataView(dt);
                searchString = QuickSearch1.QuickSearchString;

                if (!string.IsNullOrEmpty(searchString))
                {
                    // The quick-search string is applied as a DataView RowFilter expression, and
                    // the count and paging below use only the matching rows.
                    dv.RowFilter = searchString;

                    if (dv != null)
                    {
                        intCount = dv.ToTable().Rows.Count;

                        if (intCount > 0)
                        {
                            if (dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                            {
                                dtFiltered = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            }
                            else
                            {
                                // The requested page is past the end of the filtered rows (for
                                // example page 3 when only 20 rows match), so the first page is
                                // shown.
                                dtFiltered = dv.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                            }
                        }
                        dv = new DataView(dtFiltered);
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    // With no quick-search text, every row counts toward the total and paging
                    // works on the full sorted table.
                    intCount = dt.Rows.Count;
                    if (dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    {
                        dtFiltered = dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    }
                    dv = new DataView(dtFiltered);
                }

                break;

            case DeviceSearchType.QuickShowAll:
                dt = _Controller.GetGridData().Tables[0];
                dt = new DataView(dt) { Sort = this.Sort }.ToTable();

                formatedResultSet(dt);
                GetData();
                intCount = dt.Rows.Count;

                if (dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                {
                    dtFiltered = dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                }
                dv = new DataView(dtFiltered);
                // When both quick-search inputs are empty, both buttons are disabled and the
                // search button's text asks for criteria.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;

            case DeviceSearchType.AdvancedSearch:

                searchString = ucAdvancedSearch.AdvancedSearchString;
                string caObjectTypeSearch = _Controller.GetDataItemName;
                string query = null;

                // Always false here, so the advanced query runs without the group-id option.
                bool searchWithGroupId = false;

                if (!string.IsNullOrEmpty(searchString))
                {
                    try
                    {
                        // query is passed by reference, so the controller can return the query it
                        // built, but the value is not read afterward.
                        dt = _Controller.GetWhereResultSet(caObjectTypeSearch, searchString, ref query, searchWithGroupId).Tables[0];
                        dt = new DataView(dt) { Sort = this.Sort }.ToTable();
                    }
                    catch (InvalidExpressionException)
                    {

                    }

                    if (dt != null)
                    {
                        formatedResultSet(dt);
                        GetData();
                        intCount = dt.Rows.Count;

                        if (intCount > 0)
                        {
                            if (dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                            {
                                dtFiltered = dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            }
                            else
                            {
                                dtFiltered = dt.AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                            }
                        }
                        dv = new DataView(dtFiltered);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced-search string shows the full sorted list, paged the same
                    // way as the other branches.
                    dt = _Controller.GetGridData().Tables[0];
                    dt = new DataView(dt) { Sort = this.Sort }.ToTable();
                    formatedResultSet(dt);
                    GetData();
                    intCount = dt.Rows.Count;
                    if (dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    {
                        dtFiltered = dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    }
                    dv = new DataView(dtFiltered);
                }
                break;

            case DeviceSearchType.None:
                dt = _Controller.GetGridData().Tables[0];

                dt = new DataView(dt) { Sort = this.Sort }.ToTable();

                // A link that carries both fromLiveEvent and caObjectId narrows the list to rows
                // whose caObjectId text matches; if none match, the full table stays.
                if (Request.QueryString["fromLiveEvent"] != null &&
                    Request.QueryString["caObjectId"] != null)
                {
                    var liveEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    var liveEventCaObjectId = Request.QueryString["caObjectId"].ToString();
                    var result = dt.AsEnumerable().Where(x => x["caObjectId"].ToString() == liveEventCaObjectId);
                    if (result.Any())
                        dt = result.CopyToDataTable();
                }

                formatedResultSet(dt);
                GetData();
                intCount = dt.Rows.Count;

                if (dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                {
                    dtFiltered = dt.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                }
                dv = new DataView(dtFiltered);
                // With no search active, Show All has nothing to undo and is disabled.
                QuickSearch1.ShowAllButtonEnabled = false;
                break;

        }
        RelayGrid.DataSet = dv;
        RelayGrid.TotalRowCount = intCount;
        // Paging turns on only when the rows exceed one page: 15 rows with PageSize 15 give no
        // pager, and 16 give one.
        RelayGrid.EnabledPaging = (intCount > PageSize);
    }

    //copy the last edit time into a UTC time column and keep the table in session
    private void formatedResultSet(DataTable ds)
    {
        // Expects a freshly loaded table. Adding a second UTCTime column to the same table would
        // throw DuplicateNameException, and every row needs a Last Edit value that
        // Convert.ToDateTime accepts.
        DataColumn UTCdatetimes = new DataColumn("UTCTime", typeof(System.DateTime));

        ds.Columns.Add(UTCdatetimes);
        foreach (DataRow row in ds.Rows)
        {
            row["UTCTime"] = Convert.ToDateTime(row["Last Edit"]);
        }
        // Caching the table here is what lets GetData and the delete branch find it later.
        Session["RelayTime"] = ds;
    }

    private void GetData()
    {
        if (Session["RelayTime"] != null)
        {
            DataTable dt = (DataTable)Session["RelayTime"];
            // A missing Session["SelectedIndex"] converts to 0. The client's UTC offset comes from
            // the quick-search control.
            DoSetTimeFormat(dt, Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }

    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
    }

    protected void RelayGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        /// set common properties of  web data grid
        RelayGrid.HideAllColumns(e.Row);

        initializeGrid(e.Row, "Panel/Relay", "Device Name", "Enable", "Report Activity", "Dial On Change", "Normally Energized", "Energize Time", "Track Schedule", "Alert Priority", "Last Edit");

        // Sizing runs after the visible set is final, so only the shown columns share the width.
        RelayGrid.MakeEqualSizeColumun(e.Row);
    }

    protected void RelayGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid webDataGridRelays = RelayGrid.ConfigGrid;
        // PageIndex, Sort and PageSize must be set before SetDataBindings, which reads all three
        // to sort and slice the rows.
        PageIndex = webDataGridRelays.Behaviors.Paging.PageIndex;
        Sort = webDataGridRelays.Behaviors.Sorting.Sort;
        // Stores or restores the grid's page index under the key "RelGridPageIndex".
        KeepGridPageIndex(webDataGridRelays, "RelGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        // Only records the mode; the rows are reloaded when the grid next binds and calls
        // SetDataBindings.
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;

        // Resets to page one so the new result set does not open on a page number left from the
        // earlier list.
        RelayGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
        RelayGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
        RelayGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Each key that exists in the row becomes visible with a localized header, and its place in
    /// the argument list becomes its VisibleIndex (0 through 9). Keys missing from the row are
    /// skipped, which leaves gaps in the index sequence.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9)
    {
        GridRecordItem grItem = gr.Items.FindItemByKey(column0);

        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("String_Panel") + '/' + LanguageLoader.GetText("String_Relay");
            (grItem.Column).VisibleIndex = 0;
        }
        grItem = gr.Items.FindItemByKey(column1);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("String_Device_Name");
            (grItem.Column).VisibleIndex = 1;
        }
        grItem = gr.Items.FindItemByKey(column2);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("String_Enable");
            (grItem.Column).VisibleIndex = 2;
        }
        grItem = gr.Items.FindItemByKey(column3);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("String_Report_Activity");
            (grItem.Column).VisibleIndex = 3;
        }
        grItem = gr.Items.FindItemByKey(column4);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("RelayView_Dial_On_Change");
            (grItem.Column).VisibleIndex = 4;
        }
        grItem = gr.Items.FindItemByKey(column5);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("RelayView_Normally_Energized");
            (grItem.Column).VisibleIndex = 5;
        }
        grItem = gr.Items.FindItemByKey(column6);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("RelayView_Energize_Time");
            (grItem.Column).VisibleIndex = 6;
        }
        grItem = gr.Items.FindItemByKey(column7);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("String_Track_Schedule");
            (grItem.Column).VisibleIndex = 7;
        }
        grItem = gr.Items.FindItemByKey(column8);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("String_Alert_Priority");
            (grItem.Column).VisibleIndex = 8;
        }
        grItem = gr.Items.FindItemByKey(column9);
        if (grItem != null)
        {
            (grItem.Column).Hidden = false;
            (grItem.Column.Header).Text = LanguageLoader.GetText("String_Last_Edit");
            (grItem.Column).VisibleIndex = 9;
        }
    }

    private DeviceSearchType GetDeviceSearchType { get; set; }

    private static string SecreenName
    {
        // The screen name passed to the base security lookup.
        get { return "Relays"; }
    }

    /// <summary>
    /// Static and marked WebMethod, so it can be called as a page method as well as from Page_Load.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the level granted for the "Relays" screen.
        int securityLevel = GetSecurityLevel(SecreenName);

        // Only a non-empty id can lower the result: any restriction above 0 on that relay replaces
        // the screen level with SecurityExceptionLevel, which the delete branch refuses.
        if (!string.IsNullOrEmpty(caObjectId) && GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            securityLevel = SecurityExceptionLevel;
        }

        return securityLevel;
    }
}
