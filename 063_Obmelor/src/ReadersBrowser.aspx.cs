/*
 * Code-behind for a page that lists reader devices in a paged grid. It offers quick and advanced
 * search, localized captions and a toolbar that depends on the security level. Page_Load first
 * serves an AJAX delete request and ends the response; otherwise it sets captions and toolbar
 * state. The grid's CustomDataBinding event calls SetDataBindings, which chooses a data source
 * from the search mode in Session["DeviceSearchType"]. The search event handlers only write that
 * mode and reset to page 0, and formatedResultSet caches the formatted table in
 * Session["ReaderTime"], which GetData formats and the AJAX delete trims.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;

using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using Obmelor.Web.Controllers;
using Infragistics.WebUI.Misc;
using Obmelor.Web.Enums;

using VelriRex.Languages;
using System.ComponentModel;
using System.Web.Security;
using System.Web.Profile;



public partial class Configuration_Readers_ReadersBrowser : BasePage

{
    /// <summary>
    /// Localized texts filled by SetLanguageResource on the first, non-postback load only. On
    /// postbacks they keep their empty-string start values unless a setter writes them.
    /// </summary>
    string deletePrompt = string.Empty;

    string nullValueCheck = string.Empty;

    string selectRowMessage = string.Empty;

    string selectExistMessage = string.Empty;

    string successMessage = string.Empty;

    string collapseMessage = string.Empty;
    string expandMessage = string.Empty;

  
    /// <summary>
    /// The controller is created on demand in several places, and SetDataBindings always replaces
    /// it with a fresh instance.
    /// </summary>
    ReaderController _controller;


    /// <summary>
    /// Public accessors over the text fields. The setters write the same fields that
    /// SetLanguageResource fills.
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


    void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        selectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        successMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        // The collapse and expand texts share the advanced-search label as a prefix, separated
        // from their suffix by three spaces, and differ only in that suffix.
        collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " +  LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage"); 
    }

    /// <summary>
    /// Raises the System.Web.UI.Control.Load event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The master page must contain a Label with ID pageName; otherwise the as-cast yields null
        // and setting Text throws. The same string also becomes the page Title.
        var title = Page.Master.FindControl("pageName") as Label;
        title.Text = Title = LanguageLoader.GetText("String_Reader") + " " + LanguageLoader.GetText("String_Browser");
        Master.ImagePageName.ImageUrl = ResolveClientUrl("Images/Reader.ico");

        // AJAX delete requests never reach the rest of Page_Load, because Response.End stops the
        // request both when caObjectID is missing and after the delete.
        if ((Request.QueryString["Type"] == "AjaxDelete"))
        {
            if (Request.QueryString["caObjectID"] != null)
            {
                _controller = new ReaderController();
                // A caObjectID that is not a valid GUID makes the converter throw before the
                // security check or the delete.
                Guid guid = (Guid)(TypeDescriptor.GetConverter(typeof(Guid)).ConvertFromString(Request.QueryString["caObjectID"].ToString()));
                // The object-level check passes the raw id with screen type 2. Levels 4, 6 or 99
                // end the response, so the delete below never runs for them.
                int deleteLevel = GetSecurityLevel(Request.QueryString["caObjectID"].ToString(), 2);
                if (deleteLevel == 4 || deleteLevel == 6 || deleteLevel == 99)
                    Response.End();
                _controller.DeleteItem(guid);
                // After the delete, the matching row is also removed from the table cached in
                // session so the cached copy matches. AcceptChanges turns the row's Deleted state
                // into actual removal from the collection.
                if (Session["ReaderTime"] != null)
                {
                    DataTable model = Session["ReaderTime"] as DataTable;
                    // The filter compares caObjectID with the Guid's string form quoted as a
                    // literal, and only the first match is deleted.
                    DataRow[] commandRow = model.Select("caObjectID = '" + guid + "'");
                    if (commandRow.Length > 0)
                    {
                        commandRow[0].Delete();
                        model.AcceptChanges();
                    }
                }
            }
            Response.End();
        }

        ScreenDeviceType = 2; //"Reader";


        // Captions and the advanced search field list are set only on the first load. The field
        // list comes from the controller's BuildFieldColumnDataTable, not the page's own method.
        if (!IsPostBack)
        {
            SetLanguageResource();
            SearchPanel.Groups[0].Text = ExpandMessage;
            QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Reader") + " " + LanguageLoader.GetText("String_ID");
            if (_controller == null) _controller = new ReaderController();
            if (_controller != null)
            {
                ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
                ucAdvancedSearch.AdvancedSearchFields = _controller.BuildFieldColumnDataTable();
            }
        }

        ((NavItem)(ReaderToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit"))).Enabled = false;
        ((NavItem)(ReaderToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete"))).Enabled = false;

        // Edit and Delete were just disabled on every request. New is disabled too at screen
        // security level 4 or 6, or when PanelController reports that no panel is configured.
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        ReaderToolbar.SecurityLevel = securityLevel;
        if (securityLevel == 4 || securityLevel == 6)
            ((NavItem)(ReaderToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew"))).Enabled = false;
        if (!PanelController.IsAnyPanelConfigured())
            ((NavItem)(ReaderToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew"))).Enabled = false;

        ReaderGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");

    }


   
    protected void ReaderGrid_ActiveRowChange(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Runs for each row. All columns are hidden first, then initializeGrid re-shows those of the
    /// eleven keys that exist, with localized headers and fixed positions, and finally the visible
    /// columns get equal widths. DoorType and SuppressOTLFormated are columns added by
    /// formatedResultSet.
    /// </summary>
    protected void ReaderGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        ReaderGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "Reader", "Device Name", "Enabled", "Ext Shunt", "Escort", "Rpt Bypass", "Byp Unlocks", "Rpt After Open", "SuppressOTLFormated", "DoorType", "Last Edit");
        ReaderGrid.MakeEqualSizeColumun(e.Row);
    }

    

    /// <summary>
    /// Triggered by a paging, sorting, filtering, or related operation, this event handler occurs before data is brought in from the dta
    /// source. When explicitly bound, the grid will trigger this event whenever the control is rebound.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ReaderGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        // Page index and sort are read from the grid before binding because SetDataBindings slices
        // and sorts the data itself. The page size is fixed at 15 after KeepGridPageIndex handles
        // the RdrGridPageIndex key.
        WebDataGrid wdg = ReaderGrid.ConfigGrid;

        PageIndex = wdg.Behaviors.Paging.PageIndex;
        Sort = wdg.Behaviors.Sorting.Sort;

        KeepGridPageIndex(wdg, "RdrGridPageIndex");
        PageSize = 15;

        SetDataBindings();
    }

    /// <summary>
    /// Hooks SetDataBindings to the controller's setDataBindings event, creating the controller
    /// first if needed. Each call adds one more subscription.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null) _controller = new ReaderController();

        if (_controller != null)
        {
            _controller.setDataBindings += new ReaderController.SetDataBindingsType(SetDataBindings);
        }
    }

    /// <summary>
    /// Builds one page of grid data for the current search mode. The source is sorted by Sort, then
    /// formatedResultSet and GetData run on the full table. Rows from PageIndex*PageSize onward are
    /// then copied, up to PageSize of them, into a new table; for example, PageIndex 2 with
    /// PageSize 15 takes rows 31 to 45.
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new ReaderController();

        // ds and dta start as empty tables, so a branch that finds no rows still binds an empty
        // view rather than null.
        DataTable ds = new DataTable();
        DataView dvw = new DataView();
        DataTable dta = new DataTable();
        string searchExpression = string.Empty;
        int total = 0;
        // The search mode is written to session by the search event handlers; a missing value
        // means None.
        DeviceSearchType seartType = Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"];

        switch (seartType)
        {
            
            case DeviceSearchType.QuickApplySearch:
                ds = _controller.GetGridData().Tables[0];
                ds = new DataView(ds) { Sort = Sort }.ToTable();
                formatedResultSet(ds);
                GetData();
                dvw = new DataView(ds);
                searchExpression = QuickSearch1.QuickSearchString;
                // The quick search string is applied as a DataView RowFilter expression over the
                // sorted, formatted table.
                if (!string.IsNullOrEmpty(searchExpression))
                {
                    dvw.RowFilter = searchExpression;
                    if (dvw != null)
                    {
                        total = dvw.ToTable().Rows.Count;
                        // When the requested page lies past the filtered rows, the first page is
                        // shown instead. For example, 20 matches with PageIndex 2 skip 30 rows,
                        // find nothing and fall back to rows 1 to 15. With zero matches, dta stays
                        // the empty table.
                        if (total > 0)
                            if (dvw.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                dta = dvw.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            else
                                dta = dvw.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                        dvw = new DataView(dta);
                        // After a non-empty quick search, the Show All and Search buttons are
                        // enabled and the button text is reset to the search label.
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    total = ds.Rows.Count;
                    // Without a filter, a page index past the end leaves dta empty rather than
                    // falling back to the first page.
                    if (ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        dta = ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    dvw = new DataView(dta);
                }
                break;
            case DeviceSearchType.QuickShowAll:
                ds = _controller.GetGridData().Tables[0];
                ds = new DataView(ds) { Sort = Sort }.ToTable();
                formatedResultSet(ds);
                GetData();
                total = ds.Rows.Count;
                if (ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    dta = ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                dvw = new DataView(dta);
                // After Show All, if both quick search inputs are empty, both buttons are disabled
                // and the search button shows the enter-criteria prompt.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;
            case DeviceSearchType.AdvancedSearch:
                // The advanced query goes through GetWhereResultSet against the controller's data
                // item name. wherStr is passed by reference and isOutputLog is false.
                searchExpression = ucAdvancedSearch.AdvancedSearchString;
                string _tableName = _controller.GetDataItemName;
                string wherStr = null;
                bool isOutputLog = false;
                if (!string.IsNullOrEmpty(searchExpression))
                {
                    try
                    {
                        ds = _controller.GetWhereResultSet(_tableName, searchExpression, ref wherStr, isOutputLog).Tables[0];
                        ds = new DataView(ds) { Sort = Sort }.ToTable();
                    }
                    catch (InvalidExpressionException)
                    { 
                    }
                    // An InvalidExpressionException from the query or the sort is swallowed. If
                    // the query itself failed, ds is still the empty starting table and the grid
                    // shows no rows; if only the sort failed, ds holds the unsorted result.
                    if (ds != null)
                    {
                        formatedResultSet(ds);
                        GetData();
                        total = ds.Rows.Count;
                        // This branch uses the same first-page fallback as the quick search when
                        // the page index is past the result.
                        if (total > 0)
                            if (ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                dta = ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            else
                                dta = ds.AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                        dvw = new DataView(dta);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced search string falls back to the full, sorted grid data.
                    ds = _controller.GetGridData().Tables[0];
                    ds = new DataView(ds) { Sort = Sort }.ToTable();
                    formatedResultSet(ds);
                    GetData();
                    total = ds.Rows.Count;
                    if (ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        dta = ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    dvw = new DataView(dta);
                }
                break;
            case DeviceSearchType.None:
                ds = _controller.GetGridData().Tables[0];
                ds = new DataView(ds) { Sort = Sort }.ToTable();
                // When both fromLiveEvent and caObjectId are in the query string, the table is
                // narrowed to rows whose caObjectId matches; if none match, the full table is
                // kept. fromLiveEvent must parse as a Boolean, or Convert.ToBoolean throws.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    var autoOpen = System.Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    var caObjectId = Request.QueryString["caObjectId"].ToString();
                    var obj = ds.AsEnumerable().Where(x => x["caObjectId"].ToString() == caObjectId);

                    if (obj.Any())
                        ds = obj.CopyToDataTable();

                }

                formatedResultSet(ds);
                GetData();
                total = ds.Rows.Count;
                if (ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    dta = ds.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                dvw = new DataView(dta);
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
            
        }


        // Only the current page is bound, while TotalRowCount carries the full count. Paging is
        // enabled only when rows exceed one page: 15 rows give no paging, while 16 give two pages.
        ReaderGrid.DataSet = dvw;
        ReaderGrid.TotalRowCount = total;
        ReaderGrid.EnabledPaging = total > PageSize;
     }

    /// <summary>
    /// Adds display columns to a freshly built table and fills them row by row: UTCTime from Last
    /// Edit, DoorType from the Type code, and a string copy of Suppress OTL. The table must not
    /// already have these columns, since adding a duplicate column name throws. The table then
    /// replaces any earlier one in Session["ReaderTime"].
    /// </summary>
    private void formatedResultSet(DataTable ds)
    {
        var dc = new DataColumn("UTCTime", typeof(DateTime));

        ds.Columns.Add(dc);
        if (ds.Columns.Contains("Type"))
        {
            var dc1 = new DataColumn("DoorType", typeof(string));
            ds.Columns.Add(dc1);
        }
        if (ds.Columns.Contains("Suppress OTL"))
        {
            var dc2 = new DataColumn("SuppressOTLFormated", typeof(string));
            ds.Columns.Add(dc2);
        }

        foreach (DataRow row in ds.Rows)
        {
            // Each row needs a Last Edit value that Convert.ToDateTime accepts, or the loop
            // throws.
            row["UTCTime"] = Convert.ToDateTime(row["Last Edit"]);

            if (ds.Columns.Contains("Type"))
                switch (row["Type"].ToString())
                {
                    case "0":
                        row["DoorType"] = LanguageLoader.GetText("String_Door");
                        break;
                    case "1":
                        row["DoorType"] = LanguageLoader.GetText("ReaderView_Elevator");
                        break;
                    case "2":
                        row["DoorType"] = LanguageLoader.GetText("ReaderView_BadgeViolator");
                        break;
                    case "3":
                        row["DoorType"] = LanguageLoader.GetText("ReaderView_Wireless");
                        break;
                    default: break;
                }
            // The copy goes into a column typed as string, which is what the grid shows under the
            // OTL header.
            if (ds.Columns.Contains("Suppress OTL"))
                row["SuppressOTLFormated"] = row["Suppress OTL"];
        }

        Session["ReaderTime"] = ds;
    }

    /// <summary>
    /// Passes the table cached by formatedResultSet to DoSetTimeFormat, along with the session's
    /// SelectedIndex and the client UTC offset from the quick search control. A missing
    /// SelectedIndex becomes 0, because Convert.ToInt16 returns 0 for null. Nothing happens if no
    /// table is cached.
    /// </summary>
    private void GetData()
    {
        if (Session["ReaderTime"] != null)
        {
            var datatable = (DataTable)Session["ReaderTime"];
            DoSetTimeFormat(datatable, (int)Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }
    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
       
    }

   
    protected void btnDelete_Click(object sender, EventArgs e)
    {
    }

   
    /// <summary>
    /// The search handlers only record the mode in session and move the grid to page 0. The grid's
    /// next data binding runs SetDataBindings, which reads that mode, so a new search always starts
    /// on its first page.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch; 
        WebDataGrid dataGrid = ReaderGrid.ConfigGrid;
        dataGrid.Behaviors.Paging.PageIndex = 0;
    }
	
	protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
        WebDataGrid dataGrid = ReaderGrid.ConfigGrid;
        dataGrid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
        WebDataGrid dataGrid = ReaderGrid.ConfigGrid;
        dataGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Builds a Name/Type table of searchable fields. Each field is tagged with the string name of
    /// a SearchCategoryType: Numeric, Date, Boolean or Text.
    /// </summary>
    DataTable BuildFieldColumnDataTable()
    {
        DataTable dt = new DataTable();
        DataColumn dc1 = new DataColumn("Name", typeof(string));
        DataColumn dc2 = new DataColumn("Type", typeof(string));
        dt.Columns.Add(dc1);
        dt.Columns.Add(dc2);

        DataRow dr = dt.NewRow();
        dr["Name"] = "Address";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "AGSize";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "LastUpdated";
        dr["Type"] = (SearchCategoryType.Date).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "COMPort";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "CommPrior";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "CurrentPwd";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "DefaultCalendar";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "DegradeMode";
        dr["Type"] = (SearchCategoryType.Boolean).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        // The name is written in brackets because it contains a space.
        dr["Name"] = "[Description Text]";
        dr["Type"] = (SearchCategoryType.Text).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "DeviceID";
        dr["Type"] = (SearchCategoryType.Text).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "DwnLoadPrior";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Elevators";
        dr["Type"] = (SearchCategoryType.Boolean).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Enabled";
        dr["Type"] = (SearchCategoryType.Boolean).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Flag";
        dr["Type"] = (SearchCategoryType.Boolean).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Interactive";
        dr["Type"] = (SearchCategoryType.Boolean).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Location";
        dr["Type"] = (SearchCategoryType.Text).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "MapID";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "MaxAlp";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "MaxEvt";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "ModemPrior";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "TELRATIXPanel";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "NoFail";
        dr["Type"] = (SearchCategoryType.Boolean).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Node";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "PnlRef";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "PanelType";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Passwrd";
        dr["Type"] = (SearchCategoryType.Boolean).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "PwrPrior";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Interactive";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["Name"] = "Schedules";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);


        dr = dt.NewRow();
        dr["Name"] = "XactSize";
        dr["Type"] = (SearchCategoryType.Numeric).ToString();
        dt.Rows.Add(dr);


        return dt;
    }

    /// <summary>
    /// For each of the eleven keys, in argument order, looks up the row's item. If it exists, its
    /// column is unhidden, given a localized header and placed at that argument's visible index,
    /// from column0 at 0 to column10 at 10. Headers come from fixed resource keys, so the key
    /// passed in only selects which column gets each slot. A missing key is skipped and stays
    /// hidden from HideAllColumns.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10)
    {
        GridRecordItem gi = gr.Items.FindItemByKey(column0);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("String_Reader");
            ((ControlDataField)(gi.Column)).VisibleIndex = 0;
        }

        gi = gr.Items.FindItemByKey(column1);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("String_Device_Name");
            ((ControlDataField)(gi.Column)).VisibleIndex = 1;
        }

        gi = gr.Items.FindItemByKey(column2);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("String_Enable");
            ((ControlDataField)(gi.Column)).VisibleIndex = 2;
        }

        gi = gr.Items.FindItemByKey(column3);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("ReaderView_Ext_Shunt");
            ((ControlDataField)(gi.Column)).VisibleIndex = 3;
        }

        gi = gr.Items.FindItemByKey(column4);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("String_Escort");
            ((ControlDataField)(gi.Column)).VisibleIndex = 4;
        }

        gi = gr.Items.FindItemByKey(column5);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("ReaderView_Rpt_Bypass");
            ((ControlDataField)(gi.Column)).VisibleIndex = 5;
        }

        gi = gr.Items.FindItemByKey(column6);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("String_Byp_Unlocks");
            ((ControlDataField)(gi.Column)).VisibleIndex = 6;
        }

        gi = gr.Items.FindItemByKey(column7);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("ReaderView_Rpt_After_Open");
            ((ControlDataField)(gi.Column)).VisibleIndex = 7;
        }

        gi = gr.Items.FindItemByKey(column8);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("ReaderView_OTL");
            ((ControlDataField)(gi.Column)).VisibleIndex = 8;
        }

        gi = gr.Items.FindItemByKey(column9);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("String_Type");
            ((ControlDataField)(gi.Column)).VisibleIndex = 9;
        }


        gi = gr.Items.FindItemByKey(column10);
        if (gi != null)
        {
            ((ControlDataField)(gi.Column)).Hidden = false;
            ((FieldCaption)(gi.Column.Header)).Text = LanguageLoader.GetText("String_Last_Edit");
            ((ControlDataField)(gi.Column)).VisibleIndex = 10;
        }
     

    }
    private DeviceSearchType GetDeviceSearchType { get; set; }

    /// <summary>
    /// Screen key used by GetSecurityLevel for the screen-wide security lookup.
    /// </summary>
    private static string SecreenName { get { return "Readers"; } }

    /// <summary>
    /// Returns the security level for the current screen. Used on the client side to enable/disable controls based on the security
    /// level.
    /// </summary>
    /// <param name="caObjectId"></param>
    /// <param name="screenDeviceType"></param>
    /// <returns></returns>
    [WebMethod]
   
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Marked as a static WebMethod, so client script can call it as a page method. It starts
        // from the screen-wide level for Readers; with a non-empty caObjectId, any positive
        // restriction level for that object replaces the result with SecurityExceptionLevel. An
        // empty id, as Page_Load passes for the toolbar, returns the screen level unchanged.
        int result = BasePage.GetSecurityLevel(SecreenName);
        if (!String.IsNullOrEmpty(caObjectId))
        {
            int restriction = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restriction > 0)
                result = SecurityExceptionLevel;
        }
        return result;
    }
}
