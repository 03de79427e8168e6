/*
 * Serves a holidays list page: a paged, sortable grid of holiday calendars with a description
 * prefix search, a time format choice and an AJAX delete path. The first full load creates the
 * controller, caches the holiday table in session and sets localized texts. Later grid binding
 * reads that cached table, sorts it, adds and formats a time column, filters it and cuts out one
 * page. Search state is kept in ViewState["ShowAll"], which the Find, Show All and Clear buttons
 * set, and the chosen time format index is kept in session. A request with Type=AjaxDelete deletes
 * a record, drops it from the cached table and ends the response before normal page processing.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.ComponentModel;
using Infragistics.Web.UI.GridControls;
using Telratix.Common;
using Infragistics.WebUI.WebDataInput;
using Obmelor.Web.Controllers;
using Infragistics.Web.UI.EditorControls;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Infragistics.Web.UI.ListControls;
using System.Web.Services;

public partial class Administration_Holidays_HolidaysBrowser : BasePage
{
    #region Member Fields

    /// <summary>
    /// Created by SetUpData or DeleteRecord, or by SetDataBindings when no cached table exists;
    /// LoadHolidayData assumes it is already set.
    /// </summary>
    HolidayController _controller;
    /// <summary>
    /// Filled only on the initial load by SetLanguageResource, so these texts are empty on
    /// postbacks.
    /// </summary>
    public string DeletePrompt { get; set; }
    public string NullValueCheck { get; set; }
    public string SuccessMessage { get; set; }
    public string IsUsedMessage { get; set; }
    public string CollapseMessage
    {
        // Joins two localized texts with three spaces; SetLanguageResource uses this as the search
        // panel heading.
        get { return LanguageLoader.GetText("Web_SearchForHolidays") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage"); }
    }

    public string ExpandMessage
    {
        get { return LanguageLoader.GetText("Web_SearchForHolidays") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage"); }
    }
    #endregion

    #region Events

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        
        ((MasterPage)this.Master).PageName.Text = base.Title = LanguageLoader.GetText("String_Holidays");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl(@"Images/Holidays.ico");

        // This value is passed to every security lookup on the page.
        ScreenDeviceType = 14;

        // An AJAX delete request is handled here before the normal page setup runs.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            int deleteSecurityLevel = GetSecurityLevel(Request.QueryString["caObjectID"], ScreenDeviceType);
            // Levels 4, 6 and 99, or holidays being off in client data, end the response without
            // deleting anything.
            if (deleteSecurityLevel == 4 || deleteSecurityLevel == 6 || deleteSecurityLevel == 99 || !ClientData.UseHol())
            {
                Response.End();
            }
            DeleteRecord();
        }

        if (!Page.IsPostBack)
        {
            // SetUpData must run before LoadHolidayData, because LoadHolidayData calls _controller
            // without creating it.
            LoadWorkstationSystemSettings();
            SetUpData();
            LoadHolidayData();
            BasePage.DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", this.cboTimeFormat);

            if (Session["SelectedIndex"] == null) 
            {
                // The stored index is read back by SetDataBindings as the time format passed to
                // DoSetTimeFormat.
                Session["SelectedIndex"] = 1; //Local time
            }
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());

            // With ShowAll true, SetDataBindings skips the description filter.
            ViewState["ShowAll"] = true;
            SetLanguageResource();
        }

        ((Infragistics.Web.UI.NavigationControls.NavItem)HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;

        //Security level for each user
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        this.HolidaysToolbar.SecurityLevel = securityLevel;

        // Edit and Delete above start disabled on every request; here New is also disabled for
        // these levels.
        if (securityLevel == 4 || securityLevel == 6) //Executive or operator level
        {
            ((Infragistics.Web.UI.NavigationControls.NavItem)HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }

        ((Infragistics.Web.UI.NavigationControls.NavItem)HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Visible = ((Infragistics.Web.UI.NavigationControls.NavItem)HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Visible = ClientData.UseHol();
        HolidaysGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    #endregion

    #region Holidays Grid Events

    protected void HolidaysGrid_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        // Every column is hidden first, so only the three columns that InitializeGrid re-shows
        // appear.
        HolidaysGrid.HideAllColumns(e.Row);
        
        InitializeGrid(e.Row, "CalendarNo", "Description", "Last Edit");

        HolidaysGrid.MakeEqualSizeColumun(e.Row);
    }

    #endregion

    #region Grid Events

    protected void HolidaysGrid_CustomDataBinding(object sender, Infragistics.Web.UI.GridControls.DataBindingEventArgs e)
    {
        var grid = HolidaysGrid.ConfigGrid;

        //Grid setting
        PageIndex = grid.Behaviors.Paging.PageIndex;
        // PageIndex and Sort are stored on the page so that SetDataBindings can use them.
        Sort = grid.Behaviors.Sorting.Sort;

        KeepGridPageIndex(grid, "HoliGridPageIndex");
        // PageSize is set before SetDataBindings, which uses it for slicing and for the paging
        // switch.
        PageSize = 15;
        SetDataBindings();
    }

    #endregion

    #region Find Button Events
    protected void btnFind_Click(object sender, ButtonEventArgs e)
    {
        // The grid's later rebind then applies GetWhereClause as a row filter.
        ViewState["ShowAll"] = false;
    } 
    #endregion

    #region Show All Button Events

    protected void btnShowAll_Click(object sender, ButtonEventArgs e)
    {
        ViewState["ShowAll"] = true;
    } 
    #endregion

    #region Clear Button Events
    protected void btnClear_Click(object sender, ButtonEventArgs e)
    {
        // Clearing the text also turns off filtering, so the full list is shown again.
        this.srcDesription.Value = null;
        ViewState["ShowAll"] = true;
    }
    #endregion

    #region Time Type Event
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, DropDownSelectionChangedEventArgs e)
    {
        // Kept in session so the choice survives later requests and SetDataBindings picks it up.
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }
    #endregion

    #endregion

    #region Methods

    private void DeleteRecord()
    {
        if (Request.QueryString["caObjectID"] != null)
        {
            _controller = new HolidayController();
            // A malformed caObjectID makes this conversion throw before any delete is made.
            Guid objId = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
            _controller.DeleteItem(objId);

            #region Delete from Holiday Grid
            // The cached table is what SetDataBindings binds from, so the deleted row is removed
            // here to keep the grid in step without reloading.
            if (Session["Holiday"] != null)
            {
                DataTable sessionTable = (DataTable)Session["Holiday"];
                foreach (DataRow dr in sessionTable.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        // Only the first matching row is deleted; rows already marked Deleted are
                        // skipped.
                        if (objId.ToString().Equals(MiscUtils.CheckNull("caObjectId", dr)))
                        {
                            dr.Delete();
                            break;
                        }
                    }
                }
                // Commits the deletion so the row leaves the cached table entirely.
                sessionTable.AcceptChanges();
            } 
            #endregion
        }
        // Ends the AJAX response here, so Page_Load does not go on to render the page.
        Response.End();
    }

    private void LoadHolidayData()
    {
        Session["Holiday"] = _controller.GetGridData().Tables[0];
    }

    private void FormatedResultSet(DataTable dt)
    {
        // The column is added only once per table; DataView.ToTable in SetDataBindings gives a new
        // table each time, so the cached table is not changed.
        if (!dt.Columns.Contains("UTCTime"))
        {
            DataColumn dc = new DataColumn("UTCTime", typeof(DateTime));
            dt.Columns.Add(dc);

            //Set UTCTime to convert to local time
            foreach (DataRow dr in dt.Rows)
            {
                // Copies Last Edit into UTCTime for DoSetTimeFormat to convert.
                dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
            }
        }
    }

    private void SetDataBindings()
    {
        DataTable dt = null;
        DataTable dataSource = null;

        if (Session["Holiday"] != null)
        {
            dataSource = (DataTable)Session["Holiday"];
        }
        else
        {
            _controller = new HolidayController();
            dataSource = _controller.GetGridData().Tables[0];
        }

        //For sorting purpose
        DataView dv = new DataView(dataSource);
        dv.Sort = Sort;

        // ToTable returns a sorted copy, which the steps below change in place of the session
        // table.
        dataSource = dv.ToTable();


        FormatedResultSet(dataSource);
        DoSetTimeFormat(dataSource, Convert.ToInt16(Session["SelectedIndex"]), MiscUtils.GetUTCOffset);

        DataView grdDv = new DataView(dataSource);
        if (ViewState["ShowAll"] != null && !(bool)ViewState["ShowAll"])
        {
            // Example: a search text of Bank gives [Description] LIKE 'Bank%', a prefix match.
            grdDv.RowFilter = GetWhereClause();
        }


        int recCnt = grdDv.ToTable().Rows.Count;

        if (recCnt > 0)
        {
            // If the requested page is past the end, the first page is shown instead. With 20 rows
            // and PageSize 15, page 1 gives rows 16 to 20, while page 2 skips 30 rows, finds none
            // and falls back to rows 1 to 15.
            if (grdDv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
            {
                dt = grdDv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
            }
            else
            {
                dt = grdDv.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
            }
        }

        // With no rows, the grid gets an empty table instead of null.
        if (dt == null)
        {
            dt = new DataTable();
        }

        HolidaysGrid.DataSet = dt;

        // The count is taken after filtering, so paging reflects search results; 16 matches with
        // PageSize 15 turns paging on.
        HolidaysGrid.TotalRowCount = recCnt;
        HolidaysGrid.EnabledPaging = recCnt > PageSize;

        int newSecurityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        // New stays enabled only below 5000 records and outside levels 4 and 6, overriding the
        // state set in Page_Load.
        bool isEnabled = (recCnt < 5000) && newSecurityLevel != 4 && newSecurityLevel != 6;
        ((Infragistics.Web.UI.NavigationControls.NavItem)this.HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = isEnabled;
    }

    private void SetUpData()
    {
        if (null == _controller) _controller = new HolidayController();
        if (null != _controller)
        {
            // The controller's setDataBindings event now rebinds the grid through SetDataBindings.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    private void SetLanguageResource()
    {
        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SuccessMessage = LanguageLoader.GetText("String_DeleteMessage");
        IsUsedMessage = LanguageLoader.GetText("String_All_Holiday_references");

        this.lblDescription.Text = LanguageLoader.GetText("String_Description");
        this.btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
        this.btnClear.Text = LanguageLoader.GetText("String_Clear");
        this.btnShowAll.Text = LanguageLoader.GetText("String_Show_All");
        WebPanel1.Groups[0].Text = this.CollapseMessage;
    }

    /// <summary>
    /// Keys that are not found are skipped, so a table without one of these columns still binds.
    /// </summary>
    private void InitializeGrid(GridRecord gr, string column0, string column1, string column2)
    {
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("HolidaysView_CalendarNo");
            gri.Column.VisibleIndex = 0;
        }

        gri = gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Description");
            gri.Column.VisibleIndex = 1;
        }

        gri = gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text =LanguageLoader.GetText("String_Last_Edit");
            gri.Column.VisibleIndex = 2;
        }

    }

    //Where Statement for Search
    private string GetWhereClause() 
    {
        string filter = string.Empty;

        if (!string.IsNullOrEmpty(this.srcDesription.Text.Trim()))
        {
            // The text is escaped and a trailing % is added, so the filter matches any description
            // starting with it.
            filter = filter + "[Description] LIKE '" + EscapeLikeValue(this.srcDesription.Text.Trim()) + "%'";
        }

        return filter;
    }

    /// <summary>
    /// Escapes text for a DataView LIKE pattern: wildcard and bracket characters are wrapped in
    /// brackets and quotes are doubled. For example, 50% becomes 50[%] and O'Hara becomes O''Hara.
    /// </summary>
    private static string EscapeLikeValue(string value)
    {
        var sb = new System.Text.StringBuilder(value.Length);
        foreach (char c in value)
        {
            if (c == '*' || c == '%' || c == '[' || c == ']')
                sb.Append('[').Append(c).Append(']');
            else if (c == '\'')
                sb.Append("''");
            else
                sb.Append(c);
        }
        return sb.ToString();
    }

    #endregion

    #region Web Methods

    private static string SecreenName
    {
        // Fixed screen key for the base security lookup in GetSecurityLevel.
        get { return "Holidays"; }
    }

    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen's level; if an object id is given and has a restriction level
        // above zero, SecurityExceptionLevel is used instead.
        var result = BasePage.GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId) && BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            result = SecurityExceptionLevel;
        }
        return result;
    }

    [WebMethod]
    public static bool CheckUseHoliday(int CalendarNo)
    {
        QueryParamList quryList = new QueryParamList();
        quryList.AddParam("Calendar", DbType.Int32, CalendarNo);

        // Runs the GetUseHolidayCalendar result set with the calendar number and returns whether
        // GotData finds data in it.
        DataSet ds = ClientData.GetResultSet("GetUseHolidayCalendar", quryList);
        return MiscUtils.GotData(ds);
    }
    #endregion
}
