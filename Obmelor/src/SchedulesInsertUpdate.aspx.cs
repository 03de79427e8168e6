/*
 * Creates or edits a time schedule: a numbered, named record plus up to ten day-and-time blocks
 * held in a grid. Each page instance keeps a ScheduleController in session under a key posted back
 * in a hidden field. The controller's business-layer dataset is the shared state that the grid
 * reads from and the save path writes into. On the first request Page_Load either loads an
 * existing schedule from the query string or creates a new one; the new and delete block buttons
 * change the Timezone table and rebind the grid. Saving copies the controls and grid rows back
 * into the dataset, saves through the controller, updates partition membership, drops the session
 * entry and returns to the schedule browser.
 */
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using Infragistics.WebUI.WebDataInput;
using Telratix.Common;
using System;
using System.Data;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Administration_Schedules_SchedulesInsertUpdate
/// </summary>
public partial class Administration_Schedules_SchedulesInsertUpdate : BasePage
{
    /// <summary>
    /// Restored from session on postback; it stays null when the session entry is missing or of
    /// another type, after the master page's redirect to login.
    /// </summary>
    private Obmelor.Web.Controllers.ScheduleController _controller;
    /// <summary>
    /// Session key for _controller, made of Controller plus a new Guid and echoed in the
    /// ScheduleControllerKey form field.
    /// </summary>
    private string _controllerKey;

    /// <summary>
    /// AccessGroup Timzone string
    /// </summary>
    public string String_StartEndTime
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("String_StartEndTime"); }
    }

    #region CurrentOperatorId Property
    /// <summary>
    /// CurrentOperatorId
    /// </summary>
    public Guid CurrentOperatorId
    {
        get
        {
            return VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;
        }
    }
    #endregion

    /// <summary>
    /// Time Limit grid message when no rows found
    /// </summary>
    public string EmptyRowTemplateMsg
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("Mapping_SearchResult"); }
    }

    /// <summary>
    /// grid message when delete
    /// </summary>
    public string DeleteTimeZoneBlock
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("String_DeletePrompt"); }
    }

    /// <summary>
    /// Filled with localized toolbar text by SetLanguageResource, which runs only on the first
    /// render; Save and ScheduleNameRequired are filled the same way.
    /// </summary>
    public string Cancel
    {
        get;
        set;
    }
    /// <summary>
    /// ScheduleNameRequired
    /// </summary>
    public string ScheduleNameRequired
    {
        get;
        set;
    }

    public string Save
    {
        get;
        set;
    }

    public string Back
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("String_Back"); }
    }

    /// <summary>
    /// SetUpData must run before Page_Load, which reads the controller; the security keys are built
    /// only on the first request and then kept in ViewState.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();
        if (!IsPostBack)
            SetSecurityKeys();
    }
    
    /// <summary>
    /// The null check covers a postback whose session entry was lost, where no handler was
    /// attached.
    /// </summary>
    protected override void OnUnload(EventArgs e)
    {
        if (_controller != null)
            _controller.setDataBindings -= SetDataBindings;
        base.OnUnload(e);
    }

    /// <summary>
    /// Labels are localized only on the first render; on postback they keep their text through
    /// ViewState.
    /// </summary>
    protected void Page_PreRender(Object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
            SetLanguageResource();
    }

    private void SetUpData()
    {
        // Each page keeps its controller in session under a key of its own, which the page posts
        // back in a hidden field, so schedules edited in two tabs of one session stay apart.
        _controllerKey = Page.IsPostBack ? Request.Form["ScheduleControllerKey"] : "Controller" + Guid.NewGuid();
        ClientScript.RegisterHiddenField("ScheduleControllerKey", _controllerKey);
        // A first request always gets a fresh controller, while a postback must find a controller
        // of the right type under the posted key.
        if (Page.IsPostBack == false)
        {
            _controller = new ScheduleController();
            Session[_controllerKey] = _controller;
        }
        else
        {
            if (Session[_controllerKey] != null && Session[_controllerKey] is ScheduleController)
                _controller = (ScheduleController)Session[_controllerKey];
            else
                ((MasterPage)this.Master).redirectToLogin();
        }
        // The handler is attached on each request and detached at unload, so the controller
        // kept in session never holds on to an earlier page.
        if (_controller != null)
            _controller.setDataBindings += SetDataBindings;
    }

    public ScheduleController Controller
    {
        get { return _controller; }
    }

    /// <summary>
    /// Page_Load event
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)this.Master).PageName.Text = this.Title = VelriRex.Languages.LanguageLoader.GetText("String_Schedules_Insert_Update");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/sched.ico");
        // Device type 7 is passed to the security and partition lookups; SetDataBindings sets the
        // same value.
        this.ScreenDeviceType = 7;
        int editOrInsertAccessLevel;
        if (!IsPostBack)
        {
            // The AddingNew flag on the field security follows whichever branch runs below; if the
            // field security object is missing, the flag is skipped.
            var fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
            // Editing needs both caObjectID and tzNo, and a malformed Guid or number throws here;
            // if either is absent, a new schedule is created.
            if (Request.QueryString["caObjectID"] != null && Request.QueryString["tzNo"] != null)
            {
                CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.TimeZoneNo = int.Parse(Request.QueryString["tzNo"].ToString());
                _controller.LoadObjectFromId(CurrentObjectId);

                if (fieldSecurity != null)//We are editing
                    fieldSecurity.AddingNew = false;
            }
            else
            {
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = true;
                this.AddingNew = true;
                // CreateNewDevice returns the new object's id, which is stored on both the page
                // and the controller so the save and partition calls use it.
                CurrentObjectId = Controller.CurrentObjectId = _controller.CreateNewDevice();
                SetDataBindings();
            }
            // The grid is bound here only on the first request; the new and delete block handlers
            // rebind it after changing the table.
            SetupTimeZonesGrid("Timezone");
        }
        // Runs on every request, not just the first, using the page's CurrentObjectId.
        editOrInsertAccessLevel = GetSecurityLevel(CurrentObjectId.ToString(), this.ScreenDeviceType);
        // Levels 4 and 99 disable both links: CSS blocks clicks in the browser and Enabled = false
        // disables them on the server.
        if (editOrInsertAccessLevel == 4 || editOrInsertAccessLevel == 99)
        {
            lnkSave.Attributes.CssStyle.Add("pointer-events", "none");
            lnkSave.Attributes.CssStyle.Add("cursor", "default");
            lnkCancel.Attributes.CssStyle.Add("pointer-events", "none");
            lnkCancel.Attributes.CssStyle.Add("cursor", "default");
            lnkSave.Enabled = lnkCancel.Enabled = false;
        }
    }

    /// <summary>
    /// Forwards to the toolbar save handler so that the link and the toolbar share one save path.
    /// </summary>
    protected void lnkSave_OnClick(object sender, EventArgs e)
    {
        this.ConfigurationEditorToolBar1_OnSave(sender, e);
    }

    protected void lnkCancel_OnClick(object sender, EventArgs e)
    {
        this.editorToolbar_OnCancel(sender, e);
    }

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        string errormessage = null;
        // WriteData is the dataset that the controls and grid are copied into; if it is null, a
        // try-later message is shown and nothing is saved.
        BusinessLayerDataClass theBusinessLayerClass = this._controller.bc.WriteData;


        if (theBusinessLayerClass == null)
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_TryLater"));
            return;
        }

        if (!BindDataFromControls(theBusinessLayerClass))
            return;

        // SaveChanges reports failure through errormessage, which is then shown while the page
        // stays open.
        if (_controller.SaveChanges(ref errormessage))
        {
            string errmessage = string.Empty;
            var checkedPartitionGuids = GetCheckedPartitionIDs(cboPartitionGroup);
            // A new schedule is added to the checked partitions, and an error there stops before
            // the redirect with the session entry still set. An edit reconciles the checked set
            // against LoadedCheckedPartitionIds, captured in SetDataBindings.
            if (AddingNew)
            {
                errmessage = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionGuids);
                if (!string.IsNullOrEmpty(errmessage))
                {
                    ShowMessage(errmessage);
                    return;
                }
            }
            else
            {
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionGuids, Controller.LoadedCheckedPartitionIds);
            }
            // The controller is freed from session before Response.Redirect, which ends the
            // response so nothing after it runs.
            this.clearSessions();
            Session["IU"] = true;
            Response.Redirect("SchedulesBrowser.aspx");
        }
        else
        {
            ShowMessage(errormessage);
        }
    }

    /// <summary>
    /// Discards unsaved edits by dropping the controller and reloading the same URL, query string
    /// included. An edit therefore reloads the stored schedule, and a new schedule starts over with
    /// a fresh controller.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        this.clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    private void clearSessions()
    {
        // The key stays but no controller remains under it, so a later postback with this key goes
        // to login through SetUpData.
        this.Session[_controllerKey] = null;
    }
    #region Bind Data
    /// <summary>
    /// Returns false to stop the save when an exception occurs while copying, after showing its
    /// message. If WriteData has no tables, nothing is copied and true is returned.
    /// </summary>
    private bool BindDataFromControls(BusinessLayerDataClass writeData)
    {
        bool ok = true;
        if (this._controller.bc == null)
            ok = false;

        if (_controller.bc.WriteData.Data.Tables.Count > 0)
        {
            try
            {
                // All three values go into row 0 of the main table, and UTCOffset is refreshed
                // from MiscUtils on every save.
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["TZNum"] = neScheduleNo.Value;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["Description"] = txtScheduleName.Text;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

                // Day Block Data
                FinalizeTimeBlocks();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                ok = false;
            }
        }

        return ok;
    }
   
    /// <summary>
    /// Copies the grid back into the Timezone table by position: grid row i goes to the i-th row
    /// that is not deleted, so grid order must match table order. With table rows [A, deleted B, C]
    /// and two grid rows, grid row 0 fills A, and grid row 1 skips B and fills C.
    /// </summary>
    private void FinalizeTimeBlocks()
    {
        int index = 0;
        DateTime dt = DateTime.MinValue;
        DataTable theTable = _controller.bc.WriteData.Data.Tables["Timezone"];

        for (int i = 0; i < grdTimeBlocks.Rows.Count; i++)
        {
            object value;

            // Deleted rows stay in the table until changes are accepted but are not shown in the
            // grid, so they are skipped to keep positions in step.
            while (theTable.Rows[index].RowState == DataRowState.Deleted)
                index++;

            value = grdTimeBlocks.Rows[i].Items.FindItemByKey("DayFrom").Value;
            theTable.Rows[index]["DayFrom"] = value;

            value = grdTimeBlocks.Rows[i].Items.FindItemByKey("DayTo").Value;
            theTable.Rows[index]["DayTo"] = value;

            value = grdTimeBlocks.Rows[i].Items.FindItemByKey("TimeFrom").Value;
            // An empty time becomes the same default value given to new blocks, which yields hour
            // 0 and minute 0.
            if (value == DBNull.Value) value = Convert.ToDateTime("1/1/2006 12:00AM");
            theTable.Rows[index]["TimeFrom"] = value;

            // The hour and minute are also stored separately, so a time of 14:30 gives FrHr 14 and
            // FrMin 30; ToHr and ToMin follow the same way.
            dt = Convert.ToDateTime(value);
            theTable.Rows[index]["FrHr"] = dt.Hour;
            theTable.Rows[index]["FrMin"] = dt.Minute;

            value = grdTimeBlocks.Rows[i].Items.FindItemByKey("TimeTo").Value;
            if (value == DBNull.Value) value = Convert.ToDateTime("1/1/2006 12:00AM");
            theTable.Rows[index]["TimeTo"] = value;

            dt = Convert.ToDateTime(value);
            theTable.Rows[index]["ToHr"] = dt.Hour;
            theTable.Rows[index]["ToMin"] = dt.Minute;

            index++;
        }
    }

    /// <summary>
    /// Adds a block only when the main table has a schedule row and the grid shows fewer than ten
    /// rows: at nine rows one more is added, and at ten the limit message is shown.
    /// </summary>
    private void AddNewTimeZone()
    {
        if (_controller.bc != null && _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            if (grdTimeBlocks.Rows.Count < 10)
            {
                DataTable dt = this._controller.bc.WriteData.Data.Tables["Timezone"];
                DataRow dr = dt.NewRow();
                dr["LastUpdated"] = DateTime.UtcNow;
                // A new block defaults to days 1 to 8, with both times at the default value and
                // the separate hour and minute fields set to zero to match.
                dr["DayFrom"] = 1;
                dr["DayTo"] = 8;
                IFormatProvider format = new CultureInfo("en-US");
                dr["TimeFrom"] = Convert.ToDateTime("1/1/2006 12:00AM", format);
                dr["TimeTo"] = Convert.ToDateTime("1/1/2006 12:00AM", format);
                dr["ToHr"] = 0;
                dr["ToMin"] = 0;
                dr["FrHr"] = 0;
                dr["FrMin"] = 0;
                // TzNo copies the schedule number currently in the editor, even before saving.
                dr["TzNo"] = neScheduleNo.Value;
                // TzId takes the lowest number not used by a live block, so with blocks 1 and 3
                // left the new block gets 2.
                dr["TzId"] = NextFreeTzId(dt);
                // A fresh caObjectId keys the row for the grid's DataKeyFields and for deletion by
                // id.
                dr["caObjectId"] = Guid.NewGuid();
                dr["UTCOffset"] = MiscUtils.GetUTCOffset;
                dt.Rows.Add(dr);
            }
            else
                ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_TimeBlockLimit"));
        }
    }

    /// <summary>
    /// Select sees only current rows, so the ids of deleted rows can be reused; with TzId values 1
    /// and 2 present, the loop tries 1, then 2, and returns 3.
    /// </summary>
    private static int NextFreeTzId(DataTable table)
    {
        int id = 1;
        while (table.Select("TzId = " + id).Length > 0)
            id++;
        return id;
    }
    #endregion

    private void SetLanguageResource()
    {
        this.UltraWebTab1.Tabs[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_General");
        ScheduleNameRequired = VelriRex.Languages.LanguageLoader.GetText("SchedulesView_BlankName");
        Save = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Save");
        Cancel = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
        lblPartitionGroup.Text = VelriRex.Languages.LanguageLoader.GetText("String_Partitions");
        lblScheduleNo.Text = VelriRex.Languages.LanguageLoader.GetText("SchedulesView_ScheduleNumber");
        lblScheduleName.Text = VelriRex.Languages.LanguageLoader.GetText("String_ScheduleName");
        btnNewBlock.Text = VelriRex.Languages.LanguageLoader.GetText("SchedulesView_NewBlock");
        btnDeleteBlock.Text = VelriRex.Languages.LanguageLoader.GetText("SchedulesView_DeleteBlock");
    }

    protected void btnNewBlock_Click(object sender, ButtonEventArgs e)
    {
        // Rebinding after the add is what makes the new row appear in the grid.
        AddNewTimeZone();
        SetupTimeZonesGrid("Timezone");
    }
   
    protected void btnDeleteBlock_Click(object sender, ButtonEventArgs e)
    {
        // Acts only when a selected row with a caObjectId exists. The id is compared as a string
        // with each row that is not deleted, and the first match is deleted.
        if (grdTimeBlocks.Behaviors.Selection.SelectedRows.Count > 0 && grdTimeBlocks.Behaviors.Selection.SelectedRows[0] != null && grdTimeBlocks.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectId").Value != DBNull.Value)
        {
            DataTable dt = _controller.bc.WriteData.Data.Tables["Timezone"];
            string id = grdTimeBlocks.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectId").Value.ToString();

            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && id.Equals(MiscUtils.CheckNull("caObjectId", dr)))
                {
                    dr.Delete();
                    // The break stops enumeration right after Delete, which removes a row added
                    // since the last accept from the collection.
                    break;
                }
            }
            this.SetupTimeZonesGrid("Timezone");
        }
    }

    /// <summary>
    /// Runs for each row as the grid binds: all columns are hidden first, then just the four day
    /// and time columns are shown.
    /// </summary>
    protected void grdTimeBlocks_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        HideAllColumns(e.Row);
        this.initializegrdTimeZoneGrid(e.Row, "DayFrom", "DayTo", "TimeFrom", "TimeTo");
    }
    
    /// <summary>
    /// Each column found by key is unhidden, titled from the language file, set to 90 pixels and
    /// placed at visible positions 0 to 3 in parameter order; a key missing from the row is
    /// skipped.
    /// </summary>
    private void initializegrdTimeZoneGrid(Infragistics.Web.UI.GridControls.GridRecord gr, string column0, string column1, string column2, string column3)
    {
        var item = gr.Items.FindItemByKey(column0);
        if (item != null)
        {
            (item.Column as Infragistics.Web.UI.GridControls.ControlDataField).Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Day_From");
            item.Column.Width = Unit.Pixel(90);
            (item.Column as Infragistics.Web.UI.GridControls.ControlDataField).VisibleIndex = 0;
        }

        item = gr.Items.FindItemByKey(column1);
        if (item != null)
        {
            (item.Column as Infragistics.Web.UI.GridControls.ControlDataField).Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("String_Day_To");
            item.Column.Width = Unit.Pixel(90);
            (item.Column as Infragistics.Web.UI.GridControls.ControlDataField).VisibleIndex = 1;
        }

        item = gr.Items.FindItemByKey(column2);
        if (item != null)
        {
            (item.Column as Infragistics.Web.UI.GridControls.ControlDataField).Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("SchedulesView_Time_From");
            item.Column.Width = Unit.Pixel(90);
            (item.Column as Infragistics.Web.UI.GridControls.ControlDataField).VisibleIndex = 2;
        }

        item = gr.Items.FindItemByKey(column3);
        if (item != null)
        {
            (item.Column as Infragistics.Web.UI.GridControls.ControlDataField).Hidden = false;
            item.Column.Header.Text = VelriRex.Languages.LanguageLoader.GetText("SchedulesView_Time_To");
            item.Column.Width = Unit.Pixel(90);
            (item.Column as Infragistics.Web.UI.GridControls.ControlDataField).VisibleIndex = 3;
        }

    }

    #region Bind Data

    /// <summary>
    /// Runs when the controller raises setDataBindings and directly after a new schedule is
    /// created; it returns early when no writable data exists.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller == null || _controller.bc.WriteData == null)
            return;

        this.ScreenDeviceType = 7;
        BusinessLayerClass theBusinessLayer = this._controller.bc;

        string mt = _controller.bc.WriteData.MainTable;
        // Binds the number and name editors to TZNum and Description in the main table. It then
        // loads partitions and captures the checked set, which an edit save compares against.
        SetUpControls(this.neScheduleNo, theBusinessLayer, mt, "TZNum");
        SetUpControls(this.txtScheduleName, theBusinessLayer, mt, "Description");
        LoadPartitionts(cboPartitionGroup, this.ScreenDeviceType, this._controller.CurrentObjectId);
        this._controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;
        // Field security is applied after binding, and the sub-privilege pass receives the loaded
        // partition list.
        var fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
            fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
            fieldSecurity.ApplySubPrivilegeLevelSecurity();
        }
    }

    private void SetupTimeZonesGrid(string tableName)
    {
        // Binds only when the dataset holds more than one table and the named table has rows;
        // otherwise the grid is not rebound.
        if (_controller.bc.WriteData.Data.Tables.Count > 1 && _controller.bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
        {
            SetGridDataSource(tableName);

            // Setup Access Group Drop Down Provider
            SetupAccessGroupLookup(tableName);

            this.grdTimeBlocks.DataBind();
        }
    }

    private void SetGridDataSource(string tableName)
    {
        // The grid reads the dataset directly, so changes to the Timezone table appear at the next
        // DataBind.
        grdTimeBlocks.DataSource = _controller.bc.WriteData.Data;
        
        grdTimeBlocks.DataMember = tableName;
        grdTimeBlocks.DataKeyFields = "caObjectId";
        grdTimeBlocks.Width = new Unit(400, UnitType.Pixel);
    }

    /// <summary>
    /// Setup Drop Down Provider
    /// </summary>
    /// <param name="tableName"></param>
    private void SetupAccessGroupLookup(string tableName)
    {
        // For DayFrom and then DayTo, the column's metadata names a lookup table in the static
        // data, which feeds the matching drop-down editor with DisplayMember text and ValueMember
        // values. A missing link anywhere in that chain leaves that editor unbound.
        GuiFieldObj guiField = null;

        guiField = this._controller.bc.StaticData.GuiFieldList.Item("DayFrom", tableName);
        if (guiField != null)
        {
            DataTable lookUp = _controller.bc.StaticData.Data.Tables[guiField.LookUp];

            if (lookUp != null)
            {
                var ddp = (Infragistics.Web.UI.GridControls.DropDownProvider)grdTimeBlocks.EditorProviders["ddlDayFrom"];

                if (ddp != null)
                {
                    ddp.EditorControl.DropDownContainerWidth = Unit.Pixel(150);
                    ddp.EditorControl.DataSource = lookUp;
                    ddp.EditorControl.TextField = "DisplayMember";
                    ddp.EditorControl.ValueField = "ValueMember";
                    ddp.EditorControl.DataBind();
                }
            }
        }

        guiField = _controller.bc.StaticData.GuiFieldList.Item("DayTo", tableName);
        if (guiField != null)
        {
            DataTable lookUp = _controller.bc.StaticData.Data.Tables[guiField.LookUp];

            if (lookUp != null)
            {
                var ddp = (Infragistics.Web.UI.GridControls.DropDownProvider)grdTimeBlocks.EditorProviders["ddlDayTo"];

                if (ddp != null)
                {
                    ddp.EditorControl.DropDownContainerWidth = Unit.Pixel(150);
                    ddp.EditorControl.DataSource = lookUp;
                    ddp.EditorControl.TextField = "DisplayMember";
                    ddp.EditorControl.ValueField = "ValueMember";

                    ddp.EditorControl.DataBind();
                }
            }
        }
    }
   
    #endregion
    /// <summary>
    /// Screen key used both by the field security and by the base security level.
    /// </summary>
    static string SecreenName { get { return "Time Schedules"; } }

    #region Security
    /// <summary>
    /// Sets the field security.
    /// </summary>
    private void SetSecurityKeys()
    {
        // Each label and its editor share a key, so one permission covers both; the grid and its
        // group box share Time Blocks.
        var fieldSecurity = new FieldSecurity { ScreenKey = SecreenName };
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
        // Stored in ViewState so that Page_Load and SetDataBindings can read it back.
        ViewState["fieldSecurity"] = fieldSecurity;
    }
    /// <summary>
    /// Gets the security level.
    /// </summary>
    /// <param name="caObjectId">The ca object identifier.</param>
    /// <param name="screenDeviceType">Type of the screen device.</param>
    /// <returns></returns>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen's level; a restriction above zero for the object replaces it with
        // SecurityExceptionLevel, and an empty id skips that check.
        int level = GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId))
            if (GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
                level = SecurityExceptionLevel;
        return level;
    }
    #endregion
}
