/*
 * Shows configured zones in a paged, sortable grid and also serves an AJAX delete request through
 * the same page. A request with Type=AjaxDelete deletes one object and ends the response before
 * any page setup runs. Otherwise the grid's custom-binding event records the page index, sort and
 * page size, then calls SetDataBindings. That method picks the data source from the search mode in
 * Session["DeviceSearchType"], which the quick and advanced search handlers set. The last full
 * result table is kept in Session["PersonalTime"]: formatedResultSet writes it, while GetData and
 * the delete path read and change it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.EditorControls;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

public partial class Configuration_TELRATIX_TELRATIXZonesBrowser : BasePage
{

    #region Variables
    /// <summary>
    /// Created in several places: the delete path, SetUpData, and a fresh instance at the start of
    /// every SetDataBindings call.
    /// </summary>
    private Obmelor.Web.Controllers.TELRATIXZonesController _controller;
    /// <summary>
    /// These message fields are filled only by SetLanguageResource, which runs on the first request
    /// and not on postbacks, so on a postback they stay empty unless set through the public
    /// properties.
    /// </summary>
    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string selectExistMessage = string.Empty; //NCP-4623
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;
    #endregion
    #region Properties

    #region Public Properties

    public string DeletePrompt { get { return deletePrompt; } set { deletePrompt = value; } }

    public string NullValueCheck { get { return nullValueCheck; } set { nullValueCheck = value; } }

    public string SelectRowMessage { get { return selectRowMessage; } set { selectRowMessage = value; } }

    public string SelectExistMessage { get { return selectExistMessage; } set { selectExistMessage = value; } } //NCP-4623

    public string SuccessMessage { get { return successMessage; } set { successMessage = value; } }

    public string CollapseMessage { get { return collapseMessage; } set { collapseMessage = value; } }

    public string ExpandMessage { get { return expandMessage; } set { expandMessage = value; } }

    #endregion

    #region Private Properties

    private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType { get; set; }

    #endregion

    #endregion
    #region Set Language
    /// <summary>
    /// To Set Language Specific
    /// </summary>
    private void SetLanguageResource()
    {
        // Each message is looked up by its resource key in the current language.
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        selectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");  //NCP-4623
        successMessage = LanguageLoader.GetText("String_DeleteMessage");
        // The collapse and expand texts share a prefix and are joined with three spaces; on first
        // load the expand text becomes the search panel header.
        collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }
    #endregion
    #region Private Variables

    /// <summary>
    /// Constant screen name that the static GetSecurityLevel web method passes on to
    /// BasePage.GetSecurityLevel.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "TELRATIX Zones";
        }
    }
    #endregion

    #region Page Events
    /// <summary>
    /// Page Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {

        (Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label).Text = Title = LanguageLoader.GetText("String_TELRATIX_Zones") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/telratix_new.ico");
        // Used twice: first for the per-object check in the delete path, then for the screen-level
        // toolbar permissions.
        int securityLevel;
        // AJAX delete path. Response.End below runs whether or not anything was deleted, so the
        // normal page setup never runs for this request.
        if (Request.QueryString["Type"] != null && Request.QueryString["Type"].ToString() == "AjaxDelete")
        {
            // The security level is checked for the specific object being deleted, not for the
            // whole screen.
            securityLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), (int)Obmelor.Web.Enums.DeviceType.AdvancedMapRelay);
            // Deletion is allowed only when the level is none of AddEdit, ViewAddEdit or
            // SecurityExceptionLevel.
            bool canDelete = (securityLevel != (int)Obmelor.Web.Enums.AccessMode.AddEdit) && (securityLevel != (int)Obmelor.Web.Enums.AccessMode.ViewAddEdit) && securityLevel != SecurityExceptionLevel;
            // All three query values must be present; if any is missing, nothing is deleted but
            // the response still ends.
            if (canDelete && Request.QueryString["caObjectID"] != null && Request.QueryString["panelType"] != null && Request.QueryString["panelNo"] != null)
            {
                _controller = new Obmelor.Web.Controllers.TELRATIXZonesController();
                // caObjectID is parsed as a Guid; the same value is used for the delete call and
                // for the session-row lookup below.
                Guid objectID = (Guid) new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                _controller.PnlNo = Convert.ToInt32(Request.QueryString["panelNo"].ToString());
                Int32 panelType = Convert.ToInt32(Request.QueryString["panelType"].ToString());
                string myerr = string.Empty;
                // The panel-type definition supplies the limits copied onto the controller before
                // the delete. If myerr is set or no rows come back, those limits are not assigned.
                DataTable dt = ClientData.TelratixAlarmPanelDef(panelType, ref myerr);
                if (string.IsNullOrEmpty(myerr))
                {
                    if (dt.Rows.Count > 0)
                    {
                        _controller.MaxUserNo = Convert.ToInt32(dt.Rows[0]["maxUsers"]);
                        _controller.MaxArea = Convert.ToInt32(dt.Rows[0]["maxAreas"]);
                        _controller.MaxZone = Convert.ToInt32(dt.Rows[0]["maxZones"]);
                        _controller.MaxRelay = Convert.ToInt32(dt.Rows[0]["maxRelays"]);
                    }
                }
                // The delete runs even when the definition lookup returned an error.
                _controller.DeleteItem(objectID);
                // Keeps the cached result table in step with the delete, so later reads of
                // Session["PersonalTime"] no longer see the row.
                if (Session["PersonalTime"] != null)
                {
                    var dtgrid = Session["PersonalTime"] as DataTable;
                    // The filter quotes the Guid's string form to match the caObjectID column.
                    // Only the first match is removed.
                    var row = dtgrid.Select("caObjectID = '" + objectID + "'");
                    if (row.Length > 0)
                    {
                        row[0].Delete();
                        // AcceptChanges turns the Deleted mark into actual removal from the
                        // table's rows.
                        dtgrid.AcceptChanges();
                    }
                }
            }
            Response.End();
        }

        // Set before the security lookup and before the advanced search control reads it on first
        // load.
        ScreenDeviceType = (int)Obmelor.Web.Enums.DeviceType.AdvancedMapRelay;
        if (!IsPostBack)
        {
            // A fresh page visit clears any earlier search mode, so the first binding uses the
            // None branch.
            Session["DeviceSearchType"] = null;
            // The redirect ends the response (endResponse is true) when ClientData.UseTelratix
            // returns false.
            if (!ClientData.UseTelratix())
                Response.Redirect("~/Access/Personnel/PersonnelSearch.aspx", true);

            SetLanguageResource();
            //Resource File
            SearchPanel.Groups[0].Text = ExpandMessage;

            QuickSearch1.DeviceLabelId = LanguageLoader.GetText("TelratixZoneView_Zone_Number");
            // SetUpData runs only on first load.
            SetUpData();

            //send the AdvancedSearch control the type of device and list of searchable field
            ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
            // Gives the advanced search control the searchable field names and their category
            // types.
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();

        }

        // New and Delete are hidden and Edit is disabled on every request, postbacks included.
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Visible = false;
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit").Enabled = false;
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete").Visible = false;
        // An empty object id asks for the screen-level permission rather than a per-object one.
        securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        pnlToolbar.SecurityLevel = securityLevel;
        // For these two levels New is also disabled, on top of being hidden above.
        if ((securityLevel == (int)Obmelor.Web.Enums.AccessMode.AddEdit) || (securityLevel == (int)Obmelor.Web.Enums.AccessMode.ViewAddEdit))
            pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;

        //Added Resource File to "Search May Contain..."
        gridZones.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }
    #endregion

    #region Data Binding Functions

    /// <summary>
    /// Subscribes SetDataBindings to the controller's setDataBindings event. SetDataBindings then
    /// replaces _controller with a new instance that does not carry this subscription.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new Obmelor.Web.Controllers.TELRATIXZonesController();
        if (_controller != null)
            _controller.setDataBindings += SetDataBindings;
    }


    /// <summary>
    /// Builds one grid page. Each branch fetches a full table, sorts it, stores it through
    /// formatedResultSet, applies time formatting through GetData, then slices it with
    /// Skip(PageIndex*PageSize).Take(PageSize). With PageSize 15 and PageIndex 2, rows 31–45 are
    /// taken; with only 40 rows, 10 are returned. resultCount is always the full count, not the
    /// page count.
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new Obmelor.Web.Controllers.TELRATIXZonesController();
        DataTable tbl = new DataTable();
        DataView dv = new DataView();
        DataTable dtTmp = new DataTable();
        string searchString = string.Empty;
        int resultCount = 0;

        // With no stored mode the default None branch is used.
        Obmelor.Web.Enums.DeviceSearchType searchType = Session["DeviceSearchType"] == null ? Obmelor.Web.Enums.DeviceSearchType.None : (Obmelor.Web.Enums.DeviceSearchType)Session["DeviceSearchType"];
        switch (searchType)
        {
            case Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch:
                tbl = _controller.GetGridData().Tables[0];
                // DataView.ToTable returns a new table copied in the grid's current sort order.
                tbl = new DataView(tbl) { Sort = this.Sort }.ToTable();
                formatedResultSet(tbl);
                GetData();
                dv = new DataView(tbl);

                searchString = QuickSearch1.QuickSearchString;
                if (!string.IsNullOrEmpty(searchString))
                {
                    // The quick search string is applied as a DataView RowFilter expression, not
                    // as a database query.
                    dv.RowFilter = searchString;

                    if (dv != null)
                    {
                        resultCount = dv.ToTable().Rows.Count;
                        if (resultCount > 0)
                        {
                            // If the filter leaves fewer rows than the current page needs, for
                            // example 5 rows while on page 2, the first page is shown instead of
                            // an empty one.
                            if (dv.ToTable().AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).FirstOrDefault() != null)
                            {
                                // The FirstOrDefault check comes first because CopyToDataTable
                                // throws on an empty sequence.
                                dtTmp = dv.ToTable().AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).CopyToDataTable();
                            }
                            else
                            {
                                dtTmp = dv.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                            }
                        }
                        //Reset primary dataview to tmp filtered table
                        dv = new DataView(dtTmp);
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    // Without a search string the whole table is paged. Unlike the filtered case,
                    // a page past the end leaves dtTmp empty.
                    resultCount = tbl.Rows.Count;
                    if (tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).FirstOrDefault() != null)
                    {
                        dtTmp = tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).CopyToDataTable();
                    }
                    dv = new DataView(dtTmp);
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.QuickShowAll:
                tbl = _controller.GetGridData().Tables[0];
                tbl = new DataView(tbl) { Sort = this.Sort }.ToTable();
                formatedResultSet(tbl);
                GetData();
                resultCount = tbl.Rows.Count;

                // Same guard against CopyToDataTable on an empty sequence; an out-of-range page
                // leaves the empty dtTmp.
                if (tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).FirstOrDefault() != null) //If nothing can be returned bypass setting (only for last page)
                {
                    dtTmp = tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).CopyToDataTable();
                }
                dv = new DataView(dtTmp);
                // When both quick search inputs are empty, both buttons are disabled and the
                // search button shows a prompt to enter criteria.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch:
                // The advanced search string and the controller's data item name are passed
                // together to the where-query.
                searchString = ucAdvancedSearch.AdvancedSearchString;
                string tableName = _controller.GetDataItemName;
                string myerr = null;
                // Passed as false, so the where-query is asked for the single-table form.
                bool TwoTableWhere = false;
                if (!string.IsNullOrEmpty(searchString))
                {
                    try
                    {
                        // A search that the data layer rejects comes back with an error text and no table.
                        DataSet found = _controller.GetWhereResultSet(tableName, searchString, ref myerr, TwoTableWhere);
                        // If no table comes back, tbl stays the empty DataTable created at the
                        // top.
                        if (found != null && found.Tables.Count > 0)
                            tbl = new DataView(found.Tables[0]) { Sort = this.Sort }.ToTable();
                    }
                    catch (InvalidExpressionException ex)
                    {
                        // An invalid expression's message becomes the grid's empty-row text.
                        // Because myerr is checked next, a data-layer error text replaces it.
                        gridZones.EmptyRowTemplateMsg = ex.Message;
                    }
                    if (!string.IsNullOrEmpty(myerr))
                        gridZones.EmptyRowTemplateMsg = myerr;
                    if (tbl != null)
                    {
                        // After a failed search an empty table passes through here as well; this
                        // also replaces Session["PersonalTime"] with that empty table.
                        formatedResultSet(tbl);
                        GetData();
                        resultCount = tbl.Rows.Count;
                        if (resultCount > 0)
                        {
                            // Same first-page fallback as the quick search branch when the current
                            // page lies past the results.
                            if (tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).FirstOrDefault() != null)
                            {
                                dtTmp = tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).CopyToDataTable();
                            }
                            else
                            {
                                dtTmp = tbl.AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                            }
                        }
                        //Reset primary dataview to tmp filtered table
                        dv = new DataView(dtTmp);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // With an empty advanced search string the full table is shown; unlike the
                    // other branches, no sort is applied here.
                    tbl = _controller.GetGridData().Tables[0];
                    formatedResultSet(tbl);
                    GetData();
                    resultCount = tbl.Rows.Count;
                    if (tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).FirstOrDefault() != null) //If nothing can be returned bypass setting (only for last page)
                    {
                        dtTmp = tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).CopyToDataTable();
                    }
                    //Reset primary dataview to tmp filtered table
                    dv = new DataView(dtTmp);
                }
                break;

            case Obmelor.Web.Enums.DeviceSearchType.None:
                tbl = _controller.GetGridData().Tables[0];
                tbl = new DataView(tbl) { Sort = this.Sort}.ToTable();
                // When opened from a live event with an object id, the view narrows to rows whose
                // caObjectId matches. If nothing matches, the full table is kept.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    var isFromEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    string caObjectId = Request.QueryString["caObjectId"].ToString();
                    // Values are compared as strings, so the query value must match the column's
                    // ToString form exactly.
                    var query = tbl.AsEnumerable()
                            .Where(x => x["caObjectId"].ToString() == caObjectId);

                    if (query.Any())
                    {
                        tbl = query.CopyToDataTable();
                    }
                }
                formatedResultSet(tbl);
                GetData();
                resultCount = tbl.Rows.Count;
                if (tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).FirstOrDefault() != null) //If nothing can be returned bypass setting (only for last page)
                {
                    dtTmp = tbl.AsEnumerable().Skip((PageIndex * PageSize)).Take(PageSize).CopyToDataTable();
                }
                dv = new DataView(dtTmp);

                // The default view offers no Show All, since everything is already listed.
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }

        // The grid receives only the current page, while TotalRowCount gets the full count so the
        // pager can work out the number of pages.
        gridZones.DataSet = dv;
        gridZones.TotalRowCount = resultCount;
    }

    /// <summary>
    /// Changes the passed table in place by adding a DateTime column UTCTime copied from "Last
    /// Edit" on each row. Adding the column to a table that already has it throws a duplicate-name
    /// exception.
    /// </summary>
    private void formatedResultSet(DataTable dt)
    {
        DataColumn datacol = new DataColumn("UTCTime", typeof(DateTime));
        dt.Columns.Add(datacol);

        foreach (DataRow dr in dt.Rows)
        {
            dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
        }
        // The same table object is then shared through the session with GetData and the delete
        // path.
        Session["PersonalTime"] = dt;
    }
    /// <summary>
    /// Gets the UTC time and transforms into local time
    /// </summary>
    private void GetData()
    {
        // Must run after formatedResultSet, so that the session holds the current table with its
        // UTCTime column. Paging copies rows afterwards, so the page slice gets the formatted
        // values.
        if (Session["PersonalTime"] != null)
        {
            DataTable dtFind = (DataTable)Session["PersonalTime"];
            // A missing Session["SelectedIndex"] converts to 0. The client UTC offset comes from
            // the quick search control.
            DoSetTimeFormat(dtFind, (int)Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }

    }
    /// <summary>
    /// Does nothing; time formatting is applied in GetData during each binding.
    /// </summary>
    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Runs for each row: every column is hidden first, then the six listed keys are shown again in
    /// a fixed order.
    /// </summary>
    protected void gridZones_OnInitializeRow(object sender, RowEventArgs e)
    {
        gridZones.HideAllColumns(e.Row);
        // These are column keys; the header texts come from resources inside initializeGrid, not
        // from these strings.
        initializeGrid(e.Row, "Alarm Panel", "Zone Number", "Area Number", "Zone Name", "Configured", "Last Edit");
        
       gridZones.MakeEqualSizeColumun(e.Row);
    }
    /// <summary>
    /// Copies paging and sorting state from the grid before SetDataBindings reads PageIndex,
    /// PageSize and Sort, so this order must be kept.
    /// </summary>
    protected void gridZones_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid grid = gridZones.ConfigGrid;
        PageIndex = grid.Behaviors.Paging.PageIndex;
        Sort = grid.Behaviors.Sorting.Sort;
        KeepGridPageIndex(grid, "gridZonesPageIndex");
        // The page size is fixed at 15 on every binding, whatever the grid setting.
        PageSize = 15;
        SetDataBindings();
    }

    protected void gridZones_SelectedRowsChange(object sender, EventArgs e)
    {

    }
    #endregion

    #region AdvancedSearch Events
    /// <summary>
    /// Records the mode and returns to the first page; the data itself is loaded later, when the
    /// grid binds through SetDataBindings.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch;
        gridZones.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    #endregion

    #region QuickSearch Events
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        // Switches later bindings to the quick search filter, starting from page 0.
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch;
        gridZones.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        // Switches later bindings to the unfiltered list, starting from page 0.
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickShowAll;
        gridZones.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

   
    #endregion

    /// <summary>
    /// Build Field-Column Datatable based on the design-time grid
    /// </summary>
    /// <returns></returns>
    private DataTable BuildFieldColumnDataTable()
    {
        // Each row pairs a field name with the name of its search category type; the result is
        // handed to the advanced search control.
        DataTable dt = new DataTable();
        DataColumn Name = new DataColumn("Name", System.Type.GetType("System.String")); 
        DataColumn Type = new DataColumn("Type", System.Type.GetType("System.String"));
        dt.Columns.Add(Name);
        dt.Columns.Add(Type);
        // dr is reassigned with NewRow before each add, because adding a row that already belongs
        // to the table would throw.
        DataRow dr = dt.NewRow();

        //************ DO NOT Change Order ********************//
        /*
         * 1.Address
        2.AGSize
        3.LastUpdated
        4.COMPort
        5.CommPrior
        6.CurrentPwd
        7.DefaultCalendar
        8.DegradeMode
        9.Description Text
        10.DeviceID
        11.DwnLoadPrior
        12.Elevators
        13.Enabled
        14.Flag
        15.Interactive
        16.Location
        17.MapID
        18.MaxAlp
        19.MaxEvt
        20.ModemPrior
        21.TELRATIXPanel
        22.NoFail
        23.Node
        24.PnlNo
        25.PanelType
        26.Passwrd
        27.PwrPrior
        28.Interactive
        29.Schedules
        30.XactSize
         *  */

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr["Name"] = "Address";
        // The type is stored as the enum member's name string, not its numeric value.
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "AGSize";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "LastUpdated";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Date.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "COMPort";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "CommPrior";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "CurrentPwd";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "DefaultCalendar";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "DegradeMode";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        // The only name containing a space, written in brackets as SQL Server and DataColumn
        // expressions require for such names.
        dr["Name"] = "[Description Text]";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "DeviceID";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "DwnLoadPrior";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "Elevators";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "Enabled";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "Flag";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "Interactive";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "Location";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "MapID";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "MaxAlp";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "MaxEvt";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "ModemPrior";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "TELRATIXPanel";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "NoFail";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "Node";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "PnlNo";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "PanelType";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "Passwrd";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "PwrPrior";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        // Interactive is added a second time here, now as Numeric, so the table ends up with 30
        // rows.
        dr["Name"] = "Interactive";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "Schedules";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        //*****************Don't Remove or change the column order, hidden field and SP mapping******************//
        dr = dt.NewRow();
        dr["Name"] = "XactSize";
        dr["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);
        return dt;
    }

    #region Grid Setup

    /// <summary>
    /// Finds each key on the row. A column that is found is unhidden, given a fixed resource header
    /// and placed at VisibleIndex 0 to 5 in parameter order. A key that is not found is skipped.
    /// </summary>
    private void initializeGrid(GridRecord gr, String column0, String column1, String column2, String column3, String column4, String column5)
    {
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            // The header always uses this resource key, whatever column0 contains.
            gri.Column.Header.Text = LanguageLoader.GetText("String_Alarm_Panel");
            gri.Column.VisibleIndex = 0;
        }
        gri = gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("TelratixZoneView_Zone_Number");
            gri.Column.VisibleIndex = 1;
        }
        gri = gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Area_Number");
            gri.Column.VisibleIndex = 2;
        }
        gri = gr.Items.FindItemByKey(column3);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("TelratixZoneView_Zone_Name");
            gri.Column.VisibleIndex = 3;
        }

        gri = gr.Items.FindItemByKey(column4);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("TelratixZoneView_Configured");
            gri.Column.VisibleIndex = 4;
        }

        gri = gr.Items.FindItemByKey(column5);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            gri.Column.VisibleIndex = 5;
        }

    }
    #endregion

    #region WebMethods

    /// <summary>
    /// Page method open to client script and also called directly from Page_Load. It adds the fixed
    /// screen name before asking BasePage for the level.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        return BasePage.GetSecurityLevel(SecreenName, caObjectId, screenDeviceType);
    }
    #endregion
}
