/*
 * Lists elevator servers in a paged grid that can be filtered by name or IP prefix, and also
 * answers an Ajax request that deletes one server. The server table comes from EleServerController
 * and is cached in Session["EleServers"]. SetDataBindings is hooked to the controller's
 * setDataBindings event and is also called directly from the grid's custom data binding. It reads
 * the cached table, adds a UTCTime column, applies the time format kept in
 * Session["SelectedIndex"], filters it when ViewState["ShowAll"] is false, and hands the grid one
 * page of rows. A successful Ajax delete also removes the row from the cached table, so later
 * bindings no longer show it.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelriRex.Languages;
using Telratix.Common;
using Infragistics.WebUI.WebDataInput;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using VelriRex.Logging;
using Obmelor.Web.Enums;
using Obmelor.Web.Controllers;
using System.Web.Services;

public partial class Configuration_Floors_EleServerBrowser : BasePage
{
    #region "Properties"

    private DeviceSearchType GetDeviceSearchType { get; set; }

    /// <summary>
    /// These message fields are filled by SetLanguageResource on the first request only; on
    /// postbacks they keep their empty defaults, because instance fields are rebuilt for each
    /// request and are not kept in ViewState.
    /// </summary>
    private string deletePrompt = string.Empty;
    public string DeletePrompt { get { return deletePrompt; } set { deletePrompt = value; } }

    private string nullValueCheck = string.Empty;
    public string NullValueCheck { get { return nullValueCheck; } set { nullValueCheck = value; } }

    private string selectRowMessage = string.Empty;
    public string SelectRowMessage { get { return selectRowMessage; } set { selectRowMessage = value; } }

    private string successMessage = string.Empty;
    public string SuccessMessage { get { return successMessage; } set { successMessage = value; } }

    private string collapseMessage = string.Empty;
    public string CollapseMessage { get { return collapseMessage; } set { collapseMessage = value; } }

    private string expandMessage = string.Empty;
    public string ExpandMessage { get { return expandMessage; } set { expandMessage = value; } }

    /// <summary>
    /// Screen key passed to the one-argument GetSecurityLevel overload inside the static web
    /// method.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "ElevatorServers".ToString();
        }
    }

    #endregion

    #region "Router property"
    private void SetLanguageResource()
    {

        lblServerName.Text = VelriRex.Languages.LanguageLoader.GetText("Elevator_ServerName");
        lblServerIP.Text = VelriRex.Languages.LanguageLoader.GetText("Elevator_ServerIP");
        deletePrompt = VelriRex.Languages.LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = VelriRex.Languages.LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = VelriRex.Languages.LanguageLoader.GetText("Web_SelectRowMessage");
        successMessage = VelriRex.Languages.LanguageLoader.GetText("String_DeleteMessage");
        // The collapse and expand texts share the same search heading, joined by three spaces to a
        // different suffix.
        collapseMessage = VelriRex.Languages.LanguageLoader.GetText("Web_SearchForElevatorServers") + "   " + VelriRex.Languages.LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = VelriRex.Languages.LanguageLoader.GetText("Web_SearchForElevatorServers") + "   " + VelriRex.Languages.LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }
    #endregion


    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // Only first requests are checked; a postback is never redirected here.
        if (!IsPostBack && !this.HasConfiguredSoftwareElevCtrl())
        {
            Response.Redirect("../../Access/Personnel/PersonnelSearch.aspx");
        }


    }
    private EleServerController _Controller;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        (Page.Master.FindControl("pageName") as Label).Text = this.Title = LanguageLoader.GetText("ElevatorFloorView_ElevServer");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Setting2.ico");

        // Must be set before both security lookups below, since the Ajax branch and the toolbar
        // both pass it in.
        ScreenDeviceType = 57;
        #region "Ajax request to delete"
        // code for Ajax call delete
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            int deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), this.ScreenDeviceType);
            // Deletion goes ahead only when caObjectID is present and the level is none of 4, 6 or
            // 99.
            if (Request.QueryString["caObjectID"] != null && deleteLevel != 4 && deleteLevel != 6 && deleteLevel != 99)
            {
                _Controller = new EleServerController();
                _Controller.ServerId = Convert.ToInt32(Request.QueryString["ServerID"]);
                Guid caObjectID = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                // A null or empty error string means success; only then is the cached session
                // table changed.
                string deleteError = _Controller.DeleteItem(caObjectID);
                // Update the Session EleServers when deleting.
                if (string.IsNullOrEmpty(deleteError) && Session["EleServers"] != null)
                {
                    DataTable dt = (Session["EleServers"] as DataTable);
                    // Only the first matching row is removed. Delete alone just marks the row as
                    // deleted; AcceptChanges then takes it out of the table, so later binding does
                    // not see it.
                    DataRow[] drr = dt.Select("caObjectID = '" + caObjectID + "'");
                    if (drr.Length > 0)
                    {
                        drr[0].Delete();
                        dt.AcceptChanges();
                    }
                }

            }
            Response.End();
        }
        #endregion
        // Order matters: SetUpData creates _Controller, which LoadEleServersData needs. Each first
        // load overwrites any cached table, so opening the page fetches fresh data.
        if (!IsPostBack)
        {
            SetLanguageResource();
            SetUpData();
            LoadEleServersData();

            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
            // Defaults to index 1 when no time format was chosen yet; the choice then persists in
            // the session.
            if (Session["SelectedIndex"] == null)
            {
                Session["SelectedIndex"] = 1;
            }
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());
        }
        //--------------------------------------------------------------------------------
        NavItem editItem = (NavItem)EleServerToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit");
        editItem.Enabled = false;
        NavItem deleteItem = (NavItem)EleServerToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete");
        deleteItem.Enabled = false;
        // An empty caObjectId means only the screen-level security applies, with no per-object
        // restriction check.
        int securityLevel = GetSecurityLevel(string.Empty, this.ScreenDeviceType);
        EleServerToolbar.SecurityLevel = securityLevel;

        // Levels 4 and 6 also disable New; Edit and Delete are already off.
        if (securityLevel == 4 || securityLevel == 6)
        {
            NavItem newItem = (NavItem)EleServerToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew");
            newItem.Enabled = false;
        }
        //--------------------------------------------------------------------------------
        EleServerGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");

    }//end method

    #region set up data bindings

    /// <summary>
    /// Creates the controller and hooks up the data bindings.
    /// </summary>

    private void SetUpData()
    {
        if (_Controller == null)
        {
            _Controller = new EleServerController();
        }
        if (_Controller != null)
        {
            _Controller.setDataBindings += new Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    /// <summary>
    /// Set the data for the data grid
    /// </summary>
    private void SetDataBindings()
    {
        // Prefers the session cache and asks the controller for data only when the session holds
        // no table.
        DataTable _selectedData = null;
        DataTable dt = null;
        //Get Data
        if (Session["EleServers"] != null)
        {
            dt = (DataTable)Session["EleServers"];
        }
        else
        {
            _Controller = new EleServerController();
            dt = _Controller.GetGridData().Tables[0];
        }
        // formatedResultSet stores the table back into the session, so a table fetched here is
        // cached too. GetData then reads that same table instance back and formats it.
        formatedResultSet(dt);
        GetData();

        DataView dataViewEventSource;
        dataViewEventSource = new DataView(dt);

        //Turn off show all
        if (this.ViewState["ShowAll"] != null && (bool)this.ViewState["ShowAll"] == false)
        {
            string whereClause = GetWhereClause();
            dataViewEventSource.RowFilter = whereClause;
        }

        int rCount = dataViewEventSource.ToTable().Rows.Count;

        if (rCount > 0)
        {
            // CopyToDataTable throws on an empty sequence, hence the FirstOrDefault check.
            // Example: PageSize 15 and PageIndex 2 skip 30 rows; if the filter leaves only 20
            // rows, that page is empty, so the first page (rows 1 to 15) is shown instead.
            if ((dataViewEventSource.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault()) != null)
            {
                _selectedData = (dataViewEventSource.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize)).CopyToDataTable();
            }
            else
            {
                _selectedData = (dataViewEventSource.ToTable().AsEnumerable().Skip(0 * PageSize).Take(PageSize)).CopyToDataTable();
            }
        }

        // With zero rows the grid still gets an empty, non-null table.
        if (_selectedData == null)
        {
            _selectedData = new DataTable();
        }
        EleServerGrid.DataSet = _selectedData;
        EleServerGrid.TotalRowCount = rCount;
        // Paging appears only when rows overflow one page: 15 rows show no pager, 16 do.
        EleServerGrid.EnabledPaging = rCount > PageSize;
    }

    /// <summary>
    /// Adds the UTCTime column to the passed table
    /// and stores the table in the session.
    /// </summary>
    /// <param name="ds"></param>
    private void formatedResultSet(DataTable ds)
    {
        // The column is added only once. The table lives in the session across requests, so
        // without this check later requests would try to add it again.
        if (!ds.Columns.Contains("UTCTime"))
        {
            DataColumn dc = new DataColumn("UTCTime", typeof(DateTime));
            ds.Columns.Add(dc);
            foreach (DataRow dr in ds.Rows)
            {
                dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
            }
        }
        Session["EleServers"] = ds;
    }

    /// <summary>Loads the elevator servers data.</summary>
    private void LoadEleServersData()
    {
        Session["EleServers"] = _Controller.GetGridData().Tables[0];
    }

    /// <summary>Gets the data.</summary>
    private void GetData()
    {
        if (Session["EleServers"] != null)
        {
            DataTable dataSource = (DataTable)Session["EleServers"];
            DoSetTimeFormat(dataSource, Convert.ToInt16(Session["SelectedIndex"]), Telratix.Common.MiscUtils.GetUTCOffset);
        }
    }

    /// <summary>
    /// Filters the elevator servers by the entered server name and/or IP.
    /// </summary>
    /// <returns>Where clause</returns>
    private string GetWhereClause()
    {
        string whereClause = string.Empty;

        // Both boxes filled are combined with AND, and each value is a prefix match through the
        // trailing %. For example, "Main" gives [ServerName] like 'Main%'.
        if (!string.IsNullOrEmpty(srcServerName.Text.Trim()) && !string.IsNullOrEmpty(srcServerIP.Text.Trim()))
        {
            whereClause += "[ServerName] like '" + EscapeFilterValue(srcServerName.Text.Trim()) + "%' AND [ServerIP] like '" + EscapeFilterValue(srcServerIP.Text.Trim()) + "%'";
        }
        else if (!string.IsNullOrEmpty(srcServerName.Text.Trim()))
        {
            whereClause += "[ServerName] like '" + EscapeFilterValue(srcServerName.Text.Trim()) + "%'";
        }
        else if (!string.IsNullOrEmpty(srcServerIP.Text.Trim()))
        {
            whereClause += "[ServerIP] like '" + EscapeFilterValue(srcServerIP.Text.Trim()) + "%'";
        }
        return whereClause;
    }

    /// <summary>
    /// Escapes quotes and wildcard characters for use in a LIKE row filter.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        // A quote is doubled, and brackets, * and % are wrapped in brackets so the DataView filter
        // treats them literally. For example, O'Neil becomes O''Neil and 50% becomes 50[%].
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in value)
        {
            if (c == '\'')
            {
                sb.Append("''");
            }
            else if (c == '[' || c == ']' || c == '*' || c == '%')
            {
                sb.Append('[').Append(c).Append(']');
            }
            else
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    #endregion

    #region "Grid Events"

    protected void EleServerGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // Every column is hidden first, then only the three named columns are shown in a fixed
        // order before widths are equalized.
        EleServerGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "ServerName", "ServerIP", "Last Edit");
        EleServerGrid.MakeEqualSizeColumun(e.Row);
    }
    protected void EleServerGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid grid = (WebDataGrid)EleServerGrid.ConfigGrid;
        // The page index must be read before SetDataBindings, which uses it with the fixed
        // PageSize of 15 set just below.
        this.PageIndex = grid.Behaviors.Paging.PageIndex;

        //Save the page index for use by the Ajax
        this.KeepGridPageIndex(grid, "FlrGridPageIndex");

        this.PageSize = 15;

        SetDataBindings();
    }
    #endregion
    #region "Buttons, Combo box events."
    /// <summary>
    /// Find and Show All only set the flag; the filtering itself happens at the next
    /// SetDataBindings.
    /// </summary>
    protected void btnFind_Click(object sender, ButtonEventArgs e)
    {
        //Do not show all elevator servers.
        this.ViewState["ShowAll"] = false;
    }
    protected void btnShowAll_Click(object sender, ButtonEventArgs e)
    {
        //Show all elevator servers.
        this.ViewState["ShowAll"] = true;
    }
    protected void btnClear_Click(object sender, ButtonEventArgs e)
    {
        // Clearing empties both search boxes and also switches back to showing all servers.
        this.srcServerName.Value = null;
        this.srcServerIP.Value = null;
        this.ViewState["ShowAll"] = true;
    }
    /// <summary>
    /// Saves the selected time format.
    /// </summary>
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        // Save the selected time format index
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }

    #endregion
    #region protected methods
    /// <summary>
    /// Intializes the grid.
    /// </summary>
    /// <param name="gr"></param>
    /// <param name="column0"></param>
    /// <param name="column1"></param>
    /// <param name="column2"></param>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2)
    {
        // Each key is looked up separately and a missing one is skipped. The header texts are
        // fixed resources, whatever keys are passed in.
        GridRecordItem gri = gr.Items.FindItemByKey(column0);

        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("Elevator_ServerName");
            gri.Column.VisibleIndex = 0;
        }

        gri = gr.Items.FindItemByKey(column1);

        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("Elevator_ServerIP");
            gri.Column.VisibleIndex = 1;
        }

        gri = gr.Items.FindItemByKey(column2);

        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            gri.Column.VisibleIndex = 2;
        }
    }
    #endregion
    /// <summary>
    /// Get the Security level for the given location
    /// </summary>
    /// <returns></returns>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen-level value. When a caObjectId is given and its restriction level
        // is above 0, SecurityExceptionLevel replaces it. Page_Load calls this for both the
        // toolbar and the Ajax delete.
        int SecurityLevel = GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId))
        {
            if (GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
            {
                SecurityLevel = SecurityExceptionLevel;
            }
        }
        return SecurityLevel;
    }
}
