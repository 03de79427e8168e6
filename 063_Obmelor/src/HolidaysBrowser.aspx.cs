/*
 * An ASP.NET Web Forms page lists holiday calendars in a paged, sortable grid, with a description
 * search and an AJAX delete path. On first load it caches the controller's grid table in session
 * under "Holiday". Each custom data binding then sorts a copy of that table, adds a UTCTime
 * column, applies the chosen time format, filters it when ShowAll is false, and cuts one page out
 * of it. A delete request arrives as Type=AjaxDelete, removes the record through the controller,
 * drops the matching row from the cached table and ends the response. Toolbar buttons follow the
 * security level and ClientData.UseHol.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Paging;
using ExtendedControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebDataInput;
using Infragistics.Web.UI.ListControls;
using Telratix.Common;

public partial class Administration_Holidays_HolidaysBrowser : BasePage
{
    /// <summary>
    /// Created per request by SetUpData, DeleteRecord or SetDataBindings; LoadHolidayData expects
    /// it to be set already.
    /// </summary>
    private HolidayController _controller;

    #region Properties
    /// <summary>
    /// This and the next three texts are only filled by SetLanguageResource, which runs only on a
    /// first load.
    /// </summary>
    public string DeletePrompt { get; set; }

    public string NullValueCheck { get; set; }

    public string SuccessMessage { get; set; }

    public string IsUsedMessage { get; set; }

    public string CollapseMessage
    {
        get { return LanguageLoader.GetText("Web_SearchForHolidays") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage"); }
    }

    public string ExpandMessage
    {
        get { return LanguageLoader.GetText("Web_SearchForHolidays") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage"); }
    }

    /// <summary>
    /// Screen key that the static GetSecurityLevel web method passes to the base security lookup.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Holidays";
        }
    }

    #endregion

    #region Events handling

    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = this.Title = LanguageLoader.GetText("String_Holidays");

        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Holidays.ico");

        // Set before any security check, because both the toolbar checks and DeleteRecord pass it
        // on.
        ScreenDeviceType = 14;

        // Checked before the IsPostBack branch; DeleteRecord ends the response, so nothing after
        // this runs for a delete request.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            DeleteRecord();
        }

        if (!IsPostBack)
        {
            LoadWorkstationSystemSettings();

            // Must run before LoadHolidayData, which uses the controller that SetUpData creates.
            SetUpData();

            LoadHolidayData();

            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);

            // Defaults the time format to index 1 and keeps the choice in session, so it survives
            // later first loads in the same session.
            if (Session["SelectedIndex"] == null)
                Session["SelectedIndex"] = 1;

            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());

            // Starts unfiltered; only btnFind turns filtering on.
            ViewState["ShowAll"] = true;

            SetLanguageResource();
        }

        ((NavItem)this.HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((NavItem)this.HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;

        // An empty object id gives the screen-level security only, without the per-object
        // restriction check.
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        HolidaysToolbar.SecurityLevel = securityLevel;

        // Levels 4 and 6 block creating; the same pair is checked again in SetDataBindings and
        // DeleteRecord.
        if (securityLevel == 4 || securityLevel == 6)
        {
            ((NavItem)this.HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }

        ((NavItem)this.HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Visible =
        ((NavItem)this.HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Visible =
            ClientData.UseHol();
            
        HolidaysGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }


    protected void HolidaysGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        HolidaysGrid.HideAllColumns(e.Row);
        InitializeGrid(e.Row, "CalendarNo", "Description", "Last Edit");
        HolidaysGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Paging and sort state is copied into the base properties here, because SetDataBindings reads
    /// PageIndex, PageSize and Sort to build the page.
    /// </summary>
    protected void HolidaysGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid grid = HolidaysGrid.ConfigGrid;
        PageIndex = grid.Behaviors.Paging.PageIndex;
        Sort = grid.Behaviors.Sorting.Sort;

        KeepGridPageIndex(grid, "HoliGridPageIndex");

        PageSize = 15;

        SetDataBindings();
    }

    /// <summary>
    /// The search buttons only set the flag; the filter itself is applied at the next data binding.
    /// </summary>
    protected void btnFind_Click(object sender, ButtonEventArgs e)
    {
        ViewState["ShowAll"] = false;
    }


    protected void btnShowAll_Click(object sender, ButtonEventArgs e)
    {
        ViewState["ShowAll"] = true;
    }

    protected void btnClear_Click(object sender, ButtonEventArgs e)
    {
        srcDesription.Value = null;

        ViewState["ShowAll"] = true;
    }

    /// <summary>
    /// Stored in session so SetDataBindings can read it and the next first load can restore it.
    /// </summary>
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, DropDownSelectionChangedEventArgs e)
    {
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }
    #endregion

    #region Method handler
    /// <summary>
    /// Method is used to delete recored.
    /// </summary>
    private void DeleteRecord()
    {
        // Without an object id nothing is deleted, but the response is still ended.
        if (Request.QueryString["caObjectID"] != null)
        {
            int securityLevel = GetSecurityLevel(Request.QueryString["caObjectID"].ToString(), ScreenDeviceType);
            // Levels 4, 6 and 99, or holidays not being in use, end the response without deleting.
            if (securityLevel == 4 || securityLevel == 6 || securityLevel == 99 || !ClientData.UseHol())
            {
                Response.End();
                return;
            }

            _controller = new HolidayController();

            Guid caObjectId = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
            _controller.DeleteItem(caObjectId);

            // update datasource
            if (Session["Holiday"] != null)
            {
                // Keeps the cached table in step with the database, so the next binding hides the
                // row without reloading everything.
                DataTable dt = (DataTable)Session["Holiday"];

                foreach (DataRow dr in dt.Rows)
                {
                    // Deleted rows are skipped because their field values can no longer be read;
                    // only the first match is removed.
                    if (dr.RowState != DataRowState.Deleted && caObjectId.ToString().Equals(MiscUtils.CheckNull("caObjectId", dr)))
                    {
                        dr.Delete();
                        break;
                    }
                }
                // AcceptChanges takes the deleted row out of the table for good.
                dt.AcceptChanges();
            }
        }
        Response.End();
    }
    
    /// <summary>
    /// Load all hoilday data and save into session
    /// </summary>
    private void LoadHolidayData()
    {
        // Only the first table of the returned DataSet is cached.
        Session["Holiday"] = _controller.GetGridData().Tables[0];
    }

    private void FormatedResultSet(DataTable dt)
    {
        // The guard stops a second UTCTime column from being added to a table that already has
        // one.
        if (!dt.Columns.Contains("UTCTime"))
        {
            DataColumn dtCol = new DataColumn("UTCTime", typeof(DateTime));
            dt.Columns.Add(dtCol);

            foreach (DataRow row in dt.Rows)
                row["UTCTime"] = Convert.ToDateTime(row["Last Edit"]);
        }
    }

    private void SetDataBindings()
    {
        DataTable dt = null;

        DataTable dtSource = null;

        if (Session["Holiday"] != null)
            dtSource = (DataTable)Session["Holiday"];
        else
        {
            _controller = new HolidayController();
            dtSource = _controller.GetGridData().Tables[0];
        }
        // Sorting through a DataView and ToTable works on a copy, so the cached session table
        // keeps its order and columns.
        dtSource = new DataView(dtSource) { Sort = Sort }.ToTable();

        FormatedResultSet(dtSource);

        DoSetTimeFormat(dtSource, (int)Convert.ToInt16(Session["SelectedIndex"]), MiscUtils.GetUTCOffset);
        DataView dv = new DataView(dtSource);

        // The filter is applied only when ShowAll has been explicitly set to false.
        if (ViewState["ShowAll"] != null && !(bool)ViewState["ShowAll"])
        {
            dv.RowFilter = GetWhereClause();
        }


        // Total is the filtered row count; the grid uses it for its row total and paging.
        int total = dv.ToTable().Rows.Count;
        if (total > 0)
        {
            // CopyToDataTable throws on an empty sequence, so the page is checked first. With
            // PageSize 15, PageIndex 2 and 20 rows, skipping 30 leaves nothing, so the first 15
            // rows are shown instead.
            if (((IEnumerable<DataRow>)dv.ToTable().AsEnumerable()).Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null) // check not null
                dt = ((IEnumerable<DataRow>)dv.ToTable().AsEnumerable()).Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
            else
                dt = ((IEnumerable<DataRow>)dv.ToTable().AsEnumerable()).Skip(0).Take(PageSize).CopyToDataTable();
        }

        if (dt == null)
            dt = new DataTable();

        HolidaysGrid.DataSet = dt;
        HolidaysGrid.TotalRowCount = total;

        // Paging is only enabled above 15 rows.
        HolidaysGrid.EnabledPaging = total > PageSize;
        // New is disabled once 5000 or more rows match, or at security level 4 or 6.
        int newSecurityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        ((NavItem)this.HolidaysToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled =
            total < 5000 && newSecurityLevel != 4 && newSecurityLevel != 6;
    }

    private void SetUpData()
    {
        if (_controller == null)
            _controller = new HolidayController();

        if (_controller != null)
        {
            // Lets the controller trigger this page's rebinding through its setDataBindings event.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    private void SetLanguageResource()
    {
        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SuccessMessage = LanguageLoader.GetText("String_DeleteMessage");
        IsUsedMessage = LanguageLoader.GetText("String_All_Holiday_references");

        lblDescription.Text = LanguageLoader.GetText("String_Description");
        btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
        btnClear.Text = LanguageLoader.GetText("String_Clear");
        btnShowAll.Text = LanguageLoader.GetText("String_Show_All");

        // The search panel's first group header starts with the collapse text.
        WebPanel1.Groups[0].Text = CollapseMessage;
    }

    /// <summary>
    /// Header texts and positions 0 to 2 follow the argument order, whatever the keys are; a key
    /// not found in the row is skipped.
    /// </summary>
    private void InitializeGrid(GridRecord gr, string column0, string column1, string column2)
    {
        GridRecordItem item = gr.Items.FindItemByKey(column0);

        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("HolidaysView_CalendarNo");
            item.Column.VisibleIndex = 0;
        }

        item = gr.Items.FindItemByKey(column1);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Description");
            item.Column.VisibleIndex = 1;
        }

        item = gr.Items.FindItemByKey(column2);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            item.Column.VisibleIndex = 2;
        }
    }

    /// <summary>
    /// Returns an empty clause when the search box is blank, which leaves the view unfiltered. For
    /// example, O'B% becomes [Description] LIKE 'O''B[%]%', a prefix match.
    /// </summary>
    private string GetWhereClause()
    {
        string whereClause = string.Empty;

        if (!string.IsNullOrEmpty(srcDesription.Text.Trim()))
        {
            whereClause = whereClause + "[Description] LIKE '" + EscapeFilterValue(srcDesription.Text.Trim()) + "%'";
        }

        return whereClause;
    }

    /// <summary>
    /// Wraps *, %, [ and ] in brackets so RowFilter LIKE treats them literally, and doubles single
    /// quotes so the string literal stays closed.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char ch in value)
        {
            if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                sb.Append('[').Append(ch).Append(']');
            else if (ch == '\'')
                sb.Append("''");
            else
                sb.Append(ch);
        }
        return sb.ToString();
    }
    #endregion

    #region WebMethod

    /// <summary>
    /// A non-empty object id with any positive restriction level replaces the screen level with
    /// SecurityExceptionLevel.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            int restrictLevel = GetRestrictionLevel(screenDeviceType, caObjectId);

            if (restrictLevel > 0)
            {
                securityLevel = SecurityExceptionLevel;
            }
        }

        return securityLevel;
    }

    /// <summary>
    /// Queries the GetUseHolidayCalendar result set for the calendar number and returns
    /// MiscUtils.GotData's verdict on it.
    /// </summary>
    [WebMethod]
    public static bool CheckUseHoliday(int CalendarNo)
    {
        var qpList = new QueryParamList();
        qpList.AddParam("Calendar", System.Data.DbType.Int32, CalendarNo);

        DataSet ds = ClientData.GetResultSet("GetUseHolidayCalendar", qpList);

        return MiscUtils.GotData(ds);
    }
    #endregion
}
