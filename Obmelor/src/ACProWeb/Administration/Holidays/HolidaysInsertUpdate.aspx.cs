/*
 * Lets a user create or edit a holiday calendar: its name, its partition groups and a grid of
 * holiday dates, each with a start and end time. The HolidayController is kept in Session across
 * postbacks, and its WriteData DataSet holds the main record plus a "Holiday" table that backs the
 * grid. OnInit restores or creates the controller before Page_Load and the grid events use it.
 * Every action that rebinds the grid or saves first copies the typed grid values back into that
 * table through FinalizeTimeBlocks. Save writes the record, updates partitions, drops the session
 * controller and returns to the browser page.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web.UI;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.WebDataInput;

using Telratix.Common;

using Obmelor.Web.Controllers;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.LayoutControls;

namespace ACProWeb.Administration.Holidays
{
    public partial class Administration_Holidays_HolidaysInsertUpdate : BasePage
    {
        /// <summary>
        /// Created on the first request and restored from Session["Controller"] on every postback
        /// by SetUpData, so edits to its DataSet survive between requests.
        /// </summary>
        private HolidayController _controller;
        public string String_StartEndTime { get { return LanguageLoader.GetText("String_StartEndTime"); } }
        public string EmptyRowTemplateMsg { get { return LanguageLoader.GetText("Mapping_SearchResult"); } }
        public string DeleteTimeZoneBlock { get { return LanguageLoader.GetText("String_DeleteDetailPrompt"); } }
        public string Cancel { get; set; }
        public string HolidayNameRequired { get; set; }
        public string Save { get; set; }
        public HolidayController Controller
        {
            get { return _controller; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Runs in OnInit rather than Page_Load so the controller exists before Page_Load and
            // the grid's row events touch it; the FieldSecurity object is built only on the first
            // request and then carried in ViewState.
            SetUpData();
            if (!IsPostBack)
            {
                SetSecurityKeys();
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Resource texts are set on every request, including postbacks, just before rendering.
            SetLanguageResource();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            (Master as MasterPage).PageName.Text = Title = LanguageLoader.GetText("String_Holidays_Insert_Update");
            (Master as MasterPage).ImagePageName.ImageUrl = ResolveClientUrl("Images/Holidays.ico");
            // Must be set before GetSecurityLevel below, which passes it on as the restriction
            // device type.
            ScreenDeviceType = (Int32)CardAccess.Enumerators.Types.DeviceType.Holidays;
            if (!this.IsPostBack)
            {
                var fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
                // Both query values are needed to edit an existing calendar; if either is missing
                // the page creates a new one. A calendarNo of 0 shows the default-calendar label.
                if(Request.QueryString["caObjectID"] != null && Request.QueryString["calendarNo"] != null)
                {
                    Controller.CurrentObjectId = CurrentObjectId = (new Guid(Request.QueryString["caObjectID"].ToString()));
                    _controller.CalendarNo = int.Parse(Request.QueryString["calendarNo"].ToString());
                    lblDefaultCalendar.Visible = _controller.CalendarNo == 0 ? true : false;
                    _controller.LoadObjectFromId(CurrentObjectId);
                    if (fieldSecurity != null)
                        fieldSecurity.AddingNew = false;
                }
                else
                {
                    // Counts the rows from the controller's grid data; at 5000 or more, no new
                    // calendar is created and the user is sent back to the browser page.
                    if (GetCntHolidays() >= 5000)
                        Response.Redirect("HolidaysBrowser.aspx");
                    else
                    {
                        if (fieldSecurity != null)
                            fieldSecurity.AddingNew = true;
                        AddingNew = true;
                        // The new object's id is kept both on the page and on the controller, and
                        // both are used later when saving partitions.
                        CurrentObjectId = Controller.CurrentObjectId =  Controller.CreateNewDevice();
                        // On this path the bindings are applied directly; SetUpData also
                        // subscribes SetDataBindings to the controller's setDataBindings event.
                        SetDataBindings();
                    }
                }
                SetupTimeZonesGrid("Holiday");
            }
            var currentObjectId = CurrentObjectId;
            // Checked on every request: a show-only or no-access level, or any restriction on this
            // object (which GetSecurityLevel turns into no access), disables the toolbar buttons.
            int securityLevel = GetSecurityLevel(currentObjectId.ToString(), ScreenDeviceType);
            if (securityLevel == (Int32)SecurityLevel.SHOWONLY || securityLevel == (Int32)SecurityLevel.NOACCESS)
                this.ConfigurationEditorToolBar1.EnableDisableButton(false);
        }

        /// <summary>
        /// Order matters here: check WriteData, copy the controls and grid into it, save, then
        /// update partitions. If any step fails, the page stays open with the session controller
        /// intact, so the user's edits are not lost.
        /// </summary>
        protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
        {
            string sMessage = null;

            BusinessLayerDataClass writeData = _controller.bc.WriteData;
            if (writeData == null)
            {
                ShowMessage(LanguageLoader.GetText("String_TryLater"));
                return;
            }
            if (!BindDataFromControls(writeData))
            {
                return;
            }

            if (_controller.SaveChanges(ref sMessage))
            {
                string strMsg = string.Empty;
                var partitionIds = GetCheckedPartitionIDs(cboPartitionGroup);
                if (AddingNew)
                {
                    // A new calendar is added to the checked partitions; a non-empty message means
                    // that failed, and the redirect is skipped.
                    strMsg = BaseController.AddToPartition(Controller.CurrentObjectId, partitionIds);
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        ShowMessage(strMsg);
                        return;
                    }
                }
                else
                {
                    // An existing calendar compares the current checks against the IDs recorded
                    // when the page was bound.
                    BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, partitionIds, Controller.LoadedCheckedPartitionIds);
                }


                clearSessions();
                // The "IU" session flag is set just before the redirect to the browser page.
                this.Session["IU"] = true;
                Response.Redirect("HolidaysBrowser.aspx");
            }
            else
            {
                ShowMessage(sMessage);
            }
        }

        protected void editorToolbar_OnCancel(object sender, EventArgs e)
        {
            // Dropping the session controller and reloading the same URL makes the next GET build
            // a fresh controller, discarding unsaved edits.
            clearSessions();
            Response.Redirect(Page.Request.Url.ToString());
        }

        protected void btnNewBlock_Click(object sender, ButtonEventArgs e)
        {
            // Grid edits are copied into the table first; otherwise rebinding after the new row is
            // added would overwrite what the user typed.
            this.FinalizeTimeBlocks();
            this.AddNewTimeZone();
            this.SetupTimeZonesGrid("Holiday");
        }

        protected void btnDeleteBlock_Click(object sender, ButtonEventArgs e)
        {
            // Acts only when a row is selected and its caObjectId cell holds a value.
            if ((this.grdHolidays.Behaviors.Selection.SelectedRows.Count > 0) &&
                (this.grdHolidays.Behaviors.Selection.SelectedRows[0] != null) &&
                (((ControlDataItem)this.grdHolidays.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey(
                    "caObjectId")).Value !=
                 DBNull.Value))
            {
                this.FinalizeTimeBlocks();
                DataTable dtble = _controller.bc.WriteData.Data.Tables["Holiday"];
                String deletedRowCAOID =
                    (((ControlDataItem)
                      this.grdHolidays.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectId")).Value)
                        .ToString();
                // The first row in the table that is not already deleted and has a matching
                // caObjectId is marked Deleted. The row stays in the table in that state, which is
                // why FinalizeTimeBlocks must skip such rows.
                foreach (DataRow dr in dtble.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted &&
                        deletedRowCAOID.Equals(MiscUtils.CheckNull("caObjectId", dr)))
                    {
                        dr.Delete();
                        break;
                    }
                }


                this.SetupTimeZonesGrid("Holiday");
            }
        }


        protected void grdHolidays_OnInitializeRow(object sender, RowEventArgs e)
        {
            // Every column is hidden, then only the date, start and end columns are shown again.
            HideAllColumns(e.Row);
            this.initializegrdTimeZoneGrid(e.Row, "SDate", "FromTime", "ToTime");
        }

        /// <summary>
        /// Returns 0 when the first table of the grid data is null, otherwise its row count.
        /// </summary>
        int GetCntHolidays()
        {
            var wHolidays = new HolidayController();
            DataTable dt = _controller.GetGridData().Tables[0];
            if (dt == null)
                return 0;
            else
                return dt.Rows.Count;
        }

        #region [SetUp Controller]

        void SetUpData()
        {
            // First request: a new controller is stored in Session. Postback: the stored one is
            // reused, and if it is missing or of another type the user is sent to login.
            if (!Page.IsPostBack)
            {
                _controller = new HolidayController();
                Session["Controller"] = _controller;
                _controller.setDataBindings += SetDataBindings;
            }
            else
            {
                if (Session["Controller"] != null && Session["Controller"] is HolidayController)
                    _controller = (HolidayController)Session["Controller"];
                else
                {
                    (Master as MasterPage).redirectToLogin();
                }
            }
        }

        void clearSessions()
        {
            Session["Controller"] = null;
        }
        #endregion

        /// <summary>
        /// Writes the name and current UTC offset into row 0 of the main table, then the grid rows.
        /// Any exception is shown as a message and returns false, which stops the save.
        /// </summary>
        private bool BindDataFromControls(BusinessLayerDataClass writeData)
        {
            bool success = true;
            if (_controller.bc == null)
            {
                success = false;
            }
            if ((_controller.bc.WriteData.Data.Tables.Count > 0))
            {
                try
                {
                    writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Description"] =
                        txtHolidayName.Text;
                    writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] =
                        MiscUtils.GetUTCOffset;
                    FinalizeTimeBlocks();
                }
                catch (Exception ex)
                {
                    ShowMessage(ex.Message);
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Walks grid rows and table rows in step. A Deleted table row is skipped without advancing
        /// the grid index, because the grid shows only live rows. Example: table rows [A, B
        /// deleted, C] and grid rows [A, C]; grid row 0 maps to table row 0, and grid row 1 skips
        /// table row 1 and maps to table row 2.
        /// </summary>
        private void FinalizeTimeBlocks()
        {
            int nDTRow = 0;
            DateTime dt = DateTime.MinValue;
            DataTable dtble = _controller.bc.WriteData.Data.Tables["Holiday"];
            if (dtble != null)
            {
                int i = 0;
                while (i < grdHolidays.Rows.Count)
                {
                    if (dtble.Rows[nDTRow].RowState == DataRowState.Deleted)
                    {
                        nDTRow++;
                        continue;
                    }
                    if (dtble.Rows[nDTRow].RowState != DataRowState.Deleted)
                    {

                        object rValue = ((ControlDataItem)this.grdHolidays.Rows[i].Items.FindItemByKey("SDate")).Value;

                        dtble.Rows[nDTRow]["SDate"] = rValue;

                        rValue = ((ControlDataItem)this.grdHolidays.Rows[i].Items.FindItemByKey("FromTime")).Value;
                        // An empty time becomes today's date at midnight, so its hour and minute
                        // are 0.
                        if (rValue == DBNull.Value)
                        {
                            rValue = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                        }
                        dtble.Rows[nDTRow]["FromTime"] = rValue;
                        dt = Convert.ToDateTime(rValue);
                        // The hour and minute columns are split out of the time value; for
                        // example, 14:30 gives FrHr 14 and FrMin 30.
                        dtble.Rows[nDTRow]["FrHr"] = dt.Hour;
                        dtble.Rows[nDTRow]["FrMin"] = dt.Minute;


                        rValue = ((ControlDataItem)this.grdHolidays.Rows[i].Items.FindItemByKey("ToTime")).Value;
                        if (rValue == DBNull.Value)
                        {
                            rValue = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                        }
                        dtble.Rows[nDTRow]["ToTime"] = rValue;
                        dt = Convert.ToDateTime(rValue);
                        dtble.Rows[nDTRow]["EndHr"] = dt.Hour;
                        dtble.Rows[nDTRow]["EndMin"] = dt.Minute;

                        nDTRow++;
                    }
                    i++;
                }
            }
        }

        private void AddNewTimeZone()
        {
            if (_controller.bc != null)
            {
                // A row is added only when the main record exists and the grid has fewer than 100
                // rows; otherwise the holiday-limit message is shown.
                if (_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
                {
                    if (this.grdHolidays.Rows.Count < 100)
                    {
                        DataTable dtble = _controller.bc.WriteData.Data.Tables["Holiday"];
                        if (dtble != null)
                        {
                            var newRow = dtble.NewRow();
                            newRow["CalendarNo"] = _controller.CalendarNo;
                            // Each new row gets its own caObjectId so that delete can find it
                            // before it is ever saved.
                            newRow["caObjectId"] = Guid.NewGuid();
                            int maxHolNo = 0;
                            // HolNo is one more than the highest HolNo among live rows. For
                            // example, live rows 1, 2 and 4 give 5, and an empty table gives 1.
                            foreach (DataRow dr in dtble.Rows)
                            {
                                if (dr.RowState != DataRowState.Deleted && dr["HolNo"] != DBNull.Value)
                                    maxHolNo = Math.Max(maxHolNo, Convert.ToInt32(dr["HolNo"]));
                            }
                            newRow["HolNo"] = maxHolNo + 1;
                            IFormatProvider culture = new CultureInfo("en-US", true);
                            // The defaults are today's date, with start and end times both at
                            // midnight and every hour and minute field set to 0.
                            newRow["SDate"] = Convert.ToDateTime(DateTime.Now.ToShortDateString().ToString(culture));
                            newRow["FromTime"] = Convert.ToDateTime("12:00AM", culture);
                            newRow["ToTime"] = Convert.ToDateTime("12:00AM", culture);
                            newRow["EndHr"] = 0;
                            newRow["EndMin"] = 0;
                            newRow["FrHr"] = 0;
                            newRow["FrMin"] = 0;
                            dtble.Rows.Add(newRow);
                        }
                    }
                    else
                    {
                        ShowMessage(LanguageLoader.GetText("String_Number_of_Holidays"));
                    }
                }
            }
        }

        private void SetLanguageResource()
        {
            HolidayNameRequired = LanguageLoader.GetText("HolidaysView_BlankName");
            Save = LanguageLoader.GetText("String_Toolbar_Save");
            Cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
            this.tbHoliday.Tabs[0].Text = LanguageLoader.GetText("String_General");
            this.lblHolidayName.Text = LanguageLoader.GetText("HolidaysView_HolidayName");
            this.lblDefaultCalendar.Text = LanguageLoader.GetText("Holidays_Default");
            this.btnNewBlock.Text = LanguageLoader.GetText("HolidaysView_AddHoliday");
            this.btnDeleteBlock.Text = LanguageLoader.GetText("HolidaysView_DeleteHoliday");
            this.lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        }

        /// <summary>
        /// Shows the three given columns at 90 px each, in positions 0, 1 and 2, with localized
        /// headers; a key not found in the row is ignored.
        /// </summary>
        private void initializegrdTimeZoneGrid(GridRecord gr, string column0, string column1, string column2)
        {
            var column = gr.Items.FindItemByKey(column0);
            if (column != null)
            {
                ((ControlDataField)column.Column).Hidden = false;
                column.Column.Header.Text = LanguageLoader.GetText("String_Date");
                column.Column.Width = System.Web.UI.WebControls.Unit.Pixel(90);
                ((ControlDataField)column.Column).VisibleIndex = 0;
            }
            column = gr.Items.FindItemByKey(column1);
            if (column != null)
            {
                ((ControlDataField)column.Column).Hidden = false;
                column.Column.Header.Text = LanguageLoader.GetText("String_Start_Date");
                column.Column.Width = System.Web.UI.WebControls.Unit.Pixel(90);
                ((ControlDataField)column.Column).VisibleIndex = 1;
            }
            column = gr.Items.FindItemByKey(column2);
            if (column != null)
            {
                ((ControlDataField)column.Column).Hidden = false;
                column.Column.Header.Text = LanguageLoader.GetText("String_End_Date");
                column.Column.Width = System.Web.UI.WebControls.Unit.Pixel(90);
                ((ControlDataField)column.Column).VisibleIndex = 2;
            }
        }

        private void SetDataBindings()
        {
            if (_controller != null && _controller.bc.WriteData != null)
            {
                ScreenDeviceType = (Int32)CardAccess.Enumerators.Types.DeviceType.Holidays;
                BusinessLayerClass bc = _controller.bc;

                DataSet data = _controller.bc.WriteData.Data;
                string tbl = _controller.bc.WriteData.MainTable;

                // Binds the name box to the main table's Description column.
                BasePage.SetUpControls(this.txtHolidayName, bc, tbl, "Description");

                LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
                // The partition IDs checked at load time are kept on the controller so that Save
                // can compare them with the final selection.
                _controller.LoadedCheckedPartitionIds = this.LoadedCheckedPartitionIds;

                var fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
                // Field security is applied only when SetSecurityKeys stored it in ViewState.
                if (fieldSecurity != null) {
                    fieldSecurity.ApplySecurity();
                    fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
                    fieldSecurity.ApplySubPrivilegeLevelSecurity();
                }


            }
        }

        private void SetupTimeZonesGrid(string tableName)
        {
            // The grid is bound only when the DataSet has more than the main table.
            if (_controller.bc.WriteData.Data.Tables.Count > 1)
                this.SetGridDataSource(tableName);
        }

        private void SetGridDataSource(string tableName)
        {
            this.grdHolidays.DataSource = _controller.bc.WriteData.Data;
            this.grdHolidays.DataMember = tableName;
            // Rows are keyed by caObjectId, the same value delete uses to find the table row.
            this.grdHolidays.DataKeyFields = "caObjectId";
            this.grdHolidays.Width = Unit.Pixel(320);
            this.grdHolidays.DataBind();
        }

        static string SecreenName
        { 
            get
            {
                return "Holidays";
            }
        }

        private void SetSecurityKeys()
        {
            // Maps each control to a named security key under the "Holidays" screen. Page_Load and
            // SetDataBindings read this object back from ViewState.
            var fieldSecurity = new FieldSecurity();
            fieldSecurity.ScreenKey = SecreenName;
            fieldSecurity.SetSecurityKey(this.lblDefaultCalendar, "Default Calendar");
            fieldSecurity.SetSecurityKey(this.lblHolidayName, "Holiday Name");
            fieldSecurity.SetSecurityKey(this.txtHolidayName, "Holiday Name");
            fieldSecurity.SetSecurityKey(this.btnDeleteBlock, "Holiday Grid");
            fieldSecurity.SetSecurityKey(this.btnNewBlock, "Holiday Grid");
            fieldSecurity.SetSecurityKey(this.grdHolidays, "Holiday Grid");
            fieldSecurity.SetSecurityKey(this.DateCalendarView, "Holiday Grid");
            fieldSecurity.SetSecurityKey(this.lblPartitionGroup, "Partition Groups");
            fieldSecurity.SetSecurityKey(this.cboPartitionGroup, "Partition Groups");
            this.ViewState["fieldSecurity"] = fieldSecurity;
        }

        private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
        {
            // Starts from the screen's level and falls to NOACCESS when the object has a
            // restriction level above 0.
            var level = BasePage.GetSecurityLevel(SecreenName);
            if (!String.IsNullOrEmpty(caObjectId) && BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0) {
                level = (Int32)SecurityLevel.NOACCESS;
            }
            return level;
        }
    }
}
