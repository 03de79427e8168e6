/*
 * Serves a paged, searchable browser of time schedules and also handles AJAX delete requests. On
 * the first load the page caches the schedule grid table in session, fills the time-format
 * dropdown and shows all rows. Later requests rebind from that cached table whenever the grid asks
 * for data. SetDataBindings sorts, converts times, optionally filters and pages a copy of the
 * cached table. A request whose query string Type is AjaxDelete deletes through the controller,
 * drops the matching cached row and ends the response, while the static web methods give client
 * script the security level and the usage and delete checks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.Services;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Infragistics.Web.UI.GridControls;
using Infragistics.WebUI.WebDataInput;
using Telratix.Common;

public partial class Administration_Schedules_SchedulesBrowser : BasePage
{
    /// <summary>
    /// Set only by SetLanguageResource, which runs on the first, non-postback load; on postbacks
    /// these stay null.
    /// </summary>
    public string DeletePrompt { get; set; }
    public string OkToDelete { get; set; }
    public string NullValueCheck { get; set; }
    public string SuccessMessage { get; set; }

    /// <summary>
    /// Header text for the search panel; only CollapseMessage is applied here, to the panel group
    /// on the first load.
    /// </summary>
    public string CollapseMessage
    {
        get { return LanguageLoader.GetText("Web_SearchForSchedule") + @"   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage"); }
    }

    public string ExpandMessage
    {
        get { return LanguageLoader.GetText("Web_SearchForSchedule") + @"   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage"); }
    }

    public string IsUsedMessage { get; set; }

    private ScheduleController _controller;

    /// <summary>
    /// Fixed screen name that the static GetSecurityLevel web method passes to
    /// BasePage.GetSecurityLevel.
    /// </summary>
    private static String SecreenName
    {
        get { return "Time Schedules"; }
    }

    protected new void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_Schedules");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/sched.ico");
        // The same device type is used for the page security lookup and for the restriction check
        // inside DeleteRecord.
        ScreenDeviceType = 7;
        // DeleteRecord always ends the response, so for an AJAX delete nothing below this point
        // runs.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            DeleteRecord();
        }
        if (!IsPostBack)
        {
            // SetUpData must come first because it creates the _controller that LoadScheduleData
            // reads.
            SetUpData();
            LoadScheduleData();
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
            // Defaults the time format to index 1; the dropdown handler writes later choices to
            // session, so they last across requests.
            if (Session["SelectedIndex"] == null)
            {
                Session["SelectedIndex"] = 1;
            }
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());
            ViewState["ShowAll"] = true;
            SetLanguageResource();
        }
        // Edit and Delete start disabled on every request; security levels 4 and 6 also disable
        // New.
        SchedulesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit").Enabled = false;
        SchedulesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete").Enabled = false;
        var secLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        SchedulesToolbar.SecurityLevel = secLevel;
        if (secLevel == 4 || secLevel == 6)
        {
            SchedulesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew").Enabled = false;
        }
        SchedulesGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// Hides all columns and then calls InitializeGrid to reset
    /// the display names and visibility of the columns to be displayed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ScheudlesGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        SchedulesGrid.HideAllColumns(e.Row);
        InitializeGrid(e.Row, "No:", "Description Text", "Last Edit");
        SchedulesGrid.MakeEqualSizeColumun(e.Row);
    }

    protected void ScheudlesGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        var grid = SchedulesGrid.ConfigGrid;
        // Stores the grid's paging and sort state because SetDataBindings reads PageIndex, Sort
        // and PageSize.
        PageIndex = grid.Behaviors.Paging.PageIndex;
        Sort = grid.Behaviors.Sorting.Sort;
        KeepGridPageIndex(grid, "ScheGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    protected void btnFind_Click(object sender, ButtonEventArgs e)
    {
        // Turning ShowAll off makes the next binding apply GetWhereClause; Show All and Clear turn
        // it back on.
        SetGridPageIndex(0);
        ViewState["ShowAll"] = false;
    }

    protected void btnShowAll_Click(object sender, ButtonEventArgs e)
    {
        SetGridPageIndex(0);
        ViewState["ShowAll"] = true;
    }

    protected void btnClear_Click(object sender, ButtonEventArgs e)
    {
        // Clear also empties both search boxes before showing every row again.
        srcNo.Value = null;
        srcDesription.Value = null;
        SetGridPageIndex(0);
        ViewState["ShowAll"] = true;
    }

    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }

    private void SetGridPageIndex(Int32 pageIndex)
    {
        SchedulesGrid.ConfigGrid.Behaviors.Paging.PageIndex = pageIndex;
    }

    private void DeleteRecord()
    {
        var secLevel = GetSecurityLevel(Request.QueryString["caObjectID"], ScreenDeviceType);
        // The delete runs only when an id is supplied and the security level is not 4, 6 or 99.
        if (Request.QueryString["caObjectID"] != null && secLevel != 4 && secLevel != 6 && secLevel != 99)
        {
            _controller = new ScheduleController();
            var aGuid = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"]);
            _controller.DeleteItem(aGuid);
            _controller.PostSave();
            // Removes the row from the session cache too, so the next rebind from that cache no
            // longer shows it.
            if (Session["Schedule"] != null)
            {
                var dtSessionSch = (DataTable)Session["Schedule"];
                foreach (DataRow dr in dtSessionSch.Rows)
                {
                    // Rows already marked Deleted are skipped because reading their values throws;
                    // the loop stops at the first caObjectId that matches.
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        if (aGuid.ToString().Equals(MiscUtils.CheckNull("caObjectId", dr)))
                        {
                            dr.Delete();
                            break;
                        }
                    }
                }
                // AcceptChanges removes the row marked Deleted from the table, so later DataViews
                // over it no longer show it.
                dtSessionSch.AcceptChanges();
            }      

        }
        // Ends the response whether or not the delete ran.
        Response.End();
    }

    private void LoadScheduleData()
    {
        // Only the first table of the controller's DataSet is cached.
        Session["Schedule"] = _controller.GetGridData().Tables[0];
    }
    /// <summary>
    /// Adds a UTCTime datetime field to the resultset, filled from the
    /// Last Edit column, to be used for time conversion.
    /// </summary>
    /// <param name="dt">the resultset</param>
    private void FormatedResultSet(DataTable dt)
    {
        if (!dt.Columns.Contains("UTCTime"))
        {
            DataColumn dc = new DataColumn("UTCTime", typeof(DateTime));
            dt.Columns.Add(dc);
            foreach (DataRow dr in dt.Rows)
            {
                dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
            }
        }
    }

    /// <summary>
    /// The gridbinding.  Sets up the paging and the datagrid display size.
    /// </summary>
    private void SetDataBindings()
    {
        // Uses the session cache when it exists; otherwise it queries the controller without
        // storing the result.
        DataTable dtRes = null;        
        DataTable dt;
        if (Session["Schedule"] != null)
        {
            dt = (DataTable)Session["Schedule"];
        }
        else
        {
            _controller = new ScheduleController();
            dt = _controller.GetGridData().Tables[0];
        }
        var dv = new DataView(dt) { Sort = Sort };
        // ToTable returns a sorted copy, so the UTCTime column and the time-format changes never
        // touch the cached table.
        dt = dv.ToTable();
        FormatedResultSet(dt);
        DoSetTimeFormat(dt, Convert.ToInt16(Session["SelectedIndex"]), MiscUtils.GetUTCOffset);

        var dv2 = new DataView(dt);
        // A search filter is applied only when ShowAll is explicitly false; a missing ViewState
        // value shows every row.
        if (ViewState["ShowAll"] != null && !(bool)ViewState["ShowAll"])
        {
            dv2.RowFilter = GetWhereClause();
        }
        var count = dv2.ToTable().Rows.Count;
        if (count > 0)
        {
            // CopyToDataTable throws on an empty sequence, so the requested page is tested first.
            // With 20 rows and PageSize 15, PageIndex 1 skips 15 and takes 5. PageIndex 2 would
            // skip 30 and find nothing, so the first page is shown instead.
            if (dv2.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                dtRes = dv2.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
            else
            {
                var rs = dv2.ToTable().AsEnumerable();
                int grp = PageSize;
                dtRes = rs.Skip(0).Take(grp).CopyToDataTable();
            }
        }
        // An empty result still binds an empty table rather than null.
        if (dtRes == null)
        {
            dtRes = new DataTable();
        }
        SchedulesGrid.DataSet = dtRes;
        // The total count covers the filtered rows, not just the page; paging is enabled only when
        // they exceed one page (more than 15).
        SchedulesGrid.TotalRowCount = count;
        SchedulesGrid.EnabledPaging = count > PageSize;
    }

    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new ScheduleController();
        }
        if (_controller != null)
        {
            // Lets the controller trigger a rebind through its setDataBindings event; the
            // subscription is made only on the first load.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    /// <summary>
    /// This method sets the display text for the page controls based on the current language
    /// resource selected.
    /// </summary>
    private void SetLanguageResource()
    {
        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SuccessMessage = LanguageLoader.GetText("String_DeleteMessage");
        lblNo.Text = LanguageLoader.GetText("String_No");
        lblDescription.Text = LanguageLoader.GetText("String_Description_Text");
        btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
        btnClear.Text = LanguageLoader.GetText("String_Clear");
        btnShowAll.Text = LanguageLoader.GetText("String_Show_All");
        WebPanel1.Groups[0].Text = CollapseMessage;
        IsUsedMessage = LanguageLoader.GetText("String_All_Time_Schedule_references");
        OkToDelete = LanguageLoader.GetText("String_All_Time_Schedule_references");
    }

    /// <summary>
    /// Sets the visibility of the column to true and sets the visible index to the passed in int
    /// Sets the display name of the column to the App String that was passed in
    /// </summary>
    /// <param name="gr"></param>
    /// <param name="column0"></param>
    /// <param name="column1"></param>
    /// <param name="column3"></param>
    private void InitializeGrid(GridRecord gr, string column0, string column1, string column3)
    {
        // Columns are found by the given keys, but the header texts come from fixed language keys,
        // and the visible order is set to 0, 1 and 2.
        var item0 = gr.Items.FindItemByKey(column0);
        if (item0 != null)
        {
            item0.Column.Hidden = false;
            item0.Column.Header.Text = LanguageLoader.GetText("String_No");
            item0.Column.VisibleIndex = 0;
        }

        var item1 = gr.Items.FindItemByKey(column1);
        if (item1 != null)
        {
            item1.Column.Hidden = false;
            item1.Column.Header.Text = LanguageLoader.GetText("String_Description_Text");
            item1.Column.VisibleIndex = 1;
        }

        var item3 = gr.Items.FindItemByKey(column3);
        if (item3 != null)
        {
            item3.Column.Hidden = false;
            item3.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            item3.Column.VisibleIndex = 2;
        }
    }

    private string GetWhereClause()
    {
        var whereClause = string.Empty;
        int number;
        // The number criterion is used only when srcNo parses as an int. Single quotes in the
        // description are doubled to keep the RowFilter literal intact, and LIKE with a trailing %
        // gives a prefix match. For example, 12 and O'Hare give [No:]=12 AND [Description Text]
        // like 'O''Hare%'.
        var hasNumber = int.TryParse(Convert.ToString(srcNo.Value), out number);
        var description = srcDesription.Text.Trim().Replace("'", "''");
        if (hasNumber && !string.IsNullOrEmpty(description))
        {
            whereClause += "[No:]=" + number + " AND [Description Text] like '" + description + "%'";
        }
        else if (hasNumber)
        {
            whereClause += "[No:]=" + number;
        }
        else if (!string.IsNullOrEmpty(description))
        {
            whereClause += "[Description Text] like '" + description + "%'";
        }
        return whereClause;
    }

    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen-wide level; any restriction above zero on the given object
        // replaces it with SecurityExceptionLevel.
        var securitylevel = BasePage.GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId) && BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            securitylevel = SecurityExceptionLevel;
        }
        return securitylevel;
    }

    [WebMethod]
    public static bool CheckUseTimeSch(int TzNo)
    {
        var queryParamList = new VelriRex.KnownObjects.QueryParamList();
        queryParamList.AddParam("Calendar", DbType.Int32, TzNo);

        // Reports the schedule as used when ScheduleUsages returns at least one row for TzNo.
        var dt = ClientData.ScheduleUsages(TzNo, true);
        if (dt != null && dt.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }

    [WebMethod]
    public static bool IsOkToDeleteTz(int timeZoneNo)
    {
        // Returns the controller's OkToDelete result for the given number.
        var controller = new ScheduleController();
        var delResult = controller.OkToDelete(timeZoneNo);
        return delResult;
    }
}
