/*
 * Lists scheduled changes in a paged grid and serves delete and cancel requests that arrive as
 * query-string calls. On the first request the schedule table is fetched into Session and then
 * shared. SetDataBindings reads it whenever the grid binds, and the delete and cancel paths edit
 * the same cached rows, so the grid follows those edits without a new fetch. The find, clear and
 * show-all buttons only set a ViewState flag; SetDataBindings applies the search filter, the sort
 * and the page window when it next runs. Levels from GetSecurityLevel decide which toolbar items
 * and which delete requests are allowed.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using System.Web;
using System.Web.Services;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.WebUI.WebDataInput;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;

public partial class ManualControl_ScheduledChanges : BasePage
{
    protected Configuration_UserControl_ConfigurationToolbar ScheduledChangesToolbar;
    protected HiddenField SelectRowData;
    protected UpdatePanel WARPToolbar;
	protected Label lblDeviceName;
    protected WebTextEditor srcDeivceName;
    protected Label lblDescription;
    protected WebTextEditor srcDesription;
    protected WebImageButton btnFind;
    protected WebImageButton btnClear;
    protected WebImageButton btnShowAll;
    protected WebExplorerBar WebPanel1;
    protected Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid ScheduledChangesGrid;
    protected UpdatePanel WARPGrid;
    /// <summary>
    /// Created by SetUpData on the first request and recreated where needed elsewhere, since the
    /// field does not survive between requests.
    /// </summary>
    private ScheduledChangesController _controller;

    public string DeletePrompt { get; set; }
    public string NullValueCheck { get; set; }
    public string SuccessMessage { get; set; }
    public string CollapseMessage { get { return LanguageLoader.GetText("Web_SearchForSchedule") + "   " +  LanguageLoader.GetText("Web_ExpHeaderCollapseMessage"); } }
    public string ExpandMessage { get { return LanguageLoader.GetText("Web_SearchForSchedule") + "   " +  LanguageLoader.GetText("Web_ExpHeaderExpandMessage"); } }
    public string CancelActiveMsg { get; set; }
    public string DataRestored { get; set; }
    protected void Page_Load(object sender, EventArgs e)
    {
        Master.PageName.Text = Title = LanguageLoader.GetText("String_Scheduled_Changes");
        Master.ImagePageName.ImageUrl = ResolveClientUrl("Images/SchTime.ico");

        // DeleteRecord ends the response whether or not it deletes, so no page is rendered for
        // this request.
        if (Request.QueryString["Type"] == "AjaxDelete") DeleteRecord();

        if (Request.QueryString["Type"] == "AjaxCancelActiveYes" && Request.QueryString["caObjectID"] != null && MayDelete)
        {
            if (_controller == null) _controller = new ScheduledChangesController();
            // The row is removed only when the cancel succeeds. On failure no Response.End runs
            // and the normal page is rendered.
            if (_controller.CancelActiveScheduleChange(Guid.Parse(Request.QueryString["caObjectID"].ToString()))) DeleteRecord();
        }

        if (Request.QueryString["Type"] == "AjaxCancelActiveNo" && Request.QueryString["caObjectID"] != null && MayDelete) CancelActiveDisable();

        // The same value is passed to GetSecurityLevel here and in MayDelete.
        ScreenDeviceType = 37;

        if (!IsPostBack)
        {
            // SetUpData must run first, because LoadScheduleData uses the controller it creates.
            SetUpData();
            LoadScheduleData();
            ViewState["ShowAll"] = true;
            SetLanguageResource();
        }

        ((NavItem) ScheduledChangesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((NavItem) ScheduledChangesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;
        ((NavItem) ScheduledChangesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnCancelActive")).Enabled = false;

        // An empty object id yields only the screen-level setting, with no per-object restriction
        // check.
        int securelevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        ScheduledChangesToolbar.SecurityLevel = securelevel;

        // New is blocked at the same two levels at which MayDelete refuses.
        if (securelevel == 4 || securelevel == 6 )
            ((NavItem)ScheduledChangesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;

        ScheduledChangesGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
      }

    protected void ScheduledChangesGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // Every column is hidden, and InitializeGrid then reveals only the five named ones.
        ScheduledChangesGrid.HideAllColumns(e.Row);

        InitializeGrid(e.Row, "Description Text", "DeviceNameLan", "StartDateModify", "EndDateModify", "Active");
        ScheduledChangesGrid.MakeEqualSizeColumun(e.Row);
    }

    protected void ScheduledChangesGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        //Pagingation and Sorting
        var cWebDataGrid = ScheduledChangesGrid.ConfigGrid;

        PageIndex = cWebDataGrid.Behaviors.Paging.PageIndex;
        Sort = cWebDataGrid.Behaviors.Sorting.Sort;

        KeepGridPageIndex(cWebDataGrid, "ScChGridPageIndex");

        // Fifteen rows per page. SetDataBindings uses this for the page window and to decide
        // whether paging is shown.
        PageSize = 15;

        SetDataBindings();
    }

    protected void btnFind_Click(object sender, ButtonEventArgs e)
    {
        // Only changes the flag. The grid's next data binding applies GetWhereClause.
        ViewState["ShowAll"] = false;
    }

    protected void btnShowAll_Click(object sender, ButtonEventArgs e)
    {
        ViewState["ShowAll"] = true;
    }

    protected void btnClear_Click(object sender, ButtonEventArgs e)
    {
        // Emptying both boxes and returning to show-all means an empty search is never applied as
        // a filter.
        srcDeivceName.Value = null;
        srcDesription.Value = null;
        ViewState["ShowAll"] = true;
    }
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, DropDownSelectionChangedEventArgs e)
    {
    }

    private void CancelActiveDisable()
    {
        Guid caObjectId = Guid.Parse(Request.QueryString["caObjectID"].ToString());
        String err = string.Empty;
        // EndDate is set to one minute before the current UTC time in invariant yyyyMMdd HH:mm:ss
        // form, so 14:30:10 becomes 14:29:10, placing the end just in the past.
        string sqlupdate = "UPDATE SchedEvent SET EndDate = '" + DateTime.UtcNow.AddMinutes(-1).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) + "' WHERE caObjectId = '" + caObjectId + "'";
        ClientData.SqlQuery(sqlupdate, ref err);
        // Each step runs only when the step before left err empty.
        if (string.IsNullOrEmpty(err)) err = ClientData.UpdateActivationOnScheduledChange(caObjectId, false);
        if (string.IsNullOrEmpty(err))
        {
            if (Session["ScheduledChanges"] != null)
            {
                var table = (DataTable)Session["ScheduledChanges"];
                foreach (DataRow r in table.Rows)
                {
                    // Rows already marked deleted are skipped, because reading the current values
                    // of a deleted row throws.
                    if (r.RowState != DataRowState.Deleted)
                    {
                        if (caObjectId.ToString().Equals(MiscUtils.CheckNull("caObjectId", r)))
                        {
                            r["Active"] = false;
                            break;
                        }
                    }
                }
                table.AcceptChanges();
                // Started only when the Session cache exists. After a five-second wait the task
                // cancels the change through a new controller, and the request does not wait for
                // it.
                Task.Factory.StartNew(() =>
                {
                    System.Threading.Thread.Sleep(5000);
                    _controller = new ScheduledChangesController();
                    _controller.CancelActiveScheduleChange(caObjectId);
                });
            }
        }

        // Always reached, so the caller never receives page content.
        Response.End();
    }
    private void DeleteRecord()
    {
        if (Request.QueryString["caObjectID"] != null && MayDelete)
        {
            _controller = new ScheduledChangesController();
            // GuidConverter throws on a value not in GUID form.
            Guid caObjectId = (Guid) new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
            _controller.DeleteItem(caObjectId);

            if (Session["ScheduledChanges"] != null)
            {
                var table = (DataTable) Session["ScheduledChanges"];
                foreach (DataRow r in table.Rows)
                {
                    if (r.RowState != DataRowState.Deleted)
                    {
                        if (caObjectId.ToString().Equals(MiscUtils.CheckNull("caObjectId", r)))
                        {
                            // Delete marks the row, and AcceptChanges below removes it from the
                            // cached table, so the next binding no longer shows it.
                            r.Delete();
                            break;
                        }
                    }
                }
                table.AcceptChanges();
            }
        }
        // Runs even when the id is missing or MayDelete refuses.
        Response.End();
    }

    /// <summary>
    /// Whether the operator may delete or cancel the change that the query string names: not at view only (4), no new
    /// items (6) or on a restricted object, as the other browsers refuse their deletes.
    /// </summary>
    private bool MayDelete
    {
        get
        {
            // Convert.ToString turns a missing id into an empty string, which skips the per-object
            // restriction check.
            int deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), 37);
            return deleteLevel != 4 && deleteLevel != 6 && deleteLevel != SecurityExceptionLevel;
        }
    }

    private void LoadScheduleData()
    {
        // Only the first table of the result is cached, and _controller must already be set.
        Session["ScheduledChanges"] = _controller.GetGridData().Tables[0];
    }

    private void SetDataBindings()
    {
        DataTable gridDataSource = null;
        DataTable gridData;
        // Without the Session cache a table is fetched but not stored, so each binding repeats the
        // fetch.
        if (Session["ScheduledChanges"] != null)
            gridData = (DataTable) Session["ScheduledChanges"];
        else
        {
            _controller = new ScheduledChangesController();
            gridData = _controller.GetGridData().Tables[0];
        }

        if (gridData != null)
        {
            // The table is the same object that Session holds, so the column is added once and
            // then kept.
            if (!gridData.Columns.Contains("DeviceNameLan"))
                gridData.Columns.Add(new DataColumn("DeviceNameLan", typeof (string)));

            foreach (DataRow row in gridData.Rows)
            {
                // The device names Doors, Inputs, Relays and Links get localized labels, and any
                // other value shows the None text.
                string str = MiscUtils.CheckNull("Device Name", row);
                switch (str)
                {
                    case "Doors":
                        str = LanguageLoader.GetText("String_Reader");
                        break;
                    case "Inputs":
                        str = LanguageLoader.GetText("String_Input");
                        break;
                    case "Relays":
                        str = LanguageLoader.GetText("String_Relay");
                        break;
                    case "Links":
                        str = LanguageLoader.GetText("ScheduledChangeView_" + str);
                        break;
                    default:
                        str = LanguageLoader.GetText("String_None");
                        break;
                }

                row["DeviceNameLan"] = str;
            }
        }

        ConvertScheActExpUTC(gridData.DataSet, false);
        // Sort comes from the grid's sorting behaviour, and ToTable copies the rows in that order.
        var dataView = new DataView(gridData) {Sort = Sort};
        gridData = dataView.ToTable();

        var gridFilter = new DataView(gridData);
        // A missing flag counts as show-all. The filter applies only after Find has set the flag
        // to false.
        if (ViewState["ShowAll"] != null && !(bool) ViewState["ShowAll"])
            gridFilter.RowFilter = GetWhereClause();

        // The total is the filtered count, so the pager follows the search result.
        int total = gridFilter.ToTable().Rows.Count;
        if (total > 0)
        {
            // Take 20 rows at 15 per page. Page 1 takes rows 16 to 20. Page 2 is empty, so the
            // first 15 rows are shown instead.
            if (
                gridFilter.ToTable().AsEnumerable().Skip(PageIndex*PageSize).Take(PageSize).FirstOrDefault() != null)
                gridDataSource =
                    gridFilter.ToTable().AsEnumerable().Skip(PageIndex*PageSize).Take(PageSize).CopyToDataTable();
            else
            {
                gridDataSource =
                    gridFilter.ToTable().AsEnumerable().Skip(0*PageSize).Take(PageSize).CopyToDataTable();
            }
        }

        // An empty table keeps the grid bound when nothing matches.
        if (gridDataSource == null)
            gridDataSource = new DataTable();

        ScheduledChangesGrid.DataSet = gridDataSource;
        ScheduledChangesGrid.TotalRowCount = total;
        // With exactly 15 rows, paging stays off.
        ScheduledChangesGrid.EnabledPaging = total > PageSize;
    }

    private void SetUpData() // Set up DataBindings
    {
        if (_controller == null) _controller = new ScheduledChangesController();
        
        // Wires the controller's setDataBindings to this page's SetDataBindings. This happens only
        // on the first request.
        if (_controller != null)
            _controller.setDataBindings += SetDataBindings;
    }

    private void SetLanguageResource()
    {
        //--> Section change for [ PreloadLanguage ]
        //=================================================================
         DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
         NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
         SuccessMessage = LanguageLoader.GetText("String_DeleteMessage");

         lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
         lblDescription.Text = LanguageLoader.GetText("String_Description_Text");

         btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
         btnClear.Text = LanguageLoader.GetText("String_Clear");
         btnShowAll.Text = LanguageLoader.GetText("String_Show_All");

        WebPanel1.Groups[0].Text = CollapseMessage;

        CancelActiveMsg = LanguageLoader.GetText("String_Cancel_Active");
        DataRestored = LanguageLoader.GetText("String_Data_Restored");
        //=================================================================
    }

    /// <summary>
    /// Keys are looked up among the row's items, and a key the row lacks is skipped. Visible
    /// positions 0 to 4 follow the argument order.
    /// </summary>
    private void InitializeGrid(GridRecord gr, string column0,string column1, string column3, string column4, string column5)
    {
        GridRecordItem item = gr.Items.FindItemByKey(column0);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Description_Text");
            item.Column.VisibleIndex = 0;
        }
        item = gr.Items.FindItemByKey(column1);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Device_Name");
            item.Column.VisibleIndex = 1;
        }
        item = gr.Items.FindItemByKey(column3);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Start_Date");
            item.Column.VisibleIndex = 2;
            // The date is reread from the item's underlying value and reformatted with the global
            // date-time format. DateTime.Parse uses the current culture.
            if (!string.IsNullOrEmpty(item.Text))
                item.Text = DateTime.Parse(((ControlDataItem)item).Value.ToString()).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
        }
        item = gr.Items.FindItemByKey(column4);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_End_Date");
            item.Column.VisibleIndex = 3;
            if (!string.IsNullOrEmpty(item.Text))
                item.Text = DateTime.Parse(((ControlDataItem) item).Value.ToString()).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
           
        }
        item = gr.Items.FindItemByKey(column5);
        if (item != null)
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Active");
            item.Column.VisibleIndex = 4;
        }
    }

    private string GetWhereClause()
    {
        string whereClause = string.Empty;
        // The device name is used as typed while the description is trimmed. Both are escaped
        // before entering the RowFilter expression.
        string deviceName = EscapeFilterValue(Convert.ToString(srcDeivceName.Value));
        string description = EscapeFilterValue(srcDesription.Text.Trim());

        // Each term is a prefix match: device "Rel" gives [Device Name] like 'Rel%'. Two terms are
        // joined by AND, and with neither term the clause is empty and filters nothing.
        if (!string.IsNullOrEmpty(deviceName) && !string.IsNullOrEmpty(description))
        {
            whereClause += "[Device Name] like '" + deviceName + "%'" +
                           " AND [Description Text] like '" + description + "%'";
        }
        else
        if (!string.IsNullOrEmpty(deviceName))
            whereClause += "[Device Name] like '" + deviceName + "%'";
        else
        if (!string.IsNullOrEmpty(description))
            whereClause += "[Description Text] like '" + description + "%'";
        return whereClause;
    }

    private static string EscapeFilterValue(string value)
    {
        // Null or empty is returned unchanged, so GetWhereClause treats it as no term.
        if (string.IsNullOrEmpty(value)) return value;

        var escaped = new StringBuilder(value.Length);
        foreach (char ch in value)
        {
            // Quotes are doubled, and brackets and wildcards are wrapped in brackets. So "a'b"
            // becomes "a''b", and "50%" becomes "50[%]", which matches a literal percent sign.
            if (ch == '\'')
                escaped.Append("''");
            else if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                escaped.Append('[').Append(ch).Append(']');
            else
                escaped.Append(ch);
        }
        return escaped.ToString();
    }

    private static string SecreenName { get { return "Schedule Changes"; } }

    /// <summary>
    /// A static page method, callable from client script as well as from MayDelete and Page_Load.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (!String.IsNullOrEmpty(caObjectId))
        {
            // Any clearance above 0 replaces the screen level with SecurityExceptionLevel, which
            // MayDelete treats as a refusal.
            int clearance = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
            if (clearance > 0)
                securityLevel = SecurityExceptionLevel;
        }

        return securityLevel;
    }
}
