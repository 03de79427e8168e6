/*
 * Handles creating or editing one holiday calendar, covering its name, its partition membership
 * and a grid of dated holiday time blocks. A HolidayController is kept in session so that the same
 * data set survives across postbacks. On the first request, Page_Load either loads an existing
 * calendar named in the query string or starts a new one. Every add, delete or save first runs
 * FinalizeTimeBlocks, which copies the grid's edited values back into the "Holiday" table so that
 * rebinding the grid does not lose them. A successful save updates the partition links, drops the
 * session controller and redirects to the browser page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI.WebControls;
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.WebDataInput;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;


public partial class Administration_Holidays_HolidaysInsertUpdate : BasePage
{
    /// <summary>
    /// Used as ScreenDeviceType, which is passed to partition loading and to the restriction-level
    /// check in GetSecurityLevel.
    /// </summary>
    private const int HolidaysDeviceType = 14;

    public String String_StartEndTime
    {
        get { return LanguageLoader.GetText("String_StartEndTime"); }
    }
    public String EmptyRowTemplateMsg
    {
        get { return LanguageLoader.GetText("Mapping_SearchResult"); }
    }
    public String DeleteTimeZoneBlock
    {
        get { return LanguageLoader.GetText("String_DeleteDetailPrompt"); }
    }

    /// <summary>
    /// Cancel, HolidayNameRequired and Save are filled in SetLanguageResource during PreRender, so
    /// they stay null until that stage.
    /// </summary>
    public string Cancel { get; set; }
    public string HolidayNameRequired { get; set; }

    public string Save { get; set; }

    #region controller declaration
    /// <summary>
    /// Set by SetUpData in OnInit: a new instance on the first request, or the instance stored
    /// under Session["Controller"] on a postback.
    /// </summary>
    private HolidayController _controller;
    public HolidayController Controller
    {
        get { return _controller; }
    }
    #endregion

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Must run before Page_Load and every event handler, because all of them use _controller.
        SetUpData();

        if (!IsPostBack)
        {
            // Runs only on the first request; the FieldSecurity object it builds is kept in
            // ViewState for later requests.
            SetSecurityKeys();
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Captions are set after the event handlers have run, so a rebind in a handler cannot
        // leave stale text.
        SetLanguageResource();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = Title =
            LanguageLoader.GetText("String_Holidays_Insert_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Holidays.ico");
        ScreenDeviceType = HolidaysDeviceType;
        if (!IsPostBack)
        {
            // SetSecurityKeys stored this in OnInit earlier in the same request, so it is
            // available on the first load.
            FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
            String sortExpression = String.Empty;


            // Load
            if ((Request.QueryString["caObjectID"] != null)
                && (Request.QueryString["calendarNo"] != null))
            {
                // new Guid and int.Parse throw a FormatException if the query values are not a
                // GUID and an integer.
                CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.CalendarNo = int.Parse(Request.QueryString["calendarNo"].ToString());
                // Calendar number 0 is the only case that shows the default-calendar label.
                lblDefaultCalendar.Visible = _controller.CalendarNo == 0 ? true : false;
                _controller.LoadObjectFromId(CurrentObjectId);

                //security
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = false;
            }
            else
            {
                // When the controller's grid data already holds 5000 or more rows, no new calendar
                // is created and the user is sent back to the browser.
                if (GetCntHolidays() >= 5000)
                {
                    Response.Redirect("HolidaysBrowser.aspx");
                }
                else
                {
                    if (fieldSecurity != null)
                        fieldSecurity.AddingNew = true;

                    AddingNew = true;
                    CurrentObjectId = Controller.CurrentObjectId = Controller.CreateNewDevice();
                    // A new calendar is bound here directly; SetDataBindings is also subscribed to
                    // the controller's setDataBindings event in SetUpData.
                    SetDataBindings();
                }
            }
            // On a postback the grid is rebound only by the add and delete handlers.
            SetupTimeZonesGrid("Holiday");
        }
        int securityLevel;
        Guid tempGuid = CurrentObjectId;
        // This check runs on every request, so on postbacks too a level of 4 or 99 keeps the
        // toolbar buttons disabled.
        securityLevel = GetSecurityLevel(tempGuid.ToString(), ScreenDeviceType);
        if (securityLevel == 4 || securityLevel == 99)
        {
            ConfigurationEditorToolBar1.EnableDisableButton(false);
        }
    }

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        string message = null;

        BusinessLayerDataClass writeData = _controller.bc.WriteData;


        // If there is no write data set, nothing is bound or saved and the user is asked to try
        // later.
        if (writeData == null)
        {
            ShowMessage(LanguageLoader.GetText("String_TryLater"));
            return;
        }
        // A false result means BindDataFromControls has already shown the error message.
        if (BindDataFromControls(writeData) == false) return;


        if (_controller.SaveChanges(ref message))
        {
            string str = string.Empty;
            // The partition links are written only after SaveChanges succeeds, so a failed save
            // leaves the partitions unchanged.
            List<Guid> listGuids = GetCheckedPartitionIDs(cboPartitionGroup);
            if (AddingNew)
            {
                str = Obmelor.Web.Controllers.BaseController.AddToPartition(Controller.CurrentObjectId, listGuids);
                // A non-empty string is an error, and returning here skips clearing the session
                // and the redirect. The user stays on the page with the saved controller.
                if (!String.IsNullOrEmpty(str))
                {
                    ShowMessage(str);
                    return;
                }
            }
            else
            {
                // When editing, the checked partition IDs are compared with the IDs that
                // SetDataBindings recorded on the controller at load time.
                Obmelor.Web.Controllers.BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId,
                    listGuids, Controller.LoadedCheckedPartitionIds);
            }
            clearSessions();
            // Flag for the browser page, set together with removing the controller before the
            // redirect.
            Session["IU"] = true;
            Response.Redirect("HolidaysBrowser.aspx");
            return;
        }
        ShowMessage(message);
    }

    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        // Reloading the same URL with its query string makes the next request a first load.
        // Because the session controller was cleared, the calendar is read again or a new one is
        // created.
        Response.Redirect(Page.Request.Url.ToString());
    }

    protected void btnNewBlock_Click(object sender, ButtonEventArgs e)
    {
        // Grid edits are copied into the table before the new row is added, because the rebind in
        // SetupTimeZonesGrid would otherwise discard them.
        FinalizeTimeBlocks();
        AddNewTimeZone();
        SetupTimeZonesGrid("Holiday");
    }

    protected void btnDeleteBlock_Click(object sender, ButtonEventArgs e)
    {
        // The delete needs a selected row whose caObjectId is not null; otherwise nothing happens.
        if (grdHolidays.Behaviors.Selection.SelectedRows.Count > 0 && grdHolidays.Behaviors.Selection.SelectedRows[0] != null)
        {
            if (((ControlDataItem)grdHolidays.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectId")).Value != DBNull.Value)
            {
                // Finalizing must come before the delete. FinalizeTimeBlocks matches grid rows to
                // table rows by position, and a newly deleted row would shift that match.
                FinalizeTimeBlocks();
                DataTable dt = _controller.bc.WriteData.Data.Tables["Holiday"];
                string name = ((ControlDataItem)grdHolidays.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectId")).Value.ToString();
                foreach (DataRow dRow in dt.Rows)
                {
                    // Deleted rows are skipped because reading their current values throws. The
                    // match is a string comparison on caObjectId, the grid's key field.
                    if (dRow.RowState != DataRowState.Deleted && name.Equals(MiscUtils.CheckNull("caObjectId", dRow)))
                    {
                        dRow.Delete();
                        // DataRow.Delete removes a row that was added since the last AcceptChanges
                        // from the collection outright, so the loop must not continue after it.
                        break;
                    }
                }
                SetupTimeZonesGrid("Holiday");
            }
        }
    }

    protected void grdHolidays_OnInitializeRow(object sender, RowEventArgs e)
    {
        // Each row first hides every column, then initializegrdTimeZoneGrid shows only the date,
        // start and end columns.
        HideAllColumns(e.Row);
        initializegrdTimeZoneGrid(e.Row, "SDate", "FromTime", "ToTime");
    }

    private int GetCntHolidays()
    {
        HolidayController controller = new HolidayController();
        DataTable dt = _controller.GetGridData().Tables[0];
        // Counts the rows of the first table returned by _controller.GetGridData(); a null table
        // counts as 0.
        return dt == null ? 0 : dt.Rows.Count;
    }

    private void SetUpData()
    {
        if (Page.IsPostBack)
        {
            // A postback without a HolidayController in session, such as after the session expired
            // or after clearSessions, goes to the login redirect.
            if (Session["Controller"] != null && Session["Controller"] is HolidayController)
            {
                _controller = (HolidayController)Session["Controller"];
            }
            else
            {
                ((MasterPage)Master).redirectToLogin();
            }
        }
        else
        {
            _controller = new HolidayController();
            Session["Controller"] = _controller;
            // The event is wired only when the controller is created; on postbacks the controller
            // comes back from session.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    private void clearSessions()
    {
        Session["Controller"] = null;
    }

    private bool BindDataFromControls(BusinessLayerDataClass writeData)
    {
        // Writes the holiday name and the UTC offset into the first row of the main table, then
        // copies the grid edits into the "Holiday" table. Any exception from these steps is shown
        // to the user and turned into a false result.
        bool blnReturn = true;
        if (_controller.bc == null)
        {
            blnReturn = false;
        }
        DataSet dsTemp = _controller.bc.WriteData.Data;
        if (dsTemp.Tables.Count > 0)
        {
            try
            {
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Description"] = this.txtHolidayName.Text;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

                FinalizeTimeBlocks();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                blnReturn = false;
            }
        }
        return blnReturn;
    }

    /// <summary>
    /// Copies each grid row into the table row at the same position, counting only rows that are
    /// not deleted. For example, with 2 grid rows and table rows A, B (deleted) and C, grid row 0
    /// goes to A, and grid row 1 skips B and goes to C. This only works if the grid lists the
    /// non-deleted rows in table order.
    /// </summary>
    private void FinalizeTimeBlocks()
    {
        int j = 0;
        DateTime dt = DateTime.MinValue;


        DataTable dt2 = _controller.bc.WriteData.Data.Tables["Holiday"];
        if (dt2 != null)
        {
            for (int i = 0; i < grdHolidays.Rows.Count; i++, j++)
            {
                while (dt2.Rows[j].RowState == DataRowState.Deleted)
                {
                    ++j;
                }
                if (dt2.Rows[j].RowState != DataRowState.Deleted)
                {
                    #region Start Date
                    object dtemp = ((ControlDataItem)grdHolidays.Rows[i].Items.FindItemByKey("SDate")).Value;
                    dt2.Rows[j]["SDate"] = dtemp;
                    #endregion

                    #region Start Time

                    dtemp = ((ControlDataItem)grdHolidays.Rows[i].Items.FindItemByKey("FromTime")).Value;
                    // An empty start time is replaced by today's date at midnight, because
                    // ToShortDateString drops the time part.
                    if (dtemp == DBNull.Value)
                        dtemp = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    dt2.Rows[j]["FromTime"] = dtemp;
                    dt = Convert.ToDateTime(dtemp);
                    // The hour and minute columns are derived from the stored time, so 14:30 gives
                    // FrHr 14 and FrMin 30.
                    dt2.Rows[j]["FrHr"] = dt.Hour;
                    dt2.Rows[j]["FrMin"] = dt.Minute;
                    #endregion

                    #region End Time
                    dtemp = ((ControlDataItem)grdHolidays.Rows[i].Items.FindItemByKey("ToTime")).Value;
                    if (dtemp == DBNull.Value)
                        dtemp = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    dt2.Rows[j]["ToTime"] = dtemp;
                    dt = Convert.ToDateTime(dtemp);
                    // The end time gets the same handling: an empty value becomes midnight today,
                    // and EndHr and EndMin are derived from the stored time.
                    dt2.Rows[j]["EndHr"] = dt.Hour;
                    dt2.Rows[j]["EndMin"] = dt.Minute;
                    #endregion
                }
            }
        }
    }

    private void AddNewTimeZone()
    {
        // A row is added only when the main table has at least one row, and at most 100 rows can
        // be in the grid.
        if ((_controller.bc != null) && (_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0))
        {
            if (grdHolidays.Rows.Count >= 100)
            {
                ShowMessage(LanguageLoader.GetText("String_Number_of_Holidays"));
                return;
            }

            DataTable dt = _controller.bc.WriteData.Data.Tables["Holiday"];
            if (dt == null)
            {
                return;
            }
            DataRow dr = dt.NewRow();
            dr["CalendarNo"] = _controller.CalendarNo;
            dr["caObjectId"] = Guid.NewGuid();
            // HolNo is one above the highest number in the table, e.g. numbers 1, 3 give HolNo 4.
            int holNo = 0;
            foreach (DataRow row in dt.Rows)
            {
                // A deleted row's current values cannot be read, so its original HolNo is used.
                // Deleted numbers still count, so a new row gets a number above them.
                object val = row.RowState == DataRowState.Deleted ? row["HolNo", DataRowVersion.Original] : row["HolNo"];
                if (val != DBNull.Value && Convert.ToInt32(val) > holNo)
                    holNo = Convert.ToInt32(val);
            }
            dr["HolNo"] = holNo + 1;
            // en-US is used to parse "12:00AM". The new row starts with today's date, and both its
            // times are midnight, with the hour and minute columns set to 0 to match.
            IFormatProvider culture = new CultureInfo("en-US");
            dr["SDate"] = Convert.ToDateTime(DateTime.Now.ToShortDateString().ToString(culture));
            dr["FromTime"] = Convert.ToDateTime("12:00AM", culture);
            dr["ToTime"] = Convert.ToDateTime("12:00AM", culture);
            dr["EndHr"] = 0;
            dr["EndMin"] = 0;
            dr["FrHr"] = 0;
            dr["FrMin"] = 0;
            dt.Rows.Add(dr);
        }
    }

    /// <summary>
    /// Resource keys are applied to the toolbar texts, the tab caption, the labels and the two grid
    /// buttons.
    /// </summary>
    void SetLanguageResource()
    {
        HolidayNameRequired = LanguageLoader.GetText("HolidaysView_BlankName");
        Save = LanguageLoader.GetText("String_Toolbar_Save");
        Cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        tbHoliday.Tabs[0].Text = LanguageLoader.GetText("String_General");

        lblHolidayName.Text = LanguageLoader.GetText("HolidaysView_HolidayName");
        lblDefaultCalendar.Text = LanguageLoader.GetText("Holidays_Default");
        btnNewBlock.Text = LanguageLoader.GetText("HolidaysView_AddHoliday");
        btnDeleteBlock.Text = LanguageLoader.GetText("HolidaysView_DeleteHoliday");

        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
    }

    /// <summary>
    /// Each of the three column keys, when present, becomes visible with a localized caption, a
    /// width of 90 px and a display position of 0, 1 or 2 in the given order.
    /// </summary>
    private void initializegrdTimeZoneGrid(GridRecord gr, string column0, string column1, string column2)
    {
        GridRecordItem col = gr.Items.FindItemByKey(column0);
        if (col != null)
        {
            ((ControlDataField)col.Column).Hidden = false;
            ((FieldCaption)(col.Column.Header)).Text = LanguageLoader.GetText("String_Date");
            col.Column.Width = Unit.Pixel(90);
            ((ControlDataField)col.Column).VisibleIndex = 0;
        }
        col = gr.Items.FindItemByKey(column1);
        if (col != null)
        {
            ((ControlDataField)col.Column).Hidden = false;
            ((FieldCaption)(col.Column.Header)).Text = LanguageLoader.GetText("String_Start_Date");
            col.Column.Width = Unit.Pixel(90);
            ((ControlDataField)col.Column).VisibleIndex = 1;
        }
        col = gr.Items.FindItemByKey(column2);
        if (col != null)
        {
            ((ControlDataField)col.Column).Hidden = false;
            ((FieldCaption)(col.Column.Header)).Text = LanguageLoader.GetText("String_End_Date");
            col.Column.Width = Unit.Pixel(90);
            ((ControlDataField)col.Column).VisibleIndex = 2;
        }

    }

    /// <summary>
    /// Binds the name box to the Description column of the main table and loads the partition combo
    /// for this object. The loaded checked IDs are copied onto the controller because the save path
    /// later passes them to UpdatePartitionNoIds.
    /// </summary>
    private void SetDataBindings()
    {
        if ((_controller == null) || _controller.bc.WriteData == null)
        {
            return;
        }
        ScreenDeviceType = HolidaysDeviceType;
        BusinessLayerClass bc = _controller.bc;
        DataSet dataSet = _controller.bc.WriteData.Data;
        string tableName = _controller.bc.WriteData.MainTable;
        SetUpControls(txtHolidayName, bc, tableName, "Description");

        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        _controller.LoadedCheckedPartitionIds = this.LoadedCheckedPartitionIds;

        /* ----- CA Object Security ------*/
        FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;

        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
            // The checked partition list is set after ApplySecurity and before
            // ApplySubPrivilegeLevelSecurity, which follows it.
            fieldSecurity.CheckedPartitionList = this.LoadedCheckedPartitionList;

            fieldSecurity.ApplySubPrivilegeLevelSecurity();
        }

    }

    private void SetupTimeZonesGrid(string tableName)
    {
        // The grid is bound only when the data set holds more than one table.
        if (_controller.bc.WriteData.Data.Tables.Count > 1)
            SetGridDataSource(tableName);
    }

    private void SetGridDataSource(string tableName)
    {
        grdHolidays.DataSource = _controller.bc.WriteData.Data;
        grdHolidays.DataMember = tableName;
        // The key field is caObjectId, the same value btnDeleteBlock_Click reads from the selected
        // row.
        grdHolidays.DataKeyFields = "caObjectId";
        grdHolidays.Width = System.Web.UI.WebControls.Unit.Pixel(320);

        grdHolidays.DataBind();
    }

    #region Set Security Keys

    private static string SecreenName
    {
        get
        {
            return "Holidays";
        }
    }

    /// <summary>
    /// Several controls share a key, so the name label and text box are controlled together, and so
    /// are both grid buttons, the grid and the calendar view. The object is saved in ViewState for
    /// Page_Load and SetDataBindings.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;

        fieldSecurity.SetSecurityKey(lblDefaultCalendar, "Default Calendar");

        fieldSecurity.SetSecurityKey(lblHolidayName, "Holiday Name");

        fieldSecurity.SetSecurityKey(txtHolidayName, "Holiday Name");

        fieldSecurity.SetSecurityKey(btnDeleteBlock, "Holiday Grid");

        fieldSecurity.SetSecurityKey(btnNewBlock, "Holiday Grid");

        fieldSecurity.SetSecurityKey(grdHolidays, "Holiday Grid");

        fieldSecurity.SetSecurityKey(DateCalendarView, "Holiday Grid");

        fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");

        fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");





        ViewState["fieldSecurity"] = fieldSecurity;
    }

    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen-level security for "Holidays". If the object has a restriction
        // level above 0, SecurityExceptionLevel is used instead.
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            int restrictionLevel = BasePage.GetRestrictionLevel((int)screenDeviceType, caObjectId);

            if (restrictionLevel > 0)
                securityLevel = SecurityExceptionLevel;
        }
        return securityLevel;
    }

    #endregion

}
