/*
 * Lists elevator facilities in a paged grid filtered by a facility-name prefix, and answers delete
 * requests sent to the same page with Type=AjaxDelete in the query string. The full facility table
 * is cached in Session["ElevFacilities"]. SetDataBindings reads that cache (or refetches it from
 * the controller), adds a UTCTime column, applies the chosen time format, filters the rows through
 * a DataView and slices out one page for the grid. The grid's CustomDataBinding handler sets
 * PageIndex and PageSize before calling SetDataBindings. The Find, Show All and Clear buttons only
 * set ViewState["ShowAll"], which that binding reads. Security levels from BasePage disable
 * toolbar buttons and block deletes at some levels.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Linq;
using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;
using Infragistics.Web.UI.GridControls;
using System.Web.Services;
using System.Web.SessionState;
using Infragistics.Web.UI.ListControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.WebDataInput;
using System.Web.UI.HtmlControls;
using VelriRex.Languages;

public partial class Configuration_Floors_ElevFacilityBrowser : BasePage
{
    #region - Fields -
    /// <summary>
    /// Set by SetUpData on the first load, by the delete path, or by SetDataBindings when the
    /// session cache is empty; on other postbacks it stays null.
    /// </summary>
    private ElevFacilityController _Controller = null;
    private string deletePrompt = String.Empty;
    private string nullValueCheck = String.Empty;
    private string selectRowMessage = String.Empty;
    private string successMessage = String.Empty;
    private string collapseMessage = String.Empty;
    private string expandMessage = String.Empty;

    #endregion
    #region - Properties -
    /// <summary>
    /// These message texts are filled only by SetLanguageResource, which runs on the first,
    /// non-postback load.
    /// </summary>
    public string DeletePrompt
    {
        get { return this.deletePrompt; }
        set { this.deletePrompt = value; }
    }

    public string NullValueCheck
    {
        get { return this.nullValueCheck; }
        set { this.nullValueCheck = value; }
    }

    public string SelectRowMessage
    {
        get { return this.selectRowMessage; }
        set { this.selectRowMessage = value; }
    }

    public string SuccessMessage
    {
        get { return this.successMessage; }
        set { this.successMessage = value; }
    }

    public string CollapseMessage
    {
        get { return this.collapseMessage; }
        set { this.collapseMessage = value; }
    }

    public string ExpandMessage
    {
        get { return this.expandMessage; }
        set { this.expandMessage = value; }
    }
    #endregion

    #region - Private Methods -
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        successMessage = LanguageLoader.GetText("String_DeleteMessage");
        // Each header text joins the search title and the collapse or expand hint with three
        // spaces.
        collapseMessage =  LanguageLoader.GetText("Web_SearchForElevatorFacilities") +"   "+ LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_SearchForElevatorFacilities") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
        lblFacilityName.Text = LanguageLoader.GetText("Elevator_FacilityName");
        btnShowAll.Text = LanguageLoader.GetText("String_Show_All");
        btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
        btnClear.Text = LanguageLoader.GetText("String_Clear");

    }
    #endregion

    #region - Security -
    private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType
    {
        get;
        set;
    }

    private static string SecreenName { get { return "ElevatorFacilities"; } }

    /// <summary>
    /// Returns the screen-wide level, replaced by SecurityExceptionLevel when a non-empty object id
    /// has a restriction level above zero for the device type; an empty id skips the restriction
    /// check, as Page_Load uses it.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId) && BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            securityLevel = SecurityExceptionLevel;
        }
        return securityLevel;
    }
    #endregion

    /// <summary>
    /// Raises the OnInit event to check the configured elevator control.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // Checked on the first request only: without a configured software elevator control the
        // user is sent to personnel search, and Response.Redirect(url) ends the response by
        // default.
        if (!IsPostBack && (!HasConfiguredSoftwareElevCtrl()))
        {
            Response.Redirect("../../Access/Personnel/PersonnelSearch.aspx");
        }
    }

    #region - Event Handlers -
    /// <summary>
    /// Page Load Event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = (this.Page.Master.FindControl("pageName") as Label).Text = LanguageLoader.GetText("String_ElevatorFacility");

        (Master as MasterPage).ImagePageName.ImageUrl = ResolveClientUrl("Images/Setting2.ico");

        // The delete request is handled before any other setup and always ends with Response.End,
        // so no page markup is returned to the caller.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            int deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), 59);
            // Levels 4, 6 and 99 deny the delete, and a missing id skips it, but both cases still
            // reach Response.End.
            if (Request.QueryString["caObjectID"] != null && deleteLevel != 4 && deleteLevel != 6 && deleteLevel != 99)
            {
                _Controller = new ElevFacilityController();

                // A malformed id throws here before anything is deleted.
                Guid guID = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                _Controller.DeleteItem(guID);

                //Refresh the data in the session
                if (Session["ElevFacilities"] != null)
                {
                    DataTable dsFilter = (Session["ElevFacilities"] as DataTable);
                    // The string form of a Guid holds only hex digits and hyphens, so quoting it
                    // keeps the filter expression well formed.
                    DataRow[] rows = dsFilter.Select("caObjectID = '" + guID + "'");

                    if (rows.Length > 0)
                    {
                        // Only the first match is removed; AcceptChanges turns the pending delete
                        // into a real removal, so later views and counts over the cache no longer
                        // see the row.
                        rows[0].Delete();
                        dsFilter.AcceptChanges();
                    }
                }
            }

            Response.End();
        }
        // Device type 59 is used for the toolbar security check below.
        ScreenDeviceType = 59;

        if (!Page.IsPostBack)
        {
            SetLanguageResource();
            SetUpData();
            LoadFacilityData();
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
            // The time-format index defaults to 1 and is kept in session, so it survives between
            // requests; cboTimeFormat's change handler updates it.
            if (Session["SelectedIndex"] == null)
                Session["SelectedIndex"] = 1;
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());

        }
        #region - Security -
        // Edit and Delete are disabled on every request, including postbacks.
        var btnEdit = FacilityToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit");
        btnEdit.Enabled = false;
        var btnDelete = FacilityToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete");
        btnDelete.Enabled = false;

        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);

        FacilityToolbar.SecurityLevel = securityLevel;

        // Levels 4 and 6 also disable New.
        if (securityLevel == 4 || securityLevel == 6)
        {
            var btnNew = FacilityToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew");
            btnNew.Enabled = false;
        }
        #endregion
        FacilityGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }


    /// <summary>
    /// Creates the controller and hooks up its data binding.
    /// </summary>
    private void SetUpData()
    {
        // Each call adds another handler to the controller's event; Page_Load calls this only on
        // the first load.
        if (_Controller == null)
        {
            _Controller = new ElevFacilityController();
        }

        if (_Controller != null)
        {
            _Controller.setDataBindings += SetDataBindings;
        }
    }

    /// <summary>
    /// Sets the data bindings to handle events.
    /// </summary>
    private void SetDataBindings()
    {
        DataTable dsFilter = null;
        DataTable resultDS = null;

        // Reuses the cached table; when the cache is gone, the grid data is fetched again.
        if (Session["ElevFacilities"] != null)
        {
            resultDS = (DataTable)Session["ElevFacilities"];
        }
        else
        {
            _Controller = new ElevFacilityController();
            resultDS = _Controller.GetGridData().Tables[0];
        }

        // formatedResultSet stores resultDS back into the session, so GetData below formats this
        // same table.
        formatedResultSet(resultDS);

        GetData();
        DataView dv;
        dv = new DataView(resultDS);

        // The name filter applies only when ShowAll is explicitly false (after Find); on a first
        // load ViewState holds nothing and every row is shown.
        if (ViewState["ShowAll"] != null && !((Boolean)ViewState["ShowAll"]))
        {
            dv.RowFilter = GetWhereClause();
        }

        var intTotalRowCount = dv.ToTable().Rows.Count;

        #region - Paging -
        if (intTotalRowCount > 0)
        {
            // Example with PageSize 15 and PageIndex 2: rows 31 to 45 are taken; if a filter
            // leaves only 10 rows, that page is empty and the first 15 rows are used instead.
            if (dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
            {
                dsFilter = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
            }
            else
            {
                dsFilter = dv.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
            }
        }
      
        // With no matching rows dsFilter stays null, and the grid gets an empty table so its
        // empty-row message shows.
        if (dsFilter == null)
        {
            FacilityGrid.DataSet = new DataTable();
        }
        else
        {
            FacilityGrid.DataSet = dsFilter;
           
        }

        #endregion

        FacilityGrid.TotalRowCount = intTotalRowCount;
        // Paging turns on only above one page: 15 rows give no pager, 16 rows do.
        FacilityGrid.EnabledPaging = (intTotalRowCount > PageSize);
    }

    /// <summary>
    /// Adds a DateTime UTCTime column copied from "Last Edit" once; the Contains check stops it
    /// from being added again to the cached table, which is saved back to the session either way.
    /// </summary>
    private void formatedResultSet(DataTable ds)
    {
        if (!ds.Columns.Contains("UTCTime"))
        {
            var dc = new DataColumn("UTCTime", typeof(DateTime));
            ds.Columns.Add(dc);

            foreach (DataRow dr in ds.Rows)
                dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
        }
        Session["ElevFacilities"] = ds;
    }

    /// <summary>
    /// Loads the facility data.
    /// </summary>
    private void LoadFacilityData()
    {
        // Every first load replaces the cache with fresh rows, so a new visit does not reuse rows
        // cached by an earlier one.
        Session["ElevFacilities"] = _Controller.GetGridData().Tables[0];
    }

 
    /// <summary>
    /// Gets the data.
    /// </summary>
    private void GetData()
    {
        if (Session["ElevFacilities"] != null)
        {
            DataTable dt = ((DataTable)Session["ElevFacilities"]);
            // Applies the chosen display format using the stored index and the UTC offset.
            DoSetTimeFormat(dt, Convert.ToInt16(Session["SelectedIndex"]), Telratix.Common.MiscUtils.GetUTCOffset);
        }
    }

    /// <summary>
    /// Gets the where clause.
    /// </summary>
    /// <returns></returns>
    private string GetWhereClause()
    {
        string where = string.Empty;

        // Builds a prefix match, for example "Lobby" gives [Elevator Facility Name] LIKE 'Lobby%';
        // empty or blank text returns an empty string, which as a RowFilter shows every row.
        if (!String.IsNullOrEmpty(srcFacilityName.Text.Trim()))
        {
            where += "[Elevator Facility Name] LIKE '" + EscapeLikeValue(srcFacilityName.Text.Trim()) + "%'";
        }
        return where;
    }

    /// <summary>
    /// Escapes a value for use inside a LIKE pattern of a row filter.
    /// </summary>
    private static string EscapeLikeValue(string value)
    {
        // In DataView expressions * and % are wildcards, so they are wrapped in brackets to match
        // literally, as are [ and ], and a single quote is doubled to stay inside the string
        // literal; "O'Hare*" becomes "O''Hare[*]".
        var sb = new System.Text.StringBuilder();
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

    /// <summary>
    /// Handles the OnInitializeRosw event of the FloorGrid web control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Infragistics.Web.UI.GridControls.RowEventArgs"/> instance containing the event data.</param>
    protected void FloorGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // Each row first hides every column; initializeGrid then shows only the name and Last Edit
        // columns, and sizing runs last so it sees the final visible set.
        FacilityGrid.HideAllColumns(e.Row);
        this.initializeGrid(e.Row, "Elevator Facility Name", "ElevFacilityId", "Last Edit");
        FacilityGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Handles the CustomDataBinding event of the FloorGrid control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Infragistics.Web.UI.GridControls.DataBindingEventArgs"/> instance containing the event data.</param>
    protected void FloorGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        var grid = FacilityGrid.ConfigGrid;
        // The page index comes from the grid's paging behavior, and the page size is fixed at 15
        // before SetDataBindings slices the rows.
        PageIndex = grid.Behaviors.Paging.PageIndex;
        KeepGridPageIndex(grid, "FlrGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    /// <summary>
    /// Handles the Click event of the btnFind control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Infragistics.WebUI.WebDataInput.ButtonEventArgs"/> instance containing the event data.</param>
    protected void btnFind_Click(object sender, ButtonEventArgs e)
    {
        // Only sets the flag; the filter is applied at the next grid binding.
        ViewState["ShowAll"] = false;
    }

    /// <summary>
    /// Handles the Click event of the btnShowAll control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Infragistics.WebUI.WebDataInput.ButtonEventArgs"/> instance containing the event data.</param>
    protected void btnShowAll_Click(object sender, ButtonEventArgs e)
    {
        // Shows every row but leaves the search text in place.
        ViewState["ShowAll"] = true;
    }

    /// <summary>
    /// Handles the Click event of the btnClear control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Infragistics.WebUI.WebDataInput.ButtonEventArgs"/> instance containing the event data.</param>
    protected void btnClear_Click(object sender, ButtonEventArgs e)
    {
        // Empties the search text and shows every row.
        this.srcFacilityName.Value = null;

        ViewState["ShowAll"] = true;
    }
    protected void cboTimeFormat_SelectedRowChangedEventArgs(Object sender, DropDownSelectionChangedEventArgs e)
    {
        // Stored in session, where Page_Load and GetData read it.
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }
    #endregion

    /// <summary>
    /// Initializes the grid.
    /// </summary>
    /// <param name="gr">The gr.</param>
    /// <param name="column0">The column0.</param>
    /// <param name="column1">The column1.</param>
    /// <param name="column2">The column2.</param>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2)
    {
        // The name column is placed first and Last Edit second; keys not found in the row are
        // skipped.
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("Elevator_FacilityName");
            gri.Column.VisibleIndex = 0;
        }
        gri = gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            gri.Column.VisibleIndex = 1;
        }
    }
}
