/*
 * Lists permissions in a paged, sortable grid that can be filtered, and caches the result table in
 * Session["PersmissionsData"]. The first GET checks that the feature is enabled, loads that cache
 * and sets up the time-format combo and the texts. Each grid data binding copies the page and sort
 * state from the grid and calls SetDataBindings, which sorts, adds UTCTime, applies the time
 * format, filters and slices out one page. The Find, Show All and Clear buttons only change
 * ViewState["ShowAll"], which the next binding reads. A request with Type=AjaxDelete deletes one
 * record, drops its row from the cache and ends the response.
 */
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using Telratix.Common;
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;


public class Configuration_TELRATIX_TELRATIXPermissionsBrowser : BasePage
{
   
    #region Properties

    /// <summary>
    /// These message properties are filled by SetLanguageResource only on the first, non-postback
    /// request; on postbacks the backing fields start as empty strings again.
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

    #endregion

    #region Fields

    protected HiddenField hfUTCOffset;
    protected System.Web.UI.UpdatePanel WARPToolbar;
    protected Configuration_UserControl_ConfigurationToolbar toolbar;
    protected HiddenField SelectRowData;
    protected WebExplorerBar WebPanel1;
    protected System.Web.UI.UpdatePanel WARPGrid;
    protected Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid gridPersmissions;
    protected Configuration_UserControl_AdvancedSearch ucAdvancedSearch;
    protected WebDropDown cboTimeFormat;
    protected Label lblDescription;
    protected Label lblNo;
    protected WebTextEditor srcDesription;
    protected WebTextEditor srcNo;

    /// <summary>
    /// Created in SetUpData and replaced with a new instance by the SetDataBindings fallback and by
    /// DeleteRecord.
    /// </summary>
    private TELRATIXPermissionsController _controller;

    private string deletePrompt = String.Empty;
    private string nullValueCheck = String.Empty;

    private string successMessage = String.Empty;
    private string collapseMessage = String.Empty;
    private string expandMessage = string.Empty;

    #endregion
    #region Private Methods
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        successMessage = LanguageLoader.GetText("String_DeleteMessage");
        // The collapse and expand headers join the same search-options caption to their own suffix
        // with three spaces.
        collapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
        lblNo.Text = LanguageLoader.GetText("TelratixPermissionView_Permission_No");
        lblDescription.Text = LanguageLoader.GetText("TelratixPermissionView_Permission_Name");
    }

    /// <summary>
    /// Caches the controller's first table so that later bindings read the session copy instead of
    /// querying again.
    /// </summary>
    private void LoadTELRATIXPermissionsData()
    {
        Session["PersmissionsData"] = _controller.GetGridData().Tables[0];
    }

    /// <summary>
    /// Subscribes SetDataBindings to the controller's setDataBindings event, so the controller can
    /// trigger a rebind.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new TELRATIXPermissionsController();


        if (_controller != null)
            _controller.setDataBindings += new TELRATIXPermissionsController.SetDataBindingsType(SetDataBindings);
    }

    /// <summary>
    /// Builds the current page in a fixed order: sort, add UTCTime, format times, filter, count,
    /// then page.
    /// </summary>
    private void SetDataBindings()
    {
        DataTable pageResultSet = null;
        DataTable resultSet=null;
        if (Session["PersmissionsData"] != null)
            resultSet = (DataTable)Session["PersmissionsData"];
        else
        {
            // This runs when the session cache is gone: a fresh controller is queried and the
            // result is not stored until formatedResultSet runs.
            _controller = new TELRATIXPermissionsController();
            resultSet = _controller.GetGridData().Tables[0];
        }
        DataView view = new DataView(resultSet, null, Sort, DataViewRowState.CurrentRows);
        // ToTable materialises the sorted order, so the later Skip/Take paging follows the grid's
        // sort.
        resultSet = view.ToTable();


        formatedResultSet(resultSet);

        // Uses the time-format index kept in session; Convert.ToInt16 turns a missing value into
        // 0.
        DoSetTimeFormat(resultSet, Convert.ToInt16(Session["SelectedIndex"]), MiscUtils.GetUTCOffset);

        DataView dv = new DataView(resultSet);
        // The filter applies only when ShowAll is explicitly false; if it was never set, every row
        // is shown.
        if (ViewState["ShowAll"] != null && !(bool)ViewState["ShowAll"])
        {
            dv.RowFilter = GetWhereClause();
        }

        // The count is taken after filtering but before paging, so the grid receives the full
        // number of matches.
        int totalCount = dv.ToTable().Rows.Count;

        if (totalCount > 0)
        {
            // With PageSize 15 and PageIndex 2 this skips 30 rows and takes rows 31–45. If that
            // page is empty, for example because a filter left 20 rows, the first page (rows 1–15)
            // is used instead.
            if (dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                pageResultSet = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
            else
                pageResultSet = dv.ToTable().AsEnumerable().Skip(0 * PageSize).Take(PageSize).CopyToDataTable();
        }

        if (pageResultSet == null)
        {
            // With no matches the grid gets an empty table with no columns rather than null.
            pageResultSet = new DataTable();
        }


        gridPersmissions.DataSet = pageResultSet;
        gridPersmissions.TotalRowCount = totalCount;
    }

    /// <summary>
    /// Builds a DataView RowFilter: the number must match exactly and the name must start with the
    /// given text. For No "12" and name "Front" it returns [Permission No] = '12' AND [Permission
    /// Name] like 'Front%'; if both are empty it returns an empty string, which means no filter.
    /// </summary>
    private string GetWhereClause()
    {
        string whereClause = string.Empty;

        if (!string.IsNullOrEmpty(srcNo.Value.ToString()) && !string.IsNullOrEmpty(srcDesription.Text.Trim()))
            whereClause += "[Permission No] = '" + EscapeFilterValue(srcNo.Value.ToString()) + "' AND [Permission Name] like '" + EscapeLikeValue(srcDesription.Text.Trim()) + "%'";
        else if (!string.IsNullOrEmpty(srcNo.Value.ToString()))
        {
            whereClause += "[Permission No] = '" + EscapeFilterValue(srcNo.Value.ToString()) + "'";
        }
        else if (!string.IsNullOrEmpty(srcDesription.Text.Trim()))
            whereClause += "[Permission Name] like '" + EscapeLikeValue(srcDesription.Text.Trim()) + "%'";

        return whereClause;
    }

    /// <summary>
    /// Doubles single quotes so the value stays inside its quoted literal, for example O'Neil
    /// becomes O''Neil.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Wraps *, %, [ and ] in brackets so a DataView LIKE matches them literally. For example "50%"
    /// becomes "50[%]", and the % appended by GetWhereClause is still a wildcard.
    /// </summary>
    private static string EscapeLikeValue(string value)
    {
        System.Text.StringBuilder escaped = new System.Text.StringBuilder();
        foreach (char ch in value)
        {
            if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                escaped.Append('[').Append(ch).Append(']');
            else if (ch == '\'')
                escaped.Append("''");
            else
                escaped.Append(ch);
        }
        return escaped.ToString();
    }

    /// <summary>
    /// Adds a DateTime UTCTime column copied from "Last Edit". The Contains check stops repeated
    /// bindings of the cached table from adding it twice.
    /// </summary>
    private void formatedResultSet(DataTable dt)
    {
        DataColumn dtColumn = new DataColumn("UTCTime", typeof(DateTime));

        if (!dt.Columns.Contains("UTCTime"))
        {

            dt.Columns.Add(dtColumn);
            foreach (DataRow row in dt.Rows)
            {
                row["UTCTime"] = Convert.ToDateTime(row["Last Edit"]);
            }

        }

        // Writes the sorted table with its new column back over the cache, so the cache keeps the
        // last sort order.
        Session["PersmissionsData"] = dt;
    }

    /// <summary>
    /// Handles the AJAX delete. It deletes through the controller, using PermissionId as PnlNo, and
    /// then removes the matching row from the cached table.
    /// </summary>
    private void DeleteRecord()
    {
        // Deleted only at a level that allows it: not read only or report (4, 6), nor a record restricted to the operator (99).
        int securityLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), (int)CardAccess.Surgard.DeviceTypes.TELRATIXPermissions);
        if (securityLevel != 4 && securityLevel != 6 && securityLevel != SecurityExceptionLevel && Request.QueryString["caObjectID"] != null && Request.QueryString["PermissionId"] != null)
        {
            _controller = new TELRATIXPermissionsController();
            // GuidConverter throws on a caObjectID that is not a valid GUID.
            Guid caObjectId = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
            _controller.PnlNo = Convert.ToInt32(Request.QueryString["PermissionId"].ToString());
            _controller.DeleteItem(caObjectId);
            if (Session["PersmissionsData"] != null)
            {
                DataTable dt = (DataTable)Session["PersmissionsData"];
                foreach (DataRow row in dt.Rows)
                {
                    // Skips rows already marked deleted and compares the caObjectId column with
                    // the deleted id; break stops enumeration right after the row is changed.
                    if (row.RowState != DataRowState.Deleted && caObjectId.ToString().Equals(MiscUtils.CheckNull("caObjectId", row)))
                    {
                        row.Delete();
                        break;
                    }
                }
                // AcceptChanges physically removes the row that Delete only marked.
                dt.AcceptChanges();
            }
        }
        // Runs whether or not the delete was permitted, so the AJAX caller always gets an empty
        // response and the page lifecycle stops here.
        Response.End();
    }

    #endregion

    #region Event Handlers

    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = this.Title = LanguageLoader.GetText("String_TELRATIX_Permissions") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl(@"Images/telratix_new.ico");
        // The delete request is handled before any other setup, and DeleteRecord ends the
        // response.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            DeleteRecord();
        }
        ScreenDeviceType = (int)CardAccess.Surgard.DeviceTypes.TELRATIXPermissions;
        // First-request setup: redirect if the feature is off, then create the controller, fill
        // the cache, fill the combo and default the time format to index 1. ShowAll starts as true
        // and the texts are loaded.
        if (!this.IsPostBack)
        {
            if (!VelriRex.BL.ClientDataHandler.ClientData.UseTELRATIXPermissions())
            {
                Response.Redirect(@"~/Access/Personnel/PersonnelSearch.aspx", true);
                return;
            }
            SetUpData();
            LoadTELRATIXPermissionsData();
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
            if (Session["SelectedIndex"] == null)
                Session["SelectedIndex"] = 1; //default value
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());
            ViewState["ShowAll"] = true;
            SetLanguageResource();
        }

        ((NavItem)toolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((NavItem)toolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;
        // Edit and Delete are disabled on every load; New is also disabled for security levels 4
        // and 6.
        int securitylevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        toolbar.SecurityLevel = securitylevel;
        if (securitylevel == 4 || securitylevel == 6) // No Add permission
            ((NavItem)toolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;

        gridPersmissions.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// For each row, hides every column, then shows only the three listed, then evens out the
    /// column sizes.
    /// </summary>
    protected void gridPersmissions_OnInitializeRow(object sender, RowEventArgs e)
    {
        gridPersmissions.HideAllColumns(e.Row);
        initializeGrid(e.Row, "Permission No", "Permission Name", "Last Edit");
        gridPersmissions.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Copies the grid's page index and sort into the page properties before SetDataBindings reads
    /// them; the page size is fixed at 15.
    /// </summary>
    protected void gridPersmissions_CustomDataBinding(object sender, DataBindingEventArgs e)
    {

        WebDataGrid grd = gridPersmissions.ConfigGrid;
        PageIndex = grd.Behaviors.Paging.PageIndex;
        Sort = grd.Behaviors.Sorting.Sort;
        KeepGridPageIndex(grd, "gridPersmissionsPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    /// <summary>
    /// Only sets the flag; the filter takes effect at the grid's next data binding.
    /// </summary>
    protected void btnFind_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {   
        ViewState["ShowAll"] = false;     
    }

    protected void btnShowAll_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        ViewState["ShowAll"] = true;
    }

    /// <summary>
    /// Empties both search fields and returns to showing all rows.
    /// </summary>
    protected void btnClear_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        srcNo.Value = null;
        srcDesription.Value = null;
        ViewState["ShowAll"] = true;
    }

    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, DropDownSelectionChangedEventArgs e)
    {
        // Storing the index in session keeps the chosen time format for later requests.
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }

    /// <summary>
    /// Finds columns by key and skips any that are missing. It gives widths of 100 to the number
    /// column and 150 to the last-edit column, and leaves the name column unsized.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2)
    {
        GridRecordItem recItem = gr.Items.FindItemByKey(column0);

        if (recItem != null)
        {
            recItem.Column.Hidden = false;
            recItem.Column.Header.Text = LanguageLoader.GetText("TelratixPermissionView_Permission_No");
            recItem.Column.VisibleIndex = 0;
            recItem.Column.Width = new System.Web.UI.WebControls.Unit(100);
        }

        recItem = gr.Items.FindItemByKey(column1);

        if (recItem != null)
        {
            recItem.Column.Hidden = false;
            recItem.Column.Header.Text = LanguageLoader.GetText("TelratixPermissionView_Permission_Name");
            recItem.Column.VisibleIndex = 1;
        }

        recItem = gr.Items.FindItemByKey(column2);
        if (recItem != null)
        {
            recItem.Column.Hidden = false;
            recItem.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            recItem.Column.VisibleIndex = 2;
            recItem.Column.Width = new System.Web.UI.WebControls.Unit(150);
        }

    }
    #endregion
    #region Utility Methods

    private static string SecreenName
    {
        get { return "TELRATIX Permissions"; }
    }

    /// <summary>
    /// A static web method so client script can ask for the security level of an object on this
    /// screen; the screen name is supplied here.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        return BasePage.GetSecurityLevel(SecreenName, caObjectId, screenDeviceType);
    }

    #endregion
}
