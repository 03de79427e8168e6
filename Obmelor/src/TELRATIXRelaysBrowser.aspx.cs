/*
 * Serves a page that lists relays in a grid, filters them by quick or advanced search, shows them
 * fifteen rows per page and deletes a row through an Ajax request. For a request whose query
 * string has Type=AjaxDelete, Page_Load deletes the record and ends the response. On other
 * requests it clears the stored search type on first load, loads localized texts and wires
 * SetDataBindings to the controller. The grid's custom data binding event copies the grid's page
 * and sort, then calls SetDataBindings, which picks a branch by the search type that the three
 * search handlers keep in session. Each branch stores the full result in session under
 * PersonalTime through formatedResultSet, formats its times through GetData, and gives the grid
 * one page plus the total row count.
 */
using System;
using System.Web.UI.WebControls;
using System.Linq;
using System.Web.Services;
using System.Web;
using VelriRex.BL.ClientDataHandler;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using Obmelor.Web.Enums;
using System.Data;
using System.Data.SqlClient;

public partial class Configuration_TELRATIX_TELRATIXRelaysBrowser : BasePage
{
    #region Property Declarations

    /// <summary>
    /// The message fields stay empty until SetLanguageResource fills them, which Page_Load does
    /// only on a first, non-postback load; on postbacks they keep their empty start value unless
    /// set through the public properties.
    /// </summary>
    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string selectExistMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;
        
    /// <summary>
    /// A new instance is created for each delete request, by SetUpData on first load, and again at
    /// the start of each SetDataBindings call, so values set on one instance do not carry into the
    /// next.
    /// </summary>
    private TELRATIXRelaysController _controller;
    private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType { get; set; }


    //Return the screen name for each device
    private static string SecreenName
    {
        // Fixed screen name that the web method and Page_Load both pass to
        // BasePage.GetSecurityLevel together with the device type.
        get { return "TELRATIX Relays"; }
    }

    #endregion
       
    #region User defined functions
    /// <summary>
    /// Expose the localized message fields; of these, this code reads back only ExpandMessage, as
    /// the first header text of the search panel group.
    /// </summary>
    public string DeletePrompt
    {
        get
        {
            return deletePrompt;
        }
        set { deletePrompt = value; }
    }

    public string NullValueCheck
    {
        get
        {
            return nullValueCheck;
        }
        set { nullValueCheck = value; }
    }
    public string SelectRowMessage
    {
        get
        {
            return selectRowMessage;
        }
        set { selectRowMessage = value; }
    }
    public string SelectExistMessage
    {
        get 
        { 
            return selectExistMessage; 
        }
        set {selectExistMessage = value;}
    }
    public string SuccessMessage
    {
        get
        {
            return successMessage;
        }
        set {successMessage = value;}
    }
    public string CollapseMessage 
    { 
        get { return collapseMessage;} 
        set { collapseMessage = value;} 
    }
    public string ExpandMessage 
    { 
        get { return expandMessage;} 
        set { expandMessage = value;} 
    }

    /// <summary>
    /// A page web method, so client script can ask for the security level of one record. It passes
    /// this screen's name, the record id and the device type to the base page. Page_Load calls it
    /// with the record id for a delete, and with an empty id for the page-wide level.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        //get security setting
        return BasePage.GetSecurityLevel(SecreenName,caObjectId, screenDeviceType);
    }
    #endregion

    /// <summary>
    /// Fills each message field from the language resources by key; Page_Load must call it before
    /// reading ExpandMessage, which is empty until then.
    /// </summary>
    private void SetLanguageResource()
    {
        // Set the API result message.
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        selectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        // Concatenating an empty string turns a null text into an empty one, so successMessage is
        // never null.
        successMessage = LanguageLoader.GetText("String_DeleteMessage") + "";

        /*expand + collapse on advanced search*/
        collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") +"   "+ LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        // The expand and collapse texts share the same prefix and three spaces and differ only in
        // the trailing text; the search panel starts with the expand text.
        expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }

    #region Override Events
    /// <summary>
    /// Runs on every request. It sets the title and icon, then answers a delete request and stops.
    /// On first load it checks the system setting, loads texts, wires data binding and fills the
    /// advanced search field list. On every load it sets up the toolbar and applies the page
    /// security level.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ((Label)Page.Master.FindControl("pageName")).Text = Title = LanguageLoader.GetText("String_TELRATIX_Relays") + ' ' + LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/telratix_new.ico");

        //Start L10 TELRATIX Ajax delete functions
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            // Deleted only where the page is shown (TELRATIX in use) and at a level that allows it: not read only or report (4, 6),
            // nor a record restricted to the operator (99).
            int deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), (int)DeviceType.TelratixRelays);
            // All three query values must be present as well; if any check fails nothing is
            // deleted, but the response still ends below, so the client gets an empty answer
            // either way.
            if (ClientData.UseTelratix() && deleteLevel != 4 && deleteLevel != 6 && deleteLevel != SecurityExceptionLevel &&
                Request.QueryString["caObjectID"] != null && Request.QueryString["panelType"] != null && Request.QueryString["panelNo"] != null)
            {
                this._controller = new TELRATIXRelaysController();
                // The id must parse as a GUID; a malformed value makes the converter throw before
                // anything is deleted.
                Guid _selectedRowCAObjectId = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // panelNo and panelType must be integer strings, or Convert.ToInt32 throws.
                this._controller.PnlNo = Convert.ToInt32(Request.QueryString["panelNo"].ToString());
                int panelType = Convert.ToInt32(Request.QueryString["panelType"].ToString());
                string errorMsg = string.Empty;

                // Looks up the limits for the panel type; on an error text or an empty table, the
                // Max values are not set on the controller, and the delete still goes ahead.
                DataTable dt = ClientData.TelratixAlarmPanelDef(panelType, ref errorMsg);
                if (string.IsNullOrEmpty(errorMsg))
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Only the first row is read, and all four limits are copied onto the
                        // controller before DeleteItem runs.
                        _controller.MaxUserNo = Convert.ToInt32(dt.Rows[0]["maxUsers"]);
                        _controller.MaxArea = Convert.ToInt32(dt.Rows[0]["maxAreas"]);
                        _controller.MaxZone = Convert.ToInt32(dt.Rows[0]["maxZones"]);
                        _controller.MaxRelay = Convert.ToInt32(dt.Rows[0]["maxRelays"]);
                    }
                }                

                //Execute the AJAX accordingly
                _controller.DeleteItem(_selectedRowCAObjectId);

                //Removing the deleted item from the Datatable
                if (Session["PersonalTime"] != null)
                {
                    // Removes the deleted row from the table cached in session, so the cache
                    // matches without a reload. Only the first match is removed, and AcceptChanges
                    // drops it from the table instead of keeping it marked as deleted.
                    DataTable dataPrs = Session["PersonalTime"] as DataTable;
                    // The filter compares the caObjectID column with the text form of the parsed
                    // GUID.
                    DataRow[] rows = dataPrs.Select("caObjectID = '" + _selectedRowCAObjectId + "'");

                    if (rows.Length != 0)
                    {
                        rows[0].Delete();
                        dataPrs.AcceptChanges();
                    }
                }
            }
            // Response.End stops the page here for every AjaxDelete request, whether or not the
            // delete ran, so none of the setup below runs.
            Response.End();
        }
        //End AJAX Delete Function

        ScreenDeviceType = (int)DeviceType.TelratixRelays;

        if (!IsPostBack)
        {
            // On first load the search type is cleared, so SetDataBindings starts in the default
            // branch.
            Session["DeviceSearchType"] = null;
            //Show the page according to system setting
            if (!ClientData.UseTelratix())
            {
                // Redirect to Card Holder Browser Page
                Response.Redirect("~/Access/Personnel/PersonnelSearch.aspx", true);
            }

            // Must run before ExpandMessage is read on the next line.
            SetLanguageResource();
            SearchPanel.Groups[0].Text = ExpandMessage;

            //QuickSearch
            this.QuickSearch1.DeviceLabelId = LanguageLoader.GetText("String_Relay_Number");
           
            //Set SQL data bindings
            SetUpData();

            //Build Field column data table for Advanced search
            ucAdvancedSearch.ScreenDeviceType = ScreenDeviceType;
            // The field list is built only on first load; the control receives each field name
            // with its search category.
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
        }

        //Page Toolbar 
        var toolbar = pnlToolbar.ConfigToolBar;
        ((Infragistics.Web.UI.NavigationControls.NavItem)toolbar.Items.FindDataMenuItemByKey("btnNew")).Visible = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)toolbar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)toolbar.Items.FindDataMenuItemByKey("btnDelete")).Visible = false;

        //get security setting
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);

        //page level security
        pnlToolbar.SecurityLevel = securityLevel;

        // Levels 4 and 6, which also block the Ajax delete, disable the New button; New is already
        // hidden above, so this changes only its enabled state.
        if (securityLevel == 4 || securityLevel == 6)
        {
            //disable the create new button.
            ((Infragistics.Web.UI.NavigationControls.NavItem)toolbar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }

        //Grid display if no item found
        gridAreas.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }
    #endregion

    /// <summary>
    /// Get data set and bind with controller and initialize
    /// </summary>
    private void SetUpData()
    {
        // Called only on first load. It makes sure a controller exists, then subscribes
        // SetDataBindings to its setDataBindings event so the controller can make the page rebind.
        if (_controller == null)
            _controller = new TELRATIXRelaysController();

        if (_controller != null)
            _controller.setDataBindings += SetDataBindings;
    }

    /// <summary>
    /// SQL dataset implementation based on applied search filter.
    /// </summary>
    private void SetDataBindings()
    {
        // Each call starts from a new controller and empty tables, so a branch that finds no rows
        // binds an empty view and a total of zero.
        _controller = new TELRATIXRelaysController();
        DataTable myDataTable = new DataTable();
        DataView myDataView = new DataView();
        DataTable myDataTableSubset = new DataTable();
        string newFilter = string.Empty;
        int rowCount = 0;

        // A missing session value means the default branch. The three search handlers set this
        // value and reset the grid to its first page before the grid's data binding calls this
        // method.
        Obmelor.Web.Enums.DeviceSearchType searchType = Session["DeviceSearchType"] == null ? Obmelor.Web.Enums.DeviceSearchType.None : (Obmelor.Web.Enums.DeviceSearchType)Session["DeviceSearchType"];
        //Check the search type
        switch (searchType)
        {
            //Quick apply
            case Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch:
                // Each branch that loads the full data sorts it by the grid's current sort
                // expression before any filtering or paging.
                myDataTable = _controller.GetGridData().Tables[0];
                myDataTable = new DataView(myDataTable) { Sort = Sort }.ToTable();
                // formatedResultSet must run before GetData, because GetData reads the table it
                // stores in session and applies the time format to it.
                formatedResultSet(myDataTable);

                //Call GetData upon the moment the page was loaded.
                GetData();

                myDataView = new DataView(myDataTable);

                // The quick search control supplies a DataView row filter expression; an empty one
                // falls through to listing every row.
                newFilter = QuickSearch1.QuickSearchString;

                if (!string.IsNullOrEmpty(newFilter))
                {
                    myDataView.RowFilter = newFilter;

                    if (myDataView != null)
                    {
                        // rowCount holds the filtered total, not the page size, so the grid can
                        // work out its page count.
                        rowCount = myDataView.ToTable().Rows.Count;

                        if (rowCount > 0)
                        {
                            // Paging example: with PageIndex 2 and PageSize 15, the first 30 rows
                            // are skipped and rows 31 to 45 are taken. If that page is empty, for
                            // example because a filter left only 20 rows, the first 15 rows are
                            // shown instead.
                            if (myDataView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                myDataTableSubset = myDataView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            else
                                myDataTableSubset = myDataView.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                        }

                        myDataView = new DataView(myDataTableSubset);
                        // After a filter runs, both buttons are enabled and the button shows its
                        // normal search text.
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                else
                {
                    rowCount = myDataTable.Rows.Count;
                    // Without a filter, a page past the end leaves the subset empty; there is no
                    // fallback to the first page here.
                    if (myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        myDataTableSubset = myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                    myDataView = new DataView(myDataTableSubset);
                }


                break;

            // Quick Show All
            case Obmelor.Web.Enums.DeviceSearchType.QuickShowAll:
                myDataTable = _controller.GetGridData().Tables[0];
                myDataTable = new DataView(myDataTable) { Sort = Sort }.ToTable();
                formatedResultSet(myDataTable);
                //Call GetData upon the moment the page was loaded. 
                GetData();

                rowCount = myDataTable.Rows.Count;

                if (myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    myDataTableSubset = myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                myDataView = new DataView(myDataTableSubset);

                // When both quick search fields are empty after Show All, both buttons are
                // disabled and the button text asks for search criteria.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }


                break;

            //Advanced Search
            case Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch:
                // The advanced search string is sent to the controller as a where clause for the
                // controller's data item name, with isAccessSQLPrep left false.
                newFilter = ucAdvancedSearch.AdvancedSearchString;
                string dataItemName = _controller.GetDataItemName;
                string errorMessage = null;
                bool isAccessSQLPrep = false;

                if (!string.IsNullOrEmpty(newFilter))
                {
                    try
                    {
                        // A search that the data layer rejects comes back with an error text and no table.
                        DataSet found = _controller.GetWhereResultSet(dataItemName, newFilter, ref errorMessage, isAccessSQLPrep);
                        // A null result, or a set with no tables, leaves the empty table created
                        // at the start, so the grid shows no rows.
                        if (found != null && found.Tables.Count > 0)
                            myDataTable = new DataView(found.Tables[0]) { Sort = Sort }.ToTable();
                    }
                    catch (InvalidExpressionException ex)
                    {
                        // An invalid filter expression is caught, and its message is shown as the
                        // grid's empty-row text, just like an error text returned by the data
                        // layer.
                        errorMessage = ex.Message;
                    }

                    if (!string.IsNullOrEmpty(errorMessage))
                        gridAreas.EmptyRowTemplateMsg = errorMessage;
                    
                    if (myDataTable != null)
                    {
                        // The filtered result, even when empty, becomes the session cache and is
                        // paged with the same first-page fallback as the quick filter.
                        formatedResultSet(myDataTable);
                        GetData();

                        rowCount = myDataTable.Rows.Count;

                        if (rowCount > 0)
                        {
                            if (myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                                myDataTableSubset = myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
                            else
                                myDataTableSubset = myDataTable.AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                        }

                        myDataView = new DataView(myDataTableSubset);
                        // Show All is enabled after an advanced filter, just as after a quick
                        // filter.
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced search string lists every row, with no first-page
                    // fallback.
                    myDataTable = _controller.GetGridData().Tables[0];
                    myDataTable = new DataView(myDataTable) { Sort = Sort }.ToTable();
                    formatedResultSet(myDataTable);
                    //Call GetData upon the moment the page was loaded. 
                    GetData();

                    rowCount = myDataTable.Rows.Count;

                    if (myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        myDataTableSubset = myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                    myDataView = new DataView(myDataTableSubset);
                }


                break;

            //Default search
            case Obmelor.Web.Enums.DeviceSearchType.None:
                myDataTable = _controller.GetGridData().Tables[0];
                myDataTable = new DataView(myDataTable) { Sort = Sort }.ToTable();
                // When the page is opened from a live event with a record id, the grid is narrowed
                // to the matching row; if nothing matches, every row stays.
                if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["caObjectId"] != null)
                {
                    // fromLiveEvent must parse as a boolean, or Convert.ToBoolean throws.
                    bool isComponentEvent = Convert.ToBoolean(Request.QueryString["fromLiveEvent"].ToString());
                    String caObjectId = Request.QueryString["caObjectId"].ToString();

                        // Rows are compared by the text form of caObjectId, so the id in the query
                        // string must have the same case and format as the column's text.
                        var matchingCardRows = from matchingRows in myDataTable.AsEnumerable()
                                               where matchingRows["caObjectId"].ToString() == caObjectId
                                               select matchingRows;

                        if (matchingCardRows.Any())
                        {
                            // Filtering datatable with only the matching item
                            myDataTable = matchingCardRows.CopyToDataTable();
                        }
                }

                formatedResultSet(myDataTable);

                //Call GetData upon the moment the page was loaded. 
                GetData();

                rowCount = myDataTable.Rows.Count;

                if (myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    myDataTableSubset = myDataTable.AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();

                myDataView = new DataView(myDataTableSubset);
                // Show All is disabled in the default view, which already lists every row unless a
                // live event narrowed it.
                QuickSearch1.ShowAllButtonEnabled = false;



                break;
        }


        // The grid receives only the current page of rows, with the full total passed separately.
        gridAreas.DataSet = myDataView;
        gridAreas.TotalRowCount = rowCount;
    }

    /// <summary>
    /// Create new UTC to DataTable for user preference time zone
    /// </summary>
    /// <param name="dt">Input dataTable</param>
    private void formatedResultSet(DataTable dt)
    {
        // Adds a UTCTime column copied from Last Edit. The table must have a Last Edit column
        // convertible to DateTime, and a DBNull value makes Convert.ToDateTime throw. The table
        // must not already have a UTCTime column, or Columns.Add throws.
        DataColumn preferenceValue = new DataColumn("UTCTime", typeof(DateTime));
        dt.Columns.Add(preferenceValue);

        foreach (DataRow drow in dt.Rows)
        {
            drow["UTCTime"] = Convert.ToDateTime(drow["Last Edit"]);
        }

        // The same table object is stored in session, so later changes, such as removing a row
        // after a delete, act on it directly.
        Session["PersonalTime"] = dt;
    }

    /// <summary>
    /// Get data in which the selected clients. 
    /// </summary>
    private void GetData()
    {
        // Applies the base page time format to the cached table. It uses the index selected in
        // session, which is zero when missing because Convert.ToInt16 of null returns zero, and
        // the client UTC offset from the quick search control.
        if (Session["PersonalTime"] != null)
        {            
            DataTable myDataTable = (DataTable)Session["PersonalTime"];
            DoSetTimeFormat(myDataTable, Convert.ToInt16(Session["SelectedIndex"]), QuickSearch1.ClientUTCOffset);           
        }
    }

    #region QuickSearch

    protected void QuickSearch1_TimeFormat(object sender, System.EventArgs e)
    {
        //Future use
    }
    #endregion

    #region Web grid events

    /// <summary>
    /// Runs for each row: it hides every column, shows and renames only the five listed ones in a
    /// fixed order, then makes the column widths equal.
    /// </summary>
    protected void gridAreas_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {       
        //Hide all the column first so that we won't miss any out.
        gridAreas.HideAllColumns(e.Row);

        //In here we are trying change the field position and name.
        this.initializeGrid(e.Row, "Alarm Panel", "Relay Number", "Relay Name", "Configured", "Last Edit");

        gridAreas.MakeEqualSizeColumun(e.Row);
    }
    protected void gridAreas_CustomDataBinding(object sender, Infragistics.Web.UI.GridControls.DataBindingEventArgs e)
    {
        // Copies the grid's current page and sort into the base page properties that
        // SetDataBindings reads; PageSize is fixed at 15 before the call.
        Infragistics.Web.UI.GridControls.WebDataGrid grid = gridAreas.ConfigGrid;
        PageIndex = grid.Behaviors.Paging.PageIndex;
        Sort = grid.Behaviors.Sorting.Sort;

        KeepGridPageIndex(grid, "gridAreasPageIndex");

        PageSize = 15;
        SetDataBindings();

    }

    /// <summary>
    /// Triggered when users have clicked on Grid edit button or double clicked the grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gridAreas_SelectedRowsChange(object sender, System.EventArgs e)
    {
        //Future use
    }

    #endregion

    #region Advanced search

    /// <summary>
    /// Apply Advanced search.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ucAdvancedSearch_ApplyFilter(object sender, System.EventArgs e)
    {
        // Records the search type for the next data binding and returns the grid to its first
        // page, so the old page index does not point past the new result.
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.AdvancedSearch;

        this.gridAreas.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    #endregion


    #region Quick search
   
    /// <summary>
    /// Apply Search
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_ApplySearch(object sender, System.EventArgs e)
    {
        // Same pattern as the advanced filter: record the search type, then go back to the first
        // page.
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickApplySearch;
        this.gridAreas.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    /// <summary>
    /// Show All data.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_ShowAllData(object sender, System.EventArgs e)
    {
        // Records Show All as the search type and goes back to the first page.
        Session["DeviceSearchType"] = Obmelor.Web.Enums.DeviceSearchType.QuickShowAll;
        this.gridAreas.ConfigGrid.Behaviors.Paging.PageIndex = 0;
    }

    #endregion

    /// <summary>
    /// Build field column datatable that will be used for the Advanced Search
    /// Data bind Name and Type column.
    /// </summary>
    /// <returns></returns>
    private DataTable BuildFieldColumnDataTable()
    {
        // Returns a Name/Type table of the fields the advanced search may filter on, each typed by
        // the name of its search category enum value. [Description Text] is bracketed because the
        // field name contains a space.
        DataTable dtFilterColumns = new DataTable();
        DataColumn colName = new DataColumn("Name", typeof(System.String));
        DataColumn colType = new DataColumn("Type", typeof(System.String));

        dtFilterColumns.Columns.Add(colName);
        dtFilterColumns.Columns.Add(colType);

        // A row from NewRow is not part of the table until Rows.Add adds it, so each field needs
        // both calls.
        DataRow row = dtFilterColumns.NewRow();
        row["Name"] = "Address";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "AGSize";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "LastUpdated";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Date.ToString();
        dtFilterColumns.Rows.Add(row);
               
        row = dtFilterColumns.NewRow();
        row["Name"] = "COMPort";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "CommPrior";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "CurrentPwd";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "DefaultCalendar";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "DegradeMode";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "[Description Text]";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "DeviceID";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "DwnLoadPrior";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Elevators";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Enabled";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Flag";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Interactive";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Location";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Text.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "MapID";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "MaxAlp";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "MaxEvt";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "ModemPrior";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "TELRATIXPanel";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "NoFail";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Node";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "PnlNo";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);
            
        row = dtFilterColumns.NewRow();
        row["Name"] = "PanelType";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Passwrd";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Boolean.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "PwrPrior";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Interactive";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "Schedules";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);

        row = dtFilterColumns.NewRow();
        row["Name"] = "XactSize";
        row["Type"] = Obmelor.Web.Enums.SearchCategoryType.Numeric.ToString();
        dtFilterColumns.Rows.Add(row);




        return dtFilterColumns;
    }

    /// <summary>
    /// Initialize grid with specific column
    /// </summary>
    /// <param name="gr"></param>
    /// <param name="column0"></param>
    /// <param name="column1"></param>
    /// <param name="column2"></param>
    /// <param name="column3"></param>
    /// <param name="column4"></param>   
    private void initializeGrid(Infragistics.Web.UI.GridControls.GridRecord gr, String column0, String column1, String column2, String column3, String column4)
    {
        // Each key is looked up in the row's items, and a key missing from the data is skipped, so
        // its column stays hidden. Header texts come from the language resources rather than the
        // keys passed in, and visible indexes run from 0 to 4 in argument order.
        Infragistics.Web.UI.GridControls.GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            //Prepare for the first grid column.
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Alarm_Panel");
            gri.Column.VisibleIndex = 0;
        }

        gri = gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            //Prepare for the second grid column.
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Relay_Number");
            gri.Column.VisibleIndex = 1;
        }

        gri = gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            //Prepare for the third grid column.
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Relay_Name");
            gri.Column.VisibleIndex = 2;
        }

        gri = gr.Items.FindItemByKey(column3);
        if (gri != null)
        {
            //Prepare for the column 4th.
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("TelratixRelayView_Configured");
            gri.Column.VisibleIndex = 3;
        }

        gri = gr.Items.FindItemByKey(column4);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            gri.Column.VisibleIndex = 4;
        }
    }
}
