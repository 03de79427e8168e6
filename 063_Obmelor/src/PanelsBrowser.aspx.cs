/*
 * Shows a paged, searchable grid of panel records, and also handles an AJAX delete request on the
 * same page. Page_Load either handles a delete query (security check, controller delete, removal
 * from the session-cached table) and then ends the response, or sets up labels and toolbar rights.
 * On the first load it also subscribes SetDataBindings to the controller's delegate. The grid's
 * CustomDataBinding handler copies paging and sort state, sets the page size to 15 and calls
 * SetDataBindings. That method picks its data according to the search mode the search event
 * handlers left in Session["DeviceSearchType"]. Each mode loads and sorts a table, adds a UTCTime
 * column, caches the table in Session["PersonalTime"], applies time formatting and cuts out one
 * page, while row initialization shows eleven localized columns in a fixed order.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obmelor.Web.Controllers;
using Inv = Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.GridControls;
using VelriRex.Languages;
using System.Web.Services;
using Obmelor.Web.Enums;
public partial class Configuration_Panels_PanelsBrowser : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Fields

    /// <summary>
    /// Created on demand in the delete path and in SetUpData; SetDataBindings replaces it with a
    /// fresh instance each time it runs.
    /// </summary>
    private PanelController _controller;
    /// <summary>
    /// These message fields are filled only by SetLanguageResource, which runs on the first,
    /// non-postback load; on a postback they start empty again unless set through the properties.
    /// </summary>
    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string selectExistMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;

    #endregion //Fields

    #region Properties

    /// <summary>
    /// Each of these properties only reads or writes its backing field and loads no text itself.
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

    /// <summary>
    /// Data already exist message.
    /// </summary>
    public string SelectExistMessage
    {
        get { return selectExistMessage; }
        set { selectExistMessage = value; }
    }

    /// <summary>
    /// Delete success message.
    /// </summary>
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

    #endregion //Properties

    #region Methods

    /// <summary>
    /// This method gets language dependent resources
    /// </summary>
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        selectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        // Joins the panel label and the delete message with a literal " :# " between them; for
        // texts "Panel" and "deleted" the result is "Panel :# deleted".
        successMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        // Both texts share the advanced-search prefix followed by three spaces; ExpandMessage
        // becomes the search group's first caption.
        this.collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        this.expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }

    #endregion //Methods

    #region Events

    /// <summary>
    /// Binds controller methods and their results sets
    /// with UI control data binding.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The master page must contain a Label with ID pageName; otherwise the as-cast yields null
        // before Text is set.
        Label label = Page.Master.FindControl("pageName") as Label;
        // The same localized text becomes both the master label and the browser title.
        label.Text = this.Title = LanguageLoader.GetText("String_Panel") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Panel.ico");

        // Delete branch: a request with Type=AjaxDelete never renders the page, because the
        // response is ended at the close of this block whether or not an ID was supplied.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            if (Request.QueryString["caObjectID"] != null)
            {
                if (_controller == null)
                    _controller = new PanelController();

                // GuidConverter parses the query value; a value that is not a well-formed Guid
                // makes ConvertFromString throw before the rights check runs.
                System.ComponentModel.TypeConverter converter = new System.ComponentModel.GuidConverter();
                Guid objectID = (Guid)converter.ConvertFromString(Request.QueryString["caObjectID"].ToString());

                // Rights are checked for this object with device type 4, the same value the page
                // assigns to ScreenDeviceType. View, ViewUpdate or the value 99 end the response,
                // so nothing is deleted.
                int deleteLevel = GetSecurityLevel(Request.QueryString["caObjectID"].ToString(), 4);
                if (deleteLevel == (int)SecurityLevel.View ||
                    deleteLevel == (int)SecurityLevel.ViewUpdate ||
                    deleteLevel == 99)
                    Response.End();

                _controller.DeleteItem(objectID);

                // Keeps the session-cached grid table in step with the delete, so later reads of
                // that cached table no longer contain the removed panel.
                if (Session["PersonalTime"] != null)
                {
                    DataTable dt = Session["PersonalTime"] as DataTable;

                    // Matches caObjectID against the Guid's string form; only the first matching
                    // row is removed.
                    DataRow[] dtRow = dt.Select("caObjectID = '" + objectID + "'");

                    if (dtRow.Length > 0)
                    {
                        // Delete only marks the row; AcceptChanges then removes it from the Rows
                        // collection.
                        dtRow[0].Delete();
                        dt.AcceptChanges();
                    }
                }
            }
            Response.End();
        }

        // Must be set before the first-load block copies it to the advanced search control and
        // before the page-level security lookup below.
        ScreenDeviceType = 4;
        if (!IsPostBack)
        {
            this.SetLanguageResource();
            this.SearchPanel.Groups[0].Text = this.ExpandMessage;
            this.QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Panel") + " " + LanguageLoader.GetText("String_ID");
            // SetUpData only subscribes SetDataBindings to the controller delegate and loads no
            // data itself.
            this.SetUpData();
            this.ucAdvancedSearch.ScreenDeviceType = this.ScreenDeviceType;
            this.ucAdvancedSearch.AdvancedSearchFields = this.BuildFieldColumnDataTable();
        }

        // Edit and Delete start disabled on every request, before the security level is applied.
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit").Enabled = false;
        pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete").Enabled = false;
        // Set user access level
        int securityLevel = GetSecurityLevel(string.Empty, this.ScreenDeviceType);
        // An empty object ID means only the page-level right is used, with no per-object
        // restriction check.
        this.pnlToolbar.SecurityLevel = securityLevel;

        // View-only and ViewUpdate users cannot create panels.
        if (securityLevel == (int)SecurityLevel.View ||
            securityLevel == (int)SecurityLevel.ViewUpdate)
            pnlToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;

        pnlGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// Attach the methods to the controller delegates
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new PanelController();

        if (_controller != null)
        {
            // Each first-load call adds one subscription to the delegate.
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
 
        }
    }
    /// <summary>
    /// Sets the type of the get device search.
    /// </summary>
    /// <value>The type of the get device search.</value>
    private DeviceSearchType GetDeviceSearchType { get; set; }
    /// <summary>
    /// Sets datasource.
    /// </summary>
    private void SetDataBindings()
    {
       // A new controller is created on every binding, whatever _controller already holds.
       _controller = new PanelController();
       

        DataTable dtPanels = new DataTable();
        DataTable dt = new DataTable();
        DataView dv = new DataView();
        DataTable dta = new DataTable();
        string where = string.Empty;
        int totalRows = 0;

        // The search mode is read once and then cleared, so a mode stored by a search event
        // applies to one binding only; a later binding with nothing stored falls back to None, the
        // full list.
        DeviceSearchType searchType = Session["DeviceSearchType"] == null
                                    ? DeviceSearchType.None
                                    : (DeviceSearchType)Session["DeviceSearchType"];

        Session["DeviceSearchType"] = null;
        switch (searchType)
        {
            case DeviceSearchType.QuickApplySearch:

                dtPanels = _controller.GetGridData().Tables[0];
                // Sort holds the grid's sort expression; DataView.ToTable returns a sorted copy of
                // the table.
                dtPanels = new DataView(dtPanels) { Sort = Sort }.ToTable();
                // The unfiltered, sorted table is cached in the session here, before the
                // quick-search filter is applied.
                formatedResultSet(dtPanels);
                GetData();

                dv = new DataView(dtPanels);

                where = QuickSearch1.QuickSearchString;

                if (!string.IsNullOrEmpty(where))
                {
                    // QuickSearchString is used directly as a DataView RowFilter, so it must be a
                    // valid DataColumn expression.
                    dv.RowFilter = where;
                    if (dv != null)
                    {
                        // totalRows counts the filtered rows and later drives the pager and
                        // EnabledPaging.
                        totalRows = dv.ToTable().Rows.Count;

                        if (totalRows > 0)
                        {
                            // One page is Skip(PageIndex * PageSize).Take(PageSize); for example,
                            // PageIndex 2 with PageSize 15 gives rows 30 to 44. If that page is
                            // empty, as after a filter shrinks the result, the first page is used
                            // instead. CopyToDataTable throws on an empty sequence, which is why
                            // both checks come first.
                            if (dv.ToTable().AsEnumerable()
                                    .Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)

                                dta = dv.ToTable().AsEnumerable()
                                        .Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            else
                                dta = dv.ToTable().AsEnumerable()
                                        .Skip(0 * PageSize).Take(PageSize).CopyToDataTable();
                        }

                        // When nothing matched, dta is still the empty table created at the top,
                        // so the grid gets an empty view.
                        dv = new DataView(dta);
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    // With no filter text, the whole sorted table is paged with no first-page
                    // fallback, so a page index past the end leaves dta empty.
                    totalRows = dtPanels.Rows.Count;
                    if (dtPanels.AsEnumerable()
                        .Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)

                        dta = dtPanels.AsEnumerable()
                                .Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                    dv = new DataView(dta);
                }
                break;

            case DeviceSearchType.QuickShowAll:
                dtPanels = _controller.GetGridData().Tables[0];
                dtPanels = new DataView(dtPanels) { Sort = Sort }.ToTable();
                formatedResultSet(dtPanels);
                GetData();
                totalRows = dtPanels.Rows.Count;
                if (dtPanels.AsEnumerable()
                    .Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)

                    dta = dtPanels.AsEnumerable()
                            .Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                dv = new DataView(dta);
                // When both quick search inputs are empty, both buttons are disabled and the
                // button text becomes the prompt to enter criteria.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) &&
                    string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;

            case DeviceSearchType.AdvancedSearch:
                where = ucAdvancedSearch.AdvancedSearchString;
                // The item name, viewName (which the controller may set through ref) and
                // filterPartition = false are passed to the controller's where query.
                string itemName = _controller.GetDataItemName;
                string viewName = null;
                bool filterPartition = false;
                if (!string.IsNullOrEmpty(where))
                {
                    // An invalid where expression is caught, and dt stays the empty table from the
                    // top of the method, so it flows on as zero rows.
                    try
                    {
                        dt = _controller.GetWhereResultSet(itemName, where, ref viewName, filterPartition).Tables[0];
                        dt = new DataView(dt) { Sort = Sort }.ToTable();
                    }
                    catch (System.Data.InvalidExpressionException)
                    {

                    }
                    if (dt != null)
                    {
                        // In this mode the cached session table is the filtered result, not the
                        // full list.
                        formatedResultSet(dt);
                        GetData();

                        totalRows = dt.Rows.Count;

                        if (totalRows > 0)
                        {
                            // Same paging rule as the quick search: an empty requested page falls
                            // back to the first page.
                            if (dt.AsEnumerable()
                                .Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)

                                dta = dt.AsEnumerable()
                                        .Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                            else
                                dta = dt.AsEnumerable()
                                        .Skip(0 * PageSize).Take(PageSize).CopyToDataTable();
                        }

                        dv = new DataView(dta);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced search string shows the full sorted list, paged with no
                    // fallback.
                    dt = _controller.GetGridData().Tables[0];
                    dt = new DataView(dt) { Sort = Sort }.ToTable();
                    formatedResultSet(dt);
                    GetData();
                    totalRows = dt.Rows.Count;
                    if (dt.AsEnumerable()
                        .Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)

                        dta = dt.AsEnumerable()
                                .Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                    dv = new DataView(dta);
                }
                break;

            case DeviceSearchType.None:
                dtPanels = _controller.GetGridData().Tables[0];
                dtPanels = new DataView(dtPanels) { Sort = Sort }.ToTable();

                // Arriving from a live event needs both query values; the table is narrowed to
                // rows whose caObjectId matches as a string, and the full list is kept if none
                // match. Convert.ToBoolean accepts only "True" or "False" text (in any case) and
                // throws for other values.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    var isFromLiveEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    var caObjectId = Request.QueryString["caObjectId"].ToString();
                    var rows = dtPanels.AsEnumerable().Where(x => x["caObjectId"].ToString() == caObjectId);
                    if (rows.Any()) dtPanels = rows.CopyToDataTable();

                }
                
                // Formatting and caching run after the live-event narrowing, so the session copy
                // holds only the narrowed rows.
                formatedResultSet(dtPanels);
                GetData();
                totalRows = dtPanels.Rows.Count;
                if (dtPanels.AsEnumerable()
                    .Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)

                    dta = dtPanels.AsEnumerable()
                            .Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                dv = new DataView(dta);
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }

        // DataSet holds just the current page, while TotalRowCount carries the full match count.
        pnlGrid.DataSet = dv;
        pnlGrid.TotalRowCount = totalRows;
        // Paging is enabled only when the rows exceed one page: 15 rows with PageSize 15 leave it
        // off, and 16 turn it on.
        pnlGrid.EnabledPaging = totalRows > PageSize;
    }

    /// <summary>
    /// Adds a DateTime column UTCTime copied from "Last Edit". The table must have a "Last Edit"
    /// column and must not already have UTCTime, since adding a duplicate column name throws.
    /// </summary>
    private void formatedResultSet(DataTable dt)
    {
        DataColumn column = new DataColumn("UTCTime", typeof(System.DateTime));
        dt.Columns.Add(column);

        foreach (DataRow row in dt.Rows)
        {
            row["UTCTime"] = Convert.ToDateTime(row["Last Edit"]);
        }
        // The session keeps this same table instance, so later changes to dt also show in the
        // cache.
        Session["PersonalTime"] = dt;
    }
    /// <summary>
    /// Must run after formatedResultSet has cached the table. Session["SelectedIndex"] becomes 0
    /// when absent, because Convert.ToInt16 of a null object returns 0.
    /// </summary>
    private void GetData()
    {
        if (Session["PersonalTime"] != null)
        {
            DataTable dtPanels = (DataTable)Session["PersonalTime"];

            DoSetTimeFormat(dtPanels, (int)Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);

        }
    }
    #endregion //Methods

    #region Events Handlers

    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
        
    }

    // This event fires only when grid_InitializeRow is being executed
    protected void pnlGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // Every column is hidden first, and initializeGrid then shows only the eleven named keys;
        // any other data column stays hidden.
        pnlGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row,
                                "Panel",
                                "Device Name",
                                "Pnl Address",
                                "Enable",
                                "Workstation",
                                "ComPort",
                                "Is Interactive",
                                "No Repeat Fail",
                                "Buffer Size",
                                "Dialup Node",
                                "Last Edit");
        // Column sizes are made equal only after visibility and order are set.
        pnlGrid.MakeEqualSizeColumun(e.Row);
    }

    // This event fires only when there is a postback
    protected void pnlGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        // Paging and sort state are copied from the grid into the page properties before
        // SetDataBindings reads them; the page size is fixed at 15 here.
        WebDataGrid grd = pnlGrid.ConfigGrid;
        PageIndex = grd.Behaviors.Paging.PageIndex;
        Sort = grd.Behaviors.Sorting.Sort;
        KeepGridPageIndex(grd, "PnlGridPageIndex");
        PageSize = 15;

        // Runs on every grid data binding, reading the search mode left in the session by the
        // handlers below.
        SetDataBindings();
    }

    protected void pnlGrid_SelectedRowsChange(object sender, EventArgs e)
    {
    }

    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        // Each search handler only stores its mode and resets the grid to page 0 so a new result
        // starts on the first page; none of them loads data itself.
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
        WebDataGrid grd = pnlGrid.ConfigGrid;
        grd.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
        WebDataGrid grd = pnlGrid.ConfigGrid;
        grd.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
        WebDataGrid grd = pnlGrid.ConfigGrid;
        grd.Behaviors.Paging.PageIndex = 0;
    }

    #endregion //Events Handlers

    #region Helper Methods

    /// <summary>
    /// Builds the Name/Type table of fields offered to the advanced search; Type is the
    /// SearchCategoryType name as text, such as "Numeric" or "Boolean".
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable dtFields = new DataTable();
        DataColumn dataColumn = new DataColumn("Name", typeof(System.String));
        DataColumn dataColumn1 = new DataColumn("Type", typeof(System.String));

        dtFields.Columns.Add(dataColumn);
        dtFields.Columns.Add(dataColumn1);

        DataRow dr = dtFields.NewRow();
        dr["Name"] = "Address";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "AGSize";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "LastUpdated";
        dr["Type"] = SearchCategoryType.Date.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "COMPort";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "CommPrior";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "CurrentPwd";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "DefaultCalendar";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "DegradeMode";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        // Bracketed because the field name contains a space, as DataColumn expression syntax
        // requires.
        dr["Name"] = "[Description Text]";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "DeviceID";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "DwnLoadPrior";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Elevators";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Enabled";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Flag";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Interactive";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Location";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "MapID";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "MaxAlp";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "MaxEvt";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "ModemPrior";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "TELRATIXPanel";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "NoFail";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Node";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "PnlNo";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "PanelType";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Passwrd";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "PwrPrior";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Interactive";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "Schedules";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        dr = dtFields.NewRow();
        dr["Name"] = "XactSize";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dtFields.Rows.Add(dr);

        return dtFields;
    }

    /// <summary>
    /// Set the control text of the header section
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2,
      string column3, string column4, string column5,
      string column6, string column7, string column8, string column9, string column10)
    {
        // Each of the eleven keys that the row contains is unhidden, given a localized header and
        // placed at the visible index matching its parameter position (column0 at 0 through
        // column10 at 10); keys the row lacks are skipped.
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

    /// <summary>
    /// Fixed screen name used for the page-level security lookup.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Panels";
        }
    }

    /// <summary>
    /// Gets the access level.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Static and marked WebMethod, so it can be called as an ASP.NET page method from client
        // script. It starts from the page-level right; when an object ID is given and its
        // restriction level is above 0, SecurityExceptionLevel replaces that right. For example, a
        // restriction level of 0 keeps the page-level value.
        int currentsecurityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            int restrictLevel = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictLevel > 0)
                currentsecurityLevel = SecurityExceptionLevel;
        }
        return currentsecurityLevel;
    }
    #endregion //Helper Methods
 }
