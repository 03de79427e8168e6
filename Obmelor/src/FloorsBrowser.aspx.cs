/*
 * Lists elevator floors in a paged grid with a name filter, a time-format choice and deletion by
 * AJAX request. The floors DataTable is cached in Session["Floors"]: a first request loads it from
 * a FloorController, and each grid data binding reformats it, filters it through a DataView and
 * takes one page of 15 rows. A request with Type=AjaxDelete deletes one floor, removes it from the
 * cached table and ends the response with no page output. Toolbar buttons are enabled or disabled
 * from the screen-level security on every load.
 */
using System;
using System.Data;
using System.Web.Services;
using System.Web.UI;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using Infragistics.WebUI.WebDataInput;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using System.Linq;
using Telratix.Common;

public partial class Configuration_Floors_FloorsBrowser : BasePage
{
    #region protected members
    protected UpdatePanel WebAsyncRefreshPanel2;
    protected Configuration_UserControl_ConfigurationToolbar FloorToolbar;
    protected global::System.Web.UI.WebControls.HiddenField SelectRowData;
    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar WebPanel1;
    protected UpdatePanel WebAsyncRefreshPanel1;
    protected global::System.Web.UI.WebControls.Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid FloorGrid;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcFloorName;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;
    protected System.Web.UI.WebControls.Label lblFloorName;
    #endregion protected members

    #region Properties

    /// <summary>
    /// Created in SetUpData on first requests, for an AJAX delete, or in SetDataBindings when the
    /// cache is empty; it is not kept between requests.
    /// </summary>
    private FloorController _Controller;

        /// <summary>
        /// These properties expose localized texts; the backing fields start empty and are filled
        /// only by SetLanguageResource on the first request.
        /// </summary>
        public string DeletePrompt
        {
            get
            {
                return deletePrompt;
            }
            set
            {
                deletePrompt = value;
            }
        }

        public string NullValueCheck
        {
            get
            {
                return nullValueCheck;
            }
            set
            {
                nullValueCheck = value;
            }
        }

        public string SelectRowMessage
        {
            get
            {
                return selectRowMessage;
            }
            set
            {
                selectRowMessage = value;
            }
        }

        public string SuccessMessage
        {
            get
            {
                return successMessage;
            }
            set
            {
                successMessage = value;
            }
        }


        public string CollapseMessage
        {
            get
            {
                return collapseMessage;
            }
            set
            {
                collapseMessage = value;
            }
        }

        public string ExpandMessage
        {
            get
            {
                return expandMessage;
            }
            set
            {
                expandMessage = value;
            }
        }


        private string deletePrompt = string.Empty;
        private string nullValueCheck = string.Empty;
        private string selectRowMessage = string.Empty;
        private string successMessage = string.Empty;
        private string collapseMessage = string.Empty;
        private string expandMessage = string.Empty;

    #endregion

    #region Language Features

    /// <summary>
    /// The header texts join the search caption, three spaces and the collapse or expand hint.
    /// </summary>
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        selectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        successMessage = LanguageLoader.GetText("String_DeleteMessage");
        collapseMessage = LanguageLoader.GetText("Web_SearchForElevatorFloors") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        expandMessage = LanguageLoader.GetText("Web_SearchForElevatorFloors") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
    }
    #endregion for Language Features
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack && !HasConfiguredSoftwareElevCtrl())
        {
            Response.Redirect("../../Access/Personnel/PersonnelSearch.aspx");
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        ((System.Web.UI.WebControls.Label)(Page.Master.FindControl("pageName"))).Text = this.Title = LanguageLoader.GetText("String_ElevatorFloor");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Setting2.ico");

        // The delete runs only with an object ID and a security level other than 4, 6 or
        // OBJECT_RESTRICTION; Response.End stops the request either way, so the caller gets no
        // page body.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
Guid caDeviceId;
            int deleteSecurityLevel = GetSecurityLevel(Request.QueryString["caObjectID"], (int)CardAccess.Enumerators.Types.DeviceType.ElevatorFloor);
            if (Request.QueryString["caObjectID"] != null && deleteSecurityLevel != 4 && deleteSecurityLevel != 6 && deleteSecurityLevel != (int)SecurityLevels.OBJECT_RESTRICTION)
            {
                _Controller = new FloorController();
caDeviceId = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                _Controller.DeleteItem(caDeviceId);

                if (Session["Floors"] != null)
                {
                    DataTable flrs = Session["Floors"] as DataTable;
                    // The deleted row is also removed from the cached table, so the next grid
                    // binding does not show it; AcceptChanges removes the deleted row from Rows.
                    System.Data.DataRow[] delrows = flrs.Select("caObjectID = '" + caDeviceId + "'");
                    if (delrows.Length > 0)
                    {
                        delrows[0].Delete();
                        flrs.AcceptChanges();
                    }
                }
            }
            Response.End();
        }
        //  Set Device
        ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.ElevatorFloor;
        // First-request setup: texts, controller, a fresh cache, and the time-format list, whose
        // index defaults to 1 in the session and is also read by GetData.
        if (!IsPostBack)
        {
            SetLanguageResource();

            SetUpData();

            LoadFloorsData();
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);

            if (Session["SelectedIndex"] == null)
                Session["SelectedIndex"] = 1;
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());
        }

        //  Go for Security
        NavItem edit_button = FloorToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit");
        edit_button.Enabled = false;

        NavItem delete_button = FloorToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete");
        delete_button.Enabled = false;

        // An empty object ID gives the screen-level value only; levels 4 and 6 also disable New.
        int securityLevel = GetSecurityLevel(String.Empty, ScreenDeviceType);
        FloorToolbar.SecurityLevel = securityLevel;

        if ((securityLevel == 4) || (securityLevel == 6))
        {
            NavItem new_button = FloorToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew");
            new_button.Enabled = false;
        }
        FloorGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }
    /// <summary>
    /// create controller instance.
    /// </summary>
    private void SetUpData()
    {
        // Attaches SetDataBindings to the controller's setDataBindings; this runs only on first
        // requests.
        if (_Controller == null)
        {
            _Controller = new FloorController();
        }
        if (_Controller != null)
        {
            _Controller.setDataBindings += SetDataBindings;
        }
    }
    /// <summary>
    /// filling the grid.
    /// </summary>
    private void SetDataBindings()
    {
        // Binds one page of floors to the grid. The name filter applies only when ShowAll is
        // explicitly false; when it is unset, all rows show. With 40 matching rows, PageSize 15
        // and PageIndex 2, the page skips 30 rows and takes 10. If the index runs past the data
        // (10 rows at PageIndex 2), the first page is shown instead. No rows gives an empty table,
        // and paging is turned on only above PageSize rows, so 15 rows leave it off and 16 turn it
        // on.
        DataTable pagedData = null;
        DataTable floorsGridData = null;

        if (Session["Floors"] != null)
        {
            floorsGridData = (DataTable)Session["Floors"];
        }
        else
        {
            _Controller = new FloorController();
            floorsGridData = _Controller.GetGridData().Tables[0];
        }
        formatedResultSet(floorsGridData);
        GetData();
        DataView dv = new DataView(floorsGridData);
        // this is for "show all" button in the UI
        if(ViewState["ShowAll"] != null && !((bool)ViewState["ShowAll"]))
            dv.RowFilter = GetWhereClause();
        int objCount = dv.ToTable().Rows.Count;
        if (objCount > 0)
        {
            var tpdata = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault();
            if (tpdata != null)
            {
                pagedData = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
            }
            else
            {
                pagedData = dv.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
            }
        }
        if (pagedData == null)
        {
            pagedData = new DataTable();
        }
        FloorGrid.DataSet = pagedData;
        FloorGrid.TotalRowCount = objCount;
        FloorGrid.EnabledPaging = objCount > PageSize ? true : false;
    }

     /// <summary>
     /// Adds a UTCTime column copied from "Last Edit" the first time only; once the column exists,
     /// later calls skip it. The table is stored back into the session either way.
     /// </summary>
     private void formatedResultSet(DataTable ds)
        {
            if (!ds.Columns.Contains("UTCTime"))
            {
                DataColumn col = new DataColumn("UTCTime", typeof(DateTime));

                ds.Columns.Add(col);
                foreach (DataRow oRow in ds.Rows)
                {
                    oRow["UTCTime"] = Convert.ToDateTime(oRow["Last Edit"]);
                }
            }
            Session["Floors"] = ds;
        }

        /// <summary>
        /// Replaces the cache with fresh controller data, so each first visit starts from current
        /// rows.
        /// </summary>
        private void LoadFloorsData()
        {
            Session["Floors"] = _Controller.GetGridData().Tables[0];
        }

        /// <summary>
        /// Applies the time format chosen in Session["SelectedIndex"] and the UTC offset to the
        /// cached table.
        /// </summary>
        private void GetData()
        {
            if (Session["Floors"] != null)
            {
                var dt = (DataTable)Session["Floors"];
                DoSetTimeFormat(dt, Convert.ToInt16(Session["SelectedIndex"]), MiscUtils.GetUTCOffset);
            }
        }

    /// <summary>
    /// Returns an empty filter when the search box is blank or whitespace, which shows all rows;
    /// "B1" gives [FloorName] LIKE 'B1%'.
    /// </summary>
    private string GetWhereClause()
    {
        string whereclause = string.Empty;

        if (!string.IsNullOrEmpty(srcFloorName.Text.Trim()))
        {
            whereclause += "[FloorName] LIKE '" + EscapeLikeValue(srcFloorName.Text.Trim()) + "%'";
        }

        return whereclause;
    }

    /// <summary>
    /// Brackets the DataView wildcard and bracket characters and doubles single quotes, so user
    /// text matches literally inside the quoted LIKE pattern; for example, O'Neil* becomes
    /// O''Neil[*].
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

    /// <summary>
    /// Hides every column of the row, then shows floor number, floor name and last edit in that
    /// order with localized captions before equalizing the widths.
    /// </summary>
    protected void FloorGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        this.FloorGrid.HideAllColumns(e.Row);
        this.initializeGrid(e.Row, "FloorNumber", "FloorName","Last Edit");
        this.FloorGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// PageIndex and PageSize must be set before SetDataBindings, which uses them to cut the page;
    /// the size is fixed at 15 rows.
    /// </summary>
    protected void FloorGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid grid = this.FloorGrid.ConfigGrid;
        PageIndex = grid.Behaviors.Paging.PageIndex;
        KeepGridPageIndex(grid, "FlrGridPageIndex");
        PageSize = 15;
        SetDataBindings();
    }

    /// <summary>
    /// Find, Show All and Clear only set the ShowAll flag; they do not bind the grid themselves.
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
        this.srcFloorName.Value = null;
        ViewState["ShowAll"] = true;
    }

    /// <summary>
    /// The chosen index is kept in the session and read by GetData on the next binding and by the
    /// first-request setup.
    /// </summary>
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender,Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }
    /// <summary>
    /// Each key is looked up separately; a column missing from the row is skipped, and the others
    /// still get visible positions 0, 1 and 2.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2)
    {
        GridRecordItem gridRecordItem = gr.Items.FindItemByKey(column0);
        if (gridRecordItem != null)
        {
            //  code
            ((ControlDataField)gridRecordItem.Column).Hidden = false;
            ((FieldCaption)gridRecordItem.Column.Header).Text = LanguageLoader.GetText("ElevatorFloorView_FloorNumber");
            ((ControlDataField)gridRecordItem.Column).VisibleIndex = 0;
        }

        gridRecordItem = gr.Items.FindItemByKey(column1);
        if (gridRecordItem != null)
        {
            //  description
            ((ControlDataField)gridRecordItem.Column).Hidden = false;
            ((FieldCaption)gridRecordItem.Column.Header).Text = LanguageLoader.GetText("ElevatorFloorView_FloorName");
            ((ControlDataField)gridRecordItem.Column).VisibleIndex = 1;
        }

        gridRecordItem = gr.Items.FindItemByKey(column2);
        if (gridRecordItem != null)
        {
            //  Last Update
            ((ControlDataField)gridRecordItem.Column).Hidden = false;
            ((FieldCaption)gridRecordItem.Column.Header).Text = LanguageLoader.GetText("String_Last_Edit");
            ((ControlDataField)gridRecordItem.Column).VisibleIndex = 2;
        }
    }
	#region Properties
        private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType { get; set; }
        #endregion

    #region Security
    private static string SecreenName
    {
        get
        {
            return "ElevatorFloors";
        }
    }
    /// <summary>
    /// Marked [WebMethod], so besides the server calls above it can be invoked as a page method
    /// from client script. It returns the screen-level security, replaced by OBJECT_RESTRICTION
    /// when a non-empty object ID has a restriction level above zero.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = GetSecurityLevel(SecreenName);
        if (!String.IsNullOrEmpty(caObjectId))
        {
            int nRL = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (nRL > 0)
                securityLevel = (int)SecurityLevels.OBJECT_RESTRICTION;
        }
        return securityLevel;
    }
    #endregion //  Security
}
