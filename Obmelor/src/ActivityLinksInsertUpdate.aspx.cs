/*
 * Drives an ASP.NET form that creates or edits an activity link. Page_Load edits an existing
 * record when the query string carries caObjectID and asks the controller for a new one otherwise,
 * keeping the controller's WriteData object in Session["ActivityLinkInsert"] across postbacks. On
 * the first request SetDataBindings fills the combos, the panel grid and the relay, reader and
 * input grids, with the device grids filtered to the current PnlRef. The panel table is kept in
 * Session["PanelGridData"], so panels added through the panel combo or removed by button survive
 * postbacks. On save the form values go into row 0 of MActiveLinks, CheckAllRules validates them,
 * and the grids and session object are passed to the controller before the page redirects to the
 * browser page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;
using Obmelor.Web.Controllers;

public partial class Configuration_ActivityLinks_ActivityLinksInsertUpdate : BasePage
{
    #region Fields

    /// <summary>
    /// caobjectID holds the record id as text, taken from the query string or, for a new record,
    /// from the new Guid; guid is its parsed form and stays Guid.Empty until Page_Load sets it.
    /// </summary>
    string caobjectID = string.Empty;
    Guid guid = Guid.Empty;

    private string outputControl, outputControlViewOnly;

    /// <summary>
    /// Created lazily by whichever of OnInit, the Controller property or SetupData runs first. On
    /// each request OnInit's combo binding creates it before Page_Load, so code that uses
    /// _controller directly finds it non-null.
    /// </summary>
    private ActivityLinksController _controller;

    #region DataTables

    /// <summary>
    /// Rebuilt from the controller on each request where needed; only the panel table is carried
    /// across postbacks, through Session["PanelGridData"]. A null EventLookup makes DeviceData
    /// fetch the event lookup itself.
    /// </summary>
    private DataTable PanelGridData, ReaderGridData, InputGridData, RelayGridData, EventLookup, DeviceLookup;

    #endregion DataTables

    #endregion Fields

    #region CurrencyManagers

    private System.Windows.Forms.CurrencyManager EventCM;

    #endregion CurrencyManagers

    #region SetLanguageResources

    /// <summary>
    /// Called only on the first request, from Page_PreRender, so the texts set here rely on the
    /// controls keeping them across postbacks.
    /// </summary>
    private void SetLanguageResource()
    {
        this.tpGeneral.Text = LanguageLoader.GetText("String_General");
        lblPanel.Text = LanguageLoader.GetText("String_Panel");
        lblProgNo.Text = LanguageLoader.GetText("ACLinkView_lblProgNo");
        this.chkUndoALP.Text = LanguageLoader.GetText("ACLinkView_chkUndoALP");
        this.lbllDescription.Text = LanguageLoader.GetText("String_Description");
        this.lblAlertPriority.Text = LanguageLoader.GetText("String_Alert_Priority");
        lblDevice.Text = LanguageLoader.GetText("String_Device");
        btnAddPanel.Text = LanguageLoader.GetText("ACLinkView_btnAddPanel");
        btnRemovePanel.Text = LanguageLoader.GetText("ACLinkView_btnRemovePanel");
        this.lblControlBySchedule.Text = LanguageLoader.GetText("ACLinkView_ControlBySchedule");

        // Relies on the tab order in the markup: index 0 is relay, 1 reader and 2 input, so
        // reordering the tabs would mislabel them.
        this.tcDeviceControl.Tabs[0].Text = LanguageLoader.GetText("String_RelayControl");
        this.tcDeviceControl.Tabs[1].Text = LanguageLoader.GetText("ACLinkView_ReaderControl");
        this.tcDeviceControl.Tabs[2].Text = LanguageLoader.GetText("ACLinkView_InputControl");

        lblALPToUnDo.Text = LanguageLoader.GetText("ACLinkView_ALPToUnDo");

        outputControl = LanguageLoader.GetText("ACLinkView_OutputControl");
        outputControlViewOnly = LanguageLoader.GetText("ACLinkView_OutputControlViewOnly");

        lblCategory.Text = LanguageLoader.GetText("String_Category");
        lblCategoryWarning.Text = LanguageLoader.GetText("ACLinkView_CategoryWarning");
    }

    #endregion SetLanguageResource

    #region OnInit

    /// <summary>
    /// base.OnInit raises the Init event first, so Page_Init runs before this binding. The schedule
    /// combo is then bound on every request, postbacks included, before view state is applied.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        cboControlBySchedule_InitializeDataSource(this.cboControlBySchedule, EventArgs.Empty);
    }

    /// <summary>
    /// Binds the first 8-row chunk of "mtimezonlookup", with Description as the text and TzNum as
    /// the value.
    /// </summary>
    void cboControlBySchedule_InitializeDataSource(object sender, EventArgs e)
    {
        if (_controller == null) {
            _controller = new ActivityLinksController();
        }

        DoComboEditor(_controller.GetPagingChunkSet(8, 1, "mtimezonlookup", "").Tables[0], "Description", "TzNum", cboControlBySchedule);
    }

    /// <summary>
    /// Uses the same pattern as the schedule combo, binding PanelName as the text and Pnlno as the
    /// value from the first 8-row chunk of "panellookup".
    /// </summary>
    void cboPanel_InitializeDataSource(object sender, EventArgs e)
    {
        if (_controller == null) {
            _controller = new ActivityLinksController();
        }
        DoComboEditor(_controller.GetPagingChunkSet(8, 1, "panellookup", "").Tables[0], "PanelName", "Pnlno", cboPanel);
    }

    #endregion

    #region Page Events

    /// <summary>
    /// PreRender runs after Page_Load and the postback event handlers, so on a first request these
    /// texts replace any label text set earlier in the cycle.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    protected void Page_Init(object sender, EventArgs e)
    {
        InternalDisableControls();
    }

    #endregion Page Events

    #region Controller

    /// <summary>
    /// OnSave uses this accessor for SaveChanges. The rest of the page reads _controller directly.
    /// </summary>
    public ActivityLinksController Controller
    {
        get
        {
            if (_controller == null)
            {
                _controller = new ActivityLinksController();
            }

            return _controller;
        }
        set { _controller = value; }
    }

    #endregion Controller

    #region Disable Controls

    /// <summary>
    /// Disable the whole page as a viewer
    /// </summary>
    public void InternalDisableControls()
    {
        DisableControls(tpGeneral);
        ClearTablesWhenNorecords();
    }

    /// <summary>
    /// Disables the controls.
    /// </summary>
    /// <param name="c">The control to disable.</param>
    private void DisableControls(Control c)
    {
    }

    /// <summary>
    /// Disables all tables when records are empty.
    /// </summary>
    private void ClearTablesWhenNorecords()
    {
    }

    #endregion Disable Controls

    #region SetupData

    /// <summary>
    /// Creates the controller and hooks up its data binding callback.
    /// </summary>
    public void SetupData()
    {
        if (_controller == null)
        {
            _controller = new ActivityLinksController();
        }

        if (_controller != null)
        {
            // Page_Load calls SetupData on every request, so each request's new controller gets
            // this handler attached once. For new records Page_Load also calls SetDataBindings
            // directly on the first request.
            _controller.setDataBindings += new ActivityLinksController.SetDataBindingsType(SetDataBindings);
        }
    }

    /// <summary>
    /// Get the primary key values passed from the calling page
    /// </summary>
    public void GetPrimaryKeys()
    {
        // A missing key gives -1, and both keys must be present for either to be read.
        // int.TryParse writes 0 on unparsable text, so "?PnlRef=abc&ProgNo=5" gives PnlRef 0 and
        // ProgNo 5.
        int pnlRef = -1;
        int progNo = -1;

        if(Request.QueryString["PnlRef"] != null && Request.QueryString["ProgNo"] != null) {

            int.TryParse(Request.QueryString["PnlRef"].ToString(), out pnlRef);
            int.TryParse(Request.QueryString["ProgNo"].ToString(), out progNo);

        }

        _controller.PnlRef = pnlRef;
        _controller.ProgNo = progNo;
    }

    #endregion SetupData

    #region Page_Load

    protected void Page_Load(object sender, EventArgs e)
    {
        (Page.Master.FindControl("pageName") as Label).Text = "Activity Links Insert/Update";

        SetupData();

        // Unlike GetPrimaryKeys, a missing key defaults to 1 and each key is read on its own:
        // "?PnlRef=3" alone gives PnlRef 3 and ProgNo 1. A value that is present but unparsable
        // still becomes 0, because TryParse zeroes its output.
        int defaultPanel = 1;
        int defaultPrimary = 1;

        if (Request.QueryString["PnlRef"] != null)
            int.TryParse(Request.QueryString["PnlRef"].ToString(), out defaultPanel);

        if (Request.QueryString["ProgNo"] != null)
            int.TryParse(Request.QueryString["ProgNo"].ToString(), out defaultPrimary);

        _controller.PnlRef = defaultPanel;
        _controller.ProgNo = defaultPrimary;

        // GuidConverter.ConvertFromString throws on text that is not a Guid, so a malformed
        // caObjectID fails the request before anything is loaded.
        if (Request.QueryString["caObjectID"] != null)
        {
            caobjectID = Request.QueryString["caObjectID"].ToString();
            guid = (Guid)(new GuidConverter()).ConvertFromString(caobjectID);
           
            // The record is loaded only when nothing is loaded on this controller yet.
            if (_controller.bc == null)
            {
                _controller.bc = _controller.LoadBusinessLayerClassObjectFromId(guid);
            }
        }
        else
        {
            // Without caObjectID this branch runs on every request of the add page, postbacks
            // included. Each time it sets AddingNew, calls CreateNewDevice for a fresh guid and
            // replaces the session copy when WriteData exists.
            AddingNew = true;
            guid = _controller.CreateNewDevice();

            if (_controller.bc != null && _controller.bc.WriteData != null)
                Session["ActivityLinkInsert"] = _controller.bc.WriteData;

            caobjectID = guid.ToString();

            // Controls are bound only on the first request. On postbacks they keep the values
            // posted back.
            if (!IsPostBack)
            {
                SetDataBindings();
            }
        }

        // On a first request both paths reload the object by id and store WriteData in the
        // session. For a new record this happens after SetDataBindings has already run, and it
        // needs _controller.bc to be non-null afterwards.
        if (!IsPostBack && guid != Guid.Empty)
        {
            _controller.LoadObjectFromId(guid);
            Session["ActivityLinkInsert"] = _controller.bc.WriteData;
        }
    }

    #endregion Page_Load

    #region OnSave

    /// <summary>
    /// Returns without a message when the session entry is missing, for example after a successful
    /// save removed it or after the session expired.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, System.EventArgs e)
    {
        if (Session["ActivityLinkInsert"] == null)
        {
            return;
        }

        // The form values are written into this session object in place, and this same object is
        // what SaveChanges receives. The code assumes MActiveLinks holds at least one row, and
        // edits only row 0.
        var bcl = (BusinessLayerDataClass)Session["ActivityLinkInsert"];
        // The ActiveLinks table is taken before any edits and passed unchanged to
        // SaveActivityLinkDetails.
        var propagation = bcl.Data.Tables["ActiveLinks"];

        //required fields
        bcl.Data.Tables["MActiveLinks"].Rows[0]["Description"] = this.txtDescription.Text;

        //Need to check if a different panel
        if (!string.IsNullOrEmpty(cboPanel.SelectedValue) && _controller.PnlRef != Convert.ToInt32(cboPanel.SelectedValue))
            bcl.Data.Tables["MActiveLinks"].Rows[0]["PnlRef"] = Convert.ToInt32(cboPanel.SelectedValue);

        // Each combo writes its column only when it has a selection, so an empty combo keeps the
        // stored EventCode, Device or Schedule. The panel is written only when it differs from the
        // controller's current PnlRef.
        if (cboEventName.SelectedItem != null)
            bcl.Data.Tables["MActiveLinks"].Rows[0]["EventCode"] = cboEventName.SelectedValue;

        if (cboDevice.SelectedItem != null)
            bcl.Data.Tables["MActiveLinks"].Rows[0]["Device"] = cboDevice.SelectedValue;

        if (cboControlBySchedule.SelectedItem != null) {
            bcl.Data.Tables["MActiveLinks"].Rows[0]["Schedule"] = cboControlBySchedule.SelectedValue;
        }

        // UTCOffset is stamped on every save attempt, before validation.
        bcl.Data.Tables["MActiveLinks"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

        // When validation fails, CheckAllRules has already shown its message and nothing is saved.
        // The edits above stay in the session object for the next attempt.
        if (CheckAllRules())
        {

            // EndEdit runs before the keys are reset and the grids are gathered.
            _controller.EndEdit();

            //Set the primary key incase it has been changed
            if (!string.IsNullOrEmpty(cboPanel.SelectedValue))
                _controller.PnlRef = Convert.ToInt32(cboPanel.SelectedValue);

            // A null seProgNo value leaves the previous ProgNo in place.
            if (seProgNo.Value != null)
                _controller.ProgNo = Convert.ToInt32(seProgNo.Value);

            //send back full grid data for saving, only first part is editable
            GetGridData();

            _controller.SaveActivityLinkDetails(PanelGridData, RelayGridData, ReaderGridData, InputGridData, propagation);

            string responseMessages = null;

            // Response.Redirect(string) ends the response by throwing ThreadAbortException, so the
            // responseMessages branch below runs only when SaveChanges returns false. Removing the
            // session entry makes a repeated save return early at the null check.
            if (Controller.SaveChanges(bcl, ref responseMessages))
            {
                Session.Remove("ActivityLinkInsert");

                if (AddingNew)
                {
                    string folderMessage = AddToPartitionNoId(guid);

                    if (!String.IsNullOrEmpty(folderMessage))
                        ShowMessage(folderMessage);
                }
                Response.Redirect("ActivityLinksBrowser.aspx");
            }

            if (!String.IsNullOrEmpty(responseMessages))
                ShowMessage(responseMessages);

        }
    }

    /// <summary>
    /// Passes Guid.Empty as the first argument of AddToPartition, together with the record's guid
    /// and the current operator id.
    /// </summary>
    protected string AddToPartitionNoId(Guid g)
    {
        return BaseController.AddToPartition(Guid.Empty, g, _controller.CurrentOperatorId);
    }

    #endregion OnSave

    #region CurrencyManagers

    /// <summary>
    /// Reloads the device list for the currently selected event.
    /// </summary>
    protected void EventCM_CurrentChanged(object sender, EventArgs e)
    {
        // Convert.ToInt32 throws on an empty SelectedValue. A device of -1 preselects nothing
        // unless a lookup row's first column equals -1.
        int evid = Convert.ToInt32(cboEventName.SelectedValue);
        DeviceData(evid, -1);
    }

    /// <summary>
    /// Devices the data.
    /// </summary>
    /// <param name="EventCode">The event code.</param>
    private void DeviceData(int EventCode, int device)
    {
        // A zero or negative event code returns at once, leaving cboDevice and the label
        // visibility as they were.
        if (EventCode <= 0)
            return;

        int DeviceCategory = 0;

        string deviceTable = null;
        string controlTable = null;

        DataTable dt = null;

        // Uses the table that SetDataBindings cached, which may come from "eventlookup1" when
        // DelayedLookups is false. Otherwise it fetches "eventlookup".
        if (EventLookup == null)
        {
            dt = _controller.DelayLookup_DataSet("eventlookup").Tables[0];
        }
        else
        {
            dt = EventLookup;
        }

        // The first row whose ValueMember matches wins. When no row matches, DeviceCategory stays
        // 0 and the event is treated as a reader.
        foreach (DataRow dr in dt.Rows)
        {
            if (Convert.ToInt32(dr["ValueMember"]) == EventCode)
            {
                DeviceCategory = Convert.ToInt32(dr["EventCat"]);
                break;
            }
        }

        // The default before the switch is device shown and category hidden; the cases below then
        // adjust this.
        ShowDevice(true);
        ShowCategory(false, false);

        try
        {
            // Each category picks a static-data table and a per-panel fallback table: EventCat 2
            // uses "relaylookup17", then "relaylookup" for the selected panel. Only category 0
            // shows the category field with its warning. Category 11 shows the category without a
            // device, 4 hides both, and an unlisted category leaves both table names null.
            switch (DeviceCategory)
            {
                case 0: //Reader
                    deviceTable = "readerlookup1";
                    controlTable = "readerlookup";
                    ShowCategory(true, true);
                    break;
                case 5: //Reader - express
                    deviceTable = "readerlookup1";
                    controlTable = "readerlookup";
                    break;
                case 1: //Input
                    deviceTable = "inputlookup6";
                    controlTable = "inputlookup";
                    break;
                case 2: //Relay
                    deviceTable = "relaylookup17";
                    controlTable = "relaylookup";
                    break;
                case 3: //Link
                    deviceTable = "linklookup1";
                    controlTable = "linklookup";
                    break;
                case 10: //Active Link
                    deviceTable = "mactivelinkslookup1";
                    controlTable = "mactivelinkslookup";
                    break;
                case 11://doorgroup
                    ShowDevice(false);
                    ShowCategory(true, false);
                    break;
                case 4: //Panel
                    ShowDevice(false);
                    ShowCategory(false, false);
                    break;
            }

            // The empty catch at the end swallows any exception from here on, so a failed lookup
            // leaves cboDevice with whatever binding it had reached.
            DeviceLookup = _controller.bc.StaticData.Data.Tables[deviceTable];

            // Falls back to the controller's lookup for the selected panel when static data has no
            // such table or the table is empty.
            if (DeviceLookup == null || DeviceLookup.Rows.Count.Equals(0)) {
                if (cboPanel.SelectedValue != null)
                    DeviceLookup = _controller.GetDeviceLookup(controlTable, Convert.ToInt32(cboPanel.SelectedValue));
            }

            cboDevice.DataSource = DeviceLookup;
            cboDevice.DataMember = "";

            cboDevice.DataTextField = "DisplayMember";
            cboDevice.DataValueField = "ValueMember";

            cboDevice.DataBind();

            int tempI = 0;
            // Matches the stored device against each row's first column. The counter follows
            // DeviceLookup row order, which is also the bound item order: device 7 in the third
            // row gives SelectedIndex 2. No match leaves the selection unchanged.
            foreach (DataRow dr2 in DeviceLookup.Rows)
            {
                if (Convert.ToInt32(dr2[0]) == device)
                {
                    cboDevice.SelectedIndex = tempI;
                    break;
                }
                tempI++;
            }
        }
        catch { }
    }

    #endregion CurrencyManagers

    #region SetDataBindings

    /// <summary>
    /// Reads PnlRef, EventCode and Device from row 0 of the main table, so that row must exist.
    /// EventLookup is assigned before DeviceData runs, so DeviceData uses the cached table. The
    /// device grid tables are fetched before their row filters are set.
    /// </summary>
    private void SetDataBindings()
    {
        ShowDevice(false);
        ShowCategory(false, false);

        var bc = _controller.bc;
        var data = _controller.bc.WriteData.Data;
        var mainTable = _controller.bc.WriteData.MainTable;

        // DelayedLookups chooses between the plain lookup name and its "1"-suffixed variant; the
        // same choice recurs for each static table below.
        EventLookup = _controller.GetStaticTable(_controller.DelayedLookups ? "eventlookup" : "eventlookup1");

        PanelGridData = _controller.GetPanelList();
        // This session copy is what GetPanelGridData starts from on later postbacks.
        Session["PanelGridData"] = PanelGridData;

        RelayGridData = _controller.GetRelayGridData;

        ReaderGridData = _controller.GetReaderGridData;

        InputGridData = _controller.GetInputGridData;

        cboRelays.DataSource = _controller.GetStaticTable(_controller.DelayedLookups ? "controllist" : "controllist1");
        cboRelays.ValueField = "ValueMember";
        cboRelays.TextField = "DisplayMember";


        cboInputs.DataSource = _controller.GetStaticTable(_controller.DelayedLookups ? "inputcontrollist" : "inputcontrollist1");
        cboInputs.ValueField = "ValueMember";
        cboInputs.TextField = "DisplayMember";

        DataSet ds1 = _controller.DelayLookup_DataSet("panellookup");
        // Preselects the stored PnlRef. The panel DataSet is kept in Session["PnlDS"] so
        // cboPanel_SelectedIndexChanged can find the name and type of a newly picked panel.
        DoComboEditor(ds1.Tables["panellookup"], "DisplayMember", "ValueMember", cboPanel, Convert.ToInt32(data.Tables[mainTable].Rows[0]["PnlRef"]));
        Session["PnlDS"] = ds1;

        // The page size of 8 matches the 8-row chunks requested from "mtimezonlookup" here and in
        // OnInit.
        cboControlBySchedule.PageSize = 8;
        _controller.GetTotalPagingRows("MTimezon.caObjectID", "MTimezon");

        DataSet ds2 = _controller.GetPagingChunkSet(8, 1, "mtimezonlookup", "");

        DoComboEditor(bc, ds2.Tables[0], "Description", "TzNum", "Schedule", cboControlBySchedule, mainTable, "activitylinkslookupjoin1", "ScheduleText");

        // Binds each control to an MActiveLinks column. chkUndoALP must be bound before
        // SetupUndoControls, because that method reads its Checked state.
        SetUpControls(seCategory, bc, "MActiveLinks", "Category");
        SetUpControls(cboALPToUndo, bc, "MActiveLinks", "UnDoProgNo");
        SetUpControls(txtDescription, bc, "MActiveLinks", "Description");
        SetUpControls(seProgNo, bc, "MActiveLinks", "ProgNo");
        SetUpControls(seAlertPriority, bc, "MActiveLinks", "Priority");
        SetUpControls(chkUndoALP, bc, "MActiveLinks", "UnDO");

        SetupUndoControls();

        DataSet ds5 = _controller.DelayLookup_DataSet("eventlookup");

        // DBNull.ToString() returns an empty string, so a null EventCode takes the else branch and
        // no event is preselected.
        if (data.Tables[mainTable].Rows[0]["EventCode"].ToString() != "")
        {
            DoComboEditor(ds5.Tables[0], "DisplayMember", "ValueMember", cboEventName, Convert.ToInt32(data.Tables[mainTable].Rows[0]["EventCode"]));
        }
        else
        {
            DoComboEditor(ds5.Tables[0], "DisplayMember", "ValueMember", cboEventName);
        }

        // The device list is built only when a device is stored, using the stored event code to
        // pick its category.
        if (data.Tables[mainTable].Rows[0]["Device"].ToString() != "")
        {
            DeviceData(Convert.ToInt32(data.Tables[mainTable].Rows[0]["EventCode"]), Convert.ToInt32(data.Tables[mainTable].Rows[0]["Device"]));
        }

        // The controller's AddingNew flag is copied and then cleared. The panel combo is enabled
        // only for new records, so an existing link keeps its panel.
        AddingNew = _controller.AddingNew;
        cboPanel.Enabled = false;
        if (AddingNew)
        {
            cboPanel.Enabled = true;
            _controller.AddingNew = false;
            //Read in the next progno and check they are not over 227
            int progNo = Convert.ToInt32(seProgNo.Value);
            // Convert.ToInt32 on a null seProgNo value gives 0, which passes the check.
            CheckMaxAlp(progNo);
        }

        // The alert priority is always read-only on this page.
        seAlertPriority.Enabled = false;

        //bind the data grids
        RelayGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", _controller.PnlRef);
        // Each device grid shows only the rows of the current panel: PnlRef 3 gives the filter
        // "PnlRef = 3".
        ReaderGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", _controller.PnlRef);
        InputGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", _controller.PnlRef);

        grdPanels.DataSource = PanelGridData;
        grdPanels.DataBind();

        grdRelays.DataSource = RelayGridData;
        grdRelays.DataBind();

        grdReaders.DataSource = ReaderGridData;
        grdReaders.DataBind();

        grdInputs.DataSource = InputGridData;
        grdInputs.DataBind();

        //bind up with the static data
        cboEventName.DataSource = EventLookup;
        // The event combo's source is replaced with EventLookup after DoComboEditor bound it from
        // ds5; no DataBind call follows in this method.
        cboEventName.DataMember = "";

        cboEventName.DataTextField = "DisplayMember";
        cboEventName.DataValueField = "ValueMember";


        SetupPanelGrid();
        SetupDeviceGrids();
    }

    /// <summary>
    /// The label and combo are toggled together. CheckAllRules requires a device only while
    /// cboDevice is visible.
    /// </summary>
    private void ShowDevice(bool pShow) {

        lblDevice.Visible = pShow;
        cboDevice.Visible = pShow;

    }

    /// <summary>
    /// pShowNote controls only the warning label. In DeviceData only category 0 turns it on.
    /// </summary>
    private void ShowCategory(bool pShow, bool pShowNote) {

        lblCategory.Visible = pShow;
        lblCategoryWarning.Visible = pShowNote;
        seCategory.Visible = pShow;

    }

    /// <summary>
    /// A number above 227 shows a message and clears both the panel and ProgNo: 228 clears them,
    /// while 227 is accepted.
    /// </summary>
    private void CheckMaxAlp(int progNo) {

        if (progNo > 227) {
            ShowMessage(LanguageLoader.GetText("ACLinkView_MaxAlps"));
            cboPanel.SelectedValue = null;
            this.seProgNo.Value = null;
        }

    }

    protected void cboEventName_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        // Does nothing while EventCM is null. Otherwise moving Position keeps the currency manager
        // on the chosen event.
        if (EventCM != null)
        {
            EventCM.Position = cboEventName.SelectedIndex;
        }
    }

    /// <summary>
    /// Undo needs a selected panel and is refused while the controller's GetUndoCount is above 0.
    /// Each refusal unticks the box again, and only an accepted change refreshes the undo controls.
    /// </summary>
    protected void chkUndoALP_CheckedChanged(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(cboPanel.SelectedValue))
        {
            ShowMessage(LanguageLoader.GetText("ACLinkView_PanelHasNotBeenSelected"));
            chkUndoALP.Checked = false;
        }
        else
        {
            if (_controller.GetUndoCount > 0)
            {
                ShowMessage(LanguageLoader.GetText("ACLinkView_UndoNotAllowed"));
                chkUndoALP.Checked = false;
            }
            else
            {
                SetupUndoControls();
            }
        }
    }

    /// <summary>
    /// While undo is ticked, the panel grid, the device tabs and both panel buttons are disabled
    /// and the output label turns red. Unticking reverses all of these.
    /// </summary>
    private void SetupUndoControls()
    {
        SetupReaderControl(chkUndoALP.Checked);
        ShowUndoList();

        lblOutput.Text = chkUndoALP.Checked ? LanguageLoader.GetText("ACLinkView_OutputControl") : LanguageLoader.GetText("ACLinkView_OutputControlViewOnly");
        lblOutput.ForeColor = chkUndoALP.Checked ? Color.Red : Color.Black;

        grdPanels.Enabled = !chkUndoALP.Checked;
        tcDeviceControl.Enabled = !chkUndoALP.Checked;
        btnAddPanel.Enabled = !chkUndoALP.Checked;
        btnRemovePanel.Enabled = !chkUndoALP.Checked;
    }

    /// <summary>
    /// The undo list is rebound only for new records. Its label and combo are visible exactly while
    /// undo is ticked.
    /// </summary>
    private void ShowUndoList()
    {
        if (AddingNew)
        {
            cboALPToUndo.DataSource = _controller.GetUndoLookup;
            cboALPToUndo.DataMember = null;
            cboALPToUndo.TextField = "DisplayMember";
            cboALPToUndo.ValueField = "ValueMember";
        }

        lblALPToUnDo.Visible = chkUndoALP.Checked;
        cboALPToUndo.Visible = chkUndoALP.Checked;
    }

    /// <summary>
    /// Counts the rows of the current row's panel whose Control is non-zero, after committing that
    /// row's pending edit so Select sees it. More than 16 shows a message and returns true. If the
    /// current row cannot be read, tempPanelNo stays 0 and the result is false.
    /// </summary>
    private bool CheckForGreater16(System.Windows.Forms.BindingSource pBindingSource)
    {
        DataTable dt = pBindingSource.DataSource as DataTable;

        bool errorInd = false;
        int tempPanelNo = 0;

        try
        {
            tempPanelNo = Convert.ToInt32(((DataRowView)pBindingSource.CurrencyManager.Current)["PnlNo"]);
        }
        catch { };

        if (tempPanelNo > 0)
        {
            string filter = "Control <> 0 and PnlNo = " + tempPanelNo.ToString();
            ((DataRowView)pBindingSource.CurrencyManager.Current).EndEdit();
            errorInd = (dt.Select(filter).Length > 16);

            if (errorInd)
            {
                ShowMessage(LanguageLoader.GetText("ACLinkView_GreaterThan16"));
            }
        }
        return errorInd;
    }

    #endregion SetDataBindings

    #region SetupGrids

    private void SetupPanelGrid()
    {
    }

    private void SetupDeviceGrids()
    {
        SetupRelayGrid();
        SetupReaderGrid();
        SetupInputGrid();
    }

    private void SetupRelayGrid()
    {
    }

    private void SetupReaderGrid()
    {
    }

    private void SetupInputGrid()
    {
    }

    private void SetupReaderControl(bool pUndoALP)
    {
        // A true argument selects "readercontrollist" and a false one selects
        // "readerundocontrollist", each with its "1" variant when DelayedLookups is false.
        string delayTable = pUndoALP ? (_controller.DelayedLookups ? "readercontrollist" : "readercontrollist1") :
            (_controller.DelayedLookups ? "readerundocontrollist" : "readerundocontrollist1");

        cboReaders.DataSource = _controller.GetStaticTable(delayTable);
        cboReaders.ValueField = "ValueMember";
        cboReaders.TextField = "DisplayMember";
    }

    #endregion SetupGrids

    /// <summary>
    /// Checks run in order and stop at the first failure, so only one message appears per save: a
    /// device is required while shown, a linked activity link is required when undo is ticked, and
    /// only otherwise is the duplicate check made.
    /// </summary>
    private bool CheckAllRules()
    {
        bool completed = true;

        if (completed)
        {
            if (cboDevice.Visible && string.IsNullOrEmpty(cboDevice.SelectedValue))
            {
                completed = false;
                ShowMessage(LanguageLoader.GetText("ACLinkView_DeviceHasNotBeenSelected"));
            }
            else if(chkUndoALP.Checked && cboALPToUndo.SelectedItem == null)
            {
                completed = false;
                ShowMessage(LanguageLoader.GetText("ACLinkView_NoLinkedActivityLink"));

            }
            else
            {
                // Blank selections become 0 before the duplicate check, so a missing device is
                // checked as device 0.
                int pnlRef = !string.IsNullOrEmpty(cboPanel.SelectedValue) ? Convert.ToInt32(cboPanel.SelectedValue) : 0;
                int evCode = cboEventName.SelectedValue != null ? Convert.ToInt32(cboEventName.SelectedValue) : 0;
                int device = cboDevice.SelectedValue != null && cboDevice.SelectedValue != "" ? Convert.ToInt32(cboDevice.SelectedValue) : 0;
                int category = seCategory.Value != null ? Convert.ToInt32(seCategory.Value) : 0;
                int progno = seProgNo.Value != null ? Convert.ToInt32(seProgNo.Value) : 0;

                // As the workstation's screen checks it: only a new rule, whose panel and number must not be taken yet
                // (an existing rule always finds itself).
                if (AddingNew && _controller.CheckForDuplicateALP(pnlRef, evCode, device, category, progno))
                {
                    completed = false;
                    ShowMessage(LanguageLoader.GetText("ACLinkView_DuplicateLink"));
                }
            }
        }
        return completed;
    }

    protected void btnAddPanel_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
    }

    protected void btnRemovePanel_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        // A panel row must be selected before one can be removed.
        if (grdPanels.Behaviors.Selection.SelectedRows != null && grdPanels.Behaviors.Selection.SelectedRows.Count > 0)
        {
            var source = grdPanels.DataSource;

            int pnlno;
            // The first cell's text is read as the panel number; text that is not a number gives
            // 0.
            int.TryParse(grdPanels.Behaviors.Selection.SelectedRows[0].Items[0].Text, out pnlno);
            
            // The panel matching the controller's PnlRef can never be removed.
            if (_controller.PnlRef != pnlno)
            {
                // Merges the grid rows into the table first, so the row to delete is present.
                // DataRow.Delete removes a row added since the last AcceptChanges and only marks
                // any other row as Deleted.
                GetPanelGridData();
                DataRow selectedRow = FindPanelRow(pnlno);
                if (selectedRow != null)
                    selectedRow.Delete();
                grdPanels.DataSource = PanelGridData;
                grdPanels.DataBind();
                Session["PanelGridData"] = PanelGridData;
            }
            else
            {
                ShowMessage(LanguageLoader.GetText("ACLinkView_CannotRemoveDefaultPanel"), WebAsyncRefreshPanel2);
            }
        }
        else
        {
            ShowMessage("Please select a panel to delete.", WebAsyncRefreshPanel2);   
        }
    }

    protected void grdPanels_ActiveRowChange(object sender, Infragistics.Web.UI.GridControls.SelectedRowEventArgs e)
    {
        // Picks the panel from the first cell of the selected row. filterValue starts as PnlRef,
        // but TryParse replaces it with 0 when the text is not a number. The device tables are
        // fetched afresh from the controller each time.
        if (grdPanels.Behaviors.Selection.SelectedRows.Count > 0)
        {
            //Show the matching devices
            int filterValue = _controller.PnlRef;

            int.TryParse(grdPanels.Behaviors.Selection.SelectedRows[0].Items[0].Text, out filterValue);

            RelayGridData = _controller.GetRelayGridData;

            ReaderGridData = _controller.GetReaderGridData;

            InputGridData = _controller.GetInputGridData;

            RelayGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", filterValue);
            ReaderGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", filterValue);
            InputGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", filterValue);

            grdRelays.DataSource = RelayGridData;
            grdRelays.DataBind();

            grdReaders.DataSource = ReaderGridData;
            grdReaders.DataBind();

            grdInputs.DataSource = InputGridData;
            grdInputs.DataBind();
        }
    }

    #region Build data

    /// <summary>
    /// Gets the grid data.
    /// </summary>
    private void GetGridData() {
        // The panel table is merged from the grid, while the device tables are re-read from the
        // controller rather than from the grids.
        GetPanelGridData();
        RelayGridData = _controller.GetRelayGridData;
        ReaderGridData = _controller.GetReaderGridData;
        InputGridData = _controller.GetInputGridData;
    }

    /// <summary>
    /// Gets the panel grid data.
    /// </summary>
    private void GetPanelGridData()
    {
        // The session copy keeps the panels added and removed since the page was opened.
        if (PanelGridData == null)
        {
            // as returns null for a missing or non-DataTable entry, which falls through to a fresh
            // list from the controller.
            PanelGridData = Session["PanelGridData"] as DataTable ?? _controller.GetPanelList();
        }

        // One buffer is reused for every row. Rows.Add creates a new row from the values, in the
        // order panel number, name, the third cell's value and null.
        var o = new object[4];

        // Every grid row is appended, each value from its own column, unless its panel is
        // already in the table.
        for (int i = 0, j = Convert.ToInt32(grdPanels.Rows.Count); i < j; i++)
        {
            // Convert.ToInt32 throws if a first cell does not hold a number.
            o[0] = Convert.ToInt32(grdPanels.Rows[i].Items[0].Text);
            o[1] = grdPanels.Rows[i].Items[1].Text.ToString();
            o[2] = grdPanels.Rows[i].Items[2].Value;
            o[3] = null;

            // With grid panels 1 and 3 and a table holding only 1, just panel 3 is appended.
            if (FindPanelRow((int)o[0]) == null)
                PanelGridData.Rows.Add(o);
        }
    }

    private DataRow FindPanelRow(int pnlNo)
    {
        // Select() with no filter returns only current rows, so a panel removed with Delete is not
        // found. Rows with a DBNull first column are skipped.
        foreach (DataRow dr in PanelGridData.Select())
        {
            if (!(dr[0] is DBNull) && Convert.ToInt32(dr[0]) == pnlNo)
                return dr;
        }
        return null;
    }

    #endregion Build data

    #region Panel selection changed

    protected void cboPanel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Acts only while the combo is enabled, that is for new records, and only when the pick
        // differs from the current PnlRef.
        if (cboPanel.Enabled && cboPanel.SelectedValue != null)
        {
            int pnlNo = Convert.ToInt32(cboPanel.SelectedValue);

            if (pnlNo != Convert.ToInt32(_controller.PnlRef))
            {
                // Reads the DataSet that SetDataBindings stored in Session["PnlDS"] and looks up
                // the picked panel there.
                DataTable dt = ((DataSet)Session["PnlDS"]).Tables[0];

                object[] o = new object[4];

                foreach (DataRow dr in dt.Rows)
                {
                    if (pnlNo.Equals(Convert.ToInt32(dr["ValueMember"])))
                    {
                        o[0] = pnlNo;
                        o[1] = dr["DisplayMember"].ToString();
                        o[2] = MiscUtils.CheckIntNull(_controller.DelayedLookups ? "paneltype" : "ValueMember2", dr);
                        o[3] = null;

                        if (PanelGridData == null)
                        {
                            // When no panel table exists yet on this request, it is built from the
                            // session copy and the grid rows before the new panel row is appended.
                            GetPanelGridData();
                        }

                        PanelGridData.Rows.Add(o);

                        grdPanels.DataSource = PanelGridData;
                        grdPanels.DataBind();

                        Session["PanelGridData"] = PanelGridData;
                        break;
                    }
                }

                // After the grid is updated, ProgNo is set to the controller's next number for the
                // picked panel and then checked against the 227 limit.
                var nextPrimary = _controller.GetNextPrimary(Convert.ToInt32(cboPanel.SelectedValue));
                seProgNo.Value = nextPrimary;

                CheckMaxAlp(nextPrimary);
            }
        }
    }

    #endregion Panel selection changed


    #region hide columns

    protected void grdInputs_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        // Every column is hidden and then only the named ones are shown again. Hidden is set on
        // the column, not the cell, so the effect covers the whole column and is repeated for each
        // row.
        HideAllColumns(e.Row);
        ShowColumn("InputName", e.Row);
        ShowColumn("Control", e.Row);
    }

    protected void grdRelays_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        HideAllColumns(e.Row);
        ShowColumn("RelayName", e.Row);
        ShowColumn("Control", e.Row);
    }

    protected void grdReaders_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        HideAllColumns(e.Row);
        ShowColumn("ReaderName", e.Row);
        ShowColumn("Control", e.Row);
    }

    protected void grdPanels_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        HideAllColumns(e.Row);
        ShowColumn("PanelName", e.Row);
    }

    /// <summary>
    /// Hides the column of every cell in the record.
    /// </summary>
    private void HideAllColumns(Infragistics.Web.UI.GridControls.GridRecord rec) {

        for (int i = 0; i < rec.Items.Count; i++) {
            rec.Items[i].Column.Hidden = true;
        }

    }

    /// <summary>
    /// Shows each column whose header text equals the name exactly, case included; a name matching
    /// no header leaves everything hidden.
    /// </summary>
    private void ShowColumn(string pColName, Infragistics.Web.UI.GridControls.GridRecord rec)
    {

        if (rec.Items.Count > 0)
        {
            for (int i = 0; i < rec.Items.Count; i++)
            {
                if(rec.Items[i].Column.Header.Text.Equals(pColName)) {
                    rec.Items[i].Column.Hidden = false;
                }
            }
        }
    }

    #endregion

}
