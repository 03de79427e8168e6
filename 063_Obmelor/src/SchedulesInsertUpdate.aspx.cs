/*
 * Creates or edits a schedule: its number, its name, its partition groups and a grid of
 * day-and-time blocks. OnInit gets a ScheduleController, either fresh or from Session, and hooks
 * its setDataBindings event. On the first request, Page_Load then either loads the object named by
 * the caObjectID and tzNo query string or creates a new one, and fills the block grid from the
 * controller's Timezone table. Adding and deleting blocks change that table directly and rebind
 * the grid. Saving copies the editors and grid cells back into the write data, calls SaveChanges,
 * updates partition membership, drops the Session controller and redirects to the browser page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using ASP;
using VelriRex.KnownObjects;

using Obmelor.Web.Controllers;
using VelriRex.Languages;
using CardAccessCommon;
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.WebDataInput;
using Telratix.Common;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;


public partial class Administration_Schedules_SchedulesInsertUpdate : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected LinkButton lnkSave;
    protected LinkButton lnkCancel;
    protected LinkButton lnkBack;
    protected UpdatePanel upEditorToolbar;
    protected Label lblScheduleNo;
    protected WebNumericEditor neScheduleNo;
    protected Label lblScheduleName;
    protected WebTextEditor txtScheduleName;
    protected Label lblPartitionGroup;
    protected WebDropDown cboPartitionGroup;
    protected DropDownProvider ddlDayFrom;
    protected DropDownProvider ddlDayTo;
    protected DateTimeEditorProvider dppTimeFrom;
    protected DateTimeEditorProvider dppTimeTo;
    protected WebDataGrid grdTimeBlocks;
    protected WebGroupBox WebGroupBox1;
    protected WebImageButton btnNewBlock;
    protected WebImageButton btnDeleteBlock;
    protected WebGroupBox gbTimeZone;
    protected WebTab UltraWebTab1;
    protected UpdatePanel asyncPanel;
    /// <summary>
    /// The same object is stored in Session under _controllerKey, so edits made to its data carry
    /// over from one postback to the next.
    /// </summary>
    private ScheduleController _controller = null;
    /// <summary>
    /// Session key for the controller. It is new on each first request and is read back from the
    /// posted hidden field after that.
    /// </summary>
    private string _controllerKey;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }
    protected global_asax ApplicationInstance
    {
        get { return (global_asax)this.Context.ApplicationInstance; }
    }
    #region Language Properties

    public string String_StartEndTime
    {
        get { return LanguageLoader.GetText("String_StartEndTime"); }
    }
    public Guid CurrentOperatorId
    {
        get { return VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId; }
    }
    public string EmptyRowTemplateMsg
    {
        get { return LanguageLoader.GetText("Mapping_SearchResult"); }
    }
    public string DeleteTimeZoneBlock
    {
        get { return LanguageLoader.GetText("String_DeletePrompt"); }
    }
    /// <summary>
    /// SetLanguageResource fills these three only on the first request.
    /// </summary>
    public string Cancel { get; set; }
    public string ScheduleNameRequired { get; set; }
    public string Save { get; set; }
    public string Back
    {
        get { return LanguageLoader.GetText("String_Back"); }
    }

    #endregion

    public ScheduleController Controller
    {
        get { return _controller; }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // SetUpData has to run before Page_Load, because Page_Load uses Controller straight away.
        SetUpData();

        if (!IsPostBack)
        {
            // The security keys are built once and carried in ViewState, and postbacks reuse that
            // copy.
            SetSecurityKeys();
        }
    }

    protected override void OnUnload(EventArgs e)
    {
        if (_controller != null)
            _controller.setDataBindings -= SetDataBindings;
        base.OnUnload(e);
    }

    #region EVENTS

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (Page.IsPostBack == false)
            SetLanguageResource();
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        Title = ((MasterPage)Master).PageName.Text = LanguageLoader.GetText("String_Schedules_Insert_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/sched.ico");

        // This must be set before the security check at the end of this method.
        ScreenDeviceType = (int)ACModuleObjectType.SCHEDULE;

        FieldSecurity fieldSecurity;

        if (!IsPostBack)
        {
            // SetSecurityKeys stored this in ViewState during OnInit of this same request, so on a
            // first request it is already present here.
            fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;

            // Both caObjectID and tzNo must be present to edit an existing schedule; if either is
            // missing, a new one is started. A caObjectID that is not a GUID, or a tzNo that is
            // not an integer, throws here.
            if (Request.QueryString["caObjectID"] != null && Request.QueryString["tzNo"] != null)
            {
                CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.TimeZoneNo = int.Parse(Request.QueryString["tzNo"].ToString());
                // Only the new-schedule branch below calls SetDataBindings directly.
                _controller.LoadObjectFromId(CurrentObjectId);

                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = false;
            }
            else
            {
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = true;

                AddingNew = true;
                // CreateNewDevice returns the new object's id, which becomes the CurrentObjectId
                // of both the page and the controller.
                CurrentObjectId = Controller.CurrentObjectId = Controller.CreateNewDevice();

                SetDataBindings();
            }
            // The grid is bound here only on the first request. On postbacks it is rebound only
            // after a block is added or deleted.
            SetupTimeZonesGrid("Timezone");
        }
        var id = CurrentObjectId;
        // This check runs on every request, so the links stay disabled on postbacks too.
        var level = GetSecurityLevel(id.ToString(), ScreenDeviceType);
        if (level == 4 || level == 99)
        {
            // pointer-events none stops clicks in the browser, and clearing Enabled below makes
            // the links render as disabled.
            lnkSave.Attributes.CssStyle.Add("pointer-events", "none");
            lnkSave.Attributes.CssStyle.Add("cursor", "default");

            lnkCancel.Attributes.CssStyle.Add("pointer-events", "none");
            lnkCancel.Attributes.CssStyle.Add("cursor", "default");
            lnkSave.Enabled = lnkCancel.Enabled = false;
        }
    }

    protected void lnkSave_OnClick(object sender, EventArgs e)
    {
        ConfigurationEditorToolBar1_OnSave(sender, e);
    }

    protected void lnkCancel_OnClick(object sender, EventArgs e)
    {
        editorToolbar_OnCancel(sender, e);
    }
    #endregion

    #region CONTROLS EVENTS

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        string errorMsg = null;
        // The level is checked again at save time, and levels 4 and 99 return without saving and
        // without any message.
        var saveLevel = GetSecurityLevel(Controller.CurrentObjectId.ToString(), ScreenDeviceType);
        if (saveLevel == 4 || saveLevel == 99)
            return;

        // When there is no write data, the operator is asked to try again later and nothing is
        // saved.
        var writeData = _controller.bc.WriteData;
        if (writeData == null)
        {
            ShowMessage(LanguageLoader.GetText("String_TryLater"));
            return;
        }

        // BindDataFromControls shows its own message when it fails, so nothing more is shown here.
        if (!BindDataFromControls(writeData))
            return;

        // When SaveChanges fails, the errorMsg it fills in is shown to the operator.
        if (_controller.SaveChanges(ref errorMsg))
        {
            var msg = string.Empty;
            // A new schedule is added to the checked partitions. An existing one has its checked
            // ids compared with the LoadedCheckedPartitionIds captured when its data was bound.
            var partitionIds = GetCheckedPartitionIDs(cboPartitionGroup);
            if (AddingNew)
            {
                // A non-empty message means adding to the partitions failed. The page then stays
                // put with the controller still in Session, although the schedule itself was
                // already saved.
                msg = BaseController.AddToPartition(Controller.CurrentObjectId, partitionIds);
                if (!string.IsNullOrEmpty(msg))
                {
                    ShowMessage(msg);
                    return;
                }
            }
            else
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, partitionIds,
                    Controller.LoadedCheckedPartitionIds);

            clearSessions();
            Session["IU"] = true;

            // Response.Redirect with its default arguments ends the request here.
            Response.Redirect("SchedulesBrowser.aspx");
        }
        else
            ShowMessage(errorMsg);
    }

    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        // Cancel drops the Session controller and reloads the same URL, query string included. An
        // existing schedule is therefore reloaded from its id, and a new one starts over.
        clearSessions();        
        Response.Redirect(this.Page.Request.Url.ToString());
    }

    protected void btnNewBlock_Click(object sender, ButtonEventArgs e)
    {
        // The grid is rebound even when AddNewTimeZone refused the new block.
        AddNewTimeZone();
        SetupTimeZonesGrid("Timezone");
    }
        
    protected void btnDeleteBlock_Click(object sender, ButtonEventArgs e)
    {
        // With no row selected nothing is deleted. Rows whose caObjectId cell is
        // DBNull are left alone, and only the first live row with a matching id is deleted.
        if (grdTimeBlocks.Behaviors.Selection.SelectedRows.Count > 0 && grdTimeBlocks.Behaviors.Selection.SelectedRows[0] != null && grdTimeBlocks.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectId").Value != DBNull.Value)
        {
            var table = _controller.bc.WriteData.Data.Tables["Timezone"];
            // Rows are matched on the text of caObjectId, compared with the row value that
            // CheckNull returns.
            var strObjectId = grdTimeBlocks.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectId").Value.ToString();
            // Deleted rows are skipped because reading their fields throws
            // DeletedRowInaccessibleException.
            foreach (DataRow dr in table.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (strObjectId.Equals(Telratix.Common.MiscUtils.CheckNull("caObjectId", dr)))
                    {
                        // Delete marks a loaded row as Deleted, keeping it in the table until the
                        // changes are accepted, but removes a row added since loading outright.
                        dr.Delete();
                        break;
                    }
                }
            }
            SetupTimeZonesGrid("Timezone");
        }
    }
        
    protected void grdTimeBlocks_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        // initializegrdTimeZoneGrid then shows and labels only the DayFrom, DayTo, TimeFrom and
        // TimeTo columns.
        HideAllColumns(e.Row);
        initializegrdTimeZoneGrid(e.Row, "DayFrom", "DayTo", "TimeFrom", "TimeTo");
    }
    #endregion

    #region BIND DATA
    /// <summary>
    /// A first request creates a controller and keeps it in Session under a key of its own, which
    /// the page posts back in a hidden field, so schedules edited in two tabs of one session stay
    /// apart. On a postback without its controller in Session, the operator is sent to the login page.
    /// </summary>
    private void SetUpData()
    {
        // The key is "Controller" followed by a new GUID, so each first request gets a key of its
        // own.
        _controllerKey = Page.IsPostBack ? Request.Form["ScheduleControllerKey"] : "Controller" + Guid.NewGuid();
        // The field is registered on every request, so the next postback carries the same key
        // back.
        ClientScript.RegisterHiddenField("ScheduleControllerKey", _controllerKey);
        if (Page.IsPostBack == false)
        {
            _controller = new ScheduleController();
            Session[_controllerKey] = _controller;
        }
        else
        {
            if (Session[_controllerKey] != null && Session[_controllerKey] is ScheduleController)
            {
                _controller = (ScheduleController)Session[_controllerKey];
            }
            else
                ((MasterPage)Master).redirectToLogin();
        }
        // The controller calls SetDataBindings through this event, presumably after it loads an
        // object. It is attached on each request and detached at unload, so the controller kept
        // in Session never holds on to an earlier page.
        if (_controller != null)
            _controller.setDataBindings += SetDataBindings;
    }

    private void clearSessions()
    {
        // Only this page's controller is removed; controllers stored under other keys are left in
        // place.
        Session[_controllerKey] = null;
    }

    /// <summary>
    /// Returns false after showing the message of any exception it caught. The number, name and UTC
    /// offset go into the first row of the main table, and FinalizeTimeBlocks copies the grid into
    /// the Timezone table.
    /// </summary>
    private bool BindDataFromControls(BusinessLayerDataClass writeData)
    {
        var retVal = true;
        if (_controller.bc == null) retVal = false;

        var ds = _controller.bc.WriteData.Data;
        if (ds.Tables.Count > 0)
        {
            try
            {
                // Only row 0 of the main table is written, because the schedule is held as a
                // single record.
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["TZNum"] = ((WebTextEditor)neScheduleNo).Value;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Description"] = txtScheduleName.Text;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;
                // Any exception while copying the blocks, for example from a cell value that
                // cannot be converted, is caught below and shown.
                FinalizeTimeBlocks();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                retVal = false;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Grid rows and live table rows are matched by position. ind walks the Timezone table and
    /// skips Deleted rows, so the i-th grid row writes into the i-th non-deleted table row. With
    /// table rows A, B (deleted) and C and two grid rows, grid row 0 goes to A and grid row 1 goes
    /// to C. This holds only while the grid shows the live rows in table order.
    /// </summary>
    private void FinalizeTimeBlocks()
    {
        var ind = 0;
        var dt = DateTime.MinValue;
        var table = _controller.bc.WriteData.Data.Tables["Timezone"];

        for (var i = 0; i < grdTimeBlocks.Rows.Count; i++)
        {
            var val = grdTimeBlocks.Rows[i].Items.FindItemByKey("DayFrom").Value;
            while (true)
            {
                if (table.Rows[ind].RowState == DataRowState.Deleted)
                    ind++;
                else if (table.Rows[ind].RowState != DataRowState.Deleted)
                {
                    break;
                }
            }
            table.Rows[ind]["DayFrom"] = val;

            val = grdTimeBlocks.Rows[i].Items.FindItemByKey("DayTo").Value;
            table.Rows[ind]["DayTo"] = val;


            val = grdTimeBlocks.Rows[i].Items.FindItemByKey("TimeFrom").Value;
            // An empty time cell becomes midnight, the same default that AddNewTimeZone gives a
            // new block.
            if (val == DBNull.Value)
                val = Convert.ToDateTime("1/1/2006 12:00AM");
            table.Rows[ind]["TimeFrom"] = val;

            // The hour and minute columns come from the time of day alone; 14:30 gives FrHr 14 and
            // FrMin 30, whatever the date part holds.
            dt = Convert.ToDateTime(val);
            table.Rows[ind]["FrHr"] = dt.Hour;
            table.Rows[ind]["FrMin"] = dt.Minute;


            val = grdTimeBlocks.Rows[i].Items.FindItemByKey("TimeTo").Value;
            if (val == DBNull.Value)
                val = Convert.ToDateTime("1/1/2006 12:00AM");
            table.Rows[ind]["TimeTo"] = val;
            dt = Convert.ToDateTime(val);
            table.Rows[ind]["ToHr"] = dt.Hour;
            table.Rows[ind]["ToMin"] = dt.Minute;
            ind++;
        }
    }

    private void AddNewTimeZone()
    {
        // Nothing happens until a main row is loaded.
        if (_controller.bc != null && _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            // The limit counts the grid rows as last bound, not the rows in the table.
            if (grdTimeBlocks.Rows.Count < 10)
            {
                var oTable = _controller.bc.WriteData.Data.Tables["Timezone"];

                var newRow = oTable.NewRow();
                newRow["LastUpdated"] = DateTime.UtcNow;
                newRow["DayFrom"] = 1;
                newRow["DayTo"] = 8;
                // The en-US culture makes the month/day text parse the same way whatever the
                // server's culture is.
                IFormatProvider mmmddFormat = new System.Globalization.CultureInfo("en-US");
                newRow["TimeFrom"] = Convert.ToDateTime("1/1/2006 12:00AM", mmmddFormat);
                newRow["TimeTo"] = Convert.ToDateTime("1/1/2006 12:00AM", mmmddFormat);

                newRow["ToHr"] = 0;
                newRow["ToMin"] = 0;

                newRow["FrHr"] = 0;
                newRow["FrMin"] = 0;
                // TzNo copies the schedule number currently in the editor, which may not have been
                // saved yet.
                newRow["TzNo"] = ((WebTextEditor)neScheduleNo).Value;

                // TzId takes the lowest number not used by a live block, so with blocks 1 and 3
                // left the new block gets 2.
                newRow["TzId"] = NextFreeTzId(oTable);
                // A fresh caObjectId gives the row the key that the grid and the delete handler
                // use to find it.
                newRow["caObjectId"] = Guid.NewGuid();
                newRow["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;

                oTable.Rows.Add(newRow);
            }
            else
            {
                ShowMessage(LanguageLoader.GetText("String_TimeBlockLimit"));
            }

        }
    }

    private static int NextFreeTzId(DataTable table)
    {
        int id = 1;
        // Select looks only at current rows, so ids of deleted blocks can be reused. With ids 1
        // and 2 in use it tries 1, then 2, then returns 3; an empty table gives 1.
        while (table.Select("TzId = " + id).Length > 0)
            id++;
        return id;
    }

    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_General");
        ScheduleNameRequired = LanguageLoader.GetText("SchedulesView_BlankName");
        Save = LanguageLoader.GetText("String_Toolbar_Save");
        Cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        lblScheduleNo.Text = LanguageLoader.GetText("SchedulesView_ScheduleNumber");
        lblScheduleName.Text = LanguageLoader.GetText("String_ScheduleName");
        btnNewBlock.Text = LanguageLoader.GetText("SchedulesView_NewBlock");
        btnDeleteBlock.Text = LanguageLoader.GetText("SchedulesView_DeleteBlock");

	}
    /// <summary>
    /// The settings are applied to shared column objects through each row, so every row repeats the
    /// same work. A key missing from the row is skipped.
    /// </summary>
    private void initializegrdTimeZoneGrid(GridRecord gr, string column0, string column1, string column2, string column3)
    {
        var _item = gr.Items.FindItemByKey(column0);
        if (_item != null)
        {
            _item.Column.Hidden = false;
            _item.Column.Header.Text = LanguageLoader.GetText("String_Day_From");
            _item.Column.Width = Unit.Pixel(90);
            _item.Column.VisibleIndex = 0;
        }

        _item = gr.Items.FindItemByKey(column1);
        if (_item != null)
        {
            _item.Column.Hidden = false;
            _item.Column.Header.Text = LanguageLoader.GetText("String_Day_To");
            _item.Column.Width = Unit.Pixel(90);
            _item.Column.VisibleIndex = 1;
        }

        _item = gr.Items.FindItemByKey(column2);
        if (_item != null)
        {
            _item.Column.Hidden = false;
            _item.Column.Header.Text = LanguageLoader.GetText("SchedulesView_Time_From");
            _item.Column.Width = Unit.Pixel(90);
            _item.Column.VisibleIndex = 2;
        }

        _item = gr.Items.FindItemByKey(column3);
        if (_item != null)
        {
            _item.Column.Hidden = false;
            _item.Column.Header.Text = LanguageLoader.GetText("SchedulesView_Time_To");
            _item.Column.Width = Unit.Pixel(90);
            _item.Column.VisibleIndex = 3;
        }
    }
    
    #endregion

    #region DATA BINDING
    /// <summary>
    /// Does nothing when there is no controller or no write data. Otherwise it binds the number and
    /// name editors to the main table, loads the partition choices for this object, and reapplies
    /// field security from ViewState.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller == null)
            return;
        if (_controller.bc.WriteData == null)
        {
            return;
        }

        ScreenDeviceType = (int)ACModuleObjectType.SCHEDULE;
        var bc = _controller.bc;
        var mainTableName = _controller.bc.WriteData.MainTable;

        SetUpControls(neScheduleNo, bc, mainTableName, "TZNum");
        SetUpControls(txtScheduleName, bc, mainTableName, "Description");
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        // The ids checked at load time are kept on the controller, so they survive postbacks in
        // Session for the comparison made at save time.
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;
        var fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
            fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
            fieldSecurity.ApplySubPrivilegeLevelSecurity();
        }
    }
    #endregion

    #region OTHERS

    private void SetupTimeZonesGrid(string tableName)
    {
        // Binding needs at least two tables and a Timezone table with rows. Rows.Count also counts
        // rows marked Deleted.
        if (_controller.bc.WriteData.Data.Tables.Count >= 2 && _controller.bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
        {
            SetGridDataSource(tableName);
            SetupAccessGroupLookup(tableName);            
            grdTimeBlocks.DataBind();
        }
    }

    private void SetGridDataSource(string tableName)
    {
        grdTimeBlocks.DataSource = _controller.bc.WriteData.Data;
        grdTimeBlocks.DataMember = tableName;
        // Grid rows are keyed by caObjectId, the same id the delete handler matches on.
        grdTimeBlocks.DataKeyFields = "caObjectId";
        grdTimeBlocks.Width = Unit.Pixel(400);
    }

    private void SetupAccessGroupLookup(string tableName)
    {
        GuiFieldObj gField = null;
        // Each day column's drop-down is filled from the static lookup table named by its
        // GuiFieldObj, showing DisplayMember and storing ValueMember. If the field, the lookup
        // table or the editor provider is missing, that column's drop-down is left as it is.
        gField = _controller.bc.StaticData.GuiFieldList.Item("DayFrom", tableName);
        if (gField != null)
        {
            DataTable lookup = _controller.bc.StaticData.Data.Tables[gField.LookUp];
            if (lookup != null)
            {
                DropDownProvider _DropDownProvider = (DropDownProvider)grdTimeBlocks.EditorProviders["ddlDayFrom"];
                if (_DropDownProvider != null)
                {
                    _DropDownProvider.EditorControl.DropDownContainerWidth = Unit.Pixel(150);
                    _DropDownProvider.EditorControl.DataSource = lookup;
                    _DropDownProvider.EditorControl.TextField = "DisplayMember";
                    _DropDownProvider.EditorControl.ValueField = "ValueMember";
                    _DropDownProvider.EditorControl.DataBind();
                }
            }
        }

        gField = _controller.bc.StaticData.GuiFieldList.Item("DayTo", tableName);
        if (gField != null)
        {
            DataTable lookup = _controller.bc.StaticData.Data.Tables[gField.LookUp];
            if (lookup != null)
            {
                DropDownProvider _DropDownProvider = (DropDownProvider)grdTimeBlocks.EditorProviders["ddlDayTo"];
                if (_DropDownProvider != null)
                {
                    _DropDownProvider.EditorControl.DropDownContainerWidth = Unit.Pixel(150);
                    _DropDownProvider.EditorControl.DataSource = lookup;
                    _DropDownProvider.EditorControl.TextField = "DisplayMember";
                    _DropDownProvider.EditorControl.ValueField = "ValueMember";
                    _DropDownProvider.EditorControl.DataBind();
                }
            }
        }
    }
    #endregion

    #region SECURITY
    /// <summary>
    /// Serves as the FieldSecurity screen key and as the name used to look up this screen's
    /// security level.
    /// </summary>
    private static string SecreenName
    {
        get { return "Time Schedules"; }
    }

    /// <summary>
    /// Each label and its editor share one field name, so the same security setting covers both.
    /// </summary>
    private void SetSecurityKeys()
    {
        var fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(lblScheduleNo, "Schedule #");
        fieldSecurity.SetSecurityKey(neScheduleNo, "Schedule #");
        fieldSecurity.SetSecurityKey(lblScheduleName, "Schedule Name");
        fieldSecurity.SetSecurityKey(txtScheduleName, "Schedule Name");
        fieldSecurity.SetSecurityKey(btnDeleteBlock, "Delete Block");
        fieldSecurity.SetSecurityKey(btnNewBlock, "New Block");
        fieldSecurity.SetSecurityKey(grdTimeBlocks, "Time Blocks");
        fieldSecurity.SetSecurityKey(WebGroupBox1, "Time Blocks");
        fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");

        ViewState["fieldSecurity"] = fieldSecurity;
    }

    /// <summary>
    /// Starts from the screen-level right and changes it to READ_ONLY when this object has a
    /// restriction above zero. An empty id skips the restriction check. Page_Load and the save
    /// handler both act on results of 4 and 99.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        var retVal = BasePage.GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId))
        {
            var restrictScrnDTType = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictScrnDTType > 0)
                retVal = (int)AccessRights.READ_ONLY;
        }
        return retVal;
    }
    #endregion
}
