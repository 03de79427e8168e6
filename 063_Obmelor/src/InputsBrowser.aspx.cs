/*
 * Lists input devices in a paged, sortable grid with quick and advanced search, and also answers
 * AJAX delete requests sent to the same page. Page_Load handles an AJAX delete first: it checks
 * security, deletes through InputController, drops the row from the DataTable cached in
 * Session["InputTime"], then ends the response. Otherwise it sets up the title, search controls
 * and toolbar buttons from the user's security level. The search handlers only store a search type
 * in Session["DeviceSearchType"] and reset the grid to page 0. The grid's custom data binding
 * event reads paging and sort state and calls SetDataBindings, which loads rows by that search
 * type, caches them with a UTCTime column and hands one page to the grid.
 */
using System;
using System.Data;
using System.Linq;

public partial class Configuration_Input_InputsBrowser : BasePage
{
    /// <summary>
    /// Created by SetUpData when still null, and replaced with a new instance by the AJAX delete
    /// branch and by SetDataBindings.
    /// </summary>
    private InputController _Controller;

    /// <summary>
    /// These localized strings stay empty until SetLanguageResource runs, which Page_Load does only
    /// on the first, non-postback request.
    /// </summary>
    public string DeletePrompt { get { return deletePrompt; } set { deletePrompt = value; } }
    public string NullValueCheck { get { return nullValueCheck; } set { nullValueCheck = value; } }
    public string SelectRowMessage { get { return selectRowMessage; } set { selectRowMessage = value; } }
    public string SuccessMessage { get { return successMessage; } set { successMessage = value; } }
    public string CollapseMessage { get { return collapseMessage; } set { collapseMessage = value; } }
    public string ExpandMessage { get { return expandMessage; } set { expandMessage = value; } }

    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;

    private void SetLanguageResource()
    {
        deletePrompt = VelriRex.Languages.LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = VelriRex.Languages.LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = VelriRex.Languages.LanguageLoader.GetText("Web_SelectRowMessage");
        // Joins the input label, a literal separator and the delete message into one string.
        successMessage = VelriRex.Languages.LanguageLoader.GetText("String_Input") + " " + ":# " + VelriRex.Languages.LanguageLoader.GetText("String_DeleteMessage");
        // The expand and collapse texts share the advanced-search label and differ only in the
        // header message after the three spaces.
        collapseMessage = VelriRex.Languages.LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + VelriRex.Languages.LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = VelriRex.Languages.LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + VelriRex.Languages.LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The master page must contain a Label with ID pageName; otherwise the as-cast yields null
        // and the next line throws.
        var pLable = (Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label);
        pLable.Text = Title = VelriRex.Languages.LanguageLoader.GetText("String_Input") + " " + VelriRex.Languages.LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Inputs.ico");
        
        // AJAX delete path: it must finish before the normal page setup below, because it ends the
        // response either way.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            if (Request.QueryString["caObjectID"] != null)
            {
                _Controller = new InputController();
                // GuidConverter throws on text that is not a valid GUID, so a malformed caObjectID
                // fails here before any delete.
                Guid caObjectID = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // Passes 3, the same screen device type that Page_Load assigns to
                // ScreenDeviceType, and a non-empty ID, so the object-level restriction check in
                // GetSecurityLevel also runs.
                int deleteSecurityLevel = GetSecurityLevel(caObjectID.ToString(), 3);
                // Levels 4, 6 and 99 end the response here, so DeleteItem is never reached for
                // those users.
                if (deleteSecurityLevel == 4 || deleteSecurityLevel == 6 || deleteSecurityLevel == 99)
                    this.Response.End();
                _Controller.DeleteItem(caObjectID);
                
                // Keeps the cached grid table in step with the deletion, so the deleted row is no
                // longer in Session["InputTime"].
                if (Session["InputTime"] != null)
                {
                    var dt = Session["InputTime"] as DataTable;
                    var dr = dt.Select("caObjectID = '" + caObjectID + "'");
                    if (dr.Length > 0)
                    {
                        // Delete only marks the row; AcceptChanges then removes it from the table
                        // for good.
                        dr[0].Delete();
                        dt.AcceptChanges();
                    }
                }
            }
            // Reached with or without caObjectID, so a delete request never runs the normal page
            // setup.
            this.Response.End();
        }

        QuickSearch1.DeviceLabelId = VelriRex.Languages.LanguageLoader.GetText("String_Input") + " " + VelriRex.Languages.LanguageLoader.GetText("String_ID");
        ScreenDeviceType = 3;
        SetUpData();

        // The advanced search control and the localized strings are set only on the first request.
        if (!this.IsPostBack)
        {
            ucAdvancedSearch.ScreenDeviceType = this.ScreenDeviceType;
            SetLanguageResource();
            this.SearchPanel.Groups[0].Text = ExpandMessage;
        }

        // Edit and Delete start disabled on every request.
        this.InputToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit").Enabled = false;
        this.InputToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete").Enabled = false;

        // An empty object ID skips the restriction check, so this is the screen-level security
        // value only.
        int configerSecurityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        this.InputToolbar.SecurityLevel = configerSecurityLevel;

        // New is disabled for security levels 4 and 6, and also below when no panel is configured.
        if (configerSecurityLevel == 4 || configerSecurityLevel == 6)
            this.InputToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;

        if (!Obmelor.Web.Controllers.PanelController.IsAnyPanelConfigured())
            this.InputToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;

        InputGrid.EmptyRowTemplateMsg = VelriRex.Languages.LanguageLoader.GetText("Mapping_SearchResult");
    }

    private void SetUpData()
    {
        if (_Controller == null)
            _Controller = new InputController();
    }

    /// <summary>
    /// This method is used to call appropriate method in controller to retrieve required dataset.
    /// </summary>
    private void SetDataBindings()
    {
        // Builds the grid source from the search type in session; the three search handlers set
        // that value and reset the page index.
        _Controller = new InputController();
        DataTable dt = new DataTable();
        DataView dv = new DataView();
        DataTable dtblPaged = new DataTable();
        string strFilterString = string.Empty;
        Int32 totalRowCount = 0;

        // No stored search type is treated as None, the unfiltered listing.
        var deviceSearchType = Session["DeviceSearchType"] == null
                                   ? Obmelor.Web.Enums.DeviceSearchType.None
                                   : (Obmelor.Web.Enums.DeviceSearchType)Session["DeviceSearchType"];
        switch (deviceSearchType)
        {
            case Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch:
                dt = _Controller.GetGridData().Tables[0];
                // Sorting goes through a DataView and ToTable, so dt becomes a new sorted copy in
                // the grid's current Sort order.
                dt = new DataView(dt) { Sort = Sort }.ToTable();
                // Stores the full, unfiltered table in session before the quick-search filter is
                // applied below.
                formatedResultSet(dt);
                // GetData passes the table just stored in session, which is the same object as dt,
                // to DoSetTimeFormat.
                GetData();
                dv = new DataView(dt);
                strFilterString = QuickSearch1.QuickSearchString;
                if (!string.IsNullOrEmpty(strFilterString))
                {
                    dv.RowFilter = strFilterString;
                    if (dv != null)
                    {
                        // The total is counted after RowFilter, so paging reflects only the
                        // matching rows.
                        totalRowCount = dv.ToTable().Rows.Count;
                        // If the current page is past the filtered rows, the first page is shown
                        // instead. Example: PageSize 15, 20 matches and PageIndex 2 skip 30 rows
                        // and find none, so rows 0 to 14 are used. With zero matches dtblPaged
                        // stays an empty table with no columns.
                        if (totalRowCount > 0)
                            dtblPaged = dv.ToTable().AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).FirstOrDefault<DataRow>() != null ?
                                dv.ToTable().AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).CopyToDataTable<DataRow>() :
                                dv.ToTable().AsEnumerable().Skip<DataRow>(0 * PageSize).Take<DataRow>(PageSize).CopyToDataTable<DataRow>();
                        dv = new DataView(dtblPaged);
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    totalRowCount = dt.Rows.Count;
                    // Unlike the filtered case, there is no fallback here: a page index past the
                    // end leaves dtblPaged as an empty table.
                    if (dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).FirstOrDefault<DataRow>() != null)
                        dtblPaged = dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).CopyToDataTable<DataRow>();
                    dv = new DataView(dtblPaged);
                }
                break;
            case Obmelor.Web.Enums.DeviceSearchType.QuickShowAll:
                dt = _Controller.GetGridData().Tables[0];
                dt = new DataView(dt) { Sort = Sort }.ToTable();
                formatedResultSet(dt);
                GetData();
                totalRowCount = dt.Rows.Count;
                if (dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).FirstOrDefault<DataRow>() != null)
                    dtblPaged = dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).CopyToDataTable<DataRow>();

                dv = new DataView(dtblPaged);
                // With both quick-search fields empty, both buttons are disabled and the button
                // text asks for search criteria.
                if (String.IsNullOrEmpty(QuickSearch1.DeviceID) && String.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = VelriRex.Languages.LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;
            case Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch:
                strFilterString = ucAdvancedSearch.AdvancedSearchString;
                string strEntityShortName = _Controller.GetDataItemName;
                string errorString = null;
                bool isReport = false;
                if (!string.IsNullOrEmpty(strFilterString))
                {
                    try
                    {
                        // isReport is false and errorString is passed by ref for the controller to
                        // fill.
                        dt = _Controller.GetWhereResultSet(strEntityShortName, strFilterString, ref errorString, isReport).Tables[0];
                        dt = new DataView(dt) { Sort = Sort }.ToTable();
                    }
                    catch (InvalidExpressionException)
                    {

                    }
                    // When GetWhereResultSet throws InvalidExpressionException, dt is still the
                    // empty table created at the start of the method, so this block runs with zero
                    // rows and the grid shows nothing.
                    if (dt != null)
                    {
                        formatedResultSet(dt);
                        GetData();
                        totalRowCount = dt.Rows.Count;
                        if (totalRowCount > 0)
                            dtblPaged = dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).FirstOrDefault<DataRow>() != null ?
                                dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).CopyToDataTable<DataRow>() :
                                dt.AsEnumerable().Skip<DataRow>(0 * PageSize).Take<DataRow>(PageSize).CopyToDataTable<DataRow>();

                        dv = new DataView(dtblPaged);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced filter falls back to the full, sorted listing.
                    dt = _Controller.GetGridData().Tables[0];
                    dt = new DataView(dt) { Sort = Sort }.ToTable();
                    formatedResultSet(dt);
                    GetData();
                    totalRowCount = dt.Rows.Count;
                    if (dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).FirstOrDefault<DataRow>() != null)
                        dtblPaged = dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).CopyToDataTable<DataRow>();

                    dv = new DataView(dtblPaged);
                }

                break;
            case Obmelor.Web.Enums.DeviceSearchType.None:
                dt = _Controller.GetGridData().Tables[0];
                dt = new DataView(dt) { Sort = Sort }.ToTable();
                // When opened from a live event with an object ID, the listing narrows to rows
                // whose caObjectId matches as text; if none match, the full table is kept.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    var fromLiveEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    var caObjectId = Request.QueryString["caObjectId"].ToString();
                    var filteredData = dt.AsEnumerable().Where(x => x["caObjectId"].ToString() == caObjectId);
                    if (filteredData.Any())
                        dt = filteredData.CopyToDataTable();

                }
                formatedResultSet(dt);
                GetData();
                totalRowCount = dt.Rows.Count;
                if (dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).FirstOrDefault<DataRow>() != null)
                    dtblPaged = dt.AsEnumerable().Skip<DataRow>(this.PageIndex * PageSize).Take<DataRow>(PageSize).CopyToDataTable<DataRow>();

                dv = new DataView(dtblPaged);
                QuickSearch1.ShowAllButtonEnabled = false;

                break;
        }

        // Paging turns on only when rows exceed one page, e.g. 16 rows with PageSize 15.
        InputGrid.DataSet = dv;
        InputGrid.TotalRowCount = totalRowCount;
        InputGrid.EnabledPaging = totalRowCount > PageSize ? true : false;
    }

    /// <summary>
    /// Adds a UTCTime column filled from "Last Edit" and caches the table in session. Each caller
    /// passes a fresh table from ToTable or CopyToDataTable, so the column is never added twice to
    /// the same table.
    /// </summary>
    private void formatedResultSet(DataTable ds)
    {
        DataColumn dcolUTCTime = new DataColumn("UTCTime", typeof(DateTime));
        ds.Columns.Add(dcolUTCTime);

        foreach (DataRow dr in ds.Rows)
        {
            dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
        }
        // This cached table is what GetData formats and what the AJAX delete removes rows from.
        Session["InputTime"] = ds;
    }

    private void GetData()
    {
        if (Session["InputTime"] != null)
        {
            var utcTimeDS = (DataTable)Session["InputTime"];
            // Convert.ToInt16 turns a missing SelectedIndex into 0.
            DoSetTimeFormat(utcTimeDS, (int)Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);
        }
    }

    protected void QuickSearch1_TimeFormat(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Runs for each grid row: every column is hidden, then only the listed keys are shown again.
    /// </summary>
    protected void InputGrid_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        // Hide the all columns first.  Many of the columns will be hidden anyway.
        InputGrid.HideAllColumns(e.Row);

        // These keys must match the column names of the bound DataTable; any key not found stays
        // hidden.
        initializeGrid(e.Row, "Input", "Device Name", "Enabled", "NormOpen", "Supervised", "No Xact",
                              "Console Relay", "Enable Tz", "Delay", "Dialup", "Last Edit");

        InputGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Paging and sort state are read from the grid before SetDataBindings, which uses PageIndex,
    /// Sort and PageSize to slice and order the rows.
    /// </summary>
    protected void InputGrid_CustomDataBinding(object sender, Infragistics.Web.UI.GridControls.DataBindingEventArgs e)
    {
        Infragistics.Web.UI.GridControls.WebDataGrid grid = InputGrid.ConfigGrid;

        PageIndex = grid.Behaviors.Paging.PageIndex;
        Sort = grid.Behaviors.Sorting.Sort;

        KeepGridPageIndex(grid, "InpGridPageIndex");
        // PageSize is set here, before SetDataBindings runs, so every page holds at most 15 rows.
        PageSize = 15;

        SetDataBindings();
    }

    protected void InputGrid_SelectedRowsChange(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Only records the search type and resets to page 0; the rows are loaded when SetDataBindings
    /// next runs and reads this session value.
    /// </summary>
    protected void QuickSearch1_ApplySearch(object sender, System.EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch;
        Infragistics.Web.UI.GridControls.WebDataGrid grid = InputGrid.ConfigGrid;
        grid.Behaviors.Paging.PageIndex = 0;
    }

    protected void QuickSearch1_ShowAllData(object sender, System.EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickShowAll;
        Infragistics.Web.UI.GridControls.WebDataGrid grid = InputGrid.ConfigGrid;
        grid.Behaviors.Paging.PageIndex = 0;
    }

    protected void ucAdvancedSearch_ApplyFilter(object sender, System.EventArgs e)
    {
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch;
        Infragistics.Web.UI.GridControls.WebDataGrid grid = InputGrid.ConfigGrid;
        grid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Shows each keyed column with a localized header and a VisibleIndex equal to its parameter
    /// position. Headers come from fixed resource keys, not from the column names passed in, so
    /// reordering the arguments pairs columns with the wrong headers.
    /// </summary>
    private void initializeGrid(Infragistics.Web.UI.GridControls.GridRecord gr,
                                string column0,
                                string column1,
                                string column2,
                                string column3,
                                string column4,
                                string column5,
                                string column6,
                                string column7,
                                string column8,
                                string column9,
                                string column10)
    {
        Infragistics.Web.UI.GridControls.GridRecordItem gri;

        gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Input");
            gri.Column.VisibleIndex = 0;
        }

        gri = gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Device_Name");
            gri.Column.VisibleIndex = 1;
        }

        gri = gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enabled");
            gri.Column.VisibleIndex = 2;
        }

        gri = gr.Items.FindItemByKey(column3);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_NormOpen");
            gri.Column.VisibleIndex = 3;
        }

        gri = gr.Items.FindItemByKey(column4);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Supervised");
            gri.Column.VisibleIndex = 4;
        }

        gri = gr.Items.FindItemByKey(column5);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_No_Xact");
            gri.Column.VisibleIndex = 5;
        }

        gri = gr.Items.FindItemByKey(column6);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_Console_Relay");
            gri.Column.VisibleIndex = 6;
        }

        gri = gr.Items.FindItemByKey(column7);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_Enable_Tz");
            gri.Column.VisibleIndex = 7;
        }

        gri = gr.Items.FindItemByKey(column8);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_Delay");
            gri.Column.VisibleIndex = 8;
        }

        gri = gr.Items.FindItemByKey(column9);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Dialup");
            gri.Column.VisibleIndex = 9;
        }

        gri = gr.Items.FindItemByKey(column10);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Last_Edit");
            gri.Column.VisibleIndex = 10;
        }
    }

    private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType { get; set; }


    /// <summary>
    /// Screen key used for the base security lookup in GetSecurityLevel.
    /// </summary>
    private static string SecreenName => "Inputs";

    /// <summary>
    /// Exposed as a page web method so client script can query the level. It returns the
    /// screen-level value, or SecurityExceptionLevel when an object ID is given and that object has
    /// a restriction level above 0.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Calls the single-argument GetSecurityLevel overload with the screen name, not this
        // method recursively.
        var configerSecurityLevel = GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            var restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);

            if (restrictionLevel > 0)
                configerSecurityLevel = SecurityExceptionLevel;
        }
        return configerSecurityLevel;
    }
}
