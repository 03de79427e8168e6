/*
 * Serves a page that lists operators in a grid, with name-prefix search, a time-format choice and
 * an Ajax delete path. On the first request it clears the session-cached operator table, localizes
 * the labels and hooks the controller. Each grid bind reads the cached table, or loads it through
 * OperatorController, and adds a UTCTime column once. It then applies the chosen time format,
 * filters by the ViewState "ShowAll" flag and the name boxes, and gives the grid one page of rows.
 * A request with Type=AjaxDelete deletes an operator, drops its row from the cached table and ends
 * the response before any page setup runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Services;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Infragistics.Web.UI;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using Telratix.Common;

public partial class Administration_Operators_OperatorsBrowser : BasePage
{
    #region Variable Definitions

    /// <summary>
    /// Localized strings, filled only on the first non-postback request by SetLanguageResource; on
    /// postbacks a new page instance starts them empty again.
    /// </summary>
    private string deletePrompt = string.Empty;
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string selectExistMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;
    /// <summary>
    /// Replaced with a new OperatorController in the Ajax delete path, in SetUpData and on every
    /// SetDataBindings call.
    /// </summary>
    private OperatorController _controller;
    #endregion

    #region Properties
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
    /// <summary>
    /// Returns the constant "admin" whatever row is selected.
    /// </summary>
    public string SelectedIsSuperAdmin { get { return "admin"; } }

    #endregion

    #region Methods

    private void SetLanguageResource()
    {
        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SelectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        SelectExistMessage = LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");
        // Yields "<panel text> :# <delete message>", with a space before the ":#" separator.
        SuccessMessage = LanguageLoader.GetText("String_Panel") + " "
                            + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        CollapseMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        ExpandMessage = LanguageLoader.GetText("Web_AdvancedSearchOptions") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");

        lblFirstName.Text = LanguageLoader.GetText("String_First_Name");
        lblLastName.Text = LanguageLoader.GetText("String_Last_Name");

        btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
        btnClear.Text = LanguageLoader.GetText("String_Clear");
        btnShowAll.Text = LanguageLoader.GetText("String_Show_All");

        // The first explorer-bar group shows the collapse caption after localization.
        WebPanel1.Groups[0].Text = CollapseMessage;

    }
    #endregion

    #region Events

    /// <summary>
    /// The Ajax delete branch runs first and ends the response, so the title, security and grid
    /// setup below only run for normal page requests.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = (Master.FindControl("pageName") as Label).Text = LanguageLoader.GetText("String_Operators") + " " + LanguageLoader.GetText("String_Browser");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Operator.ico");

        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            // The object id is passed in, so a restriction on this operator can replace the
            // screen-level value; levels 4, 6 and 99 skip the delete.
            int deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), (int)CardAccess.Enumerators.Types.DeviceType.OperatorView);
            // When the id is missing or the level blocks the delete, nothing is deleted, but
            // Response.End below still returns an empty response.
            if (Request.QueryString["caObjectID"] != null && deleteLevel != 4 && deleteLevel != 6 && deleteLevel != 99)
            {
                _controller = new OperatorController();
                // A query value that is not a GUID makes the conversion throw before any delete.
                Guid operatorId = (Guid)(new GuidConverter()).ConvertFromString(Request.QueryString["caObjectID"].ToString());
                _controller.DeleteItem(operatorId);

                if (Session["OperatorsGrid"] != null)
                {
                    DataTable dt = (Session["OperatorsGrid"] as DataTable);
                    // Finds the cached row by its operatorId column; only the first match is
                    // removed.
                    DataRow[] deleteRows = dt.Select("operatorId = '" + operatorId + "'");
                    if (deleteRows.Length > 0)
                    {
                        deleteRows[0].Delete();
                        // AcceptChanges commits the delete, so the row leaves the table instead of
                        // staying in the Deleted state for the next bind.
                        dt.AcceptChanges();
                    }
                }
            }
            // Stops the page here, so no markup is rendered for the Ajax caller.
            Response.End();
        }

        ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.OperatorView;

        if (!IsPostBack)
        {
            // Clearing the cache makes the first bind load fresh data from the controller.
            Session["OperatorsGrid"] = null;
            if (Session["TimeChanged"] != null)
            {
                ShowMessage(LanguageLoader.GetText("String_Logoff_Time_Changes_Require_Restart"));
                Session.Remove("TimeChanged");
            }

            // The saved index, or the default of 1, is applied to this combo right after it is
            // filled.
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);

            //If Preference page was not opened before we just use default values
            if (Session["SelectedIndex"] == null)
                Session["SelectedIndex"] = 1;
            //Then set to the saved or the default value
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());


            // Starting with ShowAll set means the first bind applies no name filter.
            ViewState["ShowAll"] = true;
            SetLanguageResource();

            SetUpData();
        }

        ((NavItem)OperatorsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((NavItem)OperatorsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;
        ((NavItem)OperatorsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnUserRoles")).Visible =
                                ClientData.CurrentOperator.IsAdmin;
        // An empty object id gives the screen-level value only; levels 4 and 6 also disable New.
        int SecurityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        OperatorsToolbar.SecurityLevel = SecurityLevel;
        if (SecurityLevel == 4 || SecurityLevel == 6)
        {
            ((NavItem)OperatorsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }

        //Multi Lingual - Setting the empty row template text here
        operatorGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// Runs per row: all columns are hidden, then the five named ones are shown in a fixed order
    /// and sized equally.
    /// </summary>
    protected void operatorGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        operatorGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "Screen Name", "First Name", "Last Name", "AckTimeout", "Last Edit");
        operatorGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// PageIndex must be read from the grid's paging before SetDataBindings, which slices rows with
    /// it; the page size is fixed at 15.
    /// </summary>
    protected void operatorGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid xwdGrid = operatorGrid.ConfigGrid;

        PageIndex = xwdGrid.Behaviors.Paging.PageIndex;
        KeepGridPageIndex(xwdGrid, "OperGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    /// <summary>
    /// The buttons only set the flag; the filter takes effect in SetDataBindings on the next grid
    /// bind.
    /// </summary>
    protected void btnFind_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        ViewState["ShowAll"] = false;
    }

    protected void btnShowAll_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        ViewState["ShowAll"] = true;
    }

    protected void btnClear_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        srcFirstName.Value = null;
        srcLastName.Value = null;

        ViewState["ShowAll"] = true;
    }
    /// <summary>
    /// Stored in session so DoSetTimeFormat reads it on each bind and the first load restores it.
    /// </summary>
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, DropDownSelectionChangedEventArgs e)
    {
        Session["SelectedIndex"] = this.cboTimeFormat.SelectedItemIndex;
    }

    /// <summary>
    /// Subscribes SetDataBindings to the controller event; only called on first load, on that
    /// request's controller.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new OperatorController();

        if (_controller != null)
        {
            _controller.setDataBindings += SetDataBindings;
        }
    }

    /// <summary>
    /// Builds a DataView RowFilter that matches names by prefix. For example, first "Jo" and last
    /// empty gives "[First Name] like 'Jo%'"; both filled are joined with AND. When neither is
    /// filled it returns an empty string, which leaves the view unfiltered.
    /// </summary>
    private string GetWhereClause()
    {
        string clause = string.Empty;

        if (!string.IsNullOrEmpty(srcFirstName.Text.Trim()) && !string.IsNullOrEmpty(srcLastName.Text.Trim()))
            clause += "[First Name] like '" + EscapeLikeValue(srcFirstName.Text.Trim()) + "%'"
                    + " AND [Last Name] like '" + EscapeLikeValue(srcLastName.Text.Trim()) + "%'";

        else if (!string.IsNullOrEmpty(srcFirstName.Text.Trim()))
            clause += "[First Name] like '" + EscapeLikeValue(srcFirstName.Text.Trim()) + "%'";

        else if (!string.IsNullOrEmpty(srcLastName.Text.Trim()))
            clause += "[Last Name] like '" + EscapeLikeValue(srcLastName.Text.Trim()) + "%'";

        return clause;
    }

    /// <summary>
    /// Brackets, '*' and '%' are wrapped in brackets so the LIKE filter matches them literally, and
    /// quotes are doubled. For example, "O'Ne%" becomes "O''Ne[%]".
    /// </summary>
    private static string EscapeLikeValue(string value)
    {
        StringBuilder escaped = new StringBuilder();
        foreach (char c in value)
        {
            if (c == '[' || c == ']' || c == '*' || c == '%')
                escaped.Append('[').Append(c).Append(']');
            else if (c == '\'')
                escaped.Append("''");
            else
                escaped.Append(c);
        }
        return escaped.ToString();
    }

    /// <summary>
    /// Builds one page of rows for the grid from the cached or freshly loaded operator table.
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new OperatorController();

        DataTable recordsTable = null;
        DataTable dt = null;

        if (Session["OperatorsGrid"] != null)
        {
            dt = (DataTable)Session["OperatorsGrid"];
        }
        else
        {
            _controller = new OperatorController();
            dt = _controller.GetGridData().Tables[0];
        }

        // Adds UTCTime on a fresh table and stores it in session, so the next bind reuses it.
        formatedResultSet(dt);

        // A missing session index converts to 0 here.
        DoSetTimeFormat(dt, Convert.ToInt16(Session["SelectedIndex"]), MiscUtils.GetUTCOffset);


        DataView dv = new DataView(dt);
        if (ViewState["ShowAll"] != null && !((bool)ViewState["ShowAll"]))
            dv.RowFilter = GetWhereClause();

        // The count is taken after filtering, so paging reflects only the matching rows.
        int rowCount = dv.ToTable().Rows.Count;

        if (rowCount > 0)
        {
            // A page past the end gives no rows. For example, 20 matches at PageIndex 3 skip 45
            // rows, so the code falls back to the first 15 rows.
            List<DataRow> rows = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).ToList();

            if (rows.FirstOrDefault() != null)
                recordsTable = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
            else
                recordsTable = dv.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
        }

        // With no matching rows the grid gets an empty table, so its empty-row message shows.
        if (recordsTable == null)
        {
            recordsTable = new DataTable();
        }

        operatorGrid.DataSet = recordsTable;
        operatorGrid.TotalRowCount = rowCount;
        // Paging is switched on only when there are more than 15 matching rows.
        operatorGrid.EnabledPaging = (rowCount > PageSize);
    }

    /// <summary>
    /// The UTCTime column marks a table as processed: it is added once as a DateTime copy of "Last
    /// Edit", and the table is cached in session.
    /// </summary>
    private void formatedResultSet(DataTable dt)
    {

        //if dt contains UTCTime it already has been formated
        if (!dt.Columns.Contains("UTCTime"))
        {
            DataColumn dc = new DataColumn("UTCTime", typeof(DateTime));
            dt.Columns.Add(dc);

            foreach (DataRow dr in dt.Rows)
            {
                dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
            }

            Session["OperatorsGrid"] = dt;
        }
    }


    private void GetData()
    {
    }

    /// <summary>
    /// Columns are found by key, but each position gets a fixed localized header; a key not in the
    /// row is skipped.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4)
    {
        GridRecordItem field0 = gr.Items.FindItemByKey(column0);
        if (field0 != null)
        {
            field0.Column.Hidden = false;
            field0.Column.Header.Text = LanguageLoader.GetText("String_Screen_Name");
            field0.Column.VisibleIndex = 0;
        }
        GridRecordItem field1 = gr.Items.FindItemByKey(column1);
        if (field1 != null)
        {
            field1.Column.Hidden = false;
            field1.Column.Header.Text = LanguageLoader.GetText("String_First_Name");
            field1.Column.VisibleIndex = 1;
        }
        GridRecordItem field2 = gr.Items.FindItemByKey(column2);
        if (field2 != null)
        {
            field2.Column.Hidden = false;
            field2.Column.Header.Text = LanguageLoader.GetText("String_Last_Name");
            field2.Column.VisibleIndex = 2;
        }
        GridRecordItem field3 = gr.Items.FindItemByKey(column3);
        if (field3 != null)
        {
            field3.Column.Hidden = false;
            field3.Column.Header.Text = LanguageLoader.GetText("OperatorView_AckTimeout");
            field3.Column.VisibleIndex = 3;
        }
        GridRecordItem field4 = gr.Items.FindItemByKey(column4);
        if (field4 != null)
        {
            field4.Column.Hidden = false;
            field4.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            field4.Column.VisibleIndex = 4;
        }
    }
    /// <summary>
    /// Exposed as a page web method as well as used server-side. It starts from the level for the
    /// "Operators" screen, and a positive restriction on a given object id replaces it with
    /// SecurityExceptionLevel.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int SecurityLevel = GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId)
                && GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            SecurityLevel = SecurityExceptionLevel;
        }
        return SecurityLevel;
    }

    private static string SecreenName => "Operators";
    #endregion
}
