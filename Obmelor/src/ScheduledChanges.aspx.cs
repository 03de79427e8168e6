/*
 * Lists scheduled change events in a paged, sortable, searchable grid, keeping the full event
 * table in session under "ScheduledChanges" so that rebinding and edits work on that cached copy.
 * Page_Load also serves AJAX requests chosen by the query string "Type": delete,
 * cancel-and-delete, or cancel-and-keep. These write to the database through the controller or
 * ClientData, then remove or update the matching cached row. On the first request it wires
 * SetDataBindings to the controller, fills the cache and localizes the page. Each grid
 * data-binding reads paging and sorting, then SetDataBindings localizes, sorts, filters and slices
 * one page.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Text;

using Infragistics.WebUI.WebDataInput;
using Obmelor.Web.Controllers;
using System.Web.Services;
using Telratix.Common;
using System.Threading.Tasks;
using VelriRex.Languages;
using Infragistics.Web.UI.GridControls;
using VelriRex.BL.ClientDataHandler;
using System.Linq;

public class ManualControl_ScheduledChanges : BasePage
{
    protected global::System.Web.UI.UpdatePanel WARPToolbar;
    protected global::Configuration_UserControl_ConfigurationToolbar ScheduledChangesToolbar;
    protected global::System.Web.UI.WebControls.HiddenField SelectRowData;
    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar WebPanel1;
    protected global::System.Web.UI.UpdatePanel WARPGrid;
    protected global::System.Web.UI.WebControls.Literal litMsg;
    protected global::Configuration_UserControl_BaseItemDisplayGrid ScheduledChangesGrid;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcDeivceName;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcDesription;
    protected global::System.Web.UI.WebControls.Label lblDeviceName;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnFind;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClear;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnShowAll;

    private ScheduledChangesController _controller;

    public string DeletePrompt
    {
        get;
        set;
    }

    public string NullValueCheck
    {
        get;
        set;
    }
    public string SuccessMessage
    {
        get;
        set;
    }

    public string CollapseMessage
    {
        get
        {
            return LanguageLoader.GetText("Web_SearchForSchedule") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        }
    }

    public string ExpandMessage
    {
        get
        {
            return LanguageLoader.GetText("Web_SearchForSchedule") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
        }
    }

    public string CancelActiveMsg
    {
        get;
        set;
    }
    public string DataRestored
    {
        get;
        set;
    }

    #region WebEvents

    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)this.Master).PageName.Text = Title = LanguageLoader.GetText("String_Scheduled_Changes");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/SchTime.ico");

        // DeleteRecord always calls Response.End, so the rest of Page_Load never runs for this
        // request type.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            DeleteRecord();
        }
        // Only a successful cancellation leads on to DeleteRecord and its Response.End; if
        // CancelActiveScheduleChange returns false, the request goes on as an ordinary page load.
        if (Request.QueryString["Type"] == "AjaxCancelActiveYes" && Request.QueryString["caObjectID"] != null && MayDelete)
        {
            if (_controller == null)
            {
                _controller = new ScheduledChangesController();
            }
            if (_controller.CancelActiveScheduleChange(Guid.Parse(Request.QueryString["caObjectID"].ToString())))
            {
                DeleteRecord();
            }
        }
        // CancelActiveDisable ends the response itself, so this request type never reaches the
        // grid setup below.
        if (Request.QueryString["Type"] == "AjaxCancelActiveNo" && Request.QueryString["caObjectID"] != null && MayDelete)
        {
            CancelActiveDisable();
        }
        // MayDelete passes the same value 37 directly, so the two must be kept equal.
        ScreenDeviceType = 37;//Schedule Changes

        // SetUpData must run before LoadScheduleData, because it is what creates _controller on a
        // first request.
        if (!IsPostBack)
        {
            // set up data binding
            this.SetUpData();

            // load saved schedule events to session
            this.LoadScheduleData();

            // set default filter
            this.ViewState["ShowAll"] = true;

            this.SetLanguageResource();
        }

        // disable button Edit, Delete
        ((Infragistics.Web.UI.NavigationControls.NavItem)ScheduledChangesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)ScheduledChangesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)ScheduledChangesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnCancelActive")).Enabled = false;
        // With an empty object id, GetSecurityLevel checks no object restriction and returns the
        // screen-wide level; at levels 4 and 6 the New button is also disabled.
        int SecurityLevel = GetSecurityLevel(string.Empty, this.ScreenDeviceType);
        this.ScheduledChangesToolbar.SecurityLevel = SecurityLevel;
        if (SecurityLevel == 4 || SecurityLevel == 6)
            ((Infragistics.Web.UI.NavigationControls.NavItem)ScheduledChangesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;

        this.ScheduledChangesGrid.EmptyRowTemplateMsg = VelriRex.Languages.LanguageLoader.GetText("Mapping_SearchResult");

    }

    protected void ScheduledChangesGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // Every column is hidden first, so only the five keys named below are shown, in that
        // order.
        ScheduledChangesGrid.HideAllColumns(e.Row);

        //description, device name, start date, end date, active
        this.InitializeGrid(e.Row, "Description Text", "DeviceNameLan", "StartDateModify", "EndDateModify", "Active");

        ScheduledChangesGrid.MakeEqualSizeColumun(e.Row);
    }

    protected void ScheduledChangesGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        //get paging, sorting condition
        Infragistics.Web.UI.GridControls.WebDataGrid cdgGridView = ScheduledChangesGrid.ConfigGrid;
        // PageIndex and Sort are stored for SetDataBindings, which reads them when it sorts and
        // slices the table.
        PageIndex = cdgGridView.Behaviors.Paging.PageIndex;
        Sort = cdgGridView.Behaviors.Sorting.Sort; // sorting
        this.KeepGridPageIndex(cdgGridView, "ScChGridPageIndex");

        // set paging: number of records per page
        PageSize = 15;

        // PageSize has to be set before this call, because SetDataBindings uses it both to slice
        // the page and to decide whether paging is enabled.
        SetDataBindings(); // set datasource for device grid
    }

    protected void btnFind_Click(object sender, ButtonEventArgs e)
    {
        // Only the flag changes here; the filter from GetWhereClause is applied the next time the
        // grid binds through SetDataBindings.
        this.ViewState["ShowAll"] = false;
    }

    protected void btnShowAll_Click(object sender, ButtonEventArgs e)
    {
        this.ViewState["ShowAll"] = true;
    }

    protected void btnClear_Click(object sender, ButtonEventArgs e)
    {
        // Emptying both search boxes as well as setting ShowAll means a later Find starts with no
        // leftover criteria.
        this.srcDeivceName.Value = null;
        this.srcDesription.Value = null;
        this.ViewState["ShowAll"] = true;
    }

    #endregion

    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {

    }

    #region Private Methods
    private void CancelActiveDisable()
    {
        // Guid.Parse throws on a malformed id, so a bad query string fails here before any
        // database write.
        Guid caObjectId = Guid.Parse(Request.QueryString["caObjectID"].ToString());
        var err = String.Empty;
        // The end date is set one minute before the current UTC time, written in the
        // culture-independent sortable "s" format (yyyy-MM-ddTHH:mm:ss). This puts the event's end
        // in the past, and any error text comes back through err.
        ClientData.SqlQuery(("UPDATE SchedEvent SET EndDate = '" + System.DateTime.UtcNow.AddMinutes(-1).ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "' WHERE caObjectId = '" + caObjectId + "'"), ref err);
        if (string.IsNullOrEmpty(err))
        {
            // The activation flag is changed only if the end-date update reported no error.
            err = ClientData.UpdateActivationOnScheduledChange(caObjectId, false);
        }
        if (string.IsNullOrEmpty(err) && Session["ScheduledChanges"] != null)
        {
            var dt = (DataTable)Session["ScheduledChanges"];
            // Rows marked Deleted are skipped because reading their values throws; the loop stops
            // at the first row whose caObjectId matches.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && caObjectId.ToString().Equals(MiscUtils.CheckNull("caObjectId", dr)))
                {
                    dr["Active"] = false;
                    break;
                }
            }
            // AcceptChanges commits the edit, so the cached rows stay in the Unchanged state that
            // the Deleted check expects.
            dt.AcceptChanges();
            // After a five-second delay, a background task calls CancelActiveScheduleChange on a
            // fresh controller. By then Response.End has already finished this request, so the
            // caller does not wait for it.
            Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(5000);
                _controller = new ScheduledChangesController();
                _controller.CancelActiveScheduleChange(caObjectId);
            });
        }
        // Runs whether or not the updates succeeded; the AJAX caller gets no page body.
        Response.End();
    }
    private void DeleteRecord()
    {
        // If the id is missing or MayDelete is false, nothing is deleted and the response still
        // ends below.
        if (Request.QueryString["caObjectID"] != null && MayDelete)
        {
            _controller = new ScheduledChangesController();
            Guid caObjectId = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
            _controller.DeleteItem(caObjectId);
            if (Session["ScheduledChanges"] != null)
            {
                var dt = (DataTable)Session["ScheduledChanges"];
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && caObjectId.ToString().Equals(MiscUtils.CheckNull("caObjectId", dr)))
                    {
                        // Delete marks the row and AcceptChanges below removes it from the table.
                        // The break also stops the foreach before it moves past a row that Delete
                        // may already have removed, as it does for rows in the Added state.
                        dr.Delete();
                        break;
                    }
                }
                dt.AcceptChanges();
            }
        }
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
            // A missing caObjectID gives a null or empty id, which skips the restriction lookup
            // and leaves only the screen-wide level.
            int deleteLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), 37);
            return deleteLevel != 4 && deleteLevel != 6 && deleteLevel != SecurityExceptionLevel;
        }
    }

    private void LoadScheduleData()
    {
        // get all schedule change events
        DataSet ds = this._controller.GetGridData();
        // Only the first table of the DataSet is cached, and every later bind reads and mutates
        // this same DataTable instance.
        Session["ScheduledChanges"] = ds.Tables[0];
    }

    private void SetDataBindings()
    {
        DataTable subDt = null;
        DataTable dtTemp = null;

        // When the session copy is gone, the table is fetched again for this bind only and is not
        // stored back into the session.
        if (Session["ScheduledChanges"] != null)
        {
            dtTemp = (DataTable)Session["ScheduledChanges"];
        }
        else
        {
            _controller = new ScheduledChangesController();
            dtTemp = _controller.GetGridData().Tables[0];
        }

        if (dtTemp != null)
        {
            // add new column DeviceNameLan
            if (!dtTemp.Columns.Contains("DeviceNameLan"))
                dtTemp.Columns.Add(new DataColumn("DeviceNameLan", typeof(string)));

            // update language for device name based on DB column - 1.None 2.Doors 3.Inputs 4.Relays 5.Links
            foreach (DataRow drSchChangeDetail in dtTemp.Rows)
            {
                // Only "Doors", "Inputs", "Relays" and "Links" have their own text; any other
                // value, including an empty one, shows the "None" text. "Links" is looked up under
                // a key built from the prefix, for example ScheduledChangeView_Links.
                string deviceNameDB = MiscUtils.CheckNull("Device Name", drSchChangeDetail);
                switch (deviceNameDB)
                {
                    case "Doors":
                        deviceNameDB = LanguageLoader.GetText("String_Reader");
                        break;
                    case "Inputs":
                        deviceNameDB = LanguageLoader.GetText("String_Input");
                        break;
                    case "Relays":
                        deviceNameDB = LanguageLoader.GetText("String_Relay");
                        break;
                    case "Links":
                        deviceNameDB = LanguageLoader.GetText("ScheduledChangeView_" + deviceNameDB);
                        break;
                    default:
                        deviceNameDB = LanguageLoader.GetText("String_None");
                        break;
                }
                drSchChangeDetail["DeviceNameLan"] = deviceNameDB;
            }
        }
        // Passes the table's owning DataSet with false to the base conversion before sorting and
        // filtering.
        ConvertScheActExpUTC(dtTemp.DataSet, false);

        //add sorting
        dtTemp = new DataView(dtTemp) { Sort = this.Sort }.ToTable();

        // for searching
        DataView dv = new DataView(dtTemp);

        // ShowAll = false
        if (this.ViewState["ShowAll"] != null)
        {
            // The filter applies only when ShowAll is explicitly false; a missing ViewState entry
            // shows every row.
            if (!(bool)this.ViewState["ShowAll"]) // search
            {
                dv.RowFilter = this.GetWhereClause();
            }
        }

        // Count is taken after filtering, so the grid total reflects search results rather than
        // the whole cache.
        int count = dv.ToTable().Rows.Count;

        // set paging for datasource
        if (count > 0)
        {
            // Example: with 40 matching rows, PageSize 15 and PageIndex 2, the code skips 30 rows
            // and takes 10. If PageIndex were 3, skipping 45 would leave nothing, so the first 15
            // rows are used instead. Checking count > 0 first matters because CopyToDataTable
            // throws on an empty sequence.
            subDt = dv.ToTable().AsEnumerable()
                        .Skip(this.PageIndex * this.PageSize)
                        .Take(this.PageSize)
                        .FirstOrDefault() == null ? dv.ToTable().AsEnumerable().Skip(0).Take(this.PageSize).CopyToDataTable() : dv.ToTable().AsEnumerable()
                        .Skip(this.PageIndex * this.PageSize)
                        .Take(this.PageSize)
                        .CopyToDataTable();
        }

        // With no matching rows, the grid gets an empty table rather than null.
        if (subDt == null)
            subDt = new DataTable();

        this.ScheduledChangesGrid.DataSet = subDt;

        // show total row & page number, next, previous
        this.ScheduledChangesGrid.TotalRowCount = count;
        // Paging controls appear only when the filtered rows need more than one page, for example
        // 16 rows with PageSize 15.
        this.ScheduledChangesGrid.EnabledPaging = count > this.PageSize;
    }

    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new ScheduledChangesController();
        }
        if (_controller != null)
        {
            // The controller is recreated on each request, so this subscription exists only on
            // first loads, where SetUpData is called.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    /// <summary>
    /// SetLanguageResource
    /// </summary>
    private void SetLanguageResource()
    {
        // These texts are set only on the first request, not on postbacks.
        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SuccessMessage = LanguageLoader.GetText("String_DeleteMessage");

        this.lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
        this.lblDescription.Text = LanguageLoader.GetText("String_Description_Text");
        this.btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
        this.btnClear.Text = LanguageLoader.GetText("String_Clear");
        this.btnShowAll.Text = LanguageLoader.GetText("String_Show_All");

        // Expand SearchPanel control
        this.WebPanel1.Groups[0].Text = this.CollapseMessage;

        //Calcel Active
        this.CancelActiveMsg = LanguageLoader.GetText("String_Cancel_Active");
        this.DataRestored = LanguageLoader.GetText("String_Data_Restored");
    }

    /// <summary>
    /// Each key that exists in the row gets its column unhidden, a localized header and a fixed
    /// visible position from 0 to 4; keys that are not found are skipped.
    /// </summary>
    private void InitializeGrid(GridRecord gr, string column0, string column1, string column3, string column4, string column5)
    {
        GridRecordItem dataItem;
        // column 0: Description
        dataItem = gr.Items.FindItemByKey(column0);
        if (dataItem != null)
        {
            dataItem.Column.Hidden = false;
            dataItem.Column.Header.Text = LanguageLoader.GetText("String_Description_Text");
            dataItem.Column.VisibleIndex = 0;
        }

        // column 1: Device name
        dataItem = gr.Items.FindItemByKey(column1);
        if (dataItem != null)
        {
            dataItem.Column.Hidden = false;
            dataItem.Column.Header.Text = LanguageLoader.GetText("String_Device_Name");
            dataItem.Column.VisibleIndex = 1;
        }

        dataItem = gr.Items.FindItemByKey(column3);
        if (dataItem != null)
        {
            dataItem.Column.Hidden = false;
            dataItem.Column.Header.Text = LanguageLoader.GetText("String_Start_Date");
            dataItem.Column.VisibleIndex = 2;
            // Empty cells are left alone. Other values are parsed from their Value string with
            // DateTime.Parse under the current culture and shown in the shared date-time format.
            if (!string.IsNullOrEmpty(dataItem.Text))
                dataItem.Text = DateTime.Parse(dataItem.Value.ToString()).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
        }

        dataItem = gr.Items.FindItemByKey(column4);
        if (dataItem != null)
        {
            dataItem.Column.Hidden = false;
            dataItem.Column.Header.Text = LanguageLoader.GetText("String_End_Date");
            dataItem.Column.VisibleIndex = 3;
            if (!string.IsNullOrEmpty(dataItem.Text))
                dataItem.Text = DateTime.Parse(dataItem.Value.ToString()).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
        }
        dataItem = gr.Items.FindItemByKey(column5);
        if (dataItem != null)
        {
            dataItem.Column.Hidden = false;
            dataItem.Column.Header.Text = LanguageLoader.GetText("String_Active");
            dataItem.Column.VisibleIndex = 4;
        }
    }

    //********Begin Content Search*****
    private string GetWhereClause()
    {
        // Declare variable
        string whereClause = string.Empty;
        // The device name comes from Value and is not trimmed, while the description comes from
        // Text and is trimmed; both are escaped before they are put inside quotes.
        string deviceName = this.srcDeivceName.Value == null ? string.Empty : EscapeLikeValue(this.srcDeivceName.Value.ToString());
        string description = EscapeLikeValue(this.srcDesription.Text.Trim());

        // Each criterion is a prefix match. For example, device "Do" with description "it's" gives
        // [Device Name] like 'Do%' AND [Description Text] like 'it''s%'. With both boxes empty the
        // clause is empty, which filters nothing.
        if (!string.IsNullOrEmpty(deviceName) && !string.IsNullOrEmpty(description))
        {
            whereClause += "[Device Name] like '" + deviceName + "%' AND [Description Text] like '" + description + "%'";
        }
        else if (!string.IsNullOrEmpty(deviceName))
        {
            whereClause += "[Device Name] like '" + deviceName + "%'";
        }
        else if (!string.IsNullOrEmpty(description))
        {
            whereClause += "[Description Text] like '" + description + "%'";
        }

        return whereClause;
    }

    /// <summary>
    /// Escapes text for a DataView RowFilter LIKE pattern: the wildcards % and *, and the brackets
    /// themselves, are wrapped in brackets, and a single quote is doubled. For example, "50%"
    /// becomes "50[%]" and "a'b" becomes "a''b".
    /// </summary>
    private static string EscapeLikeValue(string value)
    {
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            switch (c)
            {
                case '[':
                case ']':
                case '%':
                case '*':
                    sb.Append('[').Append(c).Append(']');
                    break;
                case '\'':
                    sb.Append("''");
                    break;
                default:
                    sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    #endregion

    #region WebMethod

    /// <summary>
    /// Get SecreenName which use to get security rights
    /// </summary>
    private static string SecreenName { get { return "Schedule Changes"; } }

    /// <summary>
    /// GetSecurityLevel
    /// </summary>
    /// <returns></returns>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen-wide level for this screen name; any restriction level above zero
        // on the given object replaces it with SecurityExceptionLevel, which MayDelete treats as a
        // refusal.
        int securityLevel = GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId))
        {
            int restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevel > 0)
            {
                securityLevel = SecurityExceptionLevel;
            }
        }
        return securityLevel;
    }

    #endregion
}
